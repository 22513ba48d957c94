/*
 * Builds period-by-period comparison listings in which every exercise (year) becomes a row and
 * every day, week, month, quarter, half-year or single total becomes a pivoted column. Derived
 * classes set up their SQL in InitComparativa and call the Determinar* methods, which turn user
 * options into grouping, summed-field and date-field choices. CalcularParametrosAgrupacion then
 * turns those choices into the PIVOT column list, the IN list and the grouping expression, kept in
 * shared protected fields. _FiltroFechaPorEjercicio builds one date condition per exercise.
 * _Navigate and CalcularFechas turn a clicked cell back into a date range so the detail listing
 * can be opened.
 */
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace brinoria.listados
{
    /// <summary>
    /// Abstract base for the monthly and other periodic comparisons; derived classes must supply
    /// InitComparativa and may override the navigation code and the extra pivot or detail columns.
    /// </summary>
    public abstract class ComparativosMensuales : brinoria.listados.Clases.Listados
    {
        #region Constructors / Destructors

        /// <summary>
        /// Private and never called by derived classes, because the public constructors need a
        /// comparison type; it leaves tipoDeComparativa at its default, Indeterminado.
        /// </summary>
        private ComparativosMensuales()
        {
            this.InitComparativa();
        }

        /// <summary>
        /// Inside this class only Ventas changes behaviour: it allows the VAT-inclusive amount
        /// fields in DeterminarOpcionDeSuma.
        /// </summary>
        public enum eTipoComparativa
        {
            Indeterminado = 0,
            Ventas = 1,
            Compras = 2,
            Contabilidad = 3
        };

        /// <summary>
        /// Readonly and set before InitComparativa runs, so the derived initialisation can already
        /// rely on it.
        /// </summary>
        private readonly eTipoComparativa tipoDeComparativa;

        /// <summary>
        /// InitComparativa is a virtual call made from a base constructor, so the derived override
        /// runs before the derived constructor body; only derived field initialisers have run by
        /// then.
        /// </summary>
        public ComparativosMensuales(eTipoComparativa teTipoComparativo)
        {
            this.tipoDeComparativa = teTipoComparativo;
            this.InitComparativa();
        }

        /// <summary>
        /// Same as the other public constructor, but passes the parameter objects on to the
        /// Listados base constructor before InitComparativa runs.
        /// </summary>
        public ComparativosMensuales(eTipoComparativa teTipoComparativo, object[] toObjects)
            : base(toObjects)
        {
            this.tipoDeComparativa = teTipoComparativo;
            this.InitComparativa();
        }

        #endregion

        #region Properties

        /// <summary>
        /// True only when DeterminarOpcionDeSuma falls to its default branch, which means an amount
        /// is summed rather than units, boxes or weight.
        /// </summary>
        protected bool _lAcumulandoImporte = false;
        protected bool _lfacturas = false;
        /// <summary>
        /// Its value is used as a column name by CalcularFechas, which reads the period label of
        /// the clicked row from that column.
        /// </summary>
        protected string _cTituloListado = string.Empty;
        /// <summary>
        /// Holds the date column ("fecha" or "fecha_fac") chosen by DeterminarOpcionDeFecha;
        /// CalcularParametrosAgrupacion appends it straight after the table alias.
        /// </summary>
        protected string _cOpcFechas = string.Empty;
        /// <summary>
        /// Holds the summed field chosen by DeterminarOpcionDeSuma; _SetColumnMasks also reads it
        /// to pick the numeric mask.
        /// </summary>
        protected string _cOpcSumaDe = string.Empty;
        protected string _cTituloAgrupacion = string.Empty;

        //Utilizados para el PIVOT despues de ejecutar la SQL y agrupar por mese / dias / semana etc..
        protected string _cColumnasPivot = string.Empty;
        /// <summary>
        /// Holds text of the form " meses  IN ( [1] , ... ) ": the pivot key name followed by every
        /// value that becomes a column.
        /// </summary>
        protected string _cInPivot = string.Empty;
        /// <summary>
        /// Holds the expression that yields the pivot key for each source row, aliased with
        /// _cTituloAgrupacion and prefixed by ObtenerColumnasDetalleAdicional.
        /// </summary>
        protected string _cAgrupacion = string.Empty;
        protected string _cColumnaDetalle = string.Empty;
        protected string _cColumnaDetalleNull = string.Empty;
        protected string _cCodigoParaLeftJoin = string.Empty;
        protected string _cTablaNombre = string.Empty;
        protected string _cCampoGroupBy = string.Empty;
        /// <summary>
        /// Month grouping is the starting value, matching the default branch of
        /// DeterminarTipoAgrupacion.
        /// </summary>
        protected _eAgruparPor _eOpcAgruparPor = _eAgruparPor.mes;

        private Dictionary<string, string> dicFiltrosParaEjercicios = new Dictionary<string, string>();

        protected Dictionary<string, string> FiltrosParaEjercicios
        {
            get { return dicFiltrosParaEjercicios; }
            set { dicFiltrosParaEjercicios = value; }
        }

        /// <summary>
        /// Read from the global variable once for each instance during construction;
        /// ReordenarColumnasEjercicioPartido only reorders columns when it is true.
        /// </summary>
        protected bool TrabajaConEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

        private bool _lMostrar_Beneficio_TPC = false;

        public bool _Mostrar_Beneficio_TPC
        {
            get { return _lMostrar_Beneficio_TPC; }
            set { _lMostrar_Beneficio_TPC = value; }
        }

        /// <summary>
        /// The option number read in DeterminarTipoAgrupacion equals each member's position here (0
        /// dia ... 6 nada), and option 2 also ends up as mes through the default branch.
        /// </summary>
        protected enum _eAgruparPor
        {
            dia,
            semana,
            mes,
            trimestre,
            semestre,
            año,
            nada
        };

        #endregion

        #region Methods

        /// <summary>
        /// Called from every constructor; this is where a derived class prepares its query and
        /// settings.
        /// </summary>
        protected abstract void InitComparativa();

        /// <summary>
        /// Maps option "ndiasemanamestrime" to a grouping: 0 day, 1 week, 3 quarter, 4 half-year, 5
        /// year, 6 none; 2, a missing option (read as 0 would be day, so only an explicit 2) and
        /// any other number give month.
        /// </summary>
        protected virtual void DeterminarTipoAgrupacion()
        {
            switch (_Opcion_Entero("ndiasemanamestrime", 0))
            {
                case 0: this._eOpcAgruparPor = _eAgruparPor.dia; break;
                case 1: this._eOpcAgruparPor = _eAgruparPor.semana; break;
                case 3: this._eOpcAgruparPor = _eAgruparPor.trimestre; break;
                case 4: this._eOpcAgruparPor = _eAgruparPor.semestre; break;
                case 5: this._eOpcAgruparPor = _eAgruparPor.año; break;
                case 6: this._eOpcAgruparPor = _eAgruparPor.nada; break;
                //Ponemos Mes por Defecto
                default: this._eOpcAgruparPor = _eAgruparPor.mes; break;
            }
        }

        /// <summary>
        /// Resets _lAcumulandoImporte before choosing so a second call does not keep an earlier
        /// true value.
        /// </summary>
        protected virtual void DeterminarOpcionDeSuma()
        {
            this._lAcumulandoImporte = false;

            // Option 0 sums units, 2 boxes and 3 weight; 1 and any other number sum an amount,
            // choosing the currency-specific field when the currency configuration asks for a
            // specific currency.
            switch (_Opcion_Entero("nunidadesimporte", 0))
            {
                case 0: this._cOpcSumaDe = "unidades"; break;
                case 2: this._cOpcSumaDe = "cajas"; break;
                case 3: this._cOpcSumaDe = "peso"; break;
                //Ponemos Importe por Defecto
                default:
                    this._lAcumulandoImporte = true;
                    if (this._DivisaConfig._DivisaEspecifica)
                        this._cOpcSumaDe = "importediv";
                    else
                        this._cOpcSumaDe = "importe";
                    // VAT-inclusive amounts are used only in sales comparisons with
                    // _AplicarIVAIncluido set, again split by currency; purchases and accounting
                    // keep the net amount field.
                    if (this.esUnaComparativaDeVentas() && this._AplicarIVAIncluido == true)
                    {
                        if (this._DivisaConfig._DivisaEspecifica)
                            this._cOpcSumaDe = "impdiviva";
                        else
                            this._cOpcSumaDe = "importeiva";
                    }
                    break;
            }
        }

        /// <summary>
        /// The empty string is returned unless a derived class overrides it; _Navigate uses the
        /// value as the name of the listing to open.
        /// </summary>
        protected virtual string ObtenerCodigoListadoDeNavegacion()
        {
            return "";
        }

        private bool esUnaComparativaDeVentas()
        {
            return this.tipoDeComparativa == eTipoComparativa.Ventas;
        }

        protected bool usarEscalaDeTiempo()
        {
            return !(this._eOpcAgruparPor == _eAgruparPor.nada);
        }

        /// <summary>
        /// Option "nalbaranesfacturas" = 1 groups by the invoice date and sets _lfacturas; 0 and
        /// every other value group by the document date.
        /// </summary>
        protected virtual void DeterminarOpcionDeFecha()
        {
            int lnFechaFacturas = -1;
            lnFechaFacturas = _Opcion_Entero("nalbaranesfacturas", 0);

            switch (lnFechaFacturas)
            {
                case 0:
                default:
                    this._cOpcFechas = "fecha";
                    this._lfacturas = false; break;

                case 1:
                    this._cOpcFechas = "fecha_fac";
                    this._lfacturas = true; break;
            }

        }

        /// <summary>
        /// Keeps the pivot output from being empty: when there are no rows it adds one row per
        /// exercise in _Ejercicios so each year still shows a line. The table is changed in place.
        /// </summary>
        protected void _GarantizarAlmenosUnRegistro(ref DataTable tdtResultados)
        {
            if (tdtResultados.Rows.Count == 0)
            {
                // If _Ejercicios is empty the table stays empty.
                foreach (string lcEjercicio in this._Ejercicios)
                {
                    DataRow loRow = tdtResultados.NewRow();
                    // The exercise goes into the EJERCICIO column when one exists; otherwise it is
                    // written into the first column, and a failure there (no columns, or a type
                    // that cannot take the text) is logged and the row is still added.
                    if (tdtResultados.Columns.Contains("EJERCICIO"))
                    {
                        loRow["EJERCICIO"] = lcEjercicio;
                    }
                    else
                    {
                        try
                        {
                            loRow[0] = lcEjercicio;
                        }
                        catch (Exception ex)
                        {
                            DB.Registrar_Error(ex);
                        }
                    }
                    tdtResultados.Rows.Add(loRow);
                }
            }
        }


        /// <summary>
        /// Leading select columns for the pivot; the trailing comma and space let the period
        /// columns be appended directly, so an override must end the same way.
        /// </summary>
        protected virtual string ObtenerColumnasBaseParaPivot()
        {
            return "[EJERCICIO], ";
        }

        /// <summary>
        /// Text placed in front of the grouping expression in _cAgrupacion; an override that
        /// returns columns must end with a comma so the expression that follows stays valid.
        /// </summary>
        protected virtual string ObtenerColumnasDetalleAdicional()
        {
            return "";
        }

        /// <summary>
        /// Fills _cTituloAgrupacion, _cColumnasPivot, _cInPivot and _cAgrupacion for the current
        /// grouping. It reads _eOpcAgruparPor and _cOpcFechas, so DeterminarTipoAgrupacion and
        /// DeterminarOpcionDeFecha must run first. tcAliasDatos is concatenated directly before the
        /// date field, so it must carry its own trailing dot or be empty.
        /// </summary>
        protected void CalcularParametrosAgrupacion(string tcAliasDatos)
        {
            int lnNroSemanas;
            switch (this._eOpcAgruparPor)
            {
                case _eAgruparPor.dia:
                    this._cTituloAgrupacion = " dia ";
                    this._cColumnasPivot = ObtenerColumnasBaseParaPivot();
                    // The key name is the same text used as the grouping alias, so PIVOT matches
                    // the column produced by _cAgrupacion.
                    this._cInPivot = this._cTituloAgrupacion + " IN ( ";
                    // Builds one column for each calendar day of every month, 366 in all (7×31 +
                    // 4×30 + 29), so a February 29 column is always present whatever the year.
                    for (int lnMes = 1; lnMes <= 12; lnMes++)
                    {
                        int lnDiasMes = 0;
                        int lnDatePart = 0;
                        string mes = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(lnMes);

                        // February is given 29 days so leap and non-leap exercises share one
                        // column layout.
                        switch (lnMes)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                            case 8:
                            case 10:
                            case 12:
                                lnDiasMes = 31;
                                break;

                            case 2:
                                lnDiasMes = 29;
                                break;

                            case 4:
                            case 6:
                            case 9:
                            case 11:
                                lnDiasMes = 30;
                                break;
                        }

                        for (int lnDia = 1; lnDia <= lnDiasMes; lnDia++)
                        {
                            // Each day is keyed as month×100 + day, so 5 March becomes 305, the
                            // same number the SQL grouping expression produces for that date.
                            lnDatePart = lnMes * 100 + lnDia;
                            // The column header uses the current culture's month name followed by
                            // ", " and the day; CalcularFechas splits that exact format to rebuild
                            // the date.
                            this._cColumnasPivot = this._cColumnasPivot + "[" + lnDatePart.ToString() + "] AS '" + mes + ", " + lnDia.ToString() + "'";
                            this._cInPivot = this._cInPivot + "[" + lnDatePart.ToString() + "]";

                            // The last day, 12/31, closes the IN list with a parenthesis instead
                            // of a comma.
                            if (lnMes == 12 && lnDia == 31)
                            {
                                this._cColumnasPivot += " ";
                                this._cInPivot += ") ";
                            }
                            else
                            {
                                this._cColumnasPivot += ", ";
                                this._cInPivot += ", ";
                            }
                        }

                    }
                    // Computes the same month×100 + day key in SQL using DATEPART on the chosen
                    // date field.
                    this._cAgrupacion = ObtenerColumnasDetalleAdicional() + "DATEPART(m, " + tcAliasDatos + this._cOpcFechas + ") * 100 + DATEPART ( d , " + tcAliasDatos + this._cOpcFechas + ") as " + this._cTituloAgrupacion;
                    break;


                case _eAgruparPor.semana:
                    //Calculamos el Numero de Semanas mas grande que hay en la Pantalla  
                    lnNroSemanas = 52;
                    // Week count starts at 52 and rises to the largest week number of 31 December
                    // among the selected exercises, so every week any of them can produce gets a
                    // column.
                    foreach (string lcEjercicio in this._Ejercicios)
                    {
                        int lnWeeks = ObtenerNumeroSemanasEjercicio(lcEjercicio);
                        if (lnWeeks > lnNroSemanas)
                        {
                            lnNroSemanas = lnWeeks;
                        }
                    }

                    this._cTituloAgrupacion = " semana ";
                    this._cColumnasPivot = ObtenerColumnasBaseParaPivot();
                    this._cInPivot = this._cTituloAgrupacion + " IN ( ";
                    // Columns are headed "Semana N"; CalcularFechas strips that prefix to recover
                    // N.
                    for (int lnSemana = 1; lnSemana <= lnNroSemanas; lnSemana++)
                    {
                        this._cColumnasPivot = this._cColumnasPivot + "[" + lnSemana.ToString() + "] AS 'Semana " + lnSemana.ToString() + "'";
                        this._cInPivot = this._cInPivot + "[" + lnSemana.ToString() + "]";
                        if (lnSemana == lnNroSemanas)
                        {
                            this._cColumnasPivot += " ";
                            this._cInPivot += ") ";
                        }
                        else
                        {
                            this._cColumnasPivot += ", ";
                            this._cInPivot += ", ";
                        }
                    }
                    // Groups with DATEPART(wk), so the column numbers follow SQL's week numbering
                    // for the date field.
                    this._cAgrupacion = ObtenerColumnasDetalleAdicional() + "DATEPART ( wk , " + tcAliasDatos + this._cOpcFechas + ") as " + this._cTituloAgrupacion;
                    break;


                case _eAgruparPor.trimestre:
                    this._cTituloAgrupacion = " trimestre ";
                    this._cColumnasPivot = ObtenerColumnasBaseParaPivot() + "[1] AS T1, [2] AS T2, [3] AS T3, [4] AS T4 ";
                    this._cInPivot = this._cTituloAgrupacion + " IN ( [1] , [2], [3], [4]) ";
                    // Quarters use DATEPART(qq) and the headers T1–T4 that CalcularFechas
                    // recognises.
                    this._cAgrupacion = ObtenerColumnasDetalleAdicional() + " DATEPART ( qq ," + tcAliasDatos + this._cOpcFechas + ") as " + this._cTituloAgrupacion;
                    break;


                case _eAgruparPor.semestre:
                    this._cTituloAgrupacion = " semestre ";
                    this._cColumnasPivot = ObtenerColumnasBaseParaPivot() + "[1] AS SEM1, [2] AS SEM2 ";
                    this._cInPivot = this._cTituloAgrupacion + " IN ( [1] , [2]) ";
                    // Half-year is computed from the month: month 6 gives FLOOR(5/6)+1 = 1 and
                    // month 7 gives FLOOR(6/6)+1 = 2, matching the headers SEM1 and SEM2.
                    this._cAgrupacion = ObtenerColumnasDetalleAdicional() + " FLOOR ((MONTH(" + tcAliasDatos + this._cOpcFechas + ") - 1) / 6) + 1 as " + this._cTituloAgrupacion;
                    break;


                case _eAgruparPor.año:
                    this._cTituloAgrupacion = " año ";
                    this._cColumnasPivot = ObtenerColumnasBaseParaPivot() + "[1] AS AÑO ";
                    this._cInPivot = this._cTituloAgrupacion + " IN ( [1] ) ";
                    // A constant key of '1' places every row of an exercise in the single column
                    // [1], giving one total per year.
                    this._cAgrupacion = ObtenerColumnasDetalleAdicional() + " '1' as " + this._cTituloAgrupacion;
                    break;


                // Same constant-key approach as year, only headed SALDO; usarEscalaDeTiempo
                // reports false for this choice.
                case _eAgruparPor.nada:
                    this._cTituloAgrupacion = " saldo ";
                    this._cColumnasPivot = ObtenerColumnasBaseParaPivot() + "[1] AS SALDO ";
                    this._cInPivot = this._cTituloAgrupacion + " IN ( [1] ) ";
                    this._cAgrupacion = ObtenerColumnasDetalleAdicional() + " '1' as " + this._cTituloAgrupacion;
                    break;

                //Por Defecto Mensual  
                default:
                    this._cTituloAgrupacion = " meses ";
                    this._cColumnasPivot = ObtenerColumnasBaseParaPivot() + "[1] AS Enero, [2] AS Febrero, [3] AS Marzo, [4] AS Abril, [5] AS Mayo, [6] AS Junio, [7] AS Julio, [8] AS Agosto, [9] AS Septiembre , [10] AS Octubre, [11] AS Noviembre, [12] AS Diciembre ";
                    this._cInPivot = this._cTituloAgrupacion + " IN ( [1] , [2], [3], [4], [5] , [6], [7], [8],[9] , [10], [11], [12]) ";
                    this._cAgrupacion = ObtenerColumnasDetalleAdicional() + " MONTH(" + tcAliasDatos + this._cOpcFechas + ") as " + this._cTituloAgrupacion;
                    break;
            }
        }

        /// <summary>
        /// Builds 31 December of the exercise, so the text must parse as an integer year, and
        /// returns its week number under the invariant culture's week rule and first day of week.
        /// </summary>
        protected int ObtenerNumeroSemanasEjercicio(string ejercicio)
        {
            var tmpDate = new DateTime(Convert.ToInt32(ejercicio), 12, 31);

            var ci = CultureInfo.InvariantCulture;
            return ci.Calendar.GetWeekOfYear(tmpDate, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
        }

        /// <summary>
        /// Returns the result column names in their current order, leaving out any column named
        /// "bold" in any letter case.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lcColumnName = new List<string>();
                foreach (DataColumn loRow in this._Resultados.Columns)
                {
                    if (loRow.ColumnName.ToLower() != "bold")
                    {
                        lcColumnName.Add(loRow.ColumnName);
                    }
                }
                return lcColumnName;
            }
        }

        /// <summary>
        /// Adds a "Mascara" extended property to each result column after the base has set its own.
        /// Columns whose name contains "%" get the percentage mask; Int32, Double and Decimal
        /// columns get a mask that depends on what is summed; every other type gets an empty mask.
        /// </summary>
        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();

            string lcColumnName = string.Empty;
            // Name fragments that mark a percentage column; the name is lower-cased and trimmed
            // before checking.
            List<string> looParts = new List<string> { "%" };

            foreach (DataColumn loCol in _Resultados.Columns)
            {
                lcColumnName = loCol.ColumnName.ToLower().Trim();
                string lcMask = "";

                if (looParts.Any(s => lcColumnName.Contains(s)))
                {
                    lcMask = this._Mascara_TPC;
                }
                else
                {
                    string lcTipoColumna = loCol.DataType.Name.ToString();
                    switch (lcTipoColumna)
                    {
                        case "Int32":
                        case "Double":
                        case "Decimal":
                            // Units, boxes and weight have their own masks; the currency-specific
                            // fields and the debit-minus-credit expression use the currency's
                            // amount mask; any other value uses the general amount mask.
                            switch (_cOpcSumaDe)
                            {
                                case "unidades":
                                    lcMask = this._Mascara_Unidades;
                                    break;
                                case "cajas":
                                    lcMask = this._Mascara_Cajas;
                                    break;
                                case "peso":
                                    lcMask = this._Mascara_Peso;
                                    break;
                                case "(ASIENTO.DEBE - ASIENTO.HABER)":
                                case "impdiviva":
                                case "importediv":
                                    lcMask = this._DivisaConfig._DivisaMascaraImporte;
                                    break;
                                default:
                                    lcMask = this._Mascara_Importe;
                                    break;
                            }
                            break;
                    }
                }

                // A column that already has a mask, for example from the base call, keeps it; the
                // mask computed here is then discarded.
                if (!loCol.ExtendedProperties.ContainsKey("Mascara"))
                {
                    loCol.ExtendedProperties.Add("Mascara", lcMask);
                }
            }
        }

        /// <summary>
        /// After the base conversion, turns the exercise filter control into the _Ejercicios array.
        /// Order of precedence: "all" takes every row of the control's table; otherwise a non-empty
        /// list; otherwise equal, non-blank from and to values give one exercise; otherwise a from
        /// and/or to range selects rows by the "ano" column. With no bound at all _Ejercicios keeps
        /// its earlier value.
        /// </summary>
        public override void _ConvertVisualFiltersOptionsToObjects(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            base._ConvertVisualFiltersOptionsToObjects(toFiltrosVisuals, toOpcionesVisuals);

            //Convertir en un array los filtros de Ejercicio. (EJERCICTMP)
            if (toFiltrosVisuals.Keys.Contains("txtEjercicioDesdeHasta"))
            {
                txtEjercicioDesdeHasta filtroEjecicios = new txtEjercicioDesdeHasta();
                filtroEjecicios = (txtEjercicioDesdeHasta)toFiltrosVisuals["txtEjercicioDesdeHasta"];

                //Si no se han seleccionado todos
                if (filtroEjecicios._Todos == false)
                {
                    //Si    existe una FILTRO POR LISTA
                    if (filtroEjecicios._Lista != null && filtroEjecicios._Lista.Count > 0)
                    {
                        // The array is replaced straight away by ToArray, which yields the list's
                        // items in order.
                        this._Ejercicios = new string[filtroEjecicios._Lista.Count];
                        this._Ejercicios = filtroEjecicios._Lista.ToArray();
                    }

                    //Si no existe un FILTRO POR LISTA, Cogemos los rows del Datatable que responden al filtro que desea el usuario.
                    else
                    {
                        // Equal, non-blank bounds skip the table lookup and use the text as given,
                        // without trimming.
                        if (!string.IsNullOrWhiteSpace(filtroEjecicios._Desde) && filtroEjecicios._Desde == filtroEjecicios._Hasta)
                        {
                            this._Ejercicios = new string[] { filtroEjecicios._Desde };
                        }
                        else
                        {
                            bool lbFiltroActivado = false;
                            DataRow[] laDr = new DataRow[0];

                            bool lbHayFiltroDesde = !string.IsNullOrWhiteSpace(filtroEjecicios._Desde);
                            bool lbHayFiltroHasta = !string.IsNullOrWhiteSpace(filtroEjecicios._Hasta);

                            if (lbHayFiltroDesde && lbHayFiltroHasta)
                            {
                                lbFiltroActivado = true;
                                // The bounds are placed in quotes in the Select expression, so
                                // they are compared as text; four-digit years sort the same way as
                                // numbers.
                                laDr = filtroEjecicios._oFiltroDesde._DataTable.Select("ano>='" + filtroEjecicios._Desde + "' AND ano<='" + filtroEjecicios._Hasta + "'");
                            }
                            else
                            {
                                if (lbHayFiltroDesde && !lbHayFiltroHasta)
                                {
                                    lbFiltroActivado = true;
                                    laDr = filtroEjecicios._oFiltroDesde._DataTable.Select("ano>='" + filtroEjecicios._Desde + "'");
                                }

                                if (!lbHayFiltroDesde && lbHayFiltroHasta)
                                {
                                    lbFiltroActivado = true;
                                    laDr = filtroEjecicios._oFiltroDesde._DataTable.Select("ano<='" + filtroEjecicios._Hasta + "'");
                                }
                            }

                            if (lbFiltroActivado == true)
                            {
                                this._Ejercicios = new string[laDr.Count()];
                                int lnIndex = 0;
                                foreach (DataRow loRow in laDr)
                                {
                                    // The first column of each selected row holds the exercise;
                                    // trailing spaces are trimmed so the value matches the keys
                                    // used elsewhere.
                                    this._Ejercicios[lnIndex] = loRow[0].ToString().TrimEnd();
                                    lnIndex++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // "All" copies the first column of every row of the exercise table, in table
                    // order.
                    this._Ejercicios = new string[filtroEjecicios._oFiltroDesde._DataTable.Rows.Count];
                    int lnIndex = 0;
                    foreach (DataRow loRow in filtroEjecicios._oFiltroDesde._DataTable.Rows)
                    {
                        this._Ejercicios[lnIndex] = loRow[0].ToString().TrimEnd();
                        lnIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Adds nothing to the base configuration.
        /// </summary>
        protected override void _SetDefaultConfig(Dictionary<string, object> _Filtros, Dictionary<string, object> _Opciones)
        {
            base._SetDefaultConfig(_Filtros, _Opciones);
        }

        /// <summary>
        /// Left empty so the base class does not reset _Ejercicios, which
        /// _ConvertVisualFiltersOptionsToObjects has already filled.
        /// </summary>
        public override void _SetEjercicios()
        {
            //Este metodo no hace nada, se maneja desde la lista anterior
        }

        /// <summary>
        /// Opens the detail listing for a clicked cell. tcKeyNavigate is the exercise of the row;
        /// it is made the working exercise, the current filters are copied with the date filter
        /// replaced by the range of the clicked period, and the working exercise is restored once
        /// PerformClick returns.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRowList, Dictionary<string, object> tdicParams)
        {
            brinoria.functions.Clases.CambioEjercicio loEjercicio = new brinoria.functions.Clases.CambioEjercicio();

            // Switching exercise first means the listing opened below works in the clicked row's
            // year; _Restablecer after PerformClick undoes it.
            loEjercicio._Cambiar(tcKeyNavigate);

            btListados btListado = new btListados();
            // With the base implementation this name is empty, so derived classes must override it
            // for navigation to open a listing.
            btListado._NombreListado = this.ObtenerCodigoListadoDeNavegacion();
            btListado._ShowDialog = true;
            btListado._NavegacionDirecta = this._NavegacionDirecta;

            //Create the default values for filter according to the values of Every filter at the Listers / Select by
            if (tdicParams != null && tdicParams.ContainsKey("NavigateFromFiltros"))
            {
                // Copies the source filter dictionary so removing or replacing entries leaves the
                // caller's dictionary untouched.
                Dictionary<string, object> tdicNavigateFilters = new Dictionary<string, object>((tdicParams["NavigateFromFiltros"] as Dictionary<string, object>));

                //Quitando Todos los filtros de FECHAS. Solo se debe establecer el filtro de FECHAS de los parametros calculados mas adelante
                if (tdicNavigateFilters.ContainsKey("txtFechaDesdeHasta")) tdicNavigateFilters.Remove("txtFechaDesdeHasta");
                // A new date filter is only added when both a row and an exercise key are given;
                // otherwise the copied filters have no date filter at all.
                if (trRowList != null && !string.IsNullOrEmpty(tcKeyNavigate))
                {
                    txtFechaDesdeHasta loFechaFiltro = new txtFechaDesdeHasta();
                    DateTime ldFechaInicio = DateTime.Today;
                    DateTime ldFechaFin = DateTime.Today;
                    // The row's period label and the exercise give the from and to dates,
                    // formatted with the application's custom date format.
                    CalcularFechas(tcKeyNavigate, trRowList, out ldFechaInicio, out ldFechaFin);
                    loFechaFiltro._Desde = ldFechaInicio.ToString(EW_GLOBAL._CustomFormatDate);
                    loFechaFiltro._Hasta = ldFechaFin.ToString(EW_GLOBAL._CustomFormatDate);
                    tdicNavigateFilters.Add("txtFechaDesdeHasta", loFechaFiltro);
                }

                //Transformar los txtFiltroBase en configuradores de filtro visual
                foreach (KeyValuePair<string, object> pair in tdicNavigateFilters.Where(loEle => loEle.Value is txtFiltroBase).ToList())
                {
                    // Live filter controls are swapped for filter configurations that the new
                    // listing can load; ToList takes a snapshot so the dictionary can be changed
                    // inside the loop.
                    tdicNavigateFilters[pair.Key] = ((txtFiltroBase)pair.Value)._ToConfiguradorFiltroVisual();
                }

                //Add the Options from the MekeForm and add to the filters
                if (tdicParams != null && tdicParams.ContainsKey("NavigateFromOpciones"))
                {
                    Dictionary<string, object> tdicNavigateOptions = new Dictionary<string, object>((tdicParams["NavigateFromOpciones"] as Dictionary<string, object>));
                    // Only the VAT-selection and currency options are carried across, and they are
                    // stored among the filters of the new listing.
                    if (tdicNavigateOptions.ContainsKey("txtSelIva")) tdicNavigateFilters.Add("txtSelIva", tdicNavigateOptions["txtSelIva"]);
                    if (tdicNavigateOptions.ContainsKey("cmbdivisa")) tdicNavigateFilters.Add("cmbdivisa", tdicNavigateOptions["cmbdivisa"]);
                }


                // Default values are assigned only when filters were supplied; without them the
                // listing opens with its own defaults.
                btListado._DefaultValues = tdicNavigateFilters;
            }

            //Show de Dialog
            btListado.PerformClick();

            //Restablecer perdiodo.
            loEjercicio._Restablecer();


        }

        /// <summary>
        /// Returns the Monday that starts the given ISO 8601 week. It steps from 1 January to that
        /// week's Thursday (which may fall in the previous December), uses the week number of that
        /// Thursday to decide whether it is week 1, moves by whole weeks and steps back three days.
        /// </summary>
        protected static DateTime FirstDateOfWeekISO8601(int tnYear, int tnWeekOfYear)
        {
            DateTime jan1 = new DateTime(tnYear, 1, 1);
            // The offset can be negative: when 1 January is a Friday it is −1, giving the last
            // Thursday of the previous year.
            int daysOffset = (int)DayOfWeek.Thursday - (int)jan1.DayOfWeek;

            DateTime firstThursday = jan1.AddDays(daysOffset);
            var cal = CultureInfo.CurrentCulture.Calendar;
            // In that Friday case the Thursday belongs to the previous year's last week, so the
            // number is above 1 and no week is subtracted; asking for week 1 then gives that
            // Thursday + 7 − 3, the Monday of the first full week, 4 January.
            int firstWeek = cal.GetWeekOfYear(firstThursday, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

            var weekNum = tnWeekOfYear;
            // When the first Thursday is already in week 1, one is subtracted so week 1 adds no
            // days.
            if (firstWeek <= 1)
            {
                weekNum -= 1;
            }
            // The result is the Thursday of the requested week; subtracting 3 days gives its
            // Monday.
            var result = firstThursday.AddDays(weekNum * 7);
            return result.AddDays(-3);
        }

        /// <summary>
        /// Returns the first date of a week in a scheme where week 1 is the week holding 1 January
        /// and weeks start on Monday. Week 1 returns 1 January itself; later weeks return their
        /// Monday.
        /// </summary>
        protected DateTime FirstDateOfWeek(int year, int weekNum)
        {
            DateTime jan1 = new DateTime(year, 1, 1);

            // Sunday is treated as day 7 so the offset always moves back to the Monday on or
            // before 1 January; when 1 January is a Friday, 1 − 5 = −4 gives the Monday four days
            // earlier, and week 2 starts 7 days after that Monday, on 4 January.
            int daysOffset = jan1.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)jan1.DayOfWeek;
            daysOffset = 1 - daysOffset;

            DateTime firstWeekDay = jan1.AddDays(daysOffset);
            DateTime firstDate;
            // Week 1 starts on 1 January rather than on the earlier Monday so the range never
            // reaches the previous year.
            if (weekNum == 1)
            {
                firstDate = jan1;
            }
            else
            {
                weekNum--;   // The first week is the week where the 1st of January is!
                firstDate = firstWeekDay.AddDays(weekNum * 7);
            }

            return firstDate;
        }

        /// <summary>
        /// Turns the period label of a clicked row into a date range within the exercise. The label
        /// is read from the column named by _cTituloListado and interpreted according to the
        /// current grouping; any label that cannot be read, and the year and none groupings, give
        /// the whole calendar year from 1 January to 31 December.
        /// </summary>
        protected void CalcularFechas(string tcEjercicio, DataRow trRow, out DateTime tdFechaIni, out DateTime tdFechaFin)
        {
            int lnEjercicio = Convert.ToInt32(tcEjercicio);
            int lnMes = 1;
            Calendar oCalendar = CultureInfo.CurrentCulture.Calendar;
            // Field<string> requires the column to be a string column; the label then follows the
            // header formats written by CalcularParametrosAgrupacion.
            string lcTitulo = Convert.ToString(trRow.Field<string>(_cTituloListado));
            switch (this._eOpcAgruparPor)
            {
                case _eAgruparPor.dia:
                    try
                    {
                        // A day label such as "March, 5" splits into the month name, read with the
                        // current culture, and the day, giving a one-day range.
                        string[] laItems = lcTitulo.Split(',');
                        if (laItems.Count() > 1)
                        {
                            // February 29 in a non-leap exercise makes the DateTime constructor
                            // throw, which lands in the catch and yields the whole year.
                            lnMes = DateTime.ParseExact(laItems[0], "MMMM", CultureInfo.CurrentCulture).Month;
                            int lnDia = Convert.ToInt32(laItems[1].Trim());
                            tdFechaIni = tdFechaFin = new DateTime(lnEjercicio, lnMes, lnDia);
                        }
                        else
                        {
                            tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                            tdFechaFin = new DateTime(lnEjercicio, 12, 31);
                        }
                    }
                    catch
                    {
                        tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                        tdFechaFin = new DateTime(lnEjercicio, 12, 31);
                    }

                    break;
                case _eAgruparPor.semana:
                    try
                    {
                        // "Semana 10" becomes 10; the range runs from the start of week 10 to the
                        // day before the start of week 11, using FirstDateOfWeek.
                        int semana = Convert.ToInt32(lcTitulo.Replace("Semana ", "").Trim());
                        tdFechaIni = FirstDateOfWeek(lnEjercicio, semana);
                        // For the last week this range can end in the following year, since week
                        // N+1 starts beyond 31 December.
                        tdFechaFin = FirstDateOfWeek(lnEjercicio, semana + 1).AddDays(-1);
                    }
                    catch
                    {
                        tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                        tdFechaFin = new DateTime(lnEjercicio, 12, 31);
                    }
                    break;
                case _eAgruparPor.mes:
                    try
                    {
                        // A month label is parsed as a full month name in the current culture; the
                        // end day comes from the calendar, so February gets 28 or 29 by year.
                        lnMes = DateTime.ParseExact(lcTitulo, "MMMM", CultureInfo.CurrentCulture).Month;
                        tdFechaIni = new DateTime(lnEjercicio, lnMes, 1);
                        tdFechaFin = new DateTime(lnEjercicio, lnMes, oCalendar.GetDaysInMonth(lnEjercicio, lnMes));
                    }
                    catch
                    {
                        tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                        tdFechaFin = new DateTime(lnEjercicio, 12, 31);
                    }



                    break;
                case _eAgruparPor.trimestre:
                    // Quarter labels T1–T4 map to three-month ranges; any other text gives the
                    // whole year.
                    switch (lcTitulo)
                    {
                        case "T1":
                            tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                            tdFechaFin = new DateTime(lnEjercicio, 3, oCalendar.GetDaysInMonth(lnEjercicio, 3));
                            break;
                        case "T2":
                            tdFechaIni = new DateTime(lnEjercicio, 4, 1);
                            tdFechaFin = new DateTime(lnEjercicio, 6, oCalendar.GetDaysInMonth(lnEjercicio, 6));
                            break;
                        case "T3":
                            tdFechaIni = new DateTime(lnEjercicio, 7, 1);
                            tdFechaFin = new DateTime(lnEjercicio, 9, oCalendar.GetDaysInMonth(lnEjercicio, 9));
                            break;
                        case "T4":
                            tdFechaIni = new DateTime(lnEjercicio, 10, 1);
                            tdFechaFin = new DateTime(lnEjercicio, 12, oCalendar.GetDaysInMonth(lnEjercicio, 12));
                            break;
                        default:
                            tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                            tdFechaFin = new DateTime(lnEjercicio, 12, 31);
                            break;
                    }
                    break;
                case _eAgruparPor.semestre:

                    switch (lcTitulo)
                    {
                        case "SEM1":
                            tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                            tdFechaFin = new DateTime(lnEjercicio, 6, oCalendar.GetDaysInMonth(lnEjercicio, 6));
                            break;
                        case "SEM2":
                            tdFechaIni = new DateTime(lnEjercicio, 7, 1);
                            tdFechaFin = new DateTime(lnEjercicio, 12, oCalendar.GetDaysInMonth(lnEjercicio, 12));
                            break;
                        default:
                            tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                            tdFechaFin = new DateTime(lnEjercicio, 12, 31);
                            break;
                    }
                    break;
                case _eAgruparPor.año:
                    tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                    tdFechaFin = new DateTime(lnEjercicio, 12, 31);
                    break;
                default:
                    tdFechaIni = new DateTime(lnEjercicio, 1, 1);
                    tdFechaFin = new DateTime(lnEjercicio, 12, 31);
                    break;
            }
        }

        /// <summary>
        /// Funcion que devuelve un Dictionary&lt;string, string&gt; con un filtro por ejercicio.
        /// Si en la llamada no se pasa un ejercicio especifico, por defecto establecen los de wl_periodoini y wl_periodofin
        /// </summary>
        public Dictionary<string, string> _FiltroFechaPorEjercicio(Dictionary<string, object> toFiltros, string teFiltro, string tcAlias, string tcCampo, string[] taEjecicios, brinoria.listados.Clases.Listados._Operador_Condicional teOperador = brinoria.listados.Clases.Listados._Operador_Condicional.And)
        {
            // The flags record which date inputs were found; the nullable dates hold their values
            // until the per-exercise conditions are built.
            bool tlDesde = false;
            bool tlHasta = false;
            bool tlUnico = false;
            var ldDesde = new DateTime?();
            var ldHasta = new DateTime?();
            var ldUnico = new DateTime?();
            string lcAlias = string.Empty;
            object loObject = null;
            var loInstancePeriodo = ewbase.Periodos.Instancia;

            tcAlias = tcAlias.Trim();
            tcCampo = tcCampo.Trim();

            // A non-blank alias gets a trailing dot so it can be joined directly to the field
            // name.
            if (string.IsNullOrWhiteSpace(tcAlias))
            {
                lcAlias = "";
            }
            else
            {
                lcAlias = tcAlias + ".";
            }

            //Retorno de la funcion
            Dictionary<string, string> toFiltroFechaPorEjercicio = new Dictionary<string, string>();

            // With no exercises an empty dictionary is returned and no filter values are read.
            if (taEjecicios == null || taEjecicios.Count() == 0)
            {
                return toFiltroFechaPorEjercicio;
            }

            foreach (string loEjercicio in taEjecicios)
            {
                // Every exercise starts with an empty condition, so an exercise that no branch
                // below fills ends with no date filter.
                toFiltroFechaPorEjercicio.Add(loEjercicio, "");
            }

            // A single exercise is treated more loosely below: the dates given are used as they
            // are, without clipping to its period.
            bool lbUnicoEjercicio = taEjecicios.Count() == 1;

            // A list of specific dates takes priority over from/to/single values; it may arrive as
            // comma-separated text or as a list of strings.
            toFiltros.TryGetValue(teFiltro + "Lista", out loObject);
            if (loObject != null)
            {
                List<string> tsListaFechas;

                if (loObject is string)
                {
                    tsListaFechas = new List<string>(((string)loObject).Split(','));
                }
                else
                {
                    tsListaFechas = (List<string>)loObject;
                }

                List<DateTime> listaFechas = new List<DateTime>();
                tsListaFechas.ForEach(loEle => listaFechas.Add(Convert.ToDateTime(loEle)));

                // The current period's start and end and the working year locate where each
                // exercise's period begins and ends.
                DateTime ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                DateTime ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                int lnAñoActual = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any").ToString());

                int DiaWdPeriodoIni = ldPeriodoIni.Day;
                int MesWdPeriodoIni = ldPeriodoIni.Month;
                int AñoWdPeriodoIni = ldPeriodoIni.Year;
                // The year shift keeps the same day and month for other exercises: if the working
                // year is one more than the period's start year, exercise N starts in year N−1 on
                // that same day and month. The end shift works the same way.
                int DifAño = lnAñoActual - AñoWdPeriodoIni;

                int DiaWdPeriodoFin = ldPeriodoFin.Day;
                int MesWDPeriodoFin = ldPeriodoFin.Month;
                int AñoWDPeriodoFin = ldPeriodoFin.Year;
                int DifAñoFin = lnAñoActual - AñoWDPeriodoFin;

                foreach (string lcEjercicio in taEjecicios)
                {
                    string strFiltrado = string.Empty;
                    DateTime fechaIni = new DateTime(Convert.ToInt32(lcEjercicio) - DifAño, MesWdPeriodoIni, DiaWdPeriodoIni);
                    DateTime fechaFin = new DateTime(Convert.ToInt32(lcEjercicio) - DifAñoFin, MesWDPeriodoFin, DiaWdPeriodoFin);

                    // Keeps only listed dates inside the exercise's period, both ends included.
                    List<DateTime> fechasFiltradas = listaFechas.Where(d => d.CompareTo(fechaIni) >= 0 && d.CompareTo(fechaFin) <= 0).ToList();

                    // With one exercise every listed date is kept, even outside the computed
                    // period.
                    if (lbUnicoEjercicio == true)
                    {
                        fechasFiltradas = listaFechas;
                    }

                    if (fechasFiltradas.Any())
                    {
                        strFiltrado = lcAlias + tcCampo + " IN (";
                        int i = 0;
                        foreach (DateTime fecha in fechasFiltradas)
                        {
                            i++;
                            strFiltrado += DB.SQLString(fecha);
                            if (fechasFiltradas.Count == i)
                            {
                                strFiltrado += ")";
                            }
                            else
                            {
                                strFiltrado += ",";
                            }
                        }
                    }
                    else
                    {
                        // An exercise with no matching dates gets " 1=2 ", a condition that
                        // matches no rows, rather than an empty one that would match all.
                        strFiltrado = " 1=2 ";
                    }
                    toFiltroFechaPorEjercicio[lcEjercicio] = strFiltrado;
                }
            }
            else
            {
                // Without a list, from and to values are read as dates when present.
                toFiltros.TryGetValue(teFiltro + "Desde", out loObject);
                if (loObject != null)
                {
                    ldDesde = Convert.ToDateTime(loObject);
                    tlDesde = true;
                }

                loObject = null;

                toFiltros.TryGetValue(teFiltro + "Hasta", out loObject);
                if (loObject != null)
                {
                    ldHasta = Convert.ToDateTime(loObject);
                    loObject = null;
                    tlHasta = true;
                }

                // An explicit single date wins; otherwise equal from and to values are treated as
                // a single date.
                toFiltros.TryGetValue(teFiltro + "Unico", out loObject);
                if (loObject != null && !string.IsNullOrWhiteSpace(loObject.ToString()))
                {
                    ldUnico = Convert.ToDateTime(loObject);
                    loObject = null;
                    tlUnico = true;
                }
                else if (tlDesde && tlHasta && ldDesde == ldHasta)
                {
                    // In this case both bounds are also still set, but the single-date branch
                    // below is checked first and takes over.
                    ldUnico = ldDesde;
                    tlUnico = true;
                }
                else
                {
                    // Inside a widget and for the plain date filter, any missing bound is taken
                    // from the current period's start or end, so a widget always filters by a
                    // range.
                    if (this.EnWidget)
                    {
                        //En los widgets, no permitimos filtrar solo por fecha. Devolvera los datos del periodo solicitado.
                        //Si se usa un campo de tipo fecha
                        if (teFiltro == brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha.ToString())
                        {
                            if (!ldDesde.HasValue)
                            {
                                ldDesde = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                                tlDesde = true;
                            }

                            if (!ldHasta.HasValue)
                            {
                                ldHasta = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                                tlHasta = true;
                            }
                            tlUnico = false;
                        }
                    }
                }

                // Single date: an exercise whose period contains the date gets an equality
                // condition, others get " 1=2 "; exercises with no period record keep their empty
                // condition.
                if (tlUnico)
                {
                    foreach (string lcEjercicio in taEjecicios)
                    {
                        // Period data for the exercise comes from the shared Periodos instance.
                        var loPeriodoItem = loInstancePeriodo.GetPeriodo(lcEjercicio);

                        if (loPeriodoItem != null)
                        {
                            if (loPeriodoItem.PerteneceAlPeriodo(ldUnico.Value))
                            {
                                toFiltroFechaPorEjercicio[lcEjercicio] = lcAlias + tcCampo + " = " + DB.SQLString(ldUnico);
                            }
                            else
                            {
                                toFiltroFechaPorEjercicio[lcEjercicio] = " 1=2 ";
                            }
                        }
                    }
                }
                else if (tlDesde | tlHasta)
                {
                    // Range: each bound is used as given when the exercise has no period record,
                    // the bound lies in the period, or there is only one exercise; otherwise it is
                    // replaced by the period's own start or end. With a from date inside exercise
                    // A's period, A gets ">= from" while B gets ">=" its own period start.
                    foreach (string lcEjercicio in taEjecicios)
                    {
                        string strFiltrado = string.Empty;
                        var loPeriodoItem = loInstancePeriodo.GetPeriodo(lcEjercicio);

                        if (tlDesde)
                        {
                            if (loPeriodoItem == null || loPeriodoItem.PerteneceAlPeriodo(ldDesde.Value) || lbUnicoEjercicio)
                            {
                                strFiltrado += lcAlias + tcCampo + " >= " + DB.SQLString(ldDesde);
                            }
                            else
                            {
                                // The start of a later or earlier exercise is clipped to that
                                // exercise's own period start.
                                strFiltrado += lcAlias + tcCampo + " >= " + DB.SQLString(loPeriodoItem.PeriodoIni);
                            }
                        }

                        if (tlHasta)
                        {
                            if (tlDesde)
                            {
                                strFiltrado += " AND ";
                            }
                            // " AND " is inserted only when a from condition came first, so a
                            // to-only filter has no leading operator.
                            if (loPeriodoItem == null || loPeriodoItem.PerteneceAlPeriodo(ldHasta.Value) || lbUnicoEjercicio)
                            {
                                strFiltrado += lcAlias + tcCampo + " <= " + DB.SQLString(ldHasta);
                            }
                            else
                            {

                                strFiltrado += lcAlias + tcCampo + " <= " + DB.SQLString(loPeriodoItem.PeriodoFin);
                            }
                        }

                        toFiltroFechaPorEjercicio[lcEjercicio] = strFiltrado;
                    }
                }
                else
                {
                    // No date input at all: one exercise gets no condition, several each get the
                    // condition their period record produces; exercises without a record stay
                    // empty.
                    if (lbUnicoEjercicio)
                    {
                        toFiltroFechaPorEjercicio[taEjecicios[0]] = "";
                    }
                    else
                    {
                        foreach (string lcEjercicio in taEjecicios)
                        {
                            var loPeriodoItem = loInstancePeriodo.GetPeriodo(lcEjercicio);

                            if (loPeriodoItem != null)
                            {
                                toFiltroFechaPorEjercicio[lcEjercicio] = loPeriodoItem.ToFilterString(lcAlias, tcCampo);
                            }
                        }
                    }
                }
            }

            // Runs for every path except the early return, adding the joining operator to each
            // non-empty condition.
            foreach (string lcEjercicio in taEjecicios)
            {
                toFiltroFechaPorEjercicio[lcEjercicio] = FiltroFechaPorEjercicio_AddOperator(teOperador, toFiltroFechaPorEjercicio[lcEjercicio]);
            }

            return toFiltroFechaPorEjercicio;
        }

        /// <summary>
        /// Prefixes " And " or " Or " so the condition can be appended to an existing WHERE clause;
        /// None leaves it as is.
        /// </summary>
        private string FiltroFechaPorEjercicio_AddOperator(brinoria.listados.Clases.Listados._Operador_Condicional teOperador, string lcFiltroFecha)
        {
            // Blank conditions are returned unchanged, so no operator is left without a condition
            // after it.
            if (!string.IsNullOrWhiteSpace(lcFiltroFecha))
            {
                switch (teOperador)
                {
                    case brinoria.listados.Clases.Listados._Operador_Condicional.None:
                        break;

                    case brinoria.listados.Clases.Listados._Operador_Condicional.And:
                        lcFiltroFecha = " And " + lcFiltroFecha;
                        break;

                    case brinoria.listados.Clases.Listados._Operador_Condicional.Or:
                        lcFiltroFecha = " Or " + lcFiltroFecha;
                        break;
                }
            }

            return lcFiltroFecha;
        }

        /// <summary>
        /// With a split fiscal year, moves the leading period columns to the end so the first
        /// column shown is the one where the period starts. Column 0 is assumed to be the exercise
        /// column, so column 1 is always the first period column; each move sends it to the last
        /// position.
        /// </summary>
        protected void ReordenarColumnasEjercicioPartido(ref DataTable tdtDatos)
        {
            // The reorder is skipped entirely when the split-year setting is false.
            if (TrabajaConEjercicioPartido)
            {
                DateTime ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

                switch (this._eOpcAgruparPor)
                {
                    case _eAgruparPor.dia:
                        DateTime ldFechaInicioEjer = new DateTime(ldPeriodoIni.Year, 1, 1);
                        TimeSpan DifEnDias = ldPeriodoIni - ldFechaInicioEjer;
                        if (DifEnDias.Days >= 60) //En caso de que sea 31 de Diciembre , la columna no se ordenaria bien, asi que comprobamos si nos excedemos de 60 dias.
                        {
                            // The extra day accounts for the February 29 column the day pivot
                            // always contains: a start on 1 April in a non-leap year gives 90
                            // days, raised to 91, the number of day columns (31 + 29 + 31) before
                            // April.
                            DifEnDias = DifEnDias = ldPeriodoIni - (ldFechaInicioEjer.AddDays(-1));
                        }
                        // Each pass moves one day column from the front to the end, DifEnDias.Days
                        // times.
                        for (int i = 1; i <= DifEnDias.Days; i++)
                        {
                            tdtDatos.Columns[1].SetOrdinal(tdtDatos.Columns.Count - 1);
                        }
                        break;
                    case _eAgruparPor.semana:
                    case _eAgruparPor.trimestre:
                    case _eAgruparPor.semestre:
                    case _eAgruparPor.año:
                    case _eAgruparPor.nada:
                        break;
                    case _eAgruparPor.mes:
                        // For monthly grouping the number of moves is the start month minus one: a
                        // period starting in month 7 moves Enero to Junio behind Diciembre, so
                        // Julio comes first.
                        int DifMesSegunFechaInicioEjer = ldPeriodoIni.Month;
                        for (int i = 1; i < DifMesSegunFechaInicioEjer; i++)
                        {
                            tdtDatos.Columns[1].SetOrdinal(tdtDatos.Columns.Count - 1);
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
