/*
 * Prints a fixed heading centred on the element, split into three strings so that the registered
 * mark between the first word and the rest can use a smaller font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Printing
{
    public class PrintPrimitiveBriderexHeading : IPrintPrimitive
    {
        private string text = @"Quamevo® RALNONO-30 Program Integrator";
        private Font font = new Font("Arial", 15, FontStyle.Bold);
        private Font markFont = new Font("Arial", 8);

        public PrintPrimitiveBriderexHeading()
        {
        }

        /// <summary>
        /// Height is that of the full text in the 15-point bold font, measured within the element's
        /// size.
        /// </summary>
        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            Size maxSize = new Size(elementBounds.Width, elementBounds.Height);
            return TextRenderer.MeasureText(text, font, maxSize).Height;
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
            // Centring works from the full text's width in the large font: with bounds from 100 to
            // 700 the middle is 400, and a 300-wide text starts at 250. Each later part starts
            // where the previous part's measured width ends.
            int middlePoint = (int)Math.Round((elementBounds.Left + elementBounds.Right) / 2.0);

            int measuredWidth = (int)Math.Round(graphics.MeasureString(engine.ReplaceTokens(text), font).Width);

            int point1 = middlePoint - (measuredWidth / 2);
            int point2 = point1 + (int)Math.Round(graphics.MeasureString("Quamevo", font).Width);
            int point3 = point2 + (int)Math.Round(graphics.MeasureString("®", markFont).Width);

            Rectangle part1Position = new Rectangle(point1, (int)yPos, elementBounds.Width, elementBounds.Height);
            // Each part gets the space from its x position to the element's right edge.
            Rectangle part2Position = new Rectangle(point2, (int)yPos, elementBounds.Right - point2, elementBounds.Height);
            Rectangle part3Position = new Rectangle(point3, (int)yPos, elementBounds.Right - point3, elementBounds.Height);

            graphics.DrawString("Quamevo", font, engine.PrintBrush, part1Position);
            graphics.DrawString("®", markFont, engine.PrintBrush, part2Position);
            graphics.DrawString(" RALNONO-30 Program Integrator", font, engine.PrintBrush, part3Position);
        }
    }
}
