/*
 * Holds what the context menu dialog needs: connection values, the window opacity, the menu
 * entries and cached account details. Items is created on first access, so callers can add entries
 * without any setup. AddItem appends visible, enabled entries and GetItem reads them by position.
 * SetAccountInfo fills AccountInfo, which ContextMenuForm also reads and fills after it fetches
 * the account from the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sage.O365Forms.Interfaces.Entities;
using Sage.DriveManagement.Interfaces;

namespace Sage.O365Forms.Entities
{
    public class ContextMenuFormData: IContextMenuFormData
    {
        #region properties

        #region IContextMenuFormData Member
        public String RefreshToken { get; set; }
        public String ClientID { get; set; }
        public String ServiceResourceIDJson { get; set; }
        /// <summary>
        /// ContextMenuForm applies this as its own Opacity, and it minimizes itself when the value
        /// is negative and maximizes itself otherwise.
        /// </summary>
        public Double Opacity { get; set; }
        #endregion

        #region private variable to get the Items collection
        private List<IContextMenuFormDataItem> _items;

        /// <summary>
        /// gets a collescion with the IContextMenuFormDataItem
        /// </summary>
        public List<IContextMenuFormDataItem> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new List<IContextMenuFormDataItem>();
                }

                return _items;
            }
        }
        #endregion

        #endregion

        #region IContextMenuFormData Member

        /// <summary>
        /// add a item into Items collection
        /// </summary>
        /// <param name="name"></param>
        /// <param name="text"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public IContextMenuFormDataItem AddItem(string name, string text, string url = "")
        {
            // Url defaults to empty; ContextMenuForm treats an empty Url as a cue to build one
            // from the default app with the same Name.
            var result = new ContextMenuFormDataItem
            {
                Name = name,
                Text = text,
                Url = url,
                Visible = true,
                Enabled = true
            };

            Items.Add(result);

            return result;
        }

        /// <summary>
        /// return the element at index or null if index out rand
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IContextMenuFormDataItem GetItem(int index)
        {
            // Out-of-range indexes, negative ones included, return null instead of throwing.
            if (index >= 0 && index < Items.Count)
            {
                return Items[index];
            }

            return null;
        }

        /// <summary>
        /// return the amount of items in the collection
        /// </summary>
        public int CountItems
        {
            get
            {
                return Items.Count;
            }
        }

        public IAccountInfo AccountInfo {get; internal set;}

        public void SetAccountInfo(string id, string displayName)
        {
            var info = AccountInfo;
            // Reuses an existing AccountInfo object and only overwrites its Id and DisplayName, so
            // earlier references to it see the new values.
            if ( info == null)
            {
                info = new Sage.DriveManagement.Interfaces.AccountInfo();
                AccountInfo = info;
            }
            info.Id = id;
            info.DisplayName = displayName;
 
        }
        #endregion
    }

}
