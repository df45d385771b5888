/*
 * Half a second after each enable, asks RateMeManager to show the rate prompt once enough enables
 * have passed.
 */
using UnityEngine;

public class OnEnableShowRate : MonoBehaviour
{
    /// <summary>
    /// Static, so the count is shared by all instances; with waitTimes 1, the second call shows it.
    /// </summary>
    private static int count = 0;
    public int waitTimes = 1;

    void OnEnable ()
    {
        Invoke ("ShowRate", 0.5f);
    }

    void ShowRate ()
    {
        if (count >= waitTimes) {
            RateMeManager.instance.ShowRate ();
        }
        count++;
    }
}
