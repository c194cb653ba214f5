/*
 * Zero-height marker that draws nothing; the engine's page loop ends the current page when it
 * reaches one, and later primitives start on the next page.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Printing
{
    public class PrintPrimitivePageBreak : IPrintPrimitive
    {
        public PrintPrimitivePageBreak()
        {
        }

        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            return 0;
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
        }
    }
}
