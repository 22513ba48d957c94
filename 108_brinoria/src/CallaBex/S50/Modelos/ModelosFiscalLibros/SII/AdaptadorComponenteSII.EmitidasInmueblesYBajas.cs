/*
 * Builds parts of the issued-invoice records for the SII through the _Sii component: the VAT
 * breakdown per line (S1/S2/S3 type, rate, base, cuota and equivalence surcharge), fallback
 * amounts taken from accrual fields, cadastral references of properties, and cancellations. The
 * breakdown methods write into an IFacturaEmitida passed by ref. The national treatment method
 * picks the type from the current line and from the type left by earlier lines in tcTipoNoExenta,
 * then calls the IVA detail method. Property references past the fifteenth are collected in a
 * caller-owned DataTable and later sent in a separate additional-properties request. Requests are
 * either only written as files or saved, sent and answered, depending on _lEnvioAEAT, with errors
 * gathered in _cErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;

using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    using Interfaces = CallaBex.SII.Interfaces;

    public partial class AdaptadorComponenteSII
    {
        #region métodos privados

        #region tipo de documento factura emitidas

        /// <summary>
        /// Métodos para generar la parte del detalle del desglose de facturas emitidas en el tipo de documento de detalle factura "F1"
        /// </summary>
        private void GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaNoExentaNormalREBU(ref Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE,
            ref Interfaces.Entities.Factura.FacturasEmitidas.IDetalleIvaEmitida loDetIVA, ref bool tlSaltarLineas, List<ILibroFila> toLineas)
        {
            // Three filters over the same lines: reverse-charge lines marked DEV_IS, zero-rate
            // lines flagged as subject at zero, and lines with any non-zero rate. They are
            // deferred LINQ queries, so each Count() and Sum() below runs its filter again over
            // toLineas.
            var loLineasNoExentas = from l in toLineas where ((DatosIVABase)l)._SII_IVA303_417 == "DEV_IS" select l;
            var loLineasCero = from l in toLineas where ((DatosIVABase)l)._PorcenIVA == 0 && ((DatosIVABase)l)._IVASujetoCero select l;
            var loLineasValor = from l in toLineas where ((DatosIVABase)l)._PorcenIVA != 0 select l;

            var llTieneLineasNoExenta = loLineasNoExentas != null && loLineasNoExentas.Count() > 0;
            // The grouped detail is written only when zero-rate subject lines and rated lines are
            // both present and there is no reverse-charge line. Otherwise only a zero base goes
            // into loDetIVA, and tlSaltarLineas keeps the value it came in with.
            if (loLineasCero != null && loLineasCero.Count() > 0
                && loLineasValor != null && loLineasValor.Count() > 0
                && !llTieneLineasNoExenta)
            {
                //2.- si las líneas del mismo porcentaje hay que agruparlas
                var loItemLineasValor = (DatosIVABase)loLineasValor.FirstOrDefault();
                // The rate comes from the first rated line alone, while base and cuota are summed
                // over every rated line. Example: a zero-rate line with base 100 and a 21% line
                // with base 200 and cuota 42 give rate 21, base 200 and cuota 42.
                loDetIVA.TipoImpositivo = FormatoDecimalSii(loItemLineasValor._PorcenIVA, 3, 2);
                loDetIVA.BaseImponible = FormatoDecimalSii(loLineasValor.Sum(x => x._Base), 12, 2);
                loDetIVA.CuotaRepercutida = FormatoDecimalSii(loLineasValor.Sum(x => x._IVA), 3, 2);
                // The invoice total is the base total plus the VAT total that
                // ObtenerTotalCampoFactura returns for these lines, with the first rated line
                // passed as the reference item.
                toFE.FacturaEmitidaDetalle.ImporteTotal =
                    FormatoDecimalSii(ObtenerTotalCampoFactura(toLineas, loItemLineasValor, "base") +
                    ObtenerTotalCampoFactura(toLineas, loItemLineasValor, "iva"), 12, 2);

                // Set only in the grouped case, so through the ref flag the caller can tell that
                // this entry already covers the rated lines.
                tlSaltarLineas = true;
            }
            else
            {
                loDetIVA.BaseImponible = FormatoDecimalSii(0, 12, 2);
            }
        }

        /// <summary>
        /// Métodos para generar la parte del detalle del desglose de facturas emitidas en el tipo de documento de detalle factura "F1"
        /// </summary>
        private void GenerarEmitidasDetalleDesgloseTipoOperacionNacionalSujetaNoExentaTratamientoNacional(ref Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE,
            ref string tcTipoNoExenta, DatosIVABase toIVA)
        {
            // Services (_IVAServ true) are written into PrestacionServicios and goods into
            // Entrega. The same split is used for every assignment below and for reading the type
            // back.
            var lIVAServ = toIVA._IVAServ;
            //determinamos que clase de operación es
            if (_lFacturaIVAEuropeo)
            {
                // When _lFacturaIVAEuropeo is set, the type is S1 and the incoming tcTipoNoExenta
                // is not consulted.
                if (lIVAServ)
                {
                    toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S1;
                }
                else
                {
                    toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S1;
                }
            }
            else
            {
                // A reverse-charge line gets S2, unless an earlier line of the invoice left a
                // non-empty type other than S2, in which case the mix becomes S3. Example: a first
                // normal line leaves S1, and a second DEV_IS line then gets S3.
                if (toIVA._SII_IVA303_417 == "DEV_IS")
                {
                    if (!string.IsNullOrWhiteSpace(tcTipoNoExenta) && tcTipoNoExenta != "S2")
                    {
                        if (lIVAServ)
                        {
                            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S3;
                        }
                        else
                        {
                            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S3;
                        }
                    }
                    else
                    {
                        if (lIVAServ)
                        {
                            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S2;
                        }
                        else
                        {
                            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S2;
                        }
                    }
                }
                else
                {
                    // On lines that are not reverse charge, a type other than S1 already written
                    // leads to S3 for both goods and services. An empty or S1 previous type
                    // gives S1 for both.
                    if (!string.IsNullOrWhiteSpace(tcTipoNoExenta) && tcTipoNoExenta != "S1")
                    {
                        if (lIVAServ)
                        {
                            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S3;
                        }
                        else
                        {
                            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S3;
                        }
                    }
                    else
                    {
                        if (lIVAServ)
                        {
                            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S1;
                        }
                        else
                        {
                            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S1;
                        }
                    }
                }
            }

            // tomamos el valor actual;
            if (lIVAServ)
            {
                // Stores the name of the type just written (for example S1) back into the ref
                // string, so that the next line of the same invoice is decided against it. An
                // empty string lets the first line take S1 or S2.
                tcTipoNoExenta = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.TipoNoExenta.ToString().Trim().ToUpper();
            }
            else
            {
                tcTipoNoExenta = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.TipoNoExenta.ToString().Trim().ToUpper();
            }

            // The type is fixed before the amounts are added, and the detail goes into the same
            // services or goods branch chosen here.
            GenerarEmitidasDetalleDesgloseTipoOperacionNacionalSujetaNoExentaTratamientoNacionalDetalleIVA(ref toFE, toIVA);
        }

        /// <summary>
        /// Métodos para generar la parte del detalle del desglose de facturas emitidas en el tipo de documento de detalle factura "F1"
        /// </summary>
        private void GenerarEmitidasDetalleDesgloseTipoOperacionNacionalSujetaNoExentaTratamientoNacionalDetalleIVA(ref Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toIVA)
        {
            //informamos el detalle de los valores del iva
            var lIVAServ = toIVA._IVAServ;
            // A new detail is created from the services or goods list. It becomes part of the
            // invoice only through the Add at the end of this method.
            Interfaces.Entities.Factura.FacturasEmitidas.IDetalleIvaEmitida loDetIVA = null;
            // lRERE is true when both _RecargoCliPro and _IVASujetoCero are set. It allows the
            // surcharge fields to be written even when _PorcenRec is zero.
            var lRERE = toIVA._RecargoCliPro && toIVA._IVASujetoCero;
            if (lIVAServ)
            {
                loDetIVA = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA.Create();
            }
            else
            {
                loDetIVA = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA.Create();
            }

            //en las operaciones de tipo 15 sin inversión del sujeto pasivo solo se informa la base a cero
            if (toIVA._Operacion == 15 && toIVA._SII_IVA303_417 != "DEV_IS")
            {
                // For operation 15 without reverse charge, only a zero base is sent, with no rate,
                // cuota or surcharge.
                loDetIVA.BaseImponible = FormatoDecimalSii(0, 12, 2);
            }
            else
            {
                loDetIVA.TipoImpositivo = FormatoDecimalSii(toIVA._PorcenIVA, 3, 2);
                loDetIVA.BaseImponible = FormatoDecimalSii(toIVA._Base, 12, 2);
                loDetIVA.CuotaRepercutida = FormatoDecimalSii(toIVA._IVA, 3, 2);
                // The non-short-circuit | binds tighter than &&, so this reads as (_PorcenRec > 0
                // or lRERE) and territory not 5. In territory 5 no surcharge is written.
                if (toIVA._PorcenRec > 0 | lRERE && _nTerritorio != 5)
                {
                    loDetIVA.TipoRecargoEquivalencia = FormatoDecimalSii(toIVA._PorcenRec, 3, 2);
                    loDetIVA.CuotaRecargoEquivalencia = FormatoDecimalSii(toIVA._Recargo, 12, 2);
                }
            }

            if (lIVAServ)
            {
                toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA.Add(loDetIVA);
            }
            else
            {
                toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA.Add(loDetIVA);
            }
        }

        /// <summary>
        /// Métodos para generar la parte del detalle del desglose de facturas emitidas en el tipo de documento de detalle factura "F3"(PERIODO PRIMER SEMESTRE)
        /// </summary>
        private void GenerarEmitidasDetalleDesgloseFacturaPrimerSemestre(ref Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toIVA)
        {
            var lRERE = toIVA._RecargoCliPro && toIVA._IVASujetoCero;

            // First-half-year invoices use the whole-invoice breakdown (DesgloseFactura) rather
            // than the split by operation type, and are always S1. There is no operation-15 or
            // reverse-charge case here.
            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.TipoNoExenta = Interfaces.Enum.TipoOperacionSujetaNoExentaType.S1;
            Interfaces.Entities.Factura.FacturasEmitidas.IDetalleIvaEmitida loDetIVA = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.Create();
            loDetIVA.TipoImpositivo = FormatoDecimalSii(toIVA._PorcenIVA, 3, 2);
            loDetIVA.BaseImponible = FormatoDecimalSii(toIVA._Base, 12, 2);
            loDetIVA.CuotaRepercutida = FormatoDecimalSii(toIVA._IVA, 3, 2);
            // The surcharge is written under the same condition as in the national detail:
            // (_PorcenRec > 0 or lRERE) and territory not 5.
            if (toIVA._PorcenRec > 0 | lRERE && _nTerritorio != 5)
            {
                loDetIVA.TipoRecargoEquivalencia = FormatoDecimalSii(toIVA._PorcenRec, 3, 2);
                loDetIVA.CuotaRecargoEquivalencia = FormatoDecimalSii(toIVA._Recargo, 12, 2);
            }
            // Each call adds one more detail entry to the invoice breakdown.
            toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.Add(loDetIVA);
        }

        #endregion /tipo de documento factura emitidas

        #region datos BBD en caso de error

        /// <summary>
        /// Métodos para rellenar los datos de facturas emitidas en caso de fallos de datos en BBD
        /// </summary>
        private void RellenarEmitidasDetalleDesgloseFacturaModificacionFacturaInicial(ref Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toIVA)
        {
            //si no me han devuelto los datos de la factura inicial por defecto los informo
            toIVA._Base = toIVA._Base + toIVA._SIIDevengoBase;
            // Base, cuota and surcharge are increased by the accrual amounts, while the rate is
            // replaced by the accrual rate. The changes stay on toIVA, so a second call on the
            // same object adds the amounts again.
            toIVA._PorcenIVA = toIVA._SIIDevengoTPCIva;
            toIVA._IVA = toIVA._IVA + toIVA._SIIDevengoCuota;
            toIVA._Recargo = toIVA._Recargo + toIVA._SIIDevengoRecargo;

            // The total is base plus VAT, without the surcharge. Example: base 100 plus accrual
            // 50, and VAT 21 plus accrual 10.5, give 181.50.
            toFE.FacturaEmitidaDetalle.ImporteTotal = FormatoDecimalSii(toIVA._Base + toIVA._IVA, 12, 2);
        }

        #endregion /datos BBD en caso de error

        #region datos inmuebles

        /// <summary>
        /// Métodos para obtener y rellenar los datos de los inmuebles de las facturas emitidas/recibidas
        /// </summary>
        private void GenerarEmitidasDetalleInmuebles(ref Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, ref DataTable tdtRefCatAdi, DatosIVABase toFactura)
        {
            // lTieneRefCat10 needs territory 5 and key 11, either as the main key or as the first
            // additional key. The additional key counts only when its Specified flag is set,
            // because && binds tighter than ||.
            var lTieneRefCat = false;
            //según la clave de régimen especial o trascendencia hay que informar la referencia catastral
            var lTieneRefCat10 = _nTerritorio == 5
                && (toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia == Interfaces.Enum.IdOperacionesTrascendenciaTributariaType.Item11
                || toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified && toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 == Interfaces.Enum.IdOperacionesTrascendenciaTributariaType.Item11);
            // lTieneRefCat needs key 12 as the main key or as the specified first additional key,
            // in any territory.
            lTieneRefCat = toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia == Interfaces.Enum.IdOperacionesTrascendenciaTributariaType.Item12
                || (toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified && toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 == Interfaces.Enum.IdOperacionesTrascendenciaTributariaType.Item12);
            if (lTieneRefCat10 || lTieneRefCat)
            {
                var liNumInmus = 0;
                // A null or empty result leaves the invoice without property data and adds nothing
                // to tdtRefCatAdi.
                var ltRefCatalList = ObtenerReferenciasCatastrales(toFactura);
                if (ltRefCatalList != null && ltRefCatalList.Rows.Count > 0)
                {
                    foreach (DataRow loRow in ltRefCatalList.Rows)
                    {
                        liNumInmus++;
                        // The counter is incremented before the test, so rows 1 to 15 go on the
                        // invoice and the 16th row onward goes to tdtRefCatAdi. Example: 18
                        // references give 15 on the invoice and 3 table rows.
                        if (liNumInmus < 16)
                        {
                            // hasta 15 inmuebles se pueden informar en la alta de la factura
                            var loInTmp = toFE.FacturaEmitidaDetalle.DatosInmueble.Create();
                            // Reads the refer and situa columns. situa is trimmed before
                            // ObtenerSituacionInmueble maps it.
                            loInTmp.ReferenciaCatastral = Convert.ToString(loRow["refer"]);
                            loInTmp.SituacionInmueble = ObtenerSituacionInmueble(Convert.ToString(loRow["situa"]).Trim());
                            toFE.FacturaEmitidaDetalle.DatosInmueble.Add(loInTmp);
                        }
                        else
                        {
                            //las referencias catastrales las guardaremos en una tabla temporal que se informará posteriormente
                            if (tdtRefCatAdi.Columns.Count <= 0)
                            {
                                // Columns are added only while the table has none, so a table
                                // reused across invoices keeps one schema and gathers rows from
                                // several invoices. The table passed in must not be null.
                                tdtRefCatAdi.Columns.Add("refer", typeof(string));
                                tdtRefCatAdi.Columns.Add("situa", typeof(string));
                                tdtRefCatAdi.Columns.Add("fecha", typeof(string));
                                tdtRefCatAdi.Columns.Add("factura", typeof(string));
                                tdtRefCatAdi.Columns.Add("nif", typeof(string));
                            }

                            var tRow = tdtRefCatAdi.NewRow();
                            tRow["refer"] = Convert.ToString(loRow["refer"]);
                            tRow["situa"] = Convert.ToString(loRow["situa"]).Trim();
                            // Date, number and issuer NIF are copied so that each extra property
                            // can be tied back to this invoice in the later additional-properties
                            // request.
                            tRow["fecha"] = toFE.IDFactura.FechaExpedicionFacturaEmisor;
                            tRow["factura"] = toFE.IDFactura.NumSerieFacturaEmisor;
                            tRow["nif"] = toFE.IDFactura.IDEmisorFactura.NIF;
                            tdtRefCatAdi.Rows.Add(tRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Método para informar en el alta de los inmuebles adicionales de las fatcuras emitidas
        /// </summary>
        private void GenerarEmitidasDetalleInmueblesAdicionales(DataTable tdtRefCat)
        {
            // When _lVersion11oSuperior is false, the request is skipped, and the rows collected
            // in the table are not reported.
            if (!_lVersion11oSuperior)
            {
                return;
            }

            // A null or empty table produces neither a request nor a file.
            if (tdtRefCat == null || tdtRefCat != null && tdtRefCat.Rows.Count < 1)
            {
                return;
            }

            Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta.IRespuestaAltaInmueblesAdicionales loRespuesta = null;
            // One request carries all collected rows, from whichever invoices they came, under the
            // company header.
            Interfaces.Entities.InmueblesAdicionales.Alta.IAltaInmueblesAdicionales loAlta = _Sii.CreateAltaInmueblesAdicionales();
            loAlta.Cabecera.IDVersionSii = _VersionSII;
            loAlta.Cabecera.Titular.NIF = _cNifEmpresa;
            loAlta.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
            loAlta.Cabecera.TipoComunicacion = Interfaces.Enum.ClaveTipoComunicacionType.Item02;
            // Each row becomes its own record, holding one property and the invoice identity read
            // from the fecha, factura and nif columns.
            foreach (DataRow loRow in tdtRefCat.Rows)
            {
                //para cada inmueble adicinal se crear un IRegistroInmueblesAdicionales
                var loInmueAdi = loAlta.RegistroInmueblesAdicionales.Create();

                //datos del inmueble
                var loDatI = loInmueAdi.DatosInmueble.Create();
                loDatI.ReferenciaCatastral = Convert.ToString(loRow["refer"]);
                loDatI.SituacionInmueble = ObtenerSituacionInmueble(Convert.ToString(loRow["situa"]).Trim());
                loInmueAdi.DatosInmueble.Add(loDatI);

                //datos de la factura relacionada
                loInmueAdi.IdFactura.FechaExpedicionFacturaEmisor = Convert.ToString(loRow["fecha"]);
                loInmueAdi.IdFactura.NumSerieFacturaEmisor = Convert.ToString(loRow["factura"]);
                loInmueAdi.IdFactura.IDEmisorFactura.NIF = Convert.ToString(loRow["nif"]);
                loAlta.RegistroInmueblesAdicionales.Add(loInmueAdi);
            }
            // Without _lEnvioAEAT, only the SOAP file is generated and nothing is sent.
            if (!_lEnvioAEAT)
            {
                GenerarFicheroSIISoapLevel1("INMUEBLES", loAlta, false);
                return;
            }
            // The request is saved before sending. If saving fails, the request is not sent.
            if (!GuardarFicheroSII("INMUEBLES", false, loAlta))
            {
                return;
            }

            try
            {
                // The method returns no result, so a failed call shows up only as the message
                // appended to _cErrorMessage, and no response file is saved.
                loRespuesta = _Sii.AltaInmueblesAdicionales(loAlta);
            }
            catch (Exception ex)
            {
                _cErrorMessage += ex.Message;
                return;
            }

            // The response is saved, but its content is not examined here.
            GuardarFicheroSII("INMUEBLES", true, loRespuesta);

        }

        #endregion /datos inmuebles

        #region FACTURAS EMITIDAS – BAJAS

        /// <summary>
        /// Método para informar de la baja de facturas emitidas en formato SII
        /// </summary>
        private bool GenerarEmitidasBajas(List<ILibroFila> toFilas)
        {
            DatosIVABase loItem;

            // An empty list counts as success, and nothing is built or sent.
            if (toFilas.Count() <= 0)
            {
                return true;
            }

            // All cancellations go into a single request, with the company as titular.
            Interfaces.Entities.Factura.FacturasEmitidas.Baja.IBajaFacturasEmitidas loBajas = _Sii.CreateBajaFacturasEmitidas();
            loBajas.Cabecera.IDVersionSii = _VersionSII;
            loBajas.Cabecera.Titular.NIF = _cNifEmpresa;
            loBajas.Cabecera.Titular.NombreRazon = _cNombreEmpresa;

            foreach (var loFila in toFilas)
            {
                // Each row must be a DatosIVABase or the cast throws. The period is filled before
                // the identification, which receives the header's titular NIF.
                loItem = (DatosIVABase)loFila;
                var loFactura = loBajas.RegistroBajaExpedida.Create();
                //3.1.- primero informo el periodo
                GenerarEmitidasBajasPeriodo(ref loFactura, loItem);
                //3.2.- segundo informo de los datos necesarios para identificar la factura
                GenerarEmitidasBajasIdentificacionFactura(ref loFactura, loItem, loBajas.Cabecera.Titular.NIF);
                loBajas.RegistroBajaExpedida.Add(loFactura);
            }

            // The outcome of the whole cancellation is the outcome of the send step.
            return GenerarEmitidasBajasEnvio(loBajas, toFilas);
        }

        /// <summary>
        /// Método para generar el envio de la información al SII de las bajas de facturas emitidas
        /// </summary>
        private bool GenerarEmitidasBajasEnvio(Interfaces.Entities.Factura.FacturasEmitidas.Baja.IBajaFacturasEmitidas toBajasFE, List<ILibroFila> toFilas)
        {
            // In file-only mode, the SOAP file and the model responses are generated, and a notice
            // is appended to _cErrorMessage.
            if (!_lEnvioAEAT)
            {
                GenerarFicheroSIISoapLevel1("EMITIDAS", toBajasFE, true);
                GenerarRespuestaModelosSinEnvio(toFilas, true);
                _cErrorMessage += "Ficheros de facturas emitidas(bajas) generados correctamente." + Environment.NewLine;
                // Returns false even after the files are written, so a false result covers this
                // case as well as failures.
                return false;
            }
            if (!GuardarFicheroSII("EMITIDAS", false, toBajasFE))
            {
                return false;
            }
            Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta.IRespuestaBajaFacturasEmitidas loRespuestaBaja = null;
            try
            {
                loRespuestaBaja = _Sii.BajaFacturasEmitidas(toBajasFE);
            }
            catch (Exception ex)
            {
                // Here the message replaces any earlier text in _cErrorMessage instead of being
                // appended to it.
                _cErrorMessage = ex.Message;
                return false;
            }
            GuardarFicheroSII("EMITIDAS", true, loRespuestaBaja);
            // Model responses are produced from the service answer before the result is decided.
            GenerarRespuestaModelos(loRespuestaBaja, toFilas);
            // True only when _cErrorMessage is empty at this point, so any text already present,
            // including text from earlier steps, makes the result false.
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        #endregion /FACTURAS EMITIDAS – BAJAS
        #endregion /métodos privados
    }
}
