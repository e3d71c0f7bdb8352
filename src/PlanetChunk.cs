using UnityEngine;

public class PlanetChunk : MonoBehaviour
{
    public Rigidbody rig;


    // Start is called before the first frame update
    void Start()
    {
        // The integer overload of Random.Range excludes its max, so the impulse ranges from 85 to
        // 94 and each torque from 0 to 14.
        rig.AddForce(transform.up * Random.Range(85, 95), ForceMode.Impulse);
        rig.AddTorque(transform.right * Random.Range(0, 15), ForceMode.Impulse);
        rig.AddTorque(transform.up * Random.Range(0, 15), ForceMode.Impulse);


    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
