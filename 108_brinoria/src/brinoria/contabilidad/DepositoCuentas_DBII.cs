/*
 * Loads, edits and saves one company's figures for thirteen fixed epigraph codes, each a row in
 * DC_DBII that holds a current-year amount (Ejercicio) and a prior-year amount (Ejercicioa). _Load
 * reads the company's rows, writing zeroed rows first if none exist, and _Save writes the amounts
 * back with one UPDATE per code. RecalcularValoresFormulas fills three amounts from user-editable
 * formulas kept in DC_FOR. ParsearFormulaCalculoSaldos turns each formula into signed account
 * roots, and CalcularSaldoCuentasPorRaiz sums ledger entries for each root. The same method also
 * works out the PeriodoMedioPago pair from fixed roots, and RecalcularTotales keeps the two total
 * rows equal to the sums of their parts.
 */
namespace brinoria.contabilidad
{
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.contabilidad;
using brinoria.contabilidad.Form;
using brinoria.db;
using brinoria.@global;
using brinoria.functions.Clases;

/// <summary>
/// Builds on ewMante, which gets its key, database, table, screen and form type from
/// inicializarConstructor. Between _Load and _Save the amounts live only in the private fields, so
/// edits made through the properties are lost unless _Save runs.
/// </summary>
public class DepositoCuentas_DBII : ewMante
{
	/// <summary>
	/// The code properties select which DC_DBII row each amount belongs to. _Load overwrites all of
	/// them with fixed values, so a value set here only lasts until the next load or cancel.
	/// </summary>
	public string _CodigoSaldoPyG
	{
		get {return __CodigoSaldoPyG;}
		set {__CodigoSaldoPyG = value;}
	}
	
	public string _CodigoRemanente
	{
		get {return __CodigoRemanente;}
		set {__CodigoRemanente = value;}
	}
	
	public string _CodigoReservasVoluntarias
	{
		get {return __CodigoReservasVoluntarias;}
		set {__CodigoReservasVoluntarias = value;}
	}
	
	public string _CodigoOtrasReservas
	{
		get {return __CodigoOtrasReservas;}
		set {__CodigoOtrasReservas = value;}
	}
	
	public string _CodigoTotalBaseReparto
	{
		get {return __CodigoTotalBaseReparto;}
		set {__CodigoTotalBaseReparto = value;}
	}
	
	public string _CodigoReservaLegal
	{
		get {return __CodigoReservaLegal;}
		set {__CodigoReservaLegal = value;}
	}
	
	public string _CodigoReservasEspeciales
	{
		get {return __CodigoReservasEspeciales;}
		set {__CodigoReservasEspeciales = value;}
	}
	
	public string _CodigoReservasVoluntariasAplicacion
	{
		get {return __CodigoReservasVoluntariasAplicacion;}
		set {__CodigoReservasVoluntariasAplicacion = value;}
	}
	
	public string _CodigoDividendos
	{
		get {return __CodigoDividendos;}
		set {__CodigoDividendos = value;}
	}
	
	public string _CodigoRemanenteOtros
	{
		get {return __CodigoRemanenteOtros;}
		set {__CodigoRemanenteOtros = value;}
	}
	
	public string _CodigoCompensacionEjeAnt
	{
		get {return __CodigoCompensacionEjeAnt;}
		set {__CodigoCompensacionEjeAnt = value;}
	}
	
	public string _CodigoTotalAplicacion
	{
		get {return __CodigoTotalAplicacion;}
		set {__CodigoTotalAplicacion = value;}
	}
	
	public string _CodigoPeriodoMedioPago
	{
		get {return __CodigoPeriodoMedioPago;}
		set {__CodigoPeriodoMedioPago = value;}
	}
	
	/// <summary>
	/// Current-year amount of the code in _CodigoSaldoPyG. _Save writes it to the Ejercicio column,
	/// and RecalcularValoresFormulas replaces it with the result of the stored formula.
	/// </summary>
	public decimal _SaldoPyGEjercicio
	{
		get {return __SaldoPyGEjercicio;}
		set {__SaldoPyGEjercicio = value;}
	}
	
	public decimal _RemanenteEjercicio
	{
		get {return __RemanenteEjercicio;}
		set {__RemanenteEjercicio = value;}
	}
	
	public decimal _ReservasVoluntariasEjercicio
	{
		get {return __ReservasVoluntariasEjercicio;}
		set {__ReservasVoluntariasEjercicio = value;}
	}
	
	public decimal _OtrasReservasEjercicio
	{
		get {return __OtrasReservasEjercicio;}
		set {__OtrasReservasEjercicio = value;}
	}
	
	/// <summary>
	/// Derived value: RecalcularTotales overwrites it with Saldo PyG + Remanente + Reservas
	/// voluntarias + Otras reservas, so anything set here is lost on the next recalculation.
	/// </summary>
	public decimal _TotalBaseRepartoEjercicio
	{
		get {return __TotalBaseRepartoEjercicio;}
		set {__TotalBaseRepartoEjercicio = value;}
	}
	
	public decimal _ReservaLegalEjercicio
	{
		get {return __ReservaLegalEjercicio;}
		set {__ReservaLegalEjercicio = value;}
	}
	
	public decimal _ReservasEspecialesEjercicio
	{
		get {return __ReservasEspecialesEjercicio;}
		set {__ReservasEspecialesEjercicio = value;}
	}
	
	public decimal _ReservasVoluntariasAplicacionEjercicio
	{
		get {return __ReservasVoluntariasAplicacionEjercicio;}
		set {__ReservasVoluntariasAplicacionEjercicio = value;}
	}
	
	public decimal _DividendosEjercicio
	{
		get {return __DividendosEjercicio;}
		set {__DividendosEjercicio = value;}
	}
	
	public decimal _RemanenteOtrosEjercicio
	{
		get {return __RemanenteOtrosEjercicio;}
		set {__RemanenteOtrosEjercicio = value;}
	}
	
	public decimal _CompensacionEjeAntEjercicio
	{
		get {return __CompensacionEjeAntEjercicio;}
		set {__CompensacionEjeAntEjercicio = value;}
	}
	
