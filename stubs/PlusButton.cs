// Stand-in for the Android Native plug-in's +1 social button (AN_PlusButton): nothing is drawn,
// each call is logged.
using UnityEngine;

public enum AN_PlusBtnSize { SIZE_STANDARD }

public enum AN_PlusBtnAnnotation { BUBBLE }

public class AN_PlusButton
{
    readonly string url;

    public bool IsShowed { get; private set; }

    /// <summary>
    /// Size and annotation are ignored here; the plug-in's button is drawn with them.
    /// </summary>
    public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
    {
        this.url = url;
    }

    public void Show()
    {
        IsShowed = true;
        Debug.Log("+1 button shown for " + url);
    }

    public void Hide()
    {
        IsShowed = false;
        Debug.Log("+1 button hidden");
    }

    public void Refresh() => Debug.Log("+1 button refreshed");
    public void SetGravity(TextAnchor gravity) => Debug.Log("+1 button gravity " + gravity);
    public void SetPosition(int x, int y) => Debug.Log("+1 button at " + x + ", " + y);
}
