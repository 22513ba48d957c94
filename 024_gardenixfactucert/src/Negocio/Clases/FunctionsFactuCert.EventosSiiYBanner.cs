/*
 * Finds, for one company, sales invoices and TPV tickets that lack a certification record from the
 * fiscal year of a given date onward, and supports certified invoicing around that. Two SQL
 * builders each resolve that year through _GetPeriodoFromDate and DB._oAliasDBEjer, and
 * RegistrosDeFacturasTicketsNoCertificadosDespuesDeFecha unites and filters their output.
 * _ObtenerDocAnterior and _ObtenerDocPosterior build a WHERE fragment, which
 * ObtenerDocumentoAnteriorPosterior hands to ObtenerDocumentoSql to wrap into an ESTVERICER query.
 * The other helpers check dates, read the configured system in FACTUCERT._FactuCertConfig, map XML
 * enum codes, read and write the SII fields in MODCONFI, set factucert.eBanner from the terminal's
 * FC_TERM row, and launch listing processes filtered by the global wc_terminal.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using gardenix.factucert.Negocio.Enums;
using brinoria.botones.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using gardenix.factucert.Visual.UserControls;
using brinoria.images;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        /// <summary>
        /// Datatable con los registros de facturas sin registro en FCFACTUVEN y tickets sin registro en FCTICKETS. Registros facturados a partir de una fecha.
        /// </summary>
        /// <param name="fecha">Fecha a partir de cuando se validan los registros.</param>
        /// <returns></returns>
        public static DataTable RegistrosDeFacturasTicketsNoCertificadosDespuesDeFecha(DateTime fecha, string empresa, bool tlSoloSeriesCertificables = false)
        {
            // Starts empty so the caller gets a table even when no row matches.
            DataTable loRegistros = new DataTable();

            // The inner UNION (not UNION ALL) drops rows repeated across the invoice and ticket
            // sets, and its column names come from the first SELECT: EMPRESA, FACTURA, FECHA_FAC,
            // LETRA. The LEFT JOIN keeps rows whose letter has no FCLETRAS entry, so with
            // tlSoloSeriesCertificables those rows still pass because l.no_cert is null. The
            // builders filter only by fiscal year, so the exact day filter on FECHA_FAC is applied
            // here. Quotes in empresa are doubled, and the date is written as yyyyMMdd in the
            // invariant culture so the CAST to date reads it the same under any culture.
            DB.SQLExec(
                $@"SELECT noCert.* 
                            FROM (
                            {_SqlFacturassINRegistrosEnFCFACTUVEN(fecha)}
                            UNION
                            {_SqlFacturaSinRegistrosEnFCTICKETS(fecha)}
                            ) as noCert
                            LEFT JOIN {DB.SQLDatabase("FACTUCERT", "FCLETRAS")} l on nocert.letra = l.letra 
                            WHERE noCert.empresa = '{empresa?.Replace("'", "''")}' and noCert.FECHA_FAC is not null and 
                            noCert.FECHA_FAC >= CAST('{fecha.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)}' AS date) {(tlSoloSeriesCertificables?" AND (l.no_cert is null or l.no_cert=0) ":"")}", ref loRegistros);

            return loRegistros;
        }

        /// <summary>
        /// Recogemos el ejercicio al que pertenece la fecha indicada.
        /// </summary>
        /// <param name="fecha">Fecha</param>
        /// <returns>Devuelve el ejercicio al que pertenece la fecha. Si no las encuentra al final devuelve String.Empty.</returns>
        public static string _GetPeriodoFromDate(DateTime fecha)
        {
            // Takes the first period whose range contains the date. The returned Ejercicio string
            // is used by the SQL builders as a key into DB._oAliasDBEjer, and the empty string on
            // a miss makes them fall back to the first alias key.
            PeriodoItem periodo = Periodos.Instancia.GetPeriodos().Where(p => p.PerteneceAlPeriodo(fecha)).FirstOrDefault();
            if (periodo == null)
                return string.Empty;

            return Convert.ToString(periodo.Ejercicio);
        }
        /// <summary>
        /// Compruebas si existen facturas de nueve dígitos y última factura al menos mayor a una fecha indicada por parámetro
        /// </summary>
        /// <param name="codigo">Código empresa a comprobar</param>
        /// <param name="fecha">Fecha a partir de la cual se quiere comprobar si la última factura es superior a ella</param>
        /// <param name="posterior">true si la última factura es superior a la fecha indicada</param>
        /// <returns>true si encuera alguna factura de nueve dígitos</returns>
        public static bool _ExistenFacturasNueveDigitos(string codigo, DateTime fecha, out bool posterior, out string messageError)
        {
            // Delegates the whole check to EmpresaSeriesFacturacionCertificada, passing both out
            // values straight through.
            EmpresaSeriesFacturacionCertificada certificada = new EmpresaSeriesFacturacionCertificada();
            return certificada._ExistenFacturasNueveDigitos(codigo, fecha, out posterior, out messageError);
        }

        /// <summary>
        /// SELECT de Albaranes de venta con factura informada cuyo EMPRESA+FACTURA no figura en FCFACTUVEN a partir del ejercicio de la fecha.
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public static string _SqlFacturassINRegistrosEnFCFACTUVEN(DateTime fecha)
        {
            // The period is the starting fiscal year. Every branch added below reads c_albven
            // through the alias database of one year.
            string lcPeriodo = _GetPeriodoFromDate(fecha);
            string lcAliasDB = string.Empty;
            string lcSql = string.Empty;
            // An empty or unknown year is replaced by the first key in the alias dictionary, so
            // the query always starts from an existing year database.
            if (!DB._oAliasDBEjer.ContainsKey(lcPeriodo))
                lcPeriodo = DB._oAliasDBEjer.FirstOrDefault().Key;
            lcAliasDB = DB._oAliasDBEjer[lcPeriodo];

            // Base branch: invoiced delivery notes of the starting year whose EMPRESA+FACTURA
            // string is not among FCFACTUVEN's EMPRESA+NUMERO for that year or any later one.
            // LETRA is the first two characters of the invoice number, used later for the FCLETRAS
            // join.
            lcSql = $@" SELECT ca.EMPRESA, ca.FACTURA, ca.FECHA_FAC, left(ca.FACTURA,2) as LETRA  
                            from {lcAliasDB}c_albven ca
                            where  ca.factura ! = '' 
                                and ca.EMPRESA + ca.FACTURA not in (SELECT fcf.EMPRESA + fcf.NUMERO 
                                                                    from {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcfactuven")} fcf 
                                                                    where fcf.ejercicio >= {DB.SQLString(lcPeriodo)})";

            // Years are compared as integers, so each key must parse as a number. Example:
            // starting year 2023 with keys 2022 to 2025 adds branches for 2024 and 2025 only. Each
            // later branch matches FCFACTUVEN rows of exactly its own year.
            foreach (string lcEjercicio in DB._oAliasDBEjer.Keys.Where(e => Convert.ToInt32(e) > Convert.ToInt32(lcPeriodo)))
            {
                if (DB._oAliasDBEjer.ContainsKey(lcEjercicio))
                {
                    lcAliasDB = DB._oAliasDBEjer[lcEjercicio];

                    // UNION ALL keeps the per-year branches as they are. The outer UNION in the
                    // caller removes duplicates.
                    lcSql += " UNION ALL ";
                    lcSql += $@" SELECT ca.EMPRESA, ca.FACTURA, ca.FECHA_FAC, left(ca.FACTURA,2) as LETRA  
                            from {lcAliasDB}c_albven ca
                            where  ca.factura ! = '' 
                                and ca.EMPRESA + ca.FACTURA not in (SELECT fcf.EMPRESA + fcf.NUMERO 
                                                                    from {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcfactuven")} fcf 
                                                                    where fcf.ejercicio = {DB.SQLString(lcEjercicio)})";
                }
            }

            return lcSql;
        }

        /// <summary>
        /// SELECT de Registros en c_albven con registro asociado en c_albven de TPV y que no tienen un registro asociado en FCTICKETS a partir del ejercicio de la fecha.
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public static string _SqlFacturaSinRegistrosEnFCTICKETS(DateTime fecha)
        {
            // Same year resolution and fallback as the invoice builder, so both halves of the
            // caller's UNION start from the same year.
            string lcPeriodo = _GetPeriodoFromDate(fecha);
            string lcAliasDB = string.Empty;
            string lcSql = string.Empty;
            if (!DB._oAliasDBEjer.ContainsKey(lcPeriodo))
                lcPeriodo = DB._oAliasDBEjer.FirstOrDefault().Key;
            lcAliasDB = DB._oAliasDBEjer[lcPeriodo];

            // Keeps only c_albven rows that also exist in the TPV c_albven from the starting year
            // on. The row is kept when EMPRESA, two spaces, NUMERO and LETRA, joined as one
            // string, are not found among FCTICKETS' EMPRESA+NUMERO+LETRA. The two layouts must
            // therefore line up character by character.
            lcSql = $@"SELECT ca.EMPRESA, ca.numero, ca.FECHA as FECHA_FAC, ca.LETRA 
                            from {lcAliasDB}c_albven ca
                                inner join {DB.SQLDatabase("TPV", "c_albven")} caTPV ON ca.empresa = caTPV.empresa AND ca.numero = caTPV.numero AND ca.letra = caTPV.letra AND caTPV.ejercicio >= {lcPeriodo}
		                    where ca.EMPRESA + SPACE(2) + ca.NUMERO + ca.LETRA not in (SELECT fct.EMPRESA + fct.NUMERO + fct.LETRA
                                                                 from {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fctickets")} fct 
                                                                 where fct.ejercicio >= {DB.SQLString(lcPeriodo)})";

            // Same numeric year ordering as the invoice builder. In these later branches the TPV
            // join still uses the starting year, and the FCTICKETS filter uses that branch's year
            // and every later one (>=).
            foreach (string lcEjercicio in DB._oAliasDBEjer.Keys.Where(e => Convert.ToInt32(e) > Convert.ToInt32(lcPeriodo)))
            {
                if (DB._oAliasDBEjer.ContainsKey(lcEjercicio))
                {
                    lcAliasDB = DB._oAliasDBEjer[lcEjercicio];

                    lcSql += " UNION ALL ";
                    lcSql += $@"SELECT ca.EMPRESA, ca.numero, ca.FECHA as FECHA_FAC, ca.LETRA 
                            from {lcAliasDB}c_albven ca
                                inner join {DB.SQLDatabase("TPV", "c_albven")} caTPV ON ca.empresa = caTPV.empresa AND ca.numero = caTPV.numero AND ca.letra = caTPV.letra AND caTPV.ejercicio >= {lcPeriodo}
		                    where ca.EMPRESA + SPACE(2) + ca.NUMERO + ca.LETRA not in (SELECT fct.EMPRESA + fct.NUMERO + fct.LETRA
                                                                 from {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fctickets")} fct 
                                                                 where fct.ejercicio >= {DB.SQLString(lcEjercicio)})";
                }
            }

            return lcSql;
        }

        /// <summary>
        /// Valida que la fecha de certificación de sistema sea diferente al día de hoy.
        /// </summary>
        /// <param name="toFechaFac">Fecha de certificación de sistema</param>
        /// <param name="tcMessage">En caso de no pasar la validación, se indica mensaje de usuario</param>
        /// <returns>true si pasa la validación</returns>
        public static bool _ValidarFechaCertificacionSistema(DateTime toFechaFac, ref string tcMessage)
        {
            // Cleared first, so callers see an empty message whenever the method returns true.
            tcMessage = string.Empty;

            // The date rule applies only when FechaFacturaPosterior accepts the date. Otherwise
            // any date passes.
            if (FechaFacturaPosterior(toFechaFac))
            {
                // Comparing date parts only, this is true for any day other than today. Example:
                // today is the 15th and the invoice date is the 14th, so the message is set and
                // false is returned.
                if (toFechaFac.Date < DateTime.Now.Date || toFechaFac.Date > DateTime.Now.Date)
                {
                    tcMessage = $@"Imposible usar la fecha indicada.{Environment.NewLine}{Environment.NewLine}La fecha {toFechaFac.ToString("dd/MM/yyyy")} no se puede utilizar como fecha de emisión de facturas certificadas porque es distinta a la fecha del sistema {DateTime.Now.Date.ToString("dd/MM/yyyy")}.{Environment.NewLine}{Environment.NewLine}Es obligatorio certificar a fecha de sistema.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fails only when the operation date, by day, is later than the invoice date. An equal day
        /// passes. lcPantalla must match a screen title exactly to get its wording, and any other
        /// value gets the "new invoice date" text.
        /// </summary>
        public static bool _ValidarFechaOperacion(DateTime toFechaFac, DateTime toFechaDoc, ref string tcMessage, string lcPantalla)
        {
            tcMessage = string.Empty;

            if (toFechaDoc.Date > toFechaFac.Date)
            {
                switch (lcPantalla)
                {
                    case "Facturación de albaranes":
                        tcMessage = "La fecha de operación ha de ser igual o menor a la fecha factura informada.";
                        break;

                    case "Generador documentos venta":
                        tcMessage = "La fecha de operación ha de ser igual o menor a la fecha documento informada.";
                        break;

                    default:
                        tcMessage = "La fecha de operación ha de ser igual o menor a la nueva fecha factura informada.";
                        break;
                }

                return false;
            }

            return true;
        }

        public static bool _SistemaVeriFactu()
        {
            // Counts as VeriFactu both when the configured system is VeriFactu and when it is
            // Requerido.
            return _SistemaFactCert(SistemasFacturacionCertificada.VeriFactu) || _SistemaFactCert(SistemasFacturacionCertificada.Requerido);
        }

        public static bool _SistemaTicketBai()
        {
            return _SistemaFactCert(SistemasFacturacionCertificada.TicketBai);
        }

        public static bool _SistemaFactCert(SistemasFacturacionCertificada toSistema)
        {
            // Compares the stored integer with the enum's numeric value. If no configuration is
            // loaded, every system check returns false.
            return FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(toSistema);
        }

        /// <summary>
        /// Obtiene el documento anterior de un documento certificado.
        /// </summary>
        /// <param name="loDatos">DatosAdicionalesBase</param>
        /// <param name="ldtFactura">DataTable con la información del registro encontrado en estampaciones</param>
        /// <returns></returns>
        public static bool _ObtenerDocAnterior(DatosAdicionalesBase loDatos, ref System.Data.DataTable ldtFactura)
        {
            // Both the chaining JSON and the record's own fingerprint must be present, or no
            // lookup is made.
            if (loDatos == null || string.IsNullOrWhiteSpace(loDatos._Encadena) || string.IsNullOrWhiteSpace(loDatos._Huella))
                return false;

            Encadenamiento loEncadena = null;
            try
            {
                // _Encadena holds JSON for an Encadenamiento object. If it cannot be read, the
                // user gets a warning, the exception is logged, and false is returned.
                loEncadena = JsonConvert.DeserializeObject<Encadenamiento>(loDatos._Encadena);
            }
            catch (Exception ex)
            {
                FUNCTIONS._MessageBox("No se ha podido decodificar el contenido de los datos propios del evento.", "Eventos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                DB.Registrar_Error(ex);
                return false;
            }

            if (string.IsNullOrWhiteSpace(loEncadena.Huella))
                return false;

            // The previous record is the ESTVERICER row whose huella column contains the
            // fingerprint taken from this record's chaining data. Single quotes are doubled
            // because the value is pasted into the SQL.
            string lcSql = $" huella LIKE '%{loEncadena.Huella.Replace("'", "''")}%'";
            ObtenerDocumentoAnteriorPosterior(loDatos, lcSql, ref ldtFactura);
            if (ldtFactura != null)
                return ldtFactura.Rows.Count > 0;

            return false;
        }

        public static bool _ObtenerDocPosterior(DatosAdicionalesBase loDatos, ref System.Data.DataTable ldtFactura)
        {
            // Works in the other direction: the next record is the row whose encadena column
            // contains this record's _HuellaEncadenamiento.
            if (loDatos == null || string.IsNullOrWhiteSpace(loDatos._HuellaEncadenamiento))
                return false;

            string lcSql = $" encadena LIKE '%{loDatos._HuellaEncadenamiento.Replace("'", "''")}%'";
            ObtenerDocumentoAnteriorPosterior(loDatos, lcSql, ref ldtFactura);

            // True only when the query ran and found a row.
            return ldtFactura != null && ldtFactura.Rows.Count > 0;
        }

        /// <summary>
        /// Replaces the caller's table with a new empty one before any query. When
        /// ObtenerDocumentoSql declines, the caller therefore gets an empty table, never null or
        /// its previous contents. The parameter list is passed empty.
        /// </summary>
        private static void ObtenerDocumentoAnteriorPosterior(DatosAdicionalesBase loDatos, string tcSql, ref System.Data.DataTable ldtFactura)
        {
            List<DB.QueryParams> parametros = new List<DB.QueryParams>();
            ldtFactura = new System.Data.DataTable();

            if (ObtenerDocumentoSql(loDatos, ref tcSql, ref parametros))
            {
                DB.SQLExecParams(tcSql, ref ldtFactura, parametros);
            }               
        }

        /// <summary>
        /// A record with no registration date (DateTime.MinValue) gets no query, and ldtFactura
        /// stays empty.
        /// </summary>
        private static bool ObtenerDocumentoSql(DatosAdicionalesBase loDatos, ref string lcSql, ref List<DB.QueryParams> parametros)
        {
            if (loDatos._FechaRegistro == DateTime.MinValue)
                return false;

            // Wraps the caller's WHERE fragment into a TOP 1 select of the identifying ESTVERICER
            // columns, so at most one row comes back.
            lcSql = $@"select top 1 ejercicio, tiporeg, letra, numero, fechareg, husohora, id_fc from {DB.SQLDatabase("FACTUCERT", "ESTVERICER")} 
                       where {lcSql}";

            return true;
        }

        /// <summary>
        /// Método para obtener la descripción de un evento no-veriFactu mediante el código del evento que quedará registrado en ESTVERICER
        /// </summary>
        /// <param name="tcEvento">Código del evento</param>
        /// <returns>Descripción del evento</returns>
        public static string _ObtenerDescripcionEventoNoVerifactu(string tcEvento)
        {
            // A blank code returns an empty string without a dictionary lookup.
            if (string.IsNullOrWhiteSpace(tcEvento))
                return string.Empty;

            string lcDescripcion = string.Empty;

            // On a miss the out value is reset to empty, so an unknown code also gives an empty
            // string.
            if (!FACTUCERT._DicDescripEventosNoVerifactu.TryGetValue(tcEvento, out lcDescripcion))
                lcDescripcion = string.Empty;

            return lcDescripcion;
        }

        public static string _ObtenerCodigoAnomalia(CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoAnomaliaEnum valor)
        {
            // Reads the XmlEnum attribute on the enum member's field and returns its Name, the
            // code used in the XML. A member without the attribute returns its own name. valor
            // must be a defined member, because an undefined value has no field to look up.
            XmlEnumAttribute enumAttribute = (XmlEnumAttribute)Attribute.GetCustomAttribute(valor.GetType().GetField(valor.ToString()), typeof(XmlEnumAttribute));
            return enumAttribute == null ? valor.ToString() : enumAttribute.Name;
        }

        public static string _ObtenerCodigoEvento(CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoEventoEnum valor)
        {
            // Same lookup as for anomalies, applied to event types.
            XmlEnumAttribute enumAttribute = (XmlEnumAttribute)Attribute.GetCustomAttribute(valor.GetType().GetField(valor.ToString()), typeof(XmlEnumAttribute));
            return enumAttribute == null ? valor.ToString() : enumAttribute.Name;
        }

        /// <summary>
        /// Método para obtener la descripción de una anomalía en un evento no-veriFactu mediante el código de la anomalía
        /// </summary>
        /// <param name="tcAnomalia">Código de la anomalía</param>
        /// <returns>Descripción de la anomalía en el evento</returns>
        public static string _ObtenerDescripcionAnomaliaEventoNoVerifactu(string tcAnomalia)
        {
            // Blank and unknown anomaly codes both give an empty string, mirroring the event
            // description lookup.
            if (string.IsNullOrWhiteSpace(tcAnomalia))
                return string.Empty;

            string lcDescripcion = string.Empty;

            if (!FACTUCERT._DicDescripAnomaliasEventosNoVerifactu.TryGetValue(tcAnomalia, out lcDescripcion))
                lcDescripcion = string.Empty;

            return lcDescripcion;
        }

        /// <summary>
        /// Método que busca el registro del equipo en la tabla FC_TERM y devuelve como booleano el valor del campo correspondiente a la variable
        /// </summary>
        /// <param name="lcCampo">Campo de la tabla a buscar</param>
        /// <returns>Valor del campo en el registro del equipo</returns>
        public static bool ValorCampoFc_Term(string lcCampo)
        {
            bool llResult = false;

            DataTable ldtRegistros = new DataTable();
            // lcCampo is pasted into the SQL as a column name and is also used to read the result.
            // The terminal code is passed as a parameter.
            string lcSql = $"SELECT {lcCampo} FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FC_TERM")} WHERE CODIGO = @terminal";
            List<DB.QueryParams> loParams = new List<DB.QueryParams>();
            loParams.Add(new DB.QueryParams("@terminal", EW_GLOBAL._GetVariable("wc_terminal").ToString(), SqlDbType.Char));

            DB.SQLExecParams(lcSql, ref ldtRegistros, loParams);

            // With no FC_TERM row for the terminal, the result is false.
            if (ldtRegistros != null && ldtRegistros.Rows.Count > 0)
            {
                llResult = Convert.ToBoolean(ldtRegistros.Rows[0][lcCampo]);
            }

            return llResult;
        }

        /// <summary>
        /// Método que devuelve si la empresa es de demostración
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <returns>Siempre false</returns>
        public static bool _EsEmpresaDemo(string tcEmpresa = "")
        {
            // Returns false whatever the argument.
            return false;
        }

        public static string _GetEmpresaPruebas()
        {
            object luEmpresa = string.Empty;
            // Reads the database variable with an empty default. Convert.ToString turns a null
            // result into an empty string.
            EW_GLOBAL._GetDbVariable("EMPRESATEST_LAF", ref luEmpresa, "");
            return Convert.ToString(luEmpresa);
        }

        public static string ConvertirTipoEventoEnumEnXmlEnumCadena(CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoEventoEnum tipoTipoEventoEnum)
        {
            // Same result as _ObtenerCodigoEvento: the first XmlEnum attribute's Name, or the
            // member name when there is none.
            XmlEnumAttribute[] anotaciones = (XmlEnumAttribute[])tipoTipoEventoEnum.GetType().GetField(tipoTipoEventoEnum.ToString()).GetCustomAttributes(typeof(XmlEnumAttribute), false);
            if (anotaciones.Length == 0)
                // Si no hay una anotación  de XmlEnumAttribute, entonces se devuelve la cadena del valor enumerado
                return tipoTipoEventoEnum.ToString();

            return anotaciones[0].Name;
        }

        public static string ConvertirTipoAnomaliaEnumEnXmlEnumCadena(CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoAnomaliaEnum tipoTipoAnomaliaEnum)
        {
            // Anomaly counterpart of the event conversion above, with the same fallback to the
            // member name.
            XmlEnumAttribute[] anotaciones = (XmlEnumAttribute[])tipoTipoAnomaliaEnum.GetType().GetField(tipoTipoAnomaliaEnum.ToString()).GetCustomAttributes(typeof(XmlEnumAttribute), false);
            if (anotaciones.Length == 0)
                // Si no hay una anotación  de XmlEnumAttribute, entonces se devuelve la cadena del valor enumerado
                return tipoTipoAnomaliaEnum.ToString();

            return anotaciones[0].Name;
        }

        public static CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoEventoEnum ConvertirXmlEnumCadenaEnTipoEventoEnum(string tipoEventoCadenatablaTabla)
        {
            // The stored code is numeric and one higher than the enum's underlying value, so "3"
            // maps to value 2. A non-numeric string throws FormatException.
            return (CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoEventoEnum)(Convert.ToInt16(tipoEventoCadenatablaTabla) - 1);
        }

        #region SII

        /// <summary>
        /// Método que retorna el valor indicado en el campo SII de la tabla modconfi
        /// </summary>
        /// <returns></returns>
        public static bool _EsEmpresaAcogidaSII(string tcEmpresa = "")
        {
            // A blank company falls back to the session's wc_empresa global.
            if (string.IsNullOrWhiteSpace(tcEmpresa))
                tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            DataTable ldtRegistro = new DataTable();
            List<DB.QueryParams> loParams = new List<DB.QueryParams> 
            { 
                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char) 
            };
            string lcFiltroBaseDatos = "empresa = @empresa";
            // A NULL SII counts as 0 and is cast to bit, so Convert.ToBoolean always receives a
            // value.
            string lcSql = $@"SELECT CAST(ISNULL(SII, 0) AS BIT) AS SII 
                                FROM {DB.SQLDatabase("GESTION", "MODCONFI")}
                                WHERE {lcFiltroBaseDatos} ";

            try
            {
                // A failed query or a missing MODCONFI row yields false. The finally block
                // disposes the table on every path.
                if (DB.SQLExecParams(lcSql, ref ldtRegistro, loParams) && ldtRegistro != null && ldtRegistro.Rows.Count > 0)
                {
                    return Convert.ToBoolean(ldtRegistro.Rows[0]["SII"]);
                }
            }
            finally
            {
                FUNCTIONS._DisposeDatatable(ldtRegistro);
            }

            return false;
        }

        /// <summary>
        /// Método que retorna la fecha de baja
        /// </summary>
        /// <returns></returns>
        public static DateTime? _ObtenerFechaBajaSII(string tcEmpresa = "")
        {
            // Same company fallback as _EsEmpresaAcogidaSII.
            if (string.IsNullOrWhiteSpace(tcEmpresa))
                tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            DataTable ldtRegistro = new DataTable();
            List<DB.QueryParams> loParams = new List<DB.QueryParams> 
            { 
                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char) 
            };
            string lcFiltroBaseDatos = "empresa = @empresa";
            string lcSql = $@"SELECT SII_BAJA 
                                FROM {DB.SQLDatabase("GESTION", "MODCONFI")}
                                WHERE {lcFiltroBaseDatos} ";

            try
            {
                // Returns null when the query fails, when there is no row, or when SII_BAJA is
                // NULL. Only a stored date is converted.
                if (DB.SQLExecParams(lcSql, ref ldtRegistro, loParams) && ldtRegistro != null && ldtRegistro.Rows.Count > 0
                    && ldtRegistro.Rows[0]["SII_BAJA"] != DBNull.Value)
                {
                    return Convert.ToDateTime(ldtRegistro.Rows[0]["SII_BAJA"]);
                }
            }
            finally
            {
                FUNCTIONS._DisposeDatatable(ldtRegistro);
            }

            return null;
        }

        /// <summary>
        /// Actualiza el campo sii de la tabla modconfi a 1.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static void _UpdateSII_ModConfi()
        {
            try
            {
                // The SII start date is the day after the non-VeriFactu leaving date if one is
                // set, otherwise the day after the VeriFactu leaving date, otherwise tomorrow.
                // Example: a non-VeriFactu leaving date on day 10 gives day 11.
                DateTime ldFechaAltaSII = FACTUCERT._FactuCertConfig._Fec_Baja_NV.HasValue ? FACTUCERT._FactuCertConfig._Fec_Baja_NV.Value.AddDays(1) :
                    FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu.HasValue ? FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu.Value.AddDays(1) : DateTime.Today.AddDays(1);

                List<DB.QueryParams> loParams = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@empresa", FACTUCERT._FactuCertConfig._Empresa, SqlDbType.Char),
                    new DB.QueryParams("@fechaAltaSII", ldFechaAltaSII.ToString("yyyy-MM-dd"), SqlDbType.DateTime)
                };
                // Turns SII on, clears any leaving date and stores the start date, only for the
                // configured company. Any exception, including one caused by a missing
                // configuration, is logged and not rethrown.
                DB.SQLExecParams($@"UPDATE {DB.SQLDatabase("GESTION", "MODCONFI")} 
                                                                SET SII = {DB.SQLTrue()}, 
                                                                    SII_BAJA = NULL,
                                                                    SII_ALTA = @fechaAltaSII
                                                                WHERE EMPRESA = @empresa", loParams);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }
        #endregion SII

        #region Banner
        /// <summary>
        /// Función que evalúa si el equipo tiene algún error o incidencia (banners)
        /// </summary>
        public static void EvaluarBanner()
        {
            // Reset first, so a terminal with no flagged row ends with the empty banner.
            factucert.eBanner = BannerInformativo.Vacio;

            #region Errores o incidencias
            DataTable ldtTabla = new DataTable();

            List<string> lcIncidencias = new List<string>();
            lcIncidencias.Add("INCIENVIO ");
            lcIncidencias.Add("INCIRESP");

            //Comprobar errores o incidencias de envío de facturas
            string lcCampoSql = $@"FC_TERM";
            // The two flags are sent as the string "True" typed as Bit, so the query keeps only
            // the current terminal's row when at least one incident flag is set.
            List<DB.QueryParams> loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@terminal", EW_GLOBAL._GetVariable("wc_terminal").ToString(), SqlDbType.Char),
                new DB.QueryParams("@incienvio", Convert.ToString(true), SqlDbType.Bit),
                new DB.QueryParams("@inciresp", Convert.ToString(true), SqlDbType.Bit),
            };
            string lcFiltroBaseDatos = $@"codigo = @terminal";
            string lcParametrosSql = $@"incienvio = @incienvio";
            string lcParametrosSql2 = $@"inciresp = @inciresp";

            string lcSql = $@"SELECT * FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, lcCampoSql)}
                                            WHERE {lcFiltroBaseDatos} AND ({lcParametrosSql} OR {lcParametrosSql2})";

            DB.SQLExecParams(lcSql, ref ldtTabla, loParams);
            if (ldtTabla != null && ldtTabla.Rows.Count > 0)
            {
                // Only the first row is read. A sending incident takes precedence and shows Error.
                // Only a response incident shows Incidencia.
                if (Convert.ToBoolean(ldtTabla.Rows[0]["INCIENVIO"]))
                    factucert.eBanner = BannerInformativo.Error;
                else if (Convert.ToBoolean(ldtTabla.Rows[0]["INCIRESP"]))
                    factucert.eBanner = BannerInformativo.Incidencia;
            }
            loParams.Clear();
            loParams = null;
            #endregion Errores o incidencias

            // Called after eBanner is set, so the module's banner visibility reflects the value
            // just computed.
            FACTUCERT._Get_Objeto_Modulo()._VisibilidadBanner();
        }
        #endregion Banner

        public static string SustituirCadenaItem99EnCadena99DeTipoEventoEnum(string cadena)
        {
            // Removes every occurrence of "Item", so "Item99" becomes "99".
            return cadena = cadena.Replace("Item", "");
        }

        public static void _LanzarProcesoDeteccionAnomaliasFacturacion(string tcNumDocumentoCertificado, string tcTipo = "")
        {           
            // Runs only when certification is required and the company has not left the
            // non-VeriFactu system.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionRequerido && !FACTUCERT._FactuCertConfig._BajaNV)
            {
                btListados loProceso = new btListados();
                loProceso._NombreListado = "VERREGFACT";
                loProceso._ShowDialog = true;

                ConfiguradorFiltroVisual loConfiguradorFechaDesdeHasta = new ConfiguradorFiltroVisual();
                // The date filter is a single day, today, formatted with the application's custom
                // date format.
                loConfiguradorFechaDesdeHasta._Unico = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);

                loProceso._DefaultValues.Add("txtFechaDesdeHasta", loConfiguradorFechaDesdeHasta);


                // From and to are the same document, so the verification covers only that
                // document.
                txtNumeroFACDesdeHasta lotxtNumeroFACDesdeHasta = new txtNumeroFACDesdeHasta();
                lotxtNumeroFACDesdeHasta._Todos = false;
                lotxtNumeroFACDesdeHasta._Desde = tcNumDocumentoCertificado;
                lotxtNumeroFACDesdeHasta._Hasta = tcNumDocumentoCertificado;

                loProceso._DefaultValues.Add("txtNumeroFACDesdeHasta", lotxtNumeroFACDesdeHasta);

                txtTerminalDesdeHasta loTerminal = new txtTerminalDesdeHasta(false);
                loTerminal._SetValorUnico(EW_GLOBAL._GetVariable("wc_terminal").ToString());

                loProceso._DefaultValues.Add("txtTerminalDesdeHasta", loTerminal);


                txtTipoDocuCertDesdeHasta loTxtTipoDesdeHasta = new txtTipoDocuCertDesdeHasta();
                // An explicit type wins. Otherwise a number ending in "T" is given type "4", and
                // any other number type "0".
                if (!string.IsNullOrWhiteSpace(tcTipo))
                    loTxtTipoDesdeHasta._SetValorUnico(tcTipo);
                else if (tcNumDocumentoCertificado.EndsWith("T"))
                    loTxtTipoDesdeHasta._SetValorUnico("4");
                else
                    loTxtTipoDesdeHasta._SetValorUnico("0");

                loProceso._DefaultValues.Add("txtTipoDocuCertDesdeHasta", loTxtTipoDesdeHasta);
                // Direct navigation is set before PerformClick, so the listing runs with these
                // default filters already applied.
                loProceso._NavegacionDirecta = true;
                loProceso.PerformClick();
            }
        }

        public static void _LanzarProcesoDeteccionAnomaliasEventos(DateTime tdTiempoCorte)
        {
            // Also runs when a company is set in _Empresa_Eventos_01_02, even if certification is
            // not required.
            if ((FACTUCERT._FactuCertConfig._SistemaCertificacionRequerido && !FACTUCERT._FactuCertConfig._BajaNV) || !string.IsNullOrWhiteSpace(FACTUCERT._Empresa_Eventos_01_02))
            {
                btListados loProceso = new btListados();
                loProceso._NombreListado = "VERREGEVEN";
                loProceso._ShowDialog = true;

                ConfiguradorFiltroVisual loConfiguradorFechaDesdeHasta = new ConfiguradorFiltroVisual();
                // The range starts at the cut-off instant and ends at 23:59:59 of the period end
                // date (wd_periodofin), both in a fixed sortable format. Example: a period end
                // stored at midnight becomes 23:59:59 of that same day.
                loConfiguradorFechaDesdeHasta._Desde = tdTiempoCorte.ToString("yyyy-MM-ddTHH:mm:ss");
                loConfiguradorFechaDesdeHasta._Hasta = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).AddHours(23).AddMinutes(59).AddSeconds(59).ToString("yyyy-MM-ddTHH:mm:ss");

                loProceso._DefaultValues.Add("txtFechaDesdeHasta", loConfiguradorFechaDesdeHasta);

                txtTerminalDesdeHasta loTerminal = new txtTerminalDesdeHasta(false);
                loTerminal._SetValorUnico(EW_GLOBAL._GetVariable("wc_terminal").ToString());

                loProceso._DefaultValues.Add("txtTerminalDesdeHasta", loTerminal);  
                loProceso._NavegacionDirecta = true;
                loProceso.PerformClick();
            }
        }
        public static void _LanzarProcesoMostrarAnomalias(DateTime dateTime)
        {
            // Runs only when an earlier verification flagged anomalies. The flag is cleared at the
            // end, so one set of anomalies is shown once.
            if (FACTUCERT._Mostrar_Anomalias)
            {
                FUNCTIONS._MessageBox($@"El proceso de verificación de los registros de facturación ha finalizado con incidencias.", "Verificación de los registros de facturación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                btListados _btTipoAnomDet = new btListados();
                _btTipoAnomDet._NombreListado = "ANODETFACT";
                _btTipoAnomDet._ShowDialog = true;
                _btTipoAnomDet._NavegacionDirecta = true;

                ConfiguradorFiltroVisual loConfiguradorFechaDesdeHasta = new ConfiguradorFiltroVisual();
                // Unlike the events launcher, both ends use the current culture's default
                // ToString. The range runs from the given instant to 23:59:59 today.
                loConfiguradorFechaDesdeHasta._Desde = dateTime.ToString();
                loConfiguradorFechaDesdeHasta._Hasta = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59).ToString();

                _btTipoAnomDet._DefaultValues.Add("txtFechaDesdeHasta", loConfiguradorFechaDesdeHasta);
                _btTipoAnomDet.PerformClick();

                FACTUCERT._Mostrar_Anomalias = false;
            }
        }
    }
}
