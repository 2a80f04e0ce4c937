/*
 * Drives the PDF export of the scene end to end. The Export helper fills the name field, ticks
 * page toggles, gives the folder through the fixture's dialog answer, clicks the export button and
 * runs the engine loop until idle, after which the tests check the files on disk, the page count
 * and sizes, the popup state and the console log. Other tests cover a merge that cannot be
 * written, an empty name with no cerfa file, a cancelled folder dialog with the cancel button, and
 * the screen capture helpers.
 */
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using OneShot.Mode2d;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExportTests
{
    /// <summary>
    /// Returns the fresh temporary folder given as the dialog answer; the answer is queued before
    /// the click because the dialog reads it when the click asks for a folder, and RunUntilIdle
    /// lets the work the click starts finish before the caller looks at the folder.
    /// </summary>
    private static string Export(SceneFixture fixture, string name, params string[] toggles)
    {
        string folder = Directory.CreateTempSubdirectory("export").FullName;
        fixture.Scene.Get<TMP_InputField>("NameField").text = name;
        foreach (string toggle in toggles)
        {
            fixture.Scene.Get<Toggle>(toggle).isOn = true;
        }
        fixture.Answer(folder);
        fixture.Scene.Click("ExportButton");
        EngineLoop.RunUntilIdle();
        return folder;
    }

    [Fact]
    public void ExportMergesCoverCerfaAndTickedPagesIntoOneNamedPdf()
    {
        using var fixture = new SceneFixture();
        // Writes a two-page A5 cerfa.pdf into the data folder, so the merged file can be checked
        // for pages that keep their own A5 size.
        using (var cerfa = new FileStream(fixture.Data("cerfa.pdf"), FileMode.Create))
        {
            var document = new Document(PageSize.A5);
            PdfWriter.GetInstance(document, cerfa);
            document.Open();
            document.Add(new Paragraph("1"));
            document.NewPage();
            document.Add(new Paragraph("2"));
            document.Close();
        }
        bool shown = false;
        // The handler only sets a local flag, so the assertion checks both that the event fired
        // and that the popup is active.
        ExportDPController.OnShowExportPDFPanel += () => shown = true;
        fixture.Scene.Click("ExporterDpButton");
        Assert.True(shown && fixture.Scene["ExportPopup"].activeSelf);
        // Turning on DP7's second sheet adds the eighth page counted below.
        fixture.Scene.Get<PdfAdditionalPagesHolder>("DP7").Page2Enabled = true;

        string folder = Export(fixture, "Projet", "ToggleIntroPage", "ToggleCerfa", "ToggleDP1", "ToggleDP3", "ToggleDP7");

        string pdf = Path.Combine(folder, "Projet_Declaration de travaux.pdf");
        // Only the merged file is left in the folder, named from the entered name, an underscore
        // and the fixed title.
        Assert.Equal(new[] { pdf }, Directory.GetFiles(folder));
        var reader = new PdfReader(pdf);
        // Cover, the two CERFA pages, DP1, both DP3 tabs, DP7 and its second sheet.
        Assert.Equal(8, reader.NumberOfPages);
        // Pages 2 and 3 are the cerfa pages and stay A5, while page 4, the first DP page, is A4,
        // so pages of different sizes are merged as they are.
        Assert.Equal(PageSize.A5.Height, reader.GetPageSize(2).Height);
        Assert.Equal(PageSize.A5.Height, reader.GetPageSize(3).Height);
        Assert.Equal(PageSize.A4.Height, reader.GetPageSize(4).Height);
        Assert.False(fixture.Scene["ExportPopup"].activeSelf);
        Assert.True(fixture.Scene["DP3Tab1"].activeSelf);
        // OpenURL with the merged file's path is expected in the log once the info box's OK button
        // has been clicked.
        fixture.Scene.Click("InfoOkButton");
        Assert.Contains("OpenURL: " + pdf, fixture.Output);
    }

    [Fact]
    public void FailedMergeKeepsThePagesAndOpensNothing()
    {
        using var fixture = new SceneFixture();
        string folder = Directory.CreateTempSubdirectory("export").FullName;
        // A directory already taking the merged file's name makes the merge fail; the one-page
        // DP.pdf must remain, the error be logged, and no OpenURL happen.
        Directory.CreateDirectory(Path.Combine(folder, "Declaration de travaux.pdf"));
        fixture.Scene.Get<Toggle>("ToggleDP1").isOn = true;
        fixture.Answer(folder);
        fixture.Scene.Click("ExportButton");
        EngineLoop.RunUntilIdle();
        Assert.Equal(1, new PdfReader(Path.Combine(folder, "DP.pdf")).NumberOfPages);
        fixture.Scene.Click("InfoOkButton");
        Assert.Contains("Error: Error combining PDFs", fixture.Output);
        Assert.DoesNotContain("OpenURL", fixture.Output);
    }

    [Fact]
    public void EmptyNameGivesThePlainFileNameAndAMissingCerfaIsLeftOut()
    {
        using var fixture = new SceneFixture();
        // With an empty name the file takes the plain title with no prefix, and with no cerfa.pdf
        // in the data folder the ticked cerfa adds no page, leaving only the DP2 page.
        string folder = Export(fixture, "", "ToggleCerfa", "ToggleDP2");
        string pdf = Path.Combine(folder, "Declaration de travaux.pdf");
        Assert.Equal(new[] { pdf }, Directory.GetFiles(folder));
        Assert.Equal(1, new PdfReader(pdf).NumberOfPages);
    }

    [Fact]
    public void CancelledFolderDialogWritesNothingAndCancelClosesThePopup()
    {
        using var fixture = new SceneFixture();
        fixture.Scene.Click("ExporterDpButton");
        // LoadingCanvas is switched on by hand so the test can see the cancel path hide it; the
        // empty answer is the cancelled dialog, after which no info box shows and nothing naming
        // the output file is logged.
        fixture.Scene["LoadingCanvas"].SetActive(true);
        fixture.Answer("");
        fixture.Scene.Click("ExportButton");
        EngineLoop.RunUntilIdle();
        Assert.False(fixture.Scene["LoadingCanvas"].activeSelf);
        Assert.False(fixture.Scene["InfoBox"].activeSelf);
        Assert.DoesNotContain("Declaration de travaux", fixture.Output);

        fixture.Scene.Click("CancelExportButton");
        Assert.False(fixture.Scene["ExportPopup"].activeSelf);
    }

    [Fact]
    public void CaptureWritesAJpgOfTheRectangleOnScreen()
    {
        using var fixture = new SceneFixture();
        var exporter = fixture.Scene.Get<ExportDPController>("Exporter");
        string folder = Directory.CreateTempSubdirectory("capture").FullName + "/";
        // Capturing MaskPanel through the UI camera must write a JPEG of 300 by 200, and LoadImage
        // returning true shows the bytes decode.
        exporter.Capture((RectTransform)fixture.Scene["MaskPanel"].transform, fixture.Scene.Get<Camera>("UICamera"), folder, "mask.jpg");
        var jpg = new Texture2D(1, 1);
        Assert.True(jpg.LoadImage(File.ReadAllBytes(folder + "mask.jpg")));
        Assert.Equal((300, 200), (jpg.width, jpg.height));

        // With a null target, CaptureRectTransform still returns a texture of the requested 120 by
        // 170.
        Texture2D page = exporter.CaptureRectTransform(null, 120, 170);
        Assert.Equal((120, 170), (page.width, page.height));

        // A null RectTransform makes Capture log the error and write no file.
        exporter.Capture(null, fixture.Scene.Get<Camera>("UICamera"), folder, "none.jpg");
        Assert.False(File.Exists(folder + "none.jpg"));
        Assert.Contains("Error: Target RectTransform or UI Camera is not assigned.", fixture.Output);
    }
}
