using UnityEngine;

public class BGSlider : MonoBehaviour
{
    public int qVal;

    public bool discarded;

    private MeshRenderer mesh;
    

    // Start is called before the first frame update
    void Start()
    {

        mesh = gameObject.GetComponent<MeshRenderer>();
        // Each slider's render queue is set from qVal, which fixes draw order between backgrounds.
        mesh.material.renderQueue = qVal;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate()
    {
        // A discarded background turns itself off only once it is off screen.
        if(discarded == true && mesh.isVisible == false)
        {
            gameObject.SetActive(false);
        }
    }
}
