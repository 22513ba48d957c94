/*
 * Shows a borderless panel hosting an InfoSideBar, kept attached to the right edge of a host
 * FormBase. The host is passed to the constructor, and OnCreateControl subscribes to its events,
 * so each show, move, resize or visibility change calls SetLocation. Closing the host closes the
 * panel. _GetMaximunSize narrows the host's MaximumSize by the panel width, so host and panel fit
 * the working area together. This narrowing is applied when the panel is first shown, before a
 * maximize command, and when the bar expands or collapses.
 */
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class FormSagePanel : System.Windows.Forms.Form
    {
        private const int SC_MINIMIZE = 0xF020;
        /// <summary>
        /// Win32 system-command code for maximize; FormDialog__ExecuteCommandBefore compares its
        /// incoming parameter against it.
        /// </summary>
        private const int SC_MAXIMIZE = 0xF030;

        /// <summary>
        /// Host form; only the FormBase constructor sets it, and OnCreateControl and every handler
        /// dereference it, so the panel must be built with that overload.
        /// </summary>
        private FormBase _oForm;
        /// <summary>
        /// Host MinimumSize captured in OnShown and restored after each maximized re-layout in the
        /// bar handlers.
        /// </summary>
        private System.Drawing.Size _oMinSize;
        private System.Drawing.Size _oMaxSize;
        private System.ComponentModel.IContainer components = null;

        public FormSagePanel()
            : base()
        {
            InitializeComponent();
            // Fully transparent until SetLocation first places the panel beside the host and
            // raises its opacity.
            Opacity = 0;
        }

        /// <summary>
        /// Detaches the host and bar handlers that OnCreateControl subscribed.
        /// </summary>
        ~FormSagePanel()
        {
            _oForm.Shown -= FormDialog_Shown;
            _oForm.FormClosed -= FormDialog_FormClosed;
            _oForm.SizeChanged -= FormDialog_SizeChanged;
            _oForm.VisibleChanged -= FormDialog_VisibleChanged;
            _oForm.LocationChanged -= FormDialog_LocationChanged;
            _oForm._ExecuteCommandBefore -= FormDialog__ExecuteCommandBefore;
            _oForm = null;

            if (_oBarra != null)
            {
                _oBarra._OnExpand -= _oBarra__OnExpand;
                _oBarra._OnCollapse -= _oBarra__OnCollapse;
                _oBarra = null;
            }
        }

        public FormSagePanel(FormBase toForm)
            : this()
        {
            _oForm = toForm;
        }

        /// <summary>
        /// Wiring waits until the control is created, when _oBarra already exists from
        /// InitializeComponent; the bar receives this form and the host's title as its vertical
        /// text.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            SendToBack();
            _oBarra._Form = this;
            _oBarra._TextVertical = _oForm.Text;
            _oBarra._OnExpand += _oBarra__OnExpand;
            _oBarra._OnCollapse += _oBarra__OnCollapse;

            _oForm.Shown += FormDialog_Shown;
            _oForm.FormClosed += FormDialog_FormClosed;
            _oForm.SizeChanged += FormDialog_SizeChanged;
            _oForm.VisibleChanged += FormDialog_VisibleChanged;
            _oForm.LocationChanged += FormDialog_LocationChanged;
            _oForm._ExecuteCommandBefore += FormDialog__ExecuteCommandBefore;
        }

        /// <summary>
        /// A maximized host is set to Normal and maximized again so the new MaximumSize takes
        /// effect; MinimumSize is briefly the panel size and is restored afterwards. Otherwise an
        /// overflow past the working area moves the host left: with area width 1920, host X 1100,
        /// host width 800 and panel width 40, iDif is 20 and the host moves to X 1080.
        /// </summary>
        private void _oBarra__OnExpand(brinoria.formul.UserControls.InfoSideBar sender)
        {
            int iDif = 0;
            System.Windows.Forms.Screen oScreen = System.Windows.Forms.Screen.FromControl(_oForm);

            if (_oForm.WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                _oForm.MinimumSize = this.Size;
                _oForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                _oForm.MaximumSize = _GetMaximunSize(_oForm);
                _oForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                _oForm.MinimumSize = _oMinSize;
            }
            else if (oScreen.WorkingArea.Width < _oForm.Location.X + _oForm.Width + this.Width)
            {
                _oForm.MaximumSize = _GetMaximunSize(_oForm);
                iDif = _oForm.Location.X + _oForm.Width + this.Width - oScreen.WorkingArea.Width;
                _oForm.Location = new System.Drawing.Point(_oForm.Location.X - iDif, _oForm.Location.Y);
            }
        }

        /// <summary>
        /// Repeats only the maximized re-layout; a host in Normal state stays where it is.
        /// </summary>
        private void _oBarra__OnCollapse(brinoria.formul.UserControls.InfoSideBar sender)
        {
            if (_oForm.WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                _oForm.MinimumSize = this.Size;
                _oForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                _oForm.MaximumSize = _GetMaximunSize(_oForm);
                _oForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                _oForm.MinimumSize = _oMinSize;
            }
        }

        /// <summary>
        /// Always returns true; on a maximize command it first caps MaximumSize so the maximized
        /// host leaves room for the panel.
        /// </summary>
        private bool FormDialog__ExecuteCommandBefore(System.Windows.Forms.Form toForm, System.IntPtr toParam)
        {
            if (toParam == (System.IntPtr)SC_MAXIMIZE)
                toForm.MaximumSize = _GetMaximunSize(toForm);

            return true;
        }

        /// <summary>
        /// Width is working-area width plus the host's horizontal border total minus the panel
        /// width. Height is working-area height plus the vertical non-client height beyond the
        /// caption. Example: area 1920x1040, host 816 wide with client 800 (iDifAnchor 16), host
        /// 600 high with client 561 and caption 23 (iDifTitlebar 16), panel 40: result 1896x1056.
        /// </summary>
        public System.Drawing.Size _GetMaximunSize(System.Windows.Forms.Form toForm)
        {
            System.Windows.Forms.Screen oScreen;
            int iDifAnchor = 0;
            int iDifTitlebar = 0;

            oScreen = System.Windows.Forms.Screen.FromControl(toForm);
            iDifTitlebar = toForm.Height - (toForm.ClientSize.Height + System.Windows.Forms.SystemInformation.CaptionHeight);
            iDifAnchor = toForm.Width - toForm.ClientSize.Width;
            return new System.Drawing.Size((oScreen.WorkingArea.Width + iDifAnchor) - this.Size.Width, oScreen.WorkingArea.Height + iDifTitlebar);
        }

        /// <summary>
        /// Mirrors the host's visibility only while neither form is disposing or disposed.
        /// </summary>
        private void FormDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (_oForm.Disposing == false && _oForm.IsDisposed == false && this.Disposing == false && this.IsDisposed == false)
            {
                this.Visible = _oForm.Visible;
                SetLocation();
            }
        }

        private void FormDialog_LocationChanged(object sender, EventArgs e)
        {
            SetLocation();
        }

        private void FormDialog_Shown(object sender, EventArgs e)
        {
            SetLocation();
        }

        private void FormDialog_SizeChanged(object sender, EventArgs e)
        {
            SetLocation();
        }

        /// <summary>
        /// iW and iH are half the host's horizontal and vertical border totals. The panel's left
        /// edge is therefore host.Right - iW, overlapping half the right border, and its top
        /// matches host.Top. Example: host 816 wide with client 800 gives iW 8, so with Right 900
        /// the panel's X is 892. The host is activated at the end so focus returns to it.
        /// </summary>
        private void SetLocation(bool tbForceWidth = false)
        {
            int iW = 0;
            int iH = 0;

            if (_oForm.Disposing == false && _oForm.IsDisposed == false && this.Disposing == false && this.IsDisposed == false)
            {
                iH = (_oForm.Height - (_oForm.ClientSize.Height + System.Windows.Forms.SystemInformation.CaptionHeight)) / 2;
                iW = (_oForm.Width - _oForm.ClientSize.Width) / 2;
                // Only the call from OnShown forces this width; later calls keep the current
                // width.
                if (tbForceWidth)
                    this.Width = 42;
                this.Height = _oForm.Height - iH + System.Windows.Forms.SystemInformation.BorderSize.Width;
                Location = new System.Drawing.Point(_oForm.Right - iW, _oForm.Top);
                this.BringToFront();
                Opacity = 100;
                _oForm.Activate();
            }
        }

        private void FormDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Host limits are recorded on the panel's first show, before MaximumSize is narrowed.
            _oMinSize = _oForm.MinimumSize;
            _oMaxSize = _oForm.MaximumSize;
            if (_oForm.WindowState == FormWindowState.Normal)
                _oForm.MaximumSize = _GetMaximunSize(_oForm); //para bloquear la maximizacion, el normal es que bloquee sobre el maximumsize normal
            SetLocation(true);
        }

        /// <summary>
        /// The bar receives its button list before the form is shown as owned by toForm.
        /// </summary>
        public void _Show(List<brinoria.interficies.IButtonBarraHerram> toList, System.Windows.Forms.Form toForm)
        {
            _oBarra._ButtonsSagePanel = toList;
            Show(toForm);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._oBarra = new brinoria.formul.UserControls.InfoSideBar();
            this.SuspendLayout();
            // 
            // _oBarra
            // 
            this._oBarra._TextVertical = "";
            this._oBarra.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(214)))), ((int)(((byte)(219)))));
            this._oBarra.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oBarra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oBarra.Location = new System.Drawing.Point(0, 0);
            this._oBarra.Margin = new System.Windows.Forms.Padding(0);
            this._oBarra.Name = "_oBarra";
            this._oBarra.Size = new System.Drawing.Size(40, 391);
            this._oBarra.TabIndex = 37;
            // 
            // FormSagePanel
            // 
            this.ClientSize = new System.Drawing.Size(40, 391);
            this.Controls.Add(this._oBarra);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSagePanel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormBaseContainer";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Created in InitializeComponent and docked to fill the form; its expand and collapse
        /// events drive the handlers above.
        /// </summary>
        private brinoria.formul.UserControls.InfoSideBar _oBarra;
        #endregion
    }
}
