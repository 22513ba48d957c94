using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase para Gestionar el Proceso del Dashboard
    /// </summary>
    public class SageDashboard : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// Group object for the target group, replaced on every CambiarAGrupo call; it is read only
        /// inside that method.
        /// </summary>
        private ewbase.GrupoEmpresa _oGrupoEmpresa;
        /// <summary>
        /// Code of the group that was active when the object was constructed, not when the
        /// dashboard runs; CreateTemporaryTablesDashboard switches back to this value after
        /// processing another group.
        /// </summary>
        private string _cGrupoEmpresaActual;
        /// <summary>
        /// Group whose companies get the dashboard; when it equals _cGrupoEmpresaActual no group
        /// switch happens at either end of the run.
        /// </summary>
        private string _cGrupoEjecutarDashboard;
        /// <summary>
        /// Maps graph codes (Chartofaccounts1 to 3, Chartofaccountsrest and Budget) to the labels
        /// written on zero-filled income rows (TYPE 1) and revenue budget rows (TYPE 3) by
        /// RellenarRegistrosVaciosGraphics. Its keys must match the CODE literals produced by the
        /// revenue queries, because that method indexes the dictionary directly and an unknown key
        /// would throw.
        /// </summary>
        private Dictionary<string, string> _oDiccionarioPeriodsRevenue = new Dictionary<string, string>();
        /// <summary>
        /// Same mapping for expense rows (TYPE 2) and expense budget rows (TYPE 4); the keys are
        /// identical to the revenue dictionary and only the labels differ.
        /// </summary>
        private Dictionary<string, string> _oDiccionarioPeriodsExpenses = new Dictionary<string, string>();
        /// <summary>
        /// Maps the bucket keys Over0 to Over3 to labels whose texts equal the OVERDUEDESCRIPTION
        /// strings produced by the SQL CASE expressions, so the padded rows created by
        /// RellenarRegistrosVaciosAccounts and RellenarRegistrosVaciosRecPayGroup read the same as
        /// the queried rows.
        /// </summary>
        private Dictionary<string, string> _oDiccionarioRecPay = new Dictionary<string, string>();
        /// <summary>
        /// Only records the two group codes and fills the label dictionaries; no database work
        /// happens until CreateTemporaryTablesDashboard is called.
        /// </summary>
        public SageDashboard(string tcGrupoEmpresa)
        {
            _cGrupoEmpresaActual = ewbase.GrupoEmpresa._CodigoGrupoActual();
            _cGrupoEjecutarDashboard = tcGrupoEmpresa;
            InicializarDiccionarios();
        }

        #region Public Methods
        /// <summary>
        /// Método para generar las tablas temporales del dashboard y rellenarlas con los datos.
        /// </summary>
        public void CreateTemporaryTablesDashboard()
        {
            // CheckExecutionOverdrive returns false when the blocking process is found; returning
            // here, before any group switch or table drop, leaves the tables from the previous run
            // untouched.
            if (CheckExecutionOverdrive() == false)
            {
                return;
            }

            // The switch happens before ClearTempTables and before the company query, so both run
            // with the target group selected; the matching check at the end switches back.
            if (_cGrupoEjecutarDashboard != _cGrupoEmpresaActual)
            {
                CambiarAGrupo(_cGrupoEjecutarDashboard);
            }

            // Tables are dropped and recreated once per run, not per company, so the rows of every
            // company accumulate side by side in the same tables and are told apart only by the
            // COMPANY column.
            ClearTempTables();
            DataTable ldtEmpresas = new DataTable();
            // Only companies with dashboard = 1 are processed; when the query leaves the table
            // null the loop is skipped and the freshly created tables stay empty.
            DB.SQLExec($"SELECT codigo FROM {DB.SQLDatabase("EMPRESA")} WHERE dashboard = 1", ref ldtEmpresas);
            if (ldtEmpresas != null)
            {
                foreach (DataRow ldrEmpresa in ldtEmpresas.Rows)
                {
                    string lcEmpresa = Convert.ToString(ldrEmpresa["codigo"]);
                    DataTable ldtTempDashBoard1;

                    // Order matters: this call saves DashboardRecPay and returns its in-memory
                    // rows, which the next call ranks without querying again, while
                    // CreateTemporaryTableDashBoardRecPayGroup reads DashboardRecPay back from the
                    // database and therefore has to come after this call within the same
                    // iteration.
                    CreateTemporaryTableDashboardRecPay(lcEmpresa, out ldtTempDashBoard1);
                    // Receives the forecast table including the TYPE 3 widget rows; the ranking
                    // code filters those out itself.
                    CreateTemporaryTableDashBoardAccounts(lcEmpresa, ldtTempDashBoard1);
                    // Graphics rows come from ledger and budget tables only and do not depend on
                    // the two previous steps.
                    CreateTemporaryTableDashBoardGraphics(lcEmpresa);
                    // Reads the rows just written to DashboardRecPay for this company, filtering
                    // on COMPANY, so rows of companies processed earlier do not mix in.
                    CreateTemporaryTableDashBoardRecPayGroup(lcEmpresa);
                }
            }

            // Restores the group captured in the constructor, undoing the switch made at the start
            // of the run.
            if (_cGrupoEjecutarDashboard != _cGrupoEmpresaActual)
            {
                CambiarAGrupo(_cGrupoEmpresaActual);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Scans every running process and returns false as soon as any process name has contained
        /// the fixed text in lcProcessToFind, true otherwise; true means the dashboard build may go
        /// ahead.
        /// </summary>
        private bool CheckExecutionOverdrive()
        {
            string lcProcessToFind = "Sage.Data.Exchange.Client";
            Process[] ldoProcesses;
            bool lbIsroblocked = true;

            ldoProcesses = Process.GetProcesses();
            foreach (Process ldoProcess in ldoProcesses)
            {
                // Uses Contains rather than equality, so any process whose name includes the text
                // counts; the loop keeps going after a match without changing the result.
                if (ldoProcess.ProcessName.Contains(lcProcessToFind) == true)
                {
                    lbIsroblocked = false;
                }
            }

            return lbIsroblocked;
        }

        /// <summary>
        /// Rellena los diccionarios utilizados para la lógica del proceso del Dashboard
        /// </summary>
        private void InicializarDiccionarios()
        {
            #region Chartofaccounts
            // These keys double as CODE values in DashboardGraphics, so they must stay identical
            // to the literals in DatosGraficasRevenue, DatosGraficasExpenses and the two budget
            // methods.
            _oDiccionarioPeriodsRevenue.Add("Chartofaccounts1", "Ingresos propios de actividad");
            _oDiccionarioPeriodsRevenue.Add("Chartofaccounts2", "Ingresos no ligados a actividad");
            _oDiccionarioPeriodsRevenue.Add("Chartofaccounts3", "Ingresos financieros");
            _oDiccionarioPeriodsRevenue.Add("Chartofaccountsrest", "Otros ingresos");
            _oDiccionarioPeriodsRevenue.Add("Budget", "Presupuesto");
            _oDiccionarioPeriodsExpenses.Add("Chartofaccounts1", "Gastos propios de actividad");
            _oDiccionarioPeriodsExpenses.Add("Chartofaccounts2", "Gastos no ligados a actividad");
            _oDiccionarioPeriodsExpenses.Add("Chartofaccounts3", "Gastos financieros");
            _oDiccionarioPeriodsExpenses.Add("Chartofaccountsrest", "Otros gastos");
            _oDiccionarioPeriodsExpenses.Add("Budget", "Presupuesto");
            // Over0 to Over3 mirror the four DATEDIFF buckets of both forecast queries: fewer than
            // 1 day, 1 to 7 days, 8 to 30 days and more than 30 days until the due date.
            _oDiccionarioRecPay.Add("Over0", "Vencidos");
            _oDiccionarioRecPay.Add("Over1", "Vencerá entre 1 a 7 días");
            _oDiccionarioRecPay.Add("Over2", "Vencerá entre 8 a 30 días");
            _oDiccionarioRecPay.Add("Over3", "Vencerá en +30 días");
            #endregion
        }

        /// <summary>
        /// Realiza un cambio de grupo.
        /// </summary>
        /// <param name="tcGrupo"></param>
        private void CambiarAGrupo(string tcGrupo)
        {
            // Stays empty when the group has no companies, in which case _CambiarGrupo receives an
            // empty company code.
            string lcPrimeraEmpresaGrupo = "";
            _oGrupoEmpresa = new ewbase.GrupoEmpresa(tcGrupo);
            if (_oGrupoEmpresa._dtEmpresasGrupo != null && _oGrupoEmpresa._dtEmpresasGrupo.Rows.Count > 0)
            {
                // The first row of the group's company table supplies the company activated
                // together with the group.
                lcPrimeraEmpresaGrupo = Convert.ToString(_oGrupoEmpresa._dtEmpresasGrupo.Rows[0]["codigo"]);
            }
            GrupoEmpresaSel ldoGrupoEmpresaSel = new GrupoEmpresaSel();
            // The actual switch is delegated to GrupoEmpresaSel; this method only chooses which
            // group and company to pass to it.
            ldoGrupoEmpresaSel._CambiarGrupo(tcGrupo, lcPrimeraEmpresaGrupo);
        }

        /// <summary>
        /// Drop the temorary tables and create after again.
        /// </summary>
        private void ClearTempTables()
        {
            #region Previsiones de Cobro y Pago

            //Drop de la tabla temporal, que puede no estar creada
            DB.SQLExec($"DROP TABLE " + DB.SQLDatabase("COMUNES", "[DashboardRecPay]"));
            //Creación de la tabla físicamente
            DB.SQLExec($@"CREATE TABLE " + DB.SQLDatabase("COMUNES", "[DashboardRecPay]") + $@"(
                            [COMPANY][char](2) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [ID] [char](100) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [CREATED] [datetime] NOT NULL,
                              [LASTMODIFIED] [datetime] NOT NULL,
                              [REFERENCE] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [DATE] [datetime] NULL,
                              [DUEDATE] [date] NULL,
                              [NETAMOUNT] [numeric] (15, 6) NULL,
                              [DESCRIPTION] [char](200) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [OVERDUEDAYS] [numeric] (15, 6) NULL,
                              [OUTSTANDINGBALANCE] [numeric] (15, 6) NULL,
                              [CODE] [char](15) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [ACC_DESC] [char](200) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [MONTH] [char](20) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [PERIOD] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [OVERDUEDESCRIPTION] [char](200) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [CREDITLIMIT] [numeric] (15, 6) NULL,
                              [BALANCE] [numeric] (15, 6) NULL,
                              [TOTALPERIODACCOUNT] [numeric] (15, 6) NULL,
                              [TYPE] [char](1) COLLATE Modern_Spanish_CS_AI NOT NULL,
                              [PERIODMONTHTYPEID] [char](100) COLLATE Modern_Spanish_CS_AI NOT NULL
                        ) ON [PRIMARY]");
            // Column names of all four tables must match the DataTable column names exactly,
            // because GuardarTablaTemporal maps bulk-copy columns by name; COMPANY is char(2), so
            // the company codes written here are expected to fit two characters.
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX [company] ON " + DB.SQLDatabase("COMUNES", "[DashboardRecPay]") + $@"
                    (
                        [COMPANY] ASC
                    ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
            // Index names such as company, period or month repeat across the four tables, which
            // SQL Server allows because an index name only has to be unique within its own table.
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX[period] ON " + DB.SQLDatabase("COMUNES", "[DashboardRecPay]") + $@"
                    (
                       [PERIOD] ASC
                    ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY] ");
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX[type] ON " + DB.SQLDatabase("COMUNES", "[DashboardRecPay]") + $@"
                    (
                       [TYPE] ASC
                    )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX[month] ON " + DB.SQLDatabase("COMUNES", "[DashboardRecPay]") + $@"
                    (
                       [MONTH] ASC
                    )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");

            #endregion

            #region Cuentas clientes y proveedores

            //Drop de la tabla temporal, que puede no estar creada
            DB.SQLExec($"DROP TABLE " + DB.SQLDatabase("COMUNES", "[DashboardAccounts]"));
            //Creación de la tabla físicamente
            DB.SQLExec($@"CREATE TABLE " + DB.SQLDatabase("COMUNES", "[DashboardAccounts]") + $@"
                    (
                        [COMPANY][char](2) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [RANK] [char](1) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [TYPE] [char](1) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [ID] [char](100) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [CREATED] [datetime] NOT NULL,
                        [LASTMODIFIED] [datetime] NOT NULL,
                        [CODE] [char](15) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [DESCRIPTION] [char](200) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [BALANCE] [numeric] (15, 6) NULL,
	                    [PERIOD] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [OVERDUEDESCRIPTION] [char](200) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [CREDITLIMIT] [numeric] (15, 6) NOT NULL, 
                        [OVERDUE] [numeric] (15, 6) NOT NULL
                    ) ON [PRIMARY]");
            // DashboardAccounts mirrors the schema built by ObtenerDatosAccounts; CREDITLIMIT and
            // OVERDUE are NOT NULL here, which is why the padded rows and the Other row always set
            // them to numbers.
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX [company] ON " + DB.SQLDatabase("COMUNES", "[DashboardAccounts]") + $@"
                    (
                        [COMPANY] ASC
                    ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX[type] ON " + DB.SQLDatabase("COMUNES", "[DashboardAccounts]") + $@"
                    (
                       [TYPE] ASC
                    )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");

            #endregion

            #region Gráficos de Barra (ingresos/gastos) Y Gráfico Circular (resumen de vencimientos)

            //Drop de la tabla temporal, que puede no estar creada
            DB.SQLExec($"DROP TABLE " + DB.SQLDatabase("COMUNES", "[DashboardGraphics]"));
            //Creación de la tabla físicamente
            DB.SQLExec($@"CREATE TABLE " + DB.SQLDatabase("COMUNES", "[DashboardGraphics]") + $@"
                    (
                        [COMPANY][char](2) COLLATE Modern_Spanish_CS_AI NOT NULL,                        
                        [TYPE] [char](1) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [ID] [char](100) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [CREATED] [datetime] NOT NULL,
                        [LASTMODIFIED] [datetime] NOT NULL,                        
                        [CODE] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [DESCRIPTION] [char](200) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [AMOUNT] [numeric] (15, 6) NULL,
	                    [MONTH] [char](20) COLLATE Modern_Spanish_CS_AI NOT NULL                        
                    ) ON [PRIMARY]");
            // DashboardGraphics holds one amount per company, type, code and month; CODE is
            // char(50) so it can hold the Chartofaccounts keys and Budget.
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX [company] ON " + DB.SQLDatabase("COMUNES", "[DashboardGraphics]") + $@"
                    (
                        [COMPANY] ASC
                    ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX[type] ON " + DB.SQLDatabase("COMUNES", "[DashboardGraphics]") + $@"
                    (
                       [TYPE] ASC
                    )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX[month] ON " + DB.SQLDatabase("COMUNES", "[DashboardGraphics]") + $@"
                    (
                       [MONTH] ASC
                    )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");

            #endregion

            #region Previsiones de Cobro y Pago Agrupadas

            //Drop de la tabla temporal, que puede no estar creada
            DB.SQLExec($"DROP TABLE " + DB.SQLDatabase("COMUNES", "[DashboardRecPayGroup]"));
            //Creación de la tabla físicamente
            DB.SQLExec($@"CREATE TABLE " + DB.SQLDatabase("COMUNES", "[DashboardRecPayGroup]") + $@"
                    (
                        [COMPANY][char](2) COLLATE Modern_Spanish_CS_AI NOT NULL,                        
                        [TYPE] [char](1) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [ID] [char](100) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [CREATED] [datetime] NOT NULL,
                        [LASTMODIFIED] [datetime] NOT NULL,                        
                        [MONTH] [char](20) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [PERIOD] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [DESCRIPTION] [char](200) COLLATE Modern_Spanish_CS_AI NOT NULL,
                        [OVERDUE] [numeric] (15, 6) NOT NULL	                    
                    ) ON [PRIMARY]");
            // DashboardRecPayGroup receives the running totals computed from DashboardRecPay; its
            // columns match the aliases returned by ObtenerDatosRecPayGroup and the columns filled
            // by RellenarRegistrosVaciosRecPayGroup.
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX [company] ON " + DB.SQLDatabase("COMUNES", "[DashboardRecPayGroup]") + $@"
                    (
                        [COMPANY] ASC
                    ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX[type] ON " + DB.SQLDatabase("COMUNES", "[DashboardRecPayGroup]") + $@"
                    (
                       [TYPE] ASC
                    )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX[month] ON " + DB.SQLDatabase("COMUNES", "[DashboardRecPayGroup]") + $@"
                    (
                       [MONTH] ASC
                    )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
            DB.SQLExec($@"CREATE NONCLUSTERED INDEX[period] ON " + DB.SQLDatabase("COMUNES", "[DashboardRecPayGroup]") + $@"
                    (
                       [PERIOD] ASC
                    ) WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY] ");
            #endregion
        }

        /// <summary>
        /// Generates the table with the information from previsions of cobros and pagos and accounts. Also it calls the methods to fill the other two temporary tables
        /// </summary>
        /// <param name="tcEmpresa">Current empresa</param>
        private void CreateTemporaryTableDashboardRecPay(string tcEmpresa, out DataTable tdtTempDashboard1)
        {
            // Starts empty; ConsultaPrevisionesCobro replaces it outright, so the order below is
            // fixed: receivables first, then payables merged in, then per-bucket totals, bucket
            // ids and finally the widget rows.
            DataTable ldtTempDashBoard1 = new DataTable();
            RellenarPrevisionesCobro(tcEmpresa, ref ldtTempDashBoard1);
            RellenarPrevisionesPago(tcEmpresa, ref ldtTempDashBoard1);
            // Totals and ids are computed before CrearEjecutarWidgetsRatios appends the TYPE 3
            // widget rows, so those rows keep their own ID and an empty PERIODMONTHTYPEID.
            ConsultaTotalPeriodAccountCuentas(tcEmpresa, ref ldtTempDashBoard1);
            RellenarPeriodMonthTypeId(tcEmpresa, ref ldtTempDashBoard1);
            CrearEjecutarWidgetsRatios(tcEmpresa, ref ldtTempDashBoard1);
            // Saved before returning, because CreateTemporaryTableDashBoardRecPayGroup later reads
            // this table back from the database instead of using the in-memory copy.
            GuardarTablaTemporal("DashboardRecPay", ldtTempDashBoard1);
            // The same in-memory table, widget rows included, is handed back to the caller for
            // CreateTemporaryTableDashBoardAccounts.
            tdtTempDashboard1 = ldtTempDashBoard1;
        }

        /// <summary>
        /// Consulta los previsiones de cobro
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard1"></param>
        private void RellenarPrevisionesCobro(string tcEmpresa, ref DataTable tdtTempDashBoard1)
        {
            // Has to run first: it replaces the shared table with the receivable rows instead of
            // merging into it.
            ConsultaPrevisionesCobro(tcEmpresa, ref tdtTempDashBoard1);
            // Runs before the balance step and before any grouping, so the credit limits are final
            // by the time ObtenerDatosAgrupadosAccounts groups on CREDITLIMIT.
            RevisarLimiteCreditoMoneda(tcEmpresa, ref tdtTempDashBoard1);
            // Fills BALANCE for client rows (TYPE 1) only; supplier balances are filled after the
            // payables have been merged in.
            ConsultaBalanceCuentas(tcEmpresa, ref tdtTempDashBoard1, ClienteProveedor.Cliente);
        }

        /// <summary>
        /// Si está configurado un cliente para que tenga la moneda en la ficha de cliente, query para hacer update de los datos del límite de crédito.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard1"></param>
        private void RevisarLimiteCreditoMoneda(string tcEmpresa, ref DataTable tdtTempDashBoard1)
        {
            // Groups the receivable rows by company, code, type and credit limit and keeps only
            // client rows of this company that still carry the 999999999 value the SQL assigns
            // when lim_mon is 2 and cambio is 0; each surviving code is then priced from the
            // exchange-rate table.
            foreach (DataRow ldrRegistroExistente in tdtTempDashBoard1.AsEnumerable().GroupBy(a =>
                new
                {
                    company = a.Field<string>("COMPANY"),
                    code = a.Field<string>("CODE"),
                    tipo = a.Field<int>("TYPE"),
                    creditlimit = a.Field<decimal>("CREDITLIMIT")
                }).Select(grp => new
                {
                    company = grp.Key.company,
                    code = grp.Key.code,
                    tipo = grp.Key.tipo,
                    creditlimit = grp.Max(d => d.Field<decimal>("CREDITLIMIT"))
                })
                .Where(selection => selection.tipo == Convert.ToInt32(ClienteProveedor.Cliente) && selection.company == tcEmpresa && selection.creditlimit == 999999999).OrderBy(selection => selection.code).__CopyToDataTable().Rows)
            {
                DataTable ldtLimiteCredito = new DataTable();
                // Takes the COTIZA rows for the client's idioma with the fixed '000' mempresa
                // value and a date up to today, newest first, so Rows[0] is the latest rate that
                // applies.
                DB.SQLExec("SELECT co.cotiza, c.credito " +
                             $" FROM {DB.SQLDatabase("COTIZA")} AS co " +
                            $" INNER JOIN {DB.SQLDatabase("CLIENTES")} AS c ON co.codigo = c.idioma AND co.mempresa = '000' " +
                            $" WHERE c.codigo = {DB.SQLString(ldrRegistroExistente["code"])} AND co.fecha <= {DB.SQLString(DateTime.Today)} " +
                            $" ORDER BY co.fecha DESC ", ref ldtLimiteCredito);
                // When no rate is found the 999999999 value stays in CREDITLIMIT for that client.
                if (ldtLimiteCredito != null && ldtLimiteCredito.Rows.Count > 0)
                {
                    // The new limit is rate times credit; for example a rate of 1.1 and a credit
                    // of 5000 give 5500.
                    decimal ldCotiza = Convert.ToDecimal(ldtLimiteCredito.Rows[0]["cotiza"]) * Convert.ToDecimal(ldtLimiteCredito.Rows[0]["credito"]);
                    // Every row of that client in this company is updated, whatever its bucket, so
                    // all rows of one code end up with the same limit.
                    foreach (DataRow Registro_A_Actualizar in tdtTempDashBoard1.Select("COMPANY = '" + tcEmpresa + "' AND CODE = '" + Convert.ToString(ldrRegistroExistente["code"]) + "'"))
                    {
                        Registro_A_Actualizar["CREDITLIMIT"] = ldCotiza;
                    }
                }
            }
        }

        /// <summary>
        /// Consulta las previsiones de pago
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard1"></param>
        private void RellenarPrevisionesPago(string tcEmpresa, ref DataTable tdtTempDashBoard1)
        {
            // Appends payable rows (TYPE 2) to the receivables already in the table instead of
            // replacing them.
            ConsultaPrevisionesPago(tcEmpresa, ref tdtTempDashBoard1);
            // Supplier balances get their sign flipped inside ConsultaBalanceCuentas.
            ConsultaBalanceCuentas(tcEmpresa, ref tdtTempDashBoard1, ClienteProveedor.Proveedor);
        }

        /// <summary>
        /// Consulta de las previsiones de cobro
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard1"></param>
        private void ConsultaPrevisionesCobro(string tcEmpresa, ref DataTable tdtTempDashBoard1)
        {
            // The result lands in this local table and then replaces the caller's table,
            // discarding whatever it held.
            DataTable ldtTempDashBoard2 = new DataTable();
            // Default currency code from the global wc_moneda variable; it only filters the
            // exchange-rate rows taken by the OUTER APPLY.
            string lcMonedaDefecto = EW_GLOBAL._GetVariable("wc_moneda").ToString();
            // Each receivable with no cobro and an empty refundir, of a client flagged sync_ctc
            // whose three-character prefix is marked as client in NIVEL3, becomes one TYPE 1 row.
            // DATE is vencim2 when a pagare is set, else vencim, plus 12 hours. PERIOD buckets the
            // days from today to vencim: 0 or fewer gives Over0, 1 to 7 Over1, 8 to 30 Over2, more
            // Over3; a due date 10 days ahead gives Over2. CREDITLIMIT is credito for lim_mon 0 or
            // 1, credito times cambio for lim_mon 2, and NULL for other values.
            string SQL = "SELECT p.empresa AS [COMPANY], " +
                        $"p.guid_id AS [ID], " +
                        "p.created AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "p.factura + '/' + cast(p.orden as varchar) AS REFERENCE, " +
                        "DATEADD(HOUR, 12, (CASE WHEN p.pagare <> '' AND p.vencim2 is not null THEN p.vencim2 ELSE p.vencim END)) AS [DATE], " +
                        "CONVERT(date, null) as [DUEDATE], " +
                        "p.importe AS [NETAMOUNT], " +
                        "(CASE WHEN p.impago = 'S' AND p.remesa = 0 AND p.pagare = '' THEN 'Pendiente por impago' " +
                        "WHEN p.remesa <> 0 " +
                        "THEN 'Incluido en remesa ' + cast(p.remesa as varchar) " +
                        "WHEN p.pagare <> '' THEN 'Incluido en pagaré ' + p.pagare " +
                        "ELSE '' END) AS[DESCRIPTION], " +
                        "CONVERT(decimal, DATEDIFF(DAY, GETDATE(), p.vencim)) AS [OVERDUEDAYS], " +
                        "p.importe AS [OUTSTANDINGBALANCE], " +
                        "p.cliente AS [CODE], " +
                        "a.nombre AS [ACC_DESC], " +
                        "CONCAT(YEAR(p.emision), '-', RIGHT('0' + RTRIM(MONTH(p.emision)), 2)) AS [MONTH], " +
                        "(CASE WHEN DATEDIFF(DAY, GETDATE(), p.vencim) < 1 THEN 'Over0' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) >= 1 AND DATEDIFF(DAY, GETDATE(), p.vencim) < 8 THEN 'Over1' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) >= 8 AND DATEDIFF(DAY, GETDATE(), p.vencim) <= 30 THEN 'Over2' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) > 30 THEN 'Over3' END) AS [PERIOD], " +
                        "(CASE WHEN DATEDIFF(DAY, GETDATE(), p.vencim) < 1 THEN 'Vencidos' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) >= 1 AND DATEDIFF(DAY, GETDATE(), p.vencim) < 8 THEN 'Vencerá entre 1 a 7 días' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) >= 8 AND DATEDIFF(DAY, GETDATE(), p.vencim) <= 30 THEN 'Vencerá entre 8 a 30 días' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) > 30 THEN 'Vencerá en +30 días' END) AS [OVERDUEDESCRIPTION], " +
                        "(CASE WHEN a.lim_mon = 0 OR a.lim_mon = 1 THEN a.credito " +
                           "WHEN a.lim_mon = 2 AND a.cambio <> 0 THEN a.credito * a.cambio " +
                           "WHEN a.lim_mon = 2 AND a.cambio = 0 THEN 999999999 " +
                           "END) AS [CREDITLIMIT], " +
                        "0.0000000 AS [BALANCE], " +
                        "0.0000000 AS [TOTALPERIODACCOUNT], " +
                        "'' AS [PERIODMONTHTYPEID], " +
                        "1 AS [TYPE] " +
                    $" FROM {DB.SQLDatabase("COMUNES", "PREVI_CL")} p " +
                    $" INNER JOIN {DB.SQLDatabase("GESTION", "CLIENTES")} a ON p.cliente=a.codigo " +
                    $" INNER JOIN {DB.SQLDatabase("GESTION", "NIVEL3")} as n ON LEFT(p.cliente, 3) = n.codigo " +
                    $" OUTER APPLY (SELECT TOP 1 c2.* FROM {DB.SQLDatabase("GESTION", "COTIZA")} AS c2 WHERE a.idioma = c2.codigo AND c2.mempresa = {DB.SQLString(lcMonedaDefecto)} ORDER BY c2.fecha DESC) AS co" +
                    $" WHERE p.empresa = {DB.SQLString(tcEmpresa)}" +
                        $" AND n.cliente = 1 " +
                        $" AND a.sync_ctc = 1 " +
                        $" AND p.refundir = ''" +
                        $" AND p.cobro is null ";
            // The emission window covers twelve whole months ending with the current one: in
            // months 1 to 11 it starts on the first of the next month a year earlier, in month 12
            // on the first of January of this year. For example in month 5 of year Y it runs from
            // the first of month 6 of Y-1 to the last day of month 5 of Y.
            int tnMesDesde = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoDesde = DateTime.Today.Month < 12 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            DateTime ldDateFrom = new DateTime(tnAnyoDesde, tnMesDesde, 1);
            // DaysInMonth makes the upper bound the last day of the current month, so in a
            // leap-year February the window ends on the 29th.
            DateTime ldDateTo = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month));
            SQL += $" AND p.emision >= {DB.SQLString(ldDateFrom)} " +
                $" AND p.emision <= {DB.SQLString(ldDateTo)}";
            DB.SQLExec(SQL, ref ldtTempDashBoard2);
            // Assigning through ref replaces the caller's table, which is why
            // RellenarPrevisionesCobro has to call this before any other step touches the table.
            tdtTempDashBoard1 = ldtTempDashBoard2;
        }

        /// <summary>
        /// Consulta de las previsiones de pago 
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard1"></param>
        private void ConsultaPrevisionesPago(string tcEmpresa, ref DataTable tdtTempDashBoard1)
        {
            DataTable ldtPrevisionesPago = new DataTable();
            string lcMonedaDefecto = EW_GLOBAL._GetVariable("wc_moneda").ToString();
            // Same column layout as the receivable query so both row sets merge into one table:
            // open payables of suppliers marked in NIVEL3 and flagged sync_ctc, with pagada = 'N',
            // become TYPE 2 rows with CREDITLIMIT 0, and num_pag plays the role that pagare plays
            // for receivables in DATE and DESCRIPTION.
            string SQL = "SELECT p.empresa AS [COMPANY], " +
                        $"p.guid_id AS [ID], " +
                        "p.created AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "p.factura + '/' + cast(p.numereb as varchar) AS REFERENCE, " +
                        "DATEADD(HOUR, 12, (CASE WHEN p.num_pag <> '' AND p.vencim2 is not null THEN p.vencim2 ELSE p.vencim END)) AS [DATE], " +
                        "CONVERT(date, null) as [DUEDATE], " +
                        "p.importe AS [NETAMOUNT], " +
                        "(CASE WHEN p.remesa <> 0 " +
                        "THEN 'Incluido en remesa ' + cast(p.remesa as varchar) " +
                        "WHEN p.num_pag <> '' THEN 'Incluido en pagaré ' + p.num_pag " +
                        "ELSE '' END) AS[DESCRIPTION], " +
                        "CONVERT(decimal, DATEDIFF(DAY, GETDATE(), p.vencim)) AS [OVERDUEDAYS], " +
                        "p.importe AS [OUTSTANDINGBALANCE], " +
                        "p.proveedor AS [CODE], " +
                        "a.nombre AS [ACC_DESC], " +
                        "CONCAT(YEAR(p.emision), '-', RIGHT('0' + RTRIM(MONTH(p.emision)), 2)) AS[MONTH], " +
                        "(CASE WHEN DATEDIFF(DAY, GETDATE(), p.vencim) < 1 THEN 'Over0' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) >= 1 AND DATEDIFF(DAY, GETDATE(), p.vencim) < 8 THEN 'Over1' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) >= 8 AND DATEDIFF(DAY, GETDATE(), p.vencim) <= 30 THEN 'Over2' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) > 30 THEN 'Over3' END) AS [PERIOD], " +
                        "(CASE WHEN DATEDIFF(DAY, GETDATE(), p.vencim) < 1 THEN 'Vencidos' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) >= 1 AND DATEDIFF(DAY, GETDATE(), p.vencim) < 8 THEN 'Vencerá entre 1 a 7 días' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) >= 8 AND DATEDIFF(DAY, GETDATE(), p.vencim) <= 30 THEN 'Vencerá entre 8 a 30 días' " +
                           "WHEN DATEDIFF(DAY, GETDATE(), p.vencim) > 30 THEN 'Vencerá en +30 días' END) AS [OVERDUEDESCRIPTION], " +
                        "0.0000000 AS [CREDITLIMIT], " +
                        "0.0000000 AS [BALANCE], " +
                        "0.0000000 AS [TOTALPERIODACCOUNT], " +
                        "'' AS [PERIODMONTHTYPEID], " +
                        "2 AS [TYPE] " +
                    $" FROM {DB.SQLDatabase("COMUNES", "PREVIS")} p " +
                    $" INNER JOIN {DB.SQLDatabase("GESTION", "PROVEED")} a ON p.proveedor=a.codigo " +
                    $" INNER JOIN {DB.SQLDatabase("GESTION", "NIVEL3")} as n ON LEFT(p.proveedor, 3) = n.codigo " +
                    $" WHERE p.empresa = {DB.SQLString(tcEmpresa)}" +
                        $" AND n.proveedor = 1 " +
                        $" AND a.sync_ctc = 1 " +
                        $" AND p.refundir = ''" +
                        $" AND p.pagada = 'N' ";
            // Same twelve-month emission window as ConsultaPrevisionesCobro, so receivables and
            // payables cover identical months.
            int tnMesDesde = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoDesde = DateTime.Today.Month < 12 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            DateTime ldDateFrom = new DateTime(tnAnyoDesde, tnMesDesde, 1);
            DateTime ldDateTo = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month));
            SQL += $" AND p.emision >= {DB.SQLString(ldDateFrom)} " +
                $" AND p.emision <= {DB.SQLString(ldDateTo)}";

            DB.SQLExec(SQL, ref ldtPrevisionesPago);
            // Merge appends the payable rows; columns line up because both queries use the same
            // aliases.
            tdtTempDashBoard1.Merge(ldtPrevisionesPago);
        }

        /// <summary>
        /// Consulta el balance de las cuentas
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard1"></param>
        /// <param name="tnTipo"></param>
        private void ConsultaBalanceCuentas(string tcEmpresa, ref DataTable tdtTempDashBoard1, ClienteProveedor tnTipo)
        {
            // wc_empresa is set to the company being processed for the length of this method, so
            // the field-length lookup and BalanceDeSumasYSaldos run with this company set; the
            // saved value is put back at the end.
            string lcEmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            EW_GLOBAL._SetVariable("wc_empresa", tcEmpresa);
            // The account length from wn_digitos is passed as ctxtNivelContable, so the balance is
            // produced at full account length and its cuenta values can match the CODE values in
            // the table.
            int tnNivelContable = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            // Distinct codes of the requested type for this company, sorted by code, so the first
            // and last rows give the account range for the balance report.
            DataTable ldtCodigosCuentas = tdtTempDashBoard1.AsEnumerable()
                .Select(a => new
                {
                    company = a.Field<string>("COMPANY"),
                    code = a.Field<string>("CODE"),
                    tipo = a.Field<int>("TYPE")
                })
                .GroupBy(a => new
                {
                    company = a.company,
                    code = a.code,
                    tipo = a.tipo
                })
                .Select(grp => new
                {
                    company = grp.Key.company,
                    code = grp.Key.code,
                    tipo = grp.Key.tipo
                })
                .Where(selection => selection.tipo == Convert.ToInt32(tnTipo) && selection.company == tcEmpresa).OrderBy(selection => selection.code).__CopyToDataTable();
            DataTable ldtBalance = new DataTable();
            // With no matching rows no balance is run; ldtBalance stays an empty table and the
            // update loop below does nothing.
            if (ldtCodigosCuentas != null && ldtCodigosCuentas.Rows.Count > 0)
            {
                // The balance covers the open accounting period from wd_periodoini to
                // wd_periodofin, not the twelve-month emission window of the forecast queries.
                DateTime ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                DateTime ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                // The range runs from the first to the last code in code order, so accounts in
                // between without forecast rows are included in the report but never matched in
                // the update below.
                string lcCtaDesde = Convert.ToString(ldtCodigosCuentas.Rows[0]["code"]);
                string lcCtaHasta = Convert.ToString(ldtCodigosCuentas.Rows[ldtCodigosCuentas.Rows.Count - 1]["code"]);
                BalanceDeSumasYSaldos loBalanceDeSumasYSaldos = new BalanceDeSumasYSaldos();
                Dictionary<string, object> loFiltros = new Dictionary<string, object>();
                Dictionary<string, object> loOpciones = new Dictionary<string, object>();
                loOpciones.Add("ctxtNivelContable", Convert.ToString(tnNivelContable));//Le podemos enviar toda la cuenta o algun parametro en concreto. por ejemplo: 3 y así saca solo hasta el nivel 3. Además, hay cuentas que tienen subniveles, y otras no, entonces da igual los importes para esas queriendo sacar algun tipo de dato en 4 o 5...
                loOpciones.Add("lSubtotalesporgrupo", false);
                loOpciones.Add("lAcumulado", false);
                loOpciones.Add("lNopresentarsaldosa", false);
                loOpciones.Add("lIncluirasientodeap", true);
                loOpciones.Add("lIncluirasientodeci", false);
                loFiltros.Add("FechaDesde", ldFechaIni);
                loFiltros.Add("FechaHasta", ldFechaFin);
                loFiltros.Add("CuentaDesde", lcCtaDesde);
                loFiltros.Add("CuentaHasta", lcCtaHasta);
                loOpciones.Add("Desglosado", true);
                loBalanceDeSumasYSaldos._Filtros = loFiltros;
                loBalanceDeSumasYSaldos._Opciones = loOpciones;
                ldtBalance = loBalanceDeSumasYSaldos._DataTable();
            }

            //Actualizar los importes de las columnas balance para el total por cada cliente...
            if (ldtBalance != null && ldtBalance.Rows.Count > 0)
            {
                foreach (DataRow ldrBalance in ldtBalance.Rows)
                {
                    // Each balance row updates every forecast row of the same company and account
                    // code; balance rows with no matching code change nothing.
                    foreach (DataRow ldrRegistro in tdtTempDashBoard1.Select("COMPANY = '" + tcEmpresa + "' AND CODE = '" + Convert.ToString(ldrBalance["cuenta"]) + "'"))
                    {
                        // BALANCE is debit minus credit; for example debe 1200 and haber 200 give
                        // 1000.
                        ldrRegistro["BALANCE"] = Convert.ToDecimal(ldrBalance["debe"]) - Convert.ToDecimal(ldrBalance["haber"]);
                        // For suppliers the sign is flipped, so debe 100 and haber 400 give 300
                        // instead of -300.
                        if (tnTipo == ClienteProveedor.Proveedor)
                        {
                            ldrRegistro["BALANCE"] = Convert.ToDecimal(ldrRegistro["BALANCE"]) * -1;
                        }
                    }
                }
            }
            // Restores the wc_empresa value saved on entry.
            EW_GLOBAL._SetVariable("wc_empresa", lcEmpresaActual);
        }

        /// <summary>
        /// Query para completar el total por cada cuenta y periodo.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard1"></param>
        private void ConsultaTotalPeriodAccountCuentas(string tcEmpresa, ref DataTable tdtTempDashBoard1)
        {
            DataTable ldtRegistrosExistentes = new DataTable();
            // Groups rows by company, code and bucket and sums NETAMOUNT; every row in a group
            // then gets that sum as TOTALPERIODACCOUNT. For example two Over0 rows of one code
            // with 100 and 50 both receive 150. TYPE is not part of the key.
            foreach (DataRow ldrRegistroExistente in tdtTempDashBoard1.AsEnumerable().GroupBy(a =>
                new
                {
                    company = a.Field<string>("COMPANY"),
                    code = a.Field<string>("CODE"),
                    periodo = a.Field<string>("PERIOD")
                }).Select(grp => new
                {
                    company = grp.Key.company,
                    code = grp.Key.code,
                    period = grp.Key.periodo,
                    total = grp.Sum(d => d.Field<decimal>("NETAMOUNT"))
                })
                .Where(selection => selection.company == tcEmpresa).OrderBy(selection => selection.code).ThenBy(selection => selection.period).__CopyToDataTable().Rows)
            {
                // The filter repeats the group keys as a DataTable expression, with code and
                // bucket quoted as string literals.
                foreach (DataRow ldrRegistro in tdtTempDashBoard1.Select("COMPANY = '" + tcEmpresa + "' AND CODE = '" + Convert.ToString(ldrRegistroExistente["code"]) + "' AND PERIOD = '" + Convert.ToString(ldrRegistroExistente["period"]) + "'"))
                {
                    ldrRegistro["TOTALPERIODACCOUNT"] = ldrRegistroExistente["total"];
                }
            }
        }

        /// <summary>
        /// Query para completar la columna PERIODMONTHTYPEID a traves de las 3 columnas PERIOD, MONTH y TYPE, agrupandolas.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard1"></param>
        private void RellenarPeriodMonthTypeId(string tcEmpresa, ref DataTable tdtTempDashBoard1)
        {
            DataTable ldtRegistrosExistentes = new DataTable();
            // The id is the uppercase SHA1 of company, month, bucket and type concatenated, so the
            // same combination yields the same id on every run; ObtenerDatosRecPayGroup later
            // reads it back through MAX(periodmonthtypeid).
            foreach (DataRow ldrRegistroExistente in tdtTempDashBoard1.AsEnumerable().GroupBy(a =>
                new
                {
                    company = a.Field<string>("COMPANY"),
                    month = a.Field<string>("MONTH"),
                    period = a.Field<string>("PERIOD"),
                    type = a.Field<int>("TYPE")
                }).Select(grp => new
                {
                    company = grp.Key.company,
                    month = grp.Key.month,
                    period = grp.Key.period,
                    type = grp.Key.type,
                    id = FUNCTIONS._SHA1(grp.Key.company + grp.Key.month + grp.Key.period + grp.Key.type.ToString()).ToUpper()
                }).Where(selection => selection.company == tcEmpresa).OrderBy(selection => selection.month).ThenBy(selection => selection.period).ThenBy(selection => selection.type).__CopyToDataTable().Rows)
            {
                // TYPE is compared without quotes because it holds integers in this table, while
                // bucket and month are quoted strings.
                foreach (DataRow ldrRegistro in tdtTempDashBoard1.Select("COMPANY = '" + tcEmpresa + "' AND PERIOD = '" + Convert.ToString(ldrRegistroExistente["period"]) + "' AND MONTH = '" + Convert.ToString(ldrRegistroExistente["month"]) + "' AND TYPE = " + Convert.ToString(ldrRegistroExistente["type"])))
                {
                    ldrRegistro["PERIODMONTHTYPEID"] = ldrRegistroExistente["id"];
                }
            }
        }

        /// <summary>
        /// Query para completar la columna ID a traves de las columnas COMPANY, MONTH, CODE y TYPE, agrupandolas.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard3"></param>
        private void RellenarPeriodMonthTypeIdGraphics(string tcEmpresa, ref DataTable tdtTempDashBoard3)
        {
            DataTable ldtRegistrosExistentes = new DataTable();
            // Same scheme as RellenarPeriodMonthTypeId but keyed on company, month, code and type
            // and written to ID, replacing the NEWID values from the queries and the empty ids of
            // padded rows; it therefore has to run after RellenarRegistrosVaciosGraphics.
            foreach (DataRow ldrRegistroExistente in tdtTempDashBoard3.AsEnumerable().GroupBy(a =>
                new
                {
                    company = a.Field<string>("COMPANY"),
                    month = a.Field<string>("MONTH"),
                    code = a.Field<string>("CODE"),
                    type = a.Field<int>("TYPE")
                }).Select(grp => new
                {
                    company = grp.Key.company,
                    month = grp.Key.month,
                    code = grp.Key.code,
                    type = grp.Key.type,
                    id = FUNCTIONS._SHA1(grp.Key.company + grp.Key.month + grp.Key.code + grp.Key.type.ToString()).ToUpper()
                }).Where(selection => selection.company == tcEmpresa).OrderBy(selection => selection.month).ThenBy(selection => selection.code).ThenBy(selection => selection.type).__CopyToDataTable().Rows)
            {
                // All rows sharing the key receive the same ID.
                foreach (DataRow ldrRegistro in tdtTempDashBoard3.Select("COMPANY = '" + tcEmpresa + "' AND CODE = '" + Convert.ToString(ldrRegistroExistente["code"]) + "' AND MONTH = '" + Convert.ToString(ldrRegistroExistente["month"]) + "' AND TYPE = " + Convert.ToString(ldrRegistroExistente["type"])))
                {
                    ldrRegistro["ID"] = ldrRegistroExistente["id"];
                }
            }
        }

        /// <summary>
        /// Cálculo para determinar lso ratios y resultados de los widgets.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard1"></param>
        private void CrearEjecutarWidgetsRatios(string tcEmpresa, ref DataTable ldtTempDashBoard1)
        {
            string lcBalance, lcEmpresaOrigen;
            Dictionary<string, string> loFormulas;

            // The user's active company is read from wc_empresa and only switched when it differs,
            // so processing the already active company needs no switch.
            lcEmpresaOrigen = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (tcEmpresa != lcEmpresaOrigen)
            {
                Usuario._This._Cambiar_Empresa(tcEmpresa);
            }
            // The formulas depend on the company's pyg_bal setting; a null dictionary means no
            // widget rows are added for this company.
            ObtenerFormulaBalancesWidget(tcEmpresa, out lcBalance, out loFormulas);

            // Ratios are evaluated over the open accounting period, not over the twelve-month
            // window used for the forecasts.
            DateTime ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            string lcResult;
            Color loColor;
            string lcResultNoFormateado;

            if (loFormulas != null)
            {
                // Income and expenses are evaluated with an empty balance id; only net profit uses
                // the balance id from ObtenerFormulaBalancesWidget. The colour and unformatted
                // outputs are discarded and only the returned string is stored.
                lcResult = new EtiquetaContabilidadRatio() { IdBalance = "", Formula = loFormulas["income"] }._Obtener_Resultado(ldFechaIni, ldFechaFin, out loColor, out lcResultNoFormateado);
                GuardarResultadoWidget(tcEmpresa, lcResult, TipoWidget.Income, ref ldtTempDashBoard1);
                lcResult = new EtiquetaContabilidadRatio() { IdBalance = "", Formula = loFormulas["expenses"] }._Obtener_Resultado(ldFechaIni, ldFechaFin, out loColor, out lcResultNoFormateado);
                GuardarResultadoWidget(tcEmpresa, lcResult, TipoWidget.Expenses, ref ldtTempDashBoard1);
                lcResult = new EtiquetaContabilidadRatio() { IdBalance = lcBalance, Formula = loFormulas["netprofit"] }._Obtener_Resultado(ldFechaIni, ldFechaFin, out loColor, out lcResultNoFormateado);
                GuardarResultadoWidget(tcEmpresa, lcResult, TipoWidget.Netprofit, ref ldtTempDashBoard1);
            }

            // Switches the user back to the company that was active on entry.
            if (tcEmpresa != lcEmpresaOrigen)
            {
                Usuario._This._Cambiar_Empresa(lcEmpresaOrigen);
            }
        }

        /// <summary>
        /// Inserts a new temporary record with the result of the execution of the ratios/widgets.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcResult"></param>
        /// <param name="tnWidget"></param>
        /// <param name="ldtTempDashBoard1"></param>
        private void GuardarResultadoWidget(string tcEmpresa, string tcResult, TipoWidget tnWidget, ref DataTable ldtTempDashBoard1)
        {
            // Widget rows reuse the forecast table's schema, so every NOT NULL text column of
            // DashboardRecPay is filled explicitly below.
            DataRow ldrNewRow = ldtTempDashBoard1.NewRow();
            ldrNewRow["COMPANY"] = tcEmpresa;
            // ID is the uppercase SHA1 of the company plus the widget number 0, 1 or 2, so each
            // company gets three stable widget ids.
            ldrNewRow["ID"] = FUNCTIONS._SHA1(tcEmpresa + ((int)tnWidget).ToString()).ToUpper();
            ldrNewRow["CREATED"] = DateTime.Now;
            ldrNewRow["LASTMODIFIED"] = DateTime.Now;
            ldrNewRow["REFERENCE"] = "";
            try
            {
                // The result string is parsed back with Convert.ToDecimal under the current
                // culture.
                decimal ldResult = Convert.ToDecimal(tcResult);
                // Income and Expenses are stored as positive numbers; for example an Expenses
                // result of -2500 becomes 2500. Net profit keeps its sign.
                if (ldResult < 0)
                {
                    //Income ha de ser positivo; Expenses ha de ser negativo
                    if (tnWidget == TipoWidget.Income || tnWidget == TipoWidget.Expenses)
                    {
                        ldResult *= -1;
                    }
                }
                ldrNewRow["NETAMOUNT"] = ldResult;
            }
            catch (FormatException ex)
            {
                // An unparsable result is stored as 0 and logged instead of stopping the run;
                // exception types other than FormatException are not caught here.
                ldrNewRow["NETAMOUNT"] = 0;
                DB.Registrar_Error(ex);
            }
            switch (tnWidget)
            {
                case TipoWidget.Income:
                    ldrNewRow["DESCRIPTION"] = "Ingresos";
                    ldrNewRow["CODE"] = "Income";
                    break;
                case TipoWidget.Expenses:
                    ldrNewRow["DESCRIPTION"] = "Gastos";
                    ldrNewRow["CODE"] = "Expenses";
                    break;
                case TipoWidget.Netprofit:
                    ldrNewRow["DESCRIPTION"] = "Resultado del ejercicio en curso";
                    ldrNewRow["CODE"] = "Net Profit";
                    break;
            }
            ldrNewRow["ACC_DESC"] = "";
            ldrNewRow["MONTH"] = "";
            ldrNewRow["PERIOD"] = "";
            ldrNewRow["OVERDUEDESCRIPTION"] = "";
            ldrNewRow["PERIODMONTHTYPEID"] = "";
            // TYPE 3 marks widget rows; ObtenerDatosAgrupadosAccounts and the RecPayGroup queries
            // keep only types 1 and 2, so these rows never reach the rankings or running totals.
            ldrNewRow["TYPE"] = "3";

            ldtTempDashBoard1.Rows.Add(ldrNewRow);
        }

        /// <summary>
        /// Query to obtain the formula to calculate the result of the widgets/ratios.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcBalance"></param>
        /// <param name="toFormulas"></param>
        private void ObtenerFormulaBalancesWidget(string tcEmpresa, out string tcBalance, out Dictionary<string, string> toFormulas)
        {
            string lcCodigoContPG = string.Empty;

            tcBalance = "";
            // All three keys start empty so they always exist for the matched codes, but the
            // default branch replaces the dictionary with null.
            toFormulas = new Dictionary<string, string>()
            {
                { "income", "" },
                { "expenses", "" },
                { "netprofit", "" }
            };

            DataTable ldtEmpresa = new DataTable();
            // Reads the company's pyg_bal code; a missing company leaves lcCodigoContPG empty and
            // falls to the default branch.
            DB.SQLExec($"SELECT pyg_bal FROM {DB.SQLDatabase("GESTION", "EMPRESA")} WHERE codigo = {DB.SQLString(tcEmpresa)}", ref ldtEmpresa);
            if (ldtEmpresa != null && ldtEmpresa.Rows.Count > 0)
            {
                lcCodigoContPG = Convert.ToString(ldtEmpresa.Rows[0]["pyg_bal"]);
            }

            // N1, N2 and N3 each select a balance id of the form code|P and three formulas built
            // from bracketed account codes; N2 and N3 carry identical formulas and differ only in
            // the balance id.
            switch (lcCodigoContPG)
            {
                case "N1":
                    tcBalance = "N1|P";
                    toFormulas["income"] = "[700]+[701]+[702]+[703]+[704]+[706]+[708]+[709]+[707]+[705]+[71]+[7930]+[73]+[7931]+[7932]+[7933]+[75]+[740]+[747]+[7950]+[7957]+[794]+[7954]+[7460]+[7951]+[7952]+[7955]+[7956]+[790]+[791]+[792]+[770]+[771]+[772]+[774]+[778]+[7600]+[7601]+[7602]+[7603]+[7610]+[7611]+[76200]+[76201]+[76210]+[76211]+[7612]+[7613]+[76202]+[76203]+[76212]+[76213]+[767]+[769]+[7461]+[7630]+[7631]+[7633]+[7632]+[768]+[766]+[773]+[775]+[796]+[797]+[798]+[799]";
                    toFormulas["expenses"] = "[6930]+[600]+[6060]+[6080]+[6090]+[610]+[605]+[603]+[601]+[602]+[6061]+[6062]+[6081]+[6082]+[6091]+[611]+[612]+[607]+[6931]+[6933]+[6932]+[640]+[641]+[6450]+[642]+[643]+[649]+[644]+[6457]+[62]+[631]+[634]+[636]+[639]+[650]+[694]+[695]+[651]+[659]+[68]+[690]+[691]+[692]+[670]+[671]+[672]+[678]+[6610]+[6611]+[6615]+[6616]+[6620]+[6621]+[6640]+[6650]+[6651]+[6654]+[6655]+[6612]+[6613]+[6617]+[6618]+[6622]+[6623]+[6624]+[6642]+[6643]+[6652]+[6653]+[6656]+[6657]+[669]+[660]+[6630]+[6631]+[6633]+[6632]+[668]+[6300]+[6301]+[633]+[638]+[666]+[667]+[673]+[675]+[696]+[697]+[698]+[699]";
                    toFormulas["netprofit"] = "EB+EF";
                    break;
                case "N2":
                    tcBalance = "N2|P";
                    toFormulas["income"] = "[700]+[701]+[702]+[703]+[704]+[705]+[706]+[708]+[709]+[707]+[71]+[7930]+[73]+[7931]+[7932]+[7933]+[740]+[747]+[75]+[794]+[7954]+[7460]+[7951]+[7952]+[7955]+[770]+[771]+[772]+[790]+[791]+[792]+[774]+[778]+[7461]+[760]+[761]+[762]+[767]+[769]+[763]+[768]+[766]+[773]+[775]+[796]+[797]+[798]+[799]";
                    toFormulas["expenses"] = "[6930]+[600]+[601]+[602]+[603]+[605]+[606]+[607]+[608]+[609]+[61]+[6931]+[6932]+[6933]+[64]+[62]+[631]+[634]+[636]+[639]+[65]+[694]+[695]+[68]+[670]+[671]+[672]+[690]+[691]+[692]+[678]+[660]+[661]+[662]+[664]+[665]+[669]+[663]+[668]+[666]+[667]+[673]+[675]+[696]+[697]+[698]+[699]+[6300]+[6301]+[633]+[638]";
                    toFormulas["netprofit"] = "BJ+BA";
                    break;
                case "N3":
                    tcBalance = "N3|P";
                    toFormulas["income"] = "[700]+[701]+[702]+[703]+[704]+[705]+[706]+[708]+[709]+[707]+[71]+[7930]+[73]+[7931]+[7932]+[7933]+[740]+[747]+[75]+[794]+[7954]+[7460]+[7951]+[7952]+[7955]+[770]+[771]+[772]+[790]+[791]+[792]+[774]+[778]+[7461]+[760]+[761]+[762]+[767]+[769]+[763]+[768]+[766]+[773]+[775]+[796]+[797]+[798]+[799]";
                    toFormulas["expenses"] = "[6930]+[600]+[601]+[602]+[603]+[605]+[606]+[607]+[608]+[609]+[61]+[6931]+[6932]+[6933]+[64]+[62]+[631]+[634]+[636]+[639]+[65]+[694]+[695]+[68]+[670]+[671]+[672]+[690]+[691]+[692]+[678]+[660]+[661]+[662]+[664]+[665]+[669]+[663]+[668]+[666]+[667]+[673]+[675]+[696]+[697]+[698]+[699]+[6300]+[6301]+[633]+[638]";
                    toFormulas["netprofit"] = "BJ+BA";
                    break;
                // Any other code, including an empty one, yields a null dictionary, which
                // CrearEjecutarWidgetsRatios uses to skip the widgets.
                default:
                    tcBalance = "";
                    toFormulas = null;
                    break;
            }
        }

        #region Tablas CuentasClientesProveedores

        /// <summary>
        /// Gera y rellena las tablas con los datos de la tabla de los clientes y proovedores del Dashboard
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard1"></param>
        private void CreateTemporaryTableDashBoardAccounts(string tcEmpresa, DataTable ldtTempDashBoard1)
        {
            DataTable ldtTempDashBoardAccounts = new DataTable();
            // The rankings come from the forecast rows already in memory; no new query is made.
            ObtenerDatosAccounts(tcEmpresa, ldtTempDashBoard1, ref ldtTempDashBoardAccounts);
            // Padding runs after ranking so that each rank appearing in some bucket gets a row in
            // all four buckets.
            RellenarRegistrosVaciosAccounts(tcEmpresa, ref ldtTempDashBoardAccounts);
            GuardarTablaTemporal("DashboardAccounts", ldtTempDashBoardAccounts);
        }

        /// <summary>
        /// Rellena los registros que no tienen clientes o proveedores con los caulos en cada period
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard2"></param>
        private void RellenarRegistrosVaciosAccounts(string tcEmpresa, ref DataTable ldtTempDashBoard2)
        {
            // New rows go into a copy while lookups use a sorted version of the original, so rows
            // added during the loop never affect the existence checks.
            DataTable ldtTempDashBoard3 = ldtTempDashBoard2.Copy();
            DataView dv = ldtTempDashBoard2.DefaultView;
            dv.Sort = " " + "COMPANY" + ", " + "TYPE" + ", " + "RANK" + ", " + "PERIOD";
            // Sorting by COMPANY, TYPE, RANK and PERIOD makes the first match for a rank the one
            // in the lowest bucket; its CODE, DESCRIPTION, BALANCE and CREDITLIMIT are copied into
            // the padded rows.
            ldtTempDashBoard2 = dv.ToTable();
            // i covers clients (1) and suppliers (2); j covers ranks 1 to 6, the five named
            // accounts plus the Other row.
            for (int i = 1; i <= 2; i++)
            {
                for (int j = 1; j <= 6; j++)
                {
                    DataRow[] ldrFilasSeleccionadas = ldtTempDashBoard2.Select("COMPANY = '" + tcEmpresa + "' AND " + "TYPE" + " = " + i + " AND RANK = " + j);
                    if (ldrFilasSeleccionadas.Length > 0)
                    {
                        for (int k = 0; k <= 3; k++)
                        {
                            // A bucket gets a padded row only when the rank exists elsewhere but
                            // is missing there; for example if rank 3 has rows only in Over0 and
                            // Over2, rows for Over1 and Over3 are added.
                            if (ldtTempDashBoard2.Select("COMPANY = '" + tcEmpresa + "' AND " + "TYPE" + " = " + i + " AND " + "RANK" + " = " + j + " AND " + "PERIOD" + " = '" + "Over" + k + "'").Length == 0)
                            {
                                DataRow ldrNewRow = ldtTempDashBoard3.NewRow();
                                ldrNewRow["COMPANY"] = tcEmpresa;
                                ldrNewRow["TYPE"] = i;
                                // Built from company, type, rank and bucket in the same order as
                                // in ObtenerDatosAgrupadosAccounts, so a padded row gets the id a
                                // real row for that rank and bucket would have had.
                                ldrNewRow["ID"] = FUNCTIONS._SHA1(tcEmpresa + Convert.ToString(i) + Convert.ToString(j) + "Over" + Convert.ToString(k)).ToUpper();
                                ldrNewRow["CREATED"] = DateTime.Now;
                                ldrNewRow["LASTMODIFIED"] = DateTime.Now;
                                ldrNewRow["RANK"] = j;
                                ldrNewRow["CODE"] = ldrFilasSeleccionadas[0]["CODE"];
                                ldrNewRow["DESCRIPTION"] = ldrFilasSeleccionadas[0]["DESCRIPTION"];
                                ldrNewRow["BALANCE"] = ldrFilasSeleccionadas[0]["BALANCE"];
                                ldrNewRow["PERIOD"] = "Over" + k;
                                ldrNewRow["OVERDUEDESCRIPTION"] = _oDiccionarioRecPay["Over" + k];
                                ldrNewRow["CREDITLIMIT"] = ldrFilasSeleccionadas[0]["CREDITLIMIT"];
                                // OVERDUE is zero because no amount of this rank falls in that
                                // bucket.
                                ldrNewRow["OVERDUE"] = 0.0m;
                                ldtTempDashBoard3.Rows.Add(ldrNewRow);
                            }
                        }
                    }

                }
            }
            // The caller receives the copy with the padded rows added; the sorted table was only
            // used for lookups.
            ldtTempDashBoard2 = ldtTempDashBoard3;
        }

        /// <summary>
        /// Obtiene los datos para rellenar la tabla temporal. Los registros repetidos los agrupa por rank 6 que es el total de los que quedan restantes
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard1"></param>
        /// <param name="ldtTempDashBoard2"></param>
        private void ObtenerDatosAccounts(string tcEmpresa, DataTable ldtTempDashBoard1, ref DataTable ldtTempDashBoard2)
        {
            // Column types match DashboardAccounts; RANK and TYPE are strings to fit its char(1)
            // columns.
            ldtTempDashBoard2.Columns.Add("COMPANY", typeof(string));
            ldtTempDashBoard2.Columns.Add("RANK", typeof(string));
            ldtTempDashBoard2.Columns.Add("TYPE", typeof(string));
            ldtTempDashBoard2.Columns.Add("ID", typeof(string));
            ldtTempDashBoard2.Columns.Add("CREATED", typeof(DateTime));
            ldtTempDashBoard2.Columns.Add("LASTMODIFIED", typeof(DateTime));
            ldtTempDashBoard2.Columns.Add("CODE", typeof(string));
            ldtTempDashBoard2.Columns.Add("DESCRIPTION", typeof(string));
            ldtTempDashBoard2.Columns.Add("BALANCE", typeof(decimal));
            ldtTempDashBoard2.Columns.Add("PERIOD", typeof(string));
            ldtTempDashBoard2.Columns.Add("OVERDUEDESCRIPTION", typeof(string));
            ldtTempDashBoard2.Columns.Add("CREDITLIMIT", typeof(decimal));
            ldtTempDashBoard2.Columns.Add("OVERDUE", typeof(decimal));

            // Clients and suppliers are ranked separately and appended to the same table.
            ObtenerDatosAgrupadosAccounts(tcEmpresa, ldtTempDashBoard1, ref ldtTempDashBoard2, ClienteProveedor.Cliente);
            ObtenerDatosAgrupadosAccounts(tcEmpresa, ldtTempDashBoard1, ref ldtTempDashBoard2, ClienteProveedor.Proveedor);
        }

        /// <summary>
        /// Obtiene los datos agrupados de clientes y proveedores
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard1"></param>
        /// <param name="ldtTempDashBoard2"></param>
        /// <param name="tnTipo"></param>
        private void ObtenerDatosAgrupadosAccounts(string tcEmpresa, DataTable ldtTempDashBoard1, ref DataTable ldtTempDashBoard2, ClienteProveedor tnTipo)
        {
            DataView dv = new DataView();
            dv.Table = ldtTempDashBoard1;
            // Keeps only client and supplier rows (TYPE 1 or 2), dropping the widget rows appended
            // by CrearEjecutarWidgetsRatios.
            dv.RowFilter = "TYPE = '1' OR " + "TYPE" + "='2'";
            // Rebinding the parameter to a filtered copy leaves the caller's table unchanged.
            ldtTempDashBoard1 = dv.ToTable();

            // Yields one row per account and bucket; balance and credit limit are in the key but
            // are set per code, so they do not split an account's rows. Max of TOTALPERIODACCOUNT
            // picks the per-code per-bucket sum, which is the same on every row of the group.
            // Sorting by bucket and then by that total, largest first, puts the biggest amounts of
            // each bucket at the top.
            DataTable ldtTempDashBoard = ldtTempDashBoard1.AsEnumerable()
                .GroupBy(a => new
                {
                    company = a.Field<string>("COMPANY"),
                    code = a.Field<string>("CODE"),
                    period = a.Field<string>("PERIOD"),
                    overduedescription = a.Field<string>("OVERDUEDESCRIPTION"),
                    acc_desc = a.Field<string>("ACC_DESC"),
                    tipo = a.Field<int>("TYPE"),
                    balance = a.Field<decimal>("BALANCE"),
                    creditlimit = a.Field<decimal>("CREDITLIMIT")
                })
                .Select(grp => new
                {
                    company = grp.Key.company,
                    code = grp.Key.code,
                    acc_desc = grp.Key.acc_desc,
                    period = grp.Key.period,
                    overduedescription = grp.Key.overduedescription,
                    tipo = grp.Key.tipo,
                    balance = grp.Key.balance,
                    creditlimit = grp.Key.creditlimit,
                    totalperiodaccount = grp.Max(d => d.Field<decimal>("TOTALPERIODACCOUNT"))
                })
                .Where(selection => selection.tipo == Convert.ToInt32(tnTipo) && selection.company == tcEmpresa).OrderBy(selection => selection.period).ThenByDescending(selection => selection.totalperiodaccount).__CopyToDataTable();
            // Each bucket Over0 to Over3 is ranked on its own, so one account can hold different
            // ranks in different buckets.
            for (int i = 0; i <= 3; i++)
            {
                DataRow[] ldrTempDashboard = ldtTempDashBoard.Select("period = 'Over" + i + "'");
                List<string> codigosAñadidos = new List<string>();
                // lnRank counts from 1; the break once it reaches 6 caps the named entries at five
                // per bucket.
                int lnRank = 1;
                foreach (DataRow ldrCliProv in ldrTempDashboard)
                {
                    if (lnRank == 6)
                    {
                        break;
                    }
                    // Codes collected here are excluded when the Other row is built.
                    codigosAñadidos.Add(Convert.ToString(ldrCliProv["code"]));
                    DataRow ldrNewRow = ldtTempDashBoard2.NewRow();
                    ldrNewRow["COMPANY"] = ldrCliProv["company"];
                    ldrNewRow["RANK"] = Convert.ToString(lnRank);
                    ldrNewRow["TYPE"] = Convert.ToString((int)tnTipo);
                    // Uppercase SHA1 of company, type, rank and bucket, so the id depends on the
                    // position and not on which account holds it.
                    ldrNewRow["ID"] = FUNCTIONS._SHA1(ldrCliProv["company"] + Convert.ToString((int)tnTipo) + Convert.ToString(lnRank) + ldrCliProv["period"]).ToUpper();
                    ldrNewRow["CREATED"] = DateTime.Now;
                    ldrNewRow["LASTMODIFIED"] = DateTime.Now;
                    ldrNewRow["CODE"] = ldrCliProv["code"];
                    ldrNewRow["DESCRIPTION"] = ldrCliProv["acc_desc"];
                    ldrNewRow["BALANCE"] = ldrCliProv["balance"];
                    ldrNewRow["PERIOD"] = ldrCliProv["period"];
                    ldrNewRow["OVERDUEDESCRIPTION"] = ldrCliProv["overduedescription"];
                    ldrNewRow["CREDITLIMIT"] = ldrCliProv["creditlimit"];
                    ldrNewRow["OVERDUE"] = ldrCliProv["totalperiodaccount"];
                    ldtTempDashBoard2.Rows.Add(ldrNewRow);
                    lnRank++;
                }
                // lnRank only reaches 6 when the bucket had at least five rows; the remaining
                // rows, if any, are then summed into one rank 6 row. For example totals 900, 500,
                // 400, 300, 200, 150 and 50 give ranks 1 to 5 for the first five and an Other row
                // of 200. With exactly five rows the remainder is empty and no Other row is
                // written.
                if (lnRank == 6)
                {
                    ldtTempDashBoard.TableName = "Agrupados";
                    DataTable ldtTempDashBoard4 = new DataTable();

                    DataView dv2 = new DataView();
                    dv2.Table = ldtTempDashBoard;
                    // The filter keeps this bucket and excludes each of the five codes one by one,
                    // inserting them into the expression as quoted literals.
                    string lcFilter = "PERIOD = 'Over" + i + "'";
                    foreach (string codigo in codigosAñadidos)
                    {
                        lcFilter += " AND ";
                        lcFilter += "CODE" + " <> '" + codigo + "'";
                    }
                    dv2.RowFilter = lcFilter;

                    // The remaining rows are grouped by company, bucket, label and type and their
                    // totals summed; with company and type fixed and the bucket filtered, at most
                    // one group remains.
                    ldtTempDashBoard4 = dv2.ToTable().AsEnumerable()
                        .GroupBy(a => new
                        {
                            company = a.Field<string>("company"),
                            period = a.Field<string>("period"),
                            overduedescription = a.Field<string>("overduedescription"),
                            tipo = a.Field<int>("tipo")
                        })
                        .Select(grp => new
                        {
                            company = grp.Key.company,
                            period = grp.Key.period,
                            overduedescription = grp.Key.overduedescription,
                            tipo = grp.Key.tipo,
                            totalperiodaccount = grp.Sum(d => d.Field<decimal>("totalperiodaccount"))
                        })
                        .Where(selection => selection.tipo == Convert.ToInt32(tnTipo) && selection.company == tcEmpresa).OrderBy(selection => selection.period).__CopyToDataTable();

                    if (ldtTempDashBoard4 != null && ldtTempDashBoard4.Rows.Count > 0)
                    {
                        DataRow ldrNewRow = ldtTempDashBoard2.NewRow();
                        ldrNewRow["COMPANY"] = ldtTempDashBoard4.Rows[0]["company"];
                        ldrNewRow["RANK"] = Convert.ToString(6);
                        ldrNewRow["TYPE"] = Convert.ToString((int)tnTipo);
                        ldrNewRow["ID"] = FUNCTIONS._SHA1(ldtTempDashBoard4.Rows[0]["company"] + Convert.ToString((int)tnTipo) + Convert.ToString(6) + ldtTempDashBoard4.Rows[0]["period"]).ToUpper();
                        ldrNewRow["CREATED"] = DateTime.Now;
                        ldrNewRow["LASTMODIFIED"] = DateTime.Now;
                        // The Other row has fixed CODE and DESCRIPTION, zero BALANCE and
                        // CREDITLIMIT, and the summed remainder as OVERDUE.
                        ldrNewRow["CODE"] = "Other";
                        ldrNewRow["DESCRIPTION"] = "Otros";
                        ldrNewRow["BALANCE"] = 0;
                        ldrNewRow["PERIOD"] = ldtTempDashBoard4.Rows[0]["period"];
                        ldrNewRow["OVERDUEDESCRIPTION"] = ldtTempDashBoard4.Rows[0]["overduedescription"];
                        ldrNewRow["CREDITLIMIT"] = 0;
                        ldrNewRow["OVERDUE"] = ldtTempDashBoard4.Rows[0]["totalperiodaccount"];
                        ldtTempDashBoard2.Rows.Add(ldrNewRow);
                    }

                }
            }
        }

        #endregion

        #region Tabla Gráficos

        /// <summary>
        /// Rellena la tabla de los gráficos
        /// </summary>
        /// <param name="tcEmpresa"></param>
        private void CreateTemporaryTableDashBoardGraphics(string tcEmpresa)
        {
            DataTable ldtTempDashBoard3 = new DataTable();
            // All four series and the padding are gathered in one table before a single bulk copy.
            ObtenerDatosGraficas(tcEmpresa, ref ldtTempDashBoard3);
            GuardarTablaTemporal("DashboardGraphics", ldtTempDashBoard3);
        }

        /// <summary>
        /// Rellena los datos de la tabla para los ingresos
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard3"></param>
        private void DatosGraficasRevenue(string tcEmpresa, ref DataTable ldtTempDashBoard3)
        {
            // wd_periodoini is the start of the open accounting period; months of the window
            // before it are read from the previous year's ASIENTOS table.
            DateTime ldPeriodIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
            DateTime ldPeriodFin = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin");
            // Same twelve-month window as the forecast queries, ending on the last day of the
            // current month.
            int tnMesDesde = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoDesde = DateTime.Today.Month < 12 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            int tnMesHasta = DateTime.Today.Month;
            DateTime ldDateFrom = new DateTime(tnAnyoDesde, tnMesDesde, 1);
            DateTime ldDateTo = new DateTime(DateTime.Today.Year, tnMesHasta, DateTime.DaysInMonth(DateTime.Today.Year, tnMesHasta));

            string lcDate = string.Empty, lcDatePrevious = string.Empty;
            DataTable ldtTempDashBoard3Y1Balance = new DataTable(), ldtTempDashBoard3Y2Balance = new DataTable();

            // The window is split only when it starts before the open period: the part before
            // wd_periodoini comes from year wc_any minus 1 and the rest from the current GESTION
            // database. For example with the period starting in month 1 of Y and today in month 5
            // of Y, months 6 to 12 of Y-1 come from the previous year and months 1 to 5 of Y from
            // the current one.
            if (ldDateFrom < ldPeriodIni)
            {
                string lcDBName = string.Empty;
                int year = Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")) - 1;
                // The previous year is queried only when DB._oAliasDB holds a non-blank entry for
                // that year; otherwise those months stay without data and are later padded with
                // zeros.
                DB._oAliasDB.TryGetValue(year.ToString(), out lcDBName);
                if (!string.IsNullOrWhiteSpace(lcDBName))
                {
                    // The upper bound is exclusive here and the current-year part starts at
                    // ldPeriodIni, so no day is read twice.
                    lcDate = " AND A.FECHA >= " + DB.SQLString(ldDateFrom) + " AND A.FECHA < " + DB.SQLString(ldPeriodIni);

                    // Four UNION branches, one per account group chosen by prefix, each summing
                    // credit minus debit per company and month so credit balances come out
                    // positive. MONTH is the year, a dash and the zero-padded month, so month 3
                    // gives Y-03, the same format used in every other table.
                    DB.SQLExec($@"(SELECT A.EMPRESA AS [COMPANY], " +
                    "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                    "GETDATE() AS [CREATED], " +
                    "GETDATE() AS [LASTMODIFIED], " +
                    "'Chartofaccounts1' AS [CODE], " +
                    "'Ingresos propios de actividad' AS [DESCRIPTION], " +
                    "SUM(A.HABER) - SUM(A.DEBE) AS [AMOUNT], " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                    "1 AS [TYPE] " +
                $"FROM {DB.SQLDatabase(year.ToString(), "ASIENTOS")} AS A " +
                $"WHERE A.CUENTA LIKE '70%' AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                    "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                    "GETDATE() AS [CREATED], " +
                    "GETDATE() AS [LASTMODIFIED], " +
                    "'Chartofaccounts2' AS [CODE], " +
                    "'Ingresos no ligados a actividad' AS [DESCRIPTION], " +
                    "SUM(A.HABER) - SUM(A.DEBE) AS [AMOUNT], " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                    "1 AS [TYPE] " +
                $"FROM {DB.SQLDatabase(year.ToString(), "ASIENTOS")} AS A " +
                $"WHERE (A.CUENTA LIKE '73%' OR A.CUENTA LIKE '74%') AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                    "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                    "GETDATE() AS [CREATED], " +
                    "GETDATE() AS [LASTMODIFIED], " +
                    "'Chartofaccounts3' AS [CODE], " +
                    "'Ingresos financieros' AS [DESCRIPTION], " +
                    "SUM(A.HABER) - SUM(A.DEBE) AS [AMOUNT], " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                    "1 AS [TYPE] " +
                $"FROM {DB.SQLDatabase(year.ToString(), "ASIENTOS")} AS A " +
                $"WHERE A.CUENTA LIKE '76%' AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                    "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                    "GETDATE() AS [CREATED], " +
                    "GETDATE() AS [LASTMODIFIED], " +
                    "'Chartofaccountsrest' AS [CODE], " +
                    "'Otros ingresos' AS [DESCRIPTION], " +
                    "SUM(A.HABER) - SUM(A.DEBE) AS [AMOUNT], " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                    "1 AS [TYPE] " +
                $"FROM {DB.SQLDatabase(year.ToString(), "ASIENTOS")} AS A " +
                $"WHERE LEFT(A.CUENTA, 2) IN ('71', '75', '77', '79') AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)))" +
                $" ORDER BY CODE, MONTH ", ref ldtTempDashBoard3Y2Balance);
                }
                // Even when no previous-year database is found, the current-year query starts at
                // ldPeriodIni and never earlier.
                lcDate = " AND A.FECHA >= " + DB.SQLString(ldPeriodIni) + " AND A.FECHA <= " + DB.SQLString(ldDateTo);
            }
            else
            {
                // When the window starts inside the open period the whole window is read from the
                // current year.
                lcDate = " AND A.FECHA >= " + DB.SQLString(ldDateFrom) + " AND A.FECHA <= " + DB.SQLString(ldDateTo);
            }

            // Same four branches run against the current year's ASIENTOS with the date range
            // chosen above.
            DB.SQLExec($@"(SELECT A.EMPRESA AS [COMPANY], " +
                    "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                    "GETDATE() AS [CREATED], " +
                    "GETDATE() AS [LASTMODIFIED], " +
                    "'Chartofaccounts1' AS [CODE], " +
                    "'Ingresos propios de actividad' AS [DESCRIPTION], " +
                    "SUM(A.HABER) - SUM(A.DEBE) AS [AMOUNT], " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                    "1 AS [TYPE] " +
                $"FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} AS A " +
                $"WHERE A.CUENTA LIKE '70%' AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                    "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                    "GETDATE() AS [CREATED], " +
                    "GETDATE() AS [LASTMODIFIED], " +
                    "'Chartofaccounts2' AS [CODE], " +
                    "'Ingresos no ligados a actividad' AS [DESCRIPTION], " +
                    "SUM(A.HABER) - SUM(A.DEBE) AS [AMOUNT], " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                    "1 AS [TYPE] " +
                $"FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} AS A " +
                $"WHERE (A.CUENTA LIKE '73%' OR A.CUENTA LIKE '74%') AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                    "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                    "GETDATE() AS [CREATED], " +
                    "GETDATE() AS [LASTMODIFIED], " +
                    "'Chartofaccounts3' AS [CODE], " +
                    "'Ingresos financieros' AS [DESCRIPTION], " +
                    "SUM(A.HABER) - SUM(A.DEBE) AS [AMOUNT], " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                    "1 AS [TYPE] " +
                $"FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} AS A " +
                $"WHERE A.CUENTA LIKE '76%' AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                    "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                    "GETDATE() AS [CREATED], " +
                    "GETDATE() AS [LASTMODIFIED], " +
                    "'Chartofaccountsrest' AS [CODE], " +
                    "'Otros ingresos' AS [DESCRIPTION], " +
                    "SUM(A.HABER) - SUM(A.DEBE) AS [AMOUNT], " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                    "1 AS [TYPE] " +
                $"FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} AS A " +
                $"WHERE LEFT(A.CUENTA, 2) IN ('71', '75', '77', '79') AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                    "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)))" +
                $" ORDER BY CODE, MONTH ", ref ldtTempDashBoard3Y1Balance);

            // Merging appends the previous-year rows; the two date ranges do not overlap, so no
            // month appears twice for one code.
            ldtTempDashBoard3Y1Balance.Merge(ldtTempDashBoard3Y2Balance);
            DataView dv = ldtTempDashBoard3Y1Balance.DefaultView;
            dv.Sort = " CODE, MONTH";
            // Sorting by CODE and MONTH only fixes the row order within the merged result.
            ldtTempDashBoard3Y1Balance = dv.ToTable();
            ldtTempDashBoard3.Merge(ldtTempDashBoard3Y1Balance);
        }

        /// <summary>
        /// Rellena los datos de la tabla para los gastos
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard3"></param>
        private void DatosGraficasExpenses(string tcEmpresa, ref DataTable ldtTempDashBoard3)
        {
            DateTime ldPeriodIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
            DateTime ldPeriodFin = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin");
            int tnMesDesde = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoDesde = DateTime.Today.Month < 12 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            int tnMesHasta = DateTime.Today.Month;
            DateTime ldDateFrom = new DateTime(tnAnyoDesde, tnMesDesde, 1);
            DateTime ldDateTo = new DateTime(DateTime.Today.Year, tnMesHasta, DateTime.DaysInMonth(DateTime.Today.Year, tnMesHasta));
            string lcDate = string.Empty, lcDatePrevious = string.Empty;
            DataTable ldtTempDashBoard3Y1 = new DataTable(), ldtTempDashBoard3Y2 = new DataTable();

            // Same split between previous and current year as in DatosGraficasRevenue, with the
            // same alias check and exclusive bound.
            if (ldDateFrom < ldPeriodIni)
            {
                string lcDBName = string.Empty;
                int year = Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")) - 1;
                DB._oAliasDB.TryGetValue(year.ToString(), out lcDBName);
                if (!string.IsNullOrWhiteSpace(lcDBName))
                {
                    lcDate = " AND A.FECHA >= " + DB.SQLString(ldDateFrom) + " AND A.FECHA < " + DB.SQLString(ldPeriodIni);

                    // Expense branches sum debit minus credit so debit balances come out positive,
                    // tagged TYPE 2, with one branch per group of expense prefixes.
                    DB.SQLExec($@"(SELECT A.EMPRESA AS [COMPANY], " +
                        "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                        "GETDATE() AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "'Chartofaccounts1' AS [CODE], " +
                        "'Gastos propios de actividad' AS [DESCRIPTION], " +
                        "SUM(A.DEBE) - SUM(A.HABER) AS [AMOUNT], " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                        "2 AS [TYPE] " +
                $"FROM {DB.SQLDatabase(year.ToString(), "ASIENTOS")} AS A " +
                $"WHERE A.CUENTA LIKE '60%' AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                        "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                        "GETDATE() AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "'Chartofaccounts2' AS [CODE], " +
                        "'Gastos no ligados a actividad' AS [DESCRIPTION], " +
                        "SUM(A.DEBE) - SUM(A.HABER) AS [AMOUNT], " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                        "2 AS [TYPE] " +
                $"FROM {DB.SQLDatabase(year.ToString(), "ASIENTOS")} AS A " +
                $"WHERE (A.CUENTA LIKE '62%' OR A.CUENTA LIKE '64%') AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                        "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                        "GETDATE() AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "'Chartofaccounts3' AS [CODE], " +
                        "'Gastos financieros' AS [DESCRIPTION], " +
                        "SUM(A.DEBE) - SUM(A.HABER) AS [AMOUNT], " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                        "2 AS [TYPE] " +
                $"FROM {DB.SQLDatabase(year.ToString(), "ASIENTOS")} AS A " +
                $"WHERE A.CUENTA LIKE '66%' AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                        "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                        "GETDATE() AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "'Chartofaccountsrest' AS [CODE], " +
                        "'Otros gastos' AS [DESCRIPTION], " +
                        "SUM(A.DEBE) - SUM(A.HABER) AS [AMOUNT], " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                        "2 AS [TYPE] " +
                $"FROM {DB.SQLDatabase(year.ToString(), "ASIENTOS")} AS A " +
                $"WHERE LEFT(A.CUENTA, 2) IN ('61', '63', '65', '67', '68', '69') AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)))" +
                $" ORDER BY CODE, MONTH ", ref ldtTempDashBoard3Y2);
                }
                // The current-year part starts at ldPeriodIni, whether or not the previous year
                // could be read.
                lcDate = " AND A.FECHA >= " + DB.SQLString(ldPeriodIni) + " AND A.FECHA <= " + DB.SQLString(ldDateTo);
            }
            else
            {
                lcDate = " AND A.FECHA >= " + DB.SQLString(ldDateFrom) + " AND A.FECHA <= " + DB.SQLString(ldDateTo);
            }

            // Same four expense branches against the current year's ASIENTOS with the range chosen
            // above.
            DB.SQLExec($@"(SELECT A.EMPRESA AS [COMPANY], " +
                        "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                        "GETDATE() AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "'Chartofaccounts1' AS [CODE], " +
                        "'Gastos propios de actividad' AS [DESCRIPTION], " +
                        "SUM(A.DEBE) - SUM(A.HABER) AS [AMOUNT], " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                        "2 AS [TYPE] " +
                $"FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} AS A " +
                $"WHERE A.CUENTA LIKE '60%' AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                        "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                        "GETDATE() AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "'Chartofaccounts2' AS [CODE], " +
                        "'Gastos no ligados a actividad' AS [DESCRIPTION], " +
                        "SUM(A.DEBE) - SUM(A.HABER) AS [AMOUNT], " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                        "2 AS [TYPE] " +
                $"FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} AS A " +
                $"WHERE (A.CUENTA LIKE '62%' OR A.CUENTA LIKE '64%') AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                        "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                        "GETDATE() AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "'Chartofaccounts3' AS [CODE], " +
                        "'Gastos financieros' AS [DESCRIPTION], " +
                        "SUM(A.DEBE) - SUM(A.HABER) AS [AMOUNT], " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                        "2 AS [TYPE] " +
                $"FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} AS A " +
                $"WHERE A.CUENTA LIKE '66%' AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) " +

                $"UNION " +

                $"SELECT A.EMPRESA AS [COMPANY], " +
                        "CONVERT(VARCHAR(50), NEWID()) AS [ID], " +
                        "GETDATE() AS [CREATED], " +
                        "GETDATE() AS [LASTMODIFIED], " +
                        "'Chartofaccountsrest' AS [CODE], " +
                        "'Otros gastos' AS [DESCRIPTION], " +
                        "SUM(A.DEBE) - SUM(A.HABER) AS [AMOUNT], " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)) AS [MONTH], " +
                        "2 AS [TYPE] " +
                $"FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} AS A " +
                $"WHERE LEFT(A.CUENTA, 2) IN ('61', '63', '65', '67', '68', '69') AND A.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                $"{lcDate} " +
                $"GROUP BY A.EMPRESA, " +
                        "CONCAT(YEAR(A.FECHA), '-', RIGHT('0' + RTRIM(MONTH(A.FECHA)), 2)))" +
                $" ORDER BY CODE, MONTH ", ref ldtTempDashBoard3Y1);

            // Previous-year rows are appended and the result sorted by CODE and MONTH before
            // joining the shared table.
            ldtTempDashBoard3Y1.Merge(ldtTempDashBoard3Y2);
            DataView dv = ldtTempDashBoard3Y1.DefaultView;
            dv.Sort = " CODE, MONTH";
            ldtTempDashBoard3Y1 = dv.ToTable();
            ldtTempDashBoard3.Merge(ldtTempDashBoard3Y1);
        }

        /// <summary>
        /// Rellena los datos de la tabla para los presupuestos de los ingresos
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard3"></param>
        private void DatosGraficasRevenueBudget(string tcEmpresa, ref DataTable ldtTempDashBoard3)
        {
            DateTime ldPeriodIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
            DateTime ldPeriodFin = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin");
            int tnMesDesde = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoDesde = DateTime.Today.Month < 12 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            int tnMesHasta = DateTime.Today.Month;
            DateTime ldDateFrom = new DateTime(tnAnyoDesde, tnMesDesde, 1);
            DateTime ldDateTo = new DateTime(DateTime.Today.Year, tnMesHasta, DateTime.DaysInMonth(DateTime.Today.Year, tnMesHasta));
            string lcDate = string.Empty, lcDatePrevious = string.Empty;
            DataTable ldtTempDashBoard3Y1Budget = new DataTable(), ldtTempDashBoard3Y2Budget = new DataTable();
            // wc_any gives the year written into MONTH for current-year budget rows; the previous
            // year is that value minus one.
            string year = EW_GLOBAL._GetVariable("wc_any").ToString();
            // The previous year's budget is read only when the window starts before the open
            // period and an alias for that year exists.
            if (ldDateFrom < ldPeriodIni)
            {
                string lcDBName = string.Empty;
                int tnYear = Convert.ToInt16(year) - 1;
                DB._oAliasDB.TryGetValue(tnYear.ToString(), out lcDBName);
                if (!string.IsNullOrWhiteSpace(lcDBName))
                {
                    // Budget of the previous year.
                    DB.SQLExec($@"SELECT {DB.SQLString(tcEmpresa)} AS [COMPANY], CONVERT(VARCHAR(50), NEWID()) AS [ID], GETDATE() AS [CREATED], GETDATE() AS [LASTMODIFIED], 'Budget' AS [CODE], 'Presupuesto' AS [DESCRIPTION], SUM(amount) AS [AMOUNT], CONVERT(CHAR(4), {tnYear.ToString()}) +'-' + (CASE WHEN budgetMonths = 'ENE' THEN '01' WHEN budgetMonths = 'FEB' THEN '02' WHEN budgetMonths = 'MAR' THEN '03' WHEN budgetMonths = 'ABR' THEN '04' WHEN budgetMonths = 'MAY' THEN '05' WHEN budgetMonths = 'JUN' THEN '06' WHEN budgetMonths = 'JUL' THEN '07' WHEN budgetMonths = 'AGO' THEN '08' WHEN budgetMonths = 'SEP' THEN '09' WHEN budgetMonths = 'OCT' THEN '10' WHEN budgetMonths = 'NOV' THEN '11' WHEN budgetMonths = 'DIC' THEN '12' END) AS [MONTH], 3 AS [TYPE] FROM (SELECT ENE, FEB, MAR, ABR, MAY, JUN, JUL, AGO, SEP, OCT, NOV, DIC " +
                        $" FROM {DB.SQLDatabase(tnYear.ToString(), "CONTAPRE2")} AS C2 INNER JOIN {DB.SQLDatabase(tnYear.ToString(), "CONTAPRE1")} AS C1 ON C1.CODIGO = C2.PRESUP" +
                        $" WHERE C1.DASH_BUD = 1 AND C1.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                        $" AND  LEFT(C2.CUENTA, 2) IN('70', '71', '73', '74', '75', '76', '77', '79')" +
                        $"  ) AS presus UNPIVOT(AMOUNT FOR budgetMonths IN(ENE, FEB, MAR, ABR, MAY, JUN, JUL, AGO, SEP, OCT, NOV, DIC)) AS unpiv " +
                        $" GROUP BY unpiv.budgetMonths", ref ldtTempDashBoard3Y2Budget);
                }
            }
            // Budget of the current year.
            DB.SQLExec($@"SELECT {DB.SQLString(tcEmpresa)} AS [COMPANY], CONVERT(VARCHAR(50), NEWID()) AS [ID], GETDATE() AS [CREATED], GETDATE() AS [LASTMODIFIED], 'Budget' AS [CODE], 'Presupuesto' AS [DESCRIPTION], SUM(amount) AS [AMOUNT], CONVERT(CHAR(4), {DB.SQLString(year)}) +'-' + (CASE WHEN budgetMonths = 'ENE' THEN '01' WHEN budgetMonths = 'FEB' THEN '02' WHEN budgetMonths = 'MAR' THEN '03' WHEN budgetMonths = 'ABR' THEN '04' WHEN budgetMonths = 'MAY' THEN '05' WHEN budgetMonths = 'JUN' THEN '06' WHEN budgetMonths = 'JUL' THEN '07' WHEN budgetMonths = 'AGO' THEN '08' WHEN budgetMonths = 'SEP' THEN '09' WHEN budgetMonths = 'OCT' THEN '10' WHEN budgetMonths = 'NOV' THEN '11' WHEN budgetMonths = 'DIC' THEN '12' END) AS [MONTH], 3 AS [TYPE] FROM (SELECT ENE, FEB, MAR, ABR, MAY, JUN, JUL, AGO, SEP, OCT, NOV, DIC " +
                        $" FROM {DB.SQLDatabase("GESTION", "CONTAPRE2")} AS C2 INNER JOIN {DB.SQLDatabase("GESTION", "CONTAPRE1")} AS C1 ON C1.CODIGO = C2.PRESUP" +
                        $" WHERE C1.DASH_BUD = 1 AND C1.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                        $" AND  LEFT(C2.CUENTA, 2) IN('70', '71', '73', '74', '75', '76', '77', '79')" +
                        $"  ) AS presus UNPIVOT(AMOUNT FOR budgetMonths IN(ENE, FEB, MAR, ABR, MAY, JUN, JUL, AGO, SEP, OCT, NOV, DIC)) AS unpiv " +
                        $" GROUP BY unpiv.budgetMonths", ref ldtTempDashBoard3Y1Budget);
            // Each query unpivots the twelve monthly columns ENE to DIC of budgets with DASH_BUD =
            // 1 into rows, sums them per month and labels them year-MM with TYPE 3; a full year
            // comes back from each, so the filter below trims them to the window.
            ldtTempDashBoard3Y1Budget.Merge(ldtTempDashBoard3Y2Budget);
            DataView dv = ldtTempDashBoard3Y1Budget.DefaultView;
            dv.Sort = " MONTH";
            ldtTempDashBoard3Y1Budget = dv.ToTable();
            // The bounds are year-MM strings of the window's first month and the current month;
            // their fixed width lets plain string comparison order them. For example today in
            // month 5 of Y keeps (Y-1)-06 through Y-05 and drops months 06 to 12 of the current
            // budget.
            string lcMesFechaIni = (ldDateFrom.Year).ToString() + '-' + (ldDateFrom.Month).ToString("00");
            string lcMesFechaFin = (DateTime.Today.Year).ToString() + '-' + (DateTime.Today.Month).ToString("00");
            DataView dv2 = ldtTempDashBoard3Y1Budget.DefaultView;
            dv2.RowFilter = "MONTH" + " >= " + DB.SQLString(lcMesFechaIni) + " AND " + "MONTH" + " <= " + DB.SQLString(lcMesFechaFin);
            ldtTempDashBoard3Y1Budget = dv2.ToTable();
            ldtTempDashBoard3.Merge(ldtTempDashBoard3Y1Budget);
        }

        /// <summary>
        /// Rellena los datos de la tabla para los presupuestos de los gastos
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard3"></param>
        private void DatosGraficasExpensesBudget(string tcEmpresa, ref DataTable ldtTempDashBoard3)
        {
            // Mirrors DatosGraficasRevenueBudget with TYPE 4 and the expense account prefixes 60
            // to 69.
            DateTime ldPeriodIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
            DateTime ldPeriodFin = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin");
            int tnMesDesde = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoDesde = DateTime.Today.Month < 12 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            int tnMesHasta = DateTime.Today.Month;
            DateTime ldDateFrom = new DateTime(tnAnyoDesde, tnMesDesde, 1);
            DateTime ldDateTo = new DateTime(DateTime.Today.Year, tnMesHasta, DateTime.DaysInMonth(DateTime.Today.Year, tnMesHasta));
            string lcDate = string.Empty, lcDatePrevious = string.Empty;
            DataTable ldtTempDashBoard3Y1Budget = new DataTable(), ldtTempDashBoard3Y2Budget = new DataTable();
            string year = EW_GLOBAL._GetVariable("wc_any").ToString();
            // The same conditions as for the revenue budget decide whether the previous year is
            // read.
            if (ldDateFrom < ldPeriodIni)
            {
                string lcDBName = string.Empty;
                int tnYear = Convert.ToInt16(year) - 1;
                DB._oAliasDB.TryGetValue(tnYear.ToString(), out lcDBName);
                if (!string.IsNullOrWhiteSpace(lcDBName))
                {
                    // Budget of the previous year.
                    DB.SQLExec($@"SELECT {DB.SQLString(tcEmpresa)} AS [COMPANY], CONVERT(VARCHAR(50), NEWID()) AS [ID], GETDATE() AS [CREATED], GETDATE() AS [LASTMODIFIED], 'Budget' AS [CODE], 'Presupuesto' AS [DESCRIPTION], SUM(amount) AS [AMOUNT], CONVERT(CHAR(4), {tnYear.ToString()}) +'-' + (CASE WHEN budgetMonths = 'ENE' THEN '01' WHEN budgetMonths = 'FEB' THEN '02' WHEN budgetMonths = 'MAR' THEN '03' WHEN budgetMonths = 'ABR' THEN '04' WHEN budgetMonths = 'MAY' THEN '05' WHEN budgetMonths = 'JUN' THEN '06' WHEN budgetMonths = 'JUL' THEN '07' WHEN budgetMonths = 'AGO' THEN '08' WHEN budgetMonths = 'SEP' THEN '09' WHEN budgetMonths = 'OCT' THEN '10' WHEN budgetMonths = 'NOV' THEN '11' WHEN budgetMonths = 'DIC' THEN '12' END) AS [MONTH], 4 AS [TYPE] FROM (SELECT ENE, FEB, MAR, ABR, MAY, JUN, JUL, AGO, SEP, OCT, NOV, DIC " +
                        $" FROM {DB.SQLDatabase(tnYear.ToString(), "CONTAPRE2")} AS C2 INNER JOIN {DB.SQLDatabase(tnYear.ToString(), "CONTAPRE1")} AS C1 ON C1.CODIGO = C2.PRESUP" +
                        $" WHERE C1.DASH_BUD = 1 AND C1.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                        $" AND  LEFT(C2.CUENTA, 2) IN('60', '61', '62', '63', '64', '65', '66', '67', '68', '69')" +
                        $"  ) AS presus UNPIVOT(AMOUNT FOR budgetMonths IN(ENE, FEB, MAR, ABR, MAY, JUN, JUL, AGO, SEP, OCT, NOV, DIC)) AS unpiv " +
                        $" GROUP BY unpiv.budgetMonths", ref ldtTempDashBoard3Y2Budget);
                }
            }
            // Budget of the current year.
            DB.SQLExec($@"SELECT {DB.SQLString(tcEmpresa)} AS [COMPANY], CONVERT(VARCHAR(50), NEWID()) AS [ID], GETDATE() AS [CREATED], GETDATE() AS [LASTMODIFIED], 'Budget' AS [CODE], 'Presupuesto' AS [DESCRIPTION], SUM(amount) AS [AMOUNT], CONVERT(CHAR(4), {DB.SQLString(year)}) +'-' + (CASE WHEN budgetMonths = 'ENE' THEN '01' WHEN budgetMonths = 'FEB' THEN '02' WHEN budgetMonths = 'MAR' THEN '03' WHEN budgetMonths = 'ABR' THEN '04' WHEN budgetMonths = 'MAY' THEN '05' WHEN budgetMonths = 'JUN' THEN '06' WHEN budgetMonths = 'JUL' THEN '07' WHEN budgetMonths = 'AGO' THEN '08' WHEN budgetMonths = 'SEP' THEN '09' WHEN budgetMonths = 'OCT' THEN '10' WHEN budgetMonths = 'NOV' THEN '11' WHEN budgetMonths = 'DIC' THEN '12' END) AS [MONTH], 4 AS [TYPE] FROM (SELECT ENE, FEB, MAR, ABR, MAY, JUN, JUL, AGO, SEP, OCT, NOV, DIC " +
                    $" FROM {DB.SQLDatabase("GESTION", "CONTAPRE2")} AS C2 INNER JOIN {DB.SQLDatabase("GESTION", "CONTAPRE1")} AS C1 ON C1.CODIGO = C2.PRESUP" +
                    $" WHERE C1.DASH_BUD = 1 AND C1.EMPRESA = {DB.SQLString(tcEmpresa)} " +
                    $" AND  LEFT(C2.CUENTA, 2) IN('60', '61', '62', '63', '64', '65', '66', '67', '68', '69')" +
                    $"  ) AS presus UNPIVOT(AMOUNT FOR budgetMonths IN(ENE, FEB, MAR, ABR, MAY, JUN, JUL, AGO, SEP, OCT, NOV, DIC)) AS unpiv " +
                    $" GROUP BY unpiv.budgetMonths", ref ldtTempDashBoard3Y1Budget);
            ldtTempDashBoard3Y1Budget.Merge(ldtTempDashBoard3Y2Budget);
            DataView dv = ldtTempDashBoard3Y1Budget.DefaultView;
            dv.Sort = " MONTH";
            ldtTempDashBoard3Y1Budget = dv.ToTable();
            string lcMesFechaIni = (ldDateFrom.Year).ToString() + '-' + (ldDateFrom.Month).ToString("00");
            string lcMesFechaFin = (DateTime.Today.Year).ToString() + '-' + (DateTime.Today.Month).ToString("00");
            DataView dv2 = ldtTempDashBoard3Y1Budget.DefaultView;
            // Same year-MM window filter as the revenue budget, keeping only the twelve months of
            // the window.
            dv2.RowFilter = "MONTH" + " >= " + DB.SQLString(lcMesFechaIni) + " AND " + "MONTH" + " <= " + DB.SQLString(lcMesFechaFin);
            ldtTempDashBoard3Y1Budget = dv2.ToTable();
            ldtTempDashBoard3.Merge(ldtTempDashBoard3Y1Budget);
        }

        /// <summary>
        /// Rellena los registros vacios de la tabla con los respectivos meses
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard3"></param>
        private void RellenarRegistrosVaciosGraphics(string tcEmpresa, ref DataTable ldtTempDashBoard3)
        {
            // The loop runs from the window's first month up to, but not including, the month
            // after the current one, giving twelve months; in month 12 of Y it starts at Y-01 and
            // stops before (Y+1)-01.
            int tnMesDesde = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoDesde = DateTime.Today.Month < 12 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            int tnMesHasta = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoHasta = DateTime.Today.Month < 12 ? DateTime.Today.Year : DateTime.Today.Year + 1;
            // Padded rows go into a copy and the existence checks use the sorted original, so
            // additions never affect them.
            DataTable ldtTempDashBoard4 = ldtTempDashBoard3.Copy();
            DataView dv = ldtTempDashBoard3.DefaultView;
            dv.Sort = " " + "COMPANY" + ", " + "TYPE" + ", " + "CODE" + ", " + "MONTH";
            ldtTempDashBoard3 = dv.ToTable();
            // i covers income (1) and expenses (2), each with four codes: Chartofaccounts1 to 3
            // and, for j = 4, Chartofaccountsrest.
            for (int i = 1; i <= 2; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    string lcCodigoActual = "Chartofaccounts" + (j < 4 ? j.ToString() : "rest");
                    int tnMes = tnMesDesde;
                    int tnAnyo = tnAnyoDesde;
                    while (!(tnMes == tnMesHasta && tnAnyo == tnAnyoHasta))
                    {
                        // A zero row is added for each code and month without data, so every
                        // series ends up with all twelve points.
                        if (ldtTempDashBoard3.Select("COMPANY = '" + tcEmpresa + "' AND " + "TYPE" + " = " + i + " AND " + "CODE" + " = '" + lcCodigoActual + "' AND MONTH = '" + (tnAnyo + "-" + tnMes.ToString("00")) + "'").Length == 0)
                        {
                            DataRow ldrNewRow = ldtTempDashBoard4.NewRow();
                            ldrNewRow["COMPANY"] = tcEmpresa;
                            ldrNewRow["TYPE"] = i;
                            // ID stays empty here and is replaced afterwards by
                            // RellenarPeriodMonthTypeIdGraphics.
                            ldrNewRow["ID"] = "";
                            ldrNewRow["CREATED"] = DateTime.Now;
                            ldrNewRow["LASTMODIFIED"] = DateTime.Now;
                            ldrNewRow["CODE"] = lcCodigoActual;
                            ldrNewRow["DESCRIPTION"] = (i == 1 ? _oDiccionarioPeriodsRevenue[lcCodigoActual] : _oDiccionarioPeriodsExpenses[lcCodigoActual]);
                            ldrNewRow["MONTH"] = tnAnyo + "-" + tnMes.ToString("00");
                            ldrNewRow["AMOUNT"] = 0.0m;
                            ldtTempDashBoard4.Rows.Add(ldrNewRow);
                        }
                        // Month step with wrap: (12 + 1) % 13 is 0, which becomes month 1 of the
                        // next year; any other month just adds one.
                        tnMes = (tnMes + 1) % 13;
                        if (tnMes == 0)
                        {
                            tnMes += 1;
                            tnAnyo += 1;
                        }
                    }
                }
            }
            // i covers the revenue (3) and expense (4) budgets, each with the single code Budget.
            for (int i = 3; i <= 4; i++)
            {
                string lcCodigoActual = "Budget";
                int tnMes = tnMesDesde;
                int tnAnyo = tnAnyoDesde;
                while (!(tnMes == tnMesHasta && tnAnyo == tnAnyoHasta))
                {
                    if (ldtTempDashBoard3.Select("COMPANY = '" + tcEmpresa + "' AND " + "TYPE" + " = " + i + " AND " + "CODE" + " = '" + lcCodigoActual + "' AND MONTH = '" + (tnAnyo + "-" + tnMes.ToString("00")) + "'").Length == 0)
                    {
                        DataRow ldrNewRow = ldtTempDashBoard4.NewRow();
                        ldrNewRow["COMPANY"] = tcEmpresa;
                        ldrNewRow["TYPE"] = i;
                        ldrNewRow["ID"] = "";
                        ldrNewRow["CREATED"] = DateTime.Now;
                        ldrNewRow["LASTMODIFIED"] = DateTime.Now;
                        ldrNewRow["CODE"] = lcCodigoActual;
                        // TYPE 3 takes the revenue label and TYPE 4 the expense label, both looked
                        // up with the Budget key.
                        ldrNewRow["DESCRIPTION"] = (i == 3 ? _oDiccionarioPeriodsRevenue[lcCodigoActual] : _oDiccionarioPeriodsExpenses[lcCodigoActual]);
                        ldrNewRow["MONTH"] = tnAnyo + "-" + tnMes.ToString("00");
                        ldrNewRow["AMOUNT"] = 0.0m;
                        ldtTempDashBoard4.Rows.Add(ldrNewRow);
                    }
                    tnMes = (tnMes + 1) % 13;
                    if (tnMes == 0)
                    {
                        tnMes += 1;
                        tnAnyo += 1;
                    }
                }
            }
            // The caller receives the copy with the added rows.
            ldtTempDashBoard3 = ldtTempDashBoard4;
        }

        /// <summary>
        /// Obtiene los datos para la tabla
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashBoard3"></param>
        private void ObtenerDatosGraficas(string tcEmpresa, ref DataTable ldtTempDashBoard3)
        {
            // Queries first, then padding, then ids: the ids have to come last so the padded rows
            // get one too.
            DatosGraficasRevenue(tcEmpresa, ref ldtTempDashBoard3);
            DatosGraficasExpenses(tcEmpresa, ref ldtTempDashBoard3);
            DatosGraficasRevenueBudget(tcEmpresa, ref ldtTempDashBoard3);
            DatosGraficasExpensesBudget(tcEmpresa, ref ldtTempDashBoard3);
            RellenarRegistrosVaciosGraphics(tcEmpresa, ref ldtTempDashBoard3);
            RellenarPeriodMonthTypeIdGraphics(tcEmpresa, ref ldtTempDashBoard3);
        }

        #endregion

        #region Tabla TempDashBoard4

        /// <summary>
        /// Rellena la tabla de Previsiones de cobro y pago con los datos agrupados
        /// </summary>
        /// <param name="tcEmpresa"></param>
        private void CreateTemporaryTableDashBoardRecPayGroup(string tcEmpresa)
        {
            DataTable ldtTempDashBoard4 = new DataTable();
            // Reads from the saved DashboardRecPay table, so this has to run after
            // CreateTemporaryTableDashboardRecPay in the same company iteration.
            ObtenerDatosRecPayGroup(tcEmpresa, ref ldtTempDashBoard4);
            RellenarRegistrosVaciosRecPayGroup(tcEmpresa, ref ldtTempDashBoard4);
            GuardarTablaTemporal("DashboardRecPayGroup", ldtTempDashBoard4);
        }

        /// <summary>
        /// Obtiene los datos de la tabla de Previsiones de cobro y pago agrupados
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="ldtTempDashboard4"></param>
        private void ObtenerDatosRecPayGroup(string tcEmpresa, ref DataTable ldtTempDashboard4)
        {
            DataTable ldtTempDashboard4Aux = new DataTable();
            // For each month and bucket of client rows, OVERDUE is the NETAMOUNT sum of all months
            // up to and including that month in the same bucket, a running total: Over0 amounts of
            // 100 in Y-01 and 50 in Y-02 give 100 and 150. ID takes the bucket's PERIODMONTHTYPEID
            // and DESCRIPTION its label; the month strings compare correctly because they are
            // fixed-width year-MM.
            DB.SQLExec($"SELECT {DB.SQLString(tcEmpresa)} as [COMPANY], " +
                "RTRIM(MAX(periodmonthtypeid)) AS [ID], " +
                "GETDATE() AS [CREATED], " +
                "GETDATE() AS [LASTMODIFIED], " +
                "RTRIM(month) AS [MONTH], " +
                "RTRIM(period) AS [PERIOD], " +
                "RTRIM(max(overduedescription)) as [DESCRIPTION], " +
                "1 as [TYPE], " +
                $"(select sum(netamount) FROM {DB.SQLDatabase("COMUNES", "DashboardRecPay")} T2 WHERE T2.type = '1' AND T2.COMPANY = {DB.SQLString(tcEmpresa)} AND T2.month <= T.month AND T2.period = T.period) as [OVERDUE] " +
                $"FROM {DB.SQLDatabase("COMUNES", "DashboardRecPay")} T WHERE T.type = '1' AND T.COMPANY = {DB.SQLString(tcEmpresa)} " +
                "GROUP BY MONTH, PERIOD", ref ldtTempDashboard4Aux);
            if (ldtTempDashboard4Aux != null)
            {
                // Clone copies only the schema and Merge then adds the client rows, giving a
                // separate table so ldtTempDashboard4Aux can be reused for the supplier query.
                ldtTempDashboard4 = ldtTempDashboard4Aux.Clone();
                ldtTempDashboard4.Merge(ldtTempDashboard4Aux);
                // Same running-total query for supplier rows, TYPE 2.
                DB.SQLExec($"SELECT {DB.SQLString(tcEmpresa)} as [COMPANY], " +
                    "RTRIM(MAX(periodmonthtypeid)) AS[ID], " +
                    "GETDATE() AS[CREATED], " +
                    "GETDATE() AS [LASTMODIFIED], " +
                    "RTRIM(month) AS [MONTH], " +
                    "RTRIM(period) AS [PERIOD], " +
                    "RTRIM(max(overduedescription)) as [DESCRIPTION], " +
                    "2 as [TYPE], " +
                $"(select sum(netamount) FROM {DB.SQLDatabase("COMUNES", "DashboardRecPay")} T2 WHERE T2.type = '2' AND T2.COMPANY = {DB.SQLString(tcEmpresa)} AND T2.month <= T.month AND T2.period = T.period) as [OVERDUE] " +
                $"FROM {DB.SQLDatabase("COMUNES", "DashboardRecPay")} T WHERE T.type = '2' AND T.COMPANY = {DB.SQLString(tcEmpresa)} " +
                "GROUP BY MONTH, PERIOD", ref ldtTempDashboard4Aux);
                if (ldtTempDashboard4Aux != null)
                {
                    ldtTempDashboard4.Merge(ldtTempDashboard4Aux);
                }
            }
        }

        /// <summary>
        /// Rellena los registros que no han sido rellenados de la tabla
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tdtTempDashBoard4"></param>
        private void RellenarRegistrosVaciosRecPayGroup(string tcEmpresa, ref DataTable tdtTempDashBoard4)
        {
            // Same twelve-month loop bounds as RellenarRegistrosVaciosGraphics.
            int tnMesDesde = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoDesde = DateTime.Today.Month < 12 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            int tnMesHasta = DateTime.Today.Month < 12 ? DateTime.Today.Month + 1 : 1;
            int tnAnyoHasta = DateTime.Today.Month < 12 ? DateTime.Today.Year : DateTime.Today.Year + 1;
            // Additions go into a copy while the lookups use the sorted original.
            DataTable ldtTempDashBoard4Copy = tdtTempDashBoard4.Copy();
            DataView dv = tdtTempDashBoard4.DefaultView;
            dv.Sort = " " + "COMPANY" + ", " + "TYPE" + ", " + "PERIOD" + ", " + "MONTH";
            tdtTempDashBoard4 = dv.ToTable();
            for (int i = 1; i <= 2; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int tnMes = tnMesDesde;
                    int tnAnyo = tnAnyoDesde;
                    // ldImporte carries the last running total seen in this bucket and restarts at
                    // 0 for each type and bucket.
                    decimal ldImporte = 0.0m;
                    while (!(tnMes == tnMesHasta && tnAnyo == tnAnyoHasta))
                    {
                        DataRow[] ldrFilasSeleccionadas = tdtTempDashBoard4.Select("COMPANY = '" + tcEmpresa + "' AND " + "TYPE" + " = " + i + " AND MONTH = '" + (tnAnyo + "-" + tnMes.ToString("00")) + "' AND PERIOD = 'Over" + j + "'");
                        // A missing month repeats the previous running total, since a month
                        // without rows adds nothing to the sum; months before the first data point
                        // get 0. For example Over2 with 300 in Y-02 and no row in Y-03 gets a Y-03
                        // row of 300.
                        if (ldrFilasSeleccionadas.Length == 0)
                        {
                            DataRow ldrNewRow = ldtTempDashBoard4Copy.NewRow();
                            ldrNewRow["COMPANY"] = tcEmpresa;
                            ldrNewRow["TYPE"] = i;
                            // ID is the uppercase SHA1 of company, type, bucket and month.
                            ldrNewRow["ID"] = FUNCTIONS._SHA1(tcEmpresa + Convert.ToString(i) + "Over" + Convert.ToString(j) + tnAnyo + "-" + tnMes.ToString("00")).ToUpper();
                            ldrNewRow["CREATED"] = DateTime.Now;
                            ldrNewRow["LASTMODIFIED"] = DateTime.Now;
                            ldrNewRow["MONTH"] = tnAnyo + "-" + tnMes.ToString("00");
                            ldrNewRow["PERIOD"] = "Over" + j;
                            ldrNewRow["DESCRIPTION"] = _oDiccionarioRecPay["Over" + j];
                            ldrNewRow["OVERDUE"] = ldImporte;
                            ldtTempDashBoard4Copy.Rows.Add(ldrNewRow);
                        }
                        else
                        {
                            // A month with data updates the carried total, which later missing
                            // months of the same bucket reuse.
                            ldImporte = Convert.ToDecimal(ldrFilasSeleccionadas[0]["OVERDUE"]);
                        }
                        tnMes = (tnMes + 1) % 13;
                        if (tnMes == 0)
                        {
                            tnMes += 1;
                            tnAnyo += 1;
                        }
                    }
                }
            }
            // The caller receives the copy including the padded months.
            tdtTempDashBoard4 = ldtTempDashBoard4Copy;
        }

        #endregion

        /// <summary>
        /// Inserta los datos en las tablas temporales
        /// </summary>
        /// <param name="tcTableName"></param>
        /// <param name="tdtDatos"></param>
        private void GuardarTablaTemporal(string tcTableName, DataTable tdtDatos)
        {
            // Uses the shared DB.Conexion; the destination is the dbo table of that name in the
            // COMUNES database.
            using (SqlBulkCopy copy = new SqlBulkCopy(DB.Conexion))
            {
                try
                {
                    copy.DestinationTableName = DB.DbComunes + ".[dbo]." + tcTableName;
                    // Columns are mapped by identical name, so every column of the DataTable has
                    // to exist in the destination table; their in-memory order does not matter.
                    foreach (DataColumn ldcDatoColumn in tdtDatos.Columns)
                    {
                        copy.ColumnMappings.Add(ldcDatoColumn.ColumnName, ldcDatoColumn.ColumnName);
                    }
                    copy.WriteToServer(tdtDatos);
                }
                catch (Exception ex)
                {
                    // Any failure is logged and swallowed, so the run carries on with the next
                    // step and company and the caller gets no sign of the failure.
                    DB.Registrar_Error(ex);
                }
            }
        }

        #endregion

        /// <summary>
        /// Values match the TYPE column of the forecast rows: 1 for receivables from clients and 2
        /// for payables to suppliers; the methods compare them through Convert.ToInt32.
        /// </summary>
        private enum ClienteProveedor
        {
            Cliente = 1,
            Proveedor = 2
        }

        /// <summary>
        /// The integer values feed the widget row ids in GuardarResultadoWidget, so changing them
        /// changes the stored ids.
        /// </summary>
        private enum TipoWidget
        {
            Income = 0,
            Expenses = 1,
            Netprofit = 2
        }
    }
}
