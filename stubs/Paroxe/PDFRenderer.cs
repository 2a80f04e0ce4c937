// Stand-in for the PDF page renderer: not rebuilt, a page comes out as a white texture of the asked size.
using UnityEngine;

namespace Paroxe.PdfRenderer
{
    public class PDFRenderer
    {
        public Texture2D RenderPageToTexture(PDFPage page, int width, int height)
        {
            Texture2D texture = new Texture2D(width, height);
            Color[] colors = new Color[width * height];
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = Color.white;
            }
            texture.SetPixels(colors);
            texture.Apply();
            return texture;
        }
    }
}
