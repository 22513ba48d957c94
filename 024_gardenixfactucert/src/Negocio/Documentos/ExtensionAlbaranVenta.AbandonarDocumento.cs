/*
 * Extends the base routine for leaving a sales delivery note with certified-invoicing rules. It
 * runs the base routine first. In the After phase it then rejects moving a document dated before
 * the certified-invoicing registration date to a date on or after it, restores the original date
 * and sets an error message. When abandoning succeeds, it can review VeriFactu extra data. In the
 * Before phase, or in the After phase for an empty TBAI document, it also unloads or deletes the
 * extra data, clears the key, refreshes any visible invoice or ticket stamps and drops the
 * extra-data objects.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.db;
using brinoria.interficies;
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        #region ABANDONAR DOCUMENTO
        public override System.Boolean _Abandonar_Documento(System.Boolean tbNoValidarDocumento = false, System.Boolean tlSalirDocumento = false)
        {
            // The base result is kept for the later steps, but the date check below returns false
            // even when the base routine succeeded.
            Boolean _Abandonar_Documento = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

            DateTime FechaOriginal;

            // If the stored start date converts to DateTime.MinValue, the date check is skipped
            // entirely.
            FechaOriginal = Convert.ToDateTime(_dtFechaInicio);

            //Si la fecha original es anterior a la fecha de alta de la facturación certificada y se ha cambiado a una posterior
            if (_eBeforeAfter == TipoExecute.After &&
                                FechaOriginal != DateTime.MinValue &&
                                    FechaOriginal != _Documento._Fecha &&
                                        !FunctionsFactuCert.FechaFacturaPosterior(FechaOriginal) &&
                                            FunctionsFactuCert.FechaFacturaPosterior(_Documento._Fecha))
            {
                //Forzamos la fecha original del documento
                _Documento._Fecha = FechaOriginal;
                // The message shows the registration date from the certified-invoicing
                // configuration in short date format.
                _Mensaje_Error = "Documento generado con anterioridad a la fecha de alta de la facturación certificada: " +
                                        FACTUCERT._FactuCertConfig._Fec_Alta.ToShortDateString() + "." +
                                            Environment.NewLine + Environment.NewLine +
                                                "Imposible cambiar la fecha a una fecha igual o posterior a dicha fecha.";
                // Returning here skips all clean-up, so extra data, the key and the stamps stay as
                // they were.
                return false;
            }

            //Si esta marcado el cliente como VeriFactu se revisan los datos adicionales de VeriFactu
            if (_Abandonar_Documento && _eBeforeAfter == TipoExecute.After && _VeriFactu)
                RevisarDatosAdicionalesVeriFactu();

            // True only after a successful abandon in the After phase, when the document has no
            // lines and is a TBAI document. In that case the stored extra data is deleted rather
            // than just unloaded.
            Boolean lBorrarDatos = _Abandonar_Documento &&
                                        _eBeforeAfter == TipoExecute.After &&
                                            _Documento._Lineas.Count == 0 &&
                                                _IsDocumentTBAI();

            // In the Before phase, clean-up runs on every successful abandon. In the After phase
            // it runs only when lBorrarDatos is set.
            if (_Abandonar_Documento && (_eBeforeAfter == TipoExecute.Before || lBorrarDatos))
            {
                if (_oDatosAdicionalesFactura != null)
                {
                    _oDatosAdicionalesFactura._DescargarDatos();
                }

                _cKey = String.Empty;

                //Revisamos que sello de FacturaCertificada o TicketCertificado tenemos pintado
                if ((_oSelloFactCertEnv != null && _oSelloFactCertEnv.Visible) ||
                        (_oSelloCertificadaEnviadaConAvisos != null && _oSelloCertificadaEnviadaConAvisos.Visible) ||
                            (_oSelloFactCertNoEnv != null && _oSelloFactCertNoEnv.Visible) ||
                                (_oSelloFactCertIncidEnv != null && _oSelloFactCertIncidEnv.Visible) ||
                                    (_oSelloFactCertRechaz != null && _oSelloFactCertRechaz.Visible) ||
                                        (_oSelloFactCertificada != null && _oSelloFactCertificada.Visible))
                {
                    // Called only when at least one of the six invoice stamps is visible. It
                    // receives all six stamps plus false and 0.
                    FunctionsFactuCert._RevisarSello(_Mantegrid,
                                                        _oSelloFactCertEnv,
                                                            _oSelloFactCertNoEnv,
                                                                _oSelloFactCertIncidEnv,
                                                                    _oSelloFactCertRechaz,
                                                                        _oSelloFactCertificada,
                                                                            _oSelloCertificadaEnviadaConAvisos,
                                                                                false, 0);
                }

                //Revisamos que sello de TicketCertificado tenemos pintado
                if ((_oSelloTickCertEnv != null && _oSelloTickCertEnv.Visible) ||
                        (_oSelloTickCertNoEnv != null && _oSelloTickCertNoEnv.Visible) ||
                            (_oSelloTickCertIncidEnv != null && _oSelloTickCertIncidEnv.Visible) ||
                                (_oSelloTickCertRechaz != null && _oSelloTickCertRechaz.Visible) ||
                                    (_oSelloTickCertificado != null && _oSelloTickCertificado.Visible))
                {
                    // The ticket set has five stamps, so null fills the slot that the invoice call
                    // uses for the sent-with-warnings stamp, and the trailing true is passed only
                    // here.
                    FunctionsFactuCert._RevisarSello(_Mantegrid,
                                                        _oSelloTickCertEnv,
                                                            _oSelloTickCertNoEnv,
                                                                _oSelloTickCertIncidEnv,
                                                                    _oSelloTickCertRechaz,
                                                                        _oSelloTickCertificado,
                                                                            null,
                                                                                false, 0, null, 0, null, true);
                }

                //Si el objeto existe lo liberamos
                if (_oDatosAdicionales != null)
                {
                    if (lBorrarDatos)
                    {
                        // The record is identified by the company together with the document
                        // letter joined to the number.
                        _oDatosAdicionales._Delete(_Documento._Empresa, _Documento._Letra + _Documento._Numero);
                    }
                    else
                    {
                        _oDatosAdicionales._DescargarDatos();
                    }
                }
                // Both references are cleared even when the objects were already null, so later
                // code does not reuse objects from this document.
                _oDatosAdicionalesFactura = null;
                _oDatosAdicionales = null;
            }
            // Reached only when the date change was not rejected, and returns the base routine's
            // result unchanged.
            return _Abandonar_Documento;
        }
        #endregion
    }
}
