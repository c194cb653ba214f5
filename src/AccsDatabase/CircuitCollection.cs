/*
 * Holds an ordered list of circuits in which each address and relay number pair may appear only
 * once, and raises CircuitListChanged after most edits. Add(Device) expands a device into one
 * circuit per relay by calling Add(Circuit) repeatedly. Add, Clear and Remove(address, relay)
 * raise the event. Remove(Circuit), Remove(circuitNumber) and Sort do not. Enumeration runs over
 * an array copied when enumeration starts, so a foreach over the collection may remove circuits
 * while it runs.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace AccsDatabase
{
    public class CircuitCollection : IEnumerable
    {
        #region EventHandler

        public event CircuitListChangedEventHandler CircuitListChanged;

        #endregion

        #region Private data

        private List<Circuit> _CircuitElements = new List<Circuit>();
        private bool _FlhtDisclaimerEnabled = true;     // Only show the message one time per session.

        #endregion

        #region Public Properties

        /// <summary>
        /// Reading this property clears the flag. The first read on a collection instance returns
        /// true and every later read returns false.
        /// </summary>
        public bool ShowFlhtDisclaimer
        {
            get
            {
                bool show = _FlhtDisclaimerEnabled;
                _FlhtDisclaimerEnabled = false;
                return show;
            }
        }

        #endregion

        #region Public methods

        public void Add(Circuit circuit)
        {
            // Check if circuit already exists in collection
            foreach (Circuit cir in _CircuitElements)
            {
                // A duplicate is any circuit with the same address and relay number. The check
                // scans the whole list, so each insert costs time in proportion to the count.
                if (cir.Address == circuit.Address && cir.RelayNumber == circuit.RelayNumber)
                {
                    throw new DeviceAlreadyExistsException(string.Format("Circuit {0}-{1} already exists in the collection.", circuit.Address, circuit.RelayNumber));
                }
            }

            _CircuitElements.Add(circuit);

            // Notify clients of an insert into the collection
            OnCircuitListChange();
        }

        // We can add a 30A, a C910, or temp monitor to our collection for a general list of available relays
        public void Add(Device device)
        {
            // PCM and temperature-monitor devices get one circuit per relay in the configured
            // range. Monitor circuits start in TempMonitor mode and all others start Unassigned.
            if (device.DeviceType == DeviceTypes.PCM || device.DeviceType == DeviceTypes.TemperatureMonitor)
            {
                ControlModes controlMode;

                if (device.DeviceType == DeviceTypes.TemperatureMonitor)
                    controlMode = ControlModes.TempMonitor;
                else
                    controlMode = ControlModes.Unassigned;

                // The first Add that throws ends the loop, for example on a relay that is already
                // in the list, so no higher relay numbers are added after it.
                for (int relay = Constants.MinRelayNumber; relay <= Constants.MaxRelayNumber; relay++)
                {
                    try
                    {
                        Add(new Circuit(device.Address, relay, controlMode, device.DeviceType, this));
                    }
                    catch 
                    {
                        break;
                    }
                }
                // Each successful inner Add has already raised the event once, so listeners
                // receive one event per added relay plus this final one.
                OnCircuitListChange();
            }
            else if (device.DeviceType == DeviceTypes.C910)
            {
                // A C910 contributes a single circuit on relay 1. A duplicate is ignored silently.
                // Device types not handled here add nothing and raise no event.
                try
                {
                    Add(new Circuit(device.Address, 1, ControlModes.Unassigned, device.DeviceType, this));
                }
                catch { }
                OnCircuitListChange();
            }

        }

        public void Clear()
        {
            _CircuitElements.Clear();
            OnCircuitListChange();
        }

        public Circuit Find(int circuitNumber)
        {
            // Searches a snapshot and returns the first circuit whose CircuitNumber matches.
            foreach (Circuit circuit in this)
            {
                if (circuit.CircuitNumber == circuitNumber)
                    return circuit;
            }

            return null;    // Return null if search fails.
        }

        public void Remove(Circuit circuit)
        {
            // Raises no change event.
            _CircuitElements.Remove(circuit);
        }

        public void Remove(int address, int relay)
        {
            foreach (Circuit cir in _CircuitElements)
            {
                if (cir.Address == address && cir.RelayNumber == relay)
                {
                    // The break is required: removing from the list while it is being enumerated
                    // would make the next MoveNext throw.
                    _CircuitElements.Remove(cir);
                    break;
                }
            }
            OnCircuitListChange();
        }

        /// <summary>
        /// Raises no change event, unlike the address and relay overload.
        /// </summary>
        public void Remove(int circuitNumber)
        {
            foreach (Circuit circuit in _CircuitElements)
            {
                if (circuit.CircuitNumber == circuitNumber)
                {
                    _CircuitElements.Remove(circuit);
                    break;
                }
            }
        }

        public void Sort()
        {
            // Uses the default comparer, so the order comes from Circuit's own comparison.
            _CircuitElements.Sort();
        }

        public int Count
        {
            get { return _CircuitElements.Count; }
        }

        protected virtual void OnCircuitListChange()
        {
            if (CircuitListChanged != null)
            {
                // Listeners receive this collection as the sender and null event arguments.
                CircuitListChanged(this, null);
            }
        }

        #endregion

        #region IEnumberable Members

        public IEnumerator GetEnumerator()
        {
            // ToArray copies the list at this moment, so the enumerator keeps working while the
            // list is edited.
            return new CircuitEnumerator(_CircuitElements.ToArray());
        }

        #endregion

        /////////////////////////////////////////////////////////
        // Embed the custom enumerator within the iterator class.
        private class CircuitEnumerator : IEnumerator
        {
            private Circuit[] circuits;
            /// <summary>
            /// Starts before the first element. Reading Current before the first MoveNext, or after
            /// MoveNext has returned false, throws an index error.
            /// </summary>
            private int position = -1;

            public CircuitEnumerator(Circuit[] circuitList)
            {
                circuits = circuitList;
            }

            public object Current
            {
                get { return circuits[position]; }
            }

            public bool MoveNext()
            {
                position++;
                return (position < circuits.Length);
            }

            public void Reset()
            {
                position = -1;
            }
        }

    }
}
