/*
 * Handlers that pass sound and voice clip names to static audio calls; MusicOn clears firstTime,
 * which is static and so shared by every instance.
 */
using UnityEngine;

public class IntroTriggers : MonoBehaviour {
    private static bool firstTime = true;
	// Use this for initialization
	void Start () {
		
	}

    void Sound(string s)
    {
        Bralarel_AudioManager.PlaySoundClip(s);
    }

    void Vox(string s)
    {
        Bralarel_AudioManager.PlayVoxClip(s);
    }

    void MusicOn()
    {
        if (firstTime)
        {

            firstTime = false;
        }
    }
}
