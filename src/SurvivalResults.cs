/*
 * Shows an interstitial ad, then picks which result buttons are active from the survival flags in
 * player prefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalResults : MonoBehaviour {

public GameObject btnHome, btnSurvival, mainMenuBtn;

// Use this for initialization
void Start () {
  	Adman.instance.ShowInterstitial();
	
	// In survival mode with life not at 100, the survival button replaces home.
	if((PlayerPrefs.GetInt("isSurvivalMode")==1) && (PlayerPrefs.GetInt("SurvivalLife")!=100))
	{
		btnSurvival.SetActive(true);
		btnHome.SetActive(false);
		mainMenuBtn.SetActive(true);
	}
	
	if(PlayerPrefs.GetInt("isSurvivalMode")==1)
	{
		mainMenuBtn.SetActive(true);
	}
	else
	{
		btnSurvival.SetActive(false);
		btnHome.SetActive(true);
		mainMenuBtn.SetActive(false);
		// Outside survival mode, life is reset to 100.
		PlayerPrefs.SetInt("SurvivalLife", 100);
	}
}
}
