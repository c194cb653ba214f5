/*
 * Prints one row of a four-column device table (address, type, relays and RTDs), each string drawn
 * at the left edge of a fixed-width column. The heading row uses the same class with a bold font
 * passed in.
 */
using System.Drawing;

namespace Printing
{
    public class PrintPrimitiveDeviceListItem : IPrintPrimitive
    {
        private string _Address;
        private string _DeviceType;
        private string _Relays;
        private string _Rtds;
        /// <summary>
        /// Null when the row was built without a font; the first call to CalculateHeight or Draw
        /// fills it with the engine's PrintFont, which then stays.
        /// </summary>
        private Font _Font;

        private Rectangle addressColBounds;
        private Rectangle deviceTypeColBounds;
        private Rectangle relaysColBounds;
        private Rectangle rtdsColBounds;

        public PrintPrimitiveDeviceListItem(string deviceAddress, string deviceType, string relays, string rtds)
        {
            _Address = deviceAddress;
            _DeviceType = deviceType;
            _Relays = relays;
            _Rtds = rtds;
        }

        public PrintPrimitiveDeviceListItem(string deviceAddress, string deviceType, string relays, string rtds, Font font)
        {
            _Address = deviceAddress;
            _DeviceType = deviceType;
            _Relays = relays;
            _Rtds = rtds;
            _Font = font;
        }

        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            if (_Font == null)
            {
                _Font = engine.PrintFont;
            }

            // The row is as tall as its tallest string, each measured unwrapped in the engine's
            // PrintFont.
            string[] strings = { _Address, _DeviceType, _Relays, _Rtds };
            float height = 0;
            foreach (string s in strings)
            {
                float measureHeight = graphics.MeasureString(s, engine.PrintFont).Height;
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

            // Strings are drawn from a point, not into the column rectangles, so a long value is
            // neither wrapped nor clipped at its column's edge.
            graphics.DrawString(_Address, _Font, engine.PrintBrush, addressColBounds.Left, yPos);
            graphics.DrawString(_DeviceType, _Font, engine.PrintBrush, deviceTypeColBounds.Left, yPos);
            graphics.DrawString(_Relays, _Font, engine.PrintBrush, relaysColBounds.Left, yPos);
            graphics.DrawString(_Rtds, _Font, engine.PrintBrush, rtdsColBounds.Left, yPos);
        }

        /// <summary>
        /// Columns are 65, 90, 100 and 145 units wide with 5-unit gaps; with a left edge of 100
        /// they start at 100, 170, 265 and 370.
        /// </summary>
        private void InitializeBounds(Rectangle elementBounds)
        {
            addressColBounds = new Rectangle(elementBounds.Left, elementBounds.Top, 65, elementBounds.Height);
            deviceTypeColBounds = new Rectangle(addressColBounds.Right + 5, elementBounds.Top, 90, elementBounds.Height);
            relaysColBounds = new Rectangle(deviceTypeColBounds.Right + 5, elementBounds.Top, 100, elementBounds.Height);
            rtdsColBounds = new Rectangle(relaysColBounds.Right + 5, elementBounds.Top, 145, elementBounds.Height);
        }
    }
}
