/*
 * Holds the menu's fighter, opponent, stage and unlock state, keeps it in PlayerPrefs and raises
 * OnDataChange with the changed key after each write so views can refresh. Awake sets the static
 * instance and loads the values, after wiping all saved data when CleanStart is set. Selection
 * numbers are 1-based and cycle within fixed maximums. The mode setup methods pull the selections
 * back into the unlocked range.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
	public static GameController instance;

    public const int MAX_FIGHTERS = 12; // Characters related
    public const int MAX_ENVIROMENTS = 7; // Stages related

    public int fightersUnlocked;
	public int currentFighter;
	public int enviroment;
	public int fighterIA;

	public bool CleanStart;

	public GameObject player;

    /// <summary>
    /// Listeners receive the PlayerPrefs key that changed; each raise is guarded by a null check
    /// because the event has no subscribers until a view attaches.
    /// </summary>
    public delegate void onDataChange(string key);
    public event onDataChange OnDataChange;

	void Awake()
	{
		if(CleanStart)
			PlayerPrefs.DeleteAll();

		instance = this;

		Init();
	}

    

    private void Init()
    {
        // A missing FirstTime key reads as 1, so the first run seeds two unlocked fighters,
        // fighter 1 for the player, fighter 2 for the opponent and stage 1 before the values are
        // read back.
        if (PlayerPrefs.GetInt(Constants.PlayerPrefs.FirstTime, 1) == 1)
        {
            PlayerPrefs.SetInt(Constants.PlayerPrefs.FirstTime, 0);
			PlayerPrefs.SetInt(Constants.PlayerPrefs.FightersUnlocked, 2);
			PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentFighter, 1);
			PlayerPrefs.SetInt(Constants.PlayerPrefs.Enviroment, 1);
			PlayerPrefs.SetInt(Constants.PlayerPrefs.IA, 2);
        }
        
        fightersUnlocked = PlayerPrefs.GetInt(Constants.PlayerPrefs.FightersUnlocked, 1);
        currentFighter = PlayerPrefs.GetInt(Constants.PlayerPrefs.CurrentFighter, 1);
        enviroment = PlayerPrefs.GetInt(Constants.PlayerPrefs.Enviroment, 1);
        fighterIA = PlayerPrefs.GetInt(Constants.PlayerPrefs.IA, 1);
    }

    private void ChangeFighter(bool _isIA, bool _next)
    {
        int currentFighterBackup = _isIA ? fighterIA : currentFighter;
        
        // Moving past the last fighter wraps: 12 becomes 13 and then 1, and going back from 1
        // gives 0 and then 12.
        if (_next)
        {
            currentFighterBackup++;
            currentFighterBackup = currentFighterBackup > MAX_FIGHTERS ? 1 : currentFighterBackup;
        }
        else
        {
            currentFighterBackup--;
            currentFighterBackup = currentFighterBackup < 1 ? MAX_FIGHTERS : currentFighterBackup;
        }

        if(_isIA)
        {
            fighterIA = currentFighterBackup;
            PlayerPrefs.SetInt(Constants.PlayerPrefs.IA, currentFighterBackup);
            if (OnDataChange != null)
                OnDataChange(Constants.PlayerPrefs.IA);
        }
        else
        {
            currentFighter = currentFighterBackup;
            PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentFighter, currentFighterBackup);
            if (OnDataChange != null)
                OnDataChange(Constants.PlayerPrefs.CurrentFighter);
        }
    }

    public void nextFighter(bool _isIA)
    {
        ChangeFighter(_isIA, true);
    }

    public void previousFighter(bool _isIA)
    {
        ChangeFighter(_isIA, false);
    }

    public void ChangeEnviroment(bool _next)
    {
        if(_next)
        {
            enviroment++;
            // Stages wrap the same way over 7: moving forward from stage 7 gives 1.
            enviroment = enviroment > MAX_ENVIROMENTS ? 1 : enviroment;
        }
        else
        {
            enviroment--;
            enviroment = enviroment < 1 ? MAX_ENVIROMENTS : enviroment;
        }

        PlayerPrefs.SetInt(Constants.PlayerPrefs.Enviroment, enviroment);
        if (OnDataChange != null)
            OnDataChange(Constants.PlayerPrefs.Enviroment);
    }

	public void AddCharacterUnlocked()
	{
        // Capped at MAX_FIGHTERS, so with 12 unlocked the count stays 12, but the key is still
        // written and the event still raised.
        fightersUnlocked = fightersUnlocked == MAX_FIGHTERS ? MAX_FIGHTERS : fightersUnlocked + 1;

		PlayerPrefs.SetInt(Constants.PlayerPrefs.FightersUnlocked, fightersUnlocked);
        if (OnDataChange != null)
            OnDataChange(Constants.PlayerPrefs.FightersUnlocked);
	}

    // Characters related
	public void SetChampionshipBoxers()
	{
        // The opponent becomes the highest unlocked number: with 5 unlocked it is fighter 5, and a
        // player on fighter 5 or above is reset to 1.
        fighterIA = fightersUnlocked;

		PlayerPrefs.SetInt(Constants.PlayerPrefs.IA, fighterIA);
		if (OnDataChange != null)
            OnDataChange(Constants.PlayerPrefs.IA);

		if (currentFighter >= fightersUnlocked) 
		{
			currentFighter = 1;

			PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentFighter, currentFighter);
			if (OnDataChange != null)
                OnDataChange(Constants.PlayerPrefs.CurrentFighter);
		}
	}

	public void SetQuickFightBoxers()
	{   
		if (currentFighter >= fightersUnlocked) 
		{
			currentFighter = 1;

			PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentFighter, currentFighter);
			if (OnDataChange != null)
                OnDataChange(Constants.PlayerPrefs.CurrentFighter);
		}

		// The player is reset when equal to the unlocked count, but the opponent only when above
		// it, and the opponent is then reset to fighter 2.
		if (fighterIA > fightersUnlocked) 
		{
			fighterIA = 2;

			PlayerPrefs.SetInt(Constants.PlayerPrefs.IA, fighterIA);
			if (OnDataChange != null)
                OnDataChange(Constants.PlayerPrefs.IA);
		}
	}
}
