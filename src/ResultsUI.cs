/*
 * Shows the stored match outcome on this object's Text. After a championship win, it either raises
 * the fighter unlock count or, once every fighter is unlocked, sets the championship-won flag.
 */
using UnityEngine;
using UnityEngine.UI;


public class ResultsUI : MonoBehaviour {

	// Use this for initialization
	private Text m_myText;
	void Start () {
		m_myText = GetComponent<Text> ();
		// A missing key defaults to 0, so the text then reads as a loss.
		int winner = PlayerPrefs.GetInt (Constants.PlayerPrefs.Winner, 0);

		m_myText.text = (winner == 0) ? "You lost!" : "You won!";

		if (winner == 1) {
			// Fighters unlock only in the championship.
			if (PlayerPrefs.GetInt (Constants.PlayerPrefs.CurrentMode, 0) == (int)UIController.Scene.Championship) {
				int numberUnlocked = PlayerPrefs.GetInt (Constants.PlayerPrefs.FightersUnlocked);
				// At the maximum, the count stays put and only the won flag is written.
				if (numberUnlocked == GameController.MAX_FIGHTERS) {
					PlayerPrefs.SetInt (Constants.PlayerPrefs.WonChampionship, 1);
					return;
				} else {
					PlayerPrefs.SetInt (Constants.PlayerPrefs.FightersUnlocked, numberUnlocked + 1);
				}
			}
		
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
