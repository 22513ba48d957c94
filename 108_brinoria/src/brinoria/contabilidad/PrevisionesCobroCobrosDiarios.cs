/*
 * Produces a listing of the payment-forecast rows collected on one date. _DataTable reads the
 * report options into lSubtotales, nOrden and lDivisa, and then calls _Cobros. _Cobros builds a
 * SELECT over Previ_cl joined to clients, payment methods, currencies and salespeople, appends the
 * filter fragments from the Get* helpers and the ORDER BY from GetOrden, and runs the query. The
 * returned rows are trimmed, their currency symbols are transformed, and TotalizarCobros walks
 * them once, inserting bold subtotal rows where the group key changes and a closing TOTAL FINAL
 * row. Detecting those group changes relies on GetOrden sorting first by the same key that nOrden
 * selects.
 */
using System;
using brinoria.listados.Clases;
using System.Data;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.listados;
using brinoria.db;
using brinoria.interficies;
using System.Linq;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.objetos;


namespace brinoria.contabilidad
{
    /// <summary>
    /// Members used here but not declared here, such as _Filtros, _DivisaConfig, _Opcion_Logico,
    /// _Filtro_String and _Navegar, come from the Listados base.
    /// </summary>
    public class PrevisionesCobroCobrosDiarios : Listados
    {
        public override string _ReportFile { get { return "list_PrevisionesCobroCobrosDiarios.report"; } }

        /// <summary>
        /// The getter builds a new single-entry dictionary on every read, so what it returns does
        /// not depend on the value the setter hands to the base.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get { return new Dictionary<string, string> { { "Previsión", "Ver &previsión" } }; }
            set { base._NavigateButtons = value; }
        }


        /// <summary>
        /// Only one navigation button is declared, so tcKeyNavigate is not examined and any
        /// navigation on a data row opens the forecast screen.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;
            // Convert.ToString turns DBNull into an empty string. Subtotal and total rows inserted
            // by TotalizarCobros never set empresa, so they yield an empty value here and are
            // skipped by the check below.
            string empresa = Convert.ToString(trRow["empresa"]);
            string periodo = Convert.ToString(trRow["periodo"]);
            string factura = Convert.ToString(trRow["factura"]);
            string orden = Convert.ToString(trRow["orden"]);
            string impagado = Convert.ToString(trRow["impagado"]);
            string pendiente = Convert.ToString(trRow["pendiente"]);

