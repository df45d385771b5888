using UnityEngine;

public class LoadMenu : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	public void LoadMenuScene () 
	{
		// The "menu" scene must be in the build to load by name.
		Application.LoadLevel("menu");
	}
}
