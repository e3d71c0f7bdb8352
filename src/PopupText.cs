/*
 * Shows a short animated message on its object, with sound. SetTextAndPlay picks an animator state
 * by message type and does nothing while muted; CraveTracker and ScoreBoard mute it while a crave
 * starts. The object named CravingCanvasBehind bypasses both the mute and the type and plays
 * silently.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupText : MonoBehaviour
{
    private Animator animator;
    private Text textBox;
    public Image boxImage;
    public bool muted;


    private void Awake()
    {
        animator = GetComponent<Animator>();
        textBox = GetComponentInChildren<Text>();
    }

    public void SetTextAndPlay(string newText, string messType)
    {

        if(this.gameObject == null)
        {
            return;
        }
        
        if(this.gameObject.name == "CravingCanvasBehind")
        {
            textBox.text = newText;
            animator.Play("Bonus");
        }
        else if (!muted)
        {
            textBox.text = newText;
            // An unknown type changes the text but plays no new state; the sound still plays.
            if (messType == "normal")
                animator.Play("Bonus");
            if (messType == "fire")
                animator.Play("BarSpicy");
            if (messType == "sweet")
                animator.Play("BarSweet");
            if (messType == "gold")
                animator.Play("BarGold");
            if (messType == "crave")
                animator.Play("BarCrave");

            Bralarel_AudioManager.PlaySoundClip("SmallWin");
        }
    }

    public void SetIntroTextAndPlay(string newText)
    {       
        textBox.text = newText;
        animator.Play("FastBonus");
        Bralarel_AudioManager.PlaySoundClip("SmallWin");
  
    }

    public void SetDeathTextAndPlay(string newText)
    {
        textBox.text = newText;
        // Nothing here resets the colour, so later messages on this box stay red.
        textBox.color = Color.red;
        animator.Play("Bonus");
        Bralarel_AudioManager.PlaySoundClip("SadLose");
    }

    public void Mute()
    {
        muted = true;
        return;
    }
    public void Unmute()
    {
        muted = false;
        return;
    }

    public void TimeOn()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// Scale 0 also stops WaitForSeconds coroutines until TimeOn restores it.
    /// </summary>
    public void TimeOff()
    {
        Time.timeScale = 0;
    }
}
