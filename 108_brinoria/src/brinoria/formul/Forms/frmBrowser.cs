/*
 * Shows a record browser grid next to a column of action buttons, and lets the user accept or
 * cancel a selection or open a maintenance window for the current row. Setting
 * _NombreMantenimiento decides which of the New, Edit and View buttons appear, based on the user's
 * access. Those three buttons go through MostrarMantenimiento, which configures a btMantes and
 * clicks it. When the maintenance form it creates closes, the browser refreshes and selects the
 * created or edited code. Accept and cancel from the grid control set DialogResult and are
 * re-raised as this form's _Aceptar and _Cancelar.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Newtonsoft.Json;

using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;
using brinoria.usuario;
using brinoria.botones.Clases;

using static brinoria.functions.FUNCTIONS;

namespace brinoria.formul.Forms
{
    public partial class frmBrowser : FormDialog
    {
        private String nombremantenimiento = "";
        [Category("BrowserUIExtended")]
        [DefaultValue("")]
        [DisplayName("Nombre mantenimiento")]
        [Description("Nombre del mantenimiento que ha iniciado el browser.")]
        [Localizable(false)]
        [Bindable(false)]
        [Browsable(true)]
        public string _NombreMantenimiento
        {
            get { return nombremantenimiento; }
            set
            {
                nombremantenimiento = value;
                // Full access is checked on the trimmed, upper-cased name, so " articulo " is
                // looked up as "ARTICULO". New and Edit need Completo access, while View only
                // needs a non-blank name. Setting a blank name hides all three buttons.
                var accesuser = !string.IsNullOrWhiteSpace(nombremantenimiento) && Usuario._This._Acceso(nombremantenimiento.Trim().ToUpper(), false) == _TiposAccesosPantalla.Completo;
                ewbNuevo.Visible = accesuser;
                ewbuttonEditar.Visible = accesuser;
                ewbuttonVer.Visible = !string.IsNullOrWhiteSpace(nombremantenimiento);
            }
        }

        public delegate void AceptarEventHandler(object sender);
        public event AceptarEventHandler _Aceptar;

        public delegate void CancelarEventHandler(object sender);
        public event CancelarEventHandler _Cancelar;

        /// <summary>
        /// Returns the same grid control through its interface; Shown and the Refrescar button call
        /// it this way.
        /// </summary>
        public brinoria.interficies.IBrowserUIExtended _BrowserUI
        {
            get { return browserUserControl1; }
        }

        /// <summary>
        /// Set by the caller. The Return-key handler and the maintenance-closed handler use it
        /// directly, so it must be assigned before either can run. Printing does nothing while it
        /// is null.
        /// </summary>
        public Clases.Browser _Browser
        {
            get;
            set;
        }

        public frmBrowser()
        {
            // Must run first, because InitiaizeFrmBrowser wires events on browserUserControl1,
            // which is only created here.
            InitializeComponent();
            InitiaizeFrmBrowser();
        }

        private void InitiaizeFrmBrowser()
        {
            browserUserControl1._FormBase = this;
            browserUserControl1._Aceptar += BrowserUserControl1__Aceptar;
            browserUserControl1._Cancelar += BrowserUserControl1__Cancelar;
            KeyDown += FrmBrowser_KeyDown;
            Shown += FrmBrowser_Shown;
            FormClosing += FrmBrowser_FormClosing;
            FormClosed += FrmBrowser_FormClosed;
        }
        void FrmBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
        }   
        /// <summary>
        /// While the filter has been changed but not applied, the close is refused: the filter is
        /// applied, the window is pulled forward and the user has to close again.
        /// </summary>
        void FrmBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (browserUserControl1._SeHaCambiadoElFiltroYNoFiltrado)
            {
                if (browserUserControl1._SeHaCambiadoElFiltroYNoFiltrado)
                {
                    browserUserControl1.FiltrarTodosCampos();
                }
                CogerFoco();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// An empty accio creates a new record; "editar" and "ver" open the current row's key. Both
        /// pass the same settings to btMantes and differ only in the global editing flag, which is
        /// set just for editar with a non-blank key. For BANCOS, a row with a blank key only shows
        /// a message.
        /// </summary>
        private void MostrarMantenimiento(String accio ="")
        {
            DataRow drRow = null;

            String clave = "";
            Boolean esporcrear = true;
            String mantenimiento = nombremantenimiento;

            if (accio == "editar" || accio == "ver")
            {
                clave = browserUserControl1._ObtenerClaveCurrentRow();
                esporcrear = false;

                if (nombremantenimiento == "BANCOS" && string.IsNullOrWhiteSpace(clave))
                {
                    _MessageBox("Para modificar la cuenta bancaria por defecto empresa vaya a la configuración de factura electrónica en el mantenimiento de empresas.", "Cuentas bancarias", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            if (accio == "editar" && !string.IsNullOrWhiteSpace(clave))
            {
                EW_GLOBAL.ValorEnClave_VarGlob("SetEstadoEditando", true);
            }

            //Comprobamos si es un concepto facturable
            if (nombremantenimiento == "ARTICULO" && browserUserControl1._Grid.CurrentRow != null)
            {
                // The cast assumes the grid is bound to DataRowView items, as with a DataTable or
                // DataView source.
                drRow = ((DataRowView)browserUserControl1._Grid.CurrentRow.DataBoundItem).Row;

                //hay que abrir el mantenimiento de concepto facturable
                if (drRow != null && drRow.Table.Columns.Contains("tipo") && drRow["tipo"].ToString() == "Concepto facturable")
                {
                    // An ARTICULO row whose tipo is "Concepto facturable" opens the
                    // CONCEPTOSFACTURABLES maintenance instead.
                    mantenimiento = "CONCEPTOSFACTURABLES";
                }
            }

            btMantes btMant = new btMantes();
            // A new code is requested only when no row key was taken, that is, for the New button.
            btMant._CrearNuevoCodigo = esporcrear;
            btMant._NombreMante = mantenimiento;
            btMant._ShowDialog = false;
            btMant._Codigo = clave;
            btMant._Autoload = true;
            // Subscribed before PerformClick, so the handler is already attached when the click
            // creates the maintenance.
            btMant._ewMante_Created += new btMantes._ewMante_Created_Handler(_obtManteNet__ewMante_Created);
            btMant.PerformClick();
        }

        //Metode per evitar que el PC es quedi amb algun PopUp darrere aparatosament.
        public void CogerFoco()
        {
            // Restores a minimized window, then raises and activates it. Windows can refuse
            // SetForegroundWindow, so the timer below retries every 100 ms until this form is the
            // active form.
            ShowWindow(this.Handle, SW_RESTORE);
            this.BringToFront();
            this.Activate();
            SetForegroundWindow(this.Handle);

            Timer f = new Timer();
            f.Interval = 100;
            f.Tick += delegate(object s, EventArgs e)
            {
                if (Form.ActiveForm == this)
                {
                    f.Stop();
                    return;
                }
                SetForegroundWindow(this.Handle);
            };
            f.Start();
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        [System.Runtime.InteropServices.DefaultDllImportSearchPaths(System.Runtime.InteropServices.DllImportSearchPath.System32)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        //Constante para el metodo ShowWindow.
        private const int SW_RESTORE = 9;
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        [System.Runtime.InteropServices.DefaultDllImportSearchPaths(System.Runtime.InteropServices.DllImportSearchPath.System32)]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        void BrowserUserControl1__Cancelar(object sender)
        {
            // Setting DialogResult closes the form when it is shown modally; the aceptar/cancelar
            // buttons further down raise the events without setting it.
            this.DialogResult = DialogResult.Cancel;
            if (_Cancelar != null) _Cancelar(this);
        }

        void BrowserUserControl1__Aceptar(object sender)
        {
            this.DialogResult = DialogResult.OK;
            if (_Aceptar != null) _Aceptar(this);
            
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_Aceptar != null) _Aceptar(this);
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            if (_Cancelar != null) _Cancelar(this);
        }


        void FrmBrowser_KeyDown(object sender, KeyEventArgs e)
        {
            // Return only accepts when the browser result has at least one row.
            if(e.KeyCode == Keys.Return && _Browser._BrowserData._Resultado.Rows.Count > 0 )
            {
                _Aceptar?.Invoke(this);
            }
        }

        void FrmBrowser_Shown(object sender, EventArgs e)
        {
            // Lets the grid control run its on-show logic first, then puts focus in its search
            // box.
            _BrowserUI._Shown();
            browserUserControl1._SetFocusBusqueda();
        }

        private void ewbNuevo_Click(object sender, EventArgs e)
        {
            MostrarMantenimiento();
        }

        #region createMante
        private brinoria.ewbase.ewMante _ewMante;
        /// <summary>
        /// Keeps the latest maintenance and hooks its form creation, so that form's close can
        /// refresh this browser.
        /// </summary>
        private void _obtManteNet__ewMante_Created(brinoria.ewbase.ewMante ewMante)
        {
            ewMante._FormMante_Created += EwMante__FormMante_Created;
            this._ewMante = ewMante;
        }

        private void EwMante__FormMante_Created(FormMante formMante)
        {
            formMante.FormClosed += FormMante_FormClosed;
        }

        void FormMante_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Este código lo hemos agregado en el cambio de mantenimiento en ventana
            if (this.IsDisposed)
            {
                return;
            }
            // The code to reselect comes from the first non-blank source: the closing form's own
            // _ewMante, then the stored _ewMante, then an IAsistenteCodigoCreado sender. If none
            // has one, an empty code is passed.
            string codigo_creado = "";
            if (sender != null && sender is FormMante &&
                ((FormMante)sender)._ewMante != null &&
                !string.IsNullOrWhiteSpace(((FormMante)sender)._ewMante._Codigo))
            {
                codigo_creado = ((FormMante)sender)._ewMante._Codigo;
            }
            else if (_ewMante != null && !string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                codigo_creado = _ewMante._Codigo;
            }
            else if (sender is IAsistenteCodigoCreado)
            {
                codigo_creado = ((IAsistenteCodigoCreado)sender)._CodigoCreado;
            }
            _Browser._Refrescar();
            _Browser._SeleccionarLinea(codigo_creado);
        }
        #endregion

        private void ewbuttonEditar_Click(object sender, EventArgs e)
        {
            MostrarMantenimiento("editar");
        }

        private void ewbuttonVer_Click(object sender, EventArgs e)
        {
            MostrarMantenimiento("ver");
        }

        private void btImprimir1_Click(object sender, EventArgs e)
        {
            // Prints the current browser result with the prn report action.
            if (_Browser != null) _Browser._Imprimir(Report.ReportAction.prn);
        }

        private void ewbuttonRefrescar_Click(object sender, EventArgs e)
        {
            // Refreshes through the grid control interface, whereas a closed maintenance refreshes
            // through _Browser.
            _BrowserUI._Refrescar();
        }
    }

    /// <summary>
    /// Each subclass below only sets a default image in its constructor; InitializeComponent then
    /// replaces it with the image stored in the form's resources.
    /// </summary>
    public class ewbuttonImprimirBrowser : ewbutton
    {
        public ewbuttonImprimirBrowser()
        {
            Image = brinoria.images.Properties.Resources.imprimir;
        }
    }
    public class ewbuttonRefrescarBrowser : ewbutton
    {
        public ewbuttonRefrescarBrowser()
        {
            Image = brinoria.images.Properties.Resources.refresh;
        }
    }
    public class ewbNuevoBrowser : ewbutton
    {
        public ewbNuevoBrowser()
        {
            Image = brinoria.images.Properties.Resources.doc_new;
        }
    }
    public class ewbuttonEditarBrowser : ewbutton
    {
        public ewbuttonEditarBrowser()
        {
            Image = brinoria.images.Properties.Resources.mant_edit;
        }
    }
    public class ewbuttonVerBrowser : ewbutton
    {
        public ewbuttonVerBrowser()
        {
            Image = brinoria.images.Properties.Resources.zoom;
        }
    }

}