	/// <summary>
	/// Derived value: RecalcularTotales overwrites it with the sum of the six application amounts,
	/// from Reserva legal through Compensación.
	/// </summary>
	public decimal _TotalAplicacionEjercicio
	{
		get {return __TotalAplicacionEjercicio;}
		set {__TotalAplicacionEjercicio = value;}
	}
	
	/// <summary>
	/// Computed only in RecalcularValoresFormulas, from the balances of roots 40, 41, 60 and 62,
	/// and not from a stored formula.
	/// </summary>
	public decimal _PeriodoMedioPagoEjercicio
	{
		get {return __PeriodoMedioPagoEjercicio;}
		set {__PeriodoMedioPagoEjercicio = value;}
	}

	/// <summary>
	/// The ...EjercicioAnt properties mirror the current-year ones for the prior year. _Save writes
	/// them to the Ejercicioa column.
	/// </summary>
	public decimal _SaldoPyGEjercicioAnt
	{
		get {return __SaldoPyGEjercicioAnt;}
		set {__SaldoPyGEjercicioAnt = value;}
	}
	
	public decimal _RemanenteEjercicioAnt
	{
		get {return __RemanenteEjercicioAnt;}
		set {__RemanenteEjercicioAnt = value;}
	}
	
	public decimal _ReservasVoluntariasEjercicioAnt
	{
		get {return __ReservasVoluntariasEjercicioAnt;}
		set {__ReservasVoluntariasEjercicioAnt = value;}
	}
	
	public decimal _OtrasReservasEjercicioAnt
	{
		get {return __OtrasReservasEjercicioAnt;}
		set {__OtrasReservasEjercicioAnt = value;}
	}
	
	public decimal _TotalBaseRepartoEjercicioAnt
	{
		get {return __TotalBaseRepartoEjercicioAnt;}
		set {__TotalBaseRepartoEjercicioAnt = value;}
	}
	
	public decimal _ReservaLegalEjercicioAnt
	{
		get {return __ReservaLegalEjercicioAnt;}
		set {__ReservaLegalEjercicioAnt = value;}
	}
	
	public decimal _ReservasEspecialesEjercicioAnt
	{
		get {return __ReservasEspecialesEjercicioAnt;}
		set {__ReservasEspecialesEjercicioAnt = value;}
	}
	
	public decimal _ReservasVoluntariasAplicacionEjercicioAnt
	{
		get {return __ReservasVoluntariasAplicacionEjercicioAnt;}
		set {__ReservasVoluntariasAplicacionEjercicioAnt = value;}
	}
	
	public decimal _DividendosEjercicioAnt
	{
		get {return __DividendosEjercicioAnt;}
		set {__DividendosEjercicioAnt = value;}
	}
	
	public decimal _RemanenteOtrosEjercicioAnt
	{
		get {return __RemanenteOtrosEjercicioAnt;}
		set {__RemanenteOtrosEjercicioAnt = value;}
	}
	
	public decimal _CompensacionEjeAntEjercicioAnt
	{
		get {return __CompensacionEjeAntEjercicioAnt;}
		set {__CompensacionEjeAntEjercicioAnt = value;}
	}
	
	public decimal _TotalAplicacionEjercicioAnt
	{
		get {return __TotalAplicacionEjercicioAnt;}
		set {__TotalAplicacionEjercicioAnt = value;}
	}
	
	public decimal _PeriodoMedioPagoEjercicioAnt
	{
		get {return __PeriodoMedioPagoEjercicioAnt;}
		set {__PeriodoMedioPagoEjercicioAnt = value;}
	}

internal global::brinoria.contabilidad.DepositoCuentas _parent_Biz_Rule;
	/// <summary>
	/// DefaultValue is only metadata for designers and serializers and does not set the field. The
	/// strings stay null and the decimals stay 0 until _Load assigns them.
	/// </summary>
	[DefaultValue("")]
	private string __CodigoSaldoPyG;
	[DefaultValue("")]
	private string __CodigoRemanente;
	[DefaultValue("")]
	private string __CodigoReservasVoluntarias;
	[DefaultValue("")]
	private string __CodigoOtrasReservas;
	[DefaultValue("")]
	private string __CodigoTotalBaseReparto;
	[DefaultValue("")]
	private string __CodigoReservaLegal;
	[DefaultValue("")]
	private string __CodigoReservasEspeciales;
	[DefaultValue("")]
	private string __CodigoReservasVoluntariasAplicacion;
	[DefaultValue("")]
	private string __CodigoDividendos;
	[DefaultValue("")]
	private string __CodigoRemanenteOtros;
	[DefaultValue("")]
	private string __CodigoCompensacionEjeAnt;
	[DefaultValue("")]
	private string __CodigoTotalAplicacion;
	[DefaultValue("")]
	private string __CodigoPeriodoMedioPago;
	/// <summary>
	/// Current-year amounts, one field per code, all read and written by _Load and _Save.
	/// </summary>
	[DefaultValue(0)]
	private decimal __SaldoPyGEjercicio;
	[DefaultValue(0)]
	private decimal __RemanenteEjercicio;
	[DefaultValue(0)]
	private decimal __ReservasVoluntariasEjercicio;
	[DefaultValue(0)]
	private decimal __OtrasReservasEjercicio;
	[DefaultValue(0)]
	private decimal __TotalBaseRepartoEjercicio;
	[DefaultValue(0)]
	private decimal __ReservaLegalEjercicio;
	[DefaultValue(0)]
	private decimal __ReservasEspecialesEjercicio;
	[DefaultValue(0)]
	private decimal __ReservasVoluntariasAplicacionEjercicio;
	[DefaultValue(0)]
	private decimal __DividendosEjercicio;
	[DefaultValue(0)]
	private decimal __RemanenteOtrosEjercicio;
	[DefaultValue(0)]
	private decimal __CompensacionEjeAntEjercicio;
	[DefaultValue(0)]
	private decimal __TotalAplicacionEjercicio;
	[DefaultValue(0)]
	private decimal __PeriodoMedioPagoEjercicio;
	/// <summary>
	/// Prior-year amounts, stored in the Ejercicioa column.
	/// </summary>
	[DefaultValue(0)]
	private decimal __SaldoPyGEjercicioAnt;
	[DefaultValue(0)]
	private decimal __RemanenteEjercicioAnt;
	[DefaultValue(0)]
	private decimal __ReservasVoluntariasEjercicioAnt;
	[DefaultValue(0)]
	private decimal __OtrasReservasEjercicioAnt;
	[DefaultValue(0)]
	private decimal __TotalBaseRepartoEjercicioAnt;
	[DefaultValue(0)]
	private decimal __ReservaLegalEjercicioAnt;
	[DefaultValue(0)]
	private decimal __ReservasEspecialesEjercicioAnt;
	[DefaultValue(0)]
	private decimal __ReservasVoluntariasAplicacionEjercicioAnt;
	[DefaultValue(0)]
	private decimal __DividendosEjercicioAnt;
	[DefaultValue(0)]
	private decimal __RemanenteOtrosEjercicioAnt;
	[DefaultValue(0)]
	private decimal __CompensacionEjeAntEjercicioAnt;
	[DefaultValue(0)]
	private decimal __TotalAplicacionEjercicioAnt;
	[DefaultValue(0)]
	private decimal __PeriodoMedioPagoEjercicioAnt;

/// <summary>
/// Field initializers run before the constructor body, so _Load can use these values. They are read
/// once per instance, so a later change to wc_empresa or wc_any is not picked up.
/// </summary>
internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
internal string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();

/// <summary>
/// The order matters here: inicializarConstructor resets _Codigo to its empty default, so the
/// company code must be assigned after it and before _Load.
/// </summary>
public DepositoCuentas_DBII()
{
	inicializarConstructor();
	_Codigo = _lcEmpresa;
	_Load();
}

/// <summary>
/// tcCodigo defaults to the empty string, and the constructor passes nothing, so _Codigo is always
/// blanked here before the constructor sets it.
/// </summary>
private void inicializarConstructor( string tcCodigo = "")
{
	_Clave = "CODIGO,CODIGODC";
	_DataBase = "GESTION";
	_Tabla = "DC_DBI";
	_Pantalla = "DEPOCUEN";
	_FormManteBaseType = typeof(frmDepositoCuentas);
	_Codigo = tcCodigo;
}

/// <summary>
/// Reads the current company's rows, then either seeds the table or copies both amounts of every
/// code into the fields. Calling it again throws away any unsaved edits, which is what _Cancel
/// relies on.
/// </summary>
public override void _Load()
{
	_Pantalla = "DEPOCUEN";
	
	var datos = new DataTable();
	
	DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "DC_DBII") + " WHERE codigo = " + DB.SQLString(_lcEmpresa), ref datos);
	
