/*
 * Updates the invoice and ticket certification stamp controls on _Mantegrid from stored additional
 * data, and extends deletion. _RefrescarSellos resolves the invoice additional data, reloading it
 * when needed, and passes its state and system to FunctionsFactuCert._RevisarSello. For TBAI
 * documents it also loads ticket data and reviews the ticket stamps with that data's state.
 * _Delete extends the base deletion for TBAI documents.
 */
using gardenix.factucert.Negocio.Clases;
using System.Diagnostics.CodeAnalysis;
using brinoria.interficies;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        #region Funciones

        [ExcludeFromCodeCoverage]
        public void _RefrescarSellos(string tcEmpresa, string tcNumero, string tcLetra, bool refresh = true)
        {
            // The header's invoice number decides whether invoice data is consulted and which
            // record is loaded.
            string lcNumero = _Documento._Cabecera._Factura;

            // True only when data is already held for an invoice number different from the
            // header's, so a cleared header number still leads into the reload block.
            bool llExisteRegistro = _oDatosAdicionalesFactura != null && _Documento._Cabecera._Factura != _oDatosAdicionalesFactura._Numero;

            // Created before any use below, so later member accesses never hit null.
            if (_oDatosAdicionalesFactura == null)
                _oDatosAdicionalesFactura = new DatosAdicionalesFacturarAlbaran();

            if (!_IsDocumentTBAI())
                FunctionsFactuCert._RevisarSello(_Mantegrid, _oSelloTickCertEnv, _oSelloTickCertNoEnv, _oSelloTickCertIncidEnv,
                _oSelloTickCertRechaz, _oSelloTickCertificado, null, false, 0, null, 0, null, true);

            if (!string.IsNullOrWhiteSpace(lcNumero) || llExisteRegistro)
            {
                // The reload is skipped only when refresh is false and the held record already
                // matches; e.g. header "15", held "15", refresh false keeps the current data.
                if (_oDatosAdicionalesFactura._Numero != lcNumero || refresh)
                {
                    _oDatosAdicionalesFactura._Load(_Documento._Empresa, lcNumero);
                }

                FunctionsFactuCert._RevisarSello(_Mantegrid, _oSelloTickCertEnv, _oSelloTickCertNoEnv, _oSelloTickCertIncidEnv,
                    _oSelloTickCertRechaz, _oSelloTickCertificado, false, 0, null, 0);

                FunctionsFactuCert._RevisarSello(_Mantegrid, _oSelloFactCertEnv, _oSelloFactCertNoEnv, _oSelloFactCertIncidEnv,
                _oSelloFactCertRechaz, _oSelloFactCertificada, _oSelloCertificadaEnviadaConAvisos, _IsFacturaCERTIFICADA(),
                _oDatosAdicionalesFactura._Estado, null, 0, _oDatosAdicionalesFactura._Sistema, false);
            }

            // TBAI ticket state comes from DatosTicket, loaded with the given company, number and
            // letter plus _Ejercicio.
            if (_IsDocumentTBAI())
            {
                if (_oDatosAdicionales == null)
                    _oDatosAdicionales = new DatosTicket();

                FunctionsFactuCert._RevisarSello(_Mantegrid, _oSelloFactCertEnv, _oSelloFactCertIncidEnv, _oSelloFactCertRechaz,
                    _oSelloFactCertNoEnv, _oSelloFactCertificada, _oSelloCertificadaEnviadaConAvisos, false, 0, null, 0, null, false);

                ((DatosTicket)_oDatosAdicionales)._Load(tcEmpresa, tcNumero, tcLetra, _Ejercicio);

                FunctionsFactuCert._RevisarSello(_Mantegrid, _oSelloTickCertEnv, _oSelloTickCertNoEnv, _oSelloTickCertIncidEnv,
                    _oSelloTickCertRechaz, _oSelloTickCertificado, null, _IsTicketCERTIFICADO(),
                    _oDatosAdicionales._Estado, null, -200, _oDatosAdicionales._Sistema, true);
            }
        }

        public override bool _Delete()
        {
            bool llreturn = base._Delete();
            // Additional data is removed only after the base delete succeeds and only in the After
            // phase, so a failed or Before-phase call leaves it intact.
            if (llreturn && _Documento != null && _eBeforeAfter == TipoExecute.After && _IsDocumentTBAI())
                _DatosAdicionales._Delete();

            return llreturn;
        }

        #endregion
    }
}
