using UnityEngine;

/// <summary>
/// Keeps the menu's current mode. The mode buttons call ShowScene with the mode's number.
/// </summary>
public class UIController : MonoBehaviour
{
    public enum Scene { MainMenu, Championship, QuickFight, Survival }

    public static UIController instance;

    public GameObject PopUp;

    public Scene CurrentScene;

    public delegate void onShowScene(Scene scene);
    public event onShowScene OnShowScene;

    void Awake()
    {
        instance = this;
    }

    public void ShowScene(int scene)
    {
        CurrentScene = (Scene)scene;
        // ResultsUI reads the mode back after the fight.
        PlayerPrefs.SetInt(Constants.PlayerPrefs.CurrentMode, scene);

        if (CurrentScene == Scene.Championship)
            GameController.instance.SetChampionshipBoxers();
        else if (CurrentScene == Scene.QuickFight)
            GameController.instance.SetQuickFightBoxers();

        if (OnShowScene != null)
            OnShowScene(CurrentScene);
    }
}
