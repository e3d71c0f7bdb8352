using UnityEngine;

public class BG_Scalar : MonoBehaviour
{
    public float min;
    public float max;

    // Start is called before the first frame update
    void Start()
    {
        // Uniform random scale between the min and max set in the Inspector.
        float s = Random.Range(min, max);
        transform.localScale = new Vector3(s, s, s);
    }
}
