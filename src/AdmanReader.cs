using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Holds the ad settings and reads them from a published tab-separated sheet through GoSheets:
/// column 2 of row 1 is the interstitial cooldown, of row 2 the banner network and of row 3 the
/// mediation networks separated by commas. An empty cell keeps the inspector value.
/// </summary>
public class AdmanReader : MonoBehaviour
{
    public enum networks { none, admob, audienceNetwork_fillRate, audienceNetwork_eCPM, unityAds, adsKraken }

    public delegate void EventHandler();
    public static event EventHandler OnRead;

    public static AdmanReader instance;

    public string url;

    // Seconds between two interstitials.
    public float time = 30;
    public networks androidBanner = networks.none;
    public List<networks> androidMediation = new List<networks>();

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        GetComponent<GoSheets>().GetCell(url, 2, 1, ReadCell);
    }

    void ReadCell(string sheetUrl, int column, int row, string cell)
    {
        cell = cell.Trim();
        if (cell != string.Empty)
        {
            if (row == 1)
                time = float.Parse(cell, CultureInfo.InvariantCulture);
            else if (row == 2)
                androidBanner = (networks)System.Enum.Parse(typeof(networks), cell);
            else
            {
                androidMediation = new List<networks>();
                foreach (string network in cell.Split(','))
                    androidMediation.Add((networks)System.Enum.Parse(typeof(networks), network.Trim()));
            }
        }

        // The rows are read one after another, so the later ones come from GoSheets' cache.
        if (row < 3)
            GetComponent<GoSheets>().GetCell(sheetUrl, column, row + 1, ReadCell);
        else if (OnRead != null)
            OnRead();
    }
}
