/*
 * Collects, for each company in the installation's groups, which of three numbered services are
 * switched on plus their sync details, and sends this out as telemetry. EnviarDatos walks the
 * groups listed under the main group code and skips any group whose database is missing or is
 * flagged as demo. For each remaining group it reads the companies in the database of the default
 * fiscal year. It adds one DataTable row per company with at least one of services 0, 1 or 2
 * active. ConvertirDataTableEnvio turns each row into a DatosInfo whose Datos holds Base64 JSON
 * from CodificarDatos, and that list goes to the base class's EnviarDatosWebservice.
 */
using System;
using Newtonsoft.Json;
using CallaBex.S50.TalteTix.DataAccess;
using brinoria.ewbase;
using brinoria.functions.DataAccess;
using brinoria.interficies;
using brinoria.usuario.Clases;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.TalteTix.Negocio
{
    [ExcludeFromCodeCoverage]
    class SXPTelemetry : S50InfoCollector
    {
        /// <summary>
        /// Reads the main group code. The default constructor creates its own instance, and the
        /// second constructor takes one from outside.
        /// </summary>
        private readonly IDiccionariosLoaderDA _diccionariosLoaderDA;
        /// <summary>
        /// Runs every group, database and company query used below.
        /// </summary>
        private readonly ISXPTelemetryDA _sxpTelemetryDA;

        public SXPTelemetry()
        {
            this._diccionariosLoaderDA = new DiccionariosLoaderDA();
            this._sxpTelemetryDA = new SXPTelemetryDA();
            this._ErrorMessage = "Se ha producido error al enviar datos de telemetría SXP de la instalacion";
        }

        /// <summary>
        /// Stores the given data-access objects as they are. Every later query goes through them,
        /// so both must be non-null before EnviarDatos runs.
        /// </summary>
        public SXPTelemetry(ISXPTelemetryDA sxpTelemetryDA, IDiccionariosLoaderDA diccionariosLoaderDA)
        {
            this._sxpTelemetryDA = sxpTelemetryDA;
            this._diccionariosLoaderDA = diccionariosLoaderDA;
            // Sets the same base-class message as the default constructor, so the two constructors
            // behave alike apart from the data access.
            this._ErrorMessage = "Se ha producido error al enviar datos de telemetría SXP de la instalacion";

        }

        public override void EnviarDatos()
        {
            this.EnviarDatosSXP();
        }
        private void EnviarDatosSXP()
        {
            DataTable ldt = ObtenerDatosEmpresas();
            // An empty table means no company had any service active, so nothing is sent to the
            // web service.
            if (ldt.Rows.Count == 0)
                return;

            // The outer list becomes one JSON array, and each element carries its own Base64 Datos
            // string, so the payload is JSON inside Base64 inside JSON.
            string ljsonLicencia = JsonConvert.SerializeObject(this.ConvertirDataTableEnvio(ldt));

            this.EnviarDatosWebservice(ljsonLicencia);
        }
        private DataTable ObtenerDatosEmpresas()
        {
            string lGrupoPrincipal = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();
            // Iterar únicamente los grupos para contemplar grupos de 1 empresa
            DataTable ldtGrupos = _sxpTelemetryDA.ObtenerGrupos(lGrupoPrincipal);
            // The table has no columns until the first qualifying company. If none qualifies, it
            // comes back with zero rows and zero columns.
            DataTable ldt = new DataTable();

            foreach (DataRow ldrGrupo in ldtGrupos.Rows)
            {
                // Trailing padding is trimmed before the prefix is added, so a code "01  " yields
                // the name "COMU01".
                string lGrupo = ldrGrupo.Field<string>("codigo").TrimEnd();
                string lGrupoCompleto = "COMU" + lGrupo;
                // The || short-circuits, so EsGrupoDemo is only asked about databases that exist.
                if (!this._sxpTelemetryDA.ExisteBBDD(lGrupoCompleto) || this._sxpTelemetryDA.EsGrupoDemo(lGrupoCompleto))
                    continue;

                DataTable ldtEjercicioPredeterminado = this._sxpTelemetryDA.ObtenerEjercicioPredeterminado(lGrupoCompleto);
                if (ldtEjercicioPredeterminado.Rows.Count == 0)
                    continue;

                // Only the first row of the default-year result is used. Its conexion value names
                // the database that holds the companies, and ejercici gives the year sent with
                // every row.
                string lBbdd = Convert.ToString(ldtEjercicioPredeterminado.Rows[0]["conexion"]).Trim();
                string lEjercicio = Convert.ToString(ldtEjercicioPredeterminado.Rows[0]["ejercici"]).Trim();

                // Una vez localizada la BBDD, iterar sobre todas las empresas de dicha BBDD
                DataTable ldtEmpresas = this._sxpTelemetryDA.ObtenerEmpresas(lBbdd);

                foreach (DataRow ldrEmpresa in ldtEmpresas.Rows)
                {
                    string lEmpresa = ldrEmpresa.Field<string>("codigo").TrimEnd();

                    // Obtener si Connect está activado o no y la última fecha de sincronización
                    DataTable ldtSXPTab = this._sxpTelemetryDA.ObtenerServiciosEmpresa(lBbdd, lEmpresa);
                    // The flags and the Connect date start fresh for each company, so values from
                    // one company never reach the next.
                    bool lbConnectActivado = false;
                    bool lbExpensesActivado = false;
                    bool lbAutorizacionActivado = false; // Por ejemplo, SII
                    string lUltimaSincronizacionConnect = null;
                    foreach (DataRow ldrSXPTab in ldtSXPTab.Rows)
                    {
                        // Service codes other than 0, 1 and 2 are ignored. If several rows carry
                        // code 0, a later non-null ULTSINCAUT replaces the stored date, while a
                        // null one leaves the earlier date in place.
                        switch (Convert.ToInt32(ldrSXPTab["SERVICIO"]))
                        {
                            case 0:
                                lbConnectActivado = true;
                                if (ldrSXPTab["ULTSINCAUT"] != DBNull.Value)
                                {
                                    DateTime dtSincronizacionConnect = Convert.ToDateTime(ldrSXPTab["ULTSINCAUT"]);
                                    lUltimaSincronizacionConnect = dtSincronizacionConnect.ToString("yyyy-MM-dd");
                                }
                                break;
                            case 1:
                                lbExpensesActivado = true;
                                break;
                            case 2:
                                lbAutorizacionActivado = true;
                                break;
                        }
                    }

                    // Si algún servicio está activado, obtenerse la última fecha de sincronización de Expenses y el número de asientos de Expenses
                    if (lbConnectActivado || lbExpensesActivado || lbAutorizacionActivado)
                    {
                        // Stays null, and the entry count stays 0, unless Expenses is active and
                        // the queries return values.
                        string lUltimaSincronizacionExpenses = null;
                        int lNumeroRegistrosSincronizados = 0;

                        // Si Expenses está activado como mínimo, se obtendran sus datos relacionados
                        if (lbExpensesActivado)
                        {
                            // The last Expenses date is read with the group name, while the entry
                            // count below is read from the fiscal-year database.
                            DataTable ldtSXPTabExpenses = this._sxpTelemetryDA.ObtenerUltimaFechaExpenses(lGrupoCompleto, lEmpresa);
                            if (ldtSXPTabExpenses.Rows.Count > 0 && ldtSXPTabExpenses.Rows[0]["ULTFECHA"] != DBNull.Value)
                            {
                                DateTime dtSincronizacionExpenses = Convert.ToDateTime(ldtSXPTabExpenses.Rows[0]["ULTFECHA"]);
                                lUltimaSincronizacionExpenses = dtSincronizacionExpenses.ToString("yyyy-MM-dd");
                            }

                            // Obtener el número de asientos sincronizados en Expenses
                            DataTable ldtAsientosImportados = this._sxpTelemetryDA.ObtenerAsientosImportados(lBbdd, lEmpresa);
                            if (ldtAsientosImportados.Rows.Count > 0 && ldtAsientosImportados.Rows[0]["ASIENTOS"] != DBNull.Value)
                            {
                                lNumeroRegistrosSincronizados = Convert.ToInt32(ldtAsientosImportados.Rows[0]["ASIENTOS"]);
                            }
                        }

                        // Determinar si el producto SXP está activado
                        bool lbSXPActivado = lbAutorizacionActivado && !lbConnectActivado && !lbExpensesActivado; // La activación de SXP se limita al uso de servicios de autorización, no implica ni Connect ni Expenses

                        // Añadir fila al DataTable
                        if (ldt.Columns.Count == 0)
                            InicializarColumnas(ldt);

                        // The row is built only for companies with an active service, so inactive
                        // companies never appear in the telemetry.
                        DataRow ldr = ldt.NewRow();
                        ldr["licencia"] = LICENCIAS._Licencia;
                        // Combines prefix, group and company, so group "01" and company "A" give
                        // "COMU01A". This value is later sent in the Empresa field.
                        ldr["grupo"] = "COMU" + lGrupo + lEmpresa;
                        ldr["empresa"] = lEmpresa;
                        ldr["ejercicio"] = lEjercicio;
                        ldr["connect_activo"] = lbConnectActivado;
                        // A null date is stored as DBNull because the column is typed.
                        // CodificarDatos turns DBNull back into null so the key is left out of the
                        // JSON.
                        ldr["connect_ultsync"] = (object)lUltimaSincronizacionConnect ?? DBNull.Value;
                        ldr["expenses_activo"] = lbExpensesActivado;
                        ldr["expenses_ultfecha"] = (object)lUltimaSincronizacionExpenses ?? DBNull.Value;
                        ldr["expenses_asientos"] = lNumeroRegistrosSincronizados;
                        ldr["sxp_activo"] = lbSXPActivado;
                        ldt.Rows.Add(ldr);
                    }
                }
            }
            return ldt;
        }

        /// <summary>
        /// These names must match the names read in ConvertirDataTableEnvio and CodificarDatos.
        /// Renaming only one side makes the DataRow indexer throw at run time.
        /// </summary>
        private static void InicializarColumnas(DataTable ldt)
        {
            ldt.Columns.Add("licencia", typeof(string));
            ldt.Columns.Add("grupo", typeof(string));
            ldt.Columns.Add("empresa", typeof(string));
            ldt.Columns.Add("ejercicio", typeof(string));
            ldt.Columns.Add("connect_activo", typeof(bool));
            ldt.Columns.Add("connect_ultsync", typeof(string));
            ldt.Columns.Add("expenses_activo", typeof(bool));
            ldt.Columns.Add("expenses_ultfecha", typeof(string));
            ldt.Columns.Add("expenses_asientos", typeof(int));
            ldt.Columns.Add("sxp_activo", typeof(bool));
        }

        /// <summary>
        /// Each row becomes one DatosInfo with the fixed Variable "DATOS_SXP". The licence, grupo
        /// and ejercicio values are trimmed before they are sent.
        /// </summary>
        protected override List<DatosInfo> ConvertirDataTableEnvio(DataTable tdtEnvio)
        {
            List<DatosInfo> lldt = new List<DatosInfo>();

            foreach (DataRow ldr in tdtEnvio.Rows)
            {
                DatosInfo ldi = new DatosInfo()
                {
                    Licencia = Convert.ToString(ldr["licencia"]).Trim(),
                    Empresa = Convert.ToString(ldr["grupo"]).Trim(),
                    Variable = "DATOS_SXP",
                    Ejercicio = Convert.ToString(ldr["ejercicio"]).Trim(),
                    Datos = this.CodificarDatos(ldr)
                };

                lldt.Add(ldi);
            }
            return lldt;
        }

        /// <summary>
        /// Builds the per-company JSON and returns it as Base64 of its UTF-8 bytes. For example,
        /// Expenses active with no date and 5 entries gives an expenses object with activado true
        /// and asientos 5, and no ultfecha key.
        /// </summary>
        protected override string CodificarDatos(DataRow ldr)
        {
            DatosSXP ldtSend = new DatosSXP()
            {
                expenses = new DatosSXP.ExpensesInfo()
                {
                    activado = Convert.ToBoolean(ldr["expenses_activo"]),
                    ultfecha = ldr["expenses_ultfecha"] != DBNull.Value ? Convert.ToString(ldr["expenses_ultfecha"]) : null,
                    asientos = Convert.ToInt32(ldr["expenses_asientos"])
                },
                connect = new DatosSXP.ConnectInfo()
                {
                    activado = Convert.ToBoolean(ldr["connect_activo"]),
                    ultsync = ldr["connect_ultsync"] != DBNull.Value ? Convert.ToString(ldr["connect_ultsync"]) : null,
                },
                sxp = new DatosSXP.SXPInfo() {
                    activado = Convert.ToBoolean(ldr["sxp_activo"]),
                }
            };

            string lJsonResults = JsonConvert.SerializeObject(ldtSend);
            var lBytes = Encoding.UTF8.GetBytes(lJsonResults);
            return Convert.ToBase64String(lBytes);
        }

        /// <summary>
        /// The lowercase property names are written as the JSON keys exactly as spelled, so
        /// renaming a property changes the payload the receiver sees.
        /// </summary>
        internal class DatosSXP
        {
            public ExpensesInfo expenses { get; set; }
            public ConnectInfo connect { get; set; }
            public SXPInfo sxp { get; set; }

            public class ExpensesInfo
            {
                public bool activado { get; set; }
                /// <summary>
                /// With NullValueHandling.Ignore, a missing date drops the key instead of writing
                /// null.
                /// </summary>
                [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
                public string ultfecha { get; set; }
                /// <summary>
                /// Written even when Expenses is inactive, and it is then 0.
                /// </summary>
                public int asientos { get; set; }
            }

            public class ConnectInfo
            {
                public bool activado { get; set; }
                /// <summary>
                /// As with ultfecha, a missing Connect sync date leaves the key out.
                /// </summary>
                [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
                public string ultsync { get; set; }
            }

            public class SXPInfo
            {
                /// <summary>
                /// Carries the flag computed per company, which is true only when service 2 is
                /// active and services 0 and 1 are not.
                /// </summary>
                public bool activado { get; set; }
            }
        }
    }
}
