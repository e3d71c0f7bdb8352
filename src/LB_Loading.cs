/*
 * Animates a Text by appending one to five dots after textContent, with the coroutine started anew
 * from OnEnable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LB_Loading : MonoBehaviour 
{
    private Text text;
    public string textContent = "Loading";

    private void OnEnable()
    {
        text = GetComponent<Text>();
        StartCoroutine ("dotSequence");
    }

	private IEnumerator dotSequence(){
		int dotCount = 5;
		float dotDelay = 0.3f;
		string currentDots = "";
		while (true){
			currentDots += ".";
			// The sixth dot resets to none, so the text cycles through six states, one every 0.3
			// seconds.
			if (currentDots.Length > dotCount){ 
				currentDots = ""; 
			}
			text.text = textContent + currentDots;
			yield return new WaitForSeconds(dotDelay);
		}
	}
}
