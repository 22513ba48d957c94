/*
 * Evaluates the arithmetic formulas attached to a balance or profit-and-loss layout. A formula
 * mixes letter keys of layout lines with bracketed account numbers. ProcesarFormula first expands
 * each key through _ProcesarVariable, recursing into formula lines. _ProcesarCuentas then loads
 * period totals from the journal for every bracketed account and substitutes their balances, and
 * FUNCTIONS.ComputeMathString evaluates the numeric text. The totals are fetched per formula,
 * grouped by prefix length in _dictNiveles, and dropped at the end. Layout lines come from the
 * lazily created _TRelDetalles, which depends on _Codigo and _TipoPb.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.db;


namespace brinoria.ewbase.Clases
{
    public class ewManteBalancePerdida : ewMante
    {
        #region Variables Procesar fórmulas
        /// <summary>
        /// Prefix length used to join journal accounts to NIVEL4 codes in ConsultaNivel; read from
        /// a global when the object is created.
        /// </summary>
        private int _nDigitos4 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));
        /// <summary>
        /// Per prefix length, the journal totals fetched for that length; filled by
        /// ConsultarNiveles and emptied by CleanDiccionarios.
        /// </summary>
        private Dictionary<int, DataTable> _dictNiveles = new Dictionary<int, DataTable>();
        /// <summary>
        /// Per prefix length, the distinct account prefixes of that length found in the formula,
        /// used to build each query's IN list.
        /// </summary>
        private Dictionary<int,List<string>> _dictCuentasNiveles = new Dictionary<int, List<string>>();
        /// <summary>
        /// First digit of the loss account, e.g. "129" gives "1"; empty when no loss account is
        /// configured.
        /// </summary>
        private string _cDigitoCuentaPerdi
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_cCuentaPerdi))
                {
                    return _cCuentaPerdi.Substring(0, 1);
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// First three characters of the trimmed wc_perdi global, re-read on every access; e.g.
        /// "12900000" gives "129", and a blank global gives an empty string.
        /// </summary>
        private string _cCuentaPerdi
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi"))))
                {
                    return Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")).Trim().Substring(0, 3);
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Group digits for purchases and sales, taken from the first character of their globals
        /// when the object is built; ConsultaNivel uses them to force the side of those groups.
        /// </summary>
        private string _cDigitoCompra = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra")).Substring(0, 1);
        private string _cDigitoVenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta")).Substring(0, 1);
        public string _TipoPb = "";
        /// <summary>
        /// Expanded text per line key for the current formula. An empty value marks a key whose
        /// expansion is still in progress, which is how recursion is detected.
        /// </summary>
        private Dictionary<string, string> _VariablesProcesadas = new Dictionary<string, string>();
        /// <summary>
        /// Balance per bracketed account text such as "[700]". ProcesarFormula passes this field
        /// without clearing it, so balances found earlier are reused.
        /// </summary>
        private Dictionary<string, decimal> _CuentasProcesadas = new Dictionary<string, decimal>();
        /// <summary>
        /// Line keys named in the formula but absent from the layout; any entry makes
        /// ProcesarFormula fail.
        /// </summary>
        private List<string> _VariablesNoEncontradas = new List<string>();
        #endregion
        #region Línias
        private BalancePerdidaDetalles _oDetalles;
        /// <summary>
        /// Created on first access with the current _Codigo and _TipoPb, so both must be set before
        /// the first read.
        /// </summary>
        public BalancePerdidaDetalles _TRelDetalles
        {
            get
            {
                if (_oDetalles == null)
                {
                    _oDetalles = new BalancePerdidaDetalles(_Codigo, _TipoPb);
                    _oDetalles._ewMantePrincipal = this;
                    _oDetalles._Load();
                }
                return _oDetalles;
            }
        }

        /// <summary>
        /// After the header reloads, existing lines are reloaded for the new code when a grid is
        /// bound. Otherwise they are discarded, so the next _TRelDetalles read rebuilds them.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            if (_oDetalles != null)
            {
                if (_oDetalles._Grid != null)
                {
                    _oDetalles._Claves._Fitxer._Valor = _Codigo;
                    _oDetalles._Load();
                }
                else
				{
					_oDetalles = null;
				}
			}
		}
		#endregion

		#region Procesar fórmula

		/// <summary>
		/// Método que se encarga de procesar la fórmula del balance que se le pase por parámetro.
		/// </summary>
		/// <param name="tcFormula"></param>
		/// <returns></returns>
		public bool ProcesarFormula(string tcFormula, ref string tcSalida, ref string tcError)
		{
			tcSalida = string.Empty;
			tcError = string.Empty;

			if (_ValidarFormula(tcFormula, ref tcSalida, ref tcError) == false)
			{
				return false;
			}

			// Cleared so that recursion detection and the list of missing keys start empty for
			// this formula.
			_VariablesProcesadas.Clear();
			_VariablesNoEncontradas.Clear();

			//Reemplazar cuentas contables por sus valores
			string lcFormula = _ProcesarFormulaBalance(tcFormula);

			// Unknown keys were replaced by 0 during expansion; the formula is rejected rather
			// than computed with them.
			if (_VariablesNoEncontradas.Count > 0)
			{
				tcSalida = "Error";
				tcError = "Alguna de las variables de la fórmula no existe o es incorrecta.";
				return false;
			}

			// Passing true makes balances follow the acpas side of their group. Trace: if line A
			// lists "700,705", "A*2" becomes "( [700]+[705] )*2", and with balances 100 and 50 it
			// becomes "( 100+50 )*2".
			lcFormula = _ProcesarCuentas(lcFormula, ref _CuentasProcesadas, true);

			//OPERAR FORMULA

			return (FUNCTIONS.ComputeMathString(lcFormula, out tcSalida, out tcError));
        }

        /// <summary>
        /// Devuelve el saldo de una cuenta apoyándose en la información del Listado (Perdidas y Ganancias)
        /// </summary>
        /// <param name="tcCuenta"></param>
        /// <returns></returns>
        public decimal GetSaldoCuenta(string tcCuenta, bool tlAplicarBalance = false)
        {
            decimal ldSaldo = decimal.Zero;

            if (string.IsNullOrWhiteSpace(tcCuenta))
            {
                return ldSaldo;
            }

            tcCuenta = RemoveBrackets(tcCuenta);

            if (Convert.ToInt32(tcCuenta).ToString() == tcCuenta.Trim())
            {
                ldSaldo = _GetSaldoCuentaListado(tcCuenta, tlAplicarBalance);
            }

            return ldSaldo;
        }

        /// <summary>
        /// Chequea que existan cuentas a procesar dentro de la formula y las reemplaza por sus valores correspondientes basados en los cálculos de Perdidas y Ganancias.
        /// </summary>
        /// <param name="tcFormula"></param>
        /// <param name="toCuentasProcesadas"></param>
        /// <returns></returns>
        public string _ProcesarCuentas(string tcFormula, ref Dictionary<string, decimal> toCuentasProcesadas, bool tlAplicarBalance = false)
        {
            string lcFormula = tcFormula;
            MatchCollection positions = Regex.Matches(tcFormula, @"\[([^\]]*)\]");

            if (positions.Count > 0)
            {
                decimal ldValorCuenta = decimal.Zero;

                try
                {
                    decimal ldResultado = decimal.Zero;
                    // The loss account, written with brackets, is computed rather than looked up:
                    // the balance of its own group digit plus the sales group minus the purchase
                    // group.
                    string lcCuenta = _cCuentaPerdi;

                    if (!string.IsNullOrWhiteSpace(lcCuenta))
                    {
                        lcCuenta = "[" + lcCuenta + "]";
                    }

                    ConsultarNiveles(positions);

                    foreach (Match match in positions)
                    {
                        if (!string.IsNullOrWhiteSpace(match.Value))
                        {
                            if (!toCuentasProcesadas.ContainsKey(match.Value))
                            {
                                if (!string.IsNullOrWhiteSpace(lcCuenta) && match.Value == lcCuenta)
                                {
                                    // The combined result is recalculated while it is zero or
                                    // negative and kept once it is positive.
                                    if (ldResultado <= 0)
                                    {
                                        ldResultado = GetSaldoCuenta(_cDigitoCuentaPerdi, tlAplicarBalance) + GetSaldoCuenta(_cDigitoVenta, tlAplicarBalance) - GetSaldoCuenta(_cDigitoCompra, tlAplicarBalance);
                                    }
                                    toCuentasProcesadas.Add(match.Value, ldResultado);
                                }
                                else
                                {
                                    toCuentasProcesadas.Add(match.Value, GetSaldoCuenta(match.Value, tlAplicarBalance));
                                }
                            }

                            ldValorCuenta = toCuentasProcesadas[match.Value];

                            // Four patterns are tried in order, each replacing only the first
                            // occurrence: "(acct)", "(-acct)", "-acct", then bare "acct". Values
                            // are printed with ToString, and any comma becomes a dot so a comma
                            // decimal separator still gives parseable text.
                            Regex replaceRegex = new Regex(Regex.Escape('(' + match.Value + ')'));
                            Regex replaceRegexNegativo = new Regex(Regex.Escape("(-" + match.Value + ")"));
                            Regex replaceRegexSinParentesis = new Regex(Regex.Escape(match.Value));
                            Regex replaceRegexNegativoSinParentesis = new Regex(@"-" + Regex.Escape(match.Value));

                            //En caso que la cuenta tenga paréntesis propios los comentarios son los siguentes:
                            //1 - Si el saldo de la cuenta o el valor del consolidado es 0 o positivo lo deja como tal
                            //2 - Si el saldo de la cuenta o el valor del consolidado es negativo lo ajusta para que el valor que se obtenga sea 0. 
                            //      Esto se aplica ya que la cuenta está con parentesis y pasarlo a negativo generaría saldos erróneos.

                            if (replaceRegex.IsMatch(lcFormula))
                            {
                                // Example: a balance of -40 inside "([600])" is written as 0.
                                if (ldValorCuenta < 0)
                                {
                                    ldValorCuenta = 0;
                                }

                                lcFormula = replaceRegex.Replace(lcFormula, ldValorCuenta.ToString().Replace(',', '.'), 1);
                            }
                            else if (replaceRegexNegativo.IsMatch(lcFormula))
                            {

                                // Example: a balance of 25 inside "(-[600])" becomes "( 0 )",
                                // while a negative balance is kept.
                                if (ldValorCuenta > 0)
                                {
                                    ldValorCuenta = 0;
                                }

                                lcFormula = replaceRegexNegativo.Replace(lcFormula, "( " + ldValorCuenta.ToString().Replace(',', '.') + " )", 1); 
                            }
                            else if (replaceRegexNegativoSinParentesis.IsMatch(lcFormula))
                            {
                                // A leading minus becomes an explicit product, e.g. "-[600]" with
                                // balance -40 gives "( (-1) * -40 )", so no double minus sign
                                // appears.
                                lcFormula = replaceRegexNegativoSinParentesis.Replace(lcFormula, "( (-1) * " + ldValorCuenta.ToString().Replace(',', '.') + " )", 1);
                            }
                            else
                            {
                                lcFormula = replaceRegexSinParentesis.Replace(lcFormula, ldValorCuenta.ToString().Replace(',', '.'), 1);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, such as non-numeric text in brackets, stops the
                    // substitutions, and the formula is returned with only part of it replaced.
                    string error = ex.Message;
                }
            }

            CleanDiccionarios();

            return lcFormula;
        }

        /// <summary>
        /// Si existen más variables las procesa recursivamente (por ejemplo puede darse el caso en que se esté efectuando un cálculo con líneas calculadas).
        /// </summary>
        /// <param name="tcFormula"></param>
        /// <returns></returns>
        private string _ProcesarFormulaBalance(string tcFormula)
        {
            string lcFormula = tcFormula;
            MatchCollection positions = Regex.Matches(lcFormula, @"[A-Za-z]+");

            if (positions.Count > 0)
            {
                foreach (Match match in positions)
                {
                    if (!string.IsNullOrWhiteSpace(match.Value))
                    {
                        Regex replaceRegex = new Regex(Regex.Escape(match.Value));
                        lcFormula = replaceRegex.Replace(lcFormula, "( " + _ProcesarVariable(match.Value.Trim()) + " )", 1);
                    }
                }
            }

            return lcFormula;
        }

        /// <summary>
        /// Se encarga de procesar la variable que se le pasa por parámetro y reemplazarla por su valor correspondiente.
        /// </summary>
        /// <param name="tcVariable"></param>
        /// <returns></returns>
        private string _ProcesarVariable(string tcVariable)
        {
            string lcReturn = "0";
            BalancePerdidaDetalles.DetalleBalance loDetalleBalance = _TRelDetalles._Items.ToList().Find(p => p._Clau == tcVariable);

            if (loDetalleBalance != null)
            {
                // Type C lines list account numbers separated by commas. Each number gets brackets
                // and each comma becomes a plus, e.g. "700,705" gives "[700]+[705]".
                if (loDetalleBalance._Fc == "C")
                {
                    if (!string.IsNullOrWhiteSpace(loDetalleBalance._Descripcio))
                    {
                        if (!_VariablesProcesadas.ContainsKey(loDetalleBalance._Clau) ||
                            !string.IsNullOrWhiteSpace(_VariablesProcesadas[loDetalleBalance._Clau]))
                        {

                            // The key is registered with an empty value before expansion; an
                            // existing non-empty value is rebuilt rather than reused.
                            if (!_VariablesProcesadas.ContainsKey(loDetalleBalance._Clau))
                            {
                                _VariablesProcesadas.Add(loDetalleBalance._Clau, "");
                            }

                            lcReturn = loDetalleBalance._Descripcio;

                            MatchCollection positions = Regex.Matches(loDetalleBalance._Descripcio, @"[0-9]+");
                            if (positions.Count > 0)
                            {
                                foreach (Match match in positions)
                                {
                                    if (!string.IsNullOrWhiteSpace(match.Value))
                                    {
                                        Regex replaceRegex = new Regex(Regex.Escape(match.Value));
                                        lcReturn = replaceRegex.Replace(lcReturn, '[' + match.Value + ']', 1);
                                    }
                                }
                            }

                            lcReturn = lcReturn.Replace(',', '+');
                            _VariablesProcesadas[loDetalleBalance._Clau] = lcReturn;
                        }
                        else
                        {
                            // Reached only when the key holds an empty value, so the empty text is
                            // returned.
                            lcReturn = _VariablesProcesadas[loDetalleBalance._Clau];
                        }
                    }
                }
                else if (loDetalleBalance._Fc == "F")
                {
                    if (!string.IsNullOrWhiteSpace(loDetalleBalance._Descripcio))
                    {
                        if (!_VariablesProcesadas.ContainsKey(loDetalleBalance._Clau) ||
                           !string.IsNullOrWhiteSpace(_VariablesProcesadas[loDetalleBalance._Clau]))
                        {
                            if (!_VariablesProcesadas.ContainsKey(loDetalleBalance._Clau))
                            {
                                _VariablesProcesadas.Add(loDetalleBalance._Clau, "");
                            }

                            lcReturn = _ProcesarFormulaBalance(loDetalleBalance._Descripcio);
                            _VariablesProcesadas[loDetalleBalance._Clau] = lcReturn;
                        }
                        else
                        {
                            // The key is still marked empty, meaning its own expansion led back to
                            // it. The message is set and "0" is substituted, so the recursion
                            // stops.
                            _Error_Message = "Se ha detectado un error de recursividad en el cálculo de la fórmula del balance. Revise la formula.";
                        }
                    }
                }
            }
            else
            {
                // Each missing key is recorded once.
                if (!_VariablesNoEncontradas.Contains(tcVariable))
                {
                    _VariablesNoEncontradas.Add(tcVariable);
                }
            }

            return lcReturn;
        }

        /// <summary>
        /// Valida la fórmula antes de procesarla.
        /// </summary>
        /// <param name="tcFormula"></param>
        /// <param name="tcSalida"></param>
        /// <param name="tcError"></param>
        /// <returns></returns>
        private bool _ValidarFormula(string tcFormula, ref string tcSalida, ref string tcError)
        {
            tcError = "";
            tcSalida = "";

            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                tcSalida = "Error";
                tcError = "No se puede procesar la fórmula sin cargar un balance.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(tcFormula))
            {
                tcSalida = "Fórmula no establecida";
                tcError = "No se puede procesar la fórmula ya que no se ha definido. Edite las propiedades de la etiqueta para definir una fórmula válida.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Eliminar paréntesis de la cuenta contable que se pasa por parámetro (si existen)
        /// </summary>
        /// <param name="tcCuenta"></param>
        /// <returns></returns>
        private string RemoveBrackets(string tcCuenta)
        {
            string lcReturn = string.Empty;

            if (tcCuenta.IndexOf('[') >= 0 && tcCuenta.IndexOf(']') >= 0)
            {
                lcReturn = tcCuenta.Substring(tcCuenta.IndexOf('[') + 1, tcCuenta.IndexOf(']') - 1);
            }
            else
            {
                lcReturn = tcCuenta;
            }

            return lcReturn;
        }

        /// <summary>
        /// Obtener el saldo de la cuenta teniendo en cuenta que:
        /// El valor se toma según el parámetro pasado por input.
        /// El saldo de las cuentas de Ventas siempre se toma negativo.
        /// </summary>
        /// <param name="tcCuenta"></param>
        /// <returns></returns>
        private decimal _GetSaldoCuentaListado(string tcCuenta, bool tlAplicarBalance)
        {
            int lnNivel = tcCuenta.Length;
            decimal ldSaldo = decimal.Zero;
            string lcAcPas = "A";

            if (_dictNiveles.ContainsKey(lnNivel))
            {
                //Tabla Asientos
                EnumerableRowCollection<DataRow> tmpAsientos = _dictNiveles[lnNivel].AsEnumerable().Where(myRow => myRow.Field<string>("cuenta").Substring(0, lnNivel) == tcCuenta);

                if (tmpAsientos != null && tmpAsientos.Count() > 0)
                {
                    if (tlAplicarBalance)
                    {
                        lcAcPas = Convert.ToString(tmpAsientos.FirstOrDefault()["acpas"]);
                    }

                    // Several rows can share a prefix because the query also groups by acpas; all
                    // of them are summed.
                    decimal ldSaldoDebe = Convert.ToDecimal(tmpAsientos.CopyToDataTable().Compute("Sum(debe)", ""));
                    decimal ldSaldoHaber = Convert.ToDecimal(tmpAsientos.CopyToDataTable().Compute("Sum(haber)", ""));

                    if (lcAcPas == "P")
                    {
                        ldSaldo = ldSaldoHaber - ldSaldoDebe;
                    }
                    else
                    {
                        ldSaldo = ldSaldoDebe - ldSaldoHaber;
                    }
                }
            }

            return ldSaldo;
        }

        /// <summary>
        /// Called at the start of ConsultarNiveles and at the end of _ProcesarCuentas, so the
        /// tables live only while one formula's accounts are substituted.
        /// </summary>
        private void CleanDiccionarios()
        {
            _dictNiveles.Clear();
            _dictCuentasNiveles.Clear();
        }

        /// <summary>
        /// Groups the bracketed accounts by length, then runs one query per length. For example,
        /// [700], [705] and [62] give {700,705} for length 3 and {62} for length 2.
        /// </summary>
        private void ConsultarNiveles(MatchCollection toGroups)
        {
            int lnNivel;
            string lcCuentaPerdi = _cCuentaPerdi;
            bool llCuentaPerdi = false;

            if (!string.IsNullOrWhiteSpace(lcCuentaPerdi))
            {
                lcCuentaPerdi = $"[{lcCuentaPerdi}]";
            }

            CleanDiccionarios();

            foreach (Match grupo in toGroups)
            {
                string lcCuenta = RemoveBrackets(grupo.Value);
                lnNivel = lcCuenta.Length;

                if(lnNivel == 3 && !string.IsNullOrWhiteSpace(lcCuentaPerdi) && lcCuenta == lcCuentaPerdi)
                {
                    llCuentaPerdi = true;
                }

                if (!_dictNiveles.ContainsKey(lnNivel))
                {
                    _dictNiveles[lnNivel] = new DataTable();
                    _dictCuentasNiveles.Add(lnNivel, new List<string>() { lcCuenta });
                }
                else
                {
                    List<string> lstCuenta = _dictCuentasNiveles[lnNivel];

                    if (!lstCuenta.Contains(lcCuenta))
                    {
                        lstCuenta.Add(lcCuenta);
                    }
                }
            }

            // Unless a length-1 list already exists, the loss, purchase and sales group digits are
            // queried at length 1. That lets the loss-account result in _ProcesarCuentas read
            // their balances.
            if(!llCuentaPerdi && !_dictCuentasNiveles.ContainsKey(1) )
            {
                _dictCuentasNiveles.Add(1, new List<string>() { _cDigitoCuentaPerdi, _cDigitoCompra, _cDigitoVenta });
            }

            foreach (KeyValuePair<int, List<string>> item in _dictCuentasNiveles)
            {
                lnNivel = item.Key;
                _dictNiveles[lnNivel] = ConsultaNivel(lnNivel);
            }
        }

        /// <summary>
        /// Sums debit and credit per account prefix of the given length for the consolidated
        /// companies. Only entry types 0 and 1 dated between the wd_periodoini and wd_periodofin
        /// globals count. Accounts are joined through NIVEL4, on their first _nDigitos4 characters,
        /// to INVENTAR for the acpas side. An empty table comes back when the query fails or finds
        /// no rows.
        /// </summary>
        private DataTable ConsultaNivel(int tnNivel)
        {
            string lcStrIn;
            DataTable lcTable = new DataTable();
            List<string> lstCuentas = _dictCuentasNiveles[tnNivel];

            // Single quotes are doubled before joining, e.g. {700,705} becomes '700','705'.
            lcStrIn = String.Join("','", lstCuentas.Select(lcCuentaIn => lcCuentaIn.Replace("'", "''")));
            lcStrIn = "'" + lcStrIn + "'";

            if (DB.SQLExec(" SELECT LEFT(a.cuenta," + DB.SQLString(tnNivel)
                + ") AS cuenta, MAX(i.acpas) AS acpas, SUM(a.debe) as debe, SUM(a.haber) as haber "
                + "  FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " a "
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") + "  n ON "
                + " n.codigo = LEFT(a.cuenta, " + _nDigitos4.ToString() + " )  LEFT JOIN "
                + DB.SQLDatabase("GESTION", "INVENTAR") + " i ON i.codigo = n.ctasitua "
                + " WHERE " + EW_GLOBAL._Consolida("a.empresa", false) + " AND a.fecha >= "
                + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")))
                + " AND a.fecha <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")))
                + $" AND a.tipo IN ('0','1') "
                + " AND LEFT(a.cuenta, " + tnNivel.ToString() + ") IN (" + lcStrIn + ") "
                + " GROUP BY LEFT(a.cuenta," + DB.SQLString(tnNivel) + "), i.acpas", out lcTable) && lcTable != null && lcTable.Rows.Count > 0)
            {
                // Purchase-group rows are forced to A and sales-group rows to P whatever INVENTAR
                // says, so with tlAplicarBalance sales balances come out as credit minus debit.
                lcTable.AsEnumerable().Where(myRow => myRow.Field<string>("cuenta").Substring(0, 1) == _cDigitoCompra).ToList().ForEach(myrow => myrow["acpas"] = "A");
                lcTable.AsEnumerable().Where(myRow => myRow.Field<string>("cuenta").Substring(0, 1) == _cDigitoVenta).ToList().ForEach(myrow => myrow["acpas"] = "P");
            }

            return lcTable;
        }

        #endregion

    }//class
}
