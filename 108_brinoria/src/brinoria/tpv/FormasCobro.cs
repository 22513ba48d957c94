/*
 * Maintains payment methods stored in F_cobros of the Tpv database. Each property reads or writes
 * its entry in _lisCampos and does nothing when the field is absent. The two account setters first
 * check that the code exists in CUENTAS. Turning on the cash flag depends on
 * _ValidaUnicaFormaCobroDivisa, which looks for another cash method in the same currency. Deleting
 * is allowed only when _NoEnUso finds no references. Two helpers look up the cash method of the
 * active till or the method tied to an account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.tpv {
	public class FormasCobro : ewMante {

		/// <summary>
		/// A blank value is always accepted, which clears the account. A non-blank value is stored
		/// only when the CUENTAS lookup returns a non-blank code. Otherwise only _Error_Message is
		/// set and the previous value stays.
		/// </summary>
		public string _Cuenta {
			get {
				if (_lisCampos.ContainsKey("CUENTA")) {
					return _lisCampos["CUENTA"]._NewVal.ToString() ?? "";
				}
				return "";
			}
			set {
				if (_lisCampos.ContainsKey("CUENTA")) {
					if (string.IsNullOrWhiteSpace(value) || (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(DB.SQLValor("CUENTAS", "CODIGO", value, "CODIGO", "GESTION").ToString()))) {
						_lisCampos["CUENTA"]._NewVal = value;
						_Exportar_Null();
					} else if (!string.IsNullOrWhiteSpace(value)) {
						_Error_Message = "La cuenta contable no existe.";
					}
				}
			}
		}

		/// <summary>
		/// Converts whatever is stored with Convert.ToDecimal, and returns 0 when the COMISION
		/// field is missing.
		/// </summary>
		public decimal _Comision {
			get {
				if (_lisCampos.ContainsKey("COMISION")) {
					return Convert.ToDecimal(_lisCampos["COMISION"]._NewVal);
				}
				return decimal.Zero;
			}
			set {
				if (_lisCampos.ContainsKey("COMISION")) {
					_lisCampos["COMISION"]._NewVal = value;
					_Exportar_Null();
				}
			}
		}

		/// <summary>
		/// Uses the same rule as _Cuenta: blank clears the field, an unknown code only sets its own
		/// error message.
		/// </summary>
		public string _CtaComision {
			get {
				if (_lisCampos.ContainsKey("CTACOMIS")) {
					return _lisCampos["CTACOMIS"]._NewVal.ToString() ?? "";
				}
				return "";
			}
			set {
				if (_lisCampos.ContainsKey("CTACOMIS")) {
					if (string.IsNullOrWhiteSpace(value) || (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(DB.SQLValor("CUENTAS", "CODIGO", value, "CODIGO", "GESTION").ToString()))) {
						_lisCampos["CTACOMIS"]._NewVal = value;
						_Exportar_Null();
					} else if (!string.IsNullOrWhiteSpace(value)) {
						_Error_Message = "La cuenta de comisión no existe.";
					}
				}
			}
		}

		/// <summary>
		/// The getter falls back to the company currency both when the field is missing and when it
		/// is blank after trimming. The setter stores any value without checking it.
		/// </summary>
		public string _Moneda {
			get {
				if (_lisCampos.ContainsKey("MONEDA") && !string.IsNullOrEmpty(_lisCampos["MONEDA"]._NewVal.ToString().Trim())) {
					return _lisCampos["MONEDA"]._NewVal.ToString() ?? "";
				}
				// Valor por defecto empresas divisa
				return EW_GLOBAL._Empresa._Moneda;
			}
			set {
				if (_lisCampos.ContainsKey("MONEDA")) {
					_lisCampos["MONEDA"]._NewVal = value;
				}
			}
		}

		/// <summary>
		/// Clearing the flag is always allowed. Setting it needs _ValidaUnicaFormaCobroDivisa(""),
		/// which checks against this record's _Moneda. On failure the value is left unchanged, and
		/// the message adds "por divisa" only when multi-currency selling is active.
		/// </summary>
		public bool _Efectivo {
			get {
				return _lisCampos.ContainsKey("EFECTIVO") && Convert.ToBoolean(_lisCampos["EFECTIVO"]._NewVal);
			}
			set {
				if (_lisCampos.ContainsKey("EFECTIVO")) {
					if (!value || (value && _ValidaUnicaFormaCobroDivisa(""))) {
						_lisCampos["EFECTIVO"]._NewVal = value;
						_Exportar_Null();
					} else {
						_Error_Message = $"Sólo puede haber una forma de cobro en efectivo {(_lDivisaActiva ? "por divisa" : "")}.";
					}
				}
			}
		}

		/// <summary>
		/// True only when both global flags convert to true. Field initializers run before the
		/// constructor body, so the constructor can branch on it.
		/// </summary>
		private bool _lDivisaActiva = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
		private string _cModulo = Convert.ToString(EW_GLOBAL._GetVariable("wc_modulo", ""));
		private string _lcEmpresaActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

		/// <summary>
		/// Returns true when no other cash method shares the currency. Example: the current code is
		/// "A", the currency is "X", and method "B" is cash in "X". The query finds B's row, so the
		/// result is false. Rows with the current code are excluded, so re-saving this record's own
		/// flag passes. The check does not depend on _lDivisaActiva.
		/// </summary>
		public bool _ValidaUnicaFormaCobroDivisa(string tcCodigoDivisa="") {
			DataTable dtFcobMoneda = new DataTable();

			// Si no llega la divisa o está vacío tomamos por defecto la de la empresa.
			if (string.IsNullOrEmpty(tcCodigoDivisa.Trim())) {
				tcCodigoDivisa = _Moneda;
			}

			DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("TPV", "F_COBROS")} WHERE EFECTIVO = {DB.SQLString(true)} AND MONEDA = {DB.SQLString(tcCodigoDivisa)} AND CODIGO != {DB.SQLString(_Codigo)} ", ref dtFcobMoneda);

			return dtFcobMoneda.Rows.Count == 0;

		}

		/// <summary>
		/// No uniqueness rule applies here, unlike _Efectivo.
		/// </summary>
		public bool _Tarjeta {
			get {
				return _lisCampos.ContainsKey("TARJETA") && Convert.ToBoolean(_lisCampos["TARJETA"]._NewVal);
			}
			set {
				if (_lisCampos.ContainsKey("TARJETA")) {
					_lisCampos["TARJETA"]._NewVal = value;
					_Exportar_Null();
				}
			}
		}

		public bool _Cheque {
			get {
				return _lisCampos.ContainsKey("CHEQUE") && Convert.ToBoolean(_lisCampos["CHEQUE"]._NewVal);
			}
			set {
				if (_lisCampos.ContainsKey("CHEQUE")) {
					_lisCampos["CHEQUE"]._NewVal = value;
					_Exportar_Null();
				}
			}
		}

		public FormasCobro() {
			_Clave = "Codigo";
			_DataBase = "Tpv";
			_Tabla = "F_cobros";

			// With multi-currency active, the browser joins MONEDA and shows the name followed by
			// the symbol in brackets. If the symbol is empty it uses the abbreviation, and if both
			// are empty it shows the name alone. Example: name "N", symbol "S" gives "N (S)".
			if (_lDivisaActiva) {
				string lcSimbolo = "RTRIM(LTRIM(m.nombre)) + (case when m.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(m.SIMBOLO)) + ')' else (case when m.ABREV <> '' then ' (' + RTRIM(LTRIM(m.ABREV)) + ')' else '' end) end) as divisa";

				_Browser_Campos = "c.CODIGO, c.nombre, " + lcSimbolo;
				_Browser_Titulos_Campos = "Código,Nombre,Divisa";
				_Browser_Tabla = "F_COBROS as c" + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " as m ON c.MONEDA = m.CODIGO ";
				_Browser_Condicion = "";
			}
			_TituloMantenimiento = "Mantenimiento de formas de cobro";
			_Pantalla = "F_COBROS";
			_FormManteBaseType = typeof(Forms.frmFormasCobro);
		}

		/// <summary>
		/// Runs after the base reset, so every new record starts in the company currency.
		/// </summary>
		public override void _New(string tcCodigo = "") {
			base._New(tcCodigo);

			// Valor por defecto empresas divisa
			_Moneda = EW_GLOBAL._Empresa._Moneda;
		}

		/// <summary>
		/// base._Delete runs only when _NoEnUso returns true. Otherwise the method sets the message
		/// and returns false without deleting.
		/// </summary>
		public override bool _Delete() {

			// Se revisa que no esté en uso (podría estarlo en el caso de administrar)
			bool lOk = _NoEnUso();
			if (lOk) {
				return base._Delete();
			} else {
				_Error_Message = "Este código de forma de cobro está siendo utilizado por el programa. No se puede borrar el código de forma de cobro.";
				return lOk;
			}
		}

		/// <summary>
		/// Reads company, till and currency from globals, and a non-empty tcDivisa replaces the
		/// currency. The query joins caj_fcob to cash methods in that currency for this company and
		/// till. The first row's method and its per-till account are written to the ref parameters.
		/// With no row, both keep the values the caller passed in.
		/// </summary>
		public void _Devolver_Datos_FCobro_Efectivo_Caja_Activa(ref string tcFormaCobro, ref string tcCuentaCobro, string tcDivisa="")
		{
			string lcEmpresaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			string lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
			string lcDivisaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

			if (!string.IsNullOrEmpty(tcDivisa)) {
				lcDivisaTPV = tcDivisa;
			}

			DataTable ldtFormaCobroCaja = new DataTable();
			string lcSql = $"SELECT F.FORMA_COB, F.CUENTA FROM {DB.SQLDatabase("tpv", "caj_fcob")} f " +
				$"inner join {DB.SQLDatabase("tpv", "f_cobros")} f2 on f.forma_cob=f2.codigo and f2.efectivo={DB.SQLTrue()} and f2.moneda={DB.SQLString(lcDivisaTPV)}" +
				$" and f.empresa={DB.SQLString(lcEmpresaTPV)} and f.caja={DB.SQLString(lcCajaTPV)}";

			DB.SQLExec(lcSql, ref ldtFormaCobroCaja);
			if (ldtFormaCobroCaja.Rows.Count > 0) {
				tcFormaCobro = Convert.ToString(ldtFormaCobroCaja.Rows[0]["forma_cob"]);
				tcCuentaCobro = Convert.ToString(ldtFormaCobroCaja.Rows[0]["cuenta"]);
			}
		}

		/// <summary>
		/// Returns the code of the first F_COBROS row whose cuenta matches, or "" when none does.
		/// </summary>
		public string _Devolver_FCobro_Cuenta(string tcCuentaCobro) {
			string lcFormaCobroDevolver = "";
			// Buscamos la forma de cobro por cuenta (para las tarjetas)
			DataTable ldtFCobro_aux = new DataTable();
			DB.SQLExec("select * from " + DB.SQLDatabase("tpv", "f_cobros") + " where cuenta=" + DB.SQLString(tcCuentaCobro), ref ldtFCobro_aux);
			if (ldtFCobro_aux.Rows.Count > 0) {
				lcFormaCobroDevolver = Convert.ToString(ldtFCobro_aux.Rows[0]["codigo"]);
			}
			return lcFormaCobroDevolver;

		}

		/// <summary>
		/// First checks TIKETS, CAJ_FCOB and OP_EMV on column FORMA_COB, then OP_TARJETA on
		/// F_COBRO. The &amp;&amp; short-circuits, so the second check is skipped once the first
		/// reports records.
		/// </summary>
		public bool _NoEnUso() {
			var tlOk = true;

			// REVISAMOS BASE DE DATOS TPV
			var laCamposTpv = new List<string>();

			laCamposTpv.Clear();
			laCamposTpv.Add("TIKETS");
			laCamposTpv.Add("CAJ_FCOB");
			laCamposTpv.Add("OP_EMV");
			tlOk = tlOk && !_Existen_Registros("TPV", laCamposTpv, "FORMA_COB");

			laCamposTpv.Clear();
			laCamposTpv.Add("OP_TARJETA");

			tlOk = tlOk && !_Existen_Registros("TPV", laCamposTpv, "F_COBRO");

		return tlOk;

		}
	}
}
