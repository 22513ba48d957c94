/*
 * Configures a print dialog for a sales document, held as a dynamic object, and can produce copies
 * of itself. Both constructors call InitializeComponent and then _AfterConstructor.
 * _AfterConstructor reads the document's type to choose the screen key, export type and template
 * report type. It also copies the print mode from the document's _DocPrint. Clone later reads that
 * print mode to decide whether the copy gets its own cloned document or shares the same one. User,
 * till, language, Sage 50 and lots settings are read from global variables each time a form
 * instance is created.
 */
using brinoria.@global;
using brinoria.enumerations;
using brinoria.ewbase.UserControls;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.cliente;
using System;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class frmImprimirDocVenta : FormPrintDialog
    {
        bool _lSoloLectura;
        /// <summary>
        /// Typed dynamic, so _TipoDocumento, _DocPrint and _Clonar are resolved at run time. It
        /// stays null when the parameterless constructor is used.
        /// </summary>
        dynamic _oDocumento;
        bool _lValorarAlbaran;

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel lblCopias;
        private brinoria.objetos.ewlabel lblIdioma;
        private brinoria.objetos.ewcheckbox chkDesglosar;
        private brinoria.objetos.ewcheckbox chkValorado;
        private brinoria.txtbox.UserControls.txtIdioma txtIdioma;
        private brinoria.objetos.ewcombobox cmbTipoImpresion;
        private brinoria.objetos.ewnumericupdown nudCopias;
        private brinoria.objetos.ewcheckbox chImprimirSeries;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPnlTitOpcs;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPnlTitImp;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtImpresora txtImpresora1;
        private brinoria.objetos.ewcombobox cmbOrdenar;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelIdioma;
        private brinoria.objetos.ewpanel ewPanelSelectorPlantilla;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.ewbase.UserControls.PrintTemplateSelector printTemplateSelector;
        private brinoria.objetos.ewcheckbox chImprimirLotes;
        private brinoria.objetos.ewcheckbox chAgruparArticulo;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
        private brinoria.objetos.ewpanel ewPanelComboTipo;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.formul.UserControls.OpcionesImpresionMasivaAcciones ewImpresionMasivaMail;
        private brinoria.objetos.ewtablelayoutpanel ewTableOpcionesMultiple;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpcionesMultiple;
        private brinoria.objetos.ewpanel ewPanelImpresionMasiva;

        public bool _CajaActiva
        {
            get
            {
                // Comprobamos si se está trabajando con una caja de TPV para los documentos que tengan tiendaweb/caja asociada
                string _cCajaConfigurada = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
                // True only when a till value is set, is not "NO", and the document is neither a
                // deposit nor a quote. For example, "CAJA1" on an order gives true, while "CAJA1"
                // on a quote gives false.
                return (!string.IsNullOrEmpty(_cCajaConfigurada) && _cCajaConfigurada != "NO" && _oDocumento._TipoDocumento != eTipoDocumento.DepositoVenta && _oDocumento._TipoDocumento != eTipoDocumento.PresupuestoVenta);
            }
        }
        Cliente _oCliente = new Cliente();
        /// <summary>
        /// These initializers run before any constructor body, so the values reflect the global
        /// state at the moment the form is created.
        /// </summary>
        string _cUsuario = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).ToString().Trim();
        string _cCajaTpv = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV")).ToString().Trim();
        string _cIdiomaPred = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_idiomapred")).ToString().Trim();
        bool _lSage50 = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        /// <summary>
        /// Assumes the global holds a LotesConfig, because the direct cast throws on any other
        /// non-null type.
        /// </summary>
        bool _lLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        string _cRuta_exportacion = "";

        public frmImprimirDocVenta()
        {

            InitializeComponent();
            // Set after InitializeComponent; _AfterConstructor assigns the same key again when
            // there is no document.
            _Pantalla = "IMP_PEDV";
            _AfterConstructor();
        }

        /// <param name="toDocVenta"></param>
        public frmImprimirDocVenta(object toDocVenta)
        {
            InitializeComponent();
            // Must be assigned before _AfterConstructor, which branches on whether a document
            // exists and on its type.
            _oDocumento = toDocVenta;
            _AfterConstructor();

        }

        protected override formul.FormBase Clone()
        {
            dynamic _odoc;

            // In multiple mode, each dialog copy needs its own document so that one copy's changes
            // do not affect another.
            if (_TipoImpresion == ImpresionNormalMultiple.Multiple)
            {
                // Creates an empty instance of the same runtime type through its parameterless
                // constructor. _Clonar then fills it through the ref argument.
                _odoc = Activator.CreateInstance(_oDocumento.GetType());
                _oDocumento._Clonar(_oDocumento, ref _odoc);
            }
            else
            {
                // Normal mode passes the same document instance, so the new dialog and this one
                // share its state.
                _odoc = _oDocumento;
            }

            // With no document, the copy is built like a fresh parameterless dialog.
            return _oDocumento != null ? new frmImprimirDocVenta(_odoc) : new frmImprimirDocVenta();
        }


        private void _AfterConstructor()
        {
            _ConfigUserOptionsAllowed = true;
            txtIdioma._Valor_Vacio = true;
            txtIdioma._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            txtImpresora1._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            if (_oDocumento != null)
            {
                // Each known sales type sets three matching values: screen key, export type and
                // template report type.
                switch ((eTipoDocumento)_oDocumento._TipoDocumento)
                {
                    case eTipoDocumento.PedidoVenta:
                        _Pantalla = "IMP_PEDV";
                        _TipoDocmentoExportacion = ewTipoDocumentoExportacion.Pediven;
                        printTemplateSelector._TiposReport = 2;
                        break;
                    case eTipoDocumento.PresupuestoVenta:
                        _Pantalla = "IMP_PRSV";
                        _TipoDocmentoExportacion = ewTipoDocumentoExportacion.Presuven;
                        printTemplateSelector._TiposReport = 1;
                        break;
                    case eTipoDocumento.DepositoVenta:
                        _Pantalla = "IMP_DEPV";
                        _TipoDocmentoExportacion = ewTipoDocumentoExportacion.Depoven;
                        printTemplateSelector._TiposReport = 5;
                        break;
                    // Any other document type leaves the screen key empty and keeps the existing
                    // export type and template settings.
                    default:
                        _Pantalla = "";
                        break;

                }

                IDocPrint _odato = _oDocumento._DocPrint;
                // Read here so that Clone can later choose between sharing the document and
                // cloning it.
                _TipoImpresion = _odato._ImpresionNormalMultiple;

            }
            else
            {
                _Pantalla = "IMP_PEDV";
            }




        }


    }
}
