/*
 * Builds and keeps up to date a company's list of periods per year. Each period is quarterly or
 * monthly, and periods marked _Liquidado are never regenerated. _Load sets up the year list and a
 * per-year period type. _RecalculaItems then realigns existing periods end to end and appends new
 * ones up to 31 December. Changing _Tipo or moving to a new _Ejercicio regenerates the year's
 * unsettled tail through _LoadPeriodosByTipo. _RefreshData reruns this pipeline when the date
 * range or the split-year flag changes, then saves. When years are not split, _Save also syncs a
 * related table that has one row per period number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.interficies;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.contabilidad.Clases
{
    #region TIPOS_DE_PERIODOS

    public abstract class Periodos<TPeriodo, TClave> : ewManteTRel<Periodo, Clave>
    where TPeriodo : Periodo
    where TClave : Clave
    {
        private string _cErrorMessage;
        /// <summary>
        /// Records whether items were already present when _Load began. _RefreshData uses it to
        /// decide whether to reapply the previous period type.
        /// </summary>
        private Boolean _bExistenRegistros = false;
        private string _cCodigoEmpresa;

        public abstract string _TablaRel { get; }

        protected abstract string _GetSQL();

        public string _Empresa { get { return _cCodigoEmpresa; } }

        /// <summary>
        /// The date range comes from the global variables when the object is created. It is
        /// replaced only through _RefreshData.
        /// </summary>
        private DateTime _oPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

        private DateTime _oPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// Period type for each year. Only _Load clears it. _Load and the _Ejercicio setter add
        /// entries, and _RecalculaItems overwrites them with the type it detects.
        /// </summary>
        private Dictionary<Int32, TipoPeriodo> _oTipoPeriodo = new Dictionary<Int32, TipoPeriodo>();

        private int _nEjercicio = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));

        /// <summary>
        /// Reading this before the current year has an entry throws KeyNotFoundException. Writing a
        /// type rebuilds the year's periods only if the year is new or its type actually changes.
        /// </summary>
        public TipoPeriodo _Tipo
        {
            get { return this._oTipoPeriodo[this._Ejercicio]; }
            set
            {
                if (!this._oTipoPeriodo.ContainsKey(this._Ejercicio))
                {
                    this._oTipoPeriodo.Add(this._Ejercicio, value);
                    this._LoadPeriodosByTipo();
                }
                else { if (this._oTipoPeriodo[this._Ejercicio] != value) { this._oTipoPeriodo[this._Ejercicio] = value; this._LoadPeriodosByTipo(); } }
            }
        }
        /// <summary>
        /// Moving to a year with no type yet gives it Trimestral and generates that year's periods
        /// at once. A known year keeps its periods untouched.
        /// </summary>
        public Int32 _Ejercicio
        {
            get { return this._nEjercicio; }
            set
            {
                this._nEjercicio = value;
                if (!this._oTipoPeriodo.ContainsKey(this._nEjercicio))
                {
                    this._oTipoPeriodo.Add(this._nEjercicio, TipoPeriodo.Trimestral);
                    this._LoadPeriodosByTipo();
                }
            }
        }

        /// <summary>
        /// Returns false and fills _ErrorMessage instead of throwing. Callers should check this
        /// before assigning _Tipo.
        /// </summary>
        public Boolean _ValidaCambioPeriodo(TipoPeriodo toTipo)
        {
            Boolean lbReturn = true;

            this._cErrorMessage = "";

            // Last() throws if the year has no periods. If the year's final period is already
            // settled, no type change is allowed.
            if (this._GetItemsByEjercicio().Last()._Liquidado)
            {
                this._cErrorMessage = "No es posible cambiar la opción  para este ejercicio puesto que no existen periodos pendientes de liquidar";
                lbReturn = false;
            }
            else
            {
                // Any settled period numbered 9 or higher blocks Trimestral.
                if (TipoPeriodo.Trimestral == toTipo && this._GetItemsByEjercicio().Where(loRow => (loRow._Liquidado && loRow._Periodo >= 9)).ToList().Count > 0)
                {
                    this._cErrorMessage = "No es posible marcar la opción de \"Trimestral\" para este ejercicio puesto que no existen periodos pendientes de liquidar suficientes para pasar a un sistema de liquidación trimestral";
                    lbReturn = false;
                }
            }
            return lbReturn;
        }

        public String _ErrorMessage { get { return this._cErrorMessage; } }

        /// <summary>
        /// Zero means the current _Ejercicio. Without split years every item is returned, whatever
        /// its year.
        /// </summary>
        public List<Periodo> _GetItemsByEjercicio(Int32 tnEjercicio = 0)
        {
            if (tnEjercicio == 0)
            {
                tnEjercicio = this._Ejercicio;
            }
            if (!this._bEjercicioPartido)
            {
                return this._Items.ToList();
            }
            else
            {
                return this._Items.Where(f => f._Ejercicio == tnEjercicio).ToList();
            }
        }

        /// <summary>
        /// Makes the related table hold a row for each unsettled period number. It runs only when
        /// years are not split.
        /// </summary>
        protected virtual Boolean _SaveRelTables()
        {
            DataTable loTable = new DataTable();
            if (!String.IsNullOrEmpty(this._TablaRel))
            {
                // Single quotes in the company code are doubled so the SQL literal stays closed.
                DB.SQLExec(String.Format("SELECT PERIODO FROM {0} WHERE EMPRESA = '{1}' ORDER BY PERIODO ", DB.SQLDatabase("GESTION", this._TablaRel), this._Empresa?.Replace("'", "''")), ref loTable);
                // Settled periods are skipped, so their rows are neither added nor checked.
                foreach (Periodo loPeriodo in this._Items.Where(loPeriodo => (!loPeriodo._Liquidado)).ToList())
                {
                    if (loTable.AsEnumerable().Where(loRow => (Convert.ToInt32(loRow["PERIODO"]) == loPeriodo._Periodo)).ToList().Count == 0)
                    {
                        DB.SQLExec(String.Format("INSERT INTO {0} (EMPRESA, PERIODO ) VALUES ('{1}', {2})", DB.SQLDatabase("GESTION", this._TablaRel), this._Empresa?.Replace("'", "''"), loPeriodo._Periodo));
                    }
                }
                // Max() throws if there are no items. Rows numbered above the highest period are
                // removed. For example, after moving from 12 monthly periods to 4 quarters, 12
                // rows exceed 4, so periods 5 to 12 are deleted.
                int lnMaxPeriodo = this._Items.Select(loPeriodo => loPeriodo._Periodo).Max();
                if (loTable.Rows.Count > lnMaxPeriodo)
                {
                    DB.SQLExec(String.Format("DELETE FROM {0} WHERE EMPRESA = '{1}' AND PERIODO > {2} ", DB.SQLDatabase("GESTION", this._TablaRel), this._Empresa?.Replace("'", "''"), lnMaxPeriodo));
                }
            }
            return true;
        }

        /// <summary>
        /// Does nothing unless both dates are supplied and the range or the split flag actually
        /// differs from the current one.
        /// </summary>
        public void _RefreshData(DateTime? toPeriodoIni, DateTime? toPeriodoFin, Boolean tlEjercicioPartido)
        {
            if (toPeriodoIni is DateTime && toPeriodoFin is DateTime)
            {
                if (this._oPeriodoIni != Convert.ToDateTime(toPeriodoIni) || this._oPeriodoFin != Convert.ToDateTime(toPeriodoFin) || this._bEjercicioPartido != tlEjercicioPartido)
                {
                    // Saved before _Load clears and rebuilds the type map, so the previous choice
                    // can be reapplied afterwards.
                    TipoPeriodo lnUltimoTipo = this._Tipo;
                    this._oPeriodoIni = Convert.ToDateTime(toPeriodoIni);
                    this._oPeriodoFin = Convert.ToDateTime(toPeriodoFin);
                    this._bEjercicioPartido = tlEjercicioPartido;
                    // Cleared first because _CrearEstructura appends field definitions, and a
                    // second call would otherwise add them twice.
                    this._ListDefCampos.Clear();
                    this._CrearEstructura();
                    this._Load();    // Carga y genera los periodos en función de las fechas seleccionadas.
                    // When the list was empty before loading, the new periods come only from the
                    // Trimestral default, so the previous type is pushed into each known year.
                    if (!this._bExistenRegistros)
                    {
                        Int32 lnEjercicioActual = this._nEjercicio;
                        foreach (Int32 lnEjercicio in this._oTipoPeriodo.Keys.ToList())
                        {
                            // Writes the backing field rather than _Ejercicio, which avoids that
                            // setter's default. The _Tipo setter then regenerates only the years
                            // whose detected type differs.
                            this._nEjercicio = lnEjercicio;
                            this._Tipo = lnUltimoTipo;  // Con esto recarga itemlist...
                        }
                        this._nEjercicio = lnEjercicioActual;
                    }
                    this._Save();
                }
            }
        }

        public enum TipoPeriodo { Mensual = 1, Trimestral = 3 }

        protected bool _bEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

        /// <summary>
        /// The EJERCICIO column is added only with split years, which matches _GetItemsByEjercicio
        /// filtering by year only in that mode. _FechaIniReper has no column name because
        /// _RecalculaItems always rebuilds it.
        /// </summary>
        protected virtual void _CrearEstructura()
        {
            if (this._bEjercicioPartido)
            {
                this._AddCampoTRel("_Ejercicio", "EJERCICIO", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            }                
            this._AddCampoTRel("_Empresa", "EMPRESA", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            this._AddCampoTRel("_Periodo", "PERIODO", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Período");
            this._AddCampoTRel("_FechaIniReper", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Inicio período", gridColumnsTypes.Fecha);
            this._AddCampoTRel("_FechaFinalReper", "REPER", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Final período", gridColumnsTypes.Fecha);
            this._AddCampoTRel("_FechaFinalSopor", "SOPOR", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Final Soportado", gridColumnsTypes.Fecha);
            this._AddCampoTRel("_Navegar", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Ver asiento", gridColumnsTypes.Imagen, null, 2m);
        }

        public override Boolean _Save()
        {
            Boolean lbResult = false;

            if (this._ValidaDates())
            {
                // The related table is synced before the base save and only when years are not
                // split.
                if (!this._bEjercicioPartido)
                {
                    this._SaveRelTables();
                }
                lbResult = base._Save();
            }
            else
            {
                this._Show_Error_Message("Los intervalos de fecha no son correctos.");
            }
            return lbResult;
        }

        private Boolean _ValidaDates()
        {
            Boolean lbResult = true;
            if (this._Items.Count > 0)
            {
                DateTime? ldAux = null, ldFinal = null, ldTmpIni, ldTmpFin;
                if (this._Items.Count == 1)
                {
                    ldFinal = ldAux = this._bEjercicioPartido ? new DateTime(this._Ejercicio, 12, 31) : Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                    lbResult = lbResult && (ldAux >= this._Items[0]._FechaFinalReper && ldFinal >= this._Items[0]._FechaFinalSopor);
                }
                else
                {
                    ldAux = new DateTime?(DateTime.MinValue);
                    ldFinal = new DateTime?(DateTime.MinValue);
                    foreach (Periodo loPeriodo in this._Items.OrderBy(f => f._Ejercicio).ToList())
                    {
                        ldTmpIni = loPeriodo._FechaFinalReper;
                        ldTmpFin = loPeriodo._FechaFinalSopor;
                        lbResult = lbResult && ((ldAux <= ldTmpIni && ldFinal <= ldTmpFin));
                        ldFinal = loPeriodo._FechaFinalSopor;
                        ldAux = loPeriodo._FechaFinalReper;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the type map from scratch. Every year starts as Trimestral until
        /// _RecalculaItems detects the real type from the items.
        /// </summary>
        public override void _Load()
        {
            List<Int32> lnEjercicios = new List<int> { this._nEjercicio };

            // Taken before any recalculation, so it reflects the items as they were before this
            // call.
            this._bExistenRegistros = (this._Items.Count > 0);

            this._oTipoPeriodo.Clear();
            // With split years, the list covers the current year, the years of the range's start
            // and end, and each year already present in the items.
            if (this._bEjercicioPartido)
            {
                if (!lnEjercicios.Contains(this._oPeriodoIni.Year)) { lnEjercicios.Add(this._oPeriodoIni.Year); }
                if (!lnEjercicios.Contains(this._oPeriodoFin.Year)) { lnEjercicios.Add(this._oPeriodoFin.Year); }

                if (!this._oTipoPeriodo.ContainsKey(this._oPeriodoIni.Year)) this._oTipoPeriodo.Add(this._oPeriodoIni.Year, TipoPeriodo.Trimestral);
                if (!this._oTipoPeriodo.ContainsKey(this._oPeriodoFin.Year)) this._oTipoPeriodo.Add(this._oPeriodoFin.Year, TipoPeriodo.Trimestral);

                if (this._Items.Count > 0)
                {
                    foreach (Int32 lnEjercicio in this._Items.Select(loPeriodo => loPeriodo._Ejercicio).Distinct().ToList())
                    {
                        if (!lnEjercicios.Contains(lnEjercicio)) { lnEjercicios.Add(lnEjercicio); }
                        if (!this._oTipoPeriodo.ContainsKey(lnEjercicio)) { this._oTipoPeriodo.Add(lnEjercicio, TipoPeriodo.Trimestral); }
                    }
                }
            }
            else
            {
                // Without split years only the current year is tracked.
                this._oTipoPeriodo.Add(this._nEjercicio, TipoPeriodo.Trimestral);
            }

            this._RecalculaItems(lnEjercicios);
            this._Goto(EW_GLOBAL._AccionsBotonera.Primero);
            this._Refresh("");
        }

        /// <summary>
        /// Processes each year on its own. Items are taken in list order, and each starts the day
        /// after the previous one ends.
        /// </summary>
        private void _RecalculaItems(List<int> toEjercicios)
        {
            DateTime ldDateBase, ldDateTmpIni, ldDateTmpFin, ldDateFinal, ldDateAux;
            TipoPeriodo lnTipoRecorrido = TipoPeriodo.Trimestral;

            foreach (Int32 lnEjercicio in toEjercicios)
            {
                // A year with no items keeps its end marker at 1 January, so the append step below
                // fills the whole year.
                ldDateBase = new DateTime(lnEjercicio, 1, 1);
                ldDateFinal = ldDateBase.AddYears(1).AddDays(-1);
                ldDateTmpIni = ldDateTmpFin = ldDateBase;
                ldDateAux = ldDateTmpIni;

                foreach (Periodo loPeriodo in this._GetItemsByEjercicio(lnEjercicio))
                {
                    ldDateAux = Convert.ToDateTime(loPeriodo._FechaFinalReper);
                    loPeriodo._FechaIniReper = ldDateTmpIni;
                    loPeriodo._FechaIniSopor = ldDateTmpIni;
                    // The type is read from the stored end before it changes. The last item's type
                    // becomes the year's type and sets the step for appended periods.
                    lnTipoRecorrido = this._CalculaTipo(ldDateTmpIni, ldDateAux);

                    // Settled periods keep their stored end. Unsettled ones get a new end from
                    // _GetNextFin, based on their realigned start.
                    if (!loPeriodo._Liquidado)
                    {
                        ldDateAux = ldDateTmpFin = this._GetNextFin(ldDateTmpIni, lnTipoRecorrido);
                        loPeriodo._FechaFinalReper = ldDateTmpFin;
                        loPeriodo._FechaFinalSopor = ldDateTmpFin;
                    }
                    // Chaining each start to the previous end keeps the periods contiguous with no
                    // gaps.
                    ldDateTmpIni = ldDateAux.AddDays(1);
                }

                // Tops up to 31 December. For example, if quarters end on 30 June, the next start
                // is 1 July, and 1 July–30 September and 1 October–31 December are added. The next
                // start, 1 January, stops the loop.
                if (ldDateAux < ldDateFinal)
                {
                    int lnSum = Convert.ToInt32(lnTipoRecorrido);

                    while (ldDateTmpIni < ldDateFinal)
                    {
                        Periodo loPeriodo = this._NewItem();
                        ldDateAux = ldDateTmpIni.AddMonths(lnSum).AddDays(-1);

                        loPeriodo._Ejercicio = lnEjercicio;
                        loPeriodo._FechaIniReper = ldDateTmpIni;
                        loPeriodo._FechaIniSopor = ldDateTmpIni;
                        loPeriodo._FechaFinalReper = ldDateAux;
                        loPeriodo._FechaFinalSopor = ldDateAux;
                        // The number is the year's item count read after _NewItem. That gives
                        // sequential numbers when _NewItem appends the new item to _Items.
                        loPeriodo._Periodo = this._GetItemsByEjercicio(lnEjercicio).Count;
                        ldDateTmpIni = ldDateTmpIni.AddMonths(lnSum);
                    }
                }
                // Records the detected type. That can replace the Trimestral default, for example
                // when the last period turns out to be monthly.
                this._oTipoPeriodo[lnEjercicio] = lnTipoRecorrido;
            }
        }

        /// <summary>
        /// Calcula el tipo de periodo, en función de la FechaIni y FechaFin del mismo.
        /// </summary>
        /// <param name="loDateIni">Fecha de inicio del periodo.</param>
        /// <param name="loDateFin">Fecha de fin del periodo.</param>
        /// <returns>Trimestral si el periodo coincide con el final del trimestre, Mensual en otro caso.</returns>
        private TipoPeriodo _CalculaTipo(DateTime loDateIni, DateTime loDateFin)
        {
            // An end no more than two months after the start counts as monthly. For example, 1
            // January to 31 January is monthly, because 1 March is on or after 31 January.
            if (loDateIni.AddMonths(2) >= loDateFin)
            {
                return TipoPeriodo.Mensual;
            }
            else
            {
                DateTime ldDateAux;

                // Finds the last day of the calendar quarter that holds the start date.
                if (loDateIni.Month <= 3)
                {
                    ldDateAux = new DateTime(loDateIni.Year, 3, 31);
                }
                else if (loDateIni.Month <= 6)
                {
                    ldDateAux = new DateTime(loDateIni.Year, 6, 30);
                }
                else if (loDateIni.Month <= 9)
                {
                    ldDateAux = new DateTime(loDateIni.Year, 9, 30);
                }
                else
                {
                    ldDateAux = new DateTime(loDateIni.Year, 12, 31);
                }
                // A longer period is quarterly only if it ends exactly on that quarter's last day.
                // For example, 1 April to 30 June: 1 June is before 30 June, and the end matches,
                // so it is Trimestral.
                return loDateFin == ldDateAux ? TipoPeriodo.Trimestral : TipoPeriodo.Mensual;
            }
        }

        /// <summary>
        /// Regenerates the current year with _Tipo. Settled periods are kept, and so are unsettled
        /// ones numbered below the highest settled number. Everything after that is rebuilt.
        /// </summary>
        private void _LoadPeriodosByTipo()
        {
            Int32 lnPeriodosLiquidadosMax = 0, lnPeriodicidad;
            // With no settled periods the threshold stays 0, so every unsettled period is removed.
            List<Int32> lnPeriodosLiquidados = this._GetItemsByEjercicio().Where(loPeriodo => (loPeriodo._Liquidado)).Select(loPeriodo => loPeriodo._Periodo).ToList();
            if (lnPeriodosLiquidados.Count > 0)
            {
                lnPeriodosLiquidadosMax = lnPeriodosLiquidados.Max();
            }
            foreach (Periodo loPeriodo in this._GetItemsByEjercicio().Where(loPeriodo => (!loPeriodo._Liquidado && loPeriodo._Periodo > lnPeriodosLiquidadosMax)).ToList())
            {
                this._Items.Remove(loPeriodo);
            }
            lnPeriodicidad = Convert.ToInt32(this._Tipo);
            DateTime ldFinal, ldTmpIni, ldTmpFin;
            // New periods start the day after the last kept period and run to 31 December. For
            // example, with January to March settled and a switch to quarterly, April–June,
            // July–September and October–December follow.
            if (this._GetItemsByEjercicio().Count > 0)
            {
                ldTmpFin = ldTmpIni = Convert.ToDateTime(this._GetItemsByEjercicio().Last()._FechaFinalReper).AddDays(1);
                ldFinal = new DateTime(this._Ejercicio, 12, 31);
            }
            else
            {
                ldTmpIni = new DateTime(this._Ejercicio, 1, 1);
                ldTmpFin = ldTmpIni;
                ldFinal = ldTmpIni.AddYears(1).AddDays(-1);
            }

            // The loop stops once a start date reaches 31 December. The next start always comes
            // from the previous end, so periods never overlap.
            while (ldTmpIni < ldFinal)
            {
                Periodo loPeriodo = this._NewItem();
                ldTmpFin = this._GetNextFin(ldTmpIni, this._Tipo);
                loPeriodo._Ejercicio = this._Ejercicio;
                loPeriodo._FechaIniReper = ldTmpIni;
                loPeriodo._FechaIniSopor = ldTmpIni;
                loPeriodo._FechaFinalReper = ldTmpFin;
                loPeriodo._FechaFinalSopor = ldTmpFin;
                loPeriodo._Periodo = this._GetItemsByEjercicio().Count;
                ldTmpIni = ldTmpFin.AddDays(1);
            }
        }

        /// <summary>
        /// Returns the end date of the period that begins on the given day.
        /// </summary>
        private DateTime _GetNextFin(DateTime loDateTmpIni, TipoPeriodo toTipo)
        {
            DateTime ldDateAux;
            int lnDias = 15;

            // Quarterly ends are the last day of the start's calendar quarter, even if the start
            // is mid-quarter.
            if (toTipo == TipoPeriodo.Trimestral)
            {
                if (loDateTmpIni.Month <= 3)
                {
                    loDateTmpIni = new DateTime(loDateTmpIni.Year, 3, 31);
                }
                else if (loDateTmpIni.Month <= 6)
                {
                    loDateTmpIni = new DateTime(loDateTmpIni.Year, 6, 30);
                }
                else if (loDateTmpIni.Month <= 9)
                {
                    loDateTmpIni = new DateTime(loDateTmpIni.Year, 9, 30);
                }
                else
                {
                    loDateTmpIni = new DateTime(loDateTmpIni.Year, 12, 31);
                }
            }
            else
            {
                // A monthly period starting on the 1st ends on the last day of that month.
                if (loDateTmpIni.Day == 1)
                {
                    ldDateAux = loDateTmpIni.AddMonths(1);
                    loDateTmpIni = ldDateAux.AddDays(-1);
                }
                else
                {
                    ldDateAux = new DateTime(loDateTmpIni.Year, loDateTmpIni.Month, 1);
                    ldDateAux = ldDateAux.AddMonths(1);
                    ldDateAux = ldDateAux.AddDays(-1);
                    // A start in the middle of a month ends at that month's end. If that end is 15
                    // days away or less, the period runs to the end of the next month. For
                    // example, a start on 20 April gives 5 May, which is on or after 30 April, so
                    // the period ends 31 May. A start on 10 April ends 30 April.
                    if (loDateTmpIni.AddDays(lnDias) >= ldDateAux)
                    {
                        ldDateAux = new DateTime(loDateTmpIni.Year, loDateTmpIni.Month, 1);
                        ldDateAux = ldDateAux.AddMonths(2);
                        ldDateAux = ldDateAux.AddDays(-1);
                    }
                    loDateTmpIni = ldDateAux;
                }
            }
            return loDateTmpIni;
        }

        /// <summary>
        /// Settled periods cannot be deleted. In that case it returns false without calling the
        /// base.
        /// </summary>
        public override Boolean _DeleteItem(Periodo toItem)
        {
            Boolean lbReturn = false;

            if (!toItem._Liquidado)
            {
                lbReturn = base._DeleteItem(toItem);
            }
            return lbReturn;
        }

        /// <summary>
        /// The field structure is built before the company is stored. The company code also becomes
        /// the filter value of the key's company part.
        /// </summary>
        public Periodos(String tcCodigoEmpresa) : base()
        {
            this._CrearEstructura();
            this._cCodigoEmpresa = tcCodigoEmpresa;
            this._Claves._Empresa._Valor = tcCodigoEmpresa;
        }
    }
    #endregion

}