	// The codes are fixed on every load, before either branch runs. Both the insert branch and the
	// lookups depend on them being set first.
	__CodigoSaldoPyG = "91000";
	__CodigoRemanente = "91001";
	__CodigoReservasVoluntarias = "91002";
	__CodigoOtrasReservas = "91003";
	__CodigoTotalBaseReparto = "91004";
	__CodigoReservaLegal = "91005";
	__CodigoReservasEspeciales = "91007";
	__CodigoReservasVoluntariasAplicacion = "91008";
	__CodigoDividendos = "91009";
	__CodigoRemanenteOtros = "91010";
	__CodigoCompensacionEjeAnt = "91011";
	__CodigoTotalAplicacion = "91012";
	__CodigoPeriodoMedioPago = "94705";
	
	
	// Zero rows means this company has never been initialised. One row per code is then inserted
	// with zero amounts, so later loads and the UPDATEs in _Save find their rows.
	if(datos != null && datos.Rows.Count == 0)
	{
		// {0} receives the epigraph code and {1} the code from ObtenerCodigoIS, which is empty for
		// six of the thirteen codes.
		string sqlInsertEpigrafe = "INSERT INTO " + DB.SQLDatabase("GESTION", "DC_DBII") + " (Codigo, CodigoDC, CodigoIS, Ejercicio, Ejercicioa) VALUES(" + DB.SQLString(_lcEmpresa) + ", '{0}', '{1}', 0, 0)";
		
		
		__SaldoPyGEjercicio = __SaldoPyGEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoSaldoPyG, ObtenerCodigoIS(__CodigoSaldoPyG)));
			
		__RemanenteEjercicio = __RemanenteEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoRemanente, ObtenerCodigoIS(__CodigoRemanente)));
		
		__ReservasVoluntariasEjercicio = __ReservasVoluntariasEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoReservasVoluntarias, ObtenerCodigoIS(__CodigoReservasVoluntarias)));
		
		__OtrasReservasEjercicio = __OtrasReservasEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoOtrasReservas, ObtenerCodigoIS(__CodigoOtrasReservas)));
		
		__TotalBaseRepartoEjercicio = __TotalBaseRepartoEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoTotalBaseReparto, ObtenerCodigoIS(__CodigoTotalBaseReparto)));
		
		__ReservaLegalEjercicio = __ReservaLegalEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoReservaLegal, ObtenerCodigoIS(__CodigoReservaLegal)));
		
		__ReservasEspecialesEjercicio = __ReservasEspecialesEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoReservasEspeciales, ObtenerCodigoIS(__CodigoReservasEspeciales)));
		
		__ReservasVoluntariasAplicacionEjercicio = __ReservasVoluntariasAplicacionEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoReservasVoluntariasAplicacion, ObtenerCodigoIS(__CodigoReservasVoluntariasAplicacion)));
		
		__DividendosEjercicio = __DividendosEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoDividendos, ObtenerCodigoIS(__CodigoDividendos)));
		
		__RemanenteOtrosEjercicio = __RemanenteOtrosEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoRemanenteOtros, ObtenerCodigoIS(__CodigoRemanenteOtros)));

		__CompensacionEjeAntEjercicio = __CompensacionEjeAntEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoCompensacionEjeAnt, ObtenerCodigoIS(__CodigoCompensacionEjeAnt)));
		
		__TotalAplicacionEjercicio = __TotalAplicacionEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoTotalAplicacion, ObtenerCodigoIS(__CodigoTotalAplicacion)));
		
		__PeriodoMedioPagoEjercicio = __PeriodoMedioPagoEjercicioAnt = 0;
		DB.SQLExec(string.Format(sqlInsertEpigrafe, __CodigoPeriodoMedioPago, ObtenerCodigoIS(__CodigoPeriodoMedioPago)));
	}
	else
	{
		// First() throws InvalidOperationException if any of the thirteen codes has no row. A
		// company with only some rows present therefore fails to load.
		var rowSaldoPyG = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoSaldoPyG).First();
		// Convert.ToDecimal throws on a DBNull amount, so both columns are expected to hold a
		// value.
		__SaldoPyGEjercicio = Convert.ToDecimal(rowSaldoPyG["Ejercicio"]);
		__SaldoPyGEjercicioAnt = Convert.ToDecimal(rowSaldoPyG["Ejercicioa"]);
		
		var rowRemanente = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoRemanente).First();
		__RemanenteEjercicio = Convert.ToDecimal(rowRemanente["Ejercicio"]);
		__RemanenteEjercicioAnt = Convert.ToDecimal(rowRemanente["Ejercicioa"]);
		
		var rowReservasVoluntarias = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoReservasVoluntarias).First();
		__ReservasVoluntariasEjercicio = Convert.ToDecimal(rowReservasVoluntarias["Ejercicio"]);
		__ReservasVoluntariasEjercicioAnt = Convert.ToDecimal(rowReservasVoluntarias["Ejercicioa"]);
		
		var rowOtrasReservas = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoOtrasReservas).First();
		__OtrasReservasEjercicio = Convert.ToDecimal(rowOtrasReservas["Ejercicio"]);
		__OtrasReservasEjercicioAnt = Convert.ToDecimal(rowOtrasReservas["Ejercicioa"]);
		
		var rowTotalBaseReparto = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoTotalBaseReparto).First();
		__TotalBaseRepartoEjercicio = Convert.ToDecimal(rowTotalBaseReparto["Ejercicio"]);
		__TotalBaseRepartoEjercicioAnt = Convert.ToDecimal(rowTotalBaseReparto["Ejercicioa"]);
		
		var rowReservaLegal = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoReservaLegal).First();
		__ReservaLegalEjercicio = Convert.ToDecimal(rowReservaLegal["Ejercicio"]);
		__ReservaLegalEjercicioAnt = Convert.ToDecimal(rowReservaLegal["Ejercicioa"]);
		
		var rowReservasEspeciales = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoReservasEspeciales).First();
		__ReservasEspecialesEjercicio = Convert.ToDecimal(rowReservasEspeciales["Ejercicio"]);
		__ReservasEspecialesEjercicioAnt = Convert.ToDecimal(rowReservasEspeciales["Ejercicioa"]);
		
		var rowReservasVoluntariasAplicacion = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoReservasVoluntariasAplicacion).First();
		__ReservasVoluntariasAplicacionEjercicio = Convert.ToDecimal(rowReservasVoluntariasAplicacion["Ejercicio"]);
		__ReservasVoluntariasAplicacionEjercicioAnt = Convert.ToDecimal(rowReservasVoluntariasAplicacion["Ejercicioa"]);

		var rowDividendos = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoDividendos).First();
		__DividendosEjercicio = Convert.ToDecimal(rowDividendos["Ejercicio"]);
		__DividendosEjercicioAnt = Convert.ToDecimal(rowDividendos["Ejercicioa"]);
		
		var rowRemanenteOtros = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoRemanenteOtros).First();
		__RemanenteOtrosEjercicio = Convert.ToDecimal(rowRemanenteOtros["Ejercicio"]);
		__RemanenteOtrosEjercicioAnt = Convert.ToDecimal(rowRemanenteOtros["Ejercicioa"]);
		
		var rowCompensacionEjeAnt = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoCompensacionEjeAnt).First();
		__CompensacionEjeAntEjercicio = Convert.ToDecimal(rowCompensacionEjeAnt["Ejercicio"]);
		__CompensacionEjeAntEjercicioAnt = Convert.ToDecimal(rowCompensacionEjeAnt["Ejercicioa"]);
		
		var rowTotalAplicacion = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoTotalAplicacion).First();
		__TotalAplicacionEjercicio = Convert.ToDecimal(rowTotalAplicacion["Ejercicio"]);
		__TotalAplicacionEjercicioAnt = Convert.ToDecimal(rowTotalAplicacion["Ejercicioa"]);
		
		var rowPeriodoMedioPago = datos.AsEnumerable().Where(row => row.Field<string>("CodigoDC") ==  __CodigoPeriodoMedioPago).First();
		__PeriodoMedioPagoEjercicio = Convert.ToDecimal(rowPeriodoMedioPago["Ejercicio"]);
		__PeriodoMedioPagoEjercicioAnt = Convert.ToDecimal(rowPeriodoMedioPago["Ejercicioa"]);
	}
}


