/*
 * Describes the state a file dialog form exposes: dialog kind, title, current path and file name,
 * selected files, switches for locations and behavior, credentials, allowed drives, and filters
 * with the chosen filter index. Several switches share names with the nullable settings in Config
 * but are plain bools here.
 */
using Sage.DriveManagement.Interfaces;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sage.FileDialog.Interfaces
{
    [ComVisible(false)]
    public interface IFileDialogForm
    {
        DialogTypes DialogType { get;}
        string Title { get; set; }
        string Path { get; set; }
        string FileName { get; set; }
        List<string> SelectedFiles { get; }
        bool IsSAAS { get; set; }
        bool IsSMEOS { get; set; }
        bool AllowMyPC { get; set; }
        bool AllowNetwork { get; set; }
        bool AllowLibrary { get; set; }
        bool AllowDesktop { get; set; }
        bool AllowMultiSelect { get; set; }
        bool AllowDragAndDrop { get; set; }
        bool AllowZip { get; set; }
        bool AutoRedraw { get; set; }
        bool AutoComplete { get; set; }
        bool CheckFileExists { get; set; }
        /// <summary>
        /// Only a getter is declared, so callers read or add to the list the form supplies rather
        /// than replacing it.
        /// </summary>
        List<ICredentials> Credentials { get; }
        List<string> AllowedDrives { get; set; }
        List<IFilterExtensions> Filter { get; set; }
        int FilterIndex { get; set; }
    }
}
