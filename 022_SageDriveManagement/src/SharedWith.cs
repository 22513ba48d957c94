/*
 * Plain holder for an item's access value, exposed through ISharedWith and hidden from COM.
 */
using Sage.DriveManagement.Interfaces;
using System.Runtime.InteropServices;

namespace Sage.DriveManagement
{
    /// <summary>
    /// global class for ISharedWith
    /// </summary>
    [ComVisible(false)]
    public class SharedWith : ISharedWith
    {
        public string Access
        {
            get;
            set;
        }
    }
}