/// <summary>
/// Maps an epigraph code to its paired code for the CodigoIS column. Only seven codes have a pair.
/// For example, "91000" gives "00650", while "91002", "91003", "91005", "91007", "91008" and
/// "94705" fall to the default and give "".
/// </summary>
private string ObtenerCodigoIS(string codEpigrafeDC)
{
	string resultado;
	switch(codEpigrafeDC)
	{
	case "91000":
		resultado = "00650";
		break;
	case "91001":
		resultado = "00651";
		break;
	case "91004":
		resultado = "00653";
		break;
	case "91009":
		resultado = "00656";
		break;
	case "91010":
		resultado = "00664";
		break;
	case "91011":
		resultado = "00665";
		break;
	case "91012":
		resultado = "00666";
		break;
	default:
		resultado = "";
		break;
	}
	return resultado;
}
	
/// <summary>
/// Runs one UPDATE per code and returns false as soon as one fails. Because &amp;&amp;
/// short-circuits, no update after the first failure is attempted, and the ones already run are not
/// undone.
/// </summary>
public override bool _Save()
{
	bool exito = true;

	// {0} and {1} are the two amounts, inserted as literal numbers, and {2} is the code. The
	// company is already quoted through DB.SQLString.
	string sqlStr = "UPDATE " + DB.SQLDatabase("GESTION", "DC_DBII") + " SET Ejercicio = {0}, Ejercicioa = {1}  WHERE codigo = " + DB.SQLString(_lcEmpresa) + " AND codigoDC = '{2}'";

	// decimal.ToString uses the current culture, so with a decimal comma 1234,56 becomes
	// "1234,56". Replacing the comma gives "1234.56", a valid SQL number.
	exito = exito && DB.SQLExec(string.Format(sqlStr, __SaldoPyGEjercicio.ToString().Replace(',', '.'), __SaldoPyGEjercicioAnt.ToString().Replace(',', '.'), __CodigoSaldoPyG));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __RemanenteEjercicio.ToString().Replace(',', '.'), __RemanenteEjercicioAnt.ToString().Replace(',', '.'), __CodigoRemanente));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __ReservasVoluntariasEjercicio.ToString().Replace(',', '.'), __ReservasVoluntariasEjercicioAnt.ToString().Replace(',', '.'), __CodigoReservasVoluntarias));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __OtrasReservasEjercicio.ToString().Replace(',', '.'), __OtrasReservasEjercicioAnt.ToString().Replace(',', '.'), __CodigoOtrasReservas));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __TotalBaseRepartoEjercicio.ToString().Replace(',', '.'), __TotalBaseRepartoEjercicioAnt.ToString().Replace(',', '.'), __CodigoTotalBaseReparto));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __ReservaLegalEjercicio.ToString().Replace(',', '.'), __ReservaLegalEjercicioAnt.ToString().Replace(',', '.'), __CodigoReservaLegal));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __ReservasEspecialesEjercicio.ToString().Replace(',', '.'), __ReservasEspecialesEjercicioAnt.ToString().Replace(',', '.'), __CodigoReservasEspeciales));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __ReservasVoluntariasAplicacionEjercicio.ToString().Replace(',', '.'), __ReservasVoluntariasAplicacionEjercicioAnt.ToString().Replace(',', '.'), __CodigoReservasVoluntariasAplicacion));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __DividendosEjercicio.ToString().Replace(',', '.'), __DividendosEjercicioAnt.ToString().Replace(',', '.'), __CodigoDividendos));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __RemanenteOtrosEjercicio.ToString().Replace(',', '.'), __RemanenteOtrosEjercicioAnt.ToString().Replace(',', '.'), __CodigoRemanenteOtros));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __CompensacionEjeAntEjercicio.ToString().Replace(',', '.'), __CompensacionEjeAntEjercicioAnt.ToString().Replace(',', '.'), __CodigoCompensacionEjeAnt));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __TotalAplicacionEjercicio.ToString().Replace(',', '.'), __TotalAplicacionEjercicioAnt.ToString().Replace(',', '.'), __CodigoTotalAplicacion));
	exito = exito && DB.SQLExec(string.Format(sqlStr, __PeriodoMedioPagoEjercicio.ToString().Replace(',', '.'), __PeriodoMedioPagoEjercicioAnt.ToString().Replace(',', '.'), __CodigoPeriodoMedioPago));
	
	return exito;
}

