/*
 * Windows Forms dialog that shows the certification registry data of a sales invoice and decides
 * which tabs apply to it. The lazily created business object must already hold the document when
 * Load runs, because Load casts it to obveVanFRA and reads its additional data. Load locks the
 * registry fields, builds the operation-type helper, fills the combos, and then runs one pass over
 * the distinct VAT types of the document lines. That pass shows or hides the not-subject tab, the
 * exempt tab and the corrective-invoice tab. For exempt operations it also passes exemption causes
 * to the breakdown grid.
 */
using brinoria.contabilidad;
using static brinoria.docsven.Docsven;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.txtbox.Clases;
using brinoria.objetos;
using brinoria.functions;
using brinoria.objetos.UserControls;
using System.ComponentModel;
using brinoria.contabilidad.UserControls;
using brinoria.docsven;
using brinoria.interficies;

namespace gardenix.factucert.Visual.Forms {
    public partial class frmModifDocuCertifVerifactu : brinoria.formul.Forms.FormDialog {

        /// <summary>
        /// Set during Load from the helper's IGIC check on the invoice.
        /// </summary>
        private bool _lIGIC;
        private gardenix.factucert.Negocio.Clases.RegistroModFactura _oNegocio;
        /// <summary>
        /// Session values are read once, when the form is built, so later changes to the globals do
        /// not reach an open form.
        /// </summary>
        private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        private string _cAny = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// When true, a series that does not start with "R" is still checked against the document's
        /// letter to find out whether it is a corrective invoice.
        /// </summary>
        private bool _lSerFac = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("Wl_SerFact"));

        private System.ComponentModel.IContainer components;
        private ewtabcontrol ewtabModifDocuCertifVerifactu;
        private System.Windows.Forms.TabPage tabDatosRectificativa;
        private System.Windows.Forms.TabPage tabDatosRegistroFactura;
        private ewlabel ewLblMotivoRectificativa;
        private ewPanelTitulo ewPanelTituloMotivoRectificacion;
        private System.Windows.Forms.TabPage tabIdentificacionCliente;
        private ewTxtCIF txtNifEmpresa;
        private ewtextbox txtApellidosRazonSocEmpresa;
        private ewlabel ewLblNifEmpresa;
        private ewlabel ewLblApellidosRazonSocEmpresa;
        private ewPanelTitulo ewPanelTituloDatosIdentifEmpresa;
        private System.Windows.Forms.TabPage tabCausaOpNoSujeta;
        private ewlabel ewLblCausaOperacionNoSujeta;
        private ewPanelTitulo ewPanelTituloCausaOperacionNoSujeta;
        private System.Windows.Forms.TabPage tabCausaOperacionExenta;
        private ewPanelTitulo ewPanelTituloCausaOperacionExente;
        private ewlabel ewLblBaseExenta;
        private ewtextbox ewtextbox1;
        private ewPanelTitulo ewPanelTituloRegistroFacturacion;
        private ewtextbox txtEstadoCertificacion;
        private ewtextbox txtTipoRegistro;
        private ewlabel ewLblEstadoCertificacion;
        private ewlabel ewlblTipoRegistro;
        private ewtextbox txtFechaHoraRegistro;
        private ewtextbox txtNumero;
        private ewlabel ewLblFechaHoraRegistro;
        private ewlabel ewLblNumero;
        private ewlabel ewLblCliente;
        private ewtextbox txtNombreEmpresa;
        private ewlabel ewLblNombreEmpresa;
        private ewtextbox ewtxtBaseExenta;
        private ewcombobox ewcmbCausaOperacionNoSujeta;
        private brinoria.txtbox.txtSIIMotivoRectificacion ewcmbMotivoRectificativa;
        private brinoria.txtbox.UserControls.txtCliente txtCliente;
        /// <summary>
        /// Public so callers can reach the grid. Load gives it the business document only if it has
        /// none yet.
        /// </summary>
        public MantegridDesgloseExenciones mtgDesgloseExenciones;
        private ewbutton ewcmdDeshacer;
        private ewbutton ewcmdVerRegistroCertificacion;
        private ewFlowLayoutPanel ewFlowLayoutPanelDatosRegistroFactura;
        private ewpanel ewPanelIdentificacionEmpresa;
        private ewPanelTitulo ewPanelTituloRegistroAcuerdos;
        private ewlabel ewLblRegistroAcuerdoFacturacion;
        private ewcombobox ewcmbRegAcuerdoFacturacion;
        private ewlabel ewLblRegistroAcuerdoSistemaInformatico;
        private ewcombobox ewcmbRegAcuerdoSistemaInformatico;
        private ewFlowLayoutPanel ewFlowLayoutPanelIdentificacionCliente;
        private brinoria.txtbox.UserControls.txtPaises txtPaisCliente;
        private ewpanel ewPanelIdentificacionFactura;
        private ewPanelTitulo ewPanelTituloDatosIdentifFactura;
        private ewlabel ewLblDescripcionFactura;
        private ewtextbox txtDescripcionFactura;
        private ewpanel ewPnelRegistroRecuerdos;
        private ewpanel ewPanelIdentificacionCliente;
        private ewPanelTitulo ewPanelTituloDatosIdentificacionCliente;
        private ewlabel ewLblNombreCliente;
        public ewtextbox txtNombreCliente;
        private ewlabel ewLblNifCliente;
        private ewTxtCIF txtNifCliente;
        private ewlabel ewLblTipoIdentificacionFiscalCliente;
        private ewcombobox ewcmbTipoIdenFiscalCliente;
        private ewlabel ewLblPaisCliente;


