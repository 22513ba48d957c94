/*
 * Collects the Factucert add-on configuration of the companies in each group whose COMU database
 * exists and is not a demo group, plus that add-on's change history, and sends both through the
 * base collector's web service call. ObtenerDatosFactucert reads two connection names from the
 * group's MODULOS and EJERCICI tables: nom_conex for the add-on database and conexion for the
 * default exercise's database. It merges each group's query results into two shared tables, then
 * derives TipoEmpresa and ExistenFacturasTickets and drops the nif and empresa columns.
 * EnviarDatos turns the configuration table into one FACTUCERTCONF entry per company and the
 * history table into one FACERTCAMBCONF entry per run of rows with the same grupo. Each entry
 * carries base64-encoded UTF-8 JSON, and the configuration payload is sent before the history
 * payload.
 */
using Newtonsoft.Json;
using brinoria.@global.DependencyInjection;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.RegularExpressions;

namespace brinoria.usuario.Clases
{
    internal class S50FactucertCollector : S50InfoCollector
    {
        /// <summary>
        /// Shape of the JSON sent for each company. Newtonsoft writes these properties under their
        /// own names, so renaming one changes the payload key. Only CodificarDatos fills it, from
        /// one row of the merged configuration table.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class CfgFacuCert
        {
            public int Sistema { get; set; }
            public int Territorio { get; set; }
            /// <summary>
            /// This and the other string properties are copied with Convert.ToString, so a NULL
            /// column arrives as an empty string and a date column arrives as text rather than as a
            /// JSON date.
            /// </summary>
            public string FechaActivacion { get; set; }
            public bool EmitirNoCertificados { get; set; }
            public int TipoDocumentoDefecto { get; set; }
            public bool CertificarFechaAnteriorSistema { get; set; }
            public bool EncadenamientoPorDispositivo { get; set; }
            public bool CertificarFechaPosteriorSistema { get; set; }
            public bool NoEnvioSIICertificadas { get; set; }
            public string FechaNoEnvioSII { get; set; }
            public string FechaAltaSistema { get; set; }
            public string FechaBajaSistemaVerifactu { get; set; }
            public int EntornoEnvioDirecto { get; set; }
            public string ModeloBatuz { get; set; }
            public bool ActivarFuturo { get; set; }
            public string FechaBajaNV { get; set; }
            /// <summary>
            /// The only numeric field that falls back to 0 when its column is NULL; see
            /// CodificarDatos.
            /// </summary>
            public int NuevoSistema { get; set; }
            public bool Activar { get; set; }
            public bool EsEmpresaPruebas { get; set; }
            /// <summary>
            /// Not read from CFG_ADDON: this and TipoEmpresa are computed after the queries by
            /// AddColumnExistenFacturasTickets and AddColumnTipoEmpresa.
            /// </summary>
            public bool ExistenFacturasTickets { get; set; }
            public int TipoEmpresa { get; set; }
            public bool NoObligada { get; set; }
            public bool CertSage { get; set; }
        }

        /// <summary>
        /// One change-history entry. A list of these for a single grupo is serialized as a JSON
        /// array in ConvertirDataTableEnvioHisCambios.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class CfgHisCambios
        {
            public string FechaCambio { get; set; }
            public string TipoCambio { get; set; }
            public string FechaEfectiva { get; set; }
        }

        /// <summary>
        /// Resolved once in the constructor. It supplies the main group code used to list the
        /// groups and the per-company invoice/ticket check.
        /// </summary>
        private readonly IDiccionariosLoaderDA _diccionariosLoaderDA;
        /// <summary>
        /// Holds the JSON handed to the most recent send. After EnviarDatos finishes it holds the
        /// change-history payload, not the configuration one.
        /// </summary>
        public string PayloadEnvio = "";

        [ExcludeFromCodeCoverage]
        public S50FactucertCollector()
        {
            _diccionariosLoaderDA = DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
            _ErrorMessage = "Se ha producido error al enviar datos de configuración de factucert de la instalacion";
        }

        /// <summary>
        ///     Envía datos de Factucert
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void EnviarDatos()
        {
            // Both tables are built in one pass over the groups before anything is sent.
            Tuple<DataTable, DataTable> ldtFactucert = ObtenerDatosFactucert();
            string fcResponse = JsonConvert.SerializeObject(ConvertirDataTableEnvio(ldtFactucert.Item1));
            PayloadEnvio = fcResponse;
            // PayloadEnvio is updated before each send so that it matches the request being made.
            EnviarDatosWebservice(fcResponse);
            // Still sent when there are no history rows; an empty list serializes as "[]".
            string fcResponseHisCambios = JsonConvert.SerializeObject(ConvertirDataTableEnvioHisCambios(ldtFactucert.Item2));
            PayloadEnvio = fcResponseHisCambios;
            EnviarDatosWebservice(fcResponseHisCambios);
        }

