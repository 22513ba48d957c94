/*
 * Decides whether a sales delivery note's invoice counts as certified, or certified and sent, and
 * extends loading and creation. On load it refreshes the stamps when the document identity or
 * invoice number differs from the last refresh, tracked in _cKey. Load and new both record the
 * document date in _dtFechaInicio.
 */
using Newtonsoft.Json;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.docventatpv;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        public override bool _IsFacturaCERTIFICADA()
        {
            // Both paths need the additional invoice data. The else belongs to the inner if, so
            // the ticket check runs only when the invoice-number-and-Certificada test fails.
            if (_oDatosAdicionalesFactura != null)
                if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura) && _oDatosAdicionalesFactura._TipoCert == TipoDocCrearFactura.Certificada)
                    return true;
                else if (_Documento is obveVanTPV && ((obveVanTPV)_Documento)._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranVenta && _IsTicketCERTIFICADO())
                    return true;
            return false;
        }

        public override bool _IsFacturaCERTIFICADAEnviada()
        {
            // The short circuit reads _Estado only after _IsFacturaCERTIFICADA has confirmed that
            // _oDatosAdicionalesFactura is not null.
            return (_IsFacturaCERTIFICADA() && _oDatosAdicionalesFactura._Estado >= 2);
        }

        #region few metodos

        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            bool lb = base._Load(tcEmpresa, tcNumero, tcLetra);
            if (lb && _eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                string lcKey = tcEmpresa + tcNumero + tcLetra + _Documento._Cabecera._Factura + _Documento._Asi;
                bool lbForzarMostrarSellos = _oDatosAdicionalesFactura != null && _Documento._Cabecera._Factura != _oDatosAdicionalesFactura._Numero;
                if (_cKey != lcKey || lbForzarMostrarSellos)
                {
                    bool lbPaso = FunctionsFactuCert._MostrarSellos;
                    // The global flag is forced on for the refresh, then restored to its earlier
                    // value.
                    FunctionsFactuCert._MostrarSellos = true;
                    _RefrescarSellos(tcEmpresa, tcNumero, tcLetra, lbForzarMostrarSellos);
                    // The key is stored only after refreshing, so reloading the same unchanged
                    // document skips the refresh.
                    _cKey = lcKey;
                    FunctionsFactuCert._MostrarSellos = lbPaso;
                }
            }
            _dtFechaInicio = _Documento._Fecha;
            return lb;
        }

        public override bool _New(string tcEmpresa, string tcNumero = "", string tcLetra = "")
        {
            bool lb = base._New(tcEmpresa, tcNumero, tcLetra);
            _dtFechaInicio = _Documento._Fecha;
            return lb;
        }
        #endregion
    }
}
