/*
 * Places an image from the application's startup folder at the element's top-left corner, at the
 * image's own width and height, and reports the image's height as its own.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Printing
{
    public class PrintPrimitiveLogo : IPrintPrimitive
    {
        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            // The file is loaded and disposed on each call, so measuring and drawing each read it
            // again.
            using (Image logo = Image.FromFile(Path.Combine(Application.StartupPath, "Pentair_Logo_Medium.png")))
                return logo.Height;
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
            using (Image logoImage = Image.FromFile(Path.Combine(Application.StartupPath, "Pentair_Logo_Medium.png")))
            {
                Rectangle logoRectangle = new Rectangle(elementBounds.Left, (int)yPos, logoImage.Width, logoImage.Height);
                graphics.DrawImage(logoImage, logoRectangle);
            }
        }
    }
}