/// <summary>
/// Recalcula los totales en función del valor de las epígrafes del grupo.
/// </summary>
public void RecalcularTotales()
{
	// Example: PyG 100 + Remanente 20 + Reservas voluntarias 30 + Otras reservas 0 gives a base of
	// 150. The properties read here just return the same fields.
	__TotalBaseRepartoEjercicio = __SaldoPyGEjercicio + __RemanenteEjercicio + _ReservasVoluntariasEjercicio + _OtrasReservasEjercicio;
	__TotalBaseRepartoEjercicioAnt = __SaldoPyGEjercicioAnt + __RemanenteEjercicioAnt + _ReservasVoluntariasEjercicioAnt + _OtrasReservasEjercicioAnt;
	
	// The application total adds the six application amounts. PeriodoMedioPago and the four base
	// amounts are left out.
	__TotalAplicacionEjercicio = __ReservaLegalEjercicio + __ReservasEspecialesEjercicio + __ReservasVoluntariasAplicacionEjercicio + __DividendosEjercicio + __RemanenteOtrosEjercicio + __CompensacionEjeAntEjercicio;
	__TotalAplicacionEjercicioAnt = __ReservaLegalEjercicioAnt + __ReservasEspecialesEjercicioAnt + __ReservasVoluntariasAplicacionEjercicioAnt + __DividendosEjercicioAnt + __RemanenteOtrosEjercicioAnt + __CompensacionEjeAntEjercicioAnt;
}

/// <summary>
/// Recarga las fórmulas en BBDD para el epígrafe seleccionado (tipo) del ejercicio indicado; si lo acepta el usuario, guarda la formula en BBDD.
/// </summary>
public bool CapturarYGuardarValorFormula(TipoFormula tipo, bool ejercicioActual)
{
	// The year comes from the start of the current period. For the prior year the form is shown
	// year - 1, while the database keeps the flag 0 or 1 instead of a year.
	var ejercicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year;
	// If no formula is stored yet, GetValorFormulaBBDD inserts the default. That guarantees a row
	// exists for the UPDATE that SetValorFormulaBBDD runs when the dialog is accepted.
	var formulaActual = GetValorFormulaBBDD(tipo, ejercicioActual);
	var form = new frmFormulasDatosBalanceDepositoCuentas(tipo, ejercicioActual ? ejercicio : ejercicio - 1, formulaActual);

	// Returns false on any result other than OK. On OK it returns whether the UPDATE succeeded.
	return form.ShowDialog() == System.Windows.Forms.DialogResult.OK ? SetValorFormulaBBDD(tipo, ejercicioActual, form.Formula) : false;
}

