using UnityEngine;

/// <summary>
/// The stage textures that EnviromentTextureChanger picks from, 7 of each.
/// </summary>
public class Textures : MonoBehaviour
{
    public static Textures instance;

    public Texture[] Enviroments;
    public Texture[] Rings;

    void Awake()
    {
        instance = this;
    }
}
