/*
 * Draws a one-page PDF of the achievements the current session has passed, under a title with the
 * current product's name, and saves it as Achievements.pdf in the persistent data folder.
 */
using System.IO;
using System.Linq;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using UnityEngine;

// Writes a PDF of the session's unlocked achievements into Application.persistentDataPath.
public class PDFGeneration : MonoBehaviour
{
    public void GeneratePDF()
    {
        var document = new PdfDocument();
        PdfPage page = document.AddPage();
        XGraphics gfx = XGraphics.FromPdfPage(page);
        var titleFont = new XFont("DejaVu Sans", 18, XFontStyle.Bold);
        var font = new XFont("DejaVu Sans", 11);

        double y = 50;
        gfx.DrawString(ProductInfo.current.name + ": Unlocked Achievements", titleFont, XBrushes.Black, 40, y);
        foreach (Achievement achievement in Session.current.GetAchievements().Where(a => a.passed))
        {
            // Each entry starts 30 points below the line before it, and its description sits 18
            // below its name: the first name lands at 80, its description at 98, and the next name
            // at 128.
            y += 30;
            gfx.DrawString(achievement.name, titleFont, XBrushes.Black, 40, y);
            y += 18;
            gfx.DrawString(achievement.description, font, XBrushes.Black, 40, y);
        }

        string path = Path.Combine(Application.persistentDataPath, "Achievements.pdf");
        document.Save(path);
        Debug.Log("PDF saved to " + path);
    }
}
