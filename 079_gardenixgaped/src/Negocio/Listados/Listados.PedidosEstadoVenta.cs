/*
 * Extends the base order listing with status and purchase-order data, then regroups and titles the
 * rows in one of five ways picked by the option "nArticuloClientePe". _DataTable sets several
 * _Opciones, calls base._DataTable(), passes the result through PedidosCompra, then hands it to
 * one _Desglosado method for the chosen grouping. PedidosCompra left-joins each base row to a
 * per-line status query and adds the estados_* columns that the grouping, captions, column lists
 * and navigation all read. The report file, captions, column list and navigation buttons all
 * branch on the same OpcionAgrupdado value. Keep those branches in step when adding a grouping.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using static brinoria.listados.Clases.Listados;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ew = brinoria;

namespace gardenix.gaped.Negocio.Listados
{
    public class PedidosEstadoVenta : brinoria.listados.Listados.Pedidos
    {
        /// <summary>
        /// Picks the report layout from the grouping option. Values 0, 1 and 2 each have their own
        /// layout, and 3 and 4 share one.
        /// </summary>
        public override string _ReportFile
        {
            get
            {


                // Stays empty when the option is outside 0–4, so no report file name is returned
                // for such values.
                string lcReportFile = String.Empty;

                switch (OpcionAgrupdado())
                {
                    case 0:
                        lcReportFile = "list_pedidos_estados.opc1.report";
                        break;
                    case 1:
                        lcReportFile = "list_pedidos_estados.opc2.report";
                        break;
                    case 2:
                        lcReportFile = "list_pedidos_estados.opc3.report";
                        break;
                    // Grouping by state (3) and by supplier (4) fall through to the same layout,
                    // matching their identical column lists in _ReportColumns.
                    case 3:
                    case 4:

                        lcReportFile = "list_pedidos_estados.opc4.report";
                        break;
                }


                return lcReportFile;

            }

        }

        /// <summary>
        /// Skips mask setup entirely while there are no results yet, so the base method runs only
        /// once _Resultados exists.
        /// </summary>
        public override void _SetColumnMasks()
        {

            if (_Resultados == null) return;

            base._SetColumnMasks();
        }


        /// <summary>
        /// Any dictionary passed in is ignored. The base always receives this method's own widths.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {

            // Only the customer-name and article-name columns get a width here (200 each). Every
            // other column is left to the base.
            var Newtranslate = new Dictionary<string, int>();




            Newtranslate.Add("nombre_cliente", 200);
            Newtranslate.Add("nombre_articulo", 200);

            base._SetColumnWidth(Newtranslate);
        }


        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Captions shared by every grouping. The tldTranslate argument is not merged in; only
            // this dictionary reaches the base.
            var Newtranslate = new Dictionary<string, string>() {
                {"f_entreg","Servir" },
                { "refercli","Referencia Cliente" },
                {"estados_estado","Estado" },
                {"estados_pedido_compra","Ped. compra" },
                {"estados_proveedor","Proveedor" },
                {"estados_nombre_proveed","Nombre" }
            };


            // The "Nombre" caption goes to whichever name column sits next to the group's code:
            // customer name for article (0) and order (2) grouping, article name for customer
            // grouping (1). Groupings 3 and 4 keep the base captions for both name columns.
            int iOpcionAgrupado = OpcionAgrupdado();
            if (iOpcionAgrupado == 0 || iOpcionAgrupado == 2) Newtranslate.Add("nombre_cliente", "Nombre");

            // Only order grouping relabels the customer code column. In that layout
            // _DesglosadoPedido also writes article codes into it on detail rows.
            if (iOpcionAgrupado == 2) Newtranslate.Add("cliente", "Código");

            if (iOpcionAgrupado == 1)
                Newtranslate.Add("nombre_articulo", "Nombre");



            // With all currencies selected, the currency columns get generic captions. With one
            // currency that differs from the company currency, they show its symbol. With the
            // company currency itself, no currency captions are added, mirroring
            // ListaColumnasTotales.
            if (_DivisaConfig._DivisaTodas)
            {
                Newtranslate.Add("divisa_precio", "Precio(divisa)");
                Newtranslate.Add("divisa_importe", "Importe(divisa)");
            }
            else
            if (_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
            {
                string DivisaSimbolo = _DivisaConfig.ObtenerSimboloDivisa();
                Newtranslate.Add("divisa_precio", "Precio(" + DivisaSimbolo + ")");
                Newtranslate.Add("divisa_importe", "Importe(" + DivisaSimbolo + ")");
            }



            base._SetColumnCaptions(Newtranslate);



        }




        /// <summary>
        /// Rebuilds the column-to-entity map and returns the column order for the current grouping.
        /// Each read replaces _dicDefEntidades, so the map always reflects the latest call.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // A new dictionary is assigned on every get, so any earlier contents of the shared
                // _dicDefEntidades field are discarded rather than added to.
                _dicDefEntidades = new Dictionary<string, ew.interficies.IDefEntidad>();
                var CamposOrdinarios = new List<string>();

                // Each entry ties a listing column to a database, table and field. _Empresa is
                // true only for the order and purchase-order tables, which are keyed per company.
                _dicDefEntidades.Add("estados_proveedor", new ew.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("talla", new ew.listados.Clases.DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("color", new ew.listados.Clases.DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("letra", new ew.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                // The document number is defined relative to "letra", because the order key needs
                // both series letter and number (the same pair _Navigate passes for "Pediven").
                _dicDefEntidades.Add("documento", new ew.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });
                _dicDefEntidades.Add("estados_pedido_compra", new ew.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_PEDICO", _Campo = "NUMERO", _Relacion = "", _Empresa = true });

                _dicDefEntidades.Add("articulo", new ew.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("cliente", new ew.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                var iOpcionAgrupado = OpcionAgrupdado();

                // Each grouping starts with its group key columns: customer for 0, article for 1,
                // letra/documento for 2, customer then article for 3 and 4. An option outside 0–4
                // returns an empty list.
                if (iOpcionAgrupado == 0)
                {
                    CamposOrdinarios = new List<string> {
                    "cliente" , "nombre_cliente" ,"talla" , "color" ,"letra" ,"documento" ,"fecha" ,"f_entreg", "estados_estado","estados_pedido_compra","estados_proveedor","estados_nombre_proveed","codagrup" ,"cajas" ,"uniagrup" , "peso" ,"unidades", "divisa" ,"precio","divisa_precio" ,"dto1" ,"dto2","importe","divisa_importe" };

                }
                else

                if (iOpcionAgrupado == 1)
                {
                    CamposOrdinarios = new List<string> {
                     "articulo" ,"nombre_articulo","talla" , "color" ,"letra" ,"documento" ,"fecha" ,"f_entreg"  , "estados_estado","estados_pedido_compra", "estados_proveedor","estados_nombre_proveed","codagrup" ,"cajas" ,"uniagrup" , "peso" ,"unidades","divisa" ,"precio" , "divisa_precio","dto1" ,"dto2" ,"importe" ,"divisa_importe" };

                }
                else

                if (iOpcionAgrupado == 2)
                {

                    CamposOrdinarios = new List<string> {
                       "letra" , "documento" , "fecha" , "f_entreg" ,"cliente" , "nombre_cliente" ,"talla" , "color" , "estados_estado","estados_pedido_compra", "estados_proveedor","estados_nombre_proveed","codagrup" ,"cajas" ,"uniagrup" , "peso" ,"unidades", "divisa" ,"precio" ,"divisa_precio","dto1" ,"dto2" ,"importe" ,"divisa_importe" };

                }

                else

                if (iOpcionAgrupado == 3)
                {

                    // Groupings 3 and 4 use the same list. The state or supplier they group by
                    // appears in the estados_* columns rather than as a leading key.
                    CamposOrdinarios = new List<string> {
                       "cliente" , "nombre_cliente" ,"letra" , "documento" , "fecha" , "f_entreg" , "articulo" , "nombre_articulo" ,"talla" , "color" , "estados_estado","estados_pedido_compra", "estados_proveedor","estados_nombre_proveed","codagrup" ,"cajas" ,"uniagrup" , "peso" ,"unidades", "divisa" , "precio" ,"divisa_precio","dto1" ,"dto2" ,"importe" ,"divisa_importe" };

                }

                else

                if (iOpcionAgrupado == 4)
                {

                    CamposOrdinarios = new List<string> {
                        "cliente" , "nombre_cliente" ,"letra" , "documento" , "fecha" , "f_entreg" , "articulo" , "nombre_articulo" ,"talla" , "color" , "estados_estado","estados_pedido_compra", "estados_proveedor","estados_nombre_proveed","codagrup" ,"cajas" ,"uniagrup" , "peso" ,"unidades", "divisa" , "precio" ,"divisa_precio","dto1" ,"dto2" ,"importe" ,"divisa_importe" };

                }


                // Returns the list built for the current grouping, or the initial empty list when
                // no branch matched.
                return CamposOrdinarios;

            }
        }


        /// <summary>
        /// Offers jumps to the sales order and to the linked purchase order for every grouping 0–4.
        /// Any other option value gets no buttons.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                var iOpcionAgrupado = OpcionAgrupdado();

                // The five-way test covers exactly the values OpcionAgrupdado can map to a layout.
                // Negative or larger values fall to the empty dictionary.
                if (iOpcionAgrupado == 0 || iOpcionAgrupado == 1 || iOpcionAgrupado == 2 || iOpcionAgrupado == 3 || iOpcionAgrupado == 4)
                {

                    return new Dictionary<string, string>
                    {
                        { "Pediven", "&Ver pedido de venta" },
                        { "Pedicom", "&Ver pedido de compra" },
                    };
                }
                else
                {
                    // A new empty dictionary rather than null, so callers can enumerate it without
                    // checks.
                    return new Dictionary<string, string>();


                }
            }
            // The setter forwards to the base, but the getter never reads the base value, so an
            // assigned dictionary does not change what this property returns.
            set
            {
                base._NavigateButtons = value;
            }
        }


        /// <summary>
        /// Opens the screen matching tcKeyNavigate using keys from the selected row. Unknown keys
        /// and a null row do nothing.
        /// </summary>
        public override void _Navigate(String tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;

            // The company code comes from the global variable "wc_empresa". The two order screens
            // need it and do nothing when it is blank.
            string Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string Numero;
            switch (tcKeyNavigate)
            {
                case "Pediven":

                    // Convert.ToString turns DBNull into an empty string, so a missing document
                    // number fails the blank check below instead of throwing.
                    Numero = Convert.ToString(trRow["documento"]);
                    String Letra = Convert.ToString(trRow["letra"]);

                    // The letter is passed even when blank. Only company and number are required
                    // to open the sales order.
                    if (!String.IsNullOrWhiteSpace(Empresa) && !String.IsNullOrWhiteSpace(Numero))
                        _Navegar(Pantalla.Pediven, new List<string> { Empresa, Numero, Letra});

                    break;

                case "Pedicom":

                    // Reads the purchase-order number that PedidosCompra added. Rows without a
                    // matching status line carry "" there, so no screen opens for them.
                    var NumeroPedidoCompra = Convert.ToString(trRow["estados_pedido_compra"]);
 

                    if (!String.IsNullOrWhiteSpace(Empresa) && !String.IsNullOrWhiteSpace(NumeroPedidoCompra))
                        _Navegar(Pantalla.Pedicom, new List<string> { Empresa, NumeroPedidoCompra });

                    break;

                // Article, customer and supplier screens take a single code, with no company.
                case "Articulo":

                    String Articulo = Convert.ToString(trRow["articulo"]);

                    if (!String.IsNullOrWhiteSpace(Articulo))
                        _Navegar(Pantalla.Articulo, new List<string> { Articulo });

                    break;
                case "Cliente":

                    string Codigo = Convert.ToString(trRow["cliente"]);

                    if (!String.IsNullOrWhiteSpace(Codigo))
                        _Navegar(Pantalla.Clientes, new List<string> { Codigo });
                    break;
                // The supplier code comes from the status join (pdc_pro), not from the sales order
                // row itself.
                case "Proveedor":

                    var CodigoProveedor = Convert.ToString(trRow["estados_proveedor"]);

                    if (!String.IsNullOrWhiteSpace(CodigoProveedor))
                        _Navegar(Pantalla.Proveedores, new List<string> { CodigoProveedor });
                    break;
            }




        }

        /// <summary>
        /// Forces the option values the base query needs, runs it, enriches it with status data and
        /// regroups it. An empty or null result at any stage is returned as is.
        /// </summary>
        public override System.Data.DataTable _DataTable()
        {

            var Retorno = new DataTable();



            // Cancelled lines are always excluded for this listing, whatever the caller set.
            if (_Opciones.ContainsKey("lCancelados"))
                _Opciones["lCancelados"] = false;
            else
                _Opciones.Add("lCancelados", false);

            // nTipo defaults to 0 and is then overwritten when "nTodasPendientesSe" is present, so
            // that option wins over any preset nTipo.
            if (!_Opciones.ContainsKey("nTipo"))
                _Opciones.Add("nTipo", 0);


            if (_Opciones.ContainsKey("nTodasPendientesSe"))
                _Opciones["nTipo"] = _Opcion_Entero("nTodasPendientesSe", 0);


            // Agrupacion is cleared so the base returns ungrouped detail rows. The grouping is
            // applied afterwards by the _Desglosado methods.
            if (_Opciones.ContainsKey("Agrupacion"))
                _Opciones["Agrupacion"] = "";
            else
                _Opciones.Add("Agrupacion", "");


            // nPedidoEntrega is copied from the combo option "nPedidoEntregacomb" (default 0),
            // overriding any earlier value.
            if (_Opciones.ContainsKey("nPedidoEntrega"))
                _Opciones["nPedidoEntrega"] = _Opcion_Entero("nPedidoEntregacomb", 0);
            else
                _Opciones.Add("nPedidoEntrega", _Opcion_Entero("nPedidoEntregacomb", 0));



            var iOpcionAgrupado = OpcionAgrupdado();

            // The option edits above happen before this call, so the base runs with them already
            // in _Opciones.
            Retorno = base._DataTable();

            if (Retorno == null || Retorno.Rows.Count == 0) return Retorno;


            // Adds the estados_* columns and may drop rows through the purchase-order and
            // state/supplier filters, so it is checked for empty again below.
            Retorno = PedidosCompra(Retorno, iOpcionAgrupado);

            if (Retorno == null || Retorno.Rows.Count == 0) return Retorno;


            // Options outside 0–4 skip regrouping and return the enriched detail rows without
            // title or total rows.
            switch (iOpcionAgrupado)
            {
                case 0:
                    Retorno = _DesglosadoArticulo(Retorno);
                    break;
                case 1:
                    Retorno = _DesglosadoCliente(Retorno);
                    break;
                case 2:
                    Retorno = _DesglosadoPedido(Retorno);
                    break;

                case 3:
                    Retorno = _DesglosadoEstado(Retorno);
                    break;

                case 4:
                    Retorno = _DesglosadoProveedor(Retorno);
                    break;

            }



            return Retorno;
        }


        /// <summary>
        /// Left-joins each detail row to its status record for the current fiscal year and returns
        /// a new table with the status, purchase order and supplier columns. Returns null if either
        /// table is null.
        /// </summary>
        private DataTable PedidosCompra(DataTable tdtResultado, int tnDesglose)
        {

            // The fiscal year comes from the global variable "wc_any" and limits the status query
            // to that year through ejercici.
            var lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // SQLNvl fills blank supplier names with '' and unknown states with 'SIN ESTADO'. The
            // left joins keep status lines that have no supplier or state row. The base filter
            // fragments apply the user's supplier and state filters in SQL too.
            var ComandoSql = "select d.*, " + DB.SQLNvl("prov.nombre","''") + " as nombre_proveedor, " + DB.SQLNvl("est.nombre", "'SIN ESTADO'") + " as estado_desc " +
                             " from  " + DB.SQLDatabase("gaped", "d_pedivees") + " d " +
                             " left join " + DB.SQLDatabase("gestion", "proveed") + " prov " +
                             " on prov.codigo = d.pdc_pro " +
                             " left join " + DB.SQLDatabase("gaped", "estados") + " est " +
                             " on est.codigo = d.estado " +
                             " where ejercici = " + DB.SQLString(lcAny) + " " +
                             base._Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "d", "pdc_pro") +
                             base._Filtro_String(_Filtros, "estados", "d", "estado") +

                             " order by ejercici,empresa,numero,letra";


            var dtPedComprobacionEstados = new DataTable();

            // The query result is filled through the ref parameter, so dtPedComprobacionEstados is
            // checked for null afterwards.
            DB.SQLExec(ComandoSql, ref dtPedComprobacionEstados);

            if (dtPedComprobacionEstados == null || tdtResultado == null)
            {
                tdtResultado = null;
                return tdtResultado;
            }

            // Group join plus DefaultIfEmpty gives a left join on company, number, letter and
            // line. A detail row with no status record appears once with defaults, and a row
            // matching two status records appears twice. Field<T> with int, bool, decimal or
            // DateTime throws if that base column holds DBNull.
            var dtRetorno = (from dades in tdtResultado.AsEnumerable()
                             join estados in dtPedComprobacionEstados.AsEnumerable()
                             on new { Empresa = dades.Field<string>("empresa"), Numero = dades.Field<string>("documento"), Letra = dades.Field<string>("letra"), Linea = dades.Field<int>("linia") }
                            equals new { Empresa = estados.Field<string>("empresa"), Numero = estados.Field<string>("numero"), Letra = estados.Field<string>("letra"),       Linea = estados.Field<int>("linia")}
                             into leftJoin
                             select new { dades, leftJoin }
                      into a
                             from estados in a.leftJoin.DefaultIfEmpty()
                             select new
                             {

                                 // Unmatched rows get "" for state, purchase order and supplier,
                                 // and "SIN ESTADO" as description. The supplier title is "SIN
                                 // PROVEEDOR" only for a matched row with a blank supplier name,
                                 // and "" when there is no match.
                                 empresa = a.dades.Field<string>("empresa"),
                                 letra = a.dades.Field<string>("letra"),
                                 documento = a.dades.Field<string>("documento"),
                                 linia = a.dades.Field<int>("linia"),
                                 fecha = a.dades.Field<DateTime>("fecha"),
                                 f_entreg = a.dades.Field<DateTime>("f_entreg"),
                                 obra = a.dades.Field<string>("obra"),
                                 traspasado = a.dades.Field<bool>("traspasado"),
                                 cancelado = a.dades.Field<bool>("cancelado"),
                                 serie = a.dades.Field<string>("serie"),
                                 cliente = a.dades.Field<string>("cliente"),
                                 divisa = a.dades.Field<string>("divisa"),

                                 nombre_cliente = a.dades.Field<string>("nombre_cliente"),
                                 articulo = a.dades.Field<string>("articulo"),
                                 definicion = a.dades.Field<string>("definicion"),
                                 nombre_articulo = a.dades.Field<string>("nombre_articulo"),
                                 talla = a.dades.Field<string>("talla"),
                                 color = a.dades.Field<string>("color"),
                                 tipo_iva = a.dades.Field<string>("tipo_iva"),
                                 codagrup = a.dades.Field<string>("codagrup"),
                                 cajas = a.dades.Field<decimal>("cajas"),
                                 uniagrup = a.dades.Field<decimal>("uniagrup"),
                                 unidades = a.dades.Field<decimal>("unidades"),
                                 peso = a.dades.Field<decimal>("peso"),
                                 servidas = a.dades.Field<decimal>("servidas"),
                                 cajaserv = a.dades.Field<decimal>("cajaserv"),
                                 preciodiv = a.dades.Field<decimal>("preciodiv"),
                                 prediviva = a.dades.Field<decimal>("prediviva"),
                                 pverde = a.dades.Field<decimal>("pverde"),
                                 dto1 = a.dades.Field<decimal>("dto1"),
                                 dto2 = a.dades.Field<decimal>("dto2"),
                                 importediv = a.dades.Field<decimal>("importediv"),
                                 pesopendi = a.dades.Field<decimal>("pesopendi"),
                                 cajaspendi = a.dades.Field<decimal>("cajaspendi"),
                                 unidpendi = a.dades.Field<decimal>("unidpendi"),
                                 precio = a.dades.Field<decimal>("precio"),
                                 importe = a.dades.Field<decimal>("importe"),
                                 divisa_precio = a.dades.Field<decimal>("divisa_precio"),
                                 divisa_importe = a.dades.Field<decimal>("divisa_importe"),
                                 importepte = a.dades.Field<decimal>("importepte"),
                                 divisa_importepte = a.dades.Field<decimal>("divisa_importepte"),
                                 importeivapte = a.dades.Field<decimal>("importeivapte"),
                                 divisa_importeivapte = a.dades.Field<decimal>("divisa_importeivapte"),
                                 importepter = a.dades.Field<decimal>("importepter"),
                                 importeivapter = a.dades.Field<decimal>("importeivapter"),
                                 totalped = a.dades.Field<decimal>("totalped"),
                                 totaldoc = a.dades.Field<decimal>("totaldoc"),
                                 pronto = a.dades.Field<decimal>("pronto"),
                                 iva = a.dades.Field<decimal>("iva"),
                                 familia = a.dades.Field<string>("familia"),
                                 subfamilia = a.dades.Field<string>("subfamilia"),
                                 marca = a.dades.Field<string>("marca"),
                                 refercli = a.dades.Field<string>("refercli"),
                                 estado = a.dades.Field<string>("estado"),
                                 estados_estado = estados != null ? estados.Field<string>("estado") : "",
                                 estados_estado_desc = estados != null ? estados.Field<string>("estado_desc") : "SIN ESTADO",
                                 estados_pedido_compra = estados != null ? estados.Field<string>("rel_num") : "",
                                 estados_pedido_compra_ejercicio = estados != null ? estados.Field<string>("ejer_rel") : "",

                                 estados_proveedor = estados != null ? estados.Field<string>("pdc_pro") : "",
                                 estados_nombre_proveed = estados != null ? estados.Field<string>("nombre_proveedor") : "",
                                 estados_nombre_proveed_titulo = estados != null ? ((string.IsNullOrWhiteSpace(estados.Field<string>("nombre_proveedor"))) ? "SIN PROVEEDOR" : estados.Field<string>("nombre_proveedor")) : "",




                             }

                 ).__CopyToDataTable();




            // When the join produced rows, the post-filters run and the result replaces the input.
            // Otherwise the input table is returned as it came.
            if (dtRetorno != null && dtRetorno.Rows.Count > 0)
            {
                // When "nTodasPedidodecomp" is 1, only lines linked to a purchase order are kept.
                if (_Opcion_Entero("nTodasPedidodecomp") == 1)
                    dtRetorno = (from DataRow row in dtRetorno.AsEnumerable()
                                 where !string.IsNullOrWhiteSpace(row.Field<string>("estados_pedido_compra"))
                                 select row).ToList().__CopyToDataTable();



                // The state and supplier filters are applied again on the joined columns, with no
                // table alias. Detail rows that had no status match carry "" and are dropped
                // whenever such a filter is set.
                var lcFiltroFinal = base._Filtro_String(_Filtros, "estados", "", "estados_estado");
                lcFiltroFinal = lcFiltroFinal + base._Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "", "estados_proveedor");



                // The leading "1=1 " gives the appended filter fragments an expression to extend,
                // as the SQL's where clause does above.
                if (!String.IsNullOrWhiteSpace(lcFiltroFinal))
                    dtRetorno = dtRetorno.Select("1=1 " + lcFiltroFinal).ToList().__CopyToDataTable();



                tdtResultado = null;
                tdtResultado = dtRetorno;
            }


            return tdtResultado;

        }





        /// <summary>
        /// Groups the enriched rows by article, with subtotals, and puts each group's header and
        /// total text into nombre_cliente. Rows are sorted first so each article's lines are
        /// contiguous and ordered by order, price and discounts.
        /// </summary>
        private DataTable _DesglosadoArticulo(DataTable tdtPedidosDetalle)
        {




            var dvPedidos = new System.Data.DataView(tdtPedidosDetalle);
            // Sorting by article first keeps each article's lines together before the grouping
            // step, which runs over the table in this order.
            dvPedidos.Sort = "articulo asc, letra asc, documento asc, precio asc, dto1 asc, dto2 asc";


            // Projects and orders the columns kept for the article grouping. servidas, refercli
            // and estado are kept though the report column list does not show them.
            var columnas = new string[] {
                "cliente" ,
                "nombre_cliente",
                 "articulo",
                 "nombre_articulo",
                 "empresa",
                 "letra",
                 "documento",
                 "fecha",
                 "f_entreg",
                 "talla",
                 "color",
                 "peso",
                 "cajas",
                 "unidpendi",
                 "unidades",
                 "refercli",
                 "estado",
                 "servidas",
                 "codagrup",
                 "uniagrup",
                 "divisa",
                 "precio",
                 "divisa_precio",
                 "dto1",
                 "dto2",
                 "importe",
                 "divisa_importe",
                 "estados_estado",
                 "estados_pedido_compra",
                 "estados_proveedor",
                 "estados_nombre_proveed"

            };





            // distinct is false, so identical lines are not merged. ToTable copies the view's
            // sorted order.
            var tdtResultado = dvPedidos.ToTable(false, columnas);


            // Totals cover weight, boxes, units and amount, plus the currency amount only when one
            // foreign currency is selected.
            var lcColumnasParaTotales = ListaColumnasTotales();



            // The result is expected to carry bold header/total rows and titulo, codtitulo,
            // titulo1 and codtitulo1 columns, which Titulos reads and then removes.
            tdtResultado = tdtResultado.__Agrupar(new List<string> { "articulo", "nombre_articulo" }, "", lcColumnasParaTotales, true, true);


            // nombre_cliente is free for group text here because the article grouping shows the
            // customer name only on detail rows.
            tdtResultado = Titulos(tdtResultado, "nombre_cliente");


            return tdtResultado;
        }




        /// <summary>
        /// Same steps as the article grouping but keyed on customer. The header and total text goes
        /// into nombre_articulo.
        /// </summary>
        private DataTable _DesglosadoCliente(DataTable tdtPedidosDetalle)
        {

            var dvPedidos = new System.Data.DataView(tdtPedidosDetalle);
            // Sorting by customer first keeps each customer's lines together, then by order and
            // article within the customer.
            dvPedidos.Sort = "cliente asc, letra asc, documento asc, articulo asc, precio asc, dto1 asc, dto2 asc";


            var columnas = new string[] { "cliente" ,
                 "nombre_cliente",
                 "articulo",
                 "nombre_articulo",
                 "empresa",
                 "letra",
                 "documento",
                 "fecha",
                 "f_entreg",
                 "talla",
                 "color",
                 "peso",
                 "cajas",
                 "unidpendi",
                 "unidades",
                 "codagrup",
                 "uniagrup",
                 "divisa",
                 "precio",
                 "divisa_precio",
                 "dto1",
                 "dto2",
                 "importe",
                 "divisa_importe",
                 "refercli",
                 "estado",
                 "estados_estado",
                 "estados_pedido_compra",
                 "estados_proveedor" ,
                 "estados_nombre_proveed"
            };





            // This column set omits servidas but keeps unidpendi, refercli and estado. It must
            // contain every grouping key and total column passed below.
            var tdtResultado = dvPedidos.ToTable(false, columnas);


            var lcColumnasParaTotales = ListaColumnasTotales();


            // Grouped by customer code and name, so titulo and titulo1 hold code and name for
            // Titulos to join.
            tdtResultado = tdtResultado.__Agrupar(new List<string> { "cliente", "nombre_cliente" }, "", lcColumnasParaTotales, true, true);


            // The group text goes into the article-name column, since customer identity is already
            // the group key.
            tdtResultado = Titulos(tdtResultado, "nombre_articulo");


            return tdtResultado;
        }



        /// <summary>
        /// Groups by order (letter, number, dates and customer) and rewrites the columns so group
        /// rows show the order and detail rows show the article. It does its own title handling
        /// instead of calling Titulos.
        /// </summary>
        private DataTable _DesglosadoPedido(DataTable tdtPedidosDetalle)
        {

            var dvPedidos = new System.Data.DataView(tdtPedidosDetalle);
            // Letter and number lead the sort so each order's lines are contiguous for grouping.
            dvPedidos.Sort = "letra asc, documento asc, articulo asc, precio asc, dto1 asc, dto2 asc";


            var columnas = new string[] { "cliente" ,
                 "nombre_cliente",
                 "articulo" ,
                 "nombre_articulo",
                 "empresa",
                 "letra",
                 "documento",
                 "fecha",
                 "f_entreg",
                 "talla",
                 "color",
                 "peso",
                 "cajas",
                 "unidpendi",
                 "unidades",
                 "refercli",
                 "estado",
                 "servidas",
                 "codagrup",
                 "uniagrup",
                 "divisa",
                 "precio",
                 "divisa_precio" ,
                 "dto1",
                 "dto2",
                 "importe" ,
                 "divisa_importe",
                 "estados_estado",
                 "estados_pedido_compra",
                 "estados_proveedor" ,
                 "estados_nombre_proveed"
            };







            var tdtResultado = dvPedidos.ToTable(false, columnas);


            var lcColumnasParaTotales = ListaColumnasTotales();



            // Six grouping keys produce titulo through titulo5 (and codtitulo through codtitulo5).
            // The extra argument 5 is passed to __Agrupar as given. All twelve columns are removed
            // after the loop, and Columns.Remove throws if any is absent.
            tdtResultado = tdtResultado.__Agrupar(new List<string> { "letra", "documento", "fecha", "f_entreg", "cliente", "nombre_cliente" }, "", lcColumnasParaTotales, true, true, 5);



            // negrita mirrors bold so the report can flag group rows.
            tdtResultado.Columns.Add("negrita", typeof(Boolean));


            // TotalCampo alternates over bold rows: first header, next total. This relies on
            // __Agrupar emitting bold rows in header/total pairs. An unpaired bold row would swap
            // the labels of all later groups.
            Boolean TotalCampo = false;
            String MemoNombreCliente = "";
            foreach (DataRow reg in tdtResultado.Rows)
            {
                // A bold value of null or DBNull counts as a detail row.
                if (reg["bold"] != null && reg["bold"] != System.DBNull.Value && Convert.ToBoolean(reg["bold"]))
                {

                    reg["letra"] = reg["titulo"];
                    reg["documento"] = reg["titulo1"];


                    // On a header row the customer columns take the group's customer code and
                    // name.
                    if (!TotalCampo)
                    {

                        TotalCampo = true;
                        reg["cliente"] = reg["titulo4"];
                        reg["nombre_cliente"] = reg["titulo5"];
                        // The memo joins letter and number with no separator, e.g. letra "A" and
                        // documento "123" give "A123", so the total row reads "TOTAL A123".
                        MemoNombreCliente = reg["titulo"]?.ToString() + reg["titulo1"]?.ToString() + "";

                    }
                    else
                    {
                        // The closing total row shows the remembered order key in the
                        // customer-name column and resets the toggle for the next order.
                        reg["nombre_cliente"] = "TOTAL " + MemoNombreCliente;
                        TotalCampo = false;
                    }

                }
                else
                {
                    // Detail rows blank the order key, which the header already shows. The
                    // customer columns are reused to show the line's article code and name.
                    reg["letra"] = "";
                    reg["documento"] = "";
                    reg["cliente"] = reg["articulo"];
                    reg["nombre_cliente"] = reg["nombre_articulo"];


                }

                // Both dates are overwritten from titulo2 and titulo3 on every row, detail rows
                // included.
                reg["fecha"] = reg["titulo2"];
                reg["f_entreg"] = reg["titulo3"];
                reg["negrita"] = reg["bold"];

            }


            // The helper title columns are dropped once copied so the report sees only the listing
            // columns.
            tdtResultado.Columns.Remove("titulo");
            tdtResultado.Columns.Remove("codtitulo");

            tdtResultado.Columns.Remove("titulo1");
            tdtResultado.Columns.Remove("codtitulo1");

            tdtResultado.Columns.Remove("titulo2");
            tdtResultado.Columns.Remove("codtitulo2");

            tdtResultado.Columns.Remove("titulo3");
            tdtResultado.Columns.Remove("codtitulo3");

            tdtResultado.Columns.Remove("titulo4");
            tdtResultado.Columns.Remove("codtitulo4");

            tdtResultado.Columns.Remove("titulo5");
            tdtResultado.Columns.Remove("codtitulo5");



            return tdtResultado;
        }


        /// <summary>
        /// Groups by the status code, with its description as the group name, and titles each group
        /// in nombre_cliente.
        /// </summary>
        private DataTable _DesglosadoEstado(DataTable tdtPedidosDetalle)
        {

            var dvPedidos = new System.Data.DataView(tdtPedidosDetalle);
            // Rows with no status record share state "" and sort together ahead of coded states.
            dvPedidos.Sort = "estados_estado asc, letra asc, documento asc, articulo asc, precio asc, dto1 asc, dto2 asc";


            var columnas = new string[] { "cliente",
                "nombre_cliente",
                "articulo",
                "nombre_articulo",
                "empresa",
                "letra",
                "documento",
                "fecha",
                "f_entreg",
                "talla",
                "color",
                "peso",
                "cajas",
                "unidpendi",
                "unidades",
                "refercli",
                "estado",
                "servidas",
                "codagrup",
                "uniagrup",
                "divisa",
                "precio",
                "divisa_precio",
                "dto1",
                "dto2",
                "importe",
                "divisa_importe",
                "estados_estado",
                "estados_estado_desc",
                "estados_pedido_compra",
                "estados_proveedor",
                "estados_nombre_proveed"
            };





            var tdtResultado = dvPedidos.ToTable(false, columnas);


            var lcColumnasParaTotales = ListaColumnasTotales();




            // Unmatched rows group under state "" with description "SIN ESTADO", the default set
            // in PedidosCompra.
            tdtResultado = tdtResultado.__Agrupar(new List<string> { "estados_estado", "estados_estado_desc" }, "", lcColumnasParaTotales, true, true);



            // The header reads code and description joined by " - ". For the no-status group the
            // code is blank, so only "SIN ESTADO" appears.
            tdtResultado = Titulos(tdtResultado, "nombre_cliente");


            return tdtResultado;
        }


        /// <summary>
        /// Groups by the supplier from the status record and titles each group in nombre_cliente.
        /// </summary>
        private DataTable _DesglosadoProveedor(DataTable tdtPedidosDetalle)
        {

            var dvPedidos = new System.Data.DataView(tdtPedidosDetalle);
            // Lines without a supplier code sort first under "" and form one group.
            dvPedidos.Sort = "estados_proveedor asc, letra asc, documento asc, articulo asc, precio asc, dto1 asc, dto2 asc";


            var columnas = new string[]
            { "cliente" ,
                 "nombre_cliente",
                 "articulo",
                 "nombre_articulo",
                 "empresa",
                 "letra",
                 "documento",
                 "fecha",
                 "f_entreg",
                 "talla",
                 "color",
                 "peso",
                 "cajas",
                 "unidpendi",
                 "unidades",
                 "refercli",
                 "estado",
                 "servidas",
                 "codagrup",
                 "uniagrup",
                 "divisa",
                 "precio",
                 "divisa_precio",
                 "dto1",
                 "dto2",
                 "importe",
                 "divisa_importe",
                 "estados_estado",
                 "estados_estado_desc",
                 "estados_pedido_compra",
                 "estados_proveedor",
                 "estados_nombre_proveed" ,
                 "estados_nombre_proveed_titulo"

            };

            var tdtResultado = dvPedidos.ToTable(false, columnas);


            var lcColumnasParaTotales = ListaColumnasTotales();


            // The title column supplies the group name. A matched line with no supplier name shows
            // "SIN PROVEEDOR", and an unmatched line has an empty title.
            tdtResultado = tdtResultado.__Agrupar(new List<string> { "estados_proveedor", "estados_nombre_proveed_titulo" }, "", lcColumnasParaTotales, true, true);



            // With code "" and title "", the header text is empty and the total row reads "TOTAL
            // ".
            tdtResultado = Titulos(tdtResultado, "nombre_cliente");


            return tdtResultado;
        }


        /// <summary>
        /// Writes group header and total labels into lcCampoTotal using the first two grouping
        /// titles, then drops those title columns. Detail rows are left unchanged.
        /// </summary>
        private DataTable Titulos(DataTable dtQueryTable, string lcCampoTotal = "nombre_cliente")
        {
            Boolean TotalCampo = false;
            String MemoNombreCliente = "";


            // Same alternation as in _DesglosadoPedido: the first bold row of a pair is the
            // header, the second the total.
            foreach (DataRow reg in dtQueryTable.Rows)
            {
                // A bold value of null or DBNull is treated as a detail row.
                if (reg["bold"] != null && reg["bold"] != System.DBNull.Value && Convert.ToBoolean(reg["bold"])) {

                    if (!TotalCampo)
                    {
                        TotalCampo = true;
                        // The " - " separator is added only when both titles are non-blank. E.g.
                        // titulo "A01" and titulo1 "Tornillo" give "A01 - Tornillo". With titulo1
                        // blank the label is just "A01".
                        reg[lcCampoTotal] = reg["titulo"]?.ToString() + ((!String.IsNullOrWhiteSpace(Convert.ToString(reg["titulo"])) && !String.IsNullOrWhiteSpace(Convert.ToString(reg["titulo1"]))) ? " - " : "") + reg["titulo1"]?.ToString();
                        MemoNombreCliente = Convert.ToString(reg[lcCampoTotal]);
                    }
                    else
                    {
                        // The total row reuses the header label, e.g. "TOTAL A01 - Tornillo", and
                        // resets the toggle for the next group.
                        reg[lcCampoTotal] = "TOTAL " + MemoNombreCliente;
                    TotalCampo = false;
                }

                }
            }
            // Only the first two title pairs are removed. Columns.Remove throws if the grouped
            // table lacks any of them.
            dtQueryTable.Columns.Remove("titulo");
            dtQueryTable.Columns.Remove("codtitulo");

            dtQueryTable.Columns.Remove("titulo1");
            dtQueryTable.Columns.Remove("codtitulo1");

            return dtQueryTable;
        }


        /// <summary>
        /// Returns the columns to total. divisa_importe is added only when a single currency other
        /// than the company currency is selected, the same case in which _SetColumnCaptions shows
        /// that currency's symbol.
        /// </summary>
        private List<string> ListaColumnasTotales()
        {
            List<string> lcColumnasParaTotales;
            // With all currencies the currency amounts mix currencies, and with the company
            // currency they equal importe, so in both cases only the company-currency amount is
            // totalled.
            if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
                lcColumnasParaTotales = new List<string> { "peso", "cajas", "unidades", "importe" };
            else
                lcColumnasParaTotales = new List<string> { "peso", "cajas", "unidades", "importe", "divisa_importe" };
            return lcColumnasParaTotales;
        }
        /// <summary>
        /// Reads the grouping option. A missing key gives 0 (article grouping). Any stored value is
        /// returned as is, including ones outside 0–4 that the branches above handle as no match.
        /// </summary>
        private int OpcionAgrupdado()
        {

            if (_Opciones.ContainsKey("nArticuloClientePe"))
                return _Opcion_Entero("nArticuloClientePe");

            return 0;
        }
    }
}
