/*
 * Pairs a SharpZipLib ZipEntry with the path it came from, for the list SageZip keeps. The path
 * constructors build the entry from a file or folder on disk and rename it according to the static
 * CurrentCompressionFolderInfo. The ZipEntry constructors copy an entry read from an archive. Most
 * properties just pass through to the wrapped entry.
 */
using System;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using System.Reflection;

namespace Sage.Zip
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class ZipEntry2
    {
        private string _fullPath;
        private ZipEntry _entry;
        private CompressionFolderInfo _compressionFolderInfo;

        /// <summary>
        /// Process-wide mode read by every path constructor and by ZipEntryCollection.Add;
        /// SageZip.CompressionFolderInfo writes it.
        /// </summary>
        public static CompressionFolderInfo CurrentCompressionFolderInfo = CompressionFolderInfo.SaveRelativePath;

        public ZipEntry2(string fullPath)
            : this (fullPath, "")
        {
        }

        /// <summary>
        /// Throws when fullPath is neither an existing file nor an existing folder. relativePath is
        /// empty for a top-level item and holds the top folder or archive path otherwise.
        /// </summary>
        public ZipEntry2(string fullPath, string relativePath)
        {
            Boolean isFile = File.Exists(fullPath);
            Boolean isDirectory = Directory.Exists(fullPath);
            ZipNameTransform transformer = new ZipNameTransform();
            string newName = "";

            if (!isFile && !isDirectory)
            {
                throw new Exception("No ha informado un elemento (archivo o carpeta) válido.");
            }

            ZipEntryFactory entryFactory = new ZipEntryFactory();
            _fullPath = fullPath;
            // The entry's own mode starts as the global one. A file in SaveRelativePath mode is
            // switched to DontSavePath below, which makes ZipEntryCollection.Contains compare
            // names.
            _compressionFolderInfo = CurrentCompressionFolderInfo;

            // El relativePath viene informado si se está añadiendo una carpeta de forma recursiva
            // y en este caso hace falta calcular el path relativo al de la carpeta añadida del archivo
            // o carpeta a añadir
            if (CurrentCompressionFolderInfo == CompressionFolderInfo.SaveRelativePath)
            {
                if (string.IsNullOrEmpty(relativePath))
                {
                    fullPath = Path.GetFileName(fullPath);
                }
                else 
                {
                    // Example: with relativePath C:\data, the base becomes C:\, and
                    // C:\data\sub\a.txt turns into data\sub\a.txt\. Every occurrence of the base
                    // is removed.
                    string relativeSuperPath = Path.GetDirectoryName(relativePath);
                    fullPath = (fullPath + Path.DirectorySeparatorChar).Replace(relativeSuperPath + Path.DirectorySeparatorChar, "");
                }

                // Si se añade un archivo sin atruto tratamos la carpeta como 
                // no guardada en el zip
                if (isFile)
                {
                    _compressionFolderInfo = CompressionFolderInfo.DontSavePath;
                }
            }
            else if (CurrentCompressionFolderInfo == CompressionFolderInfo.DontSavePath)
            {
                fullPath = Path.GetFileName(fullPath);
            }

            if (isFile)
            {
                // Passing true makes the factory read the size, time and attributes from disk; the
                // name comes from the full path.
                this._entry = entryFactory.MakeFileEntry(this._fullPath, true);
                // Case-insensitive. A new name is made only when the mode changed the path, so
                // SaveFullPath keeps the factory's name.
                if (string.Compare(_fullPath, fullPath, true) != 0)
                {
                    newName = transformer.TransformFile(fullPath);
                }
            }
            else
            {
                this._entry = entryFactory.MakeDirectoryEntry(this._fullPath, true);
                if (string.Compare(_fullPath, fullPath, true) != 0)
                {
                    newName = transformer.TransformDirectory(fullPath);
                }
            }

            // Cambiar el path
            if (!string.IsNullOrEmpty(newName))
            {
                // Sets the private name field through reflection; if the field is not found, the
                // factory name stays.
                FieldInfo nameField = _entry.GetType().GetField("name", BindingFlags.Instance | BindingFlags.NonPublic);
                if (nameField != null)
                {
                    nameField.SetValue(this._entry, newName);
                }
            }
        }

        public ZipEntry2(ZipEntry entry) : this(entry, entry.Name) 
        {
        }

        /// <summary>
        /// Clones the entry so later changes, such as CompressionMethod, do not alter the source
        /// object; FullPath becomes the entry name.
        /// </summary>
        public ZipEntry2(ZipEntry entry, string fullPath)
        {
            this._entry = (ZipEntry)entry.Clone();
            this._fullPath = this._entry.Name;
        }

        public string FullPath
        {
            get { return _fullPath; }
        }

        public CompressionFolderInfo CompressionFolderInfo
        {
            get { return _compressionFolderInfo; }
        }

        [ComVisible(false)]
        public ZipEntry Entry
        {
            get { return _entry; }
        }

        public bool CanDecompress
        {
            get { return this._entry.CanDecompress; }
        }

        public bool CentralHeaderRequiresZip64
        {
            get { return this._entry.CentralHeaderRequiresZip64; }
        }

        public bool LocalHeaderRequiresZip64
        {
            get { return this._entry.LocalHeaderRequiresZip64; }
        }

        public string Comment
        {
            get { return this._entry.Comment; }
        }

        public long CompressedSize
        {
            get { return this._entry.CompressedSize; }
        }

        public CompressionMethod CompressionMethod
        {
            // AddFileToZip sets this on the wrapped entry before PutNextEntry writes the header.
            set { this._entry.CompressionMethod = value; }
            get { return this._entry.CompressionMethod; }
        }

        public long Crc
        {
            get { return this._entry.Crc; }
        }

        public DateTime DateTime
        {
            get { return this._entry.DateTime; }
        }

        public long DosTime
        {
            get { return this._entry.DosTime; }
        }

        public int ExternalFileAttributes
        {
            get { return this._entry.ExternalFileAttributes; }
        }

        public int Flags
        {
            get { return this._entry.Flags; }
        }

        public bool HasCrc
        {
            get { return this._entry.HasCrc; }
        }

        public bool IsCrypted
        {
            get { return this._entry.IsCrypted; }
        }

        public bool IsDirectory
        {
            get { return this._entry.IsDirectory; }
        }

        public bool IsDOSEntry
        {
            get { return this._entry.IsDOSEntry; }
        }

        public bool IsFile
        {
            get { return this._entry.IsFile; }
        }

        public bool IsUnicodeText
        {
            get { return this._entry.IsUnicodeText; }
        }

        public string Name
        {
            get { return this._entry.Name; }
        }

        public long Offset
        {
            get { return this._entry.Offset; }
        }

        public long Size
        {
            get { return this._entry.Size; }
        }

        public int Version
        {
            get { return this._entry.Version; }
        }

        /// <summary>
        /// Example: Version 20 gives 2 and 0, and 45 gives 4 and 5.
        /// </summary>
        public int VersionMajor
        {
            get { return this._entry.Version / 10; }
        }

        public int VersionMinor
        {
            get { return this._entry.Version % 10; }
        }

        public long ZipFileIndex
        {
            get { return this._entry.ZipFileIndex; }
        }
    }
}
