namespace Sage.FileDialog.UI.Controls
{
    /// <summary>The legacy dialog's file list: the shell list drawn double-buffered, so it does not flicker while it fills.</summary>
    public class MyListView : Jam.Shell.ShellListView
    {
        public MyListView()
        {
            DoubleBuffered = true;
        }
    }
}
