using System;
using AccsDatabase;

namespace RALNONO_Integrator
{
    internal static class PrintTemplate
    {
        /// <summary>
        /// Maps a setting enum value to its localized display text for printouts. ControlMode is
        /// the circuit's application mode and only changes the wording of RtdControlModes values.
        /// Any type or value not matched here yields an empty string, so a newly added enum member
        /// prints blank until it gets a case.
        /// </summary>
        private static string EnumToString(Enum enumeration, AccsDatabase.ControlModes ControlMode)
        {
            // Dispatch is on the runtime type of the boxed value, so a value of an enum not listed
            // here falls through to the empty string rather than throwing.
            Type type = enumeration.GetType();

            if (type == typeof(AccsDatabase.ControlModes))
            {
                AccsDatabase.ControlModes controlMode = (AccsDatabase.ControlModes)enumeration;

                switch (controlMode)
                {
                    case AccsDatabase.ControlModes.FloorHeating: return Properties.Resources.FloorHeating;
                    case AccsDatabase.ControlModes.FrostHeave: return Properties.Resources.FrostHeave;
                    case AccsDatabase.ControlModes.FuelOil: return Properties.Resources.FuelOil;
                    case AccsDatabase.ControlModes.GreasyWaste: return Properties.Resources.GreasyWaste;
                    case AccsDatabase.ControlModes.Hwat: return Properties.Resources.Hwat;
                    case AccsDatabase.ControlModes.PipeFreeze: return Properties.Resources.PipeFreeze;
                    case AccsDatabase.ControlModes.RoofGutter: return Properties.Resources.RoofGutter;
                    case AccsDatabase.ControlModes.SnowMelting: return Properties.Resources.SnowMelting;
                    case AccsDatabase.ControlModes.TempMonitor: return Properties.Resources.TempMonitor;
                    case AccsDatabase.ControlModes.Unassigned: return Properties.Resources.Unassigned;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.CircuitModes))
            {
                switch ((AccsDatabase.CircuitModes)enumeration)
                {
                    case AccsDatabase.CircuitModes.Disabled: return Properties.Resources.Disabled;
                    case AccsDatabase.CircuitModes.Enabled: return Properties.Resources.Enabled;
                    case AccsDatabase.CircuitModes.ForceOff: return Properties.Resources.ForceOff;
                    case AccsDatabase.CircuitModes.ForceOn: return Properties.Resources.ForceOn;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.FailsafeModes))
            {
                // Any value other than FailOff prints as FailOn, including undefined numeric
                // values.
                if ((AccsDatabase.FailsafeModes)enumeration == FailsafeModes.FailOff)
                    return Properties.Resources.FailOff;
                else
                    return Properties.Resources.FailOn;


            }
            else if (type == typeof(AccsDatabase.PascPipeSizes))
            {
                switch ((AccsDatabase.PascPipeSizes)enumeration)
                {
                    case AccsDatabase.PascPipeSizes.Half: return Properties.Resources.HalfInch;
                    case AccsDatabase.PascPipeSizes.One: return Properties.Resources.OneInch;
                    case AccsDatabase.PascPipeSizes.TwoPlus: return Properties.Resources.TwoPlusInch;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.HwatCableTypes))
            {
                // Only R2 is tested; every other value, including undefined ones, prints as the Y2
                // text.
                if ((AccsDatabase.HwatCableTypes)enumeration == AccsDatabase.HwatCableTypes.R2)
                    return Properties.Resources.HwatR2;
                else
                    return Properties.Resources.HwatY2;


            }
            else if (type == typeof(AccsDatabase.HwatVoltages))
            {
                // HwatVoltages and Voltages are distinct types that share the _208V, _240V and
                // _277V resource strings.
                switch ((AccsDatabase.HwatVoltages)enumeration)
                {
                    case AccsDatabase.HwatVoltages._208V: return Properties.Resources._208V;
                    case AccsDatabase.HwatVoltages._240V: return Properties.Resources._240V;
                    case AccsDatabase.HwatVoltages._277V: return Properties.Resources._277V;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.Voltages))
            {
                switch ((AccsDatabase.Voltages)enumeration)
                {
                    case AccsDatabase.Voltages._120V: return Properties.Resources._120V;
                    case AccsDatabase.Voltages._208V: return Properties.Resources._208V;
                    case AccsDatabase.Voltages._240V: return Properties.Resources._240V;
                    case AccsDatabase.Voltages._277V: return Properties.Resources._277V;
                    case AccsDatabase.Voltages._480V: return Properties.Resources._480V;
                    case AccsDatabase.Voltages._480V_3P: return Properties.Resources._480V_3P;
                    case AccsDatabase.Voltages._600V: return Properties.Resources._600V;
                    case AccsDatabase.Voltages._600V_3P: return Properties.Resources._600V_3P;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.TemperatureControlModes))
            {
                // TemperatureControlModes and RtdControlModes share the AmbientControl and
                // LineControl strings, but only the RTD branch varies the wording with
                // ControlMode.
                switch ((AccsDatabase.TemperatureControlModes)enumeration)
                {
                    case AccsDatabase.TemperatureControlModes.AmbientControl: return Properties.Resources.AmbientControl;
                    case AccsDatabase.TemperatureControlModes.LineControl: return Properties.Resources.LineControl;
                    case AccsDatabase.TemperatureControlModes.Pasc: return Properties.Resources.Pasc;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.RgsmControlModes))
            {
                switch ((AccsDatabase.RgsmControlModes)enumeration)
                {
                    case AccsDatabase.RgsmControlModes.AmbientTemp: return Properties.Resources.AmbientTemp;
                    case AccsDatabase.RgsmControlModes.BracketedAmbient: return Properties.Resources.BracketedAmbient;
                    case AccsDatabase.RgsmControlModes.ExternalDevice: return Properties.Resources.ExternalDevice;
                    case AccsDatabase.RgsmControlModes.SurfaceTemp: return Properties.Resources.SurfaceTemp;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.PowerCycleIntervals))
            {
                switch ((AccsDatabase.PowerCycleIntervals)enumeration)
                {
                    case AccsDatabase.PowerCycleIntervals.Daily: return Properties.Resources.Daily;
                    case AccsDatabase.PowerCycleIntervals.Monthly: return Properties.Resources.Monthly;
                    case AccsDatabase.PowerCycleIntervals.Never: return Properties.Resources.Never;
                    case AccsDatabase.PowerCycleIntervals.Weekly: return Properties.Resources.Weekly;
                    default: break;
                }
            }
            else if (type == typeof(AccsDatabase.RtdControlModes))
            {
                AccsDatabase.RtdControlModes rdControlMode = (AccsDatabase.RtdControlModes)enumeration;

                switch (rdControlMode)
                {
                    case AccsDatabase.RtdControlModes.AmbientControl: return Properties.Resources.AmbientControl;
                    case AccsDatabase.RtdControlModes.AmbientMonitor: return Properties.Resources.AmbientMonitor;
                    // For floor heating, external control is printed as an override rather than as
                    // control.
                    case AccsDatabase.RtdControlModes.ExternalControl:
                        if (ControlMode == AccsDatabase.ControlModes.FloorHeating)
                            return Properties.Resources.ExternalOverride;
                        else
                            return Properties.Resources.ExternalControl;
                    // For floor heating, line control is printed as floor sensing.
                    case AccsDatabase.RtdControlModes.LineControl:
                        if (ControlMode == AccsDatabase.ControlModes.FloorHeating)
                            return Properties.Resources.FloorSensing;
                        else
                            return Properties.Resources.LineControl;
                    // For roof gutter and snow melting modes, line monitoring is printed as a high
                    // temperature override; every other mode keeps the plain line monitor text.
                    case AccsDatabase.RtdControlModes.LineMonitor:
                        switch (ControlMode)
                        {
                            case AccsDatabase.ControlModes.RoofGutter:
                            case AccsDatabase.ControlModes.SnowMelting:
                                return Properties.Resources.HighTempOverride;
                            default:
                                return Properties.Resources.LineMonitor;
                        }
                    default: break;
                }
            }

            // Reached for an unlisted enum type or an unlisted value of a listed type.
            return string.Empty;
        }
    }
}
