/*
 * Groups primitives into one vertical block, from which the engine builds its page header and
 * footer. CalculateHeight adds up the primitives' heights, and Draw stacks them down from a
 * starting y, placing each directly below the one before.
 */
using System.Drawing;

namespace Printing
{
    public class PrintElement
    {
        private System.Collections.ArrayList _printPrimitives = new System.Collections.ArrayList();

        public void AddPrimitive(IPrintPrimitive primitive)
        {
            _printPrimitives.Add(primitive);
        }

        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle pageBounds)
        {
            float height = 0;
            foreach (IPrintPrimitive primitive in _printPrimitives)
            {
                height += primitive.CalculateHeight(engine, graphics, pageBounds);
            }
            return height;
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle pageBounds)
        {
            float elementHeight = CalculateHeight(engine, graphics, pageBounds);
            // The block's rectangle spans the full page width from yPos and is as tall as the
            // summed height, cut to whole units.
            Rectangle elementBounds = new Rectangle(pageBounds.Left, (int)yPos, pageBounds.Right - pageBounds.Left, (int)elementHeight);
            foreach (IPrintPrimitive primitive in _printPrimitives)
            {
                primitive.Draw(engine, yPos, graphics, elementBounds);
                yPos += primitive.CalculateHeight(engine, graphics, pageBounds);
            }
        }
    }
}
