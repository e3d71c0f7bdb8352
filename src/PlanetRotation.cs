using UnityEngine;

public class PlanetRotation : MonoBehaviour
{
    public float speed;

    public float Min;
    public float Max;

    public bool random;

    // Start is called before the first frame update
    void Start()
    {
        if(random == true)
        {
            // Float Random.Range includes both ends, so the speed falls between Min and Max in
            // degrees per second.
            speed = UnityEngine.Random.Range(Min, Max);
            transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, UnityEngine.Random.Range(0, 360));
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.forward * Time.deltaTime * speed);
    }
}
