/*
 * Fills the additional-invoice-data fields from either a sales, TPV or purchase document, or from
 * an accounting entry. Both overloads return true without doing anything when the invoice number
 * is blank. Otherwise they set the user, company, number and account. The document overload then
 * validates the cadastral reference and loads table data. The entry overload hands the entry to
 * each data section's _Load and copies its SII values.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.docscompra;
using Newtonsoft.Json;

namespace brinoria.contabilidad
{
    public partial class DatosAdicionalesFactura : IDatosAdicionalesFactura
    {
        private bool Load(dynamic toFactura)
        {
            // A blank invoice number leaves every field untouched but still reports success.
            if (string.IsNullOrWhiteSpace(toFactura._Cabecera._Factura)) { return true; }
            _cUsuario = _cUsuarioS50;
            _cEmpresa = toFactura._Empresa;
            _cNumero = toFactura._Cabecera._Factura;
            // Sales and TPV documents supply the customer account and description, and purchase
            // invoices supply the supplier. Any other type keeps the previous _cCuenta.
            if (toFactura is obveVanFRA || toFactura is obveVanTPV)
            {
                _cCuenta = toFactura._Cabecera._Cliente;
                _DatosGenerales._DescFac = toFactura._Cabecera._DescFac;
            }
            else if (toFactura is ewDocCompraFACTURA)
            {
                _cCuenta = toFactura._Cabecera._Proveedor;
            }

            ValidarAsignarReferenciaCatastral(toFactura);
            CargarDatosTabla();
            return true;
        }
        private bool Load(IAsientos toAsiento)
        {
            if (string.IsNullOrWhiteSpace(toAsiento._Factura)) { return true; }
            _cUsuario = _cUsuarioS50;
            _cEmpresa = toAsiento._Empresa;
            _cNumero = toAsiento._Factura;
            _cCuenta = toAsiento._Cuenta_Cliente(0);
            // The supplier account at index 0 is used only when the customer account at index 0 is
            // blank.
            if (string.IsNullOrWhiteSpace(_cCuenta)) { _cCuenta = toAsiento._Cuenta_Proveedor(0); }

            _DatosRectificativa._Load(toAsiento);
            _DatosGenerales._Load(toAsiento);
            _DatosDevengo._Load(toAsiento);
            _DatosArt25._Load(toAsiento);
            _DatosExenta._Load(toAsiento);
            _DatosReferenciasCatastrales._Load(toAsiento);
            _DatosDOI._Load(toAsiento);
            #region SII
            // The cast throws InvalidCastException for any IAsientos that is not an Asientos.
            var vDatosSII = ((Asientos)toAsiento)._DatosSII;
            _nSIICausaNoSujeta = vDatosSII._SIICausaNoSujeta;
            _cSIINumDER = vDatosSII._SIINumDER;
            // Values are trimmed, then right-aligned to 60 characters, so "A12" becomes 57 spaces
            // followed by "A12". Longer values are not cut.
            _cSIINumIni = vDatosSII._SIINumIni.Trim().PadLeft(60, ' ');
            _cSIINumFin = vDatosSII._SIINumFin.Trim().PadLeft(60, ' ');
            _nSIICuotaAIEM = vDatosSII._SIICuotaAIEM;
            _cSIICAC = vDatosSII._SIICAC;
            _nSIICuotaCAC = vDatosSII._SIICuotaCAC;
            _bSIIExenCAC = vDatosSII._SIIExenCAC;
            _bSIIRegSusCAC = vDatosSII._SIIRegSusCAC;
            _bSIIEnCaDep = vDatosSII._SIIEnCaDep;
            #endregion
            return true;
        }
    }
}
