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
        }

        public TreeView FolderView { get; }

        public ListView FilesView { get; }
    }
}
