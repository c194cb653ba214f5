using System;

using RALNONO_Integrator.Properties;

namespace AccsDatabase
{
    /// <summary>
    /// Holds one sensor's controller address, sensor number and control mode. Any change made
    /// through a property sets DataChanged.
    /// </summary>
    public class Rtd
    {
        // - Constants

        private const int MinAddress = 0;
        private const int MaxAddress = 99;
        private const int MinRmmAddress = 32;
        private const int MaxRmmAddress = 47;
        private const int MinRtdNumber = 0;
        private const int MaxCrmRtdNumber = 5;
        private const int MaxRmmRtdNumber = 8;

        public const int RTDA = 1;
        public const int RTDB = 2;
        public const int RTDC = 3;
        public const int RTDD = 4;



        // - Fields
        private int _Address;
        private int _Number;
        private RtdControlModes _ControlMode;
        private bool _DataChanged;


        // - Methods

        /// <summary>
        /// Property for the RTD address.
        /// </summary>
        public int Address
        {
            get
            {
                return _Address;
            }
            set
            {
                if (value == _Address)
                    return;

                // Range check on RTD address
                if (value < MinAddress || value > MaxAddress)
                    throw new RtdOutOfRangeException(value + " is not a valid RTD address");

                _Address = value;

                // Reset the number for the new address
                _Number = 0;
                _DataChanged = true;
            }
        }

        /// <summary>
        /// Property for the RTD number.
        /// </summary>
        public int Number
        {
            get
            {
                return _Number;
            }
            set
            {
                if (value == _Number)
                    return;

                // Verify the address / number combination
                if (!VerifyRTD(_Address, value))
                    throw new RtdOutOfRangeException(value + " is not a valid RTD number.");

                _Number = value;
                _DataChanged = true;
            }
        }

        /// <summary>
        /// Property for the thermal mass control mode.
        /// </summary>
        public RtdControlModes TempControlMode
        {
            get
            {
                return _ControlMode;
            }
            set
            {
                _ControlMode = value;
                _DataChanged = true;
            }
        }

        /// <summary>
        /// For signalling when the data has changed.  Used for determining if the changes need to be saved
        /// before quitting the program.
        /// </summary>
        public bool DataChanged
        {
            get
            {
                return _DataChanged;
            }
            set
            {
                _DataChanged = value;
            }
        }



        /// <summary>
        /// Public constructor required for serialization.
        /// </summary>
        public Rtd()
        {
        }



        /// <summary>
        /// Resets the RTD's address and number to the defaults.
        /// </summary>
        public void Reset()
        {
            // Writes the fields directly, so no checks run and DataChanged keeps its value.
            _Address = 0;
            _Number = 0;
        }



        /// <summary>
        /// Verifies the RTD address and number are in the valid ranges.
        /// </summary>
        /// <param name="address">The RTD address.</param>
        /// <param name="number">The RTD number.</param>
        /// <returns>true if the address and number are valid.
        /// false otherwise.</returns>
        private bool VerifyRTD(int address, int number)
        {
            // Addresses 32 to 47 accept sensor numbers 0 to 8. Every other address from 0 to 99
            // accepts only 0 to 5.
            bool rmmRange = ((address >= MinRmmAddress) && (address <= MaxRmmAddress));

            // Check RTD address first
            if ((address < MinAddress) || (address > MaxAddress))
                return false;

            // Check RTD number
            if (rmmRange)
            {
                if ((number < MinRtdNumber) || (number > MaxRmmRtdNumber))
                    return false;
                else
                    return true;
            }
            else
            {
                if ((number < MinRtdNumber) || (number > MaxCrmRtdNumber))
                    return false;
                else
                    return true;
            }
        }
    }
}
