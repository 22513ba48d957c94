/*
 * Orders ListView items for the file list. Folders come before everything else, and within the
 * folder group and the non-folder group items sort by name, ignoring case.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.FileDialog
{
    [ComVisible(false)]
    public class ListSorter : IComparer
    {
        #region IComparer Members
        public int Compare(object x, object y)
        {
            int compareInt;
            ListViewItem listViewX, listViewY;
            listViewX = (ListViewItem)x;
            listViewY = (ListViewItem)y;

            // An item counts as a folder when its Column_Type subitem text equals
            // FolderView_Literal for the current culture. For example, folder "b" against file "a"
            // returns -1, so the folder still comes first.
            if (listViewX.SubItems["Column_Type"].Text == StaticResources.FolderView_Literal)
            {
                if (listViewY.SubItems["Column_Type"].Text == StaticResources.FolderView_Literal)
                {
                    compareInt = listViewX.SubItems["Column_Name"].Text.ToLower().CompareTo(listViewY.SubItems["Column_Name"].Text.ToLower());
                    return compareInt;
                }
                else
                {
                    return -1;
                }
            }
            if (listViewY.SubItems["Column_Type"].Text == StaticResources.FolderView_Literal)
            {
                return 1;
            }

            compareInt = listViewX.SubItems["Column_Name"].Text.ToLower().CompareTo(listViewY.SubItems["Column_Name"].Text.ToLower());
            return compareInt;
        }
        #endregion
    }
}
