/*
 * Lets the user replace pictures, PDF previews and a logo with files picked in a native open
 * dialog, then fits each texture into its RawImage by setting sizeDelta so the picture keeps its
 * proportions. Each loader is a coroutine that reads the file through WWW, applies the result,
 * waits a frame and clears memory; the image loaders also shrink anything wider than 1920 or
 * taller than 1080 while keeping its ratio. The logo size and texture live in static fields read
 * through the static getters, so every instance of this component shares one logo. Save, Load and
 * Clear move the logo, two PDF textures and the listed images to and from DataContainer as PNG
 * bytes.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Paroxe.PdfRenderer;
using UnityEngine;
using UnityEngine.UI;
using Zalnorel.Global;
using Zalnorel.Tools;
using OneShot.Managers;

public class LaodPhoto : MonoBehaviour, ISaveLoadInterface
{
        // Changement de logo
    [SerializeField]
    private Button changeLogoButton;
    [SerializeField]
    private Button deleteLogoButton;

    // Changement de l'image non pooled
    // Premier cpp de la DP
    [Space]
    [SerializeField]
    private RawImage imageWithoutPool;

    [SerializeField]
    private RectTransform imageWithoutPoolSizeRefrence;


    // Changement de l'image Pooled
    [SerializeField]
    private RawImage imageWithPool;

    [SerializeField]
    private RectTransform imageWithPoolSizeRefrence;

    public static event Action<Vector2, Texture2D> OnChangeLogoTexture;
    /// <summary>
    /// Raised by ResizeLogoMini with the fitted mini size and the texture it was given.
    /// </summary>
    public static event Action<Vector2, Texture2D> OnChangeLogoMiniTexture;
    /// <summary>
    /// Raised by ChangePDF with the same 1-based index it received, right after the load coroutine
    /// starts, so listeners run before the page is rendered.
    /// </summary>
    public static event Action<int> OnChangePDFImage;
    /// <summary>
    /// Raised by Clear after the first three images are reset to defaultTexture.
    /// </summary>
    public static event Action OnClearData;


    // Changement de l'image non pooled
    // Premier cpp de la DP
    [Space]
    [SerializeField]
    private RawImage originalImageDP7;

    [SerializeField]
    private RectTransform imageSizeRefRectDP7;


    [Space]
    [SerializeField]
    private GameObject logo;

    [SerializeField]
    private RawImage logoMini;

    [SerializeField]
    private RawImage pdf;

    [Space]
    [SerializeField]
    private Texture2D startLogoTexture2D;
    
    [SerializeField]
    private Texture2D startLogoMiniTexture2D;

    [SerializeField]
    private Texture2D defaultTexture;

    [SerializeField]
    private TextureSource texSource;

    [Space]
    [SerializeField]
    private List<RawImage> listPDFToRepalce;

    /// <summary>
    /// Saved and loaded by array position, so an image must keep its index between a save and a
    /// load; only indices 0 to 2 are resized in Start, Load and Clear.
    /// </summary>
    [SerializeField]
    private RawImage[] imagesToSaveLoadArray;

    [SerializeField]
    private Tab_DP tab_DP;

    /// <summary>
    /// Shared by every loader and replaced on each load; a RawImage that received an earlier
    /// texture keeps its own reference to it.
    /// </summary>
    private Texture2D _textureTemp;

    /// <summary>
    /// Set to 4:3 in Start; both ResizeImage overloads divide the texture sides by it.
    /// </summary>
    private Vector2 aspectRatio;
    /// <summary>
    /// Box used by the two-argument ResizeImage, measured once from imageWithPool in Start, so that
    /// overload fits every image into imageWithPool's starting size.
    /// </summary>
    private Vector2 size;
    private Vector2 newSize;
    private Vector2 newSizeLogoMini;

    // Logo
    private Vector2 logoSize;
    /// <summary>
    /// Static, shared with other scripts through GetLogoSize; written only by Start and ResizeLogo.
    /// </summary>
    private static Vector2 logoNewSize;
    private static Texture2D logoTexture ;

    // Logo mini
    private Vector2 logoMiniSize;
    private static Vector2 logoMiniNewSize;
    private static Texture2D logoMiniTexture;

    /// <summary>
    /// Set at the end of Start; SaveLogoImage overwrites the PNG at this path each time it runs.
    /// </summary>
    private string imageSaveDataPath;
    private string defaultPDFpath;
    private Vector2 pdfSize;
    /// <summary>
    /// Multiplier on pdfSize for page rendering: a 200 by 280 box renders at 600 by 840 pixels.
    /// </summary>
    private float qualityLevel = 3f;

    /// <summary>
    /// Measures the UI rects once, so later resizing assumes these layout sizes do not change
    /// afterwards.
    /// </summary>
    void Start()
    {
        defaultPDFpath = Application.streamingAssetsPath + "/EmptyPDF";
        aspectRatio = new Vector2(4f, 3f);
        size = imageWithPool.GetComponent<RectTransform>().rect.size;

        pdfSize = pdf.GetComponent<RectTransform>().rect.size;

        logoSize = logo.GetComponent<RectTransform>().rect.size;
        logoMiniSize = logoMini.GetComponent<RectTransform>().rect.size;

        logoNewSize = logoSize;
        logoMiniNewSize = logoMiniSize;

        if (GameManager.Instance.GetLogo() != null)
        {
            startLogoTexture2D = GameManager.Instance.GetLogo();
            startLogoMiniTexture2D = GameManager.Instance.GetLogo();
            ResizeLogo(startLogoTexture2D);
            ResizeLogoMini(startLogoMiniTexture2D);
        }

        // When GameManager supplied a logo, ResizeLogo and ResizeLogoMini have already set these
        // statics and this repeats them; otherwise the serialized start textures seed them while
        // the sizes stay at the full rect sizes.
        logoTexture = startLogoTexture2D;
        logoMiniTexture = startLogoMiniTexture2D;

        for (int i = 0; i < imagesToSaveLoadArray.Length; i++)
        {
            if (i < 3)
            {
                ResizeImage(imagesToSaveLoadArray[i], defaultTexture);
            }
        }
        
        changeLogoButton.onClick.AddListener(() => {
            ChangeLogo();
        });

        // Deleting puts the serialized mini start texture into both logo slots and overwrites the
        // saved PNG with it.
        deleteLogoButton.onClick.AddListener(() => {
            ResizeLogoMini(startLogoMiniTexture2D);
            ResizeLogo(startLogoMiniTexture2D);
            SaveLogoImage(startLogoMiniTexture2D);
        });

        // Assigned after the listeners are added, but no click can run them before Start returns.
        imageSaveDataPath = Path.Combine(Application.persistentDataPath, "LogoImageDP.png");
    }


    void OnEnable()
    {
        // Runs on every enable, so the images are re-fitted to the current texSource textures each
        // time the object is shown.
        StartCoroutine(WaitTillScreenshot());
    }

    IEnumerator WaitTillScreenshot()
    {
        // Until these two seconds pass, the images keep whatever size and texture they had before.
        yield return new WaitForSeconds(2f);
        // Correction de l'image positionnée avac aptitude graphique en haut à droite sur la première page du cpp
        // L'image n'est pas pool.
        ResizeImage(imageWithoutPool, texSource.GetTextureWithoutPool(), imageWithoutPoolSizeRefrence.rect.size);
        // Unlike the 4:3-based ResizeImage, this keeps the texture's own ratio inside the DP7
        // reference rect.
        ResizeImageWithMaxConstraints(originalImageDP7, texSource.GetTextureWithoutPool(), imageSizeRefRectDP7.rect.size.x, imageSizeRefRectDP7.rect.size.y);
        // Correction de l'image positionnée avac aptitude graphique en haut à droite sur la première page du cpp
        // L'image est pool.
        ResizeImage(imageWithPool, texSource.GetTextureWithPool());
    }

    public static Vector2 GetLogoSize() {
        return logoNewSize;
    }

    /// <summary>
    /// The getters return what ResizeLogo, ResizeLogoMini or Start last stored, whichever instance
    /// stored it.
    /// </summary>
    public static Texture2D GetLogoTexture() {
        return logoTexture;
    }
    public static Vector2 GetLogoMiniSize() {
        return logoMiniNewSize;
    }

    public static Texture2D GetLogoMiniTexture() {
        return logoMiniTexture;
    }
    
    /// <summary>
    /// Reports true as soon as a path is chosen, before LoadStandaloneImg has read the file, and
    /// false when the dialog returns null or empty; the callback says nothing about whether loading
    /// succeeded.
    /// </summary>
    public void ChangeImage(RawImage imageToReplace, Action<bool> onCompleted, RectTransform refRect = null)
    {
        
        string sOpenPath = NativePanels.OpenFileDialog(new string[] { "jpg", "jpeg", "png", "*" });
        
        if(!string.IsNullOrEmpty(sOpenPath))
        {
            StartCoroutine(LoadStandaloneImg(sOpenPath, imageToReplace, refRect));
            
            onCompleted?.Invoke(true);
            return;
        }

        onCompleted?.Invoke(false);
    }


    /// <summary>
    /// Reports true only after the load coroutine has finished, even when that load just logged an
    /// error.
    /// </summary>
    private IEnumerator WaitLoadStandaloneImage(RawImage imageToReplace, string sOpenPath, Action<bool> onCompleted)
    {
        yield return StartCoroutine(LoadStandaloneImg(sOpenPath, imageToReplace));

        onCompleted?.Invoke(true);
    }

    public void ChangeImage(RawImage imageToReplace)
    {
        string sOpenPath = NativePanels.OpenFileDialog(new string[] { "jpg", "jpeg", "png", "*" });
        
        if(!string.IsNullOrEmpty(sOpenPath))
        {
            StartCoroutine(LoadStandaloneImg(sOpenPath, imageToReplace));
        }
    }

    private IEnumerator LoadStandaloneImg(string s, RawImage imageToReplace, RectTransform refRect = null)
    {
        // Converting to a Uri turns a local path into a file URI that WWW can open.
        var path = new System.Uri(s);
        
        using (WWW www = new WWW(path.AbsoluteUri))
        {
            yield return www;
            
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("LoadStandaloneImg " + www.error);
            }
            else
            {
                _textureTemp = new Texture2D(1, 1);
                www.LoadImageIntoTexture(_textureTemp);

                // Either side over the limit triggers the resize; ImgUtils computes the new size
                // within 1920 by 1080 and Point rescales the texture in place before Apply uploads
                // it.
                if (_textureTemp.width > 1920 || _textureTemp.height > 1080)
                {
                    Rect rectToScreen = ImgUtils.ResizeImagePreservingRatio(_textureTemp.width, _textureTemp.height, 1920, 1080);
                    ImgUtils.Point(_textureTemp, (int)rectToScreen.width, (int)rectToScreen.height, true);
                    _textureTemp.Apply();
                }

                // With a reference rect the picture keeps its own ratio inside refRect's
                // sizeDelta; without one it is fitted by the 4:3 rule into size.
                if (refRect != null)
                {
                    ResizeImageWithMaxConstraints(imageToReplace, _textureTemp, refRect.sizeDelta.x, refRect.sizeDelta.y);
                }
                else
                {
                    ResizeImage(imageToReplace, _textureTemp);
                }

                www.Dispose();
                yield return new WaitForEndOfFrame();
            }
            
            // Memory is cleared on both the error and the success path.
            yield return MemoryController.ClearMemory(false);
        }

        // Placed after the using block, so the day lighting mode is set whether or not the load
        // failed.
        PC.objLightConfiguration.UpdateNightMode(DayNightModeEnum.Day);
    }

    private void ResizeImage(RawImage rawImage, Texture2D tex)
    {
        // Compares width per 4 units with height per 3 units and lets the larger one fill the box.
        // With size 400 by 300 and a 1600 by 900 texture, X is 400 and Y is 300, so the result is
        // 400 by 225; the int casts truncate fractions. The result is also kept in the shared
        // newSize field.
        float aspectRatioX = tex.width / aspectRatio.x;
        float aspectRatioY = tex.height / aspectRatio.y;

        if (aspectRatioX > aspectRatioY)
        {
            newSize = new Vector2((int)size.x, (int)(size.y * aspectRatioY / aspectRatioX));
        }
        else
        {
            newSize = new Vector2((int)(size.x * aspectRatioX / aspectRatioY), (int)size.y);
        }

        rawImage.GetComponent<RectTransform>().sizeDelta = new Vector2(newSize.x, newSize.y);
        rawImage.texture = tex;

    }

    public void ResizeImage(RawImage rawImage, Texture2D tex, Vector2 customSize)
    {
        // Same fit as the two-argument overload but into customSize, using a local result so the
        // newSize field is untouched.
        float aspectRatioX = tex.width / aspectRatio.x;
        float aspectRatioY = tex.height / aspectRatio.y;

        var finalSize = Vector2.zero;

        if (aspectRatioX > aspectRatioY)
        {
            finalSize = new Vector2((int)customSize.x, (int)(customSize.y * aspectRatioY / aspectRatioX));
        }
        else
        {
            finalSize = new Vector2((int)(customSize.x * aspectRatioX / aspectRatioY), (int)customSize.y);
        }

        rawImage.GetComponent<RectTransform>().sizeDelta = new Vector2(finalSize.x, finalSize.y);
        rawImage.texture = tex;
    }

    public void ResizeImageWithMaxConstraints(RawImage rawImage, Texture2D tex, float maxWidth, float maxHeight)
    {
        RectTransform rectTransform = rawImage.GetComponent<RectTransform>();
   
        // With a 1000 by 500 texture (ratio 2) and a 300 by 300 box (ratio 1), width is the limit
        // and the result is 300 by 150; no rounding is applied.
        float aspectRatio = (float)tex.width / tex.height;
        float maxAspectRatio = maxWidth / maxHeight;
        Vector2 newSize;
        if (aspectRatio > maxAspectRatio)
        {
            // Dépassement de la largeur maximale : réduire la largeur pour respecter le ratio d'origine
            newSize = new Vector2(maxWidth, maxWidth / aspectRatio);
        }
        else
        {
            // Dépassement de la hauteur maximale : réduire la hauteur pour respecter le ratio d'origine
            newSize = new Vector2(maxHeight * aspectRatio, maxHeight);
        }
        rectTransform.sizeDelta = newSize;
        rawImage.texture = tex;

    }


    ///////////////////////////////////////////////////////// DP3 //////////////////////////////////////////////////////////
    [Obsolete]
    public void ChangeImageDP3(RawImage imageToReplace)
    {
        // Loads into the RawImage without changing its size.
        string path = NativePanels.OpenFileDialog(new string[] { "jpg", "jpeg", "png", "*" });
        if (!string.IsNullOrEmpty(path))
        {
            StartCoroutine(LoadStandaloneImgDP3(path, imageToReplace));
        }
    }

    /// <summary>
    /// Same read and downscale as LoadStandaloneImg, but it assigns the texture without resizing
    /// the RawImage and does not reset the lighting.
    /// </summary>
    [Obsolete]
    private IEnumerator LoadStandaloneImgDP3(string s, RawImage imageToReplace)
    {
        
        var path = new System.Uri(s);
        
        using (WWW www = new WWW(path.AbsoluteUri))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("LoadStandaloneImg " + www.error);
            }
            else
            {
                _textureTemp = new Texture2D(1, 1);
                www.LoadImageIntoTexture(_textureTemp);

                if (_textureTemp.width > 1920 || _textureTemp.height > 1080)
                {
                    Rect rectToScreen = ImgUtils.ResizeImagePreservingRatio(_textureTemp.width, _textureTemp.height, 1920, 1080);
                    ImgUtils.Point(_textureTemp, (int)rectToScreen.width, (int)rectToScreen.height, true);
                    _textureTemp.Apply();
                }
                imageToReplace.texture = _textureTemp;
                www.Dispose();
                yield return new WaitForEndOfFrame();
            }
            
            yield return MemoryController.ClearMemory(false);
        }
    }


    //////////////////////////////////////////////////////// PDF /////////////////////////////////////////////////////////
    [Obsolete]
    public void ChangePDF(int index)
    {
        // index is 1-based: 1 selects listPDFToRepalce[0].
        string path = NativePanels.OpenFileDialog(new string[] { "pdf", "*" });
        if (!string.IsNullOrEmpty(path))
        {
            StartCoroutine(LoadStandalonePDF(path, listPDFToRepalce[index - 1]));
            OnChangePDFImage?.Invoke(index);
        }
    }

    [Obsolete]
    private IEnumerator LoadStandalonePDF(string s, RawImage imageToReplace)
    {
        var path = new System.Uri(s);

        using (WWW www = new WWW(path.AbsoluteUri))
        {
            // WWW only checks that the file can be read; the document itself is opened from the
            // original path.
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("LoadStandalonePDF " + www.error);
            }
            else
            {

                PDFDocument doc;
                try
                {
                    doc = new PDFDocument(s);
                }
                catch
                {
                    // A file PDFDocument cannot open is replaced by the PDF in streaming assets,
                    // so a page is still rendered.
                    doc = new PDFDocument(defaultPDFpath);
                }


                var pdfRenderer = new PDFRenderer();
                // Only the first page is rendered, at pdfSize times qualityLevel.
                var pdfTexture = pdfRenderer.RenderPageToTexture(doc.GetPage(0), (int)(pdfSize.x * qualityLevel), (int)(pdfSize.y * qualityLevel));
                pdfTexture.filterMode = FilterMode.Bilinear;
                pdfTexture.anisoLevel = 8;
                imageToReplace.texture = pdfTexture;

                www.Dispose();
                yield return new WaitForEndOfFrame();
            }

            yield return MemoryController.ClearMemory(false);
        }

        PC.objLightConfiguration.UpdateNightMode(DayNightModeEnum.Day);
    }


    ///////////////////////////////////////////////////// Logo /////////////////////////////////////////////////////////
    public void ChangeLogo()
    {
        string path = NativePanels.OpenFileDialog(new string[] { "jpg", "jpeg", "png", "*" });
        if (!string.IsNullOrEmpty(path))
        {
            StartCoroutine(LoadStandaloneLogo(path));
        }
    }

    private IEnumerator LoadStandaloneLogo(string s)
    {
        var path = new System.Uri(s);

        // Same read and downscale as the picture loaders, then the texture feeds both logo sizes
        // and the saved file.
        using (WWW www = new WWW(path.AbsoluteUri))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("LoadStandaloneImg " + www.error);
            }
            else
            {
                _textureTemp = new Texture2D(1, 1);
                www.LoadImageIntoTexture(_textureTemp);

                if (_textureTemp.width > 1920 || _textureTemp.height > 1080)
                {
                    Rect rectToScreen = ImgUtils.ResizeImagePreservingRatio(_textureTemp.width, _textureTemp.height, 1920, 1080);
                    ImgUtils.Point(_textureTemp, (int)rectToScreen.width, (int)rectToScreen.height, true);
                    _textureTemp.Apply();
                }

                // Resize
                ResizeLogo(_textureTemp);
                ResizeLogoMini(_textureTemp);
                // Persists the possibly downscaled logo after both displayed sizes are updated.
                SaveLogoImage(_textureTemp);

                www.Dispose();
                yield return new WaitForEndOfFrame();
            }
            yield return MemoryController.ClearMemory(false);
        }

        PC.objLightConfiguration.UpdateNightMode(DayNightModeEnum.Day);
    }

    private void ResizeLogo(Texture2D tex) 
    {
        // Fits the texture into logoSize: with a 200 by 100 box and a 400 by 400 texture, X is 2
        // and Y is 4, so the height fills and the size becomes 100 by 100. Writes the instance
        // newSize field before copying it into the static.
        float aspectRatioX = tex.width / logoSize.x;
        float aspectRatioY = tex.height / logoSize.y;

        if (aspectRatioX > aspectRatioY)
        {
            newSize = new Vector2((int)logoSize.x, (int)(logoSize.y * aspectRatioY / aspectRatioX));
        }
        else
        {
            newSize = new Vector2((int)(logoSize.x * aspectRatioX / aspectRatioY), (int)logoSize.y);
        }

        logoNewSize = new Vector2(newSize.x, newSize.y);
        logoTexture = tex;

        // The big logo is refreshed through tab_DP, while the mini logo goes out through
        // OnChangeLogoMiniTexture.
        tab_DP.RefreshLogoImages();
    }
    
    private void SaveLogoImage(Texture2D tex)
    {
        if (tex != null)
        {
            // Any format other than ARGB32 or RGBA32 is copied pixel by pixel into a new RGBA32
            // texture and that copy is encoded; the caller's texture is left as it was.
            if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32)
            {
                Texture2D convertedTexture = new Texture2D(tex.width, tex.height, TextureFormat.RGBA32, false);
                convertedTexture.SetPixels(tex.GetPixels());
                convertedTexture.Apply();
                tex = convertedTexture;
            }

            byte[] bytes = tex.EncodeToPNG();
            File.WriteAllBytes(imageSaveDataPath, bytes);
            Debug.Log("Texture saved to " + imageSaveDataPath);
        }
    }

    private Texture2D LoadTextureFromFile(string filePath)
    {
        // Returns null when the file is missing; LoadImage replaces the 2 by 2 placeholder with
        // the decoded image size.
        if (File.Exists(filePath))
        {
            byte[] fileData = File.ReadAllBytes(filePath);
            Texture2D loadedTexture = new Texture2D(2, 2);
            loadedTexture.LoadImage(fileData);
            Debug.Log("Texture loaded from " + filePath);
            return loadedTexture;
        }
        else
        {
            Debug.Log("File not found at " + filePath);
            return null;
        }
    }

    private void ResizeLogoMini(Texture2D tex)
    {
        // Same fit rule as ResizeLogo but into logoMiniSize, with its own newSizeLogoMini field.
        float aspectRatioX = tex.width / logoMiniSize.x;
        float aspectRatioY = tex.height / logoMiniSize.y;

        if (aspectRatioX > aspectRatioY)
        {
            newSizeLogoMini = new Vector2((int)logoMiniSize.x, (int)(logoMiniSize.y * aspectRatioY / aspectRatioX));
        }
        else
        {
            newSizeLogoMini = new Vector2((int)(logoMiniSize.x * aspectRatioX / aspectRatioY), (int)logoMiniSize.y);
        }

        logoMiniNewSize = new Vector2(newSizeLogoMini.x, newSizeLogoMini.y);
        logoMiniTexture = tex;

        OnChangeLogoMiniTexture?.Invoke(new Vector2(newSizeLogoMini.x, newSizeLogoMini.y), tex);
    }

    ///////////////////////////////////////////////////////// Save & load //////////////////////////////////////////////////////////
    public void Save()
    {

        /// Save Logo texture
        byte[] logoBytes = logoTexture.EncodeToPNG();
        // Save expects logoTexture and every saved RawImage texture to be a Texture2D; the logo
        // goes first, then PDF slots 0 and 1, then the image array.
        DataContainer.SetLogo(logoBytes.Length, logoBytes);

        /// Save PDF texture
        byte[] imageBytesPDF1 = ( listPDFToRepalce[0].texture as Texture2D).EncodeToPNG();
        DataContainer.SetPDF1(imageBytesPDF1.Length, imageBytesPDF1);

        byte[] imageBytesPDF2 = ( listPDFToRepalce[1].texture as Texture2D).EncodeToPNG();
        DataContainer.SetPDF2(imageBytesPDF2.Length, imageBytesPDF2);
        
        // Two parallel arrays indexed like imagesToSaveLoadArray: byte counts and PNG bytes.
        byte[][] allImageBytes = new byte[imagesToSaveLoadArray.Length][];
        int[] allImageBytesLength = new int[imagesToSaveLoadArray.Length];

        /// Save Limages textures
        for (int i = 0; i < imagesToSaveLoadArray.Length; i++)
        {
            var tex = imagesToSaveLoadArray[i].texture as Texture2D;
            tex.DeCompress();
            
            byte[] imageBytes = tex.EncodeToPNG();
            allImageBytesLength[i] = imageBytes.Length;

            allImageBytes[i] = imageBytes;
        }

        DataContainer.SetImages(allImageBytesLength, allImageBytes);
    }
    

    public void Load()
    {
       // Load Logo texture
        Texture2D logoImage = new Texture2D(1, 1, TextureFormat.RGB24, false);
        // LoadImage replaces the 1 by 1 size with the decoded image; the resize calls then update
        // the shared logo statics and notify tab_DP and listeners.
        logoImage.LoadImage(DataContainer.GetLogo());
        logoImage.Apply();
        ResizeLogo(logoImage);
        ResizeLogoMini(logoImage);
        
        // Load PDF Texture
        Texture2D pdfImage1 = new Texture2D(1, 1, TextureFormat.RGB24, false);
        pdfImage1.LoadImage(DataContainer.GetPDF1());
        pdfImage1.Apply();
        listPDFToRepalce[0].texture = pdfImage1;
        
        Texture2D pdfImage2 = new Texture2D(1, 1, TextureFormat.RGB24, false);
        pdfImage2.LoadImage(DataContainer.GetPDF2());
        pdfImage2.Apply();
        listPDFToRepalce[1].texture = pdfImage2;

        byte[][] allImageBytes = DataContainer.GetImages();

        // A null image array means no images were stored; the logo and PDFs have already been
        // applied at this point.
        if (allImageBytes == null) return;

        // Load images
        for (int i = 0; i < imagesToSaveLoadArray.Length; i++)
        {
            // When fewer images were saved than there are slots, loading stops and the remaining
            // slots keep their current textures.
            if (i > allImageBytes.Length - 1) return;

            // Load Image Texture
            Texture2D imageTex = new Texture2D(1, 1, TextureFormat.RGB24, false);
            imageTex.LoadImage(allImageBytes[i]);
            imageTex.Apply();
            
            // Indices 3 and above are decoded but not assigned to their RawImage.
            if(i < 3)
                ResizeImage(imagesToSaveLoadArray[i], imageTex);
        }
    }

    public void Clear()
    {
        // Only the first three images are reset; the logo and PDF slots keep their current
        // textures.
        for (int i = 0; i < imagesToSaveLoadArray.Length && i < 3; i++)
        {
            ResizeImage(imagesToSaveLoadArray[i], defaultTexture);
        }
        OnClearData?.Invoke();
    }

}
