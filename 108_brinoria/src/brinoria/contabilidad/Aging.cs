/*
 * Builds an aging report of open client collection forecasts and supplier payment forecasts. Each
 * output row is one account, showing its credit, its total balance and the amount in each overdue
 * and not-yet-due day bucket as of a calculation date. _SetDefaultValues stores the default
 * buckets in global variables, and _Valid reads the options and rejects choices that would select
 * nothing. _DataTable reads the options again, loads the buckets, fixes the output column list and
 * runs the client branch, the supplier branch or both. Each branch runs an SQL query filtered by
 * the chosen states, builds a per-account summary (Comun) and per-account bucket sums (Ampliado),
 * and folds them into one row per account (Union).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.listados.Clases;

using brinoria.@global;
using brinoria.db;

namespace brinoria.contabilidad
{
    public class Aging : Listados
    {
        /// <summary>
        /// Currency code, read from the global wc_moneda once when the report object is created.
        /// </summary>
        string _cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        string _cFiltro = String.Empty;

        /// <summary>
        /// When true, each branch appends its own total row and the combined report appends a final
        /// total. It is protected, so a derived report can turn these rows off.
        /// </summary>
        protected Boolean _Totalizar = true;

        /// <summary>
        /// Bucket definitions: the key is the minimum number of days and the value is the label.
        /// Bucket N's amounts go to column vencidoN (or novencidoN), where N is the 1-based
        /// position in enumeration order. The keys must therefore come out in ascending order for
        /// the bucket search in the Ampliado methods to work. _DataTable replaces both dictionaries
        /// with the ones stored in global variables.
        /// </summary>
        protected Dictionary<Int32, string> _ListDiasVencidos = new Dictionary<Int32, string>();
        protected Dictionary<Int32, string> _ListDiasNoVencidos = new Dictionary<Int32, string>();

        /// <summary>
        /// Cut-off date: forecasts issued after it are left out, and days overdue or days to
        /// maturity are counted from it.
        /// </summary>
        private DateTime _dFechaCalculo;
        private Boolean _lNormales;
        private Boolean _lImpagadas;
        private Boolean _lEnPagare;
        private Boolean _lEnRemesa;
        private Boolean _lLibres;
        /// <summary>
        /// Bucket counts, used to create the vencidoN and novencidoN columns in _DataTable and in
        /// both Union methods.
        /// </summary>
        private int _nPeriodosVencidos;
        private int _nPeriodosNoVencidos;
        /// <summary>
        /// Branch selector read from option nClientesProveedor: 0 lists only client forecasts, 1
        /// only supplier forecasts, and 2 both, merged under a final total.
        /// </summary>
        private int _nTipo;
        /// <summary>
        /// Output amount columns: credito, saldo, then vencido1..vencidoN and
        /// novencido1..novencidoM. With the default four plus four buckets this is ten names. Only
        /// _DataTable assigns it; it then serves as the column list and as the set of columns that
        /// gets totalled.
        /// </summary>
        private List<string> _oListColumnas;

        /// <summary>
        /// Sets captions for the fixed columns plus one per bucket, numbered by enumeration order
        /// to match the names built in _DataTable. For example, the second overdue bucket, labelled
        /// &gt;=30 días, becomes vencido2 with the caption Vencidos &gt;=30 días.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ltdTraduccion = new Dictionary<string, string>();

            ltdTraduccion.Add("cuenta", "Cuenta");
            ltdTraduccion.Add("cuentanombre", "Nombre");
            // The currency symbol is added only when a global currency is set; otherwise the
            // parentheses stay empty.
            ltdTraduccion.Add("credito", "Crédito asignado (" + (EW_GLOBAL._Moneda == null ? "": EW_GLOBAL._Moneda._ObtenerSimboloDivisa()) + ")");
            ltdTraduccion.Add("saldo", "Saldo");

            // Until _DataTable replaces it, this is the empty dictionary from the field
            // initializer, so only the fixed captions are set. The null check covers a global
            // variable that holds nothing.
            if (_ListDiasVencidos != null)
            {
                Int32 lnind = 0;

                foreach (KeyValuePair<Int32, string> p in _ListDiasVencidos)
                {
                    lnind++;
                    ltdTraduccion.Add("vencido" + Convert.ToString(lnind), "Vencidos " + p.Value.Trim());
                }
            }

            if (_ListDiasNoVencidos != null)
            {
                Int32 lnind = 0;

                foreach (KeyValuePair<Int32, string> p in _ListDiasNoVencidos)
                {
                    lnind++;
                    ltdTraduccion.Add("novencido" + Convert.ToString(lnind), "No vencidos " + p.Value.Trim());
                }
            }

            base._SetColumnCaptions(ltdTraduccion);
        }

        /// <summary>
        /// Only these three columns get a fixed width; the other columns get no entry here.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ltdTraduccion = new Dictionary<string, int>();
            ltdTraduccion.Add("cuenta", 69);
            ltdTraduccion.Add("credito", 133);
            ltdTraduccion.Add("saldo", 77);

            base._SetColumnWidth(ltdTraduccion);
        }

        public override string _ReportFile
        {
            get
            {
                return "list_aging.report"; 
            } 
        }

        /// <summary>
        /// Needs _DataTable to have run first, because _oListColumnas is only assigned there. Each
        /// read also rebuilds _dicDefEntidades, linking the cuenta column to the CODIGO field of
        /// the CUENTAS table in GESTION.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> retorno = new List<string> { "cuenta", "cuentanombre" };

                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("cuenta",
                                    new DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                for (int i = 0; i < _oListColumnas.Count; i++)
                {
                    retorno.Add(_oListColumnas[i]);
                }
                return retorno;
            }
        }

        /// <summary>
        /// Gives the amount mask to credito, saldo, every vencidoN and novencidoN column, and any
        /// other decimal column that still has no mask; all other columns are left unchanged.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) { return; }

            foreach (DataColumn column in _Resultados.Columns)
            {
                string name = column.ColumnName.ToString().Trim();
                if (name == "credito" || name == "saldo")
                {
                    column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                }
                else
                {
                    // The length check keeps Substring in range: vencido3 has length 8 and
                    // matches, while a column named exactly vencido does not. Names starting with
                    // novencido do not start with vencido, so the two checks never both add a mask
                    // to one column.
                    if (column.ColumnName.ToString().Length > 7 && column.ColumnName.ToString().Substring(0, 7) == "vencido")
                    {
                        column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                    }

                    if (column.ColumnName.ToString().Length > 9 && column.ColumnName.ToString().Substring(0, 9) == "novencido")
                    {
                        column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                    }

                    // Catches decimal columns not named above, so every decimal column ends up
                    // with the amount mask.
                    if (!column.ExtendedProperties.ContainsKey("Mascara") && column.DataType == typeof(decimal))
                    {
                        column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                    }
                }
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Sets the form defaults: the date range runs from today to today, the supplier filter
        /// lists level-3 accounts, and all five forecast state checkboxes are ticked. Both the
        /// overdue and the not-yet-due buckets are set to 0, 30, 60 and 90 days. The buckets are
        /// stored in the globals wo_diasvencidos and wo_diasnovencidos, where _DataTable reads them
        /// back.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // _nTipo has not been read from the options yet, so it holds its current value (0 on a
            // new instance). That leaves the client range enabled and the supplier range disabled.
            DesactivarFiltrosClienteProveedor(toControlsFiltros);

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                // Both ends of the range are today's date, formatted with the global custom date
                // format.
                txtbox.UserControls.txtFechaDesdeHasta control = (txtbox.UserControls.txtFechaDesdeHasta)(toControlsFiltros["txtFechaDesdeHasta"]);

                control._Desde = Convert.ToString(DateTime.Now.ToString(global.EW_GLOBAL._CustomFormatDate));
                control._Hasta = Convert.ToString(DateTime.Now.ToString(global.EW_GLOBAL._CustomFormatDate));
            }

            if (toControlsFiltros.ContainsKey("txtProveedDesdeHasta"))
            {
                ((txtbox.UserControls.txtProveedDesdeHasta)toControlsFiltros["txtProveedDesdeHasta"])._MostrarCuentasNivel3Proveedor = true;
            }

            if (toControlsOpciones.ContainsKey("chPrevisionesdecobro"))
            {
                ((objetos.ewcheckbox)toControlsOpciones["chPrevisionesdecobro"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chPrevisionesdecobro1"))
            {
                ((objetos.ewcheckbox)toControlsOpciones["chPrevisionesdecobro1"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chPrevisionesenremes"))
            {
                ((objetos.ewcheckbox)toControlsOpciones["chPrevisionesenremes"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chPrevisionesenpagar"))
            {
                ((objetos.ewcheckbox)toControlsOpciones["chPrevisionesenpagar"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chPrevisioneslibres"))
            {
                ((objetos.ewcheckbox)toControlsOpciones["chPrevisioneslibres"]).Checked = true;
            }

            // Keys are added in ascending order because the Ampliado methods keep the last key
            // that the day count reaches. For example, 45 days passes 0 and 30 but not 60, so the
            // amount lands in bucket 2.
            Dictionary<Int32, string> ldicDiasVencidos = new Dictionary<Int32, string>();
            ldicDiasVencidos.Add(0,  "<30 días");
            ldicDiasVencidos.Add(30, ">=30 días");
            ldicDiasVencidos.Add(60, ">=60 días");
            ldicDiasVencidos.Add(90, ">=90 días");

            EW_GLOBAL.ValorEnClave_VarGlob("wo_diasvencidos", ldicDiasVencidos);

            Dictionary<Int32, string> ldicDiasNoVencidos = new Dictionary<Int32, string>();
            ldicDiasNoVencidos.Add(0, "<30 días");
            ldicDiasNoVencidos.Add(30, ">=30 días");
            ldicDiasNoVencidos.Add(60, ">=60 días");
            ldicDiasNoVencidos.Add(90, ">=90 días");

            EW_GLOBAL.ValorEnClave_VarGlob("wo_diasnovencidos", ldicDiasNoVencidos);
        }

		/// <summary>
		/// The getter always builds a new dictionary holding only the Cuenta button, so a value
		/// given to the setter reaches the base class but is not what this getter returns.
		/// </summary>
		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				Dictionary<string, string> ldicButtons = new Dictionary<string, string>();
				ldicButtons.Add("Cuenta", "Ver cuenta");

				return ldicButtons;
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		/// <summary>
		/// For the Cuenta button, opens the accounts screen on the row's account code. Rows with a
		/// blank cuenta, and any other key, do nothing.
		/// </summary>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			if (trRow == null) { return; }

			if (tcKeyNavigate == "Cuenta")
			{
				string cuenta = Convert.ToString(trRow["cuenta"]);
				if (!String.IsNullOrWhiteSpace(cuenta))
				{
					_Navegar(Listados.Pantalla.Cuentas, new List<string>() { cuenta });
				}
			}
		}

        /// <summary>
        /// Reads the branch and the five state options, adjusts the filter and option controls to
        /// the branch, and rejects option sets that would select no forecasts. _nTipo is assigned
        /// first because DesactivarFiltrosClienteProveedor reads it.
        /// </summary>
        public override Boolean _Valid()
        {
            _nTipo = _Opcion_Entero("nClientesProveedor");

            DesactivarFiltrosClienteProveedor(diccionarioControlesFiltros);

            // Each flag is false when its option is missing, so an absent checkbox counts as
            // unticked.
            _lNormales = (_Opciones.ContainsKey("lPrevisionesdecobro") && _Opcion_Logico("lPrevisionesdecobro"));
            _lImpagadas = (_Opciones.ContainsKey("lPrevisionesdecobro1") && _Opcion_Logico("lPrevisionesdecobro1"));

            _lEnRemesa = (_Opciones.ContainsKey("lPrevisionesenremes") && _Opcion_Logico("lPrevisionesenremes"));
            _lEnPagare = (_Opciones.ContainsKey("lPrevisionesenpagar") && _Opcion_Logico("lPrevisionesenpagar"));
            _lLibres = (_Opciones.ContainsKey("lPrevisioneslibres") && _Opcion_Logico("lPrevisioneslibres"));

            // The normal and unpaid options only shape the client query, so they are hidden and
            // disabled when only supplier forecasts (type 1) are listed.
            if (_nTipo == 1)
            {
                _ModificarControlOpciones("chPrevisionesdecobro", "Enabled", false);
                _ModificarControlOpciones("chPrevisionesdecobro", "Visible", false);
                _ModificarControlOpciones("chPrevisionesdecobro1", "Enabled", false);
                _ModificarControlOpciones("chPrevisionesdecobro1", "Visible", false);
            }
            else
            {
                _ModificarControlOpciones("chPrevisionesdecobro", "Enabled", true);
                _ModificarControlOpciones("chPrevisionesdecobro", "Visible", true);
                _ModificarControlOpciones("chPrevisionesdecobro1", "Enabled", true);
                _ModificarControlOpciones("chPrevisionesdecobro1", "Visible", true);
            }

            // The client branch needs normal or unpaid, since with neither _PrevCobros_Filtradas
            // adds (1 = 2) and no forecast would match. The check is skipped for type 1, where
            // _PrevCobros is not run.
            if (!(_lNormales || _lImpagadas) && (_nTipo != 1))
            {
                _Error_Message = "Debe seleccionar al menos una opción entre las siguientes: " + Environment.NewLine
                + " - Previsiones de cobro normales " + Environment.NewLine
                + " - Previsiones de cobro impagadas ";
                return false;
            }
            // At least one of remesa, pagaré or libre is needed in every branch; with none, both
            // filter builders produce (1 = 2).
            if (!(_lEnPagare || _lEnRemesa || _lLibres))
            {
                _Error_Message = "Debe seleccionar al menos una opción entre las siguientes: " + Environment.NewLine
                + " - Previsiones en remesa "  + Environment.NewLine
                + " - Previsiones en pagaré "  + Environment.NewLine
                + " - Previsiones libres ";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Produces the report table. The options are read again here rather than taken from
        /// _Valid, so the fields match the current option values. The date, buckets and column list
        /// are set up before either branch runs, because the branch methods read all of them.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtTemp = new DataTable();
            DataTable ldtResultado = new DataTable();

            _nTipo = _Opcion_Entero("nClientesProveedor");

            _lNormales = (_Opciones.ContainsKey("lPrevisionesdecobro") && _Opcion_Logico("lPrevisionesdecobro"));
            _lImpagadas = (_Opciones.ContainsKey("lPrevisionesdecobro1") && _Opcion_Logico("lPrevisionesdecobro1"));

            _lEnRemesa = (_Opciones.ContainsKey("lPrevisionesenremes") && _Opcion_Logico("lPrevisionesenremes"));
            _lEnPagare = (_Opciones.ContainsKey("lPrevisionesenpagar") && _Opcion_Logico("lPrevisionesenpagar"));
            _lLibres = (_Opciones.ContainsKey("lPrevisioneslibres") && _Opcion_Logico("lPrevisioneslibres"));

            // Takes the FechaUnico filter, passing today as the default.
            _dFechaCalculo = Convert.ToDateTime(_Filtro_Fecha("FechaUnico", DateTime.Today));

            _ListDiasVencidos = (Dictionary<int, string>)EW_GLOBAL._GetVariable("wo_diasvencidos");
            // Counts are updated only when the global variable holds a dictionary.
            if (_ListDiasVencidos != null) { _nPeriodosVencidos = _ListDiasVencidos.Count; }

            _ListDiasNoVencidos = (Dictionary<int, string>)EW_GLOBAL._GetVariable("wo_diasnovencidos");
            if (_ListDiasNoVencidos != null) { _nPeriodosNoVencidos = _ListDiasNoVencidos.Count; }

            // This order is the column order of the report and the list of amount columns passed
            // to __Totalizar.
            _oListColumnas = new List<string> { "credito", "saldo" };

            for (int i = 1; i <= _nPeriodosVencidos; i++)
            {
                _oListColumnas.Add("vencido" + Convert.ToString(i));
            }

            for (int i = 1; i <= _nPeriodosNoVencidos; i++)
            {
                _oListColumnas.Add("novencido" + Convert.ToString(i));
            }

            // ldtResultado collects the client rows (types 0 and 2) and ldtTemp the supplier rows
            // (types 1 and 2).
            if (_nTipo != 1)
            {
                ldtResultado = _PrevCobros();
            }

            if (_nTipo != 0)
            {
                ldtTemp = _PrevPagos();
            }

            // For type 2, the supplier table is merged into the client table only when it has
            // rows. A TOTAL FINAL row is then added, using the filter expression valida = true.
            if (_nTipo == 2)
            {
                if (ldtTemp != null && ldtTemp.Rows.Count > 0)
                {
                    DBfunctions.SQLUnionDatatable(ref ldtResultado, ldtTemp);
                }

                if (_Totalizar)
                {
                    ldtResultado.__Totalizar(
                                    _oListColumnas,
                                    1,
                                    "TOTAL FINAL",
                                    Listados._Operacion_Calculo.Suma,
                                    "valida = true");
                }
            }

            // Type 1 never fills ldtResultado, so the supplier table is returned instead.
            if (_nTipo == 1)
            {
                return ldtTemp;
            }

            return ldtResultado;
        }

        /// <summary>
        /// Loads the client forecasts still open at the calculation date, one row per forecast with
        /// account, name, due date, amount and credit limit. It then builds the per-account summary
        /// and the per-bucket sums from the same rows and joins them.
        /// </summary>
        private DataTable _PrevCobros()
        {
            DataTable ldtTemp = new DataTable();

            System.String lcFiltroCliente = _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "p", "cliente");

            // The credit limit is multiplied by cot.cotiza only when the client's lim_mon is 2 and
            // a COTIZA row is found. That row is the one for the client's idioma code, and for the
            // company currency when one is set, with the latest date on or before the calculation
            // date. A forecast counts when refundir is empty, impagado is 0, it was issued by the
            // calculation date, and it was either not collected by then or has no bank.
            DB.SQLExec((string)("SELECT p.cliente AS cuenta, c.nombre AS cuentanombre, p.vencim, p.importe, " +
                        " c.credito * ( CASE WHEN ( c.lim_mon <> 2 ) THEN 1 ELSE ( CASE WHEN ( cot.coteuros is null ) THEN 1 ELSE cot.cotiza END ) END ) AS credito " +
                        " FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " p " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " c ON p.cliente = c.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON p.f_pago = f.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "PAGARE_C") + " pag ON p.empresa = pag.empresa AND p.cliente = pag.cliente AND p.pagare = pag.pagare " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "COTIZA") + " cot ON " +
                        (EW_GLOBAL._Moneda == null ? "" : DB.SQLString(EW_GLOBAL._Moneda._Codigo) + " = cot.mempresa AND ") +
                        " c.idioma = cot.CODIGO AND CAST( cot.FECHA AS bigint ) = " +
                        " ( SELECT MAX( CAST(fecha AS bigint ) ) FROM " + DB.SQLDatabase("GESTION", "COTIZA") +
                        (EW_GLOBAL._Moneda == null ? " WHERE " : " WHERE " + DB.SQLString(EW_GLOBAL._Moneda._Codigo) + " = mempresa AND ") +
                        " codigo = c.idioma AND fecha <= " + DB.SQLString(_dFechaCalculo) + ") " +
                        " WHERE " + EW_GLOBAL._Consolida("p.Empresa") + lcFiltroCliente +
                        " AND p.refundir = '' " +
                        " AND p.impagado = 0 ") +
                        string.Format(" AND p.emision <= {0} ", DB.SQLString(_dFechaCalculo)) +
                        string.Format(" AND ((p.cobro > {0} OR p.cobro is null) OR (p.banco = '' )) ", DB.SQLString(_dFechaCalculo)) +
                        _PrevCobros_Filtradas(),
            ref ldtTemp);

            // Both helpers return rows ordered by account, which the union needs to find each
            // account's rows together.
            DataTable ldtCobros = _PrevCobros_Comun(ldtTemp);
            DataTable ldtVenci = _PrevCobros_Ampliado(ldtTemp);

            return _PrevCobros_Union(ldtCobros, ldtVenci);
        }

        /// <summary>
        /// Folds the join of one summary row per account with that account's bucket rows into one
        /// row per account. The join keeps the summary order, so an account's rows are contiguous.
        /// The first of them (nInd) receives each bucket amount in its vencidoN or novencidoN
        /// column and is marked valida; the later rows are dropped by the valida filter.
        /// </summary>
        private DataTable _PrevCobros_Union(DataTable tdtCobros, DataTable tdtVencimientos)
        {
            int nColumna = 0;
            int nInd = 0;
            // Holds the account of the current group; its start value only has to differ from the
            // first account so that row 0 opens a group.
            string tcAnterior = "|@#~";

            DataTable ldtTemp = (from a in tdtCobros.AsEnumerable()
                                 join b in tdtVencimientos.AsEnumerable() on new { cuenta = a.Field<string>("cuenta") } equals new { cuenta = b.Field<string>("cuenta") }
                                 select new
                                 {
                                     cuenta = a.Field<string>("cuenta"),
                                     cuentanombre = a.Field<string>("cuentanombre"),
                                     credito = a.Field<decimal>("credito"),
                                     saldo = a.Field<decimal>("saldo"),
                                     importe = b.Field<decimal>("importe"),
                                     columna = b.Field<int>("columna"),
                                     valida = false
                                 }).__CopyToDataTable();

            for (int i = 1; i <= _nPeriodosVencidos; i++)
            {
                ldtTemp.Columns.Add(new DataColumn("vencido" + Convert.ToString(i), typeof(System.Decimal)));
            }

            for (int i = 1; i <= _nPeriodosNoVencidos; i++)
            {
                ldtTemp.Columns.Add(new DataColumn("novencido" + Convert.ToString(i), typeof(System.Decimal)));
            }

            // Example: account A with bucket rows columna 1 = 100 and columna -2 = 50 gives two
            // joined rows. Row 0 gets vencido1 = 100 and novencido2 = 50 and is the only row kept.
            for (int i = 0; i < ldtTemp.Rows.Count; i++)
            {
                nColumna = Convert.ToInt32(ldtTemp.Rows[i]["columna"]);
                if (tcAnterior != Convert.ToString(ldtTemp.Rows[i]["cuenta"]))
                {
                    nInd = i;
                    tcAnterior = Convert.ToString(ldtTemp.Rows[i]["cuenta"]);
                }

                // Positive values are overdue bucket numbers and negative values not-yet-due
                // bucket numbers. Columna 0 means no bucket matched: the amount stays in saldo but
                // goes to no bucket column.
                if (nColumna > 0)
                {
                    ldtTemp.Rows[nInd]["vencido" + nColumna.ToString()] = ldtTemp.Rows[i]["importe"];
                }
                else if (nColumna < 0)
                {
                    ldtTemp.Rows[nInd]["novencido" + (-1 * nColumna).ToString()] = ldtTemp.Rows[i]["importe"];
                }

                ldtTemp.Rows[nInd]["valida"] = true;
            }

            // Selects the first row of each account. CopyToDataTable throws on an empty array,
            // hence the length check. The array is only empty when the join produced no rows, and
            // then the empty joined table is kept.
            DataRow[] ldrFiltradas = ldtTemp.Select("valida = true");

            if (ldrFiltradas.Length > 0)
            {
                ldtTemp = ldrFiltradas.CopyToDataTable();
            }

            // Adds the TOTAL CLIENTES row over the _oListColumnas amounts when totals are on.
            if (_Totalizar)
            {
                ldtTemp.__Totalizar(
                        _oListColumnas,
                        1,
                        "TOTAL CLIENTES",
                        Listados._Operacion_Calculo.Suma,
                        string.Empty);
            }
            
            return ldtTemp;
        }

        /// <summary>
        /// Assigns amounts to buckets in three steps. First it sums the amounts per account and due
        /// date. Then it takes days as calculation date minus due date: zero or more counts as
        /// overdue, while a negative count is not yet due and is made positive. Finally it sums the
        /// amounts per account and bucket.
        /// </summary>
        private DataTable _PrevCobros_Ampliado(DataTable ldtPrevCobros)
        {
            DataTable ldtResultado = (from row1 in ldtPrevCobros.AsEnumerable()
                                      group row1 by new { cuenta = row1.Field<string>("cuenta"), vencimiento = row1.Field<DateTime>("vencim") } into g
                                      select new
                                      {
                                          cuenta = g.Key.cuenta,
                                          vencimiento = g.Key.vencimiento,
                                          importe = g.Sum(x => x.Field<decimal>("importe")),
                                          columna = 0
                                      }).OrderBy(c => c.cuenta).ThenBy(d => d.vencimiento).__CopyToDataTable();

            foreach (DataRow item in ldtResultado.Rows)
            {
                TimeSpan difFechas = _dFechaCalculo - Convert.ToDateTime(item["vencimiento"]);
                Int32 nDias = difFechas.Days;

                Int32 nCol = 0;

                // Example: a due date 75 days before the calculation date reaches keys 0, 30 and
                // 60, giving columna 3 (vencido3). A due date 10 days after it gives -10, made 10,
                // which reaches only key 0, giving columna -1 (novencido1). A due date equal to
                // the calculation date gives 0 and counts as overdue.
                if (nDias >= 0)
                {
                    if (_ListDiasVencidos != null)
                    {
                        foreach (KeyValuePair<int, string> item1 in _ListDiasVencidos)
                        {
                            nCol++;

                            // There is no break, so each later key the days still reach overwrites
                            // the column. That is why keys must be ascending in enumeration order.
                            if (nDias >= item1.Key)
                            {
                                item["columna"] = nCol;
                            }
                        }
                    }
                }
                else
                {
                    nDias = nDias * -1;

                    if (_ListDiasNoVencidos != null)
                    {
                        foreach (KeyValuePair<int, string> item1 in _ListDiasNoVencidos)
                        {
                            nCol++;

                            if (nDias >= item1.Key)
                            {
                                item["columna"] = nCol * -1;
                            }
                        }
                    }
                }
            }

            // One row per account and bucket, ordered by account for the union step.
            return (from row1 in ldtResultado.AsEnumerable()
                    group row1 by new { cuenta = row1.Field<string>("cuenta"), columna = row1.Field<Int32>("columna") } into g
                    select new
                    {
                        cuenta = g.Key.cuenta,
                        columna = g.Key.columna,
                        importe = g.Sum(x => x.Field<decimal>("importe"))
                    }).OrderBy(c => c.cuenta).__CopyToDataTable();
        }

        /// <summary>
        /// Per-account summary. Max just picks one name and one credit per account, since both come
        /// from the client row joined to every forecast. saldo sums all the account's amounts,
        /// including those that fell in no bucket.
        /// </summary>
        private DataTable _PrevCobros_Comun(DataTable ldtPrevCobros)
        {
            return (from row1 in ldtPrevCobros.AsEnumerable()
                    group row1 by new { cuenta = row1.Field<string>("cuenta") } into g
                    select new
                    {
                        cuenta = g.Key.cuenta,
                        cuentanombre = g.Max(x => x.Field<string>("cuentanombre")),
                        credito = g.Max(x => x.Field<decimal>("credito")),
                        saldo = g.Sum(x => x.Field<decimal>("importe"))
                    }).OrderBy(c => c.cuenta).__CopyToDataTable();
        }

        /// <summary>
        /// Builds the extra WHERE condition for client forecasts from the five state flags,
        /// returning an empty string when all five are set. The remesa, pagaré and libre flags form
        /// an OR of placement clauses. That OR is paired with impago='N' for normal and impago='S'
        /// for unpaid, the pairs are ORed together, and the result is prefixed with AND.
        /// </summary>
        private string _PrevCobros_Filtradas()
        {
            string lcFiltro = String.Empty;
            string lcFiltroImpagados = String.Empty;

            if (_lNormales && _lImpagadas && _lEnPagare && _lEnRemesa && _lLibres)
            {
                return string.Empty; // No filtra nada.
            }

            if (_lEnRemesa)
            {
                // A forecast counts as in remesa when it has a remesa itself or its pagaré has
                // one. SQLNvl turns a pagaré missing from the left join into 0.
                lcFiltro = " (p.remesa <> 0 OR " + DB.SQLNvl("pag.remesa", DB.SQLString(0)) + " <> 0) ";
            }

            if (_lEnPagare)
            {
                if (!String.IsNullOrEmpty(lcFiltro))
                {
                    lcFiltro += " OR ";
                }

                // Without the remesa flag, pagarés already in a remesa (on the forecast or on the
                // pagaré) are excluded. With it, those rows are included by the remesa clause
                // anyway, so the clause just closes.
                lcFiltro += " (p.pagare <> '' " + (_lEnRemesa ? ")" : " AND p.Remesa=0 AND " + DB.SQLNvl("pag.remesa", DB.SQLString(0)) + " = 0 ) ");
            }

            if (_lLibres)
            {
                if (!String.IsNullOrEmpty(lcFiltro))
                {
                    lcFiltro += " OR ";
                }

                lcFiltro += " (p.Pagare='' AND p.Remesa=0 AND " + DB.SQLNvl("pag.remesa", DB.SQLString(0)) + " = 0 ) ";
            }

            // (1 = 2) matches nothing, so choosing no placement returns no forecasts rather than
            // all of them.
            if (!_lEnRemesa && !_lEnPagare && !_lLibres)
            {
                lcFiltro = " (1 = 2) ";
            }

            if (_lNormales)
            {
                if (!String.IsNullOrEmpty(lcFiltro))
                {
                    // Example: normal plus libres only yields AND ( (p.impago='N' AND (
                    // (p.Pagare='' AND p.Remesa=0 AND the nvl of pag.remesa = 0 ) )) ).
                    lcFiltroImpagados = " (p.impago='N' AND (" + lcFiltro + ")) ";
                }
                else
                {
                    lcFiltroImpagados = " (p.impago='N') ";
                }
            }

            if (_lImpagadas)
            {
                if (!String.IsNullOrEmpty(lcFiltroImpagados))
                {
                    lcFiltroImpagados += " OR ";
                }

                if (!String.IsNullOrEmpty(lcFiltro))
                {
                    lcFiltroImpagados += " (p.impago='S' AND (" + lcFiltro + ")) ";
                }
                else
                {
                    lcFiltroImpagados += " (p.impago='S') ";
                }
            }

            // As with the placements, choosing neither normal nor unpaid matches nothing.
            if (!_lNormales && !_lImpagadas)
            {
                lcFiltroImpagados = " (1 = 2) ";
            }

            if (!String.IsNullOrEmpty(lcFiltroImpagados))
            {
                lcFiltroImpagados = " AND ( " + lcFiltroImpagados + " ) ";
            }

            return lcFiltroImpagados;
        }

        /// <summary>
        /// Supplier counterpart of _PrevCobros: it reads PREVIS joined to CUENTAS for the name,
        /// with a zero credit, and runs the rows through the same summary, bucket and union steps.
        /// </summary>
        private DataTable _PrevPagos()
        {
            DataTable ldtTemp = new DataTable();

            System.String lcFiltroProveedor = _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "p", "proveedor");

            // credito is a zero written with decimals, as the later steps read it with
            // Field<decimal>. A forecast counts when it has a due date, refundir is empty, and it
            // was issued by the calculation date. It must also be either unpaid at that date, or
            // have an empty asi and pagada other than S.
            DB.SQLExec( "SELECT p.proveedor AS cuenta, c.nombre AS cuentanombre, p.vencim, p.importe, 00000000.0000 as credito " +
                        " FROM " + DB.SQLDatabase("COMUNES", "PREVIS") + " p " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") +" c ON p.proveedor = c.codigo" + 
					    " LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON p.tipopag = f.codigo" + 
					    " LEFT JOIN " + DB.SQLDatabase("GESTION", "PAGARE_P") + " pag ON p.empresa = pag.empresa AND p.proveedor = pag.proveedor AND p.num_pag = pag.pagare" +
					    " WHERE " + EW_GLOBAL._Consolida("p.Empresa") + lcFiltroProveedor +
					    " AND p.vencim != ''" +
					    " AND p.refundir = '' AND NOT (p.vencim) IS NULL " +
                        string.Format(" AND p.emision <= {0} ", DB.SQLString(_dFechaCalculo)) +
                        string.Format(" AND ((p.pago > {0} OR p.pago is null) OR (p.asi = '' AND p.pagada != 'S' )) ", DB.SQLString(_dFechaCalculo)) +
                        _PrevPagos_Filtradas(), 
            ref ldtTemp);

            DataTable ldtCobros = _PrevPagos_Comun(ldtTemp);
            DataTable ldtVenci = _PrevPagos_Ampliado(ldtTemp);

            return _PrevPagos_Union(ldtCobros, ldtVenci);
        }

        /// <summary>
        /// Same folding as _PrevCobros_Union, with TOTAL PROVEEDORES as the total label.
        /// </summary>
        private DataTable _PrevPagos_Union(DataTable tdtPagos, DataTable tdtVencimientos)
        {
            int nColumna = 0;
            int nInd = 0;
            string tcAnterior = "|@#~";

            DataTable ldtTemp = (from a in tdtPagos.AsEnumerable()
                                 join b in tdtVencimientos.AsEnumerable() on new { cuenta = a.Field<string>("cuenta") } equals new { cuenta = b.Field<string>("cuenta") }
                                 select new
                                 {
                                     cuenta = a.Field<string>("cuenta"),
                                     cuentanombre = a.Field<string>("cuentanombre"),
                                     credito = a.Field<decimal>("credito"),
                                     saldo = a.Field<decimal>("saldo"),
                                     importe = b.Field<decimal>("importe"),
                                     columna = b.Field<int>("columna"),
                                     valida = false
                                 }).__CopyToDataTable();

            for (int i = 1; i <= _nPeriodosVencidos; i++)
            {
                ldtTemp.Columns.Add(new DataColumn("vencido" + Convert.ToString(i), typeof(System.Decimal)));
            }

            for (int i = 1; i <= _nPeriodosNoVencidos; i++)
            {
                ldtTemp.Columns.Add(new DataColumn("novencido" + Convert.ToString(i), typeof(System.Decimal)));
            }

            for (int i = 0; i < ldtTemp.Rows.Count; i++)
            {
                nColumna = Convert.ToInt32(ldtTemp.Rows[i]["columna"]);
                if (tcAnterior != Convert.ToString(ldtTemp.Rows[i]["cuenta"]))
                {
                    nInd = i;
                    tcAnterior = Convert.ToString(ldtTemp.Rows[i]["cuenta"]);
                }

                if (nColumna > 0)
                {
                    ldtTemp.Rows[nInd]["vencido" + nColumna.ToString()] = ldtTemp.Rows[i]["importe"];
                }
                else if (nColumna < 0)
                {
                    ldtTemp.Rows[nInd]["novencido" + (-1 * nColumna).ToString()] = ldtTemp.Rows[i]["importe"];
                }

                ldtTemp.Rows[nInd]["valida"] = true;
            }

            DataRow[] ldrFiltradas = ldtTemp.Select("valida = true");

            if (ldrFiltradas.Length > 0)
            {
                ldtTemp = ldrFiltradas.CopyToDataTable();
            }

            if (_Totalizar)
            {
                ldtTemp.__Totalizar(
                        _oListColumnas,
                        1,
                        "TOTAL PROVEEDORES",
                        Listados._Operacion_Calculo.Suma,
                        string.Empty);
            }

            return ldtTemp;
        }

        /// <summary>
        /// Same bucket assignment as _PrevCobros_Ampliado, applied to supplier forecasts.
        /// </summary>
        private DataTable _PrevPagos_Ampliado(DataTable ldtPrevPagos)
        {
            DataTable ldtResultado = (from row1 in ldtPrevPagos.AsEnumerable()
                                      group row1 by new { cuenta = row1.Field<string>("cuenta"), vencimiento = row1.Field<DateTime>("vencim") } into g
                                      select new
                                      {
                                          cuenta = g.Key.cuenta,
                                          vencimiento = g.Key.vencimiento,
                                          importe = g.Sum(x => x.Field<decimal>("importe")),
                                          columna = 0
                                      }).OrderBy(c => c.cuenta).ThenBy(d => d.vencimiento).__CopyToDataTable();

            foreach (DataRow item in ldtResultado.Rows)
            {
                TimeSpan difFechas = _dFechaCalculo - Convert.ToDateTime(item["vencimiento"]);
                Int32 nDias = difFechas.Days;

                Int32 nCol = 0;

                if (nDias >= 0)
                {
                    if (_ListDiasVencidos != null)
                    {
                        foreach (KeyValuePair<int, string> item1 in _ListDiasVencidos)
                        {
                            nCol++;

                            if (nDias >= item1.Key)
                            {
                                item["columna"] = nCol;
                            }
                        }
                    }
                }
                else
                {
                    nDias = nDias * -1;

                    if (_ListDiasNoVencidos != null)
                    {
                        foreach (KeyValuePair<int, string> item1 in _ListDiasNoVencidos)
                        {
                            nCol++;

                            if (nDias >= item1.Key)
                            {
                                item["columna"] = nCol * -1;
                            }
                        }
                    }
                }

            }

            return (from row1 in ldtResultado.AsEnumerable()
                    group row1 by new { cuenta = row1.Field<string>("cuenta"), columna = row1.Field<Int32>("columna") } into g
                    select new
                    {
                        cuenta = g.Key.cuenta,
                        columna = g.Key.columna,
                        importe = g.Sum(x => x.Field<decimal>("importe"))
                    }).OrderBy(c => c.cuenta).__CopyToDataTable();
        }

        /// <summary>
        /// Same summary as _PrevCobros_Comun; credito is 0 for every account because the query sets
        /// it so.
        /// </summary>
        private DataTable _PrevPagos_Comun(DataTable ldtPrevPagos)
        {
            return (from row1 in ldtPrevPagos.AsEnumerable()
                    group row1 by new { cuenta = row1.Field<string>("cuenta") } into g
                    select new
                    {
                        cuenta = g.Key.cuenta,
                        cuentanombre = g.Max(x => x.Field<string>("cuentanombre")),
                        credito = g.Max(x => x.Field<decimal>("credito")),
                        saldo = g.Sum(x => x.Field<decimal>("importe"))
                    }).OrderBy(c => c.cuenta).__CopyToDataTable();
        }

        /// <summary>
        /// Supplier state filter: only the remesa, pagaré and libre flags shape the condition, with
        /// no impago split. The all-set shortcut also requires the two client flags. With those
        /// unticked, the three clauses are still applied, ORed together.
        /// </summary>
        private string _PrevPagos_Filtradas()
        {
            string lcFiltro = String.Empty;
            string lcFiltroImpagados = string.Empty;

            if (_lNormales && _lImpagadas && _lEnPagare && _lEnRemesa && _lLibres)
            {
                return string.Empty; // No filtra nada.
            }

            if (_lEnRemesa)
            {
                lcFiltro = " (p.remesa <> 0) ";
            }

            if (_lEnPagare)
            {
                if (!String.IsNullOrEmpty(lcFiltro))
                {
                    lcFiltro += " OR ";
                }

                // Here pagaré does not exclude forecasts in a remesa, and remesa looks only at the
                // forecast's own remesa field.
                lcFiltro += " (p.num_pag <> '') ";
            }

            if (_lLibres)
            {
                if (!String.IsNullOrEmpty(lcFiltro))
                {
                    lcFiltro += " OR ";
                }

                lcFiltro += " (p.num_pag='' AND p.Remesa=0)  ";
            }

            if (!_lEnRemesa && !_lEnPagare && !_lLibres)
            {
                lcFiltro = " (1 = 2) ";
            }

            // After the early return, lcFiltro is never empty, so the result always starts with
            // AND.
            if (!String.IsNullOrEmpty(lcFiltro))
            {
                lcFiltroImpagados = lcFiltro;
            }

            if (!String.IsNullOrEmpty(lcFiltroImpagados))
            {
                lcFiltroImpagados = " AND ( " + lcFiltroImpagados + " ) ";
            }

            return lcFiltroImpagados;
        }

        /// <summary>
        /// Prepares a result table for a chart, using cuenta as the X axis. It drops the helper
        /// columns columna, importe and valida, which must exist as in the Union output or Remove
        /// throws. It then renames columns to their captions; cuentanombre has no entry and keeps
        /// its name.
        /// </summary>
        protected void _PrepararDataTableGrafica(DataTable ldtResul)
        {
            _Eje_X_Graficos = "cuenta";
            ldtResul.Columns.Remove("columna");
            ldtResul.Columns.Remove("importe");
            ldtResul.Columns.Remove("valida");

            Dictionary<string, string> ltdTraduccion = new Dictionary<string, string>();

            ltdTraduccion.Add("cuenta", "Cuenta");
            ltdTraduccion.Add("credito", "Crédito asignado (" + (EW_GLOBAL._Moneda == null ? "" : EW_GLOBAL._Moneda._ObtenerSimboloDivisa()) + ")");
            ltdTraduccion.Add("saldo", "Saldo");

            if (_ListDiasVencidos != null)
            {
                Int32 lnind = 0;

                foreach (KeyValuePair<Int32, string> p in _ListDiasVencidos)
                {
                    lnind++;
                    ltdTraduccion.Add("vencido" + Convert.ToString(lnind), "Vencidos " + p.Value.Trim());
                }
            }

            if (_ListDiasNoVencidos != null)
            {
                Int32 lnind = 0;

                foreach (KeyValuePair<Int32, string> p in _ListDiasNoVencidos)
                {
                    lnind++;
                    ltdTraduccion.Add("novencido" + Convert.ToString(lnind), "No vencidos " + p.Value.Trim());
                }
            }

            // Changing ColumnName does not alter the Columns collection, so renaming while
            // iterating it is allowed.
            foreach (DataColumn item in ldtResul.Columns)
            {
                foreach (KeyValuePair<string, string> p in ltdTraduccion)
                {
                    if (item.ColumnName.Trim() == p.Key.Trim())
                    {
                        item.ColumnName = p.Value.Trim();
					}
                }
            }
        }

        /// <summary>
        /// Enables the client and supplier range filters from _nTipo. Type 2 enables both and type
        /// 0 only the client range. Type 1, or any other value, enables only the supplier range.
        /// </summary>
        private void DesactivarFiltrosClienteProveedor(Dictionary<string, object> toControlsFiltros)
        {
            Boolean lcPermitirDesactivar = false;
                
            if (_nTipo == 2)
            {
                if (toControlsFiltros.ContainsKey("txtClienteDesdeHasta"))
                {
                    ((txtbox.UserControls.txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"]).Enabled = !lcPermitirDesactivar;
                }

                if (toControlsFiltros.ContainsKey("txtProveedDesdeHasta"))
                {
                    ((txtbox.UserControls.txtProveedDesdeHasta)toControlsFiltros["txtProveedDesdeHasta"]).Enabled = !lcPermitirDesactivar;
                }
            }
            else
            { 
                lcPermitirDesactivar = _nTipo != 0;

                if (toControlsFiltros.ContainsKey("txtClienteDesdeHasta"))
                {
                    ((txtbox.UserControls.txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"]).Enabled = !lcPermitirDesactivar;
                }

                if (toControlsFiltros.ContainsKey("txtProveedDesdeHasta"))
                {
                    ((txtbox.UserControls.txtProveedDesdeHasta)toControlsFiltros["txtProveedDesdeHasta"]).Enabled = lcPermitirDesactivar;
                }
            }
        }
    }
}
