/*
 * Plain holder for an Id and a Name that implements IFrom, the type of Item's From property.
 */
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net.Http;

using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    public class From : IFrom
    {
        #region IFrom members
        public string Id { get; set; }

        public string Name { get; set; }
        #endregion
    }
}
