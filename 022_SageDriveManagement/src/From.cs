/*
 * Plain data holder for the id and name of the party an item comes from, exposed through IFrom and
 * hidden from COM.
 */
using Sage.DriveManagement.Interfaces;
using System.Runtime.InteropServices;

namespace Sage.DriveManagement
{
    /// <summary>
    /// global class for IFrom
    /// </summary>
    [ComVisible(false)]
    public class From : IFrom
    {
        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
    }
}
