/*
 * Builds the purchase-invoice listing from VAT records in ivasopor, combined with payment
 * forecasts (previs) and purchase delivery notes (c_albcom), for every exercise in _Ejercicios.
 * _DataTable calls _ObtenerDatos, which runs one SQL statement and can then merge exempt invoices
 * and invoices not yet posted to accounting. The rows then pass through datatableFinalImprovement
 * and _RevisarComunitario, which sort them, keep retention once per invoice and carry each invoice
 * total on its last line. _DataTable then adds an optional VAT summary, per-exercise grouping or a
 * totals row, and removes the helper columns. The remaining overrides set up captions, masks,
 * columns, default option controls and navigation for the report framework of the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using brinoria.listados.DataAccess;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listado de facturas de compra
    /// </summary>
    public class FacturasCompra : ListadosCompra
    {
        /// <summary>
        /// Filled by _SetDefaultValues only when the options dictionary has the matching key;
        /// otherwise it stays null.
        /// </summary>
        private ewcheckbox _ochResumenIva;
        private ewcheckbox _ochIncluirImporteExentas;
        private ewcheckbox _ochIncluirIVAComunitarioISP;
        /// <summary>
        /// Supplies the table of intra-community VAT types read in _RevisarComunitario; it is set
        /// by one of the two constructors.
        /// </summary>
        private IFacturasCompraDA _facturasCompraDA;

        /// <summary>
        /// These field initialisers read the globals once, when the object is created, so a later
        /// change to wc_empresa or wc_any is not seen by an existing instance.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Exercise year as text; facturasNoContabilizadas converts it with Convert.ToInt32, so it
        /// must hold digits only.
        /// </summary>
        private string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private int _nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        protected bool TrabajaConEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

        #region Constructors

        public FacturasCompra()
        {
            // The default constructor uses the concrete FacturasCompraDA data access.
            _facturasCompraDA = new brinoria.listados.DataAccess.FacturasCompraDA();
        }

        public FacturasCompra(IFacturasCompraDA facturasCompraDA)
        {
            // No null check is made here; _RevisarComunitario calls this object on every data
            // load, so a non-null value is required.
            _facturasCompraDA = facturasCompraDA;
        }

        #endregion

        public override string _ReportFile
        {
            // Name of the report layout used to print this listing.
            get { return "list_facturas_compra.report"; }
        }


        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Navigation needs a selected row; the row must carry the factura, ejercicio and
            // codigo columns, or the indexer throws.
            if (trRow == null) return;
            string cFactura = Convert.ToString(trRow["factura"]);
            string cEjercicio = Convert.ToString(trRow["ejercicio"]);

            // Nothing opens unless company, invoice and exercise are all non-blank, whichever
            // button was pressed.
            if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(cFactura) && !string.IsNullOrWhiteSpace(cEjercicio))
            {
                switch (tcKeyNavigate)
                {
                    // The case labels must match the keys returned by _NavigateButtons.
                    case "Factucom":
                        string cProveedor = Convert.ToString(trRow["codigo"]);
                        // The number is trimmed and then left-padded with spaces to width 10, so
                        // "123" becomes seven spaces followed by "123"; longer numbers are left
                        // unchanged.
                        string cNumero = cFactura.Trim().PadLeft(10);
                        if (!string.IsNullOrWhiteSpace(cNumero))
                        {
                            // Parameter order for the invoice screen: company, padded number,
                            // supplier code, exercise.
                            this._Navegar(Clases.Listados.Pantalla.FactuCom, new List<string>() { _cEmpresa, cNumero, cProveedor, cEjercicio });
                            return;
                        }
                        break;

                    // Opens the supplier record; a blank supplier code does nothing.
                    case "Proveedor":
                        string cCodigo = Convert.ToString(trRow["codigo"]);
                        if (!string.IsNullOrWhiteSpace(cCodigo))
                        {
                            this._Navegar(Clases.Listados.Pantalla.Proveedores, new List<string>() { cCodigo });
                        }
                        break;
                    // Any other key returns without navigating.
                    default:
                        return;
                }
            }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            // A new dictionary is built on each read. Its keys are the case labels in _Navigate
            // and its values are the button captions.
            get { return new Dictionary<string, string> { { "Factucom", "Ver documento" }, { "Proveedor", "Ver proveedor" } }; }
            set { base._NavigateButtons = value; }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Only the option controls are set up here; the filter dictionary is ignored.
            if (toControlsOpciones == null) return;

            // Each control is looked up by key and cast to its expected type, so a control of
            // another type under that key throws InvalidCastException. Index 2 is the third entry
            // of the combo; _getFiltroRECC treats option value 2 as adding no RECC filter.
            if (toControlsOpciones.ContainsKey("cmbAcogidosNoacogido"))
                ((ewcombobox)toControlsOpciones["cmbAcogidosNoacogido"]).SelectedIndex = 2;

            if (toControlsOpciones.ContainsKey("chResumendeIVA"))
            {
                _ochResumenIva = (ewcheckbox)toControlsOpciones["chResumendeIVA"];
                // The caption uses the configured tax name from _cDesIvaIgic, upper-cased.
                _ochResumenIva.Text = "Resumen de " + _cDesIvaIgic.ToUpper();
            }

            if (toControlsOpciones.ContainsKey("chIncluirimportedela"))
            {
                _ochIncluirImporteExentas = (ewcheckbox)toControlsOpciones["chIncluirimportedela"];
                _ochIncluirImporteExentas.Text = "Incluir importe de las facturas no sujetas";
                // Checked by default, so exempt invoices are included unless the user clears it.
                _ochIncluirImporteExentas.Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chIncluirIVAcomunita"))
            {
                _ochIncluirIVAComunitarioISP = (ewcheckbox)toControlsOpciones["chIncluirIVAcomunita"];
                // The caption follows the same tax-name rule as the VAT summary box.
                _ochIncluirIVAComunitarioISP.Text = "Incluir " + _cDesIvaIgic.ToUpper() + " comunitario/ISP";
            }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // Each read of this property also replaces _dicDefEntidades. factura and codigo
                // map to C_ALBCOM, while factura2 and codigo2 map to C_FACTUCOM, and each codigo
                // entry is related to its factura entry. _DataTable fills factura2 and codigo2 by
                // copying factura and codigo.
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();
                this._dicDefEntidades.Add("factura", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                this._dicDefEntidades.Add("codigo", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "PROVEEDOR", _Relacion = "factura", _Empresa = true });
                this._dicDefEntidades.Add("factura2", new DefEntidad { _DB = "GESTION", _Tabla = "C_FACTUCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                this._dicDefEntidades.Add("codigo2", new DefEntidad { _DB = "GESTION", _Tabla = "C_FACTUCOM", _Campo = "PROVEEDOR", _Relacion = "factura2", _Empresa = true });
                List<string> lcColumns = new List<string>();
                // The exercise column is offered only when more than one exercise is selected.
                if (this._Ejercicios.Length > 1)
                    lcColumns.Add("multiejercicio");
                lcColumns.Add("orden");
                lcColumns.Add("factura");
                lcColumns.Add("fecha");
                lcColumns.Add("codigo");
                lcColumns.Add("nombre");
                lcColumns.Add("divisa");
                lcColumns.Add("importebase");
                lcColumns.Add("divisa_importebase");
                lcColumns.Add("ivatpc");
                lcColumns.Add("importeiva");
                lcColumns.Add("divisa_importeiva");
                lcColumns.Add("recargotpc");
                lcColumns.Add("importerecargo");
                lcColumns.Add("divisa_importerecargo");
                lcColumns.Add("retenciontpc");
                lcColumns.Add("importeretencion");
                lcColumns.Add("divisa_importeretencion");
                lcColumns.Add("total");
                lcColumns.Add("divisa_total");
                lcColumns.Add("intracomunitaria");
                // Same two-global condition as the lSii filter registered in _SetColumnCaptions,
                // so the column and the filter stay in step.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_siiavisoscompras"))) 
                    lcColumns.Add("sii_dias");
                return lcColumns;
            }
        }

        public override void _SetColumnMasks()
        {
            // With no results, neither these masks nor the base masks are applied.
            if (this._Resultados == null) return;
            foreach (DataColumn loColumn in this._Resultados.Columns)
            {
                // Only the retention percentage and the foreign-currency amounts get masks here;
                // the other columns are left to the base implementation called afterwards.
                switch (loColumn.ColumnName.ToString().Trim())
                {
                    case "retenciontpc":
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_TPC_IVA);
                        break;
                    case "divisa_importebase":
                    case "divisa_importeiva":
                    case "divisa_importerecargo":
                    case "divisa_importeretencion":
                        loColumn.ExtendedProperties.Add("Mascara", this._DivisaConfig._DivisaMascaraImporte);
                        break;
                    default:
                        break;
                }
            }
            base._SetColumnMasks();
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Any dictionary passed by the caller is discarded and replaced by this one. The
            // currency captions append the symbol from _DivisaConfig, and the "*" and "@" prefixes
            // are passed to the base implementation unchanged.
            tldTranslate = new Dictionary<string, string> {{ "multiejercicio", "Ejercicio" }, { "fecha_asi", "Fecha asiento" }, 
                                                           { "importebase", "Base imponible" }, { "divisa_importebase", "Base imponible " + this._DivisaConfig.ObtenerSimboloDivisa() }, 
                                                           { "ivatpc", "*% " + _cDesIvaIgic }, { "importeiva", "*" + _cDesIvaIgic }, { "divisa_importeiva", "*" + _cDesIvaIgic + " " + this._DivisaConfig.ObtenerSimboloDivisa() }, 
                                                           { "recargotpc", "% Recargo" }, { "importerecargo", "Recargo" }, { "divisa_importerecargo", "Recargo " + this._DivisaConfig.ObtenerSimboloDivisa() }, 
                                                           { "retenciontpc", "% Retención" }, { "importeretencion", "Retención" }, { "divisa_importeretencion", "Retención " + this._DivisaConfig.ObtenerSimboloDivisa() }, 
                                                           { "intracomunitaria", "@Comunitario/ISP" }, { "sii_dias", "Días" } };
            // The filter value is the text "True" or "False" from bool.ToString.
            this._AddFilterReport("lSii", (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_siiavisoscompras"))).ToString(), FilterReportBase.TypeFilter.Especial);

            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Función base para la validación del listado
        /// </summary>
        /// <returns>Indica si se puede imprimir o hay algun problema</returns>
        public override bool _Valid()
        {
            // No validation is done: the error message is cleared and printing is always allowed.
            _Error_Message = string.Empty;
            return true;
        }

        /// <summary>
        /// Función base para personalizar el DataTable a mostrar en listado
        /// </summary>
        /// <param name="tdtDataTableListado">DataTable a modificar</param>
        /// <returns>Indica si se realizó correctamente o hubo algún error</returns>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            // Adds a text copy of the intra-community flag for printing: DBNull gives "", true
            // gives "SI" and false gives "NO". The intra-community column exists after
            // _RevisarComunitario has run; rows it did not flag stay DBNull and so print blank.
            if (tdtDataTableListado.Columns.Contains("intracomunitaria"))
            {
                tdtDataTableListado.Columns.Add("sintracomunitaria", typeof(string), string.Empty);
                foreach (DataRow loRow in tdtDataTableListado.Rows)
                {
                    if (System.DBNull.Value.Equals(loRow["intracomunitaria"]))
                        loRow["sintracomunitaria"] = "";
                    else if (Convert.ToBoolean(loRow["intracomunitaria"]))
                        loRow["sintracomunitaria"] = "SI";
                    else
                        loRow["sintracomunitaria"] = "NO";
                }
            }
            return base._PrintPersonalize(tdtDataTableListado);
        }

        /// <summary>
        /// Función que devuelve el resultado del listado en un DataTable
        /// </summary>
        /// <returns>DataTable con todos los datos del listado</returns>
        public override DataTable _DataTable()
        {
            // cAgrupadorTotales names the column that is later copied into multiejercicio. It is
            // "titulo" after per-exercise grouping and "EJERCICIO" otherwise.
            string cAgrupadorTotales = string.Empty;
            DataTable ldtResultado = new DataTable();
            ldtResultado = this._ObtenerDatos();
            
            // _ObtenerDatos must run first, because it sets _lAgrupadoporejercicio. With grouping
            // by exercise, EJERCICIO is the first sort key; otherwise it is the last.
            if (this._lAgrupadoporejercicio)
                ldtResultado.DefaultView.Sort = "EJERCICIO ASC, tipoRegIva ASC, codigo ASC, factura ASC";
            else
                ldtResultado.DefaultView.Sort = "tipoRegIva ASC, codigo ASC, factura ASC, EJERCICIO ASC";
            
            // The sorted view is copied into a new table, because the following steps work on
            // Rows, whose order does not follow the view.
            ldtResultado = ldtResultado.DefaultView.ToTable();
            ldtResultado.__CalcularDiasAvisoSII("fecha_asi");
            // Passed by reference because the method replaces the table with a re-sorted copy and
            // adds the orden and intracomunitaria columns.
            datatableFinalImprovement(ref ldtResultado);
            List<string> lcCalculos;
            // When every currency is listed (_DivisaTodas), only base-currency amounts are summed;
            // otherwise the divisa_ columns are summed as well.
            if (this._DivisaConfig._DivisaTodas)
                lcCalculos = new List<string> { "importebase", "importeiva", "importerecargo", "importeretencion", "total" };
            else
                lcCalculos = new List<string> { "importebase", "importeiva", "importerecargo", "importeretencion", "total", "divisa_importebase", "divisa_importeiva", "divisa_importerecargo", "divisa_importeretencion", "divisa_total" };
            if (this._Opcion_Logico("lResumendeIVA"))
            {
                DataTable ldtIvaNoSujeto = new DataTable();

                #region IVA no sujeto a IVA
                // Summary rows are grouped by exercise and VAT type only when grouping by
                // exercise, more than one exercise is selected and rows exist; otherwise they are
                // grouped by VAT type alone. Amounts are summed and percentages take the group
                // maximum, so lines with base 100 and 50, both at 21%, give base 150 and rate 21.
                // The divisa_ sums are zero when _DivisaTodas is set.
                if (this._lAgrupadoporejercicio && this._Ejercicios.Count() > 1 && ldtResultado.Rows.Count > 0)
                    ldtIvaNoSujeto = ldtResultado.AsEnumerable()
                    .GroupBy(item => new { EJERCICIO = item.Field<string>("EJERCICIO"), tipo_iva = item.Field<string>("tipo_iva") })
                    .Select(g => new
                    {
                        titulo = g.Key.EJERCICIO,
                        codigo = g.Key.EJERCICIO,
                        tipo_iva = g.Key.tipo_iva,
                        nombre = g.Max(y => y.Field<string>("nombre_tipoiva")),
                        importebase = g.Sum(y => y.Field<decimal>("importebase")),
                        divisa_importebase = (_DivisaConfig._DivisaTodas == true) ? decimal.Zero : g.Sum(y => y.Field<decimal>("divisa_importebase")),
                        ivatpc = g.Max(y => y.Field<decimal>("ivatpc")),
                        importeiva = g.Sum(y => y.Field<decimal>("importeiva")),
                        divisa_importeiva = (_DivisaConfig._DivisaTodas == true) ? decimal.Zero : g.Sum(y => y.Field<decimal>("divisa_importeiva")),
                        recargotpc = g.Max(y => y.Field<decimal>("recargotpc")),
                        importerecargo = g.Sum(y => y.Field<decimal>("importerecargo")),
                        divisa_importerecargo = (_DivisaConfig._DivisaTodas == true) ? decimal.Zero : g.Sum(y => y.Field<decimal>("divisa_importerecargo")),
                        retenciontpc = g.Max(y => y.Field<decimal>("retenciontpc")),
                        importeretencion = g.Sum(y => y.Field<decimal>("importeretencion")),
                        divisa_importeretencion = (_DivisaConfig._DivisaTodas == true) ? decimal.Zero : g.Sum(y => y.Field<decimal>("divisa_importeretencion"))
                    }).OrderBy(c => c.titulo).ThenBy(d => d.codigo).__CopyToDataTable();
                else
                    ldtIvaNoSujeto = ldtResultado.AsEnumerable()
                    .GroupBy(item => new { tipo_iva = item.Field<string>("tipo_iva") })
                    .Select(g => new
                    {
                        codigo = g.Key.tipo_iva,
                        tipo_iva = g.Key.tipo_iva,
                        nombre = g.Max(y => y.Field<string>("nombre_tipoiva")),
                        importebase = g.Sum(y => y.Field<decimal>("importebase")),
                        divisa_importebase = (_DivisaConfig._DivisaTodas == true) ? decimal.Zero : g.Sum(y => y.Field<decimal>("divisa_importebase")),
                        ivatpc = g.Max(y => y.Field<decimal>("ivatpc")),
                        importeiva = g.Sum(y => y.Field<decimal>("importeiva")),
                        divisa_importeiva = (_DivisaConfig._DivisaTodas == true) ? decimal.Zero : g.Sum(y => y.Field<decimal>("divisa_importeiva")),
                        recargotpc = g.Max(y => y.Field<decimal>("recargotpc")),
                        importerecargo = g.Sum(y => y.Field<decimal>("importerecargo")),
                        divisa_importerecargo = (_DivisaConfig._DivisaTodas == true) ? decimal.Zero : g.Sum(y => y.Field<decimal>("divisa_importerecargo")),
                        retenciontpc = g.Max(y => y.Field<decimal>("retenciontpc")),
                        importeretencion = g.Sum(y => y.Field<decimal>("importeretencion")),
                        divisa_importeretencion = (_DivisaConfig._DivisaTodas == true) ? decimal.Zero : g.Sum(y => y.Field<decimal>("divisa_importeretencion"))
                    }).OrderBy(d => d.codigo).__CopyToDataTable();
                #endregion

                #region Agrupar y totalizar resultado
                // Same condition as the summary grouping above, so detail and summary use the same
                // grouping mode.
                if (this._lAgrupadoporejercicio && this._Ejercicios.Count() > 1 && ldtResultado.Rows.Count > 0)
                {
                    // The detail rows are grouped by EJERCICIO, using it as both the order and the
                    // title key.
                    List<string> lcAgrupadorOrden = new List<string> { "EJERCICIO" };
                    List<string> lcAgrupadorTitulo = new List<string> { "EJERCICIO" };
                    ldtResultado = ldtResultado.__Agrupar(lcAgrupadorOrden, lcAgrupadorTitulo, lcCalculos, true);
                    cAgrupadorTotales = "titulo";
                }
                else
                {
                    // Without per-exercise grouping, a TOTAL row is added over the lcCalculos
                    // columns.
                    ldtResultado.__Totalizar(lcCalculos, 9, "TOTAL", Clases.Listados._Operacion_Calculo.Suma);
                    cAgrupadorTotales = "EJERCICIO";
                }

                // Only the first summary row is checked. In the VAT-type-only grouping, rows are
                // ordered by VAT code, so a group with a null or empty code (exempt rows, or
                // non-posted invoices without a breakdown) sorts first and carries no name from
                // TIPO_IVA.
                if (ldtIvaNoSujeto != null && ldtIvaNoSujeto.Rows.Count > 0)
                {
                    if (ldtIvaNoSujeto.Rows[0]["nombre"] == System.DBNull.Value)
                        ldtIvaNoSujeto.Rows[0]["nombre"] = "IMPORTE OPERACIONES NO SUJETAS A " + _cDesIvaIgic.ToUpper();
                }

                // A blank row separates the detail from the summary, and a bold heading row
                // follows. Setting BOLD assumes the table already has that column; a missing
                // column throws.
                DataRow ldrIntermedio = ldtResultado.NewRow();
                ldtResultado.Rows.Add(ldrIntermedio);

                DataRow ldrIvaResumen = ldtResultado.NewRow();
                ldrIvaResumen["nombre"] = "RESUMEN DE " + _cDesIvaIgic.ToUpper();
                ldrIvaResumen["BOLD"] = true;
                ldtResultado.Rows.Add(ldrIvaResumen);
                // Merge appends the summary rows by column name and adds any of their columns,
                // such as titulo, that the detail table lacks.
                ldtResultado.Merge(ldtIvaNoSujeto);
                #endregion
            }
            else
            {
                // Without the summary option, the same grouping or total is applied on its own.
                if (this._lAgrupadoporejercicio && this._Ejercicios.Count() > 1 && ldtResultado.Rows.Count > 0)
                {
                    List<string> lcAgrupadorOrden = new List<string> { "EJERCICIO" };
                    List<string> lcAgrupadorTitulo = new List<string> { "EJERCICIO" };
                    ldtResultado = ldtResultado.__Agrupar(lcAgrupadorOrden, lcAgrupadorTitulo, lcCalculos, true);
                    cAgrupadorTotales = "titulo";
                }
                else
                {
                    ldtResultado.__Totalizar(lcCalculos, 9, "TOTAL", Clases.Listados._Operacion_Calculo.Suma);
                    cAgrupadorTotales = "EJERCICIO";
                }
            }

            ldtResultado = ldtResultado.__TransformarSimboloDivisa();//transforma el simbolo de la divisa nveces aparece en el metodo.

            // These columns are added after grouping, so group and total rows get them too. In
            // grouped mode multiejercicio comes from titulo, otherwise from EJERCICIO.
            ldtResultado.Columns.Add("multiejercicio", typeof(string));
            ldtResultado.Columns.Add("factura2", typeof(string));
            ldtResultado.Columns.Add("codigo2", typeof(string));
            foreach (DataRow ldr in ldtResultado.Rows)
            {
                ldr["multiejercicio"] = ldr[cAgrupadorTotales];
                ldr["factura2"] = ldr["factura"]; //Usado para reunir grafico y listado
                ldr["codigo2"] = ldr["codigo"]; //Usado para reunir grafico y listado
            }
            // DataColumnCollection.Remove throws when a column is absent, so every helper column
            // named here must still be in the table. They come from the SQL in _ObtenerDatos. Only
            // coste is removed conditionally.
            ldtResultado.Columns.Remove("tipoRegIva");//quitamos el añadido para poder localizar si es de cobro o pago y quitar y poner ejercicio en agrupamiento
            ldtResultado.Columns.Remove("empresa1");//quitamos el añadido para el tipo de iva cuando hay agrupamiento por ejercicio.
            ldtResultado.Columns.Remove("tipo_iva");//quitamos el añadido para el tipo de iva cuando hay agrupamiento por ejercicio.
            ldtResultado.Columns.Remove("tipo_iva1");//quitamos el añadido para el tipo de iva cuando hay agrupamiento por ejercicio.
            ldtResultado.Columns.Remove("nombre_tipoiva");//quitamos el añadido para el tipo de iva cuando hay agrupamiento por ejercicio.
            ldtResultado.Columns.Remove("factura1");//quitamos el añadido para el tipo de iva cuando hay agrupamiento por ejercicio.
            ldtResultado.Columns.Remove("codigo1");//quitamos el añadido para el tipo de iva cuando hay agrupamiento por ejercicio.
            ldtResultado.Columns.Remove("orden1");//quitamos el añadido del orden poder utilizarlo en el order by;
            if (ldtResultado.Columns.Contains("coste")) ldtResultado.Columns.Remove("coste");
            return ldtResultado;
        }

        /// <summary>
        /// Función para obtener los datos del listado
        /// </summary>
        /// <returns>DataTable con todos los datos consultados del listado</returns>
        public DataTable _ObtenerDatos()
        {
            // Four WHERE fragments are built from the same filters, because each query branch
            // joins the payment data under a different column or needs no payment filter at all.
            string lcSelect = string.Empty;
            string lcWhere = string.Empty;
            string lcWhereAlb = string.Empty;
            string lcWhereOriginal = string.Empty;
            string lcWherePrev = string.Empty;

            DataTable ldtResultado = new DataTable();

            // The date, supplier account and original invoice number filters apply to the ivasopor
            // alias iva.
            lcWhere += this._Filtro_Fecha(this._Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "iva", "fecha", Clases.Listados._Operador_Condicional.And); //Filtro por fecha de facturación
            lcWhere += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Proveedor, "iva", "cuenta", Clases.Listados._Operador_Condicional.And); //Filtro por cuenta
            lcWhere += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.FacturaCompra, "iva", "numfra", Clases.Listados._Operador_Condicional.And); //Filtro por número de factura origen
            // Incremental loads keep only VAT rows modified since the last synchronisation.
            if (this._Fecha_Ultima_Sincro != null)
                lcWhere += " AND iva.modified >= " + DB.SQLString(this._Fecha_Ultima_Sincro) + " ";

            // lcWhereOriginal keeps the filters without payment form and is used by the
            // invoice-totals subquery. lcWhereAlb filters the delivery-note branch by p.fpag,
            // while lcWhere filters the forecast branch by p.tipopag.
            lcWhereOriginal = lcWhere;
            lcWhereAlb = lcWhere;
            lcWhere += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "tipopag", Clases.Listados._Operador_Condicional.And);//Filtro por forma de pago facturas de compra (posibles múltiples)
            lcWhereAlb += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "fpag", Clases.Listados._Operador_Condicional.And);//Filtro por forma de pago facturas de compra albaranes
            // lcWherePrev holds only the payment filter and is placed inside the OUTER APPLY of
            // the totals subquery. There it narrows the matched forecast rows but does not remove
            // VAT rows.
            lcWherePrev += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "tipopag", Clases.Listados._Operador_Condicional.And);//Filtro por forma de pago facturas de compra no creadas con Contabilidad

            // The grouping flag is read here and stays in the field, where _DataTable and
            // datatableFinalImprovement read it after this call.
            this._lAgrupadoporejercicio = this._Opcion_Logico("lAgrupadoporejercic");

            // Result shape: a is the union of two VAT branches, b is delivery-note VAT types per
            // invoice, and c is the totals per invoice. The total is c.totaliva minus
            // c.totalretencio, so base 100, VAT 21, surcharge 0 and retention 15 give 106.
            lcSelect = "SELECT a.*, b.*, c.totaliva - c.totalretencio as total, c.divisa_totaliva - c.divisa_totalretencio as divisa_total from ( ";
            // The @SEL and '@EJERCICIO' tokens stay in the text and are handed to DB.SQLExecEjer
            // with the exercise list. The EJERCICIO column read later is not selected here, yet it
            // is present in the table that call fills.
            lcSelect += "@SEL " + this._getSelectSeparar();
            // Forecast branch. VAT lines are grouped per company, supplier, invoice, VAT type,
            // intra-community flag and currency, with summed amounts and maximum rates. Retention
            // is taken with max, so a single retention row is not added once per VAT line.
            lcSelect += " iva.empresa, iva.numfra as factura, iva.cuenta as codigo, iva.tipo_iva, iva.comunitari, "
                       + "max(iva.fecha_asi) as fecha_asi, max(iva.fecha) as fecha,max(pro.nombre) as nombre, "
                       + "max(tip.nombre) as nombre_tipoiva, max(iva.orden) as orden1, iva.divisa, "
                       + "sum(iva.BIMPO) as importebase, sum(iva.basediv) as divisa_importebase, "
                       + "max(iva.porcen_iva) as ivatpc, sum(iva.IVA) as importeiva, sum(iva.ivadiv) as divisa_importeiva, "
                       + "max(iva.porcen_rec) as recargotpc, sum(iva.RECARGO) as importerecargo, sum(iva.recdiv) as divisa_importerecargo, "
                       + "max(coalesce(ret.tipo_ret,0)) as retenciontpc, max(coalesce(ret.retencio,0)) as importeretencion, max(coalesce(ret.retdiv,0)) as divisa_importeretencion,"
                       + "max(iva.siiestado) AS siiestado "
                       + (this._Incluir_GUIDS ? ", max(iva.guid_id) as guid_id, max(iva.created) as created, max(iva.modified) as modified " : "")
                       + " FROM " + DB.SQLDatabase("", "ivasopor") + " AS iva "
                       + " INNER JOIN " + DB.SQLDatabase("", "tipo_iva") + " AS tip ON iva.TIPO_IVA=tip.CODIGO "
                       + " INNER JOIN " + DB.SQLDatabase("", "proveed") + " AS pro ON iva.cuenta = pro.codigo "
                       + " OUTER APPLY (@SEL p.empresa, p.factura, MAX(p.tipopag) as tipopag "
                       + " FROM " + DB.SQLDatabase("COMUNES", "previs") + " AS p "
                       + " WHERE iva.empresa = p.empresa AND iva.numfra = p.factura AND iva.cuenta=p.proveedor " + this._getFiltroRECC("p")
                       + "   and p.periodo = " + (!TrabajaConEjercicioPartido ? "'@EJERCICIO' " : DB.SQLString(this._cAny))
                       + " GROUP BY p.empresa, p.factura) AS p "
                       + " LEFT JOIN " + DB.SQLDatabase("", "Retreper") + " ret ON ret.Empresa=iva.Empresa AND ret.CUENTA=iva.CUENTA AND ret.NumFra=iva.NumFra "
                       + " WHERE " + EW_GLOBAL._Consolida("iva.Empresa") + (string.IsNullOrEmpty(this._getFiltroRECC("p")) ? "" : " AND p.factura IS NOT NULL ")
                       + lcWhere;
            // The currency filter comes before GROUP BY, because it adds to the WHERE clause.
            lcSelect += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "iva");
            lcSelect += " GROUP BY iva.EMPRESA, iva.cuenta, iva.NUMFRA, iva.TIPO_IVA, iva.comunitari, iva.divisa ";
            // UNION, not UNION ALL: an invoice that produces identical rows in both branches
            // appears only once.
            lcSelect += " UNION ";
            // Delivery-note branch. It matches c_albcom on company, invoice and supplier, and
            // applies the RECC filter with COALESCE, so a missing recc counts as 0.
            lcSelect += "@SEL " + this._getSelectSeparar();
            lcSelect += " iva.empresa, iva.numfra as factura, iva.cuenta as codigo, iva.tipo_iva, iva.comunitari, "
                       + "max(iva.fecha_asi) as fecha_asi, max(iva.fecha) as fecha,max(pro.nombre) as nombre, "
                       + "max(tip.nombre) as nombre_tipoiva, max(iva.orden) as orden1, iva.divisa, "
                       + "sum(iva.BIMPO) as importebase, sum(iva.basediv) as divisa_importebase, "
                       + "max(iva.porcen_iva) as ivatpc, sum(iva.IVA) as importeiva, sum(iva.ivadiv) as divisa_importeiva, "
                       + "max(iva.porcen_rec) as recargotpc, sum(iva.RECARGO) as importerecargo, sum(iva.recdiv) as divisa_importerecargo, "
                       + "max(coalesce(ret.tipo_ret,0)) as retenciontpc, max(coalesce(ret.retencio,0)) as importeretencion, max(coalesce(ret.retdiv,0)) as divisa_importeretencion,"
                       + "max(iva.siiestado) AS siiestado "
                       + (this._Incluir_GUIDS ? ", max(iva.guid_id) as guid_id, max(iva.created) as created, max(iva.modified) as modified " : "")
                       + " FROM " + DB.SQLDatabase("", "ivasopor") + " AS iva "
                       + " INNER JOIN " + DB.SQLDatabase("", "tipo_iva") + " AS tip ON iva.TIPO_IVA=tip.CODIGO"
                       + " INNER JOIN " + DB.SQLDatabase("", "proveed") + " AS pro ON iva.cuenta = pro.codigo"
                       + " LEFT JOIN " + DB.SQLDatabase("", "Retreper") + " ret ON ret.Empresa=iva.Empresa AND ret.CUENTA=iva.CUENTA AND ret.NumFra=iva.NumFra "
                       + " OUTER APPLY (@SEL p.empresa, p.factura, p.recc, MAX(p.fpag) as fpag"
                       + " FROM " + DB.SQLDatabase("", "c_albcom") + " AS p "
                       + " WHERE iva.empresa=p.empresa AND iva.numfra=p.factura and iva.cuenta=p.proveedor "
                       + " GROUP BY p.empresa, p.factura, p.recc) AS p "
                       + " WHERE " + EW_GLOBAL._Consolida("iva.Empresa") + _getFiltroRECC("p", true)
                       + lcWhereAlb;
            lcSelect += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "iva");
            lcSelect += " GROUP BY iva.EMPRESA, iva.cuenta, iva.NUMFRA, iva.TIPO_IVA, iva.comunitari, iva.divisa ";
            // Delivery-note lines with a non-empty VAT type, per invoice, VAT type and currency.
            // The join is a left join, so rows of a without a match keep null b columns.
            lcSelect += ") as a left join (";//facturas coste            
            lcSelect += "@SEL a.empresa as empresa1, a.tipo_iva as tipo_iva1, b.factura as factura1, b.proveedor as codigo1, b.divisa as divisa1 "
                        + " FROM " + DB.SQLDatabase("", "d_albcom") + " a "
                        + " INNER JOIN " + DB.SQLDatabase("", "c_albcom") + " b ON a.EMPRESA=b.EMPRESA AND a.NUMERO=b.NUMERO AND a.PROVEEDOR=b.PROVEEDOR " + this._getFiltroRECC("b")
                        + " WHERE " + EW_GLOBAL._Consolida("b.Empresa") + " AND a.TIPO_IVA <> ''" + this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Factura, "b", "factura", Clases.Listados._Operador_Condicional.And)//Filtro por número de factura
                        + this._DivisaConfig.ObtenerFiltroDivisa("divisa", "b")
                        + " GROUP BY a.empresa, b.proveedor, b.factura, a.tipo_iva, b.divisa ";
            // The join matches company, invoice, supplier, VAT type and currency.
            lcSelect += ") as b on a.empresa=b.empresa1 and a.factura=b.factura1 and a.codigo=b.codigo1 and a.tipo_iva=b.tipo_iva1 and a.divisa=b.divisa1 ";
            // Totals across all VAT types of each invoice. Because c is grouped without VAT type,
            // every row of the same invoice gets the same total; datatableFinalImprovement later
            // keeps it on one line only.
            lcSelect += " left join (";
            lcSelect += "@SEL max(iva.asi) as asi, iva.empresa, iva.numfra as factura, iva.cuenta as codigo, iva.divisa, "
                        + " sum(iva.bimpo+iva.iva+iva.recargo) as totaliva, max(coalesce(ret.retencio,0)) as totalretencio, "
                        + " sum(iva.basediv+iva.ivadiv+iva.recdiv) as divisa_totaliva, max(coalesce(ret.retdiv,0)) as divisa_totalretencio "
                        + " FROM " + DB.SQLDatabase("", "ivasopor") + " AS iva "
                        + " INNER JOIN " + DB.SQLDatabase("", "proveed") + " AS pro ON iva.cuenta = pro.codigo "
                        + " LEFT JOIN " + DB.SQLDatabase("", "Retreper") + " ret ON ret.Empresa=iva.Empresa AND ret.CUENTA=iva.CUENTA AND ret.NumFra=iva.NumFra "
                        + " OUTER APPLY (@SEL p.empresa, p.factura, p.proveedor "
                        + " FROM " + DB.SQLDatabase("COMUNES", "previs") + " AS p "
                        + " WHERE iva.empresa=p.empresa AND iva.numfra=p.factura and iva.cuenta=p.proveedor " + this._getFiltroRECC("p")
                        + lcWherePrev
                        + " and p.periodo = " + (!TrabajaConEjercicioPartido ? "'@EJERCICIO' " : DB.SQLString(this._cAny))
                        + " GROUP BY p.empresa, p.factura, p.proveedor) AS p "
                        + " WHERE " + EW_GLOBAL._Consolida("iva.Empresa")
                        + lcWhereOriginal;
            lcSelect += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "iva");
            lcSelect += " GROUP BY iva.empresa, iva.cuenta, iva.NUMFRA, iva.divisa ";
            lcSelect += ") as c on a.empresa=c.empresa and a.factura=c.factura and a.codigo=c.codigo and a.divisa=c.divisa "; //totales de la factura de la documentación
            // This order is replaced by the sorts in _DataTable and datatableFinalImprovement.
            lcSelect += " order by a.tipoRegIva, a.codigo, a.factura";

            // The statement runs for each exercise in _Ejercicios, and all results go into
            // ldtResultado.
            DB.SQLExecEjer(lcSelect, ref ldtResultado, this._Ejercicios);

            // Exempt invoices are merged only when the option is set; facturasNoContabilizadas may
            // still merge them in mode 2.
            if (this._Opcion_Logico("lIncluirimportedela"))
            {
                this._IncluirFacturasExentas(ref ldtResultado);
            }

            // Always called; the method returns early in widget mode and when the valuation option
            // is 1.
            this.facturasNoContabilizadas(ref ldtResultado);
            return ldtResultado;
        }

        /// <summary>
        /// Función añadir facturas de compras no contabilizadas de IVA para ese proveedor
        /// </summary>
        private void facturasNoContabilizadas(ref DataTable tdtResultado)
        {
            // In widget mode no non-posted invoices are added.
            if (EnWidget) return;
            bool llIncluirImporteExentas = this._Opcion_Logico("lIncluirimportedela");
            // Mode 0 adds non-posted invoices to the result. Mode 1 adds nothing. Mode 2 replaces
            // the result with only the non-posted invoices.
            int nValoracion = _Opcion_Entero("nTodasSiNocombo");
            // In mode 2 the exempt rows merged here are removed again by the Clear below; they
            // only count in the duplicate check that builds lcFrasFinales.
            if (nValoracion == 2 && !llIncluirImporteExentas)
            {
                //Incluimos tambien en el Resultado los importes de las facturas no sujetas
                this._IncluirFacturasExentas(ref tdtResultado);
            }

            DataTable ldtFrasCom = new DataTable();
            string lcSelect = string.Empty;
            if (nValoracion != 1)
            {
                // Invoiced delivery notes with an invoice number but an empty asi, meaning not
                // posted to accounting. Rows are grouped so each company, invoice and supplier
                // appears once per exercise.
                lcSelect = " SELECT a.empresa, a.factura, a.proveedor FROM " + DB.SQLDatabase("", "C_ALBCOM") + " a " +
                           " WHERE " + EW_GLOBAL._Consolida("a.Empresa") +
                           " AND (a.factura != '' AND a.asi = '') " + this._getFiltroRECC("a") +
                           this._Filtro_Fecha(this._Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "a", "fecha_fac") + //Filtro por fecha de facturación
                           this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Proveedor, "a", "proveedor", Clases.Listados._Operador_Condicional.And) +//Filtro por proveedor
                           this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.FacturaCompra, "a", "factura", Clases.Listados._Operador_Condicional.And) +//Filtro por Factura
                           this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "a", "fpag", Clases.Listados._Operador_Condicional.And) +//Filtro por forma de pago
                           " GROUP BY a.empresa, a.factura, a.proveedor ";

                DB.SQLExecEjer(lcSelect, ref ldtFrasCom, this._Ejercicios);

                switch (nValoracion)
                {
                    case 0:
                    case 2:
                        List<Tuple<string, string, string, string>> lcFrasFinales = new List<Tuple<string, string, string, string>>();
                        foreach (DataRow row in ldtFrasCom.Rows)
                        {
                            // An invoice is kept only if no row with the same company, invoice,
                            // supplier and exercise is already in the result. The check scans the
                            // whole result for each candidate.
                            if (!tdtResultado.AsEnumerable().Where(dr => dr.Field<string>("empresa") == Convert.ToString(row["empresa"]) && dr.Field<string>("factura") == Convert.ToString(row["factura"]) && dr.Field<string>("codigo") == Convert.ToString(row["proveedor"]) &&
                                                                   dr.Field<string>("EJERCICIO") == Convert.ToString(row["EJERCICIO"])).Any())
                                lcFrasFinales.Add(new Tuple<string, string, string, string>(Convert.ToString(row["empresa"]), Convert.ToString(row["factura"]), Convert.ToString(row["proveedor"]), Convert.ToString(row["EJERCICIO"])));
                        }

                        if (nValoracion == 2)
                        {
                            // Mode 2 keeps only the non-posted invoices.
                            tdtResultado.Rows.Clear();
                        }

                        foreach (Tuple<string, string, string, string> lcFactura in lcFrasFinales)
                        {
                            // The database name depends on how far the invoice exercise is from
                            // the current year: the same year uses GESTION, and one year earlier
                            // uses GESTION-1.
                            int nPeriodo = Convert.ToInt32(_cAny) - Convert.ToInt32(lcFactura.Item4);
                            string lcBaseDatos = "GESTION";
                            if (nPeriodo > 0)
                            {
                                lcBaseDatos += "-" + Convert.ToString(nPeriodo);
                            }
                            // Reads the invoice header from C_FACTUCOM and the delivery note from
                            // C_ALBCOM in that exercise's database. The header's iva field holds a
                            // JSON list of VAT breakdown entries.
                            Dictionary<string, object> frac = DB.SQLREGValor("C_FACTUCOM", new string[] { "empresa", "numero", "proveedor" }, new string[] { lcFactura.Item1, lcFactura.Item2, lcFactura.Item3 }, lcBaseDatos);
                            Dictionary<string, object> frac_albcom = DB.SQLREGValor("C_ALBCOM", new string[] { "empresa", "factura", "proveedor" }, new string[] { lcFactura.Item1, lcFactura.Item2, lcFactura.Item3 }, lcBaseDatos);
                            // An invoice whose iva text is blank is skipped and adds no rows.
                            if (!string.IsNullOrWhiteSpace(frac["iva"].ToString()))
                            {
                                List<DesgloseIVAnoContabilizado> list = new List<DesgloseIVAnoContabilizado>();
                                list = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<List<DesgloseIVAnoContabilizado>>(frac["iva"].ToString());
                                // An empty breakdown adds a single row with zero amounts, the
                                // document totals and no tipo_iva.
                                if (list.Count == 0)
                                {
                                    DataRow ldr = tdtResultado.NewRow();
                                    ldr["EJERCICIO"] = lcFactura.Item4;
                                    ldr["tipoRegIva"] = 'N';
                                    ldr["empresa"] = lcFactura.Item1;
                                    ldr["factura"] = lcFactura.Item2;
                                    ldr["codigo"] = lcFactura.Item3;
                                    ldr["comunitari"] = 0;
                                    ldr["fecha"] = Convert.ToDateTime(frac_albcom["fecha_fac"]);
                                    ldr["divisa"] = frac_albcom["divisa"].ToString();
                                    ldr["nombre"] = Convert.ToString(DB.SQLValor("PROVEED", "CODIGO", lcFactura.Item3, "NOMBRE", "GESTION"));
                                    ldr["importebase"] = 0;
                                    ldr["divisa_importebase"] = 0;
                                    ldr["ivatpc"] = 0;
                                    ldr["importeiva"] = 0;
                                    ldr["divisa_importeiva"] = 0;
                                    ldr["recargotpc"] = 0;
                                    ldr["importerecargo"] = 0;
                                    ldr["divisa_importerecargo"] = 0;
                                    ldr["retenciontpc"] = 0;
                                    ldr["importeretencion"] = 0;
                                    ldr["divisa_importeretencion"] = 0;
                                    ldr["siiestado"] = 0;
                                    ldr["total"] = Convert.ToDecimal(frac["totaldoc"]);
                                    ldr["divisa_total"] = Convert.ToDecimal(frac["totaldiv"]);
                                    tdtResultado.Rows.Add(ldr);
                                }
                                else
                                {
                                    // Each breakdown entry becomes a row. The header retention and
                                    // totals are repeated on each row; datatableFinalImprovement
                                    // later keeps retention on the first line and the total on the
                                    // last line only.
                                    for (int j = 0; j < list.Count; j++)
                                    {
                                        // VAT types marked EXENTO in TIPO_IVA are skipped unless
                                        // exempt invoices are included.
                                        if (llIncluirImporteExentas || !llIncluirImporteExentas && !Convert.ToBoolean(DB.SQLValor("TIPO_IVA", "CODIGO", list[j]._Codigo, "EXENTO", "GESTION")))
                                        {
                                            DataRow ldr = tdtResultado.NewRow();
                                            ldr["EJERCICIO"] = lcFactura.Item4;
                                            ldr["tipoRegIva"] = 'N';
                                            ldr["empresa"] = lcFactura.Item1;
                                            ldr["factura"] = lcFactura.Item2;
                                            ldr["codigo"] = lcFactura.Item3;
                                            ldr["tipo_iva"] = list[j]._Codigo;
                                            // A line is intra-community when its VAT type has
                                            // COMUNITARI equal to 2.
                                            ldr["comunitari"] = Convert.ToInt32(DB.SQLValor("TIPO_IVA", "CODIGO", list[j]._Codigo, "COMUNITARI", "GESTION")) == 2;
                                            ldr["fecha"] = Convert.ToDateTime(frac_albcom["fecha_fac"]);
                                            ldr["nombre_tipoiva"] = Convert.ToString(DB.SQLValor("TIPO_IVA", "CODIGO", list[j]._Codigo, "NOMBRE", "GESTION"));
                                            ldr["divisa"] = frac_albcom["divisa"].ToString();
                                            ldr["nombre"] = Convert.ToString(DB.SQLValor("PROVEED", "CODIGO", lcFactura.Item3, "NOMBRE", "GESTION"));
                                            ldr["importebase"] = list[j]._Base;
                                            ldr["divisa_importebase"] = list[j]._BaseDivisa;
                                            ldr["ivatpc"] = list[j]._PrcIva;
                                            ldr["importeiva"] = list[j]._ImpIva;
                                            ldr["divisa_importeiva"] = list[j]._ImpIvaDivisa;
                                            ldr["recargotpc"] = list[j]._PrcRec;
                                            ldr["importerecargo"] = list[j]._ImpRec;
                                            ldr["divisa_importerecargo"] = list[j]._ImpRecDivisa;
                                            ldr["retenciontpc"] = Convert.ToDecimal(frac["retporcen"]);
                                            ldr["importeretencion"] = Convert.ToDecimal(frac["retimp"]);
                                            ldr["divisa_importeretencion"] = Convert.ToDecimal(frac["retimpdiv"]);
                                            ldr["siiestado"] = 0;
                                            ldr["total"] = Convert.ToDecimal(frac["totaldoc"]);
                                            ldr["divisa_total"] = Convert.ToDecimal(frac["totaldiv"]);
                                            tdtResultado.Rows.Add(ldr);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Se encarga de realizar algunos cambios más en el datatable final
        /// </summary>
        /// <param name="tdtResultado">DataTable a modificar con la aplicación</param>
        private void datatableFinalImprovement(ref DataTable tdtResultado)
        {
            // nNumLineas counts the position of a row within the consecutive rows of one invoice,
            // and lcFacturaHija holds that invoice's key.
            int nNumLineas = 0;
            string lcFacturaHija = string.Empty;
            string lcOrder = string.Empty;
            // orden is an integer copy of orden1 so it sorts numerically. Rows with null orden1
            // keep a null orden.
            tdtResultado.Columns.Add("orden", typeof(int));

            foreach (DataRow ldr in tdtResultado.Rows)
                if (ldr["orden1"] != DBNull.Value)
                    ldr["orden"] = Convert.ToInt32(ldr["orden1"]);

            // The exercise becomes the first sort key only when grouping across more than one
            // exercise.
            if (this._lAgrupadoporejercicio && this._Ejercicios.Count() > 1)
                lcOrder = "EJERCICIO, ";

            // Value 0 sorts by date, 1 by supplier and 2 by orden. Any other value leaves the
            // current row order.
            int nOrdenarFacturas = this._Opcion_Entero("nFechaProveedorOrd");
            switch (nOrdenarFacturas)
            {
                case 0:
                    tdtResultado.DefaultView.Sort = lcOrder + "empresa, fecha, factura, orden";
                    break;
                case 1:
                    tdtResultado.DefaultView.Sort = lcOrder + "empresa, codigo, factura, orden";
                    break;
                case 2:
                    tdtResultado.DefaultView.Sort = lcOrder + "empresa, orden, fecha";
                    break;
                default:
                    break;
            }

            // The sorted copy replaces the caller's table through the ref parameter.
            tdtResultado = tdtResultado.DefaultView.ToTable();

            int length = tdtResultado.Rows.Count;

            if (length > 0)
            {
                // The key is EJERCICIO, company, supplier and invoice concatenated. Rows of one
                // invoice are treated as one invoice only when adjacent, so the sort above decides
                // which rows form a run.
                for (int i = 0; i < length; i++)
                {
                    if ((tdtResultado.Rows[i].Field<string>("EJERCICIO") + tdtResultado.Rows[i].Field<string>("empresa") + tdtResultado.Rows[i].Field<string>("codigo") + tdtResultado.Rows[i].Field<string>("factura"))
                          != (lcFacturaHija))
                    {
                        nNumLineas = 1;
                        lcFacturaHija = tdtResultado.Rows[i].Field<string>("EJERCICIO") + tdtResultado.Rows[i].Field<string>("empresa") + tdtResultado.Rows[i].Field<string>("codigo") + tdtResultado.Rows[i].Field<string>("factura");
                    }
                    else
                        nNumLineas++;
                    // Every row followed by a row of the same invoice gets total zero. With three
                    // VAT lines each carrying 121, the result is 0, 0 and 121.
                    if (i + 1 < length
                        && lcFacturaHija == (tdtResultado.Rows[i + 1].Field<string>("EJERCICIO") + tdtResultado.Rows[i + 1].Field<string>("empresa") + tdtResultado.Rows[i + 1].Field<string>("codigo") + tdtResultado.Rows[i + 1].Field<string>("factura")))
                    {
                        tdtResultado.Rows[i]["total"] = 0;
                        tdtResultado.Rows[i]["divisa_total"] = 0;
                    }
                    // Rows after the first in a run lose their retention, so the header retention
                    // repeated on each line is counted once.
                    if (nNumLineas > 1)
                    {
                        //pongo a 0 los tpc y retención/ISR si hay varias linneas por factura
                        tdtResultado.Rows[i]["retenciontpc"] = decimal.Zero;
                        tdtResultado.Rows[i]["importeretencion"] = decimal.Zero;
                        tdtResultado.Rows[i]["divisa_importeretencion"] = decimal.Zero;
                    }
                }
            }

            // Runs after the zeroing, because its second pass adds the line totals of each run
            // into the run's last row.
            this._RevisarComunitario(ref tdtResultado);
            // The rows are marked unchanged after these edits.
            tdtResultado.AcceptChanges();
        }

        /// <summary>
        /// Función para calcular los importes de facturas no sujetas y añadirlos a tdtResultado
        /// </summary>
        /// <returns>void, pero tdtResultado pasado por referencia se incluyen los importes de facturas no sujetas</returns>
        private void _IncluirFacturasExentas(ref DataTable tdtResultado)
        {
            // Exempt purchase entries from iva_exen are grouped per company and entry (asi) and
            // then matched to existing rows by exercise, invoice and supplier.
            DataTable lcResultado = new DataTable();
            string tcTipoTXTIva = "1";  //tipo = 1 = compras
            int nEntresiNo = 0;

            // Each entry gives a row with zero VAT and surcharge, tipoRegIva 'N' and an empty
            // tipo_iva. Its total is the amount minus retention, so 200 with retention 30 gives
            // 170.
            string lcSelect = "SELECT i.empresa, i.asi, MAX(i.factura) as factura, MAX(i.fecha) as fecha, MAX(i.cuenta) as codigo, MAX(cue.nombre) as nombre, "
                                + " MAX(i.importe) as importebase, MAX(i.importediv) as divisa_importebase, MAX(a.divisa) as divisa, 'N' AS tipoRegIva, "
                                + " MAX(COALESCE(ret.tipo_ret,0.00)) as retenciontpc, MAX(" + DB.SQLNvl("ret.retencio", 0) + ") as importeretencion ,MAX(" + DB.SQLNvl("ret.retdiv", 0) + ") as divisa_importeretencion, "
                                + " MAX(i.importe) - MAX(" + DB.SQLNvl("ret.retencio", 0) + ") as total, MAX(i.importe) - MAX(" + DB.SQLNvl("ret.retdiv", 0) + ") as divisa_total, '' as tipo_iva, " + DB.SQLFalse() + " as comunitari, "
                                + DB.SQLString(0.00M) + " as ivatpc, " + DB.SQLString(0.00M) + " as importeiva, " + DB.SQLString(0.00M) + " as divisa_importeiva, "
                                + DB.SQLString(0.00M) + " as recargotpc, " + DB.SQLString(0.00M) + " as importerecargo, " + DB.SQLString(0.00M) + " as divisa_importerecargo "
                                + (this._Incluir_GUIDS ? ", MAX(i.guid_id) as guid_id, MAX(i.created) as created, MAX(i.modified) as modified " : "")
                                + " FROM " + DB.SQLDatabase("", "iva_exen") + " i "
                                + " INNER JOIN " + DB.SQLDatabase("", "asientos") + " a ON i.empresa = a.empresa AND i.asi = a.asi "
                                + " LEFT JOIN " + DB.SQLDatabase("", "c_albcom") + " c ON c.empresa = i.empresa AND c.factura = i.factura AND c.proveedor = i.cuenta "
                                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "previs") + " p ON i.empresa = p.empresa AND i.cuenta = p.proveedor AND i.factura = p.factura "
                                + " and p.periodo = " + (!TrabajaConEjercicioPartido ? "'@EJERCICIO' " : DB.SQLString(this._cAny))
                                + " LEFT JOIN " + DB.SQLDatabase("", "retreper") + " ret ON ret.empresa = i.empresa and ret.cuenta = i.cuenta and ret.numfra = i.factura "
                                + " LEFT JOIN " + DB.SQLDatabase("", "proveed") + " pro ON pro.codigo = i.cuenta "
                                + " INNER JOIN " + DB.SQLDatabase("", "cuentas") + " cue ON cue.codigo = i.cuenta "
                                + " WHERE " + EW_GLOBAL._Consolida("i.Empresa") + " "
                                + this._Filtro_Fecha(this._Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "i", "fecha") + " "
                                + this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Proveedor, "i", "cuenta", Clases.Listados._Operador_Condicional.And) + " "
                                + this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "tipopag", Clases.Listados._Operador_Condicional.And) + " "
                                + this._DivisaConfig.ObtenerFiltroDivisa("divisa", "a") + " "
                                + (this._Fecha_Ultima_Sincro != null ? " AND i.modified >= " + DB.SQLString(this._Fecha_Ultima_Sincro) + " " : " ")
                                + " AND i.tipo = " + DB.SQLString(tcTipoTXTIva)
                                + "  GROUP BY i.empresa, i.asi";
            // The query runs for every selected exercise; the EJERCICIO column used below comes
            // from this call.
            DB.SQLExecEjer(lcSelect, ref lcResultado, this._Ejercicios);

            if (lcResultado.Rows.Count > 0)
            {
                foreach (DataRow dr in lcResultado.Rows)
                {
                    // The filter compares EJERCICIO, factura and codigo as quoted text.
                    DataRow[] result = tdtResultado.Select("EJERCICIO = '" + dr["EJERCICIO"]
                                                        + "' AND factura = '" + dr["factura"]
                                                        + "' AND codigo = '" + dr["codigo"] + "' ");
                    nEntresiNo = 0;

                    // When the invoice already has rows, the retention is added back (170 + 30 =
                    // 200). The existing rows already subtract it, so it is not deducted twice.
                    if (result != null && result.Length > 0)
                    {
                        dr["total"] = Convert.ToDecimal(dr["total"]) + Convert.ToDecimal(dr["importeretencion"]);
                        dr["divisa_total"] = Convert.ToDecimal(dr["divisa_total"]) + Convert.ToDecimal(dr["divisa_importeretencion"]);
                    }

                    // The first matching row gets its total increased by the exempt total, and
                    // each later match is set to the running value copied back into dr. With
                    // matches of 121 and 121 and an exempt total of 200, both become 321, and dr
                    // also ends at 321.
                    foreach (DataRow drr in result) //insertarlos con el total
                    {
                        if (nEntresiNo == 0)
                        {
                            drr["total"] = Convert.ToDecimal(drr["total"]) + Convert.ToDecimal(dr["total"]);
                            drr["divisa_total"] = Convert.ToDecimal(drr["divisa_total"]) + Convert.ToDecimal(dr["divisa_total"]);
                        }
                        else
                        {
                            drr["total"] = Convert.ToDecimal(dr["total"]);
                            drr["divisa_total"] = Convert.ToDecimal(dr["divisa_total"]);
                        }

                        dr["total"] = drr["total"];
                        dr["divisa_total"] = drr["divisa_total"];

                        nEntresiNo++;
                    }
                }
                // All exempt rows are appended, matched or not. Merge adds any of their columns
                // that the result lacks.
                tdtResultado.Merge(lcResultado);

            }
        }
        /// <summary>
        /// Función para ajustar el datatable en función de las facturas o líneas con operaciones Intracomunitarias
        /// </summary>
        /// <returns>void, pero tdtResultado pasado por referencia se incluyen los importes de las líneas intracomunitarias.</returns>
        private void _RevisarComunitario(ref DataTable tdtResultado)
        {
            // When the option is off, intra-community VAT is taken out of the totals; each
            // invoice's total is then gathered onto its last row.
            bool llIncluirIVAcomunita = this._Opcion_Logico("lIncluirIVAcomunita");
            string lcFacturaHija = string.Empty;
            int nNumLineas = 0;
            int length = 0;
            decimal nTotalAcumula = 0.0M;
            decimal nTotalDivisaAcumula = 0.0M;
            Dictionary<string, string> dictionarylistaTiposIvasOperacionVenta = new Dictionary<string, string>();

            //Cogemos la lista de los identificadores de los tipos de iva y los cargamos en un diccionario
            dictionarylistaTiposIvasOperacionVenta = this._facturasCompraDA.GetIvasComunitarios().AsEnumerable().ToDictionary(d => d.Field<string>(0), v => v.Field<string>(1));

            //Modificamos el tdtResultado de acuerdo con las columnas de tipo operacion venta para poder imprimir el listado
            tdtResultado.Columns.Add("intracomunitaria", typeof(bool));

            foreach (DataRow ldrLinea in tdtResultado.Rows)
            {
                // With the option off, the VAT is subtracted from the total and zeroed. A line
                // flagged by both tests is not reduced twice, because the second subtraction finds
                // importeiva already zero.
                if (Convert.ToBoolean(ldrLinea["comunitari"]))
                {
                    // ¿incluir iva comunitario/inversion del sujeto pasivo en los importes totales y vencimientos/impagos? No => restar de los totales anteriores
                    if (!llIncluirIVAcomunita)
                    {
                        ldrLinea["total"] = Convert.ToDecimal(ldrLinea["total"]) - Convert.ToDecimal(ldrLinea["importeiva"]);
                        ldrLinea["divisa_total"] = Convert.ToDecimal(ldrLinea["divisa_total"]) - Convert.ToDecimal(ldrLinea["divisa_importeiva"]);
                        ldrLinea["importeiva"] = decimal.Zero;
                        ldrLinea["divisa_importeiva"] = decimal.Zero;
                    }
                    ldrLinea["intracomunitaria"] = true;
                }

                if (dictionarylistaTiposIvasOperacionVenta.ContainsValue(Convert.ToString(ldrLinea["tipo_iva"])))
                {
                    // ¿incluir iva comunitario/inversion del sujeto pasivo en los importes totales y vencimientos/impagos? No => restar de los totales anteriores
                    if (!llIncluirIVAcomunita)
                    {
                        ldrLinea["total"] = Convert.ToDecimal(ldrLinea["total"]) - Convert.ToDecimal(ldrLinea["importeiva"]);
                        ldrLinea["divisa_total"] = Convert.ToDecimal(ldrLinea["divisa_total"]) - Convert.ToDecimal(ldrLinea["divisa_importeiva"]);
                        ldrLinea["importeiva"] = decimal.Zero;
                        ldrLinea["divisa_importeiva"] = decimal.Zero;
                    }
                    ldrLinea["intracomunitaria"] = true;
                }
            }

            // Second pass: the totals of rows followed by the same invoice are accumulated into
            // the run's last row. If the first of three lines has VAT 21 removed, the totals go
            // from -21, 0 and 121 to 0, 0 and 100.
            length = tdtResultado.Rows.Count;

            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    if (tdtResultado.Rows[i].Field<string>("EJERCICIO") + tdtResultado.Rows[i].Field<string>("empresa") + tdtResultado.Rows[i].Field<string>("codigo") + tdtResultado.Rows[i].Field<string>("factura") != (lcFacturaHija))
                    {
                        nNumLineas = 1;
                        lcFacturaHija = tdtResultado.Rows[i].Field<string>("EJERCICIO") + tdtResultado.Rows[i].Field<string>("empresa") + tdtResultado.Rows[i].Field<string>("codigo") + tdtResultado.Rows[i].Field<string>("factura");
                    }
                    else
                    {
                        nNumLineas++;
                    }

                    // The run test matches the one in datatableFinalImprovement; the accumulators
                    // are reset only after a run's last row.
                    if (i + 1 < length
                        && lcFacturaHija == (tdtResultado.Rows[i + 1].Field<string>("EJERCICIO") + tdtResultado.Rows[i + 1].Field<string>("empresa") + tdtResultado.Rows[i + 1].Field<string>("codigo") + tdtResultado.Rows[i + 1].Field<string>("factura")))
                    {
                        //acumulamos el total sin iva
                        nTotalAcumula = nTotalAcumula + Convert.ToDecimal(tdtResultado.Rows[i]["total"]);
                        nTotalDivisaAcumula = nTotalDivisaAcumula + Convert.ToDecimal(tdtResultado.Rows[i]["divisa_total"]);
                        //Añadimos el total a la proxima linea
                        //pongo a 0 los total en todas excepto en ultima linea de la misma factura
                        tdtResultado.Rows[i]["total"] = 0;
                        tdtResultado.Rows[i]["divisa_total"] = 0;
                    }
                    else
                    {
                        //le añadimos el sumatorio 
                        tdtResultado.Rows[i]["total"] = Convert.ToDecimal(tdtResultado.Rows[i]["total"]) + nTotalAcumula;
                        tdtResultado.Rows[i]["divisa_total"] = Convert.ToDecimal(tdtResultado.Rows[i]["divisa_total"]) + nTotalDivisaAcumula;
                        //ponemos a cero el sumatorio intermedio
                        nTotalAcumula = decimal.Zero;
                        nTotalDivisaAcumula = decimal.Zero;

                    }
                }
            }
        }

        #region Metodos Protegidos
        /// <summary>
        /// Gives the tipoRegIva select fragment, ending in a comma because columns follow. The
        /// exempt and non-posted rows set the same tag, and _DataTable removes the column at the
        /// end.
        /// </summary>
        protected string _getSelectSeparar()
        {
            string lcSelect = string.Empty;

            lcSelect += "'N' AS tipoRegIva,";

            return lcSelect;
        }

        /// <summary>
        /// Función para obtener el campo recc y los filtros correspondientes
        /// </summary>
        /// <returns>Filtro SQL de recc</returns>
        protected string _getFiltroRECC(string tcPrefijo = "p", bool tlCoalesce = false)
        {
            // Option value 0 keeps recc = 1 and 1 keeps recc = 0; 2 or any other value adds
            // nothing. In the forecast branch a non-empty result also requires a matching forecast
            // (p.factura IS NOT NULL). With tlCoalesce, a null recc counts as 0.
            string lcSelect = string.Empty;

            switch (_Opcion_Entero("nAcogidosNoacogido"))
            {
                case 0: //Solo acogidos
                    if (tlCoalesce)
                        lcSelect += " AND COALESCE(" + tcPrefijo + ".recc,0) = 1";
                    else
                        lcSelect += " AND " + tcPrefijo + ".recc = 1";
                    break;
                case 1: //Solo no acogidos
                    if (tlCoalesce)
                        lcSelect += " AND COALESCE(" + tcPrefijo + ".recc,0) = 0";
                    else
                        lcSelect += " AND " + tcPrefijo + ".recc = 0";
                    break;
                case 2: //Todos
                    break;
            }

            return lcSelect;
        }
        #endregion
    }
}
