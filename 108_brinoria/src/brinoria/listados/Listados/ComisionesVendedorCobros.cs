/*
 * Builds a listing of sales commissions earned on collected amounts. It reads collected PREVI_CL
 * rows and returned receipts, expands grouping invoices into the invoices they contain, and adds
 * deliveries from ENTREGAS and ENTRE_CL for the same date range. It then joins all of these with
 * delivery-note headers and scales each seller's commission by the part of the invoice that was
 * collected. The private steps run as a fixed chain from ObtenerTmpCobros and pass results through
 * the dtCur* table fields, so each step relies on the columns and column types the previous step
 * left. MostrarDatos then shapes the final table per seller or per receipt, and the overridden
 * report members choose columns, captions, masks and layout to match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.global;
using brinoria.listados.Clases;
using brinoria.functions;
using System.Data.SqlClient;
using brinoria.interficies;
using brinoria.listados.DataAccess;
using brinoria.db;

namespace brinoria.listados.Listados
{
    public class ComisionesVendedorCobros : Clases.Listados
    {
        /// <summary>
        /// Set by _Valid from the lComisionesacero option. When false, CalcularImportesComisiones
        /// drops every row whose final commission is zero.
        /// </summary>
        private bool _bComisionesACero;
        /// <summary>
        /// Set by _Valid from lAgruparporvendedor. It switches _ReportColumns, _ReportFile and
        /// MostrarDatos between the per-seller summary and the per-receipt detail.
        /// </summary>
        private bool _bAgrupadoVendedor;
        /// <summary>
        /// Set by _Valid from lMostrarprevisiones. When false, the collections query in
        /// ConsultarPrevisiones adds "p.impagado = 0".
        /// </summary>
        private bool _bMostrarImpagadas;
        /// <summary>
        /// Resolved from the dependency injector in the constructor. It is used only by
        /// AgrupacionesRecibos, to fetch the member invoices of each grouping invoice.
        /// </summary>
        private IComisionesVendedorCobrosDA _comisionesVendedorDA;
        /// <summary>
        /// Member invoices of grouping invoices, gathered by AgrupacionesRecibos. Its four columns
        /// are declared in _DataTable so that later Merge and ToTable calls find them by name.
        /// </summary>
        private DataTable dtCurAgrufa = new DataTable();
        /// <summary>
        /// Starts as the collection and return rows. It is later exploded per member invoice,
        /// merged with deliveries and regrouped, so its shape changes at each step.
        /// </summary>
        private DataTable dtCurPreviCl = new DataTable();
        /// <summary>
        /// Periods (periodo, empresa) seen in the receipts that survived
        /// FiltrarEjerciciosExistentes. They become the Ejercicios list for the per-period queries
        /// in ConsultarAlbaranes.
        /// </summary>
        private DataTable dtCurEjer = new DataTable();
        /// <summary>
        /// Delivery-note deliveries from SqlEntregas, with EJERCICIO renamed to periodo.
        /// </summary>
        private DataTable dtCurEntregas = new DataTable();
        /// <summary>
        /// Client deliveries from SqlEntregasCliente, collapsed by EntregasClienteAgrupar.
        /// </summary>
        private DataTable dtCurEntreCL = new DataTable();
        /// <summary>
        /// Delivery-note headers with summed line amounts, one row per note. They supply the
        /// seller, the commission base and the document totals.
        /// </summary>
        private DataTable dtCurAlbaranes = new DataTable();
        /// <summary>
        /// Final commission rows produced by RecopilarInformacion and adjusted by
        /// CalcularImportesComisiones. MostrarDatos reads them.
        /// </summary>
        private DataTable dtComisiones = new DataTable();

        /// <summary>
        /// Company currency code, read once from the global "wc_moneda" and trimmed. Captions,
        /// masks and _ReportFile compare the selected currency against it.
        /// </summary>
        private string _cDivisaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        public ComisionesVendedorCobros()
        {
            // Screen identifier used by the base listing class.
            _Pantalla = "COMIVENCOB";
            _comisionesVendedorDA = @global.DependencyInjection.DependencyInjector.Instance.Retrieve<IComisionesVendedorCobrosDA>();
        }

        /// <summary>
        /// Turns the three option flags into booleans. A missing key counts as false, and the base
        /// validation decides the final result.
        /// </summary>
        public override bool _Valid()
        {
            if (_Opciones.ContainsKey("lComisionesacero") && Convert.ToBoolean(_Opciones["lComisionesacero"]))
            {
                _bComisionesACero = true;
            }
            else
            {
                _bComisionesACero = false;
            }
            if (_Opciones.ContainsKey("lAgruparporvendedor") && Convert.ToBoolean(_Opciones["lAgruparporvendedor"]))
            {
                _bAgrupadoVendedor = true;
            }
            else
            {
                _bAgrupadoVendedor = false;
            }          
            if (_Opciones.ContainsKey("lMostrarprevisiones") && Convert.ToBoolean(_Opciones["lMostrarprevisiones"]))
            {
                _bMostrarImpagadas = true;
            }
            else
            {
                _bMostrarImpagadas = false;
            }
            return base._Valid();
        }

        /// <summary>
        /// Entry point for the data. It resets the working tables, runs the calculation chain and
        /// returns the presentation table built from dtComisiones.
        /// </summary>
        public override DataTable _DataTable()
        {
            // Fresh tables are needed on every run: AgrupacionesRecibos merges into dtCurAgrufa,
            // and without a reset it would keep member rows from an earlier execution.
            dtCurAgrufa = new DataTable();
            dtCurPreviCl = new DataTable();
            dtCurEjer = new DataTable();
            dtCurEntregas = new DataTable();
            dtCurEntreCL = new DataTable();
            dtCurAlbaranes = new DataTable();
            dtComisiones = new DataTable();
            // These columns must exist before ResolverAgrupaciones calls ToTable(true, "periodo",
            // "empresa", "refundir", "facagru"), even when no grouping invoice adds rows to the
            // table.
            dtCurAgrufa.Columns.Add("periodo", typeof(int));
            dtCurAgrufa.Columns.Add("empresa", typeof(string));
            dtCurAgrufa.Columns.Add("refundir", typeof(string));
            dtCurAgrufa.Columns.Add("facagru", typeof(string));
            // Obtenemos Cursor Temporal de Cobros
            ObtenerTmpCobros();
            // MostrarDatos reads dtComisiones as left by the end of the ObtenerTmpCobros chain.
            // The boolean that chain returns is not consulted here.
            return MostrarDatos();
        }
            
        /// <summary>
        /// Lists the visible report columns and rebuilds _dicDefEntidades, which links columns to
        /// database entities, to match the current grouping mode.
        /// </summary>
        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                // The dictionary is replaced on each read, so the entity links follow the latest
                // value of _bAgrupadoVendedor.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                List<string> lstCampos;
                if (_bAgrupadoVendedor)
                {                 
                    // In vendor mode only the seller code is linked to VENDEDOR. The
                    // company-independent flag is false, unlike the PREVI_CL links below.
                    _dicDefEntidades.Add("vendedor", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    lstCampos = new List<string>() { "vendedor", "nomven" };
                    // The divisa column only appears when every currency is listed, because only
                    // then can rows in different currencies sit side by side.
                    if (_DivisaConfig._DivisaTodas)
                    {
                        lstCampos.Add("divisa");
                    }
                    lstCampos.Add("imp_pre");
                    lstCampos.Add("divisa_imp_pre");
                    lstCampos.Add("comision");
                }
                else
                {
                    // The orden link names "factura" as its relation, so an order is resolved
                    // within its invoice. Both PREVI_CL links are marked as company-dependent.
                    _dicDefEntidades.Add("factura", new brinoria.listados.Clases.DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("orden", new brinoria.listados.Clases.DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "ORDEN", _Relacion = "factura", _Empresa = true });
                    _dicDefEntidades.Add("cliente", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("codtitulo", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    lstCampos = new List<string>() { "cliente", "nomcli", "factura", "orden" };
                    if (_DivisaConfig._DivisaTodas)
                    {
                        lstCampos.Add("divisa");
                    }
                    lstCampos.Add("imp_pre");
                    lstCampos.Add("divisa_imp_pre");
                    lstCampos.Add("vencim");
                    lstCampos.Add("cobro");
                    lstCampos.Add("comision");
                }
                return lstCampos;
            }
        }

        /// <summary>
        /// Sets the captions for the amount and name columns, then passes them to the base class,
        /// which receives the dictionary built here rather than tldTranslate.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> tempStringToStringDic = new Dictionary<string, string>();
            tempStringToStringDic.Add("nomcli", "Nombre");

            string _cSimboloDivisa = "";
            // The company currency symbol is appended only when it might be confused with another
            // currency. For example, with all currencies listed, or with the filter set to a
            // currency other than _cDivisaEmpresa, imp_pre becomes "@Cobrado (symbol)". With the
            // company currency selected, the caption has no suffix.
            if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != _cDivisaEmpresa)
            {
                _cSimboloDivisa = " (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(_cDivisaEmpresa) + ")";
            }

            tempStringToStringDic.Add("imp_pre", "@Cobrado" + _cSimboloDivisa);
            // The divisa_* columns carry the symbol of the currency chosen in _DivisaConfig,
            // whatever that currency is.
            tempStringToStringDic.Add("divisa_imp_pre", "@Cobrado (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");
            tempStringToStringDic.Add("cobro", "Fecha cobro");
            tempStringToStringDic.Add("vencim", "Vencimiento");
            tempStringToStringDic.Add("divisa_comision", "@Comisión (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");
            tempStringToStringDic.Add("nomven", "Nombre");
            // The symbol is recomputed with the same rule for the comision caption, so it gets the
            // same suffix as imp_pre.
            _cSimboloDivisa = "";
            if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != _cDivisaEmpresa)
            {
                _cSimboloDivisa = " (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(_cDivisaEmpresa) + ")";
            }

            tempStringToStringDic.Add("comision", "@Comisión" + _cSimboloDivisa);
            base._SetColumnCaptions(tempStringToStringDic);
        }

        /// <summary>
        /// Attaches a "Mascara" extended property to the three amount columns of _Resultados before
        /// the base class applies its own masks.
        /// </summary>
        public override void _SetColumnMasks()
        {
            // No results table yet means there are no columns to mask.
            if (_Resultados == null)
            {
                return;
            }
            foreach (DataColumn dcm in _Resultados.Columns)
            {
                switch (dcm.ColumnName.ToString().Trim())
                {
                    case "imp_pre":
                        // imp_pre uses the listing's general amount mask, while divisa_imp_pre and
                        // comision use the mask of the selected currency.
                        dcm.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;

                    case "divisa_imp_pre":
                        dcm.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;

                    case "comision":
                        dcm.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;

                }
            }
            base._SetColumnMasks();
        }
        /// <summary>
        /// Picks one of four layouts: opc1/opc2 when the selected currency is the company's or all
        /// currencies are shown, opc3/opc4 otherwise. The even numbers are for vendor grouping.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if (_bAgrupadoVendedor)
                {
                    if (_DivisaConfig._DivisaCodigo == _cDivisaEmpresa || _DivisaConfig._DivisaTodas)
                    {
                        return "comisiones_vendedor_cobros.opc2.report";
                    }
                    else
                    {
                        return "comisiones_vendedor_cobros.opc4.report";
                    }
                }
                else
                {
                    if (_DivisaConfig._DivisaCodigo == _cDivisaEmpresa || _DivisaConfig._DivisaTodas)
                    {
                        return "comisiones_vendedor_cobros.opc1.report";
                    }
                    else
                    {
                        return "comisiones_vendedor_cobros.opc3.report";
                    }
                }
            }
        }

        /// <summary>
        /// Runs the chain in the order the data needs. Receipts and periods come first, because the
        /// delivery-note queries are run per period found in them. Deliveries must be merged before
        /// joining with delivery notes, and totals must exist before percentages are computed. A
        /// null query result in ConsultarPrevisiones stops the chain before any delivery-note
        /// query.
        /// </summary>
        private bool ObtenerTmpCobros()
        {
            if (!ConsultarPrevisiones()) return false;
            if (!ConsultarAlbaranes()) return false;
            if (!AgruparPrevEntreg()) return false;
            RecopilarInformacion();
            CalcularImportesComisiones();
            return true;
        }

        #region Métodos Privados/
        /// <summary>
        /// Produces the table handed back by _DataTable: a per-seller sum when grouping by vendor,
        /// otherwise the detail rows in a fixed column order. Either result is then passed through
        /// ExtensionesListados.__Agrupar keyed on vendedor.
        /// </summary>
        private DataTable MostrarDatos()
        {
            DataTable ldtResultado = new DataTable();
            if (_bAgrupadoVendedor)
            {
                // Amounts are summed per seller, name and currency, so a seller with collections
                // in two currencies gets two rows before __Agrupar runs.
                ldtResultado = dtComisiones.AsEnumerable()
                   .GroupBy(a => new { vendedor = a.Field<string>("vendedor"), nomven = a.Field<string>("nomven"), divisa = a.Field<string>("divisa") })
                   .Select(grp => new
                   {
                       vendedor = grp.Key.vendedor,
                       nomven = grp.Key.nomven,
                       divisa = grp.Key.divisa,
                       imp_pre = grp.Sum(d => d.Field<decimal>("imp_pre")),
                       divisa_imp_pre = grp.Sum(d => d.Field<decimal>("divisa_imp_pre")),
                       comision = grp.Sum(d => d.Field<decimal>("comision")),
                       divisa_comision = grp.Sum(d => d.Field<decimal>("divisa_comision"))
                   })
                   .Select(selection => selection)
                   .__CopyToDataTable();
                // The check skips __Agrupar when the projection gave no table or no rows.
                if (ldtResultado != null && ldtResultado.Rows.Count > 0)
                {
                    // With all currencies listed, only imp_pre and comision are passed as summed
                    // columns. Otherwise the divisa_imp_pre and divisa_comision columns are
                    // included as well.
                    if (_DivisaConfig._DivisaTodas)
                    {
                        ldtResultado = ExtensionesListados.__Agrupar(ldtResultado, new List<string>() { "vendedor" }, new List<string>() { "nomven" }, new List<string>() { "imp_pre", "comision" }, true, "nomven", false, "");
                    }
                    else
                    {
                        ldtResultado = ExtensionesListados.__Agrupar(ldtResultado, new List<string>() { "vendedor" }, new List<string>() { "nomven" }, new List<string>() { "imp_pre", "divisa_imp_pre", "comision", "divisa_comision" }, true, "nomven", false, "");
                    }
                }
            }
            else
            {
                string[] lcColumnas = new string[] { "vendedor", "nomven", "cliente", "nomcli", "factura", "orden", "divisa", "imp_pre", "divisa_imp_pre", "vencim", "cobro", "comision", "divisa_comision" };
                // DataView.ToTable(false, columns) keeps duplicates and sets the column order.
                // Every listed column must exist in dtComisiones, which RecopilarInformacion
                // guarantees by its projection.
                ldtResultado = new DataView(dtComisiones).ToTable(false, lcColumnas);
                if (ldtResultado != null && ldtResultado.Rows.Count > 0)
                {
                    if (_DivisaConfig._DivisaTodas)
                    {
                        ldtResultado = ExtensionesListados.__Agrupar(ldtResultado, new List<string>() { "vendedor" }, new List<string>() { "nomven" }, new List<string>() { "imp_pre", "comision" }, true, "nomcli", false, "");
                    }
                    else
                    {
                        ldtResultado = ExtensionesListados.__Agrupar(ldtResultado, new List<string>() { "vendedor" }, new List<string>() { "nomven" }, new List<string>() { "imp_pre", "divisa_imp_pre", "comision", "divisa_comision" }, true, "nomcli", false, "");
                    }
                }
            }
            return ldtResultado;
        }

        /// <summary>
        /// Loads the collected PREVI_CL rows and the returns of receipts for the date filter,
        /// merges them sorted by collection date, and resolves grouping invoices. It then derives
        /// the periods involved into dtCurEjer. It returns false if either query gives a null
        /// table.
        /// </summary>
        private bool ConsultarPrevisiones()
        {
            DataTable ldtTmpPaso = new DataTable();
            DataTable ldtCurImpagados = new DataTable();
            string lcFiltroFecha;
            string lcSQL;

            // The date filter here applies to p.cobro, the collection date. The returns query
            // below applies the same filter to the accounting entry date instead.
            lcFiltroFecha = _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "p", "cobro", Clases.Listados._Operador_Condicional.And);

            // Each collected row gets factor 1. Only rows with a bank and an empty refundir are
            // read, and the invoice is exposed as facagru so that grouping invoices can be
            // recognised later.
            lcSQL = "SELECT p.cobro, p.periodo, p.factura AS facagru, p.orden, p.pendiente, p.impagado, p.empresa, p.vencim, p.importe AS imp_pre, p.importediv AS impdiv_pre, 1 as factor, p.gastos, p.tipogasto " +
                     " FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " AS p " +
                     " LEFT JOIN " + DB.SQLDatabase("FPAG") + " AS f ON p.f_pago = f.codigo " +
                     " WHERE " + EW_GLOBAL._Consolida("p.empresa", false, false, "") + " AND p.Banco <> '' AND p.refundir = '' ";
            // When previsions are not shown, receipts marked as unpaid are left out of the
            // collections, although the returns query below still reads them.
            if (!_bMostrarImpagadas)
            {
                lcSQL += " AND p.impagado = 0 ";
            }
            // Only rows with a collection date count as collected.
            lcSQL += " AND p.cobro IS NOT null ";
            lcSQL += lcFiltroFecha;
            lcSQL += " ORDER BY p.cobro";
            DB.SQLExec(lcSQL, ref ldtTmpPaso, 0);
            // A null table stops the whole chain through the false result.
            if (ldtTmpPaso == null)
            {
                return false;
            }


            // The returns query reads PREVI_CL rows whose concepto starts with "ASIENTO
            // DEVOLUCION". It joins them to ASIENTOS on the entry number taken from position 21 of
            // concepto, uses the entry date as cobro, and sets factor -1 so the returned amount
            // later subtracts from the commission.
            lcFiltroFecha = _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "a", "fecha", Clases.Listados._Operador_Condicional.And);

            // Impagos
            lcSQL = "SELECT a.fecha as cobro, p.periodo, p.factura AS facagru, p.orden, p.pendiente, p.impagado, p.empresa, p.vencim, p.importe AS imp_pre, p.importediv AS impdiv_pre, -1 as factor, p.gastos, p.tipogasto " +
                    " FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " AS p " +
                    " LEFT JOIN " + DB.SQLDatabase("FPAG") + " AS f ON p.f_pago = f.codigo " +
                    " INNER JOIN " + DB.SQLDatabase("ASIENTOS") + " AS a ON a.empresa = p.empresa AND a.asi = substring(p.concepto, 21, LEN(p.concepto))" +
                    " WHERE " + EW_GLOBAL._Consolida("p.empresa", false, false, "") + " AND left(p.concepto,18) = 'ASIENTO DEVOLUCION' AND p.Banco <> '' AND p.refundir = '' ";
            lcSQL += lcFiltroFecha;
            lcSQL += " ORDER BY a.fecha";
            DB.SQLExec(lcSQL, ref ldtCurImpagados, 0);
            if (ldtCurImpagados == null)
            {
                return false;
            }


            // Merge works because both queries give the same column names. Sorting on cobro puts
            // returns among the collections by date.
            ldtTmpPaso.Merge(ldtCurImpagados);
            DataView source = ldtTmpPaso.DefaultView;
            source.Sort = "cobro asc";
            dtCurPreviCl = source.ToTable();

            // Must run before the periods are derived, because it replaces periodo with the period
            // of each member invoice.
            ResolverAgrupaciones();

            // One row per (periodo, empresa), with the lowest and highest facagru found, ordered
            // by period and then company.
            DataTable ldtCurPeriodos = dtCurPreviCl.AsEnumerable()
                .GroupBy(a => new { periodo = a.Field<int>("periodo"), empresa = a.Field<string>("empresa") })
                .Select(grp => new
                {
                    periodo = grp.Key.periodo,
                    empresa = grp.Key.empresa,
                    minFacAgru = grp.Min(d => d.Field<string>("facagru")),
                    maxFacAgru = grp.Max(d => d.Field<string>("facagru"))
                })
                .OrderBy(selection => selection.periodo)
                .ThenBy(selection => selection.empresa).__CopyToDataTable();

            // Removes periods that FUNCTIONS._ValidarEjercicios does not return, so later
            // per-period queries only target those periods.
            FiltrarEjerciciosExistentes(ldtCurPeriodos);

            dtCurEjer = ldtCurPeriodos;


            DataTable ldtSql1 = new DataTable();

            // AND binds tighter than OR in SQL, so this condition reads as "the period contains
            // the start date" OR "the period contains the end date". The start and end dates come
            // from _ObtenerFiltroFechaEjer.
            if (ldtCurPeriodos != null && ldtCurPeriodos.Rows.Count > 0)
            {
                DateTime? ldtDesde = null;
                DateTime? ldtHasta = null;
                _ObtenerFiltroFechaEjer(ref ldtDesde, ref ldtHasta);

                lcSQL = "SELECT e.[any] as ano, e.periodoini, e.periodofin " +
                    " FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " AS e " +
                    " WHERE periodoini <= " + DB.SQLString(ldtDesde, 0) +
                    " AND periodofin >= " + DB.SQLString(ldtDesde, 0) +
                    " OR periodoini <= " + DB.SQLString(ldtHasta, 0) +
                    " AND periodofin >= " + DB.SQLString(ldtHasta, 0);
                DB.SQLExec(lcSQL, ref ldtSql1);
            }


            return true;
        }

        /// <summary>
        /// Collects the period values as strings, asks FUNCTIONS._ValidarEjercicios which of them
        /// to keep, and deletes the other rows from the given table.
        /// </summary>
        private void FiltrarEjerciciosExistentes(DataTable ldtCurEjer)
        {
            List<string> llstEjercicios = new List<string>();

            foreach (DataRow loDtRw in ldtCurEjer.Rows)
            {
                llstEjercicios.Add(Convert.ToString(loDtRw["periodo"]));
            }

            // The validator is only called with a non-empty list. With no periods, every row would
            // be deleted, and the table has none anyway.
            if (llstEjercicios.Count > 0)
            {
                llstEjercicios = FUNCTIONS._ValidarEjercicios(llstEjercicios);
            }

            // Select() returns an array snapshot, so deleting rows inside the loop does not change
            // the collection being enumerated.
            foreach (DataRow loDtRw in ldtCurEjer.Select())
            {
                if (!llstEjercicios.Contains(Convert.ToString(loDtRw["periodo"])) == true)
                {
                    loDtRw.Delete();
                }
            }
        }

        /// <summary>
        /// Replaces each receipt on a grouping invoice with one row per member invoice. The
        /// receipt's own period and invoice stay in peragru and facagru.
        /// </summary>
        private void ResolverAgrupaciones()
        {
            // The first call passes "" and level 1. AgrupacionesRecibos then replaces the empty
            // string before using it.
            AgrupacionesRecibos(dtCurPreviCl, "", 1);
            DataView view = new DataView(dtCurAgrufa);
            // Different recursion branches can merge the same member invoice, so distinct rows are
            // kept across the four columns.
            dtCurAgrufa = view.ToTable(true, "periodo", "empresa", "refundir", "facagru");
            // This is a left join on empresa and receipt facagru = refundir. Example: a 2023
            // receipt on grouping A00001 whose refundir rows list F1 (2022) and F2 (2023) yields
            // two rows, factura F1/periodo 2022 and factura F2/periodo 2023, both with peragru
            // 2023, facagru A00001 and the full imp_pre. A receipt with no match keeps its own
            // period and invoice. Null dates become DateTime.MinValue.
            DataTable ldtTmpPaso = dtCurPreviCl.AsEnumerable()
               .SelectMany(a =>
                   dtCurAgrufa.AsEnumerable()
                       .Where(b => a.Field<string>("empresa") == b.Field<string>("empresa") && a.Field<string>("facagru") == b.Field<string>("refundir"))
                       .DefaultIfEmpty(),
                   (a, c) => new
                   {
                       periodo = c != null ? c.Field<int>("periodo") : a.Field<int>("periodo"),
                       factura = c != null ? c.Field<string>("facagru") : a.Field<string>("facagru"),
                       peragru = a.Field<int>("periodo"),
                       facagru = a.Field<string>("facagru"),
                       orden = a.Field<int>("orden"),
                       pendiente = a.Field<decimal>("pendiente"),
                       impagado = a.Field<int>("impagado"),
                       factor = a.Field<int>("factor"),
                       empresa = a.Field<string>("empresa"),
                       vencim = a.Field<object>("vencim") != null && a.Field<object>("vencim") != DBNull.Value ? a.Field<DateTime>("vencim") : DateTime.MinValue,
                       cobro = a.Field<object>("cobro") != null && a.Field<object>("cobro") != DBNull.Value ? a.Field<DateTime>("cobro") : DateTime.MinValue,
                       imp_pre = a.Field<decimal>("imp_pre"),
                       impdiv_pre = a.Field<decimal>("impdiv_pre"),
                       gastos = a.Field<decimal>("gastos"),
                       tipogasto = a.Field<int>("tipogasto")
                   }
               )
               .OrderBy(selection => selection.periodo).__CopyToDataTable();
            dtCurPreviCl = ldtTmpPaso;
        }

        /// <summary>
        /// Walks grouping invoices recursively. It finds the facagru values that start with "A"
        /// followed by a non-space, asks the data access layer for each one's rows, stores the
        /// non-grouping ones in dtCurAgrufa, and recurses on the full result so that nested
        /// groupings are expanded too.
        /// </summary>
        private void AgrupacionesRecibos(DataTable tdtCursor, string tcRefundir = "", int tnVuelta = 1)
        {
            String lcFacAgru = "";

            DataTable ldtAgruFa = new DataTable();
            // Recursion stops after level 10, so nesting deeper than ten levels is not expanded.
            if (tnVuelta > 10)
            {
                return;
            }
            if (tnVuelta == 1) //Cuando se llama a la función con vuelta=1 el valor de tcRefundir se pone 'REFUNDIR' (en mayúsculas)
            {
                tcRefundir = "REFUNDIR";
            }
            else
            {
                // From level 2 on, the received value is wrapped in quotes, and Substring(1, 10)
                // below reads back its first ten characters.
                tcRefundir = "'" + tcRefundir + "'";
            }
            // A facagru that starts with "A" and whose second character is not a space marks a
            // grouping invoice. All other rows are plain invoices and are not expanded.
            DataTable ldtGroupedFacAgruBy = tdtCursor.AsEnumerable()
                .GroupBy(a => new { periodo = a.Field<int>("periodo"), empresa = a.Field<string>("empresa"), facagru = a.Field<string>("facagru") })
                .Select(grp => new
                {
                    periodo = grp.Key.periodo,
                    empresa = grp.Key.empresa,
                    facagru = grp.Key.facagru
                })
                .Where(selection => selection.facagru.Substring(0, 1) == "A" && selection.facagru.Substring(1, 1) != " ")
                .OrderBy(selection => selection.periodo)
                .ThenBy(selection => selection.facagru).__CopyToDataTable();

            if (ldtGroupedFacAgruBy != null && ldtGroupedFacAgruBy.Rows.Count > 0)
            {
                foreach (DataRow ldtRowAgrupaciones in ldtGroupedFacAgruBy.Rows)
                {
                    // At level 1 the grouping's own facagru is handed down. Deeper levels hand
                    // down the value received from the level above, cut to ten characters.
                    if (tnVuelta == 1)
                    {
                        // factura agrupación o facagru
                        lcFacAgru = Convert.ToString(ldtRowAgrupaciones["facagru"]);
                    }
                    else
                    {
                        lcFacAgru = tcRefundir.Substring(1, 10);
                    }
                    // The query receives the whole grouped row (periodo, empresa, facagru), not
                    // lcFacAgru.
                    ldtAgruFa = _comisionesVendedorDA.ConsultarFacturasAgrupacion(ldtRowAgrupaciones);
                    // DataColumn expressions count SUBSTRING positions from 1, so this keeps rows
                    // whose first character is not "A" or whose second character is a space. That
                    // is the complement of the LINQ filter above.
                    DataTable dtSelectedRefundKO = new DataView(ldtAgruFa) { RowFilter = "Substring(facagru, 1, 1) <> 'A' OR Substring(facagru, 2, 1) = ' '" }.ToTable();
                    dtCurAgrufa.Merge(dtSelectedRefundKO);
                    // Recursing on the unfiltered result lets grouping rows inside ldtAgruFa be
                    // expanded at the next level.
                    AgrupacionesRecibos(ldtAgruFa, lcFacAgru, (tnVuelta + 1));
                }
            }

        }

        /// <summary>
        /// Runs the delivery, client-delivery and delivery-note queries once per period in
        /// dtCurEjer, using DB.SQLExecEjer. It aligns each result's EJERCICIO column with the
        /// periodo name used in later merges and joins. It returns true in every path shown.
        /// </summary>
        private bool ConsultarAlbaranes()
        {
            DataTable ldtCurSqlEjer;
            ldtCurSqlEjer = new DataTable();
            List<string> periodoList = new List<string>();
            String[] Ejercicios = new String[] { "" };
            // Periods are passed as strings, in the order they appear in dtCurEjer.
            foreach (DataRow row in this.dtCurEjer.Rows)
            {
                periodoList.Add(Convert.ToString(row["periodo"]));
            }
            Ejercicios = periodoList.ToArray();
            // The currency, seller and client filters all target alias c (C_ALBVEN). The delivery
            // queries build their own filters on alias cb.
            String lcFiltroDivisa = _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            String lcFiltrovendedor, lcFiltroCliente, lcSQLEntregas;
            lcFiltrovendedor = _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And);
            lcFiltroCliente = _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", Clases.Listados._Operador_Condicional.And);
            // The subquery form returns only the concatenated empresa+albaran+letra key. The
            // delivery-note query below matches it against c.empresa+c.numero+c.letra.
            lcSQLEntregas = SqlEntregas(true);

            DB.SQLExecEjer(SqlEntregas(), ref dtCurEntregas, Ejercicios);

            // The rename is only done when the column is present. Later code reads periodo from
            // these tables as a string.
            if (dtCurEntregas != null && dtCurEntregas.Columns.Contains("EJERCICIO"))
            {
                dtCurEntregas.Columns["EJERCICIO"].ColumnName = "periodo";
            }

            DB.SQLExecEjer(SqlEntregasCliente(), ref dtCurEntreCL, Ejercicios);
            if (dtCurEntreCL != null && dtCurEntreCL.Columns.Contains("EJERCICIO"))
            {
                dtCurEntreCL.Columns["EJERCICIO"].ColumnName = "periodo";
            }
            // Collapses the client deliveries before AgruparPrevEntreg merges them into
            // dtCurPreviCl.
            EntregasClienteAgrupar();

            // Gives one row per delivery note: header data, seller with tpc, client names,
            // currency columns, and summed imp_com, importe and importediv from lines with a VAT
            // type. A note is included if it has an invoice, or if it has deliveries in the date
            // range. This lets uninvoiced notes with advance deliveries join the delivery rows.
            DB.SQLExecEjer("SELECT c.empresa, c.numero, c.letra, c.vendedor, ven.nombre as nomven, ven.comision as tpc, c.cliente, c.factura, c.asi, cli.nombre AS nomcli, c.cambio, c.pronto, " + brinoria.ewbase.Divisa._ObtenerSqlDivisa("m", "divisa") +
                ", SUM(d.imp_com) AS imp_com, SUM(d.importediv) AS importediv, SUM(d.importe) AS importe, c.totaldoc, c.totaldiv FROM " +
                DB.SQLDatabase("", "C_ALBVEN") + " AS c " +
                "INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " AS d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                "INNER JOIN " + DB.SQLDatabase("", "CLIENTES") + " AS cli ON c.cliente = cli.codigo " +
                "INNER JOIN " + DB.SQLDatabase("", "VENDEDOR") + " AS ven ON c.vendedor = ven.codigo " +
                "LEFT JOIN " + DB.SQLDatabase("", "MONEDA") + " AS m ON c.divisa = m.codigo " +
                "WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") + lcFiltrovendedor + lcFiltroCliente + lcFiltroDivisa + " AND d.tipo_iva != '' " +
                " AND (c.factura <> '' OR (c.empresa+c.numero+c.letra IN (" + lcSQLEntregas + ")))" +
                " GROUP BY c.empresa, c.letra, c.numero, c.vendedor, ven.nombre, ven.comision, c.cliente, c.factura, c.asi, cli.nombre, c.divisa, m.abrev, m.simbolo, c.cambio, c.pronto, c.totaldoc, c.totaldiv ", ref dtCurAlbaranes, Ejercicios);

            if (dtCurAlbaranes != null && dtCurAlbaranes.Columns.Contains("EJERCICIO"))
            {
                dtCurAlbaranes.Columns["EJERCICIO"].ColumnName = "periodo";
            }

            return true;
        }

        /// <summary>
        /// Builds the ENTREGAS query. In full form it returns rows shaped like dtCurPreviCl so they
        /// can be merged. In subquery form it returns only the key of each delivery note that has
        /// deliveries matching the date, seller and client filters.
        /// </summary>
        private string SqlEntregas(bool tbSubquery = false)
        {
            string lcSQL;
            string lcFiltroFecha;
            lcFiltroFecha = _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "e", "fecha", Clases.Listados._Operador_Condicional.And);

            // The full form fixes orden 0, pendiente 0, factor 1 and no expenses. It uses the
            // delivery date as both vencim and cobro, and the note's invoice as both factura and
            // facagru.
            if (!tbSubquery)
            {
                lcSQL = "SELECT 0 as orden, 0.0000 as pendiente, e.empresa, e.fecha as vencim, e.fecha as cobro,SUM(e.importe) AS imp_pre,SUM(e.importediv) AS impdiv_pre,  cb.factura AS factura, cb.factura AS facagru, 0 AS impagado, 1 AS factor, 0.0000 AS gastos, 0 AS tipogasto, e.letra, e.albaran, e.linea ";
            }
            else
            {
                // This column list is spliced into an IN (...) clause, so it must return exactly
                // one column.
                lcSQL = "@SEL e.empresa+e.albaran+e.letra";
            }

            lcSQL += " FROM " + DB.SQLDatabase("", "ENTREGAS") + " AS e " +
                " LEFT JOIN " + DB.SQLDatabase("", "C_ALBVEN") + " AS cb ON e.empresa = cb.empresa AND e.albaran = cb.numero AND e.letra = cb.letra " +
                " WHERE " + EW_GLOBAL._Consolida("e.Empresa", false, false, "");
            lcSQL += lcFiltroFecha;
            lcSQL += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "cb", "vendedor", Clases.Listados._Operador_Condicional.And);
            lcSQL += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "cb", "cliente", Clases.Listados._Operador_Condicional.And);

            // The subquery groups only by note key, so a note appears once whatever its number of
            // lines. The full form keeps one row per line and date.
            if (tbSubquery)
            {
                lcSQL += " GROUP BY e.empresa, e.albaran, e.letra ";
            }
            else
            {
                lcSQL += " GROUP BY e.empresa, e.albaran, e.letra, e.fecha, e.linea, cb.factura ";
            }

            if (!tbSubquery)
            {
                lcSQL += "ORDER BY e.empresa, e.albaran, e.letra, e.linea ";
            }

            return lcSQL;
        }

        /// <summary>
        /// Builds the ENTRE_CL query. Client deliveries tied to an invoice are joined to that
        /// invoice's PREVI_CL rows that have a bank and are not marked unpaid, for the same company
        /// and client.
        /// </summary>
        private string SqlEntregasCliente()
        {
            string lcSQL;
            // The collected amount is the lower of the receivable total and the settled total. For
            // example, receivables 500 and liquidado 300 give 300, while 200 and 300 give 200. The
            // same expression fills impdiv_pre.
            lcSQL = "SELECT 0 as orden, 0.0000 as pendiente, e.empresa, MAX(e.fecha) as vencim, MAX(e.fecha) as cobro, CASE WHEN SUM(p.importe) > SUM(e.liquidado) THEN SUM(e.liquidado) ELSE SUM(p.importe) END AS imp_pre, CASE WHEN SUM(p.importe) > SUM(e.liquidado) THEN SUM(e.liquidado) ELSE SUM(p.importe) END AS impdiv_pre,  RTRIM(e.n_factura) AS factura, RTRIM(e.n_factura) AS facagru, RTRIM(e.factura) AS fact_previ, 0 AS impagado, 1 AS factor, 0.0000 AS gastos, 0 AS tipogasto, '' AS letra, '' AS albaran, 0 AS linea ";
            // p.periodo is matched against the @EJERCICIO token rather than a literal period
            // value.
            lcSQL += " FROM " + DB.SQLDatabase("", "ENTRE_CL") + " AS e " +
                " INNER JOIN " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " as p on p.empresa = e.empresa AND p.factura = e.factura AND p.cliente = e.cliente AND p.impagado = 0 AND p.banco <> '' AND p.periodo = @EJERCICIO " +
                " WHERE " + EW_GLOBAL._Consolida("e.Empresa", false, false, "") + " AND e.n_factura <> '' ";
            lcSQL += " GROUP BY e.empresa, e.n_factura, e.factura ";
            // Invoice groups whose receivable total is zero or negative are left out.
            lcSQL += " HAVING SUM(p.importe) > 0 ";
            lcSQL += " ORDER by e.empresa ";

            return lcSQL;
        }

        /// <summary>
        /// Groups the client deliveries by every descriptive column and sums imp_pre and
        /// impdiv_pre. Rows that differ only in fact_previ collapse into one, and fact_previ is
        /// dropped from the result.
        /// </summary>
        private void EntregasClienteAgrupar()
        {
            DataTable ldtCurTmpPaso = dtCurEntreCL.AsEnumerable()
               .GroupBy(a => new
               {
                   periodo = a.Field<string>("periodo"),
                   orden = a.Field<int>("orden"),
                   pendiente = a.Field<decimal>("pendiente"),
                   empresa = a.Field<string>("empresa"),
                   vencim = a.Field<DateTime>("vencim"),
                   cobro = a.Field<DateTime>("cobro"),
                   factura = a.Field<string>("factura"),
                   facagru = a.Field<string>("facagru"),
                   impagado = a.Field<int>("impagado"),
                   factor = a.Field<int>("factor"),
                   tipogasto = a.Field<int>("tipogasto"),
                   letra = a.Field<string>("letra"),
                   albaran = a.Field<string>("albaran"),
                   linea = a.Field<int>("linea"),
                   gastos = a.Field<decimal>("gastos")
               })
               .Select(grp => new
               {
                   periodo = grp.Key.periodo,
                   orden = grp.Key.orden,
                   pendiente = grp.Key.pendiente,
                   empresa = grp.Key.empresa,
                   vencim = grp.Key.vencim,
                   cobro = grp.Key.cobro,
                   imp_pre = grp.Sum(d => d.Field<decimal>("imp_pre")),
                   impdiv_pre = grp.Sum(d => d.Field<decimal>("impdiv_pre")),
                   factura = grp.Key.factura,
                   facagru = grp.Key.facagru,
                   impagado = grp.Key.impagado,
                   factor = grp.Key.factor,
                   gastos = grp.Key.gastos,
                   tipogasto = grp.Key.tipogasto,
                   letra = grp.Key.letra,
                   albaran = grp.Key.albaran,
                   linea = grp.Key.linea,
               })
               .OrderBy(selection => selection.periodo)
               .ThenBy(selection => selection.factura)
               .__CopyToDataTable();
            dtCurEntreCL = ldtCurTmpPaso;
        }

        /// <summary>
        /// Turns dtCurPreviCl's int periodo into a string, appends both delivery tables, fills
        /// peragru for the appended rows, and then collapses rows that match on every key column by
        /// summing imp_pre, impdiv_pre and gastos. It returns true in every path shown.
        /// </summary>
        private bool AgruparPrevEntreg()
        {
            // Clone copies only the schema, so the column type can still be changed before rows
            // are imported. ImportRow then converts each int period to its string form.
            DataTable ldtTmpPaso = dtCurPreviCl.Clone();
            ldtTmpPaso.Columns["periodo"].DataType = typeof(string);
            foreach (DataRow loDtRw in dtCurPreviCl.Rows)
            {
                ldtTmpPaso.ImportRow(loDtRw);
            }
            dtCurPreviCl = ldtTmpPaso;
            // Merge matches columns by name. Delivery rows bring letra, albaran and linea, which
            // the PREVI_CL rows lack and which are left empty there.
            dtCurPreviCl.Merge(dtCurEntregas);
            dtCurPreviCl.Merge(dtCurEntreCL);
            foreach (DataRow dr in dtCurPreviCl.Rows)
            {
                // Delivery rows have no peragru, so they get their own period. For example,
                // periodo "2024" becomes peragru 2024.
                if (dr["peragru"] == DBNull.Value)
                {
                    dr["peragru"] = Convert.ToInt32(dr["periodo"]);
                }

            }
            // letra, albaran and linea are not in the key. Two delivery lines of the same invoice
            // with the same date therefore merge into one row with summed amounts.
            DataTable ldtCurAgruPre = dtCurPreviCl.AsEnumerable()
               .GroupBy(a => new { periodo = a.Field<string>("periodo"), factura = a.Field<string>("factura"), peragru = a.Field<int>("peragru"), facagru = a.Field<string>("facagru"), orden = a.Field<int>("orden"), pendiente = a.Field<decimal>("pendiente"), impagado = a.Field<int>("impagado"), factor = a.Field<int>("factor"), empresa = a.Field<string>("empresa"), vencim = a.Field<object>("vencim") != null && a.Field<object>("vencim") != DBNull.Value ? a.Field<DateTime>("vencim") : DateTime.MinValue, cobro = a.Field<object>("cobro") != null && a.Field<object>("cobro") != DBNull.Value ? a.Field<DateTime>("cobro") : DateTime.MinValue, tipogasto = a.Field<int>("tipogasto") })
               .Select(grp => new
               {
                   periodo = grp.Key.periodo,
                   factura = grp.Key.factura,
                   peragru = grp.Key.peragru,
                   facagru = grp.Key.facagru,
                   orden = grp.Key.orden,
                   pendiente = grp.Key.pendiente,
                   impagado = grp.Key.impagado,
                   factor = grp.Key.factor,
                   empresa = grp.Key.empresa,
                   vencim = grp.Key.vencim,
                   cobro = grp.Key.cobro,
                   tipogasto = grp.Key.tipogasto,
                   imp_pre = grp.Sum(d => d.Field<decimal>("imp_pre")),
                   impdiv_pre = grp.Sum(d => d.Field<decimal>("impdiv_pre")),
                   gastos = grp.Sum(d => d.Field<decimal>("gastos"))
               })
               .OrderBy(selection => selection.periodo)
               .ThenBy(selection => selection.factura)
               .__CopyToDataTable();
            dtCurPreviCl = ldtCurAgruPre;
            return true;
        }

        /// <summary>
        /// Joins delivery notes to receipts by period, company and invoice, and sums the commission
        /// per seller and receipt. It then fills each row's total (the invoice total across all
        /// sellers) and totfacv (the same seller's share) for CalcularImportesComisiones.
        /// </summary>
        private void RecopilarInformacion()
        {
            DataTable dtCurTotAlb;
            DataTable dtCurTotFac;
            // Sums totaldoc per invoice and seller. Example: an invoice of 1000 made of notes of
            // 600 for V1 and 400 for V2 gives 600 for V1 and 400 for V2.
            dtCurTotAlb = dtCurAlbaranes.AsEnumerable()
               .GroupBy(a => new { periodo = a.Field<string>("periodo"), empresa = a.Field<string>("empresa"), factura = a.Field<string>("factura"), vendedor = a.Field<string>("vendedor") })
               .Select(grp => new
               {
                   periodo = grp.Key.periodo,
                   empresa = grp.Key.empresa,
                   factura = grp.Key.factura,
                   vendedor = grp.Key.vendedor,
                   total = grp.Sum(d => d.Field<decimal>("totaldoc"))
               })
               .Select(selection => selection)
               .__CopyToDataTable();
            // Sums totaldoc per invoice across all sellers; in the same example, 1000.
            dtCurTotFac = dtCurAlbaranes.AsEnumerable()
               .GroupBy(a => new { periodo = a.Field<string>("periodo"), empresa = a.Field<string>("empresa"), factura = a.Field<string>("factura") })
               .Select(grp => new
               {
                   periodo = grp.Key.periodo,
                   empresa = grp.Key.empresa,
                   factura = grp.Key.factura,
                   total = grp.Sum(d => d.Field<decimal>("totaldoc"))
               })
               .Select(selection => selection)
               .__CopyToDataTable();
            // Inner join, so receipts without a matching delivery note drop out. The output
            // factura is the receipt's facagru, which for an exploded grouping is the grouping
            // invoice again. imp_pre and impdiv_pre are multiplied by factor, so returns turn
            // negative.
            DataTable ldtTmpPaso = dtCurAlbaranes.AsEnumerable()
              .Join(dtCurPreviCl.AsEnumerable(), a => new { periodo = a.Field<string>("periodo"), empresa = a.Field<string>("empresa"), factura = a.Field<string>("factura") },
                                                 p => new { periodo = p.Field<string>("periodo"), empresa = p.Field<string>("empresa"), factura = p.Field<string>("factura") },
                       (a, p) => new
                       {
                           periodo = p.Field<string>("periodo"),
                           vendedor = a.Field<string>("vendedor"),
                           peragru = p.Field<int>("peragru"),
                           empresa = a.Field<string>("empresa"),
                           facagru = p.Field<string>("facagru"),
                           orden = p.Field<int>("orden"),
                           pendiente = p.Field<decimal>("pendiente"),
                           impagado = p.Field<int>("impagado"),
                           factor = p.Field<int>("factor"),
                           nomven = a.Field<string>("nomven"),
                           tpc = a.Field<decimal>("tpc"),
                           cliente = p.Field<string>("facagru").Trim() != "" ? a.Field<string>("cliente") : "",
                           nomcli = p.Field<string>("facagru").Trim() != "" ? a.Field<string>("nomcli") : "ENTREGAS ALB. PDTES. FACT.",
                           factura = p.Field<string>("facagru"),
                           divisa = a.Field<string>("divisa"),
                           cambio = a.Field<decimal>("cambio"),
                           imp_com = a.Field<decimal>("imp_com"),
                           importe = a.Field<decimal>("importe"),
                           importediv = a.Field<decimal>("importediv"),
                           total = 0,
                           vencim = p.Field<DateTime>("vencim"),
                           cobro = p.Field<DateTime>("cobro"),
                           gastos = p.Field<decimal>("gastos"),
                           tipogasto = p.Field<int>("tipogasto"),
                           imp_pre = p.Field<decimal>("imp_pre") * p.Field<int>("factor"),
                           impdiv_pre = p.Field<decimal>("impdiv_pre") * p.Field<int>("factor")
                       })
                       .Select(innerJoin => innerJoin)
                       .__CopyToDataTable()
                       .AsEnumerable()
                       .GroupBy(c => new { periodo = c.Field<string>("periodo"), vendedor = c.Field<string>("vendedor"), peragru = c.Field<int>("peragru"), empresa = c.Field<string>("empresa"), facagru = c.Field<string>("facagru"), orden = c.Field<int>("orden"), pendiente = c.Field<decimal>("pendiente"), impagado = c.Field<int>("impagado"), factor = c.Field<int>("factor"), nomven = c.Field<string>("nomven"), tpc = c.Field<decimal>("tpc"), cliente = c.Field<string>("cliente"), nomcli = c.Field<string>("nomcli"), factura = c.Field<string>("factura"), divisa = c.Field<string>("divisa"), cambio = c.Field<decimal>("cambio"), vencim = c.Field<DateTime>("vencim"), cobro = c.Field<DateTime>("cobro"), gastos = c.Field<decimal>("gastos"), tipogasto = c.Field<int>("tipogasto"), imp_pre = c.Field<decimal>("imp_pre"), impdiv_pre = c.Field<decimal>("impdiv_pre") })
                       .Select(grp => new
                       {
                           periodo = grp.Key.periodo,
                           vendedor = grp.Key.vendedor,
                           peragru = grp.Key.peragru,
                           empresa = grp.Key.empresa,
                           facagru = grp.Key.facagru,
                           orden = grp.Key.orden,
                           pendiente = grp.Key.pendiente,
                           impagado = grp.Key.impagado,
                           factor = grp.Key.factor,
                           nomven = grp.Key.nomven,
                           tpc = grp.Key.tpc,
                           cliente = grp.Key.cliente,
                           nomcli = grp.Key.nomcli,
                           factura = grp.Key.factura,
                           divisa = grp.Key.divisa,
                           vencim = grp.Key.vencim,
                           cobro = grp.Key.cobro,
                           gastos = grp.Key.gastos,
                           tipogasto = grp.Key.gastos,
                           imp_pre = grp.Key.imp_pre,
                           divisa_imp_pre = grp.Key.impdiv_pre,
                           comision = grp.Sum(d => d.Field<decimal>("imp_com") * d.Field<int>("factor")),
                           divisa_comision = grp.Sum(d => d.Field<decimal>("imp_com") * d.Field<decimal>("cambio") * d.Field<int>("factor")),
                           importe = grp.Sum(d => d.Field<decimal>("importe")),
                           importediv = grp.Sum(d => d.Field<decimal>("importediv")),
                           total = 0.0m,
                           totfacv = 0.0m
                       })
                       .OrderBy(selection => selection.vendedor)
                       .ThenBy(selection => selection.peragru)
                       .ThenBy(selection => selection.empresa)
                       .ThenBy(selection => selection.cobro)
                       .ThenBy(selection => selection.facagru)
                       .ThenBy(selection => selection.orden)
                       .ThenBy(selection => selection.pendiente)
                       .__CopyToDataTable();
            foreach (DataRow row in ldtTmpPaso.Rows)
            {
                //Recalculamos el total de comisión en el cursor anterior, partiendo de que
                //lcCurPreviCL.Pendiente = 0 (cobrado) y convertimos a euros el Pendiente 
                //y el Importe incluyendo el factor del ldtTmpPaso.
                if (Convert.ToString(row["facagru"]).Substring(0, 1) == "A" && Convert.ToString(row["facagru"]).Substring(1, 1) != " ")
                {//Si la ó las facturas a las que afecta el registro de prevision_cliente/entregas_cliente tienen relación con una agrupación, tenemos que buscar las facturas que forman esta agrupación y mirar sus totales
                    // For a grouping invoice, the exploded member rows with pendiente 0 and the
                    // same grouping, period and company give the member invoices. Their totals are
                    // added up, each multiplied by this row's factor.
                    DataRow[] ldtRowAgrupaciones = dtCurPreviCl.Select("facagru = '" + Convert.ToString(row["facagru"]) + "' AND periodo = '" + Convert.ToString(row["periodo"]) + "' AND empresa = '" + Convert.ToString(row["empresa"]) + "' AND pendiente = 0");
                    Decimal total = 0;
                    Decimal totfacv = 0;
                    foreach (DataRow dR in ldtRowAgrupaciones)
                    {
                        // Example: members F1 (total 1000, seller share 600) and F2 (total 500,
                        // seller share 0) with factor 1 give total 1500 and totfacv 600.
                        DataRow[] ldtPedidosComision = dtCurTotAlb.Select("periodo = '" + Convert.ToString(row["periodo"]) + "' AND empresa = '" + Convert.ToString(row["empresa"]) + "' AND factura = '" + Convert.ToString(dR["factura"]) + "' AND vendedor = '" + Convert.ToString(row["vendedor"]) + "'");
                        DataRow[] ldtFacturas = dtCurTotFac.Select("periodo = '" + Convert.ToString(row["periodo"]) + "' AND empresa = '" + Convert.ToString(row["empresa"]) + "' AND factura = '" + Convert.ToString(dR["factura"]) + "'");
                        if (ldtFacturas.Length > 0)
                        {
                            total += (Convert.ToDecimal(row["factor"]) * Convert.ToDecimal(ldtFacturas[0]["total"]));
                        }
                        if (ldtPedidosComision.Length > 0)
                        {
                            totfacv += (Convert.ToDecimal(row["factor"]) * Convert.ToDecimal(ldtPedidosComision[0]["total"]));
                        }
                    }
                    row["total"] = total;
                    row["totfacv"] = totfacv;
                }
                else
                {// si la factura no es de agrupación se consultan los registros de lcCurTotFac
                    // A plain invoice reads its totals directly. If no delivery note matches,
                    // total and totfacv keep the 0 set in the projection.
                    DataRow[] ldtPedidosComision = dtCurTotAlb.Select("periodo = '" + Convert.ToString(row["periodo"]) + "' AND empresa = '" + Convert.ToString(row["empresa"]) + "' AND factura = '" + Convert.ToString(row["factura"]) + "' AND vendedor = '" + Convert.ToString(row["vendedor"]) + "'");
                    DataRow[] ldtFacturas = dtCurTotFac.Select("periodo = '" + Convert.ToString(row["periodo"]) + "' AND empresa = '" + Convert.ToString(row["empresa"]) + "' AND factura = '" + Convert.ToString(row["factura"]) + "'");
                    if (ldtFacturas.Length > 0)
                    {
                        row["total"] = Convert.ToDecimal(row["factor"]) * Convert.ToDecimal(ldtFacturas[0]["total"]);

                    }
                    if (ldtPedidosComision.Length > 0)
                    {
                        row["totfacv"] = Convert.ToDecimal(row["factor"]) * Convert.ToDecimal(ldtPedidosComision[0]["total"]);
                    }


                }
            }
            dtComisiones = ldtTmpPaso;
        }

        /// <summary>
        /// Scales each row's commission by the collected fraction of the invoice and converts the
        /// collected amounts to the seller's share. It then keeps only non-zero commissions unless
        /// _bComisionesACero is set.
        /// </summary>
        private void CalcularImportesComisiones()
        {
            DataTable ldtTmpPagos = dtComisiones.Clone();
            decimal lnPorcentaje;
            decimal lnComisiones;
            int lnRegistro;
            decimal lnCambio = 100.00m;
            foreach (DataRow row in dtComisiones.Rows)
            {
                // Example: imp_pre 250 and total 1000 give 25.0000 percent. A collection of at
                // least the invoice total is capped at 100. A total of 0 also takes the 100
                // branch, so no division by zero occurs here.
                if (Math.Abs(Convert.ToDecimal(row["imp_pre"])) < Math.Abs(Convert.ToDecimal(row["total"])))
                {
                    lnPorcentaje = Math.Round(Convert.ToDecimal(row["imp_pre"]) * 100 / Convert.ToDecimal(row["total"]), 4);
                }
                else
                {
                    lnPorcentaje = 100;
                }
                // The commission is first rounded to the currency mask's decimals, then scaled.
                // Example with 2 decimals: comision 60 at 25 percent gives 15.0000. For a return,
                // factor -1 gives imp_pre -250, total -1000 and comision -60, so the percentage is
                // still 25 and the result is -15.
                lnComisiones = Math.Round(Math.Round(Convert.ToDecimal(row["comision"]), brinoria.ewbase.Divisa._Decimals_Mascara(_DivisaConfig._DivisaMascaraImporte)) * (lnPorcentaje / 100), 4);
                // lnCambio is the seller's share of the invoice. Example: totfacv 600 over total
                // 1000 gives 0.6. With a zero total the share is 0, which zeroes both collected
                // amounts.
                if (Convert.ToDecimal(row["total"]) != 0.00m)
                {
                    lnCambio = Convert.ToDecimal(row["totfacv"]) / Convert.ToDecimal(row["total"]);
                }
                else
                {
                    lnCambio = 0.00m;
                }
                // The row is copied first and then overwritten by its index, leaving the original
                // dtComisiones row unchanged.
                ldtTmpPagos.ImportRow(row);
                lnRegistro = ldtTmpPagos.Rows.Count - 1;
                ldtTmpPagos.Rows[lnRegistro]["comision"] = Math.Round(lnComisiones, brinoria.ewbase.Divisa._Decimals_Mascara(_DivisaConfig._DivisaMascaraImporte)); ;
                // Example: imp_pre 250 with share 0.6 gives 150, and a returned -250 gives -150.
                // divisa_imp_pre is scaled the same way.
                ldtTmpPagos.Rows[lnRegistro]["imp_pre"] = Math.Round(Convert.ToDecimal(row["imp_pre"]) * lnCambio, brinoria.ewbase.Divisa._Decimals_Mascara(_DivisaConfig._DivisaMascaraImporte));
                ldtTmpPagos.Rows[lnRegistro]["divisa_imp_pre"] = Math.Round(Convert.ToDecimal(row["divisa_imp_pre"]) * lnCambio, brinoria.ewbase.Divisa._Decimals_Mascara(_DivisaConfig._DivisaMascaraImporte));
            }
            if (!_bComisionesACero)
            {
                // The DataView filter gives a new table without rows whose rounded commission is
                // zero.
                ldtTmpPagos = new DataView(ldtTmpPagos) { RowFilter = "comision <> 0" }.ToTable();
            }
            dtComisiones = ldtTmpPagos;
        }

        /// <summary>
        /// Derives the date range used for the period query in ConsultarPrevisiones from the
        /// FechaDesde, FechaHasta and FechaUnico filters. When neither a start date nor a single
        /// date is present, both ref arguments are left as the caller passed them.
        /// </summary>
        private void _ObtenerFiltroFechaEjer(ref DateTime? tcFechaDesde, ref DateTime? tcFechaHasta)
        {
            Object lcValor = null;
            bool llFecha = false;
            bool llUnico = false;
            DateTime? lcFechaDesde = null;
            DateTime? lcFechaHasta = null;
            DateTime? lcFechaUnico = null;

            // TryGetValue sets lcValor to null when the key is missing, so a missing FechaDesde
            // leaves llFecha false.
            _Filtros.TryGetValue("FechaDesde", out lcValor);
            if (lcValor != null)
            {
                lcFechaDesde = Convert.ToDateTime(lcValor);
                lcValor = null;
                llFecha = true;
            }

            lcValor = null;
            _Filtros.TryGetValue("FechaHasta", out lcValor);
            if (lcValor != null)
            {
                lcFechaHasta = Convert.ToDateTime(lcValor);
                lcValor = null;
            }

            // A blank FechaUnico is treated as absent. A non-blank one takes priority over
            // FechaDesde below.
            _Filtros.TryGetValue("FechaUnico", out lcValor);
            if (lcValor != null && !string.IsNullOrWhiteSpace(lcValor.ToString()))
            {
                lcFechaUnico = Convert.ToDateTime(lcValor);
                lcValor = null;
                llUnico = true;
            }

            // In both branches the end date is FechaHasta. Only the start date changes between the
            // single-date and range cases.
            if (llUnico)
            {
                tcFechaDesde = lcFechaUnico;
                tcFechaHasta = lcFechaHasta;
            }
            else if (llFecha)
            {
                tcFechaDesde = lcFechaDesde;
                tcFechaHasta = lcFechaHasta;
            }
        }
        #endregion /Métodos Privados
    }
}
