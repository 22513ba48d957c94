/*
 * Describes one context menu entry: the Name that links it to a default app, the shown Text, an
 * optional Url and its AppType.
 */
using System;
using Sage.O365Forms.Interfaces.Entities;
using Sage.DriveManagement.Interfaces;       

namespace Sage.O365Forms.Entities
{
    public class ContextMenuFormDataItem: IContextMenuFormDataItem
    {
        #region constructor

        /// <summary>
        /// standard constructor
        /// </summary>
        public ContextMenuFormDataItem()
        {
            // Entries start visible and enabled unless the caller changes them.
            Visible = true;
            Enabled = true;
        }

        #endregion

        #region IContextMenuFormDataItem members;
        public String Name { get; set; }
        public String Text { get; set; }
        public String Url { get; set; }
        public Boolean Visible { get; set; }
        public Boolean Enabled { get; set; }
        public AppTypes AppType { get; set; }
        #endregion
    }
}
