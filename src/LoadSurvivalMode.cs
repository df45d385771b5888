/*
 * Uses the same gate as LoadFight, but stores the player's fighter under the survival key.
 */
using UnityEngine;

public class LoadSurvivalMode : MonoBehaviour 
{
	public void LoadFightScene () 
	{	
		PlayerPrefs.SetInt("SelectedFighterSurvival",  GameObject.Find("Controller").GetComponent<GameController>().currentFighter);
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
			{
                // Only this path turns survival mode on and zeroes TotalSurvival; the Championship
                // path loads without setting either.
                PlayerPrefs.SetInt("isSurvivalMode", 1);
                PlayerPrefs.SetInt("TotalSurvival", 0);
				Application.LoadLevel("scene");
			}
		}
		else
			UIController.instance.PopUp.SetActive(true);
	}

	/// <summary>
	/// Reloads the fight scene and leaves the saved survival keys as they are.
	/// </summary>
	public void GotoFightSurvivalContinue()
	{
		Application.LoadLevel("scene");
	}
}