        /// <summary>
        /// Extra setup and event wiring run only when DesignMode is false.
        /// </summary>
        public frmModifDocuCertifVerifactu() {
            InitializeComponent();

            if (!base.DesignMode) {
                constructorVarios();
                programarEventos();
            }
        }

        /// <summary>
        /// The first access creates an empty RegistroModFactura, so callers can assign _Documento
        /// through this property before the form is shown.
        /// </summary>
        public gardenix.factucert.Negocio.Clases.RegistroModFactura _Negocio {
            get {
                if (_oNegocio == null) { _oNegocio = new gardenix.factucert.Negocio.Clases.RegistroModFactura(); }
                return _oNegocio;
            }
        }

        private void constructorVarios() {
            base._MostrarAccesoFavoritos = false;
            base._MostrarCrearTareaProgramada = false;
            base._MostrarGestionAccesos = true;
            base._MostrarCrearAccesoDirecto = false;
            // Screen identifier used by the base dialog.
            this._Pantalla = "MODIFDOCUCERTI";
        }
        private void programarEventos() {
            this.Shown += new System.EventHandler(this.frmModifDocuCertifVerifactu_Shown);
            this.Load += new System.EventHandler(this.frmModifDocuCertifVerifactu_Load);
        }

        /// <summary>
        /// Unsubscribing with new delegate instances works because delegate equality compares the
        /// target and the method, not the instance.
        /// </summary>
        private void cancelarEventos() {
            this.Load -= new System.EventHandler(this.frmModifDocuCertifVerifactu_Load);
            this.Shown -= new System.EventHandler(this.frmModifDocuCertifVerifactu_Shown);
        }

        private void suscripcionEventos() {
        }

