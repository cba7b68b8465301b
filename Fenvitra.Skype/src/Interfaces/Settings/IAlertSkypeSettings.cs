/*
 * Settings for a call alert: blink timing, a wait time for Skype and serial port parameters, saved
 * to and loaded from a file.
 */
using System.IO.Ports;

namespace Fenvitra.Skype.Interfaces.Settings
{
    public interface IAlertSkypeSettings
    {
        string SkypeFilename { get; set; }

        int NumberOfBlinksPerWave { get; set; }
        int NumberOfMillisecondsBetweenBlinksInAWave { get; set; }
        int NumberOfMillisecondsBetweenWaves { get; set; }

        int NumberOfMillisecondsBetweenMissedCallBlinks { get; set; }
        int NumberOfMillisecondsOfAMissedCallBlink { get; set; }

        int WaitTimeForSkypeInMilliseconds { get; set; }
        
        #region SerialPort
        /// <summary>
        /// These use System.IO.Ports types, matching the properties of the same names on
        /// SerialPort.
        /// </summary>
        string SerialPortName { get; set; }
        System.IO.Ports.Parity Parity { get; set; }
        StopBits StopBits { get; set; }
        int DataBits { get; set; }
        System.IO.Ports.Handshake Handshake { get; set; }
        int BaudRate { get; set; }
        #endregion SerialPort
                
        void SaveToFile(string filename
            );
        
        void LoadFromFile(string filename);
    }
}
