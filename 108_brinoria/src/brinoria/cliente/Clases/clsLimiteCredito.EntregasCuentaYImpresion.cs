/*
 * Builds per-document totals of advance amounts (entregas) for a customer's sales orders or
 * delivery notes, subtracts them from a table of pending documents, and produces and prints the
 * credit-limit report. For orders, _Entregas_a_cuentas adds advances recorded through delivery
 * notes in earlier exercises onto the current totals, and _Restar_Entregas_a_cuentas then lowers
 * each matching document's Importe and ImporteDiv in place. _Print calls
 * ObtenerDatosParaImpresion, which passes one DataTable through a fixed chain of section builders
 * and then appends the risk, credit-limit and available-credit rows. The section builders read
 * totals and cached tables held in fields of the class, so the printed figures reflect whatever
 * those fields hold when _Print runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.cliente.Clases;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {
        #region Entregas a cuentas
        /// <summary>
        /// Returns one row per document (Empresa, Numero, Letra, fecha) with summed Entrega and
        /// EntregaDiv. tcCliente and tcDivisa are pasted into each WHERE clause just before GROUP
        /// BY, so each must be empty or a predicate that begins with a conjunction, and the text
        /// needs trailing whitespace before GROUP BY.
        /// </summary>
        private DataTable _Entregas_a_cuentas(string tcDocumento, string tcCliente, string tcDivisa)
        {
            // Starts as an empty table with no columns, so a document type matching neither case
            // returns this table rather than the structure from _Crear_DT_Entregas_a_cuentas.
            DataTable _dt_e_c = new DataTable();
            string lcDocumento = "";

            // Null or blank input leaves lcDocumento empty, which matches neither case.
            if (!String.IsNullOrWhiteSpace(tcDocumento))
            {
                // Lower-casing and trimming let "Pedido_Venta " select the same branch as
                // "pedido_venta".
                lcDocumento = tcDocumento.ToLower().Trim();
            }

            switch (lcDocumento)
            {
                case "pedido_venta":

                    // tdtPedidoAlbaran sums the advances stored against the order itself, and
                    // _dt_e_c_PedidoAlbaran sums the advances recorded through delivery notes that
                    // belong to the order. Only the second table is returned; the first only picks
                    // which orders get the earlier-exercise lookup.
                    DataTable tdtPedidoAlbaran = new DataTable();
                    DataTable _dt_e_c_PedidoAlbaran = new DataTable();

                    /// Pedidos que que tienen entregas a cuenta y que no han sido traspasados
                    DB.SQLExec("SELECT b.Empresa, b.Numero, b.Letra, b.fecha, SUM(e.Importe) as Entrega, SUM(e.ImporteDiv) as EntregaDiv  " +
                               "FROM (" + DB.SQLDatabase("Gestion", "Entre_pv") + " e Inner Join " + DB.SQLDatabase("Gestion", "C_Pedive") + " b ON e.Empresa = b.Empresa and e.Numero = b.Numero and e.Letra=b.Letra " +
                               " ) Inner Join " + DB.SQLDatabase("Gestion", "Clientes") + " cl ON b.Cliente = cl.Codigo " +
                               "WHERE " + this._Empresa._Consolida("e.Empresa", false, false, "") +
                               "And b.Cancelado = " + DB.SQLFalse() +
                               " And b.Traspasado = " + DB.SQLFalse() +
                               " And b.TraspEjer =  " + DB.SQLFalse() + " " +
                               tcCliente + tcDivisa +
                               "GROUP BY b.Cliente, b.Divisa, b.Empresa, b.Numero, b.Letra, b.fecha ", ref tdtPedidoAlbaran);

                    /// Pedidos que que tienen entregas a cuenta y tienen albaranes y que no han sido traspasados.

                    DB.SQLExec("SELECT e.Empresa, e.Ped_Num as Numero, e.Ped_Letra as Letra, b.fecha, " +
                                "SUM(e.Importe) as Entrega, SUM(e.ImporteDiv) as EntregaDiv  " +
                                "FROM ((" + DB.SQLDatabase("Gestion", "Entregas") + " e Inner Join " + DB.SQLDatabase("Gestion", "C_Pedive") + " b ON e.Empresa = b.Empresa and e.Ped_Num = b.Numero and e.Ped_Letra = b.Letra " +
                                " ) Inner Join " + DB.SQLDatabase("Gestion", "C_Albven") + " c ON e.Empresa = c.Empresa and e.Albaran = c.Numero and e.Letra = c.Letra " +
                                " ) Inner Join " + DB.SQLDatabase("Gestion", "Clientes") + " cl ON b.Cliente = cl.Codigo " +
                                                        "WHERE " + this._Empresa._Consolida("b.Empresa", false, false, "") +
                                                        "And b.Cancelado = " + DB.SQLFalse() +
                                                        " And b.Traspasado = " + DB.SQLFalse() +
                                                        " And b.TraspEjer =  " + DB.SQLFalse() + " " +
                                                        tcCliente + tcDivisa +
                                                        "GROUP BY b.Cliente, b.Divisa, e.Empresa, e.Ped_Num, e.Ped_Letra, b.fecha ", ref _dt_e_c_PedidoAlbaran);


                    // The merge runs only when both queries left a table. Without it, the second
                    // table is returned as the query gave it.
                    if (tdtPedidoAlbaran != null && _dt_e_c_PedidoAlbaran != null)
                    {
                        // The key on Empresa, Numero and Letra lets Rows.Find further down locate
                        // an order's row directly instead of scanning the table.
                        DataColumn[] keys = new DataColumn[3];
                        keys[0] = _dt_e_c_PedidoAlbaran.Columns["Empresa"];
                        keys[1] = _dt_e_c_PedidoAlbaran.Columns["Numero"];
                        keys[2] = _dt_e_c_PedidoAlbaran.Columns["Letra"];
                        _dt_e_c_PedidoAlbaran.PrimaryKey = keys;

                        //Buscamos los pedidos que tienen entregas por albaranes
                        if (tdtPedidoAlbaran.Rows.Count > 0)
                        {
                            // Keeps the orders dated on or before the period start, earliest
                            // first, so ldrPedidos[0] gives the first year that has to be
                            // searched.
                            DataRow[] ldrPedidos = tdtPedidoAlbaran.Select("fecha <= " + brinoria.db.DB.SQLString(this._dperiodoini) + "  ", "fecha ASC ");
                            //Buscaremos los pedidos que son anteriores y comprobaremos que tienen albaranes
                            if (ldrPedidos.Length != 0)
                            {
                                // The search window runs from the earliest order's date to the day
                                // before the period start. Only the years of these two dates feed
                                // the exercise list.
                                DateTime fFechaSaldoInicialIni = Convert.ToDateTime(ldrPedidos[0]["fecha"]);
                                // Subtracting one day puts the end of the window in the previous
                                // year when the period starts on 1 January, so that year's own
                                // exercise is not searched.
                                DateTime FechaSaldoinicialFin = this._dperiodoini.AddDays(-1);

                                // One lookup is run per qualifying order, each with a fresh table
                                // that is disposed at the end of its iteration.
                                for (int i = 0; i < ldrPedidos.Count(); i++)
                                {
                                    DataTable _dtPedidoAlbaran = new DataTable();
                                    ///Ahora miro los pedidos que tienen entregas pero que en la tabla de pedidos todavia no tienen informado los ALBARANES
                                    string lcNumero = Convert.ToString(ldrPedidos[i]["Numero"]);
                                    string lcLetra = Convert.ToString(ldrPedidos[i]["Letra"]);

                                    // Runs the delivery-note advance aggregate for this order
                                    // alone across the listed exercises. The block runs only when
                                    // the call reports success and returns rows. Example: earliest
                                    // order in year N and period starting 1 January of N+2 gives
                                    // Range(N, 2), that is years N and N+1. When the end year is
                                    // before the start year, Math.Max clamps the count to 0 and
                                    // the array is empty.
                                    if (DB.SQLExecEjer("SELECT e.Empresa, e.Ped_Num as Numero, e.Ped_Letra as Letra, b.fecha, " +
                                  "SUM(e.Importe) as Entrega, SUM(e.ImporteDiv) as EntregaDiv  " +
                                  "FROM ((" + DB.SQLDatabase("", "Entregas") + " e Inner Join " + DB.SQLDatabase("", "C_Pedive") + " b ON e.Empresa = b.Empresa and e.Ped_Num = b.Numero and e.Ped_Letra = b.Letra " +
                                  " ) Inner Join " + DB.SQLDatabase("", "C_Albven") + " c ON e.Empresa = c.Empresa and e.Albaran = c.Numero and e.Letra = c.Letra " +
                                  " ) Inner Join " + DB.SQLDatabase("", "Clientes") + " cl ON b.Cliente = cl.Codigo " +
                         "WHERE " + this._Empresa._Consolida("b.Empresa", false, false, "") +
                         "And e.Ped_Num = " + DB.SQLString(lcNumero) + " And e.Ped_Letra = " + DB.SQLString(lcLetra) + " " +
                                 " And b.Traspasado = " + DB.SQLFalse() +
                                 " " + tcCliente + tcDivisa +
                         "GROUP BY b.Cliente, b.Divisa, e.Empresa, e.Ped_Num, e.Ped_Letra, b.fecha ",
                         ref _dtPedidoAlbaran, System.Linq.Enumerable.Range(fFechaSaldoInicialIni.Year, Math.Max(0, FechaSaldoinicialFin.Year - fFechaSaldoInicialIni.Year + 1)).Select(n => n.ToString()).ToArray()) && _dtPedidoAlbaran.Rows.Count > 0)
                                    {
                                        // After sorting by fecha, only the earliest aggregated
                                        // row's amounts are taken, even if the lookup returned
                                        // several rows.
                                        DataRow[] ldrE_C = _dtPedidoAlbaran.Select("", "fecha ASC ");
                                        string lcEmp = Convert.ToString(ldrE_C[0]["Empresa"]);
                                        string lcNum = Convert.ToString(ldrE_C[0]["Numero"]);
                                        string lcLet = Convert.ToString(ldrE_C[0]["Letra"]);
                                        decimal ldeEntrega = Convert.ToDecimal(ldrE_C[0]["Entrega"]);
                                        decimal ldeEntregaDiv = Convert.ToDecimal(ldrE_C[0]["EntregaDiv"]);
                                        // The merge needs at least an Empresa or a Numero to build
                                        // a key for the lookup.
                                        if (!String.IsNullOrWhiteSpace(lcEmp) || !String.IsNullOrWhiteSpace(lcNum))
                                        {
                                            // Matches on the composite key set above. An order
                                            // that has advances only in earlier exercises and no
                                            // row in the current totals is not added to the
                                            // result.
                                            DataRow row = _dt_e_c_PedidoAlbaran.Rows.Find(new object[] { lcEmp, lcNum, lcLet });
                                            if (row != null)
                                            {
                                                if (!string.IsNullOrWhiteSpace(Convert.ToString(row["Empresa"])) || !String.IsNullOrWhiteSpace(Convert.ToString(row["Numero"])))
                                                {
                                                    // Adds the earlier-exercise amounts onto the current
                                                    // ones. Example: Entrega 300 in the current exercise
                                                    // plus 200 found earlier becomes 500.
                                                    row["Entrega"] = Convert.ToDecimal(row["Entrega"]) + ldeEntrega;
                                                    row["EntregaDiv"] = Convert.ToDecimal(row["EntregaDiv"]) + ldeEntregaDiv;
                                                    // Committing each change keeps the row state
                                                    // unchanged, so the returned copy does not carry the
                                                    // row as modified.
                                                    _dt_e_c_PedidoAlbaran.AcceptChanges();
                                                }
                                            }
                                            _dt_e_c_PedidoAlbaran.EndLoadData();
                                        }
                                    }
                                    // The per-order table is disposed whether or not the lookup
                                    // succeeded.
                                    FUNCTIONS._DisposeDatatable(_dtPedidoAlbaran);
                                }
                                // Dropping the array releases the selected rows before the tables
                                // behind them are disposed.
                                ldrPedidos = null;
                            }
                        }
                    }
                    // A copy of the adjusted advances is returned before both intermediate tables
                    // are disposed.
                    _dt_e_c = _dt_e_c_PedidoAlbaran != null ? _dt_e_c_PedidoAlbaran.Copy() : null;
                    // Both intermediate tables are disposed here, so nothing outside this method
                    // may hold a reference to them.
                    FUNCTIONS._DisposeDatatable(tdtPedidoAlbaran);
                    FUNCTIONS._DisposeDatatable(_dt_e_c_PedidoAlbaran);
                    break;
                // Delivery notes whose Factura is empty are treated as not yet invoiced, and their
                // advances are summed per note.
                case "albaran_venta":
                    /// De los albaranes no traspasados saco las entregas 
                    DB.SQLExec("SELECT a.Empresa, a.Numero, a.Letra, a.fecha, SUM(e.Importe) as Entrega, SUM(e.ImporteDiv) as EntregaDiv " +
                    "FROM ((" + DB.SQLDatabase("Gestion", "Entregas") + " e Inner Join " + DB.SQLDatabase("Gestion", "C_Albven") + " a ON e.Empresa = a.Empresa and e.albaran = a.Numero and e.Letra=a.Letra " +
                    " ) Inner Join " + DB.SQLDatabase("Gestion", "Clientes") + " cl ON a.Cliente = cl.Codigo) " +
                    "WHERE " + this._Empresa._Consolida("e.Empresa", false, false, "") +
                    "And a.Factura = '' " +
                    tcCliente + tcDivisa +
                    "GROUP BY a.Cliente, a.Divisa, a.Empresa, a.Numero, a.Letra, a.fecha ", ref _dt_e_c, 0, false);
                    break; ;
            }

            // A branch that leaves the result null gets the empty structure from
            // _Crear_DT_Entregas_a_cuentas, so callers can read the columns without a null check.
            if (_dt_e_c == null)
            {
                _dt_e_c = _Crear_DT_Entregas_a_cuentas();
            }

            return _dt_e_c;
        }

        /// <summary>
        /// For each advance row, finds the document with the same Empresa, Numero and Letra and
        /// lowers its Importe by Entrega and its ImporteDiv by EntregaDiv. Example: Importe 1000
        /// with Entrega 250 becomes 750. The table is changed in place, and only the first matching
        /// row is adjusted.
        /// </summary>
        private void _Restar_Entregas_a_cuentas(string tcDocumento, DataTable tdtEntrega, ref DataTable tdtPedidoAlbaran)
        {
            string lcEmpresa = "";
            string lcNumero = "";
            string lcLetra = "";
            decimal ldeEntrega = 0;
            decimal ldeEntregaDiv = 0;

            foreach (DataRow drE_C in tdtEntrega.Rows)
            {
                lcEmpresa = Convert.ToString(drE_C["Empresa"]);
                lcNumero = Convert.ToString(drE_C["Numero"]);
                lcLetra = Convert.ToString(drE_C["Letra"]);
                ldeEntrega = Convert.ToDecimal(drE_C["Entrega"]);
                ldeEntregaDiv = Convert.ToDecimal(drE_C["EntregaDiv"]);

                DataRow[] ldrPedidoAlbaran = tdtPedidoAlbaran.Select("Empresa = " + DB.SQLString(lcEmpresa) + " " +
                     "and Numero = " + DB.SQLString(lcNumero) + " " +
                     "and Letra = " + DB.SQLString(lcLetra) + " ");

                // The subtraction is applied only when the matched row has an Empresa or a Numero.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrPedidoAlbaran[0]["Empresa"])) ||
                    !string.IsNullOrWhiteSpace(Convert.ToString(ldrPedidoAlbaran[0]["Numero"])))
                {
                    ldrPedidoAlbaran[0]["Importe"] = Convert.ToDecimal(ldrPedidoAlbaran[0]["Importe"]) - ldeEntrega;
                    ldrPedidoAlbaran[0]["ImporteDiv"] = Convert.ToDecimal(ldrPedidoAlbaran[0]["ImporteDiv"]) - ldeEntregaDiv;
                }
            }
            // Committing once after the loop leaves every adjusted row in the unchanged state.
            tdtPedidoAlbaran.AcceptChanges();
        }
        #endregion

        #region Impresion Data
        /// <summary>
        /// Collects the report rows, fills the header parameters in _Filtros, and starts printing
        /// through PerformClick. Each _Filtros key becomes a parameter that the report layout reads
        /// by name.
        /// </summary>
        public void _Print()
        {
            //Obtenemos los datos
            System.Data.DataTable data = this.ObtenerDatosParaImpresion();
            btImprimir btPrint;
            btPrint = new btImprimir();
            btPrint._FieldNameOnAutosizeForze = "definicion";
            btPrint._DataTable = data;
            btPrint._ReportName = "Límite de crédito";
            btPrint._Report = "list_limite_de_credito.report";
            //Rellenamos los datos de la cabecera.
            btPrint._Filtros.Clear();
            btPrint._Filtros.Add("Titulo", "Límite de crédito");
            btPrint._Filtros.Add("Fecha", DateTime.Today.ToString("dd/MM/yyyy"));
            // The customer code shown depends on the _llTorbetro flag: the ERP code when it is set,
            // the internal code otherwise.
            btPrint._Filtros.Add("Cliente", string.Format("{0} - {1}", _llTorbetro ? _Cliente._ClienteERP : _Cliente._Codigo, _Cliente._Nombre));
            // With _lDivisa off, the currency symbol, division name and company symbol are all
            // blank, and wl_DivisaActiva is "0".
            string simboloDivisa = _lDivisa ? this._ObtenerSimboloDivisa(this._lcMoneda) : "";
            btPrint._Filtros.Add("SimboloDivisa", simboloDivisa);
            btPrint._Filtros.Add("TituloImporte", "Importe " + simboloDivisa);
            btPrint._Filtros.Add("SimboloDivisaEmpresa", _lDivisa ? this._ObtenerSimboloDivisaEmpresa() : "");
            btPrint._Filtros.Add("NumeroPagina", 1);

            // The currency settings are taken from the customer's credit-limit currency, not from
            // _lcMoneda, which supplies the amount title's symbol.
            Divisa divCliente = new Divisa(_Cliente._LimiteCreditoMoneda);

            btPrint._Filtros.Add("Divisa", _lDivisa ? divCliente._Nombre : "");
            // The report receives "D" when the symbol goes to the right and "I" for any other
            // position.
            btPrint._Filtros.Add("wc_DivisaPosicionSimbolo", divCliente._PosicionSimbolo == brinoria.ewbase.DerechaIzquierda.Derecha ? "D" : "I");
            btPrint._Filtros.Add("wc_DivisaSimbolo", divCliente._Simbolo.Trim());
            btPrint._Filtros.Add("wc_DivisaAbrev", divCliente._Abrev);
            btPrint._Filtros.Add("wl_DivisaActiva", _lDivisa ? "1" : "0");
            btPrint._Filtros.Add("MascaraImporteNET", Convert.ToString(EW_GLOBAL._GetMascaraNet(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal)));
            // The same mask is sent as it is and wrapped as a composite format string. Example: a
            // mask of #,##0.00 becomes {0:#,##0.00}.
            btPrint._Filtros.Add("wc_MascaraImporte", "{0:" + Convert.ToString(EW_GLOBAL._GetMascaraNet(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal)) + "}");

            // Printing starts from the button's click handling, so every property and filter must
            // be set before this call.
            btPrint.PerformClick();
        }

        /// <summary>
        /// Función que obtiene el símbolo de la divisa indicada por parámetro
        /// </summary>
        /// <param name="codigoDivisa">Divisa a cargar</param>
        /// <returns>string</returns>
        private string _ObtenerSimboloDivisa(string codigoDivisa)
        {
            // Wraps a non-blank symbol in parentheses, so "€" becomes "(€)". A blank symbol gives
            // an empty string, which keeps "Importe " free of empty brackets.
            string esto = Divisa._ObtenerSimboloDivisa(codigoDivisa);
            if (!string.IsNullOrWhiteSpace(esto))
            {
                return "(" + esto + ")";
            }
            return "";
        }

        /// <summary>
        /// Función que obtiene el símbolo de la divisa de la empresa actual
        /// </summary>
        /// <returns>string</returns>
        private string _ObtenerSimboloDivisaEmpresa()
        {
            // Unlike _ObtenerSimboloDivisa, the parentheses are added even when the company symbol
            // is empty, which gives "()".
            string result = "(";
            return result + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
        }
        /// <summary> Devuelve un Datatable con los datos para imprimir </summary>
        public DataTable ObtenerDatosParaImpresion()
        {
            // Each section method appends to the table it receives and returns it, so the order of
            // these calls is the order in which the sections print.
            DataTable datos = this.ObtenerDatosParaImpresion_CrearEstrucutraTabla();

            datos = this.ObtenerDatosParaImpresion_PedidosPendientesDeServir(datos);
            datos = this.ObtenerDatosParaImpresion_AlbaranesPendientesDeFacturar(datos);
            datos = this.ObtenerDatosParaImpresion_FacturasPendientesDeContabilizar(datos);
            datos = this.ObtenerDatosParaImpresion_FacturasPendientesDeCobro(datos);
            datos = this.ObtenerDatosParaImpresion_FacturasEnNegociacionDeCobro(datos);
            datos = this.ObtenerDatosParaImpresion_FacturasPendientesDeCobroEnRemesas(datos);
            datos = this.ObtenerDatosParaImpresion_PrevisionesImpagadas(datos);

            // Section 8 has no detail rows here. It gets a TOTAL row from _TotalEfectos when
            // _dtEfectos has rows, and otherwise its heading amount is set to zero.
            DataRow _drVencidos = this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "8.- EFECTOS IMPAGADOS 4315");

            if (this._dtEfectos != null && this._dtEfectos.Rows.Count > 0)
            {
                DataRowExtensions.SetField<decimal>(this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "TOTAL"), "Importe", this._TotalEfectos);
                // An empty row is added after each section total as a separator in the printout.
                datos.Rows.Add(datos.NewRow());
            }
            else { DataRowExtensions.SetField<decimal>(_drVencidos, "Importe", Decimal.Zero); }

            // The total risk comes from _Total and is not recomputed from the rows above.
            DataRow _drTotalRiesgo = this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "TOTAL RIESGO CLIENTE (1+2+3+4+5+6):");
            Decimal ldeTotalRiesgo = this._Total;
            DataRowExtensions.SetField<decimal>(_drTotalRiesgo, "Importe", this._Total);

            DataRow _drDisponible = this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "LÍMITE DE CRÉDITO:");

            // _Credito is in the customer's credit-limit currency. _CambioFijoAFecha gives today's
            // factor for that currency, and its out values are not used here.
            Decimal ldeLimiteCredito = this._Cliente._Credito;
            decimal ldeImporte;
            DateTime dFijo;
            eTipoCambio eTipo;
            string lcMoneda;
            ldeImporte = this._Cliente._CambioFijoAFecha(this._Cliente._LimiteCreditoMoneda, DateTime.Today, out dFijo, out eTipo, out lcMoneda);
            // Example: a limit of 10000 with a factor of 1.1 gives 11000 in the company currency.
            ldeLimiteCredito = ldeLimiteCredito * ldeImporte; // Pasamos a la moneda de la empresa
            DataRowExtensions.SetField<decimal>(_drDisponible, "Importe", ldeLimiteCredito);
            DataRow _drExceso = this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "CRÉDITO DISPONIBLE/EXCESO:");
            // The available credit is the converted limit minus the total risk. Example: 11000
            // minus 12500 gives -1500, which is an excess over the limit.
            DataRowExtensions.SetField<decimal>(_drExceso, "Importe", ldeLimiteCredito - ldeTotalRiesgo);



            return datos;
        }
        /// <summary>
        /// Section 7. _dtImpagados decides whether detail rows are printed, and the rows themselves
        /// come from a fresh _PrevisionesImpagadas call.
        /// </summary>
        DataTable ObtenerDatosParaImpresion_PrevisionesImpagadas(DataTable datos)
        {
            DataRow drEfectosImpagados = this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "7.- PREVISIONES IMPAGADAS");

            if (this._dtImpagados != null && this._dtImpagados.Rows.Count > 0)
            {
                DataTable dtPrevisionesImpagadas = new DataTable();
                this._PrevisionesImpagadas(ref dtPrevisionesImpagadas, this._CodigoCliente, this._Idioma, "D", "", "", this._Multidivisa);
                // Rows are sorted by empresa and then by factura, so the printout is ordered even
                // if the query returns the rows in another order.
                dtPrevisionesImpagadas.AsEnumerable().Cast<DataRow>().OrderBy(r => r.Field<string>("empresa")).ThenBy(r => r.Field<string>("factura")).ToList().ForEach(r =>
                {
                    DataRow drPrevisionesImpagadas = datos.NewRow();
                    DataRowExtensions.SetField<string>(drPrevisionesImpagadas, "Empresa", r.Field<string>("empresa"));
                    DataRowExtensions.SetField<string>(drPrevisionesImpagadas, "Factura", r.Field<string>("factura"));
                    DataRowExtensions.SetField<int>(drPrevisionesImpagadas, "Orden", r.Field<int>("orden"));
                    DataRowExtensions.SetField<DateTime>(drPrevisionesImpagadas, "Fecha", r.Field<DateTime>("fecha"));
                    DataRowExtensions.SetField<string>(drPrevisionesImpagadas, "Divisa", r.Field<string>("divisa"));
                    DataRowExtensions.SetField<decimal>(drPrevisionesImpagadas, "Importe", r.Field<decimal>("importe"));
                    DataRowExtensions.SetField<decimal>(drPrevisionesImpagadas, "ImporteDiv", r.Field<decimal>("importediv"));
                    DataRowExtensions.SetField<DateTime>(drPrevisionesImpagadas, "fvencim", r.Field<DateTime>("vencim"));
                    DataRowExtensions.SetField<string>(drPrevisionesImpagadas, "Banco", r.Field<string>("nombanc"));
                    datos.Rows.Add(drPrevisionesImpagadas);
                });

                // The section total comes from _TotalImpagados, not from adding up the rows just
                // copied, so it matches the figure used elsewhere in the class.
                DataRowExtensions.SetField<decimal>(this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "TOTAL"), "Importe", this._TotalImpagados);
                datos.Rows.Add(datos.NewRow());
            }
            else { DataRowExtensions.SetField<decimal>(drEfectosImpagados, "Importe", Decimal.Zero); }
            return datos;
        }
        /// <summary>
        /// Section 6. The cached _dtRemesa decides whether to print detail, and
        /// _FacturasPendientesCobrosRemesas reloads the rows that are printed.
        /// </summary>
        DataTable ObtenerDatosParaImpresion_FacturasPendientesDeCobroEnRemesas(DataTable datos)
        {
            DataRow drEnRemesa = this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "6.- FACTURAS PENDIENTES DE COBRO EN REMESAS O PAGARÉS");

            if (this._dtRemesa != null && this._dtRemesa.Rows.Count > 0)
            {
                DataTable dtFacturasPendientesCobrosRemesas = this._FacturasPendientesCobrosRemesas(this._CodigoCliente, this._Idioma, "D", "", "", this._Multidivisa);
                dtFacturasPendientesCobrosRemesas.AsEnumerable().Cast<DataRow>().OrderBy(r => r.Field<string>("empresa")).ThenBy(r => r.Field<string>("factura")).ToList().ForEach(r =>
                {
                    DataRow drFacturasPendientesCobrosRemesas = datos.NewRow();
                    DataRowExtensions.SetField<string>(drFacturasPendientesCobrosRemesas, "Empresa", r.Field<string>("empresa"));
                    DataRowExtensions.SetField<string>(drFacturasPendientesCobrosRemesas, "Factura", r.Field<string>("factura"));
                    DataRowExtensions.SetField<int>(drFacturasPendientesCobrosRemesas, "Orden", r.Field<int>("orden"));
                    DataRowExtensions.SetField<DateTime>(drFacturasPendientesCobrosRemesas, "Fecha", r.Field<DateTime>("fecha"));
                    DataRowExtensions.SetField<string>(drFacturasPendientesCobrosRemesas, "Divisa", r.Field<string>("divisa"));
                    DataRowExtensions.SetField<decimal>(drFacturasPendientesCobrosRemesas, "Importe", r.Field<decimal>("importe"));
                    DataRowExtensions.SetField<decimal>(drFacturasPendientesCobrosRemesas, "ImporteDiv", r.Field<decimal>("importediv"));
                    DataRowExtensions.SetField<DateTime>(drFacturasPendientesCobrosRemesas, "fvencim", r.Field<DateTime>("vencim"));
                    DataRowExtensions.SetField<string>(drFacturasPendientesCobrosRemesas, "Banco", r.Field<string>("nombanc"));
                    //El cobro sólo se cargará si tiene valor (en caso de ser nulo posibles problemas con la coversión)
                    object data = r.Field<DateTime?>("fechades");
                    if (data != null && data != DBNull.Value) { DataRowExtensions.SetField<DateTime>(drFacturasPendientesCobrosRemesas, "fdescuen", r.Field<DateTime>("fechades")); }
                    data = r.Field<DateTime?>("cobro");
                    if (data != null && data != DBNull.Value) { DataRowExtensions.SetField<DateTime>(drFacturasPendientesCobrosRemesas, "fcobro", r.Field<DateTime>("cobro")); }
                    datos.Rows.Add(drFacturasPendientesCobrosRemesas);
                });

                // The TOTAL row uses _TotalRemesas and is followed by an empty separator row.
                DataRowExtensions.SetField<decimal>(this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "TOTAL"), "Importe", this._TotalRemesas);
                datos.Rows.Add(datos.NewRow());
            }
            else { DataRowExtensions.SetField<decimal>(drEnRemesa, "Importe", Decimal.Zero); }
            return datos;
        }
        /// <summary>
        /// Section 5. It follows the same pattern as the other sections: a heading, then detail
        /// rows from _FacturasNegociacionCobros when the cached table has rows, then a total and a
        /// separator.
        /// </summary>
        DataTable ObtenerDatosParaImpresion_FacturasEnNegociacionDeCobro(DataTable datos)
        {
            DataRow drNegociacionCobro = this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "5.- FACTURAS EN NEGOCIACIÓN DE COBRO");

            if (this._dtFacturasNegociacionCobros != null && this._dtFacturasNegociacionCobros.Rows.Count > 0)
            {
                DataTable mydatatable = this._FacturasNegociacionCobros(this._CodigoCliente, this._Idioma, "D", "", "", this._Multidivisa);
                mydatatable.AsEnumerable().Cast<DataRow>().OrderBy(r => r.Field<string>("empresa")).ThenBy(r => r.Field<string>("factura")).ToList().ForEach(r =>
                {
                    DataRow drFacturasNegociacionCobros = datos.NewRow();
                    DataRowExtensions.SetField<string>(drFacturasNegociacionCobros, "Empresa", r.Field<string>("empresa"));
                    DataRowExtensions.SetField<string>(drFacturasNegociacionCobros, "Factura", r.Field<string>("factura"));
                    DataRowExtensions.SetField<int>(drFacturasNegociacionCobros, "Orden", r.Field<int>("orden"));
                    DataRowExtensions.SetField<DateTime>(drFacturasNegociacionCobros, "Fecha", r.Field<DateTime>("fecha"));
                    DataRowExtensions.SetField<string>(drFacturasNegociacionCobros, "Divisa", r.Field<string>("divisa"));
                    DataRowExtensions.SetField<decimal>(drFacturasNegociacionCobros, "Importe", r.Field<decimal>("importe"));
                    DataRowExtensions.SetField<decimal>(drFacturasNegociacionCobros, "ImporteDiv", r.Field<decimal>("importediv"));
                    DataRowExtensions.SetField<DateTime>(drFacturasNegociacionCobros, "fvencim", r.Field<DateTime>("vencim"));
                    // The collection date is loaded only when the row has one.
                    if (r.Field<DateTime?>("cobro") != null) { DataRowExtensions.SetField<DateTime>(drFacturasNegociacionCobros, "fcobro", r.Field<DateTime>("cobro")); }
                    DataRowExtensions.SetField<string>(drFacturasNegociacionCobros, "Banco", r.Field<string>("nombanc"));
                    datos.Rows.Add(drFacturasNegociacionCobros);
                });

                // The section total comes from _TotalFacturasNegociacionCobros and is not
                // recalculated from the detail rows.
                DataRowExtensions.SetField<decimal>(this.ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "TOTAL"), "Importe", this._TotalFacturasNegociacionCobros);
                datos.Rows.Add(datos.NewRow());
            }
            else { DataRowExtensions.SetField<decimal>(drNegociacionCobro, "Importe", Decimal.Zero); }
            return datos;
        }

        #endregion
    }
}
