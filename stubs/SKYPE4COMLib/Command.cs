// Stand-in for Skype4COM's Command (a COM coclass): a raw API command sent with Skype.SendCommand.
using System.Runtime.InteropServices;

namespace SKYPE4COMLib
{
    /// <summary>
    /// As in the interop assembly, Command is an interface whose coclass CommandClass `new Command()`
    /// creates; a class could not hold a property of its own name.
    /// </summary>
    [ComImport, Guid("B1878BFE-53D3-402E-8C86-190B19AF70D5"), CoClass(typeof(CommandClass))]
    public interface Command
    {
        [DispId(3)]
        string Command { get; set; }
    }

    public class CommandClass : Command
    {
        public string Command { get; set; }
    }
}
