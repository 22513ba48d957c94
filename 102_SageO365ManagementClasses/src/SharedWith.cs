/*
 * Holds one Access string and implements ISharedWith, the type of Item's SharedWith property.
 */
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net.Http;

using Sage.DriveManagement.Interfaces;

namespace Sage.O365Management.Classes
{
    [ComVisible(false)]
    public class SharedWith : ISharedWith
    {
        public string Access { get; set; }
    }

}
