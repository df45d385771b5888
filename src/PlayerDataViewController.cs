/*
 * Shows a boxer's stats and 3D model in the selection menu, for the player or, when IsIA is set,
 * for the opponent. Start subscribes to GameController's data events and, for the opponent view,
 * to scene changes, then draws once. After that it redraws only when its own key changes.
 * AssignRender reads the 1-based number from PlayerPrefs, fills text and materials through
 * AssignData, then decides whether the boxer is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDataViewController : MonoBehaviour
{
    private const string SubfixHeight = " M";
    private const string SubfixWeight = " KG";

    public Image RenderBoxer;
    public Image RenderShort;
    public Text Name;
    public Text Height;
    public Text Weight;
    public Text Age;
    public GameObject Lock;
    public GameObject Render;
    public GameObject player3D;
    public GameObject enemy3D;

    public bool IsIA;

    public GameObject ArrowLeft;
    public GameObject ArrowRight;

    public Material lockedMaterial;


    private BoxersInfo bInfo;

    private Material[] playerMats;
    private Material[] enemyMats;

    // Use this for initialization
    void Start()
    {
        bInfo = GameObject.Find("BoxersInfo").GetComponent<BoxersInfo>();
        GameController.instance.OnDataChange += HandleOnDataChange;
        if (IsIA)
            UIController.instance.OnShowScene += HandleOnShowScene;
        AssignRender();
    }

    void HandleOnShowScene (UIController.Scene _sceneToShow)
    {
        // The arrows are hidden in Championship, where SetChampionshipBoxers picks the opponent
        // instead of the user choosing one.
        bool show = _sceneToShow != UIController.Scene.Championship;

        ArrowRight.SetActive(show);
        ArrowLeft.SetActive(show);
    }

    private void HandleOnDataChange(string key)
    {
        bool cond = (this.IsIA) ? (key == Constants.PlayerPrefs.IA) : (key == Constants.PlayerPrefs.CurrentFighter);
        if (!cond)
            return;

        AssignRender();
    }

    private void AssignRender()
    {
        string k = (this.IsIA) ? Constants.PlayerPrefs.IA : Constants.PlayerPrefs.CurrentFighter;
        int currentBoxer = PlayerPrefs.GetInt(k, -1);

        if (currentBoxer == -1)
            Debug.LogError("Error retrieving fighter");

        // The stored number is 1-based, so fighter 3 is drawn from Boxers[2].
        AssignData(currentBoxer - 1 );


        // The opponent may be any unlocked fighter. The player gets all of them only after the
        // championship is won, and one fewer otherwise: with 4 unlocked and no win, fighter 4
        // shows as locked.
        int availablesBoxers = IsIA ? GameController.instance.fightersUnlocked : PlayerPrefs.GetInt(Constants.PlayerPrefs.WonChampionship, 0) == 1 ? GameController.instance.fightersUnlocked : GameController.instance.fightersUnlocked - 1;

        if (currentBoxer <= availablesBoxers)
        {
            Lock.SetActive(false);
            if(!IsIA)
                player3D.SetActive(true);
            else
                enemy3D.SetActive(true);
            currentBoxer--;
        }
        else
        {
            // The locked material replaces the materials AssignData applied just above, while the
            // stats stay visible and the model keeps its current active state.
            if(!IsIA)
                player3D.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = lockedMaterial;
            else
                enemy3D.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = lockedMaterial;

            Lock.SetActive(true);
        }
    }

    private void AssignData(int _boxerIndex)
    {
        // Display data is read through the static BoxersInfo.instance, while the selection is
        // stored through the bInfo component found in Start.
        Name.text = BoxersInfo.instance.Boxers[_boxerIndex].Name;
        Height.text = BoxersInfo.instance.Boxers[_boxerIndex].Height.ToString() + SubfixHeight;
        Weight.text = BoxersInfo.instance.Boxers[_boxerIndex].Weight.ToString() + SubfixWeight;
        Age.text = BoxersInfo.instance.Boxers[_boxerIndex].Age.ToString();

        if(!IsIA)
        {
            playerMats = new Material[]{
				BoxersInfo.instance.Boxers[_boxerIndex].skinMaterial,
				BoxersInfo.instance.Boxers[_boxerIndex].clothMaterial
			};
            player3D.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().materials = playerMats;
        }
        else
        {
            enemyMats = new Material[]{
				BoxersInfo.instance.Boxers[_boxerIndex].skinMaterial,
				BoxersInfo.instance.Boxers[_boxerIndex].clothMaterial
			};
            enemy3D.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().materials = enemyMats;
        }

		bInfo.StoreDataSelectedBoxer(_boxerIndex, IsIA);
    }
}
