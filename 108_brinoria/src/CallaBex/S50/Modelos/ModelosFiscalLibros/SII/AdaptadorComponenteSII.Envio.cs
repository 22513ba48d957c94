/*
 * Builds the SII submissions to the AEAT for collections on issued invoices, payments on received
 * invoices and investment goods, and maps the agency's replies back onto the book rows. Each
 * Generar* builder fills a header with the version and the company as holder, turns the rows into
 * records and hands them to a matching *Envio method. When _lEnvioAEAT is false, that method only
 * writes a SOAP file and marks the rows as unsent. Otherwise it saves the request, calls the
 * service, saves the reply and passes each reply line to GenerarRespuestaModelosFactura. Errors
 * build up in the shared _cErrorMessage, and an empty message at the end means success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using brinoria.contabilidad;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        /// <summary>
        /// Maps an intra-community cancellation reply onto the rows. Nothing happens for a null
        /// reply or one whose line list was never instantiated. Otherwise toFilas must hold at
        /// least one row, because its first row supplies the territory used for every reply line.
        /// </summary>
        private void GenerarRespuestaModelos(IRespuestaBajaIntracomunitarias toRespuestaSII, List<ILibroFila> toFilas)
        {
            if (toRespuestaSII != null && toRespuestaSII.RespuestaLineaInstantiated)
            {
                // Every reply line is recorded as a cancellation, unlike the collection and
                // payment replies below, which are recorded as Alta.
                Clases.TipoEnvioModelos loTipo = Clases.TipoEnvioModelos.Baja;
                var tcEstado = toFilas[0]._Territorio;
                for (var lnLinea = 0; lnLinea < toRespuestaSII.RespuestaLinea.Count; lnLinea++)
                {
                    var loRespuestaFactura = (RespuestaFactura) toRespuestaSII.RespuestaLinea.Get(lnLinea);
                    GenerarRespuestaModelosFactura(loRespuestaFactura, loTipo, tcEstado);
                }
            }
        }

        #region Envío de cobros a la AEAT

        /// <summary>
        /// An empty row list returns true without creating or sending anything. Otherwise each
        /// record gathers the collection lines of one invoice.
        /// </summary>
        private bool GenerarCobros(List<ILibroFila> toFilas)
        {
            if (toFilas.Count() <= 0)
            {
                return true;
            }

            ICobrosEmitidas loCobros = _Sii.CreateAltaCobrosEmitidas();

            // Cabecera
            loCobros.Cabecera.IDVersionSii = _VersionSII;
            loCobros.Cabecera.Titular.NIF = _cNifEmpresa;
            loCobros.Cabecera.Titular.NombreRazon = _cNombreEmpresa;

            DatosIVABase loReg = null;
            for (var lnReg = 0; lnReg < toFilas.Count; lnReg++)
            {
                // Rows must actually be DatosIVABase, or the cast throws.
                loReg = (DatosIVABase)toFilas[lnReg];
                var aFacturaCobros = loCobros.RegistroCobros.Create();
                // The holder's NIF is used as the invoice issuer, because these collections belong
                // to invoices the company itself issued.
                GenerarCobrosIdentificacionFactura(ref aFacturaCobros, loReg, loCobros.Cabecera.Titular.NIF);

                // Each line returned by ObtenerLineasFactura becomes one collection entry, and the
                // outer index moves past one row per line. For example, if row 0 yields 3 lines,
                // lnReg goes from 0 to 3, drops back to 2 after the loop, and the for increment
                // starts the next record at row 3.
                foreach (var toRecibo in ObtenerLineasFactura(toFilas, loReg))
                {
                    var aDatosCobro = aFacturaCobros.Cobros.Create();
                    aDatosCobro.Fecha = FormatoFechaSii(toRecibo._FechaRECC);
                    aDatosCobro.Importe = FormatoDecimalSii(toRecibo._ImporteRECC, 12, 2);
                    aDatosCobro.Medio = ObtenerMedioPagoCobro(toRecibo._MedioRECC);
                    // The account or means text is passed as stored, without the Trim that the
                    // payments path applies.
                    aDatosCobro.Cuenta_O_Medio = toRecibo._CuentaODescripcionMedioRECC;
                    aFacturaCobros.Cobros.Add(aDatosCobro);
                    lnReg += 1;
                }
                // Undoes one step, because the for statement adds its own increment.
                lnReg -= 1;

                loCobros.RegistroCobros.Add(aFacturaCobros);
            }

            return GenerarCobrosEnvio(loCobros, toFilas);
        }

        /// <summary>
        /// The invoice number comes from _NumeroFacturaExpedicion when it is not blank. Otherwise
        /// _Factura is used, upper-cased only when _SIIHistMayus is set. For example, a blank
        /// expedition number, _Factura "ab-12" and the flag set give "AB-12". Upper-casing never
        /// touches a non-blank expedition number.
        /// </summary>
        private void GenerarCobrosIdentificacionFactura(ref ICobroEmitida toNuevoCobro, DatosIVABase toCobro,
                                                        string tcNifTitular)
        {
            var lcNumSerieFacturaEmisor = toCobro._NumeroFacturaExpedicion;
            if (string.IsNullOrWhiteSpace(lcNumSerieFacturaEmisor))
            {
                lcNumSerieFacturaEmisor = toCobro._Factura;
                if (toCobro._SIIHistMayus)
                {
                    lcNumSerieFacturaEmisor = lcNumSerieFacturaEmisor.ToUpper();
                }
            }

            toNuevoCobro.IdFactura.IDEmisorFactura.NIF = tcNifTitular;
            toNuevoCobro.IdFactura.NumSerieFacturaEmisor = lcNumSerieFacturaEmisor;
            toNuevoCobro.IdFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(toCobro._FechaExpedicion);
        }

        /// <summary>
        /// Without an actual send, the file is written, the rows are marked without a reply and
        /// true is returned. The text appended to _cErrorMessage is then only an informational
        /// message.
        /// </summary>
        private bool GenerarCobrosEnvio(ICobrosEmitidas toAltasCobros, List<ILibroFila> toFilas)
        {
            if (!_lEnvioAEAT)
            {
                GenerarFicheroSIISoapLevel1("COBROS", toAltasCobros, false);
                GenerarRespuestaModelosSinEnvio(toFilas, false);
                _cErrorMessage += "Ficheros de cobros generados correctamente." + Environment.NewLine;
                return true;
            }

            // The request is saved before sending, and if saving fails the service is never
            // called.
            if (!GuardarFicheroSII("COBROS", false, toAltasCobros))
            {
                return false;
            }

            IRespuestaCobrosEmitidas loRespuestaCobros = null;
            try
            {
                // A thrown exception replaces, rather than appends to, whatever _cErrorMessage
                // held, and the method reports failure.
                loRespuestaCobros = _Sii.AltaCobrosEmitidas(toAltasCobros);
            }
            catch (Exception loEx)
            {
                _cErrorMessage = loEx.Message;
                return false;
            }

            // Here the result of saving the reply is ignored, unlike the save of the request.
            GuardarFicheroSII("COBROS", true, loRespuestaCobros);
            GenerarRespuestaModelos(loRespuestaCobros, toFilas);
            // Any text left in _cErrorMessage, whether it was there before this call or added
            // while the reply was mapped, makes the result false.
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        /// <summary>
        /// Applies each collection reply line as an Alta. The territory comes from the first row,
        /// so the list must not be empty.
        /// </summary>
        private void GenerarRespuestaModelos(IRespuestaCobrosEmitidas toRespuestaSII, List<ILibroFila> toFilas)
        {
            if (toRespuestaSII != null && toRespuestaSII.RespuestaLineaInstantiated)
            {
                var tcEstado = toFilas[0]._Territorio;
                for (var lnLinea = 0; lnLinea < toRespuestaSII.RespuestaLinea.Count; lnLinea++)
                {
                    var loRespuestaFactura = (RespuestaFactura) toRespuestaSII.RespuestaLinea.Get(lnLinea);
                    GenerarRespuestaModelosFactura(loRespuestaFactura, Clases.TipoEnvioModelos.Alta, tcEstado);
                }
            }
        }

        #endregion

        #region Envío de pagos a la AEAT

        /// <summary>
        /// Mirrors GenerarCobros for payments on received invoices, using the same grouping of
        /// consecutive invoice lines and the same index adjustment.
        /// </summary>
        private bool GenerarPagos(List<ILibroFila> toFilas)
        {
            if (toFilas.Count() <= 0)
            {
                return true;
            }

            IPagosRecibidas loPagos = _Sii.CreateAltaPagosRecibidas();

            // Cabecera
            loPagos.Cabecera.IDVersionSii = _VersionSII;
            loPagos.Cabecera.Titular.NIF = _cNifEmpresa;
            loPagos.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
            
            DatosIVABase loReg = null;
            for (var lnReg = 0; lnReg < toFilas.Count; lnReg++)
            {
                loReg = (DatosIVABase)toFilas[lnReg];
                var aFacturaPagos = loPagos.RegistroPagos.Create();
                // No holder NIF is passed here, because on received invoices the issuer is the
                // supplier taken from the row.
                GenerarPagosIdentificacionFactura(ref aFacturaPagos, loReg);

                foreach (var toRecibo in ObtenerLineasFactura(toFilas, loReg))
                {
                    var aDatosPago = aFacturaPagos.Pagos.Create();
                    aDatosPago.Fecha = FormatoFechaSii(toRecibo._FechaRECC);
                    aDatosPago.Importe = FormatoDecimalSii(toRecibo._ImporteRECC, 12, 2);
                    aDatosPago.Medio = ObtenerMedioPagoCobro(toRecibo._MedioRECC);
                    // Trim is applied here, so this field must not be null on payment rows.
                    aDatosPago.Cuenta_O_Medio = toRecibo._CuentaODescripcionMedioRECC.Trim();
                    aFacturaPagos.Pagos.Add(aDatosPago);
                    lnReg += 1;
                }
                // Compensates for the for increment after the lines of one invoice were consumed.
                lnReg -= 1;

                loPagos.RegistroPagos.Add(aFacturaPagos);
            }
            return GenerarPagosEnvio(loPagos, toFilas);
        }

        /// <summary>
        /// Uses the same rule as the collections path for choosing the invoice number, but takes
        /// the issuer NIF and name from the row instead of from the holder.
        /// </summary>
        private void GenerarPagosIdentificacionFactura(ref IPagoRecibida toNuevoPago, DatosIVABase toPago)
        {
            var lcNumSerieFacturaEmisor = toPago._NumeroFacturaExpedicion;
            if (string.IsNullOrWhiteSpace(lcNumSerieFacturaEmisor))
            {
                lcNumSerieFacturaEmisor = toPago._Factura;
                if (toPago._SIIHistMayus)
                {
                    lcNumSerieFacturaEmisor = lcNumSerieFacturaEmisor.ToUpper();
                }
            }

            toNuevoPago.IdFactura.IDEmisorFactura.NIF = toPago._NIF;
            toNuevoPago.IdFactura.IDEmisorFactura.NombreRazon = toPago._NombreRazonSocial;
            toNuevoPago.IdFactura.NumSerieFacturaEmisor = lcNumSerieFacturaEmisor;
            toNuevoPago.IdFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(toPago._FechaExpedicion);
        }

        /// <summary>
        /// Follows the same sequence as GenerarCobrosEnvio: in local-only mode it writes the file
        /// and returns true; otherwise it saves the request, sends it, saves the reply and maps it,
        /// and success depends on _cErrorMessage being empty.
        /// </summary>
        private bool GenerarPagosEnvio(IPagosRecibidas toAltasPagos, List<ILibroFila> toFilas)
        {
            if (!_lEnvioAEAT)
            {
                GenerarFicheroSIISoapLevel1("PAGOS", toAltasPagos, false);
                GenerarRespuestaModelosSinEnvio(toFilas, false);
                _cErrorMessage += "Ficheros de pagos generados correctamente." + Environment.NewLine;
                return true;
            }

            if (!GuardarFicheroSII("PAGOS", false, toAltasPagos))
            {
                return false;
            }

            IRespuestaPagosRecibidas loRespuestaPagos = null;
            try
            {
                loRespuestaPagos = _Sii.AltaPagosRecibidas(toAltasPagos);
            }
            catch (Exception loEx)
            {
                _cErrorMessage = loEx.Message;
                return false;
            }
            GuardarFicheroSII("PAGOS", true, loRespuestaPagos);
            GenerarRespuestaModelos(loRespuestaPagos, toFilas);
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        /// <summary>
        /// Applies each payment reply line as an Alta, with the territory taken from the first row.
        /// </summary>
        private void GenerarRespuestaModelos(IRespuestaPagosRecibidas toRespuestaSII, List<ILibroFila> toFilas)
        {
            if (toRespuestaSII != null && toRespuestaSII.RespuestaLineaInstantiated)
            {
                var tcEstado = toFilas[0]._Territorio;
                for (var lnLinea = 0; lnLinea < toRespuestaSII.RespuestaLinea.Count; lnLinea++)
                {
                    var loRespuestaFactura = (RespuestaFactura) toRespuestaSII.RespuestaLinea.Get(lnLinea);
                    GenerarRespuestaModelosFactura(loRespuestaFactura, Clases.TipoEnvioModelos.Alta, tcEstado);
                }
            }
        }

        #endregion

        #region Envío de bienes a la AEAT

        /// <summary>
        /// Unlike collections and payments, each row becomes its own record, with no grouping. The
        /// communication type of the whole batch is decided by the first row only.
        /// </summary>
        private bool GenerarBienes(List<ILibroFila> toFilas)
        {
            if (toFilas.Count() <= 0)
            {
                return true;
            }

            IAltaBienesInversion loBienes = _Sii.CreateAltaBienesInversion();
            // toFilas[0] is safe here because the empty case already returned.
            GenerarBienesCabecera(ref loBienes, toFilas[0]);

            DatosIVABase loReg = null;
            for (var lnReg = 0; lnReg < toFilas.Count; lnReg++)
            {
                loReg = (DatosIVABase)toFilas[lnReg];
                var loBien = loBienes.RegistroBienesInversion.Create();
                // Only the fiscal year comes from the row. The period is always set to the same
                // enum value, Item0A.
                loBien.PeriodoImpositivo.Ejercicio = Convert.ToString(loReg._Ejercicio).Trim();
                loBien.PeriodoImpositivo.Periodo = CallaBex.SII.Interfaces.Enum.TipoPeriodoType.Item0A;

                GenerarBienesIdentificacionFactura(ref loBien, loReg);
                GenerarBienesDetalleBien(ref loBien, loReg);
                GenerarBienesEntidadSucedida(ref loBien, loReg);

                loBienes.RegistroBienesInversion.Add(loBien);
            }
            return GenerarBienesEnvio(loBienes, toFilas);
        }

        /// <summary>
        /// Fills one of two sets of fields. If a delivery identification is present, the
        /// regularization already made is sent and the annual prorrata is forced to 0 when
        /// _IdentificacionEntregaBienSujetaOExenta is 1 and to 100 for any other value. Otherwise
        /// the row's own prorrata and annual regularization are sent, and the delivery fields stay
        /// unset.
        /// </summary>
        private void GenerarBienesDetalleBien(ref IBienInversion toFS, DatosIVABase toReg)
        {
            toFS.DetalleBienInversion.IdentificacionBien = toReg._IdentificacionBien;
            toFS.DetalleBienInversion.FechaInicioUtilizacion = FormatoFechaSii(toReg._FechaInicio);
            var lcIdentificacionEntrega = toReg._IdentificacionEntrega;
            if (!string.IsNullOrWhiteSpace(lcIdentificacionEntrega))
            {
                toFS.DetalleBienInversion.IdentificacionEntrega = lcIdentificacionEntrega;
                toFS.DetalleBienInversion.RegularizacionDeduccionEfectuada =
                    FormatoDecimalSii(toReg._RegularizacionDeduccionEfectuada, 12, 2);
                var lnValorILISP = (toReg._IdentificacionEntregaBienSujetaOExenta == 1 ? 0 : 100);
                toFS.DetalleBienInversion.ProrrataAnualDefinitiva = FormatoDecimalSii(lnValorILISP, 3, 2);
            }
            else
            {
                toFS.DetalleBienInversion.ProrrataAnualDefinitiva = FormatoDecimalSii(toReg._ProrrataAnualDefinitiva, 3, 2);
                toFS.DetalleBienInversion.RegularizacionAnualDeduccion = FormatoDecimalSii(toReg._RegularizacionAnualDeduccion, 12, 2);
            }
            // The agreement registration number is set in both branches, whatever its value.
            toFS.DetalleBienInversion.NumRegistroAcuerdoFacturacion = toReg._Autorizacion;
        }

        /// <summary>
        /// A successor entity is added only when _lVersion11oSuperior is set and the trimmed NIF is
        /// not blank. EntidadSucedidaInstantiated is switched on before its fields are written.
        /// </summary>
        private void GenerarBienesEntidadSucedida(ref IBienInversion toFS, DatosIVABase toReg)
        {
            var lcSIINifSuc = toReg._SIINifSuc.Trim();
            if (_lVersion11oSuperior && !string.IsNullOrWhiteSpace(lcSIINifSuc))
            {
                toFS.DetalleBienInversion.EntidadSucedidaInstantiated = true;
                toFS.DetalleBienInversion.EntidadSucedida.NIF = lcSIINifSuc;
                toFS.DetalleBienInversion.EntidadSucedida.NombreRazon = toReg._SIIRazSuc.Trim();
            }
        }

        /// <summary>
        /// With the NIF type, only the NIF field is filled. Any other type fills IDOtro with the
        /// country code, the ID type and the ID, and a blank ID is replaced by the country letters.
        /// </summary>
        private void GenerarBienesIdentificacionFactura(ref IBienInversion toFS, DatosIVABase toReg)
        {
            var loTipoID = toReg._TipoIdentificacion; // 01-NIF/CIF, 02-Pasaporte, 03-Docto.Oficial extranjeria, 04-Certificado Titular, 05-Certificado Registral, 06-Otro Documento, 07-No censado
            var lcIDNIF = toReg._NIF.Trim();
            var lcCodPais = toReg._LetraPais.Trim();

            toFS.IDFactura.IDEmisorFactura.NombreRazon = toReg._NombreRazonSocial.Trim();
            if (loTipoID == TipoIdentificacionFiscal.NIF)
            {
                toFS.IDFactura.IDEmisorFactura.NIF = lcIDNIF;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(lcIDNIF))
                {
                    lcIDNIF = lcCodPais;
                }
                toFS.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = true;
                toFS.IDFactura.IDEmisorFactura.IDOtro.CodigoPais = ObtenerCodigoPais(lcCodPais);
                toFS.IDFactura.IDEmisorFactura.IDOtro.IDType = ObtenerIdentificacionFiscal(loTipoID);
                toFS.IDFactura.IDEmisorFactura.IDOtro.ID = lcIDNIF;
            }

            // Unlike the collection and payment paths, _Factura is always used here and
            // _NumeroFacturaExpedicion is not consulted. The date sent is the acquisition date of
            // the good, not the expedition date.
            var lcNumSerieFacturaEmisor = toReg._Factura;
            if (toReg._SIIHistMayus)
            {
                lcNumSerieFacturaEmisor = lcNumSerieFacturaEmisor.ToUpper();
            }
            toFS.IDFactura.NumSerieFacturaEmisor = lcNumSerieFacturaEmisor;
            toFS.IDFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(toReg._FechaAdquisicionBien);
        }

        private void GenerarBienesCabecera(ref IAltaBienesInversion toAltasBien, ILibroFila toFila)
        {
            // A next-send value of 0 is treated as a first submission, so rows with no send type
            // set go out as Alta (A0); any other value other than Alta becomes a modification (A1).
            if (toFila._ProximoEnvio == Clases.TipoEnvioModelos.Alta || toFila._ProximoEnvio == 0)
            {
                toAltasBien.Cabecera.TipoComunicacion = CallaBex.SII.Interfaces.Enum.ClaveTipoComunicacionType.A0;
            }
            else
            {
                toAltasBien.Cabecera.TipoComunicacion = CallaBex.SII.Interfaces.Enum.ClaveTipoComunicacionType.A1;
            }

            // The version and the holder are set the same way as in the collection and payment
            // headers.
            toAltasBien.Cabecera.IDVersionSii = _VersionSII;
            toAltasBien.Cabecera.Titular.NIF = _cNifEmpresa;
            toAltasBien.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
        }

        #endregion

    }
}
