/*
 * Builds the inventory-item listing for the current company from the AMORTIZA tables, in one of
 * two shapes chosen by loChImprimirDetalle. In detail mode each item is joined to its per-period
 * amortization rows, and TratarListado adds running accumulated and net values. Otherwise items
 * are listed, optionally expanded by analytic plan rows, and TratarListado inserts bold account
 * header, subtotal and grand-total rows. _DataTable must run first: it fills the shared ldtResult
 * and lAnalitica, which the column, caption, width and mask members, the grid Shown handler and
 * _PrintPersonalize then read. The same checkbox and lAnalitica decide the report file and which
 * columns exist.
 */
using CallaBex.S50.ValidationsAttribute;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.amortiza.Negocio.Listados
{
    public class PartidasInventario : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Result table shared by _DataTable, TratarListado, the grid Shown handler and
        /// _PrintPersonalize. It is cleared and rebuilt on every _DataTable call.
        /// </summary>
        private DataTable ldtResult = new DataTable();

        /// <summary>
        /// Company code, refreshed at the start of each _DataTable call. Calcularporcentajena1
        /// reads it, so it is only valid after _DataTable has begun.
        /// </summary>
        private string lcEmpresa = string.Empty;
        /// <summary>
        /// Read once when the object is built. It is true only when the wl_secundar flag is set and
        /// wn_TipoProd is above zero. It gates the analytic columns and the inclusion filters.
        /// </summary>
        private readonly bool trabajaConPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0;

        /// <summary>
        /// When set together with analytic mode, level-1 percentages are computed by
        /// Calcularporcentajena1. When clear, the Shown handler hides both percentage columns.
        /// </summary>
        private readonly bool usarTantoPorciento = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));

        /// <summary>
        /// Extra entry appended after the detail-mode report columns.
        /// </summary>
        private readonly List<string> listaSaltoPagina = new List<string> { "GroupSageReports" };

        #region Propiedades

        /// <summary>
        /// Chooses the report template. Detail mode wins over analytic mode because the checkbox is
        /// tested first.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // Recomputes lAnalitica from the option and the global flag, so the template
                // matches even if _DataTable has not run yet.
                lAnalitica = _Opcion_Logico("lIncluirdetalleanal") && trabajaConPlanesAnaliticos;

                if (loChImprimirDetalle.Checked)
                    return "cuadroresumenamortizaciones.report";
                else if (lAnalitica)
                    return "partidasinventarioanalitica.report";
                else
                    return "partidasinventario.report";
            }
        }
        #endregion

        #region VARIABLES DE FORMULARIO
        /// <summary>
        /// Selects which date column receives the "Definido" date filter: index 0 uses fecha, 1
        /// uses bajainmo, 2 uses fin_amor. Any other index applies no date filter.
        /// </summary>
        private ewcombobox loCmbFechas = new ewcombobox();
        /// <summary>
        /// Index 0 keeps amortizable items (amortiza=1) and index 1 keeps the rest. Any other index
        /// applies no filter on amortiza.
        /// </summary>
        private ewcombobox loCmbAmortiza = new ewcombobox();
        /// <summary>
        /// Index 0 keeps items without a disposal date and index 1 keeps only disposed items. Any
        /// other index keeps both and also adds the bajainmo column to the list.
        /// </summary>
        private ewcombobox loCmbPartidas = new ewcombobox();
        /// <summary>
        /// When checked, the whole listing switches to the per-period amortization schedule: a
        /// different query, columns, captions, masks and report file.
        /// </summary>
        private ewcheckbox loChImprimirDetalle = new ewcheckbox();
        private ewcheckbox loChImprimirAnalitica = new ewcheckbox();
        private ewcheckbox loChNivel1 = new ewcheckbox();
        private ewcheckbox loChNivel2 = new ewcheckbox();
        /// <summary>
        /// Set by AplicarFiltrosInclusion to true when no level-1 analytic filter value was given.
        /// In that case items having any level-1 code are excluded.
        /// </summary>
        private bool loNivel1 = true;
        /// <summary>
        /// Set by AplicarFiltrosInclusion to true when no level-2 analytic filter value was given.
        /// It works like loNivel1, but for secnivel2.
        /// </summary>
        private bool loNivel2 = true;
        #endregion

        readonly string cEjercicio = string.Empty;
        /// <summary>
        /// Analytic-detail flag shared by _DataTable, TratarListado and the column, caption, width
        /// and mask members. Detail mode forces it to false.
        /// </summary>
        private bool lAnalitica;

        #region Datatable
        /// <summary>
        /// Rebuilds ldtResult from scratch. It builds a WHERE clause from the form filters, picks
        /// one of three queries, fills account names, then calls TratarListado to shape rows for
        /// display.
        /// </summary>
        public override DataTable _DataTable()
        {
            // Both rows and columns are cleared because the column set differs between modes and
            // between analytic and plain runs.
            ldtResult.Clear();
            ldtResult.Columns.Clear();
            lAnalitica = _Opcion_Logico("lIncluirdetalleanal") && trabajaConPlanesAnaliticos;
            lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            String lcsql = string.Empty;
            // The account filter is always the first condition, and the later fragments are
            // appended to it. Each fragment starts with AND, so it follows "p.empresa=..." in the
            // final query.
            String lcWhere = _Filtro_String(_Filtros, "CuentaContable", "p", "cuenta", _Operador_Condicional.And, false);
            // With no account filter, only accounts whose code starts with 2 are listed.
            if (string.IsNullOrEmpty(lcWhere)) lcWhere = " AND p.cuenta like '2%' ";

            switch (this.loCmbFechas.SelectedIndex)
            {
                case 0:
                    lcWhere += _Filtro_Fecha(_Filtros, "Definido", "p", "fecha");
                    break;
                case 1:
                    lcWhere += _Filtro_Fecha(_Filtros, "Definido", "p", "bajainmo");
                    break;
                case 2:
                    lcWhere += _Filtro_Fecha(_Filtros, "Definido", "p", "fin_amor");
                    break;
            }

            switch (this.loCmbPartidas.SelectedIndex)
            {
                case 0:
                    lcWhere += " AND p.bajainmo IS NULL ";
                    break;
                case 1:
                    lcWhere += " AND p.bajainmo IS NOT NULL ";
                    break;
            }

            // The reference filter applies in every mode.
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Referencia, "p", "referencia", _Operador_Condicional.And, false);

            switch (this.loCmbAmortiza.SelectedIndex)
            {
                case 0:
                    lcWhere += " AND p.amortiza=1 ";
                    break;
                case 1:
                    lcWhere += " AND p.amortiza=0 ";
                    break;
            }

            // Detail branch: one row per item and amortization period, from a LEFT JOIN. An item
            // with no period rows still appears once, with null cuotaamor.
            if (loChImprimirDetalle.Checked)
            {
                // Detail mode never shows the analytic breakdown. Clearing the flag keeps the
                // captions, widths and masks on their non-analytic branches.
                lAnalitica = false;
                #region Columnas Informe Detalle
                ldtResult.Columns.Add("cuenta", typeof(string));
                ldtResult.Columns.Add("nomcuenta", typeof(string));
                ldtResult.Columns.Add("referencia", typeof(string));
                ldtResult.Columns.Add("descripcion", typeof(string));
                ldtResult.Columns.Add("inici_amor", typeof(DateTime));
                ldtResult.Columns.Add("fin_amor", typeof(DateTime));
                ldtResult.Columns.Add("fecha", typeof(DateTime));
                ldtResult.Columns.Add("bajainmo", typeof(DateTime));
                ldtResult.Columns.Add("sfecha", typeof(string));
                ldtResult.Columns.Add("porcont", typeof(decimal));
                ldtResult.Columns.Add("importe", typeof(decimal));
                ldtResult.Columns.Add("totalcont", typeof(decimal));
                ldtResult.Columns.Add("cuotaamor", typeof(decimal));
                ldtResult.Columns.Add("acumulada", typeof(decimal));
                ldtResult.Columns.Add("valorneto", typeof(decimal));
                ldtResult.Columns.Add("periodo", typeof(string));
                ldtResult.Columns.Add("ejercicio", typeof(string));
                #endregion

                // In detail mode the analytic inclusion filter is applied whenever analytic plans
                // are in use, even though no analytic columns are shown.
                if (trabajaConPlanesAnaliticos)
                    lcWhere += AplicarFiltrosInclusion("p");

                #region Sql Select Informe Detalle
                // acumulada and valorneto come back as zero and nomcuenta and sfecha as empty.
                // TratarListado fills them. The ORDER BY on cuenta+referencia then periodo is what
                // lets it compute running totals per item.
                lcsql = "SELECT p.cuenta, " +
                        " p.cuenta as cuentahide, " +
                        " '' as nomcuenta , " +
                        " p.referencia as referencia, " +
                        " p.referencia as referenciahide, " +
                        " '' as descripcion, " +
                        " p.inici_amor as inici_amor, " +
                        " p.fin_amor as fin_amor, " +
                        " p.fecha as fecha, " +
                        " '' as sfecha, " +
                        " p.bajainmo, " +
                        " p.porcont as porcont, " +
                        " p.importe as importe, " +
                        " p.totalcont, " +
                        " i.importe as cuotaamor, " +
                        " i.periodo as periodo , " +
                        " 0.00 as acumulada, " +
                        " 0.00 as valorneto, " +
                        " i.ejercicio as ejercicio " +
                        " FROM " + DB.SQLDatabase("AMORTIZA", "partinve") + " p " +
                        " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "tabla_am") + " i ON p.cuenta = i.cuenta and p.referencia = i.referencia and p.empresa = i.empresa " +
                        " WHERE p.empresa=" + DB.SQLString(lcEmpresa) + " " + lcWhere +
                        " order by p.cuenta+p.referencia, periodo ASC ";
                #endregion
                DB.SQLExec(lcsql, ref ldtResult);
            }
            else
            {
                #region Creacion DataTable
                // Columns are declared before the query so that the typed schema (bool, DateTime,
                // decimal) is in place when SQLExec fills the table.
                ldtResult.Columns.Add("amortiza", typeof(bool));
                ldtResult.Columns.Add("bajainmo", typeof(DateTime));
                ldtResult.Columns.Add("concepto", typeof(string));
                ldtResult.Columns.Add("cuenta", typeof(string));
                ldtResult.Columns.Add("descripcion", typeof(string));
                ldtResult.Columns.Add("fecha", typeof(DateTime));
                ldtResult.Columns.Add("fin_amor", typeof(DateTime));
                ldtResult.Columns.Add("importe", typeof(decimal));
                ldtResult.Columns.Add("inici_amor", typeof(DateTime));
                ldtResult.Columns.Add("mensual", typeof(bool));
                ldtResult.Columns.Add("pdtecont", typeof(decimal));
                ldtResult.Columns.Add("porcont", typeof(decimal));
                ldtResult.Columns.Add("porfis", typeof(decimal));
                ldtResult.Columns.Add("referencia", typeof(string));
                ldtResult.Columns.Add("secun", typeof(string));
                ldtResult.Columns.Add("tipo", typeof(string));
                ldtResult.Columns.Add("totalcont", typeof(decimal));
                ldtResult.Columns.Add("acumulada", typeof(decimal));
                if (lAnalitica)
                {
                    ldtResult.Columns.Add("codplan", typeof(string));
                    ldtResult.Columns.Add("codigona1", typeof(string));
                    ldtResult.Columns.Add("porcna1", typeof(decimal));
                    ldtResult.Columns.Add("codigona2", typeof(string));
                    ldtResult.Columns.Add("porcna2", typeof(decimal));
                }
                #endregion

                // Analytic branch: one row per item and pi_secun distribution line. An item with
                // no distribution still appears once, through the LEFT JOIN.
                if (lAnalitica)
                {
                    lcWhere += AplicarFiltrosInclusion("p");

                    #region Sql Select
                    lcsql = "SELECT p.cuenta, " +
                            " p.cuenta as cuentahide, " +
                            " '' as descripcion, " +
                            DB.SQLNvl("pi.secun", "p.secun") + " as secun, " +
                            " p.referencia, " +
                            " p.referencia as referenciahide, " +
                            " p.fecha, " +
                            " SUBSTRING(p.concepto, 0, 150) AS concepto, " +
                            " p.mensual, " +
                            " p.importe, " +
                            " p.porcont, " +
                            " p.porfis, " +
                            " p.bajainmo, " +
                            " p.amortiza, " +
                            " space(2) as amortizastr, " +
                            " space(8) as tipo, " +
                            " p.totalcont, " +
                            " p.pdtecont, " +
                            " p.inici_amor, " +
                            " p.fin_amor, " +
                            DB.SQLNvl("pi.porcen", "000000000000.00000") + " as porcen, " +
                            " pi.plancont as codplan, " +
                            " pi.secun as codigona1, " +
                            " 0.00 as porcna1, " +
                            " pi.secnivel2 as codigona2, " +
                            " pi.porcen as porcna2, " +
                            " p.acumulada as acumulada " +
                            " FROM " + DB.SQLDatabase("AMORTIZA", "partinve") + " p " +
                            " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "pi_secun") + " pi on p.empresa=pi.empresa and p.cuenta=pi.cuenta and p.referencia=pi.referencia " +
                            " WHERE p.empresa=" + DB.SQLString(lcEmpresa) + " " + lcWhere +
                            " ORDER BY p.Cuenta, p.fecha, p.referencia, pi.plancont , pi.secun, pi.secnivel2";
                    #endregion
                }
                else
                {
                    // Plain list branch: one row per item. It still honours the analytic inclusion
                    // filter when analytic plans are in use.
                    if (trabajaConPlanesAnaliticos)
                        lcWhere += AplicarFiltrosInclusion("p");

                    #region Sql Select
                    lcsql = "SELECT p.cuenta, " +
                            " p.cuenta as cuentahide, " +
                            " '' as descripcion, " +
                            " p.secun, " +
                            " p.referencia, " +
                            " p.referencia as referenciahide, " +
                            " p.fecha, " +
                            " SUBSTRING(p.Concepto,0,150) AS concepto, " +
                            " p.mensual, " +
                            " p.importe, " +
                            " p.porcont, " +
                            " p.porfis, " +
                            " p.bajainmo, " +
                            " p.amortiza, " +
                            " space(2) as amortizastr, " +
                            " space(8) as tipo, " +
                            " p.totalcont, " +
                            " p.pdtecont, " +
                            " p.inici_amor, " +
                            " p.fin_amor, " +
                            " 000000000000.00000 as porcen " +
                            " FROM " + DB.SQLDatabase("AMORTIZA", "partinve") + " p " +
                            " WHERE p.empresa=" + DB.SQLString(lcEmpresa) + " " + lcWhere +
                            "ORDER BY p.cuenta, p.fecha ";
                    #endregion
                }
                DB.SQLExec(lcsql, ref ldtResult);
                if (ldtResult != null && ldtResult.Rows.Count > 0)
                {
                    // Runs before the descriptions and TratarListado so that porcna1 is final
                    // before any rows are blanked or inserted.
                    if (lAnalitica && usarTantoPorciento)
                        Calcularporcentajena1(ldtResult);
                    // Fills descripcion with the account name, one lookup per row. TratarListado
                    // reads it for the header and TOTAL rows.
                    foreach (DataRow row in ldtResult.Rows)
                    {
                        var cuenta = row["cuenta"].ToString();
                        var nomCuenta = Convert.ToString(DB.SQLValor("CUENTAS", "CODIGO", cuenta, "NOMBRE", "GESTION"));
                        row["descripcion"] = nomCuenta.Trim();
                    }
                }
            }
            // Skipped when nothing matched, so an empty result gets no header, subtotal or total
            // rows.
            if (ldtResult != null && ldtResult.Rows.Count > 0)
                TratarListado(ref ldtResult);
            return ldtResult;
        }

        /// <summary>
        /// Returns a WHERE fragment, prefixed with AND, that limits items by their pi_secun
        /// analytic distribution. The key compared is the SQL concatenation of prefijo's cuenta and
        /// referencia. It also sets loNivel1 and loNivel2 as a side effect.
        /// </summary>
        private string AplicarFiltrosInclusion(string prefijo)
        {
            string lcwhereIgual = string.Empty;
            DataTable dtTemporal = new DataTable();

            string lcWhereCon = _Filtro_String(_Filtros, "CuentaPC", "pi", "plancont", _Operador_Condicional.And, false);
            // A filter holding an empty plan value is treated as no plan filter.
            if (lcWhereCon == " And pi.plancont = ''")
                lcWhereCon = "";
            string lcWhereSec1 = string.Empty;
            string lcWhereSec2 = string.Empty;
            lcWhereSec1 = _Filtro_String(_Filtros, "valor_1", "pi", "secun", _Operador_Condicional.And, false);
            lcWhereSec2 = _Filtro_String(_Filtros, "valor_2", "pi", "secnivel2", _Operador_Condicional.And, false);
            // An empty level-1 or level-2 filter both drops the condition and records that the
            // level was left unfiltered. The exclusion steps below depend on these flags.
            loNivel1 = lcWhereSec1 == " And pi.secun = ''";
            if (loNivel1) lcWhereSec1 = "";
            loNivel2 = lcWhereSec2 == " And pi.secnivel2 = ''";
            if (loNivel2) lcWhereSec2 = "";
            // Plan, level-1 and level-2 conditions combined. The query below returns each distinct
            // account and reference pair that has a matching distribution line.
            lcwhereIgual = lcWhereCon + lcWhereSec1 + lcWhereSec2;
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DB.SQLExec("SELECT CUENTA, REFERENCIA FROM " + DB.SQLDatabase("AMORTIZA", "pi_secun") + " as pi WHERE empresa = " + DB.SQLString(lcEmpresa) + " " + lcwhereIgual + " GROUP BY CUENTA, REFERENCIA ORDER BY CUENTA, REFERENCIA", ref dtTemporal);
            // With at least one analytic filter, only items in the matching pair list are kept.
            // With no match at all, " AND 1 = 0 " makes the main query return nothing.
            if (!string.IsNullOrEmpty(lcwhereIgual))
            {
                if (dtTemporal != null && dtTemporal.Rows.Count > 0)
                {
                    // Each pair is quoted as one string, so a pair with cuenta "A" and referencia
                    // "B" becomes 'AB' and is compared with p.CUENTA + p.REFERENCIA.
                    lcwhereIgual = " AND " + prefijo + ".CUENTA + " + prefijo + ".REFERENCIA IN ( ";
                    for (int i = 0; i < dtTemporal.Rows.Count; i++)
                    {
                        DataRow rowTMP = dtTemporal.Rows[i];
                        lcwhereIgual += DB.SQLString(rowTMP["CUENTA"].ToString() + rowTMP["REFERENCIA"].ToString());
                        if (i < dtTemporal.Rows.Count - 1)
                        {
                            lcwhereIgual += ", ";
                        }
                    }
                    lcwhereIgual += " ) ";
                }
                else
                    lcwhereIgual = " AND 1 = 0 ";
            }

            // From here lcWhereCon is rebuilt as exclusion conditions. When both levels are
            // unfiltered, the level-2 query also includes the level-1 condition.
            lcWhereCon = "";
            // When no level-1 value was given, every item that has any non-empty level-1 code in
            // pi_secun is excluded through NOT IN.
            if (loNivel1)
            {
                lcWhereCon += " AND pi.secun <> '' ";
                dtTemporal.Clear();
                DB.SQLExec("SELECT CUENTA, REFERENCIA FROM " + DB.SQLDatabase("AMORTIZA", "pi_secun") + " as pi WHERE empresa = " + DB.SQLString(lcEmpresa) + " " + lcWhereCon + " GROUP BY CUENTA, REFERENCIA ORDER BY CUENTA, REFERENCIA", ref dtTemporal);
                if (dtTemporal != null & dtTemporal.Rows.Count > 0)
                {
                    lcwhereIgual += " AND " + prefijo + ".CUENTA + " + prefijo + ".REFERENCIA NOT IN ( ";
                    for (int i = 0; i < dtTemporal.Rows.Count; i++)
                    {
                        DataRow rowTMP = dtTemporal.Rows[i];
                        lcwhereIgual += DB.SQLString(rowTMP["CUENTA"].ToString() + rowTMP["REFERENCIA"].ToString());
                        if (i < dtTemporal.Rows.Count - 1)
                            lcwhereIgual += ", ";
                    }
                    lcwhereIgual += " )";
                }
            }
            // When no level-2 value was given, items with a non-empty level-2 code are excluded.
            // If level 1 was also unfiltered, the query requires both codes to be present.
            if (loNivel2)
            {
                lcWhereCon += " AND pi.secnivel2 <> '' ";
                dtTemporal.Clear();
                DB.SQLExec("SELECT CUENTA, REFERENCIA FROM " + DB.SQLDatabase("AMORTIZA", "pi_secun") + " as pi WHERE empresa = " + DB.SQLString(lcEmpresa) + " " + lcWhereCon + " GROUP BY CUENTA, REFERENCIA ORDER BY CUENTA, REFERENCIA", ref dtTemporal);
                if (dtTemporal != null & dtTemporal.Rows.Count > 0)
                {
                    string lcwhereTemporal = " AND " + prefijo + ".CUENTA + " + prefijo + ".REFERENCIA NOT IN ( ";
                    string lcLista = string.Empty;
                    for (int i = 0; i < dtTemporal.Rows.Count; i++)
                    {
                        DataRow rowTMP = dtTemporal.Rows[i];
                        string variable = rowTMP["CUENTA"].ToString() + rowTMP["REFERENCIA"].ToString();
                        // When the level-1 exclusion ran, a pair whose quoted text already appears
                        // in the accumulated clause is skipped, so it is not listed twice.
                        if (!(loNivel1 && lcwhereIgual.Contains(DB.SQLString(variable))))
                        {
                            if (!string.IsNullOrEmpty(lcLista))
                                lcLista += ", ";
                            lcLista += DB.SQLString(variable);
                        }
                    }
                    // The NOT IN clause is added only when at least one pair survived. An empty
                    // list would give invalid SQL.
                    if (!string.IsNullOrEmpty(lcLista))
                        lcwhereIgual += lcwhereTemporal + lcLista + " ) ";
                }
            }

            return lcwhereIgual;
        }
        #endregion

        #region Navegación
        /// <summary>
        /// Offers a single navigation button whose key "Partida" is matched in _Navigate. The
        /// setter passes values to the base but does not change what the getter returns.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>() { { "Partida", "Partida de inventario" } };
            }
            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Opens the maintenance form of the item behind the selected row. It reads the hidden
        /// cuentahide and referenciahide columns, which keep their values even where TratarListado
        /// blanked the visible cuenta and referencia.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (tcKeyNavigate == "Partida")
            {
                var lcCuenta = Convert.ToString(trRow["cuentahide"]).TrimEnd();
                var lcReferencia = Convert.ToString(trRow["referenciahide"]).TrimEnd();
                // Inserted header, subtotal and total rows have no hidden keys. Convert.ToString
                // turns their DBNull into an empty string, so navigation does nothing on them.
                if (!string.IsNullOrWhiteSpace(lcCuenta) && !string.IsNullOrWhiteSpace(lcReferencia))
                {
                    Negocio.Mantes.Partidas wMantePartida = new Negocio.Mantes.Partidas();
                    wMantePartida._Empresa = lcEmpresa;
                    wMantePartida._Cuenta = lcCuenta;
                    wMantePartida._Referencia = lcReferencia;
                    wMantePartida._Load();
                    wMantePartida._Show();
                }
            }
        }
        #endregion

        #region ReportColumns, Captions y Mascaras
        /// <summary>
        /// Returns the visible column order for the current mode. It also sets _dicDefEntidades,
        /// which ties referencia to PARTINVE and gives cuenta two entries, one in PARTINVE and one
        /// in GESTION CUENTAS.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "referencia", new DefEntidad() {_DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "REFERENCIA", _Relacion = "", _Empresa = true } },
                    { "cuenta",     new DefEntidad() { _lisEntidades = new List<IDefEntidad>()
                        {
                            new DefEntidad() { _DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "CUENTA", _Relacion = "referencia", _Empresa = true },
                            new DefEntidad() { _DB = "GESTION",  _Tabla = "CUENTAS",  _Campo = "CODIGO", _Relacion = "", _Empresa = false }
                        } }
                    },
                };
                List<string> nListColumnas = new List<string>();
                // Detail mode shows the schedule columns. The account name and running values come
                // from TratarListado.
                if (loChImprimirDetalle.Checked)
                {
                    nListColumnas.Add("cuenta");
                    nListColumnas.Add("nomcuenta");
                    nListColumnas.Add("referencia");
                    nListColumnas.Add("sfecha");
                    nListColumnas.Add("cuotaamor");
                    nListColumnas.Add("acumulada");
                    nListColumnas.Add("valorneto");
                    nListColumnas.AddRange(listaSaltoPagina);
                }
                else
                {
                    nListColumnas.Add("referencia");
                    nListColumnas.Add("fecha");
                    nListColumnas.Add("concepto");
                    nListColumnas.Add("tipo");
                    nListColumnas.Add("importe");
                    nListColumnas.Add("totalcont");
                    nListColumnas.Add("inici_amor");
                    nListColumnas.Add("fin_amor");
                    nListColumnas.Add("pdtecont");
                    nListColumnas.Add("porcont");
                    nListColumnas.Add("porfis");
                    // bajainmo is shown when the partidas combo is on "bajas" or "todas". The
                    // active-only choice (index 0) hides it, because every row would have it
                    // empty.
                    if (loCmbPartidas.SelectedIndex > 0)
                        nListColumnas.Add("bajainmo");
                    nListColumnas.Add("amortiza");
                    // The analytic columns are listed only when lAnalitica is set, matching the
                    // columns _DataTable added in the same case.
                    if (lAnalitica)
                    {
                        nListColumnas.Add("codplan");
                        nListColumnas.Add("codigona1");
                        nListColumnas.Add("porcna1");
                        nListColumnas.Add("codigona2");
                        nListColumnas.Add("porcna2");
                    }
                }
                return nListColumnas;
            }
        }

        /// <summary>
        /// Captions are keyed by column name. Entries for columns that are absent from the current
        /// mode's list, such as secun or mensual, appear here too.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> nDicTitulo = new Dictionary<string, string>();
            if (loChImprimirDetalle.Checked)
            {
                nDicTitulo.Add("cuenta", "Cuenta");
                nDicTitulo.Add("nomcuenta", "Nombre");
                nDicTitulo.Add("referencia", "Referencia");
                nDicTitulo.Add("sfecha", "Fecha");
                nDicTitulo.Add("cuotaamor", "Cuota Amortizada");
                nDicTitulo.Add("acumulada", "Amortización Acumulada");
                nDicTitulo.Add("valorneto", "Valor Neto Contable");
            }
            else
            {
                nDicTitulo.Add("cuenta", "Cuenta");
                nDicTitulo.Add("secun", "Secundaria");
                nDicTitulo.Add("referencia", "Referencia");
                nDicTitulo.Add("fecha", "Fecha");
                nDicTitulo.Add("concepto", "Concepto");
                nDicTitulo.Add("mensual", "Mensual");
                nDicTitulo.Add("importe", "Importe");
                nDicTitulo.Add("porcont", "% Contable");
                nDicTitulo.Add("porfis", "% Fiscal");
                nDicTitulo.Add("bajainmo", "Baja Inmov.");
                nDicTitulo.Add("amortiza", "Amortizable");
                nDicTitulo.Add("tipo", "tipo");
                nDicTitulo.Add("totalcont", "Amortizado");
                nDicTitulo.Add("pdtecont", "Pendiente");
                nDicTitulo.Add("inici_amor", "F. Inicio");
                nDicTitulo.Add("fin_amor", "F. Final");
                nDicTitulo.Add("descripcion", "Descripción");
                if (lAnalitica)
                {
                    nDicTitulo.Add("codplan", "Plan Analítico");
                    nDicTitulo.Add("codigona1", "Nivel Analítico 1");
                    nDicTitulo.Add("porcna1", "%NA1");
                    nDicTitulo.Add("codigona2", "Nivel Analítico 2");
                    nDicTitulo.Add("porcna2", "%NA2");
                }
            }
            base._SetColumnCaptions(nDicTitulo);
        }

        /// <summary>
        /// Widths follow the same two-mode split as the captions, keyed by column name.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> nDiColumnWidth = new Dictionary<string, int>();

            if (loChImprimirDetalle.Checked)
            {
                nDiColumnWidth.Add("cuenta", 60);
                nDiColumnWidth.Add("nomcuenta", 100);
                nDiColumnWidth.Add("referencia", 60);
                nDiColumnWidth.Add("sfecha", 60);
                nDiColumnWidth.Add("cuotaamor", 60);
                nDiColumnWidth.Add("acumulada", 60);
                nDiColumnWidth.Add("valorneto", 60);
            }
            else
            {
                nDiColumnWidth.Add("cuenta", 60);
                nDiColumnWidth.Add("secun", 60);
                nDiColumnWidth.Add("referencia", 60);
                nDiColumnWidth.Add("fecha", 60);
                nDiColumnWidth.Add("concepto", 60);
                nDiColumnWidth.Add("mensual", 60);
                nDiColumnWidth.Add("importe", 60);
                nDiColumnWidth.Add("porcont", 30);
                nDiColumnWidth.Add("porfis", 30);
                nDiColumnWidth.Add("bajainmo", 60);
                nDiColumnWidth.Add("amortiza", 60);
                nDiColumnWidth.Add("tipo", 60);
                nDiColumnWidth.Add("totalcont", 60);
                nDiColumnWidth.Add("pdtecont", 60);
                nDiColumnWidth.Add("inici_amor", 60);
                nDiColumnWidth.Add("fin_amor", 60);
                if (lAnalitica)
                {
                    nDiColumnWidth.Add("codplan", 60);
                    nDiColumnWidth.Add("codigona1", 60);
                    nDiColumnWidth.Add("porcna1", 60);
                    nDiColumnWidth.Add("codigona2", 60);
                    nDiColumnWidth.Add("porcna2", 60);
                    nDiColumnWidth.Add("importena", 60);
                }
            }
            base._SetColumnWidth(nDiColumnWidth);
        }

        /// <summary>
        /// Attaches display masks as the "Mascara" extended property of the result columns. It
        /// returns early when there are no results yet.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
                return;
            if (loChImprimirDetalle.Checked)
            {
                // In detail mode the amortized, accumulated and net values all use the percentage
                // mask rather than the amount mask.
                _Resultados.Columns["cuotaamor"].ExtendedProperties.Add("Mascara", _Mascara_TPC);
                _Resultados.Columns["acumulada"].ExtendedProperties.Add("Mascara", _Mascara_TPC);
                _Resultados.Columns["valorneto"].ExtendedProperties.Add("Mascara", _Mascara_TPC);
            }
            else
            {
                _Resultados.Columns["importe"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                _Resultados.Columns["pdtecont"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
                _Resultados.Columns["porcont"].ExtendedProperties.Add("Mascara", _Mascara_TPC);
                _Resultados.Columns["porfis"].ExtendedProperties.Add("Mascara", _Mascara_TPC);
                // Dates in the list mode are shown with a two-digit year.
                _Resultados.Columns["fecha"].ExtendedProperties.Add("Mascara", "dd/MM/yy"); 
                _Resultados.Columns["inici_amor"].ExtendedProperties.Add("Mascara", "dd/MM/yy");
                _Resultados.Columns["fin_amor"].ExtendedProperties.Add("Mascara", "dd/MM/yy");
                if (lAnalitica)
                {
                    _Resultados.Columns["porcna1"].ExtendedProperties.Add("Mascara", _Mascara_TPC);
                    _Resultados.Columns["porcna2"].ExtendedProperties.Add("Mascara", _Mascara_TPC);
                }
            }
            base._SetColumnMasks();
        }
        #endregion

        #region Eventos Variables y funcionalidad
        bool modificando;
        /// <summary>
        /// Keeps the analytic option and the detail option from being checked together. modificando
        /// blocks re-entry while the handler itself unchecks a box and so raises another
        /// CheckedChanged.
        /// </summary>
        private void loChImprimirAnalitica_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            if (this.modificando) { return; }
            this.modificando = true;
            // The box that was just checked is the one cleared: here the analytic option.
            if (((CheckBox)this.loChImprimirDetalle).Checked && ((CheckBox)this.loChImprimirAnalitica).Checked)
            {
                FUNCTIONS._MessageBox("Incluir analítica e imprimir detalle de partidas son opciones excluyentes", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Cancel, true, "");
                ((CheckBox)this.loChImprimirAnalitica).Checked = false;
            }
            this.modificando = false;
        }

        private void loChImprimirDetalle_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            if (this.modificando) { return; }
            this.modificando = true;
            // Mirror of the analytic handler. Here the detail option is cleared when both end up
            // checked.
            if (this.loChImprimirAnalitica != null && ((CheckBox)this.loChImprimirDetalle).Checked && ((CheckBox)this.loChImprimirAnalitica).Checked)
            {
                FUNCTIONS._MessageBox("Incluir analítica e imprimir detalle de partidas son opciones excluyentes", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Cancel, true, "");
                ((CheckBox)this.loChImprimirDetalle).Checked = false;
            }
            this.modificando = false;
        }

        public override FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }

            // Each time a results form is assigned, its Shown event is hooked, so the grid
            // adjustments run once the form is displayed.
            set
            {
                base._FormListadoResultados = value;
                if (this._FormListadoResultados != null)
                {
                    this._FormListadoResultados.Shown += _FormListadoResultados_Shown;
                }
            }
        }

        /// <summary>
        /// Adjusts the results grid after display. The grid's row order must match ldtResult,
        /// because header, subtotal and total rows were inserted at fixed positions.
        /// </summary>
        private void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
            gridViewList gridViewList1 = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1");
            if (gridViewList1 != null)
            {
                // Sorting is disabled. A sort would move the bold header, subtotal and total rows
                // away from their groups and break the index match used below.
                for (int colindex = 0; colindex < gridViewList1.ColumnCount; colindex++)
                    gridViewList1.Columns[colindex].SortMode = DataGridViewColumnSortMode.NotSortable;
                gridViewList1.DataError += Logrid_DataError;
                // Only list mode adds values that the "bold" column marks as true. Detail mode
                // adds the column but leaves it empty, so nothing is replaced there.
                if (ldtResult.Rows.Count > 0 && ((DataTable)gridViewList1.DataSource).Columns.Contains("bold"))
                {
                    int count = 0;
                    foreach (DataRow row in ((DataTable)gridViewList1.DataSource).Rows)
                    {
                        // The DataSource row at position count is assumed to be grid row count. On
                        // bold rows the amortiza checkbox cell becomes a read-only empty text
                        // cell, so those rows show no checkbox.
                        if (row["bold"] != DBNull.Value && Convert.ToBoolean(row["bold"]))
                        {
                            gridViewList1.Rows[count].Cells["amortiza"] = new ewDataGridViewTextBoxPasteCell();
                            gridViewList1.Rows[count].Cells["amortiza"].ReadOnly = true;
                            gridViewList1.Rows[count].Cells["amortiza"].Value = DBNull.Value;
                        }
                        count += 1;
                    }
                }
                // Without the percentage option porcna1 stays zero, so both percentage columns are
                // hidden and the level-2 code column fills the space.
                if (lAnalitica && !usarTantoPorciento)
                {
                    gridViewList1.Columns["porcna1"].Visible = false;
                    gridViewList1.Columns["porcna2"].Visible = false;
                    gridViewList1.Columns["codigona2"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
        }

        /// <summary>
        /// Cancels grid data errors so that cell values the grid cannot format do not raise its
        /// error dialog.
        /// </summary>
        private void Logrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }
        #endregion

        #region TratarListado
        /// <summary>
        /// Shapes the fetched rows in place for display. In detail mode it computes running values
        /// per item. Otherwise it inserts bold account header, subtotal and grand-total rows and
        /// blanks repeated analytic values.
        /// </summary>
        private void TratarListado(ref DataTable ldtResult)
        {
            int i = 0;
            // The bold flag marks inserted rows. The grid handler and _PrintPersonalize read it
            // later.
            if (!ldtResult.Columns.Contains("bold")) ldtResult.Columns.Add("bold", typeof(bool));
            if (loChImprimirDetalle.Checked)
            {
                #region Imprimir detalle
                string llcCuenta = string.Empty, lcLastReferencia = string.Empty;
                decimal total = 0.0M, last_total = 0.0M;
                bool first = true;
                // A while loop over the live row count, because the list branch inserts rows while
                // walking the table.
                while (i < ldtResult.Rows.Count)
                {
                    ///Linea cuadro resumen
                    DataRow row = ldtResult.Rows[i];

                    string referencia = row["referencia"].ToString().Trim();
                    string cuenta = row["cuenta"].ToString().Trim();

                    // A new group starts when the trimmed account plus reference changes. Running
                    // totals reset, and the account name is looked up once per group.
                    if (llcCuenta + lcLastReferencia != cuenta + referencia) ///Si cambia la cuenta o la referencia
                    {
                        llcCuenta = cuenta; lcLastReferencia = referencia; first = true;
                        total = 0.0M; last_total = 0.0M;

                        row["nomcuenta"] = DB.SQLValor("CUENTAS", "CODIGO", cuenta, "NOMBRE", "GESTION").ToString().Trim();

                    }
                    // Only the first row of each item keeps its account and reference. Later
                    // period rows are blanked so each item prints once.
                    if (!first) { row["cuenta"] = ""; row["referencia"] = ""; }

                    // Rows with no period data (null cuotaamor from the LEFT JOIN) keep zero
                    // acumulada and valorneto and no sfecha.
                    if (row["cuotaamor"] != DBNull.Value)
                    {
                        total = total + Convert.ToDecimal(row["cuotaamor"]);
                        // Example: importe 1000 with cuotas 200 and 300 gives acumulada 200 then
                        // 500, and valorneto 800 then 500.
                        last_total = Convert.ToDecimal(row["importe"]) - total;

                        // sfecha is "31/12/" followed by the third and fourth characters of
                        // periodo. A four-character period gives its last two.
                        row["sfecha"] = "31/12/" + Convert.ToString(row["periodo"]).Substring(2, 2);
                        row["acumulada"] = total;
                        row["valorneto"] = last_total;
                    }
                    i++;
                    first = false;
                }
                #endregion
            }
            else
            {
                #region Not Resumen
                // xcuenta and lcLastReferencia track the previous account and reference, and
                // y_plan, ty_secun1 and ty_secun2 the previous analytic codes. xsubtotal holds the
                // current account and total the whole listing.
                string xcuenta = string.Empty, lcLastReferencia = string.Empty, y_plan = string.Empty, ty_secun1 = string.Empty, ty_secun2 = string.Empty, lcConcepto = string.Empty;
                // Slot 0 sums importe, slot 1 counts amortizable items (Convert.ToDecimal of the
                // bool gives 1 or 0), and slot 2 sums pdtecont.
                decimal[] xsubtotal = new decimal[3] { 0.00M, 0.00M, 0.00M };
                decimal[] total = new decimal[3] { 0.00M, 0.00M, 0.00M };
                string descripcion = string.Empty;
                bool first = false;
                string lcCodigo = string.Empty, lcNomSecun1 = string.Empty, lcNomSecun2 = string.Empty;
                while (i < ldtResult.Rows.Count)
                {
                    DataRow row = ldtResult.Rows[i];
                    string referencia = row["referencia"].ToString().Trim();
                    string cuenta = row["cuenta"].ToString().Trim();
                    descripcion = row["descripcion"].ToString().Trim();
                    // At each account change a bold header row is inserted before the current row,
                    // with the account code in referencia and its name in concepto. i is then
                    // advanced past it.
                    if (xcuenta != cuenta)
                    {
                        ///se inserta nueva fila
                        DataRow r = ldtResult.NewRow();
                        r["bold"] = (true); r["referencia"] = row["cuenta"]; r["concepto"] = descripcion;
                        ldtResult.Rows.InsertAt(r, i);
                        i = i + 1;
                    }

                    // The row is re-read because the insert shifted the current data row down by
                    // one.
                    row = ldtResult.Rows[i];
                    row["bold"] = false;
                    // Example: amortiza true and mensual true gives "MENSUAL", amortiza true and
                    // mensual false gives "ANUAL", and amortiza false gives an empty value.
                    row["Tipo"] = Convert.ToBoolean(row["amortiza"]) ? Convert.ToBoolean(row["mensual"]) ? "MENSUAL" : "ANUAL" : "";
                    row["amortizastr"] = Convert.ToBoolean(row["amortiza"]) ? "Si" : "No";

                    if (lAnalitica)
                    {
                        // Each analytic code is replaced by "code - name" from GESTION. The
                        // trimmed raw codes stay in lcCodigo, lcNomSecun1 and lcNomSecun2 for
                        // comparison with the previous row.
                        lcCodigo = row["codplan"].ToString().Trim();
                        if (!string.IsNullOrEmpty(lcCodigo))
                            row["codplan"] = lcCodigo + " - " + DB.SQLValor("PLANS", "CODIGO", lcCodigo, "NOMBRE", "GESTION").ToString().Trim();

                        lcNomSecun1 = row["codigona1"].ToString().Trim();
                        if (!string.IsNullOrEmpty(lcNomSecun1))
                            row["codigona1"] = lcNomSecun1 + " - " + DB.SQLValor("SECUNDAR", "CODIGO", lcNomSecun1, "NOMBRE", "GESTION").ToString().Trim();

                        lcNomSecun2 = row["codigona2"].ToString().Trim();
                        if (!string.IsNullOrEmpty(lcNomSecun2))
                            row["codigona2"] = lcNomSecun2 + " - " + DB.SQLValor("SECUNDAR", "CODIGO", lcNomSecun2, "NOMBRE", "GESTION").ToString().Trim();
                    }

                    // Amounts are added only on the first row of an item. In analytic mode an item
                    // repeats once per distribution line and would otherwise be counted several
                    // times.
                    if ((cuenta != xcuenta) || (cuenta == xcuenta && referencia != lcLastReferencia))
                    {
                        xsubtotal[0] = xsubtotal[0] + Convert.ToDecimal(row["importe"]);
                        xsubtotal[1] = xsubtotal[1] + Convert.ToDecimal(row["amortiza"]);
                        xsubtotal[2] = xsubtotal[2] + Convert.ToDecimal(row["PdteCont"]);
                        lcLastReferencia = referencia;
                        first = true;
                    }
                    else
                    {
                        first = false;
                    }
                    xcuenta = cuenta;

                    // On repeated analytic rows of one item, all columns are cleared except the
                    // hidden keys, amortiza and the analytic values. Plan and level 1 are cleared
                    // as well when they match the previous row.
                    if (!first && lAnalitica && cuenta != "" && referencia != "")
                    {
                        string[] columnsToInclude = null;
                        // Example: same plan and same level 1 with a different level 2 keeps only
                        // codigona2 and porcna2 visible. The same plan with a different level 1
                        // keeps the level 1 and level 2 values but drops codplan.
                        if (y_plan == lcCodigo && ty_secun1 == lcNomSecun1)
                        {
                            if (lcNomSecun2 != ty_secun2)
                                columnsToInclude = new string[] { "cuentahide", "referenciahide", "amortiza", "codigona2", "porcna2" };
                            else
                                columnsToInclude = new string[] { "cuentahide", "referenciahide", "amortiza", "codplan", "codigona1", "codigona2", "porcna1", "porcna2" };
                        }
                        else
                        {
                            if (y_plan == lcCodigo)
                                columnsToInclude = new string[] { "cuentahide", "referenciahide", "amortiza", "codigona1", "codigona2", "porcna1", "porcna2" };
                            else
                                columnsToInclude = new string[] { "cuentahide", "referenciahide", "amortiza", "codplan", "codigona1", "codigona2", "porcna1", "porcna2" };
                        }

                        // Columns are cleared by position, comparing each column name against the
                        // kept list.
                        for (int j = 0; j < ldtResult.Columns.Count; j++)
                        {
                            string columname = ldtResult.Columns[j].ColumnName;
                            if (!Array.Exists(columnsToInclude, element => element == columname))
                                row[j] = DBNull.Value;
                        }
                    }

                    // These remember this row's raw codes for the comparison on the next repeated
                    // row.
                    y_plan = lcCodigo;
                    ty_secun1 = lcNomSecun1;
                    ty_secun2 = lcNomSecun2;
                    i++;
                    // When the next row belongs to another account, a bold TOTAL row for the
                    // current account is inserted after this row. The account sum goes into the
                    // grand total and xsubtotal resets.
                    if (i < ldtResult.Rows.Count && cuenta != ldtResult.Rows[i]["cuenta"].ToString().Trim())
                    {
                        ///Linea subtotales
                        total[0] = total[0] + xsubtotal[0]; total[1] = total[1] + xsubtotal[1]; total[2] = total[2] + xsubtotal[2];
                        DataRow r = ldtResult.NewRow();
                        r["bold"] = (true);
                        r["concepto"] = "TOTAL " + descripcion;
                        r["importe"] = xsubtotal[0]; r["amortiza"] = xsubtotal[1]; r["PdteCont"] = xsubtotal[2];
                        ldtResult.Rows.InsertAt(r, i);
                        i = i + 1;

                        xsubtotal[0] = 0.0M; xsubtotal[1] = 0.0M; xsubtotal[2] = 0.0M;
                    }
                }
                // After the loop the last account's subtotal was never added, so it is added here
                // and then written as the final subtotal row.
                total[0] = total[0] + xsubtotal[0]; total[1] = total[1] + xsubtotal[1]; total[2] = total[2] + xsubtotal[2];

                DataRow row2 = ldtResult.NewRow();
                ///Linea subtotales
                row2["bold"] = (true);
                row2["concepto"] = "TOTAL " + descripcion;
                row2["importe"] = xsubtotal[0];
                row2["amortiza"] = xsubtotal[1];
                row2["PdteCont"] = xsubtotal[2];
                ldtResult.Rows.InsertAt(row2, i);
                i = i + 1;
                xsubtotal[0] = 0.0M;
                xsubtotal[1] = 0.0M; xsubtotal[2] = 0.0M;

                // Grand-total row placed last, summing every account subtotal.
                DataRow row3 = ldtResult.NewRow();
                ///Linea TOTALES
                row3["bold"] = (true);
                row3["concepto"] = "TOTAL FINAL:";
                row3["importe"] = total[0];
                row3["amortiza"] = total[1];
                row3["PdteCont"] = total[2];
                ldtResult.Rows.InsertAt(row3, i);
                i = i + 1;
                xsubtotal[0] = 0.0M; xsubtotal[1] = 0.0M; xsubtotal[2] = 0.0M;
                #endregion
            }
        }
        #endregion

        #region PrintPersonalize
        /// <summary>
        /// Adjusts the print copy of the listing. Its rows are matched to ldtResult by index, so
        /// both tables must hold the same rows in the same order.
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            if (loChImprimirDetalle.Checked)
            {
                // Detail mode adds extra printed columns that hold formatted text, filled only on
                // the first row of each item.
                ewMascara lomascara = new ewMascara(_Mascara_Importe);
                ewMascara lomascaraTpc = new ewMascara(_Mascara_TPC);
                tdtDataTableListado.Columns.Add("inici_amor");
                tdtDataTableListado.Columns.Add("fin_amor");
                tdtDataTableListado.Columns.Add("importe");
                tdtDataTableListado.Columns.Add("vidautil");
                tdtDataTableListado.Columns.Add("porcont");

                string lcCuenta = string.Empty, lcReferencia = string.Empty;
                foreach (DataRow row_d in ldtResult.Rows)
                {
                    int index = ldtResult.Rows.IndexOf(row_d);
                    // A non-empty account in the print copy marks an item's first row. That row
                    // carries the item data and sets the account and reference repeated below.
                    if (!string.IsNullOrEmpty(tdtDataTableListado.Rows[index]["cuenta"].ToString().Trim()))
                    {
                        lcCuenta = row_d["cuenta"].ToString();
                        lcReferencia = row_d["referencia"].ToString();
                        tdtDataTableListado.Rows[index]["nomcuenta"] = row_d["nomcuenta"];
                        tdtDataTableListado.Rows[index]["inici_amor"] = row_d["inici_amor"] != DBNull.Value ? Convert.ToDateTime(row_d["inici_amor"]).ToString("dd/MM/yyyy") : "";
                        tdtDataTableListado.Rows[index]["fin_amor"] = row_d["fin_amor"] != DBNull.Value ? Convert.ToDateTime(row_d["fin_amor"]).ToString("dd/MM/yyyy") : "";

                        tdtDataTableListado.Rows[index]["importe"] = Convert.ToDecimal(row_d["importe"]).ToString(lomascara._Mascara_Net);
                        decimal porc = Convert.ToDecimal(row_d["porcont"]);
                        // Useful life is 100 divided by porcont. For example, porcont 20 prints 5,
                        // and porcont 0 prints an empty value.
                        tdtDataTableListado.Rows[index]["vidautil"] = porc != 0.00M ? (new decimal(100.00) / porc).ToString(lomascaraTpc._Mascara_Net) : "";
                        tdtDataTableListado.Rows[index]["porcont"] = Convert.ToDecimal(row_d["porcont"]).ToString(lomascaraTpc._Mascara_Net);
                    }
                    // Every row of an item gets the account and reference again, undoing the
                    // on-screen blanking, so the printed report can group by them.
                    tdtDataTableListado.Rows[index]["cuenta"] = lcCuenta;
                    tdtDataTableListado.Rows[index]["referencia"] = lcReferencia;
                }
            }
            else
            {
                // In list mode, bold rows have amortiza cleared so header, subtotal and total rows
                // print no amortizable value.
                foreach (DataRow row_d in ldtResult.Rows)
                {
                    int index = ldtResult.Rows.IndexOf(row_d);
                    if (tdtDataTableListado.Rows[index]["bold"] != DBNull.Value)
                    {
                        if (Convert.ToBoolean(tdtDataTableListado.Rows[index]["bold"]))
                            if (tdtDataTableListado.Columns.Contains("tipo"))
                                tdtDataTableListado.Rows[index]["amortiza"] = DBNull.Value;
                    }
                }
            }
            return base._PrintPersonalize(tdtDataTableListado);
        }

        /// <summary>
        /// Fills porcna1 on analytic rows that have a plan, a level-1 code and a positive porcna2.
        /// The value is the sum of porcen over all pi_secun lines of the same company, account,
        /// reference, plan and level-1 code.
        /// </summary>
        private void Calcularporcentajena1(DataTable dtTmp_d)
        {
            foreach (DataRow row_d in dtTmp_d.Rows)
            {
                if (!string.IsNullOrEmpty(row_d["codplan"].ToString().Trim()) && !string.IsNullOrEmpty(row_d["codigona1"].ToString().Trim()))
                {
                    decimal vporcna2 = default;
                    if (!string.IsNullOrEmpty(row_d["porcna2"].ToString().Trim()))
                        vporcna2 = Convert.ToDecimal(row_d["porcna2"]);

                    // Rows with an empty or zero porcna2 keep the zero porcna1 from the query.
                    if (vporcna2 > 0.0M)
                    {
                        DataTable dtTmp_dd = new DataTable();
                        // Uses the lcEmpresa field set by _DataTable, so this method must run
                        // inside that call.
                        DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + " WHERE empresa = " + DB.SQLString(lcEmpresa) + " AND cuenta = " + DB.SQLString(row_d["cuenta"].ToString()) + " AND referencia = " + DB.SQLString(row_d["referencia"].ToString()) + " AND plancont = " + DB.SQLString(row_d["codplan"].ToString()) + " AND secun = " + DB.SQLString(row_d["codigona1"].ToString()), ref dtTmp_dd);
                        decimal vporcna1 = default;
                        if (dtTmp_dd != null && dtTmp_dd.Rows.Count > 0)
                        {
                            foreach (DataRow row_dd in dtTmp_dd.Rows)
                            {
                                vporcna1 = vporcna1 + Convert.ToDecimal(row_dd["porcen"]);
                            }
                        }
                        // Example: two level-2 lines of 30 and 20 under the same level-1 code give
                        // porcna1 50 on each of their rows.
                        row_d["porcna1"] = vporcna1;
                    }
                }
            }
        }
        #endregion
    }
}
