/*
 * Zero-height marker that draws nothing; the engine's page loop detects it by type and returns
 * later primitives to the full body width.
 */
using System.Drawing;

namespace Printing
{
    public class PrintPrimitiveNoColumns : IPrintPrimitive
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
