/*
 * Shows this object's mesh renderer only if its AudienceNetworkNative component reports ready,
 * checked once a tenth of a second after Start.
 */
using UnityEngine;

public class CheckFillRate : MonoBehaviour
{
    MeshRenderer mRend;

    void Start()
    {
        Invoke("Check", 0.1f);
    }

    void Check()
    {
        mRend = gameObject.GetComponent<MeshRenderer>();
        if (gameObject.GetComponent<AudienceNetworkNative>().IsReady())
        {
            mRend.enabled = true;
        }
        else {
            mRend.enabled = false;
        }
    }
}
