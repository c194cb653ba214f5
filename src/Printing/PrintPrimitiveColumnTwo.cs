/*
 * Zero-height marker that draws nothing; the engine's page loop detects it by type and switches
 * later primitives to the right column.
 */
using System.Drawing;

namespace Printing
{
    public class PrintPrimitiveColumnTwo : IPrintPrimitive
    {
        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            return 0;
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
        }
    }
}
