/*
 * Cancels a transfer from the transfer form, with a warning, in two cases, and only when the
 * add-on is active. _Init must run first: FindControls resolves the form and its controls by name,
 * then the Accept handler is attached. A control that is not found stays null, and the checks that
 * need it return false. The handler first loads the document matching the series and number typed
 * in the form and refuses if it is certified. It then refuses a ticket transfer of an order that
 * has advance payments while certification system 2 is active.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.botones;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmTraspasoFactuCert : frmBaseFactuCert
    {
        protected frmTraspaso _oFormTraspaso;
        protected btDocAceptar _oButtonAceptar;
        protected ewradiobutton _oRadioTicket;
        protected ewradiobutton _oRadioAlbaran;
        protected ewtextbox _oTxtNumAlb;
        protected txtSerie _oSerie;

        public frmTraspasoFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {

        }

        public override void _Init()
        {
            // FindControls must come before SubscripcionEventos, which reads _oButtonAceptar and
            // attaches nothing if it is null.
            FindControls();
            SubscripcionEventos();
        }

        private void FindControls()
        {
            _oFormTraspaso = (frmTraspaso)_oForm;
            _oButtonAceptar = _FindControl<btDocAceptar>();
            _oRadioTicket = (ewradiobutton)_oFormTraspaso._FindControl("ewradioTicket");
            _oRadioAlbaran = (ewradiobutton)_oFormTraspaso._FindControl("ewradioAlbaran");
            _oTxtNumAlb = (ewtextbox)_oFormTraspaso._FindControl("ewtxtNumAlb");
            _oSerie = (txtSerie)_oFormTraspaso._FindControl("txtSerieDestino");
        }

        private void SubscripcionEventos()
        {
            if (_oButtonAceptar != null)
            {
                // OnClickInvalidate passes tlCancel by ref, and setting it to true is what stops
                // the transfer.
                _oButtonAceptar.OnClickInvalidate += ButtonAceptar_OnClickInvalidate;
            }
        }

        private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // When the add-on is off, neither check runs and tlCancel keeps the value it arrived
            // with.
            if (!_AddonActivado())
                return;

            string lcMensaje = "";
            // lcMensaje is only shown when AlbaranCertificado returns true, which is also the only
            // case where it has been filled.
            if (AlbaranCertificado(ref lcMensaje))
            {
                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                       MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlCancel = true;
            }

            // This check runs even when the first one already cancelled, so the user may see both
            // warnings one after the other.
            if (EsPedidoConEntregasYCertificacionActiva())
            {
                lcMensaje = "Imposible traspasar a ticket." + Environment.NewLine +
                "La serie seleccionada es certificable y tiene entregas a cuenta." + Environment.NewLine +
                "Es necesario gestionar las entregas a cuenta desde clientes." + Environment.NewLine +
                "Elimine las entregas a cuenta en el pedido, traspase a tickets y añada los cobros desde el ticket.";
                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                       MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlCancel = true;
            }
        }

        /// <summary>
        /// Returns true only when a series and a number are present, ticket or albarán mode is
        /// chosen, the document loads and its certified flag is set. For example, with both radios
        /// unchecked it returns false without loading anything.
        /// </summary>
        private bool AlbaranCertificado(ref string tcMensaje)
        {
            string letra = _oSerie != null ? _oSerie._Codigo : "";
            string numero = _oTxtNumAlb != null && !string.IsNullOrEmpty(_oTxtNumAlb.Text) ? _oTxtNumAlb.Text : "";

            // Values that are blank or made only of spaces end the check early, so nothing is
            // loaded.
            if (string.IsNullOrWhiteSpace(numero) || string.IsNullOrWhiteSpace(letra))
                return false;

            if (_oRadioTicket != null && _oRadioTicket.Checked || _oRadioAlbaran != null && _oRadioAlbaran.Checked)
            {
                bool certificada = false;
                // The using block disposes obveVanTPV whether or not _Load succeeds.
                using(var doc = new obveVanTPV())
                {
                    if (doc._Load(_oFormTraspaso._Documento._Empresa,
                    numero,
                    letra))
                    {
                        if (doc._TipoDocumento != eTipoDocumento.Ticket)
                        {
                            // A document that is not a ticket counts as certified only through the
                            // invoice number in its header; with no invoice number it stays
                            // uncertified.
                            if (!string.IsNullOrWhiteSpace(doc._Cabecera._Factura))
                            {
                                DatosAdicionalesFacturarAlbaran datosAdicionalesFacturarAlbaran = new DatosAdicionalesFacturarAlbaran();
                                datosAdicionalesFacturarAlbaran._Load(doc._Empresa, doc._Cabecera._Factura);
                                certificada = datosAdicionalesFacturarAlbaran._IsFacturaCERTIFICADA();
                                // The message is set before the result is known, but the caller
                                // only uses it when certificada is true.
                                tcMensaje = "Albarán Certificado. Imposible modificar los datos del albarán.";
                            }
                        }
                        else if (doc._TipoDocumento == eTipoDocumento.Ticket)
                        {
                            // A ticket keeps its certification data in the "FACTUCERT" addon entry
                            // of the loaded document, which is cast to reach its DatosTicket.
                            DatosTicket datosTicket = (DatosTicket)((gardenix.factucert.Negocio.Documentos.ExtensionAlbaranVenta)doc._Addons["FACTUCERT"])._DatosAdicionales;
                            certificada = datosTicket._IsFacturaCERTIFICADA();
                            tcMensaje = "Ticket Certificado. Imposible modificar los datos del ticket.";
                        }
                    }
                }

                if(certificada)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True only for an order sent to ticket mode when the config is active, _Sistema is 2,
        /// there is at least one advance payment, and FACTUCERT.SerieNoCertificada returns false
        /// for the series. That series comes from the destination box, or from the order's own
        /// letter when the box was not found.
        /// </summary>
        private bool EsPedidoConEntregasYCertificacionActiva()
        {
            bool esPedidoConEntregaYFacturacionCert = false;
            if (_oFormTraspaso._Documento is obveVanPED && _oRadioTicket != null && _oRadioTicket.Checked)
            {
                obveVanPED documento = (obveVanPED)_oFormTraspaso._Documento;
                if (FACTUCERT._FactuCertConfig._Activar && FACTUCERT._FactuCertConfig._Sistema == 2 && documento._Entregas.Count > 0 && !FACTUCERT.SerieNoCertificada(_oSerie != null ? _oSerie._Codigo : documento._Letra))
                {
                    esPedidoConEntregaYFacturacionCert = true;
                }
            }
            return esPedidoConEntregaYFacturacionCert;
        }
    }
}
