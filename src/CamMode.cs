using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Holds only the camQuad reference set in the Inspector. Start and Update are empty.
/// </summary>
public class CamMode : MonoBehaviour
{

    public GameObject camQuad;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

}
