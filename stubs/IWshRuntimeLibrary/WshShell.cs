// Stand-in for IWshRuntimeLibrary, the Windows Script Host object model (COM), of which only shortcuts are used.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
	public interface IWshShortcut
	{
		string FullName { get; }
		string TargetPath { get; }
	}

	/// <summary>The shell object; it opens shortcut (.lnk) files.</summary>
	public class WshShell
	{
		/// <summary>
		/// The shortcut stored in the file; a file that is missing (a new shortcut) or unreadable
		/// has an empty target.
		/// </summary>
		public object CreateShortcut(string PathLink)
		{
			return new WshShortcut(PathLink);
		}
	}

	public class WshShellClass : WshShell
	{
	}

	/// <summary>
	/// A shell link file (MS-SHLLINK): the target is the LinkInfo's local base path plus its
	/// common path suffix, or else the relative path from the StringData, taken from the link's
	/// folder.
	/// </summary>
	class WshShortcut : IWshShortcut
	{
		const int HasLinkTargetIDList = 0x1, HasLinkInfo = 0x2, HasName = 0x4, HasRelativePath = 0x8, IsUnicode = 0x80;

		readonly string fullName;
		readonly string targetPath = "";

		public WshShortcut(string pathLink)
		{
			fullName = Path.GetFullPath(pathLink);
			try
			{
				if (File.Exists(fullName))
					targetPath = ReadTarget(File.ReadAllBytes(fullName), Path.GetDirectoryName(fullName));
			}
			catch (Exception)
			{
				targetPath = "";
			}
		}

		public string FullName
		{
			get { return fullName; }
		}

		public string TargetPath
		{
			get { return targetPath; }
		}

		static string ReadTarget(byte[] data, string folder)
		{
			if (data.Length < 76 || BitConverter.ToInt32(data, 0) != 76)
				return "";
			int flags = BitConverter.ToInt32(data, 20);
			int at = 76;
			if ((flags & HasLinkTargetIDList) != 0)
				at += 2 + BitConverter.ToUInt16(data, at);
			if ((flags & HasLinkInfo) != 0)
			{
				int info = at;
				int infoSize = BitConverter.ToInt32(data, info);
				int headerSize = BitConverter.ToInt32(data, info + 4);
				int infoFlags = BitConverter.ToInt32(data, info + 8);
				if ((infoFlags & 1) != 0)
				{
					string basePath, suffix;
					if (headerSize >= 0x24)
					{
						basePath = ZeroEnded(data, info + BitConverter.ToInt32(data, info + 28), true);
						suffix = ZeroEnded(data, info + BitConverter.ToInt32(data, info + 32), true);
					}
					else
					{
						basePath = ZeroEnded(data, info + BitConverter.ToInt32(data, info + 16), false);
						suffix = ZeroEnded(data, info + BitConverter.ToInt32(data, info + 24), false);
					}
					return basePath + suffix;
				}
				at += infoSize;
			}
			bool unicode = (flags & IsUnicode) != 0;
			if ((flags & HasName) != 0)
				at = SkipString(data, at, unicode);
			if ((flags & HasRelativePath) != 0)
			{
				int count = BitConverter.ToUInt16(data, at);
				string relative = unicode ? Encoding.Unicode.GetString(data, at + 2, count * 2) : Encoding.Default.GetString(data, at + 2, count);
				return Path.GetFullPath(Path.Combine(folder, relative.Replace('\\', Path.DirectorySeparatorChar)));
			}
			return "";
		}

		static int SkipString(byte[] data, int at, bool unicode)
		{
			return at + 2 + BitConverter.ToUInt16(data, at) * (unicode ? 2 : 1);
		}

		static string ZeroEnded(byte[] data, int at, bool unicode)
		{
			int end = at;
			if (unicode)
			{
				while (end + 1 < data.Length && (data[end] != 0 || data[end + 1] != 0)) end += 2;
				return Encoding.Unicode.GetString(data, at, end - at);
			}
			while (end < data.Length && data[end] != 0) end++;
			return Encoding.Default.GetString(data, at, end - at);
		}
	}
}
