using Microsoft.CSharp.RuntimeBinder;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Services;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using static brinoria.contabilidad.CONTABILIDAD;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        #region METODOS PRIVADOS
        /// <summary>
        /// Obtiene los datos necesarios de configuracion de SII
        /// </summary>
        private ISiiConfig ObtenerConfigSII()
        {
            string lcURL = "";
            ISiiConfig config = _Sii.CreateConfig();

            // En función si ha indicado en Configuración una url genérica o una específica, de la que quiere enviar a los servicios de SII,
            // actualizamos las Urls específicas que se envían.
            lcURL = ObtenerUrl("EMITIDAS", "[ENVIO_FICHEROS_SII_EMITIDAS]");
            // A blank URL leaves the default endpoint from CreateConfig unchanged.
            if (!String.IsNullOrWhiteSpace(lcURL))
                config.EndpointSuministroFactEmitidas = lcURL;

            lcURL = ObtenerUrl("RECIBIDAS", "[ENVIO_FICHEROS_SII_RECIBIDAS]");
            if (!String.IsNullOrWhiteSpace(lcURL))
                config.EndpointSuministroFactRecibidas = lcURL;

            lcURL = ObtenerUrl("COBROS", "[ENVIO_FICHEROS_SII_COBROS]");
            if (!String.IsNullOrWhiteSpace(lcURL))
                config.EndpointSuministroCobrosEmitidas = lcURL;

            lcURL = ObtenerUrl("PAGOS", "[ENVIO_FICHEROS_SII_PAGOS]");
            if (!String.IsNullOrWhiteSpace(lcURL))
                config.EndpointSuministroPagosRecibidas = lcURL;

            lcURL = ObtenerUrl("INTRACOM", "[ENVIO_FICHEROS_SII_INTRACOM]");
            if (!String.IsNullOrWhiteSpace(lcURL))
                config.EndpointSuministroOpIntracomunitarias = lcURL;

            lcURL = ObtenerUrl("BIENES", "[ENVIO_FICHEROS_SII_BIENES]");
            if (!String.IsNullOrWhiteSpace(lcURL))
                config.EndpointSuministroBienesInversion = lcURL;

            lcURL = ObtenerUrl("TRASCEND", "[ENVIO_FICHEROS_SII_TRASCEND]");
            if (!String.IsNullOrWhiteSpace(lcURL))
                config.EndpointSuministroOpTrascendTribu = lcURL;

            // The extra-property endpoint reads the same ini key as the issued book, so both
            // follow one PRE/PRO setting.
            lcURL = ObtenerUrl("INMUEBLES", "[ENVIO_FICHEROS_SII_EMITIDAS]");
            if (!String.IsNullOrWhiteSpace(lcURL))
                config.EndpointInmueblesAdicionales = lcURL;

            if (_lLog)
            {
                string lcPath = Path.Combine(_cRutaSii, @"LOGS\");

                if (CrearDirectorio(lcPath))
                {

                    // The time part uses hh (a 12-hour clock) plus milliseconds, so logs written
                    // close together get separate files.
                    lcPath = Path.Combine(lcPath, @"sii_trace_" + DateTime.Now.ToString("ddMMyyyy_hhmmss_fff") + ".log");
                    config.TraceMode = "All";
                    config.TraceFile = lcPath;
                }
            }

            // When certificate checking is off, the search may also return certificates that are
            // not valid.
            if (!_lValidarCertificado)
                config.FindCertificationOnlyValid = "false";

            return config;
        }
        #endregion

        #region METODOS PRIVADOS DE REVISION

        /// <summary>
        /// Obtener la url a mandar el servicio de envio a SII
        /// </summary>
        /// <param name="tcLibro">Libro</param>
        /// <param name="tcTipoUrlConfig">Tipo Url del libro para el ini</param>
        private string ObtenerUrl(string tcLibro, string tcTipoUrlConfig)
        {
            string lcURL = "";
            string lcPREPRO = "";

            // Forcing PRE overrides the ini; an empty ini value falls back to PRO, and any value
            // other than PRE is treated as PRO.
            if (_lForzarEnvioPRE)
                lcPREPRO = "PRE";
            else
                lcPREPRO = FUNCTIONS.LeerConfigIni(tcTipoUrlConfig, "", "").Trim().ToUpper();

            if (String.IsNullOrEmpty(lcPREPRO))
                lcPREPRO = "PRO";

            if (lcPREPRO == "PRE")
                lcURL = _URLLibrosPRE._GetUrl(tcLibro);
            else
                lcURL = _URLLibrosPRO._GetUrl(tcLibro);

            return lcURL;
        }

        /// <summary>
        /// Actualizamos unos datos para cuando se realice el envio
        /// </summary>
        private void RevisarDatosAntesEnviar()
        {
            // Seleccionados
            IEnumerable<ILibroFila> liseleccionados = _Libro._Filas.Where(f => f._Seleccion && f._Territorio == _Libro._TerritorioGeneracion
                                                                  && f._EstadoAEAT == EstadoAEATModelos.Generada
                                                                  && (f._ProximoEnvio == 0 || f._ProximoEnvio == TipoEnvioModelos.Nada));
            // Pone los pendientes en Alta
            if (liseleccionados != null && liseleccionados.Count() > 0)
            {
                // ToList makes the query run once before the rows are changed, so changing
                // _ProximoEnvio does not affect the filter while the loop runs.
                liseleccionados.ToList().ForEach(f => f._ProximoEnvio = TipoEnvioModelos.Alta);
            }

            // Facturas que son modificación de otras
            if (_eTipoLibro == TipoLibros.LibroEmitidas || _eTipoLibro == TipoLibros.LibroRecibidas)
            {
                RevisarDatosFacturaOriginal();
            }

            // Facturas por cobros devengados
            if (_eTipoLibro == TipoLibros.LibroEmitidas)
            {
                RevisarDatosFacturaInicialDevengo();
            }

        }

        #endregion METODOS PRIVADOS DE REVISION

        private void RevisarDatosFacturaInicialDevengo()
        {
            // Only operations 11 and 28 that carry an initial accrual invoice are revised, and
            // only for the issued book.
            IEnumerable<ILibroFila> liListaSel = _Libro._Filas.Where(l => l._Seleccion && l._Territorio == _Libro._TerritorioGeneracion && 
                                             !String.IsNullOrWhiteSpace(((DatosIVABase)l)._SIIDevengoFraIni) && (((DatosIVABase)l)._Operacion == 11 || ((DatosIVABase)l)._Operacion == 28));
            
            // Para cada cobro/pago anticipado devengado buscamos los datos de fecha factura original
            foreach (ILibroFila loFila in liListaSel)
            {
                string lcEmp = ((DatosIVABase)loFila)._Empresa;
                string lcFactOri = ((DatosIVABase)loFila)._SIIDevengoFraIni.Trim();
                string lcEjerFactOri = ((DatosIVABase)loFila)._SIIDevengoEjerIni.Trim();
                DateTime? ldFechaOper = ((DatosIVABase)loFila)._SIIDevengoFechaOper;
                
                DataTable ltbDatosOri = new DataTable();
                string[] lvWhereAND = { !String.IsNullOrWhiteSpace(lcEjerFactOri) ? lcEjerFactOri : _cAny };

                // The operation date is only looked up when the row does not already have one; a
                // date that is already set is never replaced.
                if (ldFechaOper is null || ldFechaOper == DateTime.MinValue)
                {
                    DB.SQLExecEjer(ObtenerConsultaDatosOri("IVAREPER", lcEmp, lcFactOri), ref ltbDatosOri, lvWhereAND);
                    
                    if (ltbDatosOri != null && ltbDatosOri.Rows.Count > 0)
                    {
                        // Convert.ToDateTime throws if fechaoper is DBNull, so a found row must
                        // hold a date.
                        ldFechaOper = Convert.ToDateTime(ltbDatosOri.Rows[0]["fechaoper"]);
                        if (ldFechaOper != null && ldFechaOper != DateTime.MinValue)
                            loFila._FechaOperacion = ldFechaOper;
                    }
                }

                FUNCTIONS._DisposeDatatable(ltbDatosOri);
            }
        }

        /// <summary>
        /// Actualizamos la fila con los datos de la Factura Original
        /// Se recupera los datos de la Facturas Originales.
        /// </summary>
        private void RevisarDatosFacturaOriginal()
        {
            // Only selected rows of the generating territory that carry an original invoice number
            // are revised; the number is trimmed before it is used to look up the original.
            IEnumerable<ILibroFila> liListaSel = _Libro._Filas.Where(l => l._Seleccion && l._Territorio == _Libro._TerritorioGeneracion && 
                                                                     !String.IsNullOrWhiteSpace(((DatosIVABase)l)._SIIOriFra));
            // Para cada factura modificada recuperamos los datos de la Factura Original
            foreach (ILibroFila loFila in liListaSel)
            {
                //Inicializamos la variables
                Boolean lbF1NoId = false, lbF2Id = false;
                String lcEmp = ((DatosIVABase)loFila)._Empresa, lcFactActual = loFila._Factura, lcCta = loFila._Codigo, lcFacturaOri = "";
                String lcFacOri = ((DatosIVABase)loFila)._SIIOriFra.Trim(), lcEjerciOri = ((DatosIVABase)loFila)._SIIOriEje.Trim();
                DateTime? ldFechaOper = ((DatosIVABase)loFila)._SIIOriFOp;
                // Se ha de buscar en tablas distintas de emitidas o recibidas
                DataTable ltbDatosOri = new DataTable();
                // The lookup uses the original invoice's fiscal year when one is given, otherwise
                // _cAny; a wrong year finds no row and leaves the invoice data unchanged.
                string[] lvWhereAND = { !String.IsNullOrWhiteSpace(lcEjerciOri) ? lcEjerciOri : _cAny };

                // Buscamos datos de la factura Ori para EMITIDAS/RECIBIDAS
                String lcTabla = _eTipoLibro == TipoLibros.LibroEmitidas ? "IVAREPER" : "IVASOPOR";
                // Hacemos la consulta
                DB.SQLExecEjer(ObtenerConsultaDatosOri(lcTabla, lcEmp, lcFacOri), ref ltbDatosOri, lvWhereAND);

                if (ltbDatosOri != null && ltbDatosOri.Rows.Count > 0)
                {
                    // Only the first matching row is read; if several rows share the invoice
                    // number, the rest are ignored.
                    lcFacturaOri = Convert.ToString(ltbDatosOri.Rows[0]["siiframod"]).Trim();
                    lbF1NoId = Convert.ToBoolean(ltbDatosOri.Rows[0]["siif1noid"]);
                    lbF2Id = Convert.ToBoolean(ltbDatosOri.Rows[0]["siif2id"]);
                    
                    if (ldFechaOper is null || ldFechaOper == DateTime.MinValue)
                        ldFechaOper = Convert.ToDateTime(ltbDatosOri.Rows[0]["fechaoper"]);
                }

                FUNCTIONS._DisposeDatatable(ltbDatosOri);

                // Si están informados F1 y F2, la factura original y la fecha de operación no hace falta buscar más.
                // Si no, buscaremos en IVA_EXEN
                if (!(lbF1NoId && lbF2Id && !String.IsNullOrWhiteSpace(lcFacturaOri) && ldFechaOper != null && ldFechaOper != DateTime.MinValue))
                {
                    lcTabla = "IVA_EXEN";
                    String lcQuery = ObtenerConsultaDatosOri(lcTabla, lcEmp, lcFacOri);

                    ltbDatosOri = new DataTable();
                    DB.SQLExecEjer(lcQuery, ref ltbDatosOri, lvWhereAND);

                    if (ltbDatosOri != null && ltbDatosOri.Rows.Count > 0)
                    {
                        if (String.IsNullOrWhiteSpace(lcFacturaOri))
                            lcFacturaOri = Convert.ToString(ltbDatosOri.Rows[0]["siiframod"]).Trim();
                        if (!lbF1NoId)
                            lbF1NoId = Convert.ToBoolean(ltbDatosOri.Rows[0]["siif1noid"]);
                        if (!lbF2Id)
                            lbF2Id = Convert.ToBoolean(ltbDatosOri.Rows[0]["siif2id"]);
                        if (ldFechaOper is null || ldFechaOper == DateTime.MinValue)
                            ldFechaOper = Convert.ToDateTime(ltbDatosOri.Rows[0]["fechaoper"]);
                    }
                    
                    FUNCTIONS._DisposeDatatable(ltbDatosOri);
                }

                // Una vez recogidos los datos aplicamos la información recogida en la propiedad encontrada
                if (!String.IsNullOrWhiteSpace(lcFacturaOri))
                    ((DatosIVABase)loFila)._SIIOriFra = lcFacturaOri;

                if (ldFechaOper != null && ldFechaOper != DateTime.MinValue)
                   loFila._FechaOperacion = ldFechaOper;

                //Si alguna de las dos propiedades está a True procedemos a actualizrlo la factura en cuestión
                if ((lbF1NoId) || (lbF2Id))
                {
                    ((DatosIVABase)loFila)._SII1FNoid = lbF1NoId;
                    ((DatosIVABase)loFila)._SIIF2Id = lbF2Id;

                    // This uses the current invoice's number and account, not the original's, so
                    // the flags are persisted on the correcting invoice.
                    ActualizarF1F2BD(lcEmp, lcFactActual, lcCta, lbF1NoId, lbF2Id);
                }
            }
        }

        /// <summary>
        /// Actualiza la tabla de base de datos con los datos de F1NoID y F2ID
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void ActualizarF1F2BD(string tcEmpresa, string tcFactura, string tcCuenta, bool tlF1NoId, bool tlF2Id)
        {

            string lctabla = _eTipoLibro == TipoLibros.LibroEmitidas ? "IVAREPER" : "IVASOPOR";

            string lcSet = "siif1noid = " + DB.SQLString(tlF1NoId) + ", siif2id = " + DB.SQLString(tlF2Id);

            string lcWhere = "empresa = " + DB.SQLString(tcEmpresa) + 
                             " AND ltrim(rtrim(numfra)) = " + DB.SQLString(tcFactura) + 
                             " AND cuenta = " + DB.SQLString(tcCuenta);

            // The invoice number is compared after trimming on both sides, so padding in the
            // stored numfra does not stop the match.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", lctabla) + " SET " + lcSet + " WHERE " + lcWhere);

            // The prior-year copy of the VAT record is only touched for the issued book; the
            // received book updates just the current table.
            if (_eTipoLibro == TipoLibros.LibroEmitidas)
                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVAREPER" , lcSet, lcWhere);

            // Actualizamosm en la tabla de IVA_EXEN
            lctabla = "IVA_EXEN";
            lcSet = "siif1noid = " + DB.SQLString(tlF1NoId) + ", siif2id = " + DB.SQLString(tlF2Id);

            lcWhere = "empresa = " + DB.SQLString(tcEmpresa) +
                             " AND ltrim(rtrim(factura)) = " + DB.SQLString(tcFactura) +
                             " AND cuenta = " + DB.SQLString(tcCuenta);

            // The same flags are also written to IVA_EXEN, whose number column is FACTURA rather
            // than NUMFRA.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", lctabla) + " SET " + lcSet + " WHERE " + lcWhere);

            if (_eTipoLibro == TipoLibros.LibroEmitidas)
                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVA_EXEN", lcSet, lcWhere);
        }

        /// <summary>
        /// Hace la consulta de datos de las tablas IVASOPOR, IVAREPER e IVA_EXEN
        /// </summary>
        private string ObtenerConsultaDatosOri(string tcTabla, string tcEmpresa, string tcFacturaOri)
        {
            // FACTURA es el campo de la tabla de IVA_EXEN. De las tablas IVASOPOR y IVAREPER es NUMFRA
            string lcWhereNumFra = tcTabla == "IVA_EXEN" ? "FACTURA" : "NUMFRA";

            return @"SELECT siiframod, siif1noid, siif2id, fechaoper FROM " + DB.SQLDatabase("GESTION", tcTabla) +
                   " WHERE empresa = " + DB.SQLString(tcEmpresa) + " AND ltrim(rtrim(" + lcWhereNumFra + ")) = " + DB.SQLString(tcFacturaOri);
        }

        /// <summary>
        /// Controlar si la operación es de tipo ISP. C016 
        /// </summary>
        private bool OperacionISP(DatosIVABase toIVA)
        {
            Int32 nComuProve = toIVA._ComunitarioProveedor;
            Boolean lComuno = toIVA._Comunitario;

            // ISP applies to community services with supplier type 3, or to any community
            // operation with supplier type 1.
            Boolean ISP_servicios = (toIVA._IVAServ && lComuno && nComuProve == 3);
            Boolean ISP_resto = (lComuno && nComuProve == 1);

            return (ISP_servicios || ISP_resto);
        }

        /// <summary>
        /// Controlar si la operación es con tratamiento nacional. 
        /// </summary>
        private bool OperacionConTratamientoNacional(DatosIVABase toIVA)
        {
            String lcSII303_417 = toIVA._SII_IVA303_417, lcNif = toIVA._NIF.Trim();
            Int32 nComunitarioCli = toIVA._ComunitarioCliente;
            Decimal ldPorIva = toIVA._PorcenIVA;

            // A NIF starting with N whose second character is a letter and has 0% VAT is never
            // national treatment. This reads lcNif[1], so a one-character NIF starting with N
            // throws.
            if ((lcNif.StartsWith("N")) && char.IsLetter(lcNif[1]) && ldPorIva == 0)
                return false;

            // Otherwise, an N NIF or client community type 2 or 3 counts only with VAT above 0 or
            // key DEV_IS.
            if ((lcNif.StartsWith("N") || nComunitarioCli == 2 || nComunitarioCli == 3) && (ldPorIva > 0 || lcSII303_417 == "DEV_IS"))
                return true;

            return false;
        }

        /// <summary>
        /// Envia la comprobación masiva de NIFs pasada por parámetro
        /// </summary>        
        private void ComprobacionMasivaNifs(IList<INIF> toListaNifs)
        {
            // The bulk check runs only when sending to the agency with the bulk option on and at
            // least one NIF; otherwise nothing is reported.
            if (_lEnvioAEAT && _lComprobarNifsMasivo && toListaNifs.Count > 0) // dependerá de si se envia a AEAT o no
            {
                INIF[] liNifsAComprobar = toListaNifs.ToArray();
                INIFMasivoResult[] laNifMasivoResult = null;
                try
                {
                    laNifMasivoResult = _siiServicesNif.ValidarNif(ref liNifsAComprobar);
                }
                catch (System.Exception loEx)
                {
                    // A service failure is appended to the error text and leaves the results null,
                    // so no per-NIF lines are added.
                    _cErrorMessage = _cErrorMessage + loEx.Message + Environment.NewLine;
                }
                
                // Mostramos solo errores
                if (laNifMasivoResult != null)
                {
                    foreach (INIFMasivoResult loResult in laNifMasivoResult)
                    {
                        // Only a NIF with Result true and the answer IDENTIFICADO counts as valid;
                        // every other answer is listed with its name and reply.
                        if (!(loResult.Result && loResult.Resultado.Trim().ToUpper() == "IDENTIFICADO"))
                        {
                            _cErrorMessage = _cErrorMessage + loResult.NIF.Nif.Trim() + " " + loResult.NIF.Nombre.Trim() + ": " + loResult.Resultado + Environment.NewLine;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Devuelve el estado del registro en Modelos, a partir del estado en SII.
        /// </summary>
        /// <param name="teEstadoRegistroSII"></param>
        /// <returns></returns>
        private EstadoAEATModelos ObtenerEstadoRespuestaModelos(EstadoRegistroType teEstadoRegistroSII)
        {
            EstadoAEATModelos lrEstadoAEAT = EstadoAEATModelos.Nada;
            // Any state other than the three mapped ones gives Nada.
            switch (teEstadoRegistroSII)
            {
                case EstadoRegistroType.Correcto:
                    lrEstadoAEAT = EstadoAEATModelos.Aceptada;
                    break;
                case EstadoRegistroType.AceptadoConErrores:
                    lrEstadoAEAT = EstadoAEATModelos.AceptadaConErrores;
                    break;
                case EstadoRegistroType.Incorrecto:
                    lrEstadoAEAT = EstadoAEATModelos.Rechazada;
                    break;
                default:
                    break;
            }

            return lrEstadoAEAT;
        }

        /// <summary>
        /// Método que devuelve si la operación es de IVA Europeo, es decir, los códigos de operación
        /// que no tienen IVA por ir al extranjero (considerados exentos).
        /// </summary>
        /// <param name="tnOperacion">Codigo de operacion de IVA</param>
        /// <returns></returns>
        private Boolean OperacionIVAEuropeo(int tnOperacion)
        {
            List<Int32> llOperaciones_EXEN = new List<Int32> { 32, 33, 34, 35 };
            return llOperaciones_EXEN.Contains(tnOperacion);
        }

        /// <summary>
        /// Controla si una factura es RECC 
        /// </summary>
        /// <param name="toFilas"></param>
        private Boolean EsFacturaRECC(List<ILibroFila> toFilas, DatosIVABase toFactura)
        {
            string lcEmpresa = toFactura._Empresa,
                   lcFactura = toFactura._Factura.Trim();
            string lcCuenta = toFactura._Codigo;

            // An invoice is RECC when any line of the same company, trimmed number and account has
            // cash-criterion set.
            IEnumerable<ILibroFila> loSelNoEsp = toFilas.AsEnumerable().Where(lin => ((DatosIVABase)lin)._Empresa == lcEmpresa && lin._Factura.Trim() == lcFactura && lin._Codigo == lcCuenta && ((DatosIVABase)lin)._Critcaja);

            if (loSelNoEsp != null && loSelNoEsp.Count() > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Obtiene las referncias catastrales correspondietnes la factura actual
        /// </summary>
        /// <param name="toFactura"></param>
        private DataTable ObtenerReferenciasCatastrales(DatosIVABase toFactura)
        {
            DataTable ltb;
            // Solo aplica a la clave R
            if (toFactura._ClaveOperacion != "R")
                return null;

            // In territory 0, a lease with retention gets no cadastral references.
            if (_nTerritorio == 0 && toFactura._SIIRetArr)
                return null;

            ltb = new DataTable();
            // The cadastral table is left-joined with coalesce, so a missing reference gives an
            // empty reference and situation 1.
            DB.SQLExec("SELECT coalesce(mr.referencia,'') AS refer, coalesce(mr.situacion,1) as situa FROM " + DB.SQLDatabase("mod347i") + " mi " +
                        "LEFT JOIN " + DB.SQLDatabase("COMUNES", "modrefec") + " mr ON mi.codigo=mr.codigo " +
                        "LEFT JOIN " + DB.SQLDatabase("ivareper") + " i ON i.empresa=mi.empresa AND i.numfra=mi.numfra AND i.asi=mi.asi " +
                        "WHERE mi.empresa = " + DB.SQLString(_cEmpresa) + " AND mi.numfra=" + DB.SQLString(toFactura._Factura) + " AND mi.tipo='R' ", ref ltb);

            return ltb;
        }


        /// <summary>
        /// Obtiene las lineas de la factura actual
        /// </summary>
        /// <param name="toFilas"></param>
        /// <param name="toFactura"></param>
        /// <returns></returns>
        private List<ILibroFila> ObtenerLineasFactura(List<ILibroFila> toFilas, DatosIVABase toFactura)
        {
            string lcEmpresa = toFactura._Empresa;
            string lcFactura = toFactura._Factura;
            string lcCuenta = toFactura._Codigo;
            return toFilas.Where(l => ((DatosIVABase)l)._Empresa == lcEmpresa && l._Factura.Trim() == lcFactura.Trim() && l._Codigo == lcCuenta).ToList() ;
        }
        /// <summary>
        /// Obtiene el tipo de iva 303 de la factura actual
        /// </summary>
        /// <param name="toFilas"></param>
        /// <param name="toFactura"></param>
        /// <returns></returns>
        private String ObtenerTipoIva303(List<ILibroFila> toFilas, DatosIVABase toFactura)
        {
            String lcClaveIVA = toFactura._SII_IVA303_417;
            if (String.IsNullOrWhiteSpace(lcClaveIVA))
            {
                string lcEmpresa = toFactura._Empresa,
                       lcFactura = toFactura._Factura,
                       lcCuenta = toFactura._Codigo;
                // The invoice number is trimmed only on the row side, so a padded number on the
                // target invoice finds no matching line.
                var filas = toFilas.AsEnumerable()
                    .Where(lin => ((DatosIVABase)lin)._Empresa == lcEmpresa && lin._Factura.Trim() == lcFactura && lin._Codigo == lcCuenta && !String.IsNullOrWhiteSpace(((DatosIVABase)lin)._SII_IVA303_417) );

                if (filas != null && filas.Count() > 0)
                {
                    lcClaveIVA = Convert.ToString(((DatosIVABase)filas.First())._SII_IVA303_417);
                }
            }
            return lcClaveIVA;
        }

        /// <summary>
        /// Obtenemos los datos del IVA 303
        /// </summary>
        /// <param name="toFilas"></param>
        /// <param name="toFactura"></param>
        /// <returns></returns>
        private Dictionary<String, Object> ObtenerDatosIVA303(List<ILibroFila> toFilas, DatosIVABase toFactura)
        {
            String lcClaveIVA = toFactura._SII_IVA303_417;
            Dictionary<String, Object> loDatosIVA = new Dictionary<String, Object>();

            string lcEmpresa = toFactura._Empresa,
                   lcFactura = toFactura._Factura,
                   lcCuenta = toFactura._Codigo;
            var filas = toFilas.AsEnumerable()
                .Where(lin => ((DatosIVABase)lin)._Empresa == lcEmpresa && lin._Factura.Trim() == lcFactura && lin._Codigo == lcCuenta && !String.IsNullOrWhiteSpace(((DatosIVABase)lin)._SII_IVA303_417));

            // La factura debe estar seleccionada
            // En rectificacion entradas con clave 08 (IVA devengar previo), pueden no estar seleccionadas
            // Para exportar se obtienen completos de la BD.
            // Solo usamos estos, para obtener la Clave IVA sino se ha consumido
            if (String.IsNullOrWhiteSpace(lcClaveIVA) && filas != null && filas.Count() > 0)
            {
                loDatosIVA.Add("_SII_IVA303_417", ((DatosIVABase)filas.First())._SII_IVA303_417);
                loDatosIVA.Add("_IVA", ((DatosIVABase)filas.First())._IVA);
                loDatosIVA.Add("_IVADeducible", ((DatosIVABase)filas.First())._IVADeducible);
                loDatosIVA.Add("_IVANoDeducible", ((DatosIVABase)filas.First())._IVANoDeducible);
                loDatosIVA.Add("_IVAServ", ((DatosIVABase)filas.First())._IVAServ);
                loDatosIVA.Add("_IVATipo", ((DatosIVABase)filas.First())._IVATipo);
                loDatosIVA.Add("_IVATipoComunitari", ((DatosIVABase)filas.First())._IVATipoComunitari);
                loDatosIVA.Add("_IVATipoDeducible", ((DatosIVABase)filas.First())._IVATipoDeducible);
                loDatosIVA.Add("_PorcenIVA", ((DatosIVABase)filas.First())._PorcenIVA);
            }
            else
            {
                loDatosIVA.Add("_SII_IVA303_417", toFactura._SII_IVA303_417);
                loDatosIVA.Add("_IVA", toFactura._IVA);
                loDatosIVA.Add("_IVADeducible", toFactura._IVADeducible);
                loDatosIVA.Add("_IVANoDeducible", toFactura._IVANoDeducible);
                loDatosIVA.Add("_IVAServ", toFactura._IVAServ);
                loDatosIVA.Add("_IVATipo", toFactura._IVATipo);
                loDatosIVA.Add("_IVATipoComunitari", toFactura._IVATipoComunitari);
                loDatosIVA.Add("_IVATipoDeducible", toFactura._IVATipoDeducible);
                loDatosIVA.Add("_PorcenIVA", toFactura._PorcenIVA);
            }
            return loDatosIVA;
        }

    }
}
