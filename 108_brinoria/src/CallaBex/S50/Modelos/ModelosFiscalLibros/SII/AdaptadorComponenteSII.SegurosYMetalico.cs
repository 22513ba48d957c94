/*
 * Builds SII submissions for investment goods, insurance operations (altas and bajas) and cash
 * collections from ledger rows that are all cast to DatosIVABase. Each builder fills a header once
 * from the first row, adds one record per row, then hands the batch to its sending method. In
 * local mode (_lEnvioAEAT false) the sending method only writes a file and marks the rows through
 * GenerarRespuestaModelosSinEnvio. Otherwise it logs the request, calls _Sii, logs the reply and
 * maps each reply line back onto the models. All paths share _cErrorMessage, which carries both
 * success text and errors and decides the boolean result.
 */
using System;
using System.Linq;
using CallaBex.SII.Interfaces.Enum;
using System.Collections.Generic;
using System.IO;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        #region envíos

        /// <summary>
        /// manda a generar un fichero de bienes de inversion
        /// </summary>
        private bool GenerarBienesEnvio(CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.IAltaBienesInversion toAltasBien,
                     List<CallaBex.S50.Modelos.Interficies.ILibroFila> toFilas)
        {
            //-----------------------------------------------------------------
            // si no se envia a aeat (modo local)--
            //-----------------------------------------------------------------
            if (!_lEnvioAEAT)
            {
                // The third argument is false for altas; the bajas sending path passes true for
                // the same call.
                GenerarFicheroSIISoapLevel1("BIENES", toAltasBien, false);

                // genera respuesta modelos
                GenerarRespuestaModelosSinEnvio(toFilas, false);

                // The text is appended with += rather than assigned, so messages from several
                // groups processed in one run accumulate.
                _cErrorMessage += "Ficheros de bienes de inversión generados correctamente.\r\n";

                // Local mode always ends in false; whether the files were written is reported only
                // through the text added to _cErrorMessage.
                return false;
            }

            // guardar lo generado en el fichero de log
            if (!this.GuardarFicheroSII("BIENES", false, toAltasBien))
            {
                // If the request cannot be logged, the method stops before contacting the service,
                // so nothing is sent and no row is updated.
                return false;
            }

            CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta.IRespuestaAltaBienesInversion loRespuesta = null;
            try
            {
                // Any exception from the service call is caught here; the request has already been
                // logged, but the response is not.
                loRespuesta = _Sii.AltaBienesInversion(toAltasBien);
            }
            catch (Exception ex)
            {
                // Assignment replaces any earlier accumulated text with the exception message; the
                // rows are left untouched.
                _cErrorMessage = ex.Message;
                return false;
            }

            // guardar lo recibido en el fichero de log
            this.GuardarFicheroSII("BIENES", true, loRespuesta);

            // genera respuesta modelos
            GenerarRespuestaModelos(loRespuesta, toFilas);

            // The result is true only when _cErrorMessage is blank after the reply has been
            // mapped, so any text already in it from earlier steps also makes this false.
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        /// <summary>
        /// genera respuesta de los modelos
        /// </summary>
        private void GenerarRespuestaModelos(CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta.IRespuestaAltaBienesInversion toRespuestaSII,
                                             List<CallaBex.S50.Modelos.Interficies.ILibroFila> toFilas)
        {
            // With no reply object or no line collection, nothing is mapped and the rows keep
            // their previous state.
            if (toRespuestaSII == null || !toRespuestaSII.RespuestaLineaInstantiated)
                return;

            // The first row alone decides the send type for every line: 2 when its _SIITeSig is
            // above 1 and its _ProximoEnvio is not Alta, otherwise 1. For example, _SIITeSig 3
            // with Alta gives 1, and _SIITeSig 3 with another value gives 2. The list must be
            // non-empty.
            CallaBex.S50.Modelos.Clases.TipoEnvioModelos loTipoEnvio = (CallaBex.S50.Modelos.Clases.TipoEnvioModelos)(
                (((DatosIVABase)toFilas[0])._SIITeSig > 1 && toFilas[0]._ProximoEnvio != CallaBex.S50.Modelos.Clases.TipoEnvioModelos.Alta ? 2 : 1));

            // Obtener el territorio del primer registro (mismo territorio para todos los registros del grupo)
            string lcTerritorio = toFilas[0]._Territorio;

            // Lines are not paired with toFilas by index; each one goes to
            // GenerarRespuestaModelosFactura with the shared send type and territory.
            for (int i = 0; i < toRespuestaSII.RespuestaLinea.Count; i++)
            {
                // A line whose concrete type is not RespuestaBienInversion makes this cast throw
                // InvalidCastException.
                CallaBex.SII.Domain.Entities.Respuesta.RespuestaBienInversion loRespuestaLinea = (CallaBex.SII.Domain.Entities.Respuesta.RespuestaBienInversion)toRespuestaSII.RespuestaLinea.Get(i);
                GenerarRespuestaModelosFactura(loRespuestaLinea, loTipoEnvio, lcTerritorio);
            }
        }

        /// <summary>
        /// manda a generar un fichero de seguros
        /// </summary>
        private bool GenerarSeguros(List<CallaBex.S50.Modelos.Interficies.ILibroFila> toFilas)
        {
            // An empty list returns true without creating or sending anything, so it counts as
            // success.
            if (toFilas.Count() <= 0)
                return true;

            // The batch container comes from _Sii. Its header takes the communication type only
            // from the first row.
            CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.IAltaOperacionesSeguros loAltasSeg = _Sii.CreateAltaOperacionesSeguros();
            // datos de cabecera
            this.GenerarSegurosCabecera(ref loAltasSeg, toFilas[0]);

            DatosIVABase loReg = null;
            for (int i = 0; i < toFilas.Count; i++)
            {
                loReg = (DatosIVABase)toFilas[i];
                // Create only builds the record; it becomes part of the batch through the Add at
                // the end of this iteration.
                var loFacturaSII = loAltasSeg.Registro.Create();

                // datos de periodo
                loFacturaSII.PeriodoImpositivo.Ejercicio = Convert.ToString(loReg._Ejercicio).Trim();
                // The period is fixed for every record; only the exercise year comes from the row.
                loFacturaSII.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;

                // datos de contraparte
                this.GenerarSegurosContraparte(ref loFacturaSII, loReg);

                // datos de entidad sucedida
                this.GenerarSegurosEntidadSucedida(ref loFacturaSII, loReg);

                // _Operacion 5 maps to C1, and any other value, including 0, maps to C0.
                loFacturaSII.ClaveOperacion = (loReg._Operacion == 5 ? ClaveOperacionType.C1 : ClaveOperacionType.C0);
                // The amount goes through FormatoDecimalSii with the arguments 12 and 2, the same
                // ones used for cash collections below.
                loFacturaSII.ImporteTotal = this.FormatoDecimalSii(loReg._Importe, 12, 2);

                // añadir
                loAltasSeg.Registro.Add(loFacturaSII);
            }

            // generar el envio a sii
            return this.GenerarSegurosEnvio(loAltasSeg, toFilas);
        }

        /// <summary>
        /// genera la entidad sucedida
        /// </summary>
        private void GenerarSegurosEntidadSucedida(ref CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.IOperacionesSeguro toFS,
                                                                             DatosIVABase toReg)
        {
            // datos del nif de la entidad sucedida 
            string lcNifSucedido = toReg._SIINifSuc.Trim();
            // The successor entity is sent only when the version flag is set and the trimmed NIF
            // is not blank. Otherwise its block stays uninstantiated. _SIINifSuc must not be null,
            // because Trim would throw.
            if (_lVersion11oSuperior && !string.IsNullOrWhiteSpace(lcNifSucedido))
            {
                // The Instantiated flag is set before the fields are written, so that the nested
                // object is present and marked for output.
                toFS.EntidadSucedidaInstantiated = true;
                toFS.EntidadSucedida.NIF = lcNifSucedido;
                toFS.EntidadSucedida.NombreRazon = toReg._SIIRazSuc.Trim();
            }
        }

        /// <summary>
        /// genera la contraparte
        /// </summary>
        private void GenerarSegurosContraparte(ref CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.IOperacionesSeguro toFS,
                                                                            DatosIVABase toReg)
        {
            // A NIF-type identification fills only Contraparte.NIF. Any other type fills IDOtro
            // with a country code, an ID type and an ID instead. _NIF, _LetraPais and
            // _NombreRazonSocial must not be null, because Trim is called on each.
            brinoria.contabilidad.TipoIdentificacionFiscal loTipoIdentificacion = toReg._TipoIdentificacion;
            string lcNifContraparte = toReg._NIF.Trim();
            string lcLetraPais = toReg._LetraPais.Trim();
            toFS.Contraparte.NombreRazon = toReg._NombreRazonSocial.Trim();

            // This comparison alone picks between the two shapes of counterpart identification.
            if (loTipoIdentificacion == brinoria.contabilidad.TipoIdentificacionFiscal.NIF)
            {
                toFS.Contraparte.NIF = lcNifContraparte;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(lcNifContraparte))
                {
                    // A blank ID falls back to the country letters. For example, _NIF "  " with
                    // _LetraPais "FR" sends ID "FR", with the country code taken from
                    // ObtenerCodigoPais("FR").
                    lcNifContraparte = lcLetraPais;
                }

                // hay que informar del idotro
                toFS.Contraparte.IDOtro.CodigoPaisSpecified = true;
                toFS.Contraparte.IDOtro.CodigoPais = this.ObtenerCodigoPais(lcLetraPais);
                toFS.Contraparte.IDOtro.IDType = this.ObtenerIdentificacionFiscal(loTipoIdentificacion);
                toFS.Contraparte.IDOtro.ID = lcNifContraparte;
            }
        }

        /// <summary>
        /// genera la cabecera de los datos para enviar
        /// </summary>
        private void GenerarSegurosCabecera(ref CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.IAltaOperacionesSeguros toAltasSeg,
                                 CallaBex.S50.Modelos.Interficies.ILibroFila toFila)
        {
            // A0 is used only when the first row's _ProximoEnvio is Alta; any other value gives A1
            // for the whole batch.
            if (toFila._ProximoEnvio == CallaBex.S50.Modelos.Clases.TipoEnvioModelos.Alta)
            {
                toAltasSeg.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            }
            else
            {
                toAltasSeg.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A1;
            }

            // The version and holder come from adapter fields, not from the rows, so they are the
            // same for every batch.
            toAltasSeg.Cabecera.IDVersionSii = _VersionSII;
            toAltasSeg.Cabecera.Titular.NIF = _cNifEmpresa;
            toAltasSeg.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
        }

        /// <summary>
        /// manda la factura y devuelve los datos cumplimentados
        /// </summary>
        private bool GenerarSegurosEnvio(CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.IAltaOperacionesSeguros toAltasSeg, List<CallaBex.S50.Modelos.Interficies.ILibroFila> toFilas)
        {
            //-----------------------------------------------------------------
            // si no se envia a aeat (modo local)--
            //-----------------------------------------------------------------
            if (!_lEnvioAEAT)
            {
                // Altas are written under the "SEGUROS" name with false; the bajas path uses the
                // same name with true.
                GenerarFicheroSIISoapLevel1("SEGUROS", toAltasSeg, false);

                // genera respuesta modelos
                GenerarRespuestaModelosSinEnvio(toFilas, false);

                _cErrorMessage += "Ficheros de seguros generados correctamente.\r\n";

                // As with investment goods, local mode returns false even when the files were
                // written.
                return false;
            }

            // guardar lo generado en el fichero de log
            if (!this.GuardarFicheroSII("SEGUROS", false, toAltasSeg))
            {
                // A failure to log the request stops the send before the service is called.
                return false;
            }

            CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta.IRespuestaAltaOperacionesSeguros loRespuesta = null;
            try
            {
                // The exception handler below replaces _cErrorMessage and skips logging the
                // response and mapping the rows.
                loRespuesta = _Sii.AltaOperacionesSeguros(toAltasSeg);
            }
            catch (Exception ex)
            {
                _cErrorMessage = ex.Message;
                return false;
            }

            // guardar lo recibido en el fichero de log
            this.GuardarFicheroSII("SEGUROS", true, loRespuesta);

            // genera respuesta modelos
            GenerarRespuestaModelos(loRespuesta, toFilas);

            // Success requires a blank _cErrorMessage after the reply lines have been mapped.
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        /// <summary>
        /// manda a generar un fichero de seguros de bajas
        /// </summary>
        private bool GenerarSegurosBajas(List<CallaBex.S50.Modelos.Interficies.ILibroFila> toFilas)
        {
            // Bajas build their header inline, with no communication type. Their records carry no
            // amount and no successor entity.
            if (toFilas.Count() <= 0)
                return true;

            CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.IBajaOperacionesSeguros loBajasFSeg = _Sii.CreateBajaOperacionesSeguros();
            // datos de cabecera
            loBajasFSeg.Cabecera.IDVersionSii = _VersionSII;
            // The holder is taken from the same adapter fields as the altas header.
            loBajasFSeg.Cabecera.Titular.NIF = _cNifEmpresa;
            loBajasFSeg.Cabecera.Titular.NombreRazon = _cNombreEmpresa;

            DatosIVABase loReg = null;
            for (int i = 0; i < toFilas.Count; i++)
            {
                loReg = (DatosIVABase)toFilas[i];
                // The record is passed by ref to a method declared with the alta
                // IOperacionesSeguro type, so RegistroBaja.Create must return exactly that type.
                var loBajaFSeg = loBajasFSeg.RegistroBaja.Create();

                // datos de periodo
                loBajaFSeg.PeriodoImpositivo.Ejercicio = Convert.ToString(loReg._Ejercicio).Trim();
                loBajaFSeg.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;

                // datos de la contraparte
                this.GenerarSegurosBajasContra(ref loBajaFSeg, loReg);

                // The same rule as altas applies: _Operacion 5 gives C1, and every other value
                // gives C0.
                loBajaFSeg.ClaveOperacion = (loReg._Operacion == 5 ? ClaveOperacionType.C1 : ClaveOperacionType.C0);

                // añadir
                loBajasFSeg.RegistroBaja.Add(loBajaFSeg);
            }

            // generar el envio a sii
            return this.GenerarSegurosBajasEnvio(loBajasFSeg, toFilas);
        }

        /// <summary>
        /// genera la contraparte (bajas seguros)
        /// </summary>
        private void GenerarSegurosBajasContra(ref CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.IOperacionesSeguro toBajaFS,
                                                                                                  DatosIVABase toReg)
        {
            // This repeats GenerarSegurosContraparte line for line: a NIF type fills only NIF,
            // while any other type fills IDOtro, with a blank ID replaced by the country letters.
            // The two methods are kept identical.
            brinoria.contabilidad.TipoIdentificacionFiscal loTipoIdentificacion = toReg._TipoIdentificacion;
            string lcNifContraparte = toReg._NIF.Trim();
            string lcLetraPais = toReg._LetraPais.Trim();
            toBajaFS.Contraparte.NombreRazon = toReg._NombreRazonSocial.Trim();

            if (loTipoIdentificacion == brinoria.contabilidad.TipoIdentificacionFiscal.NIF)
            {
                toBajaFS.Contraparte.NIF = lcNifContraparte;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(lcNifContraparte))
                {
                    lcNifContraparte = lcLetraPais;
                }

                // hay que informar del idotro
                toBajaFS.Contraparte.IDOtro.CodigoPaisSpecified = true;
                toBajaFS.Contraparte.IDOtro.CodigoPais = this.ObtenerCodigoPais(lcLetraPais);
                toBajaFS.Contraparte.IDOtro.IDType = this.ObtenerIdentificacionFiscal(loTipoIdentificacion);
                toBajaFS.Contraparte.IDOtro.ID = lcNifContraparte;
            }
        }

        /// <summary>
        /// manda la factura y devuelve los datos cumplimentados
        /// </summary>
        private bool GenerarSegurosBajasEnvio(CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.IBajaOperacionesSeguros toBajasFSeg,
                                                                                 List<CallaBex.S50.Modelos.Interficies.ILibroFila> toFilas)
        {
            //-----------------------------------------------------------------
            // si no se envia a aeat (modo local)--
            //-----------------------------------------------------------------
            if (!_lEnvioAEAT)
            {
                // True marks this local file as bajas, although the name "SEGUROS" is shared with
                // altas.
                GenerarFicheroSIISoapLevel1("SEGUROS", toBajasFSeg, true);

                // genera respuesta modelos
                GenerarRespuestaModelosSinEnvio(toFilas, true);

                _cErrorMessage += "Ficheros de seguros(bajas) generados correctamente.\r\n";

                // Local mode returns false; the outcome text is the only signal of success.
                return false;
            }

            // guardar lo generado en el fichero de log
            if (!this.GuardarFicheroSII("SEGUROS", false, toBajasFSeg))
            {
                // If the request cannot be logged, the batch is not sent.
                return false;
            }

            CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta.IRespuestaBajaOperacionesSeguros loRespuesta = null;
            try
            {
                loRespuesta = _Sii.BajaOperacionesSeguros(toBajasFSeg);
            }
            catch (Exception ex)
            {
                // Assignment discards any earlier accumulated messages.
                _cErrorMessage = ex.Message;
                return false;
            }

            // guardar lo recibido en el fichero de log
            this.GuardarFicheroSII("SEGUROS", true, loRespuesta);

            // genera respuesta modelos
            GenerarRespuestaModelos(loRespuesta, toFilas);

            // This call resolves to the baja overload of GenerarRespuestaModelos through the reply
            // type.
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        /// <summary>
        /// genera respuesta de los modelos
        /// </summary>
        private void GenerarRespuestaModelos(CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta.IRespuestaAltaOperacionesSeguros toRespuestaSII,
                                             List<CallaBex.S50.Modelos.Interficies.ILibroFila> toFilas)
        {
            if (toRespuestaSII == null || !toRespuestaSII.RespuestaLineaInstantiated)
                return;

            // The type is 1 when the first row's _SIITeSig equals 1 or its _ProximoEnvio is Alta,
            // otherwise 2. For example, _SIITeSig 0 with a non-Alta row gives 2 here, while the
            // investment-goods rule above gives 1 for the same row.
            CallaBex.S50.Modelos.Clases.TipoEnvioModelos loTipoEnvio = (CallaBex.S50.Modelos.Clases.TipoEnvioModelos)
                (((DatosIVABase)toFilas[0])._SIITeSig == 1 || toFilas[0]._ProximoEnvio == CallaBex.S50.Modelos.Clases.TipoEnvioModelos.Alta ? 1 : 2);

            // Obtener el territorio del primer registro (mismo territorio para todos los registros del grupo)
            string lcTerritorio = toFilas[0]._Territorio;

            // Every line is cast to RespuestaOperacionSeguro; any other concrete type throws.
            for (int i = 0; i < toRespuestaSII.RespuestaLinea.Count; i++)
            {
                CallaBex.SII.Domain.Entities.Respuesta.RespuestaOperacionSeguro loRespuestaLinea = (CallaBex.SII.Domain.Entities.Respuesta.RespuestaOperacionSeguro)toRespuestaSII.RespuestaLinea.Get(i);
                GenerarRespuestaModelosFactura(loRespuestaLinea, loTipoEnvio, lcTerritorio);
            }
        }

        /// <summary>
        /// genera respuesta de los modelos para seguros bajas
        /// </summary>
        private void GenerarRespuestaModelos(CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta.IRespuestaBajaOperacionesSeguros toRespuestaSII,
                                             List<CallaBex.S50.Modelos.Interficies.ILibroFila> toFilas)
        {
            // Bajas never inspect _SIITeSig or _ProximoEnvio, since every line is mapped with the
            // Baja send type.
            if (toRespuestaSII == null || !toRespuestaSII.RespuestaLineaInstantiated)
                return;

            // Obtener el territorio del primer registro (mismo territorio para todos los registros del grupo)
            string lcTerritorio = toFilas[0]._Territorio;

            for (int i = 0; i < toRespuestaSII.RespuestaLinea.Count; i++)
            {
                CallaBex.SII.Domain.Entities.Respuesta.RespuestaOperacionSeguro loRespuestaLinea = (CallaBex.SII.Domain.Entities.Respuesta.RespuestaOperacionSeguro)toRespuestaSII.RespuestaLinea.Get(i);
                // The territory still comes from the first row, so all rows in the batch share it.
                GenerarRespuestaModelosFactura(loRespuestaLinea, CallaBex.S50.Modelos.Clases.TipoEnvioModelos.Baja, lcTerritorio);
            }
        }

        /// <summary>
        /// manda a generar un fichero de operaciones cobrometalico
        /// </summary>
        private bool GenerarMetalico(List<CallaBex.S50.Modelos.Interficies.ILibroFila> toFilas)
        {
            // Cash collections follow the same steps as insurance altas, but their records have no
            // operation key and no successor entity.
            if (toFilas.Count() <= 0)
                return true;

            // The header is filled from the first row before any record is built.
            CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.IAltaCobrosMetalicos loMetalico = _Sii.CreateAltaCobrosMetalicos();
            // datos de cabecera
            this.GenerarMetalicoCabecera(ref loMetalico, toFilas[0]);

            DatosIVABase loReg = null;
            for (int i = 0; i < toFilas.Count; i++)
            {
                loReg = (DatosIVABase)toFilas[i];
                var loCobroMetalico = loMetalico.Registro.Create();

                // datos de periodo
                loCobroMetalico.PeriodoImpositivo.Ejercicio = Convert.ToString(loReg._Ejercicio).Trim();
                // The period is fixed for every record, as in the other builders.
                loCobroMetalico.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;

                // datos de contraparte
                this.GenerarMetalicoContraparte(ref loCobroMetalico, loReg);

                // The amount is formatted exactly as for insurance records.
                loCobroMetalico.ImporteTotal = this.FormatoDecimalSii(loReg._Importe, 12, 2);

                // añadir
                loMetalico.Registro.Add(loCobroMetalico);
            }

            // generar el envio a sii
            return this.GenerarMetalicoEnvio(loMetalico, toFilas);
        }

        #endregion envíos
    }
}
