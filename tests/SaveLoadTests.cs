/*
 * Tests saving and loading of the DP pages. FillDp1 sets one value of each kind on the first page,
 * text, toggle, slider, a moved circle and a photo texture, and AssertDp1 checks all of them. The
 * tests cover a file saved through the dialog, the New DP reset behind its Yes and No modal, the
 * autosave written when the mode or the application is left and restored once in a later scene,
 * pages written to and read from a caller's stream, and cancelled or null inputs.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveLoadTests
{
    /// <summary>
    /// Every value differs from the reset defaults checked below (toggle on, slider 40, circle at
    /// 0, -70, photo 400 wide), so a reset or reload that misses one is caught.
    /// </summary>
    private static void FillDp1(DpScene scene, string text)
    {
        scene.Get<TMP_InputField>("DP1Text").text = text;
        scene.Get<Toggle>("CircleToggle").isOn = false;
        scene.Get<Slider>("CircleSlider").value = 70f;
        scene["Circle"].transform.localPosition = new Vector3(12f, 34f, 0f);
        scene.Get<RawImage>("Photo1").texture = new Texture2D(40, 30);
    }

    private static void AssertDp1(DpScene scene, string text)
    {
        Assert.Equal(text, scene.Get<TMP_InputField>("DP1Text").text);
        Assert.False(scene.Get<Toggle>("CircleToggle").isOn);
        Assert.Equal(70f, scene.Get<Slider>("CircleSlider").value);
        Assert.Equal(new Vector3(12f, 34f, 0f), scene["Circle"].transform.localPosition);
        Assert.Equal(40, scene.Get<RawImage>("Photo1").texture.width);
    }

    [Fact]
    public void SavedFileLoadsBackEveryValueAfterANewDp()
    {
        using var fixture = new SceneFixture();
        FillDp1(fixture.Scene, "Bonjour");
        string path = fixture.Data("saved.cubdp");
        // The path is queued as the dialog answer before the click that asks for it.
        fixture.Answer(path);
        fixture.Scene.Click("SaveButton");
        Assert.True(File.Exists(path));

        // New DP then Yes puts the page back to its defaults, so the reload shows the values come
        // from the file.
        fixture.Scene.Click("NewDPButton");
        fixture.Scene.Click("YesButton");
        Assert.Equal("", fixture.Scene.Get<TMP_InputField>("DP1Text").text);
        Assert.Equal(400, fixture.Scene.Get<RawImage>("Photo1").texture.width);

        fixture.Scene.Get<SaveLoadDataController>("SaveLoad").LoadData(path);
        AssertDp1(fixture.Scene, "Bonjour");
    }

    [Fact]
    public void NewDpResetsEveryPageAndDeletesTheAutosaveOnlyOnYes()
    {
        using var fixture = new SceneFixture();
        FillDp1(fixture.Scene, "Texte");
        // Leaving the 2D mode writes AutoSaveDP.cubdp into the data folder.
        fixture.Scene.Click("QuitMode2DButton");
        Assert.True(File.Exists(fixture.Data("AutoSaveDP.cubdp")));

        fixture.Scene.Click("NewDPButton");
        Assert.True(fixture.Scene["YesNoModal"].activeSelf);
        // No closes the modal and keeps every value; Yes later resets the page and deletes the
        // autosave.
        fixture.Scene.Click("NoButton");
        Assert.False(fixture.Scene["YesNoModal"].activeSelf);
        AssertDp1(fixture.Scene, "Texte");

        fixture.Scene.Click("NewDPButton");
        fixture.Scene.Click("YesButton");
        Assert.False(File.Exists(fixture.Data("AutoSaveDP.cubdp")));
        Assert.Equal("", fixture.Scene.Get<TMP_InputField>("DP1Text").text);
        Assert.True(fixture.Scene.Get<Toggle>("CircleToggle").isOn);
        Assert.Equal(40f, fixture.Scene.Get<Slider>("CircleSlider").value);
        Assert.Equal(new Vector3(0f, -70f, 0f), fixture.Scene["Circle"].transform.localPosition);
        Assert.Equal(400, fixture.Scene.Get<RawImage>("Photo1").texture.width);
    }

    [Fact]
    public void AutosaveOnQuitIsRestoredOnceWhenTheModeOpens()
    {
        string data;
        using (var fixture = new SceneFixture())
        {
            FillDp1(fixture.Scene, "Auto");
            data = Application.persistentDataPath;
            // Quitting sets isQuitting and writes the autosave, which a new scene on the same data
            // folder reads back.
            Application.Quit();
            Assert.True(Application.isQuitting && File.Exists(fixture.Data("AutoSaveDP.cubdp")));
        }
        Application.persistentDataPath = data;
        var scene = new DpScene(new[] { "http://127.0.0.1:9" });
        scene.Root.SetActive(true);
        EngineLoop.RunUntilIdle();
        // Opening the mode restores the autosave; after an edit, opening it again keeps the edit,
        // so the restore happens once.
        scene.Click("OpenMode2DButton");
        AssertDp1(scene, "Auto");

        scene.Get<TMP_InputField>("DP1Text").text = "Changed";
        scene.Click("OpenMode2DButton");
        Assert.Equal("Changed", scene.Get<TMP_InputField>("DP1Text").text);
        Object.DestroyImmediate(scene.Root);
    }

    [Fact]
    public void EmbeddedDataSavesThePagesAndLoadsThemBackBehindItsFlag()
    {
        using var fixture = new SceneFixture();
        var controller = fixture.Scene.Get<SaveLoadDataController>("SaveLoad");
        FillDp1(fixture.Scene, "Embarqué");
        var stream = new MemoryStream();
        controller.SaveData(new BinaryWriter(stream));
        // The stream holds the saved pages followed by a lone false, which the second LoadData
        // reads as its flag and answers with the error log.
        new BinaryWriter(stream).Write(false);
        fixture.Scene.Click("NewDPButton");
        fixture.Scene.Click("YesButton");

        // Rewinds so the reader starts at the saved pages.
        stream.Position = 0;
        var reader = new BinaryReader(stream);
        controller.LoadData(reader);
        AssertDp1(fixture.Scene, "Embarqué");
        controller.LoadData(reader);
        Assert.Contains("Error: Data in mode2d not saved", fixture.Output);
    }

    [Fact]
    public void CancelledSaveWritesNothingAndNullStreamsAreLogged()
    {
        using var fixture = new SceneFixture();
        // An empty answer cancels the dialog; the fixture's fresh data folder must stay empty.
        fixture.Answer("");
        fixture.Scene.Click("SaveButton");
        Assert.Empty(Directory.GetFiles(Application.persistentDataPath));

        var controller = fixture.Scene.Get<SaveLoadDataController>("SaveLoad");
        // Null streams are logged rather than thrown.
        controller.LoadData((BinaryReader)null);
        controller.SaveData((BinaryWriter)null);
        Assert.Contains("Error: Reader buf is null mode2d", fixture.Output);
        Assert.Contains("Error: Writer buf is null mode2d", fixture.Output);
    }
}
