/*
 * Turns off food, asteroid and background objects that run into it in 3D physics.
 */
using UnityEngine;

public class SceneryCleaner : MonoBehaviour
{
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.GetComponent<PlanetGenerator>() != null)
        {
            // For pooled food this sets off PlanetGenerator.OnDisable, which puts the item back in
            // the pool.
            coll.gameObject.SetActive(false);
        }

        else if(coll.gameObject.GetComponent<Asteroid>() != null)
        {
            coll.gameObject.SetActive(false);
        }

        if(coll.gameObject.GetComponent<BG_ElementControls>() != null)
        {
            coll.gameObject.SetActive(false);
        }

       
    }
}
