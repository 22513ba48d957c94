/*
 * Supplies the built-in menu apps (portal, calendar, OneDrive, SharePoint) and checks whether a
 * name belongs to one of them. The list is built once into a static field and shared by every
 * factory instance, so FormService and ContextMenuForm get the same item objects.
 */
using System;
using System.Collections.Generic;
using Sage.O365Forms.Entities;
using Sage.O365Forms.Interfaces.Entities;
using Sage.DriveManagement.Interfaces;

namespace Sage.O365Forms.Factories
{
    public class O365AppsFactory 
    {
        /// <summary>
        /// Static, so it outlives any instance; changes made to the returned list or to its items
        /// show up for all later callers.
        /// </summary>
        private static List<IContextMenuFormDataItem> _defaultApps;

        public O365AppsFactory()
        {

        }

        /// <summary>
        /// return a list with the default values
        /// </summary>
        /// <returns></returns>
        public List<IContextMenuFormDataItem> GetDefaultApps()
        {
            if (_defaultApps == null)
            {
                _defaultApps = new List<IContextMenuFormDataItem>();
                _defaultApps.Add(new ContextMenuFormDataItem() { Name = "00000000-0000-0000-0000-000000000001", Text = "Portal", AppType = AppTypes.OfficeOnline });
                _defaultApps.Add(new ContextMenuFormDataItem() { Name = "00000000-0000-0000-0000-000000000002", Text = "Calendario", AppType = AppTypes.Calendar});
                _defaultApps.Add(new ContextMenuFormDataItem() { Name = "00000000-0000-0000-0000-000000000003", Text = "OneDrive", AppType = AppTypes.Onedrive });
                _defaultApps.Add(new ContextMenuFormDataItem() { Name = "00000000-0000-0000-0000-000000000004", Text = "Sharepoint", AppType = AppTypes.SharePointOnline });
            }

            return _defaultApps;
        }

        /// <summary>
        /// returns true if the name is one of default apps or false otherwise
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Boolean IsDefaultApp(string name)
        {
            // Names compare case-insensitively, so an upper-case spelling of a default Name still
            // counts.
            return GetDefaultApps().Find(x => string.Compare(x.Name, name, true) == 0) != null;
        }

    }
}
