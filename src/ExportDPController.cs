/*
 * Builds one PDF from on-screen pages. After the user picks a folder, each page whose toggle is on
 * is copied under pdfParent and captured through uiCapture into JPG bytes. Those bytes become the
 * pages of a temporary DP.pdf, which CombinePdfs joins after the optional intro page and the
 * stored form. Awake pairs four arrays by index, so arrayPDFs[i], arrayToggles[i], arrayNames[i]
 * and pdfNames[i] must stay aligned. ExportPDFs runs as a coroutine and yields between captures so
 * the loading text can redraw. It finishes by running ExportCombinedPDf, which leaves its result
 * in _finalPdfPath for the closing message.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using OneShot.Mode2d;
using OneShot.UI;
using SFB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ExportDPController : MonoBehaviour
{
	[SerializeField]
	private GameObject loadingCanvas;

	[SerializeField]
	private TMP_Text loadingText;

	[SerializeField]
	private UICapture uiCapture;

	[Space]
	[SerializeField]
	private Camera screenshotCamera;

	[SerializeField]
	private GameObject pdfParent;

	[SerializeField]
	private GameObject pdfScreenShootCanvas;

	[Space]
	[SerializeField]
	private Dp3ShapesController dp3ShapesController;

	[SerializeField]
	private InfoBoxModal infoBoxModal;

	[Space]
	[SerializeField]
	private ModalBase popUp;

	private GameObject[] arrayPDFs;

	private Toggle[] arrayToggles;

	[Space]
	[SerializeField]
	private TMP_InputField nameInputfield;

	private string[] arrayNames;

	[Space]
	[SerializeField]
	private GameObject pdfIntro;

	[SerializeField]
	private GameObject pdf1;

	[SerializeField]
	private GameObject pdf2;

	[SerializeField]
	private GameObject pdf3;

	[SerializeField]
	private GameObject pdf6;

	[SerializeField]
	private GameObject pdf7;

	[SerializeField]
	private GameObject pdf8;

	/// <summary>
	/// Pixel size used by SaveScreenShoot and ExportPDF for the render texture; 3508 / 2479 ≈
	/// 1.415, a portrait sheet ratio.
	/// </summary>
	private Vector2 A4size = new Vector2(2479f, 3508f);

	/// <summary>
	/// Screen size at the last camera fit. It starts at zero, so the first export always runs
	/// AdjustCameratoRect; later exports refit only after the resolution changes.
	/// </summary>
	private Vector2 _screenSize = Vector2.zero;

	/// <summary>
	/// Written by ExportCombinedPDf: the merged file's path on success, or empty after a failed
	/// merge. ExportPDFs reads it afterwards to choose the message.
	/// </summary>
	private string _finalPdfPath = "";

	[Space]
	[SerializeField]
	private Vector2 offset = new Vector2(78f, -4f);

	[SerializeField]
	private Toggle toggleDP1;

	[SerializeField]
	private Toggle toggleDP2;

	[SerializeField]
	private Toggle toggleDP3;

	[SerializeField]
	private Toggle toggleDP6;

	[SerializeField]
	private Toggle toggleDP7;

	[SerializeField]
	private Toggle toggleDP8;

	[SerializeField]
	private Toggle toggleCerfa;

	[SerializeField]
	private Toggle toggleIntroPage;

	[Space]
	[SerializeField]
	private Button[] exporterDpButtons;

	[SerializeField]
	private Button exportActionButton;

	[SerializeField]
	private Button cancelExportButton;

	private string[] pdfNames;

	/// <summary>
	/// Form PDF kept under persistentDataPath; it is merged only when toggleCerfa is on and the
	/// file exists.
	/// </summary>
	private string cerfaSavePath = "";

	/// <summary>
	/// Raised by ShowPopUp just before the export popup is shown.
	/// </summary>
	public static event System.Action OnShowExportPDFPanel;

	/// <summary>
	/// Builds the index-aligned page, toggle, image-name and PDF-name tables; index 2 is pdf3,
	/// which ExportPDFs captures a second time with the other tab.
	/// </summary>
	private void Awake()
	{
		arrayPDFs = new GameObject[6] { pdf1, pdf2, pdf3, pdf6, pdf7, pdf8 };
		arrayToggles = new Toggle[6] { toggleDP1, toggleDP2, toggleDP3, toggleDP6, toggleDP7, toggleDP8 };
		arrayNames = new string[6] { "DP1.jpg", "DP2.jpg", "DP3.jpg", "DP6.jpg", "DP7.jpg", "DP8.jpg" };
		pdfNames = new string[6] { "DP1.pdf", "DP2.pdf", "DP3.pdf", "DP6.pdf", "DP7.pdf", "DP8.pdf" };
		cerfaSavePath = Path.Combine(Application.persistentDataPath, "cerfa.pdf");
	}

	/// <summary>
	/// Coroutine Start: wires the buttons, then keeps uiCapture's object active for exactly one
	/// frame before hiding it again.
	/// </summary>
	private IEnumerator Start()
	{
		for (int i = 0; i < exporterDpButtons.Length; i++)
		{
			// Every exporter button opens the popup and moves this canvas, the screenshot camera's
			// parent canvas and this canvas's world camera onto the screenshot camera's display,
			// so all three render to the same display.
			exporterDpButtons[i].onClick.AddListener(delegate
			{
				ShowPopUp();
				Canvas canvas = GetComponentInParent<Canvas>();
				Debug.Log($"targetDisplay: {canvas.targetDisplay} , {screenshotCamera.targetDisplay}");
				canvas.targetDisplay = screenshotCamera.targetDisplay;
				// includeInactive lets this find the parent canvas even while its object is
				// inactive.
				screenshotCamera.GetComponentInParent<Canvas>(includeInactive: true).targetDisplay = screenshotCamera.targetDisplay;
				canvas.worldCamera.targetDisplay = screenshotCamera.targetDisplay;
			});
		}
		cancelExportButton.onClick.AddListener(delegate
		{
			popUp.Close();
		});
		exportActionButton.onClick.AddListener(delegate
		{
			// Started as a coroutine so the export can yield between captures.
			StartCoroutine(ExportPDFs());
		});
		uiCapture.gameObject.SetActive(true);
		yield return null;
		uiCapture.gameObject.SetActive(false);
	}

	public void ShowPopUp()
	{
		Debug.Log("Exporter Dp button pressed");
		OnShowExportPDFPanel?.Invoke();
		popUp.Show();
	}

	public IEnumerator ExportPDFs()
	{
		for (int m = 0; m < Display.displays.Length; m++)
		{
			Debug.Log($"Display {m} active: {Display.displays[m].active} ");
		}
		// pdfToPrint[i] mirrors arrayToggles[i]. pagesCount is one per selected page plus one each
		// for the form and intro toggles; DP1 and DP3 on with the intro gives 3.
		bool[] pdfToPrint = new bool[7];
		int pagesCount = 0;
		for (int i = 0; i < arrayToggles.Length; i++)
		{
			if (arrayToggles[i].isOn)
			{
				pdfToPrint[i] = true;
				pagesCount++;
			}
		}
		pagesCount += (toggleCerfa.isOn ? 1 : 0) + (toggleIntroPage.isOn ? 1 : 0);
		// AskPathDialog returns the folder with '/' appended, or empty on cancel. A one-character
		// result is just that slash with no folder, so both cases abort the export.
		string userPath = AskPathDialog();
		Debug.Log("User path: " + userPath);
		if (string.IsNullOrEmpty(userPath) || userPath.Length == 1)
		{
			loadingCanvas.SetActive(false);
			yield break;
		}
		int currentPage = 0;
		loadingText.text = $"Génération du PDF... {currentPage}/{pagesCount}";
		loadingCanvas.SetActive(true);
		// Yield one frame so the loading canvas is drawn before the capture work starts.
		yield return null;
		pdfScreenShootCanvas.SetActive(true);
		if (_screenSize.x != Screen.width || _screenSize.y != Screen.height)
		{
			AdjustCameratoRect(pdfParent.GetComponent<RectTransform>());
			_screenSize = new Vector2(Screen.width, Screen.height);
		}
		// Wait until this frame has rendered so the newly shown capture canvas and the refitted
		// camera are in place before the first capture.
		yield return new WaitForEndOfFrame();
		List<byte[]> imagesBytes = new List<byte[]>();
		uiCapture.PrepareRectVariables();
		ScreenshotPDF(pdfIntro, userPath, "Intro.jpg", "Intro.pdf");
		uiCapture.PrepareRectVariables();
		// Only this createPdf pass writes Intro.pdf into userPath. The intro is not added to
		// imagesBytes; ExportCombinedPDf merges it separately when its toggle is on.
		ScreenshotPDF(pdfIntro, userPath, "Intro.jpg", "Intro.pdf", createPdf: true);
		// imagesBytes order becomes the page order of DP.pdf. A selected page with a
		// PdfAdditionalPagesHolder is captured as page 1, then as pages 2 and 3 only when enabled.
		// Pages without a holder are captured once with no page index.
		int j = 0;
		while (j < arrayPDFs.Length)
		{
			if (pdfToPrint[j])
			{
				PdfAdditionalPagesHolder pagesHolder = arrayPDFs[j].GetComponent<PdfAdditionalPagesHolder>();
				if (pagesHolder)
				{
					imagesBytes.Add(ScreenshotPDF(arrayPDFs[j], userPath, arrayNames[j], pdfNames[j], createPdf: false, 1));
					// Index 2 is the DP3 page, which also has a second tab; switching tabs and
					// capturing again adds a second DP3 image right after the first, then the tab
					// is switched back.
					if (j == 2)
					{
						dp3ShapesController.SwitchCurrentTab();
						imagesBytes.Add(ScreenshotPDF(pdf3, userPath, "DP3_2.jpg", "DP3_2.pdf", createPdf: false, 1));
						dp3ShapesController.SwitchCurrentTab();
					}
					loadingText.text = $"Génération du PDF... {currentPage}/{pagesCount}";
					// The short waits give the loading text a chance to redraw between captures.
					yield return new WaitForSeconds(0.12f);
					if (pagesHolder.Page2Enabled)
					{
						imagesBytes.Add(ScreenshotPDF(arrayPDFs[j], userPath, arrayNames[j], pdfNames[j], createPdf: false, 2));
						loadingText.text = $"Génération du PDF... {currentPage}/{pagesCount}";
						yield return new WaitForSeconds(0.12f);
					}
					if (pagesHolder.Page3Enabled)
					{
						imagesBytes.Add(ScreenshotPDF(arrayPDFs[j], userPath, arrayNames[j], pdfNames[j], createPdf: false, 3));
						loadingText.text = $"Génération du PDF... {currentPage}/{pagesCount}";
						yield return new WaitForSeconds(0.12f);
					}
				}
				else
				{
					imagesBytes.Add(ScreenshotPDF(arrayPDFs[j], userPath, arrayNames[j], pdfNames[j], createPdf: false));
					if (j == 2)
					{
						dp3ShapesController.SwitchCurrentTab();
						imagesBytes.Add(ScreenshotPDF(pdf3, userPath, "DP3_2.jpg", "DP3_2.pdf", createPdf: false, 1));
						dp3ShapesController.SwitchCurrentTab();
					}
				}
				// currentPage advances once per selected page object, however many images that
				// object produced.
				currentPage++;
				loadingText.text = $"Génération du PDF... {currentPage}/{pagesCount}";
				yield return new WaitForSeconds(0.12f);
			}
			j++;
		}
		// Restore uiCapture's scale, close the popup and hide the capture canvas before the PDF
		// assembly starts.
		uiCapture.ReturnNormalScale();
		popUp.Close();
		pdfScreenShootCanvas.SetActive(false);
		// Yielding the nested coroutine waits for it to finish, so _finalPdfPath is already set
		// when it is checked below.
		yield return StartCoroutine(ExportCombinedPDf(imagesBytes, userPath));
		imagesBytes.Clear();
		// An empty path means CombinePdfs failed; DP.pdf is then left in the folder, as the
		// message says.
		if (string.IsNullOrEmpty(_finalPdfPath))
		{
			infoBoxModal.ShowInfo("EXPORT DP", "Le PDF n'a pas pu être assemblé.\n Les pages sont dans DP.pdf", null, TextAlignmentOptions.Center);
			loadingCanvas.SetActive(false);
			yield break;
		}
		// The callback opens the merged file through Application.OpenURL with the system's default
		// handler.
		infoBoxModal.ShowInfo("EXPORT DP", "Le PDF a été généré.\n Vous pouvez compléter le CERFA 13703", delegate
		{
			Application.OpenURL(_finalPdfPath);
		}, TextAlignmentOptions.Center);
		loadingCanvas.SetActive(false);
	}

	/// <summary>
	/// Opens a single-folder picker and concatenates the returned entries. A trailing '/' is added
	/// so callers can append a file name directly, e.g. C:/Exports becomes C:/Exports/.
	/// </summary>
	private string AskPathDialog()
	{
		string[] folders = StandaloneFileBrowser.OpenFolderPanel("", "", multiselect: false);
		if (folders == null || folders.Length == 0)
		{
			return "";
		}
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		for (int i = 0; i < folders.Length; i++)
		{
			stringBuilder.Append(folders[i]);
		}
		return stringBuilder.ToString() + "/";
	}

	/// <summary>
	/// Renders the camera's current view at A4size and writes it as a JPG to userPath + name.
	/// </summary>
	private void SaveScreenShoot(GameObject pdf, string userPath, string name)
	{
		RectTransform rectTransform = pdf.GetComponent<RectTransform>();
		byte[] bytes = CaptureRectTransform(rectTransform, (int)A4size.x, (int)A4size.y).EncodeToJPG();
		string path = userPath + name;
		File.WriteAllBytes(path, bytes);
		Debug.Log("Exporting to " + path);
	}

	/// <summary>
	/// Captures whatever screenshotCamera currently frames (see AdjustCameratoRect). The render
	/// texture is made active so ReadPixels copies from it. The camera target and active texture
	/// are then reset and the render texture destroyed; the returned Texture2D belongs to the
	/// caller.
	/// </summary>
	public Texture2D CaptureRectTransform(RectTransform rectTransform, int sizeX, int sizeY)
	{
		RenderTexture renderTexture = new RenderTexture(sizeX, sizeY, 24);
		RenderTexture.active = renderTexture;
		screenshotCamera.targetTexture = renderTexture;
		screenshotCamera.Render();
		Texture2D texture2D = new Texture2D(sizeX, sizeY, TextureFormat.RGB24, mipChain: false);
		texture2D.ReadPixels(new Rect(0f, 0f, sizeX, sizeY), 0, 0);
		texture2D.Apply();
		RenderTexture.active = null;
		screenshotCamera.targetTexture = null;
		Destroy(renderTexture);
		return texture2D;
	}

	/// <summary>
	/// Fits the orthographic camera to the rect's world corners: corners[0] is bottom-left,
	/// corners[2] is top-right, orthographicSize is half the height and aspect is width/height. A
	/// rect 4 wide and 6 tall gives size 3 and aspect ≈ 0.667, with the camera centred on it at its
	/// existing z.
	/// </summary>
	private void AdjustCameratoRect(RectTransform rectTransform)
	{
		Debug.Log("AdjustCameratoRect");
		screenshotCamera.orthographic = true;
		Vector3[] corners = new Vector3[4];
		rectTransform.GetWorldCorners(corners);
		Vector3 bottomLeft = corners[0];
		Vector3 topRight = corners[2];
		Vector3 center = (bottomLeft + topRight) / 2f;
		float width = topRight.x - bottomLeft.x;
		float height = topRight.y - bottomLeft.y;
		screenshotCamera.orthographicSize = height / 2f;
		screenshotCamera.aspect = width / height;
		Debug.Log($"Aspect: {screenshotCamera.aspect} , {screenshotCamera.orthographicSize}");
		screenshotCamera.transform.position = new Vector3(center.x, center.y, screenshotCamera.transform.position.z);
		// Rotation is reset so the axis-aligned corner maths matches what the camera sees.
		screenshotCamera.transform.rotation = Quaternion.identity;
	}

	/// <summary>
	/// Renders uiCamera into a texture sized to the rect's screen footprint and writes a JPG to
	/// userPath + name. The size comes from projecting the bottom-left and top-right corners:
	/// screen points (100,50) and (500,650) give 400x600. The render texture and the Texture2D are
	/// both destroyed after writing.
	/// </summary>
	public void Capture(RectTransform targetRectTransform, Camera uiCamera, string userPath, string name)
	{
		if (targetRectTransform == null || uiCamera == null)
		{
			Debug.LogError("Target RectTransform or UI Camera is not assigned.");
			return;
		}
		Vector3[] corners = new Vector3[4];
		targetRectTransform.GetWorldCorners(corners);
		Vector2 screenMin = uiCamera.WorldToScreenPoint(corners[0]);
		Vector2 screenMax = uiCamera.WorldToScreenPoint(corners[2]);
		int width = (int)(screenMax.x - screenMin.x);
		int height = (int)(screenMax.y - screenMin.y);
		Debug.Log($"{width} : {height}");
		RenderTexture renderTexture = new RenderTexture(width, height, 24);
		uiCamera.targetTexture = renderTexture;
		uiCamera.pixelRect = new Rect(screenMin.x, screenMin.y, width, height);
		uiCamera.Render();
		Texture2D texture2D = new Texture2D(width, height, TextureFormat.RGB24, mipChain: false);
		RenderTexture.active = renderTexture;
		texture2D.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
		texture2D.Apply();
		byte[] bytes = texture2D.EncodeToJPG();
		File.WriteAllBytes(userPath + name, bytes);
		uiCamera.targetTexture = null;
		RenderTexture.active = null;
		Destroy(renderTexture);
		Destroy(texture2D);
	}

	/// <summary>
	/// Works on an instance under pdfParent, so the live page's layout is left as it is. pageIndex
	/// -1 means no specific page; any other value makes the copy's PdfAdditionalPagesHolder
	/// activate that page. The copy is centred on pdfParent with centre anchors and pivot, then
	/// captured by uiCapture and optionally saved as a one-page PDF.
	/// </summary>
	private byte[] ScreenshotPDF(GameObject pdf, string userPath, string name, string pdfName, bool createPdf = false, int pageIndex = -1)
	{
		GameObject copy = Instantiate(pdf, pdfParent.transform);
		if (pageIndex != -1)
		{
			PdfAdditionalPagesHolder pagesHolder = copy.GetComponent<PdfAdditionalPagesHolder>();
			if (pagesHolder)
			{
				pagesHolder.ActivatePage(pageIndex);
			}
		}
		// For names containing DP2, the copy's movable child is disabled and placed at the live
		// child's local position, so the capture shows it where it currently sits.
		if (name.Contains("DP2"))
		{
			MovableInstantiatedObjectScript liveMovable = pdf.GetComponentInChildren<MovableInstantiatedObjectScript>();
			MovableInstantiatedObjectScript copyMovable = copy.GetComponentInChildren<MovableInstantiatedObjectScript>();
			if (copyMovable)
			{
				copyMovable.gameObject.AddComponent<RectTransform>();
				copyMovable.enabled = false;
				Debug.Log($"Setting local position {copyMovable.transform.localPosition} ::: {liveMovable.transform.localPosition}");
				copyMovable.transform.localPosition = liveMovable.transform.localPosition;
			}
		}
		RectTransform rectTransform = copy.GetComponent<RectTransform>();
		rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
		rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
		rectTransform.pivot = new Vector2(0.5f, 0.5f);
		copy.transform.position = pdfParent.transform.position;
		byte[] imageBytes = uiCapture.CaptureScreenshot();
		if (createPdf)
		{
			SavePDF(userPath, name, imageBytes, pdfName);
		}
		// Destroy only takes effect at the end of the frame, so the copy is deactivated first to
		// hide it at once.
		copy.SetActive(false);
		Destroy(copy);
		return imageBytes;
	}

	/// <summary>
	/// Writes one default-size page holding the image, scaled with its aspect ratio kept to fit
	/// within the page size minus 50 points each way.
	/// </summary>
	private void SavePDF(string userPath, string imageName, byte[] bytes, string pdfName)
	{
		Document document = new Document();
		string path = Path.Combine(userPath, pdfName);
		PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
		document.Open();
		iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(bytes);
		image.ScaleToFit(document.PageSize.Width - 50f, document.PageSize.Height - 50f);
		document.Add(image);
		document.Close();
	}

	/// <summary>
	/// Renders screenshotCamera at A4size, hides pdf and returns the JPG bytes. With createPdf it
	/// also writes them as a one-page PDF, in the same way as SavePDF.
	/// </summary>
	private byte[] ExportPDF(string userPath, string imageName, GameObject pdf, string pdfName, bool createPdf = false)
	{
		RenderTexture renderTexture = new RenderTexture((int)A4size.x, (int)A4size.y, 24);
		screenshotCamera.targetTexture = renderTexture;
		Texture2D texture2D = new Texture2D((int)A4size.x, (int)A4size.y, TextureFormat.RGB24, mipChain: false);
		screenshotCamera.Render();
		RenderTexture.active = renderTexture;
		texture2D.ReadPixels(new Rect(0f, 0f, A4size.x, A4size.y), 0, 0);
		texture2D.Apply();
		screenshotCamera.targetTexture = null;
		RenderTexture.active = null;
		Destroy(renderTexture);
		pdf.SetActive(false);
		byte[] imageBytes = texture2D.EncodeToJPG();
		if (createPdf)
		{
			Document document = new Document();
			string path = Path.Combine(userPath, pdfName);
			PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
			document.Open();
			iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(imageBytes);
			image.ScaleToFit(document.PageSize.Width - 50f, document.PageSize.Height - 50f);
			document.Add(image);
			document.Close();
		}
		return imageBytes;
	}

	/// <summary>
	/// Lays the images into DP.pdf one page each, in list order, each fitted to the page minus a
	/// 50-point margin; the loading text shows images added out of the total. The merged file's
	/// order is intro, then form, then DP.pdf.
	/// </summary>
	private IEnumerator ExportCombinedPDf(List<byte[]> bytes, string userPath)
	{
		Document document = new Document();
		string filePath = Path.Combine(userPath, "DP.pdf");
		// The image pages go into a temporary DP.pdf, which is merged after the optional cover and
		// form and then deleted; a failed merge keeps it and clears _finalPdfPath.
		FileStream fileStream = new FileStream(filePath, FileMode.Create);
		PdfWriter.GetInstance(document, fileStream);
		document.Open();
		int bytesCount = bytes.Count;
		int currentByte = 0;
		foreach (byte[] imageBytes in bytes)
		{
			iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(imageBytes);
			image.ScaleToFit(document.PageSize.Width - 50f, document.PageSize.Height - 50f);
			document.Add(image);
			currentByte++;
			loadingText.text = $"Génération du PDF... {currentByte}/{bytesCount}";
			yield return new WaitForSeconds(0.15f);
		}
		document.Close();
		loadingText.text = "Finalisation... ";
		yield return new WaitForSeconds(0.1f);
		// Intro.pdf is added only when its toggle is on, but it is deleted after a successful
		// merge either way.
		string introPath = Path.Combine(userPath, "Intro.pdf");
		List<string> pdfPaths = new List<string>();
		if (toggleIntroPage.isOn)
		{
			pdfPaths.Add(introPath);
		}
		// A missing form file is skipped without any message.
		if (toggleCerfa.isOn && File.Exists(cerfaSavePath))
		{
			pdfPaths.Add(cerfaSavePath);
		}
		pdfPaths.Add(filePath);
		// Input "Projet" gives "Projet_Declaration de travaux.pdf"; empty input gives "Declaration
		// de travaux.pdf".
		string finalName = (string.IsNullOrEmpty(nameInputfield.text) ? "Declaration de travaux.pdf" : (nameInputfield.text + "_Declaration de travaux.pdf"));
		_finalPdfPath = Path.Combine(userPath, finalName);
		if (!CombinePdfs(pdfPaths.ToArray(), _finalPdfPath))
		{
			_finalPdfPath = "";
			yield break;
		}
		if (File.Exists(introPath))
		{
			File.Delete(introPath);
		}
		if (File.Exists(filePath))
		{
			File.Delete(filePath);
		}
	}

	/// <summary>
	/// Copies every page of each source, in array order, into outputPdf, replacing any existing
	/// file. PdfReader numbers pages from 1, so the loop runs from 1 to NumberOfPages.
	/// </summary>
	private bool CombinePdfs(string[] sourcePdfs, string outputPdf)
	{
		try
		{
			// Any failure while reading or writing is logged and reported as false rather than
			// thrown.
			using (FileStream outputFileStr = new FileStream(outputPdf, FileMode.Create))
			{
				Document document = new Document();
				PdfCopy pdfCopy = new PdfCopy(document, outputFileStr);
				document.Open();
				foreach (string sourcePdf in sourcePdfs)
				{
					Debug.Log(sourcePdf);
					PdfReader pdfReader = new PdfReader(sourcePdf);
					for (int j = 1; j <= pdfReader.NumberOfPages; j++)
					{
						PdfImportedPage importedPage = pdfCopy.GetImportedPage(pdfReader, j);
						pdfCopy.AddPage(importedPage);
					}
					pdfReader.Close();
				}
				document.Close();
			}
			return true;
		}
		catch (System.Exception ex)
		{
			Debug.LogError("Error combining PDFs: " + ex.Message);
			return false;
		}
	}
}