        /// <summary>
        ///     Obtiene los datos de las configuraciones de los diferentes grupos
        /// </summary>
        /// <returns>datatable con los datos a enviar</returns>
        [ExcludeFromCodeCoverage]
        private Tuple<DataTable, DataTable> ObtenerDatosFactucert()
        {
            // One row per group. The codigo column is trimmed every time it is used to build a
            // COMU database name.
            DataTable ldtGrupos = GrupoempTools.ObtenerTodosLosGrupos(_diccionariosLoaderDA.GetCodigoGrupoPrincipal());
            // Both accumulators start with no columns; the first Merge of a query result copies
            // that result's schema into them.
            DataTable ldtFactucert = new DataTable();
            DataTable ldtHisCambios = new DataTable();

            GruposEmpFuncs lclsGruposEmpFuncs = new GruposEmpFuncs();

            // Recorremos los distintos valores para ir enviando
            foreach (DataRow ldrtGrupo in ldtGrupos.Rows)
            {
                // Comprobamos si existe la base de datos y no es un comu de demo, si es de demo, pasamos al siguiente
                if (DB._SQLExisteBBDD("COMU" + ldrtGrupo.Field<string>("codigo").TrimEnd()) &&
                    !lclsGruposEmpFuncs.EsGrupoDemo("COMU" + ldrtGrupo.Field<string>("codigo").TrimEnd()))
                {
                    // Cross join of the FACTUCERT module row and the default exercise (predet =
                    // 1). Only the first row is used below: its nom_conex names the add-on
                    // database, and its conexion names the database holding MODCONFI and EMPRESA.
                    string loLlamadasModulosComuN = "SELECT a.nombre, a.nom_conex, b.conexion FROM " + DB.SQLDatabaseReal("COMU" + ldrtGrupo.Field<string>("codigo").TrimEnd(), "MODULOS")
                        + " a, " + DB.SQLDatabaseReal("COMU" + ldrtGrupo.Field<string>("codigo").TrimEnd(), "EJERCICI")
                        + " b WHERE a.nombre = 'FACTUCERT'"
                        + " AND a.nom_conex <> ''"
                        + " AND b.predet = 1";

                    DataTable ldtConexion = new DataTable();

                    DB.SQLExec(loLlamadasModulosComuN, ref ldtConexion);
                    // A group returns no row here, and is skipped, when it lacks the FACTUCERT
                    // module, its nom_conex is empty or it has no default exercise.
                    if (ldtConexion.Rows.Count > 0)
                    {
                        // grupo is built in SQL by concatenating 'COMU', the trimmed group code
                        // and f.empresa; for example, group AB and company 01 give COMUAB01. The
                        // license is embedded as a literal, so every row carries the same value.
                        // LEFT JOINs keep companies that lack a MODELOS, MODCONFI or EMPRESA row,
                        // and COALESCE turns a missing model into '' and a missing nobligada into
                        // false. EsEmpresaPruebas is true only when the COMU VARIABLE value
                        // EMPRESATEST_LAF equals the company code under the case-sensitive,
                        // accent-insensitive collation.
                        string cadenaSQL = " SELECT " + DB.SQLString(LICENCIAS._Licencia) + " AS licencia, 'COMU' + " + DB.SQLString(ldrtGrupo.Field<string>("codigo").TrimEnd()) + " + " +
                                                          " f.empresa AS grupo" +
                                                          ", f.empresa AS empresa" +
                                                          ", f.sistema, f.territorio, f.fec_alta AS FechaActivacion, f.no_cert AS EmitirNoCertificados, f.tipo_doc AS TipoDocumentoDefecto" +
                                                          ", f.fecha_ant AS CertificarFechaAnteriorSistema" +
                                                          ", f.enc_disp AS EncadenamientoPorDispositivo" +
                                                          ", f.factumas AS CertificarFechaPosteriorSistema" +
                                                          ", f.sii AS NoEnvioSIICertificadas" +
                                                          ", f.fechasii AS FechaNoEnvioSII" +
                                                          ", f.fec_altsis AS FechaAltaSistema" +
                                                          ", f.fec_bajave AS FechaBajaSistemaVerifactu" +
                                                          ", f.tipoenvio AS EntornoEnvioDirecto" +
                                                          ", COALESCE(m.modelo, '') AS ModeloBATUZ" +
                                                          ", f.activarfut AS ActivarFuturo" +
                                                          ", f.fec_bajaNV as FechaBajaNV" +
                                                          ", f.nsistema as NuevoSistema" +
                                                          ", f.activar AS Activar" +
                                                          ", e.nif" +
                                                          ", COALESCE(e.nobligada, " + DB.SQLFalse() + ") AS nobligada" +
                                                          ", f.CertSage" +
                                                          ", e.cpostal AS cpostalTC" +
                                                          ", e.provincia AS provinciaTC" +
                                                          ", a.codpos" +
                                                          ", a.provincia" +
                                                          ", CASE WHEN (SELECT CAST(VALOR as varchar) collate Modern_Spanish_CS_AI FROM " + DB.SQLDatabaseReal("COMU" + ldrtGrupo.Field<string>("codigo").TrimEnd(), "VARIABLE")
                                                          + " WHERE VARIABLE = 'EMPRESATEST_LAF') = f.empresa THEN " + DB.SQLTrue()
                                                          + " ELSE " + DB.SQLFalse()
                                                          + " END AS EsEmpresaPruebas"
                                                          + " FROM " + DB.SQLDatabaseReal(Convert.ToString(ldtConexion.Rows[0]["nom_conex"]).Trim(), "CFG_ADDON") + " AS f"
                                                          + " LEFT JOIN " + DB.SQLDatabaseReal(Convert.ToString(ldtConexion.Rows[0]["nom_conex"]).Trim(), "MODELOS") + " AS m ON m.empresa = f.empresa"
                                                          + " LEFT JOIN " + DB.SQLDatabaseReal(Convert.ToString(ldtConexion.Rows[0]["conexion"]).Trim(), "MODCONFI") + " AS e ON e.empresa = f.empresa"
                                                          + " LEFT JOIN " + DB.SQLDatabaseReal(Convert.ToString(ldtConexion.Rows[0]["conexion"]).Trim(), "EMPRESA") + " AS a ON a.codigo = f.empresa"
                                                          + " WHERE 1 = 1 ";

                        DataTable oTabla = new DataTable();

                        DB.SQLExec(cadenaSQL, ref oTabla);

                        // Unimos la nueva consulta
                        if (oTabla.Rows.Count > 0)
                        {
                            // Merge appends by column name, so results from different groups line
                            // up in one table.
                            ldtFactucert.Merge(oTabla);

                            // Debe destruirse despues de utilizarla, ya que en caso de solo haber un grupo utiliza la misma en memoria la tabla
                            FUNCTIONS._DisposeDatatable(oTabla);
                        }

                        // Change history only of companies that also have a CFG_ADDON row in the
                        // same add-on database. grupo is built as above so that it matches the
                        // configuration entries. No ORDER BY is given, so
                        // ConvertirDataTableEnvioHisCambios sees rows in whatever order the server
                        // returns them.
                        cadenaSQL = " SELECT " + DB.SQLString(LICENCIAS._Licencia) + " AS licencia, 'COMU' + " + DB.SQLString(ldrtGrupo.Field<string>("codigo").TrimEnd()) + " + " +
                                                          " h.empresa AS grupo" +
                                                          ", h.fecha_camb AS FechaCambio" +
                                                          ", h.cambio AS TipoCambio" +
                                                          ", h.fecha AS FechaEfectiva" +
                                                          " FROM " + DB.SQLDatabaseReal(Convert.ToString(ldtConexion.Rows[0]["nom_conex"]).Trim(), "HISCAMBIO") + " AS h"
                                                          + " INNER JOIN " + DB.SQLDatabaseReal(Convert.ToString(ldtConexion.Rows[0]["nom_conex"]).Trim(), "CFG_ADDON") + " AS f ON f.empresa = h.empresa"
                                                          + " WHERE 1 = 1 ";

                        // A fresh table is created because the previous one was merged and
                        // disposed.
                        oTabla = new DataTable();

                        DB.SQLExec(cadenaSQL, ref oTabla);

                        // Unimos la nueva consulta
                        if (oTabla.Rows.Count > 0)
                        {
                            ldtHisCambios.Merge(oTabla);

                            // Debe destruirse despues de utilizarla, ya que en caso de solo haber un grupo utiliza la misma en memoria la tabla
                            FUNCTIONS._DisposeDatatable(oTabla);
                        }
                        // Disposed only after both queries have read its nom_conex and conexion
                        // values.
                        FUNCTIONS._DisposeDatatable(ldtConexion);
                    }
                }
            }

            // Both steps run once, after every group is merged. Each reads a column and then
            // removes it: TipoEmpresa needs nif, and ExistenFacturasTickets needs empresa.
            // CodificarDatos reads neither removed column.
            AddColumnTipoEmpresa(ldtFactucert);
            AddColumnExistenFacturasTickets(ldtFactucert);

            return new Tuple<DataTable, DataTable>(ldtFactucert, ldtHisCambios);
        }

