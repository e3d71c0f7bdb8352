using UnityEngine;

/// <summary>
/// Holds only empty methods; it does nothing.
/// </summary>
public class StuffGenerator : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    private void cook()
    {

    }
}
