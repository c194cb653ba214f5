using System;
using System.Collections;
using System.Collections.Generic;

namespace AccsDatabase
{
    /// <summary>
    /// The devices of a database, one per address. Adds and removes stand until CommitChanges;
    /// DiscardChanges returns the list to the last commit.
    /// </summary>
    public class DeviceCollection : IEnumerable
    {
        #region EventHandler

        public event DeviceListChangedEventHandler DeviceListChanged;

        #endregion

        #region Private data

        private const int TempMonitorAddress = 100;
        private const int MinRmmAddress = 32;
        private const int MaxRmmAddress = 47;
        private const int MaxCrmRtdNumber = 5;
        private const int MaxRmmRtdNumber = 8;
        private const int MaxC910RtdNumber = 3;

        private AccsCircuitDatabase _Database;
        private List<Device> _Devices = new List<Device>();
        private List<Device> _CommittedDevices = new List<Device>();

        #endregion

        #region Constructor

        public DeviceCollection(AccsCircuitDatabase database)
        {
            _Database = database;
        }

        #endregion

        #region Public methods

        public void Add(Device device)
        {
            if (Find(device.Address) != null)
                throw new DeviceAlreadyExistsException(string.Format("A device at address {0} already exists in the collection.", device.Address));

            _Devices.Add(device);
        }

        public void Remove(Device device)
        {
            _Devices.Remove(device);
        }

        /// <summary>
        /// Returns the device at the address, or null if there is none.
        /// </summary>
        public Device Find(int address)
        {
            return _Devices.Find(delegate(Device device) { return device.Address == address; });
        }

        public void CommitChanges()
        {
            _CommittedDevices = new List<Device>(_Devices);
            OnDeviceListChanged();
        }

        public void DiscardChanges()
        {
            _Devices = new List<Device>(_CommittedDevices);
        }

        /// <summary>
        /// Adds a device, of the circuit's type, for every circuit address that has none.
        /// Addresses of 100 and above are the temperature monitor and are added only when
        /// includeInvalidDevicesInTheList is true.
        /// </summary>
        public void GenerateDeviceList(bool includeInvalidDevicesInTheList)
        {
            foreach (Circuit circuit in _Database.Circuits)
            {
                if (circuit.Address >= TempMonitorAddress && !includeInvalidDevicesInTheList)
                    continue;

                if (Find(circuit.Address) == null)
                    _Devices.Add(new Device(circuit.Address, circuit.DeviceType));
            }

            CommitChanges();
        }

        /// <summary>
        /// The devices that carry sensors: every PCM and RMM2, and the C910 at currentAddress.
        /// </summary>
        public List<Device> GenerateAddressDataSource(int currentAddress)
        {
            List<Device> source = new List<Device>();

            foreach (Device device in _Devices)
            {
                if (device.DeviceType == DeviceTypes.PCM || device.DeviceType == DeviceTypes.RMM2
                    || (device.DeviceType == DeviceTypes.C910 && device.Address == currentAddress))
                {
                    source.Add(device);
                }
            }

            source.Sort(delegate(Device a, Device b) { return a.Address.CompareTo(b.Address); });
            return source;
        }

        /// <summary>
        /// The sensor numbers of the device at the address: 1-8 for an RMM2 at 32-47, only the
        /// channel's own number (up to 3) for a C910, otherwise 1-5.
        /// </summary>
        public List<Rtd> GenerateNumberDataSource(int address, int channel)
        {
            List<Rtd> source = new List<Rtd>();
            Device device = Find(address);
            int first = 1;
            int last = MaxCrmRtdNumber;

            if (device != null && device.DeviceType == DeviceTypes.C910)
            {
                first = channel;
                last = channel <= MaxC910RtdNumber ? channel : 0;
            }
            else if (device != null && device.DeviceType == DeviceTypes.RMM2
                && address >= MinRmmAddress && address <= MaxRmmAddress)
            {
                last = MaxRmmRtdNumber;
            }

            for (int number = first; number <= last; number++)
            {
                Rtd rtd = new Rtd();
                rtd.Address = address;
                rtd.Number = number;
                source.Add(rtd);
            }

            return source;
        }

        public int Count
        {
            get { return _Devices.Count; }
        }

        protected virtual void OnDeviceListChanged()
        {
            if (DeviceListChanged != null)
            {
                DeviceListChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _Devices.ToArray().GetEnumerator();
        }

        #endregion
    }
}
