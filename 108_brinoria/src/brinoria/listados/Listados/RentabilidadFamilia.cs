/*
 * Builds a per-family profitability listing of delivery-note sales for one day, that day's month
 * and the whole configured period. _DataTable first fills the margin SQL fragments in _cImpMar and
 * _cMargen according to the weight setting and picks the reference date. It then runs the three
 * grouped queries, which read those fields, so they must not be called before it. The period rows
 * drive the merge: day and month rows are left-joined by family code, missing ones become zeros,
 * and percentages are derived per row. The result is sorted by family and given a total row, whose
 * percentages are recomputed from the summed amounts.
 */
namespace brinoria.listados.Listados
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using brinoria.@global;
    using brinoria.db;
    using brinoria.interficies;
    using brinoria.listados.Clases;
    using brinoria.txtbox.UserControls;

    /// <summary>
    /// Una familia.
    /// </summary>
    public class RentabilidadFamilia : Listados
    {
        /// <summary>
        /// Reference date for the day and month queries; _DataTable sets it from the FechaUnico
        /// filter, or to today when that filter yields no value.
        /// </summary>
        private DateTime? _dFechaActual;

        /// <summary>
        /// When true, cost is multiplied by the line weight instead of units, falling back to units
        /// on lines whose weight is zero. Read from the global variables once, when the instance is
        /// built.
        /// </summary>
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));

        /// <summary>
        /// Inclusive period bounds applied to all three queries; the "year" figures are really
        /// totals over this period, whatever its length.
        /// </summary>
        private DateTime _dDataIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dDataFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// SQL fragments shared by the three queries; they stay empty until _DataTable fills them,
        /// and each query appends its own alias.
        /// </summary>
        private string _cImpMar = string.Empty;           // Importe Margen
        private string _cMargen = string.Empty;           // Porcentaje Margen

        /// <summary>
        /// Títulos de las columnas del listado.
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Captions come from this fixed table rather than from tldTranslate; unit columns take
            // their label from _cDesUnidades plus a day, month or year suffix.
            Dictionary<string, string> _ldCaptions = new Dictionary<string, string>()
            {
                { "nomfamilia", "Nombre família" },
                { "unidia", this._cDesUnidades + " (Día)" },
                { "vendia", "Ventas (Día)" },
                { "mardia", "Margen (Día)" },
                { "tpcdia", "% Margen (Día)" },
                { "unimes", this._cDesUnidades + " (Mes)" },
                { "venmes", "Ventas (Mes)" },
                { "marmes", "Margen (Mes)" },
                { "tpcmes", "% Margen (Mes)" },
                { "uniany", this._cDesUnidades + " (Año)" },
                { "venany", "Ventas (Año)" },
                { "marany", "Margen (Año)" },
                { "tpcany", "% Margen (Año)" }
            };
            base._SetColumnCaptions(_ldCaptions);
        }

        /// <summary>
        /// Nombre del fichero a recuperar.
        /// </summary>
        public override string _ReportFile
        { 
            get { return "list_rentabilidad_diaria_familia.report"; }
        }

        /// <summary>
        /// Columnas del DataRow definitivo.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // Each read of this property replaces _dicDefEntidades with a new dictionary
                // holding only the family entity, describing familia as the CODIGO field of
                // FAMILIAS in the GESTION database.
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();

                this._dicDefEntidades.Add("familia", new Clases.DefEntidad()
                {
                    _DB="GESTION",  _Tabla="FAMILIAS",  _Campo="CODIGO",  _Relacion="",  _Empresa=false
                });

                // Order of the final columns; the helper ventas and margen columns built in
                // _DataTable are not listed here.
                return new List<string>()
                {
                    "familia", "nomfamilia", "unidia", "vendia", "mardia", "tpcdia",
                    "unimes", "venmes", "marmes", "tpcmes", "uniany", "venany", "marany",  "tpcany"
                };
            }
        }

        /// <summary>
        /// Asignar las máscaras a las columnas necesarias segun la consulta original.
        /// </summary>
        public override void _SetColumnMasks()
        {
            // With no results nothing is masked, but the base call below still runs.
            if (this._Resultados != null)
            {
                foreach (DataColumn col in this._Resultados.Columns)
                {
                    switch (col.ColumnName.ToString().Trim())
                    {
                        case "unidia":
                        case "unimes":
                        case "uniany":
                            // ExtendedProperties.Add rejects a key already present, so the masks
                            // must be added once per result table.
                            col.ExtendedProperties.Add("Mascara", this._Mascara_Unidades);
                            break;

                        case "vendia":
                        case "venmes":
                        case "venany":
                        case "mardia":
                        case "marmes":
                        case "marany":
                            col.ExtendedProperties.Add("Mascara", this._Mascara_Importe);
                            break;

                        case "tpcdia":
                        case "tpcmes":
                        case "tpcany":
                            col.ExtendedProperties.Add("Mascara", this._Mascara_TPC);
                            break;
                    }
                }
            }

            base._SetColumnMasks();
        }

        // <summary>
        // Valores por defecto a los controles visuales de filtros y opciones.
        // </summary>
        // <param name="toControlsFiltros">DIC(Control on value es guardará).</param>
        // <param name="toControlsOpciones">DIC(Control on value es guardará)</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Requires a filter dictionary holding a txtFechaDesdeHasta entry; a null dictionary
            // or a missing key throws here.
            txtFechaDesdeHasta lxCtrlFechaDH = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];

            // Both ends get today's date in the application's custom date format, so by default
            // the range covers a single day.
            lxCtrlFechaDH._Desde = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
            lxCtrlFechaDH._Hasta = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
        }

        /// <summary>
        /// Obtención del DataRow pirncipal.
        /// </summary>
        /// <returns>DataTable</returns>
        public override DataTable _DataTable()
        {
            DataTable _ldDiaResulatado = new DataTable();
            DataTable _ldMesResulatado = new DataTable();
            DataTable _ldAnyResultado = new DataTable();

            if (this._lPeso)
            {
                // Margin amount per family: each line's Importe minus its cost times weight (or
                // times units when the weight is zero), then summed. Example: Importe 200, Coste
                // 15, weight 0 and 10 units gives 200 - 150 = 50.
                this._cImpMar = " SUM(d.Importe-(d.Coste*(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + "))) ";
                // Margin rescaled to ImporteDiv: margin / SUM(Importe) * SUM(ImporteDiv),
                // evaluated left to right. The IIF returns zero when either sum is zero, which
                // also keeps the division off a zero SUM(Importe). With margin 50, Importe 200 and
                // ImporteDiv 200 this gives 50 / 200 * 200 = 50.
                this._cMargen = DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0", " 00000000.000000 ", " SUM(d.Importe-(d.Coste*(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + ")))/SUM(d.Importe)*SUM(d.ImporteDiv)");
            }
            else
            {
                // Same two formulas without weights: cost is always multiplied by units.
                this._cImpMar = " SUM(d.Importe-(d.Coste*d.unidades)) ";
                this._cMargen = DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0", " 00000000.000000 ", " SUM(d.Importe-(d.Coste*d.unidades)) / SUM(d.Importe)*SUM(d.ImporteDiv)");
            }

            this._dFechaActual = this._Filtro_Fecha("FechaUnico");

            // Falls back to today when no single date filter is set.
            this._dFechaActual = this._dFechaActual.HasValue ? this._dFechaActual : DateTime.Today;

            // Hacer los selects necesarios a la base de datos y guardarla en memoria.
            _ldDiaResulatado = this._Vendes_Dia();
            // These queries read _cImpMar, _cMargen and _dFechaActual, so they run only after
            // those are set above.
            _ldMesResulatado = this._Vendes_Mes();
            _ldAnyResultado = this._Vendes_Any();
            
            // The period table drives the merge: a family appears only if it has period sales, and
            // its day and month rows are left-joined by family code, becoming null when absent so
            // those figures fall back to zero. DataRow lookup ignores case when no exact match
            // exists, so names like impvendia find the ImpVenDia aliases.
            DataTable _ldFinal = (from longanyo in _ldAnyResultado.AsEnumerable()
                                  join longmes in _ldMesResulatado.AsEnumerable() on new { tabla1 = longanyo.Field<string>("familia") } equals new { tabla1 = longmes.Field<string>("familia") }
                                  into longmesGroup
                                  from longmes in longmesGroup.DefaultIfEmpty()
                                  join longdia in _ldDiaResulatado.AsEnumerable() on new { tabla1 = longanyo.Field<string>("familia") } equals new { tabla1 = longdia.Field<string>("familia") }
                                  into longdiaGroup
                                  from longdia in longdiaGroup.DefaultIfEmpty()
                                  select new
                                  {
                                      // The tpc columns divide the ImporteDiv-scaled margin by
                                      // SUM(ImporteDiv) and multiply by 100, which reduces to
                                      // margin over Importe: 50 / 200 * 100 = 25. Zero sales give
                                      // 0 instead of a division. The ventas and margen columns
                                      // travel along but are not among _ReportColumns.
                                      familia = longanyo.Field<string>("familia"),
                                      nomfamilia = longanyo.Field<string>("nomfamilia"),

                                      vendia = longdia == null ? Convert.ToDecimal(0) : longdia.Field<decimal>("impvendia"),
                                      mardia = longdia == null ? Convert.ToDecimal(0) : longdia.Field<decimal>("impmardia"),
                                      unidia = longdia == null ? Convert.ToDecimal(0) : longdia.Field<decimal>("unidadesdia"),
                                      ventasdia = longdia == null ? Convert.ToDecimal(0) : longdia.Field<decimal>("ventasdia"),
                                      margendia = longdia == null ? Convert.ToDecimal(0) : longdia.Field<decimal>("margendia"),
                                      tpcdia = longdia == null ? Convert.ToDecimal(0) : longdia.Field<decimal>("ventasdia") == 0 ? 0.0m : longdia.Field<decimal>("margendia") / longdia.Field<decimal>("ventasdia") * 100,

                                      venmes = longmes == null ? Convert.ToDecimal(0) : longmes.Field<decimal>("impvenmes"),
                                      marmes = longmes == null ? Convert.ToDecimal(0) : longmes.Field<decimal>("impmarmes"),
                                      unimes = longmes == null ? Convert.ToDecimal(0) : longmes.Field<decimal>("unidadesmes"),
                                      ventasmes = longmes == null ? Convert.ToDecimal(0) : longmes.Field<decimal>("ventasmes"),
                                      margenmes = longmes == null ? Convert.ToDecimal(0) : longmes.Field<decimal>("margenmes"),
                                      tpcmes = longmes == null ? Convert.ToDecimal(0) : longmes.Field<decimal>("ventasmes") == 0 ? 0.0m : longmes.Field<decimal>("margenmes") / longmes.Field<decimal>("ventasmes") * 100,

                                      venany = longanyo.Field<decimal>("impvenany"),
                                      marany = longanyo.Field<decimal>("impmarany"),
                                      uniany = longanyo.Field<decimal>("unidadesany"),
                                      ventasany = longanyo.Field<decimal>("ventasany"),
                                      margenany = longanyo.Field<decimal>("margenany"),
                                      tpcany = longanyo.Field<decimal>("ventasany") == 0 ? 0.0m : longanyo.Field<decimal>("margenany") / longanyo.Field<decimal>("ventasany") * 100,
                                  }).__CopyToDataTable();

            // Setting the view's sort alone does not reorder the rows; ToTable copies them in
            // family order before the total is appended.
            _ldFinal.DefaultView.Sort = " familia ASC ";
            _ldFinal = _ldFinal.DefaultView.ToTable();

            //Añadir los totales. La última fila sumará el resultado de todos los filtros.
            if (_ldFinal.Rows.Count > 0)
            {
                // Only units and amounts are summed; percentages cannot be added, so the tpc
                // columns are left out here and recomputed below.
                List<string> _lcColumnasTot = new List<string>() { "unidia", "vendia", "mardia", "unimes", "venmes", "marmes", "uniany", "venany", "marany" };
                _ldFinal.__Totalizar(_lcColumnasTot, 1, "TOTAL FINAL", Listados._Operacion_Calculo.Suma);            // 1=incluir la primera columna en el total.

                foreach (DataRow _lxRow in _ldFinal.Rows)
                {
                    // Rows flagged bold get their percentages recomputed from their summed
                    // columns. Example: family A with margin 50 on 200 and B with 10 on 100 total
                    // 60 on 300, giving 20%, not the 35% that adding 25% and 10% would give. When
                    // a sales total is zero that percentage is left as it was.
                    if (Convert.ToString(_lxRow["bold"]) == "True")
                    {
                        if (Convert.ToDecimal(_lxRow["vendia"]) != Decimal.Zero)
                        {
                            _lxRow["tpcdia"] = Convert.ToDecimal(_lxRow["mardia"]) / Convert.ToDecimal(_lxRow["vendia"]) * 100;
                        }
                        if (Convert.ToDecimal(_lxRow["venmes"]) != Decimal.Zero)
                        {
                            _lxRow["tpcmes"] = Convert.ToDecimal(_lxRow["marmes"]) / Convert.ToDecimal(_lxRow["venmes"]) * 100;
                        }
                        if (Convert.ToDecimal(_lxRow["venany"]) != Decimal.Zero)
                        {
                            _lxRow["tpcany"] = Convert.ToDecimal(_lxRow["marany"]) / Convert.ToDecimal(_lxRow["venany"]) * 100;
                        }
                    }
                }
            }

            // One row per family with period sales, plus the total row when any family exists.
            return _ldFinal;
        }

        /// <summary>
        /// Agrupar ingresos del dia
        /// </summary>
        /// <returns> DataTable</returns>
        private DataTable _Vendes_Dia()
        {

            // Day query: lines of delivery notes dated exactly on _dFechaActual and inside the
            // period, grouped by family. If the reference date lies outside the period the result
            // is empty and every day figure becomes zero. Lines with an empty tipo_iva are
            // excluded, and the letter and family conditions from _Filtros are appended with AND.
            DataTable _ldResultado = new DataTable();

            string _cImpMarResumen = string.Empty;
            string _cMargenResumen = string.Empty;

            // The aliases ImpMarDia and MargenDia are what the merge in _DataTable reads as
            // impmardia and margendia.
            _cImpMarResumen = this._cImpMar + " as ImpMarDia, ";
            _cMargenResumen = this._cMargen + " as MargenDia ";


            // Header and lines join on company, number and letter; the company condition from
            // _Consolida opens the WHERE clause, and each later condition starts with AND.
            DB.SQLExec("SELECT " +
                       "  d.Familia, " +
                       "  SUM(d.Importe) AS ImpVenDia, " +
                        _cImpMarResumen +
                       "  SUM(d.Unidades) AS UnidadesDia, " +
                       "  SUM(d.ImporteDiv) AS VentasDia, " +
                       _cMargenResumen +
                       " FROM " +
                       "  " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                       "  INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra " +
                       " WHERE " +
                          EW_GLOBAL._Consolida("c.Empresa") +
                       " AND d.tipo_iva != '' " +
                       string.Format(" AND c.Fecha = {0} ", DB.SQLString(this._dFechaActual)) +
                       string.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ", DB.SQLString(this._dDataIni), DB.SQLString(this._dDataFin)) +
                         this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Letra, "c", "letra", Listados._Operador_Condicional.And, false) +
                         this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Familia, "d", "familia", Listados._Operador_Condicional.And, false) +
                         " " +
                         " Group by d.familia ", ref _ldResultado);

            return _ldResultado;
        }
        /// <summary>
        /// Agrupar ingresos del mes
        /// </summary>
        /// <returns> DataTable</returns>
        private DataTable _Vendes_Mes()
        {
            // Month query: matches only the month number of _dFechaActual, not its year, so a
            // period spanning several years sums that month from each of them; the period bounds
            // still apply.
            DataTable _ldResultado = new DataTable();

            string _cImpMarResumen = string.Empty;
            string _cMargenResumen = string.Empty;

            // These aliases become the impmarmes and margenmes fields the merge reads.
            _cImpMarResumen = this._cImpMar + " as ImpMarMes, ";
            _cMargenResumen = this._cMargen + " as MargenMes ";




            // Same joins and filters as the day query; only the date condition differs.
            DB.SQLExec("SELECT " +
                       " d.familia, " +
                       " SUM(d.Importe) AS ImpVenMes, " +
                        _cImpMarResumen +
                       " SUM(d.Unidades) AS UnidadesMes, " +
                       " SUM(d.ImporteDiv) AS VentasMes, " +
                        _cMargenResumen +
                       " FROM " +
                       "  " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                       "  INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra " +
                       " WHERE " +
                           EW_GLOBAL._Consolida("c.Empresa") +
                       " AND d.tipo_iva != '' " +
                       string.Format(" AND Month(c.Fecha) = Month({0}) ", DB.SQLString(this._dFechaActual)) +
                       string.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ", DB.SQLString(this._dDataIni), DB.SQLString(this._dDataFin)) +
                         this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Letra, "c", "letra", Listados._Operador_Condicional.And, false) +
                         this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Familia, "d", "familia", Listados._Operador_Condicional.And, false) +
                         " " +
                         " Group by d.familia ", ref _ldResultado);

            return _ldResultado;
        }

        /// <summary>
        /// Agrupar ingresos del año
        /// </summary>
        /// <returns> DataTable</returns>
        private DataTable _Vendes_Any()
        {
            // Period query: every line inside the period bounds, with no reference-date condition.
            // It alone brings the family name, and its families decide which rows the listing has.
            DataTable _ldResultado = new DataTable();

            string _cImpMarResumen = string.Empty;
            string _cMargenResumen = string.Empty;

            _cImpMarResumen = this._cImpMar + " as ImpMarAny, ";
            _cMargenResumen = this._cMargen + " as MargenAny ";

            // MAX is needed because the name is outside GROUP BY; Nvl turns a missing family name
            // into 'SIN FAMILIA'. The header and line join is nested first, so the left join to
            // FAMILIAS keeps lines whose family code has no row there.
            DB.SQLExec("SELECT " +
                       "  d.familia, " +
                       "  SUM(d.Importe) AS ImpVenAny, " +
                       " MAX(" + DB.SQLNvl("f.nombre", "'SIN FAMILIA'") + ") as nomfamilia, " +
                        _cImpMarResumen +
                       "  SUM(d.Unidades) AS UnidadesAny, " +
                       "  SUM(d.ImporteDiv) AS VentasAny, " +
                        _cMargenResumen +
                        //  From más largo, perquè els Left es poden posar abans del From.
                       " FROM " +
                       "  ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                       "  INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
                       " LEFT JOIN " + DB.SQLDatabase("GESTION", "FAMILIAS") + " f ON d.Familia=f.Codigo) " +
                       " WHERE " +
                         EW_GLOBAL._Consolida("c.Empresa") +
                       " AND d.tipo_iva != '' " +
                       string.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ", DB.SQLString(this._dDataIni), DB.SQLString(this._dDataFin)) +
                          this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Letra, "c", "letra", Listados._Operador_Condicional.And, false) +
                         this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Familia, "d", "familia", Listados._Operador_Condicional.And, false) +
                         " Group by d.familia ", ref _ldResultado);

            return _ldResultado;
        }
    }
}
