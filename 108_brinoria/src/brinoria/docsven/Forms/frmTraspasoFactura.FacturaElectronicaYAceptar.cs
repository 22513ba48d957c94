/*
 * Runs the invoice-transfer dialog's electronic-invoice check, currency setup and accept button.
 * The electronic-invoice checkbox refuses to turn on, with a warning, when the document's client
 * is not set up to print electronic invoices. Currency setup fills a virtual document that the
 * currency control works on. Accept copies the control values into form fields only when Valid()
 * passes.
 */
using System;
using System.Windows.Forms;
using brinoria.docsven.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.docsven.UserControls;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;



namespace brinoria.docsven.Forms
{
    /// <summary>
    /// Clase que se utilizará para añadir nuevos campos a la factura que vayamos a traspasar.
    /// </summary>
    public partial class frmTraspasoFactura : FormDialog
    {
        #region -- Form Events --

        /// <summary>
        /// Setting tbChecked to false through the ref parameter is how this handler rejects the
        /// check. With no document loaded, the request is left unchanged.
        /// </summary>
        private void ChFacturaElectronicaDoc__OnCreateChecked(ref bool tbChecked)
        {
            if ((_Documento != null) &&
                (tbChecked) &&
                (!_Documento._Cabecera._oCliente._ImprimirFacturaElectronica)

            )
            {
                tbChecked = false;
                FUNCTIONS._MessageBox("Imposible crear factura electrónica." +
                                                    Environment.NewLine +
                                                    "No se pueden crear facturas electrónicas para el cliente del documento revise la configuración de factura electrónica del cliente.",
                                                    "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region -- Methods --



        private void divisaInicializarControles()
        {
            _EsDivisaEmpresa = ewbase.Divisa._EsDivisaEmpresa(_Documento._Divisa);//Indica si la divisa del documento es la de la empresa.

            // The currency control works on _DocumentoVirtual, so it is given the real document's
            // client and currency and the chosen invoice date before being attached.
            _DocumentoVirtual._Cabecera._Cliente = _Documento._Cabecera._Cliente;

            _DocumentoVirtual._Fecha = ewFecha.Value.Date;
            _DocumentoVirtual._Divisa = _Documento._Divisa;

            _oDivisaDocumentos._Documento = (IDivisaOperable)_DocumentoVirtual;
            // The document's existing exchange rate is handed over as the rate to compare against.
            _oDivisaDocumentos._CotizacionAComparar = _Documento._Cambio;

            // The control is disabled for the company currency, and the currency combo stays
            // read-only in every case.
            _oDivisaDocumentos.Enabled = !_EsDivisaEmpresa;
            _oDivisaDocumentos._ReadOnlyoCmbDivisa = true;
        }

        #endregion

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // If Valid() fails, setting DialogResult to None keeps the dialog open despite the
            // click.
            if (Valid())
            {
                _dFechaFactura = ewFecha.Value.Date;
                _dFechaOperacion = ewFechaOperacion.Value.Date;
                _lVencimFechaOperacion = chVencimPorOperacion.Checked;
                _cAlmacenFactura = txtAlmacen._Codigo;
                _lVisualizarFactura = chkOpVisualizar.Checked;
                _ContabilizarFactura = ewchkContabilizarFactura.Checked;
                // Without _lSageNetwork, the fixed value 2 is stored instead of the combo
                // selection.
                _EnviarFacturaSageNetwork = _lSageNetwork ? ewcmbEnvioSageConnect.SelectedIndex : 2;
                _DatosFraElectronicaDoc = ewchkCrearFacturaElectronica._Activado ? ewchkCrearFacturaElectronica._DatosFraElectronicaDoc : null;
                // The rate is cleared first, so company-currency invoices carry no rate. Only a
                // foreign currency takes the rate from the currency control.
                _nCambioFactura = null;
                if (!_EsDivisaEmpresa)
                    _nCambioFactura = _oDivisaDocumentos._Cambio;
            }
            else
                DialogResult = DialogResult.None;

        }
    }
}
