/*
 * When Done is called on the instance marked final, it asks the control object to run its Load
 * handler.
 */
using UnityEngine;

public class Animatic : MonoBehaviour {
    public GameObject control;
    public bool final = false;
    // Use this for initialization
    void Start () {
		
	}
	
    public void Done()
    {
        if (final)
            control.SendMessage("Load");
    }
}
