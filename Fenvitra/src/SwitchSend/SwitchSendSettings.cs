namespace Fenvitra.SwitchSend
{
  using System;
  using System.IO;
  using System.Runtime.Serialization;

  /// <summary>
  /// Settings for sending switch signals through a serial port
  /// </summary>
  [Serializable()]
  public class SwitchSendSettings
  {
    private string serialPort;
    /// <summary>
    /// The serial port to send to
    /// </summary>
    public string SerialPort
    {
      get { return serialPort; }
      set { serialPort = value; }
    }

    /// <summary>
    /// Delay time in milliseconds
    /// </summary>
    public int DelayTimeInMilliseconds
    {
      get
      {
        return delayTimeInMilliseconds;
      }
      set
      {
        delayTimeInMilliseconds = value;
      }
    }

    /// <summary>
    /// Constructor using the default delay time of 100 milliseconds
    /// </summary>
    /// <param name="serialPort">The serial port to send to</param>
    public SwitchSendSettings(string serialPort) : this(serialPort, 100) {}

    /// <summary>
    /// OptionalField lets files written without the delay field still load. The serializer does not
    /// run field initializers, so such a file leaves the delay at 0, not 100.
    /// </summary>
    [OptionalField()]
    private int delayTimeInMilliseconds = 100;

    /// <summary>
    /// Constructor for SwitchSendSettings
    /// </summary>
    /// <param name="serialPort">The serial port to send to</param>
    /// <param name="delayTimeInMilliseconds">Delay time in milliseconds</param>
    public SwitchSendSettings(string serialPort, int delayTimeInMilliseconds)
    {
      this.SerialPort = serialPort;
      this.DelayTimeInMilliseconds = delayTimeInMilliseconds;
    }

    /// <summary>
    /// Saves the settings to a file
    /// </summary>
    /// <param name="filename">The file to save to</param>
    /// <param name="overwrite">Overwrite an existing file</param>
    public void SaveToFile(string filename, bool overwrite)
    {
      // The check and the later create are separate steps, so a file created in between is still
      // overwritten. With overwrite set, FileMode.Create truncates any existing file.
      if (File.Exists(filename) && !overwrite)
        throw new ArgumentException("File exists! Change file access settings to overwrite!");

      using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
      {
        // The type is [Serializable] and not a data contract, so every field is written, including
        // the private delay field.
        DataContractSerializer serializer = new DataContractSerializer(typeof(SwitchSendSettings));
        serializer.WriteObject(stream, this);
      }
    }

    /// <summary>
    /// Loads the settings from a file
    /// </summary>
    /// <param name="filename">The file to load from</param>
    public void LoadFile(string filename)
    {
      // A missing file throws ArgumentException rather than FileNotFoundException.
      if (!File.Exists(filename))
        throw new ArgumentException("File does not exist!");

      using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
      {
        DataContractSerializer serializer = new DataContractSerializer(typeof(SwitchSendSettings));
        // The file is read into a separate instance and copied over, so this object keeps its
        // identity for existing references. A file holding another root type makes the cast throw.
        SwitchSendSettings loaded = (SwitchSendSettings)serializer.ReadObject(stream);
        this.SerialPort = loaded.SerialPort;
        // The field is copied directly, which gives the same result as the setter because the
        // setter has no checks.
        this.delayTimeInMilliseconds = loaded.delayTimeInMilliseconds;
      }
    }
  }
}
