using UnityEngine;

/// <summary>
/// The player's bat: while a punch is on (PlayerPrefs "attacking" 1), the first Enemy its trigger
/// meets takes damage; PunchButtonScript clears isBatHit for the next punch.
/// </summary>
public class IHitEnemy : MonoBehaviour {

	public static bool isBatHit;
	public int damage;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Enemy" && PlayerPrefs.GetInt("attacking") == 1 && !isBatHit)
		{
			isBatHit = true;
			other.GetComponent<DamageMe>().DamageCalculate(damage);
		}
	}
}
