/*
 * Extends the sales delivery note save: once the base save succeeds in the After phase, it resyncs
 * the certification type stored in the additional data with the type set for the document's series
 * and saves that data again, returning the base result unchanged.
 */
using System;
using System.Data.SqlClient;
using brinoria.db;
using brinoria.interficies;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        public override bool _Save(bool tbForzarGuardarLineas = false)
        {
            bool r = base._Save(tbForzarGuardarLineas);

            if (r && _eBeforeAfter == TipoExecute.After && _DatosAdicionales != null && !string.IsNullOrWhiteSpace(_oDatosAdicionales._Numero) && _IsDocumentTBAI())
            {
                if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                {
                    DateTime dtFechaInicio = Convert.ToDateTime(_dtFechaInicio);

                    // Uses the start date only when it is set and differs from the document date;
                    // a MinValue start date falls back to _Fecha.
                    DateTime dtFecha = ((dtFechaInicio != DateTime.MinValue && dtFechaInicio != _Documento._Fecha) ? dtFechaInicio : _Documento._Fecha);

                    // r is already true here, so this exits early without changing the result.
                    if (FACTUCERT.SerieCertificadaFacturaAnteriorAlta(_Documento._Letra, dtFecha))
                        return true;

                    TipoDocCrearFactura eCertificada = FunctionsFactuCert._TipoCertificacionSerie(_Documento._Letra);

                    if ((_oDatosAdicionales._TipoCert != eCertificada || _Documento._Lineas.Count == 0) && !string.IsNullOrWhiteSpace(_Documento._Numero))
                    {
                        _oDatosAdicionales._Load(_Documento);

                        // A stored Certificada type is kept even when the series type differs.
                        if (_oDatosAdicionales._TipoCert != TipoDocCrearFactura.Certificada)
                            _oDatosAdicionales._TipoCert = eCertificada;

                        ((DatosTicket)_oDatosAdicionales)._Save();
                    }
                }
            }

            return r;
        }
    }
}
