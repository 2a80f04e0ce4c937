// Stand-in for the engine's Texture: the size and the sampling settings.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get { return 0; } }

        public virtual int height { get { return 0; } }

        public FilterMode filterMode { get; set; }

        public int anisoLevel { get; set; }
    }
}
