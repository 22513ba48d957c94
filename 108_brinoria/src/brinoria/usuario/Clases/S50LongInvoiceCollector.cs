/*
 * Counts, per company of each non-demo company group, the invoice numbers exactly 9 or 10
 * characters long in the default year's IVAREPER and IVA_EXEN tables, and sends the counts as
 * LONGINVOICE records. EnviarDatos drives the flow: ObtenerDatosLongFactura runs four count
 * queries per group into four separate tables. ConvertirDatosEnvio then folds those tables through
 * MergeDataTablesByLicenciaGrupo into one row per licence and group, and CodificarDatos packs each
 * row's four counts as Base64 JSON. The resulting list is serialized, kept in PayloadEnvio and
 * passed to the inherited EnviarDatosWebservice. Only companies listed in OPCEMP with tipo_opc
 * 9020 and estado 0 are counted.
 */
using Newtonsoft.Json;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace brinoria.usuario.Clases
{
    /// <summary>
    /// Overrides EnviarDatos and CodificarDatos of S50InfoCollector, but builds its records in its
    /// own ConvertirDatosEnvio instead of overriding ConvertirDataTableEnvio.
    /// </summary>
    internal class S50LongInvoiceCollector : S50InfoCollector
    {
        /// <summary>
        /// Resolved once in the constructor and used only to read the main group code that decides
        /// which groups are scanned.
        /// </summary>
        private readonly IDiccionariosLoaderDA _diccionariosLoaderDA;
        public S50LongInvoiceCollector()
        {
            _diccionariosLoaderDA = DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
            // _ErrorMessage is the inherited field, set here to this collector's failure text.
            _ErrorMessage = "Se ha producido error al enviar datos de facturas largas de la instalación";
        }

        /// <summary>
        /// Holds the last JSON handed to EnviarDatosWebservice. It is assigned just before the
        /// send, so it still holds the payload if the send throws, and it stays empty until
        /// EnviarDatos runs.
        /// </summary>
        public string PayloadEnvio = "";
        public override void EnviarDatos()
        {
            // All database queries run first, and nothing is sent until every group has been read.
            var ldtLongFactura = ObtenerDatosLongFactura();

            // There is no early return, so if no group yields counts the list is empty and the
            // JSON "[]" is still sent.
            string ljsonEnvio = JsonConvert.SerializeObject(ConvertirDatosEnvio(ldtLongFactura));

            PayloadEnvio = ljsonEnvio;
            EnviarDatosWebservice(ljsonEnvio);
        }

        /// <summary>
        /// Produces one DatosInfo per distinct licence and group pair. The year comes from
        /// whichever of the four tables first supplied that pair.
        /// </summary>
        private List<DatosInfo> ConvertirDatosEnvio(Tuple<DataTable, DataTable, DataTable, DataTable> ldtLongFactura)
        {
            DataTable dt = MergeDataTablesByLicenciaGrupo(ldtLongFactura.Item1, ldtLongFactura.Item2, ldtLongFactura.Item3, ldtLongFactura.Item4);
            List<DatosInfo> lListaDatosInfo = new List<DatosInfo>();
            foreach (DataRow ldr in dt.Rows)
            {
                // Licencia, Empresa and Ejercicio are trimmed strings. Empresa carries the merged
                // group key, e.g. database COMU01 plus company 02 gives COMU0102.
                DatosInfo lbExpedientesInfo = new DatosInfo
                {
                    Licencia = Convert.ToString(ldr["licencia"]).Trim(),
                    Empresa = Convert.ToString(ldr["grupo"]).Trim(),
                    Variable = "LONGINVOICE",
                    Ejercicio = Convert.ToString(ldr["ejercicio"]).Trim(),
                    Datos = CodificarDatos(ldr)
                };

                lListaDatosInfo.Add(lbExpedientesInfo);
            }

            return lListaDatosInfo;
        }

        /// <summary>
        /// Returns the four count tables in the order IVAREPER 9, IVAREPER 10, IVA_EXEN 9, IVA_EXEN
        /// 10, which is the order MergeDataTablesByLicenciaGrupo takes its arguments. Each table
        /// has licencia, grupo, ejercicio and one total column, typed up front so every merged
        /// query result lands in the same schema.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Tuple<DataTable, DataTable, DataTable, DataTable> ObtenerDatosLongFactura()
        {
            string ldtSQL = string.Empty;

            // Lists every group under the main group code. Each row's codigo, right-trimmed and
            // prefixed with COMU, names that group's database, e.g. codigo "01  " gives COMU01.
            DataTable ldtGrupos = GrupoempTools.ObtenerTodosLosGrupos(_diccionariosLoaderDA.GetCodigoGrupoPrincipal());

            // Crear estructura compartida
            DataTable tdtIvaReper9 = new DataTable();
            tdtIvaReper9.Columns.Add("licencia", typeof(string));
            tdtIvaReper9.Columns.Add("grupo", typeof(string));
            tdtIvaReper9.Columns.Add("ejercicio", typeof(int));
            tdtIvaReper9.Columns.Add("total_ivareper9", typeof(int));

            DataTable tdtIvaReper10 = new DataTable();
            tdtIvaReper10.Columns.Add("licencia", typeof(string));
            tdtIvaReper10.Columns.Add("grupo", typeof(string));
            tdtIvaReper10.Columns.Add("ejercicio", typeof(int));
            tdtIvaReper10.Columns.Add("total_ivareper10", typeof(int));

            DataTable tdtIvaExen9 = new DataTable();
            tdtIvaExen9.Columns.Add("licencia", typeof(string));
            tdtIvaExen9.Columns.Add("grupo", typeof(string));
            tdtIvaExen9.Columns.Add("ejercicio", typeof(int));
            tdtIvaExen9.Columns.Add("total_ivaexen9", typeof(int));

            DataTable tdtIvaExen10 = new DataTable();
            tdtIvaExen10.Columns.Add("licencia", typeof(string));
            tdtIvaExen10.Columns.Add("grupo", typeof(string));
            tdtIvaExen10.Columns.Add("ejercicio", typeof(int));
            tdtIvaExen10.Columns.Add("total_ivaexen10", typeof(int));

            // Recreated for each group to hold that group's default-year row; all four count
            // queries read their conexion and anyo from it.
            DataTable tdtAux;
            var laglt = new GruposEmpFuncs();

            foreach (DataRow ldr in ldtGrupos.Rows)
            {
                // Groups whose COMU database does not exist are skipped, and demo groups are
                // skipped by the next check.
                if (DB._SQLExisteBBDD("COMU" + ldr.Field<string>("codigo").TrimEnd()))
                {
                    if (!laglt.EsGrupoDemo("COMU" + ldr.Field<string>("codigo").TrimEnd()))
                    {
                        // Obtenim la conexion i el ejercici predet.
                        ldtSQL = "SELECT conexion, [any] AS anyo FROM " + DB.SQLDatabaseReal("COMU" + ldr.Field<string>("codigo").TrimEnd(), "EJERCICI") + " WHERE predet = 1";

                        tdtAux = new DataTable();

                        // Only the first row of the predet = 1 result is used, so that row alone
                        // decides the year literal and the connection the counts are read from.
                        DB.SQLExec(ldtSQL, ref tdtAux);

                        // Without a default year the group contributes no counts, but tdtAux is
                        // still disposed below.
                        if (tdtAux.Rows.Count > 0)
                        {
                            // IVAREPER con 9 caracteres
                            ldtSQL = "SELECT " + DB.SQLString(LICENCIAS._Licencia) + " AS licencia, " + Convert.ToString(tdtAux.Rows[0]["anyo"]).Trim() + " AS ejercicio, 'COMU' + " + DB.SQLString(ldr.Field<string>("codigo").TrimEnd()) + " +  empresa AS grupo, count(numfra) AS total_ivareper9 " +
                                     "FROM " + DB.SQLDatabaseReal(Convert.ToString(tdtAux.Rows[0]["conexion"]).Trim(), "IVAREPER") + " " +
                                     "WHERE numfra <> '' " +
                                     "AND LEN(RTRIM(LTRIM(numfra))) = 9  " +
                                     "AND empresa IN (SELECT empresa FROM " + DB.SQLDatabaseReal("COMU" + ldr.Field<string>("codigo").TrimEnd(), "OPCEMP") + " WHERE tipo_opc = 9020 AND estado = 0)  " +
                                     "GROUP BY empresa ";

                            DataTable ldtAux = new DataTable();

                            // Each count query groups by empresa, so it returns one row per
                            // company with at least one matching invoice. Companies with none get
                            // no row rather than a zero.
                            DB.SQLExec(ldtSQL, ref ldtAux);

                            if (ldtAux.Rows.Count > 0)
                            {
                                // The target tables have no primary key, so Merge appends these
                                // rows instead of matching existing ones. Columns are matched by
                                // name against the schema built above.
                                tdtIvaReper9.Merge(ldtAux);
                                FUNCTIONS._DisposeDatatable(ldtAux);
                            }

                            // IVAREPER con 10 caracteres
                            ldtSQL = "SELECT " + DB.SQLString(LICENCIAS._Licencia) + " AS licencia, " + Convert.ToString(tdtAux.Rows[0]["anyo"]).Trim() + " AS ejercicio, 'COMU' + " + DB.SQLString(ldr.Field<string>("codigo").TrimEnd()) + " +  empresa AS grupo, count(numfra) AS total_ivareper10 " +
                                     "FROM " + DB.SQLDatabaseReal(Convert.ToString(tdtAux.Rows[0]["conexion"]).Trim(), "IVAREPER") + " " +
                                     "WHERE numfra <> '' " +
                                     "AND LEN(RTRIM(LTRIM(numfra))) = 10  " +
                                     "AND empresa IN (SELECT empresa FROM " + DB.SQLDatabaseReal("COMU" + ldr.Field<string>("codigo").TrimEnd(), "OPCEMP") + " WHERE tipo_opc = 9020 AND estado = 0)  " +
                                     "GROUP BY empresa ";

                            // This query differs from the 9-character one only in the length
                            // tested and the total column name. That name must match
                            // tdtIvaReper10's column, or Merge would add it as a separate column
                            // instead of filling it.
                            ldtAux = new DataTable();

                            DB.SQLExec(ldtSQL, ref ldtAux);

                            if (ldtAux.Rows.Count > 0)
                            {
                                tdtIvaReper10.Merge(ldtAux);
                                FUNCTIONS._DisposeDatatable(ldtAux);
                            }

                            // IVA_EXEN con 9 caracteres
                            ldtSQL = "SELECT " + DB.SQLString(LICENCIAS._Licencia) + " AS licencia, " + Convert.ToString(tdtAux.Rows[0]["anyo"]).Trim() + " AS ejercicio, 'COMU' + " + DB.SQLString(ldr.Field<string>("codigo").TrimEnd()) + " +  empresa AS grupo, count(factura) AS total_ivaexen9 " +
                                     "FROM " + DB.SQLDatabaseReal(Convert.ToString(tdtAux.Rows[0]["conexion"]).Trim(), "IVA_EXEN") + " " +
                                     "WHERE tipo = 2 " +
                                     "AND factura <> '' " +
                                     "AND LEN(RTRIM(LTRIM(factura))) = 9  " +
                                     "AND empresa IN (SELECT empresa FROM " + DB.SQLDatabaseReal("COMU" + ldr.Field<string>("codigo").TrimEnd(), "OPCEMP") + " WHERE tipo_opc = 9020 AND estado = 0)  " +
                                     "GROUP BY empresa ";

                            // IVA_EXEN counts use the factura column and only rows with tipo = 2.
                            // LEN(RTRIM(LTRIM())) measures the number without surrounding spaces,
                            // so ' 123456789 ' counts as 9.
                            ldtAux = new DataTable();

                            DB.SQLExec(ldtSQL, ref ldtAux);

                            if (ldtAux.Rows.Count > 0)
                            {
                                tdtIvaExen9.Merge(ldtAux);
                                FUNCTIONS._DisposeDatatable(ldtAux);
                            }

                            // IVA_EXEN con 10 caracteres
                            ldtSQL = "SELECT " + DB.SQLString(LICENCIAS._Licencia) + " AS licencia, " + Convert.ToString(tdtAux.Rows[0]["anyo"]).Trim() + " AS ejercicio, 'COMU' + " + DB.SQLString(ldr.Field<string>("codigo").TrimEnd()) + " +  empresa AS grupo, count(factura) AS total_ivaexen10 " +
                                     "FROM " + DB.SQLDatabaseReal(Convert.ToString(tdtAux.Rows[0]["conexion"]).Trim(), "IVA_EXEN") + " " +
                                     "WHERE tipo = 2 " +
                                     "AND factura <> '' " +
                                     "AND LEN(RTRIM(LTRIM(factura))) = 10  " +
                                     "AND empresa IN (SELECT empresa FROM " + DB.SQLDatabaseReal("COMU" + ldr.Field<string>("codigo").TrimEnd(), "OPCEMP") + " WHERE tipo_opc = 9020 AND estado = 0)  " +
                                     "GROUP BY empresa ";

                            ldtAux = new DataTable();

                            DB.SQLExec(ldtSQL, ref ldtAux);

                            if (ldtAux.Rows.Count > 0)
                            {
                                tdtIvaExen10.Merge(ldtAux);
                                FUNCTIONS._DisposeDatatable(ldtAux);
                            }
                        }

                        // Runs for every non-demo group with an existing database, whether or not
                        // a default year was found.
                        FUNCTIONS._DisposeDatatable(tdtAux);
                    }
                }
            }

            return new Tuple<DataTable, DataTable, DataTable, DataTable>(tdtIvaReper9, tdtIvaReper10, tdtIvaExen9, tdtIvaExen10);
        }

        /// <summary>
        /// Full outer join of the four tables on licencia and grupo. Each table's total goes in its
        /// own column, with DBNull where that table had no row for the key.
        /// </summary>
        private DataTable MergeDataTablesByLicenciaGrupo(DataTable dtIvaReper9, DataTable dtIvaReper10, DataTable dtIvaExen9, DataTable dtIvaExen10)
        {
            DataTable result = new DataTable();
            result.Columns.Add("licencia", typeof(string));
            result.Columns.Add("grupo", typeof(string));
            result.Columns.Add("ejercicio", typeof(int));
            result.Columns.Add("total_ivareper9", typeof(int));
            result.Columns.Add("total_ivareper10", typeof(int));
            result.Columns.Add("total_ivaexen9", typeof(int));
            result.Columns.Add("total_ivaexen10", typeof(int));

            // Maps each key to a row made with NewRow but not yet added. Rows join result only in
            // the final loop, so result.Rows stays empty while the four passes run.
            Dictionary<string, DataRow> resultados = new Dictionary<string, DataRow>();

            // Procesar IVAREPER con 9 caracteres
            foreach (DataRow row in dtIvaReper9.Rows)
            {
                // A DBNull licencia or grupo becomes null. In the key, a null licencia
                // concatenates as an empty string and a null grupo as NULL_VALUE, so nulls still
                // give a stable key.
                string licencia = row["licencia"] == DBNull.Value ? null : row["licencia"].ToString();
                string grupo = row["grupo"] == DBNull.Value ? null : row["grupo"].ToString();
                // A DBNull count is read as 0 here, while the other tables' cells of a new row are
                // left DBNull.
                int totalIvaReper9 = row["total_ivareper9"] == DBNull.Value ? 0 : Convert.ToInt32(row["total_ivareper9"]);

                // Crear clave para identificar el registro (considerando null)
                string clave = licencia + "|" + (grupo ?? "NULL_VALUE");

                // The first table to supply a key creates its row and fixes its ejercicio.
                // Ejercicio is not part of the key, so rows with equal licencia and grupo share
                // one result row whatever their year.
                if (!resultados.ContainsKey(clave))
                {
                    DataRow newRow = result.NewRow();
                    newRow["licencia"] = row["licencia"];
                    newRow["grupo"] = row["grupo"];
                    newRow["ejercicio"] = row["ejercicio"];
                    newRow["total_ivareper9"] = totalIvaReper9;
                    // Los otros campos se inicializan como null
                    newRow["total_ivareper10"] = DBNull.Value;
                    newRow["total_ivaexen9"] = DBNull.Value;
                    newRow["total_ivaexen10"] = DBNull.Value;
                    resultados[clave] = newRow;
                }
                else
                {
                    // A repeated key within the same table overwrites the earlier count instead of
                    // adding to it.
                    resultados[clave]["total_ivareper9"] = totalIvaReper9;
                }
            }

            // Procesar IVAREPER con 10 caracteres
            foreach (DataRow row in dtIvaReper10.Rows)
            {
                string licencia = row["licencia"] == DBNull.Value ? null : row["licencia"].ToString();
                string grupo = row["grupo"] == DBNull.Value ? null : row["grupo"].ToString();
                int totalIvaReper10 = row["total_ivareper10"] == DBNull.Value ? 0 : Convert.ToInt32(row["total_ivareper10"]);

                string clave = licencia + "|" + (grupo ?? "NULL_VALUE");

                // Worked example: if IVAREPER 9 gave (L, COMU0102, 5) and this table gives (L,
                // COMU0102, 2), the existing row gets total_ivareper10 = 2 and keeps 5 in
                // total_ivareper9.
                if (!resultados.ContainsKey(clave))
                {
                    DataRow newRow = result.NewRow();
                    newRow["licencia"] = row["licencia"];
                    newRow["grupo"] = row["grupo"];
                    newRow["ejercicio"] = row["ejercicio"];
                    newRow["total_ivareper9"] = DBNull.Value;
                    newRow["total_ivareper10"] = totalIvaReper10;
                    newRow["total_ivaexen9"] = DBNull.Value;
                    newRow["total_ivaexen10"] = DBNull.Value;
                    resultados[clave] = newRow;
                }
                else
                {
                    resultados[clave]["total_ivareper10"] = totalIvaReper10;
                }
            }

            // Procesar IVA_EXEN con 9 caracteres
            foreach (DataRow row in dtIvaExen9.Rows)
            {
                string licencia = row["licencia"] == DBNull.Value ? null : row["licencia"].ToString();
                string grupo = row["grupo"] == DBNull.Value ? null : row["grupo"].ToString();
                int totalIvaExen9 = row["total_ivaexen9"] == DBNull.Value ? 0 : Convert.ToInt32(row["total_ivaexen9"]);

                string clave = licencia + "|" + (grupo ?? "NULL_VALUE");

                if (!resultados.ContainsKey(clave))
                {
                    DataRow newRow = result.NewRow();
                    newRow["licencia"] = row["licencia"];
                    newRow["grupo"] = row["grupo"];
                    newRow["ejercicio"] = row["ejercicio"];
                    newRow["total_ivareper9"] = DBNull.Value;
                    newRow["total_ivareper10"] = DBNull.Value;
                    newRow["total_ivaexen9"] = totalIvaExen9;
                    newRow["total_ivaexen10"] = DBNull.Value;
                    resultados[clave] = newRow;
                }
                else
                {
                    resultados[clave]["total_ivaexen9"] = totalIvaExen9;
                }
            }

            // Procesar IVA_EXEN con 10 caracteres
            foreach (DataRow row in dtIvaExen10.Rows)
            {
                string licencia = row["licencia"] == DBNull.Value ? null : row["licencia"].ToString();
                string grupo = row["grupo"] == DBNull.Value ? null : row["grupo"].ToString();
                int totalIvaExen10 = row["total_ivaexen10"] == DBNull.Value ? 0 : Convert.ToInt32(row["total_ivaexen10"]);

                string clave = licencia + "|" + (grupo ?? "NULL_VALUE");

                if (!resultados.ContainsKey(clave))
                {
                    // After this last pass, every key seen in any of the four tables has exactly
                    // one row in the dictionary.
                    DataRow newRow = result.NewRow();
                    newRow["licencia"] = row["licencia"];
                    newRow["grupo"] = row["grupo"];
                    newRow["ejercicio"] = row["ejercicio"];
                    newRow["total_ivareper9"] = DBNull.Value;
                    newRow["total_ivareper10"] = DBNull.Value;
                    newRow["total_ivaexen9"] = DBNull.Value;
                    newRow["total_ivaexen10"] = totalIvaExen10;
                    resultados[clave] = newRow;
                }
                else
                {
                    resultados[clave]["total_ivaexen10"] = totalIvaExen10;
                }
            }

            // Agregar todos los registros al resultado final
            foreach (DataRow row in resultados.Values)
            {
                // Adding the detached rows here is what places them in result.
                result.Rows.Add(row);
            }

            return result;
        }

        /// <summary>
        /// Packs the four totals of a merged row into CfgLongInvoice. Convert.ToString of DBNull
        /// gives an empty string, so any missing total becomes 0.
        /// </summary>
        protected override string CodificarDatos(DataRow ldr)
        {
            string ljson = JsonConvert.SerializeObject(new CfgLongInvoice
            {
                TotalIvaReper9 = string.IsNullOrWhiteSpace(Convert.ToString(ldr["total_ivareper9"])) ? 0 : Convert.ToInt32(ldr["total_ivareper9"]),
                TotalIvaReper10 = string.IsNullOrWhiteSpace(Convert.ToString(ldr["total_ivareper10"])) ? 0 : Convert.ToInt32(ldr["total_ivareper10"]),
                TotalIvaExen9 = string.IsNullOrWhiteSpace(Convert.ToString(ldr["total_ivaexen9"])) ? 0 : Convert.ToInt32(ldr["total_ivaexen9"]),
                TotalIvaExen10 = string.IsNullOrWhiteSpace(Convert.ToString(ldr["total_ivaexen10"])) ? 0 : Convert.ToInt32(ldr["total_ivaexen10"])
            });

            // Worked example: totals 5 and 2 with two missing serialize to
            // {"TotalIvaReper9":5,"TotalIvaReper10":2,"TotalIvaExen9":0,"TotalIvaExen10":0}, and
            // the UTF-8 bytes of that are Base64-encoded into Datos.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(ljson));
        }

        /// <summary>
        /// Shape of the decoded Datos payload. Newtonsoft uses these property names verbatim as
        /// JSON keys, so renaming one changes what is sent.
        /// </summary>
        public class CfgLongInvoice
        {
            public int TotalIvaReper9 { get; set; }
            public int TotalIvaReper10 { get; set; }
            public int TotalIvaExen9 { get; set; }
            public int TotalIvaExen10 { get; set; }
        }
    }
}
