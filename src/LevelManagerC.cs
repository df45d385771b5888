/*
 * Drives the fight HUD: on Start it has the scene's CharacterSelector apply the boxers' materials,
 * then it exposes setters for the timer text and the four bars, plus pause, unpause and return to
 * the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManagerC : MonoBehaviour 
{
	public Text Timer;

	public Image PlayerHP;
	public Image PlayerST;

	public Image IAHP;
	public Image IAST;

	// Use this for initialization
	void Start () 
	{
		GameObject.Find("CharacterSelector").GetComponent<CharacterSelector>().LoadCharacter();
	}
	
	public void UpdateTimer (int _time) 
	{
		Timer.text = _time.ToString();
	}

	public void UpdateHP_P(int _hp)
	{
		// Values are on a 0 to 100 scale: 75 gives a fill of 0.75.
		PlayerHP.fillAmount = (_hp/100f);
	}
	public void UpdateHP_IA(int _hp)
	{
		IAHP.fillAmount = (_hp/100f);
	}
	public void UpdateST_P(int _st)
	{
		PlayerST.fillAmount = (_st/100f);
	}
	public void UpdateST_IA(int _st)
	{
		IAST.fillAmount = (_st/100f);
	}
	public void UnpauseTime()
	{
		Time.timeScale = 1.0f;
	}
	public void PauseTime()
	{
		Time.timeScale = 0f;
	}
	public void LoadMainMenu () 
	{
		Application.LoadLevel("menu");
	}
}
