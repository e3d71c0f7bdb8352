/*
 * Runs the end-of-run score panel, plus buttons that restart the game or switch to the leaderboard
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressTracker : MonoBehaviour
{
    public Text scoreText;
    public Text finalScoreText;
    public Text highScoreText;

    
    public void Final()
    {
        gameObject.SetActive(true);
        // Saving happens before the scores are read into the text fields.
        SerializeSaveLoad.Instance.SaveData();
        gameObject.GetComponent<Animator>().Play("PopUp");

        // "F0" rounds to whole numbers, so 123.6 is shown as "124".
        finalScoreText.text = ScoreBoard.Instance.Score.ToString("F0");
        highScoreText.text = PersistProg.TopScore.ToString("F0");

        BralarelAnalyticTracker.endLevel();
    }

    public GameObject persistancePrefab;



    

    

   

    public void ResetPushed()
    {
        Core.Instance.Restart();
    }

    
    public void Leaderboard()
    {
        Destroy(GameObject.Find("HintText"));

        gameObject.GetComponent<Animator>().Play("Leaderboard");
    }
    
}
