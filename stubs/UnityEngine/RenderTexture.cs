// Stand-in for the engine's RenderTexture: nothing is rasterised, the target holds one fill colour.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        private readonly int w;
        private readonly int h;

        internal Color color;

        public RenderTexture(int width, int height, int depth)
        {
            w = width;
            h = height;
        }

        public static RenderTexture active { get; set; }

        public override int width { get { return w; } }

        public override int height { get { return h; } }
    }
}
