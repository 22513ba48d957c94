/*
 * Builds SII submissions for issued invoices and picks the right SOAP export when cancelling
 * records. GenerarEmitidas creates one registration object, fills its header from the first row,
 * then adds one invoice per row through a chain of detail helpers. While it does that, it collects
 * NIFs for a bulk check and extra cadastral references. GenerarEmitidasEnvio then either only
 * writes files or saves the request, sends it, saves the response and maps it back onto the rows.
 * The shared _cErrorMessage collects every message and decides success. The helpers for
 * rectifying-invoice detection, XML-to-table conversion and the certificate password prompt sit
 * alongside.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using brinoria.contabilidad;
using brinoria.db;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using LibrosFiscalLibrosSII = CallaBex.S50.Modelos.ModelosFiscalLibros.SII;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    /// <summary>
    /// Clase de adaptación para el componente del SII de Sage.
    /// </summary>
    public partial class AdaptadorComponenteSII
    {        
        #region Privadas

        private void GenerarFicheroSIISoapLevel1Baja(dynamic toLibro, string tcRuta, string tcTipo)
        {
            // The match is case-sensitive, and any value outside the five listed book types,
            // including null or lowercase text, falls to the issued-invoices export.
            switch (tcTipo)
            {
                case "RECIBIDAS":
                    _Sii.BajaFacturasRecibidasXmlSoap(toLibro, tcRuta);
                    break;

                case "INTRACOM":
                    _Sii.BajaIntracomunitariasXmlSoap(toLibro, tcRuta);
                    break;

                case "SEGUROS":
                    _Sii.BajaOperacionesSegurosXmlSoap(toLibro, tcRuta);
                    break;

                case "METALICO":
                    _Sii.BajaCobrosMetalicosXmlSoap(toLibro, tcRuta);
                    break;

                case "BIENES":
                    _Sii.BajaBienesInversionXmlSoap(toLibro, tcRuta);
                    break;

                default: //EMITIDAS
                    _Sii.BajaFacturasEmitidasXmlSoap(toLibro, tcRuta);
                    break;
            }
        }

        /// <summary>
        /// Comprueba si el número de factura pasado es una factura rectificativa.
        /// </summary>
        /// <param name="tcFactura"></param>
        /// <returns></returns>
        private bool EsRectificativa(string tcFactura)
        {
            string lcLetra = "";

            // With series in use, the series prefix is checked against the configured rectifying
            // series. Without series, only a leading "R" counts.
            if (_lSerFact)
            {
                // Only numbers longer than eight characters once trimmed are checked for a series
                // prefix, so "RA0001" skips both lookups below.
                if (tcFactura.Trim().Length > 8)
                {
                    // At this point the trimmed length is above eight, so the first branch always
                    // runs and the prefix is the first two characters, for example "RA" from
                    // "RA00012345".
                    lcLetra = tcFactura.Trim().Length > 1 ? tcFactura.Trim().Substring(0, 2) : tcFactura.Trim().Substring(0, 1).PadLeft(2);

                    // The in-memory series table is searched first; the database query below runs
                    // only when it has no non-blank match.
                    DataRow ldrSerieRectifiacion = _ldtSeriesRecti.AsEnumerable().Where(l => Convert.ToString(l.Field<string>("codigo")) == lcLetra).FirstOrDefault();

                    if (ldrSerieRectifiacion != null && !string.IsNullOrWhiteSpace(Convert.ToString(ldrSerieRectifiacion["codigo"])))
                    {
                        return true;
                    }
                    else
                    {
                        // Falls back to a DB.SQLValor lookup on MODRECTI for this company, model
                        // 340 and the prefix. Single quotes in the company code are doubled so the
                        // value can sit inside the SQL literal.
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("MODRECTI", "EMPRESA='" + (_cEmpresa ?? "").Replace("'", "''") + "' AND MODELO='340' AND LETRA", lcLetra, "EMPRESA", "GESTION"))))
                        {
                            return true;
                        }
                    }
                }

                // Both tests must hold, so " R0001" is rectifying in series mode but "R0001" is
                // not, unless a table lookup above already matched.
                if (tcFactura.Trim().StartsWith("R") && tcFactura.StartsWith(" "))
                {
                    return true;
                }
            }
            else
            {
                if (tcFactura.Trim().StartsWith("R"))
                {
                    return true;
                }
            }

            return false;
        }

        private DataTable XmlToDatatable(string tcXml)
        {
            DataSet ldsResultado = new DataSet();
            XmlDocument xmldoc = new XmlDocument();
            // With the resolver cleared, the document cannot load external DTDs or entities while
            // parsing.
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(tcXml);

            using (XmlReader xmlSR = new XmlNodeReader(xmldoc))
            {
                // ReadXml infers the schema, so nested elements can produce several tables. Only
                // the first table is returned, and an empty DataTable is returned when none was
                // inferred.
                ldsResultado.ReadXml(xmlSR);
                xmlSR.Close();
            }

            DataTable retorno = new DataTable();
            if (ldsResultado != null && ldsResultado.Tables.Count > 0)
            {
                retorno = ldsResultado.Tables[0];
            }

            return retorno;
        }

        private string ShowInputDialog()
        {
            brinoria.formul.Forms.FormPrompt lf_Prompt = new brinoria.formul.Forms.FormPrompt();
            // Password mode masks the typed certificate password. The dialog's return value is
            // passed back unchanged.
            lf_Prompt._TipoValor = brinoria.formul.Forms.FormPrompt.FormPromptTipoValor.Password;
            string result = lf_Prompt.ShowDialog("Contraseña", "Introduzca el password del certificado a usar en la presentación:", "");
            lf_Prompt.Dispose();

            return result;
        }
        #region Emitidas

        private bool GenerarEmitidas(List<ILibroFila> toFilas)
        {
            IList<INIF> toListaNifs = new List<INIF>();
            DataTable tdtRefCatAdi = new DataTable();

            // An empty row list counts as success, and nothing is created, written or sent.
            if (toFilas.Count() <= 0)
            {
                return true;
            }

            IAltaFacturasEmitidas loAltasFE = _Sii.CreateAltaFacturasEmitidas();

            // The header is built from the first row only, so every invoice in the batch shares
            // its communication type.
            GenerarEmitidasCabecera(ref loAltasFE, toFilas[0]);
            GenerarEmitidasDetalle(ref loAltasFE, ref toListaNifs, ref tdtRefCatAdi, toFilas);
            // Runs after the detail pass because GenerarEmitidasDetalle fills tdtRefCatAdi. The
            // NIF check likewise needs the list that pass builds.
            GenerarEmitidasDetalleInmueblesAdicionales(tdtRefCatAdi);
            ComprobacionMasivaNifs(toListaNifs);

            return GenerarEmitidasEnvio(loAltasFE, toFilas);
        }

        private bool GenerarEmitidasEnvio(IAltaFacturasEmitidas toAltasFE, List<ILibroFila> toFilas)
        {
            // Without sending to AEAT, the file is written and an informational line is added to
            // _cErrorMessage. The method returns false even though generation worked.
            if (!_lEnvioAEAT)
            {
                GenerarFicheroSIISoapLevel1("EMITIDAS", toAltasFE, false);

                GenerarRespuestaModelosSinEnvio(toFilas, false);

                _cErrorMessage += "Ficheros de facturas emitidas generados correctamente." + System.Environment.NewLine;
                return false;
            }

            // The request is saved before sending; if that save fails, nothing is sent.
            if (!GuardarFicheroSII("EMITIDAS", false, toAltasFE))
            {
                return false;
            }

            IRespuestaAltaFacturasEmitidas loRespuestaAltasFE = null;

            try
            {
                loRespuestaAltasFE = _Sii.AltaFacturasEmitidas(toAltasFE);
            }
            catch (Exception lex)
            {
                // A failed call adds only the exception message and returns before the response is
                // saved or mapped.
                _cErrorMessage += lex.Message + System.Environment.NewLine; return false;
            }

            GuardarFicheroSII("EMITIDAS", true, loRespuestaAltasFE);

            GenerarRespuestaModelos(loRespuestaAltasFE, toFilas);

            // Success means no message at all in _cErrorMessage, including any added earlier in
            // the same run or while mapping the response.
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        private void GenerarEmitidasCabecera(ref IAltaFacturasEmitidas toAltasFE, ILibroFila toDatos)
        {
            // The row must be a DatosIVABase; any other ILibroFila makes the cast throw.
            CallaBex.S50.Modelos.DatosIVABase loDatos = (CallaBex.S50.Modelos.DatosIVABase)toDatos;           
            CallaBex.S50.Modelos.Clases.TipoEnvioModelos lnProximoEnvio = loDatos._ProximoEnvio;
            int lnOperacion = loDatos._Operacion;

            toAltasFE.Cabecera.IDVersionSii = _VersionSII;

            // Operation 11 always gives A1. Operation 12 gives A5 or A6 only when _SIINumder is
            // filled and the territory is not 5, otherwise A4. Any other operation gives A0 for an
            // Alta next send and A1 otherwise.
            switch (lnOperacion)
            {
                case 11:
                    toAltasFE.Cabecera.TipoComunicacion = CallaBex.SII.Interfaces.Enum.ClaveTipoComunicacionType.A1;
                    break;

                case 12:
                    if (!string.IsNullOrWhiteSpace(loDatos._SIINumder) && _nTerritorio != 5)
                    {
                        if (lnProximoEnvio == CallaBex.S50.Modelos.Clases.TipoEnvioModelos.Alta)
                        {
                            toAltasFE.Cabecera.TipoComunicacion = CallaBex.SII.Interfaces.Enum.ClaveTipoComunicacionType.A5;
                        }
                        else
                        {
                            toAltasFE.Cabecera.TipoComunicacion = CallaBex.SII.Interfaces.Enum.ClaveTipoComunicacionType.A6;
                        }
                    }
                    else
                    {
                        toAltasFE.Cabecera.TipoComunicacion = CallaBex.SII.Interfaces.Enum.ClaveTipoComunicacionType.A4;
                    }
                    break;

                default:
                    if (lnProximoEnvio == CallaBex.S50.Modelos.Clases.TipoEnvioModelos.Alta)
                    {
                        toAltasFE.Cabecera.TipoComunicacion = CallaBex.SII.Interfaces.Enum.ClaveTipoComunicacionType.A0;
                    }
                    else
                    {
                        toAltasFE.Cabecera.TipoComunicacion = CallaBex.SII.Interfaces.Enum.ClaveTipoComunicacionType.A1;
                    }
                    break;
            }

            toAltasFE.Cabecera.Titular.NIF = _cNifEmpresa;
            toAltasFE.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
        }

        private void GenerarEmitidasDetalle(ref IAltaFacturasEmitidas toAltasFE, ref IList<INIF> toListaNifs, ref DataTable tdtRefCatAdi, List<ILibroFila> toFilas)
        {
            bool llError, llTercero, llOpPorTerceros;
            string lcClave = "";        
            CallaBex.S50.Modelos.DatosIVABase lDatosIVABase = null;       
            int i;

            // i is passed by reference to GenerarEmitidasDetalleTipoDesgloseFactura, so that call
            // may move it past further rows. The loop's increment then continues from wherever it
            // left i.
            for (i = 0; i < toFilas.Count; i++)
            {
                lDatosIVABase = (CallaBex.S50.Modelos.DatosIVABase)toFilas[i];
                lcClave = lDatosIVABase._ClaveOperacion;
                llTercero = false;
                // Operation 38 blocks copying the operation date below and, in the description
                // helper, replaces the description text.
                llOpPorTerceros = lDatosIVABase._Operacion == 38;

                // NIFs are queued only when sending with the bulk check on, for NIF-type
                // identifiers, and when the row's own key is not A, B or J. This check uses the
                // key before the range override further down.
                if (_lEnvioAEAT && _lComprobarNifsMasivo)
                {
                    if (lDatosIVABase._TipoIdentificacion == TipoIdentificacionFiscal.NIF)
                    {
                        if ((lcClave != "A") && (lcClave != "B") && (lcClave != "J"))
                        {
                            INIF loNif = _siiServicesNif.CreateNif();
                            loNif.Nif = lDatosIVABase._NIF;
                            loNif.Nombre = lDatosIVABase._NombreRazonSocial;
                            toListaNifs.Add(loNif);
                        }
                    }
                }

                var loFacturaEmitida = toAltasFE.FacturasEmitidas.Create();
                loFacturaEmitida.PeriodoImpositivo.Periodo = ObtenerPeriodo(lDatosIVABase._FechaExpedicion, lDatosIVABase._PeriodoFactura);
                if (lDatosIVABase._FechaOperacion.HasValue)
                {
                    // The fiscal year comes from the operation date when there is one, otherwise
                    // from the issue date.
                    loFacturaEmitida.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(lDatosIVABase._FechaOperacion).Year.ToString().Trim();
                }
                else
                {
                    loFacturaEmitida.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(lDatosIVABase._FechaExpedicion).Year.ToString().Trim();
                }

                string lcFactura = "";
                GenerarEmitidasDetalleIdentificacionFactura(ref loFacturaEmitida, lDatosIVABase, toAltasFE.Cabecera.Titular.NIF, toAltasFE.Cabecera.Titular.NombreRazon, out lcFactura);
                // When both range numbers are set, the key is forced: equal numbers give "J" and
                // different ones give "B". This affects the type, regime and breakdown helpers
                // called afterwards.
                if (!string.IsNullOrWhiteSpace(lDatosIVABase._SIINumIni) && !string.IsNullOrWhiteSpace(lDatosIVABase._SIINumFin))
                {
                    if (lDatosIVABase._SIINumIni == lDatosIVABase._SIINumFin)
                    {
                        lcClave = "J"; 
                    }
                    else
                    {
                        lcClave = "B";
                    }
                }

                GenerarEmitidasDetalleEntidadSucedida(ref loFacturaEmitida, lDatosIVABase);
                // llTercero may be set here and again by the first-semester helper. It must be
                // final before GenerarEmitidasDetalleContraparte reads it.
                GenerarEmitidasDetalleTipoFactura(ref loFacturaEmitida, ref llTercero, lDatosIVABase, lcClave);

                // The operation date is copied only if the type helper left it unset, the row has
                // one, and the operation is not 38.
                if (loFacturaEmitida.FacturaEmitidaDetalle.FechaOperacion == null)
                {
                    if (lDatosIVABase._FechaOperacion.HasValue && !llOpPorTerceros)
                    {
                        loFacturaEmitida.FacturaEmitidaDetalle.FechaOperacion = FormatoFechaSii(lDatosIVABase._FechaOperacion);
                    }
                }
                loFacturaEmitida.FacturaEmitidaDetalle.NumRegistroAcuerdoFacturacion = lDatosIVABase._Autorizacion;

                GenerarEmitidasDetalleRegistroPrevio(ref loFacturaEmitida, lDatosIVABase);
                GenerarEmitidasDetalleClaveRegimenEspecialTrascendencia(ref loFacturaEmitida, toFilas, lDatosIVABase, lcClave);

                // The total is the summed "importe" of the invoice from ObtenerTotalCampoFactura,
                // plus the AIEM quota only when _IVATipo is 1. It is then passed through
                // FormatoDecimalSii with 12 and 2.
                loFacturaEmitida.FacturaEmitidaDetalle.ImporteTotal = FormatoDecimalSii(ObtenerTotalCampoFactura(toFilas, lDatosIVABase, "importe") + (lDatosIVABase._IVATipo == 1 ? lDatosIVABase._SIICuotaAIEM : 0m), 12, 2);

                GenerarEmitidasDetalleDescipcionOperacion(ref loFacturaEmitida, lDatosIVABase, lcFactura);
                GenerarEmitidasDetalleInmuebles(ref loFacturaEmitida, ref tdtRefCatAdi, lDatosIVABase);
                GenerarEmitidasDetalleTercero(ref loFacturaEmitida, lDatosIVABase._SIITercero);
                // llError is produced here and consumed by the breakdown helper, so this call must
                // stay before it.
                GenerarEmitidasDetallePrimerSemestre2017(ref loFacturaEmitida, lDatosIVABase, out llError, ref llTercero);
                GenerarEmitidasDetalleSegunTipoFactura(ref loFacturaEmitida, lDatosIVABase);
                GenerarEmitidasDetalleMacroDato(ref loFacturaEmitida);
                GenerarEmitidasDetalleContraparte(ref loFacturaEmitida, lDatosIVABase, llTercero);
                GenerarEmitidasDetalleArticulo25(ref loFacturaEmitida, lDatosIVABase);
                GenerarEmitidasDetalleTipoDesgloseFactura(ref loFacturaEmitida, ref i, toFilas, lDatosIVABase, lcClave, llError);
                GenerarEmitidasTipoFacturaClaveIVAEuropeo(ref loFacturaEmitida, lDatosIVABase);
                GenerarEmitidasDetalleCuotaAIEM(ref loFacturaEmitida, toFilas, lDatosIVABase);
                GenerarEmitidasDetalleCAC(ref loFacturaEmitida, toFilas, lDatosIVABase);
                GenerarEmitidasDetalleHidrocarburos(ref loFacturaEmitida, lDatosIVABase);

                toAltasFE.FacturasEmitidas.Add(loFacturaEmitida);
            }
        }

        private void GenerarEmitidasDetalleIdentificacionFactura(ref IFacturaEmitida toFE, CallaBex.S50.Modelos.DatosIVABase toFactura, string tcNif, string tcNombre, out string tcFactura)
        {
            DateTime ldFecha = Convert.ToDateTime(toFactura._FechaExpedicion);
            // Number priority: _NumeroFacturaExpedicion, else _Factura (upper-cased when
            // _SIIHistMayus is set). Operation 12 outside territory 5 then takes _SIINumder when
            // filled. Operation 11 finally replaces both number and date with the initial accrual
            // values.
            tcFactura = toFactura._NumeroFacturaExpedicion;
            if (string.IsNullOrWhiteSpace(tcFactura))
            {
                tcFactura = toFactura._Factura;
                if (toFactura._SIIHistMayus)
                {
                    tcFactura = tcFactura.ToUpper();
                }
            }
            // The number chosen here is also returned through tcFactura and reused for the default
            // description.
            if (toFactura._Operacion == 12)
            {
                if (_nTerritorio != 5)
                {
                    if (!string.IsNullOrWhiteSpace(toFactura._SIINumder))
                    {
                        tcFactura = toFactura._SIINumder;
                    }
                }
            }
            if (toFactura._Operacion == 11)
            {
                tcFactura = toFactura._SIIDevengoFraIni;
                ldFecha = Convert.ToDateTime(toFactura._SIIDevengoFechaIni);
            }

            toFE.IDFactura.NumSerieFacturaEmisor = tcFactura;
            toFE.IDFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(ldFecha);
            toFE.IDFactura.IDEmisorFactura.NIF = tcNif;
            toFE.IDFactura.IDEmisorFactura.NombreRazon = tcNombre;
        }

        private void GenerarEmitidasDetalleRegistroPrevio(ref IFacturaEmitida toFE, CallaBex.S50.Modelos.DatosIVABase toFactura)
        {
            if (_lVersion11oSuperior)
            {
                if (toFactura._SIIPrevio)
                {
                    // The Specified flag must be set too, or the serializer leaves the value out.
                    // This is only done for version 1.1 or later with _SIIPrevio on.
                    toFE.FacturaEmitidaDetalle.RegPrevioGGEEoREDEMEoCompetenciaSpecified = true;
                    toFE.FacturaEmitidaDetalle.RegPrevioGGEEoREDEMEoCompetencia = CallaBex.SII.Interfaces.Enum.RegPrevioGGEEoREDEMEoCompetenciaType.C;
                }
            }
        }

        private void GenerarEmitidasDetalleDescipcionOperacion(ref IFacturaEmitida toFE, CallaBex.S50.Modelos.DatosIVABase toFactura, string tcFactura)
        {
            string lcDescripcion = toFactura._DescripcionOperacion.Trim();
            if (toFactura._Operacion == 38)
            {
                // Operation 38 always uses this fixed text, whatever description the row carries.
                lcDescripcion = "AJUSTE DEL MARGEN BRUTO EN REBU-REOA";
            }
            if (string.IsNullOrWhiteSpace(lcDescripcion))
            {
                // Only a blank description is replaced, for example "N/FRA A-15 Comercial" from
                // number "A-15" and name "Comercial".
                lcDescripcion = "N/FRA " + tcFactura.Trim() + " " + toFactura._NombreRazonSocial.Trim();
            }
            toFE.FacturaEmitidaDetalle.DescripcionOperacion = lcDescripcion;
        }

        private void GenerarEmitidasDetalleEntidadSucedida(ref IFacturaEmitida toFE, CallaBex.S50.Modelos.DatosIVABase toFactura)
        {
            string lcNif = toFactura._SIINifSuc;
            // The successor entity is added only for version 1.1 or later and a non-blank NIF. The
            // Instantiated flag is set before its fields are filled.
            if (_lVersion11oSuperior && !string.IsNullOrWhiteSpace(lcNif))
            {
                toFE.FacturaEmitidaDetalle.EntidadSucedidaInstantiated = true;
                toFE.FacturaEmitidaDetalle.EntidadSucedida.NIF = lcNif;
                toFE.FacturaEmitidaDetalle.EntidadSucedida.NombreRazon = toFactura._SIIRazSuc.Trim();
            }
        }

        private void GenerarEmitidasDetalleTercero(ref IFacturaEmitida toFE, bool tlTercero)
        {
            // When the flag is false nothing is written, so the field stays unspecified instead of
            // being sent as "no".
            if (tlTercero)
            {
                toFE.FacturaEmitidaDetalle.EmitidaPorTercerosSpecified = true;
                toFE.FacturaEmitidaDetalle.EmitidaPorTerceros = CallaBex.SII.Interfaces.Enum.EmitidaPorTercerosType.S;
            }
        }
        #endregion Emitidas
        #endregion Privadas
    }
}
