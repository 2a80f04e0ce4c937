// Stand-in for the engine's Texture2D: RGBA pixels in memory (row 0 at the bottom), PNG/JPEG through Stb.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private int w;
        private int h;
        private byte[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            Reinitialize(width, height, format, mipChain);
        }

        public override int width { get { return w; } }

        public override int height { get { return h; } }

        public TextureFormat format { get; private set; }

        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return false;
            }
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return false;
            }
            if (image == null || image.Data == null)
            {
                return false;
            }
            w = image.Width;
            h = image.Height;
            pixels = FlipRows(image.Data, w, h, 4);
            return true;
        }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WritePng(FlipRows(pixels, w, h, 4), w, h, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }

        public byte[] EncodeToJPG(int quality = 75)
        {
            byte[] rgb = new byte[w * h * 3];
            for (int i = 0, n = w * h; i < n; i++)
            {
                Array.Copy(pixels, i * 4, rgb, i * 3, 3);
            }
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WriteJpg(FlipRows(rgb, w, h, 3), w, h, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, quality);
                return stream.ToArray();
            }
        }

        public Color[] GetPixels()
        {
            Color[] colors = new Color[w * h];
            for (int i = 0; i < colors.Length; i++)
            {
                int p = i * 4;
                colors[i] = new Color(pixels[p] / 255f, pixels[p + 1] / 255f, pixels[p + 2] / 255f, pixels[p + 3] / 255f);
            }
            return colors;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != w * h)
            {
                throw new ArgumentException("SetPixels needs width*height colors.");
            }
            for (int i = 0; i < colors.Length; i++)
            {
                Put(i, colors[i]);
            }
        }

        /// <summary>
        /// Nothing is read from a render: every destination pixel inside the texture gets the
        /// active target's single colour, or black with no target, and source.x and source.y are
        /// ignored; the engine copies the rendered pixels of the source rectangle, from the screen
        /// when no target is active.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture target = RenderTexture.active;
            Color fill = target != null ? target.color : Color.black;
            int x1 = Math.Min(w, destX + (int)source.width);
            int y1 = Math.Min(h, destY + (int)source.height);
            for (int y = Math.Max(0, destY); y < y1; y++)
            {
                for (int x = Math.Max(0, destX); x < x1; x++)
                {
                    Put(y * w + x, fill);
                }
            }
        }

        /// <summary>
        /// Empty, because pixels are read and written in one array already; in the engine Apply
        /// uploads changes to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        public bool Reinitialize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            w = width;
            h = height;
            this.format = format;
            pixels = new byte[w * h * 4];
            return true;
        }

        private void Put(int index, Color c)
        {
            int p = index * 4;
            pixels[p] = ToByte(c.r);
            pixels[p + 1] = ToByte(c.g);
            pixels[p + 2] = ToByte(c.b);
            pixels[p + 3] = format == TextureFormat.RGB24 ? (byte)255 : ToByte(c.a);
        }

        private static byte ToByte(float v)
        {
            return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f);
        }

        private static byte[] FlipRows(byte[] data, int width, int height, int channels)
        {
            int stride = width * channels;
            byte[] flipped = new byte[data.Length];
            for (int y = 0; y < height; y++)
            {
                Array.Copy(data, y * stride, flipped, (height - 1 - y) * stride, stride);
            }
            return flipped;
        }
    }
}
