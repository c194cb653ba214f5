namespace EltaRia
{
    /// <summary>
    /// The codes the controller keeps in a circuit record. Their values are the register values
    /// and must not change; 0 is left for "not set" where a missing column gives 0.
    /// </summary>
    internal static class RALNONOConstants
    {
        public const string Version = "RALNONO-UIT circuit transfer, version 3.0";

        /// <summary>
        /// The temperature monitor circuits' letters, indexed by relay 1-5.
        /// </summary>
        public static readonly char[] TM = { ' ', 'A', 'B', 'C', 'D', 'E' };

        /// <summary>
        /// Held in the low 4 bits of the ControlMode register.
        /// </summary>
        public enum RALNONOControlModes
        {
            NoMode = 0,
            Unassigned,
            HWAT,
            FrostHeave,
            FloorHeating,
            PipeFreeze,
            FuelOil,
            GreasyWaste,
            RoofNGutter,
            SnowMelting,
            TempMonitor
        }

        public enum RTDTempModes
        {
            RTD_AMBIENT_CONTROL = 1,
            RTD_AMBIENT_MONITOR,
            RTD_LINE_CONTROL,
            RTD_LINE_MONITOR,
            RTD_EXT_CONTROL
        }

        public enum CableTypes
        {
            Y2 = 1,
            R2
        }

        public enum Voltages
        {
            HWATVOLTAGE120 = 1,
            HWATVOLTAGE208,
            HWATVOLTAGE240,
            HWATVOLTAGE277,
            HWATVOLTAGE480,
            HWATVOLTAGE600,
            HWATVOLTAGE480V3,
            HWATVOLTAGE600V3
        }

        public enum HWATPipeTypes
        {
            HWATPIPEMETALLIC = 1,
            HWATPIPEPLASTIC
        }

        public enum ControlTypes
        {
            AMBIENTCONTROL = 1,
            LINECONTROL,
            PASC
        }

        public enum Setpoints
        {
            CONSTANT = 1,
            VARIABLE
        }

        public enum SnowModes
        {
            AMBIENTTEMP = 1,
            SURFACETEMP,
            EXTERNALDEVICE,
            BRACKETEDAMBIENT
        }

        /// <summary>
        /// NONE is 0, the default interval.
        /// </summary>
        public enum PowerCyclePeriods
        {
            NONE = 0,
            DAILY,
            WEEKLY,
            MONTHLY
        }

        /// <summary>
        /// The half inch size is 0, the default size.
        /// </summary>
        public enum PASCMinPipeSizes
        {
            PASCPIPESIZEhalfinch = 0,
            PASCPIPESIZEoneinch,
            PASCPIPESIZE2PlusInch
        }
    }
}
