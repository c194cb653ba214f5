/*
 * Reserves one line of vertical space, as tall as the engine's PrintFont line on this graphics,
 * and draws nothing.
 */
using System.Drawing;

namespace Printing
{
    public class PrintPrimitiveBlankLine : IPrintPrimitive
    {
        public PrintPrimitiveBlankLine()
        {
        }

        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            return engine.PrintFont.GetHeight(graphics);
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
        }
    }
}
