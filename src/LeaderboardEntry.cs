/*
 * Fills one leaderboard row's username, score and rank texts, tinting all three with _MyColor for
 * the player's own row and _OtherColor otherwise; the score has its commas stripped first.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardEntry : MonoBehaviour 
{
    [SerializeField] private Text _UsernameText;
    [SerializeField] private Text _ScoreText;
    [SerializeField] private Text _RankText;

    [SerializeField] private Color _OtherColor = Color.black;
    [SerializeField] private Color _MyColor = Color.yellow;
    
    public void SetInfo(string username, string score, int rank, bool myEntry)
    {
        Color color = myEntry ? _MyColor : _OtherColor;

        _UsernameText.text = username;
        _UsernameText.color = color;
        _ScoreText.text = CleanString(score);
        _ScoreText.color = color;
        _RankText.text = rank.ToString();
        _RankText.color = color;
    }

    /// <summary>
    /// Removes every comma, so "1,234,567" becomes "1234567".
    /// </summary>
    private string CleanString(string word)
    {
        for (int i = 0; i < word.Length; i++)
        {
            if(word[i] == ',')
            {
                word = word.Remove(i, 1); //remove comma
                // Step back because Remove shifted the next character into position i; without
                // this, "1,,2" would keep one comma.
                i--;
            }
        }

        return word;
    }
}
