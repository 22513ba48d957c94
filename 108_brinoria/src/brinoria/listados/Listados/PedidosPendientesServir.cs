/*
 * Produces the report of sales orders still to be served, built on the Pedidos base. The chosen
 * options decide the layout file, the column list with its entity links, the captions, the masks
 * and the navigation buttons, so all of these must read the same options: grouping by article, the
 * nClienteArticuloco breakdown, stock columns and Riesgo. _DataTable forces some base options,
 * fetches rows through base._DataTable and reshapes them in one of three private methods: summing
 * per article, a per-client breakdown that can join real and available stock, or a per-article
 * breakdown, each adding subtotal and total rows. _Valid rejects stock columns outside the client
 * breakdown and stores the warehouse that the stock calculation later reads, so it has to run
 * before _DataTable. _SetDefaultValues wires the option controls so the warehouse box follows the
 * stock checkbox and the breakdown combo is disabled while grouping by article.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using velnetor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Relies on inherited helpers such as _Opcion_Logico, _Opcion_Entero, _Opcion_String and
    /// _Opciones for the user's choices, and on base._DataTable for the order rows that the private
    /// methods below reshape.
    /// </summary>
    public class PedidosPendientesServir : Pedidos
    {
        #region Propiedades/sobrecargas
        /// <summary>
        /// Grouping by article takes precedence: when lAgrupadoporarticul is set, the opc1 layout
        /// is used whatever nClienteArticuloco holds; otherwise 0 picks opc2 and every other value,
        /// including 1, picks opc3.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                bool lAgrupadoporarticul = _Opcion_Logico("lAgrupadoporarticul");
                bool lColumnaexistencias = _Opcion_Logico("lColumnaexistencias");
                if (lAgrupadoporarticul) return "list_pedidos_pendientes_servir.opc1.report";
                if (_Opcion_Entero("nClienteArticuloco") == 0) return "list_pedidos_pendientes_servir.opc2.report";
                else return "list_pedidos_pendientes_servir.opc3.report";
            }
        }

        /// <summary>
        /// Metodo que define el formato de las columnas que lo necesitan
        /// </summary>
        public override void _SetColumnMasks()
        {
            // Without a result table there are no columns to mark, and the base call at the end is
            // skipped as well.
            if (_Resultados == null) return;
            //Esto interfiere en el formato dependiendo del lenguaje utilizado en el ordenador.
            foreach (DataColumn tcdcColumna in _Resultados.Columns)
            {
                switch (tcdcColumna.ColumnName.ToString().Trim())
                {
                    // stockreal and stockdisp share the units mask, so stock quantities are
                    // formatted like unit quantities; only the stock join in
                    // _PedidosPendServirDesgCli creates these columns, so on other layouts neither
                    // case matches.
                    case "stockreal":
                        tcdcColumna.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "stockdisp":
                        tcdcColumna.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                }
            }
            // The base runs after both stock masks are attached.
            base._SetColumnMasks();
        }

        /// <summary>
        /// Establece en cada columna de la tabla su respectivo título
        /// </summary>
        public override void _SetColumnCaptions(System.Collections.Generic.Dictionary<string, string> tldTranslate = null)
        {
            // diccionario con los títulos del resto de columnas
            var tldTranslates = new System.Collections.Generic.Dictionary<string, string>()
            {
                { "f_entreg", "Servir" },
                { "pesopendi", "Peso" },
                { "cajaspendi", _lcDesCajas.Trim() },
                { "unidpendi", _lcDesUnidades.Trim() },
                { "importepte", "Importe" },
                { "stockreal", "Stock real" },
                { "stockdisp", "Stock disponible" },
                { "refercli", "Referencia Cliente" },
                { "nombre_articulo", "Nombre artículo" },
                { "articulo", "Artículo" }
            };
            //Adecuación al nuevo elemento de divisa en listados (individual). Sección de agregar el precio en divisa e importe en divisa
            if (_DivisaConfig._DivisaTodas)
            {
                // With all currencies selected the captions stay generic because no single symbol
                // applies; when the configured currency equals the local one in EW_GLOBAL._Moneda,
                // neither currency caption is added.
                tldTranslates.Add("precio_divisa", "Precio (divisa)");
                tldTranslates.Add("divisa_importepte", "Importe (divisa)");
            }
            else if (_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
            {
                // The caption takes the symbol returned by ObtenerSimboloDivisa, for example
                // "Precio (" + symbol + ")".
                string _lcDivisaCodigo1 = _DivisaConfig.ObtenerSimboloDivisa();
                // Agregamos al diccionario la columna del idioma español (valor por defecto)
                tldTranslates.Add("precio_divisa", "Precio (" + _lcDivisaCodigo1 + ")");
                tldTranslates.Add("divisa_importepte", "Importe (" + _lcDivisaCodigo1 + ")");
            }
            // The base applies these captions; cajaspendi and unidpendi take their titles from
            // _lcDesCajas and _lcDesUnidades, trimmed.
            base._SetColumnCaptions(tldTranslates);
        }

        /// <summary>
        /// Columnas a mostrar
        /// </summary>
        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                // _dicDefEntidades is rebuilt on every read of this property, so the
                // column-to-entity map always matches the column list returned for the current
                // options. Each entry links a column to the database, table and field its codes
                // belong to, and _Relacion names the column it depends on.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                bool lAgrupadoporarticul = _Opcion_Logico("lAgrupadoporarticul");
                bool lColumnaexistencias = _Opcion_Logico("lColumnaexistencias");


                // Configurar las columnas a añadir en el Listado (Replicar el comportamiento de los tratamientos)
                System.Collections.Generic.List<string> mColumns;
                if (lAgrupadoporarticul)
                {
                    // Grouped rows mix several orders, so only article, size and colour get entity
                    // links and no document columns are defined.
                    _dicDefEntidades.Add("articulo", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "" });
                    _dicDefEntidades.Add("talla", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "" });
                    _dicDefEntidades.Add("color", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "" });

                    // Matches the columns built by _PedidosPendServirAgruArt; price and discounts
                    // are absent because that grouping sums amounts across orders.
                    mColumns = new System.Collections.Generic.List<string> { "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajaspendi", "uniagrup", "pesopendi", "unidpendi", "divisa", "importepte", "divisa_importepte" };
                }
                else
                {
                    // documento is related to letra, and both are flagged _Empresa, so a document
                    // number is resolved together with its letter within the company in C_PEDIVE.
                    _dicDefEntidades.Add("letra", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("documento", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });

                    int nClienteArticuloco = _Opcion_Entero("nClienteArticuloco");
                    if (nClienteArticuloco == 0)
                    {
                        // codtitulo is bound to CLIENTES here and to ARTICULO in the
                        // nClienteArticuloco 1 branch, matching the column each breakdown groups
                        // by in _DataTable: cliente for 0, articulo for 1.
                        _dicDefEntidades.Add("codtitulo", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "" });
                        _dicDefEntidades.Add("articulo", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "" });
                        _dicDefEntidades.Add("talla", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "" });
                        _dicDefEntidades.Add("color", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "" });

                        // nombre_articulo is listed because _PedidosPendServirDesgCli renames
                        // definicion to it and writes the client header and total texts there.
                        mColumns = new System.Collections.Generic.List<string> { "articulo", "nombre_articulo", "talla", "color", "letra", "documento", "fecha", "f_entreg", "codagrup", "cajaspendi", "uniagrup", "pesopendi", "unidpendi", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importepte", "divisa_importepte" };
                        // Stock columns are added only in this branch; _Valid rejects the stock
                        // option together with grouping or with nClienteArticuloco 1, and only the
                        // 0 breakdown's data gains stockreal and stockdisp.
                        if (lColumnaexistencias)
                        {
                            mColumns.Add("stockreal");
                            mColumns.Add("stockdisp");
                        }
                    }
                    else if (nClienteArticuloco == 1)
                    {
                        _dicDefEntidades.Add("codtitulo", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "" });
                        _dicDefEntidades.Add("cliente", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "" });
                        _dicDefEntidades.Add("talla", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "" });
                        _dicDefEntidades.Add("color", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "" });

                        // Client-first order for the article breakdown; nombre_cliente carries the
                        // article group titles and totals written by _PedidosPendServirDesgArt.
                        mColumns = new System.Collections.Generic.List<string> { "cliente", "nombre_cliente", "talla", "color", "letra", "documento", "fecha", "f_entreg", "codagrup", "cajaspendi", "uniagrup", "pesopendi", "unidpendi", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importepte", "divisa_importepte" };
                    }
                    else
                    {
                        // Any other value keeps the base column list, and the refercli/estado
                        // additions below are skipped for it.
                        mColumns = base._ReportColumns;
                    }

                    // refercli is always added and estado only when _lEstadoPed is set; with stock
                    // columns in the 0 branch, both come after stockreal and stockdisp.
                    if (nClienteArticuloco == 1 || nClienteArticuloco == 0)
                    {
                        mColumns.Add("refercli");
                        if (_lEstadoPed) mColumns.Add("estado");
                    }
                }
                return mColumns;
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// toControlsOpciones maps control names to the option controls; each block runs only if
        /// its control is present.
        /// </summary>
        public override void _SetDefaultValues(System.Collections.Generic.Dictionary<string, object> toControlsFiltros = null, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
        {
            // establecer el almacén
            if (toControlsOpciones.ContainsKey("txtAlmacen"))
            {
                var txt = (brinoria.txtbox.UserControls.txtAlmacen)toControlsOpciones["txtAlmacen"];
                // The warehouse box starts from the user's default warehouse, held in the global
                // variable wc_almacen, and is refreshed after its flags are set.
                txt._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
                txt._PrimeraVez = true;
                txt._Stock_Total = true;
                txt._Valor_Vacio = false;
                txt._Refresh();
            }

            if (toControlsOpciones.ContainsKey("cmbClienteArticuloco"))
            {
                // Index 1 is forced on every setup, whatever the combo held before.
                var cmb = (ewcombobox)toControlsOpciones["cmbClienteArticuloco"];
                // Por defecto, seleccionar siempre Pedidos de Cliente/Pedido de Artículo
                cmb.SelectedIndex = 1;
            }

            if (toControlsOpciones.ContainsKey("chAgrupadoporarticul"))
            {
                var chk = (ewcheckbox)toControlsOpciones["chAgrupadoporarticul"];
                // The lambda captures the dictionary so the handler can reach the combo; once
                // grouping by article is checked, the combo is disabled because grouping ignores
                // nClienteArticuloco.
                chk.CheckedChanged += (sender, e) => chkAgrupadoporarticul_CheckedChanged(sender, e, toControlsOpciones);
            }

            if (toControlsOpciones.ContainsKey("chColumnaexistencias"))
            {
                var chk = (ewcheckbox)toControlsOpciones["chColumnaexistencias"];
                // txtAlmacen is cast without a key check, so it must be present whenever
                // chColumnaexistencias is; a missing key throws KeyNotFoundException.
                var txt = (brinoria.txtbox.UserControls.txtAlmacen)toControlsOpciones["txtAlmacen"];
                // Syncs the warehouse box with the checkbox state at setup, and the handler keeps
                // it in sync afterwards, since the warehouse is only used by the stock columns.
                txt.Enabled = chk.Checked;
                chk.CheckedChanged += (sender, e) => chkColumnaexistencias_CheckedChanged(sender, e, toControlsOpciones);
            }
        }

        /// <summary>
        /// Both controls are read from the captured dictionary rather than from sender, so both
        /// keys must exist when the event fires.
        /// </summary>
        private void chkAgrupadoporarticul_CheckedChanged(object sender, EventArgs e, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
        {
            // Hacer visible/Invisible los combos cmbClienteArticuloco segun lAgrupadoporarticul.checked
            var cmb = (ewcombobox)toControlsOpciones["cmbClienteArticuloco"];
            var chk = (ewcheckbox)toControlsOpciones["chAgrupadoporarticul"];
            cmb.Enabled = !chk.Checked;
        }

        private void chkColumnaexistencias_CheckedChanged(object sender, EventArgs e, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
        {
            var chk = (ewcheckbox)toControlsOpciones["chColumnaexistencias"];
            var txt = (brinoria.txtbox.UserControls.txtAlmacen)toControlsOpciones["txtAlmacen"];
            // The warehouse can be edited only while the stock-column option is checked.
            txt.Enabled = chk.Checked;
        }
        #endregion

        /// <summary>
        /// Only _Valid fills this field, from the ctxtAlmacen option. The stock calculation in
        /// _PedidosPendServirDesgCli reads it as both ends of the warehouse range, so it stays
        /// empty if _DataTable runs before a successful _Valid.
        /// </summary>
        private string _cAlmacen = string.Empty;
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        public override bool _Valid()
        {
            bool lColumnaexistencias = _Opcion_Logico("lColumnaexistencias");
            bool lAgrupadoporarticul = _Opcion_Logico("lAgrupadoporarticul");
            int nClienteArticuloco = _Opcion_Entero("nClienteArticuloco");

            // Stock columns are allowed only with the client breakdown. Grouping by article and
            // nClienteArticuloco 1 both build rows without per-line stock, so each combination is
            // refused with its own message.
            if (lColumnaexistencias && lAgrupadoporarticul)
            {
                _Error_Message = "Las opciones columna de existencias y agrupado por artículo son incompatibles.";
                return false;
            }
            else if (lColumnaexistencias && nClienteArticuloco == 1)
            {
                _Error_Message = "Las opciones columna de existencias y desglosado por artículo son incompatibles.";
                return false;
            }

            // The warehouse is stored only when validation passes, so a failed _Valid leaves the
            // previous value in _cAlmacen.
            _cAlmacen = _Opcion_String("ctxtAlmacen");
            return true;
        }

        public override System.Collections.Generic.Dictionary<string, string> _NavigateButtons
        {
            // The buttons follow the layout so each key reads a column the current table has.
            // Grouped rows carry articulo only, and the 0 breakdown has articulo, letra and
            // documento. Every other value, including 1, gets the client and document buttons.
            get
            {
                // el botón FIcha de artículo solo se habilita si lAgrupadoporarticul
                if (_Opcion_Logico("lAgrupadoporarticul"))
                {
                    return new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "Articulo", "Ver artículo" }
                    };
                }

                // el botón fichas de documentos y artículos solo se habilita si nClienteArticuloco == 0
                if (_Opcion_Entero("nClienteArticuloco") == 0)
                {
                    return new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "Articulo", "Ver artículo" },
                        { "Pediven", "&Ver documento" }
                    };
                }


                return new System.Collections.Generic.Dictionary<string, string>
                {
                    { "Cliente", "Ver cliente" },
                    { "Pediven", "&Ver documento" }
                };
            }
            set
            {
                // A value set here is handed to the base, but the getter above builds its own
                // dictionary each time and never returns it.
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Nothing is opened without a selected row.
            if (trRow == null) return;
            // The company comes from the global wc_empresa rather than from the row, so the
            // document is looked up in the current company.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            switch (tcKeyNavigate)
            {
                case "Pediven":
                    {
                        string lcDocumento = Convert.ToString(trRow["documento"]);
                        string lcLetra = Convert.ToString(trRow["letra"]);
                        // Convert.ToString turns a DBNull cell into an empty string, so rows whose
                        // documento is DBNull or blank do not navigate; the letter may be blank.
                        if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcDocumento))
                            _Navegar(Clases.Listados.Pantalla.Pediven, new System.Collections.Generic.List<string> { lcEmpresa, lcDocumento, lcLetra });
                        break;
                    }
                case "Articulo":
                    {
                        // The article code is read from the articulo column, which each layout
                        // offering this button includes; a blank code opens nothing.
                        string codagrup = Convert.ToString(trRow["articulo"]);
                        if (!string.IsNullOrWhiteSpace(codagrup))
                            _Navegar(Clases.Listados.Pantalla.Articulo, new System.Collections.Generic.List<string> { codagrup }); break;
                    }
                case "Cliente":
                    {
                        // The client code comes from the cliente column; a blank or DBNull value
                        // opens nothing.
                        string lcCliente = Convert.ToString(trRow["cliente"]);
                        if (!string.IsNullOrWhiteSpace(lcCliente))
                            _Navegar(Clases.Listados.Pantalla.Clientes, new System.Collections.Generic.List<string> { lcCliente });
                        break;
                    }
            }
        }

        /// <summary>
        /// Método que obtiene los datos de los pedidos pendientes y los trata según las opciones del listado
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable tdtPedidos = new DataTable();

            int nClienteArticuloco = 1;
            // These options are overwritten or added on every run, before base._DataTable is
            // called, whatever values they held before.
            if (_Opciones.ContainsKey("lCancelados")) _Opciones["lCancelados"] = false; else _Opciones.Add("lCancelados", false);
            if (_Opciones.ContainsKey("lTraspasados")) _Opciones["lTraspasados"] = false; else _Opciones.Add("lTraspasados", false);
            if (_Opciones.ContainsKey("nTipo")) _Opciones["nTipo"] = 1; else _Opciones.Add("nTipo", 1);
            if (_Opciones.ContainsKey("Agrupacion")) _Opciones["Agrupacion"] = ""; else _Opciones.Add("Agrupacion", "");
            // The value of the nPedidoEntregacomb option is copied under the key nPedidoEntrega.
            if (_Opciones.ContainsKey("nPedidoEntrega")) _Opciones["nPedidoEntrega"] = _Opcion_Entero("nPedidoEntregacomb"); else _Opciones.Add("nPedidoEntrega", _Opcion_Entero("nPedidoEntregacomb"));

            tdtPedidos = base._DataTable();

            int nRisco = 0;
            // A missing Riesgo option counts as 0, which selects the grouping and breakdown path.
            if (_Opciones.ContainsKey("Riesgo")) nRisco = _Opcion_Entero("Riesgo");
            // Tratamiento solo si se ha escogido Estudis del client segun riesgo
            if (nRisco == 0)
            {
                // Tratamiento si LAGRUPADOPORARTICUL = .t.
                if (_Opcion_Logico("lAgrupadoporarticul"))
                {
                    tdtPedidos = _PedidosPendServirAgruArt(tdtPedidos);
                }
                // Tratamiento si LAGRUPADOPORARTICUL = .f.
                else
                {
                    // Tratamiento segun Desglose de 'Pedidos de: cliente/artículo'
                    nClienteArticuloco = _Opcion_Entero("nClienteArticuloco");
                    // 0 gives the per-client breakdown and 1 the per-article one; any other value
                    // returns the base rows unchanged, matching _ReportColumns falling back to the
                    // base columns.
                    switch (nClienteArticuloco)
                    {
                        case 0:
                            tdtPedidos = _PedidosPendServirDesgCli(tdtPedidos);
                            break;
                        case 1:
                            tdtPedidos = _PedidosPendServirDesgArt(tdtPedidos);
                            break;
                        default:
                            break;
                    }
                }
                // Tratamiento si se ha escogido Estudios del cliente segun riesgo autorizado
            }
            else if (_Opcion_Entero("Riesgo") == 1)
            {
                // Riesgo 1 replaces all grouping with _RestarEntregasACuenta; any other nonzero
                // value returns the base table as it is.
                tdtPedidos = _RestarEntregasACuenta(tdtPedidos);
            }
            return tdtPedidos;
        }


        /// <summary>
        /// Método _PedidosPendServirAgruArt.
        /// Objetivo: realiza la agrupación de artículos.
        /// </summary>
        /// <param name="tdtPedidosDetalle"></param>
        private DataTable _PedidosPendServirAgruArt(DataTable tdtPedidosDetalle)
        {
            DataTable ldtDetalle = tdtPedidosDetalle;

            // Agrupar articulos por articulo
            // ************************************************************
            ldtDetalle = (from c in ldtDetalle.AsEnumerable()
                          group c by new
                          {
                              // Rows merge only when all seven key fields match. For example, two
                              // lines of article A10 with the same size, colour, codagrup,
                              // uniagrup and currency, with unidpendi 3 and 5, become one line
                              // with unidpendi 8; a differing uniagrup keeps them apart.
                              // Field<decimal> throws on DBNull, so uniagrup and the summed
                              // columns must be non-null.
                              articulo = c.Field<string>("articulo"),
                              nombre_articulo = c.Field<string>("nombre_articulo"),
                              talla = c.Field<string>("talla"),
                              color = c.Field<string>("color"),
                              codagrup = c.Field<string>("codagrup"),
                              uniagrup = c.Field<decimal>("uniagrup"),
                              divisa = c.Field<string>("divisa")
                          } into g
                          select new
                          {
                              // Only the summed quantities and amounts are kept; price, discounts
                              // and document fields drop out because they can differ between
                              // merged lines.
                              articulo = g.Key.articulo,
                              nombre_articulo = g.Key.nombre_articulo,
                              talla = g.Key.talla,
                              color = g.Key.color,
                              pesopendi = g.Sum(y => y.Field<decimal>("pesopendi")),
                              codagrup = g.Key.codagrup,
                              cajaspendi = g.Sum(y => y.Field<decimal>("cajaspendi")),
                              uniagrup = g.Key.uniagrup,
                              unidpendi = g.Sum(y => y.Field<decimal>("unidpendi")),
                              divisa = g.Key.divisa,
                              importepte = g.Sum(y => y.Field<decimal>("importepte")),
                              divisa_importepte = g.Sum(y => y.Field<decimal>("divisa_importepte"))
                          }).__CopyToDataTable();
            // ***************************************************************

            // Totalizar las columnas numericas de la tabla PEDIVE
            // **************************************************************
            // pesopendi, cajas, uniagrup, unidpendi, divisa, importepte
            if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
            {
                // Local or all-currency setups total only the local columns; divisa_importepte
                // joins the totals only when a single foreign currency is configured.
                var lcTotalizar = new System.Collections.Generic.List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte" };
                ldtDetalle = ldtDetalle.__Totalizar(lcTotalizar);
            }
            else
            {
                var lcTotalizar = new System.Collections.Generic.List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte", "divisa_importepte" };
                ldtDetalle = ldtDetalle.__Totalizar(lcTotalizar);
            }
            // **************************************************************
            return ldtDetalle;
        }

        /// <summary>
        /// Método _PedidosPendServirDesgCli.
        /// Objetivo: realiza el desglose de datos en función de cliente/artículo.
        /// </summary>
        /// <param name="tdtPedidosDetalle"></param>
        private DataTable _PedidosPendServirDesgCli(DataTable tdtPedidosDetalle)
        {
            // lStockDisp starts true but is reassigned from _cAlmacen before it is used.
            bool lStockExist = false, lStockDisp = true;
            DataTable ldtDetalle = tdtPedidosDetalle;
            lStockExist = _Opcion_Logico("lColumnaexistencias");
            // existencias: activo solo si lStockexist = .t.
            // **********************************************************************
            if (lStockExist)
            {
                // Calcular las existencias
                // --------------------------------------------------------------
                velnetor.Stock toStock = new velnetor.Stock();
                // The warehouse range is the single warehouse stored by _Valid; an empty _cAlmacen
                // passes empty bounds.
                toStock._Almacen_Min = _cAlmacen;
                toStock._Almacen_Max = _cAlmacen;
                toStock._TipoCalculo = Stock.TipoCalculo.Stocks2;

                // Article, family and brand ranges span the sorted distinct values in the table:
                // articles B20, A10 and C05 give A10 to C05. Codes in between that have no order
                // line are calculated too, but the join below drops them. With an empty table
                // these bounds are left unset.
                var lc1 = ldtDetalle.AsEnumerable().OrderBy(r => r.Field<string>("articulo")).Select(r => r.Field<string>("articulo")).Distinct();
                if (lc1.Count() > 0)
                {
                    toStock._Articulo_Min = lc1.First();
                    toStock._Articulo_Max = lc1.Last();
                }

                var lc2 = ldtDetalle.AsEnumerable().OrderBy(r => r.Field<string>("familia")).Select(r => r.Field<string>("familia")).Distinct();
                if (lc2.Count() > 0)
                {
                    toStock._Familia_Min = lc2.First();
                    toStock._Familia_Max = lc2.Last();
                }

                var lc3 = ldtDetalle.AsEnumerable().OrderBy(r => r.Field<string>("marca")).Select(r => r.Field<string>("marca")).Distinct();
                if (lc3.Count() > 0)
                {
                    toStock._Marca_Min = lc3.First();
                    toStock._Marca_Max = lc3.Last();
                }

                // _GetStock runs after all bounds are set and before _Existencias and _Disponible
                // are read.
                toStock._GetStock();

                // The first argument of both stock reads is true only when a warehouse was chosen.
                lStockDisp = !(string.IsNullOrWhiteSpace(_cAlmacen));
                var dtStockExist = toStock._Existencias(lStockDisp, true, true, true);
                var dtStockDisp = toStock._Disponible(lStockDisp, true, true, true);

                // Two left joins on article, size and colour keep every order line even when it
                // has no stock row; such a line gets 0 in stockreal or stockdisp. A stock table
                // with several rows for the same key yields one output line per match.
                ldtDetalle = ldtDetalle.AsEnumerable()
                .GroupJoin(
                    //Tabla 1: Staxx
                    dtStockExist.AsEnumerable(),
                    c => new { articulo = c.Field<string>("articulo"), talla = c.Field<string>("talla"), color = c.Field<string>("color") },
                    d => new { articulo = d.Field<string>("articulo"), talla = d.Field<string>("talla"), color = d.Field<string>("color") },
                    (c, StockExist) => new { c, StockExist })
                .SelectMany(
                    //Tablas 2: Staxx2
                    a => a.StockExist.DefaultIfEmpty(),
                    (a, itemStockExist) => new { a, itemStockExist })
                .GroupJoin(
                    //Tablas 3: Staxx3
                    dtStockDisp.AsEnumerable(),
                    a => new { articulo = a.a.c.Field<string>("articulo"), talla = a.a.c.Field<string>("talla"), color = a.a.c.Field<string>("color") },
                    f => new { articulo = f.Field<string>("articulo"), talla = f.Field<string>("talla"), color = f.Field<string>("color") },
                    (a, StockDisp) => new { a, StockDisp })
                .SelectMany(
                    //Tablas 4: Staxx4
                    a => a.StockDisp.DefaultIfEmpty(),
                    (a, itemStockDispo) => new
                    {
                        // Campos Procedentes de Pedives
                        cliente = a.a.a.c.Field<string>("cliente"),
                        nombre_cliente = a.a.a.c.Field<string>("nombre_cliente"),
                        articulo = a.a.a.c.Field<string>("articulo"),
                        definicion = a.a.a.c.Field<string>("definicion"),
                        nombre_articulo = a.a.a.c.Field<string>("nombre_articulo"),
                        empresa = a.a.a.c.Field<string>("empresa"),
                        letra = a.a.a.c.Field<string>("letra"),
                        documento = a.a.a.c.Field<string>("documento"),
                        fecha = a.a.a.c.Field<DateTime>("fecha"),
                        f_entreg = a.a.a.c.Field<DateTime?>("f_entreg"),
                        talla = a.a.a.c.Field<string>("talla"),
                        color = a.a.a.c.Field<string>("color"),
                        pesopendi = a.a.a.c.Field<decimal>("pesopendi"),
                        codagrup = a.a.a.c.Field<string>("codagrup"),
                        cajaspendi = a.a.a.c.Field<decimal>("cajaspendi"),
                        uniagrup = a.a.a.c.Field<decimal>("uniagrup"),
                        unidpendi = a.a.a.c.Field<decimal>("unidpendi"),
                        divisa = a.a.a.c.Field<string>("divisa"),
                        precio = a.a.a.c.Field<decimal>("precio"),
                        divisa_precio = a.a.a.c.Field<decimal>("divisa_precio"),
                        dto1 = a.a.a.c.Field<decimal>("dto1"),
                        dto2 = a.a.a.c.Field<decimal>("dto2"),
                        importepte = a.a.a.c.Field<decimal>("importepte"),
                        divisa_importepte = a.a.a.c.Field<decimal>("divisa_importepte"),
                        importeivapte = a.a.a.c.Field<decimal>("importeivapte"),
                        divisa_importeivapte = a.a.a.c.Field<decimal>("divisa_importeivapte"),
                        // Campos Procedentes de Stock
                        stockreal = a.a.itemStockExist == null ? 0 : a.a.itemStockExist.Field<decimal>("total"),
                        stockdisp = itemStockDispo == null ? 0 : itemStockDispo.Field<decimal>("total"),
                        //campo refercli
                        refercli = a.a.a.c.Field<string>("refercli"),
                        estado = a.a.a.c.Field<string>("estado")
                    }).__CopyToDataTable();
            }
            // ***********************************************************************

            // Ordenar tabla por cliente/pedido
            // ************************************************************
            var ldvPedidosOrden = new DataView(ldtDetalle);
            // Rows are ordered by client, then by document and line keys, before the subtotal and
            // grouping steps.
            ldvPedidosOrden.Sort = "cliente asc, letra asc, documento asc, articulo asc, definicion asc, precio asc, dto1 asc, dto2 asc";
            // ToTable(false, ...) keeps duplicate rows and only these columns, in this order; any
            // other column of the incoming table is dropped.
            string[] lcPedidosColumnasSeleccionadas = { "cliente", "nombre_cliente", "articulo", "definicion", "empresa", "letra", "documento", "fecha", "f_entreg",
                                                        "talla", "color", "pesopendi", "codagrup", "cajaspendi", "uniagrup", "unidpendi", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importepte", "divisa_importepte", "importeivapte", "divisa_importeivapte", "refercli", "estado"};
            // stockreal and stockdisp are appended only when the join created them, since ToTable
            // throws on a column the table lacks.
            if (lStockExist)
            {
                Array.Resize(ref lcPedidosColumnasSeleccionadas, lcPedidosColumnasSeleccionadas.Length + 1);
                lcPedidosColumnasSeleccionadas[lcPedidosColumnasSeleccionadas.Length - 1] = "stockreal";
                Array.Resize(ref lcPedidosColumnasSeleccionadas, lcPedidosColumnasSeleccionadas.Length + 1);
                lcPedidosColumnasSeleccionadas[lcPedidosColumnasSeleccionadas.Length - 1] = "stockdisp";
            }
            ldtDetalle = ldvPedidosOrden.ToTable(false, lcPedidosColumnasSeleccionadas);
            // ************************************************************

            // Totalizar las columnas numericas de la tabla PEDIVE
            // **************************************************************
            var lcTotalizar = new List<string>();
            // Local or all-currency setups total importeivapte; a single foreign currency totals
            // the currency amounts divisa_importepte and divisa_importeivapte instead, alongside
            // importepte.
            if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
            {
                lcTotalizar = new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte", "importeivapte" };
            }
            else
            {
                lcTotalizar = new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte", "divisa_importepte", "divisa_importeivapte" };
            }
            // lcSubtotalizar lists the key columns and lcTotalizar the summed columns passed to
            // __GroupBy.
            var lcSubtotalizar = new List<string>() { "empresa", "letra", "documento", "articulo", "definicion", "talla", "color", "precio", "dto1", "dto2" };
            ldtDetalle.__GroupBy(lcSubtotalizar, lcTotalizar);
            // Groups by cliente with nombre_cliente as the title; the loop below expects the
            // result to carry a bold column that flags header and total rows.
            ldtDetalle = ldtDetalle.__Agrupar("cliente", "nombre_cliente", lcTotalizar, true, true, false, "");
            // The rename happens after grouping, so the earlier steps still see definicion while
            // the loop and _ReportColumns find nombre_articulo.
            ldtDetalle.Columns["definicion"].ColumnName = "nombre_articulo";

            // Bold rows are taken in pairs: the first is a client header and copies the client
            // name into nombre_articulo, and the second becomes its total, for example "CLIENTE 1"
            // followed by "TOTAL CLIENTE 1". Convert.ToBoolean throws on DBNull, so every row
            // needs a bold value here.
            bool lSw = false;
            string lcCentro = string.Empty;
            foreach (DataRow lrw in ldtDetalle.Rows)
            {
                if (Convert.ToBoolean(lrw["bold"]))
                {
                    if (lSw == false)
                    {
                        lSw = true;
                        lrw["nombre_articulo"] = lrw["nombre_cliente"];
                        lcCentro = Convert.ToString(lrw["nombre_articulo"]);
                    }
                    else
                    {
                        lrw["nombre_articulo"] = "TOTAL " + lcCentro;
                        lSw = false;
                    }
                }
            }
            // **************************************************************

            return ldtDetalle;
        }

        /// <summary>
        /// Método _PedidosPendServirDesgArt.
        /// Objetivo: realiza el desglose de datos en función de artículo/cliente.
        /// </summary>
        /// <param name="tdtPedidosDetalle"></param>
        private DataTable _PedidosPendServirDesgArt(DataTable tdtPedidosDetalle)
        {
            // Ordenar tabla por artículo/pedido
            // ************************************************************
            var ldvPedidosOrden = new DataView(tdtPedidosDetalle);
            // Article-first order, with the document keys last, so lines of the same article and
            // price sit together before grouping.
            ldvPedidosOrden.Sort = "articulo asc, definicion asc, precio asc, dto1 asc, dto2 asc, letra asc, documento asc";
            // Unlike the client breakdown, this layout keeps unidades and servidas and has no
            // stock or VAT columns.
            string[] lcPedidosColumnasSeleccionadas = { "cliente", "nombre_cliente", "articulo", "definicion", "empresa", "letra", "documento", "fecha", "f_entreg",
                                                        "talla", "color", "pesopendi", "cajaspendi", "unidpendi", "unidades", "refercli", "estado", "servidas", "codagrup", "uniagrup", "divisa", "precio", "divisa_precio", "dto1",
                                                        "dto2", "importepte", "divisa_importepte" };
            var ldtDetalle = ldvPedidosOrden.ToTable(false, lcPedidosColumnasSeleccionadas);
            // ************************************************************

            // totalizar las  columnas pesopendi, cajaspendi, unidpendi, importepte
            List<string> lcTotalizar;
            // The currency amount divisa_importepte is totalled only when a single foreign
            // currency is configured.
            if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo)
            {
                lcTotalizar = new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte" };
            }
            else
            {
                lcTotalizar = new List<string>() { "pesopendi", "cajaspendi", "unidpendi", "importepte", "divisa_importepte" };
            }
            var lcSubtotalizar = new List<string>() { "empresa", "letra", "documento", "articulo", "definicion", "talla", "color", "precio", "dto1", "dto2" };
            ldtDetalle.__GroupBy(lcSubtotalizar, lcTotalizar);

            // Renamed before __Agrupar because the grouping receives nombre_articulo by name, both
            // as a key and as the title column.
            ldtDetalle.Columns["definicion"].ColumnName = "nombre_articulo";
            ldtDetalle = ldtDetalle.__Agrupar(new List<string>() { "articulo", "nombre_articulo" }, "nombre_articulo", lcTotalizar, true, false, 0);

            bool lSw = false;
            string lcCentro = string.Empty;
            foreach (DataRow lrw in ldtDetalle.Rows)
            {
                // Bold rows pair up as header and total; rows whose bold is DBNull are skipped
                // instead of throwing.
                if (lrw["bold"] != DBNull.Value && Convert.ToBoolean(lrw["bold"]))
                {
                    if (lSw == false)
                    {
                        lSw = true;
                        // When titulo holds " - " more than once, the text from the last " - " on
                        // is cut, so "A10 - Tornillo - 5" becomes "A10 - Tornillo"; with one or no
                        // separator, IndexOf equals LastIndexOf and titulo is unchanged.
                        if (lrw["titulo"].ToString().IndexOf(" - ") != lrw["titulo"].ToString().LastIndexOf(" - "))
                            lrw["titulo"] = lrw["titulo"].ToString().Substring(0, lrw["titulo"].ToString().LastIndexOf(" - "));
                        // The header title goes into nombre_cliente, the second column of this
                        // layout in _ReportColumns, and its paired total row gets "TOTAL " plus
                        // that title.
                        lrw["nombre_cliente"] = lrw["titulo"];
                        lcCentro = Convert.ToString(lrw["nombre_cliente"]);
                    }
                    else
                    {
                        lrw["nombre_cliente"] = "TOTAL " + lcCentro;
                        lSw = false;
                    }
                }
            }
            return ldtDetalle;
        }

        /// <summary>
        /// Only calls the base constructor; the field initializers, including the read of
        /// wl_torbetro, run before it.
        /// </summary>
        public PedidosPendientesServir() : base()
        {

        }

    }
}
