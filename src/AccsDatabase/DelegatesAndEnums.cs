using System;
using RALNONO_Integrator;
using AccsXmlIO;

namespace AccsDatabase
{
    /// <summary>
    /// Delegate This routine is called whenever a temperature is record is changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void TemperatureControlModeChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Delegate This routine is called whenever a temperature value is changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void MaintainTempAlteredEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Delegate This routine is called whenever an HWAT parameter is changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void HwatParameterChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Delegate This routine is called whenever an error occurs during data binding.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void BindingErrorEventHandler(object sender, BindingErrorEventArgs e);

    /// <summary>
    /// Delegate This routine is called whenever the ID is changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void IDChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Raised when a key temperature changes; subscribers get empty event data.
    /// </summary>
    public delegate void KeyTempChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Raised when the device list changes; no details of the change are passed.
    /// </summary>
    public delegate void DeviceListChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Raised when the circuit list changes; no details of the change are passed.
    /// </summary>
    public delegate void CircuitListChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Specifies the cable type used for HWAT Power Limit Classification.
    /// </summary>
    public enum HwatCableTypes { Y2, R2 };

    /// <summary>
    /// Specifies the type of pipe used for HWAT Power Limit Classifciation
    /// </summary>
    public enum HwatPipeTypes { Plastic, Metal };

    /// <summary>
    /// Specifies the voltage for HWAT Power Limit Clasification
    /// </summary>
    public enum HwatVoltages { _208V, _240V, _277V };

    /// <summary>
    /// Specifies the type of control for a circuit.
    /// </summary>
    public enum ControlModes 
    { 
        /// <summary>
        /// Unassigned is the first member, so it is the default value of a ControlModes field and
        /// of the optional controlMode argument when listing options.
        /// </summary>
        Unassigned,
        Hwat,
        FrostHeave,
        FloorHeating,
        PipeFreeze,
        FuelOil,
        GreasyWaste,
        RoofGutter,
        SnowMelting,
        /// <summary>
        /// TempMonitor is filtered out of the control mode selection list and removes the forced
        /// circuit modes from the circuit mode list.
        /// </summary>
        TempMonitor
    }

    /// <summary>
    /// Specifies the temperature control mode used for the snow melting and frost heave
    /// applications.
    /// </summary>
    public enum TemperatureControlModes { AmbientControl, LineControl, Pasc }

    /// <summary>
    /// Specifies the units used for the displays of this instance.
    /// </summary>
    public enum TemperatureUnits { F, C }

    /// <summary>
    /// Specifies the mode of an RTD
    /// </summary>
    public enum RtdControlModes { AmbientControl, AmbientMonitor, LineControl, LineMonitor, ExternalControl, EmergencyMonitor, NoFaultEmergencyMonitor }

    /// <summary>
    /// Specifies for FlHT the set point type
    /// </summary>
    public enum SetpointModes { Constant, Variable }

    /// <summary>
    /// Specifies circuit status modes.
    /// </summary>
    public enum CircuitModes { Enabled, Disabled, ForceOn, ForceOff }

    /// <summary>
    /// Specifies the modes of a circuit schedule
    /// </summary>
    public enum ScheduleModes { Off, Economy, Maintain, HeatCycle }

    /// <summary>
    /// Specifies the letter associated with an RTD
    /// </summary>
    public enum RtdLetters { A, B, C, D }

    /// <summary>
    /// Specifies the available voltages
    /// </summary>
    public enum Voltages { _120V, _208V, _240V, _277V, _480V, _600V, _480V_3P, _600V_3P}

    /// <summary>
    /// Specifies the available device types
    /// </summary>
    public enum DeviceTypes { PCM, C910, RMM2, TemperatureMonitor }

    /// <summary>
    /// Specifies the fail-safe mode for FlHt applications.
    /// </summary>
    public enum FailsafeModes { FailOn, FailOff }

    /// <summary>
    /// Specifies the pipe size for PASC control
    /// </summary>
    public enum PascPipeSizes { Half, One, TwoPlus }

    /// <summary>
    /// Specifies the RGSM control mode
    /// </summary>
    public enum RgsmControlModes { AmbientTemp, SurfaceTemp, ExternalDevice, BracketedAmbient }

    /// <summary>
    /// Specifies the periodic power cycle test interval.
    /// </summary>
    public enum PowerCycleIntervals { Never, Daily, Weekly, Monthly }
}
