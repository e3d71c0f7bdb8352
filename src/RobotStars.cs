using UnityEngine;

public class RobotStars : MonoBehaviour
{

    //these are offsets, and they will be added to the gamerig position.
    public Vector2 horizRange;
    public Vector2 vertRange;
    public Vector2 depthRange;

    GameObject anchor;

    Vector3 dir = Vector3.down;

    // Start is called before the first frame update

    void Awake()
    {
        anchor = GameObject.Find("GameRig");
    }
    void Start()
    {
        Invoke("Reposition", Random.Range(0.5f, 2.2f));
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(dir * (Time.deltaTime * 45f), Space.World);
    }
    void Reposition()
    {
        // X and Y are offsets from GameRig, but Z is an absolute depth.
        transform.position = new Vector3(anchor.transform.position.x + Random.Range(horizRange.x, horizRange.y),
            anchor.transform.position.y + Random.Range(vertRange.x, vertRange.y),
             (Random.Range(depthRange.x, depthRange.y)));
        // Rolls run 0 to 5: one in six moves right, one in six moves left, and the rest fall down.
        int roll = Random.Range(0, 6);
        if(roll == 1)
        {
            dir = Vector3.right;
        }
        else if(roll == 2)
        {
            dir = -Vector3.right;
        }
        else
        {
            dir = Vector3.down;
        }
        Invoke("Reposition", Random.Range(1.5f, 2.2f));

        
    }
}
