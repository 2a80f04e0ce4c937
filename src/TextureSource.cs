using UnityEngine;

/// <summary>
/// The two screenshots of the 3D view, without and with the pool.
/// </summary>
public class TextureSource : MonoBehaviour
{
    [SerializeField]
    private Texture2D textureWithoutPool;

    [SerializeField]
    private Texture2D textureWithPool;

    public Texture2D GetTextureWithoutPool()
    {
        return textureWithoutPool;
    }

    public Texture2D GetTextureWithPool()
    {
        return textureWithPool;
    }
}
