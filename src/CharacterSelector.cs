/*
 * Picks the skin and cloth materials for the player and enemy boxers in the fight scene from saved
 * selections. LoadData, run from Start, finds the Player-tagged object and the BoxersInfo
 * component and reads the chosen fighter numbers from PlayerPrefs. LoadCharacter later uses that
 * state, so LoadData must have run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterSelector : MonoBehaviour 
{	
	GameObject player;
	GameObject enemy;

	BoxersInfo bInfo;

	/// <summary>
	/// Fighter numbers are 1-based as stored in PlayerPrefs, so each lookup subtracts one: fighter
	/// 3 reads Boxers[2].
	/// </summary>
	int selectedFighter;
	int selectedFighterIA;

	Material[] playerMenuMats = new Material[2];

	void OnEnable()
	{
	}

	// Use this for initialization
	void Start () 
	{
		LoadData();	
	}
	
	public void LoadCharacter () 
	{	
		if(SceneManager.GetActiveScene().name == "scene")
		{
			enemy = GameObject.FindGameObjectWithTag("Enemy");

			Material[] playerMats = new Material[]{
				bInfo.Boxers[selectedFighter-1].skinMaterial,
				bInfo.Boxers[selectedFighter-1].clothMaterial
			};

			Material[] enemyMats = new Material[]{
				bInfo.Boxers[selectedFighterIA-1].skinMaterial,
				bInfo.Boxers[selectedFighterIA-1].clothMaterial
			};

			player.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().materials = playerMats;
			enemy.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().materials = enemyMats;

			/// ***** Debug *****

			print("PlayerSkinName" + bInfo.Boxers[selectedFighter-1].skinMaterial.name);
			print("PlayerClothName" + bInfo.Boxers[selectedFighter-1].clothMaterial.name);

			print("IASkinName" + bInfo.Boxers[selectedFighterIA-1].skinMaterial.name);
			print("IAClothName" + bInfo.Boxers[selectedFighterIA-1].clothMaterial.name);
		}
	}

	public void LoadData()
	{
		player = GameObject.FindGameObjectWithTag("Player");

		bInfo = GameObject.Find("BoxersInfo").GetComponent<BoxersInfo>();

		selectedFighter = PlayerPrefs.GetInt("SelectedFighter");

		selectedFighterIA = PlayerPrefs.GetInt("SelectedFighterIA");

		// In survival mode the player's fighter comes from its own key and replaces the one read
		// above; the enemy's number stays as read.
		if(PlayerPrefs.GetInt("isSurvivalMode") == 1)
		{
			selectedFighter = PlayerPrefs.GetInt("SelectedFighterSurvival");
		}

		print("SelectedFighter: " + selectedFighter);
		print("SelectedFighterIA: " + selectedFighterIA);
	}
		
}
