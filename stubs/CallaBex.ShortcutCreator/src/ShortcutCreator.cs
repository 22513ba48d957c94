// Stand-in for the shortcut library CallaBex.ShortcutCreator, which the tree lacks: only
// ShortcutCreator.CreateShortcutWithArguments, which 108's Usuario._AppShortcutToDesktop calls to put
// a screen's direct access on the desktop. It writes the shortcut file (.lnk) itself: its header,
// a LinkInfo block with the target's local path, and the description, working folder and
// arguments as strings.
namespace CallaBex.ShortcutCreator
{
    using System;
    using System.IO;
    using System.Text;

    public static class ShortcutCreator
    {
        private const int HasLinkInfo = 0x2, HasName = 0x4, HasWorkingDir = 0x10, HasArguments = 0x20, IsUnicode = 0x80;

        public static void CreateShortcutWithArguments(string shortcutPath, string targetPath, string arguments, string description, string workingDirectory)
        {
            using (var writer = new BinaryWriter(File.Create(shortcutPath)))
            {
                writer.Write(0x4C);
                writer.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                writer.Write(HasLinkInfo | HasName | HasWorkingDir | HasArguments | IsUnicode);
                writer.Write(0x20); // FILE_ATTRIBUTE_ARCHIVE
                writer.Write(new byte[24]); // creation, access and write times
                writer.Write(0); // file size
                writer.Write(0); // icon index
                writer.Write(1); // SW_SHOWNORMAL
                writer.Write(new byte[12]); // hot key and reserved

                byte[] basePath = Encoding.Default.GetBytes(targetPath + "\0");
                const int headerSize = 0x1C, volumeIdSize = 0x11;
                writer.Write(headerSize + volumeIdSize + basePath.Length + 1);
                writer.Write(headerSize);
                writer.Write(1); // VolumeIDAndLocalBasePath
                writer.Write(headerSize); // VolumeID offset
                writer.Write(headerSize + volumeIdSize); // LocalBasePath offset
                writer.Write(0); // no network link
                writer.Write(headerSize + volumeIdSize + basePath.Length); // CommonPathSuffix offset
                writer.Write(volumeIdSize);
                writer.Write(3); // DRIVE_FIXED
                writer.Write(0); // serial number
                writer.Write(0x10); // volume label offset
                writer.Write((byte)0); // empty label
                writer.Write(basePath);
                writer.Write((byte)0); // empty suffix

                WriteString(writer, description);
                WriteString(writer, workingDirectory);
                WriteString(writer, arguments);
                writer.Write(0); // terminal block
            }
        }

        private static void WriteString(BinaryWriter writer, string value)
        {
            value = value ?? "";
            writer.Write((ushort)value.Length);
            writer.Write(Encoding.Unicode.GetBytes(value));
        }
    }
}
