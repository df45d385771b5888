/*
 * Keeps an editable list of boxer records with stats and two materials, publishes the latest
 * awakened instance through a static field, and remembers which list index each side has picked.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxersInfo : MonoBehaviour
{
    [System.Serializable]
    public struct BoxerInfo
    {
        public string Name;
        public int Age;
        public int Weight;
        public float Height;
        public Material skinMaterial;
        public Material clothMaterial;
    }

    public static BoxersInfo instance;

    public List<BoxerInfo> Boxers;

    public int bIndex;
    public int bIndexIA;

    void Awake ()
    {
        // Assigned in Awake, which runs before any Start, so Start methods elsewhere can already
        // read it.
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
    }

    public void StoreDataSelectedBoxer (int boxerIndex, bool isIA)
    {
        // isIA picks which index is overwritten, and the value is not checked against
        // Boxers.Count.
        if (!isIA) {
            bIndex = boxerIndex;
        } else {
            bIndexIA = boxerIndex;
        }
    }
}
