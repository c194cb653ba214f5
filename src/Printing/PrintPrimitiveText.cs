/*
 * Prints one block of text in its own font, or in the engine's PrintFont when none was given,
 * placed left, right or centred within the element. The [pagenum] and [numpages] tokens are
 * replaced only when drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Printing
{
    public class PrintPrimitiveText : IPrintPrimitive
    {
        public enum TextAlignment { Left = 0, Right = 1, Center = 2 }

        public string Text;
        public Font Font;
        /// <summary>
        /// Defaults to Left, the enum's zero value, when the constructor does not set it.
        /// </summary>
        public TextAlignment Alignment;

        public PrintPrimitiveText(string text)
        {
            Text = text;
        }

        public PrintPrimitiveText(string text, Font font)
        {
            Text = text;
            Font = font;
        }

        public PrintPrimitiveText(string text, Font font, TextAlignment alignment)
        {
            Text = text;
            Font = font;
            Alignment = alignment;
        }

        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            Font printFont = Font;
            if (Font == null)
            {
                //if the font is not set, we use the engine's default font
                printFont = engine.PrintFont;
            }

            Size maxSize = new Size(elementBounds.Width, elementBounds.Height);
            // Measures the raw Text, with tokens not yet replaced, within the element's size.
            return TextRenderer.MeasureText(Text, printFont, maxSize).Height;

        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
            Font printFont;
            if (Font == null)
            {
                printFont = engine.PrintFont;
            }
            else
            {
                printFont = Font;
            }

            int leftPosition = 0;
            switch (Alignment)
            {
                case TextAlignment.Left:
                    leftPosition = elementBounds.Left;
                    break;
                case TextAlignment.Right:
                    // Right alignment starts the text its measured width before the right edge:
                    // with the right edge at 700 and a 250-wide text, it starts at 450.
                    leftPosition = elementBounds.Right - (int)Math.Round(graphics.MeasureString(engine.ReplaceTokens(Text), printFont).Width);
                    break;
                case TextAlignment.Center:
                    // Centring with bounds from 100 to 700 gives a middle of 400, so a 300-wide
                    // text starts at 250.
                    int middlePoint = (int)Math.Round((elementBounds.Left + elementBounds.Right) / 2.0);
                    int stringMeasuredWidth = (int)Math.Round(graphics.MeasureString(engine.ReplaceTokens(Text), printFont).Width);
                    leftPosition = middlePoint - (stringMeasuredWidth / 2);
                    break;
            }

            // The drawing rectangle keeps the full element width from the chosen start.
            Rectangle stringPosition = new Rectangle(leftPosition, (int)yPos, elementBounds.Width, elementBounds.Height);
            graphics.DrawString(engine.ReplaceTokens(Text), printFont, engine.PrintBrush, stringPosition);
        }
    }
}
