/*
 * Prints one row of a four-column circuit summary (number, ID, control mode and RTDs), each string
 * at the left of a fixed-width column. An ID too wide for its column is shortened with an ellipsis
 * before drawing.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Printing
{
    public class PrintPrimitiveSummaryListItem : IPrintPrimitive
    {
        private string _CircuitNo;
        private string _CircuitID;
        private string _ControlMode;
        private string _Rtds;
        /// <summary>
        /// Null when no font was passed; the first call to CalculateHeight or Draw sets it to the
        /// engine's PrintFont for good.
        /// </summary>
        private Font _Font;

        private Rectangle cktColBounds;
        private Rectangle idColBounds;
        private Rectangle modeColBounds;
        private Rectangle rtdColBounds;

        public PrintPrimitiveSummaryListItem(string circuitNumber, string circuitID, string controlMode, string rtds)
        {
            _CircuitNo = circuitNumber;
            _CircuitID = circuitID;
            _ControlMode = controlMode;
            _Rtds = rtds;
        }

        public PrintPrimitiveSummaryListItem(string circuitNumber, string circuitID, string controlMode, string rtds, Font font)
        {
            _CircuitNo = circuitNumber;
            _CircuitID = circuitID;
            _ControlMode = controlMode;
            _Rtds = rtds;
            _Font = font;
        }

        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            if (_Font == null)
            {
                _Font = engine.PrintFont;
            }

            string[] strings = { _CircuitNo, _CircuitID, _ControlMode, _Rtds };
            float height = 0;
            foreach (string s in strings)
            {
                // The row height is measured with the font the row is drawn in, and each string is
                // drawn unwrapped at a point.
                float measureHeight = graphics.MeasureString(s, _Font).Height;
                if (measureHeight > height)
                    height = measureHeight;
            }

            return height;
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
            if (_Font == null)
            {
                _Font = engine.PrintFont;
            }
            InitializeBounds(elementBounds);

            SizeF idSize = graphics.MeasureString(_CircuitID, _Font);
            // Appends "..." and then drops the character just before it until the text fits:
            // "ABCDEF" becomes "ABCDEF...", then "ABCDE...", "ABCD..." and so on. The shortened ID
            // replaces the stored one, so later calls start from it.
            if (idSize.Width > idColBounds.Width)
            {
                _CircuitID = _CircuitID + "...";
                while (graphics.MeasureString(_CircuitID, _Font).Width > idColBounds.Width)
                {
                    _CircuitID = _CircuitID.Remove(_CircuitID.Length - 4, 1);
                }
            }

            // Each string is drawn from a point, so only the ID is kept within its column.
            graphics.DrawString(_CircuitNo, _Font, engine.PrintBrush, cktColBounds.Left, yPos);
            graphics.DrawString(_CircuitID, _Font, engine.PrintBrush, idColBounds.Left, yPos);
            graphics.DrawString(_ControlMode, _Font, engine.PrintBrush, modeColBounds.Left, yPos);
            graphics.DrawString(_Rtds, _Font, engine.PrintBrush, rtdColBounds.Left, yPos);
        }

        /// <summary>
        /// Columns are 50, 290, 130 and 165 units wide with 5-unit gaps; with a left edge of 100
        /// they start at 100, 155, 450 and 585.
        /// </summary>
        private void InitializeBounds(Rectangle elementBounds)
        {
            cktColBounds = new Rectangle(elementBounds.Left, elementBounds.Top, 50, elementBounds.Height);
            idColBounds = new Rectangle(cktColBounds.Right + 5, elementBounds.Top, 290, elementBounds.Height);
            modeColBounds = new Rectangle(idColBounds.Right + 5, elementBounds.Top, 130, elementBounds.Height);
            rtdColBounds = new Rectangle(modeColBounds.Right + 5, elementBounds.Top, 165, elementBounds.Height);
        }
    }
}
