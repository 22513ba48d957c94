/*
 * Shows the certification data of one sales document: its number, issue date, signature, terminal
 * serial, certification system, territory, state, QR image and the fingerprint of the previous
 * document. The host sets _Documento (and _ReadOnly if needed) and calls _Binding, which takes the
 * additional-data object from the document's FACTUCERT addon and binds or copies its fields into
 * the controls. When the control is created while visible, OnCreateControl loads both combos from
 * enums, retitles the labels for tickets, hides the identifier labels under VeriFactu and applies
 * the read-only state. Both paths read _TipoDocumento from the document, so _Documento must be set
 * before either runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class _oDatosFacturaCertifica : UserControlConfig
    {
        #region "Atributos locales"
        string _cTituloPagina = "";
        /// <summary>
        /// Held as dynamic, so members such as _TipoDocumento and _Addons are resolved at run time
        /// and a document without them fails only when ConfigurarControles or _Binding reaches
        /// them.
        /// </summary>
        dynamic _oDocumento = null;
        /// <summary>
        /// Null until _Binding picks the addon object; exposed read-only through _DatosAdicionales.
        /// </summary>
        DatosAdicionalesBase loDatos = null;
        /// <summary>
        /// In this class only OnCreateControl applies this flag (through EstadoControles), so a
        /// value set after creation is not pushed to the controls here.
        /// </summary>
        private bool _lReadOnly = false;
        #endregion

        #region "Propiedades Públicas"
        public string _TituloPagina
        {
            get
            {
                return _cTituloPagina;
            }
            set
            {
                _cTituloPagina = value;
            }
        }

        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        public DatosAdicionalesBase _DatosAdicionales
        {
            get
            {
                return loDatos;
            }
        }

        public virtual bool _ReadOnly
        {
            get
            {
                return _lReadOnly;
            }
            set
            {
                _lReadOnly = value;
            }
        }

        #endregion

        #region "Constructor de Clase"
        public _oDatosFacturaCertifica()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // Limits the signature box to at most four numeric characters.
                ewtextboxFirma.MaxLength = 4;
                ewtextboxFirma._SoloNumeros = true;
            }
        }
        #endregion

        #region "Eventos Locales UserControl"
        /// <summary>
        /// Fills the combos from the enums whose values _Binding binds through SelectedValue, and
        /// swaps the invoice captions for ticket captions when the document is a Ticket.
        /// </summary>
        void ConfigurarControles()
        {
            ewcomboboxSistema.__SetEnumSource(typeof(SistemasFacturacionCertificada));
            ewcomboboxTerritorio.__SetEnumSource(typeof(TerritoriosFactuCert));

            if (this._Documento._TipoDocumento == eTipoDocumento.Ticket)
            {
                this.ewPanelTituloInformacionFactura._Titulo = "Información del ticket";
                this.ewlabelFactura.Text = "Ticket:";
                this.ewlabelFirma.Text = "Firma del ticket:";
            }

            // These captions are set for every document type, ticket or not.
            this.ewPanelTituloHuella._Titulo = "Huella del documento";
            this.ewlabelFacturaAnterior.Text = "Documento anterior:";
            this.ewlabelFacturaAnteriorFechaExp.Text = "Fecha exp. documento anterior:";
            this.ewlabelFirmaFacturaAnterior.Text = "Firma documento anterior:";

            //Ocultamos los campos Identificativo y Identificativo TBAI cuando se activa la VERIFACTU
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu == true)
            {
                this.ewlabelIdentificativo.Visible = false;
                this.ewlabelIdentificativoTBai.Visible = false;

            }

        }

        /// <summary>
        /// The combos are disabled rather than made read-only, and the two document-number controls
        /// use their own _ReadOnly property instead of ReadOnly.
        /// </summary>
        void EstadoControles()
        {
            txtFactura._ReadOnly = _lReadOnly;
            this.ewtextboxFechaExpedicion.ReadOnly = _lReadOnly;
            this.ewtextboxFirma.ReadOnly = _lReadOnly;
            this.ewtextboxNumSerie.ReadOnly = _lReadOnly;
            this.ewcomboboxSistema.Enabled = !_lReadOnly;
            this.ewcomboboxTerritorio.Enabled = !_lReadOnly;
            //Datos de la factura anterior
            txtNumFraAnterior._ReadOnly = _lReadOnly;
            this.ewtextboxFechaFacturaAnterior.ReadOnly = _lReadOnly;
            this.ewtextboxFirmaFacturaAnterior.ReadOnly = _lReadOnly;
        }

        /// <summary>
        /// Returns the DescriptionAttribute text of the enum member, or its identifier when it has
        /// none; the value must be a named member, since the lookup goes through the field with
        /// that name.
        /// </summary>
        private string GetEnumDescription(Enum value)
        {
            System.ComponentModel.DescriptionAttribute[] attributes =
                (System.ComponentModel.DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }
        /// <summary>
        /// Renders the text as a QR code image through GenCodigoBarras.
        /// </summary>
        private System.Drawing.Image GenerarImagenQr(string tcText)
        {
            GenCodigoBarras loQr = new GenCodigoBarras();
            loQr._TipoCodigo = Sage.Reporting.Engine.Model.BarcodeSymbology.QRCode;
            loQr._Texto = tcText;
            return loQr._Generar();
        }

        #endregion

        #region "Eventos Publicos UserControl"
        protected override void OnCreateControl()
        {
            //Si no es visible, debemos salir y no realizar el onCreateControl, aixi evitem el tema de hages el activate del formulari
            if (this.IsDisposed == false && this.Disposing == false && this.Visible == false) return;

            if (this.DesignMode) return;

            base.OnCreateControl();

            // Configuration runs before EstadoControles, and both run only outside design mode.
            ConfigurarControles();

            EstadoControles();

        }
        #endregion

        /// <summary>
        /// Chooses the addon data object, binds or copies each field into its control, then builds
        /// the state text, the send-environment label, the previous fingerprint and the QR image.
        /// </summary>
        public override void _Binding()
        {
            //Obtenemos el objeto Datos Adicionales para realizar posteriormente los bindeos con los controles
            this.loDatos = null;
            // Only a FacturaVenta held in an obveVanTPV uses _DatosAdicionalesFactura; every other
            // document uses _DatosAdicionales.
            if (this._Documento._TipoDocumento == eTipoDocumento.FacturaVenta && this._oDocumento is obveVanTPV)
            {
                this.loDatos = _Documento._Addons["FACTUCERT"]._DatosAdicionalesFactura;
            }
            else
            {
                this.loDatos = _Documento._Addons["FACTUCERT"]._DatosAdicionales;
            }

            // For a TPV ticket the number and letter are copied once, not bound, so later changes
            // in loDatos do not reach txtFactura.
            if (_Documento._TipoDocumento == eTipoDocumento.Ticket && _oDocumento is obveVanTPV)
            {
                txtFactura._Numero = loDatos._Numero;
                txtFactura._Letra = loDatos._Letra;
            }
            else
            {
                this.txtFactura.__BindearControl("_Factura", this.loDatos, "_Numero");
            }
            // Each control's bindings are cleared before binding again, so _Binding can be called
            // more than once for new data.
            this.ewtextboxFechaExpedicion.DataBindings.Clear();
            this.ewtextboxFechaExpedicion.__BindearControl("Text", this.loDatos, "_Hora");

            this.ewtextboxFirma.DataBindings.Clear();
            this.ewtextboxFirma.__BindearControl("Text", this.loDatos, "_Firma");

            this.ewtextboxNumSerie.DataBindings.Clear();
            this.ewtextboxNumSerie.__BindearControl("Text", this.loDatos, "_NSerie");

            this.ewlabelIdentificativoTBai.DataBindings.Clear();
            this.ewlabelIdentificativoTBai.__BindearControl("Text", this.loDatos, "_TBAI");

            this.ewcomboboxSistema.DataBindings.Clear();
            this.ewcomboboxSistema.__BindearControl("SelectedValue", this.loDatos, "_Sistema");

            this.ewcomboboxTerritorio.DataBindings.Clear();
            this.ewcomboboxTerritorio.__BindearControl("SelectedValue", this.loDatos, "_Territorio");

            //Estados
            this.ewlblEstadoFactura.Text = (this.loDatos._Anulado == 0 ? "Certificada" : "Anulada") + "\\" + GetEnumDescription((EstadoFactuCert)this.loDatos._Estado);

            // Label entorno de envío
            if (FACTUCERT._FactuCertConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa)
                || FACTUCERT._FactuCertConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava))
            {
                // The environment label stays hidden unless the configured territory is Guipuzcoa
                // or Alava, the document is certified and _TipoEnvio falls inside the enum's
                // range.
                ewlblEntornoEnvio.Visible = false;

                if (this.loDatos._TipoCert == TipoDocCrearFactura.Certificada)
                {
                    // The range runs from the first to the last value Enum.GetValues returns; if
                    // TipoEnvio held 1 to 3, a _TipoEnvio of 0 keeps the label hidden.
                    var loTipoEnvios = Enum.GetValues(typeof(TipoEnvio)).Cast<TipoEnvio>();
                    var liInicioTipoEnvios = Convert.ToInt32(loTipoEnvios.First());
                    var liFinTipoEnvios = Convert.ToInt32(loTipoEnvios.Last());
                    if (this.loDatos._TipoEnvio >= liInicioTipoEnvios && this.loDatos._TipoEnvio <= liFinTipoEnvios)
                    {
                        ewlblEntornoEnvio.Visible = true;
                        this.ewlblEntornoEnvio.Text = GetEnumDescription((TipoEnvio)loDatos._TipoEnvio) ?? "";
                    }
                }
            }
            else
            {
                ewlblEntornoEnvio.Visible = false;
            }


            //Obtenemos el objeto de la Huella de la factura anterior
            var loHuellaAnterior = loDatos._HuellaAntDetalle == null ? new HuellaDetalle() : loDatos._HuellaAntDetalle;
            txtNumFraAnterior._Numero = loHuellaAnterior.documento;
            txtNumFraAnterior._Letra = loHuellaAnterior.serie;
            ewtextboxFechaFacturaAnterior.Text = loHuellaAnterior.fecha;
            ewtextboxFirmaFacturaAnterior.Text = loHuellaAnterior.firma;

            //Imagen QR
            ewImagenQR.Image = GenerarImagenQr(this.loDatos._QRTBAI);
            ewImagenQR.SizeMode = PictureBoxSizeMode.StretchImage;

        }

    }
}
