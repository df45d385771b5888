/*
 * Saves the menu's selections for the fight scene and loads it only when the player's fighter is
 * unlocked and, in Championship, the opponent is too; otherwise it shows the pop-up.
 */
using UnityEngine;

public class LoadFight : MonoBehaviour 
{
	public void LoadFightScene () 
	{	
		PlayerPrefs.SetInt("SelectedFighter",  GameObject.Find("Controller").GetComponent<GameController>().currentFighter);
		PlayerPrefs.SetInt("SelectedFighterIA",  GameObject.Find("Controller").GetComponent<GameController>().fighterIA);

		if(GameController.instance.currentFighter <= GameController.instance.fightersUnlocked)
		{
			if(UIController.instance.CurrentScene == UIController.Scene.Championship)
			{
				if(GameController.instance.fighterIA <= GameController.instance.fightersUnlocked)
				{
					Application.LoadLevel("scene");
				}
				else
				{
					UIController.instance.PopUp.SetActive(true);
				}
			}
			else
				Application.LoadLevel("scene");
		}
		else
			UIController.instance.PopUp.SetActive(true);
		
		// Runs on every path, so CharacterSelector reads SelectedFighter rather than the survival
		// key.
		PlayerPrefs.SetInt("isSurvivalMode", 0);
	}
}
