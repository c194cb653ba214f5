/*
 * Prints a schedule array by passing it to ScheduleDrawer at the element's left edge and the
 * truncated y position, always reserving a fixed height of 125 whatever the data holds.
 */
using System.Drawing;

namespace Printing
{
    public class PrintPrimitiveSchedule : IPrintPrimitive
    {
        private AccsDatabase.ScheduleModes[] _ScheduleData;

        public PrintPrimitiveSchedule(AccsDatabase.ScheduleModes[] scheduleData)
        {
            _ScheduleData = scheduleData;
        }

        public float CalculateHeight(PrintEngine engine, Graphics graphics, Rectangle elementBounds)
        {
            return 125;
        }

        public void Draw(PrintEngine engine, float yPos, Graphics graphics, Rectangle elementBounds)
        {
            ScheduleDrawer.Draw(_ScheduleData, graphics, elementBounds.Left, (int)yPos);
        }
    }
}
