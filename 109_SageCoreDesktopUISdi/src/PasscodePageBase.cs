/*
 * Provides the frame of a passcode page: a header with title, subtitle and a link that opens a
 * status URL, plus OK and Cancel buttons whose clicks are re-raised as OkClicked and CancelClicked
 * with the page as sender. OkEnabled and CancelEnabled toggle each button together with its hand
 * cursor. Whatever is set as CentreControl is re-centred in its parent whenever the page is
 * resized or re-parented. OnShown, OnHidden and OnReadyToComplete are hooks for derived pages; the
 * last moves focus to OK, or to Cancel when OK is disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Sage.Core.Desktop.UI.Sdi.Properties;

namespace Sage.Core.Desktop.UI.Sdi
{
    public partial class PasscodePageBase : UserControl
    {
        public PasscodePageBase()
        {
            this.InitializeComponent();

            this.Title = Resources.PasscodeEntryTitle;
            this.Subtitle = Resources.PasscodeEntrySubtitle;
            this.OkEnabled = true;
            this.CancelEnabled = true;
        }

        public string Title
        {
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }

        public string Subtitle
        {
            get { return this.lblSubtitle.Text; }
            set { this.lblSubtitle.Text = value; }
        }

        public bool OkEnabled
        {
            get { return this.btnOk.Enabled; }
            set
            {
                this.btnOk.Enabled = value;
                this.btnOk.Cursor = GetCursor(value);
            }
        }

        public bool CancelEnabled
        {
            get { return this.btnCancel.Enabled; }
            set
            {
                this.btnCancel.Enabled = value;
                this.btnCancel.Cursor = GetCursor(value);
            }
        }

        public Control CentreControl { get; set; }

        public event EventHandler OkClicked;
        void btnOk_Click(object sender, EventArgs e)
        {
            if (OkClicked != null)
                OkClicked(this, e);
        }

        public event EventHandler CancelClicked;
        void btnCancel_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked(this, e);
        }

        protected void CentreOnParent(Control control)
        {
            if ((control == null) || (control.Parent == null))
                return;

            // Integer division; for example, a parent 400 wide and a control 250 wide give X 75,
            // and a control larger than its parent gets a negative offset.
            control.Location = new Point((control.Parent.Width - control.Width) / 2, (control.Parent.Height - control.Height) / 2);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // CentreControl is null until a derived page sets it; CentreOnParent then does
            // nothing.
            this.CentreOnParent(this.CentreControl);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            this.CentreOnParent(this.CentreControl);
        }

        protected internal virtual void OnShown()
        { }

        protected internal virtual void OnHidden()
        { }

        protected virtual void OnReadyToComplete()
        {
            if (this.btnOk.Enabled)
                this.btnOk.Focus();
            else if (this.btnCancel.Enabled)
                this.btnCancel.Focus();
        }

        Cursor GetCursor(bool value)
        {
            // Hand cursor for enabled buttons, default for disabled ones.
            return ((value) ? Cursors.Hand : Cursors.Default);
        }

        private void lnkServiceStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands the URL string from resources to Process.Start.
            Process.Start(Resources.ServiceStatusUrl);
        }
    }
}
