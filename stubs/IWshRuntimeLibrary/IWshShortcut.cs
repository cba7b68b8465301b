// Stand-in for the Windows Script Host shortcut (IWshShortcut of IWshRuntimeLibrary, COM): a .lnk file.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
	public interface IWshShortcut
	{
		string TargetPath { get; set; }
		string Arguments { get; set; }
		void Save();
	}

	/// <summary>
	/// Keeps the shortcut in the Shell Link (.lnk) format: the target as the link info's local base path,
	/// the arguments as the command line string.
	/// </summary>
	internal class WshShortcut : IWshShortcut
	{
		const int HasLinkInfo = 0x2, HasArguments = 0x20, IsUnicode = 0x80;
		static readonly Guid LinkClsid = new Guid("00021401-0000-0000-C000-000000000046");

		readonly string path;

		public string TargetPath { get; set; } = "";
		public string Arguments { get; set; } = "";

		public WshShortcut(string path)
		{
			this.path = path;
			if (File.Exists(path))
				Load();
		}

		public void Save()
		{
			byte[] basePath = Encoding.Default.GetBytes(TargetPath + "\0");
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				// Header: size, class id, flags, attributes, three file times, size, icon, show command, hot key.
				w.Write(0x4C);
				w.Write(LinkClsid.ToByteArray());
				w.Write(HasLinkInfo | IsUnicode | (Arguments.Length > 0 ? HasArguments : 0));
				w.Write(0);
				w.Write(new byte[24]);
				w.Write(0);
				w.Write(0);
				w.Write(1);
				w.Write(new byte[12]);
				// Link info: header, a fixed-drive volume without label, the base path and an empty suffix.
				w.Write(0x1C + 0x11 + basePath.Length + 1);
				w.Write(0x1C);
				w.Write(1);
				w.Write(0x1C);
				w.Write(0x1C + 0x11);
				w.Write(0);
				w.Write(0x1C + 0x11 + basePath.Length);
				w.Write(0x11);
				w.Write(3);
				w.Write(0);
				w.Write(0x10);
				w.Write((byte)0);
				w.Write(basePath);
				w.Write((byte)0);
				if (Arguments.Length > 0)
				{
					w.Write((ushort)Arguments.Length);
					w.Write(Encoding.Unicode.GetBytes(Arguments));
				}
				// No extra data blocks.
				w.Write(0);
			}
		}

		void Load()
		{
			using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
			{
				if (r.ReadInt32() != 0x4C || new Guid(r.ReadBytes(16)) != LinkClsid)
					return;
				int flags = r.ReadInt32();
				r.BaseStream.Position = 0x4C;
				if ((flags & 0x1) != 0)
					r.BaseStream.Position += r.ReadUInt16();
				if ((flags & HasLinkInfo) != 0)
				{
					long start = r.BaseStream.Position;
					byte[] info = r.ReadBytes(r.ReadInt32() - 4);
					int infoFlags = BitConverter.ToInt32(info, 4);
					if ((infoFlags & 1) != 0)
						TargetPath = Ansi(info, BitConverter.ToInt32(info, 12) - 4) + Ansi(info, BitConverter.ToInt32(info, 20) - 4);
					r.BaseStream.Position = start + 4 + info.Length;
				}
				// The strings in their order: name, relative path, working directory, arguments.
				for (int bit = 0x4; bit <= HasArguments; bit <<= 1)
				{
					if ((flags & bit) == 0)
						continue;
					int count = r.ReadUInt16();
					string value = (flags & IsUnicode) != 0
						? Encoding.Unicode.GetString(r.ReadBytes(count * 2))
						: Encoding.Default.GetString(r.ReadBytes(count));
					if (bit == HasArguments)
						Arguments = value;
				}
			}
		}

		static string Ansi(byte[] data, int offset)
		{
			int end = Array.IndexOf(data, (byte)0, offset);
			return Encoding.Default.GetString(data, offset, end - offset);
		}
	}
}
