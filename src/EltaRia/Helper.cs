using System;

namespace EltaRia
{
    /// <summary>
    /// Temperature and byte conversions between the file and the controller's registers.
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Tenths of a degree F to tenths of a degree C.
        /// </summary>
        public static int ConvertFtoC(int tenthsF)
        {
            return (int)Math.Round((tenthsF - 320) * 5 / 9.0);
        }

        /// <summary>
        /// Whole degrees in the file's units to the controller's tenths of a degree in the host
        /// port's units.
        /// </summary>
        public static int ConvertToRawTemp(int temperature, tempUnits units)
        {
            return (int)Math.Round(ToHostUnits(temperature * 10.0, units, 32));
        }

        /// <summary>
        /// The controller's tenths of a degree in the host port's units to whole degrees in the
        /// file's units.
        /// </summary>
        public static int ConvertToIntegerTemp(int rawTemperature, tempUnits units)
        {
            return (int)Math.Round(FromHostUnits(rawTemperature, units, 32) / 10.0);
        }

        /// <summary>
        /// As ConvertToRawTemp for a temperature difference.
        /// </summary>
        public static int ConvertDeadbandToRawTemp(int deadband, tempUnits units)
        {
            return (int)Math.Round(ToHostUnits(deadband * 10.0, units, 0));
        }

        public static int ConvertDeadbandToIntegerTemp(int rawDeadband, tempUnits units)
        {
            return (int)Math.Round(FromHostUnits(rawDeadband, units, 0) / 10.0);
        }

        public static byte HighByte(ushort value)
        {
            return (byte)(value >> 8);
        }

        public static byte LowByte(ushort value)
        {
            return (byte)(value & 0xFF);
        }

        /// <summary>
        /// Tenths in units to tenths in the host port's units; offset is 32 for a temperature and
        /// 0 for a difference.
        /// </summary>
        private static double ToHostUnits(double tenths, tempUnits units, int offset)
        {
            if (units == SensorModbus.hostPortUnits)
                return tenths;
            if (units == tempUnits.DegreesC)
                return tenths * 9 / 5 + offset * 10;
            return (tenths - offset * 10) * 5 / 9;
        }

        private static double FromHostUnits(double tenths, tempUnits units, int offset)
        {
            if (units == SensorModbus.hostPortUnits)
                return tenths;
            if (units == tempUnits.DegreesC)
                return (tenths - offset * 10) * 5 / 9;
            return tenths * 9 / 5 + offset * 10;
        }
    }
}
