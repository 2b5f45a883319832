/*
 * Counts objects tagged horse that reach this object, by trigger or by physical collision, and
 * decides the result when the object tagged Player arrives by calling the UIScript found on the
 * Canvas-tagged object. horseCounter is static, so every Endline shares it, and each Start sets it
 * back to zero.
 */
using UnityEngine;

/// <summary>
/// Finish line: the player wins if fewer than winDifficulty horses crossed first, and loses
/// otherwise.
/// </summary>
public class Endline : MonoBehaviour {
    bool check;
    public int winDifficulty;
    public static int horseCounter;
    UIScript uiScript;
    // Use this for initialization
    void Start () {
        uiScript = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
        horseCounter = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "horse")
        {
            horseCounter++;
        }

        if (other.transform.tag == "Player")
        {
            // Example: with winDifficulty 3, two horses ahead give 2 < 3 and Dia_Success; a third
            // horse arriving first makes it Dia_Failed.
            if (horseCounter < winDifficulty)
            {

                uiScript.Dia_Success();
            }
            else
            {

                uiScript.Dia_Failed();
            }
        }

    }

    void OnCollisionEnter(Collision other)
    {
        if (other.transform.tag == "horse")
        {
            horseCounter++;
        }

        if (other.transform.tag == "Player")
        {

            if (horseCounter < winDifficulty)
            {
                uiScript.Dia_Success();
            }
            else {

                uiScript.Dia_Failed();
            }
        }

    }
}