        /// <summary>
        /// Añade al datatable la columna TipoEmpresa con la información obtenida según el NIF de la empresa
        /// </summary>
        /// <param name="ldtFactucert"></param>
        private void AddColumnTipoEmpresa(DataTable ldtFactucert)
        {
            // The column is added only if absent. On an empty result with no schema, TipoEmpresa
            // is still added and the nif removal below is skipped because that column does not
            // exist.
            if (!ldtFactucert.Columns.Contains("TipoEmpresa"))
                ldtFactucert.Columns.Add("TipoEmpresa", typeof(int));

            foreach (DataRow ldr in ldtFactucert.Rows)
            {
                // Convert.ToString turns a NULL from the LEFT JOINs into an empty string, so
                // ObtenerTipoCIF never receives null here. A row with no MODCONFI or EMPRESA match
                // passes empty NIF and postal values.
                ldr["TipoEmpresa"] = ObtenerTipoCIF(
                    Convert.ToString(ldr["nif"]).Trim(),
                    Convert.ToString(ldr["cpostalTC"]).Trim(),
                    Convert.ToString(ldr["codpos"]).Trim(),
                    Convert.ToString(ldr["provinciaTC"]).Trim(),
                    Convert.ToString(ldr["provincia"]).Trim()
                    );
            }
            if (ldtFactucert.Columns.Contains("nif"))
                ldtFactucert.Columns.Remove("nif");
        }

