/*
 * Builds the year-end closing journal entry for the accounts whose first character matches the
 * configured group 8 or group 9 digit. _CargarDatos sums debits and credits per account for the
 * current period, keeps only unbalanced accounts, and reads each account's adjustment settings;
 * the result is cached in _oCuentas. _GetInfoCierre turns the cached balances into reversing lines
 * plus one counter line per adjustment account. _Validar checks the closed-month rule and that
 * every account has a usable adjustment. _Generar reopens closed months, replaces earlier entries,
 * saves the new entry and then closes the months again, while _ObtenerLineasVirtuales builds the
 * same lines without saving them.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using System.ComponentModel;
using brinoria.ewbase;

namespace brinoria.contabilidad.Clases
{
    public class AsientoCierreGrupo89 : AsientoCierre
    {
        /// <summary>
        /// Fixed text written as the description of every line saved by _Generar.
        /// </summary>
        private static string _cNombreCierre = "CIERRE GRUPOS 8 Y 9";
        /// <summary>
        /// Lazy cache filled by _CargarDatos; null means not loaded yet or the last query failed.
        /// </summary>
        List<SaldoCuenta8y9> _oCuentas = null;
        static string _cCuentaGrupo8 = null;
        static string _cCuentaGrupo9 = null;

        /// <summary>
        /// Re-read from the global variable on every access and cut to its first character, or "8"
        /// when blank, because SQL filters compare only the first character of the account code.
        /// </summary>
        public static string _CuentaGrupo8
        {
            get
            {
                _cCuentaGrupo8 = Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo8"));
                _cCuentaGrupo8 = string.IsNullOrEmpty(_cCuentaGrupo8.Trim()) ? "8" : _cCuentaGrupo8.Substring(0, 1);
                return _cCuentaGrupo8;
            }
        }

        public static string _CuentaGrupo9
        {
            get
            {
                _cCuentaGrupo9 = Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo9"));
                _cCuentaGrupo9 = string.IsNullOrEmpty(_cCuentaGrupo9.Trim()) ? "9" : _cCuentaGrupo9.Substring(0, 1);
                return _cCuentaGrupo9;
            }
        }

        /// <summary>
        /// Tipos de movimiento que admite el asiento
        /// </summary>
        public override List<eTipoMovimientoAsiento> _TiposMovimientoAsiento
        {
            get
            {
                return new List<eTipoMovimientoAsiento>() { eTipoMovimientoAsiento.CierreGrupos8y9 };
            }
        }

        /// <summary>
        /// Fecha del asiento
        /// </summary>
        public override DateTime _FechaAsiento
        {
            get
            {
                // Evaluated on each access: the end date of the period looked up from the global
                // variable wc_any.
                return Periodos.Instancia.GetPeriodo(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))).PeriodoFin;
            }
        }

        /// <summary>
        /// A failed load leaves _oCuentas null, so this returns an empty list and the next access
        /// tries the query again.
        /// </summary>
        private List<SaldoCuenta8y9> _Items
        {
            get
            {
                if (this._oCuentas == null)
                    this._CargarDatos();

                return this._oCuentas ?? new List<SaldoCuenta8y9>();
            }
        }

        /// <summary>
        /// Passing tlForzarRecarga discards the cache so the query runs again; Todas returns every
        /// loaded account, and any other value returns only that category.
        /// </summary>
        public List<SaldoCuenta8y9> _GetItems(SaldoCuenta8y9.TipoAjuste toAjuste = SaldoCuenta8y9.TipoAjuste.Todas, bool tlForzarRecarga = false)
        {
            
            if (tlForzarRecarga)
                _oCuentas = null;

            return _Items.Where(loCuenta=> toAjuste == SaldoCuenta8y9.TipoAjuste.Todas || loCuenta._TipoAjuste == toAjuste).ToList();
        }

        public List<SaldoCuenta8y9> _GetInfoCierre(bool tlForzarRecarga = false)
        {
            List<SaldoCuenta8y9> loRet = new List<SaldoCuenta8y9>();

            List<SaldoCuenta8y9> loCuentasSinAjuste = new List<SaldoCuenta8y9>();

            // Only accounts classified ConConfiguracion are closed here; they are grouped by the
            // adjustment account they post to.
            foreach (var g in (from loCuenta in _GetItems(SaldoCuenta8y9.TipoAjuste.ConConfiguracion, tlForzarRecarga) group loCuenta by loCuenta._CuentaAjuste into g 
                               select new
                               {
                                   _Cuenta = g.Key,
                                   _Nombre = g.First()?._NombreCuentaAjuste,
                                   _Debe = g.Sum(f => f._SaldoDebe),
                                   _Haber = g.Sum(f => f._SaldoHaber),
                                   _Rows = g
                               }).ToList())
            {
                // Debit and credit are swapped so each line cancels the account's balance; a debit
                // balance of 300 becomes a 300 credit.
                foreach (var loCuenta in g._Rows)
                    loRet.Add(new SaldoCuenta8y9(
                                            loCuenta._Cuenta,
                                            loCuenta._Nombre,
                                            loCuenta._SaldoHaber,
                                            loCuenta._SaldoDebe));

                // The adjustment line carries the group's original totals, netted by
                // _CalculaSaldos. Example: a 300 debit balance and a 100 credit balance under one
                // adjustment account give swapped lines of Haber 300 and Debe 100, plus Debe 300
                // and Haber 100 here, which nets to Debe 200 and balances the entry.
                loCuentasSinAjuste.Add(new SaldoCuenta8y9(
                                            g._Cuenta, 
                                            g._Nombre, 
                                            g._Debe, 
                                            g._Haber));

            }

            // Adjustment lines follow all account lines, in group order.
            loRet.AddRange(loCuentasSinAjuste);

            return loRet;
        }

        private void _CargarDatos()
        {
            string lcSql;
            DataTable loTable = new DataTable();
            // The left joins keep ledger rows that have no account name or no adjustment
            // configuration; those rows get null columns, which the DataRow constructor treats as
            // unconfigured.
            lcSql = string.Format("SELECT a.CUENTA, c.NOMBRE, SUM(a.DEBE) as DEBE, SUM(a.HABER) as HABER, cu.AJUSTE, cu.SINAJUSTE, ca.NOMBRE as NOMBRE_AJUSTE FROM {0} a ",
                                                DB.SQLDatabase("GESTION", "ASIENTOS"));
            lcSql += string.Format(" LEFT JOIN {0} c ON  a.CUENTA = c.CODIGO ", DB.SQLDatabase("GESTION", "CUENTAS"));
            lcSql += string.Format(" LEFT JOIN {0} cu ON cu.CODIGO = a.CUENTA", DB.SQLDatabase("GESTION", "CUENAJ89"));
            lcSql += string.Format(" LEFT JOIN {0} ca ON  cu.CODIGO = ca.CODIGO ", DB.SQLDatabase("GESTION", "CUENTAS"));
            // Restricted to the current company, to accounts of groups 8 and 9, and to dates
            // within the current period.
            lcSql += string.Format(" WHERE a.EMPRESA = {0} AND {1} AND {2}  ", DB.SQLString(EW_GLOBAL._Empresa._Codigo), _FiltroGrupos8y9("", "CUENTA") , PeriodoActual.ToFilterString("a.", "fecha"));
            // HAVING removes accounts whose debits equal their credits, so only balances that need
            // closing are loaded.
            lcSql += " GROUP BY a.CUENTA, c.NOMBRE , cu.AJUSTE, cu.SINAJUSTE, ca.NOMBRE HAVING SUM(a.DEBE) <> SUM(a.HABER) ";
            if (DB.SQLExec(lcSql, ref loTable, 0, false))
            {
                // An empty list, unlike null, is kept as a loaded result, so a period with no data
                // is not queried again.
                _oCuentas = new List<SaldoCuenta8y9>();

                if (loTable.Rows.Count > 0)
                {
                    loTable.AsEnumerable().Cast<DataRow>().ToList().ForEach(r => { _oCuentas.Add(new SaldoCuenta8y9(r)); });
                }
                else
                {
                    // The message is set, but the empty cache still counts as a successful load.
                    _MensajeError = "No se han encontrado datos de los grupos 8 y 9.";
                }
            }
            else
            {
                _MensajeError = "Se ha producido un error durante la recuparacion de datos de la BBDD.";
            }
        }

        /// <summary>
        /// A prefix without a trailing dot gets one, so "a" and "a." both produce "a.CUENTA"; an
        /// empty prefix leaves the field unqualified.
        /// </summary>
        public static string _FiltroGrupos8y9(string tcPrefix = "", string tcFieldName = "CUENTA")
        {
            if (!string.IsNullOrEmpty(tcPrefix) && !tcPrefix.EndsWith("."))
                tcPrefix += ".";

            return string.Format(@" (LEFT({0}{3}, 1) = {1} OR LEFT({0}{3}, 1) = {2})", tcPrefix, DB.SQLString(_CuentaGrupo8), DB.SQLString(_CuentaGrupo9), tcFieldName);
        }

        /// <summary>
        /// Holds one account's raw totals and its net balance, split into a debit side and a credit
        /// side, together with its adjustment settings.
        /// </summary>
        public class SaldoCuenta8y9
        {
            decimal _nSaldoDebe, _nSaldoHaber;
            public string _Cuenta { get; private set; }
            public string _Nombre { get; private set; }
            decimal _Debe { get; set; }
            decimal _Haber { get; set; }
            public string _CuentaAjuste { get; private set; }
            public string _NombreCuentaAjuste { get; private set; }
            public decimal _SaldoDebe { get { return _nSaldoDebe; } }
            public decimal _SaldoHaber { get { return _nSaldoHaber; } }
            /// <summary>
            /// Left at Todas (zero) by the four-argument constructor, so lines built in
            /// _GetInfoCierre never match a specific category.
            /// </summary>
            public TipoAjuste _TipoAjuste { get; set; }

            public enum TipoAjuste
            {
                [Description("Todas")]
                Todas = 0,
                [Description("Con configuración de ajuste")]
                ConConfiguracion = 1,
                [Description("Sin configuración de ajuste")]
                SinConfiguracion =2,
                [Description("Sin ajuste")]
                SinAjuste =3
            }

            private SaldoCuenta8y9()
            {

            }

            public SaldoCuenta8y9(string tcCuenta, string tcNombre, decimal tnDebe, decimal tnHaber) : this()
            {
                this._Cuenta = tcCuenta;
                this._Nombre = tcNombre;
                this._Debe = tnDebe;
                this._Haber = tnHaber;
                this._CalculaSaldos();
            }

            /// <summary>
            /// Builds one entry from a _CargarDatos result row; NOMBRE is trimmed and can be empty
            /// when the account join found nothing.
            /// </summary>
            public SaldoCuenta8y9(DataRow toRow) : this()
            {
                this._Cuenta = Convert.ToString(toRow["CUENTA"]);
                this._Nombre = Convert.ToString(toRow["NOMBRE"]).Trim();
                this._Debe = Convert.ToDecimal(toRow["DEBE"]);
                this._Haber = Convert.ToDecimal(toRow["HABER"]);
                this._CuentaAjuste = toRow.IsNull("AJUSTE") ? string.Empty : Convert.ToString(toRow["AJUSTE"]).Trim();
                this._NombreCuentaAjuste = toRow.IsNull("AJUSTE") ? string.Empty : Convert.ToString(toRow["NOMBRE_AJUSTE"]).Trim();
                this._CalculaSaldos();
                // SINAJUSTE null (no configuration row) gives SinConfiguracion, true gives
                // SinAjuste, and false gives ConConfiguracion only when AJUSTE is non-empty,
                // otherwise SinConfiguracion.
                this._TipoAjuste = toRow.IsNull("SINAJUSTE") ? TipoAjuste.SinConfiguracion : Convert.ToBoolean(toRow["SINAJUSTE"]) ? TipoAjuste.SinAjuste : string.IsNullOrEmpty(_CuentaAjuste) ? TipoAjuste.SinConfiguracion : TipoAjuste.ConConfiguracion ;
            }

            /// <summary>
            /// Nets the totals onto one side. Debe 500 with Haber 200 gives SaldoDebe 300 and
            /// SaldoHaber 0, while Debe 0 with Haber 150 copies both sides unchanged, giving
            /// SaldoHaber 150. When both sides are equal and non-zero, both balances stay zero.
            /// </summary>
            void _CalculaSaldos()
            {
                if (this._Debe != Decimal.Zero && this._Haber != Decimal.Zero)
                {
                    if (this._Debe > this._Haber)
                        this._nSaldoDebe = this._Debe - this._Haber;
                    else
                        this._nSaldoHaber = this._Haber - this._Debe;
                }
                else
                {
                    this._nSaldoDebe = this._Debe;
                    this._nSaldoHaber = this._Haber;
                }
            }
        }

        public AsientoCierreGrupo89()
            : base()
        {

        }

        /// <summary>
        /// Valida si se puede generar el asiento de cierre de grupos 8 y 9
        /// </summary>
        /// <returns>true en caso de que no exista ninguna incidencia, false en caso de error.</returns>
        public override bool _Validar()
        {
            string lcMensaje = string.Format("No es posible generar el asiento de cierre grupos 8 y 9.{0}{0}", Environment.NewLine);

            this._MensajeError = "";

            this._ControlErrors.Clear();

            // Checked first because the entry date is fixed to the period end, so a closed final
            // month blocks generation whatever the balances are.
            if ((FUNCTIONS._Comprovar_Mes_Cerrado(_FechaAsiento)))
            {
                this._MensajeError = string.Format("{0}La fecha {1} pertenece a un mes que está cerrado.", lcMensaje, _FechaAsiento.ToShortDateString());
                this._ControlErrors.Add("_FechaAsiento", this._MensajeError);
                return false;
            }

            // Accessing the items here triggers the data load when the cache is empty.
            if (_GetItems(SaldoCuenta8y9.TipoAjuste.SinConfiguracion).Count > 0)
            {
                this._MensajeError = string.Format("{0}No se ha definido configuración de ajuste para todas las cuentas.", lcMensaje);
                this._ControlErrors.Add("SaldosGrupo8y9", this._MensajeError);
                return false;
            }

            // An account explicitly marked as having no adjustment must be settled by the user,
            // because _GetInfoCierre would leave it out of the entry.
            if (_GetItems(SaldoCuenta8y9.TipoAjuste.SinAjuste).Count > 0)
            {
                this._MensajeError = string.Format("{0}Debe saldar las cuentas manualmente o definir la configuración de ajuste.", lcMensaje);
                this._ControlErrors.Add("SaldosGrupo8y9", this._MensajeError);
                return false;
            }

            return true;

        }

        public override bool _Generar(bool tlVerAsiento)
        {
            List<string> lcMesesCerrados;
            int lnAsientoPos;
            bool llAsientoGenerado = false;
            bool llAsientoAnterior = false;
            IAsientos loAsiento;
            List<SaldoCuenta8y9> loSaldos = new List<SaldoCuenta8y9>();

            //Obtiene e reabre los meses cerrados para generar el asiento. 
            lcMesesCerrados = MesesCerrados.ObtenerMesesCerrados();
            MesesCerrados.AbrirTodos();

            // Captured before removal runs; when earlier entries existed, _GetInfoCierre below
            // reloads from the database instead of reusing totals cached before the removal.
            llAsientoAnterior = _AsientosGeneradosAnteriormente.Count > 0;

            if ((_RemoveAsientosGeneradosAnteriormente()))
            {
                _AsientosGenerados.Clear();

                // The returned list holds account lines first and adjustment lines last, which
                // becomes the order of the entry's lines.
                loSaldos = _GetInfoCierre(llAsientoAnterior);

                if (loSaldos.Count > 0)
                {

                    lnAsientoPos = 1;
                    loAsiento = new Asientos();
                    loAsiento._Fecha = _FechaAsiento;
                    loAsiento._Tipo = Convert.ToString(Convert.ToInt32(eTipoMovimientoAsiento.CierreGrupos8y9));
                    loAsiento._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                    _ProcessBar.InitGauge(0, loSaldos.Count(), "Generando asiento de cierre de grupos 8 y 9");

                    foreach (var loSaldo in loSaldos)
                    {
                        IAsientosLinea loAsiLinea;

                        //Nueva línea en el asiento
                        loAsiLinea = loAsiento._AddLinea();
                        // lnAsientoPos exists only to drive the progress bar, counting from 1 to
                        // the number of lines.
                        _ProcessBar.UpdateGauge(lnAsientoPos++, string.Format("Generando asiento de cierre de grupos 8 y 9 ({0})", loSaldo._Cuenta));

                        loAsiLinea._Cuenta = loSaldo._Cuenta;
                        loAsiLinea._Definicion = _cNombreCierre;
                        loAsiLinea._Haber = loSaldo._SaldoHaber;
                        loAsiLinea._Debe = loSaldo._SaldoDebe;

                    }

                    // The assignment inside the condition keeps the save result as the return
                    // value; when nothing is saved it stays false.
                    if (llAsientoGenerado = loAsiento._Save())
                    {
                        //Información del asiento almacenado
                        _oAsientosGenerados.Add(new AsientoCierreGenerado(loAsiento, "") { Descripcion = "Asiento de cierre (grupos 8 y 9)" });
                    }
                    else
                    {
                        // The error is read before _Delete so the save error message is kept in
                        // _MensajeError.
                        this._MensajeError = loAsiento._Mensaje_Error;
                        loAsiento._Delete();
                    }
                }
            }

            //Restablece los meses cerrados
            MesesCerrados.Cerrar(lcMesesCerrados);
            return llAsientoGenerado;
        }

        /// <summary>
        /// Builds a preview of the closing lines without saving anything, reusing the cached
        /// balances. It returns an empty list when no account has ConConfiguracion.
        /// </summary>
        public override List<IAsientosLinea> _ObtenerLineasVirtuales()
        {
            List<SaldoCuenta8y9> loSaldos = new List<SaldoCuenta8y9>();
            List<IAsientosLinea> loLineas = new List<IAsientosLinea>();

            loSaldos = _GetInfoCierre();

            if (loSaldos.Count > 0)
            {

                 IAsientos loAsiento = new Asientos();
                loAsiento._Fecha = _FechaAsiento;
                loAsiento._Tipo = Convert.ToString(Convert.ToInt32(eTipoMovimientoAsiento.CierreGrupos8y9));
                loAsiento._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                foreach (var loSaldo in loSaldos)
                {
                    IAsientosLinea loAsiLinea;
                    //Nueva línea en el asiento
                    loAsiLinea = loAsiento._AddLinea();

                    loAsiLinea._Cuenta = loSaldo._Cuenta;
                    // Unlike _Generar, each line is described with the account name instead of the
                    // fixed closing label.
                    loAsiLinea._Definicion = loSaldo._Nombre;
                    loAsiLinea._Haber = loSaldo._SaldoHaber;
                    loAsiLinea._Debe = loSaldo._SaldoDebe;

                    loLineas.Add(loAsiLinea);
                }
            }

            return loLineas;
        }
    }
}