/// <summary>
/// Recalcula los totales en función del valor de las fórmulas guardadas del grupo.
/// </summary>
public bool RecalcularValoresFormulas()
{
	// Only the amounts this method recomputes are reset. Reserva legal, dividends and the others
	// keep their values, and RecalcularTotales then brings the totals in line before any formula
	// is parsed.
	__SaldoPyGEjercicio = __SaldoPyGEjercicioAnt = __RemanenteEjercicio = __RemanenteEjercicioAnt = __ReservasVoluntariasEjercicio = __ReservasVoluntariasEjercicioAnt = __PeriodoMedioPagoEjercicio = __PeriodoMedioPagoEjercicioAnt = 0;
	RecalcularTotales();
	
	// Each root's signed balance is added to the amount. For example, the default formula
	// "(7-6)+129" gives roots 7, -6 and 129, so the result is bal(7) - bal(6) + bal(129). A
	// formula that fails to parse throws InvalidFormulaException and stops the recalculation
	// partway.
	var parseoWords = ParsearFormulaCalculoSaldos(TipoFormula.Saldo_PyG, true);
	decimal resultado = 0;
	foreach(string raizCuentas in parseoWords)
		resultado += CalcularSaldoCuentasPorRaiz(raizCuentas, true);
	__SaldoPyGEjercicio = resultado;
	
	parseoWords = ParsearFormulaCalculoSaldos(TipoFormula.Saldo_PyG, false);
	resultado = 0;
	foreach(string raizCuentas in parseoWords)
		resultado += CalcularSaldoCuentasPorRaiz(raizCuentas, false);
	__SaldoPyGEjercicioAnt = resultado;
	
	parseoWords = ParsearFormulaCalculoSaldos(TipoFormula.Remanente, true);
	resultado = 0;
	foreach(string raizCuentas in parseoWords)
		resultado += CalcularSaldoCuentasPorRaiz(raizCuentas, true);
	__RemanenteEjercicio = resultado;
	
	parseoWords = ParsearFormulaCalculoSaldos(TipoFormula.Remanente, false);
	resultado = 0;
	foreach(string raizCuentas in parseoWords)
		resultado += CalcularSaldoCuentasPorRaiz(raizCuentas, false);
	__RemanenteEjercicioAnt = resultado;
	
	parseoWords = ParsearFormulaCalculoSaldos(TipoFormula.Reservas_Voluntarias, true);
	resultado = 0;
	foreach(string raizCuentas in parseoWords)
		resultado += CalcularSaldoCuentasPorRaiz(raizCuentas, true);
	__ReservasVoluntariasEjercicio = resultado;
	
	parseoWords = ParsearFormulaCalculoSaldos(TipoFormula.Reservas_Voluntarias, false);
	resultado = 0;
	foreach(string raizCuentas in parseoWords)
		resultado += CalcularSaldoCuentasPorRaiz(raizCuentas, false);
	__ReservasVoluntariasEjercicioAnt = resultado;
	

	// The third argument true counts only the entries matched by BalancesAnuales(false, true). The
	// call without it also counts entries of the other kind that fall inside the period.
	decimal saldoInicialClientes = CalcularSaldoCuentasPorRaiz("40", true, true);
	decimal saldoClientes = CalcularSaldoCuentasPorRaiz("40", true);
	decimal saldoInicialEfectosClientes = CalcularSaldoCuentasPorRaiz("41", true, true);
	decimal saldoEfectosClientes = CalcularSaldoCuentasPorRaiz("41", true);
	decimal totalImportes = saldoInicialClientes + saldoClientes + saldoInicialEfectosClientes + saldoEfectosClientes;
	// Example: opening 100 + movement 300 on root 40 and 0 + 0 on root 41 gives 400 / 2 = 200.
	totalImportes /= 2;
	
	decimal saldoCompras = CalcularSaldoCuentasPorRaiz("60", true);
	decimal saldoOtrosServicios = CalcularSaldoCuentasPorRaiz("62", true);
	decimal totalCompras = saldoCompras + saldoOtrosServicios;
	// Continuing the example: purchases 1000 + other services 200 = 1200, and 200 / 1200 * 365 ≈
	// 60.83. When purchases total zero the result is 0, so there is no division by zero.
	decimal resultPmpEjercicio = totalCompras != 0 ? (totalImportes/totalCompras) * 365 : 0;
	__PeriodoMedioPagoEjercicio = resultPmpEjercicio;
	
	// Same calculation with ejercicioActual false, so each call switches to the prior year and
	// back. If there is no prior year, every balance is 0 and the result is 0.
	saldoInicialClientes = CalcularSaldoCuentasPorRaiz("40", false, true);
	saldoClientes = CalcularSaldoCuentasPorRaiz("40", false);
	saldoInicialEfectosClientes = CalcularSaldoCuentasPorRaiz("41", false, true);
	saldoEfectosClientes = CalcularSaldoCuentasPorRaiz("41", false);
	totalImportes = saldoInicialClientes + saldoClientes + saldoInicialEfectosClientes + saldoEfectosClientes;
	totalImportes /= 2;
	
	saldoCompras = CalcularSaldoCuentasPorRaiz("60", false);
	saldoOtrosServicios = CalcularSaldoCuentasPorRaiz("62", false);
	totalCompras = saldoCompras + saldoOtrosServicios;
	decimal resultPmpEjercicioAnt = totalCompras != 0 ? (totalImportes/totalCompras) * 365 : 0;
	__PeriodoMedioPagoEjercicioAnt = resultPmpEjercicioAnt;
	
	
	// Run again so the totals include the amounts just computed.
	RecalcularTotales();
	return true;
}

/// <summary>
/// Reloads from the database after the base cancel, dropping every in-memory edit.
/// </summary>
public override void _Cancel()
{
	base._Cancel();
	_Load();
}

