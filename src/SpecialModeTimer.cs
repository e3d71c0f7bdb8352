using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// tracks the amount of time left in a state and updates the graphics accordingly.
/// </summary>
public class SpecialModeTimer : MonoBehaviour {


    public Image Visual;
    public Image VisualBG;
    float timeLeft;
    float modeTotalTime;
    bool stunned;
    float timeHold;

    void Start()
    {
        VisualBG.gameObject.SetActive(false);
        Visual.gameObject.SetActive(false);
    }
    void Update()
    {
        // Counts down during any non-normal mode, and during a stun.
        if (Core.Instance.CurrentGameState != GameState.NormalMode || stunned)
        {
            timeLeft -= Time.deltaTime;
            // Fill fraction, for example 3 s left of 6 gives 0.5.
            Visual.fillAmount = timeLeft / modeTotalTime;
            if(timeLeft < 0)
            {
                Visual.gameObject.SetActive(false);
                VisualBG.gameObject.SetActive(false);
                Core.Instance.SetState(GameState.NormalMode);
            }  
        }
    }

    /// <summary>
    /// Set the timer to a different amount.
    /// </summary>
    /// <param name="f"></param>
    public void BumpUp(float f)
    {

        // Saves the colour so the bar can flash white for 0.2 s and then return to it.
        Color holdC = Visual.color;
        // timeHold is the duration from the last ChangeMode. The bump adds only while below it and
        // can overshoot: 4.5 + 1 of 5 gives 5.5, and the Image clamps the fill to 1.
        if (timeLeft < timeHold)
        {
            timeLeft = timeLeft+f;
        }
        Visual.color = Color.white;

        StartCoroutine(FunctionHelper.WaitAndDo(.2f, () => {
            Visual.color = holdC;
        }));

    }

	/// <summary>
	/// When the mode is negative make sure the stun is enabled.
	/// </summary>
	/// <param name="duration"></param>
	/// <param name="col"></param>
	public void Stunned(float duration,Color col){
		
        Visual.color = col;
		stunned = true;
		timeLeft = duration;
        // A stun leaves timeHold unchanged.
        modeTotalTime = duration;
        VisualBG.gameObject.SetActive(true);
        Visual.gameObject.SetActive(true);
		
		// The stun flag clears after the same duration the bar counts down.
		StartCoroutine (FunctionHelper.WaitAndDo (duration, () => {
			stunned = false;
		}));
	}

    /// <summary>
    /// if Crave or sweet start the timer and turn on the icons.
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="col"></param>
	public void ChangeMode(float duration, Color col){
        timeHold = duration;
        Visual.color = col;
        timeLeft = duration;
        modeTotalTime = duration;
        VisualBG.gameObject.SetActive(true);
        Visual.gameObject.SetActive(true);
	}

    /// <summary>
    /// if normal turn everything off.
    /// </summary>
	public void TurnOff(){
		timeLeft = 0f;
        modeTotalTime = 0f;
        Visual.gameObject.SetActive(false);
        VisualBG.gameObject.SetActive(false);
	}
}
