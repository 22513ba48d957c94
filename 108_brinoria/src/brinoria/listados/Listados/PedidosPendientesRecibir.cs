/*
 * Builds the "pending to receive" supplier order listing on top of the PedidosProveedor listing,
 * in one of three layouts chosen by options: grouped by article, broken down by supplier
 * (nProveedorArticulo 0), or broken down by article (nProveedorArticulo 1). _ReportFile,
 * _ReportColumns and _NavigateButtons each test the grouping flag first and then
 * nProveedorArticulo, so the report file, column list and navigation buttons stay in step with the
 * table that _DataTable builds. _DataTable forces some base options, takes the base detail table
 * and hands it to one of three private reshaping methods. _Valid rejects option combinations the
 * layouts cannot show and stores the warehouse code in _cAlmacen. The stock lookup reads that
 * code, and it stays empty until _Valid has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using brinoria.@global;
using brinoria.interficies;
using System.Data.SqlClient;
using brinoria.objetos;
using velnetor;
using brinoria.txtbox.UserControls;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Report of supplier order lines still pending receipt. It reuses the base supplier-order
    /// query and reshapes its rows per layout.
    /// </summary>
    public class PedidosPendientesRecibir : PedidosProveedor
    {
        /// <summary>
        /// Warehouse code copied from the ctxtAlmacen option by _Valid. _PedidosPendRecibirDesgPro
        /// uses it as both the lower and upper warehouse bound of the stock query.
        /// </summary>
        private string _cAlmacen = string.Empty;
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        #region "Overrides"
        /// <summary>
        /// Grouping wins over nProveedorArticulo. Grouped gives opc1, option 0 gives opc2, and any
        /// other value gives opc3.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                bool lAgruparPorArticulo = _Opcion_Logico("lAgrupadoporarticul", false);
                bool lColumnaexistencias = _Opcion_Logico("lColumnaexistencias", false);
                string rReportFile;
                if (lAgruparPorArticulo == true)
                {
                    rReportFile = "list_pedidos_pendientes_recibir.opc1.report";
                }
                else if (_Opcion_Entero("nProveedorArticulo", 0) == 0)
                {
                    rReportFile = "list_pedidos_pendientes_recibir.opc2.report";
                }
                else
                {
                    rReportFile = "list_pedidos_pendientes_recibir.opc3.report";
                }
                return rReportFile;
            }
        }

        public override void _SetColumnMasks()
        {
            // With no result table there is nothing to mask, so the base masks are not applied
            // either.
            if (_Resultados == null) { return; }
            // Only the two stock columns get the units mask here. They exist only in the supplier
            // breakdown with the stock option on.
            foreach (DataColumn colResultados in _Resultados.Columns)
            {
                switch (colResultados.ColumnName.ToString().Trim())
                {
                    case "stockreal":
                        colResultados.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;

                    case "stockdisp":
                        colResultados.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;

                }
            }
            // Runs after the local masks so the base class handles the remaining columns.
            base._SetColumnMasks();
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The boxes and units captions come from the configured descriptions, trimmed. The
            // currency amount caption is built from the configured currency symbol.
            Dictionary<string, string> tldCaptionColumnas = new Dictionary<string, string>()
            {
                {"f_entreg", "Recibir"},
                {"pesopendi", "Peso"},
                {"cajaspendi",_lcDesCajas.Trim()},
                {"unidpendi", _lcDesUnidades.Trim()},
                {"importepte", "Importe"},
                {"stockreal", "Stock real"},
                {"stockdisp", "Stock disponible"},
                {"divisa_importepte", "@Importe " + _DivisaConfig.ObtenerSimboloDivisa()}
            };

            if (tldTranslate != null)
            {
                // Concat puts the caller's entries first, so on a duplicate key First() keeps the
                // translated text. For example, if tldTranslate maps "f_entreg" to another word,
                // that word replaces "Recibir".
                tldCaptionColumnas = tldTranslate.Concat(tldCaptionColumnas).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            base._SetColumnCaptions(tldCaptionColumnas);
        }

        /// <summary>
        /// The getter replaces _dicDefEntidades with a new dictionary on every read, so the
        /// column-to-table mapping always matches the list just returned. Each DefEntidad ties a
        /// column to a database, table and key field. Only documento is marked _Empresa = true.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                bool lAgruparPorArticulo = _Opcion_Logico("lAgrupadoporarticul", false);
                bool lColumnaexistencias = _Opcion_Logico("lColumnaexistencias", false);
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                if (lAgruparPorArticulo == true)
                {
                    _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("talla", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    // The grouped layout has no document, date, price or discount columns because
                    // _PedidosPendRecibirAgruArt sums them away.
                    return new List<string>() { "articulo", "nombre_articulo", "talla", "color", "cajaspendi", "pesopendi", "unidpendi",
                            "divisa", "importepte", "divisa_importepte" };
                }
                else
                {
                    int nipProveedorArticulo = _Opcion_Entero("nProveedorArticulo", 0);
                    if (nipProveedorArticulo == 0)
                    {
                        List<string> rReportColumns = new List<string>() { "articulo", "nombre_articulo", "talla", "color", "documento", "fecha", "f_entreg", "cajaspendi",
                        "pesopendi", "unidpendi","divisa","precio","divisa_precio","dto1","dto2","importepte","divisa_importepte" };
                        // The stock columns are appended last, and only in this layout. _Valid
                        // refuses the stock option together with grouping or the article
                        // breakdown.
                        if (lColumnaexistencias == true)
                        {
                            rReportColumns.Add("stockreal");
                            rReportColumns.Add("stockdisp");
                        }
                        _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("talla", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("documento", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_PEDICO", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("proveedor", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        return rReportColumns;
                    }
                    else
                    {
                        if (nipProveedorArticulo == 1)
                        {
                            // The article breakdown leads with proveedor and nombre_proveedor.
                            // _PedidosPendRecibirDesgArt writes its header and total labels into
                            // nombre_proveedor.
                            List<string> rReportColumns = new List<string>() {
                            "proveedor","nombre_proveedor", "talla", "color", "documento", "fecha", "f_entreg", "cajaspendi",
                        "pesopendi", "unidpendi","divisa","precio","divisa_precio","dto1","dto2","importepte","divisa_importepte" };
                            _dicDefEntidades.Add("proveedor", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("talla", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("color", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("documento", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_PEDICO", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                            return rReportColumns;
                        }
                        else
                        {
                            // Reached for nProveedorArticulo values other than 0 and 1. At this
                            // point _dicDefEntidades has just been replaced with an empty
                            // dictionary.
                            return base._ReportColumns;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the options dictionary is read. Each control is touched only if its key is present.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("txtAlmacen"))
            {
                txtAlmacen loControl = (txtAlmacen)toControlsOpciones["txtAlmacen"];
                // The warehouse box starts at the session warehouse held in the global variable
                // wc_almacen, and is then refreshed with the flags set here.
                loControl._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
                loControl._PrimeraVez = true;
                loControl._Stock_Total = true;
                loControl._Valor_Vacio = false;
                loControl._Refresh();
            }

            if (toControlsOpciones.ContainsKey("cmbProveedorArticulo"))
            {
                ewcombobox loControl = (ewcombobox)toControlsOpciones["cmbProveedorArticulo"];
                // The supplier/article combo starts on its second entry.
                loControl.SelectedIndex = 1;
            }

            if (toControlsOpciones.ContainsKey("chAgrupadoporarticul"))
            {
                ewcheckbox loControl = (ewcheckbox)toControlsOpciones["chAgrupadoporarticul"];
                // The anonymous delegate captures toControlsOpciones so the handler can reach the
                // combo. Each call to this method adds one more subscription to the checkbox.
                loControl.CheckedChanged += new System.EventHandler(delegate (object sender, System.EventArgs e) { chkAgrupadoporarticul_CheckedChanged(sender, e, toControlsOpciones); });
            }
        }

        /// <summary>
        /// Disables the supplier/article combo while grouping is checked. Every layout choice in
        /// this class tests grouping before nProveedorArticulo, so the combo has no effect then.
        /// </summary>
        private void chkAgrupadoporarticul_CheckedChanged(object sender, System.EventArgs e, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("chAgrupadoporarticul") &&
                toControlsOpciones.ContainsKey("cmbProveedorArticulo"))
            {
                ewcheckbox loControl = (ewcheckbox)toControlsOpciones["chAgrupadoporarticul"];
                ewcombobox loCombo = (ewcombobox)toControlsOpciones["cmbProveedorArticulo"];
                loCombo.Enabled = (loControl.Checked == false);
            }
        }

        // Método para validar opciones antes de generar el Reporte
        public override bool _Valid()
        {
            // These option reads use the same keys and defaults as the layout properties, so
            // validation judges the same layout that will be built.
            bool lColumnaexistencias = _Opcion_Logico("lColumnaexistencias", false);
            bool lAgruparPorArticulo = _Opcion_Logico("lAgrupadoporarticul", false);
            int nipProveedorArticulo = _Opcion_Entero("nProveedorArticulo", 0);

            // The stock columns are allowed only when not grouped and nProveedorArticulo is not 1.
            // For example, stock plus option 0 passes, while stock plus grouping fails with the
            // first message.
            if (lColumnaexistencias == true && lAgruparPorArticulo == true)
            {
                _Error_Message = "Las opciones columna de existencias y agrupado por artículo son incompatibles.";
                return false;
            }
            else
            {
                if (lColumnaexistencias == true && nipProveedorArticulo == 1)
                {
                    _Error_Message = "Las opciones columna de existencias y desglosado por artículo son incompatibles.";
                    return false;
                }
            }
            // The warehouse is stored only after the checks pass. A failed validation leaves
            // _cAlmacen at its previous value.
            _cAlmacen = _Opcion_String("ctxtAlmacen", "");
            return true;
        }

        /// <summary>
        /// The keys returned here arrive as tcKeyNavigate in _Navigate. Pantalla.Pedicom.ToString()
        /// yields the enum name "Pedicom", which matches the literal case there. The setter
        /// forwards to the base, but this getter never reads it back.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                bool lAgruparPorArticulo = _Opcion_Logico("lAgrupadoporarticul", false);
                if (lAgruparPorArticulo == true)
                {
                    return new Dictionary<string, string>() { { "Articulo", "Ver artículo" } };
                    
                }
                else if (_Opcion_Entero("nProveedorArticulo", 0) == 0)
                {
                    return new Dictionary<string, string>() { { "Articulo", "Ver artículo" },
                    { Pantalla.Pedicom.ToString(), "&Ver documento" } };

                }
                else
                {
                    return new Dictionary<string, string>()
                    {
                        { "Proveedor", "Ver proveedor" },
                    { Pantalla.Pedicom.ToString(), "&Ver documento" } };
                }
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Rows produced by the layouts carry the columns their buttons read: articulo in the
            // grouped and supplier layouts, proveedor and documento in the article breakdown.
            if (trRow == null) { return; }
            // The document screen needs the current company from wc_empresa as well as the order
            // number.
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string documento;
            switch (tcKeyNavigate)
            {
                case "Pedicom":
                    documento = Convert.ToString(trRow["documento"]);
                    // Convert.ToString turns DBNull into an empty string, so rows such as totals
                    // with no document simply do nothing.
                    if (String.IsNullOrWhiteSpace(empresa) || String.IsNullOrWhiteSpace(documento)) { break; }
                    _Navegar(Pantalla.Pedicom, new List<string>() { empresa, documento });

                    break;

                case "Articulo":
                    string Articulo = Convert.ToString(trRow["articulo"]);
                    if (String.IsNullOrWhiteSpace(Articulo)) { break; }
                    _Navegar(Pantalla.Articulo, new List<string>() { Articulo });

                    break;

                case "Proveedor":
                    string Proveedor = Convert.ToString(trRow["proveedor"]);

                    // A blank supplier code is ignored without a message, like the other cases.
                    if (!String.IsNullOrWhiteSpace(Proveedor)) { _Navegar(Pantalla.Proveedores, new List<string>() { Proveedor }); }
                    break;
            }
        }

        // Rutina para cargar todas las filas y columnas que pertenecerán a la tabla de datos del reporte
        public override DataTable _DataTable()
        {
            // The table is replaced below by the base result.
            DataTable rdtResultado = new DataTable();
            int nipProveedorArticulo = 1; //Para no filtrar por combo 

            // Añadimos estas opciones para que no haya conflicto con "lCancelados" de la datatable general. 
            if (_Opciones.ContainsKey("lCancelados")) { _Opciones["lCancelados"] = false; } else { _Opciones.Add("lCancelados", false); }
            // These overwrite whatever the user chose, so the base query always runs with
            // lTraspasados false, nTipo 1 and an empty Agrupacion. nPedidoEntrega is copied from
            // the nPedidoEntregacomb option, which defaults to 0.
            if (_Opciones.ContainsKey("lTraspasados")) { _Opciones["lTraspasados"] = false; } else { _Opciones.Add("lTraspasados", false); }
            if (_Opciones.ContainsKey("nTipo")) { _Opciones["nTipo"] = 1; } else { _Opciones.Add("nTipo", 1); }
            if (_Opciones.ContainsKey("Agrupacion")) { _Opciones["Agrupacion"] = ""; } else { _Opciones.Add("Agrupacion", ""); }
            if (_Opciones.ContainsKey("nPedidoEntrega")) { _Opciones["nPedidoEntrega"] = _Opcion_Entero("nPedidoEntregacomb", 0); } else { _Opciones.Add("nPedidoEntrega", _Opcion_Entero("nPedidoEntregacomb", 0)); }

            // The reshaping methods read columns of this table by name, such as articulo, talla,
            // color, familia, marca and the pending amounts.
            rdtResultado = base._DataTable();
            // Same decision order as _ReportFile. For nProveedorArticulo values other than 0 or 1,
            // the base table is returned unchanged.
            if (_Opcion_Logico("lAgrupadoporarticul", false) == true)
            {
                rdtResultado = _PedidosPendRecibirAgruArt(rdtResultado);
            }
            else
            {
                nipProveedorArticulo = _Opcion_Entero("nProveedorArticulo", 0);
                if (nipProveedorArticulo == 0)
                {
                    rdtResultado = _PedidosPendRecibirDesgPro(rdtResultado);
                }
                else if (nipProveedorArticulo == 1)
                {
                    rdtResultado = _PedidosPendRecibirDesgArt(rdtResultado);
                }
            }
            return rdtResultado;
        }



        /// <summary>
        /// Collapses detail lines into one row per article, name, size, colour and currency,
        /// summing the pending weight, boxes, units and both amounts. For example, two lines of one
        /// article in size 40, red, with 3 and 5 pending units become one row with 8.
        /// Field&lt;decimal&gt; requires every summed cell to hold a value.
        /// </summary>
        private DataTable _PedidosPendRecibirAgruArt(DataTable tdtPedidosDetalle)
        {
            DataTable rdtResultado = tdtPedidosDetalle;
            rdtResultado = (from c in tdtPedidosDetalle.AsEnumerable()
                            group c by new
                            {
                                articulo = c.Field<string>("articulo"),
                                nombre_articulo = c.Field<string>("nombre_articulo"),
                                talla = c.Field<string>("talla"),
                                color = c.Field<string>("color"),
                                divisa = c.Field<string>("divisa"),
                            }
                into g
                            select new
                            {
                                g.Key.articulo,
                                g.Key.nombre_articulo,
                                g.Key.talla,
                                g.Key.color,
                                g.Key.divisa,
                                pesopendi = g.Sum(y => y.Field<decimal>("pesopendi")),
                                cajaspendi = g.Sum(y => y.Field<decimal>("cajaspendi")),
                                unidpendi = g.Sum(y => y.Field<decimal>("unidpendi")),
                                importepte = g.Sum(y => y.Field<decimal>("importepte")),
                                divisa_importepte = g.Sum(y => y.Field<decimal>("divisa_importepte")),
                            }).__CopyToDataTable();
            // divisa_importepte is totalled only when _DivisaTodas is false. Both breakdown
            // methods make the same choice for their measure lists.
            if (_DivisaConfig._DivisaTodas == true)
            {
                rdtResultado = rdtResultado.__Totalizar(new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte" }
                                  , 1, "TOTAL FINAL", _Operacion_Calculo.Suma, "");
            }
            else
            {
                rdtResultado = rdtResultado.__Totalizar(new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte", "divisa_importepte" }
                      , 1, "TOTAL FINAL", _Operacion_Calculo.Suma, "");
            }
            return rdtResultado;
        }

        /// <summary>
        /// Supplier breakdown: optionally adds stock columns, sorts and projects the report
        /// columns, groups by supplier, then labels the header and total rows.
        /// </summary>
        private DataTable _PedidosPendRecibirDesgPro(DataTable tdtPedidosDetalle)
        {
            bool lColumnaexistencias = false;
            bool lcAlmacenVacio = true;

            DataTable rdtResultado = tdtPedidosDetalle;
            lColumnaexistencias = _Opcion_Logico("lColumnaexistencias", false);
            // The stock query is built only when the stock column option is on. Otherwise
            // rdtResultado stays the base table.
            if (lColumnaexistencias == true)
            {
                Stock oStock = new Stock();
                oStock._Almacen_Min = _cAlmacen;
                oStock._Almacen_Max = _cAlmacen;
                oStock._TipoCalculo = Stock.TipoCalculo.Stocks2;
                // Each range spans the sorted distinct values of the detail rows, from first to
                // last. With articles B, A, C the query covers A to C, so it can return stock for
                // articles that are not ordered. The joins below drop those.
                var loPedidosArticulos = (from r in tdtPedidosDetalle.AsEnumerable()
                                          orderby r.Field<string>("articulo")
                                          select r.Field<string>("articulo")).Distinct();
                // With no detail rows the article bounds are left unset. The family and brand
                // ranges below are guarded the same way.
                if (loPedidosArticulos.Count() > 0)
                {
                    oStock._Articulo_Min = loPedidosArticulos.First();
                    oStock._Articulo_Max = loPedidosArticulos.Last();
                }

                var loPedidosFamilias = (from r in tdtPedidosDetalle.AsEnumerable()
                                         orderby r.Field<string>("familia")
                                         select r.Field<string>("familia")).Distinct();
                if (loPedidosFamilias.Count() > 0)
                {
                    oStock._Familia_Min = loPedidosFamilias.First();
                    oStock._Familia_Max = loPedidosFamilias.Last();
                }

                var loPedidosMarcas = (from r in tdtPedidosDetalle.AsEnumerable()
                                       orderby r.Field<string>("marca")
                                       select r.Field<string>("marca")).Distinct();
                if (loPedidosMarcas.Count() > 0)
                {
                    oStock._Marca_Min = loPedidosMarcas.First();
                    oStock._Marca_Max = loPedidosMarcas.Last();
                }

                oStock._GetStock();
                // This flag is true when a warehouse code was given. It is passed as the first
                // argument of both stock calls.
                lcAlmacenVacio = !string.IsNullOrWhiteSpace(_cAlmacen);
                DataTable tdtExistencias = oStock._Existencias(lcAlmacenVacio, true, true, true);
                DataTable tdtDisponible = oStock._Disponible(lcAlmacenVacio, true, true, true);

                // Both are left joins on article, size and colour, so every detail row is kept and
                // stock is 0 when no stock row matches. If a stock table holds several rows for
                // one key, the detail row is repeated once per match.
                rdtResultado = (from c in tdtPedidosDetalle.AsEnumerable()
                                join a in tdtExistencias.AsEnumerable()
                             on new { articulo = c.Field<string>("articulo"), talla =  c.Field<string>("talla"), color = c.Field<string>("color")} equals
                                new { articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color") } into StockExist
                                from itemStockExist in StockExist.DefaultIfEmpty()
                                join d in tdtDisponible.AsEnumerable()
                                on new { articulo = c.Field<string>("articulo"), talla = c.Field<string>("talla"), color = c.Field<string>("color") } equals
                                new { articulo = d.Field<string>("articulo"), talla = d.Field<string>("talla"), color = d.Field<string>("color") } into StockDisp
                                from itemStockDispo in StockDisp.DefaultIfEmpty()
                                select new
                                {
                                    proveedor = c.Field<string>("proveedor"),
                                    nombre_proveedor = c.Field<string>("nombre_proveedor"),
                                    articulo = c.Field<string>("articulo"),
                                    definicion = c.Field<string>("definicion"),
                                    nombre_articulo = c.Field<string>("nombre_articulo"),
                                    empresa = c.Field<string>("empresa"),
                                    documento = c.Field<string>("documento"),
                                    fecha = c.Field<object>("fecha") != null ? c.Field<DateTime>("fecha") : DateTime.MinValue,
                                    f_entreg = c.Field<object>("f_entreg") != null ? c.Field<DateTime>("f_entreg") : DateTime.MinValue,
                                    talla = c.Field<string>("talla"),
                                    color = c.Field<string>("color"),
                                    pesopendi = c.Field<decimal>("pesopendi"),
                                    cajaspendi = c.Field<decimal>("cajaspendi"),
                                    unidpendi = c.Field<decimal>("unidpendi"),
                                    divisa = c.Field<string>("divisa"),
                                    precio = c.Field<decimal>("precio"),
                                    divisa_precio = c.Field<decimal>("divisa_precio"),
                                    dto1 = c.Field<decimal>("dto1"),
                                    dto2 = c.Field<decimal>("dto2"),
                                    importepte = c.Field<decimal>("importepte"),
                                    divisa_importepte = c.Field<decimal>("divisa_importepte"),
                                    stockreal = itemStockExist == null ? 0 : itemStockExist.Field<decimal>("total"),
                                    stockdisp = itemStockDispo == null ? 0 : itemStockDispo.Field<decimal>("total")

                                }).__CopyToDataTable();
            }

            // ToTable keeps the view's sort order and returns only the listed columns, in that
            // order. The stock columns are requested only when they were added.
            DataView dvResultado = new DataView(rdtResultado);
            dvResultado.Sort = "proveedor asc, documento asc, articulo asc, definicion asc, precio asc, dto1 asc, dto2 asc";

            string[] laInfoColumnasSalidaReport = { "proveedor", "nombre_proveedor", "articulo", "definicion", "empresa", "documento", "fecha", "f_entreg",
            "talla", "color", "pesopendi", "cajaspendi", "unidpendi","divisa","precio","divisa_precio","dto1","dto2","importepte","divisa_importepte" };
            if (lColumnaexistencias == true)
            {
                Array.Resize(ref laInfoColumnasSalidaReport, laInfoColumnasSalidaReport.Length + 1); laInfoColumnasSalidaReport[laInfoColumnasSalidaReport.Length - 1] = "stockreal";
                Array.Resize(ref laInfoColumnasSalidaReport, laInfoColumnasSalidaReport.Length + 1); laInfoColumnasSalidaReport[laInfoColumnasSalidaReport.Length - 1] = "stockdisp";
            }

            DataTable tdResultado = dvResultado.ToTable(false, laInfoColumnasSalidaReport);

            // These are the measures handed to the grouping and subtotal helpers. The currency
            // amount is left out when _DivisaTodas is true.
            List<string> loNombresValoresComparar;
            if (_DivisaConfig._DivisaTodas == true)
            {
                loNombresValoresComparar = new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte" };
            }
            else
            {
                loNombresValoresComparar = new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte", "divisa_importepte" };
            }

            // The grouping keys include price and both discounts as well as document, article,
            // size and colour.
            List<string> loListaNombresGroupby = new List<string>() { "empresa", "documento", "articulo", "definicion", "talla", "color", "precio", "dto1", "dto2" };
            tdResultado.__GroupBy(loListaNombresGroupby, loNombresValoresComparar);

            // Subtotals by supplier. The supplier name goes into the call alongside the code.
            tdResultado = tdResultado.__Agrupar("proveedor", "nombre_proveedor", loNombresValoresComparar, true, true, false);
            // Renamed after grouping so the column matches nombre_articulo in _ReportColumns.
            tdResultado.Columns["definicion"].ColumnName = "nombre_articulo";

            // // Totales que falta columna 'definicion' el detalle del total lo coge del proveedor mejor decirlo
            bool bFlag = false;
            string cString = "";
            // Bold rows are taken in pairs. The first of each pair gets the supplier name in
            // nombre_articulo and the second is labelled with "TOTAL " plus that name. For a
            // supplier named N, the header reads "N" and the closing row "TOTAL N". An unpaired
            // bold row would shift every later label.
            foreach (DataRow row in tdResultado.Rows)
            {
                if (Convert.ToBoolean(row["bold"]) == true)
                {
                    if (bFlag == false)
                    {
                        bFlag = true;
                        row["nombre_articulo"] = row["nombre_proveedor"];
                        cString = Convert.ToString(row["nombre_articulo"]);
                    }
                    else
                    {
                        row["nombre_articulo"] = "TOTAL " + cString;
                        bFlag = false;
                    }
                }
            }

            return tdResultado;
        }

        /// <summary>
        /// Article breakdown: sorts by article, price, discounts and document, keeps a fixed column
        /// set including unidades and servidas, groups, subtotals by article, then labels the
        /// header and total rows.
        /// </summary>
        private DataTable _PedidosPendRecibirDesgArt(DataTable tdtPedidosDetalle)
        {
            DataTable rdtResultado = tdtPedidosDetalle;
            DataView dvResultado = new DataView(rdtResultado);
            dvResultado.Sort = "articulo asc, definicion asc, precio asc, dto1 asc, dto2 asc, documento asc";

            rdtResultado = dvResultado.ToTable(false, new String[] { "proveedor", "nombre_proveedor", "articulo", "definicion", "empresa", "documento", "fecha", "f_entreg", "talla", "color",
                                                                "pesopendi", "cajaspendi", "unidpendi", "unidades","divisa", "precio", "divisa_precio", "dto1", "dto2", 
                                                                "importepte", "divisa_importepte", "servidas" });

            // Same measure choice as the supplier breakdown.
            List<string> loNombresValoresComparar;
            if (_DivisaConfig._DivisaTodas == true)
            {
                loNombresValoresComparar = new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte" };
            }
            else
            {
                loNombresValoresComparar = new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte", "divisa_importepte" };
            }

            List<string> loListaNombresGroupby = new List<string>() { "empresa", "documento", "articulo", "definicion",
                                                                          "talla", "color", "precio", "dto1", "dto2" };
            rdtResultado.__GroupBy(loListaNombresGroupby, loNombresValoresComparar);

            // Renamed before __Agrupar, because that call names nombre_articulo as a column.
            rdtResultado.Columns["definicion"].ColumnName = "nombre_articulo";
            rdtResultado = rdtResultado.__Agrupar(new List<string> { "articulo" , "nombre_articulo" }
                , "nombre_articulo", loNombresValoresComparar, true, false, 0);
            


            // // Totales que falta columna 'definicion' el detalle del total lo coge del proveedor mejor decirlo
            bool bFlag = false;
            string cString = "";
            foreach (DataRow row in rdtResultado.Rows)
            {
                // Rows whose bold cell is DBNull are skipped, so Convert.ToBoolean never sees a
                // null here.
                if (row["bold"] != System.DBNull.Value && Convert.ToBoolean(row["bold"]))
                {
                    if (bFlag == false)
                    {
                        bFlag = true;
                        // A title containing " - " more than once is cut at the last occurrence.
                        // For example, "A1 - Camisa - Azul" becomes "A1 - Camisa". A title with
                        // one occurrence, or none, where IndexOf and LastIndexOf both return -1,
                        // is kept as is.
                        if (row["titulo"].ToString().IndexOf(" - ") != row["titulo"].ToString().LastIndexOf(" - "))
                        {
                            row["titulo"] = row["titulo"].ToString().Substring(0, row["titulo"].ToString().LastIndexOf(" - "));
                        }
                        // The header label goes into nombre_proveedor, the second column of this
                        // layout. The matching total row then reads "TOTAL " plus that label.
                        row["nombre_proveedor"] = row["titulo"];
                        cString = Convert.ToString(row["nombre_proveedor"]);
                    }
                    else
                    {
                        row["nombre_proveedor"] = "TOTAL " + cString;
                        bFlag = false;
                    }
                }
            }
            return rdtResultado;
        }
        #endregion
    }
}