        /// <summary>
        /// Marks each company with the boolean returned by
        /// ExistenRegistrosAlbaranesFacturadosOTickets for its trimmed company code, making one
        /// call per row, then drops empresa. ConvertirDataTableEnvio identifies companies by grupo
        /// instead.
        /// </summary>
        private void AddColumnExistenFacturasTickets(DataTable ldtFactucert)
        {
            if (!ldtFactucert.Columns.Contains("ExistenFacturasTickets"))
                ldtFactucert.Columns.Add("ExistenFacturasTickets", typeof(bool));

            foreach (DataRow ldr in ldtFactucert.Rows)
            {
                string empresa = Convert.ToString(ldr["empresa"]).Trim();
                ldr["ExistenFacturasTickets"] = _diccionariosLoaderDA.ExistenRegistrosAlbaranesFacturadosOTickets(empresa, true);
            }
            if (ldtFactucert.Columns.Contains("empresa"))
                ldtFactucert.Columns.Remove("empresa");
        }

        /// <summary>
        ///     Convierte un datatable en una lista de DatosInfo a enviar
        /// </summary>
        /// <param name="ldtFactuCert"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        protected override List<DatosInfo> ConvertirDataTableEnvio(DataTable ldtFactuCert)
        {
            // Produces one entry per company row, keyed by licencia and the composite grupo.
            // Ejercicio is left empty and Datos holds the base64 JSON from CodificarDatos, so a
            // conversion error on any row aborts the whole list.
            List<DatosInfo> olsDatosInfo = new List<DatosInfo>();

            foreach (DataRow lDatarow in ldtFactuCert.Rows)
            {
                DatosInfo gcDatosInfo = new DatosInfo { Licencia = Convert.ToString(lDatarow["licencia"]).Trim(), Empresa = Convert.ToString(lDatarow["grupo"]).Trim(), Variable = "FACTUCERTCONF", Ejercicio = "", Datos = CodificarDatos(lDatarow) };
                olsDatosInfo.Add(gcDatosInfo);
            }

            return olsDatosInfo;
        }

