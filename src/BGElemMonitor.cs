using UnityEngine;

public class BGElemMonitor : MonoBehaviour
{
    private bool spotted;
    public MeshRenderer keyMesh;    //Mesh to check for visibility
    public GameObject controller;

    private bool checking;

    // Start is called before the first frame update
    void Start()
    {
            VisCheck();       
    }

    public void VisCheck()
    {
        // Checks once a second, starting after one second.
        InvokeRepeating("CamCheck", 1, 1);     //Start this for repeating
    }

    void CamCheck()
    {
        // After the mesh has been seen and then lost from view, a recheck runs four seconds later.
        if(spotted == true && keyMesh.isVisible == false && checking == false)     //If the mesh has already been spotted and is no longer visible...
        {
            checking = true;
            Invoke("ClearCheck", 4);
        }
        if(spotted == false && keyMesh.isVisible == true)                          //If the mesh has not been spotted and is visible...
        {
            spotted = true;
        }
    }

    void ClearCheck()
    {
        // Still hidden after the wait, so polling stops and the controller is told to clear.
        if(keyMesh.isVisible == false)    //If the mesh is not visible...
        {         //Stop checking
            CancelInvoke();
            controller.SendMessage("Clear", SendMessageOptions.DontRequireReceiver);   //Hide the rest of the meshes
        }
        else
        {
            checking = false;
        }
    }
}
