/*
 * Builds the sales document template listing by querying template headers and their lines from the
 * GESTION database and reshaping the result in memory for the report. The option
 * "nClientesArticulos" chooses one of three layouts: 0 gives one row per template and customer, 1
 * gives one row per template and article, and any other value gives one detail row per template,
 * customer and article line. _DataTable assembles the SQL and fills _dtResultado, then tratarDatos
 * blanks repeated group values and, in detail mode, works out prices and line amounts. The column
 * list, report file and navigation buttons each read the same option again, so they match the data
 * that was loaded.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listing of sales document templates; every overridden member switches on the same breakdown
    /// option, so adding a layout means extending each switch together.
    /// </summary>
    public class PlantillasDocumentosVenta : Clases.Listados
    {
        #region privados

        /// <summary>
        /// Breakdown mode shared by the members; _DataTable sets it before calling tratarDatos,
        /// which reads it instead of querying the option again.
        /// </summary>
        private int _nTipoDesglose = 2;
        /// <summary>
        /// Result table that SQLExec fills by reference and tratarDatos then edits in place;
        /// _DataTable returns this same instance.
        /// </summary>
        private DataTable _dtResultado = new DataTable();

        #endregion privados

        /// <summary>
        /// Builds SELECT, FROM and GROUP/ORDER parts per breakdown mode, appends the user filters
        /// after "WHERE 1=1" so each fragment can follow it, runs the query and post-processes the
        /// rows.
        /// </summary>
        public override DataTable _DataTable()
        {
            string tcSql = string.Empty;
            string tcOrderBy = string.Empty;
            string tcFrom = string.Empty;
            string tcSelect = string.Empty;

            // Any value other than 0 or 1 falls to the default detail layout, including the
            // field's own initial value of 2.
            this._nTipoDesglose = this._Opcion_Entero("nClientesArticulos", 0);

            switch (this._nTipoDesglose)
            {
                // Grouping on template code and customer, with MAX over the other columns,
                // collapses the many template lines into one row per template and customer; the
                // INNER JOIN to D_PLANTLIN leaves out templates that have no lines.
                case 0: //se hacen asi para que salga Plantilla - Cliente
                    tcSelect = " c.codigo as plantilla, MAX(c.nombre) as nombre_plantilla,  COALESCE(cl.cliente, '') as cliente, MAX(COALESCE(cli.nombre, '')) as nombre_cliente ";
                    tcSelect += ", " + Divisa._ObtenerSqlDivisa("m", "divisa") + ", MAX(c.tarifa), MAX(c.divisa) as codigo_divisa ";
                    tcFrom = " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PLANTLIN") + " li on c.codigo = li.plantilla " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a on li.articulo = a.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PLANTCLI") + " cl on c.codigo = cl.plantilla " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli on cl.cliente = cli.codigo ";  
                    // The currency expression appears in GROUP BY without an alias because it is
                    // selected without an aggregate; the ordering keeps rows of the same template
                    // adjacent, which tratarDatos relies on.
                    tcOrderBy = " GROUP BY c.codigo, COALESCE(cl.cliente, ''), "+ Divisa._ObtenerSqlDivisa("m", "") + "  ORDER BY c.codigo ASC, " +
                        "COALESCE(cl.cliente, '') ASC ";
                    break;

                // Same joins as mode 0 but grouped by template and article, so a template appears
                // once per distinct article on its lines.
                case 1: //se hacen asi para que salga Plantilla - Artículo
                    tcSelect = " c.codigo as plantilla, MAX(c.nombre) as nombre_plantilla,  li.articulo, MAX(li.definicion) as nombre_articulo ";
                    tcSelect += ", " + Divisa._ObtenerSqlDivisa("m", "divisa") + ", MAX(c.tarifa), MAX(c.divisa) as codigo_divisa ";
                    tcFrom = " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PLANTLIN") + " li on c.codigo = li.plantilla " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a on li.articulo = a.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PLANTCLI") + " cl on c.codigo = cl.plantilla " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli on cl.cliente = cli.codigo ";
                    tcOrderBy = " GROUP BY c.codigo, li.articulo, " + Divisa._ObtenerSqlDivisa("m", "") + "  ORDER BY c.codigo ASC, " +
                         "li.articulo ASC ";
                    break;

                // Detail mode: one row per template line and linked customer; a template with no
                // customers still yields rows, with empty customer values, through the LEFT JOIN
                // and COALESCE.
                default:
                    tcSelect = " c.codigo as plantilla, c.nombre as nombre_plantilla,  COALESCE(cl.cliente , '') as cliente, COALESCE(cli.nombre , '') as nombre_cliente, " +
                         " li.articulo, li.definicion as nombre_articulo, " +
                         " li.talla, li.color, li.calcular, " +
                         " COALESCE(o.cajas, li.cajas) as cajas, COALESCE(o.unidades, li.unidades) as unidades, COALESCE(o.peso, li.peso) as peso, " +
                         " li.precio, li.preciodiv, li.precioiva, li.prediviva, li.dto1, li.dto2, 0.00 as importe, " +
                         " COALESCE(cl.obra, '') as obra, COALESCE(a.tipo_pvp, 0) as tipo_pvp ";
                    tcSelect += ", " + Divisa._ObtenerSqlDivisa("m", "divisa") + ", c.tarifa, c.divisa as codigo_divisa ";
                    tcFrom = " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PLANTLIN") + " li on c.codigo = li.plantilla " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a on li.articulo = a.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PLANTCLI") + " cl on c.codigo = cl.plantilla " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli on cl.cliente = cli.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "PLANCLIART") + " o ON c.codigo = o.plantilla AND cl.cliente = o.cliente " +
                        " AND li.articulo = o.articulo AND li.talla = o.talla AND li.color = o.color ";
                    // Ordering by template, then customer, then article groups the rows so
                    // tratarDatos can blank repeated template and customer values by comparing
                    // each row with the previous one.
                    tcOrderBy = " ORDER BY c.codigo ASC, cl.cliente ASC, li.articulo ASC ";
                    break;
            }

            // The currency table is joined in every mode because each SELECT builds the divisa
            // column from alias m.
            tcFrom += " left join " + DB.SQLDatabase("GESTION", "moneda") + " m ON c.divisa = m.codigo ";

            tcSql = _Filtro_String(
                        _Filtros, _Tipo_Filtro_String.PlantillasDocumentos, "c", "codigo", _Operador_Condicional.And);

            tcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cl", "cliente", _Operador_Condicional.And);
            tcSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            // Family, subfamily and brand filters go through the article table, which is LEFT
            // JOINed, so they apply to the article on each template line.
            tcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
            tcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
            tcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);
            tcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "li", "articulo", _Operador_Condicional.And);
            tcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "li", "talla", _Operador_Condicional.And);
            tcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "li", "color", _Operador_Condicional.And);

            // The final statement is SELECT, FROM C_PLANT aliased c, the joins, "WHERE 1=1" plus
            // the filters, then the mode's GROUP BY/ORDER BY tail.
            DB.SQLExec(" SELECT " +
                    tcSelect + " " +
                    " FROM " + DB.SQLDatabase("GESTION", "C_PLANT") + " c " +
                    tcFrom +
                    " WHERE 1=1 " + tcSql +
                    tcOrderBy, ref _dtResultado
                , 0, false);

            // Must run after the query and while _nTipoDesglose still holds the mode just used to
            // build it.
            tratarDatos();

            return _dtResultado;
        }

        /// <summary>
        /// Sets the initial option values and, for the accounting advisor setup, relabels and hides
        /// article-related controls; controls are only touched when their key is present in the
        /// dictionaries.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            //Combo clientes articulos
            if (toControlsOpciones.ContainsKey("cmbClientesArticulos"))
            {
                //Cliente - Artículo
                ((ewcombobox)toControlsOpciones["cmbClientesArticulos"]).SelectedIndex = 2;

                // In the accounting advisor setup, articles are shown as concepts, so the label of
                // the template-article option changes to match.
                if (esAsesorContable())
                {
                    ((ewcombobox)toControlsOpciones["cmbClientesArticulos"]).Items[1] = "Conceptos";
                }

            }

            // An empty currency code leaves the currency option unset by default.
            if (toControlsOpciones.ContainsKey("cmbdivisa"))
            {
                //Divisa
                ((txtDivisaBase)toControlsOpciones["cmbdivisa"])._Codigo = "";
            }

            // Hides the article, family, subfamily, brand, size and colour range filters when
            // running as accounting advisor.
            if (esAsesorContable())
            {
                if (toControlsFiltros.ContainsKey("txtArticuloDesdeHasta"))
                {
                    ((txtArticuloDesdeHasta)toControlsFiltros["txtArticuloDesdeHasta"]).Visible = false;
                }

                if (toControlsFiltros.ContainsKey("txtFamiliaDesdeHasta"))
                {
                    ((txtFamiliaDesdeHasta)toControlsFiltros["txtFamiliaDesdeHasta"]).Visible = false;
                }

                if (toControlsFiltros.ContainsKey("txtSubfamDesdeHasta"))
                {
                    ((txtSubfamDesdeHasta)toControlsFiltros["txtSubfamDesdeHasta"]).Visible = false;
                }

                if (toControlsFiltros.ContainsKey("txtMarcaDesdeHasta"))
                {
                    ((txtMarcaDesdeHasta)toControlsFiltros["txtMarcaDesdeHasta"]).Visible = false;
                }

                if (toControlsFiltros.ContainsKey("txtTallaDesdeHasta"))
                {
                    ((txtTallaDesdeHasta)toControlsFiltros["txtTallaDesdeHasta"]).Visible = false;
                }

                if (toControlsFiltros.ContainsKey("txtTallaDesdeHasta"))
                {
                    ((txtTallaDesdeHasta)toControlsFiltros["txtTallaDesdeHasta"]).Visible = false;
                }

                if (toControlsFiltros.ContainsKey("txtTallaDesdeHasta"))
                {
                    ((txtTallaDesdeHasta)toControlsFiltros["txtTallaDesdeHasta"]).Visible = false;
                }

                if (toControlsFiltros.ContainsKey("txtColorDesdeHasta"))
                {
                    ((txtColorDesdeHasta)toControlsFiltros["txtColorDesdeHasta"]).Visible = false;
                }

            }
        }

        /// <summary>
        /// Sets captions for the name columns; the article caption and the special "DefArticulo"
        /// report filter label both switch to "Concepto" in the accounting advisor setup.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> tldTranslate1 = new Dictionary<string, string>();

            tldTranslate1.Add("nombre_plantilla", "Nombre plantilla");
            tldTranslate1.Add("nombre_cliente", "Nombre cliente");
            tldTranslate1.Add("articulo", (esAsesorContable()) ? "Concepto" : "Artículo");
            tldTranslate1.Add("nombre_articulo", "Definición");

            this._AddFilterReport("DefArticulo", (esAsesorContable()) ? "Concepto" : "Artículo", FilterReportBase.TypeFilter.Especial);

            base._SetColumnCaptions(tldTranslate1);
        }

        /// <summary>
        /// Reads the option again, because widths may be requested without a prior data load; only
        /// the detail layout has all three wide name columns.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> tldTranslate1 = new Dictionary<string, int>();

            this._nTipoDesglose = this._Opcion_Entero("nClientesArticulos", 0);

            if (this._nTipoDesglose == 2)
            {
                tldTranslate1.Add("nombre_plantilla", 200);
                tldTranslate1.Add("nombre_cliente", 300);
                tldTranslate1.Add("nombre_articulo", 300);
            }

            base._SetColumnWidth(tldTranslate1);
        }

        /// <summary>
        /// Report columns per mode, in the same order as the layouts built by _DataTable; the
        /// setter hands a list to the base class, but the getter always rebuilds the list from the
        /// option.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lst = new List<string>();

                this._nTipoDesglose = this._Opcion_Entero("nClientesArticulos", 0);

                switch (this._nTipoDesglose)
                {
                    case 0: //Plantilla - Cliente
                        lst.Add("plantilla");
                        lst.Add("nombre_plantilla");
                        // divisa appears in every layout and is one of the columns tratarDatos
                        // blanks on repeated template rows.
                        lst.Add("divisa");
                        lst.Add("cliente");
                        lst.Add("nombre_cliente");
                        break;

                    case 1: //Plantilla - Artículo
                        lst.Add("plantilla");
                        lst.Add("nombre_plantilla");
                        lst.Add("divisa");
                        lst.Add("articulo");
                        lst.Add("nombre_articulo");
                        break;

                    default:
                        lst.Add("plantilla");
                        lst.Add("nombre_plantilla");
                        lst.Add("divisa");
                        lst.Add("cliente");
                        lst.Add("nombre_cliente");
                        lst.Add("articulo");
                        lst.Add("nombre_articulo");
                        lst.Add("talla");
                        lst.Add("color");
                        lst.Add("cajas");
                        lst.Add("unidades");
                        lst.Add("peso");
                        lst.Add("calcular");
                        lst.Add("precio");
                        lst.Add("dto1");
                        lst.Add("dto2");
                        lst.Add("importe");
                        break;
                }

                return lst;
            }

            set
            {
                base._ReportColumns = value;
            }
        }

        /// <summary>
        /// Picks one of three report definitions, so the report layout follows the same mode as the
        /// query columns.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                this._nTipoDesglose = this._Opcion_Entero("nClientesArticulos", 0);

                switch (this._nTipoDesglose)
                {
                    case 0: //Plantilla - Cliente
                        return "list_plantillas_documentos_venta.opc1.report";

                    case 1: //Plantilla - Artículo
                        return "list_plantillas_documentos_venta.opc2.report";

                    default:
                        return "list_plantillas_documentos_venta.opc3.report";
                }
            }
        }

        /// <summary>
        /// Buttons are keyed by the Pantalla name that _Navigate compares against; the customer
        /// button is offered only in modes that include a cliente column, and the article button
        /// only in modes that include articulo.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                this._nTipoDesglose = this._Opcion_Entero("nClientesArticulos", 0);

                string vcDescArticulo = "Ver artículo";

                if (this.esAsesorContable())
                {
                    vcDescArticulo = "Ver concepto";
                }


                switch (this._nTipoDesglose)
                {
                    case 0: //Plantilla - Cliente
                        return new Dictionary<string, string>
                            {
                                { Pantalla.PlantillasDocumentos.ToString(), "Ver plantilla" }
                                , { Pantalla.Clientes.ToString(), "Ver cliente" }
                            };

                    case 1: //Plantilla - Artículo
                        return new Dictionary<string, string>
                            {
                                {Pantalla.PlantillasDocumentos.ToString(), "Ver plantilla" }
                                , {Pantalla.Articulo.ToString(), vcDescArticulo}
                            };

                    default:
                        return new Dictionary<string, string>
                            {
                                {Pantalla.PlantillasDocumentos.ToString(), "Ver plantilla" }
                                , {Pantalla.Clientes.ToString(), "Ver cliente" }
                                , {Pantalla.Articulo.ToString(), vcDescArticulo}
                            };
                }
            }

            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the screen for the value in the matching column of the selected row; empty values
        /// are ignored, so rows where tratarDatos blanked the template or customer cell do not
        /// navigate for that key.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            if (trRowList == null)
            {
                return;
            }

            string tcArticulo = string.Empty;
            string tcPlantilla = string.Empty;

            if (tcKeyNavigate == Pantalla.PlantillasDocumentos.ToString())
            {
                if (trRowList.Table.Columns.Contains("plantilla"))
                {
                    tcPlantilla = Convert.ToString(trRowList["plantilla"]);
                }

                if (!string.IsNullOrWhiteSpace(tcPlantilla))
                {
                    this._Navegar(Pantalla.PlantillasDocumentos, new List<string> { tcPlantilla });
                }
            }

            if (tcKeyNavigate == Pantalla.Articulo.ToString())
            {
                if (trRowList.Table.Columns.Contains("articulo"))
                {
                    tcArticulo = Convert.ToString(trRowList["articulo"]);
                }

                if (!string.IsNullOrWhiteSpace(tcArticulo))
                {
                    this._Navegar(Pantalla.Articulo, new List<string> { tcArticulo });
                }
            }

            if (tcKeyNavigate == Pantalla.Clientes.ToString())
            {
                if (trRowList.Table.Columns.Contains("cliente"))
                {
                    // In this branch the variable holds the customer code read from the cliente
                    // column, despite its name.
                    tcArticulo = Convert.ToString(trRowList["cliente"]);
                }

                if (!string.IsNullOrWhiteSpace(tcArticulo))
                {
                    this._Navegar(Pantalla.Clientes, new List<string> { tcArticulo });
                }
            }
        }

        /// <summary>
        /// Turns the grouped query result into report form: repeated template (and, in detail mode,
        /// customer) values are blanked so each group shows its heading once, and in detail mode
        /// price, discounts and amount are computed per row.
        /// </summary>
        private void tratarDatos()
        {
            //Cuando se empieza una plantilla nueva o se empieza un cliente nuevo
            //dejar en blanco el campo de la plantilla o del cliente si es el mismo
            if (this._dtResultado.Rows.Count > 0)
            {
                string tcCodigo = "|@#"; //no parezca ningun codigo
                string tcCodigoCliente = "€~#";

                switch (this._nTipoDesglose)
                {
                    case 0: //nada            
                    case 1: //nada: sólo la plantilla
                        // Example: rows for templates A, A, B keep A on the first row, blank
                        // plantilla, nombre_plantilla and divisa on the second, and keep B on the
                        // third.
                        foreach (DataRow trRow in this._dtResultado.Rows)
                        {
                            if (trRow.Field<string>("plantilla").Trim() != tcCodigo)
                            {
                                tcCodigo = trRow.Field<string>("plantilla").Trim();
                            }
                            else
                            {
                                trRow["plantilla"] = string.Empty;
                                trRow["nombre_plantilla"] = string.Empty;
                                trRow["divisa"] = string.Empty;
                            }
                        }
                        break;

                    default: //Plantilla - Cliente - Artículo
                        foreach (DataRow trRow in this._dtResultado.Rows)
                        {
                            if (trRow.Field<string>("plantilla").Trim() != tcCodigo)
                            {
                                tcCodigo = trRow.Field<string>("plantilla").Trim();
                                // The customer resets on each new template, so the first row of a
                                // template always keeps its customer even when the customer is the
                                // same as on the previous template.
                                tcCodigoCliente = trRow.Field<string>("cliente").Trim();
                            }
                            else
                            {
                                trRow["plantilla"] = string.Empty;
                                trRow["nombre_plantilla"] = string.Empty;
                                trRow["divisa"] = string.Empty;

                                // Customer blanking is checked only inside the same template;
                                // tcCodigoCliente is updated before any blanking, so pricing below
                                // still uses the real customer code even on rows whose cliente
                                // cell is cleared.
                                if (trRow.Field<string>("cliente").Trim() != tcCodigoCliente)
                                {
                                    tcCodigoCliente = trRow.Field<string>("cliente").Trim();
                                }
                                else
                                {
                                    trRow["cliente"] = string.Empty;
                                    trRow["nombre_cliente"] = string.Empty;
                                }
                            }

                            // Lines marked calcular get a fresh price and discounts from the
                            // article pricing; other lines keep their stored price, taken from the
                            // column that matches tariff VAT mode and currency.
                            if (trRow.Field<bool>("calcular"))
                            {
                                Articulo axArticulo = new Articulo(trRow.Field<string>("articulo"));

                                // Size and colour are applied only when both are present; a line
                                // with only one of them is priced as the plain article.
                                if ((!string.IsNullOrWhiteSpace(trRow.Field<string>("talla")))
                                    && (!string.IsNullOrWhiteSpace(trRow.Field<string>("color"))))
                                {
                                    axArticulo._Talla = trRow.Field<string>("talla");
                                    axArticulo._Color = trRow.Field<string>("color");
                                }

                                // The tariff is taken from the template first, then from the
                                // line's work site in OBRA, then from the configured TPV till when
                                // the TPV module is active; if all are empty an empty tariff is
                                // passed on.
                                string tcTarifa = trRow.Field<string>("tarifa");

                                if ((string.IsNullOrWhiteSpace(tcTarifa))
                                    && (!string.IsNullOrWhiteSpace(trRow.Field<string>("obra"))))
                                {
                                    tcTarifa = DB.SQLValor("OBRA", "CODIGO", trRow.Field<string>("obra"), "TARIFA", "COMUNES").ToString();
                                }

                                if (string.IsNullOrWhiteSpace(tcTarifa))
                                {
                                    string tcCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

                                    if ((EW_GLOBAL._ModuloActivo("TPV")) && (!string.IsNullOrWhiteSpace(tcCaja)))
                                    {
                                        tcTarifa = DB.SQLValor("CAJAS", "CODIGO", tcCaja, "TARIFA", "TPV").ToString();
                                    }
                                }

                                // Minimum and maximum units are both the line's units, so
                                // quantity-based pricing is resolved for exactly that quantity at
                                // today's date in the template currency.
                                Dictionary<string, object> loDatosPrecio = axArticulo._Precio(tcCliente: tcCodigoCliente
                                    , tdFecha: DateTime.Today, tcDivisa: trRow.Field<string>("codigo_divisa")
                                    , tnUniMin: trRow.Field<decimal>("unidades")
                                    , tnUniMax: trRow.Field<decimal>("unidades")
                                    , tcTarifa: tcTarifa);

                                // An empty pricing result sets price and both discounts to zero,
                                // so such lines show an amount of zero.
                                if (loDatosPrecio.Count > 0)
                                {
                                    trRow["precio"] = Convert.ToDecimal(loDatosPrecio["precio"]);
                                    trRow["dto1"] = Convert.ToDecimal(loDatosPrecio["dto1"]);
                                    trRow["dto2"] = Convert.ToDecimal(loDatosPrecio["dto2"]);
                                }
                                else
                                {
                                    trRow["precio"] = 0.0m;
                                    trRow["dto1"] = 0.0m;
                                    trRow["dto2"] = 0.0m;
                                }
                            }
                            else
                            {
                                // Non-calculated lines use a column chosen by obtenerCampoPrecio;
                                // its names such as "PrecioIVA" differ only in letter case from
                                // the selected aliases, and DataRow lookup by name ignores case
                                // when there is no exact match.
                                trRow["precio"] = trRow[this.obtenerCampoPrecio(trRow.Field<string>("tarifa"), trRow.Field<string>("codigo_divisa"))];
                            }

                            //Para el importe            
                            if ((trRow.Field<decimal>("tipo_pvp") == 2m) && (trRow.Field<decimal>("cajas") != 0m))
                            {
                                trRow["importe"] = trRow.Field<decimal>("cajas") * (trRow.Field<decimal>("precio")
                                    * (1 - trRow.Field<decimal>("dto1") / 100) * (1 - trRow.Field<decimal>("dto2") / 100));
                            }
                            else if (trRow.Field<decimal>("peso") != 0m)
                            {
                                trRow["importe"] = trRow.Field<decimal>("peso") * (trRow.Field<decimal>("precio")
                                    * (1 - trRow.Field<decimal>("dto1") / 100) * (1 - trRow.Field<decimal>("dto2") / 100));
                            }
                            else
                            {
                                trRow["importe"] = trRow.Field<decimal>("unidades") * (trRow.Field<decimal>("precio")
                               * (1 - trRow.Field<decimal>("dto1") / 100) * (1 - trRow.Field<decimal>("dto2") / 100));
                            }

                            // For tipo_pvp 4 the amount is then divided by 1000, so weight 2500 at
                            // price 8 with no discounts gives 20000 / 1000 = 20.
                            if (trRow.Field<decimal>("tipo_pvp") == 4) //peso variable / 1000
                            {
                                trRow["importe"] = trRow.Field<decimal>("importe") / 1000;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// True when the global solution value is 1 or the "wn_AsesorContable" variable is
        /// positive; Convert.ToInt32 returns 0 for a null variable value.
        /// </summary>
        private bool esAsesorContable()
        {
            int iAsesorContableGest = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            return EW_GLOBAL._Solucion == 1 || iAsesorContableGest > 0;
        }

        /// <summary>
        /// Chooses among four price columns: currency "000" uses the base price columns, any other
        /// code uses the currency price columns, and each has a VAT-included variant when the
        /// tariff includes VAT.
        /// </summary>
        private string obtenerCampoPrecio(string tcTarifa, string tcDivisa)
        {
            string tcCampoPrecio = string.Empty;

            if (this.esTarifaIVAIncluido(tcTarifa))
            {
                if (tcDivisa == "000")
                {
                    tcCampoPrecio = "PrecioIVA";
                }
                else
                {
                    tcCampoPrecio = "PredivIVA";
                }
            }
            else
            {
                if (tcDivisa == "000")
                {
                    tcCampoPrecio = "Precio";
                }
                else
                {
                    tcCampoPrecio = "Preciodiv";
                }
            }

            return tcCampoPrecio;
        }

        /// <summary>
        /// An empty or blank tariff counts as not VAT-included without querying TARIFAS; otherwise
        /// the tariff's IVA_INC value decides.
        /// </summary>
        private bool esTarifaIVAIncluido(string tcCodigo)
        {
            return (!string.IsNullOrWhiteSpace(tcCodigo) && Convert.ToBoolean(DB.SQLValor("TARIFAS", "CODIGO", tcCodigo, "IVA_INC")));
        }
    }
}
