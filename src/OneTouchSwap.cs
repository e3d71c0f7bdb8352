/*
 * Toggle button for one-touch control whose sprite doubles as its state. Start reads the saved
 * OneTouch value (0, off, if never set), shows the matching sprite and applies it to the hero;
 * Clicked flips the sprite and saves 1 for on, 0 for off.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneTouchSwap : MonoBehaviour {

    public Sprite onState;
    public Sprite offState;

    void Start()
    {
        int temp = PlayerPrefs.GetInt("OneTouch", 0);

        if(temp == 0)
        { 
            //off
            GetComponent<Image>().sprite = offState;
            Core.Instance.Player.GetComponent<Hero>().SetOneTouch(false);
        }
        else
        {
            GetComponent<Image>().sprite = onState;
            Core.Instance.Player.GetComponent<Hero>().SetOneTouch(true);
        }

    }

    public void Clicked()
    {
        bool pressed = false;

        if( GetComponent<Image>().sprite == onState)
        {
            GetComponent<Image>().sprite = offState;
            pressed = false;
        }
        else
        {
            GetComponent<Image>().sprite = onState;
            pressed = true;
        }

        PlayerPrefs.SetInt("OneTouch", pressed?1 :0);
    }
}
