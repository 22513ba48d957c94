using System.Windows.Forms;

namespace Sage.FileDialog.UI.Controls
{
    /// <summary>The pair of controls a cloud drive is browsed in: a folder tree and a file list.</summary>
    public class CloudControl
    {
        public CloudControl()
        {
            FolderView = new TreeView();
            FilesView = new ListView { View = View.Details };
            // The columns the dialog names its items' sub-items after, as the earlier dialogs set up this list.
            FilesView.Columns.Add("Column_Name", StaticResources.ViewColumn_Name, 400);
            FilesView.Columns.Add("Column_Type", StaticResources.ViewColumn_Type);
        }

        public TreeView FolderView { get; }

        public ListView FilesView { get; }
    }
}
