using UnityEngine;

public class DestroyedEffect : MonoBehaviour
{
    public ParticleSystem tintEmitter;
    public ParticleSystem.MainModule emitMain;
    public ParticleSystem[] emitters;

    // Start is called before the first frame update
    void Start()
    {
        emitMain = tintEmitter.main;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Activate(Color c, Vector3 spot)
    {
        transform.position = spot;
        foreach(ParticleSystem p in emitters)
        {
            ParticleSystem.MainModule main = p.main;
            main.startColor = c;
        }

        foreach(ParticleSystem p in emitters)
        {
            p.Play();
        }
    }
}
