/*
 * Builds a sales listing broken down by size and colour from the rows that VentasDetalle returns,
 * either article first with customers inside or customer first with articles inside. Two options
 * drive everything: nArticuloClienteco picks article-first (0) or customer-first, and
 * nAgrupadoDesglosad picks summed rows (0) or one row per sale line. _ReportFile, _ReportColumns
 * and _DataTable each read these options on their own, so one set of option values yields a
 * matching layout, column list and table. _DataTable reshapes and sorts the base rows and lets
 * __Agrupar add bold group rows. It then labels those rows, inserts per-document totals in the
 * customer detail view and recomputes the margin percent on bold rows. _NavigateButtons and
 * _Navigate let detailed rows open the document named by their serie and documento.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public class VentasTallaColor : VentasDetalle
    {
        /// <summary>
        /// Read once, in the constructor, from user special option "0015"; when true,
        /// _SetDefaultValues hides the cost/profit checkbox.
        /// </summary>
        bool _bNoVerBeneficio;

        public VentasTallaColor() : base(true)
        {
            // Evaluated per instance, so a change to the user's options only takes effect for
            // listings created afterwards.
            _bNoVerBeneficio = Usuario._This._Opcesp("0015");
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Base defaults are applied first so the index changes below override whatever the
            // base put in these combos.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // Index 1 of cmbAgrupadoDesglosad is written before the options are read, which maps
            // to nAgrupadoDesglosad != 0, the detailed per-line view, unless the user changes it.
            if (toControlsOpciones.ContainsKey("cmbAgrupadoDesglosad"))
            {
                ((ewcombobox)toControlsOpciones["cmbAgrupadoDesglosad"]).SelectedIndex = 1;
            }
            // Index 1 here means nArticuloClienteco starts as 1, the customer-first layout, when
            // the combo's index feeds that option.
            if (toControlsOpciones.ContainsKey("cmbArticuloClienteCO"))
            {
                ((ewcombobox)toControlsOpciones["cmbArticuloClienteCO"]).SelectedIndex = 1;
            }
            // Hiding the checkbox only affects the form; _Opcion_Logico("lLineacostebenefici")
            // still decides whether cost columns are produced.
            if (_bNoVerBeneficio && toControlsOpciones.ContainsKey("chLineacostebenefici"))
            {
                ((Control)toControlsOpciones["chLineacostebenefici"]).Visible = false;
            }
        }

        public override string _ReportFile
        {
            get
            {
                string lcReportFile;
                // True when nAgrupadoDesglosad is 0, the summed view; the name reflects that only
                // for this property, while _DataTable uses the same variable name for
                // nArticuloClienteco.
                bool lbVentasArticulo = _Opcion_Entero("nAgrupadoDesglosad",0)==0;
                int lnTipo = _Opcion_Entero("nArticuloClienteco",0);

                // Four layouts from two switches: summed article-first is opc1, summed
                // customer-first opc2, detailed article-first opc3, detailed customer-first opc4.
                if (lbVentasArticulo)
                {
                    if (lnTipo == 0)
                        lcReportFile = "list_ventas_talla_color.opc1.report";
                    else
                        lcReportFile = "list_ventas_talla_color.opc2.report";
                }
                else
                {
                    if (lnTipo == 0)
                        lcReportFile = "list_ventas_talla_color.opc3.report";
                    else
                        lcReportFile = "list_ventas_talla_color.opc4.report";
                }

                return lcReportFile;
            }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // The entity map is rebuilt on every read, so it always matches the options at
                // that moment; reading the property also has this side effect on _dicDefEntidades.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                int lnTipo = _Opcion_Entero("nArticuloClienteco", 0);
                bool lbVentasArticulo = _Opcion_Entero("nAgrupadoDesglosad", 0) == 0;
                // Same option key that _DataTable and _SetColumnMasks read, so the cost columns,
                // their data and the percent mask appear together.
                bool lbIncluirCosteBenef = _Opcion_Logico("lLineacostebenefici", false);

                List<string> addListaColumnas;
                // Here the flag means nAgrupadoDesglosad is 0, the summed layout, which has no
                // date, document or discount columns.
                if (lbVentasArticulo)
                {
                    if (lnTipo == 0) // Artículo cliente
                    {
                        // In the article-first layout codtitulo, the group title, is an article
                        // code, and the detail columns name the customer; the customer-first
                        // branch swaps both.
                        _dicDefEntidades.Add("codtitulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        addListaColumnas = new List<string>() { "cliente", "nombre_cliente" };
                    }
                    else
                    {
                        _dicDefEntidades.Add("codtitulo", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        addListaColumnas = new List<string>() { "articulo", "nombre_articulo" };
                    }
                    // Size and colour map to the COMUNES database tables, unlike article and
                    // customer which map to GESTION; both layouts register them.
                    _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    addListaColumnas.AddRange(new List<string>() { "talla", "color" });
                    // The cajas column is left out of the visible columns when the global wl_torbetro
                    // flag is set. The data table still carries and sums cajas.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        addListaColumnas.Add("cajas");
                    }
                    // precio and divisa_precio stay in the list although the summed rows built by
                    // _DataTable carry no such fields.
                    addListaColumnas.AddRange(new List<string>() { "unidades", "peso", "divisa", "precio", "divisa_precio" });
                }
                else
                {
                    // Detailed layout: same title and name choice as above, plus date, serie,
                    // documento and discounts per sale line.
                    if (lnTipo == 0) // Artículo cliente
                    {
                        _dicDefEntidades.Add("codtitulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        addListaColumnas = new List<string>() { "cliente", "nombre_cliente" };
                    }
                    else
                    {
                        _dicDefEntidades.Add("codtitulo", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        addListaColumnas = new List<string>() { "articulo", "nombre_articulo" };
                    }
                    _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    // serie and documento are per-company (_Empresa true), and documento is
                    // related to serie, since a document number is only meaningful within its
                    // series.
                    _dicDefEntidades.Add("serie", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                    addListaColumnas.AddRange(new List<string>() { "talla", "color", "fecha", "serie", "documento" });
                    // Same wl_torbetro rule as the summed layout: cajas is hidden from the visible
                    // columns only.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        addListaColumnas.Add("cajas");
                    }
                    addListaColumnas.AddRange(new List<string>() { "unidades", "peso", "divisa", "precio", "divisa_precio", "dto1", "dto2" });
                }

                // importe and divisa_importe are added in every layout, after the layout-specific
                // columns.
                addListaColumnas.Add("importe");
                addListaColumnas.Add("divisa_importe");
                // coste, beneficio and prcbenef are added only with the cost option, in that
                // order, always at the end of the list.
                if (lbIncluirCosteBenef)
                {
                    addListaColumnas.Add("coste");
                    addListaColumnas.Add("beneficio");
                    addListaColumnas.Add("prcbenef");
                }

                return addListaColumnas;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The tldTranslate argument is ignored; this fixed map is passed instead, so columns
            // without an entry here (cajas, peso, divisa and others) get whatever caption the base
            // gives them.
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>() { { "serie", "Serie" }, { "nombre_serie", "Nombre serie" }, { "fecha", "Fecha" }, { "cliente", "Cliente" }, { "nombre_cliente", "Nombre cliente" }, { "articulo", "Artículo" }, { "nombre_articulo", "Nombre artículo" }, { "talla", "Talla" }, { "color", "Color" }, { "unidades", "Unidades" }, { "precio", "Precio" }, { "dto1", "Dto. 1" }, { "dto2", "Dto. 2" }, { "importe", "Importe" }, { "coste", "Coste" }, { "beneficio", "Beneficio" }, { "prcbenef", "%" } };
            base._SetColumnCaptions(ldTranslate);
        }

        public override DataTable _DataTable()
        {
            // Names of the numeric columns that __Agrupar receives, which are the columns it
            // totals on its bold group rows.
            List<string> FieldsGroup = new List<string>();

            // lbNegrita and lcTotal carry state across rows in the labelling loops below: whether
            // a group header has been seen and the name to repeat on that group's total row.
            bool lbNegrita = false;
            string lcTotal = "";
            bool lbVentasArticulo = _Opcion_Entero("nArticuloClienteco", 0) == 0; // 0: ventas de artículos, 1: ventas de clientes
            // True means nAgrupadoDesglosad is 0, the summed view; false means one output row per
            // sale line.
            bool lbAgrupadoDesglosad = _Opcion_Entero("nAgrupadoDesglosad", 0) == 0;
            bool lbIncluirCosteBenef = _Opcion_Logico("lLineacostebenefici", false);

            // Every reshaping below starts from the base rows, which must contain all the fields
            // read through Field<T>, including coste_linea, beneficio_linea and prcbenef_linea.
            DataTable _ldtResult = base._DataTable();
            FieldsGroup.Add("cajas");
            FieldsGroup.Add("unidades");
            FieldsGroup.Add("peso");
            FieldsGroup.Add("importe");
            // cajas, unidades, peso, importe and importesiniva are handed to __Agrupar in every
            // layout.
            FieldsGroup.Add("importesiniva"); //Lo necesitamos para el beneficio y prc.beneficio aunque no lo incluyamos en la relación de columnas.
            // divisa_importe is totalled only when a single specific currency is chosen and its
            // code differs from the wc_moneda variable after trimming; otherwise group rows get no
            // foreign-currency total.
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()) //Si se han incluído los datos del importe en divisa específica.
            {
                FieldsGroup.Add("divisa_importe");
            }
            // coste is totalled only with the cost option; beneficio is never in FieldsGroup, so
            // group rows get no beneficio total from __Agrupar.
            if (lbIncluirCosteBenef)
            {
                FieldsGroup.Add("coste");
            }

            // Article-first layout: rows are ordered and grouped by article, and customer columns
            // hold the detail.
            if (lbVentasArticulo)
            {
                // Summed view: one row per article, size, colour, customer and currency, with
                // quantities and amounts added up.
                if (lbAgrupadoDesglosad)
                {
                    //  Agrupar artículo
                    _ldtResult = _ldtResult.AsEnumerable()
                        .GroupBy(item => new
                        {
                            articulo = item.Field<string>("articulo"),
                            nombre_articulo = item.Field<string>("nombre_articulo"),
                            talla = item.Field<string>("talla"),
                            color = item.Field<string>("color"),
                            cliente = item.Field<string>("cliente"),
                            nombre_cliente = item.Field<string>("nombre_cliente"),
                            divisa = item.Field<string>("divisa")
                        })
                            .Select(g => new
                            {
                                articulo = g.Key.articulo,
                                nombre_articulo = g.Key.nombre_articulo,
                                talla = g.Key.talla,
                                color = g.Key.color,
                                cliente = g.Key.cliente,
                                nombre_cliente = g.Key.nombre_cliente,
                                divisa = g.Key.divisa,
                                cajas = g.Sum(y => y.Field<decimal>("cajas")),
                                unidades = g.Sum(y => y.Field<decimal>("unidades")),
                                peso = g.Sum(y => y.Field<decimal>("peso")),
                                importe = g.Sum(y => y.Field<decimal>("importe")),
                                divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                importesiniva = g.Sum(y => y.Field<decimal>("importesiniva")),
                                coste = g.Sum(y => y.Field<decimal>("coste_linea")),
                                beneficio = g.Sum(y => y.Field<decimal>("beneficio_linea")),
                                prcbenef = g.Sum(y => y.Field<decimal>("importesiniva")) != Decimal.Zero ? ((g.Sum(y => y.Field<decimal>("importesiniva")) - g.Sum(y => y.Field<decimal>("coste_linea"))) / g.Sum(y => y.Field<decimal>("importesiniva"))) * 100 : g.Sum(y => y.Field<decimal>("prcbenef_linea"))
                            }).OrderBy(f => f.articulo).ThenBy(f => f.nombre_articulo).ThenBy(f => f.talla).ThenBy(f => f.color).ThenBy(f => f.cliente).ThenBy(f => f.nombre_cliente).__CopyToDataTable();
                    // Grouping by article inserts bold rows around each article block; the loop
                    // below relabels them.
                    _ldtResult = _ldtResult.__Agrupar("articulo", "nombre_articulo", FieldsGroup, true);
                    // Bold rows are taken as pairs: the first one after a closed pair is the
                    // header and gets the article name in nombre_cliente, the next gets "TOTAL "
                    // plus that name. For article "Camisa" the header shows "Camisa" and its total
                    // row shows "TOTAL Camisa".
                    foreach (DataRow row in _ldtResult.Rows)
                    {
                        if (Convert.ToBoolean(row["bold"]))
                        {
                            if (!lbNegrita)
                            {
                                lbNegrita = true;
                                row["nombre_cliente"] = row["nombre_articulo"];
                                lcTotal = Convert.ToString(row["nombre_cliente"]);
                                // continue skips the total-row text for the header; without it the
                                // header would immediately be labelled as a total and the pairing
                                // would shift.
                                continue;
                            }
                            row["nombre_cliente"] = "TOTAL " + lcTotal;
                            lbNegrita = false;
                        }
                    }
                }
                else
                {
                    //  Agrupar artículo
                    _ldtResult = _ldtResult.AsEnumerable()
                        .Select(item => new
                        {
                            articulo = item.Field<string>("articulo"),
                            nombre_articulo = item.Field<string>("nombre_articulo"),
                            cliente = item.Field<string>("cliente"),
                            nombre_cliente = item.Field<string>("nombre_cliente"),
                            talla = item.Field<string>("talla"),
                            color = item.Field<string>("color"),
                            fecha = item.Field<DateTime>("fecha"),
                            serie = item.Field<string>("serie"),
                            documento = item.Field<string>("documento"),
                            cajas = item.Field<decimal>("cajas"),
                            unidades = item.Field<decimal>("unidades"),
                            peso = item.Field<decimal>("peso"),
                            divisa = item.Field<string>("divisa"),
                            precio = item.Field<decimal>("precio"),
                            divisa_precio = item.Field<decimal>("divisa_precio"),
                            dto1 = item.Field<decimal>("dto1"),
                            dto2 = item.Field<decimal>("dto2"),
                            importe = item.Field<decimal>("importe"),
                            divisa_importe = item.Field<decimal>("divisa_importe"),
                            importesiniva = item.Field<decimal>("importesiniva"),
                            coste = item.Field<decimal>("coste_linea"),
                            beneficio = item.Field<decimal>("beneficio_linea"),
                            prcbenef = item.Field<decimal>("prcbenef_linea")
                        }).OrderBy(f => f.articulo).ThenBy(f => f.nombre_articulo).ThenBy(f => f.talla).ThenBy(f => f.color).ThenBy(f => f.cliente).ThenBy(f => f.fecha).ThenBy(f => f.serie).ThenBy(f => f.documento).__CopyToDataTable();
                    // Same article grouping and header/total labelling as the summed view; rows
                    // are sorted down to date, series and document within each article, size and
                    // colour.
                    _ldtResult = _ldtResult.__Agrupar("articulo", "nombre_articulo", FieldsGroup, true);
                    foreach (DataRow row in _ldtResult.Rows)
                    {
                        if (Convert.ToBoolean(row["bold"]))
                        {
                            if (!lbNegrita)
                            {
                                lbNegrita = true;
                                row["nombre_cliente"] = row["nombre_articulo"];
                                lcTotal = Convert.ToString(row["nombre_cliente"]);
                                continue;
                            }
                            row["nombre_cliente"] = "TOTAL " + lcTotal;
                            lbNegrita = false;
                        }
                    }
                }
            }
            else
            {
                // Customer-first layout mirrors the article-first one with the roles swapped;
                // labels go into nombre_articulo, because the customer columns head each block.
                if (lbAgrupadoDesglosad)
                {
                    //  Agrupar cliente
                    _ldtResult = _ldtResult.AsEnumerable()
                       .GroupBy(item => new
                       {
                           cliente = item.Field<string>("cliente"),
                           nombre_cliente = item.Field<string>("nombre_cliente"),
                           articulo = item.Field<string>("articulo"),
                           nombre_articulo = item.Field<string>("nombre_articulo"),
                           talla = item.Field<string>("talla"),
                           color = item.Field<string>("color"),
                           divisa = item.Field<string>("divisa")
                       })
                            .Select(g => new
                            {
                                cliente = g.Key.cliente,
                                nombre_cliente = g.Key.nombre_cliente,
                                articulo = g.Key.articulo,
                                nombre_articulo = g.Key.nombre_articulo,
                                talla = g.Key.talla,
                                color = g.Key.color,
                                divisa = g.Key.divisa,
                                cajas = g.Sum(y => y.Field<decimal>("cajas")),
                                unidades = g.Sum(y => y.Field<decimal>("unidades")),
                                peso = g.Sum(y => y.Field<decimal>("peso")),
                                importe = g.Sum(y => y.Field<decimal>("importe")),
                                divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                importesiniva = g.Sum(y => y.Field<decimal>("importesiniva")),
                                coste = g.Sum(y => y.Field<decimal>("coste_linea")),
                                beneficio = g.Sum(y => y.Field<decimal>("beneficio_linea")),
                                prcbenef = g.Sum(y => y.Field<decimal>("importesiniva")) != Decimal.Zero ? ((g.Sum(y => y.Field<decimal>("importesiniva")) - g.Sum(y => y.Field<decimal>("coste_linea"))) / g.Sum(y => y.Field<decimal>("importesiniva"))) * 100 : g.Sum(y => y.Field<decimal>("prcbenef_linea"))
                            }).OrderBy(f => f.cliente).ThenBy(f => f.nombre_cliente).ThenBy(f => f.articulo).ThenBy(f => f.nombre_articulo).ThenBy(f => f.talla).ThenBy(f => f.color).__CopyToDataTable();
                    // Groups by customer, so the header and total rows of each customer block
                    // receive the customer name in nombre_articulo.
                    _ldtResult = _ldtResult.__Agrupar("cliente", "nombre_cliente", FieldsGroup, true);
                    foreach (DataRow row in _ldtResult.Rows)
                    {
                        if (Convert.ToBoolean(row["bold"]))
                        {
                            if (!lbNegrita)
                            {
                                lbNegrita = true;
                                row["nombre_articulo"] = row["nombre_cliente"];
                                lcTotal = Convert.ToString(row["nombre_articulo"]);
                                continue;
                            }
                            row["nombre_articulo"] = "TOTAL " + lcTotal;
                            lbNegrita = false;
                        }
                    }
                }
                else
                {
                    //  Agrupar cliente
                    _ldtResult = _ldtResult.AsEnumerable()
                       .Select(item => new
                       {
                           cliente = item.Field<string>("cliente"),
                           nombre_cliente = item.Field<string>("nombre_cliente"),
                           articulo = item.Field<string>("articulo"),
                           nombre_articulo = item.Field<string>("nombre_articulo"),
                           talla = item.Field<string>("talla"),
                           color = item.Field<string>("color"),
                           fecha = item.Field<DateTime>("fecha"),
                           serie = item.Field<string>("serie"),
                           documento = item.Field<string>("documento"),
                           linia = item.Field<int>("linia"),
                           cajas = item.Field<decimal>("cajas"),
                           unidades = item.Field<decimal>("unidades"),
                           peso = item.Field<decimal>("peso"),
                           divisa = item.Field<string>("divisa"),
                           precio = item.Field<decimal>("precio"),
                           divisa_precio = item.Field<decimal>("divisa_precio"),
                           dto1 = item.Field<decimal>("dto1"),
                           dto2 = item.Field<decimal>("dto2"),
                           importe = item.Field<decimal>("importe"),
                           divisa_importe = item.Field<decimal>("divisa_importe"),
                           importesiniva = item.Field<decimal>("importesiniva"),
                           coste = item.Field<decimal>("coste_linea"),
                           beneficio = item.Field<decimal>("beneficio_linea"),
                           prcbenef = item.Field<decimal>("prcbenef_linea")
                       }).OrderBy(f => f.cliente).ThenBy(f => f.nombre_cliente).ThenBy(f => f.fecha).ThenBy(f => f.serie).ThenBy(f => f.documento).ThenBy(f => f.linia).__CopyToDataTable();
                    // After grouping by customer, a second pass inserts a bold "Total albarán" row
                    // after the last line of each document.
                    _ldtResult = _ldtResult.__Agrupar("cliente", "nombre_cliente", FieldsGroup, true);

                    //Guardamos los totales de documentos.
                    decimal lnTotAlbCaja = 0;
                    decimal lnTotAlbPeso = 0;
                    decimal lnTotAlbUni = 0;
                    decimal lnTotAlbImporte = 0;
                    decimal lnTotAlbImporteEspecifica = 0;
                    decimal lnTotAlbCoste = 0;
                    decimal lnTotAlbBeneficio = 0;
                    decimal lnTotAlbImporteSinIva = 0;

                    // Key of the previous row; both empty before the first row, so no total is
                    // inserted ahead of the first document.
                    string lcAlbSerie = "";
                    string lcAlbDocu = "";

                    for (int lnRecno = 0; lnRecno < _ldtResult.Rows.Count; lnRecno++)
                    {
                        DataRow lrLinea = _ldtResult.Rows[lnRecno];

                        // Same header/total labelling as the other branches, but without continue,
                        // because every row, including bold ones, must still go through the
                        // document-break check below.
                        if (Convert.ToBoolean(lrLinea["bold"]))
                        {
                            if (!lbNegrita)
                            {
                                lbNegrita = true;
                                lrLinea["nombre_articulo"] = lrLinea["nombre_cliente"];
                                lcTotal = Convert.ToString(lrLinea["nombre_articulo"]);
                            }
                            else
                            {
                                lrLinea["nombre_articulo"] = "TOTAL " + lcTotal;
                                lbNegrita = false;
                            }
                        }

                        // A DBNull serie becomes 2 spaces and a DBNull documento 10 spaces, so
                        // rows without a document, such as group rows with no serie or documento,
                        // get a blank key.
                        string lcAlbSerieAct = (lrLinea["serie"] == DBNull.Value ? new string(' ', 2) : Convert.ToString(lrLinea["serie"]));
                        string lcAlbDocuAct = (lrLinea["documento"] == DBNull.Value ? new string(' ', 10) : Convert.ToString(lrLinea["documento"]));

                        // A total is inserted only when the previous key was not blank and the key
                        // changes. With lines A/001 (3 units), A/001 (2), A/002 (5), reaching
                        // A/002 inserts "Total albarán A 001" with 5 units before it.
                        if (!string.IsNullOrWhiteSpace(lcAlbSerie) || !string.IsNullOrWhiteSpace(lcAlbDocu))
                            if (lcAlbSerieAct != lcAlbSerie || lcAlbDocuAct != lcAlbDocu)
                            {
                                //Salta nuevo albarán. Creamos la línea con los datos del anterior y vamos acumulando en los nuevos.
                                DataRow lrLineaTotAlb = _ldtResult.NewRow();
                                lrLineaTotAlb["cajas"] = lnTotAlbCaja;
                                lrLineaTotAlb["peso"] = lnTotAlbPeso;
                                lrLineaTotAlb["unidades"] = lnTotAlbUni;
                                lrLineaTotAlb["importe"] = lnTotAlbImporte;
                                lrLineaTotAlb["divisa_importe"] = lnTotAlbImporteEspecifica;
                                if (lbIncluirCosteBenef)
                                {
                                    lrLineaTotAlb["coste"] = lnTotAlbCoste;
                                    lrLineaTotAlb["beneficio"] = lnTotAlbBeneficio;
                                    // importesiniva is set only with the cost option, which is the
                                    // only case where the final pass reads it to recompute
                                    // prcbenef.
                                    lrLineaTotAlb["importesiniva"] = lnTotAlbImporteSinIva;
                                }
                                lrLineaTotAlb["nombre_articulo"] = "Total albarán " + lcAlbSerie.Trim() + " " + lcAlbDocu.Trim();
                                lrLineaTotAlb["bold"] = true;
                                // Inserting at the current index puts the total above the row that
                                // started the new document, which is pushed down one place.
                                _ldtResult.Rows.InsertAt(lrLineaTotAlb, lnRecno);
                                lnTotAlbCaja = 0;
                                lnTotAlbPeso = 0;
                                lnTotAlbUni = 0;
                                lnTotAlbImporte = 0;
                                lnTotAlbImporteEspecifica = 0;
                                if (lbIncluirCosteBenef)
                                {
                                    lnTotAlbCoste = 0;
                                    lnTotAlbBeneficio = 0;
                                    lnTotAlbImporteSinIva = 0;
                                }
                                // Advances the index to the row that was just pushed down; the for
                                // increment then moves past it, so it is not checked twice.
                                // lrLinea still refers to it for the sums below.
                                lnRecno++;
                            }

                        // Only rows with a non-blank key add to the document sums, so rows without
                        // serie and documento do not inflate a document's total.
                        if (!string.IsNullOrWhiteSpace(lcAlbSerieAct) || !string.IsNullOrWhiteSpace(lcAlbDocuAct))
                        {
                            lnTotAlbCaja = lnTotAlbCaja + Convert.ToDecimal(lrLinea["cajas"]);
                            lnTotAlbPeso = lnTotAlbPeso + Convert.ToDecimal(lrLinea["peso"]);
                            lnTotAlbUni = lnTotAlbUni + Convert.ToDecimal(lrLinea["unidades"]);
                            lnTotAlbImporte = lnTotAlbImporte + Convert.ToDecimal(lrLinea["importe"]);
                            lnTotAlbImporteEspecifica = lnTotAlbImporteEspecifica + Convert.ToDecimal(lrLinea["divisa_importe"]);
                            if (lbIncluirCosteBenef)
                            {
                                lnTotAlbCoste = lnTotAlbCoste + Convert.ToDecimal(lrLinea["coste"]);
                                lnTotAlbBeneficio = lnTotAlbBeneficio + Convert.ToDecimal(lrLinea["beneficio"]);
                                lnTotAlbImporteSinIva = lnTotAlbImporteSinIva + Convert.ToDecimal(lrLinea["importesiniva"]);
                            }
                        }

                        // The key is updated on every row, including blank ones, so a blank row
                        // between documents leaves no pending total to insert.
                        lcAlbSerie = lcAlbSerieAct;
                        lcAlbDocu = lcAlbDocuAct;
                    }
                }
            }

            //Calculamos el porcentaje de beneficio para las líneas de totales.
            if (lbIncluirCosteBenef)
            {
                // Every bold row is revisited: group headers, group totals from __Agrupar and the
                // inserted document totals.
                DataRow[] rows = _ldtResult.Select("bold=true");
                decimal ln_importe = new Decimal(0.0);
                decimal ln_coste = new Decimal(0.0);
                decimal ln_prcbenef = new Decimal(0.0);
                foreach(DataRow row in rows)
                {
                    // Rows whose importesiniva is DBNull or zero keep the prcbenef they already
                    // have, which also avoids dividing by zero.
                    if (row["importesiniva"] != DBNull.Value)
                    {
                        ln_importe = Convert.ToDecimal(row["importesiniva"]);
                        if (ln_importe!=Decimal.Zero)                        
                        {
                            ln_coste = Convert.ToDecimal(row["coste"]);
                            // Margin on the net-of-tax amount: importesiniva 200 and coste 150
                            // give (200 - 150) / 200 * 100 = 25.
                            ln_prcbenef = ((ln_importe - ln_coste) / ln_importe)*100;
                            row["prcbenef"] = ln_prcbenef;
                        }
                    }
                }
            }

            return _ldtResult;
        }

        
        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();
            // Nothing to mask when no result table has been built yet.
            if (_Resultados == null)
                return;
            bool lbIncluirCosteBenef = _Opcion_Logico("lLineacostebenefici", false);
            if (lbIncluirCosteBenef)
                _Resultados.Columns["prcbenef"].ExtendedProperties.Add("Mascara", _Mascara_TPC);
        }

        public override Dictionary<string, string> _NavigateButtons {
            get
            {
                // Only the detailed view (nAgrupadoDesglosad not 0) has serie and documento on its
                // rows, so only it offers the "Albaven" button.
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) != 0)
                {
                    // The getter ignores anything set through the setter and always rebuilds the
                    // dictionary from the current option.
                    return new Dictionary<string, string>() { { "Albaven","Ver documento" } };
                }
                return new Dictionary<string, string>() { };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;
            // The company code is sent along with the document because serie and documento are
            // per-company entities in _ReportColumns.
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (tcKeyNavigate == "Albaven")
            {
                // Convert.ToString turns DBNull into an empty string, so group and document total
                // rows, which lack a documento, fail the check below and do nothing.
                string documento = Convert.ToString(trRow["documento"]);
                string serie = Convert.ToString(trRow["serie"]);
                // The target screen receives company, documento and serie in that order; a row
                // with an empty serie still navigates as long as documento is present.
                if (!string.IsNullOrWhiteSpace(empresa) && !string.IsNullOrWhiteSpace(documento))
                    _Navegar(Pantalla.AlbaVen, new List<string>() { empresa, documento, serie });
            }
        }
    }
}
