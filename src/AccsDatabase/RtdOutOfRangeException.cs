using System;

namespace AccsDatabase
{
    /// <summary>
    /// Indicates a RTD address or number is not in the valid range.
    /// </summary>
    public class RtdOutOfRangeException : Exception
    {
        /// <summary>
        /// Thrown by Rtd when an address and number pair falls outside the permitted ranges.
        /// </summary>
        public RtdOutOfRangeException()
            : base()
        {
        }

        public RtdOutOfRangeException(string message)
            : base(message)
        {
        }
    }
}
