/*
 * Builds a purchase-order listing on top of the inherited supplier-order listing, adding to each
 * purchase line its linked sales order and customer and then regrouping the rows in one of four
 * layouts. _DataTable sets options, runs the base query, and passes the rows through PedidosVenta.
 * PedidosVenta left-joins the sales links, filters them, and hands the result to one _Desglosado*
 * method. That method groups and totals through __Agrupar and turns the title columns into header
 * and total labels. The grouping mode read by OpcionAgrupdado (0 when absent) also picks the
 * report file, columns, captions and navigation buttons. Those members must stay in step with the
 * columns each grouping method leaves in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;

namespace gardenix.gaped.Negocio.Listados
{
    public class PedidosEstadoCompra : brinoria.listados.Listados.PedidosProveedor
    {
        /// <summary>
        /// Maps the grouping mode to a report layout: modes 0 and 1 share the opc1 layout, 2 and 3
        /// have their own, and any other value yields an empty string.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                string lcReportFile = string.Empty;
                switch (OpcionAgrupdado())
                {
                    case 0:
                        lcReportFile = "list_pedidos_estados_compra.opc1.report";
                        break;
                    case 1:
                        lcReportFile = "list_pedidos_estados_compra.opc1.report";
                        break;
                    case 2:
                        lcReportFile = "list_pedidos_estados_compra.opc2.report";
                        break;
                    case 3:
                        lcReportFile = "list_pedidos_estados_compra.opc3.report";
                        break;
                }
                return lcReportFile;
            }
        }

        /// <summary>
        /// Column masks are applied only once results exist; with no results the base is not called
        /// at all.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (this._Resultados == null) return;

            base._SetColumnMasks();
        }

        /// <summary>
        /// The argument passed in is not used; a fixed set of three widths, for the title name
        /// column and the supplier and article names, is sent to the base instead.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> taWidths = new Dictionary<string, int>();
            taWidths.Add("codtitulo1", 200);
            taWidths.Add("nombre_proveedor", 150);
            taWidths.Add("nombre_articulo", 150);
            base._SetColumnWidth(taWidths);
        }

        /// <summary>
        /// Captions depend on the grouping mode: mode 3 adds a caption for the article name and
        /// mode 2 for the supplier code and name, since those columns appear only in those layouts'
        /// column lists.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            int nArticuloProveedor = this.OpcionAgrupdado();

            var taCaptions = new Dictionary<string, string>
            {
                { "f_entreg", "Servir" },
                { "cajaserv", "Cajas Serv." },
                { "estados_pediven", "Pedido venta" },
                { "estados_cliente", "Cliente" },
                { "estados_nombre_cliente", "Nombre cliente" },
                { "codtitulo", "Código" },
                { "codtitulo1", "Nombre" },
            };

            if (nArticuloProveedor == 3) taCaptions.Add("nombre_articulo", "Nombre");
            if (nArticuloProveedor == 2)
            {
                taCaptions.Add("proveedor", "Código");
                taCaptions.Add("nombre_proveedor", "Nombre");
            }

            // With all currencies shown, the currency columns get a generic caption; with one
            // currency other than the company's, the caption carries its symbol; when the chosen
            // currency is the company's own, no currency captions are added.
            if (this._DivisaConfig._DivisaTodas == true)
            {
                taCaptions.Add("divisa_precio", "Precio (divisa)");
                taCaptions.Add("divisa_importe", "Importe (divisa)");
            }
            else if (this._DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
            {
                string lcSimbolo = this._DivisaConfig.ObtenerSimboloDivisa();

                taCaptions.Add("divisa_precio", $"Precio ({lcSimbolo})");
                taCaptions.Add("divisa_importe", $"Importe ({lcSimbolo})");
            }

            base._SetColumnCaptions(taCaptions);
        }

        /// <summary>
        /// Each read rebuilds the entity definitions that tie report columns to a database, table
        /// and field, with a flag for company-scoped tables, and returns the column order for the
        /// current grouping mode.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // A new dictionary is created on every read because Dictionary.Add throws on a
                // duplicate key, so reading the property twice would fail if the old one were
                // reused.
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();

                List<string> laColumns = new List<string>();

                this._dicDefEntidades.Add("estados_cliente", new brinoria.listados.Clases.DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "CLIENTES",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                this._dicDefEntidades.Add("talla", new brinoria.listados.Clases.DefEntidad()
                {
                    _DB = "COMUNES",
                    _Tabla = "TALLAS",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                this._dicDefEntidades.Add("color", new brinoria.listados.Clases.DefEntidad()
                {
                    _DB = "COMUNES",
                    _Tabla = "COLORES",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                this._dicDefEntidades.Add("documento", new brinoria.listados.Clases.DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "C_PEDICO",
                    _Campo = "NUMERO",
                    _Relacion = "",
                    _Empresa = true
                });

                this._dicDefEntidades.Add("estados_pediven_letra", new brinoria.listados.Clases.DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "C_PEDIVE",
                    _Campo = "LETRA",
                    _Relacion = "",
                    _Empresa = true
                });

                // The sales order number names the letter column as its relation, since a sales
                // order is identified by letter and number together, as the Pediven navigation
                // also passes both.
                this._dicDefEntidades.Add("estados_pediven_numero", new brinoria.listados.Clases.DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "C_PEDIVE",
                    _Campo = "NUMERO",
                    _Relacion = "estados_pediven_letra",
                    _Empresa = true
                });

                this._dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "ARTICULO",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                this._dicDefEntidades.Add("proveedor", new brinoria.listados.Clases.DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "PROVEED",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                // Modes 0 and 1 lead with codtitulo and codtitulo1, which Titulos fills with the
                // group label; mode 2 leads with the document; mode 3 leads with the sales order.
                // Any other mode returns an empty list.
                int nArticuloProveedor = this.OpcionAgrupdado();
                if (nArticuloProveedor == 0 || nArticuloProveedor == 1)
                {
                    laColumns = new List<string>(new string[] {
                        "codtitulo", "codtitulo1", "talla", "color", "documento", "fecha", "f_entreg", "estados_pediven", "estados_cliente", "estados_nombre_cliente",
                        "cajas", "cajaserv", "peso", "unidades", "servidas", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe" });
                }
                else if (nArticuloProveedor == 2)
                {
                    laColumns = new List<string>(new string[] {
                        "documento", "fecha", "f_entreg", "proveedor", "nombre_proveedor", "talla", "color", "estados_pediven", "estados_cliente", "estados_nombre_cliente",
                        "cajas", "cajaserv", "peso", "unidades", "servidas", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe" });
                }
                else if (nArticuloProveedor == 3)
                {
                    laColumns = new List<string>(new string[] {
                        "estados_pediven", "articulo", "nombre_articulo", "talla", "color", "documento", "fecha", "f_entreg", "proveedor", "nombre_proveedor",
                        "cajas", "cajaserv", "peso", "unidades", "servidas", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe" });
                }

                return laColumns;
            }
        }

        /// <summary>
        /// The getter never reads the base value; it builds the buttons from the grouping mode,
        /// putting the sales-order button first only in the customer layout (mode 3). An unknown
        /// mode gets no buttons.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                var nArticuloProveedor = this.OpcionAgrupdado();

                if (nArticuloProveedor == 0 || nArticuloProveedor == 1 || nArticuloProveedor == 2)
                {
                    return new Dictionary<string, string>()
                    {
                        { "Pedicom", "&Ver pedido de compra" },
                        { "Pediven", "&Ver pedido de venta" }
                    };
                }
                else if (nArticuloProveedor == 3)
                {
                    return new Dictionary<string, string>()
                    {
                        { "Pediven", "&Ver pedido de venta" },
                        { "Pedicom", "&Ver pedido de compra" }
                    };
                }

                return new Dictionary<string, string>();
            }

            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Opens the screen for the key pressed, using the company from the global wc_empresa
        /// variable where the screen is company-scoped. Each branch does nothing when a required
        /// value is blank; Convert.ToString turns DBNull into an empty string, so null cells also
        /// skip navigation.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;

            var lcEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

            if (tcKeyNavigate == "Pediven")
            {
                string lcNumero = Convert.ToString(trRow["estados_pediven_numero"]);
                string lcLetra = Convert.ToString(trRow["estados_pediven_letra"]);
                // A sales order needs the company and number; the letter may be blank and is still
                // passed.
                if (string.IsNullOrWhiteSpace(lcEmpresa) == false && string.IsNullOrWhiteSpace(lcNumero) == false)
                {
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Pediven, new List<string>() { lcEmpresa, lcNumero, lcLetra });
                }
            }
            else if (tcKeyNavigate == "Pedicom")
            {
                string lcDocumento = Convert.ToString(trRow["documento"]);
                if (string.IsNullOrWhiteSpace(lcEmpresa) == false && string.IsNullOrWhiteSpace(lcDocumento) == false)
                {
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Pedicom, new List<string>() { lcEmpresa, lcDocumento });
                }
            }
            else if (tcKeyNavigate == "Articulo")
            {
                string lcArticulo = Convert.ToString(trRow["articulo"]);
                if (string.IsNullOrWhiteSpace(lcArticulo) == false)
                {
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new List<string>() { lcArticulo });
                }
            }
            else if (tcKeyNavigate == "Cliente")
            {
                string lcCliente = Convert.ToString(trRow["estados_cliente"]);
                if (string.IsNullOrWhiteSpace(lcCliente) == false)
                {
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Clientes, new List<string>() { lcCliente });
                }
            }
            else if (tcKeyNavigate == "Proveedor")
            {
                string lcProveedor = Convert.ToString(trRow["proveedor"]);
                if (string.IsNullOrWhiteSpace(lcProveedor) == false)
                {
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Proveedores, new List<string>() { lcProveedor });
                }
            }
        }

        /// <summary>
        /// Options must be set before base._DataTable runs, because the base query is built from
        /// _Opciones; afterwards the rows are linked to sales orders and grouped.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable lqQuery = new DataTable();

            // lCancelados is forced to false whether or not the caller supplied it.
            if (this._Opciones.ContainsKey("lCancelados"))
                this._Opciones["lCancelados"] = false;
            else
                this._Opciones.Add("lCancelados", false);
            // nTipo defaults to 0, but when nTodasPendientesSe is present it overwrites nTipo,
            // even one the caller set; for example nTipo 2 with nTodasPendientesSe 1 ends as 1.
            if (this._Opciones.ContainsKey("nTipo") == false)
                this._Opciones.Add("nTipo", 0);
            if (this._Opciones.ContainsKey("nTodasPendientesSe"))
                this._Opciones["nTipo"] = this._Opcion_Entero("nTodasPendientesSe");
            // nPedidoEntrega is always replaced by the value of nPedidoEntregacomb, whether or not
            // it already existed.
            if (this._Opciones.ContainsKey("nPedidoEntrega"))
                this._Opciones["nPedidoEntrega"] = this._Opcion_Entero("nPedidoEntregacomb");
            else
                this._Opciones.Add("nPedidoEntrega", this._Opcion_Entero("nPedidoEntregacomb"));

            lqQuery = base._DataTable();

            // An empty or null base result is returned as is, skipping the sales lookup and
            // grouping.
            if (lqQuery == null || lqQuery.Rows.Count == 0) return lqQuery;

            lqQuery = PedidosVenta(lqQuery);
            if (lqQuery == null || lqQuery.Rows.Count == 0) return lqQuery;

            // An unknown grouping mode returns the joined rows ungrouped.
            switch (this.OpcionAgrupdado())
            {
                case 0:
                    lqQuery = this._DesglosadoArticulo(lqQuery);
                    break;
                case 1:
                    lqQuery = this._DesglosadoProveedor(lqQuery);
                    break;
                case 2:
                    lqQuery = this._DesglosadoPedido(lqQuery);
                    break;
                case 3:
                    lqQuery = this._DesglosadoCliente(lqQuery);
                    break;
            }

            return lqQuery;
        }

        /// <summary>
        /// Reads the sales-order links for the current financial year (the wc_any global), with the
        /// customer name or '' from clientes. It then left-joins them to the purchase lines on
        /// company, document and line number and applies the with/without-sales-order and customer
        /// filters. It returns the filtered table, or null when a source table is null.
        /// </summary>
        private DataTable PedidosVenta(DataTable tdtResultado)
        {
            string lcEjercici = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            string lcSql;

            // The customer filter is appended after the year condition, so the fragment returned
            // by _Filtro_String must begin with its own connector.
            lcSql = "select d.*, " + DB.SQLNvl("cli.nombre", "''") + " as nombre_cliente " +
                    " from  " + DB.SQLDatabase("gaped", "d_pedicoes") + " d " +
                    " left join " + DB.SQLDatabase("gestion", "clientes") + " cli " +
                    " on cli.codigo = d.pdv_cli " +
                    $" where ejercici = {DB.SQLString(lcEjercici)} " +
                    base._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "d", "pdv_cli") +
                    " order by ejercici,empresa,numero";

            DataTable dtPedidosVendaDetalle = new DataTable();
            DB.SQLExec(lcSql, ref dtPedidosVendaDetalle);

            // A null table on either side makes the whole result null, which _DataTable then
            // returns without grouping.
            if (dtPedidosVendaDetalle == null || tdtResultado == null)
            {
                tdtResultado = null;
                return tdtResultado;
            }

            // Join para unir los pedidos de venta con los pedidos de compra
            var resultadoJoin = (from dades in tdtResultado.AsEnumerable()
                                 join estados in dtPedidosVendaDetalle.AsEnumerable()
                                    on new { empresa = dades.Field<string>("empresa"), documento = dades.Field<string>("documento"), linia = dades.Field<int>("linia") }
                                    equals new { empresa = estados.Field<string>("empresa"), documento = estados.Field<string>("numero"), linia = estados.Field<int>("linia") }
                                    into leftJoin
                                 from estados in leftJoin.DefaultIfEmpty()
                                 select new
                                 {
                                     // Field<T> with a non-nullable T throws on DBNull, so the
                                     // base rows must carry values for linia, the dates, the flags
                                     // and every decimal column. A purchase line matching several
                                     // link rows appears once per match, and its quantities are
                                     // then counted once per row in the totals.
                                     empresa = dades.Field<string>("empresa"),
                                     documento = dades.Field<string>("documento"),
                                     linia = dades.Field<int>("linia"),

                                     fecha = dades.Field<DateTime>("fecha"),
                                     f_entreg = dades.Field<DateTime>("f_entreg"),
                                     obra = dades.Field<string>("obra"),
                                     traspasado = dades.Field<bool>("traspasado"),
                                     cancelado = dades.Field<bool>("cancelado"),
                                     proveedor = dades.Field<string>("proveedor"),
                                     divisa = dades.Field<string>("divisa"),
                                     nombre_proveedor = dades.Field<string>("nombre_proveedor"),
                                     articulo = dades.Field<string>("articulo"),
                                     definicion = dades.Field<string>("definicion"),
                                     nombre_articulo = dades.Field<string>("nombre_articulo"),
                                     talla = dades.Field<string>("talla"),
                                     color = dades.Field<string>("color"),
                                     tipo_iva = dades.Field<string>("tipo_iva"),
                                     cajas = dades.Field<decimal>("cajas"),
                                     unidades = dades.Field<decimal>("unidades"),
                                     peso = dades.Field<decimal>("peso"),
                                     servidas = dades.Field<decimal>("servidas"),
                                     cajaserv = dades.Field<decimal>("cajaserv"),
                                     dto1 = dades.Field<decimal>("dto1"),
                                     dto2 = dades.Field<decimal>("dto2"),
                                     pesopendi = dades.Field<decimal>("pesopendi"),
                                     cajaspendi = dades.Field<decimal>("cajaspendi"),
                                     unidpendi = dades.Field<decimal>("unidpendi"),
                                     precio = dades.Field<decimal>("precio"),
                                     importe = dades.Field<decimal>("importe"),
                                     divisa_precio = dades.Field<decimal>("divisa_precio"),
                                     divisa_importe = dades.Field<decimal>("divisa_importe"),
                                     importepte = dades.Field<decimal>("importepte"),
                                     divisa_importepte = dades.Field<decimal>("divisa_importepte"),

                                     familia = dades.Field<string>("familia"),
                                     subfamilia = dades.Field<string>("subfamilia"),
                                     marca = dades.Field<string>("marca"),

                                     estados_pediven = estados != null ? estados.Field<string>("pdv_let") + estados.Field<string>("pdv_num") : "",
                                     estados_pediven_letra = estados != null ? estados.Field<string>("pdv_let") : "",
                                     estados_pediven_numero = estados != null ? estados.Field<string>("pdv_num") : "",
                                     estados_ejer_rel = estados != null ? estados.Field<string>("ejer_rel") : "",
                                     estados_cliente = estados != null ? estados.Field<string>("pdv_cli") : "",
                                     estados_nombre_cliente = estados != null ? estados.Field<string>("nombre_cliente") : "",
                                     estados_nombre_cliente_titulo = estados != null ? (string.IsNullOrWhiteSpace(estados.Field<string>("nombre_cliente")) ? "SIN CLIENTE" : estados.Field<string>("nombre_cliente")) : ""
                                 });

            // Purchase lines with no matching link get empty strings in every estados_ field.
            // Otherwise estados_pediven is letter plus number, for example letter "A" and number
            // "123" give "A123". A linked order whose customer name is blank gets "SIN CLIENTE" in
            // estados_nombre_cliente_titulo.
            DataTable dtPedidosCompra = resultadoJoin.__CopyToDataTable();
            if (dtPedidosCompra != null && dtPedidosCompra.Rows.Count > 0)
            {
                // nSiNoTodascombo 0 keeps only lines with a sales order, 1 keeps only lines
                // without one, and any other value keeps all.
                if (this._Opcion_Entero("nSiNoTodascombo") == 0) // Con pedido de venta
                {
                    dtPedidosCompra = dtPedidosCompra.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(row.Field<string>("estados_pediven")) == false).ToList().__CopyToDataTable();
                }
                else if (this._Opcion_Entero("nSiNoTodascombo") == 1) // Sin pedido de venta
                {
                    dtPedidosCompra = dtPedidosCompra.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(row.Field<string>("estados_pediven"))).ToList().__CopyToDataTable();
                }

                if (dtPedidosCompra != null && dtPedidosCompra.Rows.Count > 0)
                {
                    // The SQL filter only limits which link rows join; unmatched purchase lines
                    // survive the left join with an empty customer. This in-memory filter on
                    // estados_cliente removes them, and "1=1 " gives the fragment's leading
                    // connector something to follow in DataTable.Select.
                    string lcWhere = this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "", "estados_cliente");
                    if (string.IsNullOrWhiteSpace(lcWhere) == false)
                    {
                        dtPedidosCompra = dtPedidosCompra.Select("1=1 " + lcWhere).ToList().__CopyToDataTable();
                    }
                }
                // Reached whenever the join produced rows, so if the filters leave nothing the
                // caller receives that empty or null table, not the original rows.
                tdtResultado = null;

                tdtResultado = dtPedidosCompra;
            }


            return tdtResultado;
        }

        /// <summary>
        /// Mode 0: one group per article, totalled, with the supplier name column used for the
        /// header and total labels and the supplier code copied into codtitulo.
        /// </summary>
        private DataTable _DesglosadoArticulo(DataTable tdtPedidosDetalle)
        {
            DataView dvQuery = new DataView(tdtPedidosDetalle);
            // The view's sort sets the order in which rows reach __Agrupar, and so the order of
            // lines inside each group.
            dvQuery.Sort = "articulo asc, proveedor asc, articulo asc, precio asc, dto1 asc, dto2 asc, documento asc";

            List<string> tcColumnas = new List<string>(new string[] { "proveedor", "nombre_proveedor", "articulo", "nombre_articulo", "empresa", "documento", "fecha",
                "f_entreg", "talla", "color", "peso","cajas","cajaserv","unidpendi","unidades", "servidas", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe",
                "estados_pediven_letra", "estados_pediven_numero", "estados_pediven", "estados_cliente", "estados_nombre_cliente" });

            // ToTable with false keeps duplicate rows and projects only the listed columns; every
            // name must exist in the joined table or the call throws.
            DataTable dtQueryTable = dvQuery.ToTable(false, tcColumnas.ToArray());

            // The grouped table must carry the bold, titulo, titulo1, codtitulo and codtitulo1
            // columns, because Titulos reads and removes them.
            var laColumnasTotal = this.ListaColumnasTotales();
            //                                                          columnas de agrupación    campos de totales
            dtQueryTable = dtQueryTable.__Agrupar(new List<string>() { "articulo", "nombre_articulo" }, "",
                                                laColumnasTotal, true, true, 0);

            dtQueryTable = this.Titulos(dtQueryTable, "nombre_proveedor", "proveedor", "nombre_proveedor");

            return dtQueryTable;

        }

        /// <summary>
        /// Mode 1: one group per supplier, totalled, with the article name column used for the
        /// header and total labels and the article code copied into codtitulo.
        /// </summary>
        private DataTable _DesglosadoProveedor(DataTable tdtPedidosDetalle)
        {
            DataView dvQuery = new DataView(tdtPedidosDetalle);
            dvQuery.Sort = "proveedor asc, documento asc, articulo asc, precio asc, dto1 asc, dto2 asc";

            List<string> tcColumnas = new List<string>(new string[] { "proveedor", "nombre_proveedor", "articulo", "nombre_articulo", "empresa", "documento", "fecha",
                "f_entreg", "talla", "color", "peso","cajas","cajaserv","unidpendi","unidades", "servidas", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe" ,
                "estados_pediven_letra", "estados_pediven_numero", "estados_pediven", "estados_cliente", "estados_nombre_cliente" });

            DataTable dtQueryTable = dvQuery.ToTable(false, tcColumnas.ToArray());
            var laColumnasTotal = this.ListaColumnasTotales();
            //                                                          columnas de agrupación    campos de totales
            dtQueryTable = dtQueryTable.__Agrupar(new List<string>() { "proveedor", "nombre_proveedor" }, "",
                                                laColumnasTotal, true, true, 0);

            dtQueryTable = this.Titulos(dtQueryTable, "nombre_articulo", "articulo", "nombre_articulo");

            return dtQueryTable;
        }

        /// <summary>
        /// Mode 2: one group per purchase document, keyed also by dates and supplier. Header rows
        /// show the document, dates and supplier, detail rows reuse the supplier columns for the
        /// article, and total rows read "TOTAL" plus the document.
        /// </summary>
        private DataTable _DesglosadoPedido(DataTable tdtPedidosDetalle)
        {
            DataView dvQuery = new DataView(tdtPedidosDetalle);
            dvQuery.Sort = "documento asc, articulo asc, precio asc, dto1 asc, dto2 asc";

            List<string> tcColumnas = new List<string>(new string[] { "proveedor", "nombre_proveedor", "articulo", "nombre_articulo", "empresa", "documento", "fecha",
                "f_entreg", "talla", "color", "peso","cajas","cajaserv","unidpendi","unidades", "servidas", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe",
                "estados_pediven_letra", "estados_pediven_numero", "estados_pediven", "estados_cliente", "estados_nombre_cliente" });

            DataTable dtQueryTable = dvQuery.ToTable(false, tcColumnas.ToArray());
            var laColumnasTotal = this.ListaColumnasTotales();
            //                                                          columnas de agrupación                                                      campos de totales   
            dtQueryTable = dtQueryTable.__Agrupar(new List<string>() { "documento", "fecha", "f_entreg", "proveedor", "nombre_proveedor" }, "",
                                                laColumnasTotal, true, true, 4);

            // negrita copies the bold flag into a column the report keeps after the title columns
            // are removed.
            dtQueryTable.Columns.Add("negrita", typeof(bool));
            DataRow trResult;
            bool lTitulo = false;
            string lcDoc = "";
            // Bold rows are taken in header/total pairs: the first bold row opens a group and the
            // next closes it. For example bold, detail, detail, bold for document "P1" shows "P1"
            // with its supplier on the header, blank documents with article code and name on the
            // details, and "TOTAL P1" on the closing row. Bold rows out of that pairing would
            // shift every later label.
            for (int i = 0; i < dtQueryTable.Rows.Count; i++)
            {
                trResult = dtQueryTable.Rows[i];
                if (trResult["bold"] != System.DBNull.Value && Convert.ToBoolean(trResult["bold"]) == true)
                {
                    trResult["documento"] = trResult["titulo"];
                    if (lTitulo == false)
                    {
                        lTitulo = true;
                        trResult["proveedor"] = trResult["titulo3"];
                        trResult["nombre_proveedor"] = trResult["titulo4"];
                        lcDoc = Convert.ToString(trResult["titulo"]);
                    }
                    else
                    {
                        trResult["nombre_proveedor"] = "TOTAL " + lcDoc;
                        lTitulo = false;
                    }
                }
                else
                {
                    // On detail rows, proveedor and nombre_proveedor hold the article code and
                    // name, so anything reading proveedor from a mode 2 detail row gets an article
                    // code.
                    trResult["documento"] = "";
                    trResult["proveedor"] = trResult["articulo"];
                    trResult["nombre_proveedor"] = trResult["nombre_articulo"];
                }
                // Both dates are taken from titulo1 and titulo2 on every row, header, detail and
                // total alike.
                trResult["fecha"] = trResult["titulo1"];
                trResult["f_entreg"] = trResult["titulo2"];
                trResult["negrita"] = trResult["bold"];
            }
            // DataColumnCollection.Remove throws when a column is missing, so __Agrupar called
            // with these grouping columns must produce all ten title columns.
            dtQueryTable.Columns.Remove("titulo");
            dtQueryTable.Columns.Remove("codtitulo");
            dtQueryTable.Columns.Remove("titulo1");
            dtQueryTable.Columns.Remove("codtitulo1");
            dtQueryTable.Columns.Remove("titulo2");
            dtQueryTable.Columns.Remove("codtitulo2");
            dtQueryTable.Columns.Remove("titulo3");
            dtQueryTable.Columns.Remove("codtitulo3");
            dtQueryTable.Columns.Remove("titulo4");
            dtQueryTable.Columns.Remove("codtitulo4");

            return dtQueryTable;
        }

        /// <summary>
        /// Mode 3: one group per customer code and display name. Unlinked purchase lines have an
        /// empty code and title, so they form one group whose label is blank and whose total reads
        /// "TOTAL ".
        /// </summary>
        private DataTable _DesglosadoCliente(DataTable tdtPedidosDetalle)
        {
            var dvQuery = new DataView(tdtPedidosDetalle);
            dvQuery.Sort = "estados_cliente asc, documento asc, articulo asc, precio asc, dto1 asc, dto2 asc";

            string[] tcColumnas = new string[] { "proveedor", "nombre_proveedor", "articulo", "nombre_articulo", "empresa", "documento", "fecha",
                "f_entreg", "talla", "color", "peso","cajas","cajaserv","unidpendi","unidades", "servidas", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe",
                "estados_pediven_letra", "estados_pediven_numero", "estados_pediven", "estados_cliente", "estados_nombre_cliente", "estados_nombre_cliente_titulo" };

            var dtQueryTable = dvQuery.ToTable(false, tcColumnas);

            var laColumnasTotal = this.ListaColumnasTotales();

            // Grouping on estados_nombre_cliente_titulo, not the raw name, gives linked orders
            // without a customer name the "SIN CLIENTE" label.
            dtQueryTable = dtQueryTable.__Agrupar(new List<string>() { "estados_cliente", "estados_nombre_cliente_titulo" }, "",
                                                        laColumnasTotal, true, true, 0);
            // With no code columns named, Titulos drops codtitulo and codtitulo1, which matches
            // mode 3's column list using articulo and nombre_articulo instead.
            dtQueryTable = this.Titulos(dtQueryTable, "nombre_articulo", "");

            return dtQueryTable;
        }

        /// <summary>
        /// Rewrites the label column on bold rows as header/total pairs, like the mode 2 loop.
        /// Headers get titulo and titulo1 joined with " - " only when both are non-blank, for
        /// example "C1" and "ACME" give "C1 - ACME" and "" and "X" give "X"; the closing row gets
        /// "TOTAL " plus that label.
        /// </summary>
        private DataTable Titulos(DataTable dtQueryTable, string lcCampoTotal = "nombre_articulo", string lcCodtitulo = "", string lcCodtitulo1 = "")
        {
            bool lBold = false;
            string lcDoc = "";
            foreach (DataRow trRow in dtQueryTable.Rows)
            {
                if (trRow["bold"] != System.DBNull.Value && Convert.ToBoolean(trRow["bold"]))
                {
                    if (!lBold)
                    {
                        lBold = true;
                        trRow[lcCampoTotal] = trRow["titulo"].ToString() + (!string.IsNullOrWhiteSpace(Convert.ToString(trRow["titulo"])) && !string.IsNullOrWhiteSpace(Convert.ToString(trRow["titulo1"])) ? " - " : "") + trRow["titulo1"].ToString();
                        lcDoc = Convert.ToString(trRow[lcCampoTotal]);
                    }
                    else
                    {
                        trRow[lcCampoTotal] = "TOTAL " + lcDoc;
                        lBold = false;
                    }
                }
                // This runs after the label is written, so when lcCodtitulo1 is the label column
                // itself (as in modes 0 and 1) codtitulo1 picks up the header and total labels.
                // That is the column shown as "Nombre" in those layouts. A named column that does
                // not exist makes the indexer throw.
                trRow["codtitulo"] = !string.IsNullOrWhiteSpace(lcCodtitulo) ? trRow[lcCodtitulo] : "";
                trRow["codtitulo1"] = !string.IsNullOrWhiteSpace(lcCodtitulo1) ? trRow[lcCodtitulo1] : "";
            }
            // Only the code columns that were not filled are dropped, so modes 0 and 1 keep
            // codtitulo and codtitulo1 for their column list.
            dtQueryTable.Columns.Remove("titulo");
            dtQueryTable.Columns.Remove("titulo1");
            if (string.IsNullOrWhiteSpace(lcCodtitulo)) dtQueryTable.Columns.Remove("codtitulo");
            if (string.IsNullOrWhiteSpace(lcCodtitulo1)) dtQueryTable.Columns.Remove("codtitulo1");

            return dtQueryTable;
        }


        /// <summary>
        /// Lists the columns __Agrupar totals: quantities and importe always, and divisa_importe
        /// only when one currency other than the company's is selected. When all currencies are
        /// shown, amounts in different currencies are not summed together.
        /// </summary>
        private List<string> ListaColumnasTotales()
        {
            List<string> laColumnasTotal;
            if (this._DivisaConfig._DivisaTodas == true || this._DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
            {
                laColumnasTotal = new List<string>(new string[] { "peso", "cajas", "cajaserv", "unidades", "servidas",
                                                    "importe"});
            }
            else
            {
                laColumnasTotal = new List<string>(new string[] { "peso", "cajas", "cajaserv", "unidades", "servidas",
                                                   "importe", "divisa_importe"});
            }

            return laColumnasTotal;
        }

        /// <summary>
        /// A missing nArticuloProveedor option means mode 0; the value read otherwise is returned
        /// unchecked, so out-of-range modes reach the switches and fall through to their defaults.
        /// </summary>
        private int OpcionAgrupdado()
        {
            if (this._Opciones.ContainsKey("nArticuloProveedor"))
                return this._Opcion_Entero("nArticuloProveedor");

            return 0;
        }
    }

}
