// Written from its callers (the calendar button of frmNuevoEvento, "la pantalla de calendario
// web"): a window that shows the Office 365 calendar in the browser the O365 factory hands out
// (IO365Factory._GetCalendarBrowser).
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.formul.Forms
{
    public class frmOutlook : FormBase
    {
        private WebBrowser ewWebBrowser;

        public frmOutlook()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.ewWebBrowser = EW_GLOBAL.O365Factory._GetCalendarBrowser();
            // Without the Microsoft 365 sign-in (AppLauncher.Login has said why) there is no calendar:
            // the window is disposed, and a disposed form is not shown (_Show).
            if (this.ewWebBrowser == null) { this.Dispose(); return; }
            this.SuspendLayout();
            // 
            // ewWebBrowser
            // 
            this.ewWebBrowser.Dock = DockStyle.Fill;
            this.ewWebBrowser.Name = "ewWebBrowser";
            // 
            // frmOutlook
            // 
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.ewWebBrowser);
            this.Name = "frmOutlook";
            this.Text = "Calendario";
            this.ResumeLayout(false);
        }
    }
}
