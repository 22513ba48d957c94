/*
 * Builds two journal entries for the current company and exercise: the opening entry (TIPO 1) and
 * the entry that applies the prior year's profit or loss (TIPO 4). The prior exercise's row in
 * COMUNES EJERCICI supplies the connection and the period dates. If that exercise has closing
 * movements, the opening is definitive and copies them with debit and credit swapped. Otherwise it
 * is provisional and is rebuilt from balances that _ObtenerSaldos computes from the prior
 * movements. _Valida checks preconditions and asks the user for confirmations. _Generar and
 * CrearAsientoApertura delete any existing entry of the same type, reopen closed months while they
 * run, and renumber the entries to 1 and 2 when one was missing beforehand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad.Form;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.empresa;
using brinoria.formul;
using brinoria.formul.Classes;
using brinoria.functions;
using brinoria.global;
using brinoria.global.Diccionarios;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.listados.Procesos;

namespace brinoria.contabilidad.Clases
{
  /// <summary>
  /// State is cached per instance: the prior-exercise row, its closing rows, the opening date and
  /// the 120/121 account codes are each queried once and then reused by validation and generation
  /// on the same object.
  /// </summary>
  public class AsientoApertura
  {

    // D-2020-00629. Se añaden variables para guardar el nombre de las cuentas y su longitud ya que se hacen varias consultas.

    private string _cErrorMessage;
    /// <summary>
    /// Set when the application entry is skipped because the result is zero, or when renumbering
    /// fails in _Generar; a non-empty value makes _AsientoAplicacionPerdidasGanancias report
    /// failure.
    /// </summary>
    private string _cInfoMessage;
    /// <summary>
    /// When false, _Generar skips the application entry; _ValidarCuentasAplicacion can switch it
    /// off after the user agrees to continue without it.
    /// </summary>
    private bool _bGenerarAsientoAplicacionPerdidasGanancias;
    /// <summary>
    /// When false, only the application entry is generated, and _Valida then requires an opening
    /// entry to already exist.
    /// </summary>
    private bool _bGenerAsientoApertura;
    /// <summary>
    /// Cached opening date; null until _Fecha is first read.
    /// </summary>
    private DateTime? _oDateIni;
    /// <summary>
    /// Closing rows of the prior exercise, loaded once by _DatosCierre; an empty table means the
    /// opening is provisional.
    /// </summary>
    private DataTable _oDatosCierre;
    /// <summary>
    /// Rows of COMUNES EJERCICI for the prior year, loaded once; only Rows[0] is ever read, for
    /// CONEXION, PERIODOINI, PERIODOFIN and ANY.
    /// </summary>
    private DataTable _oDatosEjercicioAnterior;
    /// <summary>
    /// Copy of the entry that _ObtenerAsiento deleted, saved again when the replacement fails to
    /// save so the prior entry is put back.
    /// </summary>
    private Asientos _oAsientoAntiguo;
    /// <summary>
    /// Progress bar shared by every step; it can be replaced by the one passed to _Generar.
    /// </summary>
    private ProcessBar _oProcess;
    /// <summary>
    /// Empty string marks these code and name caches as not loaded. If the query finds nothing they
    /// stay empty, so every later read of the property runs the query again.
    /// </summary>
    private string _cCuentaResultados = string.Empty;
    private string _cCuentaRemanenteAcreedor = string.Empty;
    private string _cCuentaRemanenteDeudor = string.Empty;
    private string _cNombreCuentaResultados = string.Empty;
    private string _cNombreCuentaRemanenteAcreedor = string.Empty;
    private string _cNombreCuentaRemanenteDeudor = string.Empty;
    /// <summary>
    /// Company currency code captured at construction; rows in any other currency are treated as
    /// foreign.
    /// </summary>
    private string _cMonedaEmpresa;

    /// <summary>
    /// Selects, in _ObtenerAsiento, both the TIPO stored on the entry and its preferred number:
    /// Apertura gives TIPO "1" and number 1, Aplicacion gives TIPO "4" and number 2.
    /// </summary>
    private enum TipoAsiento
    {
      Apertura = 0,
      Aplicacion = 1
    }

    /// <summary>
    /// Both entries are requested by default; callers turn either off through the public flags
    /// before validating.
    /// </summary>
    public AsientoApertura()
    {
      _bGenerarAsientoAplicacionPerdidasGanancias = true;
      _bGenerAsientoApertura = true;
      _cMonedaEmpresa = EW_GLOBAL._Moneda._Codigo;
    }

    #region Propiedades privadas

    /// <summary>
    /// Results account code comes from the wc_perdi variable. It is re-read whenever the cached
    /// value is empty.
    /// </summary>
    private string _CuentaResultados
    {
      get
      {
        if (String.IsNullOrEmpty(_cCuentaResultados))
          _cCuentaResultados = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi"));

        return _cCuentaResultados;
      }
    }

    /// <summary>
    /// Reading any name or 120/121 property fills all three codes and names in one query through
    /// _ObtenerCuentasRemanentes.
    /// </summary>
    private string _NombreCuentaResultados
    {
      get
      {
        if (String.IsNullOrEmpty(_cNombreCuentaResultados))
          _ObtenerCuentasRemanentes();

        return _cNombreCuentaResultados;
      }
    }

    private string _CuentaRemanenteAcreedor
    {
      get
      {
        if(String.IsNullOrEmpty(_cCuentaRemanenteAcreedor))
          _ObtenerCuentasRemanentes();

        return _cCuentaRemanenteAcreedor;
      }
    }

    private string _NombreCuentaRemanenteAcreedor
    {
      get
      {
        if (String.IsNullOrEmpty(_cNombreCuentaRemanenteAcreedor))
          _ObtenerCuentasRemanentes();

        return _cNombreCuentaRemanenteAcreedor;
      }
    }

    private string _CuentaRemanenteDeudor
    {
      get
      {
        if (String.IsNullOrEmpty(_cCuentaRemanenteDeudor))
          _ObtenerCuentasRemanentes();

        return _cCuentaRemanenteDeudor;
      }
    }

    private string _NombreCuentaRemanenteDeudor
    {
      get
      {
        if (String.IsNullOrEmpty(_cNombreCuentaRemanenteDeudor))
          _ObtenerCuentasRemanentes();

        return _cNombreCuentaRemanenteDeudor;
      }
    }

    public bool _GenerAsientoApertura
    {
      get { return _bGenerAsientoApertura; }
      set { _bGenerAsientoApertura = value; }
    }

    public bool _GenerarAsientoAplicacionPerdidasGanancias
    {
      get { return _bGenerarAsientoAplicacionPerdidasGanancias; }
      set { _bGenerarAsientoAplicacionPerdidasGanancias = value; }
    }

    /// <summary>
    /// _Generar assigns whatever bar it receives, including null; the getter then creates a new bar
    /// on the next read, so the progress calls never see null.
    /// </summary>
    private ProcessBar _ProcessBar
    {
      get
      {
        if (_oProcess == null)
          _oProcess = new ProcessBar(false, string.Empty);

        return _oProcess;

      }
      set { _oProcess = value; }
    }

    /// <summary>
    /// Lazily creates an empty entry on first read; _ObtenerAsiento writes the field directly
    /// instead.
    /// </summary>
    private Asientos _AsientoAntiguo
    {
      get { return _oAsientoAntiguo ?? (_oAsientoAntiguo = new Asientos()); }
    }

    private string _CodigoEmpresa
    {
      get { return EW_GLOBAL._Empresa._Codigo; }
    }

    #endregion Propiedades privadas

    #region Propiedades publicas

    public string _ErrorMessage
    {
      get { return _cErrorMessage; }
    }

    public string _InfoMessage
    {
      get { return _cInfoMessage; }
    }

    /// <summary>
    /// Date given to both entries: the wd_periodoini variable, or today when it is unset. It is
    /// fixed after the first read.
    /// </summary>
    public DateTime _Fecha
    {
      get
      {
        if (!_oDateIni.HasValue)
          _oDateIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);

        return Convert.ToDateTime(_oDateIni);
      }
    }

    /// <summary>
    /// True whenever the prior exercise has no closing rows, which includes the case where no prior
    /// exercise exists at all.
    /// </summary>
    public bool _IsProvisional
    {
      get { return _DatosCierre.Rows.Count == 0; }
    }

    /// <summary>
    /// Reads the prior exercise's ASIENTOS table through its own connection, keeping only this
    /// company's closing-type movements ordered by account. These rows feed the definitive opening
    /// directly.
    /// </summary>
    private DataTable _DatosCierre
    {
      get
      {
        if (_oDatosCierre == null)
        {
          _oDatosCierre = new DataTable();

          // Without a prior exercise the table stays empty; because it is still cached, the query
          // is not retried.
          if (_ConfigEjercicioAnterior.Rows.Count > 0)
          {
            string lcTablaAsientos = DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "ASIENTOS");

            DB.SQLExec(string.Format("SELECT * FROM {0} WHERE EMPRESA = {1} AND TIPO = '{2}' ORDER BY CUENTA",
              lcTablaAsientos,
              DB.SQLString(_CodigoEmpresa),
              Convert.ToInt32(eTipoMovimientoAsiento.Cierre))
              , ref _oDatosCierre, 0, false);
          }
        }

        return _oDatosCierre;
      }
    }

    /// <summary>
    /// Looks up the EJERCICI row whose ANY equals the current exercise number minus one. The filter
    /// uses [ANY] in brackets because ANY is a reserved word in SQL.
    /// </summary>
    private DataTable _ConfigEjercicioAnterior
    {
      get
      {
        if (_oDatosEjercicioAnterior == null)
        {
          _oDatosEjercicioAnterior = new DataTable();

          int nAnyAnterior = Convert.ToInt32(DB.Ejercicio_EW) - 1;

          DB.SQLExec(string.Format("SELECT * FROM {0} WHERE [ANY] = {1} ", DB.SQLDatabase("COMUNES", "EJERCICI"), DB.SQLString(nAnyAnterior)), ref _oDatosEjercicioAnterior, 0, false);
        }

        return _oDatosEjercicioAnterior;
      }
    }
    #endregion Propiedades publicas


    #region Metodos de la Clase

    /// <summary>
    /// One query over the current exercise's accounts returns every code starting with 120 or 121,
    /// plus the results account. The lowest code in each prefix becomes the carried-forward
    /// account. For example, with 1200000 and 1201000 present, 1200000 is chosen. A prefix with no
    /// account leaves its code and name empty.
    /// </summary>
    private void _ObtenerCuentasRemanentes()
    {
      DataTable loDtCuentas = new DataTable();
      DB.SQLExec(string.Format("SELECT CODIGO, NOMBRE FROM {0} asi "
        + "WHERE LEFT(asi.codigo, 3) = '120' OR LEFT(asi.codigo, 3) = '121' OR CODIGO = {1} "
        + "ORDER BY CODIGO ",
        DB.SQLDatabase("GESTION", "CUENTAS"), DB.SQLString(_CuentaResultados)),
        ref loDtCuentas, 0, false);

      if (loDtCuentas.Rows.Count > 0)
      {
        // Remanente Acreedor
        var lolRemanente = loDtCuentas.AsEnumerable().Where(loRow => (Convert.ToString(loRow["CODIGO"])).Substring(0, 3) == "120").OrderBy(loRow => Convert.ToString(loRow["CODIGO"])).ToList();
        // The list is already sorted by code, so First() is the lowest code that has this prefix.
        if (lolRemanente.Count > 0)
        {
          _cCuentaRemanenteAcreedor = Convert.ToString(lolRemanente.First()["CODIGO"]);
          _cNombreCuentaRemanenteAcreedor = Convert.ToString(lolRemanente.First()["NOMBRE"]);
        }

        // Remanente Deudor
        lolRemanente = loDtCuentas.AsEnumerable().Where(loRow => (Convert.ToString(loRow["CODIGO"])).Substring(0, 3) == "121").OrderBy(loRow => Convert.ToString(loRow["CODIGO"])).ToList();
        if (lolRemanente.Count > 0)
        {
          _cCuentaRemanenteDeudor = Convert.ToString(lolRemanente.First()["CODIGO"]);
          _cNombreCuentaRemanenteDeudor = Convert.ToString(lolRemanente.First()["NOMBRE"]);
        }

        // Pérdidas y ganancias
        var lolCuentasResultados = loDtCuentas.AsEnumerable().Where(loRow => Convert.ToString(loRow["CODIGO"]) == _CuentaResultados).ToList();
        // The results account's name is filled only when that account exists in the current
        // exercise; otherwise the name stays empty.
        if (lolCuentasResultados.Count > 0)
          _cNombreCuentaResultados = Convert.ToString(lolCuentasResultados.First()["NOMBRE"]);

      }
    }


    /// <summary>
    /// Returns "AND x.fecha &gt;= ini AND x.fecha &lt;= fin " for the prior exercise's period, so
    /// it must follow an existing WHERE condition. It returns an empty string when there is no
    /// prior exercise.
    /// </summary>
    private string _FiltroFecha(string lcAlias = "")
    {
      string lcSql = "";
      // Normalises the alias: "asi" and "asi." both become "asi.", while an empty alias leaves
      // fecha unqualified.
      lcAlias = lcAlias.Trim();
      if (!string.IsNullOrEmpty(lcAlias) && !lcAlias.EndsWith("."))
        lcAlias = string.Format("{0}.", lcAlias.Trim());

      if (_ConfigEjercicioAnterior.Rows.Count > 0)
      {
        DateTime ldPeriodoIni = Convert.ToDateTime(_ConfigEjercicioAnterior.Rows[0]["PERIODOINI"]);
        DateTime ldPeriodoFin = Convert.ToDateTime(_ConfigEjercicioAnterior.Rows[0]["PERIODOFIN"]);

        lcSql = string.Format("AND {0}fecha >= {1} AND {0}fecha <= {2} ", lcAlias, DB.SQLString(ldPeriodoIni), DB.SQLString(ldPeriodoFin));
      }
      return lcSql;
    }

    /// <summary>
    /// Same as the two-argument overload with renumbering turned off.
    /// </summary>
    public bool _AsientoAperturaProvisional(ref Asientos toAsiento)
    {
      return _AsientoAperturaProvisional(ref toAsiento, false);
    }
    /// <summary>
    /// Computes the prior balances, then builds and saves the opening from them. _ObtenerSaldos
    /// throws if a balance query fails, so the exception reaches the caller.
    /// </summary>
    public bool _AsientoAperturaProvisional(ref Asientos toAsiento, bool tlRenumerar)
    {
      _cErrorMessage = "";
      _ProcessBar.InitGauge(1, 100, String.Format("Obteniendo datos del ejercicio anterior"));
      DataTable loTmp = _ObtenerSaldos();
      bool lbOk = _CreaAsientoApertura(ref toAsiento, loTmp);

      if (lbOk && tlRenumerar)
      {
        // Passing 2 as the opening number satisfies the "> 1" test inside RenumerarAsientos, so
        // the renumbering process always runs here; its result and message are discarded.
        RenumerarAsientos(2, 0, out string _);
      }

      return lbOk;
    }

    /// <summary>
    /// Prepares toAsiento with company, date, type and number. If an entry of that type already
    /// exists, its number is reused, and the old entry is loaded, cloned into _oAsientoAntiguo and
    /// deleted. The method returns false, with the error text set, only when that deletion fails.
    /// </summary>
    private bool _ObtenerAsiento(ref Asientos toAsiento, TipoAsiento totipo)
    {
      int lnNm;
      int lnExist = 0;

      toAsiento._Empresa = _CodigoEmpresa;
      toAsiento._Fecha = _Fecha;
      // Reset on every call so that a failed save never restores an entry cloned by an earlier
      // call.
      _oAsientoAntiguo = new Asientos();

      if (totipo == TipoAsiento.Apertura)
      {
        lnExist = _ExisteAsientoApertura();
        lnNm = 1;
        toAsiento._Tipo = "1";
      }
      else
      {
        toAsiento._Tipo = "4";
        lnExist = _ExisteAsientoAplicacion();
        lnNm = 2;
      }

      // Example: with no opening entry and number 1 free among other types, the new opening takes
      // 1. If number 1 is used by another type, it takes lnExist, which is 0. If an opening
      // numbered 37 exists, it takes 37.
      toAsiento._Numero = lnExist == 0 && !_ExisteNumAsiento(lnNm) ? lnNm : lnExist;
      if (lnExist > 0)
      {
        Asientos loAs = new Asientos
        {
          _Empresa = _CodigoEmpresa,
          _Numero = lnExist
        };
        // The old entry must be fully loaded before cloning; otherwise the copy kept for restoring
        // would have no lines.
        loAs._Load();
        _oAsientoAntiguo._Clonar(loAs);

        if (!loAs._Delete())
        {
          _cErrorMessage = String.Format("No se ha podido eliminar el asiento {0}", lnExist);
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Reads back the saved opening entry (TIPO 1), so it must run after the opening is saved. It
    /// takes the first line on the results account and moves that balance to 120 or 121 in a new
    /// TIPO 4 entry.
    /// </summary>
    private bool _AsientoAplicacionPerdidasGanancias(ref Asientos toAsiento)
    {
      _ProcessBar.InitGauge(1, 10, String.Format("Creando asiento de aplicación de pérdidas o ganancias "));

      int lnNumeroDeAsiento = _ExisteAsientoApertura();
      Asientos loAs = new Asientos();

      loAs._Empresa = _CodigoEmpresa;
      loAs._Numero = lnNumeroDeAsiento;
      loAs._Load();

      // Compares codes exactly; a results account missing from the opening sends control to the
      // error branch at the end.
      var lolLineas = loAs._Lineas.Where(loLin => loLin._Cuenta == _CuentaResultados).ToList();
      if (lolLineas.Count > 0)
      {
        if (_ObtenerAsiento(ref toAsiento, TipoAsiento.Aplicacion))
        {
          // A results line with both sides at zero means a zero result; the application entry is
          // then not saved, and the info message makes the method return false.
          if ((lolLineas.First()._Haber != 0) || (lolLineas.First()._Debe != 0))
          {

            _ProcessBar.Step();
            IAsientosLinea loAs1 = toAsiento._AddLinea();
            loAs1._Cuenta = _CuentaResultados;
            loAs1._Definicion = _NombreCuentaResultados;

            IAsientosLinea loAs2 = toAsiento._AddLinea();

            // The application entry moves the results-account balance of the opening entry into
            // the carried-forward accounts. A credit balance (a positive credit or a negative
            // debit) goes to the 120 account, a debit balance to the 121 account. Both lines carry
            // the same figure with opposite sides, so the entry balances.
            if (lolLineas.First()._Haber > 0)
            {
              // Worked numbers: a results line with Haber 500 gives Debe 500 on the results
              // account and Haber 500 on 120. Haber -300 gives Debe -300 and Haber -300 on 121.
              // Debe 200 gives Debe -200 and Haber -200 on 121. Debe -150 gives Debe 150 and Haber
              // 150 on 120.
              loAs1._Debe = lolLineas.First()._Haber;
              loAs2._Cuenta = _CuentaRemanenteAcreedor;
              loAs2._Definicion = _NombreCuentaRemanenteAcreedor;
              loAs2._Haber = loAs1._Debe;
            }
            else if (lolLineas.First()._Haber < 0)
            {
              loAs1._Debe = lolLineas.First()._Haber;
              loAs2._Cuenta = _CuentaRemanenteDeudor;
              loAs2._Definicion = _NombreCuentaRemanenteDeudor;
              loAs2._Haber = loAs1._Debe;
            }
            else if (lolLineas.First()._Debe > 0)
            {
              loAs1._Debe = lolLineas.First()._Debe * -1;
              loAs2._Cuenta = _CuentaRemanenteDeudor;
              loAs2._Definicion = _NombreCuentaRemanenteDeudor;
              loAs2._Haber = loAs1._Debe;
            }
            else if (lolLineas.First()._Debe < 0)
            {
              loAs1._Debe = lolLineas.First()._Debe * -1;
              loAs2._Cuenta = _CuentaRemanenteAcreedor;
              loAs2._Definicion = _NombreCuentaRemanenteAcreedor;
              loAs2._Haber = loAs1._Debe;
            }

            // On a failed save, the clone of the deleted application entry is saved again before
            // the error text is set.
            if (!toAsiento._Save())
            {
              if (_oAsientoAntiguo != null) _oAsientoAntiguo._Save();
              _cErrorMessage = "No se ha podido crear el asiento de aplicación: " + toAsiento._Mensaje_Error;
            }
          }
          else _cInfoMessage = "No se ha podido crear el asiento de aplicación ya que el resultado del ejercicio es cero.";
          // Fills the gauge to its end whether the entry was saved or skipped as zero.
          _ProcessBar.InitGauge(10, 10, "Creando asiento de aplicación de pérdidas o ganancias ");

        }
      }
      else _cErrorMessage = string.Format("No se ha podido crear el asiento de aplicación: No se ha encontrado ninguna linea en el asiento de apertura de la cuenta {0}", _CuentaResultados);
      // Neither message is cleared here, so text left by an earlier step also makes this return
      // false.
      return String.IsNullOrEmpty(_cErrorMessage) && String.IsNullOrEmpty(_cInfoMessage);
    }


    /// <summary>
    /// Comprueba si existe o no un asiento con el tipo y numero pasados por parámetros.
    /// </summary>
    /// <param name="tnNum">Numero de asiento. Puede ser 1 o 2.</param>
    /// <returns></returns>
    private bool _ExisteNumAsiento(int tnNum)
    {
      // True when the number is taken by an entry of this company whose type is neither opening
      // (1) nor application (4).
      DataTable loDtAsientos = new DataTable();

      DB.SQLExec(string.Format("SELECT * FROM {0} WHERE EMPRESA = {1} AND TIPO != 1 AND TIPO != 4 AND NUMERO = {2} ", DB.SQLDatabase("GESTION", "ASIENTOS"), DB.SQLString(_CodigoEmpresa), tnNum), ref loDtAsientos, 0, false);
      return loDtAsientos.Rows.Count > 0;
    }

    /// <summary>
    /// Builds the provisional opening lines from the prior exercise. It runs one query for debit
    /// movements and one for credit movements, merges them, and groups them by account, name and
    /// currency. It then nets each group into a single figure and adds the results-account line.
    /// The returned table has CUENTA, NOMBRE, DIVISA, DEBE, HABER, DEBEDIV, HABERDIV and CAMBIO,
    /// with the sides swapped for _CreaAsientoApertura.
    /// </summary>
    private DataTable _ObtenerSaldos()
    {
      DataTable loDt = new DataTable();
      DataTable loDtHaber = new DataTable();

      // Obtener los saldos.
      DataTable loDtFinal = new DataTable();

      // Only the first character of the wc_compra and wc_venta variables is kept; accounts
      // beginning with either character are left out of every balance query below.
      string lcCCompra = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra")).Substring(0, 1);
      string lcCVenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta")).Substring(0, 1);
      string lcSql;

      // Needs the prior-exercise row; with none, Rows[0] throws. _Valida rejects that case through
      // _ExisteEjercicioAnterior.
      string lcConexion = Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]);
      // wl_asicierrediv selects between summing per account in the company currency (true) and
      // keeping each movement with its own currency and tipo_mov (false).
      bool lbCierreDiv = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_asicierrediv"));
      DateTime ldPeriodoIni = Convert.ToDateTime(_ConfigEjercicioAnterior.Rows[0]["PERIODOINI"]);
      DateTime ldPeriodoFin = Convert.ToDateTime(_ConfigEjercicioAnterior.Rows[0]["PERIODOFIN"]);

      // Both queries read only the debit side (haber = 0), skip type 3 movements and stay within
      // the prior period.
      if (lbCierreDiv)
      {
        // In this branch lbCierreDiv is true, so the currency column is the company currency
        // literal.
        lcSql = string.Format("SELECT asi.cuenta, cue.nombre, SUM(asi.debe) as debe, SUM(asi.debediv) as debediv, 0.0 as haber, 0.0 as haberDiv, {0} as divisa ", (!lbCierreDiv ? "asi.divisa" : DB.SQLString(_cMonedaEmpresa))) +
                string.Format("FROM {0} cue LEFT JOIN {1} asi ON cue.codigo = asi.cuenta ", DB.SQLDatabaseReal(lcConexion, "CUENTAS"), DB.SQLDatabaseReal(lcConexion, "ASIENTOS"));


        // Movimientos de apertura.
        lcSql += string.Format("WHERE empresa = {0} AND haber = 0  AND tipo != '3' {1}", DB.SQLString(_CodigoEmpresa), _FiltroFecha("asi"));

        // Borrar asientos de diferencias de cambio
        lcSql += string.Format("AND LEFT(asi.cuenta, 1) != {0} AND LEFT(asi.cuenta, 1) != {1} ", DB.SQLString(lcCCompra), DB.SQLString(lcCVenta));

        // The condition is always true inside this branch, and the grouping is by account and name
        // only.
        if (lbCierreDiv) lcSql += string.Format("GROUP BY asi.cuenta, cue.nombre {0} ", (lbCierreDiv ? "" : ", asi.divisa"));
        lcSql += "ORDER BY asi.CUENTA ";

        // A failed query aborts the whole provisional opening by throwing; no partial table is
        // returned.
        if (!DB.SQLExec(lcSql, ref loDt, 0, false)) throw new Exception("No se ha podido obtener los saldos de las cuentas. Imposible realizar els asiento de apertura provisional.");
      }
      else
      {
        // Keeps each movement as its own row with its currency and tipo_mov, which the
        // exchange-difference pass below needs.
        lcSql = string.Format("SELECT asi.cuenta, cue.nombre, asi.debe as debe, asi.debediv as debediv, 0.0 as haber, 0.0 as haberDiv, {0} as divisa, asi.tipo_mov ",(!lbCierreDiv ? "asi.divisa" : DB.SQLString(_cMonedaEmpresa))) +
                string.Format("FROM {0} cue LEFT JOIN {1} asi ON cue.codigo = asi.cuenta ", DB.SQLDatabaseReal(lcConexion, "CUENTAS"), DB.SQLDatabaseReal(lcConexion, "ASIENTOS"));


        // Movimientos de apertura.
        lcSql += string.Format("WHERE empresa = {0} AND haber = 0  AND tipo != '3' {1}", DB.SQLString(_CodigoEmpresa), _FiltroFecha("asi"));

        // Borrar asientos de diferencias de cambio
        lcSql += string.Format("AND LEFT(asi.cuenta, 1) != {0} AND LEFT(asi.cuenta, 1) != {1} ", DB.SQLString(lcCCompra), DB.SQLString(lcCVenta));

        lcSql += "ORDER BY asi.CUENTA ";
        if (!DB.SQLExec(lcSql, ref loDt, 0, false)) throw new Exception("No se ha podido obtener los saldos de las cuentas. Imposible realizar els asiento de apertura provisional.");
      }


      // Credit-side query: same shape as the debit query with the amount columns in a different
      // order. Matching column names let the rows merge into one schema.
      if (lbCierreDiv)
      {
        lcSql = string.Format("SELECT asi.cuenta, cue.nombre, SUM(asi.haber) as haber, SUM(asi.haberdiv) as haberDiv,  0.0 as debe, 0.0 as debediv, {0} as divisa ", (!lbCierreDiv ? "asi.divisa" : DB.SQLString(_cMonedaEmpresa)));
      }
      else
      {
        lcSql = string.Format("SELECT asi.cuenta, cue.nombre, asi.haber as haber, asi.haberdiv as haberDiv,  0.0 as debe, 0.0 as debediv, {0} as divisa, asi.tipo_mov ", (!lbCierreDiv ? "asi.divisa" : DB.SQLString(_cMonedaEmpresa)));
      }

      lcSql += string.Format("FROM {0} cue LEFT JOIN {1} asi ON cue.codigo = asi.cuenta ", DB.SQLDatabaseReal(lcConexion, "CUENTAS"), DB.SQLDatabaseReal(lcConexion, "ASIENTOS"));

      // Movimientos de apertura.
      lcSql += string.Format("WHERE empresa = {0} AND debe = 0 AND tipo != '3' ", DB.SQLString(_CodigoEmpresa));
      // Same period filter that _FiltroFecha("asi") produces, written out directly.
      lcSql += string.Format("AND asi.fecha >= {0} AND asi.fecha <= {1} ", DB.SQLString(ldPeriodoIni), DB.SQLString(ldPeriodoFin));

      // Borrar asientos de diferencias de cambio
      lcSql += string.Format("AND LEFT(asi.cuenta, 1) != {0} AND LEFT(asi.cuenta, 1) != {1} ", DB.SQLString(lcCCompra), DB.SQLString(lcCVenta));

      if (lbCierreDiv) lcSql += string.Format("GROUP BY asi.cuenta, cue.nombre {0} ", (lbCierreDiv ? "" : ", asi.divisa"));
      lcSql += "ORDER BY asi.CUENTA ";

      if (!DB.SQLExec(lcSql, ref loDtHaber, 0, false)) throw new Exception("No se ha podido obtener los saldos de las cuentas. Imposible realizar els asiento de apertura provisional.");


      // Clone copies only the debit table's columns; both result sets are then imported into it,
      // so every account has its debit and credit rows in one table.
      loDtFinal = loDt.Clone();
      _AddRows(ref loDtFinal, loDt);
      _AddRows(ref loDtFinal, loDtHaber);


      #region Obtener divisas al cierre en caso wl_asicierrediv false
      // Only in per-movement mode. Exchange-difference rows recorded in the company currency are
      // moved onto the account's foreign currency, so they adjust the local amount of that
      // currency's group without changing its foreign amount.
      if (!lbCierreDiv)
      {
        // Collects, per account, the exchange-difference rows (as judged by _EsDiferenciaCambio)
        // whose currency is the company currency.
        var loIdiv = from loRow in loDtFinal.AsEnumerable()
                     where _EsDiferenciaCambio(Convert.ToInt32(loRow["tipo_mov"]), Convert.ToString(loRow["cuenta"]))
                     group loRow by new
                     {
                       cuenta = Convert.ToString(loRow["cuenta"])
                     }
                       into g
                     select new
                     {
                       g.Key.cuenta,
                       Rows = g.Where(f => Convert.ToString(f["divisa"]).Trim() == _cMonedaEmpresa).ToList()
                     };

        // For each such account, it takes the first row in another currency. Example: a client
        // account with foreign-currency rows and a company-currency difference row of 20 has that
        // row relabelled to the foreign currency, with debediv and haberdiv set to 0.
        loIdiv.ToList().Where(f=> f.Rows.Count>0 ).ToList().ForEach(f =>
       {
         var loDiv = loDtFinal.AsEnumerable().Where(loRowDiv => Convert.ToString(loRowDiv["divisa"]).Trim() != _cMonedaEmpresa &&
                       f.cuenta == Convert.ToString(loRowDiv["cuenta"]).Trim()).Select(loRowDiv => new
                       {
                         divisa = Convert.ToString(loRowDiv["divisa"])
                       }).FirstOrDefault();

         // Accounts with no foreign-currency row keep their difference rows unchanged.
         if (loDiv != null)
           f.Rows.ForEach(loRow =>
           { 
             loRow["divisa"] = loDiv.divisa;
             loRow["tipo_mov"] = 0;
             loRow["haberdiv"] = 0;
             loRow["debediv"] = 0;
           });
       });
      }
      #endregion Obtener divisas al cierre en caso wl_asicierrediv false

      // Groups by account, name and currency and sums the four amounts. Groups whose
      // foreign-currency balance HABERDIV - DEBEDIV is zero are dropped even if their local
      // amounts differ. CAMBIO and ORDER start at zero.
      loDtFinal = ExtensionesListados.__CopyToDataTable(from loRow in loDtFinal.AsEnumerable()
                                           group loRow by new
                                           {
                                             CUENTA = loRow["CUENTA"],
                                             NOMBRE = loRow["NOMBRE"],
                                             DIVISA = loRow["DIVISA"]
                                           } into g
                                           where g.Sum(t => Convert.ToDecimal(t["HABERDIV"])) - g.Sum(t => Convert.ToDecimal(t["DEBEDIV"])) != 0
                                           orderby g.Key.CUENTA
                                           select new
                                           {
                                             CUENTA = g.Key.CUENTA,
                                             NOMBRE = g.Key.NOMBRE,
                                             DIVISA = g.Key.DIVISA,
                                             DEBE = g.Sum(t => Convert.ToDecimal(t["DEBE"])),
                                             HABER = g.Sum(t => Convert.ToDecimal(t["HABER"])),
                                             DEBEDIV = g.Sum(t => Convert.ToDecimal(t["DEBEDIV"])),
                                             HABERDIV = g.Sum(t => Convert.ToDecimal(t["HABERDIV"])),
                                             CAMBIO = 0,
                                             ORDER = 0.0
                                           });

      #region Tratar Moneda Empresa
      // Runs after grouping, so it sees one row per account and currency; see _TratarMonedaEmpresa
      // for which accounts are forced to the company currency.
      _TratarMonedaEmpresa(loDtFinal);
      #endregion Tratar Minenda Empresa

      // Each row is netted in place into a single side; the rows are DataRow references, so the
      // table itself changes.
      for (int i = 0; i < loDtFinal.Rows.Count; i++)
      {
        DataRow loRow = loDtFinal.Rows[i];
        _TrataLinea(ref loRow);
      }

      // L 136121
      DataRow ldataRow = loDtFinal.NewRow();
      // Adds the results account so the opening balances. Example: account A nets to HABER 1000
      // and B to DEBE 700, so this row gets HABER 1000 and DEBE 700, which _TrataLinea nets to
      // DEBE 300. The opening then carries A Debe 1000, B Haber 700 and results Haber 300.
      ldataRow["CUENTA"] = _CuentaResultados;
      ldataRow["NOMBRE"] = _NombreCuentaResultados;
      ldataRow["DIVISA"] = _cMonedaEmpresa;
      ldataRow["DEBE"] = loDtFinal.AsEnumerable().Sum(f => Convert.ToDecimal(f["DEBE"]));
      ldataRow["HABER"] = loDtFinal.AsEnumerable().Sum(f => Convert.ToDecimal(f["HABER"]));
      ldataRow["DEBEDIV"] = loDtFinal.AsEnumerable().Sum(f => Convert.ToDecimal(f["DEBEDIV"]));
      ldataRow["HABERDIV"] = loDtFinal.AsEnumerable().Sum(f => Convert.ToDecimal(f["HABERDIV"]));
      _TrataLinea(ref ldataRow);
      loDtFinal.Rows.Add(ldataRow);
      // L 136121

      loDtFinal = ExtensionesListados.__CopyToDataTable(loDtFinal.AsEnumerable().Where(loRow => (Convert.ToDecimal(loRow["DEBE"]) + Convert.ToDecimal(loRow["HABER"])) != 0).OrderBy(loRow => loRow["CUENTA"]));

      // The table returned has no rows with both DEBE and HABER at zero, and is sorted by account,
      // so the results line falls into account order rather than last.
      return loDtFinal;
    }

    /// <summary>
    /// Copies every row into the target table; the target keeps its own schema.
    /// </summary>
    private void _AddRows(ref DataTable loDtTo, DataTable loDtFrom)
    {
      foreach (DataRow loRow in loDtFrom.Rows)
        loDtTo.ImportRow(loRow);
    }

    /// <summary>
    /// True only when tipo_mov is one of the six exchange-difference kinds and the account fits it:
    /// client for collections, provider for payments, and bank or cash in currency for the bank
    /// kinds. Any value outside the AsientoTipoMov enum gives false.
    /// </summary>
    private bool _EsDiferenciaCambio(int tnTipoMov, string tcCuenta)
    {
      if (Enum.IsDefined(typeof(AsientoTipoMov), tnTipoMov))
      {
        switch ((AsientoTipoMov)tnTipoMov)
        {
          case AsientoTipoMov.DiferenciasCambioCobro:
          case AsientoTipoMov.DiferenciasCambioCierreCobro:
            {
              return CONTABILIDAD._EsCliente(tcCuenta);
            }
          case AsientoTipoMov.DiferenciasCambioPago:
          case AsientoTipoMov.DiferenciasCambioCierrePago:
            {
              return CONTABILIDAD._EsProveedor(tcCuenta);
            }
          case AsientoTipoMov.DiferenciasCambioBancoCaja:
          case AsientoTipoMov.DiferenciasCambioBancoCajaCierre:
            {
              return _EsBanco(tcCuenta);
            }
          default:
            break;
        }
      }

      return false;
    }

      /// <summary>
      /// Every account that is not a client, provider or bank/cash-in-currency account is forced to
      /// the company currency. Its foreign amounts are overwritten with the local ones, so only
      /// those three account kinds keep foreign balances in the opening.
      /// </summary>
      private void _TratarMonedaEmpresa(DataTable dtDatos)
      {
          var lolDatos = from loRow in dtDatos.AsEnumerable()
                         group loRow by new
                         {
                             cuenta = Convert.ToString(loRow["cuenta"])
                         }
                       into g
                         where !CONTABILIDAD._EsCliente(g.Key.cuenta) && !CONTABILIDAD._EsProveedor(g.Key.cuenta) && !_EsBanco(g.Key.cuenta)
                         select new
                         {
                             g.Key.cuenta,
                             Rows = g.ToList().Where(f => Convert.ToString(f["divisa"]) != _cMonedaEmpresa).ToList()
                         };

          // Rows are edited in place in dtDatos; accounts already in the company currency are
          // untouched.
          lolDatos.ToList().Where(f => f.Rows.Count > 0).ToList().ForEach(f =>
          {
              f.Rows.ForEach(loRow =>
              {
                  loRow["divisa"] = _cMonedaEmpresa;
                  loRow["debediv"] = loRow["debe"];
                  loRow["haberdiv"] = loRow["haber"];
              });
          });
      }

      /// <summary>
      /// Comprueba si la cuenta es de caja o banco en divisas
      /// </summary>
      /// <param name="tcCuenta"></param>
      private bool _EsBanco(string tcCuenta)
      {
          // Codes of two characters or fewer are not banks; longer codes are checked by their
          // first three characters only.
          if (tcCuenta.Length <= 2) return false;
          return CONTABILIDAD._EsBancoCajaDivisa(tcCuenta.Substring(0, 3));
      }

      /// <summary>
      /// Nets a row's debits and credits into one side, written to the opposite column so that the
      /// swap in _CreaAsientoApertura posts the balance back on its natural side. CAMBIO is
      /// recomputed as local amount divided by foreign amount.
      /// </summary>
      private void _TrataLinea(ref DataRow loRow)
    {
      decimal loDebe =Convert.ToDecimal(loRow["DEBE"]);
      decimal loHaber =Convert.ToDecimal(loRow["HABER"]);
      decimal loDebediv = Convert.ToDecimal(loRow["DEBEDIV"]);
      decimal loHaberdiv = Convert.ToDecimal(loRow["HABERDIV"]);

      // Stays 1 for company-currency rows and for rows whose netted foreign amount is zero, which
      // also avoids division by zero.
      decimal ldCambio = 1;

      // Example: DEBE 1200, HABER 200, DEBEDIV 1000, HABERDIV 200 in a foreign currency gives
      // HABER 1000, HABERDIV 800, CAMBIO 1.25, with DEBE and DEBEDIV set to 0.
      if (loDebe > loHaber)
      {
        loRow["DEBE"] = loRow["DEBEDIV"] = 0;
        loRow["HABER"] = loDebe - loHaber;
        if (Convert.ToString(loRow["DIVISA"]) == _cMonedaEmpresa)
          loRow["HABERDIV"] = loRow["HABER"];
        else
        {
          loRow["HABERDIV"] = loDebediv - loHaberdiv;
          ldCambio = Convert.ToDecimal(loRow["HABERDIV"]) == 0 ? 1 : Convert.ToDecimal(loRow["HABER"]) / Convert.ToDecimal(loRow["HABERDIV"]);
        }
        loRow["CAMBIO"] = ldCambio;
      }
      else if (loHaber > loDebe)
      {
        // Credit excess: DEBE takes the difference and both credit columns are cleared; DEBEDIV is
        // copied from DEBE for the company currency, otherwise it is the netted foreign amount.
        loRow["DEBE"] = loHaber - loDebe;
        loRow["HABERDIV"] = loRow["HABER"] = 0;
        if (Convert.ToString(loRow["DIVISA"]) == _cMonedaEmpresa)
          loRow["DEBEDIV"] = loRow["DEBE"];
        else
        {
          loRow["DEBEDIV"] = loHaberdiv - loDebediv;
          ldCambio = Convert.ToDecimal(loRow["DEBEDIV"]) == 0 ? 1 : Convert.ToDecimal(loRow["DEBE"]) / Convert.ToDecimal(loRow["DEBEDIV"]);
        }
      }
      else
      {
        // Equal sides leave both local amounts at zero; the foreign amounts are left as they were,
        // and the row is dropped later by the zero filter.
        loRow["DEBE"] = 0;
        loRow["HABER"] = 0;
      }
      // Written in every branch, so each row leaves with a CAMBIO value.
      loRow["CAMBIO"] = ldCambio;
    }

    /// <summary>
    /// Obtiene el asiento de apertura los datos de los del cierre.
    /// </summary>
    /// <param name="toAsiento"></param>
    /// <returns></returns>
    public bool _AsientoApertura(ref Asientos toAsiento)
    {
      // Builds the definitive opening straight from the prior exercise's closing rows. These must
      // carry the columns that _CreaAsientoApertura reads, and their debit and credit are swapped
      // when posted.
      return _CreaAsientoApertura(ref toAsiento, _DatosCierre);
    }

    /// <summary>
    /// Crea y devuelve el resultado de una operación de creación del asiento de apertura y del asiento de aplicación de pérdidas o ganancias a partir de una lista de líneas de saldos de cierre.
    /// </summary>
    /// <param name="ejercicio">Ejercicio del asiento de apertura a generar.</param>
    /// <param name="lineasParaApertura">Líneas de saldos de cierre del ejercicio.</param>
    /// <returns>Resultado detallado de una operación de creación del asiento de apertura y del asiento de aplicación de pérdidas o ganancias.</returns>
    public ResultadoOperacion CrearAsientoApertura(string ejercicio, List<AsientoCierreRegularizacion.SaldoCierre> lineasParaApertura)
    {
      // Created before the try so that the finally block has a list even on the early returns;
      // months are then closed again from an empty list.
      List<string> lolMesesCerrados = new List<string>();
      try
      {
        // Argument checks return before any month is reopened or any entry is touched.
        if (string.IsNullOrWhiteSpace(ejercicio))
          return new ResultadoOperacion(false, "No se ha especificado ejercicio.");

        if (lineasParaApertura == null || lineasParaApertura.Count() == 0)
          return new ResultadoOperacion(false, "No se han especificado lineas para el asiento de apertura.");

        // Comprobar si ya existe
        bool lbExisteAsientoApertura = Asientos.ContieneAsientoApertura(ejercicio, "") ?? false;

        // Instanciar operación
        bool lbProcesado = true;
        bool lbAsientoAplicacionPerdidasGanancias = true;
        string lcMensajeResultado = "Proceso realizado con éxito";

        // Months closed now are remembered so that the finally block closes exactly those again
        // after every month is opened for posting.
        lolMesesCerrados = MesesCerrados.ObtenerMesesCerrados();
        MesesCerrados.AbrirTodos();

        Asientos loAsiento = new Asientos();
        Asientos loAsientoPerdidasGanancias = new Asientos();

        List<AsientoCierreGenerado> lolAsientosGenerados = new List<AsientoCierreGenerado>();

        //si no existe asiento de apertura o asiento de aplicación, generarlos de forma provisional y renumerar
        int lnExisteApertura = _ExisteAsientoApertura();
        int lnExisteAplicacion = _ExisteAsientoAplicacion();
        // Captured before anything is deleted: if either entry was missing at the start, the new
        // pair is renumbered to 1 and 2 at the end.
        bool lbPrev = lnExisteApertura == 0 || lnExisteAplicacion == 0;

        // This already deletes the current company's existing opening, if any, and keeps a clone
        // of it; a failure here ends with its error text.
        if (_ObtenerAsiento(ref loAsiento, TipoAsiento.Apertura))
        {
          // Crear Líneas del asiento de apertura
          foreach (AsientoCierreRegularizacion.SaldoCierre loRow in lineasParaApertura)
          {
            IAsientosLinea loLinea = loAsiento._AddLinea();
            // Each SaldoCierre passes through InvertirDebeHaber before being written into the new
            // line.
            loRow.InvertirDebeHaber().ToAsientosLinea(loLinea);
            loLinea._Definicion = "ASIENTO APERTURA";
          }

          // Borrar apertura existente
          if (lbExisteAsientoApertura && !Asientos.DeleteAsientoApertura(ejercicio, ""))
            return new ResultadoOperacion(false, "No se ha podido borrar el asiento de apertura previo.");

          // Guardar asiento de apertura
          if (!(lbProcesado = loAsiento._Save()))
          {
            // The opening failed to save, so the application step is not attempted.
            lcMensajeResultado = loAsiento._Mensaje_Error;
          }
          else if(!(lbAsientoAplicacionPerdidasGanancias = _AsientoAplicacionPerdidasGanancias(ref loAsientoPerdidasGanancias)))
          {
            lcMensajeResultado = loAsientoPerdidasGanancias._Mensaje_Error;
          }
          else if(lbPrev)
          {
            // Runs only after both entries saved; when renumbering succeeds, the in-memory numbers
            // are set to the 1 and 2 it produces.
            if (RenumerarAsientos(loAsiento._Numero, loAsientoPerdidasGanancias._Numero, out string mensaje))
            {
              loAsiento._Numero = 1;
              loAsientoPerdidasGanancias._Numero = 2;
            }
            else
            {
              lcMensajeResultado = mensaje;
            }
          }

          // Both saved entries are reported through Datos even when renumbering failed; that
          // failure shows only in the message.
          if (lbProcesado)
          {
            AsientoCierreGenerado loAsientoCierreGenerado = new AsientoCierreGenerado(loAsiento, ejercicio)
            {
              Categoria = "Asiento de apertura",
              Descripcion = "Asiento de apertura"
            };
            lolAsientosGenerados.Add(loAsientoCierreGenerado);
          }
          if (lbAsientoAplicacionPerdidasGanancias)
          {
            AsientoCierreGenerado loAsientoCierreGenerado = new AsientoCierreGenerado(loAsientoPerdidasGanancias, ejercicio)
            {
              Categoria = "Asiento de apertura",
              Descripcion = "Asiento de aplicación de pérdidas o ganancias"
            };
            lolAsientosGenerados.Add(loAsientoCierreGenerado);
          }
        }
        else
        {
          // _ObtenerAsiento could not delete the existing opening; its error text becomes the
          // result message.
          lbProcesado = false;
          lcMensajeResultado = _cErrorMessage;
        }

        return new ResultadoOperacion(lbProcesado, lcMensajeResultado) { Datos = lolAsientosGenerados };
      }
      finally
      {
        // Runs on every exit, including exceptions, so the months closed before the call are
        // closed again.
        MesesCerrados.Cerrar(lolMesesCerrados);
      }
    }

    /// <summary>
    /// Crea el asiento de apertura a partir de una tabla con las columnas CUENTA, NOMBRE, DIVISA, CAMBIO, DEBE, HABER, DEBEDIV, HABERDIV
    /// </summary>
    /// <param name="toAsiento"></param>
    /// <param name="toDatos"></param>
    /// <returns></returns>
    private bool _CreaAsientoApertura(ref Asientos toAsiento, DataTable toDatos)
    {
      // With a null or empty table nothing is deleted and an error is returned.
      if (toDatos != null && toDatos.Rows.Count > 0) // Esto lo hago por si se llama directamente a la función desde fuera de la clase.
      {
        _cErrorMessage = "";
        _ProcessBar.InitGauge(1, 100, String.Format("Creación automática del asiento de apertura"));
        // If the old entry cannot be deleted, _cErrorMessage is already set and nothing is posted.
        if (_ObtenerAsiento(ref toAsiento, TipoAsiento.Apertura))
        {
          // One step per line plus one for saving.
          _ProcessBar.InitGauge(1, toDatos.Rows.Count + 1, String.Format("Creando lineas del asiento apertura "));
          foreach (DataRow loRow in toDatos.Rows)
          {
            IAsientosLinea loLinea = toAsiento._AddLinea();
            loLinea._Cuenta = Convert.ToString(loRow["CUENTA"]);
            loLinea._Definicion = "ASIENTO DE APERTURA";
            loLinea._Divisa = Convert.ToString(loRow["DIVISA"]);
            loLinea._Cambio = Convert.ToDecimal(loRow["CAMBIO"]);
            // Debit and credit are swapped on both the local and foreign amounts: a closing debit
            // of 300 becomes an opening credit of 300.
            loLinea._Debe = Convert.ToDecimal(loRow["HABER"]);
            loLinea._DebeDiv = Convert.ToDecimal(loRow["HABERDIV"]);
            loLinea._Haber = Convert.ToDecimal(loRow["DEBE"]);
            loLinea._HaberDiv = Convert.ToDecimal(loRow["DEBEDIV"]);
            _ProcessBar.Step(String.Format("Apertura de la cuenta {0} ", loLinea._Cuenta));
          }
          _ProcessBar.Step(String.Format("Guardando asiento apertura ", toAsiento._Numero));
          // On a failed save, the clone of the deleted opening is saved again.
          if (!toAsiento._Save())
          {
            if (_oAsientoAntiguo != null) _oAsientoAntiguo._Save();
            _cErrorMessage = "No se ha podido crear el asiento de apertura: " + toAsiento._Mensaje_Error;

          }
        }
      }
      else
      {
        _cErrorMessage = "No hay datos para generar el asiento de apertura";
      }

      return string.IsNullOrEmpty(_cErrorMessage);
    }

    /// <summary>
    /// Runs the requested generation with the given progress bar. Results are reported only through
    /// _ErrorMessage, _InfoMessage and the bar's _Result. Exceptions from the provisional balance
    /// queries still propagate after the months are closed again.
    /// </summary>
    public void _Generar(ProcessBar _oProcess = null)
    {
      bool lbRes = true;
      bool lbNumeracion = true;
      Asientos loAsiento = new Asientos();
      Asientos loAsientoAplicacion = new Asientos();

      List<Asientos> loAsientosNuevos = new List<Asientos>();

      List<string> lolMesesCerrados = new List<string>();
      // Same open-all and close-again pairing as CrearAsientoApertura, restored in the finally
      // block below.
      lolMesesCerrados = MesesCerrados.ObtenerMesesCerrados();
      MesesCerrados.AbrirTodos();

      _cInfoMessage = "";
      // The caller's bar, or null, replaces any earlier one; the getter creates a new bar when it
      // is null.
      _ProcessBar = _oProcess;

      try
      {
        //si no existe asiento de apertura o asiento de aplicación, generarlos de forma provisional y renumerar
        int lnExisteApertura = _ExisteAsientoApertura();
        int lnExisteAplicacion = _ExisteAsientoAplicacion();
        // Computed before generation deletes anything; renumbering is considered only when one of
        // the entries was absent at the start.
        lbNumeracion = lnExisteApertura == 0 || lnExisteAplicacion == 0;

        if (_GenerAsientoApertura)
        {

          // The mode depends on whether the prior exercise has closing rows.
          if (_IsProvisional) lbRes = _AsientoAperturaProvisional(ref loAsiento);
          else lbRes = _AsientoApertura(ref loAsiento);

          if (lbRes) loAsientosNuevos.Add(loAsiento);

        }

        // The application runs only when the opening succeeded or was not requested; lbRes starts
        // true for the latter case.
        if (_GenerarAsientoAplicacionPerdidasGanancias & lbRes)
        {
          lbRes = _AsientoAplicacionPerdidasGanancias(ref loAsientoAplicacion);

          if (lbRes) loAsientosNuevos.Add(loAsientoAplicacion);

        }

        if (loAsientosNuevos.Count > 0)
        {
          // The bar carries back the list of entries that were actually saved.
          _ProcessBar._Result = loAsientosNuevos;
          //hay que renumerar si en ambos caso el numero es menor que lo generado por el proceso.
          if (lbNumeracion)
          {
            // Renumbering is needed only when an entry landed above its target number, for example
            // an opening numbered 5.
            if (loAsiento._Numero > 1 || loAsientoAplicacion._Numero > 2)
            {
              _ProcessBar.InitGauge(1, 3, "Ejecutado proceso de renumeración");
              // On success, the in-memory numbers are set to 1 and 2; on failure, the explanation
              // goes to _InfoMessage rather than _ErrorMessage.
              if (RenumerarAsientos(loAsiento._Numero, loAsientoAplicacion._Numero, out string lcMessErr))
              {
                loAsiento._Numero = 1;
                loAsientoAplicacion._Numero = 2;
                _ProcessBar.Step();
              }
              else
                _cInfoMessage = lcMessErr;

              _ProcessBar.Step();
            }

          }
        }

      }
      finally
      {
        MesesCerrados.Cerrar(lolMesesCerrados);
      }
    }

    private bool RenumerarAsientos(int numeroAsientoApertura, int numeroAsientoAplicacion, out string mensaje)
    {
      mensaje = string.Empty;

      // Below these thresholds, no renumbering process runs and the method returns true with an
      // empty message.
      if (numeroAsientoApertura > 1 || numeroAsientoAplicacion > 2)
      {
        _ProcessBar.Step();


        // The renumbering process is run as a whole; its own error text is appended to the message
        // when it fails.
        RenumeracionAsientos loRen = new RenumeracionAsientos();
        if (!loRen._Execute_Process())
        {
          // No de han podido renumerar los asientos.
          string lcMensajeRenumeracionApertura = string.Format("El asiento de apertura se ha creado con el número {0}", numeroAsientoApertura);
          string lcMensajeRenumeracionAplicacionPerdidasGanancias = string.Format("El asiento de aplicación se ha creado con el número {0}", numeroAsientoAplicacion);
          string lcMensajeRenumeracionAperturaAplicacionPerdidasGanancias = string.Format("El asiento de apertura se ha creado con el número {0} y el asiento de aplicación se ha creado con el número {1}", numeroAsientoApertura, numeroAsientoAplicacion);

          // The message mentions both entries when both were requested, only the opening when that
          // alone was requested, and otherwise only the application.
          mensaje = _GenerAsientoApertura ? (_GenerarAsientoAplicacionPerdidasGanancias ? lcMensajeRenumeracionAperturaAplicacionPerdidasGanancias : lcMensajeRenumeracionApertura) : lcMensajeRenumeracionAplicacionPerdidasGanancias;
          mensaje = string.Format("{0}, ya que no se ha podido ejecutar el proceso de renumeración.{1}({2}) ", mensaje, Environment.NewLine, loRen._Error_Message);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Hands this instance to the form, so the form's settings and actions work on the same flags
    /// and caches.
    /// </summary>
    public void _Show()
    {
      frmAsientoApertura lofrm = new frmAsientoApertura(this);
      lofrm._ShowDialog();
    }

    /// <summary>
    /// Checks, in order: consolidated company, prior exercise present, unbalanced prior entries
    /// (provisional only), opening present when only the application is requested, accounts missing
    /// from this exercise, account code length, 120/121 accounts, and confirmation to overwrite.
    /// Errors are sentence endings that get a prefix at the end. It can show dialogs and clear the
    /// application flag.
    /// </summary>
    public bool _Valida()
    {
      int lnErr = 0;
      bool lbRes = true;
      _cErrorMessage = "";
      // Only the first failing condition is recorded; each message starts with a space or a period
      // so it reads on from the prefix added at the end.
      if (EW_GLOBAL._Empresa._EsConsolidada) _cErrorMessage = " en empresas consolidadas.";
      else if (!_ExisteEjercicioAnterior()) _cErrorMessage = ". No existe ningún ejercicio anterior del que recuperar los datos.";
      else
      {
        if (_GenerAsientoApertura && _IsProvisional)
        {
          // Unbalanced entries are checked only for the provisional opening, because it rebuilds
          // balances from every prior movement.
          if ((lnErr = _AsientosDescuadrados()) > 0)
          {
            _cErrorMessage = (lnErr > 1 ? String.Format(". Se han localizado {0} asientos descuadrados", lnErr) : ". Se ha localizado 1 asiento descuadrado");
            _cErrorMessage = String.Format("{0} en el ejercicio anterior. Imposible realizar el asiento de apertura provisional.{1}Utilice la opción de revisión de asientos en el ejercicio anterior para comprobar los posibles errores. ", _cErrorMessage, Environment.NewLine);
          }
        }
        else if (!_GenerAsientoApertura && _GenerarAsientoAplicacionPerdidasGanancias && _ExisteAsientoApertura() == 0)
        { 
          //Si solo se quiere generar la aplicacion de pg, debe existir el asiento de apertura
          _cErrorMessage = $" porque no existe asiento de apertura";
        }
      }

      // The account checks run only while no error exists, and they block only when the opening is
      // requested.
      DataTable loCuentasSaldos;
      if (String.IsNullOrEmpty(_cErrorMessage))
      {
        loCuentasSaldos = _ValidarCuentasPorEjercicio();
        if (_GenerAsientoApertura && loCuentasSaldos.Rows.Count > 0)
        {
          // Distinct is needed because the closing-entry query returns one row per movement, so an
          // account can repeat.
          List<string> lolCuentasError = loCuentasSaldos.AsEnumerable().Select(loRow => Convert.ToString(loRow["CODIGO"]).Trim()).Distinct().ToList();
          _cErrorMessage = string.Format(" porque hay cuentas del ejercicio {0} ({2}) necesarias para la apertura que no existen en el ejercicio {1}.{3}{3}Antes de crear la apertura debe traspasar dichas cuentas en el ejercicio {1}.",
            Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["ANY"]).Trim(), DB.Ejercicio_EW, string.Join(", ", lolCuentasError), Environment.NewLine);

        }
      }

      if (String.IsNullOrEmpty(_cErrorMessage))
      {
        loCuentasSaldos = _ValidarLongitudCuentas();
        if (_GenerAsientoApertura && loCuentasSaldos.Rows.Count > 0)
        {
          List<string> lolCuentasError = loCuentasSaldos.AsEnumerable().Select(loRow => Convert.ToString(loRow["CODIGO"]).Trim()).Distinct().ToList();
          _cErrorMessage = string.Format(" porque hay cuentas del ejercicio {0} ({2}) necesarias para la apertura que no tienen la longitud correcta.{3}{3}Antes de crear la apertura debe revisar las cuentas en el ejercicio {0}.",
            Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["ANY"]).Trim(), DB.Ejercicio_EW, string.Join(", ", lolCuentasError), Environment.NewLine);
        }
      }

      if (String.IsNullOrEmpty(_cErrorMessage))
      {
        // Both steps can open dialogs. Answering No makes lbRes false while _cErrorMessage stays
        // empty, so the caller gets false with no error text.
        lbRes = _ValidarCuentasAplicacion();
        lbRes = lbRes && _ExistenAsientosAperturaAplicacion();
      }

      if (!String.IsNullOrEmpty(_cErrorMessage))
      {
        string lcCuenta;
        if (_GenerarAsientoAplicacionPerdidasGanancias && _GenerAsientoApertura)
          lcCuenta = string.Format("No se puede crear el asiento de apertura {0} ni el asiento de aplicación de pérdidas o ganancias", (_IsProvisional ? "provisional" : "definitivo"));
        else if (_GenerAsientoApertura)
          lcCuenta = string.Format("No se puede crear el asiento de apertura {0}", (_IsProvisional ? "provisional" : "definitivo"));
        else
          lcCuenta = "No se puede crear el asiento de aplicación de pérdidas o ganancias";

        // Example: a consolidated company with both entries and a provisional opening gives "No se
        // puede crear el asiento de apertura provisional ni el asiento de aplicación de pérdidas o
        // ganancias en empresas consolidadas."
        _cErrorMessage = string.Format("{0}{1}", lcCuenta, _cErrorMessage);
      }

      // Both a recorded error and a declined dialog make validation fail.
      lbRes = lbRes && String.IsNullOrEmpty(_cErrorMessage);
      return lbRes;
    }

    /// <summary>
    /// Lists prior-exercise account codes whose length differs from the wn_digitos length. It
    /// checks only the accounts the opening would post: in provisional mode those with a nonzero
    /// foreign balance in the period, otherwise those on closing movements.
    /// </summary>
    private DataTable _ValidarLongitudCuentas()
    {
      string lcSql;
      DataTable loDtCuentas = new DataTable();

      int lnLen = EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);

      if (_IsProvisional)
      {
        // Esto lo hago así para que el as400 no genere la consulta con un LEFT.
        lcSql = string.Format("SELECT CODIGO FROM {0} INNER JOIN ",
          DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "CUENTAS"));
        // The HAVING clause uses the foreign-currency columns, matching the grouping filter in
        // _ObtenerSaldos.
        lcSql += string.Format("(SELECT CUENTA FROM {0} asi WHERE EMPRESA = {1} {2}  GROUP BY CUENTA HAVING SUM(asi.debediv) - SUM(asi.haberDiv) <> 0) e ON e.CUENTA = CODIGO ",
          DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "ASIENTOS"), DB.SQLString(_CodigoEmpresa), _FiltroFecha("asi"));
        lcSql += string.Format("WHERE LEN(CODIGO) <> {0} ", lnLen);
      }
      else
      {
        // Esto lo hago así para que el as400 no genere la consulta con un LEFT.

        lcSql = string.Format("SELECT CODIGO FROM {0} INNER JOIN ",
          DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "CUENTAS"));
        // Definitive mode checks every account on a closing movement, one row per movement.
        lcSql += string.Format("(SELECT CUENTA FROM {0} asi WHERE EMPRESA = {1} AND TIPO = '{2}' ) e ON e.CUENTA = CODIGO  ",
          DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "ASIENTOS"), DB.SQLString(_CodigoEmpresa), Convert.ToInt32(eTipoMovimientoAsiento.Cierre));
        lcSql += string.Format("WHERE LEN(CODIGO) <> {0} ", lnLen);
      }

      DB.SQLExec(lcSql, ref loDtCuentas, 0, false);
      return loDtCuentas;
    }

    /// <summary>
    /// Lists prior-exercise accounts the opening would post that are missing from the current
    /// exercise's GESTION CUENTAS. It uses the same provisional and definitive account sets as
    /// _ValidarLongitudCuentas and returns an empty table when there is no prior exercise.
    /// </summary>
    private DataTable _ValidarCuentasPorEjercicio()
    {
      string lcSql = "";
      DataTable loDtCuentas = new DataTable();
      if (_ConfigEjercicioAnterior.Rows.Count > 0)
      {
        if (_IsProvisional)
        {
          lcSql = String.Format("SELECT CODIGO FROM {0} INNER JOIN ",
            DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "CUENTAS"));
          lcSql += String.Format("(SELECT CUENTA FROM {0} asi WHERE EMPRESA = {1} {2}  GROUP BY CUENTA HAVING SUM(asi.debediv) - SUM(asi.haberDiv) <> 0) e ON e.CUENTA = CODIGO ",
                   DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "ASIENTOS"), DB.SQLString(_CodigoEmpresa), _FiltroFecha("asi"));
          lcSql += String.Format("WHERE CUENTA NOT IN (SELECT CODIGO FROM {0})", DB.SQLDatabase("GESTION", "CUENTAS"));
        }
        else
        {
          lcSql = String.Format("SELECT CODIGO FROM {0} INNER JOIN ",
            DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "CUENTAS"));
          lcSql += String.Format("(SELECT CUENTA FROM {0} asi WHERE EMPRESA = {1} AND TIPO = '{2}' ) e ON e.CUENTA = CODIGO  ",
            DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "ASIENTOS"), DB.SQLString(_CodigoEmpresa), Convert.ToInt32(eTipoMovimientoAsiento.Cierre));
          lcSql += String.Format("WHERE CUENTA NOT IN (SELECT CODIGO FROM {0})", DB.SQLDatabase("GESTION", "CUENTAS"));
        }
        DB.SQLExec(lcSql, ref loDtCuentas, 0, false);

      }
      return loDtCuentas;
    }

    /// <summary>
    /// Checks only when the application is requested. With the opening also requested, a missing
    /// 120 or 121 account prompts the user: Yes drops the application, No fails without error text.
    /// With only the application requested, the missing account is an error.
    /// </summary>
    private bool _ValidarCuentasAplicacion()
    {

      if (_GenerarAsientoAplicacionPerdidasGanancias)
      {
        // Reading these properties runs the account lookup if the codes are still empty.
        if (String.IsNullOrEmpty(_CuentaRemanenteAcreedor) || String.IsNullOrEmpty(_CuentaRemanenteDeudor))
        {
          string lcMess;
          if (String.IsNullOrEmpty(_CuentaRemanenteAcreedor) && String.IsNullOrEmpty(_CuentaRemanenteDeudor))
            lcMess = " porque no existe la cuenta (120 - Remanente) ni la cuenta (121 - Resultados negativos de ejercicios anteriores).";
          else
            lcMess = String.Format(" porque no existe la cuenta {0}. ", (String.IsNullOrEmpty(_CuentaRemanenteAcreedor) ? "(120 - Remanente)" : " (121 - Resultados negativos de ejercicios anteriores)"));

          if (_GenerAsientoApertura)
          {
            lcMess = String.Format("No se puede generar el asiento de aplicación de pérdidas o ganancias {0}{1}{1}¿Desea continuar y generar el asiento de apertura {2}? ", lcMess, Environment.NewLine, (_IsProvisional ? "provisional" : "definitivo"));
            if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMess, "Validación cuentas", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
              _GenerarAsientoAplicacionPerdidasGanancias = false;
            else
              return false;
          }
          else
          {
            _cErrorMessage = lcMess;
            return false;
          }
        }
      }

      return true;
    }

    private bool _ExistenAsientosAperturaAplicacion()
    {
      int lnNumApertura = 0;
      int lnNumAplicacion = 0;
      string lcMsgAUno;
      string lcMsgATres;

      bool lbExisteApertura = false;
      bool lbExisteAplicacion = false;

      // Each existence query runs only for a requested entry, so an existing entry that will not
      // be regenerated triggers no prompt.
      lbExisteApertura = _GenerAsientoApertura && ((lnNumApertura = _ExisteAsientoApertura()) > 0);
      lbExisteAplicacion = _GenerarAsientoAplicacionPerdidasGanancias && ((lnNumAplicacion = _ExisteAsientoAplicacion()) > 0);

      if (lbExisteApertura || lbExisteAplicacion)
      {
        if (lbExisteApertura && lbExisteAplicacion)
        {
          lcMsgATres = "No se pueden crear los asientos";
          lcMsgAUno = String.Format("Ya existen los asientos de apertura con número {0} y de aplicación de pérdidas o ganancias con número {1} en el ejercicio actual.{2}{2}Si continua con el proceso se eliminarán los asientos existentes y se crearán de nuevo.{2}{2}¿Desea continuar? ", lnNumApertura, lnNumAplicacion, Environment.NewLine);
        }
        else if (!lbExisteApertura && lbExisteAplicacion)
        {
          lcMsgATres = "No se puede crear el asiento de aplicación de pérdidas o ganancias";
          lcMsgAUno = String.Format("Ya existe un asiento de aplicación de pérdidas o ganancias con número {1} en el ejercicio actual.{0}{0}Si continua con el proceso se eliminará el asiento de aplicación de pérdidas o ganancias existente y se creará de nuevo.{0}{0}¿Desea continuar? ", Environment.NewLine, lnNumAplicacion);
        }
        else
        {
          lcMsgATres = "No se puede crear el asiento de apertura";
          lcMsgAUno = String.Format("Ya existe un asiento de apertura con número {1} en el ejercicio actual.{0}{0}Si continua con el proceso se eliminará el asiento de apertura existente y se creará de nuevo.{0}{0}¿Desea continuar? ", Environment.NewLine, lnNumApertura);
        }

        // The default button is No; declining stops validation without setting an error message.
        if (DialogResult.No == FUNCTIONS._MessageBox(lcMsgAUno, lcMsgATres, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)) return false;
      }
      return true;
    }

    /// <summary>
    /// Number of this company's opening entry (TIPO 1) in the current exercise, or 0 when there is
    /// none.
    /// </summary>
    private int _ExisteAsientoApertura()
    {
      return _ExisteAsiento("AND TIPO = 1");
    }

    private int _ExisteAsientoAplicacion()
    {
      return _ExisteAsiento("AND TIPO = 4");
    }

    /// <summary>
    /// Returns the number from the first matching row, or 0. The query has no ORDER BY, so if
    /// several entries match, which number is returned is up to the database.
    /// </summary>
    private int _ExisteAsiento(string tcCond)
    {
      int lnNum = 0;
      DataTable loDt = new DataTable();
      DB.SQLExec(string.Format("SELECT NUMERO FROM {0} WHERE EMPRESA = {1} {2}  ", DB.SQLDatabase("GESTION", "ASIENTOS"), DB.SQLString(_CodigoEmpresa), tcCond), ref loDt, 0, false);
      if (loDt.Rows.Count > 0)
        lnNum = Convert.ToInt32(loDt.Rows[0]["numero"]);
      return lnNum;
    }

    /// <summary>
    /// Counts the prior-period entry numbers whose debit minus credit, rounded to wn_Decimales
    /// places, is not zero. It returns 0 when there is no prior exercise.
    /// </summary>
    private int _AsientosDescuadrados()
    {
      string lcSql;
      DataTable loDt = new DataTable();
      if (_ConfigEjercicioAnterior.Rows.Count > 0)
      {
        lcSql = DB.SQLDatabaseReal(Convert.ToString(_ConfigEjercicioAnterior.Rows[0]["CONEXION"]), "ASIENTOS");
        // Rounding keeps tiny residues below the configured precision from counting as unbalanced.
        DB.SQLExec(string.Format("SELECT numero, SUM(debe - haber) as saldo FROM {0} WHERE EMPRESA = {1} {3} GROUP BY numero HAVING ROUND(SUM(debe - haber), {2}) != 0", lcSql, DB.SQLString(_CodigoEmpresa), EW_GLOBAL._GetVariable("wn_Decimales"), _FiltroFecha("")), ref loDt, 0, false);
      }
      return loDt.Rows.Count;
    }

    /// <summary>
    /// True when the EJERCICI lookup found a row for the previous year.
    /// </summary>
    private bool _ExisteEjercicioAnterior()
    {
      return _ConfigEjercicioAnterior.Rows.Count > 0;
    }

    /// <summary>
    /// True when the company's MESES table marks as closed the month whose CODIGO equals the month
    /// number of the given date.
    /// </summary>
    private bool _MesCerrado(DateTime? toFecha)
    {
      DataTable loDt = new DataTable();
      DB.SQLExec(String.Format(@"SELECT * FROM {0} WHERE EMPRESA = {1} " + "AND CERRADO = {2} AND CODIGO = {3}", DB.SQLDatabase("GESTION", "MESES"), DB.SQLString(_CodigoEmpresa), DB.SQLTrue(), toFecha?.Month), ref loDt, 0, false);
      return loDt.Rows.Count > 0;
    }

    #endregion Metodos de la Clase

  }

}
