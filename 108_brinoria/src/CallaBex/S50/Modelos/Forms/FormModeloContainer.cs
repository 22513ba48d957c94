/*
 * Builds a container window that embeds model forms as borderless MDI children and switches
 * between them with a row of tab-style radio buttons. On load, every button object from
 * _ButtonForms must pass _Prevalidate; otherwise a message is shown and the window closes before
 * any tabs are built. Then one radio is created in ewFlowButtons for each object, and the first
 * object's form is shown. A click on a radio swaps the visible child through _ChangeForm, which
 * also strips the MDI client's sunken border with user32 calls. Closing a child closes the
 * container.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.formul;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Windows.Forms;


namespace CallaBex.S50.Modelos.Forms
{
    public partial class FormModeloContainer : FormBase
    {



        /// <summary>
        /// Help screen key: the configured _Pantalla when it has text, otherwise the fixed value
        /// SII.
        /// </summary>
        protected override string _PantallaAyuda
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(_Pantalla))
                    return _Pantalla;
                else
                    return "SII";
            }
        }

        /// <summary>
        /// Win32 values for the window-style and window-position calls made in _SetBevel.
        /// </summary>
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_CLIENTEDGE = 0x00000200;
        private const UInt32 SWP_NOSIZE = 0x0001;
        private const UInt32 SWP_NOMOVE = 0x0002;
        private const UInt32 SWP_NOZORDER = 0x0004;
        private const UInt32 SWP_NOREDRAW = 0x0008;
        private const UInt32 SWP_NOACTIVATE = 0x0010;
        private const UInt32 SWP_FRAMECHANGED = 0x0020;  /* The frame changed: send WM_NCCALCSIZE */
        private const UInt32 SWP_SHOWWINDOW = 0x0040;
        private const UInt32 SWP_HIDEWINDOW = 0x0080;
        private const UInt32 SWP_NOCOPYBITS = 0x0100;
        private const UInt32 SWP_NOOWNERZORDER = 0x0200;  /* Don't do owner Z ordering */
        private const UInt32 SWP_NOSENDCHANGING = 0x0400;  /* Don't send WM_WINDOWPOSCHANGING */

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Set only in Radio_Click; a click on the tab already recorded here is ignored.
        /// </summary>
        private FormContainerButton _oActiveButton;
        /// <summary>
        /// Created lazily with two entries, SII and then annual SII; this order sets the tab order,
        /// and the first entry is the one shown on load.
        /// </summary>
        public List<FormContainerButton> _ButtonForms
        {
            get 
            {
                if (_oButtonForms == null)
                {
                    _oButtonForms = new List<FormContainerButton>(); 
                    _oButtonForms.Add(new FormModeloContainerButtonSII());
                    _oButtonForms.Add(new FormModeloContainerButtonSIIAnual());
                }
                return _oButtonForms;
            }
        }
        private List<ewradiobuttonTabMante> _oButtons = new List<ewradiobuttonTabMante>();
        private List<FormContainerButton> _oButtonForms;

        #region Constructores
        public FormModeloContainer()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
        }
        #endregion

        private void FormModeloContainer_Load(object sender, EventArgs e)
        {
            // Tab counter. The first radio gets Checked true and TabIndex 1, because Checked is
            // evaluated before TabIndex = liIndex++ in the initializer. The second radio gets
            // TabIndex 2 and starts unchecked.
            int liIndex = 1;
            if (PreValidateConfiguracion())
            {
                ewEmpresa.Text = EW_GLOBAL._Empresa._Nombre;
                ewEjercicio.Text = DB.Ejercicio_EW;
                
                foreach (FormContainerButton loButton in this._ButtonForms)
                {
                    // Each radio sits in its own white 150x40 panel, so the flow panel lines the
                    // panels up side by side and each radio fills its panel.
                    ewpanel loewpanel = new ewpanel();
                    loewpanel.Size = new Size(150, 40);
                    loewpanel.BackColor = Color.White;
                    loewpanel.Margin = new Padding(0);

                    // Tag holds the button object so Radio_Click can tell which form to show.
                    ewradiobuttonTabMante loRadio = new ewradiobuttonTabMante 
                    {
                        Tag = loButton,
                        _PropiedadesDeEstilos = { _ColorUnderlineEntering = Color.FromArgb(88, 192, 163), _ColorUnderlineSelected = Color.FromArgb(0, 130, 0) },
                        Appearance = Appearance.Button
                        , AutoSize = true
                        , Dock = DockStyle.Fill
                        , Checked = liIndex == 1
                        ,FlatAppearance = {BorderSize = 0}
                        ,FlatStyle = FlatStyle.Flat
                        ,Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)))
                        ,Margin = new Padding(0,0,0,5)
                        ,Padding = new Padding(10,0,0,0)
                        ,Size = new Size ( 150,35)
                        ,TabIndex = liIndex++
                        ,TabStop = true
                        ,Text = loButton._Text
                        ,TextAlign = ContentAlignment.MiddleCenter
                        ,UseVisualStyleBackColor = true
                    };
                    loRadio.Click += Radio_Click;
                    _oButtons.Add(loRadio);
                    loewpanel.Controls.Add(loRadio);
                    ewFlowButtons.Controls.Add(loewpanel);
                }

                // Shows the first button's form right away, matching the radio that starts
                // checked.
                _ChangeForm(_ButtonForms.First());
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Stops at the first button object whose _Prevalidate returns false and shows its
        /// _ErrorMessage, or a generic configuration message when that is blank, then returns
        /// false. It returns true only when all pass.
        /// </summary>
        private bool PreValidateConfiguracion()
        {
            string lsMessage;
            foreach (FormContainerButton loButton in this._ButtonForms)
            {
                if(!loButton._Prevalidate())
                {
                    lsMessage = String.IsNullOrWhiteSpace(loButton._ErrorMessage) ? "Revise la configuración del modelo" : loButton._ErrorMessage;
                    _MessageBox(lsMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation , MessageBoxDefaultButton.Button1 , DialogResult.OK);
                    return false;
                }
            }
            return true;
        }

        private void Radio_Click(object sender, EventArgs e)
        {
            // Ignores senders that aren't tab radios carrying a button object in Tag.
            if (sender is ewradiobuttonTabMante && ((ewradiobuttonTabMante)sender).Tag is FormContainerButton)
            {
                FormContainerButton loFormContainerButton = ((ewradiobuttonTabMante)sender).Tag as FormContainerButton;
                if (!Object.ReferenceEquals(_oActiveButton, loFormContainerButton))
                {
                    _oActiveButton = loFormContainerButton;
                    _ChangeForm(_oActiveButton);
                    // Each radio sits in its own panel, so the other radios are unchecked here by
                    // hand to leave only the clicked tab checked.
                    _oButtons.Where(f => f != sender).ToList().ForEach(f => { 
                        f.Checked = false; 
                    });
                }
            }
        }

        private void _ChangeForm(FormContainerButton toFormModeloContainerButton)
        {
            FormBase loForm;
            loForm = toFormModeloContainerButton._GetForm();
            // The container takes the child's caption only while it has none of its own; the
            // child's caption is blanked further down.
            if (string.IsNullOrEmpty(this.Text))
                this.Text = loForm.Text;
            // Setup runs only when the form is not yet an MDI child; otherwise the form is just
            // brought forward and maximized.
            if (!this.MdiChildren.Contains(loForm))
            {
                if (loForm is FormModeloLibros)
                {
                    ewbutton lo = ((FormModeloLibros)loForm).ButtonSend;
                    // Appends the tab text in lower case with the word libros removed. For
                    // example, a tab text of Libros Anual becomes libros anual and then " anual",
                    // which is added after a space.
                    lo.Text = lo.Text + " " + toFormModeloContainerButton._Text.ToLower().Replace("libros","");
                    ((FormModeloLibros)loForm)._HideEmpresaEjercicio();
                }
                    
                loForm.Text = "";
                loForm.MdiParent = this;
                // Closing the embedded form closes the whole container through Form_FormClosed.
                loForm.FormClosed += new FormClosedEventHandler(Form_FormClosed);
                loForm.FormBorderStyle = FormBorderStyle.None;
                loForm._Show();
            }
            loForm.BringToFront();
            loForm.Dock = DockStyle.Fill;
            loForm.WindowState = FormWindowState.Maximized;
            // The other children are sent back, so only the chosen one is seen.
            foreach (var f in this.MdiChildren.Where(f => f != loForm).ToList())
                f.SendToBack();
            _SetBevel(this, false);
        }

        void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// For each MdiClient among the form's direct controls, sets or clears WS_EX_CLIENTEDGE in
        /// its extended style. It then calls SetWindowPos with SWP_FRAMECHANGED plus the no-size,
        /// no-move, no-z-order and no-activate flags, so the frame is recalculated without moving
        /// the window.
        /// </summary>
        private void _SetBevel(Form form, bool show)
        {
            foreach (Control c in form.Controls)
            {
                var mdiClient = c as MdiClient;
                if (mdiClient != null)
                {
                    var windowLong = GetWindowLong(c.Handle, GWL_EXSTYLE);
                    if (show)
                        windowLong |= WS_EX_CLIENTEDGE;
                    else
                        windowLong &= ~WS_EX_CLIENTEDGE;

                    SetWindowLong(c.Handle, GWL_EXSTYLE, windowLong);
                    SetWindowPos(mdiClient.Handle, IntPtr.Zero, 0, 0, 0, 0,
                                 SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_FRAMECHANGED | SWP_NOOWNERZORDER);
                }
            } 
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Unhooks Form_FormClosed first, so children closing along with the container don't
            // call Close on it again.
            this.MdiChildren.Cast<FormBase>().ToList().ForEach(f => { 
                f.FormClosed -= Form_FormClosed;
            });
            // Disposes each button object, then clears and drops the lists and the active-button
            // reference.
            _oButtonForms.ForEach(f => f.Dispose());
            _oButtonForms.Clear();
            _oButtonForms = null;
            _oActiveButton = null;
            _oButtons.Clear();
            _oButtons = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
