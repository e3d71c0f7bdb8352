/*
 * Keeps this GameObject through scene loads by marking it DontDestroyOnLoad in Start.
 */
using UnityEngine;

public class TransitionInterface : MonoBehaviour {

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
