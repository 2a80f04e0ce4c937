/*
 * Tests loading of photos, the logo and PDF pages into the scene's frames. A load is driven by
 * giving the file path as the dialog answer, clicking the frame's button and running the engine
 * loop until idle, after which the RawImage texture and its size are checked. Pictures are made on
 * the fly as blank PNG or JPEG files of a chosen size. Other tests cover the 3D-view screenshots
 * taken at start, an empty or non-image answer, the logo kept in the data folder for the next
 * scene, and the rendered PDF page.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PhotoTests
{
    /// <summary>
    /// Encodes a blank texture of the given size as PNG, or as JPEG when jpg is set, into a fresh
    /// temporary folder, so only its size matters to the tests.
    /// </summary>
    private static string Picture(int width, int height, bool jpg = false)
    {
        string path = Path.Combine(Directory.CreateTempSubdirectory("pic").FullName, jpg ? "p.jpg" : "p.png");
        var texture = new Texture2D(width, height);
        File.WriteAllBytes(path, jpg ? texture.EncodeToJPG() : texture.EncodeToPNG());
        return path;
    }

    private static RawImage Change(SceneFixture fixture, string button, string answer, string frame)
    {
        fixture.Answer(answer);
        fixture.Scene.Click(button);
        EngineLoop.RunUntilIdle();
        return fixture.Scene.Get<RawImage>(frame);
    }

    [Fact]
    public void ChangedPhotoIsShrunkToTheScreenAndFittedInItsFrame()
    {
        using var fixture = new SceneFixture();
        // A 4000 by 1000 picture is shrunk to 1920 wide, so 480 high at 4:1, and the frame becomes
        // 400 by 100 with the same ratio.
        RawImage wide = Change(fixture, "PhotoButton1", Picture(4000, 1000), "Photo1");
        Assert.Equal((1920, 480), (wide.texture.width, wide.texture.height));
        Assert.Equal(new Vector2(400f, 100f), wide.rectTransform.sizeDelta);

        // A 300 by 400 JPEG keeps its size, and the frame becomes 225 by 300: the height of 300
        // bounds it and 300 × 3/4 = 225.
        RawImage tall = Change(fixture, "PhotoButton2", Picture(300, 400, true), "Photo2");
        Assert.Equal((300, 400), (tall.texture.width, tall.texture.height));
        Assert.Equal(new Vector2(225f, 300f), tall.rectTransform.sizeDelta);
    }

    [Fact]
    public void PhotoWithAReferenceRectFitsItsMaximumSize()
    {
        using var fixture = new SceneFixture();
        RawImage frame = fixture.Scene.Get<RawImage>("Photo3");
        bool? chosen = null;
        fixture.Answer(Picture(1000, 500));
        // Given DP1PhotoFrame as the reference, a 2:1 picture fits the frame at 400 by 200 and the
        // callback is given true.
        fixture.Scene.Get<LaodPhoto>("Photos").ChangeImage(frame, done => chosen = done, (RectTransform)fixture.Scene["DP1PhotoFrame"].transform);
        EngineLoop.RunUntilIdle();
        Assert.True(chosen);
        Assert.Equal(new Vector2(400f, 200f), frame.rectTransform.sizeDelta);

        fixture.Answer("");
        // With an empty answer the callback gets false without any loop run.
        fixture.Scene.Get<LaodPhoto>("Photos").ChangeImage(frame, done => chosen = done);
        Assert.False(chosen);
    }

    [Fact]
    public void ScreenshotsOfThe3DViewAreFittedAfterEnable()
    {
        using var fixture = new SceneFixture();
        // Both 3D-view screenshots are already fitted at 400 by 300 once the fixture has run the
        // loop, and the pool photo texture is 800 wide.
        Assert.Equal(new Vector2(400f, 300f), fixture.Scene.Get<RawImage>("DP1Photo").rectTransform.sizeDelta);
        Assert.Equal(new Vector2(400f, 300f), fixture.Scene.Get<RawImage>("DP7Photo").rectTransform.sizeDelta);
        Assert.Equal(800, fixture.Scene.Get<RawImage>("PoolPhoto").texture.width);
    }

    [Fact]
    public void EmptyAnswerOrATextFileLeavesThePhoto()
    {
        using var fixture = new SceneFixture();
        // An empty answer keeps the 400-wide default texture, and a text file ends in a texture 1
        // pixel wide.
        Assert.Equal(400, Change(fixture, "PhotoButton1", "", "Photo1").texture.width);
        string text = Path.Combine(Application.persistentDataPath, "notes.txt");
        File.WriteAllText(text, "not a picture");
        Assert.Equal(1, Change(fixture, "PhotoButton1", text, "Photo1").texture.width);
    }

    [Fact]
    public void ChangedLogoIsShownOnThePagesAndKeptForTheNextStart()
    {
        string data;
        using (var fixture = new SceneFixture())
        {
            // A 1000 by 200 logo is shown on DP1Logo too, fitted at 300 by 60 for the same 5:1
            // ratio.
            RawImage logo = Change(fixture, "ChangeLogoButton", Picture(1000, 200), "Logo");
            Assert.Equal(1000, logo.texture.width);
            Assert.Equal(new Vector2(300f, 60f), fixture.Scene.Get<RawImage>("DP1Logo").rectTransform.sizeDelta);
            Assert.Equal(1000, fixture.Scene.Get<RawImage>("DP1Logo").texture.width);
            data = Application.persistentDataPath;
        }
        // A new scene on the same data folder, outside any fixture, must load the saved 1000-wide
        // logo at start; it is destroyed by hand at the end.
        Application.persistentDataPath = data;
        var scene = new DpScene(new[] { "http://127.0.0.1:9" });
        scene.Root.SetActive(true);
        EngineLoop.RunUntilIdle();
        Assert.Equal(1000, scene.Get<RawImage>("Logo").texture.width);
        Object.DestroyImmediate(scene.Root);
    }

    [Fact]
    public void DeletedLogoBringsTheDefaultBackOnDisk()
    {
        using var fixture = new SceneFixture();
        Change(fixture, "ChangeLogoButton", Picture(1000, 200), "Logo");
        // Deleting brings back the 150-wide default both on screen and in LogoImageDP.png in the
        // data folder.
        fixture.Scene.Click("DeleteLogoButton");
        Assert.Equal(150, fixture.Scene.Get<RawImage>("Logo").texture.width);
        var saved = new Texture2D(1, 1);
        saved.LoadImage(File.ReadAllBytes(fixture.Data("LogoImageDP.png")));
        Assert.Equal(150, saved.width);
    }

    [Fact]
    public void PdfPageIsRenderedAtThreeTimesItsFrameAndATextFileFallsBackToTheEmptyPdf()
    {
        using var fixture = new SceneFixture();
        // At three times its frame, the EmptyPDF page renders at 600 by 849.
        RawImage page = Change(fixture, "PdfButton1", Path.Combine(Application.streamingAssetsPath, "EmptyPDF"), "PdfPage1");
        Assert.Equal((600, 849), (page.texture.width, page.texture.height));

        // An empty answer keeps PdfPage2's 200-wide texture, while a text file falls back to the
        // EmptyPDF render at 600 wide.
        Assert.Equal(200, Change(fixture, "PdfButton2", "", "PdfPage2").texture.width);
        string text = fixture.Data("notes.txt");
        File.WriteAllText(text, "not a pdf");
        Assert.Equal(600, Change(fixture, "PdfButton2", text, "PdfPage2").texture.width);
    }
}
