/*
 * A Windows Forms control for entering a sales document number, made of a series selector
 * (cmbFacturaDocSerie) and a number text box (txtNumero). Its public properties mostly pass values
 * straight through to these two children, so reading _Letra or _Numero returns whatever the child
 * currently holds. The constructor reads global session variables to decide whether the series
 * selector is shown and set up. At run time it also attaches key, validation and focus handlers to
 * the children. It exposes two events for consumers to handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Data.OleDb;

using System.Windows;
using System.Data.SqlClient;

namespace brinoria.docsven.UserControls
{
    public partial class txtNumDocVen : UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these global reads happen on
        /// every construction, even in the designer.
        /// </summary>
        internal bool _llTorbetro = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));

        private char _cUltima_Tecla_Pulsada = ' ';

        /// <summary>
        /// Read and trimmed once when the control is created, so later changes to the global user
        /// variable are not seen here.
        /// </summary>
        private String _cUsuario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")).ToString().Trim();

        private bool _lSoloLectura = false;
        /// <summary>
        /// Kept as dynamic so members can be called on it without a compile-time type; it is
        /// forwarded to the series selector through _Documento.
        /// </summary>
        private dynamic _oDocumento = null;
        private bool _bTactil = false;

        internal string _lcEmpresa;
        internal bool _llFactSer;

        private bool _lSmartFocus = false;

        private System.ComponentModel.IContainer components;
        private bool disposed;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.txtbox.UserControls.txtComboSerieDocumentosVenta cmbFacturaDocSerie;
        private brinoria.objetos.ewtextbox txtNumero;

        #region Propiedades
        private bool _lAplicarEstilos = true;
        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Aplicar estilos visuales al control.")]
        [System.ComponentModel.DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            // Applies the flag to both children at once, keeping their styling in step with this
            // control.
            set
            {
                _lAplicarEstilos = value;
                cmbFacturaDocSerie._AplicarEstilos = _lAplicarEstilos;
                txtNumero._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
            get
            {
                return _lAplicarEstilos;
            }

        }

        public String _Empresa
        {
            get {   return _lcEmpresa;  }
        }

        public String _Numero
        {
            get { return txtNumero.Text; }
            set { txtNumero.Text = value; }
        }

        public String _Letra
        {
            get { return cmbFacturaDocSerie._Codigo; }
            set { cmbFacturaDocSerie._Codigo = value; }
        }

        public bool _SoloLectura
        {
            get { return _lSoloLectura; }
            set { _lSoloLectura = value; }
        }

        public object _Documento
        {
            get { return _oDocumento; }
            // A null value clears only this control's reference and is not passed on, so the
            // series selector keeps the document it had before.
            set 
            { 
                _oDocumento = value;
                if (value != null)
                {
                    cmbFacturaDocSerie._Documento = value;
                }
            }
        }

        public bool _Tactil
        {
            get {return _bTactil;}
            set
            {
                _bTactil = value;
                txtNumero._Tactil = value;                
            }
        }

        public bool _ReadOnly
        {
            get { return txtNumero.ReadOnly; }
            // The series selector is enabled as the opposite of read-only, so while the number is
            // read-only the series cannot be changed either.
            set
            {
                txtNumero.ReadOnly = value;
                cmbFacturaDocSerie.Enabled = !value;
            }
        }

        public System.Drawing.Font _Font
        {
            get { return txtNumero.Font; }
            set
            {
                txtNumero.Font = value;
                // The selector only gets resized when it is in use, that is, when _llFactSer made
                // it visible in the constructor.
                if (_llFactSer)
                {
                    cmbFacturaDocSerie._Font = value;
                    Form_Ajustar_Controles(value);
                    // The dropdown is sized from the pixel size of twenty 'R' characters; for
                    // example, a measure of 140.6 x 15.0 gives a width of 140 and a height of 15 *
                    // 10 = 150.
                    SizeF loMedida = TextRenderer.MeasureText(new string('R', 20), value);
                    cmbFacturaDocSerie._Ancho_Despleg_Combo = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(loMedida.Width)));
                    cmbFacturaDocSerie._Alto_Despleg_Combo = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(loMedida.Height))) * 10;
                }
            }
        }
        #endregion

        public txtNumDocVen()
        {
            InitializeComponent();

            txtNumero.CausesValidation = true;

            // This writes a process-wide global, so creating the control turns off messages for
            // all other code that reads this flag.
            brinoria.global.EW_GLOBAL._lMostrarMensajes = false;

            _lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));

            // The series selector is used when not running as the executable, or when the
            // wl_factser variable is true.
            _llFactSer = !brinoria.global.EW_GLOBAL._EsEjecutable || Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_factser"));

            if (!_llFactSer)
            {
                cmbFacturaDocSerie.Visible = false;
            }
            else
            {
                cmbFacturaDocSerie.Visible = true;
                // _Constructor is called only on this branch, so a hidden selector is never set
                // up.
                cmbFacturaDocSerie._Constructor();
                cmbFacturaDocSerie.Enabled = true;
            }

            // Handlers are attached only at run time, which keeps designer instances free of them.
            if (!DesignMode)
            {
                SubscripcionEventos();
            }
        }

        private void SubscripcionEventos()
        {
            cmbFacturaDocSerie._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(Evento_CmbSerie__Codigo_Cambiado);
            txtNumero.KeyPress += new KeyPressEventHandler(Evento_txtNumero_KeyPress);
            txtNumero.Validated += new EventHandler(Evento_txtNumero_Validated);
            txtNumero.Validating += new System.ComponentModel.CancelEventHandler(Evento_txtNumero_Validating);
            txtNumero.Enter += new EventHandler(Evento_EntrartxtNumero);
            txtNumero.Click += new EventHandler(Evento_EntrartxtNumero);
        }

        /// <summary>
        /// Removing a new delegate instance works because delegates compare equal when they have
        /// the same target and method; this list must match SubscripcionEventos one for one, or
        /// some handlers will stay attached.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            cmbFacturaDocSerie._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(Evento_CmbSerie__Codigo_Cambiado);
            txtNumero.KeyPress -= new KeyPressEventHandler(Evento_txtNumero_KeyPress);
            txtNumero.Validated -= new EventHandler(Evento_txtNumero_Validated);
            txtNumero.Validating -= new System.ComponentModel.CancelEventHandler(Evento_txtNumero_Validating);
            txtNumero.Enter -= new EventHandler(Evento_EntrartxtNumero);
            txtNumero.Click -= new EventHandler(Evento_EntrartxtNumero);
        }

        // Cuando entra al control, selecciona todo el contenido del mismo
        private void Evento_EntrartxtNumero(object sender, EventArgs e)
        {
            // The handler is attached to both Enter and Click, so each click selects all the text
            // again; text that is only whitespace is left unselected.
            if (!String.IsNullOrEmpty(txtNumero.Text) && !String.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.SelectionStart = 0;
                txtNumero.SelectionLength = txtNumero.Text.Length;
            }
        }

        #region Evento y delegado Nuevo_Doc_After
        public event _Nuevo_Doc_After_Handler _Nuevo_Doc_After;
        #endregion

        #region Evento y delegado onLetraCambiadoBefore
        public event _onLetraCambiadoBeforeHandler _onLetraCambiadoBefore;
        #endregion
    }
}
