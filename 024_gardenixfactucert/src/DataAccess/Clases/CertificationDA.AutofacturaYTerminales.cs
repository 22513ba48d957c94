/*
 * Builds and queries the VeriFactu certification records in the FACTUCERT tables: it inserts the
 * ESTVERICER row for a self-invoice created from a purchase invoice, deletes self-invoice rows
 * from AUTOFACTUR, checks whether a series letter or an invoice number is certifiable or
 * registered, and finds terminals with certified invoices or tickets. Every query goes through the
 * BaseDA helpers: SQLDatabase qualifies the table name and SQLExecParams runs parameterised SQL,
 * filling a DataTable for reads. The creation method expects the self-invoice to exist already so
 * it can be loaded by company and number. The terminal lookups share one rule: a "PRE" environment
 * maps to tipoenvio 1 and any other to 2.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;
using brinoria.cliente;
using brinoria.functions;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using System.IO;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        /// <summary>
        /// Crea un registro en la tabla FACTUCERT!ESTVERICER a partir de la certificación devuelta
        /// para la autofactura generada desde la factura de compra.
        /// Devuelve false y establece tcMensajeError si falla la inserción o se produce una excepción.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool AutoFactura_CrearRegistroEstVericer(ewDocCompraFACTURA toFacturaCom,
                                                         DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifAutofactura,
                                                         out string tcMensajeError)
        {
            // Starts as true, but each SQL call below overwrites it, so the final value comes from
            // the INSERT unless an earlier guard returns or an exception is caught.
            bool llOk = true;
            tcMensajeError = string.Empty;
            // Next free line number in ESTVERICER for this company, exercise, id and number;
            // computed below from the current maximum.
            int lnLinea = 0;

            try
            {
                // Without the self-invoice number nothing can be loaded, so the method stops here;
                // the message shows the blank number as it is.
                if (string.IsNullOrWhiteSpace(toFacturaCom._NumeroAutoFacturaCreacion))
                {
                    tcMensajeError = "No se ha podido crear registro en FACTUCERT!ESTVERICER para la autofactura '"
                        + toFacturaCom._NumeroAutoFacturaCreacion + "'. " + Environment.NewLine + Environment.NewLine
                        + "No se ha podido recuperar el nº de autofactura a partir de la factura de compra.";
                    return false;
                }

                // Cargar la autofactura recién creada
                obveVanFraAutoFactura loAutoFactura = new obveVanFraAutoFactura();
                // Fills the self-invoice object from its company and number; the checks below show
                // whether anything was found.
                loAutoFactura._Load(toFacturaCom._Empresa, toFacturaCom._NumeroAutoFacturaCreacion);

                // Rejects the load when the id is null, or when both the id and the linked sales
                // invoice are blank. A blank id alongside a non-blank sales invoice passes, and
                // @idfc then carries that blank id.
                if (loAutoFactura._GuidId == null || (string.IsNullOrWhiteSpace(loAutoFactura._GuidId) && string.IsNullOrWhiteSpace(loAutoFactura._FacturaVentaAutoFactura)))
                {
                    tcMensajeError = "No se ha podido crear registro en FACTUCERT!ESTVERICER para la autofactura '"
                        + toFacturaCom._NumeroAutoFacturaCreacion + "'. " + Environment.NewLine + Environment.NewLine
                        + "No se pudo cargar el registro de autofactura asociado a la factura de compra.";
                    return false;
                }

                // Se obtiene el objeto Cliente para tenerlo disponible en la creación de registro en ESTVERICER
                Cliente loCliente = new Cliente();
                loCliente._Codigo = loAutoFactura._Cliente;

                // Number of decimals used to format every amount parameter below, e.g. 2 gives the
                // format string "0.00".
                int lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                // The exercise (year) and terminal come from global session variables and are
                // trimmed because they are compared as Char keys.
                string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
                string lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim();

                string lcEmpresa = toFacturaCom._Empresa.Trim();
                DataTable ldtLinea = new DataTable();
                // First key set, which uses the id loaded with the self-invoice as @idfc.
                List<IQueryParams> loqParametros = new List<IQueryParams>
                {
                    new QueryParams("@ejercicio", lcEjercicio, SqlDbType.Char),
                    new QueryParams("@empresa", lcEmpresa, SqlDbType.Char),
                    new QueryParams("@idfc", loAutoFactura._GuidId, SqlDbType.Char),
                    new QueryParams("@numero", toFacturaCom._NumeroAutoFacturaCreacion, SqlDbType.Char)
                };

                DataTable ldtAuto = new DataTable();
                // Looks for the AUTOFACTUR row whose IDFCFACTU equals the loaded id. If one
                // exists, its own guid_id replaces @idfc for the line lookup and the insert.
                // Otherwise the loaded id stays. The result of this call is not used to stop the
                // method.
                llOk = base.SQLExecParams("select guid_id from " + base.SQLDatabase("factucert", "autofactur")
                                        + " where empresa=@empresa and ejercicio=@ejercicio and factura=@numero AND IDFCFACTU=@idfc ", ref ldtAuto, loqParametros, 0, false);
                if (ldtAuto.Rows.Count > 0)
                {
                    var lcGuid = ldtAuto.Rows[0]["guid_id"].ToString().Trim();

                    // Same four keys as before; only @idfc changes to the AUTOFACTUR guid.
                    loqParametros = new List<IQueryParams>
                    {
                        new QueryParams("@ejercicio", lcEjercicio, SqlDbType.Char),
                        new QueryParams("@empresa", lcEmpresa, SqlDbType.Char),
                        new QueryParams("@idfc", lcGuid, SqlDbType.Char),
                        new QueryParams("@numero", toFacturaCom._NumeroAutoFacturaCreacion, SqlDbType.Char)
                    };
                }

                // The GROUP BY over the filtered key gives at most one row, holding the highest
                // existing line for this record.
                llOk = base.SQLExecParams("select empresa, ejercicio, id_fc, max(linea) as maxlin from " + base.SQLDatabase("factucert", "estvericer")
                                        + " where empresa=@empresa and ejercicio=@ejercicio and id_fc=@idfc and numero=@numero group by empresa, ejercicio, id_fc", ref ldtLinea, loqParametros, 0, false);

                lnLinea = ldtLinea.Rows.Count > 0 ? Convert.ToInt32(ldtLinea.Rows[0]["maxlin"]) + 1 : 1;
                FUNCTIONS._DisposeDatatable(ldtLinea);

                // Reads the company's guid_id from the empresa table in GESTION, keyed by the
                // company code, for the guid_emp column.
                string lcGuid_Emp = Convert.ToString(this.SQLValor("empresa", "codigo", lcEmpresa, "guid_id", "GESTION"));
                // The issuer tax id stored in cif_emp is the supplier's NIF from the purchase
                // invoice; it is normalised when added as a parameter.
                string lcCifEmp = toFacturaCom._Cabecera._oProveedor._NIF;
                // Response XML, CSV and incident are written empty; this row is created before any
                // response is stored.
                string lcXml_Resp = string.Empty;
                string lcCsv = string.Empty;
                string lcIncidencia = string.Empty;
                // Only the file name of the certification XML is kept; a blank or null path is
                // passed through unchanged.
                string lcFichero = !string.IsNullOrWhiteSpace(toDatosDevueltosCertifAutofactura._RutaFicheroXml) ? Path.GetFileName(toDatosDevueltosCertifAutofactura._RutaFicheroXml) : toDatosDevueltosCertifAutofactura._RutaFicheroXml;
                string lcHusoHora = FunctionsFactuCert._GetHusoHora();

                // Both states start at 0 and tiporeg is fixed at 8 for these rows; the values
                // travel as strings and the declared SqlDbType gives their column type.
                loqParametros.Add(new QueryParams("@estado", "0", SqlDbType.Int));
                loqParametros.Add(new QueryParams("@estadoadm", "0", SqlDbType.Int));
                loqParametros.Add(new QueryParams("@tiporeg", "8", SqlDbType.Char));
                loqParametros.Add(new QueryParams("@letra", string.Empty, SqlDbType.Char));
                // The customer code comes from the self-invoice, while divisa and proveedor below
                // come from the purchase invoice.
                loqParametros.Add(new QueryParams("@cliente", loAutoFactura._Cliente, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@nombre_cli", loCliente._Nombre, SqlDbType.Char));
                // The line number is sent as text with Int type, following the string-valued
                // QueryParams pattern used for every parameter.
                loqParametros.Add(new QueryParams("@linea", lnLinea.ToString().Trim(), SqlDbType.Int));
                loqParametros.Add(new QueryParams("@siiframod", loAutoFactura._Siiframod, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@siinumder", loAutoFactura._Siinumder, SqlDbType.Char));
                // Amounts are rounded to the configured decimals by the custom format, e.g.
                // 123.456 with 2 decimals becomes 123.46 in text.
                loqParametros.Add(new QueryParams("@totaldoc", loAutoFactura._TotalDoc.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                loqParametros.Add(new QueryParams("@divisa", toFacturaCom._Divisa, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@totaldiv", loAutoFactura._TotalDiv.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                // The default agreements from the FactuCert configuration fill the modautoriz and
                // modautorif columns, as the INSERT column order shows.
                loqParametros.Add(new QueryParams("@acuerdofacturacion", FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdoFacturacionPredet, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@acuerdosistema", FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdoSistemaInformaticoPredet, SqlDbType.Char));
                // System, territory and send environment are copied from the active configuration
                // as integers, so each row records the setup it was certified under.
                loqParametros.Add(new QueryParams("@sistema", FACTUCERT._FactuCertConfig._Sistema.ToString().Trim(), SqlDbType.Int));
                loqParametros.Add(new QueryParams("@territorio", FACTUCERT._FactuCertConfig._Territorio.ToString().Trim(), SqlDbType.Int));
                loqParametros.Add(new QueryParams("@tipoenvio", FACTUCERT._FactuCertConfig._EntornoEnvio.ToString().Trim(), SqlDbType.Int));
                loqParametros.Add(new QueryParams("@terminal", lcTerminal, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@guid_emp", lcGuid_Emp, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@cif_emp", FUNCTIONS.NormalizarCaracteresNif(lcCifEmp), SqlDbType.Char));
                loqParametros.Add(new QueryParams("@xml_ce", lcFichero, SqlDbType.Char));
                // The certification time is parsed to a DateTime and written back as
                // day/month/year text. A value Convert.ToDateTime cannot parse throws, and the
                // catch below handles it.
                loqParametros.Add(new QueryParams("@fechareg", Convert.ToDateTime(toDatosDevueltosCertifAutofactura._HoraCertificacion).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                loqParametros.Add(new QueryParams("@husohora", lcHusoHora, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@xmlresp", lcXml_Resp, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@csv", lcCsv, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@incidencia", lcIncidencia, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@firma", toDatosDevueltosCertifAutofactura._Firma, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@huella", toDatosDevueltosCertifAutofactura._HuellaEstVericer, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@serienumfi", toDatosDevueltosCertifAutofactura._NumSerieFactura, SqlDbType.Char));
                // Operation date comes from the self-invoice and issue date from the purchase
                // invoice header, both in the same text format.
                loqParametros.Add(new QueryParams("@fechaoper", Convert.ToDateTime(loAutoFactura._FechaOper).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                loqParametros.Add(new QueryParams("@fechaexped", Convert.ToDateTime(toFacturaCom._Cabecera._FechaFac).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime));
                // Tax and total amounts are taken from the certification result, not recomputed
                // from the self-invoice.
                loqParametros.Add(new QueryParams("@cuotatotal", toDatosDevueltosCertifAutofactura._CuotaTotal.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                loqParametros.Add(new QueryParams("@importetot", toDatosDevueltosCertifAutofactura._ImporteTotal.ToString("0." + new string('0', lnDecimales)), SqlDbType.Decimal));
                loqParametros.Add(new QueryParams("@tipofactur", toDatosDevueltosCertifAutofactura._TipoFactura, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@encadena", toDatosDevueltosCertifAutofactura._Encadena, SqlDbType.Char));
                // autofaccom = "1" marks this ESTVERICER row as coming from a purchase
                // self-invoice, together with the supplier code.
                loqParametros.Add(new QueryParams("@autofaccom", "1", SqlDbType.Char));
                loqParametros.Add(new QueryParams("@proveedor", toFacturaCom._Cabecera._Proveedor, SqlDbType.Char));

                // Columns and values are matched by position. @cliente feeds codigo_cli and the
                // two agreement parameters feed modautoriz and modautorif, so adding a column
                // means adding it at the same position in both lists.
                string lcSql = "INSERT INTO " + base.SQLDatabase("factucert", "estvericer") + " \r\n" +
                                  "(empresa, ejercicio, id_fc, letra, estado, estadoadm, tiporeg, codigo_cli, nombre_cli, numero, linea, \r\n" +
                                  "siiframod, siinumder, totaldoc, divisa, totaldiv, modautoriz, modautorif, \r\n" +
                                  "sistema, territorio, tipoenvio, terminal, guid_emp, cif_emp, xml_ce, fechareg, \r\n" +
                                  "husohora, xmlresp, csv, incidencia, firma, huella, serienumfi, fechaoper, fechaexped, cuotatotal, \r\n" +
                                  "importetot, tipofactur, encadena, autofaccom, proveedor) \r\n" +
                                  "VALUES (\r\n" +
                                  "@empresa, @ejercicio, @idfc, @letra, @estado, @estadoadm, @tiporeg, @cliente, @nombre_cli, @numero, @linea,\r\n" +
                                  "@siiframod, @siinumder, @totaldoc, @divisa, @totaldiv, @acuerdofacturacion, @acuerdosistema,\r\n" +
                                  "@sistema, @territorio, @tipoenvio, @terminal, @guid_emp, @cif_emp, @xml_ce, @fechareg, \r\n" +
                                  "@husohora, @xmlresp, @csv, @incidencia, @firma, @huella, @serienumfi, @fechaoper, @fechaexped, @cuotatotal,\r\n" +
                                  "@importetot, @tipofactur, @encadena, @autofaccom, @proveedor )";

                // Runs the INSERT through the overload without a result table; false means the
                // insert failed.
                llOk = this.SQLExecParams(lcSql, loqParametros);

                // On failure the database error text is appended so the caller can show why the
                // row was not created.
                if (!llOk)
                {
                    tcMensajeError = "No se ha podido crear registro en FACTUCERT!ESTVERICER para la autofactura '"
                        + toFacturaCom._NumeroAutoFacturaCreacion + "'. " + Environment.NewLine + Environment.NewLine
                        + "Error:" + DB.Error_Message;
                }

                // Empties the parameter list once the insert has run; it is not used again.
                loqParametros.Clear();
            }
            catch (Exception ex)
            {
                // Any exception, including failed date conversions or a missing header or
                // supplier, is turned into a message, logged through Registrar_Error and reported
                // as false.
                tcMensajeError = "No se ha podido crear registro en FACTUCERT!ESTVERICER para la autofactura '"
                    + toFacturaCom._NumeroAutoFacturaCreacion + "'. " + Environment.NewLine + Environment.NewLine
                    + "Se produjo una excepción: " + ex.Message;
                llOk = false;
                base.Registrar_Error(ex);
            }

            return llOk;
        }

        /// <summary>
        /// Elimina el registro de una autofactura de la tabla FACTUCERT!AUTOFACTUR
        /// para la empresa, ejercicio y número de autofactura proporcionados.
        /// Devuelve false si ocurre un error en la ejecución SQL o una excepción.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool AutoFactura_EliminarRegistroAutoFactura(string tcEjercicio, string tcEmpresa, string tcNumeroAutoFactura)
        {
            // Removes every AUTOFACTUR row matching exercise, company and number. The result is
            // whatever the SQL execution returns, or false if an exception is logged.
            bool llOk = false;
            try
            {
                List<IQueryParams> loqParametros = new List<IQueryParams>();
                loqParametros.Add(new QueryParams("@ejercicio", tcEjercicio, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
                loqParametros.Add(new QueryParams("@numautofactura", tcNumeroAutoFactura, SqlDbType.Char));

                llOk = base.SQLExecParams("delete from " + base.SQLDatabase("factucert", "autofactur")
                    + " where ejercicio=@ejercicio and empresa=@empresa and factura=@numautofactura", loqParametros);
            }
            catch (Exception ex)
            {
                llOk = false;
                base.Registrar_Error(ex);
            }
            return llOk;
        }

        /// <summary>
        /// Returns whether a series letter must be certified. A row in FCLETRAS returns the
        /// negation of its NO_CERT flag. A missing row or a failed query both return true. A NULL
        /// NO_CERT makes Convert.ToBoolean throw, and the catch returns false.
        /// </summary>
        public bool EsUnaSerieCertificable(string serie)
        {
            bool llOk = false;
            string lcSQL = string.Empty;

            try
            {
                List<IQueryParams> loqParametros = new List<IQueryParams>
                {
                    new QueryParams("@letra", serie, SqlDbType.Char)
                };

                lcSQL = "SELECT NO_CERT FROM " + base.SQLDatabase("FACTUCERT", "FCLETRAS") + " WHERE LETRA=@letra ";

                DataTable ldtLetrasCert = new DataTable();
                // Reads the NO_CERT flag for the letter; only the first row is looked at.
                llOk = base.SQLExecParams(lcSQL, ref ldtLetrasCert, loqParametros, 0, false);

                if (llOk && ldtLetrasCert != null && ldtLetrasCert.Rows.Count > 0)
                {
                    // NO_CERT true means the series is excluded, so e.g. NO_CERT = 1 returns
                    // false.
                    return !Convert.ToBoolean(ldtLetrasCert.Rows[0]["NO_CERT"]);
                }
                else
                {
                    // When the query fails or finds nothing, the letter is treated as certifiable
                    // by default.
                    llOk = true;
                }

                FUNCTIONS._DisposeDatatable(ldtLetrasCert);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the letter is reported as not certifiable.
                llOk = false;
                base.Registrar_Error(ex);
            }
            return llOk;
        }

        /// <summary>
        /// Comprueba si la factura indicada es una autofactura registrada en FACTUCERT!AUTOFACTUR.
        /// </summary>
        public bool EsFraAutofactura(string lcEmpresa, string lcFactura, string lcEjercicio)
        {

            // Each condition is built next to its parameter and joined with AND; all three keys
            // must match.
            List<IQueryParams> loqParametros = new List<IQueryParams>();
            loqParametros.Add(new QueryParams("@empresa", lcEmpresa, SqlDbType.Char));
            string lCondicionEmpresa = "empresa = @empresa";

            loqParametros.Add(new QueryParams("@factura", lcFactura, SqlDbType.Char));
            string lCondicionFactura = "factura = @factura";

            loqParametros.Add(new QueryParams("@ejercicio", lcEjercicio, SqlDbType.Char));
            string lCondicionEjercicio = "ejercicio = @ejercicio";

            string sql = "select empresa, ejercicio, factura from " + base.SQLDatabase("FACTUCERT", "AUTOFACTUR") + @" 
                              where " + lCondicionEmpresa + " AND " + lCondicionFactura + " AND " + lCondicionEjercicio;

            DataTable ldtAutofactura = new DataTable();
            // The execution result is ignored; the answer depends only on whether any row came
            // back, so a failed query returns false. Nothing here catches exceptions.
            base.SQLExecParams(sql, ref ldtAutofactura, loqParametros, 0, false);
            bool llOk = ldtAutofactura != null && ldtAutofactura.Rows.Count > 0;

            FUNCTIONS._DisposeDatatable(ldtAutofactura);
            return llOk;
        }

        [ExcludeFromCodeCoverage]
        public List<string> TerminalesConRegistrosCertificadosEnSistemaVerifactu(string tcEmpresa)
        {
            // The running environment selects tipoenvio: "PRE" gives 1 and anything else gives 2,
            // so only records sent to that environment are counted.
            int tcEntorno = FunctionsFactuCert._GetEntorno().Equals("PRE") ? 1 : 2;

            List<IQueryParams> loqParametros = [
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@tipoenvio", tcEntorno.ToString().Trim(), SqlDbType.Int)
            ];

            DataTable ldtTerminales = new DataTable();
            // Joins two sets with sistema = 2 and an issue date, and blank keys excluded. The
            // first is tiporeg 0 records backed by FCFACTUVEN invoices; the second is tiporeg 4
            // records backed by FCTICKETS tickets, also matched by letter. The outer DISTINCT
            // removes terminals found in both, and the result is ordered by terminal.
            _ = base.SQLExecParams("select distinct terminal from (select distinct ev1.terminal from " + base.SQLDatabase("FACTUCERT", "ESTVERICER") + " ev1" +
                                   " inner join " + base.SQLDatabase("FACTUCERT", "FCFACTUVEN") + " fcf on ev1.empresa=fcf.empresa and ev1.ejercicio=fcf.ejercicio and ev1.numero=fcf.numero" +
                                   " where ev1.empresa=@empresa and ev1.tipoenvio=@tipoenvio and ev1.sistema=2 and ev1.tiporeg=0 and ev1.fechaexped is not null" +
                                   " and ev1.ejercicio!='' and ev1.numero!=''" +
                                   " union all select distinct ev2.terminal from " + base.SQLDatabase("FACTUCERT", "ESTVERICER") + " ev2" +
                                   " inner join " + base.SQLDatabase("FACTUCERT", "FCTICKETS") + " fct on ev2.empresa=fct.empresa and ev2.ejercicio=fct.ejercicio and ev2.numero=fct.numero and ev2.letra=fct.letra" +
                                   " where ev2.empresa=@empresa and ev2.tipoenvio=@tipoenvio and ev2.sistema=2 and ev2.tiporeg=4 and ev2.fechaexped is not null" +
                                   " and ev2.ejercicio!='' and ev2.numero!='' and ev2.letra!='') t order by terminal", ref ldtTerminales, loqParametros, 0, false);

            // NULL terminals are dropped and the rest trimmed; with no matches the caller gets an
            // empty list, never null.
            List<string> lcTerminalesConRegistrosCertificados = ldtTerminales.AsEnumerable()
                                                                             .Where(row => row["terminal"] != DBNull.Value)
                                                                             .Select(row => row["terminal"].ToString().Trim())
                                                                             .ToList();

            FUNCTIONS._DisposeDatatable(ldtTerminales);

            return lcTerminalesConRegistrosCertificados;
        }

        [ExcludeFromCodeCoverage]
        public bool ExisteFacturaCertificadaNoAnuladaEnviadaAceptadaEnTerminal(string tcTerminal, string tcEmpresa, out DataTable tdtDatosFactura)
        {
            // Same environment-to-tipoenvio mapping as the terminal list, so both lookups look at
            // the same records.
            int tcEntorno = FunctionsFactuCert._GetEntorno().Equals("PRE") ? 1 : 2;

            List<IQueryParams> loqParametros = [
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@terminal", tcTerminal, SqlDbType.Char),
                new QueryParams("@tipoenvio", tcEntorno.ToString().Trim(), SqlDbType.Int)
            ];

            // Returns the most recently registered tiporeg 0 invoice for the terminal. It must not
            // be marked anulado in FCFACTUVEN and must have no ANFACTUVEN row, since the LEFT JOIN
            // keeps only those where anf.factura is null. Only three estado/estadoadm pairs
            // qualify: (1,1), (1,2) and (0,0). Ties on fechareg are broken by exercise, company
            // and number, descending.
            string lcSql = "select top 1 ev.numero as factura, ev.ejercicio, ev.empresa, ev.fechaexped as fecha, ev.created from " + base.SQLDatabase("FACTUCERT", "ESTVERICER") + " ev" +
                           " inner join " + base.SQLDatabase("FACTUCERT", "FCFACTUVEN") + " fcf on ev.ejercicio=fcf.ejercicio and ev.empresa=fcf.empresa and ev.numero=fcf.numero" +
                           " left join " + base.SQLDatabase("FACTUCERT", "ANFACTUVEN") + " anf on ev.ejercicio=anf.ejercicio and ev.empresa=anf.empresa and ev.numero=anf.factura" +
                           " where ev.empresa=@empresa and ev.terminal=@terminal and ev.tipoenvio=@tipoenvio and ev.sistema=2 and ev.tiporeg=0 and fcf.anulado=0" +
                           " and ( (ev.estado=1 and ev.estadoadm=1) or (ev.estado=1 and ev.estadoadm=2) or (ev.estado=0 and ev.estadoadm=0) ) and anf.factura is null" +
                           " order by ev.fechareg desc, ev.ejercicio desc, ev.empresa desc, ev.numero desc";

            // The out table is always created, so callers get an empty table with no rows rather
            // than null when nothing matches.
            tdtDatosFactura = new DataTable();
            _ = base.SQLExecParams(lcSql, ref tdtDatosFactura, loqParametros, 0, false);

            // True only when a qualifying invoice exists; its number comes back as column factura,
            // with the issue date as fecha and the created timestamp.
            return tdtDatosFactura != null && tdtDatosFactura.Rows.Count > 0;
        }

        [ExcludeFromCodeCoverage]
        public bool ExisteTicketCertificadoEnviadoAceptadoEnTerminal(string tcTerminal, string tcEmpresa, out DataTable tdtDatosTicket)
        {
            // Same environment mapping as the other terminal lookups.
            int tcEntorno = FunctionsFactuCert._GetEntorno().Equals("PRE") ? 1 : 2;

            List<IQueryParams> loqParametros = [
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@terminal", tcTerminal, SqlDbType.Char),
                new QueryParams("@tipoenvio", tcEntorno.ToString().Trim(), SqlDbType.Int)
            ];

            // Ticket version of the invoice lookup: tiporeg 4, joined to FCTICKETS on number and
            // letter, with the same three estado/estadoadm pairs and ordering. Ticket rows have no
            // annulment check.
            string lcSql = "select top 1 ev.numero as numero, ev.letra, ev.ejercicio, ev.empresa, ev.fechaexped as fecha, ev.created  from " + base.SQLDatabase("FACTUCERT", "ESTVERICER") + " ev" +
                           " inner join " + base.SQLDatabase("FACTUCERT", "FCTICKETS") + " fct on ev.ejercicio=fct.ejercicio and ev.empresa=fct.empresa and ev.numero=fct.numero and ev.letra=fct.letra" +
                           " where ev.empresa=@empresa and ev.terminal=@terminal and ev.tipoenvio=@tipoenvio and ev.sistema=2 and ev.tiporeg=4" +
                           " and ( (ev.estado=1 and ev.estadoadm=1) or (ev.estado=1 and ev.estadoadm=2) or (ev.estado=0 and ev.estadoadm=0))" +
                           " order by ev.fechareg desc, ev.ejercicio desc, ev.empresa desc, ev.numero desc";

            // Created before the query, so a failed query still leaves an empty table and the
            // method returns false.
            tdtDatosTicket = new DataTable();
            _ = base.SQLExecParams(lcSql, ref tdtDatosTicket, loqParametros, 0, false);

            // The returned row carries numero and letra, since tickets are keyed by both, plus
            // exercise, company, issue date and created timestamp.
            return tdtDatosTicket != null && tdtDatosTicket.Rows.Count > 0;
        }

    }
}
