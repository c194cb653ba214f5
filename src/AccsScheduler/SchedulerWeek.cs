/*
 * Keeps a weekly schedule as a 7-by-48 grid of slots, each holding a Mode value. The grid is
 * changed through clearWeek, schedule, copy and setWeek. It is read back as copies through getDay
 * and getWeek, or in packed form. Mode values fit in two bits, so getCompressedWeek8 packs four
 * slots per byte (84 bytes) and getCompressedWeek16 packs eight per UInt16 (42 values). The
 * matching setWeek overloads unpack that same layout.
 */
using System;

namespace AccsScheduler
{
    public class SchedulerWeek
    {
        public enum Mode : byte { Off = 0, Economy = 1, Maintain = 2, HeatCycle = 3 }

        /// <summary>
        /// Indexed [day, slot], where the day row is the DayOfWeek value cast to a number, so
        /// Sunday is row 0 and Saturday row 6.
        /// </summary>
        private byte[,] data = new byte[7, 48];

        private const Mode DEFAULT_MODE = Mode.Maintain;

        public SchedulerWeek()
        {
            this.clearWeek();
        }

        public void clearWeek()
        {
            for (int day = 0; day < 7; day++)
            {
                for (int time = 0; time < 48; time++)
                {
                    data[day, time] = (byte)DEFAULT_MODE;
                }
            }

        }

        /// <summary>
        /// Returns a fresh 48-element copy, so changing the result leaves the schedule untouched.
        /// </summary>
        public byte[] getDay(DayOfWeek day)
        {
            byte[] dayData = new byte[48];
            for (int i = 0; i < 48; i++)
            {
                dayData[i] = data[(byte)day, i];
            }
            return dayData;
        }


        /// <summary>
        /// Sets slots from start up to but not including end: start 10, end 14 sets slots 10 to 13.
        /// start equal to end changes nothing, and an end above 48 throws IndexOutOfRangeException.
        /// </summary>
        public void schedule(DayOfWeek day, int start, int end, Mode mode)
        {
            if (start > end)
                return;
            for (int i = start; i != end; ++i)
            {
                data[(byte)day, i] = (byte)mode;
            }

        }

        public byte[,] getWeek()
        {
            return (byte[,])data.Clone();
        }

        public byte[] getCompressedWeek8()
        {
            byte[] rtn = new byte[84];
            byte singleByte = 0;
            byte shiftAmount = 0;
            int counter = 0;
            for (int day = 0; day < 7; ++day)
            {
                for (int time = 0; time < 48; ++time)
                {
                    // Slots are counted across the whole week from Sunday. Overall slot n lands in
                    // byte n/4 at bits 2*(n%4), lowest bits first. For example, day 1 slot 5 is
                    // overall slot 53, which goes to byte 13, bits 2 and 3.
                    singleByte = (byte)(singleByte | (data[day, time] << shiftAmount));
                    shiftAmount += 2;
                    if (shiftAmount == 8)
                    {
                        rtn[counter] = singleByte;
                        shiftAmount = 0;
                        singleByte = 0;
                        ++counter;
                    }
                }
            }

            return rtn;
        }

        public UInt16[] getCompressedWeek16()
        {
            UInt16[] rtn = new UInt16[42];
            UInt16 doubleByte = 0;
            UInt16 shiftAmount = 0;
            int counter = 0;
            for (int day = 0; day < 7; ++day)
            {
                for (int time = 0; time < 48; ++time)
                {
                    doubleByte = (ushort)(doubleByte | (data[day, time] << shiftAmount));
                    shiftAmount += 2;
                    // Eight two-bit slots fill one UInt16, so 336 slots make exactly 42 values.
                    if (shiftAmount == 16)
                    {
                        rtn[counter] = doubleByte;
                        shiftAmount = 0;
                        doubleByte = 0;
                        ++counter;
                    }
                }
            }

            return rtn;
        }

        public bool setWeek(byte[,] week)
        {
            // Length is the total element count across both dimensions, 7 × 48 = 336.
            if (week.Length != 336)
            {
                return false;
            }
            // Cloning means later edits to the caller's array do not reach the schedule.
            data = (byte[,])week.Clone();
            return true;
        }

        public bool setWeek(byte[] compressedWeek)
        {
            if (compressedWeek.Length != 84)
            {
                return false;
            }
            byte[,] week = new byte[7, 48];
            byte shiftAmount = 0;
            int counter = 0;
            for (int day = 0; day < 7; ++day)
            {
                for (int time = 0; time < 48; ++time)
                {
                    // Reverses the packing: shifts the slot's two bits down and masks them with
                    // 0x03.
                    week[day, time] = (byte)((compressedWeek[counter] >> shiftAmount) & 0x03);
                    shiftAmount += 2;
                    if (shiftAmount == 8)
                    {
                        shiftAmount = 0;
                        ++counter;
                    }
                }
            }
            // The grid built here always has 336 elements, so this call always succeeds.
            this.setWeek(week);
            return true;
        }

        public bool setWeek(UInt16[] compressedWeek)
        {
            if (compressedWeek.Length != 42)
            {
                return false;
            }
            byte[,] week = new byte[7, 48];
            byte shiftAmount = 0;
            int counter = 0;
            for (int day = 0; day < 7; ++day)
            {
                for (int time = 0; time < 48; ++time)
                {
                    week[day, time] = (byte)((compressedWeek[counter] >> shiftAmount) & 0x03);
                    shiftAmount += 2;
                    if (shiftAmount == 16)
                    {
                        shiftAmount = 0;
                        ++counter;
                    }
                }
            }
            this.setWeek(week);
            return true;
        }
        /// <summary>
        /// Overwrites all 48 slots of destination with those of source.
        /// </summary>
        public void copy(DayOfWeek source, DayOfWeek destination)
        {
            for (int time = 0; time < 48; ++time)
            {
                data[(int)destination, time] = data[(int)source, time];
            }
        }
    }
}
