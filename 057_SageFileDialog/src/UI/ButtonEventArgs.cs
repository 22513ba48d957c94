namespace Sage.FileDialog.UI.EventArgs
{
    /// <summary>The side menu button that was clicked.</summary>
    public class ButtonEventArgs : System.EventArgs
    {
        public ButtonEventArgs(CallaBex.Controls.Button button)
        {
            Button = button;
        }

        public CallaBex.Controls.Button Button { get; }
    }
}