            if (!string.IsNullOrWhiteSpace(empresa))
                _Navegar(Listados.Pantalla.PrevisionCobro, new List<string> { empresa, periodo, factura, orden, impagado, pendiente });
        }

        /// <summary>
        ///  Devuelve un datatable, de acuerdo a la lista de entidades del listado.
        /// </summary>
        /// <returns></returns>

        public override DataTable _DataTable()
        {
            DataTable ldtResultados = new DataTable();

            // These fields must be set before _Cobros runs, because GetFiltroImporte, GetOrden and
            // TotalizarCobros all branch on them.
            lSubtotales = _Opcion_Logico("lConsubtotales", false);
            // nOrden picks the grouping: 0 client, 1 due date, 2 payment method, 3 salesperson. It
            // defaults to 0 when the option is missing.
            nOrden = _Opcion_Entero("nClienteVencimient", 0);
            // lDivisa is true when all currencies are selected or when the single selected
            // currency code is not "000". It makes GetFiltroImporte filter on ImporteDiv instead
            // of importe.
            lDivisa = (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != "000");
            return _Cobros();
        }


        private DataTable _Cobros()
        {
            DataTable ldTabla = new DataTable();

            // Each of the four DB.SQLIif columns yields 0 when its condition holds and the row's
            // importe otherwise. For example, a row with remesa 0 and an empty pagare gets
            // SinRemesa 0, while a row with remesa 7 gets its importe. The WHERE clause drops rows
            // with an empty divisa and keeps only rows whose Refundir is empty. The COALESCE calls
            // supply the fallback labels used when a row has no payment method or salesperson. The
            // alias covrador is the key that _ReportColumns and the caption and width maps use.
            string SQLSelect = @"SELECT  Previ_cl.empresa, Previ_cl.vencim  as vencim,
                                                    Previ_cl.cliente as cliente,
                                                    Clientes.nombre  as nombre,
                                                    Previ_cl.importe as importe,
                                                    Previ_cl.factura as factura,
                                                    Previ_cl.siiframod as fraexped,
                                                    Previ_cl.referencia as referencia,
                                                    Previ_cl.orden   as orden,
                                                    Previ_cl.emision, Previ_cl.divisa, Previ_cl.ImporteDiv as divisa_importe, 
                                                    Previ_cl.impago, Previ_cl.f_pago as fpag, Previ_cl.banco,
                                                    COALESCE(fpag.nombre, 'SIN FORMA DE PAGO ASIGNADA') as nomfpag,
                                                    Previ_cl.divisa, Previ_cl.periodo, " + DB.SQLPadl(DB.SQLAlltrim("moneda.grantotal"), 15, ' ') + @" as grantotal,
                                                    moneda.abrev, previ_cl.vendedor as vendedor, previ_cl.cobrador as covrador, " +
                                    DB.SQLIif("Previ_cl.remesa  =0  AND previ_cl.pagare = ''", "ROUND(0,4)", "previ_cl.importe") + @" as SinRemesa, " +
                                    DB.SQLIif("Previ_cl.remesa !=0  AND Previ_cl.banco  = ''", "ROUND(0,4)", "Previ_cl.importe") + @" as PreRemesa, " +
                                    DB.SQLIif("Previ_cl.remesa !=0  AND Previ_cl.banco != ''", "ROUND(0,4)", "Previ_cl.importe") + @" as AsiRemesa, " +
                                    DB.SQLIif("previ_cl.pagare !='' AND previ_cl.banco != ''", "ROUND(0,4)", "previ_cl.importe") + @" as ConPagare, " +
                                    "Previ_cl.Refundir, Previ_cl.impagado, Previ_cl.pendiente, Previ_cl.doccargo, COALESCE(v.nombre, 'SIN VENDEDOR ASIGNADO') as nom_ven " +
                                    " FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + @" Previ_cl " +
                                            " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + @" ON previ_cl.cliente=clientes.codigo " +
                                            " LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + @" ON Previ_cl.f_pago=fpag.codigo " +
                                            " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + @" ON Previ_cl.divisa=moneda.codigo" +
                                            " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "VENDEDOR") + @" AS v ON previ_cl.vendedor = v.codigo " +
                                    " WHERE " + EW_GLOBAL._Consolida("Previ_cl.Empresa") + @" AND Previ_cl.divisa != '' AND Previ_cl.Refundir like ''";

            // GetFiltroImporte, GetFiltroCobrador, GetFiltroFormaPago, GetFiltroDivisa and
            // GetFiltroFecha each return either nothing or a condition that starts with AND, so
            // their results concatenate straight onto the WHERE clause.
            string SQLFilter = string.Empty;

            SQLFilter += this.GetFiltroImporte();
            SQLFilter += this.GetFiltroVendedor();
            SQLFilter += this.GetFiltroCobrador();
            SQLFilter += this.GetFiltroFormaPago();
            SQLFilter += this.GetFiltroDivisa();
            // GetFiltroFecha always contributes a condition, so every run is limited to a single
            // collection date.
            SQLFilter += this.GetFiltroFecha();

            // The client filter goes through the base helper on Previ_cl.cliente, joined with AND.
            SQLFilter += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "Previ_cl", "cliente", _Operador_Condicional.And, false);

            // The ORDER BY is appended last. Its first field must be the grouping key that
            // TotalizarCobros checks, or subtotals would split one group into several.
            string SQLOrder = this.GetOrden();

            DB.SQLExec(SQLSelect + SQLFilter + SQLOrder, ref ldTabla);

            // Post-processing runs only when rows came back, so an empty result carries no TOTAL
            // FINAL row.
            if (ldTabla.Rows.Count > 0)
            {
                // Trimming names first keeps the trailing padding out of the subtotal labels that
                // TotalPorCliente builds from the nombre of the previous row.
                this.suprimirEspaciosCampo("nombre", ref ldTabla);

                // The transformation returns a table that replaces ldTabla.
                ldTabla = ExtensionesListados.__TransformarSimboloDivisa(ldTabla, "divisa");
                // Totals are inserted after the transformations, so the added rows are not passed
                // through them.
                this.TotalizarCobros(ref ldTabla);
            }
            return ldTabla;
        }

        /// <summary>
        /// Makes a single pass over rows already sorted by GetOrden. When subtotals are on and the
        /// group key changes, a subtotal for the previous group is inserted at the current index,
        /// and iRow is pushed past it so the current row is still counted. Trace with rows A, A, B
        /// grouped by client: at iRow 2 a TOTAL A row is inserted at 2, and iRow becomes 3 and
        /// still points at B. After the loop iRow is 4, the TOTAL B row goes in at 4 and TOTAL
        /// FINAL at 5.
        /// </summary>
        private void TotalizarCobros(ref System.Data.DataTable ldtCobros)
        {
            // These are sentinels for "no group seen yet". A client uses an empty string and a due
            // date uses DateTime.MinValue, which equals default(DateTime). Payment method and
            // salesperson use "*", because their empty or blank codes are real group keys.
            string cCliente = string.Empty;
            DateTime dtVencim = DateTime.MinValue;
            string cFpag = "*";
            string cVendedor = "*";

            decimal nTotalimporte = 0.0M;
            decimal nTotalimporteDiv = 0.0M;

            // The running subtotals are passed by ref to the TotalPor* methods, which write them
            // into the inserted row and reset them to zero.
            decimal nParttotal = 0.0M;
            decimal nParttotalDiv = 0.0M;
            decimal nTotalSinRemesa = 0.0M;
            decimal nTotalPreRemesa = 0.0M;
            decimal nTotalAsiRemesa = 0.0M;
            decimal nParSinRemesa = 0.0M;
            decimal nParPreRemesa = 0.0M;
            decimal nParAsiRemesa = 0.0M;
            decimal nTotalConPagare = 0.0M;

            // The bold column is added when missing, so that total rows can be flagged. Data rows
            // keep DBNull in it.
            if (!ldtCobros.Columns.Contains("bold"))
            {
                DataColumn col = new DataColumn("bold", typeof(bool));
                ldtCobros.Columns.Add(col);
            }

            // iRow is declared outside the loop because its value after the loop, the row count,
            // is where the last subtotal and TOTAL FINAL are inserted.
            int iRow = 0;

            DataRow ldr = null;
            // Rows.Count is read again on each pass, so rows inserted during the loop extend the
            // bound instead of cutting off the last data rows.
            for (iRow = 0; iRow < ldtCobros.Rows.Count; iRow++)
            {
                ldr = ldtCobros.Rows[iRow];
                if (lSubtotales)
                {
                    switch (nOrden)
                    {
                        case 0:
                            // Client break: the first row only records the key, and each later
                            // change closes the previous client.
                            if (cCliente != Convert.ToString(ldr["cliente"]))
                            {
                                if (!string.IsNullOrEmpty(cCliente))
                                {
                                    this.TotalPorCliente(ref ldtCobros, ref ldr, ref iRow, cCliente, ref nParttotal, ref nParttotalDiv);
                                    nParSinRemesa = 0.0M;
                                    nParPreRemesa = 0.0M;
                                    nParAsiRemesa = 0.0M;
                                }
                                cCliente = Convert.ToString(ldr["cliente"]);
                            }

                            break;
                        case 1:
                            // Due-date break: the MinValue sentinel keeps the first row from
                            // emitting an empty subtotal.
                            if (dtVencim != Convert.ToDateTime(ldr["vencim"]))
                            {
                                if (dtVencim != default(DateTime))
                                {
                                    this.TotalPorVencimiento(ref ldtCobros, ref ldr, ref iRow, dtVencim, ref nParttotal, ref nParttotalDiv);
                                    nParSinRemesa = 0.0M;
                                    nParPreRemesa = 0.0M;
                                    nParAsiRemesa = 0.0M;
                                }
                                dtVencim = Convert.ToDateTime(ldr["vencim"]);
                            }

                            break;
                        case 2:
                            // Payment-method break: "*" cannot be a real code here, so the first
                            // row only records the key.
                            if (cFpag != Convert.ToString(ldr["fpag"]))
                            {
                                if (cFpag != "*")
                                {
                                    this.TotalPorFormaPago(ref ldtCobros, ref ldr, ref iRow, cFpag, ref nParttotal, ref nParttotalDiv);
                                    nParSinRemesa = 0.0M;
                                    nParPreRemesa = 0.0M;
                                    nParAsiRemesa = 0.0M;
                                }
                                cFpag = Convert.ToString(ldr["fpag"]);
                            }
                            break;
                        case 3:
                            if (cVendedor != Convert.ToString(ldr["vendedor"]))
                            {
                                // "*" marks "no salesperson seen yet", so an empty vendedor
                                // code is still closed as its own group.
                                if (cVendedor != "*")
                                {
                                    this.TotalPorVendedor(ref ldtCobros, ref ldr, ref iRow, cVendedor, ref nParttotal, ref nParttotalDiv);
                                    nParSinRemesa = 0.0M;
                                    nParPreRemesa = 0.0M;
                                    nParAsiRemesa = 0.0M;
                                }
                                cVendedor = Convert.ToString(ldr["vendedor"]);
                            }
                            break;
                    }
                }
                // Amounts are added after the break check, so the current row counts toward the
                // newly opened group and not the one just closed. Each value is rounded with the
                // grand-total mask before it is summed.
                nTotalimporte += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["importe"]));
                nTotalimporteDiv += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["divisa_importe"]));
                nParttotal += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["importe"]));
                nParttotalDiv += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["divisa_importe"]));
                nParSinRemesa += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["sinremesa"]));
                nParPreRemesa += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["preremesa"]));
                nParAsiRemesa += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["asiremesa"]));
                nTotalSinRemesa += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["sinremesa"]));
                nTotalPreRemesa += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["preremesa"]));
                nTotalAsiRemesa += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["asiremesa"]));
                nTotalConPagare += this._MascaraTotal.Redondeo(Convert.ToDecimal(ldr["conpagare"]));
            }

            // The last group is never closed inside the loop, because closing happens only when a
            // later row differs. This block closes it. At this point ldr holds the last data row
            // and iRow equals the row count.
            if (lSubtotales)
            {
                switch (nOrden)
                {
                    case 0:
                        this.TotalPorCliente(ref ldtCobros, ref ldr, ref iRow, cCliente, ref nParttotal, ref nParttotalDiv);
                        break;
                    case 1:
                        this.TotalPorVencimiento(ref ldtCobros, ref ldr, ref iRow, dtVencim, ref nParttotal, ref nParttotalDiv);
                        break;
                    case 2:
                        this.TotalPorFormaPago(ref ldtCobros, ref ldr, ref iRow, cFpag, ref nParttotal, ref nParttotalDiv);
                        break;
                    case 3:
                        this.TotalPorVendedor(ref ldtCobros, ref ldr, ref iRow, cVendedor, ref nParttotal, ref nParttotalDiv);
                        break;
                }
            }

            // The final total is appended whether or not subtotals are enabled.
            this.TotalFinal(ref ldtCobros, ref ldr, ref iRow, ref nTotalimporte, ref nTotalimporteDiv);
        }

        /// <summary>
        /// Inserts the client subtotal at iRow, which is the first row of the next group or the end
        /// of the table. Its label takes the client name from Rows[iRow - 1], the last row of the
        /// group being closed.
        /// </summary>
        private void TotalPorCliente(ref System.Data.DataTable ldtCobros, ref System.Data.DataRow ldr,
            ref int iRow, string cCliente, ref decimal nParimporte, ref decimal nParimporteDiv)
        {
            DataRow dr = ldtCobros.NewRow();
            ewMascara mascara = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);

            // The subtotal is written as text formatted with the wc_tpc mask, not as the raw
            // decimal.
            dr["importe"] = nParimporte.ToString(mascara._Mascara_Net);
            // The currency amount is shown only when a single currency other than "000" is
            // selected. Otherwise divisa_importe stays empty on the total row.
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != "000")
            {
                dr["divisa_importe"] = nParimporteDiv.ToString(mascara._Mascara_Net);
            }
            dr["bold"] = true;
            dr["nombre"] = "TOTAL " + cCliente.TrimEnd() + " - " + Convert.ToString(ldtCobros.Rows[iRow - 1]["nombre"]);
            // The post-increment inserts at the old index and then moves the caller's index onto
            // the data row that was pushed down.
            ldtCobros.Rows.InsertAt(dr, iRow++);

            // The caller's accumulators are reset here, so the next group starts from zero.
            nParimporte = 0.0M;
            nParimporteDiv = 0.0M;
        }


        /// <summary>
        /// Labels the subtotal with the due date formatted in the application's date format, for
        /// example "TOTAL " followed by that date.
        /// </summary>
        private void TotalPorVencimiento(ref System.Data.DataTable ldtCobros, ref System.Data.DataRow ldr,
            ref int iRow, DateTime dtVencim, ref decimal nParimporte, ref decimal nParimporteDiv)
        {
            DataRow dr = ldtCobros.NewRow();
            ewMascara mascara = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);

            dr["importe"] = nParimporte.ToString(mascara._Mascara_Net);
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != "000")
            {
                dr["divisa_importe"] = nParimporteDiv.ToString(mascara._Mascara_Net);
            }
            dr["bold"] = true;
            dr["nombre"] = "TOTAL " + dtVencim.ToString(EW_GLOBAL._CustomFormatDate).TrimEnd();
            ldtCobros.Rows.InsertAt(dr, iRow++);

            nParimporte = 0.0M;
            nParimporteDiv = 0.0M;
        }

        /// <summary>
        /// Labels the subtotal with the payment-method code and its name taken from the last row of
        /// the group.
        /// </summary>
        private void TotalPorFormaPago(ref System.Data.DataTable ldtCobros, ref System.Data.DataRow ldr,
            ref int iRow, string cFpag, ref decimal nParimporte, ref decimal nParimporteDiv)
        {
            DataRow dr = ldtCobros.NewRow();
            ewMascara mascara = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);

            dr["importe"] = nParimporte.ToString(mascara._Mascara_Net);
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != "000")
            {
                dr["divisa_importe"] = nParimporteDiv.ToString(mascara._Mascara_Net);
            }
            dr["bold"] = true;
            // The exact two-space code gets the fallback label. Any other code, including other
            // blank forms, gets "code - name" from Rows[iRow - 1].
            dr["nombre"] = "TOTAL " +
                (cFpag == "  " ? "SIN FORMA DE PAGO ASIGNADA" : cFpag + " - " + Convert.ToString(ldtCobros.Rows[iRow - 1]["nomfpag"]));
            ldtCobros.Rows.InsertAt(dr, iRow++);

            nParimporte = 0.0M;
            nParimporteDiv = 0.0M;
        }

        /// <summary>
        /// The salesperson label falls back to "SIN VENDEDOR ASIGNADO" when the code trims to
        /// empty. Otherwise it is the code plus nom_ven from the last row of the group.
        /// </summary>
        private void TotalPorVendedor(ref System.Data.DataTable ldtCobros, ref System.Data.DataRow ldr,
            ref int iRow, string cVendedor, ref decimal nParimporte, ref decimal nParimporteDiv)
        {
            DataRow dr = ldtCobros.NewRow();
            ewMascara mascara = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);

            dr["importe"] = nParimporte.ToString(mascara._Mascara_Net);
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != "000")
            {
                dr["divisa_importe"] = nParimporteDiv.ToString(mascara._Mascara_Net);
            }
            dr["bold"] = true;
            dr["nombre"] = "TOTAL " + (string.IsNullOrEmpty(cVendedor.Trim()) ? "SIN VENDEDOR ASIGNADO" : cVendedor + " - " + Convert.ToString(ldtCobros.Rows[iRow - 1]["nom_ven"]));
            ldtCobros.Rows.InsertAt(dr, iRow++);

            nParimporte = 0.0M;
            nParimporteDiv = 0.0M;
        }

        /// <summary>
        /// Appends the grand total at iRow, which the caller leaves at the end of the table. The
        /// accumulators are not reset here because nothing is summed afterwards.
        /// </summary>
        private void TotalFinal(ref System.Data.DataTable ldtCobros, ref System.Data.DataRow ldr,
            ref int iRow, ref decimal nTotalimporte, ref decimal nTotalimporteDiv)
        {
            DataRow dr = ldtCobros.NewRow();
            ewMascara mascara = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);

            dr["importe"] = nTotalimporte.ToString(mascara._Mascara_Net);
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != "000")
            {
                dr["divisa_importe"] = nTotalimporteDiv.ToString(mascara._Mascara_Net);
            }
            dr["bold"] = true;
            dr["nombre"] = "TOTAL FINAL";
            ldtCobros.Rows.InsertAt(dr, iRow++);
        }
        /// <summary>
        /// Builds the amount condition. A single value is compared directly, while a range or list
        /// is delegated to the base decimal-filter helper. lDivisa selects ImporteDiv or importe as
        /// the column.
        /// </summary>
        private string GetFiltroImporte()
        {
            string SQLFilter = string.Empty;
            if (_Filtros.ContainsKey("ImporteUnico"))
            {
                object loImporteUnico = null;
                this._Filtros.TryGetValue("ImporteUnico", out loImporteUnico);

                // A missing or empty single value becomes 0, so the condition then matches rows
                // whose amount is zero.
                if (loImporteUnico == null || Convert.ToString(loImporteUnico) == "")
                    loImporteUnico = 0;
                //Ambos códigos son necesarios, el primero (sin divisa) nos mostrará una cantidad concreta,
                //el segundo (divisa), al estar la cantidad en base a la divisa de existencias se ha de mostrar en la moneda de existencias
                if(lDivisa)
                {
                    // Commas are replaced by dots so that a decimal-comma value such as 12,5
                    // becomes the SQL literal 12.5.
                    SQLFilter += " AND ( Previ_cl.ImporteDiv = " + loImporteUnico.ToString().Replace(',', '.') +
                    " OR Previ_cl.ImporteDiv = " + loImporteUnico.ToString().Replace(',', '.') + " ) ";
                }
                else
                {
                    SQLFilter += " AND ( Previ_cl.importe = " + loImporteUnico.ToString().Replace(',', '.') +
                    " OR Previ_cl.importe = " + loImporteUnico.ToString().Replace(',', '.') + " ) ";
                }
            }
            //Cuando el filtro es un intervalo o se quiere consultar por varios valores                                               
            else
            {
                if (lDivisa)
                {
                    // The first call only tests whether the helper yields any condition. The
                    // second call builds it without a leading operator, so it can be wrapped in
                    // AND ( ... ).
                    if (_Filtro_Decimal(_Filtros, _Tipo_Filtro_Decimal.Importe, "Previ_cl", "ImporteDiv", _Operador_Condicional.And).ToString().Length > 0)
                    {
                        SQLFilter += " AND ( ";
                        SQLFilter += this._Filtro_Decimal(_Filtros, _Tipo_Filtro_Decimal.Importe, "Previ_cl", "ImporteDiv", _Operador_Condicional.None);
                        SQLFilter += " ) ";
                    }
                }
                else if (_Filtro_Decimal(_Filtros, _Tipo_Filtro_Decimal.Importe, "Previ_cl", "importe", _Operador_Condicional.And).ToString().Length > 0)
                {
                    SQLFilter += " AND ( ";
                    SQLFilter += this._Filtro_Decimal(_Filtros, _Tipo_Filtro_Decimal.Importe, "Previ_cl", "importe", _Operador_Condicional.None);
                    SQLFilter += " ) ";
                }
            }
            return SQLFilter;
        }

        /// <summary>
        /// Filters the salesperson column through the base helper, joined with AND.
        /// </summary>
        private string GetFiltroVendedor()
        {
            string SQLFilter = String.Empty;
            SQLFilter += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "Previ_cl", "vendedor", _Operador_Condicional.And, false);
            return SQLFilter;
        }

        /// <summary>
        /// Filters Previ_cl.cobrador using the Vendedor1* filter keys, and only when _lVencob is
        /// set. The keys are checked in this precedence: single value, then list, then both bounds,
        /// then upper bound only, then lower bound only.
        /// </summary>
        private string GetFiltroCobrador()
        {
            string SQLFilter = string.Empty;
            if (_lVencob)
            {
                string lcVendedor1Unico = "Vendedor1Unico";
                string lcVendedor1Lista = "Vendedor1Lista";
                string lcVendedor1Desde = "Vendedor1Desde";
                string lcVendedor1Hasta = "Vendedor1Hasta";

                //Cuando el filtro es un dato unico                                
                if (_Filtros.ContainsKey(lcVendedor1Unico))
                    SQLFilter += " AND Previ_cl.cobrador = " + DB.SQLString(_Filtros[lcVendedor1Unico].ToString(), 0, ' ', false);
                //Cuando el filtro se establece por lista de vendedores separados por coma o se ha elegido la opcion seleccionar todo o ninguno de la ventana de aceptar.
                else if (_Filtros.ContainsKey(lcVendedor1Lista))
                {
                    object Objeto = null;
                    _Filtros.TryGetValue(lcVendedor1Lista, out Objeto);
                    if (Objeto != null)
                    {
                        List<string> Lista;
                        // The list arrives as a comma-separated string or as a List<string>. A
                        // string is split on commas without trimming.
                        if (Objeto is string)
                            Lista = new List<string>(Objeto.ToString().Split(','));
                        else
                            Lista = (List<string>)Objeto;

                        List<string> listaVendedores = new List<string>();
                        Lista.ForEach(loEle =>
                        {
                            string vendedor = Convert.ToString(loEle);
                            listaVendedores.Add(vendedor);
                        });
                        List<string> lista = listaVendedores.ToList();

                        SQLFilter += " AND Previ_cl.cobrador IN (";

                        // The counter closes the IN list after the last element and puts commas
                        // between the others. For two codes the result is IN (first,second), each
                        // quoted by DB.SQLString.
                        int i = 0;
                        foreach (string vendedor in lista)
                        {
                            i++;
                            SQLFilter += DB.SQLString(vendedor, 0, ' ', false);

                            if (lista.Count == i)
                                SQLFilter += ")";
                            else
                                SQLFilter += ",";
                        }
                    }
                }
                //Cuando el filtro es un intervalo                                                
                else if (_Filtros.ContainsKey(lcVendedor1Desde) && _Filtros.ContainsKey(lcVendedor1Hasta))
                    SQLFilter += " AND Previ_cl.cobrador >= " + DB.SQLString(_Filtros[lcVendedor1Desde].ToString(), 0, ' ', false) + " AND Previ_cl.cobrador <= " + DB.SQLString(_Filtros[lcVendedor1Hasta].ToString(), 0, ' ', false);
                else if (!_Filtros.ContainsKey(lcVendedor1Desde) && _Filtros.ContainsKey(lcVendedor1Hasta))
                    SQLFilter += " AND Previ_cl.cobrador <= " + DB.SQLString(_Filtros[lcVendedor1Hasta].ToString(), 0, ' ', false);
                else if (_Filtros.ContainsKey(lcVendedor1Desde))
                    SQLFilter += " AND Previ_cl.cobrador >= " + DB.SQLString(_Filtros[lcVendedor1Desde].ToString(), 0, ' ', false);
            }
            return SQLFilter;
        }

        /// <summary>
        /// Builds the payment-method condition. An empty helper result means no method was
        /// filtered, and then nothing is added.
        /// </summary>
        private string GetFiltroFormaPago()
        {
            string SQLFilter = string.Empty;

            bool lIncluirprevisiones = _Opcion_Logico("lIncluirprevisiones", false);
            string lcntaccfpg = _Filtro_String(_Filtros, _Tipo_Filtro_String.FPago,
                "Previ_cl", "f_pago", _Operador_Condicional.None, false);
            bool lTodasFpag = (lcntaccfpg == "");
            // With lIncluirprevisiones set, rows whose f_pago is two spaces also pass an active
            // payment-method filter.
            if (lIncluirprevisiones)
            {
                if (!lTodasFpag)
                    SQLFilter += " AND ( " + lcntaccfpg + " OR previ_cl.f_pago = '  ' ) ";
            }
            else
            {
                if (!lTodasFpag)
                    SQLFilter += " AND  " + lcntaccfpg + " ";
            }

            return SQLFilter;
        }


        /// <summary>
        /// Restricts rows to the configured currency unless all currencies are selected.
        /// </summary>
        private string GetFiltroDivisa()
        {
            string SQLFilter = string.Empty;

            if (!_DivisaConfig._DivisaTodas)
            {
                SQLFilter += " AND Previ_cl.DIVISA = " + DB.SQLString(_DivisaConfig._DivisaCodigo, 0, ' ', false) + " ";
            }

            return SQLFilter;
        }

        /// <summary>
        /// Compares the collection date cobro with one date. FechaUnico is preferred, otherwise
        /// FechaHasta is used, so when a range is given only its upper bound applies. The defaults
        /// set in _SetDefaultValues put the date control in single-date mode.
        /// </summary>
        private string GetFiltroFecha()
        {
            string SQLFilter = string.Empty;

            if (_Filtros.ContainsKey("FechaUnico"))
            {
                SQLFilter += "AND Previ_cl.cobro = " + DB.SQLString(_Filtros["FechaUnico"], 0, ' ');
            }
            else
            {
                SQLFilter += "AND Previ_cl.cobro = " + DB.SQLString(_Filtros["FechaHasta"], 0, ' ');
            }
            return SQLFilter;
        }

        /// <summary>
        /// With subtotals, the first sort field is the grouping key that TotalizarCobros checks for
        /// each nOrden. The following fields order rows within a group. Without subtotals, rows are
        /// sorted by client name.
        /// </summary>
        private string GetOrden()
        {
            string SQLOrder = string.Empty;
            List<string> lOrderFields = new List<string>();


            if (lSubtotales)
            {
                switch (nOrden)
                {
                    case 0:
                        lOrderFields.Add("cliente");
                        lOrderFields.Add("vencim");
                        lOrderFields.Add("fpag");
                        lOrderFields.Add("factura");
                        lOrderFields.Add("orden");
                        break;

                    case 1:
                        lOrderFields.Add("vencim");
                        lOrderFields.Add("cliente");
                        lOrderFields.Add("fpag");
                        lOrderFields.Add("factura");
                        lOrderFields.Add("orden");
                        break;

                    case 2:
                        lOrderFields.Add("fpag");
                        lOrderFields.Add("vencim");
                        lOrderFields.Add("cliente");
                        lOrderFields.Add("factura");
                        lOrderFields.Add("orden");
                        break;

                    case 3:
                        lOrderFields.Add("vendedor");
                        lOrderFields.Add("cliente");
                        lOrderFields.Add("vencim");
                        lOrderFields.Add("factura");
                        lOrderFields.Add("orden");
                        break;
                }
            }
            else
            {
                lOrderFields.Add("nombre");
                lOrderFields.Add("vencim");
                lOrderFields.Add("fpag");
                lOrderFields.Add("factura");
                lOrderFields.Add("orden");
            }

            // Joins the fields with commas. For nOrden 3 the result is " ORDER BY vendedor,
            // cliente, vencim, factura, orden".
            SQLOrder = " ORDER BY ";
            for (int i = 0; i < lOrderFields.Count; ++i)
            {
                string fieldName = lOrderFields[i];
                SQLOrder += fieldName;
                if (i < lOrderFields.Count - 1)
                    SQLOrder += ", ";
            }
            return SQLOrder;
        }

        private string _cFiltro = string.Empty;

        /// <summary>
        /// Each read rebuilds _dicDefEntidades as a side effect. It maps factura, orden and periodo
        /// to COMUNES.PREVI_CL, with orden and periodo related to factura, and maps cliente and
        /// vendedor to their GESTION tables. The getter then returns the list of column keys for
        /// the report.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "factura",new DefEntidad() { _DB="COMUNES",_Tabla="PREVI_CL",_Campo="FACTURA",_Relacion="",_Empresa=true} },
                    { "orden",new DefEntidad() { _DB="COMUNES",_Tabla="PREVI_CL",_Campo="ORDEN",_Relacion="factura",_Empresa=true} },
                    {"periodo",new DefEntidad{_lisEntidades=new List<IDefEntidad>{new DefEntidad(){_DB="COMUNES",_Tabla="PREVI_CL",_Campo="PERIODO",_Relacion="factura",_Empresa=true}}}}
                };

                _dicDefEntidades.Add("cliente",
                        new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                List<string> lisEntidades = new List<string>() {  "vencim", "cliente", "nombre" , "divisa", "importe", "divisa_importe",
                "factura", "fraexped", "referencia", "orden", "emision", "impago", "fpag", "nomfpag"};

                _dicDefEntidades.Add("vendedor",
                        new DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                lisEntidades.Add("vendedor");

                //Campo de cobrador presente dentro del listado solo si se tiene la variable utilizar cobrador en true
                if (_lVencob)
                {
                    lisEntidades.Add("covrador");
                }

                return lisEntidades;
            }
        }

        /// <summary>
        /// Builds the caption map for the column keys, including the covrador alias produced by the
        /// query, and passes it to the base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var loCodigos = new Dictionary<string, string>{
                { "emision", "Fecha emisión" },{ "vencim", "Fecha vencimiento" },{ "cliente", "Cliente" },{ "nombre", "Nombre" },
                { "importe", "Importe" },{ "factura", "Factura" },{ "fraexped", "Nº fra expedición" },
            { "referencia", "Referencia" },{ "orden", "Ord." },{ "impago", "Imp." },
            { "concepto", "Concepto" },{ "fpag", "Fpag." },{ "nomfpag", "Forma de pago" }, { "covrador", "Cobrador" }

                 };

            base._SetColumnCaptions(loCodigos);
        }

        /// <summary>
        /// The base defaults run first, so the settings below override them.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            //Filtro de cobrador visible solo si se tiene la variable utilizar cobrador en true
            if (!_lVencob && toControlsFiltros.ContainsKey("txtVendedorDesdeHasta1"))
                ((txtVendedorDesdeHasta)toControlsFiltros["txtVendedorDesdeHasta1"]).Hide();

            // The date control is switched to a single date with today in both ends, which fits
            // GetFiltroFecha's equality on one collection date.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                txtFechaDesdeHasta lo = ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"]);
                lo._Intervalo = false;
                lo._Desde = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
                lo._Hasta = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));

            }

            // Preselects the second entry of the grouping combo.
            if (toControlsOpciones.ContainsKey("cmbClienteVencimient"))
                ((ewcombobox)toControlsOpciones["cmbClienteVencimient"]).SelectedIndex = 1;

            if (toControlsOpciones.ContainsKey("chConsubtotales"))
                ((ewcheckbox)toControlsOpciones["chConsubtotales"]).CheckedChanged += loOpg_CheckedChanged;

        }

        void loOpg_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passes fixed pixel widths keyed by column name to the base.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            var loCodigos = new Dictionary<string, int>();
            loCodigos.Add("emision", 100);
            loCodigos.Add("vencim", 120);
            loCodigos.Add("operacion", 80);
            loCodigos.Add("cliente", 80);
            loCodigos.Add("nombre", 150);
            loCodigos.Add("importe", 100);
            loCodigos.Add("divisa_importe", 120);
            loCodigos.Add("factura", 100);
            loCodigos.Add("orden", 50);
            loCodigos.Add("impago", 50);
            loCodigos.Add("concepto", 150);
            loCodigos.Add("fpag", 50);
            loCodigos.Add("f_pagonombre", 180);
            loCodigos.Add("vendedor", 100);
            loCodigos.Add("covrador", 100);

            base._SetColumnWidth(loCodigos);
        }

        /// <summary>
        /// Trims trailing spaces from one column in place. Nothing happens when the column is
        /// missing, and DBNull values become empty strings.
        /// </summary>
        private void suprimirEspaciosCampo(string tcNombreCampo, ref DataTable ldtResultados)
        {
            if (ldtResultados.Columns.Contains(tcNombreCampo))
            {
                foreach (DataRow ldr in ldtResultados.Rows)
                    ldr[tcNombreCampo] = Convert.ToString(ldr[tcNombreCampo]).TrimEnd();
            }
        }

        /// <summary>
        /// lSubtotales and nOrden are set by _DataTable on every run, and GetOrden and
        /// TotalizarCobros read them.
        /// </summary>
        private bool lSubtotales;
        private int nOrden;

        private bool lDivisa;
        /// <summary>
        /// Read once when the listing is built. It controls the cobrador filter, the covrador
        /// column and whether the cobrador filter control is shown.
        /// </summary>
        private bool _lVencob = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob"));

        /// <summary>
        /// The wc_grantotal mask is used only for rounding amounts before they are summed.
        /// Formatting the total rows uses a separate wc_tpc mask.
        /// </summary>
        private ewMascara _MascaraTotal = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);
    }
}
