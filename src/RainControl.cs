using UnityEngine;

public class RainControl : MonoBehaviour
{
    public ParticleSystem emitter;
    ParticleSystem.EmissionModule emitMain;
    //x is min
    //y is max
    public Vector2 range;
    bool light;
    // Start is called before the first frame update
    void Start()
    {
        emitMain = emitter.emission;
        Invoke("RateChange", 1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void RateChange()
    {
        //if we're in the heavy:
        if(!light)
        {
            // The heavy band runs from x + y/2 to y. For range (10, 100) that is 60 to 100, and
            // the light band is 10 to 60.
            emitMain.rateOverTime = Random.Range(range.x + (range.y / 2), range.y);
            light = true;
        }
        else
        {
            emitMain.rateOverTime = Random.Range(range.x, range.x + (range.y / 2));
            light = false;
        }

        // The two bands alternate, each lasting a random 3 to 25 seconds.
        Invoke("RateChange", Random.Range(3f, 25f));
        

        
    }
}
