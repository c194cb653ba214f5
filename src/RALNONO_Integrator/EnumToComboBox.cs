/*
 * Wraps enum values so a combo box can bind to them. Each wrapper exposes the raw value and its
 * ToString text, and the two constants give the property names to use as display and value
 * members. CreateDataSourceFor builds the list of wrappers and drops some members depending on the
 * enum type and control mode.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using AccsDatabase;

namespace RALNONO_Integrator
{
    class EnumToComboBox
    {
        /// <summary>
        /// These strings must match the property names below, because binding looks the members up
        /// by name. Renaming a property without updating its constant breaks the binding.
        /// </summary>
        public const string DisplayMember = "EscapedValue";
        public const string ValueMember = "Value";

        private readonly object value;

        public EnumToComboBox(object originalValue)
        {
            value = originalValue;
        }

        public object Value
        {
            get { return value; }
        }

        public string EscapedValue
        {
            get { return value.ToString(); }
        }

        /// <summary>
        /// Creates an excaped list of an enumeration that can be bound to a combo selector
        /// </summary>
        public static List<object> CreateDataSourceFor(Type enumType, ControlModes controlMode = ControlModes.Unassigned)
        {
            if (!enumType.IsEnum)
            {
                throw new ApplicationException("Only Enum types are allowed");
            }

            Array values = Enum.GetValues(enumType);
            List<object> dataSource = new List<object>();

        
            // ControlModes always drops TempMonitor whatever controlMode is passed, so its ten
            // members give nine entries.
            if (enumType == typeof(ControlModes))
            {
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        if ((ControlModes)values.GetValue(i) != ControlModes.TempMonitor)
                        {
                            dataSource.Add(new EnumToComboBox(values.GetValue(i)));
                        }
                    }
                }
            }
            else if (enumType == typeof(CircuitModes) && controlMode == ControlModes.TempMonitor)
            {
                {
                    // For CircuitModes under TempMonitor, only Enabled and Disabled remain. With
                    // any other control mode, the final branch keeps all four members.
                    for (int i = 0; i < values.Length; i++)
                    {
                        bool forceOff = (CircuitModes)values.GetValue(i) == CircuitModes.ForceOff;
                        bool forceOn = (CircuitModes)values.GetValue(i) == CircuitModes.ForceOn;
                        if (!(forceOff || forceOn))
                        {
                            dataSource.Add(new EnumToComboBox(values.GetValue(i)));
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < values.Length; i++)
                {
                    dataSource.Add(new EnumToComboBox(values.GetValue(i)));
                }
            }



            return dataSource;
        }


    }
}
