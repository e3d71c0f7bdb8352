/*
 * Switches a set of trails, objects and particle systems off together at Start and back on through
 * Play, while Clear wipes trails mid-play.
 */
using UnityEngine;

//This controls toggling the availability of the trails.
public class TrailControl : MonoBehaviour {

    public TrailRenderer[] trails; //stored trails that need to be disabled/reset
    public GameObject[] objects;
    public ParticleSystem[] particles;

	// Initializes to off before play
	void Start () {
        Stop();
	}

	public void Stop(){

        if(trails.Length > 0)
        {
            foreach (TrailRenderer trail in trails)
            {
                // Trails are hidden by deactivating their objects. Their old points are removed
                // only later, when Play or Clear runs.
                trail.gameObject.SetActive(false);
            }
        }

        if (objects.Length > 0)
        {
            foreach (GameObject go in objects)
            {
                go.SetActive(false);
            }
        }

        if (particles.Length > 0)
        {
            foreach (ParticleSystem effect in particles)
            {
                effect.Stop();
            }
        }

       
	}

    public void Play()
    {
        if (trails.Length > 0)
        {
            foreach (TrailRenderer trail in trails)
            {
                // Clearing before reactivating keeps the trail from drawing a streak from where it
                // was last shown.
                trail.Clear();
                trail.gameObject.SetActive(true);
            }
        }

        if (objects.Length > 0)
        {
            foreach (GameObject go in objects)
            {
                go.SetActive(true);
            }
        }

        if (particles.Length > 0)
        {
            foreach (ParticleSystem effect in particles)
            {
                effect.Play();
            }
        }
    }

    public void Clear() //Manual clear during play
    {
        if (trails.Length > 0)
        {
            foreach (TrailRenderer trail in trails)
            {
                // Same wipe as Play, but only for trails. It also reactivates them, so calling it
                // after Stop makes them visible again.
                trail.Clear();
                trail.gameObject.SetActive(true);
            }
        }
    }
}
