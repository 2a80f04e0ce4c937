/*
 * Fits a size inside a box while keeping its aspect ratio, resizes a texture in place by nearest
 * neighbour, and copies a texture into uncompressed RGBA32.
 */
using UnityEngine;

namespace Zalnorel.Tools
{
    public static class ImgUtils
    {
        public static Rect ResizeImagePreservingRatio(int width, int height, int maxWidth, int maxHeight)
        {
            // Cross-multiplies in long to compare aspect ratios. For 400x200 into 100x100, 40000 >
            // 20000, so the width fills the box: 100x50. A width and height of both 0 throw
            // DivideByZeroException.
            if ((long)width * maxHeight > (long)height * maxWidth)
            {
                return new Rect(0f, 0f, maxWidth, (int)((long)height * maxWidth / width));
            }
            return new Rect(0f, 0f, (int)((long)width * maxHeight / height), maxHeight);
        }

        public static void Point(Texture2D tex, int width, int height, bool mipmap)
        {
            Color[] source = tex.GetPixels();
            int sourceWidth = tex.width;
            int sourceHeight = tex.height;
            Color[] result = new Color[width * height];
            for (int y = 0; y < height; y++)
            {
                int sy = y * sourceHeight / height;
                for (int x = 0; x < width; x++)
                {
                    // Nearest neighbour: shrinking 4 columns to 2 reads source columns 0 and 2.
                    result[y * width + x] = source[sy * sourceWidth + x * sourceWidth / width];
                }
            }
            tex.Reinitialize(width, height, tex.format, mipmap);
            tex.SetPixels(result);
            tex.Apply();
        }

        public static Texture2D DeCompress(this Texture2D source)
        {
            Texture2D copy = new Texture2D(source.width, source.height, TextureFormat.RGBA32, false);
            copy.SetPixels(source.GetPixels());
            copy.Apply();
            return copy;
        }
    }
}