/// <summary>
/// Returns the signed balance of all accounts whose code starts with raizCuentas. A leading '-'
/// only flips the sign of the result: "-6" sums root 6 and negates it.
/// </summary>
private decimal CalcularSaldoCuentasPorRaiz(string raizCuentas, bool ejercicioActual, bool soloSaldoInicial = false)
{
	bool signoNegativo = false;
	if(raizCuentas.StartsWith("-"))
	{
		signoNegativo = true;
		raizCuentas = raizCuentas.Substring(1);
	}
	
	decimal retorno = 0;
	
	var dt = new DataTable();

	string eje = string.Empty;
	string sql = string.Empty;
	CambioEjercicio CETemporal = null;
	DateTime periodoInicial, periodoFinal;
	
	// For the prior year, the previous fiscal year is looked up from EJERCICI for the current
	// wc_any, and the session is switched to it with CambioEjercicio. The period dates are read
	// after the switch, so they are whatever values _Cambiar leaves in the globals.
	if(!ejercicioActual)
	{
		DB.SQLExec("SELECT anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + _lcAny, ref dt);
		if(dt.Rows.Count > 0)
			eje = dt.Rows[0][0].ToString().Trim();
		
		// With no previous year recorded, the method returns 0 before switching, so there is
		// nothing to restore.
		if(string.IsNullOrWhiteSpace(eje))
			return 0;
		

		CETemporal = new CambioEjercicio();
		CETemporal._Cambiar(eje);
		periodoInicial = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
		periodoFinal = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
	}
	else
	{
		periodoInicial = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
		periodoFinal = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
	}

	
	// The number of leading digits of the account that is used to join NIVEL4. Through
	// NIVEL4.CTASITUA that join gives INVENTAR.acpas for each account.
	int nivelod = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));

	// Debit and credit are summed per account. MAX over COALESCE gives one acpas value per group,
	// with ' ' when no INVENTAR row matches, and a space never equals "A".
	sql = "SELECT ASIENTOS.cuenta, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber " +
		"FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") +
		" INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
		" INNER JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") + $" ON LEFT(ASIENTOS.cuenta, {nivelod}) = NIVEL4.codigo " +
		"LEFT JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
		" WHERE ASIENTOS.cuenta LIKE '" + raizCuentas + "%'" +
		" AND " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, "");
	
	// With soloSaldoInicial, only BalancesAnuales(false, true) entries are counted, with no date
	// filter. Otherwise the condition is ((BalancesAnuales(true, false)) AND date within the
	// period) OR (BalancesAnuales(false, true)).
	if(soloSaldoInicial)
	{
		sql += " AND (" + global::brinoria.contabilidad.Clases.AsientoTipo.BalancesAnuales(false, true) + ") ";
	}
	else
	{
		// sqlFecha ends with the ')' that closes the inner group opened on the next line. Changing
		// one of these two lines without the other breaks the parentheses.
		var sqlFecha = " AND asientos.fecha >= " + DB.SQLString(periodoInicial) + " AND asientos.fecha <= " + DB.SQLString(periodoFinal) + ") ";
		sql += $" AND ((({brinoria.contabilidad.Clases.AsientoTipo.BalancesAnuales(true, false)}){sqlFecha}";
		sql += " OR (" + global::brinoria.contabilidad.Clases.AsientoTipo.BalancesAnuales(false, true) + ") ) ";
	}
	sql += " GROUP BY ASIENTOS.cuenta ";
	
	var dictSaldosCuentas = new DataTable();
	DB.SQLExec(sql, ref dictSaldosCuentas);
		
	foreach(DataRow enumerador in dictSaldosCuentas.Rows)
	{
		// raizCuentas has already lost its '-' here, so "-6" still uses debit minus credit for
		// every account under it.
		if(enumerador["acpas"].ToString() == "A" || raizCuentas[0] == '6')//sumamos si es cuenta de activo o cuenta de gasto (grupo 6)
			retorno += (Convert.ToDecimal(enumerador["tdebe"]) - Convert.ToDecimal(enumerador["thaber"]));
		else//sumamos si es cuenta de pasivo o cualquier otra que no sea un gasto
			retorno += (Convert.ToDecimal(enumerador["thaber"]) - Convert.ToDecimal(enumerador["tdebe"]));
	}
	
	// Switches the session back to the current year. This is only reached on the normal path,
	// after the query.
	if(!ejercicioActual && CETemporal != null)
	{
		CETemporal._Restablecer();
	}
	
	return retorno * (signoNegativo ? -1 : 1);

}

/// <summary>
/// Reads the stored formula and turns it into a flat list of signed roots. For example, "(7-6)+129"
/// becomes "7-6+129" once parentheses and spaces are removed, then splits on '+' into "7-6" and
/// "129", and finally becomes "7", "-6" and "129".
/// </summary>
private List<string> ParsearFormulaCalculoSaldos(TipoFormula tipo, bool ejercicioActual)
{
	var words = new List<string>();
	
	string formula = GetValorFormulaBBDD(tipo, ejercicioActual);
	
	// Parentheses are removed, not evaluated. Empty pieces such as the one in "7++6" are dropped,
	// and an empty formula gives an empty list and a sum of 0.
	string[] operandos = formula.Replace("(", "").Replace(")", "").Replace(" ", "").Split(new char[] {'+'}, StringSplitOptions.RemoveEmptyEntries);
	
	foreach(var operando in operandos)
	{
		var subwords = ParsearOperando(operando);
		if(subwords == null)
		{
			// Totals are recalculated before throwing, so the rows that are already filled and the
			// totals stay consistent when the recalculation stops.
			RecalcularTotales();
			throw new InvalidFormulaException(tipo, ejercicioActual);
		}
		words.AddRange(subwords);
	}
	
	return words;
}

/// <summary>
/// Splits one '+'-free operand on '-' and checks that each piece parses as a long. Returns null if
/// any piece does not parse, which the caller treats as an invalid formula.
/// </summary>
private List<string> ParsearOperando(string operando)
{
	if(operando.Contains('-'))
	{
		bool signoNegativo = operando.StartsWith("-");
		string[] operandoOperandos = operando.Split(new char[] {'-'}, StringSplitOptions.RemoveEmptyEntries);

		var subWords = new List<string>();
		foreach(var rootOperando in operandoOperandos)
		{
			long result;
			if(long.TryParse(rootOperando, out result))
			{
				// Only the first piece keeps a positive sign, unless the operand began with '-'.
				// So "7-6-5" gives "7", "-6", "-5", and "-7-6" gives "-7", "-6".
				if(subWords.Count == 0 && !signoNegativo)
					subWords.Add(rootOperando);
				else
					subWords.Add("-" + rootOperando);
			}
			else
				return null;
		}
		return subWords;
	}
	else
	{
		long result;
		if(long.TryParse(operando, out result))
		{
			// A plain number is returned unchanged. Because long.TryParse accepts a leading sign,
			// "+5" is not possible here, but text with letters returns null.
			return new List<string>() { operando };
		}
		else
			return null;
	}
}