        private void frmModifDocuCertifVerifactu_Load(object sender, EventArgs e) {

            // The registry identity fields are display-only in this dialog.
            txtTipoRegistro.ReadOnly = true;
            txtNumero.ReadOnly = true;
            txtFechaHoraRegistro.ReadOnly = true;

            txtCliente._ReadOnly = true;
            txtCliente._Esconder_Label = true;
            txtCliente._Mostrar_Browser = true;
            txtCliente._Mostrar_Mante = true;
            // The browse button is disabled and the maintenance button stays enabled, so the
            // client can be opened but not picked again from the browser.
            txtCliente._btBrowser.Enabled = false;
            txtCliente._btMante.Enabled = true;

            txtEstadoCertificacion.ReadOnly = true;

            // The document is cast to an invoice and the additional invoice data is passed to the
            // operation-type helper before the IGIC check and the tab decisions, which all read
            // from that helper; a document that is not an obveVanFRA throws here.
            var oQueFacturamos = _Negocio._Documento;
            // A new helper is created on every Load and replaces any earlier one on the business
            // object.
            _Negocio._TipoOperacionEmitidasSII = new TipoOperacionEmitidasSII();
            _Negocio._TipoOperacionEmitidasSII._Documento = oQueFacturamos;
            var oFactura = (obveVanFRA)oQueFacturamos;
            _Negocio._TipoOperacionEmitidasSII._DatosAdicionalesFactura =   oFactura._DatosAdicionalesFactura;
            _lIGIC = _Negocio._TipoOperacionEmitidasSII._FacturaIGIC();

            // The combos are filled before the tab pass, so every page already has its lists when
            // its visibility is decided.
            CargarComboTipoIdenFiscal();

            //Region Registro de Acuerdos
            CargarComboAcuerdos();

            CargarComboCausaOperacionNoSujeta();
            PaginasOperativasOperacionNoSujetaExenta();

            // A document the caller has already given the grid is kept.
            if (mtgDesgloseExenciones._Documento == null) {
                mtgDesgloseExenciones._Documento = _Negocio._Documento;
            }
        }

        /// <summary>
        /// Every distinct VAT type is mapped to an operation type, and each page flag turns true if
        /// any one type matches it. For example, with types A and B, where A maps to
        /// NacionalNoSujeta and B to NacionalSujetaExenta, both cause tabs stay and B's type is
        /// returned. If no line has a VAT type, the result is 0 and both cause tabs are hidden.
        /// </summary>
        private eTipoOperacionEmitidasSII PaginasOperativasOperacionNoSujetaExenta() {
            bool lMostrarPaginaCausasNoSujetas = false;
            bool lMostrarPaginaCausasExentas = false;
            bool lSerie_R = false;
            eTipoOperacionEmitidasSII oTipo = 0;
            ObtenerTiposIVAS().ForEach(tcIVA => {
                oTipo = _Negocio._TipoOperacionEmitidasSII._TipoOperacionEmitidasSII(tcIVA);
                if (PaginaOperativaOperacionNoSujeta(oTipo)) { lMostrarPaginaCausasNoSujetas = true; }
                if (PaginaOperativaOperacionExenta(oTipo)) { lMostrarPaginaCausasExentas = true; }
            });

            // The header is reached through dynamic, so a document without _Cabecera._Factura
            // fails only at runtime.
            string lcSerieFac = ((dynamic)_Negocio._Documento)._Cabecera._Factura;
            if (!string.IsNullOrWhiteSpace(lcSerieFac)) {
                // A series counts as corrective when its trimmed text is shorter than 10
                // characters and starts with "R". For example, "R1" qualifies and "RECT000001" (10
                // characters) does not. The blank check above guarantees at least one character
                // for Substring.
                lSerie_R = lcSerieFac.Trim().Length < 10 && lcSerieFac.Trim().Substring(0, 1) == "R";
                if (!lSerie_R && _lSerFac) {
                    // The Letras object is disposed as soon as the corrective check has been made.
                    using (brinoria.docsven.Letras oLetras = new brinoria.docsven.Letras(((dynamic)_Negocio._Documento)._Letra)) {
                        lSerie_R = oLetras._EsRectificativa(((dynamic)_Negocio._Documento)._Empresa);
                    }
                }

            }
            // This method only hides tabs. Showing is done inside the per-type helpers, so a tab
            // shown for one type is not hidden again by a later type.
            if (!lSerie_R) {
                MostrarOcultarPagina(tabDatosRectificativa, false, false);
            }
            if (!lMostrarPaginaCausasNoSujetas) {
                MostrarOcultarPagina(tabCausaOpNoSujeta, false, false);
            }
            if (!lMostrarPaginaCausasExentas) {
                MostrarOcultarPagina(tabCausaOperacionExenta, false, false);
            }
            return oTipo;

        }
        /// <summary>
        /// Returns an empty list when there is no document, and each VAT type appears only once
        /// however many lines use it.
        /// </summary>
        private List<string> ObtenerTiposIVAS() {
            List<string> listIVAS = new List<string>();
            if (_Negocio._Documento != null) {
                (((dynamic)_Negocio._Documento)._Lineas as IEnumerable<IDocVentaLin>).Where(lin => !string.IsNullOrWhiteSpace(lin._TipoIva)).Select(f => f._TipoIva).Distinct().ToList().ForEach(i => { listIVAS.Add(i); });
            }
            return listIVAS;
        }

