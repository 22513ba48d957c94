/*
 * Builds a cash-flow listing of pending customer collections and supplier payments, grouped by
 * bank, either per movement (detailed) or per month (grouped). _DataTable first fixes the date
 * filter and the lDetallado option, runs _Pagos and _Cobros, and unions both tables. It then hands
 * the result to _Detallado or _Agrupado. _Detallado fills loSaldoBancario through
 * _ObtenerSaldosBancarios and uses each bank's balance as the opening value of a running total.
 * _ReportFile, _ReportColumns and _DataTable all read the shared _lDetallado flag, so the report
 * file and column list follow whichever mode was read last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.listados.Clases;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public class CashFlow : Listados
    {
        string _cFiltro = string.Empty;
        /// <summary>
        /// Length of an account code, read once from the global field-length dictionary; _Detallado
        /// cuts this many characters from a group title to get the bank code.
        /// </summary>
        int _nLenCuentas = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Bank filter string used when loSaldoBancario was last filled; a different current filter
        /// forces the balances to be reloaded.
        /// </summary>
        string _cOldFiltro = string.Empty;
        bool _lDetallado;
        /// <summary>
        /// Table of bank balances shared with the btSaldosBancarios option control, which receives
        /// this CashFlow in _SetDefaultValues.
        /// </summary>
        public SaldoBancario loSaldoBancario = new SaldoBancario();

        /// <summary>
        /// Maps result column names to the captions shown in the grid and report; the tldTranslate
        /// argument is ignored and the fixed dictionary goes to the base class.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dicCaptions = new Dictionary<string, string>
            {
                {"emision", "Fecha emisión" },
                {"vencim", "Fecha vencimiento" },
                {"operacion", "Operación" },
                {"cuenta", "Cuenta" },
                {"cuentanombre", "Nombre" },
                {"periodo", "Periodo" },
                {"cobros", "Cobros" },
                {"pagos", "Pagos" },
                {"cashflow", "Cashflow" },
                {"concepto", "Concepto" },
                {"f_pago", "Forma de pago" },
                {"f_pagonombre", "Nombre forma de pago" },
                {"remesa", "Nº remesa" },
                {"pagare", "Nº pagaré" },
                {"tpccobros", "% Cobros" },
                {"tpcpagos", "% Pagos" },
                {"diferencia", "Diferencia" },
            };
            base._SetColumnCaptions(dicCaptions);
        }

        /// <summary>
        /// Fixed pixel widths per column, passed to the base class in place of the unused
        /// tldTranslate argument.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> tldWidth = new Dictionary<string, int>();
            tldWidth.Add("emision", 80);
            tldWidth.Add("vencim", 80);
            tldWidth.Add("operacion", 80);
            tldWidth.Add("cuenta", 80);
            tldWidth.Add("cuentanombre", 150);
            tldWidth.Add("periodo", 50);
            tldWidth.Add("cobros", 100);
            tldWidth.Add("pagos", 100);
            tldWidth.Add("cashflow", 100);
            tldWidth.Add("concepto", 150);
            tldWidth.Add("f_pago", 100);
            tldWidth.Add("f_pagonombre", 180);
            tldWidth.Add("remesa", 100);
            tldWidth.Add("pagare", 100);
            tldWidth.Add("tpccobros", 60);
            tldWidth.Add("tpcpagos", 60);
            tldWidth.Add("diferencia", 100);

            base._SetColumnWidth(tldWidth);
        }

        public override string _ReportFile
        {
            get
            {
                // Reads lDetallado here as well, so asking for the report file also updates the
                // mode that _ReportColumns uses afterwards.
                _lDetallado = _Opcion_Logico("lDetallado", false);
                return _lDetallado ? "list_cashflow.opc2.report" : "list_cashflow.opc1.report";
            }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> ldtResult;
                if (_lDetallado)
                {

                    // The detailed layout replaces the entity definitions, linking the cuenta
                    // column to CUENTAS.CODIGO and f_pago to FPAG.CODIGO in the GESTION database.
                    _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();
                    _dicDefEntidades.Add("cuenta", new brinoria.listados.Clases.DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "CUENTAS",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });
                    _dicDefEntidades.Add("f_pago", new brinoria.listados.Clases.DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "FPAG",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });
                    ldtResult = new List<string>
                    {
                        "emision", "vencim", "operacion", "cuenta", "cuentanombre", "cobros", "pagos", "cashflow", "concepto", "f_pago", "f_pagonombre", "remesa", "pagare",
                    };
                    return ldtResult;
                }
                else
                {
                    // The grouped layout shows one row per bank and month, so it has no entity
                    // columns and keeps the current _dicDefEntidades.
                    ldtResult = new List<string>
                    {
                        "periodo", "cobros", "tpccobros", "pagos", "tpcpagos", "diferencia",
                    };
                }
                    return ldtResult;

            }
        }

        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;

            // Amount columns get the amount mask and the two percentage columns get the percentage
            // mask; other columns keep their existing properties.
            foreach (DataColumn dc in _Resultados.Columns)
            {
                switch (dc.ColumnName.ToString().Trim())
                {
                    case "cobros":
                    case "pagos":
                    case "diferencia":
                    case "cashflow":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "tpccobros":
                    case "tpcpagos":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }
            }
            base._SetColumnMasks();
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // Passes this listing to the balances button so it can call back into
            // _ObtenerSaldosBancarios with the current filters.
            if (toControlsOpciones.ContainsKey("btSaldosBancarios")) ((btSaldosBancarios)toControlsOpciones["btSaldosBancarios"])._CashFlow = this;

        }
        private void loButton_Click(object sender, EventArgs e)
        {
            // Filters must be converted from the screen controls before the balances query runs,
            // because the bank filter is read from _Filtros.
            _ConvertVisualFiltersOptionsToObjects(diccionarioControlesFiltros, diccionarioControlesOpciones);
            _ObtenerSaldosBancarios();
            loSaldoBancario._Show();
        }
        public void _ObtenerSaldosBancarios()
        {
            DataTable ldtMovsCta = new DataTable();

            // Acts as a cache: the CUENTAS query runs only if no balances are loaded yet or the
            // bank filter string has changed since the last load.
            if (loSaldoBancario._DatosSaldoBancario == null || _cOldFiltro != _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Banco, "p", "banco_prev", _Operador_Condicional.And, false))
            {
                // Lists the bank accounts that pass both the bank-account condition from FUNCTIONS
                // and the current bank filter, here applied to c.codigo.
                DB.SQLExec("Select c.codigo as banco, c.nombre as nombrebanco " +
                                    "From " + DB.SQLDatabase("GESTION", "CUENTAS") + " c " +
                                    "Where (" + FUNCTIONS._Obtener_Cuentas_Bancarias() + ") " +
                                    _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Banco, "c", "codigo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
                                   , ref ldtMovsCta);

                ldtMovsCta.Columns.Add("saldo", typeof(decimal));
                // New rows default to 0.00, and each existing row is then set to the balance that
                // Cuenta._Saldo returns for that bank code.
                ldtMovsCta.Columns["saldo"].DefaultValue = 0.00m;

                Cuenta loCuenta;
                foreach (DataRow dr in ldtMovsCta.Rows)
                {
                    loCuenta = new Cuenta(dr["banco"].ToString());
                    dr["saldo"] = loCuenta._Saldo();
                }
                loSaldoBancario._DatosSaldoBancario = ldtMovsCta;
                // Stores the same filter expression used in the check above, so the next call with
                // unchanged filters skips the query.
                _cOldFiltro = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Banco, "p", "banco_prev", _Operador_Condicional.And, false);
            }
        }


        public override System.Data.DataTable _DataTable()
        {
            DataTable ldtPagos = new DataTable();
            DataTable ldtCobros = new DataTable();

            // The date filter on p.vencim is kept in a field because _Cobros and _Pagos both
            // append it to their WHERE clauses.
            _cFiltro = _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "p", "vencim", _Operador_Condicional.And);
            _lDetallado = _Opcion_Logico("lDetallado", false);

            ldtPagos = _Pagos();
            ldtCobros = _Cobros();

            // Both queries return the same column list in the same order, which the union needs;
            // the table of payments is appended to the table of collections.
            if (ldtPagos != null && ldtPagos.Rows.Count > 0)
                DBfunctions.SQLUnionDatatable(ref ldtCobros, ldtPagos);

            if (_lDetallado)
            {
                ldtCobros = _Detallado(ldtCobros);
            }
            else
            {
                ldtCobros = _Agrupado(ldtCobros);
            }
            return ldtCobros;
        }

        private DataTable _Detallado(DataTable ldtCobros)
        {
            // Adds one SUBTOTAL row per bank and due date with the summed collections and
            // payments. The anonymous type lists every result column, including titulo, so the new
            // rows fit the union that follows.
            DataTable ldtSubtotales = ldtCobros.AsEnumerable().GroupBy(item => new { banco = item.Field<string>("banco"), vencim = item.Field<DateTime?>("vencim") })
                .Select(g => new
                {
                    banco = g.Key.banco,
                    banconombre = g.Max(x => x.Field<string>("banconombre")),
                    emision = (DateTime?)null,
                    vencim = g.Key.vencim,
                    vencim2 = (DateTime?)null,
                    operacion = "SUBTOTAL",
                    cuenta = string.Empty,
                    cuentanombre = string.Empty,
                    cobros = g.Sum(x => x.Field<decimal>("cobros")),
                    pagos = g.Sum(x => x.Field<decimal>("pagos")),
                    cashflow = (Decimal?)null,
                    concepto = string.Empty,
                    f_pago = string.Empty,
                    f_pagonombre = string.Empty,
                    remesa = (int?)null,
                    pagare = (int?)null,
                    titulo = (string)null,
                    segundoTitulo = (string)null
                }).OrderBy(c => c.vencim).__CopyToDataTable();

            if (ldtSubtotales != null && ldtSubtotales.Rows.Count > 0)
                DBfunctions.SQLUnionDatatable(ref ldtCobros, ldtSubtotales);
            // SUBTOTAL rows have an empty cuenta, so within each bank and date they sort before
            // the movements. ToTable then turns the sorted view into a new table.
            ldtCobros.DefaultView.Sort = " banco ASC, vencim ASC, cuenta ASC ";
            ldtCobros = ldtCobros.DefaultView.ToTable();
            // Makes sure the bank balances are loaded before they are looked up by bank code
            // below.
            _ObtenerSaldosBancarios();

            if (ldtCobros.Rows.Count > 0)
            {
                Decimal ldSaldo = 0.00m;
                // This value is not expected in any title, so the first title row always counts as
                // a change of bank.
                string lcBanco_ant = "@#~€";
                string lcFiltro = string.Empty;

                List<string> tlcCampos = new List<string>
                {
                    "pagos", "cobros"
                };

                List<string> tlcCamposAgrupar = new List<string>
                {
                    "banco"
                };
                List<string> tlcTituloAgrupar = new List<string>
                {
                    "banconombre"
                };

                // Groups by banco with banconombre as the title text and totals of pagos and
                // cobros, writing group labels into the titulo column.
                ldtCobros = ldtCobros.__Agrupar(tlcCamposAgrupar, tlcTituloAgrupar, tlcCampos, true, "titulo");
                foreach (DataRow drCobro in ldtCobros.Rows)
                {
                    // Copies the group label into cuentanombre so heading and total rows show a
                    // name in that visible column.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(drCobro["titulo"])) && string.IsNullOrWhiteSpace(Convert.ToString(drCobro["cuentanombre"])))
                        drCobro["cuentanombre"] = drCobro["titulo"];
                }

                // Single pass that builds the running balance. Each titled heading row resets it
                // to the bank's saved balance. Each row with a blank titulo adds cobros minus
                // pagos.
                foreach (DataRow drCobro in ldtCobros.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(drCobro["titulo"].ToString()) && drCobro["titulo"].ToString() != lcBanco_ant)
                    {
                        lcBanco_ant = drCobro["titulo"].ToString();
                        // Titles starting with TOTAL close a group. Every one except TOTAL FINAL
                        // gets the running balance as SALDO FINAL, and TOTAL FINAL is left
                        // unchanged.
                        if (lcBanco_ant.Length > 4 && lcBanco_ant.Substring(0, 5) == "TOTAL")
                        {
                            if (lcBanco_ant != "TOTAL FINAL")
                            {
                                drCobro["operacion"] = "SALDO FINAL";
                                drCobro["cashflow"] = ldSaldo;
                            }
                        }
                        else
                        {
                            // Relies on the heading title starting with the bank code. The first
                            // _nLenCuentas characters are matched against the banco column of the
                            // balances table.
                            lcFiltro = "banco = " + DB.SQLString(lcBanco_ant.Substring(0, _nLenCuentas));
                            DataRow[] drBanco = loSaldoBancario._DatosSaldoBancario.Select(lcFiltro);

                            ldSaldo = 0m;
                            // A saved balance is used only when exactly one bank row matches; with
                            // no match or several matches the bank starts from zero.
                            if (drBanco.Count() == 1)
                            {
                                ldSaldo = Convert.ToDecimal(drBanco[0]["saldo"]);
                            }
                            drCobro["operacion"] = "SALDO INICIAL";
                            drCobro["cashflow"] = ldSaldo;
                        }
                    }
                    if (string.IsNullOrWhiteSpace(drCobro["titulo"].ToString()))
                    {
                        // Example: a starting balance of 1000, then a collection of 200 and then a
                        // payment of 50 give a cashflow of 1200 and then 1150.
                        ldSaldo += (Convert.ToDecimal(drCobro["cobros"]) - Convert.ToDecimal(drCobro["pagos"]));
                        drCobro["cashflow"] = ldSaldo;
                    }
                }

                // Ajustar el ancho de las columnas
                foreach (String loColumn in _ReportColumns)
                {
                    // Only columns present in the table get the Fill mode; columns in the layout
                    // that the table lacks are skipped.
                    setAutoSizeModeDataTableColumns(loColumn, DataGridViewAutoSizeColumnMode.Fill, ref ldtCobros);
                }
            }

            return ldtCobros;
        }


        private DataTable _Agrupado(DataTable ldtCobros)
        {
            // Collapses the movements to one row per bank, year and month. Difference is
            // collections minus payments, and the period and percentages are filled in below.
            ldtCobros = ldtCobros.AsEnumerable().GroupBy(item => new { banco = item.Field<string>("banco"), ejercicio = item.Field<string>("ejercicio"), mes = item.Field<string>("mes") })
                .Select(g => new
                {
                    banco = g.Key.banco,
                    ejercicio = g.Key.ejercicio,
                    mes = g.Key.mes,
                    periodo = string.Empty,
                    banconombre = g.Max(x => x.Field<string>("banconombre")),
                    pagos = g.Sum(x => x.Field<decimal>("pagos")),
                    tpcpagos = 0.00m,
                    cobros = g.Sum(x => x.Field<decimal>("cobros")),
                    tpccobros = 0.00m,
                    diferencia = g.Sum(x => x.Field<decimal>("cobros")) - g.Sum(x => x.Field<decimal>("pagos"))
                })
                .OrderBy(c => c.banco).ThenBy(c => c.ejercicio).ThenBy(c => c.mes).__CopyToDataTable();

            // Grand totals are taken before __Agrupar adds group rows, so the percentages are
            // shares of all banks together.
            Decimal ldPagos = ldtCobros.AsEnumerable().Sum(row => row.Field<decimal>("pagos"));
            Decimal ldCobro = ldtCobros.AsEnumerable().Sum(row => row.Field<decimal>("cobros"));

            foreach (DataRow drCobros in ldtCobros.Rows)
            {
                // Example: 250 of payments in a month out of 1000 in total gives 25. A zero total
                // leaves the default 0.00 and avoids dividing by zero.
                if (ldPagos != 0) drCobros["tpcpagos"] = Convert.ToDecimal(drCobros["pagos"]) * 100 / ldPagos;
                if (ldCobro != 0) drCobros["tpccobros"] = Convert.ToDecimal(drCobros["cobros"]) * 100 / ldCobro;
                // Builds the label from the month name returned by FUNCTIONS._Month_Name followed
                // by the year string.
                drCobros["periodo"] = FUNCTIONS._Month_Name(Convert.ToInt32(drCobros["mes"])) + " " + drCobros["ejercicio"].ToString();
            }
            if (ldtCobros.Rows.Count > 0)
            {
                List<string> tlcCampos = new List<string>
                {
                    "pagos", "cobros", "diferencia"
                };

                List<string> tlcCamposAgrupar = new List<string>
                {
                    "banco"
                };
                List<string> tlcTituloAgrupar = new List<string>
                {
                    "banconombre"
                };

                // Adds per-bank group rows totalling pagos, cobros and diferencia, with
                // banconombre as the title text in titulo.
                ldtCobros = ldtCobros.__Agrupar(tlcCamposAgrupar, tlcTituloAgrupar, tlcCampos, true, "titulo");

                foreach (DataRow drCobro in ldtCobros.Rows)
                {
                    // Group rows have no period, so their label is copied into periodo, the first
                    // visible column of the grouped layout.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(drCobro["titulo"])) && string.IsNullOrWhiteSpace(Convert.ToString(drCobro["periodo"])))
                        drCobro["periodo"] = drCobro["titulo"];
                }
            }
            return ldtCobros;
        }

        private DataTable _Cobros()
        {
            DataTable ldtCobros = new DataTable();

            // Collections carry their bank in banco_prev, so the bank filter is built on that
            // column.
            String lcFiltroBanco = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Banco, "p", "banco_prev", _Operador_Condicional.And, false);

            // Selects customer collections that have a planned bank, have no bank set in p.banco
            // and are not marked unpaid. Fixed zero amounts fill pagos and cashflow, and space()
            // placeholders fill ejercicio and mes until the loop below sets them.
            DB.SQLExec("SELECT p.emision, p.vencim, p.vencim2, 'COBRO' AS operacion, p.cliente AS cuenta, c.nombre AS cuentanombre, " +
                            " p.importe AS cobros, 00000000.0000 AS pagos, 00000000.0000 AS cashflow, p.concepto, " +
                            " p.banco_prev as banco, u.nombre as banconombre, " +
                            " p.f_pago, " + DB.SQLNvl("f.nombre", DB.SQLString("")) + " as f_pagonombre, p.remesa, p.pagare, " +
                            " space(4) AS ejercicio, space(2) AS mes " +
                            " FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " p " +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " c ON p.cliente = c.codigo " +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " u ON p.banco_prev = u.codigo " +
                            " LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON p.f_pago = f.codigo " +
                            " WHERE " + EW_GLOBAL._Consolida("p.Empresa", false, false, "") + _cFiltro + lcFiltroBanco +
                            " AND p.banco_prev != '' " +
                            " AND p.banco = '' " +
                            " AND p.impagado = 0 "
                        , ref ldtCobros);

            if (ldtCobros != null && ldtCobros.Rows.Count > 0)
            { // separamos en mes y año para luego poder ordernar mejor el resultado
                foreach (DataRow drCobro in ldtCobros.Rows)
                {
                    // For rows with a pagaré number and a second due date, vencim2 replaces
                    // vencim, so that date drives grouping, sorting and the year and month.
                    if (!string.IsNullOrEmpty(drCobro["pagare"].ToString().Trim()) && drCobro["vencim2"] != DBNull.Value)
                        drCobro["vencim"] = drCobro["vencim2"];

                    // A remesa of 0 is turned into an empty value, so it shows blank instead of 0.
                    if (Convert.ToInt32(drCobro["remesa"]) == 0) drCobro["remesa"] = DBNull.Value;

                    drCobro["ejercicio"] = Convert.ToDateTime(drCobro["vencim"]).Year.ToString();
                    // The month is padded to two digits, so month 3 becomes "03" and string
                    // ordering in _Agrupado matches calendar order.
                    drCobro["mes"] = Convert.ToDateTime(drCobro["vencim"]).Month.ToString().Trim().PadLeft(2, '0');
                }
            }
            return ldtCobros;
        }

        private DataTable _Pagos()
        {
            DataTable ldtPagos = new DataTable();

            // Supplier payments store their bank in p.banco, so the bank filter uses that column
            // instead of banco_prev.
            String lcFiltroBanco = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Banco, "p", "banco", _Operador_Condicional.And, false);

            // Selects supplier payments that have a bank and a due date and are not marked paid
            // ('S'). Aliases such as tipopag AS f_pago and num_pag AS pagare give the same columns
            // as _Cobros.
            DB.SQLExec("SELECT p.emision, p.vencim, p.vencim2, 'PAGO' AS operacion, p.proveedor AS cuenta, c.nombre AS cuentanombre, " +
                            " 00000000.0000 AS cobros, p.importe AS pagos, 00000000.0000 AS cashflow, p.concepto, " +
                            " p.banco, u.nombre as banconombre, " +
                            " p.tipopag AS f_pago, " + DB.SQLNvl("f.nombre", DB.SQLString("")) + " as f_pagonombre, p.remesa, p.num_pag as pagare, " +
                            " space(4) AS ejercicio, space(2) AS mes " +
                            " FROM " + DB.SQLDatabase("COMUNES", "PREVIS") + " p " +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " c ON p.proveedor = c.codigo " +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " u ON p.banco = u.codigo " +
                            " LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON p.tipopag = f.codigo " +
                            " WHERE " + EW_GLOBAL._Consolida("Empresa", false, false, "") + _cFiltro + lcFiltroBanco +
                           " AND p.banco != '' " +
                            " AND p.pagada != 'S' " +
                            " AND p.vencim != '' " +
                            " AND not (p.vencim) is null  " 
                        , ref ldtPagos);

            if (ldtPagos != null && ldtPagos.Rows.Count > 0)
            {
                foreach (DataRow drPago in ldtPagos.Rows)
                {
                    // Same date rules as in _Cobros: a pagaré with vencim2 moves the due date, a
                    // zero remesa becomes empty, and year and month come from the resulting
                    // vencim.
                    if (!string.IsNullOrEmpty(drPago["pagare"].ToString().Trim()) && drPago["vencim2"] != DBNull.Value)
                        drPago["vencim"] = drPago["vencim2"];

                    if (Convert.ToInt32(drPago["remesa"]) == 0) drPago["remesa"] = DBNull.Value;

                    drPago["ejercicio"] = Convert.ToDateTime(drPago["vencim"]).Year.ToString();
                    drPago["mes"] = Convert.ToDateTime(drPago["vencim"]).Month.ToString().Trim().PadLeft(2, '0');
                }
            }
            return ldtPagos;
        }

        /// <summary>
        /// Stores the autosize mode as an extended property of the named column. Because
        /// ExtendedProperties.Add is used, a second call for the same column on the same table
        /// throws instead of replacing the value.
        /// </summary>
        private void setAutoSizeModeDataTableColumns(string tcNombreColumna, System.Windows.Forms.DataGridViewAutoSizeColumnMode teModo, ref System.Data.DataTable tdtDatos)
        {
            if (tdtDatos.Columns.Contains(tcNombreColumna))
                tdtDatos.Columns[tcNombreColumna].ExtendedProperties.Add("AutoSizeMode", teModo);
        }

    }
}
