using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Fenvitra.Skype.Interfaces.Settings;
using System.IO.Ports;
using System.Runtime.Serialization;
using Fenvitra.Skype.Enums;

namespace Fenvitra.Skype.Settings
{
    /// <summary>
    /// Settings used to control the Skype software on the phone. 
    /// </summary>
    [Serializable]
    public class AlertSkypeSettings:IAlertSkypeSettings
    {
        #region public properties (mostly from IAlertSkypeSettings)

        private string skypeFilename = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\Skype\\Phone\\Skype.exe";
        /// <summary>
        /// The filename of skype.exe. Default is C:\Program Files (x86)\Skype\Phone\Skype.exe.
        /// </summary>
        public string SkypeFilename
        {
            get { return skypeFilename; }
            set { skypeFilename = value; }
        }

        private int numberOfBlinksPerWave = 3;
        /// <summary>
        /// Specifies the number of blinks per wave upon an incomming call. 
        /// Default is 3.
        /// </summary>
        public int NumberOfBlinksPerWave
        {
            get { return numberOfBlinksPerWave; }
            set { numberOfBlinksPerWave = value; }
        }

        private int numberOfMillisecondsBetweenBlinksInAWave = 100;
        /// <summary>
        /// Specifies the number of milliseconds between the blinks in the wave blinking upon an incomming call.
        /// Default is 100.
        /// </summary>
        public int NumberOfMillisecondsBetweenBlinksInAWave
        {
            get { return numberOfMillisecondsBetweenBlinksInAWave; }
            set { numberOfMillisecondsBetweenBlinksInAWave = value; }
        }

        private int numberOfMillisecondsBetweenWaves = 1000;
        /// <summary>
        /// Specifies the number of milliseconds between the waves in the wave blinking upon an incomming call.
        /// Default is 1000.
        /// </summary>
        public int NumberOfMillisecondsBetweenWaves
        {
            get { return numberOfMillisecondsBetweenWaves; }
            set { numberOfMillisecondsBetweenWaves = value; }
        }

        private int numberOfMillisecondsBetweenMissedCallBlinks=5000;
        /// <summary>
        /// When the user has missed a call, a blink will be made on the missed call lamp. This parameter defines the number of milliseconds
        /// between those blinks.
        /// </summary>
        public int NumberOfMillisecondsBetweenMissedCallBlinks
        {
            get 
            {
                return numberOfMillisecondsBetweenMissedCallBlinks; 
            }
            set 
            { 
                numberOfMillisecondsBetweenMissedCallBlinks = value; 
            }
        }

        private int numberOfMillisecondsOfAMissedCallBlink = 1000;
        /// <summary>
        /// When the user has missed a call, a blink will be made on the missed call lamp. This parameter defines the number of milliseconds
        /// the blink will be up (lit) before it goes down again.
        /// </summary>
        public int NumberOfMillisecondsOfAMissedCallBlink
        {
            get { return numberOfMillisecondsOfAMissedCallBlink; }
            set { numberOfMillisecondsOfAMissedCallBlink = value; }
        }

        [OptionalField]
        private int waitTimeForSkypeInMilliseconds = 6000;
        /// <summary>
        /// Sometimes it takes a while between a call announces itself as ringing (or when the user hangs up) and when the 
        /// Skype software actually processes that the call has changed status. When this happens it creates an error in the program
        /// because the Skype software thinks that there are no calls but the AlertSkype software still announces itself as having calls.
        /// To give the Skype software time to process all things is used this parameter - it says how many milliseconds to wait
        /// before checking for incomming calls and initiate the lamps if this has not been done already. If a lamp has been initiated,
        /// this parameter will affect nothing. Default is 6000.
        /// </summary>
        public int WaitTimeForSkypeInMilliseconds
        {
            get { return waitTimeForSkypeInMilliseconds; }
            set { waitTimeForSkypeInMilliseconds = value; }
        }

        private string serialPortName = "INGEN";
        /// <summary>
        /// The name of the serialport used. Default is INGEN.
        /// </summary>
        public string SerialPortName
        {
            get { return serialPortName; }
            set { serialPortName = value; }
        }

        private Parity parity = Parity.None;
        /// <summary>
        /// Indicates the parity checking used on the serial port. Default is Parity.None
        /// </summary>
        public Parity Parity
        {
            get { return parity; }
            set { parity = value; }
        }

        private StopBits stopBits = StopBits.One;
        /// <summary>
        /// Indicates the number of stopbits to use.
        /// Default is one stopbit.
        /// </summary>
        public StopBits StopBits
        {
            get { return stopBits; }
            set { stopBits = value; }
        }

        private int dataBits = 7;
        /// <summary>
        /// The number of databits. Default is 7.
        /// </summary>
        public int DataBits
        {
            get { return dataBits; }
            set { dataBits = value; }
        }

        private Handshake handshake = Handshake.RequestToSend;
        /// <summary>
        /// The handshake used (None, XOnXOff, RequestToSend or RequestToSendXOnXOff).
        /// Default is Handshake.RequestToSend.
        /// </summary>
        public Handshake Handshake 
        { 
            get { return handshake; } 
            set { handshake = value; } 
        }

        private int baudRate = 300;
        /// <summary>
        /// Specifies the baud rate. Default is 300.
        /// </summary>
        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }
        
        #endregion
        
        /// <summary>
        /// Construtor - needed to seriallize the object.
        /// </summary>
        public AlertSkypeSettings()
        {
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            waitTimeForSkypeInMilliseconds = 6000;
        }

        /// <summary>
        /// Saves the IAlertSkypeSettings to a file.
        /// </summary>
        /// <param name="filename">The filename (including complete path) to save to. If the file doesn't exist,
        /// it will create one and if the file exists, it will oeverwrite that file.</param>
        public void SaveToFile(string filename)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, this);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Loads the IAlertSkypeSettings from a file.
        /// </summary>
        /// <param name="filename">The filename (including complete path) to load from.</param>
        public void LoadFromFile(string filename)
        {
            if (!File.Exists(filename)) return; // is no file - quits!
            FileStream fs = null;
            try
            {
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                BinaryFormatter bf = new BinaryFormatter();
                IAlertSkypeSettings alertSkypeSettings = (IAlertSkypeSettings)bf.Deserialize(fs);

                DataBits = alertSkypeSettings.DataBits;
                Handshake = alertSkypeSettings.Handshake;
                NumberOfBlinksPerWave = alertSkypeSettings.NumberOfBlinksPerWave;
                NumberOfMillisecondsBetweenBlinksInAWave = alertSkypeSettings.NumberOfMillisecondsBetweenBlinksInAWave;
                NumberOfMillisecondsBetweenWaves = alertSkypeSettings.NumberOfMillisecondsBetweenWaves;
                NumberOfMillisecondsBetweenMissedCallBlinks = alertSkypeSettings.NumberOfMillisecondsBetweenMissedCallBlinks;
                NumberOfMillisecondsOfAMissedCallBlink = alertSkypeSettings.NumberOfMillisecondsOfAMissedCallBlink;
                Parity = alertSkypeSettings.Parity;
                SerialPortName = alertSkypeSettings.SerialPortName;
                SkypeFilename = alertSkypeSettings.SkypeFilename;
                StopBits = alertSkypeSettings.StopBits;
                BaudRate = alertSkypeSettings.BaudRate;
                WaitTimeForSkypeInMilliseconds = alertSkypeSettings.WaitTimeForSkypeInMilliseconds;
            }
            catch 
            {
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }
    }
}
