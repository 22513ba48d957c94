/*
 * A partial WinForms dialog, derived from FormDialog, that holds a purchase document and a
 * bindable list of PrevisionPago records, with a flag for read-only consultation mode. The
 * constructor builds the designer controls, sets the inherited _Pantalla key and then, outside
 * design mode, loads the company currency, decimal count and a purchase-currency flag from global
 * variables before subscribing the form's events. The decimal fields keep the entry total, the
 * on-screen total and their difference, all starting at zero.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using brinoria.docscompra.UserControls;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.@global;
using Microsoft.Web.WebView2.Core;

namespace brinoria.docscompra.Forms
{
    public partial class frmVencimientosCompra : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// The document is typed dynamic, so every member used on it is resolved only at runtime.
        /// </summary>
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }
        public bool _ModoConsulta { get { return _lModoConsulta; } set { _lModoConsulta = value; } }
        /// <summary>
        /// The setter stores the caller's list reference itself, so edits made through the grid
        /// reach the same BindingList the caller holds.
        /// </summary>
        public System.ComponentModel.BindingList<PrevisionPago> _Vencimientos { get { return _lstVencimientos; } set { _lstVencimientos = value; } }

        #region Atributos
        private int _lnDecimales;
        private bool _llDivisaCompras;
        private brinoria.ewbase.Divisa _loDivMonedaEmpresa;
        private brinoria.ewbase.Divisa _loDivMonedaPrevisiones;
        bool _lMonedaPrevDifMonedaEmp = false;
        private bool _lPrevisionesModificadas;
        dynamic _oDocumento;
        bool _lModoConsulta;
        private OperativaFrm eOperativaFrm = OperativaFrm.NoDeterminada;
        private System.ComponentModel.BindingList<PrevisionPago> _lstVencimientos;
        /// <summary>
        /// This list starts empty instead of null, unlike _lstVencimientos, which stays null until
        /// assigned.
        /// </summary>
        private System.ComponentModel.BindingList<PrevisionPago> _lstVencimInicial = new BindingList<PrevisionPago>();

        // Varibales de control de descuadre de vencimientos:
        String _lcMonedaEmpresa = "";
        String _lcMonedaPrevisiones = "";

        /// <summary>
        /// The exchange factor defaults to 1 rather than 0, so multiplying by it leaves an amount
        /// unchanged until a real rate is set.
        /// </summary>
        decimal _lnCambioMonedaPrevisiones = 1;
        decimal _nImporteTotalVencimEntrada = 0.0m;
        decimal _nImporteTotalVencimPantalla = 0.0m;
        decimal _nImporteDescuadre = 0.0m;
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private brinoria.objetos.ewtextbox ewtxtOrden;
        private brinoria.objetos.ewlabel ewlblOrden;
        private brinoria.txtbox.UserControls.txtBanco txtBanco1;
        private brinoria.objetos.ewlabel ewlblBanco;
        private brinoria.objetos.ewtextbox ewtxtNumFact;
        private brinoria.objetos.ewlabel ewlblProveedor;
        private brinoria.objetos.ewtextbox ewtxtProveedor;
        private brinoria.objetos.ewtextbox ewtxtFecha;
        private brinoria.objetos.ewlabel ewlblNumFact;
        private brinoria.objetos.ewlabel ewlblFecha;
        private brinoria.objetos.ewbutton ewbVerPrevision;
        private brinoria.objetos.ewbutton ewbRepartirImporte;
        private brinoria.objetos.UserControls.Mantegrid mantegridVencimientos;
        private brinoria.objetos.ewlabel ewlblTotal;
        private brinoria.objetos.ewtextbox ewtxtTotal;
        private brinoria.objetos.ewlabel ewlblDescuadre;
        private brinoria.objetos.ewtextbox ewtxtDescuadre;
        #endregion

        #region Constructores

        public frmVencimientosCompra()
        {
            InitializeComponent();

            _Pantalla = "VENCIM";

            // The whole block is skipped when DesignMode is true, so the global lookups and Divisa
            // construction do not run then.
            if (!DesignMode)
            {
                // Convert maps a null lookup result to "", 0 and false in the three reads below.
                _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                _lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                // This line must follow the read above, because the Divisa is built from the
                // currency code stored there.
                _loDivMonedaEmpresa = new Divisa(_lcMonedaEmpresa);
                _llDivisaCompras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));

                // Events are subscribed last, after the settings above are loaded, so handlers
                // that fire later find those fields already set.
                Form_Suscripcion_Eventos();
            }
        }
        #endregion
    }
}
