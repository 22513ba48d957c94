/*
 * Windows Forms screen for one cash count in the point-of-sale module, built on FormSalir. The
 * count object is held as a dynamic value, so the form calls its members without a compile-time
 * type. On load, the form sets up masks and currency symbols and chooses a print button. If the
 * count has a non-zero number, the form reloads the count's data, and it also runs _loadArqueo
 * when the count was passed to the constructor. Button handlers fill the typed amount from a
 * money-counting dialog, edit and save the count's observations, and close the form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using brinoria.objetos;
using brinoria.objetos.Clases;
using brinoria.objetos.UserControls;
using brinoria.tpv.Clases;
using brinoria.tpv.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.@global;
using System;
using brinoria.botones.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv.Forms
{
    public partial class frmArqueo : FormSalir
    {
        private Navegacion _NavegacionSeleccionda;
        /// <summary>
        /// Backing fields for the public amount properties. They start at zero and are changed only
        /// through those properties.
        /// </summary>
        private decimal oImporteReposicionCaja = 0;
        private decimal oImporteRetirado = 0;
        private decimal oImporteTecleado = 0;
        /// <summary>
        /// Typed dynamic, so calls such as _Numero, _Load or _Save_Observaciones are bound at run
        /// time. A member the object lacks throws at run time, not at compile time.
        /// </summary>
        private dynamic oArqueo = null;
        private bool _Consolidacion;
        private bool _ConsultaArqueos;
        private TiposDeArqueos oTipoArqueo = new TiposDeArqueos();
        /// <summary>
        /// Starts null and is created on first read through _ConexionSincro.
        /// </summary>
        private ConexionSincro _oConexionSincro = null;
        public bool _Listados = false;
        /// <summary>
        /// Set to true only by the constructor that takes an ArqueoTpv; the Load handler reads it.
        /// </summary>
        public bool _LoadArqueoOnLoad = false;
        private ewlabel lblRepCaja;
        private ewlabel lblImpRetirado;
        private ewlabel lblImpTecleado;
        private ewlabel lblFecha;
        private ewlabel lblCaja;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private ewAvisoAparcado ewAvisoAparcado;
        private DataGridViewTextBoxColumn cIni;
        private DataGridViewTextBoxColumn cDesc;
        private DataGridViewTextBoxColumn cTotal;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column1;
        private ewdatetime txtFechaFin;
        private ewlabel lblFechaFin;
        private txtCajasTpv txtCajaFin;
        private ewpanel ewPanelInferior;
        private brinoria.objetos.btImprimir btImprimir;
        private ewbutton btIVATickets;
        private ewlabel lblCajaFin;
        private ewlabel ewlblTipoArqueo;
        private ewcheckbox ewchkTodas;
        private ewbutton btDesarquear;
        private ewbutton btListados;
        private ContextMenuStrip Menu_Listados;
        private ewbutton btInformacion;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private brinoria.botones.Clases.btImprimir btImprimirNet;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn cDescripcion;
        private DataGridViewImageColumn cNav;
        private DataGridViewTextBoxColumn total;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private ewPanelTitulo ewPanelFiltro;
        private ewPanelTitulo ewPanelImporte;
        private ewPanelTitulo ewPanelGrid;
        private ewlabel ewLabelSimboloReposicion;
        private ewlabel ewLabelSimboloTecleado;
        private ewlabel ewLabelSimboloRetirado;
        private ewpanel ewPanelContainer;
        private ewTabControlAddOnsManager ewTabUserControls;
        private TabPage ewTabGeneral;

        /// <summary>
        /// These field initializers read the user and the point-of-sale operator from global
        /// variables once, when the form is constructed. A later change to those globals does not
        /// reach an open form.
        /// </summary>
        protected internal string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")), _lcOperarioTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
        protected bool _llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));


        private bool _MostrarAlertaConsulta = true;

        private List<string> _ArqueosDef = new List<string>();

        /// <summary>
        /// Lazy accessor: the first read creates the ConexionSincro, and every later read returns
        /// that same instance.
        /// </summary>
        private ConexionSincro _ConexionSincro
        {
            get
            {
                if (_oConexionSincro == null)
                {
                    _oConexionSincro = new ConexionSincro();
                }

                return _oConexionSincro;
            }
        }

        public decimal _ImporteReposicionCaja
        {
            get
            {
                return oImporteReposicionCaja;
            }
            set
            {
                oImporteReposicionCaja = value;
            }
        }

        public TiposDeArqueos _TipoArqueo
        {
            get
            {
                return oTipoArqueo;
            }
            set
            {
                oTipoArqueo = value;
            }
        }

        public decimal _ImporteRetirado
        {
            get
            {
                return oImporteRetirado;
            }
            set
            {
                oImporteRetirado = value;
            }
        }

        public decimal _ImporteTecleado
        {
            get
            {
                return oImporteTecleado;
            }
            set
            {
                oImporteTecleado = value;
            }
        }

        /// <summary>
        /// The parameterless constructor leaves this null. It must be assigned before the form
        /// loads, because the Load handler reads _Numero from it.
        /// </summary>
        public dynamic _Arqueo
        {
            get
            {
                return oArqueo;
            }
            set
            {
                oArqueo = value;
            }
        }

        public frmArqueo()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _Pantalla = "ARQUEO";
                _MostrarCrearAccesoDirecto = false;
            }

            // CheckForIllegalCrossThreadCalls is static on Control, so setting it to false turns
            // off the cross-thread access check for all controls, not only this form.
            CheckForIllegalCrossThreadCalls = false;
            ewImagen.Visible = false;
            CheckForIllegalCrossThreadCalls = false;
            ewAvisoAparcado._PermitirClick = false;
           
            this.Definir_Menu_Listados();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, but it stores the given count and sets the
        /// flag that makes the Load handler call _loadArqueo.
        /// </summary>
        public frmArqueo(ArqueoTpv arqueo)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _Pantalla = "ARQUEO";
                _MostrarCrearAccesoDirecto = false;
            }

            CheckForIllegalCrossThreadCalls = false;
            ewImagen.Visible = false;
            _LoadArqueoOnLoad = true;
            _Arqueo = arqueo;
            ewAvisoAparcado._PermitirClick = false;
            
            this.Definir_Menu_Listados();
        }

        private void frmArqueo_Load(object sender, EventArgs e)
        {
            // Masks are set before the labels and the count are touched, so formatted fields are
            // ready when data arrives.
            _EstableceMascaras();
            
			// The chained assignment sets all three currency-symbol labels to one visibility,
			// taken from wl_divisaventa.
			ewLabelSimboloTecleado.Visible
			= ewLabelSimboloRetirado.Visible
			= ewLabelSimboloReposicion.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
            
            // The three labels show the symbol of the company's currency, whether or not they are
            // visible.
            ewLabelSimboloTecleado.Text 
			= ewLabelSimboloRetirado.Text 
			= ewLabelSimboloReposicion.Text = Divisa._ObtenerSimboloDivisa(EW_GLOBAL._Empresa._Moneda);
            
            // This expression is read as (wl_torbetro and the company prints with Sage Reports) or
            // wl_sage50, because && binds tighter than ||. Exactly one of the two print buttons is
            // visible, since btImprimir takes the opposite state.
            btImprimirNet.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && EW_GLOBAL._Empresa._ImprimirSageReports || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
            btImprimir.Visible = !btImprimirNet.Visible;

            // A number of 0 is treated as a count with no number, and then neither the reload nor
            // _loadArqueo runs.
            if (_Arqueo._Numero != 0)
            {
                _Arqueo._DescargarDatos();
                _Arqueo._Load();
                // Only the constructor that takes an ArqueoTpv sets this flag, so the extra
                // _loadArqueo step runs only for a count passed in at construction. It runs after
                // the count has reloaded its own data (_DescargarDatos, _Load).
                if (_LoadArqueoOnLoad)
                {
                    _loadArqueo(_Arqueo);
                }
            }
        }

        /// <summary>
        /// Keeps the typed amount equal to the withdrawn amount plus the cash-float amount. For
        /// example, 150 withdrawn and 50 float gives 200 typed.
        /// </summary>
        private void txtImporte_ValueChanged(object sender, EventArgs e)
        {
            txtImporteTecleado.Value = txtImporteRetirado.Value + txtImporteReposicion.Value;
        }

        /// <summary>
        /// Opens the money-counting dialog. Only an OK result changes the form, and Cancel leaves
        /// the typed amount as it was.
        /// </summary>
        private void btArqueoCaja_Click(object sender, EventArgs e)
        {
            frmArqueoContarDinero arqueo = new frmArqueoContarDinero();

            arqueo._ShowDialog();

            if (arqueo.DialogResult == DialogResult.OK)
            {
                ewMascara mascta = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
                // Builds a composite format string from the wc_total mask. For example, a .NET
                // mask of "N2" gives "{0:N2}", which formats 1234.5 as "1,234.50" under an English
                // culture.
                string masc = "{0:" + mascta._Mascara_Net + "}";
                // The amount is written to Text, not Value, so the control parses it back through
                // its own mask.
                txtImporteTecleado.Text = string.Format(masc, arqueo._Total);
            }
        }

        private void btSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btObservaciones_Click(object sender, EventArgs e)
        {
            frmObserv frm = new frmObserv();
            frm.Text = "Observaciones del arqueo";
            // Observations are reloaded from the count just before the dialog opens, so the dialog
            // shows the stored text rather than an older in-memory value.
            _Arqueo._Load_Observaciones();

            frm._Text = _Arqueo._Observaciones;
            frm.ShowDialog();

            // Both the in-memory text and the stored text are changed only on OK. On Cancel,
            // nothing is saved.
            if (frm.DialogResult == DialogResult.OK)
            {
                _Arqueo._Observaciones = frm._Text;
                _Arqueo._Save_Observaciones();
            }
        }
    }
}
