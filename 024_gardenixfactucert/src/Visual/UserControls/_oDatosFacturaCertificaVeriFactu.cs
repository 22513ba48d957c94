/*
 * Shows the certification data of a sales document (an invoice, a TPV ticket or a cancelled
 * invoice): its number, registration date and time zone, terminal, secure code, XML file, status,
 * certification system, territory and a QR image. The host sets _Documento (and optionally
 * _ReadOnly) and then calls _Binding, which picks the add-on data object, stores it in loDatos and
 * binds or copies its values into the controls. When the control is created at run time,
 * OnCreateControl hides rows according to the configured system, sets the title texts from the
 * document type and applies the read-only state. _QRVeriFac and loDatos are filled by _Binding and
 * later read by the link and button handlers.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.formul;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.Modelos.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class _oDatosFacturaCertificaVeriFactu : UserControlConfig
    {
        /// <summary>
        /// Set in _Binding, from the add-on data or, for a cancelled invoice, from the document
        /// itself; an empty or blank value makes the AEAT link click do nothing.
        /// </summary>
        private string _QRVeriFac = string.Empty;
        /// <summary>
        /// Declared dynamic, so members such as _TipoDocumento, _Addons or _Hora are resolved at
        /// run time, and a missing member fails only when the line runs.
        /// </summary>
        private dynamic _oDocumento;
        /// <summary>
        /// Null until _Binding runs; btVerDocumento_Click reads _FechaRegistro from it through
        /// _DatosAdicionales.
        /// </summary>
        private DatosAdicionalesBase loDatos;
        private bool _lReadOnly = false;

        public string _TituloPagina { get => _cTituloPagina; set => _cTituloPagina = value; }

        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }

        public DatosAdicionalesBase _DatosAdicionales
        {
            get { return loDatos; }
        }

        /// <summary>
        /// Applied only by EstadoControles, which runs from OnCreateControl, so the code here does
        /// not apply a value set after the control has been created.
        /// </summary>
        public virtual bool _ReadOnly { get => _lReadOnly; set => _lReadOnly = value; }

        private string _cTituloPagina = "";

        public _oDatosFacturaCertificaVeriFactu()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // The combo boxes list the values of these enums, and _Binding binds their
                // SelectedValue to _Sistema and _Territorio.
                ewcomboboxSistema.__SetEnumSource(typeof(SistemasFacturacionCertificada));
                ewcomboboxTerritorio.__SetEnumSource(typeof(TerritoriosFactuCert));
            }
        }

        private void ConfigurarControles()
        {
            this.btVerDocumento.Image = Resources.icon_eye16;

            ewpanelTerritorio.Visible = false;

            // With the configured system equal to 3, the secure-code row (row 4 in the designer)
            // gets height 0, so the rows below move up 32 px instead of leaving a gap; the
            // RowCount check keeps the index in range.
            if (FACTUCERT._FactuCertConfig._Sistema == 3)
            {
                ewpanelCodigoSeguro.Visible = false;
                if (tableLayoutPanelDatos.RowCount >= 5)
                {
                    tableLayoutPanelDatos.RowStyles[4].Height = 0;
                }
                ewlblEntornoEnvio.Visible = false;
            }

            DefinirTextos();
        }

        private void DefinirTextos()
        {
            // The delivery-note test comes first, so a delivery-note document gets the ticket
            // texts before the cancelled-invoice type check is reached.
            if (_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta)
            {
                ewPanelTituloInformacionFactura._Titulo = "Información del ticket";
                ewlabelFactura.Text = "Ticket:";
            }
            else if (_Documento is obveVanFraAnulada)
            {
                ewPanelTituloInformacionFactura._Titulo = "Información de la factura anulada";
                ewlabelFactura.Text = "Factura anulada:";
            }
            else
            {
                DatosAdicionalesFacturarAlbaran loDatosFactura = null;

                // Invoices keep the add-on data in _DatosAdicionales and TPV documents in
                // _DatosAdicionalesFactura; any other type leaves it null and gets the default
                // title.
                if (_Documento != null && _Documento is obveVanFRA)
                {
                    loDatosFactura = _Documento._Addons["FACTUCERT"]._DatosAdicionales;
                }
                else if (_Documento != null && _Documento is obveVanTPV)
                {
                    loDatosFactura = _Documento._Addons["FACTUCERT"]._DatosAdicionalesFactura;
                }
                if (loDatosFactura != null)
                {
                    // Only _Modificado equal to 1 changes the title; any other value leaves
                    // whatever title was already set.
                    if (loDatosFactura._Modificado == 1)
                    {
                        ewPanelTituloInformacionFactura._Titulo = " Información de la factura modificada";
                    }
                }
                else
                {
                    ewPanelTituloInformacionFactura._Titulo = "Información de la factura";
                }

                ewlabelFactura.Text = "Factura:";
            }
        }

        private void EstadoControles()
        {
            txtFactura._ReadOnly = _lReadOnly;
            ewtextboxFechaExpedicion.ReadOnly = _lReadOnly;
            txtTerminal.ReadOnly = _lReadOnly;
            txtCodigoSeguro.ReadOnly = _lReadOnly;
            txtFichero.ReadOnly = _lReadOnly;
            ewcomboboxSistema.Enabled = !_lReadOnly;
            ewcomboboxTerritorio.Enabled = !_lReadOnly;
        }

        private string GetEnumDescriptionEmpresaDemo(Enum value)
        {
            // En la empresa demo no se envían las facturas a la AEAT, por lo que se quedan en pendientes de envío,
            // con lo que hacemos un control para simular que está aceptada.
            if (FunctionsFactuCert._EsEmpresaDemo("") && value is EstadoFactuCert && (EstadoFactuCert)value == EstadoFactuCert.Aceptada)
            {
                return "Pruebas no enviada";
            }

            return GetEnumDescription(value);
        }

        private string GetEnumDescription(Enum value)
        {
            // Reads the DescriptionAttribute on the enum field named by the value and falls back
            // to the member name when the field has none.
            System.ComponentModel.DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        private Image GenerarImagenQr(string tcText)
        {
            // Builds the QR code with the library barcode generator using the QRCode symbology and
            // returns the resulting image.
            var loBarcode = new brinoria.ewbase.Clases.GenCodigoBarras
            {
                _TipoCodigo = Sage.Reporting.Engine.Model.BarcodeSymbology.QRCode,
                _Texto = tcText
            };
            return loBarcode._Generar();
        }

        private void lnkAccesoAEAT_Click(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_QRVeriFac))
            {
                // Hands the stored QR text to Process.Start unchanged.
                Process.Start(_QRVeriFac);
            }
        }

        private void btVerDocumento_Click(object sender, System.EventArgs e)
        {
            // The stored file name is relative; it is joined below to the XML folder for the
            // period of the registration date.
            String lcFichero = txtFichero.Text;

            if (string.IsNullOrWhiteSpace(txtFichero.Text))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No existe fichero.", "Datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                return;
            }

            // Depends on _DatosAdicionales, so _Binding must have run; the period comes from
            // _FechaRegistro.
            lcFichero = Path.Combine(factucert.GetRutaXmlParaFacturas(
                            FunctionsFactuCert._GetPeriodoFromDate(this._DatosAdicionales._FechaRegistro)), lcFichero);

            if (!File.Exists(lcFichero))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha encontrado el fichero.", "Datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                return;
            }

            // The using block disposes the dialog once ShowDialog returns.
            using (var f = new FormXMLRespuesta())
            {
                f._FicheroXML = lcFichero;
                f.ShowDialog();
            }
        }

        protected override void OnCreateControl()
        {
            // At run time, the base call, the configuration and the read-only state run only when
            // the control is visible or disposed or disposing; otherwise even base.OnCreateControl
            // is skipped.
            if (IsDisposed || Disposing || Visible)
            {
                if (!DesignMode)
                {
                    base.OnCreateControl();

                    // Configuraión de los controles.
                    ConfigurarControles();

                    // Estado de lo controles.
                    EstadoControles();
                }
            }
        }
        /// <summary>
        /// Picks the add-on data for the current document and fills every field; _Documento must be
        /// set first, and the call may be repeated.
        /// </summary>
        public override void _Binding()
        {
            loDatos = null;

            // TPV invoices use _DatosAdicionalesFactura, the same choice DefinirTextos makes.
            if (_Documento._TipoDocumento == eTipoDocumento.Factura && _oDocumento is obveVanTPV)
            {
                loDatos = _Documento._Addons["FACTUCERT"]._DatosAdicionalesFactura;
            }
            else
            {
                loDatos = _Documento._Addons["FACTUCERT"]._DatosAdicionales;
            }

            // TPV tickets copy number and letter once, with no binding; other documents bind the
            // _Factura property to _Numero so it follows later changes.
            if (_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta && _oDocumento is obveVanTPV)
            {
                txtFactura._Numero = loDatos._Numero;
                txtFactura._Letra = loDatos._Letra;
            }
            else
            {
                txtFactura.__BindearControl("_Factura", loDatos, "_Numero");
            }

            // Fecha y Terminal
            if (!(_Documento is obveVanFraAnulada))
            {
                if (loDatos != null)
                {
                    // Day/month/year and 24-hour time, followed by a space and the zone text from
                    // _GetHusoHora.
                    string husoHora = FunctionsFactuCert._GetHusoHora(loDatos._FechaRegistro);
                    ewtextboxFechaExpedicion.Text = loDatos._FechaRegistro.ToString("dd/MM/yyyy HH:mm:ss") + " " + husoHora;
                }
                else
                {
                    ewtextboxFechaExpedicion.Text = loDatos._Hora != null ? loDatos._Hora + " " + loDatos._HusoHora : "";
                }

                // Each Clear comes before its binding so that a repeated _Binding call does not
                // add a second binding to the same property, which WinForms rejects with an
                // exception.
                txtTerminal.DataBindings.Clear();
                txtTerminal.__BindearControl("Text", loDatos, "_Terminal");

                txtCodigoSeguro.DataBindings.Clear();
                txtCodigoSeguro.__BindearControl("Text", loDatos, "_CSV");

                txtFichero.DataBindings.Clear();
                txtFichero.__BindearControl("Text", loDatos, "_FicheroXML");

                ewcomboboxSistema.DataBindings.Clear();
                ewcomboboxSistema.__BindearControl("SelectedValue", this.loDatos, "_Sistema");

                ewcomboboxTerritorio.DataBindings.Clear();
                ewcomboboxTerritorio.__BindearControl("SelectedValue", this.loDatos, "_Territorio");
                
                _QRVeriFac = this.loDatos._QRVERIFAC;

                // With system 3 the status is just "Certificada" or "Anulada"; otherwise a
                // backslash and the status description follow, e.g. "Anulada\" plus the
                // description of _Estado.
                if (FACTUCERT._FactuCertConfig._Sistema == 3)
                {
                    ewlblEstadoFactura.Text = this.loDatos._Anulado == 0
                        ? "Certificada"
                        : "Anulada";
                }
                else
                {
                    ewlblEstadoFactura.Text = (this.loDatos._Anulado == 0
                                                ? "Certificada"
                                                : "Anulada")
                                                    + "\\" + GetEnumDescriptionEmpresaDemo((EstadoFactuCert)this.loDatos._Estado);
                }
            }
            else
            {
                // For a cancelled invoice the values are copied once from the document, with no
                // data binding, so later changes to the document are not shown.
                ewtextboxFechaExpedicion.Text = _Documento._Hora != null
                    ? _Documento._Hora + " " + _Documento._HusoHora
                    : "";

                txtTerminal.Text = _Documento._Terminal;

                txtCodigoSeguro.Text = _Documento._Csv_Verifac;

                txtFichero.Text = _Documento._Xml_Ce_Verifac;

                ewcomboboxSistema.SelectedValue = this._Documento._Sistema;

                ewcomboboxTerritorio.SelectedValue = this._Documento._Territorio;

                _QRVeriFac = this._Documento._QR_Verifac;

                if (FACTUCERT._FactuCertConfig._Sistema == 3)
                {
                    ewlblEstadoFactura.Text = this.loDatos._Anulado == 0
                        ? "Certificada"
                        : "Anulada";
                }
                else
                {
                    ewlblEstadoFactura.Text = (this.loDatos._Anulado == 0
                                                ? "Certificada"
                                                : "Anulada")
                                                    + "\\" + GetEnumDescriptionEmpresaDemo((EstadoFactuCert)this._Documento._Estado);
                }
            }

            // Hidden by default; shown only for a certified document outside the demo company,
            // with a send type in range and a system other than 3.
            ewlblEntornoEnvio.Visible = false;

            if (loDatos._TipoCert == TipoDocCrearFactura.Certificada && !FunctionsFactuCert._EsEmpresaDemo(""))
            {
                // First and Last of Enum.GetValues give the lowest and highest defined values; the
                // check below is a plain range test, so an undefined number between them also
                // passes.
                int ltMinimo = Convert.ToInt32(Enum.GetValues(typeof(TipoEnvio)).Cast<TipoEnvio>().First());
                int ltMaximo = Convert.ToInt32(Enum.GetValues(typeof(TipoEnvio)).Cast<TipoEnvio>().Last());

                // El sistema sólo debe mostrar la información del WS si la factura es Certificada     
                if (loDatos._TipoEnvio >= ltMinimo && loDatos._TipoEnvio <= ltMaximo)
                {
                    if (FACTUCERT._FactuCertConfig._Sistema != 3)
                    {
                        ewlblEntornoEnvio.Visible = true;
                        if (!(_Documento is obveVanFraAnulada))
                        {
                            ewlblEntornoEnvio.Text = this.GetEnumDescription((TipoEnvio)loDatos._TipoEnvio);
                        }
                        else
                        {
                            ewlblEntornoEnvio.Text = this.GetEnumDescription((TipoEnvio)this._Documento._TipoEnvio);
                        }
                    }
                }
            }

            // The image is built from loDatos._QRVERIFAC in every branch, including the cancelled
            // invoice, whose link text came from the document instead.
            ewImagenQR.Image = this.GenerarImagenQr(this.loDatos._QRVERIFAC);
            ewImagenQR.SizeMode = PictureBoxSizeMode.StretchImage;
        }
    }
}
