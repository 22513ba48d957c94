using System;
using System.Collections.Generic;
using System.Linq;
using MAltaFacturasRecibidas = CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IAltaFacturasRecibidas;
using MRespuestaAltaFacturasEmitidas = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta.IRespuestaAltaFacturasEmitidas;
using MRespuestaBajaFacturasEmitidas = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta.IRespuestaBajaFacturasEmitidas;
using MRespuestaAltaFacturasRecibidas = CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta.IRespuestaAltaFacturasRecibidas;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    /// <summary>
    /// Clase que gestiona la comunicación con el componente de SII para dos ejercicios (Antes de 01-07 y posteriores), mediante puertos y 
    ///  con la que permite gestiona el envío de datos fiscales de facturacion a la AEAT
    /// </summary>
    public partial class AdaptadorComponenteSII
    {
        #region ..:: Métodos de la Base de Datos ::..
        /// <summary>
        /// Método que genera el fichero de baja identificacion de la factura
        /// </summary>
        /// <param name="toBajaFE"></param>
        /// <param name="toFilaBase"></param>
        /// <param name="tcNifTitular"></param>
        private void GenerarEmitidasBajasIdentificacionFactura(ref CallaBex.SII.Interfaces.Entities.Factura.IFactura toBajaFE, DatosIVABase toFilaBase, string tcNifTitular)
        {
            var lcNumRegExp = toFilaBase._NumeroFacturaExpedicion;
            
            // If there is no stored issue number, the invoice number is used, uppercased when
            // _SIIHistMayus is set.
            if (string.IsNullOrWhiteSpace(lcNumRegExp))
            {
                lcNumRegExp = toFilaBase._Factura; 
                if (toFilaBase._SIIHistMayus) lcNumRegExp = lcNumRegExp.ToUpper();

            }

            toBajaFE.IDFactura.NumSerieFacturaEmisor = lcNumRegExp;
            toBajaFE.IDFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(toFilaBase._FechaExpedicion);
            toBajaFE.IDFactura.IDEmisorFactura.NIF = tcNifTitular;

            // A summary range overrides the single number. The range start goes in
            // NumSerieFacturaEmisor and the range end in ResumenFin.
            if (!string.IsNullOrWhiteSpace(toFilaBase._SIINumIni))
            {
                toBajaFE.IDFactura.NumSerieFacturaEmisor = toFilaBase._SIINumIni;
                toBajaFE.IDFactura.NumSerieFacturaEmisorResumenFin = toFilaBase._SIINumFin;
            }
        }

        /// <summary>
        /// Método que genera el fichero de baja del periodo de la factura
        /// </summary>
        /// <param name="toBajaFE"></param>
        /// <param name="toFilaBase"></param>
        private void GenerarEmitidasBajasPeriodo(ref CallaBex.SII.Interfaces.Entities.Factura.IFactura toBajaFE, DatosIVABase toFilaBase)
        {
            toBajaFE.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(toFilaBase._FechaExpedicion).Year.ToString().Trim();
            toBajaFE.PeriodoImpositivo.Periodo = ObtenerPeriodo(toFilaBase._FechaExpedicion, toFilaBase._PeriodoFactura);

            // When an operation date exists, it replaces the issue date for both the year and the
            // period.
            if (toFilaBase._FechaOperacion.HasValue)
            {
                toBajaFE.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(toFilaBase._FechaOperacion).Year.ToString().Trim();
                toBajaFE.PeriodoImpositivo.Periodo = ObtenerPeriodo(toFilaBase._FechaOperacion, toFilaBase._PeriodoFactura);
            }
        }
        #endregion

        #region ..:: Métodos de la Respuesta ::..

        /// <summary>
        /// Método que genera la respuesta desde el entorno SII a Propiedades
        /// </summary>
        /// <param name="toRespuestaSII">Respuesta proveniente de guardado de datos</param>
        /// <param name="toFilas">Filas del Libro SII</param>
        private void GenerarRespuestaModelos(MRespuestaAltaFacturasEmitidas toRespuestaSII, List<Modelos.Interficies.ILibroFila> toFilas)
        {
            if (toRespuestaSII != null && toRespuestaSII.RespuestaFacturaLineaInstantiated)
            {
                // The reply type is taken from the first row only. It is Alta when the row's
                // _SIITeSig is 1 or its next send is Alta, and Actualizacion otherwise, and it
                // applies to every line in the reply.
                Clases.TipoEnvioModelos lcTipo = ((((DatosIVABase)toFilas[0])._SIITeSig == 1) || (toFilas[0]._ProximoEnvio == Clases.TipoEnvioModelos.Alta) ? Clases.TipoEnvioModelos.Alta : Clases.TipoEnvioModelos.Modificacion);
                string tcClaveTerritorial = toFilas[0]._Territorio;

                for (int nContadorRespuesta = 0; nContadorRespuesta < toRespuestaSII.RespuestaFacturaLinea.Count; nContadorRespuesta++)
                {
                    CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura loRespuestaFactura = (CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura)toRespuestaSII.RespuestaFacturaLinea.Get(nContadorRespuesta);

                    GenerarRespuestaModelosFactura(loRespuestaFactura, lcTipo, tcClaveTerritorial);
                }

            }

            // The response file name is cleared even when there was no reply.
            _cFicheroRespuesta = "";
        }


        /// <summary>
        /// Método que genera la respuesta desde el entorno SII a Propiedades
        /// </summary>
        /// <param name="toRespuestaSII">Respuesta proveniente de guardado de datos</param>
        /// <param name="toFilas">Filas del Libro SII</param>
        private void GenerarRespuestaModelos(MRespuestaBajaFacturasEmitidas toRespuestaSII, List<Modelos.Interficies.ILibroFila> toFilas)
        {
            if (toRespuestaSII != null && toRespuestaSII.RespuestaLineaInstantiated)
            {
                Clases.TipoEnvioModelos lcTipo = Clases.TipoEnvioModelos.Baja;
                string tcClaveTerritorial = toFilas[0]._Territorio;
                
                for (int nContadorRespuesta = 0; nContadorRespuesta < toRespuestaSII.RespuestaLinea.Count; nContadorRespuesta++)
                {
                    CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura loRespuestaFactura = (CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura)toRespuestaSII.RespuestaLinea.Get(nContadorRespuesta);

                    GenerarRespuestaModelosFactura(loRespuestaFactura, lcTipo, tcClaveTerritorial);
                }
            }
        }
        #endregion

        #region ..:: Métodos Libro facturas Recibidas ::..

        #region ..:: Privados ::..

        /// <summary>
        /// Método que a partir de las diferentes filas del libro SII de tipo fra recibidas gnera la información estructura para SII 
        /// </summary>
        /// <param name="toFilas"></param>
        /// <returns>Devuelve si ha ido todo bien al generar los ficheros</returns>
        private bool GenerarRecibidas(List<Modelos.Interficies.ILibroFila> toFilas)
        {
            IList<CallaBex.SII.Interfaces.Entities.ValidarNif.INIF> loListaNifs = new List<CallaBex.SII.Interfaces.Entities.ValidarNif.INIF>();

            // An empty batch counts as success, and nothing is created or sent.
            if (toFilas.Count() <= 0)
            {
                return true;
            }

            //...Objeto de guardado
            MAltaFacturasRecibidas loAltasFR = ((dynamic)_Sii).CreateAltaFacturasRecibidas();

            //...Generar cabecera
            GenerarRecibidasCabecera(ref loAltasFR, toFilas[0]);

            //...Generar detalle
            GenerarRecibidasDetalle(ref loAltasFR, ref loListaNifs, toFilas);

            //...Comprobar si los NIFs existen.
            ComprobacionMasivaNifs(loListaNifs);

            //...Proceder al envio del fichero a la AEAT
            return GenerarRecibidasEnvio(loAltasFR, toFilas);
        }


        #region ..:: Métodos de envio ::..
        /// <summary>
        /// Método que a partir del fichero generado de tipo recibidas ejecuta el envio
        /// </summary>
        /// <param name="toAltasFR"></param>
        /// <param name="toFilas"></param>
        /// <returns>Devuelve si el envio de la factura tipo recibidas se ha procesador correctament</returns>
        private bool GenerarRecibidasEnvio(MAltaFacturasRecibidas toAltasFR, List<Modelos.Interficies.ILibroFila> toFilas)
        {
            // When only writing files, the method returns false even though it worked. Callers
            // therefore can't treat false as an error on its own, and the message added here
            // explains it.
            if (!_lEnvioAEAT)
            {
                GenerarFicheroSIISoapLevel1("RECIBIDAS", toAltasFR);

                GenerarRespuestaModelosSinEnvio(toFilas, false);

                _cErrorMessage += "Ficheros de facturas recibidas generados correctamente." + Environment.NewLine;
                return false; 
            }
            else
            {
                //...Guardamos el fichero xml en la ruta especificada
                if (!GuardarFicheroSII("RECIBIDAS", false, toAltasFR)) { return false; }
            }

            // Envié a AEAT y recoja lo recibido del ServicioSOAP
            MRespuestaAltaFacturasRecibidas loRespuestaSII = null;

            try
            {
                loRespuestaSII = ((dynamic)_Sii).AltaFacturasRecibidas(toAltasFR);
            }
            catch (Exception ex)
            {
                // The error message is replaced here, not appended, so earlier text in it is lost.
                _cErrorMessage = ex.Message;
                return false;
            }

            //...Generar el fichero XML con la respuesta SII
            GuardarFicheroSII("RECIBIDAS", true, loRespuestaSII);

            //...Generar la respuesta a Propiedades
            GenerarRespuestaModelos(loRespuestaSII, toFilas);

            // Success depends on the accumulated error message, which the response processing may
            // fill in. Text added before this call also makes the method report failure.
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        #endregion
        #region ..:: Métodos Detalle ::..
        /// <summary>
        /// Método que genera el detalle de la factura de tipo recibida
        /// </summary>
        /// <param name="toAltasFR">Objeto a guardar</param>
        /// <param name="toListaNifs">Lista de NIF que hay a guardar</param>
        /// <param name="toFilas">Fitlros del libro sii</param>
        private void GenerarRecibidasDetalle(ref MAltaFacturasRecibidas toAltasFR, ref IList<CallaBex.SII.Interfaces.Entities.ValidarNif.INIF> toListaNifs, List<Modelos.Interficies.ILibroFila> toFilas)
        {
            bool lvTienePrimerSemestre = false;
            bool lImportacionesDUA = false;
            string lcNIF = "";
            string lcNombre = "";
            string lcFactura = "";
            decimal lnDesgloseCuotaDeducible = 0;
            decimal lnTotalBase = 0;
            decimal lnTotalImporte = 0;
            brinoria.contabilidad.TipoIdentificacionFiscal lteIdFiscal = brinoria.contabilidad.TipoIdentificacionFiscal.NIF;
            DatosIVABase loFactura = null;

            //...Diferentes facturas para la agrupación
            for (int fila = 0; fila < toFilas.Count; fila++)
            {
                loFactura = (DatosIVABase)toFilas[fila];

                // A DUA import means supplier type 3 combined with operation 9 or 24. Such rows
                // use the holder's NIF as counterparty and are left out of the bulk NIF check.
                lImportacionesDUA = (loFactura._ComunitarioProveedor == 3 && (loFactura._Operacion == 9 || loFactura._Operacion == 24));
                lnTotalBase = ObtenerTotalCampoFactura(toFilas, loFactura, "base");
                lnTotalImporte = ObtenerTotalCampoFactura(toFilas, loFactura, "importe");
                lnDesgloseCuotaDeducible = 0;

                //...Recoger los datos de la contraparte
                GenerarRecibidasDetalleIdentificarContraparte(loFactura, toAltasFR.Cabecera.Titular, lImportacionesDUA, 
                                                              ref lteIdFiscal, ref lcNIF, ref lcNombre);

                //...NumRegExp la factura
                lcFactura = loFactura._NumeroFacturaExpedicion;

                if (string.IsNullOrWhiteSpace(lcFactura))
                {
                    lcFactura = loFactura._Factura;
                }

                //...Añadimos el NIF a comprobar
                GenerarRecibidasDetalleAddNifComprobacion(ref toListaNifs, lteIdFiscal, lcNIF, lcNombre, lImportacionesDUA);

                CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida lSIIFRDetalle = toAltasFR.FacturasRecibidas.Create();
                // The tax period comes from the accounting entry date. Cancellations of issued
                // invoices use the issue date or the operation date instead.
                lSIIFRDetalle.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(loFactura._FechaAsiento).Year.ToString().Trim();
                lSIIFRDetalle.PeriodoImpositivo.Periodo = ObtenerPeriodo(Convert.ToDateTime(loFactura._FechaAsiento), loFactura._PeriodoFactura);

                //...Generar identificación de la factura
                GenerarRecibidasDetalleIdentificacionFactura(ref lSIIFRDetalle, loFactura, lteIdFiscal, lcFactura, lcNIF, lcNombre);

                //...Generar entidad sucedida
                GenerarRecibidasDetalleEntidadSucedida(ref lSIIFRDetalle, loFactura);

                //...Generar tipo de factura
                GenerarRecibidasDetalleTipoFactura(ref lSIIFRDetalle, loFactura, lnTotalImporte);

                //...Generar fecha de operación
                if (lSIIFRDetalle.FacturaRecibidaDetalle.FechaOperacion == null && loFactura._FechaOperacion.HasValue)
                {
                    lSIIFRDetalle.FacturaRecibidaDetalle.FechaOperacion = FormatoFechaSii(loFactura._FechaOperacion);
                }

                //...Generar el autorizado
                lSIIFRDetalle.FacturaRecibidaDetalle.NumRegistroAcuerdoFacturacion = loFactura._Autorizacion;

                //...Generar registros previos
                GenerarRecibidasDetalleRegistroPrevio(ref lSIIFRDetalle, loFactura);

                //...Generar macrodato
                GenerarRecibidasDetalleMacroDato(ref lSIIFRDetalle, loFactura);

                //...Generar la clave del regimen especial de la trancendencia
                GenerarRecibidasDetalleClaveRegimenEspecialTrascendencia(ref lSIIFRDetalle, loFactura);

                //...Generar el importe total
                GenerarRecibidasDetalleImporteTotal(ref lSIIFRDetalle, loFactura, lnTotalImporte, lnTotalBase);

                //...Generar la descripción de la operación
                GenerarRecibidasDetalleDescripcionOperacion(ref lSIIFRDetalle, loFactura, lcFactura);

                //...Genera la factura del primer semestre
                GenerarRecibidasDetallePrimerSemestre(ref lSIIFRDetalle, ref lvTienePrimerSemestre, loFactura);

                //...Generar el articulo 25
                GenerarRecibidasDetalleArticulo25(ref lSIIFRDetalle, loFactura);

                //...Generar desglose de la factura + Inversión de sujetos pasivos
                GenerarRecibidasDetalleDesgloseFactura(ref lSIIFRDetalle, ref fila,
                                                            ref lnDesgloseCuotaDeducible, toFilas, loFactura, lvTienePrimerSemestre);

                //...Generar la contraparte
                GenerarRecibidasDetalleContraparte(ref lSIIFRDetalle, lteIdFiscal,
                                                        lcNIF, lcNombre, loFactura._LetraPais);

                //...Generar la fecha contable
                GenerarRecibidasDetalleFechaRegistroContable(ref lSIIFRDetalle, loFactura,
                                                                    lvTienePrimerSemestre);

                //...Generar la cuota deducible
                GenerarRecibidasDetalleCuotaDeducible(ref lSIIFRDetalle, loFactura, lnDesgloseCuotaDeducible, lvTienePrimerSemestre);

                //...Generar la cuota AIEM
                GenerarRecibidasDetalleCuotaAIEM(ref lSIIFRDetalle, toFilas, loFactura);

                toAltasFR.FacturasRecibidas.Add(lSIIFRDetalle);
            }
        }

        #region ..:: Cuota Deducible ::..
        /// <summary>
        /// Método que genera la cuota deducible
        /// </summary>
        /// <param name="toFR">Destino al que se guarda</param>
        /// <param name="toFactura">Factura activa</param>
        /// <param name="tnCuotaDeducible">Cuota deducible de la factura</param>
        /// <param name="tlPrimerSemestre">Indica si es una factura del primer semestre 2017</param>
        private void GenerarRecibidasDetalleCuotaDeducible(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida toFR, DatosIVABase toFactura, decimal tnCuotaDeducible, bool tlPrimerSemestre)
        {
            decimal lnCuotaDeducible = tnCuotaDeducible;
            DateTime ldFechaRegContable = Convert.ToDateTime(toFR.FacturaRecibidaDetalle.FechaRegContable);

            if (toFactura._SIIF2)
            {
                lnCuotaDeducible = 0;
            }

            // The field always gets a value, with "0" as the default. Rows flagged _SIIF2 always
            // send "0".
            toFR.FacturaRecibidaDetalle.CuotaDeducible = "0";

            if (lnCuotaDeducible != 0)
            {
                // For first-semester invoices the quota is only sent when the SII start date is
                // not 1 January of the current year and the registration date is on or after
                // 2019-01-01. Otherwise the "0" set above stays.
                if (!tlPrimerSemestre || (tlPrimerSemestre && _dtAltaSii != new DateTime(DateTime.Now.Year, 1, 1) && ldFechaRegContable >= new DateTime(2019, 1, 1)))
                {
                    toFR.FacturaRecibidaDetalle.CuotaDeducible = FormatoDecimalSii(lnCuotaDeducible);
                }
            }
        }

        #endregion

        /// <summary>
        /// Método que genera la cuota AIEM de la factura recibidas
        /// </summary>
        /// <param name="toFR"></param>
        /// <param name="toFilas"></param>
        /// <param name="toFactura"></param>
        private void GenerarRecibidasDetalleCuotaAIEM(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida toFR, List<Modelos.Interficies.ILibroFila> toFilas, DatosIVABase toFactura)
        {
            // A zero AIEM quota leaves the element out entirely.
            if (toFactura._SIICuotaAIEM!=0)
            {
                toFR.FacturaRecibidaDetalle.OperacionSujetaAIEM.CuotaAIEM = FormatoDecimalSii(toFactura._SIICuotaAIEM);
            }
        }

        /// <summary>
        /// Genera la cuota del impuesto especial
        /// </summary>
        /// <param name="toFR"></param>
        /// <param name="toFactura"></param>
        private void GenerarRecibidasDetalleCAC(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida toFR, DatosIVABase toFactura)
        {
            // The special tax block is filled only for operation 39. Each field is set only when
            // it has a value, so an empty code or a zero quota leaves that field out.
            if (toFactura._Operacion == 39) //...Operaciones sujeta a impuesto especual sobre el carbon
            {
                if (!string.IsNullOrWhiteSpace(toFactura._SIICAC))
                {
                    toFR.FacturaRecibidaDetalle.OperacionSujetaIIEEgestCAC.ClaveImpuestoEspecial = toFactura._SIICAC;
                }

                if (toFactura._SIICuotaCAC != 0)
                {
                    toFR.FacturaRecibidaDetalle.OperacionSujetaIIEEgestCAC.CuotaIIEECAC = FormatoDecimalSii(toFactura._SIICuotaCAC);
                }

                if (toFactura._SIIExenCAC)
                {
                    toFR.FacturaRecibidaDetalle.OperacionSujetaIIEEgestCAC.Exenta = "S";
                }

                if (toFactura._SIIRegSusCAC)
                {
                    toFR.FacturaRecibidaDetalle.OperacionSujetaIIEEgestCAC.RegimenSuspensivo = "S";
                }
            }
        }

        /// <summary>
        /// Genera fecha de registro contable
        /// </summary>
        /// <param name="toFR">Destino a modificar</param>
        /// <param name="toFactura">Factura activa</param>
        /// <param name="tlPrimerSemestre">Indica si es del primer semestre</param>
        private void GenerarRecibidasDetalleFechaRegistroContable(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida toFR, DatosIVABase toFactura, bool tlPrimerSemestre)
        {
            if (!tlPrimerSemestre)
            {
                object ldFregContable;

                try
                {
                    ldFregContable = toFactura._SIIFRegis;
                    // When no registration date is stored, the accounting entry date is used. The
                    // same fallback applies if reading the property throws.
                    if (ldFregContable == null || ldFregContable == DBNull.Value) { ldFregContable = toFactura._FechaAsiento; }
                }
                catch (Exception)
                {
                    ldFregContable = toFactura._FechaAsiento;
                }

                toFR.FacturaRecibidaDetalle.FechaRegContable = FormatoFechaSii(ldFregContable);
            }
            else
            {
                // First-semester invoices take today's date as the registration date instead of
                // the stored one. The deductible-quota rule then compares that date against
                // 2019-01-01.
                toFR.FacturaRecibidaDetalle.FechaRegContable = FormatoFechaSii(DateTime.Now);
            }
        }

        /// <summary>
        /// Genera la contraparte en el documento de factura recibidas
        /// </summary>
        /// <param name="toFR">Factura recibida</param>
        /// <param name="teIdFiscal">Tipo de identificación Fiscal</param>
        /// <param name="tcNif">NIF | VAT | etc</param>
        /// <param name="tcNombre">Nombre Proveedor</param>
        /// <param name="tcLetraPais">Letra del País</param>
        private void GenerarRecibidasDetalleContraparte(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida toFR, brinoria.contabilidad.TipoIdentificacionFiscal teIdFiscal, 
                                                        string tcNif, string tcNombre, string tcLetraPais)
        {
            toFR.FacturaRecibidaDetalle.Contraparte.NombreRazon = tcNombre;

            if (teIdFiscal == brinoria.contabilidad.TipoIdentificacionFiscal.NIF)
            {
                toFR.FacturaRecibidaDetalle.Contraparte.NIF = tcNif;
            }
            else
            {
                string lcIdentificador = tcLetraPais;

                // Same rule as the issuer ID: an empty foreign ID falls back to the country
                // letter.
                if (string.IsNullOrWhiteSpace(tcNif)) { tcNif = lcIdentificador; }

                toFR.FacturaRecibidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified = true;
                toFR.FacturaRecibidaDetalle.Contraparte.IDOtro.CodigoPais = ObtenerCodigoPais(lcIdentificador);
                toFR.FacturaRecibidaDetalle.Contraparte.IDOtro.IDType = ObtenerIdentificacionFiscal(teIdFiscal);
                toFR.FacturaRecibidaDetalle.Contraparte.IDOtro.ID = tcNif;
            }
        }

        /// <summary>
        /// Genera el contenido del documento del primer semestre
        /// </summary>
        /// <param name="toFR">Factura Recibida</param>
        /// <param name="tlPrimerSemestre">Indica si genera primer semestre</param>
        /// <param name="toFactura">Factura</param>
        private void GenerarRecibidasDetallePrimerSemestre(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida toFR, ref bool tlPrimerSemestre, DatosIVABase toFactura)
        {
            // The flag is reset for every invoice, so a value left over from the previous row
            // never carries into this one.
            tlPrimerSemestre = false;
            DateTime ldFechaE1SIIPestana = new DateTime(2017, 7, 1);
            DateTime ldFechaRegistro = Convert.ToDateTime(toFactura._FechaAsiento);

            // An invoice counts as "first semester" when its entry date falls before 2017-07-01,
            // or before the holder's SII start date, and today is on or after that date. Such
            // invoices get special key 14 and a fixed description.
            if ((DateTime.Now >= ldFechaE1SIIPestana && ldFechaRegistro < ldFechaE1SIIPestana) || (DateTime.Now >= _dtAltaSii && ldFechaRegistro < _dtAltaSii))
            {
                tlPrimerSemestre = true;

                toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = CallaBex.SII.Interfaces.Enum.IdOperacionesTrascendenciaTributariaType.Item14;
                // A start date that falls in the current year but not on 1 January gives the
                // "previous to inclusion in the current year" wording. Any other start date gives
                // the generic wording. _dtAltaSii.Value throws if the start date is null.
                if (_dtAltaSii.Value.Year == DateTime.Now.Year && (_dtAltaSii.Value.Month != 1 || _dtAltaSii.Value.Day != 1))
                {
                    toFR.FacturaRecibidaDetalle.DescripcionOperacion = "Registro de operaciones del ejercicio previas a la inclusión en el SII";
                    return;
                }

                toFR.FacturaRecibidaDetalle.DescripcionOperacion = "Facturas anteriores a la inclusión en el SII";
            }
        }

        /// <summary>
        /// Método que genera la descripción de la operación
        /// </summary>
        /// <param name="toFR">Factura de recibidas</param>
        /// <param name="toFactura">Factura a generar</param>
        /// <param name="tcFactura">Número de la factura</param>
        private void GenerarRecibidasDetalleDescripcionOperacion(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida toFR, DatosIVABase toFactura, string tcFactura)
        {
            string lcDescipcion = toFactura._DescripcionOperacion;

            // The default description is "S/FRA ", then the trimmed invoice number, then the
            // supplier name.
            if (string.IsNullOrWhiteSpace(lcDescipcion)) { lcDescipcion = "S/FRA " + tcFactura.Trim() + " " + toFactura._NombreRazonSocial; }

            toFR.FacturaRecibidaDetalle.DescripcionOperacion = lcDescipcion;
        }

        /// <summary>
        /// Método que genera el importe total de la factura 
        /// </summary>
        /// <param name="loFR">Factura de recibidas</param>
        /// <param name="toFactura">Factura a procesar</param>
        /// <param name="tnTotalImporte">Importe total de la factura</param>
        /// <param name="tnTotalBase">Base total de la factura</param>
        private void GenerarRecibidasDetalleImporteTotal(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida loFR, DatosIVABase toFactura, decimal tnTotalImporte, decimal tnTotalBase)
        {
            int lnComunitario = toFactura._ComunitarioProveedor;
            bool lbComunitario = toFactura._Comunitario;
            bool lbServicios = (toFactura._IVAServ & lbComunitario & (lnComunitario == 3));
            bool lbIntracomunitario = (lbComunitario & (lnComunitario == 1));
            bool lbIGICIIC = toFactura._IGIC_Implicito;

            //...Recibimos la Base
            if (lnComunitario == 2 | (lbServicios) | (lbIntracomunitario) | (lbIGICIIC))
            {
                loFR.FacturaRecibidaDetalle.ImporteTotal = FormatoDecimalSii(tnTotalBase + ((toFactura._IVATipo == 1) ? toFactura._SIICuotaAIEM : 0));
                return;
            }

            //...Recibimos el importe total de la factura
            loFR.FacturaRecibidaDetalle.ImporteTotal = FormatoDecimalSii(tnTotalImporte + ((toFactura._IVATipo == 1) ? toFactura._SIICuotaAIEM : 0));
        }

        /// <summary>
        /// Método que genera el macrodato
        /// </summary>
        /// <param name="loFR">Factura de recibidas</param>
        /// <param name="loFactura">Factura a procesar</param>
        private void GenerarRecibidasDetalleMacroDato(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida loFR, DatosIVABase loFactura)
        {
            bool lbMacrodato = false; //...Eliminamos por defcto

            // lbMacrodato is always false, so this block never runs.
            if (_lVersion11oSuperior && lbMacrodato) //...Como está deshablitado de forma eterna, se deja condicion para que no entre
            {
                loFR.FacturaRecibidaDetalle.MacrodatoSpecified = true;
                loFR.FacturaRecibidaDetalle.Macrodato = CallaBex.SII.Interfaces.Enum.MacrodatoType.S;
            }
        }

        /// <summary>
        /// Método que genera el registro en caso de registro previo
        /// </summary>
        /// <param name="loFR">Factura de recibidas</param>
        /// <param name="toFactura">Factura a procesar</param>
        private void GenerarRecibidasDetalleRegistroPrevio(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida loFR, DatosIVABase toFactura)
        {
            if (_lVersion11oSuperior && toFactura._SIIPrevio)
            {
                loFR.FacturaRecibidaDetalle.RegPrevioGGEEoREDEMEoCompetenciaSpecified = true;
                loFR.FacturaRecibidaDetalle.RegPrevioGGEEoREDEMEoCompetencia = CallaBex.SII.Interfaces.Enum.RegPrevioGGEEoREDEMEoCompetenciaType.S;
            }
        }

        /// <summary>
        /// Gestión de la cola de procesos de envio de NIFs si lo debe comprobar
        /// </summary>
        /// <param name="toListaNifs">Lista de Nifs</param>
        /// <param name="teIdFiscal">Identificador del tipo de NIF</param>
        /// <param name="tcNif">NIF</param>
        /// <param name="tcNombre">Nombre Razon Social</param>
        /// <param name="tlImportacionesDUA">Indica si es de tipo importación de DUA</param>
        private void GenerarRecibidasDetalleAddNifComprobacion(ref IList<CallaBex.SII.Interfaces.Entities.ValidarNif.INIF> toListaNifs, 
                                                               brinoria.contabilidad.TipoIdentificacionFiscal teIdFiscal, string tcNif, string tcNombre, bool tlImportacionesDUA)
        {
            // NIFs are queued for the bulk check only when data is really sent to the agency, bulk
            // checking is on, the row is not a DUA import and the ID is a Spanish NIF.
            if (_lEnvioAEAT && _lComprobarNifsMasivo && !tlImportacionesDUA && teIdFiscal == brinoria.contabilidad.TipoIdentificacionFiscal.NIF)
            {
                CallaBex.SII.Interfaces.Entities.ValidarNif.INIF loNif = _siiServicesNif.CreateNif();
                loNif.Nif = tcNif;
                loNif.Nombre = tcNombre;

                toListaNifs.Add(loNif);
            }
        }

        /// <summary>
        /// Genera la entidad sucedida en la operación
        /// </summary>
        /// <param name="toFR">Factura Recibida</param>
        /// <param name="toFactura">Factura</param>
        private void GenerarRecibidasDetalleEntidadSucedida(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida toFR, DatosIVABase toFactura)
        {
            string lcSIINIF = toFactura._SIINifSuc;

            if (_lVersion11oSuperior && !string.IsNullOrWhiteSpace(lcSIINIF))
            {
                toFR.FacturaRecibidaDetalle.EntidadSucedidaInstantiated = true;                
                toFR.FacturaRecibidaDetalle.EntidadSucedida.NIF = lcSIINIF;
                toFR.FacturaRecibidaDetalle.EntidadSucedida.NombreRazon = toFactura._SIIRazSuc;
            }
        }

        /// <summary>
        /// Método que identifica la contraparte de la operaciones de recibidas
        /// </summary>
        /// <param name="toFactura">Datos de la factura de tipo recibidas</param>
        /// <param name="toTitular">Titular de la factura</param>
        /// <param name="tlImportacionesDUA">Indica se es una importación de DUAS</param>
        /// <param name="teIdFiscal">Tipo identificador Fiscal</param>
        /// <param name="tcNif">NIF</param>
        /// <param name="tcNombre">Nombre del proveedor</param>
        private void GenerarRecibidasDetalleIdentificarContraparte(DatosIVABase toFactura, CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica toTitular,
                                            bool tlImportacionesDUA, ref brinoria.contabilidad.TipoIdentificacionFiscal teIdFiscal, ref string tcNif, ref string tcNombre)
        {
            int lnOperacion = toFactura._Operacion;

            if (tlImportacionesDUA || lnOperacion == 22 || lnOperacion == 29 || ((_lVersion11oSuperior || _nTerritorio == 5) && lnOperacion == 16))
            {
                teIdFiscal = brinoria.contabilidad.TipoIdentificacionFiscal.NIF;
                tcNif = toTitular.NIF;
                tcNombre = toTitular.NombreRazon;
            }
            else
            {
                teIdFiscal = toFactura._TipoIdentificacion;
                tcNif = toFactura._NIF;
                tcNombre = toFactura._NombreRazonSocial;
            }
        }

        /// <summary>
        /// Método que genera la identificación de la factura de compras
        /// </summary>
        /// <param name="loFR">Factura de recibidas</param>
        /// <param name="loFactura">Factura a procesar</param>
        /// <param name="teIdFiscal">Tipo de identificador Fiscal</param>
        /// <param name="tcFactura">Número de la factura</param>
        /// <param name="tcNif">NIF proveedor</param>
        /// <param name="tcNombre">Nombre del proveedor</param>
        private void GenerarRecibidasDetalleIdentificacionFactura(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida loFR,
                        DatosIVABase loFactura, brinoria.contabilidad.TipoIdentificacionFiscal teIdFiscal, string tcFactura, string tcNif, string tcNombre)
        {
            CallaBex.SII.Interfaces.Enum.PersonaFisicaJuridicaIDTypeType lIdOtroType = ObtenerIdentificacionFiscal(teIdFiscal);

            //...IdEmisor
            loFR.IDFactura.IDEmisorFactura.NombreRazon = tcNombre;

            // A NIF type still goes to IDOtro when the mapped ID type is 07. Only a genuine NIF
            // fills the plain NIF field.
            if (teIdFiscal == brinoria.contabilidad.TipoIdentificacionFiscal.NIF && lIdOtroType != CallaBex.SII.Interfaces.Enum.PersonaFisicaJuridicaIDTypeType.Item07)
            {
                loFR.IDFactura.IDEmisorFactura.NIF = tcNif;
            }
            else
            {
                string lcLetraPais = loFactura._LetraPais;
                // If the foreign ID is empty, the country letter is sent as the ID so the element
                // is never blank.
                if (string.IsNullOrWhiteSpace(tcNif)) { tcNif = lcLetraPais; }

                loFR.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = true;
                loFR.IDFactura.IDEmisorFactura.IDOtro.CodigoPais = ObtenerCodigoPais(lcLetraPais);
                loFR.IDFactura.IDEmisorFactura.IDOtro.IDType = lIdOtroType;
                loFR.IDFactura.IDEmisorFactura.IDOtro.ID = tcNif;
            }

            //...Datos de la factura
            if (loFactura._SIIHistMayus)
            {
                tcFactura = tcFactura.ToUpper();
            }
            loFR.IDFactura.NumSerieFacturaEmisor = tcFactura;
            loFR.IDFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(loFactura._FechaExpedicion);
        }

        /// <summary>
        /// Método que gestiona el articulo 25 de las facturas recibidas
        /// </summary>
        /// <param name="toFR">Factura Recibidas</param>
        /// <param name="toFactura">Datos de la factura a procesar</param>
        private void GenerarRecibidasDetalleArticulo25(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IFacturaRecibida toFR, DatosIVABase toFactura)
        {
            int lnOperacion = toFactura._Operacion;

            // Article 25 data is produced only for territory 5 with operation 21. Document details
            // are added only for real estate, and the notary fields only when the document is a
            // deed.
            if (_nTerritorio == 5 && lnOperacion == 21)
            {
                //...Creamos el objeto
                CallaBex.SII.Interfaces.Entities.Factura.IDetalleArticulo25 loArticulo25 = toFR.FacturaRecibidaDetalle.DatosArticulo25.Create();
                loArticulo25.PagoAnticipadoArt25 = ObtenerTipoPagoAnticipado(toFactura._SII25Pago);
                loArticulo25.TipoBienArt25 = ObtenerTipoBien(toFactura._SII25TBien);

                if (loArticulo25.TipoBienArt25 == CallaBex.SII.Interfaces.Enum.TipoBienArt25Type.Inmuebles)
                {
                    CallaBex.SII.Interfaces.Entities.Factura.IIDDocumentoArt25 loDocumentoArt25 = loArticulo25.IDDocumentoArt25.Create();

                    loDocumentoArt25.TipoDocumArt25 = ObtenerTipoDocumento(toFactura._SII25TDoc);
                    loDocumentoArt25.TipoDocumArt25Specified = true;
                    if (loDocumentoArt25.TipoDocumArt25 == CallaBex.SII.Interfaces.Enum.TipoDocumArt25Type.Escritura)
                    {
                        loDocumentoArt25.NumeroProtocolo = Convert.ToString(toFactura._SII25Prot);
                        loDocumentoArt25.ApellidosNombreNotario = Convert.ToString(toFactura._SII25Nota);
                    }

                    loArticulo25.IDDocumentoArt25Instantiated = true;
                    loArticulo25.IDDocumentoArt25.Add(loDocumentoArt25);
                }

                toFR.FacturaRecibidaDetalle.DatosArticulo25Instantiated = true;
                toFR.FacturaRecibidaDetalle.DatosArticulo25.Add(loArticulo25);
            }
        }
        #endregion 
        #endregion
        #endregion
    }
}
