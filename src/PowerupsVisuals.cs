/*
 * Each frame shows the shield and arrow countdowns, each running one hour from its stored start
 * time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PowerupsVisuals : MonoBehaviour
{
    public Image ShieldIcon;    
    public Image ArrowIcon;
    
    public Sprite ActiveIcon;
    public Sprite NotactiveIcon;
    
    public Text ShieldText;
    public Text ArrowText;

    /// <summary>
    /// Colour for active timers; inactive ones are grey.
    /// </summary>
    private Color textColor = new Color32(60, 254, 254, 255);

    private DateTime shieldDate;
    private DateTime arrowDate;

    void Update()
    {
        TimeSpan shieldT = shieldDate.AddHours(1) - DateTime.Now;
        TimeSpan arrowT = arrowDate.AddHours(1) - DateTime.Now;

        // Fields are not zero-padded, so 5 minutes 3 seconds shows as 0h:5m:3s.
        String shieldTime = shieldT.Hours.ToString() + "h:" + shieldT.Minutes.ToString() + "m:" + shieldT.Seconds.ToString() + "s";
        String arrowTime = arrowT.Hours.ToString() + "h:" + arrowT.Minutes.ToString() + "m:" + arrowT.Seconds.ToString() + "s";

        // Active only while under an hour and at least one whole minute remains: 42m 10s shows
        // active, 0m 40s already shows inactive.
        if(shieldT.Hours < 1 && shieldT.Minutes > 0)
        {
            ShieldIcon.sprite = ActiveIcon;
            ShieldText.text = shieldTime;
            ShieldText.color = textColor;
        }
        else
        {
            ShieldIcon.sprite = NotactiveIcon;
            ShieldText.text = "00h:00m:00s";
            ShieldText.color = Color.grey;
        }

         if (arrowT.Hours < 1 && arrowT.Minutes > 0)
        {
            ArrowIcon.sprite = ActiveIcon;
            ArrowText.text = arrowTime;
            ArrowText.color = textColor;
        }
        else
        {
            ArrowIcon.sprite = NotactiveIcon;
            ArrowText.text = "00h:00m:00s";
            ArrowText.color = Color.grey;
        }
    }

}
