using UnityEngine;

public class Shield : MonoBehaviour
{
    public GameObject drift;
    // Start is called before the first frame update
    void Start()
    {
        //shields srink when they're attached to the drift
        gameObject.transform.parent = null;
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = drift.transform.position;
    }
}
