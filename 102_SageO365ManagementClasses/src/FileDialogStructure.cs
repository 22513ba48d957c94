/*
 * Models one node of a file-dialog tree, with a type, id and name plus a list of child nodes. The
 * child list is the only shared state: it is created empty on first read, and every read sorts it
 * in place before returning it, so folders come first and each group is ordered by name. A list
 * passed to the setter is kept by reference, so later reads reorder the caller's own list.
 */
using System;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Http;

using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    public class FileDialogStructure : IFileDialogStructure
    {
        #region Private members
        private string _Type = string.Empty;
        private string _Id = string.Empty;
        private string _Name = string.Empty;
        private List<IFileDialogStructure> _FileDialogStructureList;
        #endregion

        #region IFileDialogStructure members
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public List<IFileDialogStructure> FileDialogStructureList
        {
            get
            {
                if (_FileDialogStructureList == null)
                {
                    _FileDialogStructureList = new List<IFileDialogStructure>();
                }

                // The list is re-sorted on every read, so an entry added to the returned list
                // moves into place on the next read. For example, file "b.txt", folder "Docs" and
                // file "a.txt" come back as Docs, a.txt, b.txt.
                _FileDialogStructureList.Sort((IFileDialogStructure p, IFileDialogStructure q) => { return Compare(p, q); });

                return _FileDialogStructureList;
            }
            set { _FileDialogStructureList = value; }
        }

        /// <summary>
        /// Each child must have a non-null Type and Name, since ToLower and CompareTo are called on
        /// them.
        /// </summary>
        private int Compare(IFileDialogStructure x, IFileDialogStructure y)
        {
            // The folder test is case-insensitive, so "Folder" and "FOLDER" both count as folders.
            if (x.Type.ToLower() == "folder" && y.Type.ToLower() != "folder")
            {
                return -1;
            }

            if (y.Type.ToLower() == "folder" && x.Type.ToLower() != "folder")
            {
                return 1;
            }

            // Entries of the same kind, both folders or both not, are ordered by culture-sensitive
            // string comparison of Name.
            return x.Name.CompareTo(y.Name);
        }
        #endregion
    }
}