        /// <summary>
        ///     Convierte un datatable en una lista de DatosInfo a enviar
        /// </summary>
        /// <param name="ldtHisCambios"></param>
        /// <returns></returns>
        private List<DatosInfo> ConvertirDataTableEnvioHisCambios(DataTable ldtHisCambios)
        {
            // Groups consecutive rows with the same grupo into one FACERTCAMBCONF entry whose
            // Datos is the base64 UTF-8 JSON array of their CfgHisCambios. Only adjacent rows are
            // joined. For grupos A, A, B, the B row flushes [A1, A2] as entry A and starts a new
            // list, and the end of the loop flushes [B1] as entry B. A grupo that reappears after
            // another gets a second entry.
            List<DatosInfo> olsDatosInfo = new List<DatosInfo>();

            // Recorremos los distintos valores para ir enviando
            string lcGrupo = "";
            List<CfgHisCambios> gcCfgHisCambios = new List<CfgHisCambios>();
            CfgHisCambios olsDatosJson = null;
            if (ldtHisCambios.Rows.Count > 0)
            {
                foreach (DataRow ldr in ldtHisCambios.Rows)
                {
                    // An empty lcGrupo means no row has been seen yet, so the first row always
                    // starts the current list.
                    if (lcGrupo == "" || lcGrupo == Convert.ToString(ldr["grupo"]).Trim())
                    {
                        olsDatosJson = CodificarDatosHisCambios(ldr);
                        gcCfgHisCambios.Add(olsDatosJson);
                        lcGrupo = Convert.ToString(ldr["grupo"]).Trim();
                    }
                    else
                    {
                        string fcResponse = JsonConvert.SerializeObject(gcCfgHisCambios);
                        byte[] lbByte = Encoding.UTF8.GetBytes(fcResponse);
                        // The license is read from the row that starts the next group. It equals
                        // the finished group's license because the query embeds the same literal
                        // in every row.
                        DatosInfo gcDatosInfo = new DatosInfo { Licencia = Convert.ToString(ldr["licencia"]).Trim(), Empresa = lcGrupo, Variable = "FACERTCAMBCONF", Ejercicio = "", Datos = Convert.ToBase64String(lbByte) };
                        olsDatosInfo.Add(gcDatosInfo);

                        gcCfgHisCambios = new List<CfgHisCambios>();
                        olsDatosJson = CodificarDatosHisCambios(ldr);
                        gcCfgHisCambios.Add(olsDatosJson);
                        lcGrupo = Convert.ToString(ldr["grupo"]).Trim();
                    }
                }

                // Flushes the last run, reading the license from the final row. With at least one
                // row, every loop pass adds to the list, so this branch is taken.
                if (gcCfgHisCambios.Count > 0)
                {
                    string fcResponse = JsonConvert.SerializeObject(gcCfgHisCambios);
                    byte[] lbByte = Encoding.UTF8.GetBytes(fcResponse);
                    DatosInfo gcDatosInfo = new DatosInfo { Licencia = Convert.ToString(ldtHisCambios.Rows[ldtHisCambios.Rows.Count - 1]["licencia"]).Trim(), Empresa = lcGrupo, Variable = "FACERTCAMBCONF", Ejercicio = "", Datos = Convert.ToBase64String(lbByte) };
                    olsDatosInfo.Add(gcDatosInfo);
                }
            }

            // An empty history table yields an empty list.
            return olsDatosInfo;
        }

