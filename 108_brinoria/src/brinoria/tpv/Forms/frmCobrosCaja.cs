/*
 * Declares the fields and constructors of a cash-collection form derived from FormSatelite. The
 * form holds on-screen controls for amount, tendered cash, change, operator, date, currency,
 * concept and print options, plus flags and the CobrosCaja object being collected. Each
 * constructor builds the controls, sets the payment-methods icon, picks the _Pantalla screen code
 * and subscribes to ewtcCobros._OnUserControlAdded. Only the parameterised constructor attaches a
 * CobrosCaja and can change the form's title according to the collection type.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace brinoria.tpv.Forms
{
    public partial class frmCobrosCaja : brinoria.formul.Forms.FormSatelite
    {
        private System.ComponentModel.IContainer components;
        private brinoria.txtbox.UserControls.txtFormaCobro txtFormaCobro1;
        private brinoria.txtbox.UserControls.txtOperario txtOperario1;
        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactiles1;
        private brinoria.objetos.ewpanel panel1;
        private brinoria.objetos.ewbutton btMultiples;
        private brinoria.objetos.ewdate ewdateTPV1;
        private brinoria.objetos.txtImporte TxtEntrega;
        private brinoria.objetos.ewlabel lblOperario;
        private brinoria.objetos.ewlabel lblFecha;
        private brinoria.objetos.ewlabel lblEntrega;
        private brinoria.objetos.txtImporte TxtCambio;
        private brinoria.objetos.ewlabel lblCambio;
        private brinoria.objetos.txtImporte TxtImporte;
        private brinoria.objetos.ewlabel lblImporte;
        private brinoria.objetos.ewRecuadro ewRecuadroImprimir;
        private brinoria.objetos.ewradiobutton ewRdbNoValorado;
        private brinoria.objetos.ewcheckbox chkImprimir;
        private brinoria.objetos.ewradiobutton ewRdbValorado;
        private brinoria.objetos.ewradiobutton ewRdbAmbos;
        private brinoria.objetos.ewbutton btAparcar;
        private decimal _nMaximun;
        private decimal _nMinimun;
        private bool _lProcesado;
        private bool _lPrepararFormulario;
        private bool _lSoloLectura;

        private brinoria.objetos.ewtextbox txtConcepto;
        private brinoria.objetos.ewlabel lblConcepto;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelFecha;
        private brinoria.objetos.ewpanel ewPanelDivisa;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisaVenta;
        private brinoria.objetos.ewpanel ewPanelImporte;
        private brinoria.objetos.ewpanel ewPanelEntrega;
        private brinoria.objetos.ewpanel ewPanelCambio;
        private brinoria.objetos.ewTabControlAddOnsManager ewtcCobros;
        private TabPage tpDatosCobro;
        private brinoria.objetos.ewlabel ewlblWarning;
        private brinoria.objetos.ewcheckbox chkEmail;

        /// <summary>
        /// True only when the attached collection has a header of type obveVanCabTPV and that
        /// header's _EsDocumentoTFAC flag is set. A missing collection, document or header makes
        /// the is-test fail, so the result is then false.
        /// </summary>
        private bool _EsDocumentoTFAC 
        {
            get
            {
                return _oCobrosCaja?._Documento?._Cabecera is brinoria.docventatpv.obveVanCabTPV &&
                    _oCobrosCaja?._Documento?._Cabecera?._EsDocumentoTFAC;
            } 
        }

        /// <summary>
        /// Stays null when the parameterless constructor is used; only the other constructor or the
        /// _CobrosCaja setter fills it.
        /// </summary>
        private brinoria.tpv.Clases.CobrosCaja _oCobrosCaja = null;
        public brinoria.tpv.Clases.CobrosCaja _CobrosCaja { get => _oCobrosCaja; set => _oCobrosCaja = value; }



        private string _cTextDisplay = "";

        public string FCobroMultipleFoco { get; set; } = "";

        /// <summary>
        /// Parameterless constructor: it leaves _oCobrosCaja null and always uses the plain TICKET
        /// screen code.
        /// </summary>
        public frmCobrosCaja()
        {
            InitializeComponent();

            // Placed after InitializeComponent, so btMultiples and ewtcCobros are touched only
            // once the designer code has run.
            btMultiples.Image = brinoria.images.Properties.Resources.payment_methods;
            _Pantalla = "TICKET";
            ewtcCobros._OnUserControlAdded += EwtcCobros__OnUserControlAdded;
        }

        public frmCobrosCaja(brinoria.tpv.Clases.CobrosCaja toCobrosCaja)
        {
            InitializeComponent();
            // toCobrosCaja must not be null, because its _Tipo is read just below.
            _oCobrosCaja = toCobrosCaja;

            btMultiples.Image = brinoria.images.Properties.Resources.payment_methods;
            // Down-payments on delivery notes and on orders each get their own screen code and
            // title; for example, EntregasPedidos gives TICKETPED. Any other type keeps TICKET and
            // the title set by the designer.
            switch (toCobrosCaja._Tipo)
            {
                case brinoria.tpv.Clases.MovCaja.TipoCobro.EntregasAlbaranes:
                    _Pantalla = "TICKETALB";
                    this.Text = "Entregas a cuenta de albaranes";
                    break;
                case brinoria.tpv.Clases.MovCaja.TipoCobro.EntregasPedidos:
                    _Pantalla = "TICKETPED";
                    this.Text = "Entregas a cuenta de pedidos";
                    break;
                default:
                    _Pantalla = "TICKET";
                    break;
            }

            // This is the same subscription as in the parameterless constructor, so both
            // construction paths react to user controls added to ewtcCobros.
            ewtcCobros._OnUserControlAdded += EwtcCobros__OnUserControlAdded;

        }
    }
}
