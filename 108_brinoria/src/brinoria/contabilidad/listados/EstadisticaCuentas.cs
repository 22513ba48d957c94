/*
 * Builds a monthly debit, credit and balance table for one account or account prefix from journal
 * entries across the selected fiscal years. _DataTable calls _ListadoGenerico, which builds SQL
 * and runs it through DB.SQLExecEjer. It then places the monthly sums into a fixed frame: an
 * opening row, twelve month rows rotated to start at the period's first month, and a closing row.
 * TotalizarDatos then turns saldo into a running balance and appends a TOTALES row. Codigo and
 * TipoCalculo are shared state that _GetMonedasCuenta and TotalSaldoCuenta overwrite before
 * querying. Currency handling depends on llDivisaCompraOVenta together with _DivisaConfig.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.contabilidad.Clases;
using static brinoria.listados.Clases.Listados;


namespace brinoria.contabilidad.listados
{
    public class EstadisticaCuentas : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// True when either the sales-currency or the purchase-currency global flag is set.
        /// Together with a non-empty Divisa filter, it switches the sums to the debediv/haberdiv
        /// columns, and it enables currency tagging of the amount columns.
        /// </summary>
        private bool llDivisaCompraOVenta;

        public override string _ReportFile => "list_est_cuenta_contables.report";

        /// <summary>
        /// Read once, when the object is built, from the current period globals; the multi-year
        /// date condition shifts them by a whole number of years.
        /// </summary>
        private DateTime _dDataIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dDataFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        public string Codigo { get; set; } = "";
        public string Descripcion { get; set; } = "";

        /// <summary>
        /// "P" makes balances credit minus debit; any other value, including the default "A", gives
        /// debit minus credit. It is used both in the SQL expressions and in TotalizarDatos.
        /// </summary>
        public string TipoCalculo { get; set; } = "A";


        public EstadisticaCuentas()
        {
            bool llDivisaVenta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
            bool llDivisaCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));

            llDivisaCompraOVenta = llDivisaVenta || llDivisaCompra;
        }

        public override DataTable _DataTable()
        {
            return _ListadoGenerico();
        }

        /// <summary>
        /// Codes of 1 to 4 characters match as a prefix, so "572" becomes CUENTA LIKE '572%'.
        /// Longer codes, and an empty one, use exact equality.
        /// </summary>
        private string _WhereCuenta()
        {
            if (Codigo.Length > 0 && Codigo.Length <= 4)
            {
                return " AND CUENTA LIKE " + DB.SQLString(Codigo + "%") + " ";
            }
            else
            {
                return " AND CUENTA = " + DB.SQLString(Codigo) + " ";
            }
        }

        /// <summary>
        /// With tlMonedas true, only the distinct currencies of the account in the date range are
        /// returned. Otherwise the 15-row monthly report table is built.
        /// </summary>
        private DataTable _ListadoGenerico(bool tlMonedas = false)
        {
            var ldtResultado = new DataTable();
            var ldtAux = new DataTable();
            string lcSql = string.Empty;
            string lcCodigo = this.Codigo;
            string lcCondicion = "";

            // Filtros
            string lcFilt = "";
            // Cuenta
            string lcCond = _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "a", "codigo", _Operador_Condicional.And, false);
            // Sólo movimientos de la cuenta con la divisa indicada
            lcFilt += _Filtro_String(_Filtros, "Divisa", "", "divisa", _Operador_Condicional.And, false);

            // SQL expressions for the saldo column in base and in entry currency; TipoCalculo "P"
            // inverts both.
            string deb = "debe-haber";
            string debdiv = "debediv-haberdiv";
            if (TipoCalculo == "P")
            {
                deb = "haber-debe";
                debdiv = "haberdiv-debediv";
            }

            _Eje_X_Graficos = "nombremes";
            string ejerempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string ejerActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            //Calculando Fecha
            // MULTIPLE EJERCICIOS
            lcCondicion = "";
            // Only the first selected year sets the dates. With _Ejercicios[0] = "2022" and wc_any
            // = "2024", ano is -2, so a period of 2024-01-01..2024-12-31 becomes
            // 2022-01-01..2022-12-31. With no selected years there is no date condition at all.
            if (_Ejercicios.Count() > 0)
            {
                // La fecha buscada se le resta el ejercicio actual más el primer ejercicio
                int ano = Convert.ToInt32(_Ejercicios[0]) - Convert.ToInt32(ejerActual);
                DateTime ldFecINI = _dDataIni.AddYears(ano);
                DateTime ldFecffin = _dDataFin.AddYears(ano);
                lcCondicion = " AND FECHA >= " + DB.SQLString(ldFecINI) + " AND FECHA <= " + DB.SQLString(ldFecffin);
            }

            // The currency query ignores TipoCalculo and the Divisa filter, but keeps the account
            // and date conditions.
            if (tlMonedas)
            {
                lcSql = " SELECT DIVISA " +
                    " FROM [multiples_ejercicios].dbo.asientos " +
                    " WHERE " + EW_GLOBAL._Consolida("Empresa", false, false) + " " +
                    _WhereCuenta() + lcCondicion + " GROUP BY DIVISA";
                DB.SQLExecEjer(lcSql, ref ldtResultado, _Ejercicios);
                return ldtResultado;
            }
            else
            {
                lcSql = " SELECT space(50) as nombremes, MONTH(fecha) as mes";
                // Entry-currency sums are used only when currency selection is enabled and a
                // Divisa filter actually produced text; otherwise base-currency sums are used.
                if (llDivisaCompraOVenta && !string.IsNullOrWhiteSpace(lcFilt))
                {
                    lcSql += ", SUM(debediv) as debe, SUM(haberdiv) as haber, SUM(" + debdiv + ") as saldo ";
                }
                else
                {
                    lcSql += ", SUM(debe) as debe, SUM(haber) as haber, SUM(" + deb + ") as saldo ";
                }
                // ORDER BY 2 sorts by the mes column. Month rows are later placed by index, so the
                // order does not decide where each row ends up.
                lcSql += " FROM [multiples_ejercicios].dbo.asientos " +
                    " WHERE " + EW_GLOBAL._Consolida("Empresa", false, false) + " " +
                    _WhereCuenta() + " AND (" + AsientoTipo.EstadisticaCuenta(true) + ") " +
                    lcCondicion + lcFilt + " GROUP BY MONTH(fecha) " +
                    " ORDER BY 2 ";
                DB.SQLExecEjer(lcSql, ref ldtResultado, _Ejercicios);

                // Removed before Clone so the frame table and each row copied into it by ItemArray
                // share one column layout.
                if (ldtResultado.Columns.Contains("EJERCICIO"))
                {
                    ldtResultado.Columns.Remove("EJERCICIO");
                }

                //CONTROL DE APERTURAS, DEPENDIENTE DE LO SELECCIONADO EN PERIODO

                int mes_ini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Month;
                // Turns the starting month into a zero-based offset, so a period starting in April
                // gives 3 and a January start gives 0.
                mes_ini -= 1;

                // Index 0 is unused so that indexes 1 to 12 match month numbers and row positions
                // in the frame.
                List<string> months = new List<string>() { "", "Enero", "Febrero",
                    "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre",
                    "Octubre", "Noviembre", "Diciembre" };

                // Renames positions so that position 1 carries the period's first month. With
                // mes_ini 3, mes2 starts at 10, so months[10] is Enero, months[12] is Marzo, and
                // the index wraps to months[1] = Abril, ending with months[9] = Diciembre.
                if (mes_ini != 0)
                {
                    int mes2 = 12 - mes_ini + 1;
                    months[mes2] = "Enero";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Febrero";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Marzo";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Abril";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Mayo";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Junio";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Julio";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Agosto";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Septiembre";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Octubre";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Noviembre";
                    mes2 = (mes2 + 1) > 12 ? 1 : mes2 + 1;
                    months[mes2] = "Diciembre";
                }

                // Clone copies the schema only, so the frame starts empty and is filled in a fixed
                // order: row 0 opening, rows 1 to 12 months, row 13 closing.
                var ldtListado = ldtResultado.Clone();

                //SALDOS INICIALES
                var ldrOpening = ldtListado.NewRow();
                // Zero by default so the running balance starts at 0 when opening entries are
                // excluded.
                ldrOpening["nombremes"] = "Apertura";
                ldrOpening["debe"] = 0;
                ldrOpening["haber"] = 0;
                ldrOpening["saldo"] = 0;

                // This option defaults to false. The opening query has no date condition and
                // selects entry types through EstadisticaCuenta(false, true).
                if (_Opcion_Logico("lIncluirasientodeap", false))
                {
                    if (llDivisaCompraOVenta && !string.IsNullOrWhiteSpace(lcFilt))
                    {
                        lcSql = " SELECT SUM(debediv) as debe, SUM(haberdiv) as haber, SUM(" + debdiv + ") as saldo ";
                    }
                    else
                    {
                        lcSql = " SELECT SUM(debe) as debe, SUM(haber) as haber, SUM(" + deb + ") as saldo ";
                    }
                    lcSql += "FROM [multiples_ejercicios].dbo.asientos " +
                        " WHERE " + EW_GLOBAL._Consolida("Empresa", false, false) + " " +
                        _WhereCuenta() + " AND (" + AsientoTipo.EstadisticaCuenta(false, true) + ") " + lcFilt;

                    DB.SQLExecEjer(lcSql, ref ldtAux, _Ejercicios);
                    if (ldtAux.Columns.Contains("EJERCICIO"))
                    {
                        ldtAux.Columns.Remove("EJERCICIO");
                    }

                    // An aggregate without GROUP BY normally yields a single row even when nothing
                    // matches, with null sums; TotalizarDatos treats such nulls as zero.
                    if (ldtAux.Rows.Count > 0)
                    {
                        ldrOpening["debe"] = ldtAux.Rows[0]["debe"];
                        ldrOpening["haber"] = ldtAux.Rows[0]["haber"];
                        ldrOpening["saldo"] = ldtAux.Rows[0]["saldo"];
                    }
                }
                ldtListado.Rows.Add(ldrOpening);

                //MESES
                for (int i = 1; i <= 12; i++)
                {
                    // Month rows carry only a name; months without entries keep null amounts,
                    // which count as zero when totalling.
                    DataRow ldrAux = ldtListado.NewRow();
                    ldrAux["nombremes"] = months[i];
                    ldtListado.Rows.Add(ldrAux);
                }
                //SALDOS FINALES
                var ldrClosing = ldtListado.NewRow();
                ldrClosing["nombremes"] = "Cierre";
                ldrClosing["debe"] = 0;
                ldrClosing["haber"] = 0;
                ldrClosing["saldo"] = 0;

                // The closing query mirrors the opening one, selecting entry types through
                // EstadisticaCuenta(false, false, true), and is skipped unless the option is set.
                if (_Opcion_Logico("lIncluirasientodeci", false))
                {
                    if (llDivisaCompraOVenta && !string.IsNullOrWhiteSpace(lcFilt))
                    {
                        lcSql = " SELECT SUM(debediv) as debe, SUM(haberdiv) as haber, SUM(" + debdiv + ") as saldo ";
                    }
                    else
                    {
                        lcSql = " SELECT SUM(debe) as debe, SUM(haber) as haber, SUM(" + deb + ") as saldo ";
                    }
                    lcSql += "FROM [multiples_ejercicios].dbo.asientos " +
                        " WHERE " + EW_GLOBAL._Consolida("Empresa", false, false) + " " +
                        _WhereCuenta() + " AND (" + AsientoTipo.EstadisticaCuenta(false, false, true) + ") " + lcFilt;

                    DB.SQLExecEjer(lcSql, ref ldtAux, _Ejercicios);
                    if (ldtAux.Columns.Contains("EJERCICIO"))
                    {
                        ldtAux.Columns.Remove("EJERCICIO");
                    }
                    if (ldtAux.Rows.Count > 0)
                    {
                        ldrClosing["debe"] = ldtAux.Rows[0]["debe"];
                        ldrClosing["haber"] = ldtAux.Rows[0]["haber"];
                        ldrClosing["saldo"] = ldtAux.Rows[0]["saldo"];
                    }
                }
                ldtListado.Rows.Add(ldrClosing);

                int pos = 0;
                foreach (DataRow ldr in ldtResultado.Rows)
                {
                    // Column 1 is mes, the calendar month number from the SELECT.
                    pos = Convert.ToInt32(ldr.ItemArray.GetValue(1));
                    if (mes_ini != 0)
                    {
                        // Maps the calendar month to its period position. With mes_ini 3, April
                        // gives (4-3+12) mod 12 = 1 and March gives 0, which becomes 12. With
                        // mes_ini 0, the position is the month itself.
                        Math.DivRem(pos - mes_ini + 12, 12, out pos);
                        if (pos == 0)
                        {
                            pos = 12;
                        }
                    }
                    // Replacing the whole row also copies nombremes, which is a blank space(50)
                    // from SQL, so the name is set again right after.
                    ldtListado.Rows[pos].ItemArray = (object[])ldr.ItemArray.Clone();
                    ldtListado.Rows[pos]["nombremes"] = months[pos];
                }

                // The SQL saldo values are overwritten here by the running balance.
                TotalizarDatos(ref ldtListado);
                // Añadir divisa en caso de que se pudiera seleccionar divisa en la compra o la venta
                if (_Filtros.ContainsKey("DivisaUnico"))
                {
                    // Tags amount columns with a currency only when a single-currency filter was
                    // given.
                    _AddDivisaToDatatable(ldtListado);
                }

                return ldtListado;
            }
        }

        private DataTable _ListadoMonedas()
        {
            return _ListadoGenerico(true);
        }

        /// <summary>
        /// Sets Codigo as a side effect, which later report runs keep. When the account has no
        /// entries in range, the list holds only the default currency.
        /// </summary>
        public List<string> _GetMonedasCuenta(string tcCodigo)
        {
            this.Codigo = tcCodigo;
            List<String> llMonedas = new List<String>();
            DataTable ldtMoneda = _ListadoMonedas();
            if (ldtMoneda.Rows.Count > 0)
            {
                foreach (DataRow dr in ldtMoneda.Rows)
                {
                    llMonedas.Add(Convert.ToString(dr["divisa"]));
                }
            }
            else
            {
                //Si no hay resultados devolvemos la moneda por defecto.
                llMonedas.Add(EW_GLOBAL._Moneda._Codigo);
            }
            return llMonedas;
        }

        /// <summary>
        /// Adds a "bold" column, so it must run once per table; adding the same column name twice
        /// throws. Rows are walked in frame order, so the opening amount seeds the balance. For
        /// example, opening debe 100 gives saldo 100, then a January with debe 50 and haber 20
        /// gives 130. The closing row continues the same sum, and null debe or haber count as zero.
        /// </summary>
        private void TotalizarDatos(ref DataTable ldtResultado)
        {
            int i;
            int total = ldtResultado.Rows.Count;
            decimal ldDebe = 0.0m;
            decimal ldHaber = 0.0m;
            decimal ldSaldo = 0.0m;
            decimal ldSaldoDebe = 0.0m;
            decimal ldSaldoHaber = 0.0m;
            DataRow ldrAux;

            //TOTALES
            ldtResultado.Columns.Add(new DataColumn("bold", typeof(bool)));
            for (i = 0; i < total; i++) // para cada fila hacer
            {
                DataRow ldr = ldtResultado.Rows[i];
                if (ldr["debe"] == DBNull.Value)
                {
                    ldDebe = 0.0m;
                }
                else
                {
                    ldDebe = Convert.ToDecimal(ldr["debe"]);
                }
                if (ldr["haber"] == DBNull.Value)
                {
                    ldHaber = 0.0m;
                }
                else
                {
                    ldHaber = Convert.ToDecimal(ldr["haber"]);
                }

                if (TipoCalculo == "P")
                    ldSaldo += ldHaber - ldDebe;
                else
                    ldSaldo += ldDebe - ldHaber;

                ldr["saldo"] = ldSaldo;

                ldSaldoDebe += ldDebe;
                ldSaldoHaber += ldHaber;
            }
            ldrAux = ldtResultado.NewRow();

            ldrAux = ldtResultado.NewRow();
            // Only the totals row sets bold; the other rows leave it null.
            ldrAux["bold"] = true;
            ldrAux["nombremes"] = "TOTALES";
            ldrAux["debe"] = ldSaldoDebe;
            ldrAux["haber"] = ldSaldoHaber;
            // The total balance equals the sum of all differences, which is the same as the last
            // running balance.
            if (TipoCalculo == "P")
                ldrAux["saldo"] = ldSaldoHaber - ldSaldoDebe;
            else
                ldrAux["saldo"] = ldSaldoDebe - ldSaldoHaber;
            ldtResultado.Rows.Add(ldrAux);
        }

        /// <summary>
        /// Overwrites Codigo and TipoCalculo, runs the report and returns the saldo of the TOTALES
        /// row, or 0 when there are no results or no such row.
        /// </summary>
        public decimal TotalSaldoCuenta(string tcCuenta, string tcTipo = "A")
        {
            Codigo = tcCuenta;
            TipoCalculo = tcTipo;
            _Execute();
            if (_Resultados != null && _Resultados.Rows.Count > 0)
            {
                foreach (DataRow ldr in _Resultados.Rows)
                {
                    if (ldr["nombremes"].ToString().Trim() == "TOTALES")
                    {
                        return Convert.ToDecimal(ldr["saldo"]);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Establece los títulos de las columnas del listado, añadiendo el símbolo de la divisa cuando se calculan todas las divisas.
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var ldtDataset = new Dictionary<string, string>();

            // When all currencies are calculated, each amount caption gets the default currency
            // symbol in parentheses; _AddDivisaToDatatable strips that suffix again.
            if (llDivisaCompraOVenta && _DivisaConfig._DivisaTodas)
            {
                String Etiqueta = " (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(EW_GLOBAL._Moneda._Codigo) + ")";
                ldtDataset.Add("debe", "Debe" + Etiqueta);
                ldtDataset.Add("haber", "Haber" + Etiqueta);
                ldtDataset.Add("saldo", "Saldo" + Etiqueta);
            }
            else
            {
                ldtDataset.Add("debe", "Debe");
                ldtDataset.Add("haber", "Haber");
                ldtDataset.Add("saldo", "Saldo");
            }

            ldtDataset.Add("nombremes", "Meses");

            base._SetColumnCaptions(ldtDataset);
        }

        /// <summary>
        /// Works on a copy of _Resultados so the shown report keeps its columns. The "saldo" key
        /// drops debe and haber, and "conjunta" keeps all three amounts. For any other key neither
        /// axis branch runs, so no axes are set here.
        /// </summary>
        public override void _NavigateGrafica(string tcKeyGrafica)
        {
            IListados loListado;
            Grafica loGrafica = new Grafica();
            var ldtClientes = _Resultados.Copy();

            if (ldtClientes.Columns.Contains("mes")) ldtClientes.Columns.Remove("mes");

            if (tcKeyGrafica.CompareTo("saldo") == 0)
            {
                if (ldtClientes.Columns.Contains("debe")) ldtClientes.Columns.Remove("debe");
                if (ldtClientes.Columns.Contains("haber")) ldtClientes.Columns.Remove("haber");
            }

            loListado = ldtClientes.__ToListado(true);
            loGrafica._Listado = loListado;

            // Añadir las conversiones de divisa, conservando la configuración de divisa actual.
            loListado._DivisaConfig._FromJson(this._DivisaConfig._ToJson());
            _AddDivisaToDatatable(loListado._Resultados);
            _AddDivisaToDatatable(loListado._ResultadoOriginal);

            loListado._SetColumnMasks();

            loGrafica._Tipo = TipoGrafica.Cylinder;
            loGrafica._Titulo = "Gráfica de la cuenta " + Codigo + " " + Descripcion;

            if (tcKeyGrafica.CompareTo("conjunta") == 0)
            {
                loGrafica._X = new Grafica.GraficaEje("Meses", $"nombremes", "");
                loGrafica._Y.Add(new Grafica.GraficaEje("Debe", $"debe", ""));
                loGrafica._Y.Add(new Grafica.GraficaEje("Haber", $"haber", ""));
                loGrafica._Y.Add(new Grafica.GraficaEje("Saldo", $"saldo", ""));
            }
            else if (tcKeyGrafica.CompareTo("saldo") == 0)
            {
                loGrafica._X = new Grafica.GraficaEje("Meses", $"nombremes", "");
                loGrafica._Y.Add(new Grafica.GraficaEje("Saldo", $"saldo", ""));
            }

            loGrafica._Show();
        }

        /// <summary>
        /// Añade a los campos de importe la divisa, cuando se permite seleccionar la divisa de compra y/o la divisa de venta.
        /// </summary>
        /// <param name="toDatatable"></param>
        private void _AddDivisaToDatatable(DataTable toDatatable)
        {
            // Nothing is tagged unless purchase or sales currency selection is enabled.
            if (this.llDivisaCompraOVenta)
            {
                foreach (DataColumn loDataColumn in toDatatable.Columns)
                {
                    if (loDataColumn.ColumnName == "debe" || loDataColumn.ColumnName == "haber" || loDataColumn.ColumnName == "saldo")
                    {
                        if (_DivisaConfig._DivisaTodas)
                        {
                            // Quitar cualquier rastro de la divisa anterior, cuando se están calculando varias divisas.
                            if (!string.IsNullOrWhiteSpace(loDataColumn.Caption) && loDataColumn.Caption.IndexOf(" ") > 0)
                            {
                                loDataColumn.Caption = loDataColumn.Caption.Substring(0, loDataColumn.Caption.IndexOf(" "));
                            }

                            DivisaConfiguracion loDivisa = new DivisaConfiguracion();
                            loDivisa._DivisaCodigo = EW_GLOBAL._Moneda._Codigo;
                            loDataColumn.ExtendedProperties["Divisa"] = loDivisa;
                        }
                        else
                            // Añadirla divisa a este campo.
                            loDataColumn.ExtendedProperties["Divisa"] = this._DivisaConfig;
                    }
                }

            }
        }

        /// <summary>
        /// Keeps the base chart configuration without changes.
        /// </summary>
        public override void _SetGraficasConfig()
        {
            base._SetGraficasConfig();
        }
    }
}
