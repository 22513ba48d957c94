/*
 * Builds the annual profit-and-loss report table and drives its options form. _DataTable copies
 * the form options into fields and, when the official draft is chosen, reads stored figures from
 * DC_PYG joined to ANUALES; when that yields no rows it instead totals journal entries per account
 * for the current year and, optionally, the previous one, then hands them to CargarDatosAnuales.
 * It then adds the optional percentage and ratio columns and can drop lines with no amounts.
 * _ReportColumns, _SetColumnMasks and _SetColumnCaptions depend on the flags that _DataTable and
 * _Valid set, while _SetDefaultValues wires the form events and limits the account browsers to
 * codes starting with 6 or 7.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad {

  /// <summary>
  /// The class is not partial, so fields used here but not declared, such as _dtDades, _dtCuentas,
  /// _Filtros and the numDigitosNivel values, come from BalanceBaseAnuales; this class fills and
  /// post-processes them.
  /// </summary>
  public class BalancePyGAnuales : BalanceBaseAnuales {

    /* Constantes globales */
    private readonly string _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

    /* Flags y variables de esta clase */
    readonly bool _usarSecundariasFlag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0;

    /* Campos controles */
    private bool lNoimprimirlineas;
    /// <summary>
    /// When set, _DataTable adds a "porcentaje" column and _ReportColumns lists it.
    /// </summary>
    private bool lPorcentajeComparativo;
    /// <summary>
    /// When set, _DataTable calls MostrarFormulas and _ReportColumns lists the "formula" column.
    /// </summary>
    private bool lMostrarRatio;

    public BalancePyGAnuales() {
      _Imprimir_CambiarFecha = true;
      _Imprimir_CambiarNumPagina = true;
      // "P" is the pb key shared by the ANUALES join, CargarDatosAnuales, AddReportFilter and the
      // balance filter loader, so all of them read the same profit-and-loss definitions.
      _Pb = "P";
    }

    public override string _ReportFile {

      get {
        // Reads the options again here instead of relying on values left by _DataTable, so the
        // layout matches the current option values whenever this property is read.
        nBorradorOficial = _Opcion_Entero("nBorradorOficialco", 0);
        imprimirVertical = _Opcion_Logico("lImprimirenvertical", false);
        // An empty grouping code defaults to Nivel_1; any other value is parsed as an integer and
        // cast to TipoAgrupacion.
        agrupacionAnalitica = !string.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion", "")) ? (TipoAgrupacion)Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", "")) : TipoAgrupacion.Nivel_1;

        if (nBorradorOficial == 1) {
          return imprimirVertical ? "balancePyGanuales.opc1_vertical.report" : "balancePyGanuales.opc1.report";
        }
        else {
          if (imprimirVertical) {
            return "balancePyGanuales.opc2_vertical.report";
          }
          else {
            // Only the horizontal ordinary layout depends on the grouping: Codigo_analitico gets
            // the "_CA" layout, and every other value, including unlisted ones, uses opc2.
            switch (agrupacionAnalitica) {
              case TipoAgrupacion.Sin_agrupar:
              case TipoAgrupacion.Nivel_1:
              case TipoAgrupacion.Nivel_2:
                return "balancePyGanuales.opc2.report";
              case TipoAgrupacion.Codigo_analitico:
                return "balancePyGanuales.opc2_CA.report";
              default:
                return "balancePyGanuales.opc2.report";
            }
          }
        }
      }

    }

    [ExcludeFromCodeCoverage]
    public override DataTable _DataTable() {

      // Every run starts from new empty tables, so rows from an earlier run cannot leak into this
      // one. The previous-year tables stay empty when no previous year is loaded.
      _dtAnuales = new DataTable();
      _dtDades = new DataTable();
      _dtCuentas = new DataTable();
      _dtPerGan = new DataTable();
      _dtFormulas = new DataTable();
      _dtCuentasAnt = new DataTable();
      _dtPerGanAnt = new DataTable();
      _dtDesglose = new DataTable();

      #region Bloque 1. Recogemos opciones del formulario.
      // These fields are read later by _ReportColumns, _SetColumnCaptions and the helper methods,
      // so this block must run before any of them.
      this.cFiltroBalance = _Opcion_String("ctxtFiltroBalance", "");
      this.nBorradorOficial = _Opcion_Entero("nBorradorOficialco", 0);
      this._Asientodeapertura = _Opcion_Logico("lApertura", false);
      this._Asientodecierre = _Opcion_Logico("lCierre", false);
      this.lNoimprimirlineas = _Opcion_Logico("lNoincluirepigrafes", false);
      this._MostrarEjercioAnterior = _Opcion_Logico("lMostrarejercicioan", false);
      this.lPorcentajeComparativo = _Opcion_Logico("lMostrarcomparativo", false);
      this.lMostrarRatio = _Opcion_Logico("lMostrarcolumnaRati", false);
      this.lDesglosar = _Opcion_Logico("lDesglosarpor", false);
      this.nCuentasNiveles = _Opcion_Entero("nCuentasNivelescom", 0);
      this._IncluirSecundarias = _Opcion_Logico("lIncluirdetalleanal", false);
      this._IncluirCuentasNivelesSaldo0 = _Opcion_Logico("lIncluircuentasnive", false);
      this.agrupacionAnalitica = !string.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion", "")) ? (TipoAgrupacion)Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", "")) : TipoAgrupacion.Nivel_1;
      #endregion

      #region Bloque 2. Obtenemos datos

      // Official draft: takes the stored current and previous amounts (ejercicio, ejercicioa) for
      // the selected balance code and pb "P", in ANUALES posicion order, then passes them to
      // RevisarImportesBalanceOficial and IndentDescription.
      if (nBorradorOficial == 1) {
        // Borrador Oficial
        DB.SQLExec(" SELECT d.definicio, a.memoria AS notas, a.ejercicio AS actual, a.ejercicioa AS anterior, d.clau, d.pare, a.codigodc " +
          " FROM " + DB.SQLDatabase("GESTION", "DC_PYG") + " a " +
          " INNER JOIN " + DB.SQLDatabase("GESTION", "DC_EMPRE") + " b ON a.codigo = b.codigo " +
          " INNER JOIN " + DB.SQLDatabase("GESTION", "PERANUAL") + " c ON b.t_informe = c.t_informe AND b.fit_pyg = c.codigo " +
          " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " d ON c.codigo = d.fitxer AND a.codigodis = d.clau AND d.pb = " + DB.SQLString(_Pb) +
          " WHERE " + EW_GLOBAL._Consolida("a.codigo") + " AND c.codigo = " + DB.SQLString(cFiltroBalance) + " ORDER BY d.posicion ", ref _dtDades);

        RevisarImportesBalanceOficial();
        IndentDescription();
      }

      // Runs for the ordinary balance and also when the official query returned no rows. An
      // official draft with no stored DC_PYG lines therefore falls back to figures computed from
      // the entries.
      if (_dtDades.Rows.Count == 0) {
        ObtenerDatosEjercicioActual();
        // The previous year is queried only when "show previous year" is set; otherwise
        // _dtCuentasAnt and _dtPerGanAnt stay empty.
        if (_MostrarEjercioAnterior) {
          ObtenerDatosEjercicioAnterior();
        }

        CargarDatosAnuales(_Pb, cFiltroBalance);
      }
      #endregion

      #region Bloque 3. Realizar cálculos
      // Runs on both paths, after the data is loaded.
      AddReportFilter(_Pb, cFiltroBalance);

      // Percentage change = (actual - anterior) / anterior * 100. For example, actual 150 and
      // anterior 100 give 50, and actual -50 and anterior -100 give -50. Rows whose anterior is 0
      // keep a null percentage instead of dividing by zero.
      if (lPorcentajeComparativo) {
        _dtDades.Columns.Add(new DataColumn("porcentaje", typeof(decimal)));
        foreach (DataRow row in _dtDades.Rows) {
          if (row.Field<decimal>("anterior") != 0) {
            row["porcentaje"] = (row.Field<decimal>("actual") - row.Field<decimal>("anterior")) / row.Field<decimal>("anterior") * 100;
          }
        }
      }

      // MostrarFormulas runs only when the ratio option is set, matching the "formula" column in
      // _ReportColumns.
      if (lMostrarRatio) {
        MostrarFormulas();
      }

      // Filtering runs last, so percentages and ratios are computed before rows are removed.
      Tratamiento_NoImprimirLineasSinMovimientos();
      #endregion

      return _dtDades;
    }

    private void Tratamiento_NoImprimirLineasSinMovimientos() {
      #region No imprimir líneas sin movimientos.
      // Keeps a row when its current or previous amount is non-zero or it is flagged as breakdown
      // ("desglose"). With the zero-balance option, rows whose codigodc and codigois are both
      // blank are also kept.
      if (lNoimprimirlineas) {
        if (_IncluirCuentasNivelesSaldo0) {
          _dtDades = _dtDades.AsEnumerable().Where(a => {
            // Solo se mostrarán los que no hayan superado nuestro filtro.
            return a.Field<decimal>("actual") != 0 || a.Field<decimal>("anterior") != 0 || (a.Field<bool?>("desglose") == true) ||
              (string.IsNullOrWhiteSpace(a.Field<string>("codigodc")) && string.IsNullOrWhiteSpace(a.Field<string>("codigois")));
          }).__CopyToDataTable();
        }
        else {
          _dtDades = _dtDades.AsEnumerable().Where(a => {
            // Solo se mostrarán los que no hayan superado nuestro filtro.
            return a.Field<decimal>("actual") != 0 || a.Field<decimal>("anterior") != 0 || (a.Field<bool?>("desglose") == true);
          }).__CopyToDataTable();
        }
      }
      #endregion
    }

    /// <summary>
    /// Loads current-year account totals into _dtCuentas and derives _dtPerGan from them.
    /// </summary>
    private void ObtenerDatosEjercicioActual() {

        #region Cuentas
        // The FROM source comes from the base class and is aliased ASIENTOS, so the same query
        // text works for whatever table or subquery it returns.
        string origen = ObtenerOrigenDatosAsientosEjercicioActual();

        string szselect = string.Empty;
        // One row per account with total debit, total credit and debit minus credit (pergan). The
        // INNER JOINs drop entries with no CUENTAS row or no NIVEL4 row for the account's first
        // numDigitosNivel4 characters. acpas comes from INVENTAR through NIVEL4.CTASITUA and falls
        // back to ' ' when no INVENTAR row matches.
        szselect = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                    " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                    " FROM " + origen +
                    "  ASIENTOS" +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") + " ON LEFT(ASIENTOS.cuenta, " + numDigitosNivel4 + ") = NIVEL4.codigo " +
                    " LEFT JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                    " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");

        // Each level filter compares the account prefix cut to that level's digit count;
        // numDigitosNivelVariable is set in _Valid from the variable-level filter control.
        szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta");
        szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel1, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivel1 + ")");
        szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel2, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivel2 + ")");
        szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel3, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivel3 + ")");
        szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel4, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivel4 + ")");
        szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.NivelVariable, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivelVariable + ")");

        // The date filter applies only to ordinary entries. Opening and closing entries, when
        // selected, are ORed in without it, giving ( ((ordinary) date) OR opening OR closing ).
        szselect += " AND ( ";
        szselect += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") " + _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "asientos", "fecha") + ") ";
        if (_Asientodeapertura) {
          szselect += " OR " + AsientoTipo.BalancesAnuales(false, true, false);
        }
        if (_Asientodecierre) {
          szselect += " OR " + AsientoTipo.BalancesAnuales(false, false, true);
        }
        szselect += " ) ";
        szselect += " GROUP BY ASIENTOS.cuenta ";

        DB.SQLExec(szselect, ref _dtCuentas);
        #endregion

        // Must run before CrearDatatableCuentas. That call replaces _dtCuentas with a table
        // holding only cuenta, nombre and saldo, so the pergan column would no longer exist.
        CrearDatatablePerdidasyGanancias(ref _dtPerGan, ref _dtCuentas);

        CrearDatatableCuentas(ref _dtCuentas);
    }

    /// <summary>
    /// Mirrors ObtenerDatosEjercicioActual but reads the "GESTION-1" database and the previous
    /// year's dates, filling _dtCuentasAnt and _dtPerGanAnt.
    /// </summary>
    private void ObtenerDatosEjercicioAnterior() {
        DataTable _dt = new DataTable();

        #region Ejercicio anterior
        string wc_anyant = string.Empty;
        string szselect = string.Empty;

        // Reset on every call, and set to true only when EJERCICI gives a non-blank previous year
        // for wc_any.
        _lAnterior = false;

        // Obtenemos Ejercicio anterior, si no hay ejercicio anterior: no hacemos nada.
        DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")), ref _dt);
        if (_dt.Rows.Count > 0) {
          wc_anyant = Convert.ToString(_dt.Rows[0]["anterior"]).Trim();
        }

        // With no previous year, nothing is queried and the previous-year tables stay empty.
        if (!string.IsNullOrWhiteSpace(wc_anyant)) {
          _lAnterior = true;

          string origen = ObtenerOrigenDatosAsientosEjercicioAnterior();

          #region Cuentas
          szselect = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
            " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
            " FROM " + origen +
            "  ASIENTOS" +
            " INNER JOIN " + DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
            " INNER JOIN " + DB.SQLDatabase("GESTION-1", "NIVEL4") + " ON LEFT(ASIENTOS.cuenta, " + numDigitosNivel4 + ") = NIVEL4.codigo " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION-1", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
            " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");

          szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cuenta, "ASIENTOS", "cuenta");
          szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel1, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivel1 + ")");
          szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel2, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivel2 + ")");
          szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel3, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivel3 + ")");
          szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Nivel4, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivel4 + ")");
          szselect += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.NivelVariable, "", "LEFT(ASIENTOS.CUENTA, " + numDigitosNivelVariable + ")");

          szselect += " AND ( ";
          // FechaEjercicioAnterior takes the place of the date filter used for the current year;
          // opening and closing entries are still added without a date condition.
          szselect += " ((" + AsientoTipo.BalancesAnuales(true, false, false) + ") " + FechaEjercicioAnterior("asientos", "fecha", 1) + ") ";
          if (_Asientodeapertura) {
            szselect += " OR " + AsientoTipo.BalancesAnuales(false, true, false);
          }
          if (_Asientodecierre) {
            szselect += " OR " + AsientoTipo.BalancesAnuales(false, false, true);
          }
          szselect += " ) ";
          szselect += " GROUP BY ASIENTOS.cuenta ";

          DB.SQLExec(szselect, ref _dtCuentasAnt);
          #endregion

          // Same order as the current year: the result row is built from the raw totals before
          // CrearDatatableCuentas reshapes the table.
          CrearDatatablePerdidasyGanancias(ref _dtPerGanAnt, ref _dtCuentasAnt);

          CrearDatatableCuentas(ref _dtCuentasAnt);

        }
        #endregion

    }

    /// <summary>
    /// The parameters hide the fields of the same names, so the caller chooses which pair is used.
    /// Accounts whose first digit is not 6 to 9 have their pergan summed into one row under the
    /// account code in wc_perdi. For example, pergan 500 on 100, -200 on 430 and 300 on 600 gives
    /// 300, because 600 is excluded. With no qualifying rows there is no group, so the sequence
    /// passed on is empty.
    /// </summary>
    private void CrearDatatablePerdidasyGanancias(ref DataTable _dtPerGan, ref DataTable _dtCuentas) {
      #region Resultado del ejercicio
      _dtPerGan = _dtCuentas.AsEnumerable()
        .Where(a => a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6" &&
          a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7" &&
          a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8" && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9")
        .GroupBy(a => 1).Select(g => new { cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")), pergan = g.Sum(x => x.Field<decimal>("pergan")) }
        ).__CopyToDataTable();
      #endregion
    }

    /// <summary>
    /// Groups by account, drops accounts whose summed pergan is 0 unless zero balances are
    /// included, and sorts by account code. The output columns are cuenta, nombre and saldo.
    /// </summary>
    private void CrearDatatableCuentas(ref DataTable _dtCuentas) {
      #region Resultado del ejercicio
      _dtCuentas = _dtCuentas.AsEnumerable()
      .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
      .Select(g => new { g, perganCalculado = g.Sum(x => x.Field<decimal>("pergan")) })
      .Where(a => _IncluirCuentasNivelesSaldo0 || a.perganCalculado != 0)
      .Select(a => new { cuenta = a.g.Key.cuenta, nombre = a.g.Max(x => x.Field<string>("nombre")),
        // Si es un activo el positivo, o bien si es un nivel 6, el saldo es debe - haber, ya no podemos meter un ingreso negativo en el nivel 6.
        saldo = a.g.Sum(x => (x.Field<string>("acpas") == "A" || x.Field<string>("cuenta").Substring(0, 1) == "6") ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
      }).OrderBy(c => c.cuenta).__CopyToDataTable();
      #endregion
    }

    /// <summary>
    /// Does nothing until results exist. Amount columns get the amount mask and the percentage and
    /// ratio columns get the percent mask before the base class applies its own masks.
    /// </summary>
    public override void _SetColumnMasks() {
        if (_Resultados == null) {
            return;
        }

        foreach (DataColumn column in _Resultados.Columns) {
          switch (column.ColumnName.ToString().Trim()) {
            case "actual":
            case "anterior":
              column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
              break;
            case "porcentaje":
            case "formula":
              column.ExtendedProperties.Add("Mascara", _Mascara_TPC);
              break;
            default:
              break;
          }
        }
        base._SetColumnMasks();
    }

    /// <summary>
    /// Column order here is the report order: description, the official deposit code, notes,
    /// analytic columns, the two amounts, then the optional percentage and ratio.
    /// </summary>
    public override List<string> _ReportColumns {
      get {
        List<string> _toColumns = new List<string>() { "definicio" };

        if (nBorradorOficial == 1) {
          _toColumns.Add("codigodc");
        }

        _toColumns.Add("notas");

        // Sin_agrupar shows analytic level 1 and, unless _lColSecUnico is set, level 2. Nivel_1
        // and Nivel_2 show only their own level, and Codigo_analitico shows code and name. Other
        // values add no analytic column.
        if (_IncluirSecundarias) {
          _toColumns.Add("codplannomplan");
          switch (agrupacionAnalitica) {
            case TipoAgrupacion.Sin_agrupar:
              _toColumns.Add("codigona1nombrena1");
              if (!_lColSecUnico) {
                _toColumns.Add("codigona2nombrena2");
              }
              break;
            case TipoAgrupacion.Nivel_1:
              _toColumns.Add("codigona1nombrena1");
              break;
            case TipoAgrupacion.Nivel_2:
              _toColumns.Add("codigona2nombrena2");
              break;
            case TipoAgrupacion.Codigo_analitico:
              _toColumns.Add("codigoanalitico");
              _toColumns.Add("nombreanalitico");
              break;
            default:
              break;
          }
        }
        // Both amount columns are always listed, even when the previous year was not loaded.
        _toColumns.Add("actual");
        _toColumns.Add("anterior");
        if (lPorcentajeComparativo) {
          _toColumns.Add("porcentaje");
        }
        if (lMostrarRatio) {
          _toColumns.Add("formula");
        }
        return _toColumns;
      }
    }

    /// <summary>
    /// Captions are built for every column this report may show, whether or not _ReportColumns
    /// includes it this run.
    /// </summary>
    public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {
      Dictionary<string, string> _toCaptions = new Dictionary<string, string>();

      _toCaptions.Add("definicio", "Definición");
      _toCaptions.Add("codigodc", "Código depósito");
      _toCaptions.Add("notas", "Notas memoria");
      _toCaptions.Add("actual", "Ejercicio " + _cAnyActual);
      // The previous-year caption is the current year parsed as an integer minus one.
      _toCaptions.Add("anterior", "Ejercicio " + Convert.ToString(Convert.ToInt32(_cAnyActual) - 1));
      _toCaptions.Add("formula", "Ratio");

      // The analytic captions are added only when analytic detail is on, matching the analytic
      // columns in _ReportColumns.
      if (_IncluirSecundarias) {
        _toCaptions.Add("codplannomplan", "@Plan analítico");
        _toCaptions.Add("codigona1nombrena1", "@Nivel analítico 1");
        _toCaptions.Add("codigona2nombrena2", "@Nivel analítico 2");
        _toCaptions.Add("codigoanalitico", "@Código analítico");
        _toCaptions.Add("nombreanalitico", "@Nombre analítico");
      }

      base._SetColumnCaptions(_toCaptions);
    }

    public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {
      // The base defaults are applied first, so the values below override them.
      base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

      // TipoBalance_SelectedIndexChanged shows or hides the options whenever the balance type
      // changes.
      if (toControlsOpciones.ContainsKey("cmbBorradorOficialco")) {
        ((ewcombobox)toControlsOpciones["cmbBorradorOficialco"]).SelectedIndexChanged += new EventHandler(this.TipoBalance_SelectedIndexChanged);
      }

      // Loads the balance list for pb "P", so only profit-and-loss definitions can be picked.
      if (toControlsOpciones.ContainsKey("txtFiltroBalance")) {
        ((txtFiltroBalance)toControlsOpciones["txtFiltroBalance"])._CargarDatos(_Pb, 0);
      }

      if (toControlsOpciones.ContainsKey("chApertura")) {
        ((ewcheckbox)toControlsOpciones["chApertura"]).Checked = true;
      }

      if (toControlsOpciones.ContainsKey("chMostrarejercicioan")) {
        ((ewcheckbox)toControlsOpciones["chMostrarejercicioan"]).Checked = true;
      }

      // Limits every account and level browser to codes starting with 6 or 7, the income and
      // expense groups this report covers.
      string szCondicion = "codigo LIKE '6%' OR codigo LIKE '7%'";

      if (toControlsFiltros.ContainsKey("txtNivel1DesdeHasta")) {
        txtNivel1DesdeHasta _txtNivel1DesdeHasta = (txtNivel1DesdeHasta)toControlsFiltros["txtNivel1DesdeHasta"];
        _txtNivel1DesdeHasta._oFiltroDesde._Browser_Condicion = szCondicion;
        _txtNivel1DesdeHasta._oFiltroHasta._Browser_Condicion = szCondicion;
      }

      if (toControlsFiltros.ContainsKey("txtNivel2DesdeHasta")) {
        txtNivel2DesdeHasta _txtNivel2DesdeHasta = (txtNivel2DesdeHasta)toControlsFiltros["txtNivel2DesdeHasta"];
        _txtNivel2DesdeHasta._oFiltroDesde._Browser_Condicion = szCondicion;
        _txtNivel2DesdeHasta._oFiltroHasta._Browser_Condicion = szCondicion;
      }

      if (toControlsFiltros.ContainsKey("txtNivel3DesdeHasta")) {
        txtNivel3DesdeHasta _txtNivel3DesdeHasta = (txtNivel3DesdeHasta)toControlsFiltros["txtNivel3DesdeHasta"];
        _txtNivel3DesdeHasta._oFiltroDesde._Browser_Condicion = szCondicion;
        _txtNivel3DesdeHasta._oFiltroHasta._Browser_Condicion = szCondicion;
      }

      if (toControlsFiltros.ContainsKey("txtNivel4DesdeHasta")) {
        txtNivel4DesdeHasta _txtNivel4DesdeHasta = (txtNivel4DesdeHasta)toControlsFiltros["txtNivel4DesdeHasta"];
        _txtNivel4DesdeHasta._oFiltroDesde._Browser_Condicion = szCondicion;
        _txtNivel4DesdeHasta._oFiltroHasta._Browser_Condicion = szCondicion;
      }

      // Paso el filtro de 'balancepyg' que restringe el listado a las cuentas 6% y 7% a los filtros de 'nivelvariable' y'cuenta', de forma que solo saldrán las cuentas 6%
      // y 7% iniciales del filtro o bien dentro del rango de filtro. (NO mirará lo que hay configurado en el contaplan)
      if (toControlsFiltros.ContainsKey("txtNivelVariableDesdeHasta")) {
        // Besides the condition, the variable-level browsers' custom tables are reduced to their
        // 6/7 rows when there are any; if none match, the tables are left unchanged.
        txtNivelVariableDesdeHasta _txtNivelVariableDesdeHasta = (txtNivelVariableDesdeHasta)toControlsFiltros["txtNivelVariableDesdeHasta"];
        _txtNivelVariableDesdeHasta._oFiltroDesde._Browser_Condicion = szCondicion;
        _txtNivelVariableDesdeHasta._oFiltroHasta._Browser_Condicion = szCondicion;

        // Obtenemos los datos del desde, y hasta, y si coinciden nos restringimos a ellos
        DataRow[] _dtUnicasCuentas6y7_Desde = _txtNivelVariableDesdeHasta._oFiltroDesde._Browser_Datatable_Personalizado.Select(szCondicion);
        if (_dtUnicasCuentas6y7_Desde.Length > 0) {
          // Both the From and To browsers get separate copies of the rows taken from the From
          // browser, so they offer the same list.
          _txtNivelVariableDesdeHasta._oFiltroDesde._Browser_Datatable_Personalizado = _dtUnicasCuentas6y7_Desde.CopyToDataTable();
          _txtNivelVariableDesdeHasta._oFiltroHasta._Browser_Datatable_Personalizado = _dtUnicasCuentas6y7_Desde.CopyToDataTable();
        }
      }

      if (toControlsFiltros.ContainsKey("txtCuentaDesdeHasta")) {
        txtCuentaDesdeHasta _txtCuentaDesdeHasta = (txtCuentaDesdeHasta)toControlsFiltros["txtCuentaDesdeHasta"];
        _txtCuentaDesdeHasta._oFiltroDesde._Browser_Condicion = szCondicion;
        _txtCuentaDesdeHasta._oFiltroHasta._Browser_Condicion = szCondicion;
      }

      #region Analítica
      if (toControlsOpciones != null && toControlsOpciones.ContainsKey("chIncluirdetalleanal")) {
        ewcheckbox chIncluirdetalleanal = (ewcheckbox)toControlsOpciones["chIncluirdetalleanal"];
        // The checkbox is both enabled and shown only when analytic data is in use, matching the
        // label and grouping field below.
        chIncluirdetalleanal.Enabled = chIncluirdetalleanal.Visible = this._usarSecundariasFlag;
        chIncluirdetalleanal.CheckedChanged += this.LoCheckSecundarias_CheckedChanged;
      }
      if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor")) {
        ((ewlabel)toControlsOpciones["ewlabelAgrupadopor"]).Visible = this._usarSecundariasFlag;
      }

      if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica")) {
        txtFiltroAgrupacionAnalitica _ctxtFiltroAgrupacion = (txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"];
        _ctxtFiltroAgrupacion.Visible = this._usarSecundariasFlag;
        _ctxtFiltroAgrupacion._Reload_propiedades();
      }
      #endregion
    }

    /// <summary>
    /// When analytic detail is unchecked, the grouping is reset to Sin_agrupar as a two-digit code
    /// (a value of 3 would become "03"), so the grouping check in _Valid does not fail for a
    /// grouping left from before.
    /// </summary>
    private void LoCheckSecundarias_CheckedChanged(object sender, EventArgs e) {
      if (diccionarioControlesOpciones.ContainsKey("chIncluirdetalleanal") &&
        !((ewcheckbox)diccionarioControlesOpciones["chIncluirdetalleanal"]).Checked &&
        diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica")) {
        ((txtFiltroAgrupacionAnalitica)diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"])._Codigo =
          Convert.ToString(Convert.ToInt32(TipoAgrupacion.Sin_agrupar)).PadLeft(2, '0');
      }
    }

    public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {
      // Runs after the base refresh, so these margins indent the grouping label and field under
      // the analytic checkbox.
      base._RefreshScreen(toControlsFiltros, toControlsOpciones);
      if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor")) {
        ((ewlabel)toControlsOpciones["ewlabelAgrupadopor"]).Margin = new System.Windows.Forms.Padding(20, 5, 0, 1);
      }
      if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica")) {
        ((txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"]).Margin = new System.Windows.Forms.Padding(50, 5, 0, 1);
      }
    }

    [ExcludeFromCodeCoverage]
    private void TipoBalance_SelectedIndexChanged(object sender, EventArgs e) {
      // This local variable hides the field of the same name and does not update it. Index 0 is
      // the ordinary balance and 1 the official draft; any other index changes nothing.
      int nBorradorOficial = ((ewcombobox)sender).SelectedIndex;

      switch (nBorradorOficial) {
        // Ordinary balance: every option is shown and reset to its default, with opening entries
        // and previous year checked and the analytic controls following _usarSecundariasFlag.
        case 0:
          #region Balance ordinario
          _ModificarControlOpciones("chApertura", "Visible", true);
          _ModificarControlOpciones("chApertura", "Checked", true);

          _ModificarControlOpciones("chCierre", "Visible", true);
          _ModificarControlOpciones("chCierre", "Checked", false);

          _ModificarControlOpciones("chNoincluirepigrafes", "Visible", true);
          _ModificarControlOpciones("chNoincluirepigrafes", "Checked", false);

          _ModificarControlOpciones("chMostrarejercicioan", "Visible", true);
          _ModificarControlOpciones("chMostrarejercicioan", "Checked", true);

          _ModificarControlOpciones("chMostrarcomparativo", "Visible", true);
          _ModificarControlOpciones("chMostrarcomparativo", "Checked", false);

          _ModificarControlOpciones("chMostrarcolumnaRati", "Visible", true);
          _ModificarControlOpciones("chMostrarcolumnaRati", "Checked", false);

          _ModificarControlOpciones("chDesglosarpor", "Visible", true);
          _ModificarControlOpciones("chDesglosarpor", "Checked", false);

          _ModificarControlOpciones("cmbCuentasNivelescom", "Enabled", true);
          _ModificarControlOpciones("cmbCuentasNivelescom", "Visible", true);

          _ModificarControlOpciones("chIncluirdetalleanal", "Visible", this._usarSecundariasFlag);
          _ModificarControlOpciones("chIncluirdetalleanal", "Checked", false);
          _ModificarControlOpciones("ewlabelAgrupadopor", "Visible", this._usarSecundariasFlag);
          _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Enabled", true);
          _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Visible", this._usarSecundariasFlag);

          _ModificarControlOpciones("chIncluircuentasnive", "Visible", true);
          _ModificarControlOpciones("chIncluircuentasnive", "Checked", false);
          break;
        #endregion

        // Official draft: the options are hidden, but opening entries and previous year stay
        // checked. If the official data is empty and _DataTable falls back to the entries, those
        // values are still used.
        case 1:
          #region Borrador oficial
          _ModificarControlOpciones("chApertura", "Visible", false);
          _ModificarControlOpciones("chApertura", "Checked", true);

          _ModificarControlOpciones("chCierre", "Visible", false);
          _ModificarControlOpciones("chCierre", "Checked", false);

          _ModificarControlOpciones("chNoincluirepigrafes", "Visible", false);
          _ModificarControlOpciones("chNoincluirepigrafes", "Checked", false);

          _ModificarControlOpciones("chMostrarejercicioan", "Visible", false);
          _ModificarControlOpciones("chMostrarejercicioan", "Checked", true);

          _ModificarControlOpciones("chMostrarcomparativo", "Visible", false);
          _ModificarControlOpciones("chMostrarcomparativo", "Checked", false);

          _ModificarControlOpciones("chMostrarcolumnaRati", "Visible", false);
          _ModificarControlOpciones("chMostrarcolumnaRati", "Checked", false);

          _ModificarControlOpciones("chDesglosarpor", "Visible", false);
          _ModificarControlOpciones("chDesglosarpor", "Checked", false);

          _ModificarControlOpciones("cmbCuentasNivelescom", "Enabled", false);
          _ModificarControlOpciones("cmbCuentasNivelescom", "Visible", false);

          _ModificarControlOpciones("chIncluirdetalleanal", "Visible", false);
          _ModificarControlOpciones("chIncluirdetalleanal", "Checked", false);
          _ModificarControlOpciones("ewlabelAgrupadopor", "Visible", false);
          _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Enabled", false);
          _ModificarControlOpciones("txtFiltroAgrupacionAnalitica", "Visible", false);

          _ModificarControlOpciones("chIncluircuentasnive", "Visible", false);
          _ModificarControlOpciones("chIncluircuentasnive", "Checked", false);

          break;
            #endregion
      }
    }

    [ExcludeFromCodeCoverage]
    public override bool _Valid() {
      #region Validaciones
      // Refreshes analytic detail and grouping from the current options before the checks below
      // use them.
      _IncluirSecundarias = _Opcion_Logico("lIncluirdetalleanal", false);
      this.agrupacionAnalitica = !string.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion", "")) ? (TipoAgrupacion)Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", "")) : TipoAgrupacion.Nivel_1;

      // The percentage compares against the previous year, so it needs "show previous year"
      // checked on the form.
      if (_Opciones.ContainsKey("lMostrarcomparativo") && Convert.ToBoolean(_Opciones["lMostrarcomparativo"]) && diccionarioControlesOpciones.ContainsKey("chMostrarejercicioan") && !(diccionarioControlesOpciones["chMostrarejercicioan"] as ewcheckbox).Checked) {
        _Error_Message = "No es posible seleccionar Mostrar % comparativo entre ejercicios para ejecutar el listado si no está seleccionado Mostrar ejercicio anterior.";
        return false;
      }

      // Sets the digit count used by the variable-level filter in both year queries, so _Valid
      // must run before _DataTable.
      if (diccionarioControlesFiltros.ContainsKey("txtNivelVariableDesdeHasta")) {
        txtNivelVariableDesdeHasta _txtNivelVariableDesdeHasta = (txtNivelVariableDesdeHasta)diccionarioControlesFiltros["txtNivelVariableDesdeHasta"];
        numDigitosNivelVariable = _txtNivelVariableDesdeHasta._oFiltroDesde._Len;
      }

      // Analytic detail is allowed only together with "Desglosar por".
      if (this.DetalleAnaliticoActivado() && !this.DesgloseActivado()) {
        _Error_Message = "Para poder mostrar información analítica ha de marcar el campo: Desglosar por";
        return false;
      }
      this.imprimirVertical = _Opcion_Logico("lImprimirenvertical", false);
      // Analytic detail cannot be combined with vertical printing.
      if (this.imprimirVertical && this._IncluirSecundarias) {
        _Error_Message = @"La opción 'Incluir detalle analítico' no se puede mostrar en la impresión en vertical. " + Environment.NewLine + Environment.NewLine +
          "Si desea marcar esta opción tendrá que desmarcar la opción 'Imprimir en vertical'.";
        return false;
      }

      this._IncluirCuentasNivelesSaldo0 = _Opcion_Logico("lIncluircuentasnive", false);
      // Zero-balance accounts need "Desglosar por" as well.
      if (this._IncluirCuentasNivelesSaldo0 && !this.DesgloseActivado()) {
        _Error_Message = "Para 'Incluir cuentas / niveles con saldo 0' debes activar 'Desglosar por' y elegir 'Cuentas' o 'Niveles'.";
        return false;
      }

      // Any grouping other than Sin_agrupar needs analytic detail. The message shows the
      // description of the selected grouping.
      if (!this._IncluirSecundarias && this.agrupacionAnalitica != TipoAgrupacion.Sin_agrupar && diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica")) {
        string tcDescripcion = String.Empty;
        ((txtFiltroAgrupacionAnalitica)diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"])._Refrescar_Descripcion_Datatable_Personalizado(out tcDescripcion);
        _Error_Message = "La opción agrupado por '" + tcDescripcion + "' no puede mostrarse si no selecciona previamente la opción 'Incluir detalle analítico'.";
        return false;
      }

      // Builds the four analytic filter conditions only to test whether any exists; if none does,
      // no plan check is made.
      if (!string.IsNullOrWhiteSpace(String.Empty
            + this._Filtro_String(_Filtros, Listados._Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan")
            + this._Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1")
            + this._Filtro_String(_Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2")
            + this._Filtro_String(_Filtros, Listados._Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico"))) {
        // si hay filtros analíticos, nos aseguramos de que se ha seleccionado un plan analítico único o está configurado
        // por defecto en el informe

        if (_Filtros.ContainsKey("PlanAnaliticoLista")) {
          // An explicit plan list with more than one entry is rejected.
          if ((((List<string>)_Filtros["PlanAnaliticoLista"]).Count > 1)) {
            _Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
            return false;
          }
        }
        else {
          if (!_Filtros.ContainsKey("PlanAnaliticoUnico")) {
            string tcPlan;

            // The plan is also set in the plan filter. If there is not exactly one plan, validation fails.
            if (this.ObtencionPlanAnaliticoUnico(out tcPlan, true)) {
              // Once stored, later validations skip the lookup for as long as this entry stays in
              // _Filtros.
              _Filtros.Add("PlanAnaliticoUnico", tcPlan);
            }
            else {
              _Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
              return false;
            }
          }
        }
      }

      #endregion

      return true;
    }

    private bool DetalleAnaliticoActivado() {
      // Reads the checkbox itself rather than the options, and treats a missing control as
      // unchecked.
      return diccionarioControlesOpciones.ContainsKey("chIncluirdetalleanal") && ((diccionarioControlesOpciones["chIncluirdetalleanal"] as ewcheckbox).Checked);
    }

    private bool DesgloseActivado() {
      // Same rule for "Desglosar por": a missing control counts as unchecked.
      return diccionarioControlesOpciones.ContainsKey("chDesglosarpor") && ((diccionarioControlesOpciones["chDesglosarpor"] as ewcheckbox).Checked);
    }
  }
}
