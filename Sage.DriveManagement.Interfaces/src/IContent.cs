using System.Collections.Generic;

namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The items of a drive listing.
    /// </summary>
    public interface IContent
    {
        IEnumerable<IItem> Data { get; set; }
    }
}
