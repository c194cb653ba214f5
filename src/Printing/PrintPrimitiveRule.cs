/*
 * Draws a one-unit horizontal line across the element, 2 units below yPos, inside a band 5 units
 * tall that it reports as its height.
 */
using System.Drawing;

namespace Printing
{
    public class PrintPrimitiveRule : IPrintPrimitive
    {
        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            return 5;
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
            using (Pen pen = new Pen(engine.PrintBrush, 1))
                graphics.DrawLine(pen, elementBounds.Left, yPos + 2, elementBounds.Right, yPos + 2);
        }
    }
}
