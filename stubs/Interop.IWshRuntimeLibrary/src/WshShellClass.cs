// Stand-in for the Windows Script Host COM interop assembly (Interop.IWshRuntimeLibrary): only
// WshShellClass.CreateShortcut and IWshShortcut.TargetPath, which CCXBRLAdapter calls to resolve
// the target of a shortcut (.lnk). The target is read from the shortcut file itself (its LinkInfo
// block: local base path and common path suffix).
namespace IWshRuntimeLibrary
{
	using System;
	using System.IO;
	using System.Text;

	public interface IWshShortcut
	{
		string TargetPath { get; set; }
	}

	public class WshShellClass
	{
		/// <summary>
		/// Returns the shortcut held in pathLink; a file that is missing or not a shortcut gives an
		/// empty TargetPath.
		/// </summary>
		public object CreateShortcut(string pathLink)
		{
			return new WshShortcut { TargetPath = File.Exists(pathLink) ? ReadTarget(File.ReadAllBytes(pathLink)) : "" };
		}

		private static string ReadTarget(byte[] lnk)
		{
			const int HasLinkTargetIDList = 0x1, HasLinkInfo = 0x2, VolumeIDAndLocalBasePath = 0x1;
			if (lnk.Length < 0x4C || BitConverter.ToInt32(lnk, 0) != 0x4C)
			{
				return "";
			}
			int flags = BitConverter.ToInt32(lnk, 0x14);
			int pos = 0x4C;
			if ((flags & HasLinkTargetIDList) != 0)
			{
				pos += 2 + BitConverter.ToUInt16(lnk, pos);
			}
			if ((flags & HasLinkInfo) == 0 || (BitConverter.ToInt32(lnk, pos + 8) & VolumeIDAndLocalBasePath) == 0)
			{
				return "";
			}
			string basePath = ReadString(lnk, pos + BitConverter.ToInt32(lnk, pos + 16));
			string suffix = ReadString(lnk, pos + BitConverter.ToInt32(lnk, pos + 24));
			return basePath + suffix;
		}

		private static string ReadString(byte[] data, int start)
		{
			int end = Array.IndexOf(data, (byte)0, start);
			return Encoding.Default.GetString(data, start, end - start);
		}

		private class WshShortcut : IWshShortcut
		{
			public string TargetPath { get; set; }
		}
	}
}
