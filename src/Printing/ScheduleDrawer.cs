/*
 * Draws a 48-slot schedule as a bar chart onto a caller-supplied GDI+ surface at (x, y). It fills
 * a white plot area, then draws one coloured bar per slot whose height encodes its mode. A frame
 * and a horizontal line at each mode's height go on top, followed by mode labels on the left, tick
 * marks and labels 0 to 24 along the bottom. One brush is recoloured between steps, so the drawing
 * order decides the colour of each shape.
 */
using System;
using System.Drawing;

using AccsDatabase;

namespace Printing
{
    public static class ScheduleDrawer
    {
        private const int BarWidth = 5;
        private const int ScheduleHeight = 125; //height of overall image
        private const int ScheduleWidth = 300;
        private const int GraphHeight = 100;    //height of graph portion
        private const int GraphWidth = 240; //48*5 (divisions * width), width of graph portion
        /// <summary>
        /// Slots across the graph; with the 24 time-axis intervals below, two slots fall in each
        /// interval.
        /// </summary>
        private const int NDiv = 48;

        /// <summary>
        /// These heights, in pixels up from the graph bottom, set each mode's bar height and also
        /// the y of its reference line and label.
        /// </summary>
        private const int OffHeight = 5;
        private const int EconomyHeight = 50;
        private const int MaintainHeight = 75;
        private const int HeatHeight = 95;
        private const int SmallTick = 3;
        private const int LargeTick = 5;

        /// <summary>
        /// schedule needs at least NDiv entries, because the loop indexes 0..47 without a length
        /// check.
        /// </summary>
        public static void Draw(ScheduleModes[] schedule, Graphics graphics, int x, int y)
        {
            Rectangle fullScheduleRectangle = new Rectangle(x, y, ScheduleWidth, ScheduleHeight);

            // The plot spans x+30..x+270 and y+10..y+110, leaving room for mode labels on the left
            // and time labels underneath.
            Rectangle graphRect = new Rectangle(x + 30 /*define leftmargin*/, y + 10 /*define top margin*/, GraphWidth, GraphHeight);
            SolidBrush drawingBrush = new SolidBrush(Color.White);

            graphics.FillRectangle(drawingBrush, graphRect);

            Rectangle fillRectangle = new Rectangle();

            for (int i = 0; i < NDiv; ++i)
            {
                switch (schedule[i])
                {
                    case ScheduleModes.Off:
                        // Bars sit on the bottom edge and grow upward; for example, slot 3 Off is
                        // a 5x5 box at Left+15, Bottom-5.
                        fillRectangle = new Rectangle(graphRect.Left + BarWidth * i, graphRect.Bottom - OffHeight, BarWidth, OffHeight);
                        drawingBrush.Color = Color.Blue;
                        break;
                    case ScheduleModes.Economy:
                        fillRectangle = new Rectangle(graphRect.Left + BarWidth * i, graphRect.Bottom - EconomyHeight, BarWidth, EconomyHeight);
                        drawingBrush.Color = Color.Green;
                        break;
                    case ScheduleModes.Maintain:
                        fillRectangle = new Rectangle(graphRect.Left + BarWidth * i, graphRect.Bottom - MaintainHeight, BarWidth, MaintainHeight);
                        drawingBrush.Color = Color.Orange;
                        break;
                    case ScheduleModes.HeatCycle:
                        fillRectangle = new Rectangle(graphRect.Left + BarWidth * i, graphRect.Bottom - HeatHeight, BarWidth, HeatHeight);
                        drawingBrush.Color = Color.Red;
                        break;
                }

                // Filled after the switch, so it uses the colour that the matching case just set.
                graphics.FillRectangle(drawingBrush, fillRectangle);
            }

            Pen framePen = new Pen(Color.Black);

            // Drawn after the bars so the frame and mode lines stay visible on top of them.
            graphics.DrawRectangle(framePen, graphRect);
            graphics.DrawLine(framePen, graphRect.Left, graphRect.Bottom - OffHeight, graphRect.Right, graphRect.Bottom - OffHeight);
            graphics.DrawLine(framePen, graphRect.Left, graphRect.Bottom - EconomyHeight, graphRect.Right, graphRect.Bottom - EconomyHeight);
            graphics.DrawLine(framePen, graphRect.Left, graphRect.Bottom - MaintainHeight, graphRect.Right, graphRect.Bottom - MaintainHeight);
            graphics.DrawLine(framePen, graphRect.Left, graphRect.Bottom - HeatHeight, graphRect.Right, graphRect.Bottom - HeatHeight);

            // The same brush is reused for all text from here on.
            drawingBrush.Color = Color.Black;

            Font axisLabelFont = new Font("Tahoma", 8.0f, FontStyle.Regular);

            SizeF maintSize = graphics.MeasureString("Maint", axisLabelFont);
            // The label column is as wide as "Maint" plus 2 px, so that label ends just before the
            // graph.
            float labelPadding = maintSize.Width + 2.0f;
            int labelX = (int)Math.Round(graphRect.Left - labelPadding);
            // Subtracting half the text height centres each label on its mode's line.
            int labelHalfHeight = (int)Math.Round(maintSize.Height / 2.0f);

            graphics.DrawString("Off", axisLabelFont, drawingBrush, labelX, graphRect.Bottom - OffHeight - labelHalfHeight);
            graphics.DrawString("Econ", axisLabelFont, drawingBrush, labelX, graphRect.Bottom - EconomyHeight - labelHalfHeight);
            graphics.DrawString("Maint", axisLabelFont, drawingBrush, labelX, graphRect.Bottom - MaintainHeight - labelHalfHeight);
            // A fixed 8 px offset is used here instead of labelHalfHeight.
            graphics.DrawString("Heat", axisLabelFont, drawingBrush, labelX, graphRect.Bottom - HeatHeight - 8);

            //define time axis on bottom
            int division, tickLength, divX;

            // Running to NDiv inclusive draws 49 ticks, so both graph edges get one.
            for (division = 0; division <= NDiv; ++division)
            {
                tickLength = 0;

                if ((division % 2) == 0)
                {
                    tickLength = LargeTick;
                }
                else
                {
                    tickLength = SmallTick;
                }

                // Multiplying before dividing keeps integer precision; division 24 gives 240*24/48
                // = Left+120.
                divX = (graphRect.Width * division / NDiv) + graphRect.Left;

                graphics.DrawLine(framePen, divX, graphRect.Bottom, divX, graphRect.Bottom + tickLength);
            }

            //define and draw x - axis strings
            Font xAxisFont = new Font("Tahoma", 5.0f, FontStyle.Regular);

            // 25 labels, one every 240/24 = 10 px, each landing on an even, long tick.
            for (int i = 0; i <= 24; ++i)
            {
                float textSize = graphics.MeasureString(i.ToString(), xAxisFont).Width;

                // Half the measured width is subtracted to centre the label; i=12 gives 120 minus
                // half its width.
                int divLocation = graphRect.Width * i / 24 - (int) (Math.Round(textSize) / 2);

                graphics.DrawString(i.ToString(), xAxisFont, drawingBrush, graphRect.Left + divLocation, graphRect.Bottom + 5 /*time label height*/);
            }

            // Only the GDI objects created here are disposed; the caller's Graphics stays open.
            framePen.Dispose();
            drawingBrush.Dispose();
            axisLabelFont.Dispose();
            xAxisFont.Dispose();
        }
    }
}
