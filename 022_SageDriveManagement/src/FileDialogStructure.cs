/*
 * Represents one node of a file dialog tree: a typed, named entry with an id and a list of child
 * entries. Reading the child list creates it on first use and sorts it in place every time, with
 * folders first and then entries by name.
 */
using Sage.DriveManagement.Interfaces;
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;

namespace Sage.DriveManagement
{
    /// <summary>
    /// global class for IFileDialogStructure
    /// </summary>
    [ComVisible(false)]
    public class FileDialogStructure : IFileDialogStructure
    {
        #region member declaration's
        private string _Type = string.Empty;
        private string _Id = string.Empty;
        private string _Name = string.Empty;
        /// <summary>
        /// Stays null until first read or assignment. The setter keeps the caller's list object
        /// itself, so later reads reorder that same list.
        /// </summary>
        private List<IFileDialogStructure> _FileDialogStructureList;
        #endregion

        #region property implementation's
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

        /// <summary>
        /// Global list collection of IFileDialogStructure interface
        /// </summary>
        public List<IFileDialogStructure> FileDialogStructureList
        {
            get
            {
                if (_FileDialogStructureList == null)
                {
                    _FileDialogStructureList = new List<IFileDialogStructure>();
                }
                // Sorting on every read keeps the order current after items are added. List.Sort
                // is unstable, so entries with the same type class and the same name may swap
                // places between reads.
                _FileDialogStructureList.Sort((p, q) => Compare(p, q));
                return _FileDialogStructureList;
            }

            set
            {
                _FileDialogStructureList = value;
            }
        }

        /// <summary>
        /// Private funtion used to sort folder first and file and album's alphabetically
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int Compare(IFileDialogStructure x, IFileDialogStructure y)
        {
            // Type is compared case-insensitively against "folder", so a null Type throws.
            // Example: file "b", Folder "z", file "a" sorts as Folder "z", file "a", file "b".
            if (x.Type.ToLower() == "folder" && y.Type.ToLower() != "folder")
            {
                return -1;
            }
            if (y.Type.ToLower() == "folder" && x.Type.ToLower() != "folder")
            {
                return 1;
            }
            return x.Name.CompareTo(y.Name);
        }
        #endregion

    }
}