        /// <summary>
        /// The three not-subject types (national, community, extra-community) enable the tab, and
        /// the tab is shown at once, while the loop is still running.
        /// </summary>
        private bool PaginaOperativaOperacionNoSujeta(brinoria.contabilidad.eTipoOperacionEmitidasSII toTipoOper) {
            bool lPaginaOperativa = false;
            switch (toTipoOper) {
                case eTipoOperacionEmitidasSII.NacionalNoSujeta: lPaginaOperativa = true; break;
                case eTipoOperacionEmitidasSII.ComunitariaNoSujeta: lPaginaOperativa = true; break;
                case eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta: lPaginaOperativa = true; break;
            }
            if (lPaginaOperativa) {
                MostrarOcultarPagina(tabCausaOpNoSujeta, lPaginaOperativa, false);
            }
            return lPaginaOperativa;
        }
        /// <summary>
        /// The three exempt types show the exempt tab and immediately bind their exemption causes
        /// to the breakdown grid.
        /// </summary>
        private bool PaginaOperativaOperacionExenta(eTipoOperacionEmitidasSII toTipoOper) {
            bool lPaginaOperativa = false;
            switch (toTipoOper) {
                case eTipoOperacionEmitidasSII.NacionalSujetaExenta: lPaginaOperativa = true; break;
                case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta: lPaginaOperativa = true; break;
                case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta: lPaginaOperativa = true; break;
            }
            if (lPaginaOperativa) {
                MostrarOcultarPagina(tabCausaOperacionExenta, lPaginaOperativa, false);
                Binding_Pagina_Exenta(toTipoOper);
            }
            return lPaginaOperativa;
        }

        /// <summary>
        /// Does nothing if the exempt tab has been removed from the tab control.
        /// </summary>
        private void Binding_Pagina_Exenta(eTipoOperacionEmitidasSII toTipoOper) {
            if (!ewtabModifDocuCertifVerifactu.TabPages.Contains(tabCausaOperacionExenta)) { return; }
            // A zero type means none was given, so the helper works out the operation type without
            // a VAT type.
            if (toTipoOper == 0) { toTipoOper = _Negocio._TipoOperacionEmitidasSII._TipoOperacionEmitidasSII(); }
            // Only the exempt types give the grid a cause list; any other type leaves the grid's
            // causes unchanged.
            switch (toTipoOper) {
                case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
                case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
                    mtgDesgloseExenciones._CausasExenciones = _ObtenerCausasExencionSII(toTipoOper);
                    break;
            }
        }
        /// <summary>
        /// Rebuilds exemption rows from a serialized table string. Each row's "causa" column
        /// becomes an Int16 and its "base" column becomes a decimal. Blank input returns an empty
        /// list.
        /// </summary>
        private BindingList<IExencionesSII> _DeserializeDesgloseExenciones(string tcNoSujeta) {
            var o = new BindingList<IExencionesSII>();
            if (!string.IsNullOrWhiteSpace(tcNoSujeta)) {
                var oDT = FUNCTIONS.DeserializeStringToTable(tcNoSujeta);
                foreach (System.Data.DataRow dr in oDT.Rows) {
                    var oCausa = new ExencionesSII();
                    oCausa._Causa = Convert.ToInt16(dr["causa"]);
                    // The invariant culture keeps the decimal separator fixed whatever the
                    // machine's locale.
                    oCausa._Base = Convert.ToDecimal(dr["base"], System.Globalization.CultureInfo.InvariantCulture);
                    o.Add(oCausa);
                }
            }
            return o;
        }

    }
}
