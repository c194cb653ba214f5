using System;

namespace AccsDatabase
{
    /// <summary>
    /// A controller device on the bus, known by its address and type.
    /// </summary>
    public class Device
    {
        private int _Address;
        private DeviceTypes _DeviceType;

        public Device(int address, DeviceTypes type)
        {
            _Address = address;
            _DeviceType = type;
        }

        public int Address
        {
            get { return _Address; }
        }

        public DeviceTypes DeviceType
        {
            get { return _DeviceType; }
        }
    }
}
