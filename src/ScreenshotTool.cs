/*
 * Development helper. T saves a screenshot at four times the screen resolution, named by a counter
 * in PlayerPrefs, and with auto on one is taken every physics step; in the editor Caps Lock scores
 * a 60-point Apple.
 */
using UnityEngine;

public class ScreenshotTool : MonoBehaviour {

    public bool auto;

    void Start () {
	
	}    
	void Update () {


        if (Input.GetKeyDown(KeyCode.T))
        {
            // Incremented before reading, so the first shot is Shot1.png.
            PlayerPrefs.SetInt("ShotNum", PlayerPrefs.GetInt("ShotNum", 0) + 1);
            int shotNum = PlayerPrefs.GetInt("ShotNum", 0);
            ScreenCapture.CaptureScreenshot("Shot"+shotNum.ToString("F0") +".png", 4);
        }

        if (Input.GetKeyDown(KeyCode.CapsLock))
        {
            if( Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {
                ScoreBoard.Instance.AddPointsToScore(60, FoodTypes.Apple);

            }
        }
    }

    void FixedUpdate()
    {
        if (auto)
        {

            PlayerPrefs.SetInt("ShotNum", PlayerPrefs.GetInt("ShotNum", 0) + 1);
            int shotNum = PlayerPrefs.GetInt("ShotNum", 0);
            ScreenCapture.CaptureScreenshot("Shot" + shotNum.ToString("F0") + ".png", 4);
        }
    }
}
