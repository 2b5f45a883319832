using UnityEngine;

/// <summary>
/// Holds whether an enemy's strike is on; SetDes2 toggles it.
/// </summary>
public class EnemyHitPlayer : MonoBehaviour {

	public static bool enemyAttack;
}
