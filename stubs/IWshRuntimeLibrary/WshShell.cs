// Stand-in for the Windows Script Host shell object (WshShell / WshShellClass of IWshRuntimeLibrary, COM).
namespace IWshRuntimeLibrary
{
	/// <summary>
	/// The shell object; here it only makes shortcut objects.
	/// </summary>
	public class WshShell
	{
		/// <summary>
		/// A shortcut for the .lnk file at PathLink: read from the file if it exists, else empty until Save().
		/// </summary>
		public object CreateShortcut(string PathLink)
		{
			return new WshShortcut(PathLink);
		}
	}

	/// <summary>
	/// The coclass that the interop assembly creates the shell object through.
	/// </summary>
	public class WshShellClass : WshShell
	{
	}
}
