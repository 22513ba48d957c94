/*
 * Produces a budget-versus-actual accounting listing over whole months. Budget from contapre2 (and
 * contapre3 for analytic lines) is compared with debe and haber posted in asientos (and otrasien),
 * per account or per account prefix. _DataTable stores the run's options in fields, then runs
 * either the grouped pair _ListadoAgrupado and _AgrupadoPresentacionDatos or the monthly pair
 * _ListadoDesglosado and _DesglosadoPresentacionDatos. With analytic grouping, accounts that have
 * analytic budget go to a second table, which is stacked above the rest under a combined total.
 * _ReportFile and _ReportColumns read fields that _DataTable sets. Deviation is saldo minus
 * presup; its percentage divides by presup and is 0 when presup is 0.
 */
#region Using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.contabilidad.Clases;
using brinoria.listados.Clases;
using Diccionarios = brinoria.global.Diccionarios;
using DB = brinoria.db.DB;
using EW_FUNCTIONS = brinoria.functions.FUNCTIONS;
using EW_GLOBAL = brinoria.global.EW_GLOBAL;
using EW_LISTADOS = brinoria.listados.Clases.Listados;
#endregion

namespace brinoria.contabilidad
{
	//**************************************************************************************************************************************************
	/// <summary>
	/// Listado de contabilidad presupuestaria
	/// </summary>
	public class ListadoContabilidadPresupuestaria : brinoria.listados.Clases.Listados
	//**************************************************************************************************************************************************
	{
		#region Constructores
		/// <summary>
		/// Reads company-wide settings once: the digit count of each of the four account levels,
		/// the full account length and the analytic flags. These stay fixed for the life of the
		/// object, while the per-run options are read later in _DataTable.
		/// </summary>
		public ListadoContabilidadPresupuestaria()
		{

			_Pantalla = "L_CONTAB";
			VerImportes0 = true;
			// Each level's digit count is kept as the raw object from the global variables and
			// concatenated straight into LEFT(column, n) expressions by ObtenerFiltrosWhere, so a
			// level filter compares only the first n characters of the account.
			numDigitosNivel1 = EW_GLOBAL._GetVariable("wn_digito1");
			numDigitosNivel2 = EW_GLOBAL._GetVariable("wn_digito2");
			numDigitosNivel3 = EW_GLOBAL._GetVariable("wn_digito3");
			numDigitosNivel4 = EW_GLOBAL._GetVariable("wn_digito4");
			// Full account length. _DataTable uses it as the prefix length when no level is
			// selected (nCuentaNivel1Nivel = 0), so whole accounts are listed.
			_nLongCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
			// The level-2 analytic column is shown only when wl_Secunico is false. In the analytic
			// views this decides whether rows are grouped down to secnivel2 or stop at the
			// secondary code.
			_lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico"));
			_lEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
      // True when the company's _ImputarPor is 0. In that mode the report works with the combined
      // analytic code and name (codigoanalitico/nombreanalitico), picks the secCA report layouts,
      // relabels the grouping option and builds its final totals through TotalFinal.
      _lImputarpor = (EW_GLOBAL._Empresa._ImputarPor == 0) ? true : false;

      // Spanish month names keyed 1 to 12. The month-by-month path replaces the numeric mes column
      // with these labels, so a row for month 3 shows Marzo.
      meses = new Dictionary<int, string>();

      meses.Add(1, "Enero");
			meses.Add(2, "Febrero");
			meses.Add(3, "Marzo");
			meses.Add(4, "Abril");
			meses.Add(5, "Mayo");
			meses.Add(6, "Junio");
			meses.Add(7, "Julio");
			meses.Add(8, "Agosto");
			meses.Add(9, "Septiembre");
			meses.Add(10, "Octubre");
			meses.Add(11, "Noviembre");
			meses.Add(12, "Diciembre");
		}
		#endregion

		#region Variables

		/// <summary>
		/// Digit counts per account level, read from wn_digito1..4 and used as text inside the SQL
		/// LEFT() expressions of the level filters.
		/// </summary>
		protected object numDigitosNivel1;
		protected object numDigitosNivel2;
		protected object numDigitosNivel3;
		protected object numDigitosNivel4;
		/// <summary>
		/// Option nCuentaNivel1Nivel as read in _DataTable: 0 means full accounts, and any other
		/// value is the prefix length to group by.
		/// </summary>
		private int _nCuentaNivel1Nivel;
		/// <summary>
		/// 0 means grouped over the whole range and 1 means broken down by month. The field is
		/// stored by _DataTable, while TotalFinal, _ReportFile and the other readers take the
		/// option directly from _Opciones.
		/// </summary>
		private int _nAgrupadoDesglosad;
		private int _nLongCuenta;
		/// <summary>
		/// Prefix length applied to every account, both in the SQL LEFT(cuenta, n) grouping and in
		/// the Substring(0, n) join keys; the two must agree for budget and actual rows to match.
		/// Example: with nCuentaNivel1Nivel = 3, an account 4300001 is grouped under 430.
		/// </summary>
		private int _nDigitos;
		/// <summary>
		/// Analytic grouping option (lAgrupadoporniveles). When true, accounts with analytic budget
		/// lines are moved to a separate section. _lSecundarPorCuenta (lAgruparporcuenta) reorders
		/// that section by plan and analytic codes before account.
		/// </summary>
		private bool _lSecundar;
		private bool _lSecundarPorCuenta;
		private bool _lColNivel2Visible;
		private bool _lEjercicioPartido;
		private bool _lImputarpor;
		/// <summary>
		/// Date range and its month and year parts, set by whichever listing method runs.
		/// TotalPresupuesto, the contapre3 month clause and the monthly expansion all depend on
		/// them, so they must be filled before TotalPresupuestoTable is called.
		/// </summary>
		private DateTime _dFechaIni;
		private DateTime _dFechaFin;
		private int _nMesIni;
		private int _nMesFin;
		private int _nAnyIni;
		private int _nAnyFin;
		Dictionary<int, string> meses;

		#endregion

		# region Metodos y funciones

		/// <summary>
		/// Adjusts the two grouping check boxes to the company setup after the base defaults are
		/// applied. When wl_secundar is off, both options are hidden and unchecked so no analytic
		/// grouping can be requested; otherwise, in analytic-code mode, the first option is
		/// relabelled. The options dictionary must not be null, because ContainsKey is called on it
		/// directly.
		/// </summary>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

			bool wl_Secundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

			if (toControlsOpciones.ContainsKey("chAgrupadoporniveles"))
			{
				objetos.ewcheckbox chck_Agrupado = (objetos.ewcheckbox)toControlsOpciones["chAgrupadoporniveles"];
        if (!wl_Secundar)
        {
          chck_Agrupado.Visible = false;
          chck_Agrupado.Checked = false;
        }
        else if (_lImputarpor)
        {
          chck_Agrupado.Text = "Agrupado por códigos analíticos";
        }
      }

      if (toControlsOpciones.ContainsKey("chAgruparporcuenta"))
      {
        objetos.ewcheckbox chck_PorCuenta = (objetos.ewcheckbox)toControlsOpciones["chAgruparporcuenta"];
        if (!wl_Secundar)
        {
          chck_PorCuenta.Visible = false;
          chck_PorCuenta.Checked = false;
        }
      }
    }

    /// <summary>
    /// Chooses one of six layouts: opc1 for grouped and opc2 for the month breakdown, with .sec or
    /// .secCA added when analytic grouping is on (.secCA in analytic-code mode). Example: month
    /// breakdown with analytic grouping and _lImputarpor true gives
    /// contabilidadpresupuestaria.opc2.secCA.report.
    /// </summary>
    public override string _ReportFile
    {
      get 
      {
        // _lSecundar comes from the last _DataTable run, so this property reflects that run's
        // options, not the current screen state.
        if (Convert.ToInt32(_Opciones["nAgrupadoDesglosad"]) == 0)
        {
          if (_lSecundar)
          {            
            if (!_lImputarpor)
              return "contabilidadpresupuestaria.opc1.sec.report";
            else
              return "contabilidadpresupuestaria.opc1.secCA.report";
          }
          else
            return "contabilidadpresupuestaria.opc1.report"; 
        }
        else
        {
          if (_lSecundar)
          {
            if (!_lImputarpor)
              return "contabilidadpresupuestaria.opc2.sec.report";
            else
              return "contabilidadpresupuestaria.opc2.secCA.report";
          }
          else
            return "contabilidadpresupuestaria.opc2.report"; 
        }
      }
    }
    /// <summary>
    /// Checks the filters and options in sequence. Every failing check sets bValid to false and
    /// overwrites _Error_Message, so when several checks fail the message shown is the last one. As
    /// a side effect it also enables or disables the by-account check box, keeping that option tied
    /// to analytic grouping.
    /// </summary>
    public override bool _Valid()
    {
      bool bValid = true;

      //Obligatorio seleccionar presupuesto contable.
      if (_Filtros.ContainsKey("PresupuestoContableUnico"))
      {
        // A budget must be chosen: a missing key and a value that is blank after trimming both
        // fail.
        if (String.IsNullOrWhiteSpace(Convert.ToString(_Filtros["PresupuestoContableUnico"]).Trim()))
        {
          bValid = false;
          _Error_Message = "Debe seleccionar un presupuesto contable";
        }
      }
      else
      {
        bValid = false;
        _Error_Message = "Debe seleccionar un presupuesto contable";
      }

      //Control de opciones de listados.
      if (_Opciones.ContainsKey("lAgrupadoporniveles") && Convert.ToBoolean(_Opciones["lAgrupadoporniveles"]))
      {
        // Analytic grouping is only accepted on full accounts, so any prefix level
        // (nCuentaNivel1Nivel > 0) is rejected. The message names analytic codes or analytic
        // levels according to the company mode.
        if (_Opciones.ContainsKey("nCuentaNivel1Nivel") && Convert.ToInt32(_Opciones["nCuentaNivel1Nivel"]) > 0)
        {
          bValid = false;
          if (_lImputarpor)
          {
            _Error_Message = "No se puede agrupar por códigos analíticos si no se ha seleccionado presentar por cuenta";
          }
          else
          {
            _Error_Message = "No se puede agrupar por niveles analíticos si no se ha seleccionado presentar por cuenta";
          }
        }
      }

      //Si existen filtros de fechas validar que las fechas son inicio y fin de mes.
      if (_Filtros.ContainsKey("FechaDesde"))
      {
        //Fecha desde inicio de mes.
        if (Convert.ToDateTime(_Filtros["FechaDesde"]).Day != 1)
        {
          _Error_Message = "En este listado las fechas de inicio y fin tienen que ser el inicio del mes y el fin del mes respectivamente. "
                          +"Sólo se adminten meses completos";
          bValid = false;
        }

        //Fecha hasta fin de mes.
        DateTime dFechaFin = Convert.ToDateTime(_Filtros["FechaHasta"]);
        // FechaHasta must be the last day of its month. DaysInMonth takes month length and leap
        // years into account, so day 28 of a 29-day February is rejected. Only whole months are
        // allowed because the budget is stored per month and TotalPresupuesto adds whole month
        // columns.
        if (dFechaFin.Day != DateTime.DaysInMonth(dFechaFin.Year, dFechaFin.Month))
        {
          _Error_Message = "En este listado las fechas de inicio y fin tienen que ser el inicio del mes y el fin del mes respectivamente. "
                          + "Sólo se adminten meses completos";
          bValid = false;
        }
      }
      else
      {
        //Se ha indicado una fecha única
        if (_Filtros.ContainsKey("FechaUnico"))
        {
          // A single-date filter cannot describe a range of whole months, so its presence alone
          // fails validation.
          _Error_Message = "En este listado las fechas de inicio y fin tienen que ser el inicio del mes y el fin del mes respectivamente. "
                            + "Sólo se adminten meses completos";
          bValid = false;
        }
      }

      // Keeps the by-account option dependent on analytic grouping: unchecking analytic grouping
      // also disables and clears it, and checking it enables the option again.
      if (_Opciones.ContainsKey("lAgrupadoporniveles")
          && _Opciones.ContainsKey("lAgruparporcuenta"))
      {
        if (Convert.ToBoolean(_Opciones["lAgrupadoporniveles"]).Equals(false))
        {
          this._ModificarControlOpciones("chAgruparporcuenta", "Enabled", false);
          this._ModificarControlOpciones("chAgruparporcuenta", "Checked", false);
        }
        else
        {
          this._ModificarControlOpciones("chAgruparporcuenta", "Enabled", true);
        }
      }

      if (_Opciones.ContainsKey("lAgruparporcuenta"))
      {
        // Grouping by account conflicts with the month breakdown (nAgrupadoDesglosad = 1), so that
        // combination is rejected even when every other check passed.
        if (Convert.ToBoolean(_Opciones["lAgruparporcuenta"]).Equals(true) && _Opciones.ContainsKey("nAgrupadoDesglosad"))
        {
          if (Convert.ToInt32(_Opciones["nAgrupadoDesglosad"]).Equals(1))
          {
            _Error_Message = "La opción de agrupar por cuenta no es compatible con el desglose de datos por cuenta. " + Environment.NewLine + Environment.NewLine +
                            "Elija el desglose agrupado o bien desmarque la opción de agrupar por cuenta.";
            bValid = false;
          }
        }
      }
      return bValid;
    }
    /// <summary>
    /// After the base refresh, indents the by-account check box with a left margin of 20 so it sits
    /// under the analytic grouping option it depends on (see _Valid). The options dictionary must
    /// not be null.
    /// </summary>
    public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
    {
      base._RefreshScreen(toControlsFiltros, toControlsOpciones);
      if (toControlsOpciones.ContainsKey("chAgruparporcuenta"))
      {
        ((System.Windows.Forms.Control)toControlsOpciones["chAgruparporcuenta"]).Margin = new System.Windows.Forms.Padding(20,5,0,1);
      }
    }