        /// <summary>
        ///     Codifica los datos del factucert
        /// </summary>
        /// <param name="ldr"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        protected override string CodificarDatos(DataRow ldr)
        {
            // DataRow lookups by name ignore case, so ModeloBatuz and Nobligada find the SQL
            // aliases ModeloBATUZ and nobligada. Only NuevoSistema is checked for DBNull, which
            // becomes 0. The other Convert.ToInt32 and Convert.ToBoolean calls throw
            // InvalidCastException on a NULL column, so those fields must hold values.
            CfgFacuCert olsDatosJson = new CfgFacuCert
            {
                Sistema = Convert.ToInt32(ldr["sistema"]),
                Territorio = Convert.ToInt32(ldr["territorio"]),
                FechaActivacion = Convert.ToString(ldr["FechaActivacion"]),
                EmitirNoCertificados = Convert.ToBoolean(ldr["EmitirNoCertificados"]),
                TipoDocumentoDefecto = Convert.ToInt32(ldr["TipoDocumentoDefecto"]),
                CertificarFechaAnteriorSistema = Convert.ToBoolean(ldr["CertificarFechaAnteriorSistema"]),
                EncadenamientoPorDispositivo = Convert.ToBoolean(ldr["EncadenamientoPorDispositivo"]),
                CertificarFechaPosteriorSistema = Convert.ToBoolean(ldr["CertificarFechaPosteriorSistema"]),
                NoEnvioSIICertificadas = Convert.ToBoolean(ldr["NoEnvioSIICertificadas"]),
                FechaNoEnvioSII = Convert.ToString(ldr["FechaNoEnvioSII"]),
                FechaAltaSistema = Convert.ToString(ldr["FechaAltaSistema"]),
                FechaBajaSistemaVerifactu = Convert.ToString(ldr["FechaBajaSistemaVerifactu"]),
                EntornoEnvioDirecto = Convert.ToInt32(ldr["EntornoEnvioDirecto"]),
                ModeloBatuz = Convert.ToString(ldr["ModeloBatuz"]),
                ActivarFuturo = Convert.ToBoolean(ldr["ActivarFuturo"]),
                FechaBajaNV = Convert.ToString(ldr["FechaBajaNV"]),
                NuevoSistema = ldr["NuevoSistema"] == DBNull.Value ? 0 : Convert.ToInt32(ldr["NuevoSistema"]),
                Activar = Convert.ToBoolean(ldr["Activar"]),
                EsEmpresaPruebas = Convert.ToBoolean(ldr["EsEmpresaPruebas"]),
                ExistenFacturasTickets = Convert.ToBoolean(ldr["ExistenFacturasTickets"]),
                TipoEmpresa = Convert.ToInt32(ldr["TipoEmpresa"]),
                NoObligada = Convert.ToBoolean(ldr["Nobligada"]),
                CertSage = Convert.ToBoolean(ldr["CertSage"]),
            };


            // Serialized with default Newtonsoft settings; the UTF-8 bytes are then base64-encoded
            // into the string stored in DatosInfo.Datos.
            string fcResponse = JsonConvert.SerializeObject(olsDatosJson);
            byte[] lbByte = Encoding.UTF8.GetBytes(fcResponse);

            return Convert.ToBase64String(lbByte);
        }

        /// <summary>
        /// Copies the three history columns as text; a NULL column becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private CfgHisCambios CodificarDatosHisCambios(DataRow ldr)
        {
            return new CfgHisCambios { FechaCambio = Convert.ToString(ldr["FechaCambio"]), TipoCambio = Convert.ToString(ldr["TipoCambio"]), FechaEfectiva = Convert.ToString(ldr["FechaEfectiva"]) };
        }

        /// <summary>
        /// Obtiene el valor que discrimina si la empresa es persona física, jurídica, etc
        /// </summary>
        /// <param name="cif">NIF de la empresa a la que comprobar el valor</param>
        /// <returns>Devuelve 0 para personas físicas, 1 para jurídicas, 2 públicas y 3 ubicada en Navarra</returns>
        private int ObtenerTipoCIF(string cif, string cPostalTC, string codpos, string provinciaTC, string provincia)
        {
            // The Navarra check takes precedence over the NIF: a company it reports as located in
            // Navarra gets 3 even with an empty or corporate NIF.
            if (FUNCTIONS.EmpresaUbicadaNavarra(cPostalTC, codpos, provinciaTC, provincia))
            {
                return 3;
            }

            // With no NIF and outside Navarra, the result is 0.
            if (cif == null || cif.Length < 1)
                return 0;

            cif = cif.Trim().ToUpper();
            int retorno = 0;
            // Classification uses only the value this helper returns for the trimmed, upper-cased
            // NIF.
            string primLetraNumCif = FunctionsExtraidasAddons._ObtenerPrimeraLetraONumeroCif(cif);

            List<string> listJuridicas = new List<string>();
            listJuridicas.Add("A");
            listJuridicas.Add("B");
            listJuridicas.Add("C");
            listJuridicas.Add("D");
            listJuridicas.Add("F");
            listJuridicas.Add("G");
            listJuridicas.Add("J");
            listJuridicas.Add("N");
            listJuridicas.Add("U");
            listJuridicas.Add("W");

            List<string> listPublicas = new List<string>() {
                "E", "H", "P", "Q", "R", "S", "V", "X", "Y", "Z"
            };

            // Traced examples: B is in the first list and yields 1; Q yields 2; any value
            // containing a digit, such as 5, yields 2 because the pattern matches a digit
            // anywhere; a letter in neither list, such as K, keeps 0.
            if (listJuridicas.Contains(primLetraNumCif))
            {
                retorno = 1;
            }
            else if (listPublicas.Contains(primLetraNumCif) || System.Text.RegularExpressions.Regex.IsMatch(primLetraNumCif, @"[0-9]"))
            {
                retorno = 2;
            }
            return retorno;
        }
    }
}
