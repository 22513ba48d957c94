/*
 * A list of ZipEntry2 that rejects duplicates, drops folders when paths are not saved, expands
 * folders recursively and raises Added and Removed events. Its members hide List's members with
 * new, so they run only when called through a ZipEntryCollection reference. Calls through
 * List<ZipEntry2>, and methods such as Clear or Insert, skip the checks and the events.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Sage.Zip
{
    public class ZipEntryCollection : List<ZipEntry2>
    {
        public event ZipEntry2EventHandler Added;
        public event ZipEntry2EventHandler Removed;

        /// <summary>
        /// A duplicate throws and a folder in DontSavePath mode is dropped silently. Added fires
        /// only after the item is stored.
        /// </summary>
        public new void Add(ZipEntry2 item)
        {
            // Si el item es una carpeta y no vamos a guardaar las rutas
            // no añadimos la carpeta a la lista de archivos
            if (item.Entry.IsDirectory && ZipEntry2.CurrentCompressionFolderInfo == CompressionFolderInfo.DontSavePath)
            {
                return;
            }

            if (Contains(item))
            {
                throw new Exception(string.Format("Ya existe el elemento {0} en el zip.", item.FullPath));
            }

            base.Add(item);
            if (Added != null)
            {
                Added(this, new ZipEntry2EventArgs(item));
            }
        }

        public void Add(ZipEntry2 item, bool recursive)
        {
            // The top item's FullPath serves as the relative base at every depth below it.
            Add(item, recursive, item.FullPath);
        }

        private void Add(ZipEntry2 item, bool recursive, string relativePath)
        {
            Add(item);

            // Files are added before subfolders, and each subfolder is added and then descended
            // into, so the walk is depth-first.
            if (item.Entry.IsDirectory && recursive)
            {
                String[] files = Directory.GetFiles(item.FullPath);
                foreach (String file in files)
                {
                    ZipEntry2 entry = new ZipEntry2(file, relativePath);
                    Add(entry);
                }

                String[] directories = Directory.GetDirectories(item.FullPath);
                foreach (String directory in directories)
                {
                    ZipEntry2 entry = new ZipEntry2(directory, relativePath);
                    Add(entry, recursive, relativePath);
                }
            }
        }

        /// <summary>
        /// SaveFullPath items match on FullPath; all others match on entry Name. Both comparisons
        /// ignore case and also require the same mode. Example: two a.txt files from different
        /// folders collide in DontSavePath mode.
        /// </summary>
        public new bool Contains(ZipEntry2 item)
        {
            if (item.CompressionFolderInfo == CompressionFolderInfo.SaveFullPath)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (string.Compare(item.FullPath, this[i].FullPath, true) == 0 && item.CompressionFolderInfo == this[i].CompressionFolderInfo)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (string.Compare(item.Name, this[i].Name, true) == 0 && item.CompressionFolderInfo == this[i].CompressionFolderInfo)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same matching rule as Contains and returns -1 when nothing matches.
        /// </summary>
        public new int IndexOf(ZipEntry2 item)
        {
            if (item.CompressionFolderInfo == CompressionFolderInfo.SaveFullPath)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (string.Compare(item.FullPath, this[i].FullPath, true) == 0 && item.CompressionFolderInfo == this[i].CompressionFolderInfo)
                    {
                        return i;
                    }
                }
                return -1;
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (string.Compare(item.Name, this[i].Name, true) == 0 && item.CompressionFolderInfo == this[i].CompressionFolderInfo)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Removes the stored match, which may be a different object from the argument. Nothing
        /// happens, and no event fires, when there is no match. The Removed event carries the
        /// argument item.
        /// </summary>
        public new void Remove(ZipEntry2 item)
        {
            int index = IndexOf(item);
            if (index == -1)
            {
                return;
            }

            base.Remove(this[index]);
            if (Removed != null)
            {
                Removed(this, new ZipEntry2EventArgs(item));
            }
        }
    }
}