    /// <summary>
    /// Construye string con filtros tipo WHERE
    /// </summary>
    /// <returns>string</returns>
    private string ObtenerFiltrosWhere(string tcCampoCuenta = "cuenta")
    {
      // Collects independent conditions: the company/consolidation clause first, then the account
      // range, then all level filters combined into one group. The loop below joins them with AND
      // and wraps each in parentheses. tcCampoCuenta is the account column of alias A: cuenta for
      // asientos, contapre2 and contapre3, and codcuen for otrasien, so the same screen filters
      // can be reused on each query.
      ArrayList lstFiltros = new ArrayList();

      string cFiltro = string.Empty;
      string cFiltrosWhere = string.Empty;
      string cFechaIni = string.Empty;
      string cFechaFin = string.Empty;
      string cfiltroNivel1 = string.Empty;
      string cfiltroNivel2 = string.Empty;
      string cfiltroNivel3 = string.Empty;
      string cfiltroNivel4 = string.Empty;

      if (_Filtros.ContainsKey("FechaDesde"))
      {
        cFechaIni = _Filtro_Fecha("FechaDesde").Value.ToString(EW_GLOBAL._CustomFormatDate);
        cFechaFin = _Filtro_Fecha("FechaHasta").Value.ToString(EW_GLOBAL._CustomFormatDate);
      }
      else
      {
        cFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).ToString(EW_GLOBAL._CustomFormatDate);
        cFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).ToString(EW_GLOBAL._CustomFormatDate);
      }

      lstFiltros.Add(EW_GLOBAL._Consolida("A.Empresa"));

      //Filtro de cuentas
      if (_Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "A", tcCampoCuenta, _Operador_Condicional.None).Length > 0)
      {
        lstFiltros.Add(_Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "A", tcCampoCuenta, _Operador_Condicional.None));
      }


      // Each level filter compares the account's first n characters, n being that level's digit
      // count. Example: with wn_digito2 = 2 and tcCampoCuenta = cuenta, the column expression is
      // LEFT(A.cuenta, 2).
      cfiltroNivel1 = _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, "", "LEFT(A." + tcCampoCuenta + ", " + numDigitosNivel1 + ")", _Operador_Condicional.None);
      cfiltroNivel2 = _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, "", "LEFT(A." + tcCampoCuenta + ", " + numDigitosNivel2 + ")", _Operador_Condicional.None);
      cfiltroNivel3 = _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, "", "LEFT(A." + tcCampoCuenta + ", " + numDigitosNivel3 + ")", _Operador_Condicional.None);
      cfiltroNivel4 = _Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, "", "LEFT(A." + tcCampoCuenta + ", " + numDigitosNivel4 + ")", _Operador_Condicional.None);

      if (cfiltroNivel1.Length > 0)
      {
        cFiltro += cfiltroNivel1;
      }
      // AND is inserted only when both the piece being added and the text built so far are
      // non-empty, so unused levels leave no dangling AND. Example: only Nivel2 and Nivel4 set
      // gives n2 AND n4, which is then wrapped as ( n2 AND n4 ).
      if (cfiltroNivel2.Length > 0 && cFiltro.Length > 0)
      {
        cFiltro += " AND ";
      }
      cFiltro += cfiltroNivel2;
      if (cfiltroNivel3.Length > 0 && cFiltro.Length > 0)
      {
        cFiltro += " AND ";
      }
      cFiltro += cfiltroNivel3;
      if (cfiltroNivel4.Length > 0 && cFiltro.Length > 0)
      {
        cFiltro += " AND ";
      }
      cFiltro += cfiltroNivel4;
      if (cFiltro.Length > 0)
      {
        cFiltro = " ( " + cFiltro + " ) ";
      }

      if (cFiltro.Length > 0)
      {
        lstFiltros.Add(cFiltro);
      }

      // Joins the collected conditions. With a consolidation clause C and an account filter F, the
      // result is ( C ) AND ( F ). Callers append the result after a literal AND, and the
      // consolidation clause is always the first entry.
      for (int index = 0; index < lstFiltros.Count; index++)
      {
        if (index > 0)
        {
          cFiltrosWhere += " AND ";
        }

        cFiltrosWhere += " ( " + lstFiltros[index] + " ) ";
      }
      return cFiltrosWhere;
    }

    /// <summary>
    /// Obtener DataTable de los datos
    /// </summary>
    /// <returns>DataTable de datos</returns>
    public override DataTable _DataTable()
    {
      // Run-wide state is taken from the options first, because the listing and presentation
      // methods, _ReportFile and _ReportColumns all read these fields. _nDigitos is the prefix
      // length: the full account length when nCuentaNivel1Nivel is 0, otherwise the chosen value.
      _nCuentaNivel1Nivel = Convert.ToInt32(_Opciones["nCuentaNivel1Nivel"]);
      _nAgrupadoDesglosad = Convert.ToInt32(_Opciones["nAgrupadoDesglosad"]);

      if (_nCuentaNivel1Nivel == 0)
      {
        _nDigitos = _nLongCuenta;
      }
      else
      {
        _nDigitos = _nCuentaNivel1Nivel;
      }

      // _lSecundar drives the extra analytic queries, the merged layout and the choice of report
      // file and columns.
      _lSecundar = Convert.ToBoolean(_Opciones["lAgrupadoporniveles"]);
      _lSecundarPorCuenta = Convert.ToBoolean(_Opciones["lAgruparporcuenta"]);
      DataTable dtDatos = new DataTable();

      // Both paths fill tdtSecun through ref with the analytic rows and return the accounts
      // without analytic budget. The presentation step then may merge both into a single table
      // that replaces dtDatos.
      if (Convert.ToInt32(_Opciones["nAgrupadoDesglosad"]) == 0)   //Agrupado
      {
        DataTable tdtSecun = new DataTable();
        dtDatos = _ListadoAgrupado(ref tdtSecun);

        _AgrupadoPresentacionDatos(ref dtDatos, tdtSecun);
      }
      else   //Desglosado por meses
      {
        DataTable tdtSecun = new DataTable();
        dtDatos = _ListadoDesglosado(ref tdtSecun);

        _DesglosadoPresentacionDatos(ref dtDatos, ref tdtSecun);
      }

      // Applied last, on the final table, to the amount and deviation columns listed, after every
      // total and percentage has already been computed.
      EW_FUNCTIONS.VaciarSiCero(dtDatos, new string[] { "debe", "haber", "presup", "desvio", "desvio_tan" });

      return dtDatos;
    }

    /// <summary>
    /// Grouped listing: returns one row per budgeted account prefix with the budget months and the
    /// actuals over the range. When analytic grouping is on, it also fills tdtSecun with the
    /// analytic budget lines and their actuals.
    /// </summary>
    private DataTable _ListadoAgrupado(ref DataTable tdtSecun)
    {
      #region Fechas

      // Uses the filter dates when present, otherwise the period bounds
      // wd_periodoini/wd_periodofin. In the first case validation has already forced whole months.
      if (_Filtros.ContainsKey("FechaDesde"))
      {
        _dFechaIni = (DateTime)_Filtro_Fecha("FechaDesde");
        _dFechaFin = (DateTime)_Filtro_Fecha("FechaHasta");
      }
      else
      {
        _dFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        _dFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
      }

      #endregion

      #region Declaraciones

      DataTable tdtASIENTOS = new DataTable();
      DataTable tdtSECUNDAR = new DataTable();
      DataTable tdtPlanCont = new DataTable();
      DataTable tdtCPRE = new DataTable();
      string cFiltro;

      #endregion

      #region Obtención meses

      // Only month and year are kept because the budget is stored per month. The months select
      // contapre3 rows and contapre2 columns, and the years decide in TotalPresupuesto whether the
      // range wraps past December.
      _nMesIni = _dFechaIni.Month;
      _nMesFin = _dFechaFin.Month;
      _nAnyIni = _dFechaIni.Year;
      _nAnyFin = _dFechaFin.Year;
      #endregion


      #region Recogida de datos contabilidad

      // Actual postings from asientos, summed per account prefix of _nDigitos characters over the
      // date filter. MAX(b.nombre) gives one name per prefix group, and the rows come out ordered
      // by prefix.
      cFiltro = ObtenerFiltrosWhere("cuenta");
      DB.SQLExec("SELECT LEFT(a.cuenta," + Convert.ToString(_nDigitos) + ") AS cuenta, " +
                 "MAX(b.nombre) AS nom_cuen, SUM(a.debe) AS debe, SUM(a.haber) AS haber " +
                 "FROM " + DB.SQLDatabase("asientos") + " AS a " +
                 "INNER JOIN " + DB.SQLDatabase("cuentas") + " AS b ON a.cuenta = b.codigo " +
                 "WHERE " + EW_GLOBAL._Consolida("a.empresa") +
                 " " + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha") + " AND " + cFiltro +
                 " GROUP BY LEFT(a.cuenta," + Convert.ToString(_nDigitos) + ") " +
                 " ORDER BY 1 ", ref tdtASIENTOS, 0);

      // Analytic section: actual postings from otrasien and analytic budget lines from contapre3,
      // both keyed by account, plan, secondary code and secnivel2 so they can be joined below.
      // codigoanalitico adds the dot and second code only when secnivel2 is not empty: codes S1
      // and N2 give S1.N2, and S1 alone gives S1.
      if (_lSecundar)                    //Agrupado por analíticas
      {
        cFiltro = ObtenerFiltrosWhere("codcuen");
        DB.SQLExec("SELECT a.codcuen AS cuenta, a.plancont, MAX(d.nombre) as nom_plan, "
                    + "a.secundar AS secundaria, MAX(b.nombre) AS nom_sec, a.secnivel2, "
                    + "MAX(c.nombre) as nom_sec2, SUM(a.debe) AS DEBE, SUM(a.haber) AS haber, "
                    + "RTRIM(MAX(a.secundar)) + (CASE WHEN MAX(a.secnivel2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(a.secnivel2)) AS codigoanalitico, "
                    + "RTRIM(MAX(b.nombre)) + (CASE WHEN MAX(c.nombre) IS NULL THEN '' ELSE '.' END) + "
                    + DB.SQLNvl("MAX(c.nombre)", "''") + " AS nombreanalitico "
                    + "FROM " + DB.SQLDatabase("otrasien") + " AS a "
                    + "INNER JOIN " + DB.SQLDatabase("secundar") + " AS b ON a.secundar = b.codigo "
                    + "LEFT JOIN " + DB.SQLDatabase("secundar") + " AS c ON a.secnivel2 = c.codigo "
                    + "INNER JOIN " + DB.SQLDatabase("plans") + " AS d ON a.plancont = d.codigo "
                    + "WHERE " + EW_GLOBAL._Consolida("a.empresa")
                    + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha") + " AND " + cFiltro
                    + "GROUP BY a.codcuen, a.plancont, a.secundar, a.secnivel2 "
                    + "ORDER BY a.codcuen, a.plancont, a.secundar, a.secnivel2 ", ref tdtSECUNDAR, 0);  //Ordenacion segun diseño ListadoContabilidadPresupuestaria
        // The account filter is rebuilt on cuenta for contapre3. This is also the cFiltro the
        // contapre2 query reuses further down, so both budget queries see the same account filter
        // whether or not this branch runs.
        cFiltro = ObtenerFiltrosWhere("cuenta");
        // The company clause also admits rows of wc_empresa when wl_normal is false. The month
        // clause uses AND for a plain range and OR for one that wraps past December: months 11 to
        // 2 give a.mes >= 11 OR a.mes <= 2.
        DB.SQLExec("SELECT a.cuenta, MAX(c.nombre) AS nom_cuen, a.plancont, MAX(e.nombre) AS nom_plan, "
                    + "a.secundaria, MAX(b.nombre) AS nom_sec, a.secnivel2, MAX(COALESCE(d.nombre, '')) AS nom_sec2, "
                    + "SUM(a.importe) AS importe, "
                    + "COALESCE(RTRIM(a.secundaria), '') + case when(COALESCE(RTRIM(a.secnivel2), '') != '') then('.' + COALESCE(RTRIM(a.secnivel2), ''))" +
                      " else ('') end as codigoanalitico, " +
                    "COALESCE(RTRIM(MAX(b.nombre)), '') + case when(COALESCE(RTRIM(MAX(d.nombre)), '') != '') then('.' + COALESCE(RTRIM(MAX(d.nombre)), '')) " +
                      "else ('') end as nombreanalitico "
                    + "FROM " + DB.SQLDatabase("contapre3") + " AS a "
                    + "INNER JOIN " + DB.SQLDatabase("secundar") + " AS b ON a.secundaria = b.codigo "
                    + "INNER JOIN " + DB.SQLDatabase("cuentas") + " AS c ON a.cuenta = c.codigo "
                    + "LEFT JOIN " + DB.SQLDatabase("secundar") + " AS d ON a.secnivel2 = d.codigo "
                    + "INNER JOIN " + DB.SQLDatabase("plans") + " AS e ON a.plancont = e.codigo "
                    + "WHERE (" + EW_GLOBAL._Consolida("a.empresa") + " "
                                + (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")) ? "" : " OR a.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))))
                                + ") "
                + _Filtro_String(_Filtros, _Tipo_Filtro_String.PresupuestoContable, "a", "presup", _Operador_Condicional.And)
                + " AND " + cFiltro + " AND (a.mes >= " + _nMesIni.ToString() + (_nMesIni <= _nMesFin ? " AND" : " OR") + " a.mes <= " + _nMesFin.ToString() + ") "
                + "GROUP BY a.cuenta, a.plancont, a.secundaria, a.secnivel2 "
                + "ORDER BY a.cuenta, a.plancont, a.secundaria, a.secnivel2 ", ref tdtCPRE, 0);  //Ordenacion segun diseño ListadoContabilidadPresupuestaria
      }

      #endregion
      #region Recogida de datos
      // Budget totals per account prefix from contapre2, which holds one column per month
      // (ene..dic). COALESCE turns missing amounts into zero, so every month sum is a number. The
      // PresupuestoContable filter limits the rows to the chosen budget.
      DB.SQLExec("SELECT LEFT(a.cuenta," + Convert.ToString(_nDigitos) + ") AS cuenta, "
                    + "SUM(COALESCE(a.ene, 000000000000000.0000)) AS ene, "
                    + "SUM(COALESCE(a.FEB, 000000000000000.0000)) AS feb, "
                    + "SUM(COALESCE(a.MAR, 000000000000000.0000)) AS mar, "
                    + "SUM(COALESCE(a.abr, 000000000000000.0000)) AS abr, "
                    + "SUM(COALESCE(a.MAY, 000000000000000.0000)) AS may, "
                    + "SUM(COALESCE(a.JUN, 000000000000000.0000)) AS jun, "
                    + "SUM(COALESCE(a.jul, 000000000000000.0000)) AS jul, "
                    + "SUM(COALESCE(a.AGO, 000000000000000.0000)) AS ago, "
                    + "SUM(COALESCE(a.SEP, 000000000000000.0000)) AS sep, "
                    + "SUM(COALESCE(a.oct, 000000000000000.0000)) AS oct, "
                    + "SUM(COALESCE(a.NOV, 000000000000000.0000)) AS nov, "
                    + "SUM(COALESCE(a.DIC, 000000000000000.0000)) AS dic, "
                    + "MAX(COALESCE(b.nombre, SPACE(50))) AS nom_cuen "
                    + "FROM " + DB.SQLDatabase("contapre2") + " AS a "
                    + "LEFT OUTER JOIN " + DB.SQLDatabase("cuentas") + " AS b ON a.cuenta = b.codigo "
                    + "WHERE (" + EW_GLOBAL._Consolida("a.empresa") + " "
                    + (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")) ? "" : " OR a.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))))
                    + ") "
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.PresupuestoContable, "a", "presup", _Operador_Condicional.And)
                    + " AND " + cFiltro + " "
                    + "GROUP BY LEFT(a.cuenta," + Convert.ToString(_nDigitos) + ") "
                    + "ORDER BY 1 ", ref tdtPlanCont, 0);  //Ordenacion segun diseño ListadoContabilidadPresupuestaria

      #endregion
      #region Estructura Datos Tabla

      // Left join from budget to actuals on the account prefix. Every budgeted account appears,
      // with zero debe, haber and saldo when nothing was posted, while accounts with postings but
      // no budget are left out. The anonymous type fixes the column order cuenta, ene..dic, debe,
      // haber, saldo, nom_cuen; TotalPresupuesto relies on it when it reads month n at column
      // index n.
      var dtDatos = (from a in tdtPlanCont.AsEnumerable()
                     join b in tdtASIENTOS.AsEnumerable() on new { cuenta = a.Field<string>("cuenta").Substring(0, _nDigitos) }
                                                                equals new { cuenta = b.Field<string>("cuenta").Substring(0, _nDigitos) } into leftJoin
                     from ast in leftJoin.DefaultIfEmpty()
                     select new
                     {
                       // saldo is debe minus haber. The name comes from the budget side and falls
                       // back to the actuals name when the budget name is blank (including the
                       // SPACE(50) padding from the query), then to an empty string.
                       cuenta = a.Field<string>("cuenta"),
                       ene = a.Field<decimal>("ene"),
                       feb = a.Field<decimal>("feb"),
                       mar = a.Field<decimal>("mar"),
                       abr = a.Field<decimal>("abr"),
                       may = a.Field<decimal>("may"),
                       jun = a.Field<decimal>("jun"),
                       jul = a.Field<decimal>("jul"),
                       ago = a.Field<decimal>("ago"),
                       sep = a.Field<decimal>("sep"),
                       oct = a.Field<decimal>("oct"),
                       nov = a.Field<decimal>("nov"),
                       dic = a.Field<decimal>("dic"),
                       debe = ast != null ? ast.Field<decimal>("debe") : Convert.ToDecimal(0),
                       haber = ast != null ? ast.Field<decimal>("haber") : Convert.ToDecimal(0),
                       saldo = ast != null ? ast.Field<decimal>("debe") - ast.Field<decimal>("haber") : Convert.ToDecimal(0),
                       nom_cuen = !String.IsNullOrWhiteSpace(a.Field<string>("nom_cuen")) ? a.Field<string>("nom_cuen") : ast != null ? ast.Field<string>("nom_cuen") : ""
                     }).OrderBy(selection => selection.cuenta).__CopyToDataTable();

      // Builds the analytic section. Budget lines from contapre3 drive the rows, and actual
      // analytic postings are attached by account prefix, plan, secondary code and secnivel2, with
      // zeros where there are none.
      if (_lSecundar)
      {
        string criterioOrdenacion = "selection.cuenta, selection.plancont, selection.secundaria, selection.secnivel2";

        // By-account option: budget lines are ordered by plan, secondary code and secnivel2, and
        // only then by account, so the accounts sharing an analytic code come out together.
        if (_lSecundarPorCuenta)
        {
          tdtCPRE = tdtCPRE.AsEnumerable()
                           .OrderBy(r => r.Field<string>("plancont"))
                           .ThenBy(r => r.Field<string>("secundaria"))
                           .ThenBy(r => r.Field<string>("secnivel2"))
                           .ThenBy(r => r.Field<string>("cuenta")).__CopyToDataTable();
          criterioOrdenacion = "selection.plancont, selection.secundaria, selection.secnivel2, selection.cuenta";
        }

        tdtSECUNDAR = (from a in tdtCPRE.AsEnumerable()
                       join b in tdtSECUNDAR.AsEnumerable() on new
                                                         {
                                                           cuenta = a.Field<string>("cuenta").Substring(0, _nDigitos),
                                                           plancont = a.Field<string>("plancont"),
                                                           secundaria = a.Field<string>("secundaria"),
                                                           secnivel2 = a.Field<string>("secnivel2")
                                                         } equals new
                                                         {
                                                           cuenta = b.Field<string>("cuenta").Substring(0, _nDigitos),
                                                           plancont = b.Field<string>("plancont"),
                                                           secundaria = b.Field<string>("secundaria"),
                                                           secnivel2 = b.Field<string>("secnivel2")
                                                         } into leftJoin
                       from other in leftJoin.DefaultIfEmpty()
                       select new
                       {
                         // presup here is the analytic budget amount already summed over the
                         // selected months in SQL, so these rows never go through
                         // TotalPresupuesto.
                         cuenta = a.Field<string>("cuenta"),
                         nom_cuen = a.Field<string>("nom_cuen"),
                         plancont = a.Field<string>("plancont"),
                         nom_plan = a.Field<string>("nom_plan"),
                         secundaria = a.Field<string>("secundaria"),
                         nom_sec = a.Field<string>("nom_sec"),
                         secnivel2 = a.Field<string>("secnivel2"),
                         nom_sec2 = a.Field<string>("nom_sec2"),
                         presup = a.Field<decimal>("importe"),
                         debe = other != null ? other.Field<decimal>("debe") : Convert.ToDecimal(0),
                         haber = other != null ? other.Field<decimal>("haber") : Convert.ToDecimal(0),
                         saldo = other != null ? other.Field<decimal>("debe") - other.Field<decimal>("haber") : Convert.ToDecimal(0),
                         codigoanalitico = a.Field<string>("codigoanalitico"),
                         nombreanalitico = a.Field<string>("nombreanalitico")
                       }).OrderBy(selection => criterioOrdenacion).__CopyToDataTable();

        // Accounts present in the analytic section are removed from the main table, so each
        // account is listed either with its analytic breakdown or among the accounts without
        // analytic budget, never in both. ToArray copies the matches before any row is deleted,
        // and AcceptChanges makes the deletions final.
        var tSecun = (from a in dtDatos.AsEnumerable()
                      join b in tdtSECUNDAR.AsEnumerable() on a.Field<string>("cuenta") equals b.Field<string>("cuenta")
                      select a);

        foreach (DataRow dtRow in tSecun.ToArray())
        {
          dtRow.Delete();
        }
        dtDatos.AcceptChanges();
        // The joined analytic table reaches _DataTable through the ref parameter.
        tdtSecun = tdtSECUNDAR;
      }
      #endregion

      return dtDatos;
    }

    /// <summary>
    /// Turns the grouped listing into the report table: adds the budget for the selected months,
    /// deviations and a total, and, with analytic grouping, stacks the analytic section above the
    /// remaining accounts under a combined TOTAL GENERAL.
    /// </summary>
    private void _AgrupadoPresentacionDatos(ref DataTable tdtDatos, DataTable tdtSecun)
    {
      #region Nombre Cuentas
      // Level view (prefix of 4 digits or fewer): rows are regrouped by prefix and named from the
      // table nivelN, so _nDigitos = 3 reads nivel3. If that table is empty, the method returns
      // with tdtDatos unchanged. In this branch the analytic section is not merged.
      if (_nDigitos <= 4)
      {
        DataTable tCuentaNiveles = new DataTable();
        DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("nivel" + _nDigitos.ToString()) + " ORDER BY codigo", ref tCuentaNiveles);
        if (tCuentaNiveles == null || tCuentaNiveles.Rows.Count == 0)
        {
          return;
        }
        if (tdtDatos != null && tdtDatos.Rows.Count > 0)
        {
          // Sums the month budget columns and the actuals per prefix. The month columns keep
          // positions 1 to 12, so TotalPresupuestoTable can still read them by month number.
          var groupedTable = (from a in tdtDatos.AsEnumerable()
                              group a by a.Field<string>("cuenta") into grp
                              select new
                              {
                                cuenta = grp.Key,
                                ene = grp.Sum(d => d.Field<decimal>("ene")),
                                feb = grp.Sum(d => d.Field<decimal>("feb")),
                                mar = grp.Sum(d => d.Field<decimal>("mar")),
                                abr = grp.Sum(d => d.Field<decimal>("abr")),
                                may = grp.Sum(d => d.Field<decimal>("may")),
                                jun = grp.Sum(d => d.Field<decimal>("jun")),
                                jul = grp.Sum(d => d.Field<decimal>("jul")),
                                ago = grp.Sum(d => d.Field<decimal>("ago")),
                                sep = grp.Sum(d => d.Field<decimal>("sep")),
                                oct = grp.Sum(d => d.Field<decimal>("oct")),
                                nov = grp.Sum(d => d.Field<decimal>("nov")),
                                dic = grp.Sum(d => d.Field<decimal>("dic")),
                                debe = grp.Sum(d => d.Field<decimal>("debe")),
                                haber = grp.Sum(d => d.Field<decimal>("haber")),
                                saldo = grp.Sum(d => d.Field<decimal>("debe")) - grp.Sum(d => d.Field<decimal>("haber"))
                              }).OrderBy(selection => selection.cuenta).__CopyToDataTable();

          groupedTable.Columns.Add("nom_cuen");

          // Names are assigned by looking up each trimmed level code in the grouped table. Only
          // the first matching row gets the name, and prefixes with no entry in the level table
          // keep an empty name.
          foreach (DataRow dtRow in tCuentaNiveles.Rows)
          {
            DataRow[] selectedRows = groupedTable.Select("cuenta = '" + Convert.ToString(dtRow["codigo"]).Trim() + "'");
            if (selectedRows.Any())
            {
              selectedRows[0]["nom_cuen"] = dtRow["nombre"];
            }
          }

          // Adds presup, desvio and desvio_tan per row. It must run before __Totalizar, which sums
          // presup and desvio among its columns.
          TotalPresupuestoTable(ref groupedTable);

          List<string> totalColumns = new List<string>() { "debe", "haber", "saldo", "presup", "desvio" };
          // __Totalizar is given the columns to sum and the TOTAL GENERAL: label. The code then
          // treats the last row as that total and computes its percentage separately, since
          // percentages cannot be summed. Example: saldo 120 and presup 100 give desvio_tan (120 -
          // 100) / 100 * 100 = 20.00.
          groupedTable.__Totalizar(totalColumns, 16, "TOTAL GENERAL:");

          DataRow dtRowTotalGeneral = groupedTable.Rows[groupedTable.Rows.Count - 1];
          dtRowTotalGeneral["desvio_tan"] = Convert.ToDecimal(dtRowTotalGeneral["presup"]) != new decimal(0.0) ? Math.Round(((Convert.ToDecimal(dtRowTotalGeneral["saldo"]) - Convert.ToDecimal(dtRowTotalGeneral["presup"])) / Convert.ToDecimal(dtRowTotalGeneral["presup"])) * 100, 2) : 0;
          tdtDatos = groupedTable;
        }
      }
      else
      {
        // Full-account branch: budget and deviation per row, then a total. When analytic grouping
        // is on, the label says this total covers only the accounts without analytic budget.
        TotalPresupuestoTable(ref tdtDatos);
        if (tdtDatos != null && tdtDatos.Rows.Count > 0)
        {
          List<string> totalColumns = new List<string>() { "debe", "haber", "saldo", "presup", "desvio" };
          tdtDatos.__Totalizar(totalColumns, 16, _lSecundar ? "TOTAL CUENTAS SIN ANALITICA EN PRESUPUESTO:" : "TOTAL GENERAL:");
          DataRow dtRowTotalGeneral = tdtDatos.Rows[tdtDatos.Rows.Count - 1];
          // If either total cell is DBNull, the percentage is set to 0 instead of being computed.
          if (dtRowTotalGeneral["presup"] != DBNull.Value && dtRowTotalGeneral["saldo"] != DBNull.Value)
            dtRowTotalGeneral["desvio_tan"] = Convert.ToDecimal(dtRowTotalGeneral["presup"]) != new decimal(0.0) ? Math.Round(((Convert.ToDecimal(dtRowTotalGeneral["saldo"]) - Convert.ToDecimal(dtRowTotalGeneral["presup"])) / Convert.ToDecimal(dtRowTotalGeneral["presup"])) * 100, 2) : 0;
          else
            dtRowTotalGeneral["desvio_tan"] = new decimal(0.0);
        }
        #endregion

        #region Analíticas
        if (_lSecundar)
        {
          // Analytic rows already carry presup from contapre3, so only the two deviation columns
          // are added and filled here.
          tdtSecun.Columns.Add("desvio", typeof(decimal));
          tdtSecun.Columns.Add("desvio_tan", typeof(decimal));
          if (tdtSecun != null && tdtSecun.Rows.Count > 0)
          {
            foreach (DataRow dtRow in tdtSecun.Rows)
            {
              dtRow["desvio"] = Convert.ToDecimal(dtRow["saldo"]) - Convert.ToDecimal(dtRow["presup"]);
              dtRow["desvio_tan"] =
              Convert.ToDecimal(dtRow["presup"]) != new decimal(0.0) ? Math.Round(((Convert.ToDecimal(dtRow["saldo"]) - Convert.ToDecimal(dtRow["presup"])) / Convert.ToDecimal(dtRow["presup"])) * 100, 2) : 0;
            }

            if (_lSecundar)
            {
              // Analytic-code mode: TotalFinal runs first, on the flat rows, so its TOTAL FINAL
              // row reflects every analytic line. After grouping by plan, rows labelled TOTAL
              // FINAL in titulo1 are removed and the precomputed total is appended at the end.
              if (_lImputarpor)
              {
                var totalesAnaliticas = TotalFinal(tdtSecun);

                tdtSecun = tdtSecun.__Agrupar(new List<string>() { "plancont" }, new List<string>() { "nom_plan" }, new List<string>() { "debe", "haber", "saldo", "presup", "desvio" }, true, "titulo", true);

                BorrarTotalFinal(ref tdtSecun, 0);
                if (totalesAnaliticas != null && totalesAnaliticas.Rows.Count > 0)
                {
                  InsertarTotalFinal(ref tdtSecun, totalesAnaliticas, 0);
                }
              }
              else if (_lColNivel2Visible)
              {
                // Otherwise rows are grouped by plan, secondary code and secnivel2, or by plan and
                // secondary code when the level-2 column is hidden. These levels match the
                // titulo1..titulo3 captions Plan, @C.NA1 and @C.NA2.
                tdtSecun = tdtSecun.__Agrupar(new List<string>() { "plancont", "secundaria", "secnivel2" }, new List<string>() { "nom_plan", "nom_sec", "nom_sec2" }, new List<string>() { "debe", "haber", "saldo", "presup", "desvio" }, true, "titulo", true);
              }
              else
              {
                tdtSecun = tdtSecun.__Agrupar(new List<string>() { "plancont", "secundaria" }, new List<string>() { "nom_plan", "nom_sec" }, new List<string>() { "debe", "haber", "saldo", "presup", "desvio" }, true, "titulo", true);
              }
            }
            else
            {
              tdtSecun = tdtSecun.__Agrupar(new List<string>() { "plancont", "secundaria", "secnivel2" }, new List<string>() { "nom_plan", "nom_sec", "nom_sec2" }, new List<string>() { "debe", "haber", "saldo", "presup", "desvio" }, true, "nom_cuen", false);
            }
            // The last row of the grouped analytic table is taken as its total. The general total
            // adds it to the last row of the main table: debe 500 there and 300 here give 800.
            // With no main rows, the analytic total is used alone.
            DataRow dtRowTotalSecun = tdtSecun.Rows[tdtSecun.Rows.Count - 1];
            decimal nDebe, nHaber, nSaldo, nPresup, nDesvio;

            if (tdtDatos != null && tdtDatos.Rows.Count > 0)
            {
              DataRow dtRowTotalDatos = tdtDatos.Rows[tdtDatos.Rows.Count - 1];
              nDebe = Convert.ToDecimal(dtRowTotalDatos["debe"]) + Convert.ToDecimal(dtRowTotalSecun["debe"]);
              nHaber = Convert.ToDecimal(dtRowTotalDatos["haber"]) + Convert.ToDecimal(dtRowTotalSecun["haber"]);
              nSaldo = Convert.ToDecimal(dtRowTotalDatos["saldo"]) + Convert.ToDecimal(dtRowTotalSecun["saldo"]);
              nPresup = Convert.ToDecimal(dtRowTotalDatos["presup"]) + Convert.ToDecimal(dtRowTotalSecun["presup"]);
              nDesvio = Convert.ToDecimal(dtRowTotalDatos["desvio"]) + Convert.ToDecimal(dtRowTotalSecun["desvio"]);
            }
            else
            {
              nDebe = Convert.ToDecimal(dtRowTotalSecun["debe"]);
              nHaber = Convert.ToDecimal(dtRowTotalSecun["haber"]);
              nSaldo = Convert.ToDecimal(dtRowTotalSecun["saldo"]);
              nPresup = Convert.ToDecimal(dtRowTotalSecun["presup"]);
              nDesvio = Convert.ToDecimal(dtRowTotalSecun["desvio"]);
            }

            // Layout: an empty spacer row, a bold heading for the accounts without analytic
            // budget, and then the main rows, with their own total, merged after the analytic
            // section.
            if (tdtDatos != null && tdtDatos.Rows.Count > 0)
            {
              DataRow dtRowTotalNoConsta = tdtSecun.NewRow();
              dtRowTotalNoConsta["nom_cuen"] = "CUENTAS SIN ANALITICA EN PRESUPUESTO: ";
              dtRowTotalNoConsta["bold"] = true;
              tdtSecun.Rows.Add(tdtSecun.NewRow());
              tdtSecun.Rows.Add(dtRowTotalNoConsta);
              tdtSecun.Merge(tdtDatos);
            }

            // Closes the combined table with TOTAL GENERAL. Its percentage is recomputed from the
            // summed saldo and presup rather than added.
            DataRow dtRowTotalFinal = tdtSecun.NewRow();
            dtRowTotalFinal["nom_cuen"] = "TOTAL GENERAL: ";
            dtRowTotalFinal["debe"] = nDebe;
            dtRowTotalFinal["haber"] = nHaber;
            dtRowTotalFinal["saldo"] = nSaldo;
            dtRowTotalFinal["presup"] = nPresup;
            dtRowTotalFinal["desvio"] = nDesvio;
            dtRowTotalFinal["bold"] = true;
            dtRowTotalFinal["desvio_tan"] = Convert.ToDecimal(dtRowTotalFinal["presup"]) != new decimal(0.0) ? Math.Round(((Convert.ToDecimal(dtRowTotalFinal["saldo"]) - Convert.ToDecimal(dtRowTotalFinal["presup"])) / Convert.ToDecimal(dtRowTotalFinal["presup"])) * 100, 2) : 0;

            tdtSecun.Rows.Add(dtRowTotalFinal);
            // The combined table replaces tdtDatos through ref. When analytic grouping is off or
            // there are no analytic rows, tdtDatos keeps only its own rows and total.
            tdtDatos = tdtSecun;
          }
        }
        #endregion
      }
    }

    /// <summary>
    /// Walks the analytic rows in their current order, keeping a running grand total (totales) and
    /// a per-account total (totalesCta). The first row seeds both and adds a placeholder TOTAL
    /// FINAL row; in the month breakdown, each change of account emits a 'TOTAL cuenta - name' row.
    /// Example with rows A (10), A (5), B (7): the rows are TOTAL FINAL, TOTAL A with 15 and TOTAL
    /// B with 7, and TOTAL FINAL ends at 22. The result keeps the input's columns because it starts
    /// as a Clone.
    /// </summary>
    private DataTable TotalFinal(DataTable tdtDatos)
    {
      string cCuentaAnt = string.Empty;
      string cNombreCuenAnt = string.Empty;
      string cPlancontAnt = string.Empty;
      Dictionary<string, decimal> totales = new Dictionary<string, decimal>();
      Dictionary<string, decimal> totalesCta = new Dictionary<string, decimal>();
      DataTable dtTemporal = new DataTable();
      dtTemporal = tdtDatos.Clone();
      foreach (DataRow dtRow in tdtDatos.Rows)
      {
        if (string.IsNullOrEmpty(cCuentaAnt))
        {
          DataRow dtRowRes = dtTemporal.NewRow();
          cCuentaAnt = Convert.ToString(dtRow["cuenta"]);
          cNombreCuenAnt = Convert.ToString(dtRow["nom_cuen"]);
          cPlancontAnt = Convert.ToString(dtRow["plancont"]);

          totales["debe"] = totalesCta["debe"] = Convert.ToDecimal(dtRow["debe"]);
          totales["haber"] = totalesCta["haber"] = Convert.ToDecimal(dtRow["haber"]);
          totales["saldo"] = totalesCta["saldo"] = Convert.ToDecimal(dtRow["saldo"]);
          totales["presup"] = totalesCta["presup"] = Convert.ToDecimal(dtRow["presup"]);
          totales["desvio"] = totalesCta["desvio"] = Convert.ToDecimal(dtRow["desvio"]);

          dtRowRes["nom_cuen"] = "TOTAL FINAL";
          dtTemporal.Rows.Add(dtRowRes);
        }
        else if ((cCuentaAnt) == Convert.ToString(dtRow["cuenta"]))
        {
          // Rows continuing the same account add to the totals only while the plan also matches
          // the one remembered from the previous account change.
          if (cPlancontAnt == Convert.ToString(dtRow["plancont"]))
          {
            SumarTotales(dtRow, ref totales, ref totalesCta);
          }
        }
        else
        {
          // Per-account subtotal rows are only written in the month breakdown; in the grouped mode
          // only totales ends up in the result.
          if (Convert.ToInt32(_Opciones["nAgrupadoDesglosad"]) == 1)
          {
            DataRow dtRowRes = dtTemporal.NewRow();
            dtRowRes["cuenta"] = cCuentaAnt;
            dtRowRes["nom_cuen"] = "TOTAL " + cCuentaAnt + " - " + cNombreCuenAnt.Trim();

            foreach (KeyValuePair<string, decimal> total in totalesCta)
            {
              dtRowRes[total.Key] = total.Value;
            }

            dtTemporal.Rows.Add(dtRowRes);
            // InicializarTotalesCta replaces the dictionary through ref, so the following
            // SumarTotales starts this account from zero. It also adds a desvio_tan key at zero,
            // which later subtotal rows copy.
            InicializarTotalesCta(ref totalesCta);
          }
          SumarTotales(dtRow, ref totales, ref totalesCta);
          // Remembers the new account, its name and its plan for the next comparison and for the
          // subtotal label.
          cCuentaAnt = Convert.ToString(dtRow["cuenta"]);
          cNombreCuenAnt = Convert.ToString(dtRow["nom_cuen"]);
          cPlancontAnt = Convert.ToString(dtRow["plancont"]);
        }
      }
      // The last account has no following row to trigger its subtotal, so the subtotal is written
      // here.
      if (Convert.ToInt32(_Opciones["nAgrupadoDesglosad"]) == 1 && totalesCta.Count > 0)
      {
        DataRow dtRowTotal = dtTemporal.NewRow();
        dtRowTotal["cuenta"] = cCuentaAnt;
        dtRowTotal["nom_cuen"] = "TOTAL " + cCuentaAnt + " - " + cNombreCuenAnt.Trim();

        foreach (KeyValuePair<string, decimal> total in totalesCta)
        {
          dtRowTotal[total.Key] = total.Value;
        }

        dtTemporal.Rows.Add(dtRowTotal);
      }

      // Fills the placeholder TOTAL FINAL row, found by its label, with the grand totals. With no
      // input rows, nothing is added and the empty clone is returned.
      if (dtTemporal != null && dtTemporal.Rows.Count > 0)
      {
        DataRow[] columnasRowTotal = dtTemporal.Select("nom_cuen = 'TOTAL FINAL'");
        if (columnasRowTotal.Length > 0)
        {
          foreach (KeyValuePair<string, decimal> total in totales)
          {
            columnasRowTotal[0][total.Key] = total.Value;
          }
        }
      }
      return dtTemporal;
    }
    /// <summary>
    /// Adds a row's five amounts to both accumulators. Both dictionaries must already hold these
    /// keys, which the first row in TotalFinal or InicializarTotalesCta provides.
    /// </summary>
    private void SumarTotales(DataRow dtRow, ref Dictionary<string, decimal> totales, ref Dictionary<string, decimal> totalesCta)
    {
      totales["debe"] += Convert.ToDecimal(dtRow["debe"]);
      totales["haber"] += Convert.ToDecimal(dtRow["haber"]);
      totales["saldo"] += Convert.ToDecimal(dtRow["saldo"]);
      totales["presup"] += Convert.ToDecimal(dtRow["presup"]);
      totales["desvio"] += Convert.ToDecimal(dtRow["desvio"]);

      totalesCta["debe"] += Convert.ToDecimal(dtRow["debe"]);
      totalesCta["haber"] += Convert.ToDecimal(dtRow["haber"]);
      totalesCta["saldo"] += Convert.ToDecimal(dtRow["saldo"]);
      totalesCta["presup"] += Convert.ToDecimal(dtRow["presup"]);
      totalesCta["desvio"] += Convert.ToDecimal(dtRow["desvio"]);
    }
    /// <summary>
    /// Deletes every row labelled TOTAL FINAL in titulo1 (nDecimal 0) or titulo2 (any other value).
    /// ToArray copies the matches before deletion, and AcceptChanges makes the rows really gone
    /// before InsertarTotalFinal adds the computed total.
    /// </summary>
    private void BorrarTotalFinal(ref DataTable tdtSecun, int nDecimal)
    {
      foreach (DataRow dtRow in tdtSecun.Select((nDecimal == 0 ? "titulo1 = 'TOTAL FINAL'" : "titulo2 = 'TOTAL FINAL'")).ToArray())
      {
        dtRow.Delete();
      }
      tdtSecun.AcceptChanges();
    }
    /// <summary>
    /// Appends the TOTAL FINAL row from TotalFinal's table to tdtSecun. Values are copied by
    /// position through ItemArray, so the leading columns of both tables must line up. The label
    /// then moves from nom_cuen to titulo1 (nDesglose 0) or titulo2, and the row is marked bold.
    /// Nothing is added if the totals table has no TOTAL FINAL row.
    /// </summary>
    private void InsertarTotalFinal(ref DataTable tdtSecun, DataTable dtTotales, int nDesglose)
    {
      /* INSERTAMOS EL TOTAL FINAL EN EL ÚLTIMO REGISTRO  */
      DataRow[] columnasRowTotal = dtTotales.Select("nom_cuen = 'TOTAL FINAL'");
      if (columnasRowTotal.Length > 0)
      {
        DataRow dtlastRow = tdtSecun.NewRow();
        dtlastRow.ItemArray = columnasRowTotal[0].ItemArray.Clone() as object[];
        if (nDesglose == 0)
        {
          dtlastRow["titulo1"] = columnasRowTotal[0]["nom_cuen"];
        }
        else
        {
          dtlastRow["titulo2"] = columnasRowTotal[0]["nom_cuen"];
        }
        dtlastRow["nom_cuen"] = "";
        dtlastRow["bold"] = true;
        tdtSecun.Rows.Add(dtlastRow);
      }
    }
    /// <summary>
    /// Copies each per-account subtotal onto the heading row whose titulo1 text equals the
    /// subtotal's label, overwriting its five amounts; desvio_tan is not copied. Only rows with a
    /// non-empty cuenta qualify, which excludes the TOTAL FINAL row. Apostrophes are doubled
    /// because the label sits inside a quoted DataTable.Select literal, where a single one would
    /// end the string. Only the first matching row is updated.
    /// </summary>
    private void InsertarTotalesCta(ref DataTable tdtSecun, DataTable dtTotales)
    {
      //INSERTAMOS TOTAL DE LAS CUENTAS
      DataRow[] columnasRowTotal = dtTotales.Select("cuenta <> ''");
      if (columnasRowTotal.Length > 0)
      {
        foreach (DataRow dr in columnasRowTotal)
        {
          string sCuenta = dr["nom_cuen"].ToString().Replace("'", "''");
          DataRow[] columnasRowAnalitica = tdtSecun.Select("titulo1 = '" + sCuenta + "'");
          if (columnasRowAnalitica.Length > 0)
          {
            columnasRowAnalitica[0]["debe"] = dr["debe"];
            columnasRowAnalitica[0]["haber"] = dr["haber"];
            columnasRowAnalitica[0]["saldo"] = dr["saldo"];
            columnasRowAnalitica[0]["presup"] = dr["presup"];
            columnasRowAnalitica[0]["desvio"] = dr["desvio"];
          }
        }
      }
    }
    /// <summary>
    /// Resets the per-account totals to zero for debe, haber, saldo, presup, desvio and desvio_tan.
    /// Because the parameter is ref, the new dictionary replaces the caller's one.
    /// </summary>
    private void InicializarTotalesCta(ref Dictionary<string, decimal> totalesCta)
    {
      totalesCta.Clear();
      List<string> columnas = new List<string>() { "debe", "haber", "saldo", "presup", "desvio", "desvio_tan" };
      totalesCta = new Dictionary<string, decimal>();
      foreach (string columna in columnas)
      {
        totalesCta.Add(columna, 0.0m);
      }
    }
    /// <summary>
    /// Adds presup, desvio and desvio_tan columns and fills them for every row. It can run only
    /// once per table, because adding a column that already exists throws. The table must hold the
    /// twelve month columns at indexes 1 to 12 and a saldo column.
    /// </summary>
    private void TotalPresupuestoTable(ref DataTable tdtDatos)
    {
      decimal nPresup = 0.0m;
      tdtDatos.Columns.Add("presup", typeof(decimal));
      tdtDatos.Columns.Add("desvio", typeof(decimal));
      tdtDatos.Columns.Add("desvio_tan", typeof(decimal));
      foreach (DataRow tdrFila in tdtDatos.Rows)
      {
        nPresup = TotalPresupuesto(tdrFila);
        tdrFila["presup"] = nPresup;
        tdrFila["desvio"] = Convert.ToDecimal(tdrFila["saldo"]) - Convert.ToDecimal(tdrFila["presup"]);
        tdrFila["desvio_tan"] = Convert.ToDecimal(tdrFila["presup"]) != new decimal(0.0) ? Math.Round(((Convert.ToDecimal(tdrFila["saldo"]) - Convert.ToDecimal(tdrFila["presup"])) / Convert.ToDecimal(tdrFila["presup"])) * 100, 2) : 0;
      }
    }
    /// <summary>
    /// Obtengo como cálculo el importe total en base a los meses seleccionados
    /// </summary>
    private decimal TotalPresupuesto(DataRow tdrFila)
    {
      // Sums month columns by index, with index n being month n. Within one year it adds
      // _nMesIni.._nMesFin, so 3 to 5 adds mar, abr and may. When the years differ it adds
      // _nMesIni..12 and then 1.._nMesFin, so 11 to 2 adds nov, dic, ene and feb.
      decimal result = 0;
      if (_nAnyIni == _nAnyFin)
      {
        for (int index = _nMesIni; index <= _nMesFin; index++)
        {
          result = result + Convert.ToDecimal(tdrFila[index]);
        }
      }
      else
      {
        for (int index = _nMesIni; index <= 12; index++)
        {
          result = result + Convert.ToDecimal(tdrFila[index]);
        }
        for (int index = 1; index <= _nMesFin; index++)
        {
          result = result + Convert.ToDecimal(tdrFila[index]);
        }
      }
      return result;
    }

    /// <summary>
    /// Month-by-month listing: returns one row per budgeted account prefix and month in range, with
    /// that month's budget and actuals. When analytic grouping is on, it fills tdtSecun with the
    /// analytic lines per month.
    /// </summary>
    private DataTable _ListadoDesglosado(ref DataTable tdtSecun)
    {
      #region Fechas

      // Same date source as the grouped listing. The month and year fields set below feed the
      // contapre3 month clause and the expansion of budget rows into months.
      if (_Filtros.ContainsKey("FechaDesde"))
      {
        _dFechaIni = (DateTime)_Filtro_Fecha("FechaDesde");
        _dFechaFin = (DateTime)_Filtro_Fecha("FechaHasta");
      }
      else
      {
        _dFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        _dFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
      }

      #endregion

      #region Declaraciones

      DataTable tdtASIENTOS = new DataTable();
      DataTable tdtSECUNDAR = new DataTable();
      DataTable tdtPlanCont = new DataTable();
      DataTable tdtCPRE = new DataTable();
      string cFiltro;

      #endregion

      #region Obtención meses
      _nMesIni = _dFechaIni.Month;
      _nMesFin = _dFechaFin.Month;
      _nAnyIni = _dFechaIni.Year;
      _nAnyFin = _dFechaFin.Year;
      #endregion

      cFiltro = ObtenerFiltrosWhere("cuenta");
      // Actuals per month and account prefix from asientos. Grouping also by name can give several
      // rows for one prefix and month, which the level branch further down sums again.
      DB.SQLExec("SELECT MONTH(a.fecha) AS mes," +
                    "LEFT(a.cuenta," + Convert.ToString(_nDigitos) + ") AS cuenta," +
                    "b.nombre AS nom_cuen, SUM(a.debe) AS debe, SUM(a.haber) AS haber " +
                    "FROM " + DB.SQLDatabase("asientos") + " AS a " +
                    "INNER JOIN " + DB.SQLDatabase("cuentas") + " AS b ON a.cuenta = b.codigo " +
                    "WHERE " + EW_GLOBAL._Consolida("a.empresa") +
                    " " + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha") + " AND " + cFiltro +
                    " GROUP BY MONTH(a.fecha), cuenta, b.nombre " +
                    " ORDER BY cuenta, MONTH(a.fecha) ", ref tdtASIENTOS, 0);

      if (_lSecundar)                    //Agrupado por analíticas
      {
        cFiltro = ObtenerFiltrosWhere("codcuen");
        // Analytic actuals from otrasien per account, plan, codes and month. They are matched
        // below to the contapre3 budget lines, which are also per month (a.mes) and limited to the
        // selected months.
        DB.SQLExec("SELECT a.codcuen AS cuenta, " +
                    "month(a.fecha) as mes, " +
                    "a.plancont, " +
                    "d.nombre as nom_plan, " +
                    "a.secundar AS secundaria, " +
                    "b.nombre AS nom_sec, a.secnivel2, " +
                    "c.nombre as nom_sec2, " +
                    " SUM(a.debe) AS DEBE, SUM(a.haber) AS haber, " +
                    "RTRIM(MAX(a.secundar)) + (CASE WHEN MAX(a.secnivel2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(a.secnivel2)) AS codigoanalitico, " +
                    "RTRIM(MAX(b.nombre)) + (CASE WHEN MAX(c.nombre) IS NULL THEN '' ELSE '.' END) + " + DB.SQLNvl("MAX(c.nombre)", "''") + " AS nombreanalitico " +
                    "FROM " + DB.SQLDatabase("otrasien") + " AS a " +
                    "INNER JOIN " + DB.SQLDatabase("secundar") + " AS b ON a.secundar = b.codigo " +
                    "LEFT JOIN " + DB.SQLDatabase("secundar") + " AS c ON a.secnivel2 = c.codigo " +
                    "INNER JOIN " + DB.SQLDatabase("plans") + " AS d ON a.plancont = d.codigo " +
                    "WHERE " + EW_GLOBAL._Consolida("a.empresa") +
                    _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha") + " AND " + cFiltro +
                    "GROUP BY a.codcuen, a.plancont, d.nombre, a.secundar, b.nombre, a.secnivel2, c.nombre, month(a.fecha) " +
                    "ORDER BY a.codcuen, a.plancont, a.secundar, a.secnivel2 ", ref tdtSECUNDAR, 0);  //Ordenacion segun diseño ListadoContabilidadPresupuestaria
        // The account filter is rebuilt on cuenta for contapre3, and that value is also the one
        // the contapre2 query below reuses.
        cFiltro = ObtenerFiltrosWhere("cuenta");
        DB.SQLExec("SELECT a.cuenta, c.nombre AS nom_cuen, " +
                    "a.plancont, e.nombre AS nom_plan, " +
                    "a.secundaria, b.nombre AS nom_sec, a.secnivel2, COALESCE(d.nombre, '') AS nom_sec2, " +
                    "a.mes, SUM(a.importe) AS importe, " +
                    "COALESCE(RTRIM(a.secundaria), '') + case when(COALESCE(RTRIM(a.secnivel2), '') != '') then('.' + COALESCE(RTRIM(a.secnivel2), ''))" +
                      " else ('') end as codigoanalitico, " +
                    "COALESCE(RTRIM(MAX(b.nombre)), '') + case when(COALESCE(RTRIM(MAX(d.nombre)), '') != '') then('.' + COALESCE(RTRIM(MAX(d.nombre)), '')) " +
                    "else ('') end as nombreanalitico " +
                    "FROM " + DB.SQLDatabase("contapre3") + " AS a " +
                    "INNER JOIN " + DB.SQLDatabase("secundar") + " AS b ON a.secundaria = b.codigo " +
                    "INNER JOIN " + DB.SQLDatabase("cuentas") + " AS c ON a.cuenta = c.codigo " +
                    "LEFT JOIN " + DB.SQLDatabase("secundar") + " AS d ON a.secnivel2 = d.codigo " +
                    "INNER JOIN " + DB.SQLDatabase("plans") + " AS e ON a.plancont = e.codigo " +
                    "WHERE (" + EW_GLOBAL._Consolida("a.empresa") + " "
                      + (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")) ? "" : " OR a.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))))
                    + ") "
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.PresupuestoContable, "a", "presup", _Operador_Condicional.And)
                    + " AND " + cFiltro + " AND (a.mes >= " + _nMesIni.ToString() + (_nMesIni <= _nMesFin ? " AND" : " OR") + " a.mes <= " + _nMesFin.ToString() + ") "
                    + "GROUP BY a.cuenta, c.nombre, a.plancont, e.nombre, a.secundaria, b.nombre, a.secnivel2, d.nombre, a.mes " +
                    "ORDER BY a.cuenta, a.plancont, a.secundaria, a.secnivel2, a.mes ", ref tdtCPRE, 0);  //Ordenacion segun diseño ListadoContabilidadPresupuestaria
      }
      #region Recogida de datos

      // contapre2 budget per account prefix, with two placeholder columns, mes (0) and presup
      // (0.0), ahead of the months. They give the table the columns the monthly rows need and
      // shift ene..dic to indexes 3 to 14, which is why the expansion reads dtRow[2 + index].
      DB.SQLExec("SELECT LEFT(a.cuenta," + Convert.ToString(_nDigitos) + ") AS cuenta, " +
                    "0 AS mes, " +
                    "0.0 as presup, " +
                    "SUM(COALESCE(a.ene, 000000000000000.0000)) AS ene, " +
                    "SUM(COALESCE(a.FEB, 000000000000000.0000)) AS feb, " +
                    "SUM(COALESCE(a.MAR, 000000000000000.0000)) AS mar, " +
                    "SUM(COALESCE(a.abr, 000000000000000.0000)) AS abr, " +
                    "SUM(COALESCE(a.MAY, 000000000000000.0000)) AS may, " +
                    "SUM(COALESCE(a.JUN, 000000000000000.0000)) AS jun, " +
                    "SUM(COALESCE(a.jul, 000000000000000.0000)) AS jul, " +
                    "SUM(COALESCE(a.AGO, 000000000000000.0000)) AS ago, " +
                    "SUM(COALESCE(a.SEP, 000000000000000.0000)) AS sep, " +
                    "SUM(COALESCE(a.oct, 000000000000000.0000)) AS oct, " +
                    "SUM(COALESCE(a.NOV, 000000000000000.0000)) AS nov, " +
                    "SUM(COALESCE(a.DIC, 000000000000000.0000)) AS dic, " +
                    "COALESCE(b.nombre, SPACE(50)) AS nom_cuen " +
                    "FROM " + DB.SQLDatabase("contapre2") + " AS a " +
                    "LEFT OUTER JOIN " + DB.SQLDatabase("cuentas") + " AS b ON a.cuenta = b.codigo " +
                    "WHERE (" + EW_GLOBAL._Consolida("a.empresa") + " "
                    + (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")) ? "" : " OR a.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))))
                    + ") "
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.PresupuestoContable, "a", "presup", _Operador_Condicional.And)
                    + " AND " + cFiltro + " "
                    + "GROUP BY cuenta, B.nombre " +
                    "ORDER BY 1 ", ref tdtPlanCont, 0);  //Ordenacion segun diseño ListadoContabilidadPresupuestaria

      #endregion
      #region Estructura Datos Tabla
      // Turns each budget row into one row per month. Every copy gets mes = index and presup =
      // that month's column: index 1 reads column 3 (ene) and index 12 reads column 14 (dic). The
      // clone keeps the schema so ImportRow fills the same columns.
      DataTable tdtTrasp = tdtPlanCont.Clone();
      foreach (DataRow dtRow in tdtPlanCont.Rows) //eso se hace para expandir la tabla en varios registros en la columna Mes
      {
        for (int index = 1; index <= 12; index++) //eso se hace para expandir la tabla en varios registros en la columna Mes
        {
          tdtTrasp.ImportRow(dtRow);
          DataRow dtRowTrasp = tdtTrasp.Rows[tdtTrasp.Rows.Count - 1];
          dtRowTrasp["mes"] = index;
          // Months outside the selected range, which may wrap past December, are imported and
          // then deleted.
          if (_nMesIni <= _nMesFin ? (index >= _nMesIni && index <= _nMesFin) : (index >= _nMesIni || index <= _nMesFin))
            dtRowTrasp["presup"] = dtRow[2 + index];
          else
          {
            dtRowTrasp["presup"] = 0;
            // A freshly imported row is in the Added state, so Delete removes it at once, and the
            // next iteration again finds its new row at the end of the table.
            dtRowTrasp.Delete();
            tdtTrasp.AcceptChanges();
          }
        }
      }
      tdtPlanCont = tdtTrasp;

      // With a level of 4 digits or fewer, several accounts share a prefix, so actuals and budget
      // rows are summed again per (prefix, month); the join below then matches at most one row on
      // each side. The regrouped budget keeps only cuenta, mes and presup.
      if (_nDigitos <= 4)
      {
        tdtASIENTOS = (from a in tdtASIENTOS.AsEnumerable()
                       group a by new
                       {
                         cuenta = a.Field<string>("cuenta"),
                         mes = a.Field<int>("mes")
                       } into grp
                       select new
                       {
                         cuenta = grp.Key.cuenta,
                         mes = grp.Key.mes,
                         debe = grp.Sum(d => d.Field<decimal>("debe")),
                         haber = grp.Sum(d => d.Field<decimal>("haber")),
                         saldo = grp.Sum(d => d.Field<decimal>("debe")) - grp.Sum(d => d.Field<decimal>("haber"))
                       }).OrderBy(selection => selection.cuenta).__CopyToDataTable();

        tdtPlanCont = (from a in tdtPlanCont.AsEnumerable()
                       group a by new
                       {
                         cuenta = a.Field<string>("cuenta"),
                         mes = a.Field<int>("mes")
                       } into grp
                       select new
                       {
                         cuenta = grp.Key.cuenta,
                         mes = grp.Key.mes,
                         presup = grp.Sum(d => d.Field<decimal>("presup"))
                       }).OrderBy(selection => selection.cuenta).__CopyToDataTable();
      }
      // Left join from budget months to actual months on account prefix and month. Every budgeted
      // month in range is listed, with zero amounts when nothing was posted, while months or
      // accounts with postings but no budget row are left out.
      var dtDatos = (from a in tdtPlanCont.AsEnumerable()
                     join b in tdtASIENTOS.AsEnumerable() on new { cuenta = a.Field<string>("cuenta").Substring(0, _nDigitos), mes = a.Field<int>("mes") }
                                                                equals new { cuenta = b.Field<string>("cuenta").Substring(0, _nDigitos), mes = b.Field<int>("mes") } into leftJoin
                     from ast in leftJoin.DefaultIfEmpty()
                     select new
                     {
                       cuenta = a.Field<string>("cuenta"),
                       mes = a.Field<int>("mes"),
                       debe = ast != null ? ast.Field<decimal>("debe") : Convert.ToDecimal(0),
                       haber = ast != null ? ast.Field<decimal>("haber") : Convert.ToDecimal(0),
                       saldo = ast != null ? ast.Field<decimal>("debe") - ast.Field<decimal>("haber") : Convert.ToDecimal(0),
                       presup = a.Field<decimal>("presup")
                     }).OrderBy(selection => selection.cuenta).__CopyToDataTable();
      #endregion

      #region Estructura CPRE
      if (_lSecundar)
      {
        // Analytic section per month: contapre3 budget lines drive the rows, and actual otrasien
        // postings are attached on account prefix, month, plan and both codes. The ordering by
        // account, plan, codes and month matters, because TotalFinal detects account changes row
        // by row.
        tdtSECUNDAR = (from a in tdtCPRE.AsEnumerable()
                       join b in tdtSECUNDAR.AsEnumerable() on new
                                                              {
                                                                cuenta = a.Field<string>("cuenta").Substring(0, _nDigitos),
                                                                mes = a.Field<int>("mes"),
                                                                plancont = a.Field<string>("plancont"),
                                                                secundaria = a.Field<string>("secundaria"),
                                                                secnivel2 = a.Field<string>("secnivel2")
                                                              } equals new
                                                              {
                                                                cuenta = b.Field<string>("cuenta").Substring(0, _nDigitos),
                                                                mes = b.Field<int>("mes"),
                                                                plancont = b.Field<string>("plancont"),
                                                                secundaria = b.Field<string>("secundaria"),
                                                                secnivel2 = b.Field<string>("secnivel2")
                                                              } into leftJoin
                       from other in leftJoin.DefaultIfEmpty()
                       select new
                       {
                         cuenta = a.Field<string>("cuenta"),
                         nom_cuen = a.Field<string>("nom_cuen"),
                         plancont = a.Field<string>("plancont"),
                         nom_plan = a.Field<string>("nom_plan"),
                         secundaria = a.Field<string>("secundaria"),
                         nom_sec = a.Field<string>("nom_sec"),
                         secnivel2 = a.Field<string>("secnivel2"),
                         nom_sec2 = a.Field<string>("nom_sec2"),
                         mes = a.Field<int>("mes"),
                         presup = a.Field<decimal>("importe"),
                         debe = other != null ? other.Field<decimal>("debe") : Convert.ToDecimal(0),
                         haber = other != null ? other.Field<decimal>("haber") : Convert.ToDecimal(0),
                         saldo = other != null ? other.Field<decimal>("debe") - other.Field<decimal>("haber") : Convert.ToDecimal(0),
                         codigoanalitico = a.Field<string>("codigoanalitico"),
                         nombreanalitico = a.Field<string>("nombreanalitico")
                       }).OrderBy(selection => selection.cuenta)
                       .ThenBy(selection => selection.plancont)
                       .ThenBy(selection => selection.secundaria)
                       .ThenBy(selection => selection.secnivel2)
                       .ThenBy(selection => selection.mes)
                       .__CopyToDataTable();

        // As in the grouped listing, accounts with analytic lines are dropped from the main table
        // so they appear only in the analytic section.
        var tSecun = (from a in dtDatos.AsEnumerable()
                      join b in tdtSECUNDAR.AsEnumerable() on new { cuenta = a.Field<string>("cuenta") } equals new { cuenta = b.Field<string>("cuenta") }
                      select a);

        foreach (DataRow dtRow in tSecun.ToArray())
        {
          dtRow.Delete();
        }
        dtDatos.AcceptChanges();
        tdtSecun = tdtSECUNDAR;
      }
      #endregion
      return dtDatos;
    }
    /// <summary>
    /// Turns the monthly listing into the report table: names the accounts, adds deviations,
    /// replaces month numbers with names and groups rows under each account. With analytic
    /// grouping, it stacks the analytic section above the rest under a combined TOTAL GENERAL.
    /// </summary>
    private void _DesglosadoPresentacionDatos(ref DataTable tdtDatos, ref DataTable tdtSecun)
    {
      // The name column is added before the emptiness check, so it exists even with no rows. In
      // the level view, if nivelN is empty the method returns early: no deviation columns and no
      // analytic merge.
      tdtDatos.Columns.Add("nom_cuen");
      if (tdtDatos != null && tdtDatos.Rows.Count > 0)
      {
        if (_nDigitos <= 4)
        {
          DataTable tCuentaNiveles = new DataTable();
          DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("nivel" + _nDigitos.ToString()) + " ORDER BY codigo", ref tCuentaNiveles);
          if (tCuentaNiveles == null || tCuentaNiveles.Rows.Count == 0)
          {
            return;
          }
          foreach (DataRow dtRow in tCuentaNiveles.Rows)
          {
            DataRow[] selectedRows = tdtDatos.Select("cuenta = '" + Convert.ToString(dtRow["codigo"]).Trim() + "'");
            if (selectedRows.Any())
            {
              selectedRows[0]["nom_cuen"] = dtRow["nombre"];
            }
          }
        }
        else
          foreach (DataRow dtRow in tdtDatos.Rows)
          {
            // Full-account view: each row's name is fetched one at a time from CUENTAS by code,
            // and codes of 4 characters or fewer are left unnamed.
            if (Convert.ToString(dtRow["cuenta"]).Length > 4)
            {
              dtRow["nom_cuen"] = DB.SQLValor("CUENTAS", "CODIGO", Convert.ToString(dtRow["cuenta"]).Trim(), "NOMBRE", "GESTION");
            }
          }

        // Per-month deviation: desvio = saldo - presup, and desvio_tan is that amount as a
        // percentage of presup rounded to two places, or 0 when presup is 0.
        tdtDatos.Columns.Add("desvio", typeof(decimal));
        tdtDatos.Columns.Add("desvio_tan", typeof(decimal));
        foreach (DataRow dtRow in tdtDatos.Rows)
        {
          dtRow["desvio"] = Convert.ToDecimal(dtRow["saldo"]) - Convert.ToDecimal(dtRow["presup"]);
          dtRow["desvio_tan"] =
          Convert.ToDecimal(dtRow["presup"]) != new decimal(0.0) ? Math.Round(((Convert.ToDecimal(dtRow["saldo"]) - Convert.ToDecimal(dtRow["presup"])) / Convert.ToDecimal(dtRow["presup"])) * 100, 2) : 0;
        }

        // mes, at index 1 in this table, becomes a text column so it can hold month names.
        // DataType can only be changed while the clone is empty, so rows are copied across with
        // ImportRow and each number is converted through meses: 3 becomes Marzo.
        DataTable tdtTrasp = tdtDatos.Clone();
        tdtTrasp.Columns[1].DataType = typeof(string);
        foreach (DataRow dtRow in tdtDatos.Rows)
        {
          tdtTrasp.ImportRow(dtRow);
          DataRow dtRowTrasp = tdtTrasp.Rows[tdtTrasp.Rows.Count - 1];
          if (!String.IsNullOrWhiteSpace(Convert.ToString(dtRowTrasp["mes"])))
            dtRowTrasp["mes"] = meses[Convert.ToInt32(dtRowTrasp["mes"])];
        }
        tdtDatos = tdtTrasp;
        // Groups the monthly rows by account, carrying nom_cuen, and sums debe, haber, saldo,
        // presup and desvio.
        tdtDatos = tdtDatos.__Agrupar(new List<string>() { "cuenta" }, new List<string>() { "nom_cuen" }, new List<string>() { "debe", "haber", "saldo", "presup", "desvio" }, true, "mes", false);
      }

      #region Analíticas
      if (_lSecundar)
      {
        // Analytic rows already have presup from contapre3 per month. Only the deviations are
        // added here, and the months are then converted to names the same way as in the main
        // table.
        tdtSecun.Columns.Add("desvio", typeof(decimal));
        tdtSecun.Columns.Add("desvio_tan", typeof(decimal));
        if (tdtSecun != null && tdtSecun.Rows.Count > 0)
        {
          foreach (DataRow dtRow in tdtSecun.Rows)
          {
            dtRow["desvio"] = Convert.ToDecimal(dtRow["saldo"]) - Convert.ToDecimal(dtRow["presup"]);
            dtRow["desvio_tan"] =
            Convert.ToDecimal(dtRow["presup"]) != new decimal(0.0) ? Math.Round(((Convert.ToDecimal(dtRow["saldo"]) - Convert.ToDecimal(dtRow["presup"])) / Convert.ToDecimal(dtRow["presup"])) * 100, 2) : 0;
          }

          DataTable tdtTrasp = tdtSecun.Clone();
          tdtTrasp.Columns["mes"].DataType = typeof(string);
          foreach (DataRow dtRow in tdtSecun.Rows)
          {
            tdtTrasp.ImportRow(dtRow);
            DataRow dtRowTrasp = tdtTrasp.Rows[tdtTrasp.Rows.Count - 1];
            if (!String.IsNullOrWhiteSpace(Convert.ToString(dtRowTrasp["mes"])))
              dtRowTrasp["mes"] = meses[Convert.ToInt32(dtRowTrasp["mes"])];
          }
          tdtSecun = tdtTrasp;
          if (_lSecundar)
          {
            if (_lImputarpor)
            {
              // Analytic-code mode: the total and the per-account subtotals are computed on the
              // flat monthly rows first. The rows are then grouped by account and plan, rows
              // labelled TOTAL FINAL in titulo2 are removed, the computed final total is appended,
              // and each account subtotal is written onto its heading row by InsertarTotalesCta.
              var totalesAnaliticas = TotalFinal(tdtSecun);

              tdtSecun = tdtSecun.__Agrupar(new List<string>() { "cuenta", "plancont" }, new List<string>() { "nom_cuen", "nom_plan" }, new List<string>() { "debe", "haber", "saldo", "presup", "desvio" }, true, "titulo", true);
              BorrarTotalFinal(ref tdtSecun, 1);

              if (totalesAnaliticas != null && totalesAnaliticas.Rows.Count > 0)
              {
                InsertarTotalFinal(ref tdtSecun, totalesAnaliticas, 0);
                InsertarTotalesCta(ref tdtSecun, totalesAnaliticas);
              }
            }
            else if (_lColNivel2Visible)
            {
              // Otherwise rows are grouped by account, plan and both analytic levels, or without
              // secnivel2 when that level is hidden. titulo1 is then the account, matching the
              // captions set for the month breakdown.
              tdtSecun = tdtSecun.__Agrupar(new List<string>() { "cuenta", "plancont", "secundaria", "secnivel2" }, new List<string>() { "nom_cuen", "nom_plan", "nom_sec", "nom_sec2" }, new List<string>() { "debe", "haber", "saldo", "presup", "desvio" }, true, "titulo", true);
            }
            else
            {
              tdtSecun = tdtSecun.__Agrupar(new List<string>() { "cuenta", "plancont", "secundaria" }, new List<string>() { "nom_cuen", "nom_plan", "nom_sec" }, new List<string>() { "debe", "haber", "saldo", "presup", "desvio" }, true, "titulo", true);
            }
          }
          else
          {
            tdtSecun = tdtSecun.__Agrupar(new List<string>() { "cuenta", "plancont", "secundaria", "secnivel2" }, new List<string>() { "nom_cuen", "nom_plan", "nom_sec", "nom_sec2" }, new List<string>() { "debe", "haber", "saldo", "presup", "desvio" }, true, "mes", false);
          }
          // As in the grouped view, the last analytic row is treated as the analytic total and
          // added to the main table's last row to form the general total.
          DataRow dtRowTotalSecun = tdtSecun.Rows[tdtSecun.Rows.Count - 1];
          decimal nDebe, nHaber, nSaldo, nPresup, nDesvio;

          if (tdtDatos != null && tdtDatos.Rows.Count > 0)
          {
            DataRow dtRowTotalDatos = tdtDatos.Rows[tdtDatos.Rows.Count - 1];
            dtRowTotalSecun = tdtSecun.Rows[tdtSecun.Rows.Count - 1];
            nDebe = Convert.ToDecimal(dtRowTotalDatos["debe"]) + Convert.ToDecimal(dtRowTotalSecun["debe"]);
            nHaber = Convert.ToDecimal(dtRowTotalDatos["haber"]) + Convert.ToDecimal(dtRowTotalSecun["haber"]);
            nSaldo = Convert.ToDecimal(dtRowTotalDatos["saldo"]) + Convert.ToDecimal(dtRowTotalSecun["saldo"]);
            nPresup = Convert.ToDecimal(dtRowTotalDatos["presup"]) + Convert.ToDecimal(dtRowTotalSecun["presup"]);
            nDesvio = Convert.ToDecimal(dtRowTotalDatos["desvio"]) + Convert.ToDecimal(dtRowTotalSecun["desvio"]);
          }
          else
          {
            nDebe = Convert.ToDecimal(dtRowTotalSecun["debe"]);
            nHaber = Convert.ToDecimal(dtRowTotalSecun["haber"]);
            nSaldo = Convert.ToDecimal(dtRowTotalSecun["saldo"]);
            nPresup = Convert.ToDecimal(dtRowTotalSecun["presup"]);
            nDesvio = Convert.ToDecimal(dtRowTotalSecun["desvio"]);
          }

          // Headings go into mes here, since the month breakdown has no nom_cuen among its report
          // columns.
          if (tdtDatos != null && tdtDatos.Rows.Count > 0)
          {
            DataRow dtRowTotalNoConsta = tdtSecun.NewRow();
            dtRowTotalNoConsta["mes"] = "CUENTAS SIN ANALITICA EN PRESUPUESTO: ";
            dtRowTotalNoConsta["bold"] = true;
            tdtSecun.Rows.Add(tdtSecun.NewRow());
            tdtSecun.Rows.Add(dtRowTotalNoConsta);
            tdtSecun.Merge(tdtDatos);
          }

          // The general total closes the table with the summed amounts, and its percentage is
          // recomputed from the summed saldo and presup.
          DataRow dtRowTotalFinal = tdtSecun.NewRow();
          dtRowTotalFinal["mes"] = "TOTAL GENERAL: ";
          dtRowTotalFinal["debe"] = nDebe;
          dtRowTotalFinal["haber"] = nHaber;
          dtRowTotalFinal["saldo"] = nSaldo;
          dtRowTotalFinal["presup"] = nPresup;
          dtRowTotalFinal["desvio"] = nDesvio;
          dtRowTotalFinal["bold"] = true;
          dtRowTotalFinal["desvio_tan"] = Convert.ToDecimal(dtRowTotalFinal["presup"]) != new decimal(0.0) ? Math.Round(((Convert.ToDecimal(dtRowTotalFinal["saldo"]) - Convert.ToDecimal(dtRowTotalFinal["presup"])) / Convert.ToDecimal(dtRowTotalFinal["presup"])) * 100, 2) : 0;


          tdtSecun.Rows.Add(dtRowTotalFinal);
          tdtDatos = tdtSecun;

          // Analytic-code mode shows each code once per run of consecutive rows: a row repeating
          // the last code seen has its code and name blanked. Example: after a row with B2, rows
          // with A1 and A1 show A1 and then blank. Rows with no code neither blank nor change the
          // remembered code. Rows[0] exists here because the general total was just added.
          if (_lSecundar && _lImputarpor)
          {
            string codigoAnaliticaAnt = !String.IsNullOrEmpty(Convert.ToString(tdtSecun.Rows[0]["codigoanalitico"])) ? Convert.ToString(tdtSecun.Rows[0]["codigoanalitico"]) : string.Empty;

            foreach (DataRow dtRow in tdtSecun.Rows)
            {
              if (!String.IsNullOrEmpty(Convert.ToString(dtRow["codigoanalitico"])))
              {
                if (!String.IsNullOrEmpty(codigoAnaliticaAnt) && codigoAnaliticaAnt == Convert.ToString(dtRow["codigoanalitico"]))
                {
                  dtRow["codigoanalitico"] = "";
                  dtRow["nombreanalitico"] = "";
                }
                else
                {
                  codigoAnaliticaAnt = Convert.ToString(dtRow["codigoanalitico"]);
                }
              }
            }
          }
        }
      }
      #endregion
    }

    /// <summary>
    /// Columns depend on the mode and on _nDigitos and _lSecundar as left by the last _DataTable
    /// run.
    /// </summary>
    public override List<string> _ReportColumns
    {
      get
      {
        // Rebuilt on every read. In the grouped mode the cuenta column is linked to the table
        // matching _nDigitos: NIVEL1 to NIVEL4, or CUENTAS for full accounts. The month breakdown
        // adds no link.
        _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();
        List<string> columns;

        if (Convert.ToInt32(_Opciones["nAgrupadoDesglosad"]) == 0)   //Agrupado
        {
          switch (_nDigitos)
          {
            case 1:
              _dicDefEntidades.Add("cuenta", new brinoria.listados.Clases.DefEntidad {_DB = "GESTION", _Tabla = "NIVEL1", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
              break;
            case 2:
              _dicDefEntidades.Add("cuenta", new brinoria.listados.Clases.DefEntidad {_DB = "GESTION", _Tabla = "NIVEL2", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
              break;
            case 3:
              _dicDefEntidades.Add("cuenta", new brinoria.listados.Clases.DefEntidad {_DB = "GESTION", _Tabla = "NIVEL3", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
              break;
            case 4:
              _dicDefEntidades.Add("cuenta", new brinoria.listados.Clases.DefEntidad {_DB = "GESTION", _Tabla = "NIVEL4", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
              break;
            default:
              _dicDefEntidades.Add("cuenta", new brinoria.listados.Clases.DefEntidad {_DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
              break;
          }

          // Grouped columns: titulo1..titulo3 for plan and the two analytic levels, or titulo1
          // plus the combined analytic code and name in analytic-code mode. Without analytic
          // grouping there are only the account, its name and the amounts.
          if (_lSecundar)
            if (!_lImputarpor)
              columns = new List<string>() { "titulo1", "titulo2", "titulo3", "cuenta", "nom_cuen", "debe", "haber", "saldo", "presup", "desvio", "desvio_tan" };
            else
              columns = new List<string>() { "titulo1", "codigoanalitico", "nombreanalitico", "cuenta", "nom_cuen", "debe", "haber", "saldo", "presup", "desvio", "desvio_tan" };
          else
            columns = new List<string>() { "cuenta", "nom_cuen", "debe", "haber", "saldo", "presup", "desvio", "desvio_tan" };
        }
        else   //Desglosado por meses
        {
          // Month-breakdown columns lead with titulo1 (account) and titulo2 (plan), followed by
          // the analytic level or code columns and mes. Without analytic grouping there are only
          // mes and the amounts.
          if (_lSecundar)
            if (!_lImputarpor)
              columns = new List<string>() { "titulo1", "titulo2", "titulo3", "titulo4", "mes", "debe", "haber", "saldo", "presup", "desvio", "desvio_tan" };
            else
              columns = new List<string>() { "titulo1", "titulo2", "codigoanalitico", "nombreanalitico", "titulo4", "mes", "debe", "haber", "saldo", "presup", "desvio", "desvio_tan" };
          else
            columns = new List<string>() { "mes", "debe", "haber", "saldo", "presup", "desvio", "desvio_tan" };
        }
        return columns;
      }
    }
    public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
    {
      // Captions shared by both modes. The titulo headings depend on the mode because the month
      // breakdown groups by account first, shifting plan and the analytic levels one titulo to the
      // right.
      Dictionary<string, string> tldColumnas = new Dictionary<string, string> 
                                             { 
      { "nom_cuen", "Nombre" }
    , { "presup", "Presup." }
    , { "desvio", "Desv." }
    , { "desvio_tan", "% Desv." }
    , { "titulo", "Cuenta" } };

      if (Convert.ToInt32(_Opciones["nAgrupadoDesglosad"]) == 0)   //Agrupado
      {
        tldColumnas.Add("titulo1", "Plan");
        tldColumnas.Add("titulo2", "@C.NA1");
        tldColumnas.Add("titulo3", "@C.NA2");
      }
      else   //Desglosado por meses
      {
        tldColumnas.Add("titulo1", "Cuenta");
        tldColumnas.Add("titulo2", "Plan");
        tldColumnas.Add("titulo3", "@C.NA1");
        tldColumnas.Add("titulo4", "@C.NA2");
      }
      tldColumnas.Add("codigoanalitico", "@Código analítico");
      tldColumnas.Add("nombreanalitico", "@Nombre analítico");

      base._SetColumnCaptions(tldColumnas);
    }
    public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
    {
      // nom_cuen and titulo get a width of 220; the base method sets the other columns.
      Dictionary<string, int> tldAnchos = new Dictionary<string, int>() { { "nom_cuen", 220 }, { "titulo", 220 } };
      base._SetColumnWidth(tldAnchos);
    }
    public override void _SetColumnMasks()
    {
      // Masks are added only when the result has rows: the importe mask for the amount and
      // deviation columns, and the percentage mask for desvio_tan. All six columns must exist in
      // _Resultados.
      if (_Resultados.Rows.Count > 0)
      {
        _Resultados.Columns["debe"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
        _Resultados.Columns["haber"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
        _Resultados.Columns["saldo"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
        _Resultados.Columns["presup"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
        _Resultados.Columns["desvio"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
        _Resultados.Columns["desvio_tan"].ExtendedProperties.Add("Mascara", _Mascara_TPC);
        base._SetColumnMasks();
      }
    }
    /// <summary>
    /// Returns actual analytic postings from OTRASIEN per account and secondary code, with the
    /// secondary's name from SECUNDAR, summed as debe and haber and ordered by account and code.
    /// </summary>
    private DataTable Secundarias()
    {

      DataTable tDatosSeccion = new DataTable();

      var cFechaFiltrosIF = "AND a.FECHA>=?dFechaFiltroMIN AND a.FECHA<=?dFechaFiltroMAX ";
      var cCtaFiltrosIF = "AND a.CODCUEN>=?cCtaMIN AND a.CODCUEN<=?cCtaMAX ";

      DB.SQLExec("SELECT a.CODCUEN AS CUENTA,a.SECUNDAR,b.NOMBRE AS NOM_SEC,SUM(a.DEBE) AS DEBE,SUM(a.HABER) AS HABER " +
         "FROM OTRASIEN a INNER JOIN " + DB.SQLDatabase("GESTION", "SECUNDAR") + " b ON a.SECUNDAR=b.CODIGO " +
         "WHERE " + EW_GLOBAL._Consolida("a.Empresa") + " " + cFechaFiltrosIF + cCtaFiltrosIF +
         "GROUP BY a.CODCUEN,a.SECUNDAR ORDER BY a.CODCUEN,a.SECUNDAR", ref tDatosSeccion);

      return tDatosSeccion;


    }
    #endregion
  }
}
