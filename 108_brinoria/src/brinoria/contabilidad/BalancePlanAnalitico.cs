/*
 * Builds an analytic-plan balance report for the listing framework provided by the Listados base
 * class. The report options loaded by recuperarOpcionesListado set the report type, the account
 * level and whether accumulated figures are shown. From these, _ReportFile picks the layout file,
 * _ReportColumns gives the column order and the entity lookup for the cuenta column, and
 * _DataTable produces the rows. _DataTable queries the balance and can merge an accumulated query.
 * It reshapes the rows with one tratamientoAgruparTipo method per report type and, when several
 * ejercicios are grouped, inserts per-year header, year-total and grand-total rows. Column
 * captions and widths are fixed maps keyed by the same column names the data table uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.functions;
using brinoria.db;
using brinoria.global;
using brinoria.listados.Clases;
using Newtonsoft.Json;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    #region Class BalancePlanAnalitico

    public partial class BalancePlanAnalitico : Listados
    {
        #region Miembros
        /// <summary>
        /// Report type chosen in the options; it drives the report file name, the column list and
        /// which tratamientoAgruparTipo method reshapes the rows in _DataTable.
        /// </summary>
        private TIPOLISTADO tipoListado;
        private bool usarFiltroNivel1;
        private bool usarFiltroNivel2;
        private bool usarFiltroNivel3;
        private bool usarFiltroNivel4;
        /// <summary>
        /// When true and more than one ejercicio is selected, _DataTable runs
        /// tratamientoTotalizarYears and only bold rows get a multiejercicio value; when false
        /// every row copies its ejercicio into multiejercicio.
        /// </summary>
        private bool _lAgrupadoporejercicio;
        /// <summary>
        /// Account level from the options: _ReportColumns maps 0 to the CUENTAS table and 1 to 4 to
        /// NIVEL1 to NIVEL4 for the cuenta column's entity lookup; any other value leaves cuenta
        /// without a lookup entry.
        /// </summary>
        private int nivelCuentas;
        /// <summary>
        /// When true, _DataTable runs a second, accumulated query and the report file name gets an
        /// A suffix.
        /// </summary>
        private bool lAcumulado;
        private orden ordenadoPor;
        private string _cFiltroFecha = "";
        private string _cFiltrosFormulario = "";
        private string _cFiltrocuenta = "";
        private string _cFiltroPlan = "";
        private string _cFiltroSecN1 = "";
        private string _cFiltroSecN2 = "";
        private string _cFiltroSecCA = "";
        /// <summary>
        /// These four settings are read from global variables once, in field initializers, when the
        /// instance is created.
        /// </summary>
        private string nombreImpuesto = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        private int _lnLenCuenta = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        private bool usarSecundariasFlag = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        /// <summary>
        /// Inverse of the wl_Secunico global; when false, the OrdenadoPlanAnalitico and
        /// OrdenadoCuentaContable column lists leave out codigona2nombrena2.
        /// </summary>
        private bool _lColNivel2Visible = !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico"));
        private bool bCuentaTotalizada = false;
        private agrupar agrupadoPor = agrupar.sinAgrupar;

        /// <summary>
        /// Column orders for the grouped report types, selected in _ReportColumns; plan-ordered
        /// lists lead with codplannomplan, account-ordered ones with cuenta, and every list ends
        /// with GroupSageReports.
        /// </summary>
        private List<string> listaCamposTipo0 = new List<string>() { "codplannomplan", "codigona1nombrena1", "codigona2nombrena2", "cuenta", "definicion", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        private List<string> listaCamposTipo1 = new List<string>() { "codplannomplan", "cuenta", "definicion", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        private List<string> listaCamposTipo2 = new List<string>() { "codplannomplan", "codigona1nombrena1", "cuenta", "definicion", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        private List<string> listaCamposTipo3 = new List<string>() { "cuenta", "definicion", "codplannomplan", "codigona1nombrena1", "codigona2nombrena2", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        private List<string> listaCamposTipo4 = new List<string>() { "cuenta", "definicion", "codplannomplan", "codigona1nombrena1", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        private List<string> listaCamposTipo5 = new List<string>() { "cuenta", "definicion", "codplannomplan", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        private List<string> listaCamposTipo6 = new List<string>() { "cuenta", "definicion", "codplannomplan", "codigona2nombrena2", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        private List<string> listaCamposTipo7 = new List<string>() { "cuenta", "definicion", "codplannomplan", "codigoanalitico", "nombreanalitico", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        private List<string> listaCamposTipo8 = new List<string>() { "codplannomplan", "codigona2nombrena2", "cuenta", "definicion", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        private List<string> listaCamposTipo9 = new List<string>() { "codplannomplan", "codigoanalitico", "nombreanalitico", "cuenta", "definicion", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu", "GroupSageReports" };
        /// <summary>
        /// Prefix for multi-year reports: Enumerable.Union keeps this element first and then the
        /// type's list in its own order, dropping only names already present.
        /// </summary>
        private List<string> listaCampoMultiejerc = new List<string>() { "multiejercicio" };

        #endregion

        /// <summary>
        /// Sets three print options inherited from Listados; no report option is read here.
        /// </summary>
        public BalancePlanAnalitico()
        {
            this._Imprimir_CambiarFecha = true;
            this._Imprimir_CambiarNumPagina = true;
            this.VerImportes0 = true;
        }

        #region ReportName
        /// <inheritdoc />
        public override String _ReportFile
        {
            get
            {
                // Reloads tipoListado and lAcumulado from the current options before building the
                // name, so the file matches the latest choice.
                this.recuperarOpcionesListado();

                // Name is the enum's numeric value plus an optional A; for a type whose value is 3
                // with accumulated figures on, the result is BalancePlanAnalitico3A.report.
                string informeRpt = "BalancePlanAnalitico" + Convert.ToInt32(tipoListado).ToString().Trim() + (lAcumulado ? "A" : "") + ".report";

                return informeRpt;
            }
        }
        #endregion

        #region ReportColumns
        /// <summary>
        /// Unlike _ReportFile, this getter does not call recuperarOpcionesListado, so it uses the
        /// nivelCuentas and tipoListado values last loaded by another member.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lista = new List<string>();
                // Rebuilt on every read so the dictionary holds only the cuenta definition for the
                // current nivelCuentas.
                _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();
                switch (nivelCuentas)
                {
                    case 0:
                        _dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        break;
                    case 1:
                        _dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "NIVEL1", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        break;
                    case 2:
                        _dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "NIVEL2", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        break;
                    case 3:
                        _dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "NIVEL3", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        break;
                    case 4:
                        _dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "NIVEL4", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        break;
                }

                // In every case more than one selected ejercicio puts multiejercicio as the first
                // column; a tipoListado value not handled here returns the empty list.
                switch (tipoListado)
                {   //Ordenado y Agrupado por Plan analítico
                    // Built inline instead of from a field list because codigona2nombrena2 is
                    // added only when _lColNivel2Visible is true.
                    case TIPOLISTADO.OrdenadoPlanAnalitico://Balance ordenado por Plan analítico
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = new List<string>() { "multiejercicio", "codplannomplan", "codigona1nombrena1" };
                        }
                        else
                        {
                            lista = new List<string>() { "codplannomplan", "codigona1nombrena1" };
                        }
                        if (_lColNivel2Visible)
                        {
                            lista.Add("codigona2nombrena2");
                        }
                        lista.Add("cuenta");
                        lista.Add("definicion");
                        lista.Add("debe");
                        lista.Add("haber");
                        lista.Add("saldodeudor");
                        lista.Add("saldoacreedor");
                        lista.Add("debeacu");
                        lista.Add("haberacu");
                        lista.Add("saldodeudoracu");
                        lista.Add("saldoacreedoracu");
                        lista.Add("GroupSageReports");
                        break;
                    case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoPlanAnalitico://Balance ordenado por Plan analítico, agrupado por Plan analítico
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = listaCampoMultiejerc.Union(listaCamposTipo1).ToList();
                        }
                        else
                        {
                            // For a single year the field list object itself is assigned, not a
                            // new list.
                            lista = listaCamposTipo1;
                        }
                        break;
                    case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA1://Balance ordenado por Plan analítico, agrupado por Nivel analítico 1
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = listaCampoMultiejerc.Union(listaCamposTipo2).ToList();
                        }
                        else
                        {
                            lista = listaCamposTipo2;
                        }
                        break;
                    case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA2://Balance ordenado por Plan analítico, agrupado por Nivel analítico 2
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = listaCampoMultiejerc.Union(listaCamposTipo8).ToList();
                        }
                        else
                        {
                            lista = listaCamposTipo8;
                        }
                        break;
                    case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoCA://Balance ordenado por Plan analítico, agrupado por Código analítico
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = listaCampoMultiejerc.Union(listaCamposTipo9).ToList();
                        }
                        else
                        {
                            lista = listaCamposTipo9;
                        }
                        break;

                    //Ordenado por Cuenta contable y Agrupado por Plan analítico
                    case TIPOLISTADO.OrdenadoCuentaContable://Balance ordenado por cuenta contable
                        // Same construction as the plan-ordered case, but cuenta and definicion
                        // come before the analytic columns.
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = new List<string>() { "multiejercicio", "cuenta", "definicion", "codplannomplan", "codigona1nombrena1" };
                        }
                        else
                        {
                            lista = new List<string>() { "cuenta", "definicion", "codplannomplan", "codigona1nombrena1" };
                        }
                        if (_lColNivel2Visible)
                        {
                            lista.Add("codigona2nombrena2");
                        }

                        lista.Add("debe");
                        lista.Add("haber");
                        lista.Add("saldodeudor");
                        lista.Add("saldoacreedor");
                        lista.Add("debeacu");
                        lista.Add("haberacu");
                        lista.Add("saldodeudoracu");
                        lista.Add("saldoacreedoracu");
                        lista.Add("GroupSageReports");
                        break;
                    case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA1://Balance ordenado por cuenta contable, agrupado por Nivel analítico 1
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = listaCampoMultiejerc.Union(listaCamposTipo4).ToList();
                        }
                        else
                        {
                            lista = listaCamposTipo4;
                        }
                        break;
                    case TIPOLISTADO.OrdenadoCuentaContableAgrupadoPlanAnalitico://Balance ordenado por cuenta contable, agrupado por Plan analítico
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = listaCampoMultiejerc.Union(listaCamposTipo5).ToList();
                        }
                        else
                        {
                            lista = listaCamposTipo5;
                        }
                        break;
                    case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA2://Balance ordenado por cuenta contable, agrupado por Nivel analítico 2
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = listaCampoMultiejerc.Union(listaCamposTipo6).ToList();
                        }
                        else
                        {
                            lista = listaCamposTipo6;
                        }
                        break;
                    case TIPOLISTADO.OrdenadoCuentaContableAgrupadoCA://Balance ordenado por cuenta contable, agrupado por Código analítico
                        if (_Ejercicios.Count() > 1)
                        {
                            lista = listaCampoMultiejerc.Union(listaCamposTipo7).ToList();
                        }
                        else
                        {
                            lista = listaCamposTipo7;
                        }
                        break;
                }

                return lista;
            }
        }
        #endregion

        #region ReportColumnCaptions
        /// <inheritdoc />
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Keys match the column names used by _ReportColumns and the data table; columns with
            // no entry here, such as GroupSageReports, get no caption from this map.
            Dictionary<string, string> etiquetas = new Dictionary<string, string>();
            etiquetas.Add("multiejercicio", "Ejercicio");
            etiquetas.Add("codplannomplan", "Plan analítico");
            etiquetas.Add("codigona1nombrena1", "Nivel analítico 1");
            etiquetas.Add("codigona2nombrena2", "Nivel analítico 2");
            etiquetas.Add("codigoanalitico", "Código analítico");
            etiquetas.Add("nombreanalitico", "Nombre analítico");
            etiquetas.Add("cuenta", "Cuenta");
            etiquetas.Add("definicion", "Definición cuenta");
            etiquetas.Add("debe", "Debe");
            etiquetas.Add("haber", "Haber");
            etiquetas.Add("saldodeudor", "Saldo deudor");
            etiquetas.Add("saldoacreedor", "Saldo acreedor");
            etiquetas.Add("debeacu", "Acumulado debe");
            etiquetas.Add("haberacu", "Acumulado haber");
            etiquetas.Add("saldodeudoracu", "Acumulado saldo deudor");
            etiquetas.Add("saldoacreedoracu", "Acumulado saldo acreedor");
            base._SetColumnCaptions(etiquetas);
        }
        #endregion

        #region ReportColumnWidths
        /// <inheritdoc />
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Text columns get 180, the account code 80 and each amount column 100.
            Dictionary<string, int> dicColumnas = new Dictionary<string, int>();
            dicColumnas.Add("ejercicio", 100);
            dicColumnas.Add("cuenta", 80);
            dicColumnas.Add("definicion", 180);
            dicColumnas.Add("codplannomplan", 180);
            dicColumnas.Add("codigona1nombrena1", 180);
            dicColumnas.Add("codigona2nombrena2", 180);
            dicColumnas.Add("codigoanalitico", 180);
            dicColumnas.Add("nombreanalitico", 180);
            dicColumnas.Add("debe", 100);
            dicColumnas.Add("haber", 100);
            dicColumnas.Add("saldodeudor", 100);
            dicColumnas.Add("saldoacreedor", 100);
            dicColumnas.Add("debeacu", 100);
            dicColumnas.Add("haberacu", 100);
            dicColumnas.Add("saldodeudoracu", 100);
            dicColumnas.Add("saldoacreedoracu", 100);
            base._SetColumnWidth(dicColumnas);
        }
        #endregion

        #region DataTable
        /// <inheritdoc />
        public override DataTable _DataTable()
        {
            DataTable ldt;
            // Options are reloaded so the queries, the reshaping switch and the accumulated step
            // all use the same settings.
            this.recuperarOpcionesListado();
            DataTable ldtCuentasCA;
            DataTable ldtResultadosAcumulado = null;
            // First query returns the period balance; the same call assigns ldtCuentasCA, which is
            // later passed to the account-ordered treatments.
            ldt = dataTableBalancePlanAnalitico(false, out ldtCuentasCA);
            // Each combined code-plus-name column is added only when its source code column came
            // back from the query, and it starts with no values in any row.
            if (ldt.Columns.Contains("codplan"))
            {
                DataColumn dc = new DataColumn("codplannomplan", typeof(string));
                ldt.Columns.Add(dc);
            }
            if (ldt.Columns.Contains("codigona1"))
            {
                DataColumn dc = new DataColumn("codigona1nombrena1", typeof(string));
                ldt.Columns.Add(dc);
            }
            if (ldt.Columns.Contains("codigona2"))
            {
                DataColumn dc = new DataColumn("codigona2nombrena2", typeof(string));
                ldt.Columns.Add(dc);
            }

            // The accumulated query runs only when accumulated figures are requested; otherwise
            // ldtResultadosAcumulado stays null and the account-ordered treatments receive null.
            if (lAcumulado)
            {
                DataTable ldt2 = dataTableBalancePlanAnalitico(true, out ldtResultadosAcumulado);
                tratamientoAcumulados(ref ldt, ref ldt2);
            }

            // Each report type has its own reshaping method; the account-ordered types also
            // receive the account table and the accumulated results.
            switch (tipoListado)
            {
                case TIPOLISTADO.OrdenadoPlanAnalitico:
                    tratamientoAgruparTipo0(ref ldt);
                    break;
                //Ordenado y Agrupado por Plan analítico
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoPlanAnalitico:
                    tratamientoAgruparTipo1(ref ldt);
                    break;
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA1:
                    tratamientoAgruparTipo2(ref ldt);
                    break;
                case TIPOLISTADO.OrdenadoCuentaContable:
                    tratamientoAgruparTipo3(ref ldt, ldtCuentasCA, ldtResultadosAcumulado);
                    break;
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA1:
                    tratamientoAgruparTipo4(ref ldt, ldtCuentasCA, ldtResultadosAcumulado);
                    break;
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoPlanAnalitico:
                    tratamientoAgruparTipo5(ref ldt, ldtCuentasCA, ldtResultadosAcumulado);
                    break;
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoNA2:
                    tratamientoAgruparTipo6(ref ldt, ldtCuentasCA, ldtResultadosAcumulado);
                    break;
                case TIPOLISTADO.OrdenadoCuentaContableAgrupadoCA:
                    tratamientoAgruparTipo7(ref ldt, ldtCuentasCA, ldtResultadosAcumulado);
                    break;
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA2:
                    tratamientoAgruparTipo8(ref ldt);
                    break;
                case TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoCA:
                    tratamientoAgruparTipo9(ref ldt);
                    break;
            }

            // The row-count check protects tratamientoTotalizarYears, which reads the first row's
            // ejercicio; year totals are built only when year grouping is on and several years are
            // selected.
            if (ldt.Rows.Count > 0 && this._lAgrupadoporejercicio && this._Ejercicios.Count() > 1)
            {
                tratamientoTotalizarYears(ref ldt);
            }

            if (ldt.Rows.Count > 0)
            {
                // Created when neither the query nor the treatments produced it, because the loop
                // below writes into it for rows.
                if (!ldt.Columns.Contains("multiejercicio"))
                {
                    ldt.Columns.Add("multiejercicio");
                }

                foreach (DataRow dr in ldt.Rows)
                {
                    // Non-bold rows without an account lose their ejercicio, so only account rows
                    // and bold header or total rows keep a year. This runs before the copy below,
                    // so those rows also get an empty multiejercicio. The loop needs cuenta, bold
                    // and ejercicio columns to exist, or the DataRow indexer throws.
                    if (string.IsNullOrEmpty(dr["cuenta"].ToString()))
                    {
                        if (!(dr["bold"] != DBNull.Value && Convert.ToBoolean(dr["bold"])))
                        {
                            dr["ejercicio"] = "";
                        }
                    }
                    // Without year grouping every row shows its year; with grouping only bold rows
                    // do, leaving detail rows blank under the year header inserted by
                    // tratamientoTotalizarYears.
                    if (!this._lAgrupadoporejercicio)
                    {
                        dr["multiejercicio"] = dr["ejercicio"];
                    }
                    else if (dr["bold"] != DBNull.Value && Convert.ToBoolean(dr["bold"]))
                    {
                        dr["bold"] = true;
                        dr["multiejercicio"] = dr["ejercicio"];
                    }
                }
            }

            // Runs last, after every total row has been inserted.
            functions.FUNCTIONS.VaciarSiCero(ldt, new string[] { "debe", "haber" });
            return ldt;
        }
        #endregion

        #region TreatmentMethods
        /// <summary>
        /// Walks the rows once and keeps each ejercicio's rows together. It inserts a bold header
        /// row before each year and sums that year's TOTAL rows into totales. At each year change,
        /// and after the last row, it writes a TOTAL row for the year and adds that total into
        /// totalFinal, which becomes a closing TOTAL FINAL row. A year that appears again after
        /// another year starts a new block. Example: A 2023, TOTAL 2023, B 2024 becomes header
        /// 2023, A, TOTAL, TOTAL 2023, header 2024, B, then the 2024 total and the final total if
        /// 2024 has TOTAL rows.
        /// </summary>
        private void tratamientoTotalizarYears(ref DataTable ldtResultados)
        {
            Dictionary<string, object> totales = new Dictionary<string, object>();
            Dictionary<string, object> totalFinal = new Dictionary<string, object>();

            // Rows[0] is read, so the table must not be empty; _DataTable checks this before
            // calling.
            string ejercicioActual = Convert.ToString(ldtResultados.Rows[0]["ejercicio"]);
            DataRow dr = ldtResultados.NewRow();
            dr["ejercicio"] = ejercicioActual;
            dr["bold"] = true;

            // The first header is inserted before the loop, so scanning starts at index 1.
            ldtResultados.Rows.InsertAt(dr, 0);
            ldtResultados.AcceptChanges();

            int i = 1;
            bool esTotal = false;
            // Text of the first TOTAL row of the current year; only
            // OrdenadoPlanAnaliticoAgrupadoPlanAnalitico uses it, to sum just the rows with the
            // same text.
            string lcTotalAgrupado = "";
            while (i < ldtResultados.Rows.Count)
            {
                dr = ldtResultados.Rows[i];
                esTotal = false;
                // Rows with the current year or an empty year belong to the current block.
                if (ejercicioActual == Convert.ToString(dr["ejercicio"]) || string.IsNullOrEmpty(Convert.ToString(dr["ejercicio"])))
                {
                    // The plan-ordered types write their plan totals in codplannomplan; the
                    // account-ordered ones write theirs in cuenta.
                    string campoCuenta = "cuenta";
                    if ((tipoListado == TIPOLISTADO.OrdenadoPlanAnalitico) || (tipoListado == TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoPlanAnalitico) || (tipoListado == TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA1) || (tipoListado == TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA2) || (tipoListado == TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoCA))
                    {
                        campoCuenta = "codplannomplan";
                    }

                    {

                        if (!string.IsNullOrWhiteSpace(Convert.ToString(dr[campoCuenta])))
                        {
                            // Padding to five characters lets Substring(0, 5) work on account
                            // codes shorter than five characters. Any value starting with
                            // "TOTAL", in any case, is treated as a subtotal row whose amounts
                            // feed the year total.
                            var lcCuenta = dr[campoCuenta].ToString().PadRight(5);
                            if ((lcCuenta.Substring(0, 5).ToUpper() == "TOTAL"))
                            {
                                esTotal = true;
                            }
                            // Captured only while totales is still empty, which is on the year's
                            // first TOTAL row.
                            if ((tipoListado == TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoPlanAnalitico) && (lcCuenta.Substring(0, 5).ToUpper() == "TOTAL") && (totales.Count == 0))
                            {
                                lcTotalAgrupado = dr[campoCuenta].ToString();
                            }
                        }

                        if (esTotal)
                        {
                            // Which TOTAL rows feed the year total depends on the type. The other
                            // four plan-ordered types take only the year's first TOTAL row.
                            // OrdenadoPlanAnaliticoAgrupadoPlanAnalitico takes every row whose
                            // text equals the first one. The account-ordered types take all of
                            // them.
                            bool lsum = true;
                            if ((tipoListado == TIPOLISTADO.OrdenadoPlanAnalitico) || (tipoListado == TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA1) || (tipoListado == TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoNA2) || (tipoListado == TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoCA))
                            {
                                if (totales.Count > 0)
                                {
                                    lsum = false;
                                }
                            }
                            if ((tipoListado == TIPOLISTADO.OrdenadoPlanAnaliticoAgrupadoPlanAnalitico) && (lcTotalAgrupado != dr[campoCuenta].ToString()))
                            {
                                lsum = false;
                            }
                            if (lsum)
                            {
                                AddLstTotales(dr, totales, ejercicioActual);
                            }
                        }
                        // i advances only here; the year-change branch moves i itself.
                        i++;
                    }
                }
                else
                {//cambio de ejercicios, insertar fila con totales
                    // The row at i is not consumed on a year change: the year total is inserted
                    // before it and a new header is inserted at i, pushing the row down to where
                    // the next pass reads it as part of the new year. With i at 3, the total goes
                    // to 3 and i becomes 4, then the header goes to 4 and i becomes 5, pointing
                    // again at the same data row.
                    ejercicioActual = Convert.ToString(ldtResultados.Rows[i]["ejercicio"]);
                    // A year with no summed TOTAL row gets no total row and adds nothing to the
                    // final total.
                    if (totales.Count > 0)
                    {
                        // Must run before InsertRowTotalesYears, which clears totales.
                        this.AlimentarTotalFinal(totales, totalFinal);
                        this.InsertRowTotalesYears(ref ldtResultados, ref i, totales);
                    }
                    dr = ldtResultados.NewRow();
                    dr["ejercicio"] = ejercicioActual;
                    dr["bold"] = true;
                    ldtResultados.Rows.InsertAt(dr, i);
                    ldtResultados.AcceptChanges();
                    i++;
                    // Reset so the next year captures its own first TOTAL text.
                    lcTotalAgrupado = "";
                }
            }
            // Closes the last year; here i equals the row count, so the total row is appended at
            // the end.
            if (totales.Count > 0)
            {
                this.AlimentarTotalFinal(totales, totalFinal);
                this.InsertRowTotalesYears(ref ldtResultados, ref i, totales);
                lcTotalAgrupado = "";
            }
            if (totalFinal.Count > 0)
            {
                // Appended after everything else, since i again equals the row count.
                this.InsertRowTotalFinal(ref ldtResultados, ref i, totalFinal);
            }
        }

        /// <summary>
        /// On the first call for a year it adds ejercicio and then the four amounts, in that order,
        /// which InsertRowTotalesYears relies on when reading by position. Later calls add the
        /// row's amounts, so debe 100 then 50 gives 150. A DBNull amount makes Convert.ToDecimal
        /// throw.
        /// </summary>
        private void AddLstTotales(DataRow ldrRow, Dictionary<string, object> totales, string lcEjercicio)
        {
            // es un total, entonces calculamos los acumulados
            if (totales.ContainsKey("debe"))
            {
                totales["debe"] = Convert.ToDecimal(totales["debe"]) + Convert.ToDecimal(ldrRow["debe"]);
                totales["haber"] = Convert.ToDecimal(totales["haber"]) + Convert.ToDecimal(ldrRow["haber"]);
                totales["saldodeudor"] = Convert.ToDecimal(totales["saldodeudor"]) + Convert.ToDecimal(ldrRow["saldodeudor"]);
                totales["saldoacreedor"] = Convert.ToDecimal(totales["saldoacreedor"]) + Convert.ToDecimal(ldrRow["saldoacreedor"]);
            }
            else
            {
                totales.Add("ejercicio", lcEjercicio);
                totales.Add("debe", Convert.ToDecimal(ldrRow["debe"]));
                totales.Add("haber", Convert.ToDecimal(ldrRow["haber"]));
                totales.Add("saldodeudor", Convert.ToDecimal(ldrRow["saldodeudor"]));
                totales.Add("saldoacreedor", Convert.ToDecimal(ldrRow["saldoacreedor"]));
            }
        }

        /// <summary>
        /// Writes the collected year total as a bold row at iRow, labelled in ejercicio as TOTAL
        /// followed by the year. The five entries are read by position with ElementAt, so they must
        /// keep the order AddLstTotales gives them. totales is emptied for the next year.
        /// </summary>
        private void InsertRowTotalesYears(ref DataTable ldtResultados, ref int iRow, Dictionary<string, object> totales)
        {
            int iposicionNew = iRow;
            iRow = iRow - 1;
            int i = 0;

            DataRow dr = ldtResultados.NewRow();
            var item = totales.ElementAt(i);
            dr["ejercicio"] = "TOTAL " + item.Value;

            i++;
            item = totales.ElementAt(i);
            dr["debe"] = item.Value;
            i++;
            item = totales.ElementAt(i);
            dr["haber"] = item.Value;
            i++;
            item = totales.ElementAt(i);
            dr["saldodeudor"] = item.Value;
            i++;
            item = totales.ElementAt(i);
            dr["saldoacreedor"] = item.Value;
            dr["bold"] = true;

            ldtResultados.Rows.InsertAt(dr, iposicionNew);
            ldtResultados.AcceptChanges();

            // Together with the decrement above, iRow ends one higher, on the row that was at iRow
            // before the insert.
            iRow = iRow + 1;
            iRow = iRow + 1;
            totales.Clear();
        }

        /// <summary>
        /// Same pattern for the grand total, labelled in cuenta as TOTAL FINAL. totalFinal holds
        /// only the four amounts, so positions 0 to 3 are debe, haber, saldodeudor and
        /// saldoacreedor, in the order AlimentarTotalFinal adds them.
        /// </summary>
        private void InsertRowTotalFinal(ref DataTable ldtResultados, ref int iRow, Dictionary<string, object> totalFinal)
        {
            int iposicionNew = iRow;
            iRow = iRow - 1;
            int i = 0;

            DataRow dr = ldtResultados.NewRow();
            dr["cuenta"] = "TOTAL FINAL";
            var item = totalFinal.ElementAt(i);
            dr["debe"] = item.Value;
            i++;
            item = totalFinal.ElementAt(i);
            dr["haber"] = item.Value;
            i++;
            item = totalFinal.ElementAt(i);
            dr["saldodeudor"] = item.Value;
            i++;
            item = totalFinal.ElementAt(i);
            dr["saldoacreedor"] = item.Value;
            dr["bold"] = true;

            ldtResultados.Rows.InsertAt(dr, iposicionNew);
            ldtResultados.AcceptChanges();

            iRow = iRow + 1;
            iRow = iRow + 1;
            totalFinal.Clear();
        }

        /// <summary>
        /// Adds one year's four amounts into the grand total and creates its entries on the first
        /// call; the ejercicio entry of totales is not carried over.
        /// </summary>
        private void AlimentarTotalFinal(Dictionary<string, object> totales, Dictionary<string, object> totalFinal)
        {
            if (totalFinal.ContainsKey("debe"))
            {
                totalFinal["debe"] = Convert.ToDecimal(totalFinal["debe"]) + Convert.ToDecimal(totales["debe"]);
                totalFinal["haber"] = Convert.ToDecimal(totalFinal["haber"]) + Convert.ToDecimal(totales["haber"]);
                totalFinal["saldodeudor"] = Convert.ToDecimal(totalFinal["saldodeudor"]) + Convert.ToDecimal(totales["saldodeudor"]);
                totalFinal["saldoacreedor"] = Convert.ToDecimal(totalFinal["saldoacreedor"]) + Convert.ToDecimal(totales["saldoacreedor"]);
            }
            else
            {
                totalFinal.Add("debe", Convert.ToDecimal(totales["debe"]));
                totalFinal.Add("haber", Convert.ToDecimal(totales["haber"]));
                totalFinal.Add("saldodeudor", Convert.ToDecimal(totales["saldodeudor"]));
                totalFinal.Add("saldoacreedor", Convert.ToDecimal(totales["saldoacreedor"]));
            }
        }
        #endregion
    }
    #endregion
}
