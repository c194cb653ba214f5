/*
 * Declares the event delegate types and the enums for temperature unit, port choice and baud rate
 * that the communication code shares.
 */
using System.Windows.Forms;
using System.Timers;
using System.Net.Sockets;
using System.Net.NetworkInformation;
namespace EltaRia
{
    public delegate void EngineFinishedEventHandler(object sender, EngineFinishedEventArgs e);

    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);


    /// <summary>
    /// Selects the unit for temperatures on the host port; see SensorModbus.hostPortUnits.
    /// </summary>
    public enum tempUnits
    {
        DegreesF,
        DegreesC
    }

    public enum comPort
    {
        Com1,
        Com2,
        Com3,
        Com4,
        Com5,
        Com6,
        Com7,
        Com8,
        Com9,
        /// <summary>
        /// SensorModbus sends Ethernet requests through TCPIPClient, and every other member goes to
        /// its serial-port default branch.
        /// </summary>
        Ethernet
    }

    public enum baudRate
    {
        b2400,
        b4800,
        b9600,
        b19200,
        b38400,
        b57600,
        None,
    }
}
