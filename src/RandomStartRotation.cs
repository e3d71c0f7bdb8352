using UnityEngine;

public class RandomStartRotation : MonoBehaviour
{
    public bool zOnly;
    // Start is called before the first frame update
    void Start()
    {
        if(zOnly == false)
            transform.rotation = Quaternion.Euler(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
        else
        {
            transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, Random.Range(0f, 360f));
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
