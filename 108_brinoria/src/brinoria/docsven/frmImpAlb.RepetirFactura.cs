/*
 * Re-runs invoicing for the document shown in the print dialog, then prints or sends the resulting
 * invoice. _RepetirFactura checks preconditions and copies the dialog's options onto the invoice.
 * It optionally saves extra accounting and corrective data, invoices, and shows any error. If
 * invoicing succeeded or was skipped, it prints and may reload the invoice.
 */
using brinoria.cliente;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.docsven
{

    public partial class frmImpAlb : FormPrintDialog
    {

        /// <summary>
        /// Returns false when the checks or _Facturar fail; when the invoicing block is skipped,
        /// funcRetValue keeps its initial true and printing still runs.
        /// </summary>
        private bool _RepetirFactura(bool llRectificativa, bool llPresentaPrevis, bool llContabilizarCobro, bool llVencimOperacion, bool llContabilizarFactura, bool llConta, bool llRecti)
        {
            bool funcRetValue = true;
            string EmpresaFactura = "";
            CentrosAdministrativosFactura cac = null;
            _AsignarPropiedadesAddons(true);
            if (!_Comprobaciones_Facturar())
            {
                return false;
            }
            // The company is captured up front so the invoice can be reloaded under the same
            // company after printing.
            EmpresaFactura = _Documento._Empresa;
            _cPDF_Email = _DestinoEmail;
            _cPDF_File = _DestinoFichero;
            // Invoicing runs when repeat is ticked or when accounting the invoice is requested.
            if (ewCkRepetir.Checked | llContabilizarFactura)
            {
                _Factura = _Documento;
                _Factura._PresentarPrevisiones = llPresentaPrevis;
                _Factura._ContabilizarCobro = llContabilizarCobro;
                // The customer's expected bank is used only when the collection is accounted;
                // otherwise the account is empty.
                _Factura._ContabilizarCobroCuenta = llContabilizarCobro ? _Factura._Cabecera._oCliente._BancoPrevisto : "";
                // Accounting is also forced when the document already carries a non-blank _Asi
                // value.
                _Factura._ContabilizarFactura = llContabilizarFactura || !string.IsNullOrEmpty(_Documento._Asi.Trim());
                _Factura._Cabecera._FechaFac = dtFecha.Value.Date;
                FacturarFechaOperacion();
                if (llConta)
                {
                    _Factura._DatosAdicionalesFactura._Clonar(datosFacturaContabilizacionImp._DatosAdicionalesFactura);
                    _Factura._Cabecera._DescFac = datosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._DescFac;
                }
                if (llRecti)
                {
                    _Factura._DatosAdicionalesFactura._DatosRectificativa._Clonar(datosFacturaRectificativaImp._DatosRectificativa);
                }
                // Cloned data is saved once, whether one or both of the blocks above filled it.
                if (llConta | llRecti)
                {
                    _Factura._DatosAdicionalesFactura._Save();
                }
                // Administrative centres load only for e-invoicing companies with the option
                // active; otherwise cac stays null.
                if (EW_GLOBAL._Empresa._EFactura && chFacturaElectronicaDoc._Activado)
                {
                    cac = new CentrosAdministrativosFactura(_Factura);
                    cac._Load();
                }
                funcRetValue = _Factura._Facturar(chVencimPorOperacion.Checked);
                if (!funcRetValue && !string.IsNullOrWhiteSpace(_oDocumento._Mensaje_Error))
                {
                    _oDocumento._MessageBox(_oDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // The message is cleared after display so it is not shown twice.
                    _oDocumento._Mensaje_Error = "";
                }
            }
            if (funcRetValue)
            {
                // Index 0 or 1 of the send combo also triggers printing.
                if (chImprimirFactura.Checked || chFacturaElectronicaDoc._Activado || ewcmbEnvioSageConnect.SelectedIndex < 2)
                {
                    _RestablecerCentrosAdministrativos(_Factura, cac);
                    _ImprimirFactura(_oDocumento);
                    if (_RecargarDoc)
                    {
                        // The invoice number is read before _DescargarDatos and reloaded with the
                        // stored company; the flag is then reset.
                        string NumeroFactura = _oDocumento._Cabecera._Factura;
                        _Factura._DescargarDatos();
                        _Factura._Load(EmpresaFactura, NumeroFactura);
                        _RecargarDoc = false;
                    }
                }
            }
            _AsignarPropiedadesAddons(true);
            return funcRetValue;
        }
    }
}