/// <summary>
/// Selects one of three formula epigraphs. GetValorFormulaBBDD and SetValorFormulaBBDD map them to
/// codes 91000, 91001 and 91002, and throw NotSupportedException for any other value.
/// </summary>
public enum TipoFormula
{
	Saldo_PyG,
	Remanente,
	Reservas_Voluntarias
}

/// <summary>
/// Message is overridden, so the text built in the constructor is what callers see. The base
/// Exception message is never set.
/// </summary>
public class InvalidFormulaException : Exception
{
	string _detailedMessage;

	public InvalidFormulaException(TipoFormula tipo, bool ejercicioActual)
	{
		var mensajeEjercicio = ejercicioActual ? "actual" : "anterior";
		// {0} is filled with the epigraph name from the switch below, and the year word is already
		// joined in. For example, Remanente with the prior year gives "...epígrafe 'Remanente' del
		// ejercicio anterior...".
		string plantillaMensaje = "La fórmula definida para el epígrafe {0} del ejercicio " + mensajeEjercicio + " no es válida y no se puede continuar con el recálculo." + Environment.NewLine + Environment.NewLine + "Sólo son válidos dígitos (indicando las raices de cuentas a utilizar) y los operadores '+' y '-'.";
		switch(tipo)
		{
		case TipoFormula.Saldo_PyG:
			_detailedMessage = string.Format(plantillaMensaje, "'Saldo de cuenta de Perdidas y Ganancias'");
			break;
		case TipoFormula.Remanente:
			_detailedMessage = string.Format(plantillaMensaje, "'Remanente'");
			break;
		case TipoFormula.Reservas_Voluntarias:
			_detailedMessage = string.Format(plantillaMensaje, "'Reservas voluntarias'");
			break;
		default:
			_detailedMessage = string.Format(plantillaMensaje, "<desconocido>");
			break;
		}
	}

	public override string Message
	{
		get { return _detailedMessage; }
	}
}

/// <summary>
/// Returns the stored formula for the company, epigraph and year flag, where ejercici is 0 for the
/// current year and 1 for the prior year. If no row exists, it inserts and returns the default
/// formula, so reading can also write to DC_FOR.
/// </summary>
private string GetValorFormulaBBDD(TipoFormula tipo, bool ejercicioActual)
{
	var dt = new DataTable();
	string plantillaSQL = " SELECT formula " + 
						" FROM " + DB.SQLDatabase("GESTION", "DC_FOR") +
						" WHERE codigo = " + DB.SQLString(_lcEmpresa) + 
						" AND codigoDC = '{0}' AND ejercici = {1}";
	
	string valorFormula;
	string codepigrafedc;

	switch(tipo)
	{
	case TipoFormula.Saldo_PyG:
		codepigrafedc = "91000";
		// The flag is passed as the literal text "0" or "1" and goes unquoted into the numeric
		// comparison.
		DB.SQLExec(string.Format(plantillaSQL, codepigrafedc, ejercicioActual ? "0" : "1"), ref dt);
		if(dt != null && dt.Rows.Count > 0)
		{
			valorFormula = dt.Rows[0][0].ToString();
		}
		else
		{
			// The default "(7-6)+129" parses to roots 7, -6 and 129. The return value of the
			// insert is not checked, so the default is returned even if it was not saved.
			valorFormula = "(7-6)+129";
			SetValorFormulaBBDD(tipo, ejercicioActual, valorFormula, true);
		}
		break;

	case TipoFormula.Remanente:
		codepigrafedc = "91001";
		DB.SQLExec(string.Format(plantillaSQL, codepigrafedc, ejercicioActual ? "0" : "1"), ref dt);
		if(dt != null && dt.Rows.Count > 0)
		{
			valorFormula = dt.Rows[0][0].ToString();
		}
		else
		{
			valorFormula = "120";
			SetValorFormulaBBDD(tipo, ejercicioActual, valorFormula, true);
		}
		break;

	case TipoFormula.Reservas_Voluntarias:
		codepigrafedc = "91002";
		DB.SQLExec(string.Format(plantillaSQL, codepigrafedc, ejercicioActual ? "0" : "1"), ref dt);
		if(dt != null && dt.Rows.Count > 0)
		{
			valorFormula = dt.Rows[0][0].ToString();
		}
		else
		{
			valorFormula = "113";
			SetValorFormulaBBDD(tipo, ejercicioActual, valorFormula, true);
		}
		break;

	default:
		throw new NotSupportedException();
	}

	return valorFormula;
}

/// <summary>
/// Inserts when insert is true and updates otherwise. Both templates share placeholders {0} to {4}:
/// company, code, name, year flag and formula. The UPDATE does not use {2}, and string.Format
/// ignores unused arguments.
/// </summary>
private bool SetValorFormulaBBDD(TipoFormula tipo, bool ejercicioActual, string valorFormula, bool insert = false)
{
	string plantillaSQL;
	if(insert)
	{
		plantillaSQL = "INSERT INTO " + DB.SQLDatabase("GESTION", "DC_FOR") + " (Codigo, CodigoDC, Nombre, Ejercici, Formula) VALUES('{0}', '{1}', '{2}', {3}, '{4}')";
	}
	else
	{
		plantillaSQL = "UPDATE " + DB.SQLDatabase("GESTION", "DC_FOR") +
					" SET Formula = '{4}'" + 
					" WHERE codigo = '{0}' AND codigoDC = '{1}' AND ejercici = {3}";
	}
	
	
	string codepigrafedc, nombre;
	switch(tipo)
	{
	case TipoFormula.Saldo_PyG:
		codepigrafedc = "91000";
		nombre = "Saldo de la cuenta de pérdidas y ganancias";
		break;
	case TipoFormula.Remanente:
		codepigrafedc = "91001";
		nombre = "Remanente";
		break;
	case TipoFormula.Reservas_Voluntarias:
		codepigrafedc = "91002";
		nombre = "Reservas voluntarias";
		break;
	default:
		throw new NotSupportedException();
	}


	// The formula is trimmed and its single quotes are doubled so that it stays inside its SQL
	// string literal. Returns the SQLExec result.
	return DB.SQLExec(string.Format(plantillaSQL, _lcEmpresa, codepigrafedc, nombre, ejercicioActual ? "0" : "1", valorFormula.Trim().Replace("'", "''")));
}

}
}
