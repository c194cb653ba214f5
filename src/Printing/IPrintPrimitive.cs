/*
 * Declares the contract for a printable element: measure its height within given bounds, then draw
 * it at a vertical position.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Printing
{
    public interface IPrintPrimitive
    {
        float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds);
        void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds);
    }
}
