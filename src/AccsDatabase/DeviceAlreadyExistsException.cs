/*
 * Declares an exception type that only carries an optional message to the base Exception.
 */
using System;

namespace AccsDatabase
{
    public class DeviceAlreadyExistsException : Exception
    {
        public DeviceAlreadyExistsException()
            : base()
        {
        }

        /// <summary>
        /// The message becomes the Message property that catch blocks read.
        /// </summary>
        public DeviceAlreadyExistsException(string message)
            : base(message)
        {
        }
    }
}
