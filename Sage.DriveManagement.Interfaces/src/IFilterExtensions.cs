using System.Collections.Generic;

namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// One entry of the file dialog's filter list: its patterns ("*.txt;*.csv") and their text.
    /// </summary>
    public interface IFilterExtensions
    {
        string Filter { get; set; }

        string Description { get; set; }

        List<string> Filters { get; }

        bool IsExtensionFiltered(string extension);

        bool IsFileFiltered(string fileName);

        bool Contains(string value);

        void Apply();
    }
}
