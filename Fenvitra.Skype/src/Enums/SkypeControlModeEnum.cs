/*
 * Input mode for the program; IEasySkypeSettings.ControlMode holds the chosen value.
 */
namespace Fenvitra.Skype.Enums
{
    public enum SkypeControlModeEnum : int
    {
        NotDefined = 0,
        Keyboard = 1,
        Mouse = 2,
    }
}
