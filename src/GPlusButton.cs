/*
 * Wraps an AN_PlusButton that Start builds from plusUrl with standard size and bubble annotation,
 * anchored middle-left at 100,100. Show and Hide check IsShowed first, and all three public
 * methods need Start to have run.
 */
using UnityEngine;

public class GPlusButton : MonoBehaviour {

    AN_PlusButton plusButton;
    public string plusUrl = "https://studio.example/";

    // Use this for initialization
    void Start()
    {
        plusButton = new AN_PlusButton(plusUrl, AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.BUBBLE);
        plusButton.SetGravity(TextAnchor.MiddleLeft);
        plusButton.SetPosition(100, 100);
    }

    public void Show()
    {
        if (plusButton.IsShowed == false)
            plusButton.Show();
    }

    public void Hide()
    {
        if (plusButton.IsShowed == true)
            plusButton.Hide();
    }

    public void Refresh()
    {
        plusButton.Refresh();
    }
}
