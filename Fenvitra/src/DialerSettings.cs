/*
 * Holds a dialer's settings as plain get/set properties over private fields, covering serial-port
 * framing, number-building values and display appearance; each field initializer sets the value a
 * new instance starts with.
 */
#region Using directives

using System;
using System.Drawing;
using System.IO.Ports;

#endregion Using directives

namespace Fenvitra {

/// <summary>
/// The attribute lets runtime serialization store the private fields, so renaming them changes that
/// stored form.
/// </summary>
[Serializable]
public class DialerSettings {
public string Port 
{get{return port;} set{port = value;} }

public StopBits StopBits 
{get{return stopBits;} set{stopBits = value;} }

public Parity Parity 
{get{return parity;} set{parity = value;} }

public int BaudRate 
{get{return baudRate;} set{baudRate = value;} }

public int DataBits 
{get{return dataBits;} set{dataBits = value;} }

public int PickUpDelay 
{get{return pickUpDelay;} set{pickUpDelay = value;} }

public string OwnCountryCode 
{get{return ownCountryCode;} set{ownCountryCode = value;} }

public string OwnAreaCode 
{get{return ownAreaCode;} set{ownAreaCode = value;} }

public bool UsePrefix 
{get{return usePrefix;} set{usePrefix = value;} }

public string Prefix 
{get{return prefix;} set{prefix = value;} }

public Color BackColor 
{get{return backColor;} set{backColor = value;} }

public Color ForeColor 
{get{return foreColor;} set{foreColor = value;} }

public Font Font 
{get{return font;} set{font = value;} }

public bool ShowNavigationWindow 
{ get { return showNavigationWindow; } set { showNavigationWindow = value; } }

private string port = "Ingen";
/// <summary>
/// With the next three defaults this gives 9600 baud, 8 data bits, no parity and one stop bit.
/// </summary>
private StopBits stopBits = StopBits.One;
private Parity parity = Parity.None;
private int baudRate = 9600;
private int dataBits = 8;
private int pickUpDelay = 10;
/// <summary>
/// The codes are strings, so a leading zero as in "019" is kept.
/// </summary>
private string ownCountryCode = "46";
private string ownAreaCode = "019";
private bool usePrefix = false;
private string prefix = "";
private Color backColor = Color.White;
private Color foreColor = Color.Black;
/// <summary>
/// Each new instance creates its own 12-point regular Arial Font.
/// </summary>
private Font font = new Font("Arial" , 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
private bool showNavigationWindow = false;

}
}
