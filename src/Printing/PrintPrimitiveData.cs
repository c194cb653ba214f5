/*
 * Prints a caption in the regular font, followed on the same line by a value in bold that starts
 * where the caption's measured width ends.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Printing
{
    public class PrintPrimitiveData : IPrintPrimitive
    {
        public string Caption;
        public string Data;

        public PrintPrimitiveData(string caption, string data)
        {
            // The separator is part of the stored caption, so both measuring and drawing include
            // it.
            Caption = caption + ": ";
            Data = data;

        }

        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            // The value is measured in a box narrowed by the caption width: with bounds 600 wide
            // and a caption 80 wide, the box is 520 wide.
            Size maxSize = new Size((int)(elementBounds.Width - graphics.MeasureString(engine.ReplaceTokens(Caption), engine.PrintFont).Width), elementBounds.Height);
            // An empty or null value is measured as sample text, so the row still takes one line
            // of height.
            string dataText = Data == string.Empty || Data == null ? "Example Text" : Data;
            return TextRenderer.MeasureText(dataText, engine.BoldFont, maxSize).Height;
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
            float captionWidth = graphics.MeasureString(engine.ReplaceTokens(Caption), engine.PrintFont).Width;
            Rectangle captionPosition = new Rectangle(elementBounds.Left, (int)yPos, elementBounds.Width, elementBounds.Height);
            graphics.DrawString(engine.ReplaceTokens(Caption), engine.PrintFont, engine.PrintBrush, captionPosition);

            captionPosition.X += (int)captionWidth;
            captionPosition.Width -= (int)captionWidth;
            graphics.DrawString(engine.ReplaceTokens(Data), engine.BoldFont, engine.PrintBrush, captionPosition);
        }
    }
}
