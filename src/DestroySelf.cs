/*
 * Destroys its own game object at once when DestroyMe is called.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour
{

    public void DestroyMe()
    {
        DestroyImmediate(gameObject);
    }
}
