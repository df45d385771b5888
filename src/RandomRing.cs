/*
 * At start, gives this renderer a random material from mats.
 */
using UnityEngine;

public class RandomRing : MonoBehaviour
{

    public Material[] mats;

    // Use this for initialization
    void Start ()
    {
        // Integer Random.Range excludes mats.Length.
        gameObject.GetComponent<MeshRenderer> ().material = mats [Random.Range (0, mats.Length)];
    }

}
