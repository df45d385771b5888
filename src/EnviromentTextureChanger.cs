/*
 * At start, gives this object's shared material a random texture from either the environment or
 * the ring list of Textures.
 */
using UnityEngine;

public class EnviromentTextureChanger : MonoBehaviour
{
    public bool m_isSkybox;

    // Use this for initialization
    void Start ()
    {
        MeshRenderer _plane = GetComponent<MeshRenderer> ();

        if (m_isSkybox) {
            // Integer Random.Range excludes 7, so indices 0 to 6.
            _plane.sharedMaterial.mainTexture = Textures.instance.Enviroments [Random.Range (0, 7)];
        } else {
            _plane.sharedMaterial.mainTexture = Textures.instance.Rings [Random.Range (0, 7)];
        }
    }

}
