using UnityEngine;

/// <summary>
/// Hides the mesh of anything that enters this trigger and shows it again on exit; every collider
/// entering must have a MeshRenderer.
/// </summary>
public class UIScroll : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        other.GetComponent<MeshRenderer>().enabled = false;

    }
    void OnTriggerExit(Collider other)
    {
        other.GetComponent<MeshRenderer>().enabled = true;
    }
}
