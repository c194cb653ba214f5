/*
 * Keeps the circuit collection, the device list, the site information, the temperature units and
 * the stagger start value together, and tracks whether any of it has been edited. The change state
 * has two levels: the database's own flag, which the stagger start and site info setters raise,
 * and a flag on each circuit. DataChanged reads both levels and ResetDataChanged clears both.
 */
using System;

namespace AccsDatabase
{
    public class AccsCircuitDatabase
    {
        private bool _DataChanged = false;
        public CircuitCollection Circuits;
        public DeviceCollection DeviceList;
        public SiteDocumentataion _SiteInfo;
        private TemperatureUnits _TempUnits;
        /// <summary>
        /// Any value assigned later must pass the setter's range check. This field initializer
        /// skips that check.
        /// </summary>
        private int _StaggerStart= Constants.StaggerStart;             // Enforce a default value.

        #region Constructor

        /// <summary>
        /// SiteInfo is left as a default struct, so all of its strings are null until a value is
        /// assigned. The device collection is given this database as its owner.
        /// </summary>
        public AccsCircuitDatabase()
        {
            // Make sure a new instance of the collection is created...
            Circuits = new CircuitCollection();
            
            // Create a new device collection
            DeviceList = new DeviceCollection(this);
        }
        #endregion
        #region Public properties

        /// <summary>
        /// True if the database's own flag is set or any one circuit reports a change. The scan
        /// stops at the first changed circuit.
        /// </summary>
        public bool DataChanged
        {
            get
            {
                if (_DataChanged)
                    return true;

                foreach (Circuit circuit in Circuits)
                {
                    if (circuit.DataChanged == true)
                        return true;
                }

                return false;
            }
        }

        public int StaggerStart
        {
            get { return _StaggerStart; }
            set
            {
                // Both bounds are inclusive. An out-of-range value throws and leaves both the
                // stored value and the change flag as they were.
                if (value >= Constants.MinStaggerStart && value <= Constants.MaxStaggerStart)
                {
                    _StaggerStart = value;
                    _DataChanged = true;
                }
                else
                {
                    throw new ArgumentOutOfRangeException(value + " is not a valid value for Stagger Start.");
                }
            }
        }

        public SiteDocumentataion SiteInfo
        {
            get { return _SiteInfo; }
            // Every assignment marks the data changed, even one that stores the same values.
            set 
            {
                _SiteInfo = value;
                _DataChanged = true;
            }
        }

        public TemperatureUnits TemperatureUnits
        {
            get { return _TempUnits; }
            set { _TempUnits = value; }
        }

        public CircuitCollection UnassignedCircuits
        {
            get
            {
                // A new collection is built on each read. Adding to it or removing from it leaves
                // Circuits unchanged, but the circuit objects are shared with Circuits.
                CircuitCollection circuitList = new CircuitCollection();

                foreach (Circuit circuit in Circuits)
                {
                    if (circuit.ControlMode == ControlModes.Unassigned)
                    {
                        circuitList.Add(circuit);
                    }
                }

                return circuitList;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears every circuit's flag and then the database's own, so DataChanged reads false
        /// until the next edit.
        /// </summary>
        public void ResetDataChanged()
        {
            foreach (Circuit circuit in Circuits)
            {
                circuit.DataChanged = false;
            }

            _DataChanged = false;
        }

        #endregion

    }

    /// <summary>
    /// This is a value type, so SiteInfo returns a copy. To change a field, a caller assigns a
    /// whole new value back, which also raises DataChanged.
    /// </summary>
    public struct SiteDocumentataion
    {
        public string SiteName;
        public string Address;
        public string Telephone;
        public string TelephoneExt;
        public string Supervisor;
        public string Notes;
        public DateTime Date;

        private string _LastModified;

        public string LastModified
        {
            get
            {
                // While no value is stored, each read returns today's date as a short date string,
                // so the result changes from day to day.
                if (_LastModified == null)
                    return DateTime.Today.ToShortDateString();
                else
                    return _LastModified;
            }
            set { _LastModified = value; }
        }
    }
}
