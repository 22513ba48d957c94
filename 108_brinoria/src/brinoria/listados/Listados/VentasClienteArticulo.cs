/*
 * Builds a sales listing of delivery-note lines ordered by article, client or family. It reads the
 * user's options to choose the report design, the columns, captions, masks and navigation buttons,
 * and reshapes the detail table that the base class returns. _DataTable first writes extra entries
 * into _Opciones for the base query, keeps the resulting table in _RefDtVentasDetalle and then
 * hands it to one private builder. The builder is chosen by the order option (0 article, 1 client,
 * 2 family), the Agrupado flag, the monthly flag and the sales-and-promotions flag. Builders group
 * and sort the rows, call ExtensionesListados.__Agrupar or __Totalizar for subtotal and total
 * rows, then label those rows and fill multiejercicio. _GoogleMaps reads the table kept in
 * _RefDtVentasDetalle, so _DataTable must run first, and several builders rename blank article or
 * family rows inside that same table object.
 */
using brinoria.cliente;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.listados.Clases.Listados;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Every layout decision below branches on options read by name through _Opcion_Logico and
    /// _Opcion_Entero, so those names must match the option keys the listing form supplies. The
    /// numeric order option is read as 0 article, 1 client and 2 family throughout, which is the
    /// meaning the _Valid messages give it.
    /// </summary>
    public class VentasClienteArticulo : VentasDetalle
    {
        /// <summary>
        /// Set from option lAgrupadoporejercicio inside _DataTable and read by every builder to
        /// decide whether the year leads the sort and whether subtotals are made per year. It stays
        /// at its default false until _DataTable has run.
        /// </summary>
        private bool _lAgrupadoporejercicio = false;
        //LISTADOSPF-1792. Recoger el datatable de las ventas (para la generación de mapas) al generar los datos del listado
        public DataTable _RefDtVentasDetalle;

        //Propiedad para saber si se aplica el descuento por prnto pago
        private bool _lDescuentoProntoPago = false;
        /// <summary>
        /// Exposes the early-payment flag. When set, _ReportFile picks design opc6 over opc4, the
        /// 'pronto' column, caption and mask are added, and _DataTable calls
        /// FUNCTIONS._CalcularVentasProntoPago. Nothing in this class assigns the flag except this
        /// setter.
        /// </summary>
        public bool _DescuentoProntoPago
        {
            get { return _lDescuentoProntoPago; }
            set { _lDescuentoProntoPago = value; }
        }

        //Indica si el usuario no puede ver el beneficio
        private bool _bNoVerBeneficio;

        //declaración de variables
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        //variable que obtiene la variable torbetro
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        //variable que almacena el número de  dígitos
        private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
        //variable que obtiene lo que devuelve la variable wl_color
        private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

        // variable para el año actual
        private string _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        #region "CONSTRUCTOR"

        /// <summary>
        /// Reads permission option "0015" once, so the value stays fixed for the life of the
        /// instance. It is used only to hide the cost/benefit checkbox in _SetDefaultValues.
        /// </summary>
        public VentasClienteArticulo()
        {
            // [PER-4384]
            _bNoVerBeneficio = Usuario._This._Opcesp("0015");
        }

        #endregion

        #region _ReportFile

        /// <summary>
        /// Chooses the design with a fixed precedence: sales-and-promotions wins over the monthly
        /// layout, which wins over Agrupado. With both lVentasypromociones and lMostrarmesespor
        /// set, opc1 is returned. Examples: Agrupado with order 1 gives opc3. Not grouped with
        /// order 1 and early payment on gives opc6. Not grouped with order 0 or 2 gives opc5.
        /// </summary>
        public override string _ReportFile
        {
            // añadido control de parámetros
            get
            {
                // vFile is assigned on every branch below, so the getter always returns one of the
                // listed design names and never null.
                string vFile;
                int nArticuloClienteFa = _Opcion_Entero("nArticuloClienteFa");
                bool lAgrupado = _Opcion_Logico("lAgrupado");
                bool lVentasypromociones = _Opcion_Logico("lVentasypromociones");
                bool lCostesBeneficios = _Opcion_Logico("lMostrarcostebenefi");

                // Early payment changes the choice only in the ungrouped client branch; every
                // other branch ignores it.
                if (lVentasypromociones)
                    vFile = "list_ventas_cliente_articulo.opc1.report";
                else if (_Opcion_Logico("lMostrarmesespor"))
                    vFile = "list_ventas_cliente_articulo.meses_gen.report";
                else if (lAgrupado)
                {
                    // Any order value other than 0 or 1, family order included, falls through to
                    // opc7.
                    if (nArticuloClienteFa == 0)
                        vFile = "list_ventas_cliente_articulo.opc2.report";
                    else if (nArticuloClienteFa == 1)
                        vFile = "list_ventas_cliente_articulo.opc3.report";
                    else
                        vFile = "list_ventas_cliente_articulo.opc7.report";
                }
                else
                {
                    if (nArticuloClienteFa == 1)
                    {
                        //[PER-7385] Descuento por Pronto Pago.
                        if (_lDescuentoProntoPago)
                            vFile = "list_ventas_cliente_articulo.opc6.report";
                        else
                            vFile = "list_ventas_cliente_articulo.opc4.report";
                    }
                    else
                        vFile = "list_ventas_cliente_articulo.opc5.report";
                }
                return vFile;
            }
        }

        #endregion

        #region _SetColumnCaptions
        //[PER-7127] Descuento por Pronto Pago.
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {

            // Whatever dictionary is passed in is discarded and replaced by this fixed map of
            // column name to header text, which is then handed to the base. The unit and box
            // captions come from _lcDesUnidades and _lcDesCajas, and the price caption depends on
            // _lTorbetro, so the headers follow those settings.
            bool lVentasypromociones = _Opcion_Logico("lVentasypromociones");

            // Keys are result column names and values their header text. The three name columns
            // all read 'Nombre', and each layout lists only one of them.
            tldTranslate = new Dictionary<string, string>
            {
                { "multiejercicio","Ejercicio" },
                { "unidades",_lcDesUnidades.Trim() },
                { "cajasreg", _lcDesCajas.Trim() + " Reg." },
                { "unidadesreg", "Regalos" },
                { "precio", _lTorbetro ? "*Pvp" : "Precio" },
                { "importe", lVentasypromociones ? "Total" : "Importe" },
                { "nombre_articulo", "Nombre" },
                { "nombre_cliente", "Nombre" },
                { "nombre_familia", "Nombre" },
                { "coste_linea", "Coste" },
                { "beneficio_linea", "Beneficio" },
                { "prcbenef_linea", "% Benef." }
            };

            //[PER-7127] Descuento por Pronto Pago.
            if (_lDescuentoProntoPago && !tldTranslate.ContainsKey("pronto"))
                tldTranslate.Add("pronto", "@Dto. P.P.");

            base._SetColumnCaptions(tldTranslate);
        }

        #endregion

        #region _ReportColumns

        /// <summary>
        /// Returns the ordered column names for the current options, with the same branch
        /// precedence as _ReportFile. As a side effect it rebuilds _dicDefEntidades, which ties
        /// some columns to a database, table and key field. _Relacion names a column the key
        /// depends on, as documento depends on serie. The dictionary is replaced on every read, so
        /// it always reflects the options at the last read.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                // añadido control de parámetros
                int nArticuloClienteFa = _Opcion_Entero("nArticuloClienteFa");
                bool lAgrupado = _Opcion_Logico("lAgrupado");
                bool lCostesBeneficios = _Opcion_Logico("lMostrarcostebenefi");


                List<string> tlcColumns = new List<string>();

                // A year column leads every layout only when more than one exercise is selected.
                // The builders fill multiejercicio in every layout.
                if (_Ejercicios.Length > 1)
                    tlcColumns.Add("multiejercicio");
                // This layout is checked first, so while it is selected the Agrupado and monthly
                // flags do not change the columns.
                if (this._Opcion_Logico("lVentasypromociones"))
                {
                    _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    tlcColumns.Add("cliente");
                    tlcColumns.Add("nombre_cliente");
                    tlcColumns.Add("cajas");
                    tlcColumns.Add("unidades");
                    // With _lTorbetro set, the gift-box column is left out. The same setting
                    // changes the price caption in _SetColumnCaptions.
                    if (!_lTorbetro)
                        tlcColumns.Add("cajasreg");
                    tlcColumns.Add("unidadesreg");
                    tlcColumns.Add("precio");
                    tlcColumns.Add("dto");
                    tlcColumns.Add("coste");
                    tlcColumns.Add("importe");

                    return tlcColumns;
                }
                else if (this._Opcion_Logico("lMostrarmesespor"))
                {
                    //Mostramos solo importe o unidades, pero no las 2 cosas
                    bool lbSolounodelos = (this._Opcion_Entero("nImporteUnidadesco") == 1) ? true : false;

                    //Obtenemos la fecha de inicio de periodo para ver los meses a mostrar
                    List<string> tlcMeses = new List<string>() { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
                    // Only the month of the global period start matters here; its year and day
                    // play no part.
                    DateTime ldFechaInicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                    int lnMesInicio = ldFechaInicio.Month;

                    //Comprobamos que tipo d eordenación nos pide el listado
                    if (nArticuloClienteFa == 0)
                    {   //Ordenación por artículo
                        //Definimos las entidades
                        _dicDefEntidades.Add("Artículo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        // Monthly layouts use capitalised, accented names ('Artículo', 'Cliente',
                        // 'Familia', 'Nombre') because the monthly builders create their columns
                        // with exactly these names, unlike the lower-case names of the other
                        // layouts.
                        tlcColumns.Add("Artículo");
                        tlcColumns.Add("Nombre");
                        for (int i = 0; i < 12; i++)
                        {
                            // Rotates the month names so the twelve columns start at the period's
                            // month. With a start in April (4): i = 0 gives index 3 'Abril', i = 8
                            // gives 11 'Diciembre', and i = 9 wraps to 12 % 12 = 0 'Enero'. These
                            // strings must equal the builders' column names.
                            tlcColumns.Add(tlcMeses[(lnMesInicio + i - 1) % 12]);
                        }
                    }
                    else if (nArticuloClienteFa == 1)
                    {
                        //Definimos las entidades
                        _dicDefEntidades.Add("Cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        tlcColumns.Add("Cliente");
                        tlcColumns.Add("Nombre");
                        for (int i = 0; i < 12; i++)
                        {
                            tlcColumns.Add(tlcMeses[(lnMesInicio + i - 1) % 12]);
                        }
                    }
                    else
                    {
                        //Definimos las entidades
                        _dicDefEntidades.Add("Familia", new DefEntidad { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        tlcColumns.Add("Familia");
                        tlcColumns.Add("Nombre");
                        for (int i = 0; i < 12; i++)
                        {
                            tlcColumns.Add(tlcMeses[(lnMesInicio + i - 1) % 12]);
                        }
                    }


                    //Añadir la columna de importe o unidades
                    if (lbSolounodelos)
                        tlcColumns.Add("Unidades");
                    else
                        tlcColumns.Add("Importe");

                    return tlcColumns;

                }
                else if (this._Opcion_Logico("lAgrupado"))
                {
                    // Grouped layouts: order 0 gives one row per article, with size and colour
                    // when _lColor is set. Order 1 gives one row per client document. Any other
                    // value gives family totals.
                    if (nArticuloClienteFa == 0)
                    {   // Artículo
                        // Articles resolve against ARTICULO in GESTION with _Empresa false, unlike
                        // the delivery-note entities further down, which are company-scoped.
                        _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        tlcColumns.Add("articulo");
                        tlcColumns.Add("nombre_articulo");
                        //OMI1554 Si talla, color
                        if (_lColor)
                        {
                            // Size and colour resolve against the COMUNES database. _VentasArtAgru
                            // always keeps talla and color as grouping keys, so the data holds
                            // them whether or not they are listed here.
                            _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                            tlcColumns.Add("talla");
                            tlcColumns.Add("color");
                        }
                        tlcColumns.Add("cajas");
                        tlcColumns.Add("peso");
                        tlcColumns.Add("unidades");
                        tlcColumns.Add("divisa");
                        tlcColumns.Add("importe");
                        tlcColumns.Add("divisa_importe");
                        // Cost, benefit and percentage columns appear only with
                        // lMostrarcostebenefi. Without it, the grouped builders fill these fields
                        // with zeros.
                        if (lCostesBeneficios)
                        {
                            tlcColumns.Add("coste_linea");
                            tlcColumns.Add("beneficio_linea");
                            tlcColumns.Add("prcbenef_linea");
                        }
                        return tlcColumns;

                    }
                    else if (nArticuloClienteFa == 1)
                    {
                        // Cliente

                        _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        // serie and documento point at C_ALBVEN, the delivery-note header.
                        // documento is related to serie because a note is identified by letter and
                        // number together, as in the header join in _VentasYPromociones (empresa,
                        // numero, letra).
                        _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });

                        tlcColumns.Add("cliente");
                        tlcColumns.Add("nombre_cliente");
                        tlcColumns.Add("fecha");
                        tlcColumns.Add("serie");
                        tlcColumns.Add("documento");
                        tlcColumns.Add("divisa");
                        tlcColumns.Add("importe");
                        tlcColumns.Add("divisa_importe");
                        if (lCostesBeneficios)
                        {
                            tlcColumns.Add("coste_linea");
                            tlcColumns.Add("beneficio_linea");
                            tlcColumns.Add("prcbenef_linea");
                        }
                        // For client order, factura is listed last. _VentasCliAgru keeps factura
                        // in its grouping key, so each document row carries its invoice value.
                        tlcColumns.Add("factura");
                        return tlcColumns;
                    }
                    else
                    {// Familia

                        _dicDefEntidades.Add("familia", new DefEntidad { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        tlcColumns.Add("familia");
                        tlcColumns.Add("nombre_familia");
                        tlcColumns.Add("unidades");
                        tlcColumns.Add("divisa");
                        tlcColumns.Add("importe");
                        tlcColumns.Add("divisa_importe");
                        if (lCostesBeneficios)
                        {
                            tlcColumns.Add("coste_linea");
                            tlcColumns.Add("beneficio_linea");
                            tlcColumns.Add("prcbenef_linea");
                        }
                        return tlcColumns;
                    }

                }
                else
                {
                    // Detail layouts list every line of each note. The factura column resolves
                    // against PREVI_CL in COMUNES, company-scoped.
                    _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                    _dicDefEntidades.Add("factura", new DefEntidad { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                    // In detail mode, order 1 (client) starts with article columns. _VentasCliDesg
                    // writes each client's heading, client total and note totals into
                    // nombre_articulo, so the client name appears in that column while ordinary
                    // rows show the article.
                    if (nArticuloClienteFa == 1)
                    { //Artículo
                        _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        tlcColumns.Add("articulo");
                        tlcColumns.Add("nombre_articulo");
                        tlcColumns.Add("fecha");
                        tlcColumns.Add("serie");
                        tlcColumns.Add("documento");
                        tlcColumns.Add("fecha");
                        tlcColumns.Add("codagrup");
                        tlcColumns.Add("cajas");
                        tlcColumns.Add("uniagrup");
                        tlcColumns.Add("unidades");
                        tlcColumns.Add("peso");
                        tlcColumns.Add("divisa");
                        tlcColumns.Add("precio");
                        tlcColumns.Add("divisa_precio");
                        tlcColumns.Add("dto1");
                        tlcColumns.Add("dto2");
                        //[PER-7127] Descuento por Pronto Pago.
                        if (_lDescuentoProntoPago) 
                            tlcColumns.Add("pronto");
                        tlcColumns.Add("importe");
                        tlcColumns.Add("divisa_importe");
                        if (lCostesBeneficios)
                        {
                            tlcColumns.Add("coste_linea");
                            tlcColumns.Add("beneficio_linea");
                            tlcColumns.Add("prcbenef_linea");
                        }
                        tlcColumns.Add("factura");
                    }
                    else
                    {
                        //Desglosado
                        if (nArticuloClienteFa == 0)
                        {
                            //Cliente
                            _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            // Order 0 (article) mirrors this. _VentasArtDesg writes each article's
                            // heading and total labels into nombre_cliente, so detail rows show
                            // the client under the article heading.
                            tlcColumns.Add("cliente");
                            tlcColumns.Add("nombre_cliente");
                            tlcColumns.Add("fecha");
                            tlcColumns.Add("serie");
                            tlcColumns.Add("documento");
                            tlcColumns.Add("fecha");
                            tlcColumns.Add("codagrup");
                            tlcColumns.Add("cajas");
                            tlcColumns.Add("uniagrup");
                            tlcColumns.Add("peso");
                            tlcColumns.Add("unidades");
                            tlcColumns.Add("divisa");
                            tlcColumns.Add("precio");
                            tlcColumns.Add("divisa_precio");
                            tlcColumns.Add("dto1");
                            tlcColumns.Add("dto2");
                            tlcColumns.Add("importe");
                            tlcColumns.Add("divisa_importe");
                            if (lCostesBeneficios)
                            {
                                tlcColumns.Add("coste_linea");
                                tlcColumns.Add("beneficio_linea");
                                tlcColumns.Add("prcbenef_linea");
                            }
                            tlcColumns.Add("factura");
                        }
                        else
                            return _ReportColumns;
                    }
                    return tlcColumns;

                }
            }

        }
        #endregion

        #region _SetColumnMasks
        /// <summary>
        /// Attaches a 'Mascara' extended property to chosen result columns before the base sets its
        /// own masks. Nothing happens until _Resultados holds a table. Percentages get _Mascara_TPC
        /// and the early-payment column the amount mask. In the monthly layout, every month and
        /// total column gets one mask chosen by nImporteUnidadesco.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;
            foreach (DataColumn col in _Resultados.Columns)
            {
                //Puesta la mascara de tipo porcentaje para el prcbenef_linea
                if (col.ColumnName.ToString().Trim() == "prcbenef_linea")
                    col.ExtendedProperties.Add("Mascara", _Mascara_TPC);

                //[PER-7127] Descuento por Pronto Pago.
                if (_lDescuentoProntoPago && col.ColumnName.ToString().Trim() == "pronto")
                    col.ExtendedProperties.Add("Mascara", _Mascara_Importe);

                //Columnas unidades/importe de meses segun opción
                if (this._Opcion_Logico("lMostrarmesespor"))
                {

                    // These names must match the columns the monthly builders create, including
                    // the trailing 'Unidades' or 'Importe' total column.
                    if (col.ColumnName.ToString().Trim() == "Enero" ||
                        col.ColumnName.ToString().Trim() == "Febrero" ||
                        col.ColumnName.ToString().Trim() == "Marzo" ||
                        col.ColumnName.ToString().Trim() == "Abril" ||
                        col.ColumnName.ToString().Trim() == "Mayo" ||
                        col.ColumnName.ToString().Trim() == "Junio" ||
                        col.ColumnName.ToString().Trim() == "Julio" ||
                        col.ColumnName.ToString().Trim() == "Agosto" ||
                        col.ColumnName.ToString().Trim() == "Septiembre" ||
                        col.ColumnName.ToString().Trim() == "Octubre" ||
                        col.ColumnName.ToString().Trim() == "Noviembre" ||
                        col.ColumnName.ToString().Trim() == "Diciembre" ||
                       col.ColumnName.ToString().Trim() == "Unidades" ||
                       col.ColumnName.ToString().Trim() == "Importe")
                    {
                        // Value 0 gives the amount mask and anything else the units mask. The
                        // monthly builders sum units when the value is 1 and amounts otherwise.
                        if (_Opcion_Entero("nImporteUnidadesco") == 0)
                            col.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        else
                            col.ExtendedProperties.Add("Mascara", _Mascara_Unidades);

                    }
                }
            }
            base._SetColumnMasks();
        }

        #endregion

        #region _SetDefaultValues
        /// <summary>
        /// Método que permite modificar valores de controles para posicionar valores por defecto incluso modificar formatos de presentaciones o establecer estados/restricciones múltiples en un rango.
        /// </summary>
        /// <param name="toControlsFiltros">Diccionario con todos los controles instanciados del módulo de filtros cuyo key es su tag asignado.</param>
        /// <param name="toControlsOpciones">Diccionario con todos los controles instanciados del módulo de opciones cuyo key es su tag asignado.</param>        
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base applies its defaults first, so the values set below override them. The
            // order combo starts at index 1 (client order). The handler captures
            // toControlsOpciones through the lambda, so it can reach the Agrupado checkbox later.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones.ContainsKey("cmbArticuloClienteFa"))
            {
                var ldCombo = ((ewcombobox)toControlsOpciones["cmbArticuloClienteFa"]);
                ldCombo.SelectedIndex = 1;
                ldCombo.SelectedValueChanged += (sender, e) => VentasClienteArticulo_SelectedValueChanged(sender, e, toControlsOpciones);
            }
            if (toControlsOpciones.ContainsKey("chMostrarcostebenefi"))
                ((System.Windows.Forms.Control)toControlsOpciones["chMostrarcostebenefi"]).Visible = !_bNoVerBeneficio;  // [PER-4384]
        }

        /// <summary>
        /// Choosing index 2 (family order) ticks Agrupado, because _Valid rejects family order
        /// without it. Moving away from index 2 leaves the checkbox unchanged.
        /// </summary>
        private void VentasClienteArticulo_SelectedValueChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            if (((brinoria.objetos.ewcombobox)toControlsOpciones["cmbArticuloClienteFa"]).SelectedIndex == 2)
            {
                if (toControlsOpciones.ContainsKey("chAgrupado"))
                    ((brinoria.objetos.ewcheckbox)toControlsOpciones["chAgrupado"]).Checked = true;
            }
        }

        #endregion

        #region _Valid

        /// <summary>
        /// Checks option conflicts in sequence and stops at the first one, storing its text in
        /// _Error_Message and returning false. The order of the checks decides which message the
        /// user sees when several conflicts exist. As a side effect it also sets
        /// _lIncluirDescuentoProntoPago, so that field is only current after _Valid has run.
        /// </summary>
        public override bool _Valid()
        {
            //Opciones
            bool lbAgrupado = this._Opcion_Logico("lAgrupado");
            int lnArticuloClienteFam = this._Opcion_Entero("nArticuloClienteFa");
            bool lbVentasYPromociones = _Opcion_Logico("lVentasypromociones");
            bool lbMostrarNotas = _Opcion_Logico("lMostrarnotasalbara");
            bool lbCosteBenef = _Opcion_Logico("lMostrarcostebenefi");
            bool lbMostrarMeses = _Opcion_Logico("lMostrarmesespor");

            //Validación de Ventas y Promociones con ...
            if (lbVentasYPromociones & lbAgrupado)
            {
                this._Error_Message = "Las opciones 'Ventas y promociones' y 'Agrupado' son incompatibles.";
                return false;
            }
            if (lbVentasYPromociones && lnArticuloClienteFam == 1)
            {
                this._Error_Message = "Las opciones 'Ventas y promociones' y 'Orden por Cliente' son incompatibles";
                return false;
            }
            if (lbVentasYPromociones & lbCosteBenef)
            {
                this._Error_Message = "Las opciones 'Ventas y promociones' y 'Mostrar coste beneficio' son incompatibles";
                return false;
            }
            if (lbVentasYPromociones & lbMostrarNotas)
            {
                this._Error_Message = "Las opciones 'Ventas y promociones' y 'Mostrar notas albaranes' son incompatibles";
                return false;
            }

            //Validación Mostrar notas albaranes con ...
            if (lbMostrarNotas && lnArticuloClienteFam == 0)
            {
                // Notes cannot be shown with article order (0). Client order can, as long as the
                // other note rules hold.
                this._Error_Message = "Las opciones 'Mostrar notas albaranes' y 'Ordenar por Articulo' son incompatibles.";
                return false;
            }
            if (lbMostrarNotas & lbAgrupado)
            {
                this._Error_Message = "Las opciones 'Mostrar notas albaranes' y 'Agrupado' son incompatibles.";
                return false;
            }

            //Validación Mostrar Meses Por con ...
            if (lbMostrarMeses & lbVentasYPromociones)
            {
                this._Error_Message = "Las opciones 'Mostrar meses por:' y 'Ventas y promociones' son incompatibles.";
                return false;
            }
            // Precedence is (lbMostrarMeses & lbAgrupado) && order != 2. Monthly plus Agrupado is
            // accepted only for family order, while monthly without Agrupado passes here for any
            // order.
            if (lbMostrarMeses & lbAgrupado && lnArticuloClienteFam != 2)
            {
                this._Error_Message = "Las opciones 'Mostrar meses por:' y 'Agrupado' sólo son compatibles si se selecciona ordenación por 'Familia'.";
                return false;
            }
            if (lbMostrarMeses & lbCosteBenef)
            {
                this._Error_Message = "Las opciones 'Mostrar meses por:' y 'Mostrar coste beneficio' son incompatibles.";
                return false;
            }
            if (lbMostrarMeses & lbMostrarNotas)
            {
                this._Error_Message = "Las opciones 'Mostrar meses por:' y 'Mostrar notas albaranes' son incompatibles.";
                return false;
            }

            //Validación para definir de nuevo Agrupado si se selecciona Familia
            if (lnArticuloClienteFam == 2 && !lbAgrupado)
            {
                this._Error_Message = "La opción 'Agrupado' es obligatoria cuando se indica la opción de 'Orden: Familia'.";
                return false;
            }

            // The ContainsKey test comes first, so a missing option key simply yields false
            // without reading the option.
            _lIncluirDescuentoProntoPago = this._Opciones.ContainsKey("lIncluirdescuentopr") && this._Opcion_Logico("lIncluirdescuentopr", false);
            // Early payment is accepted only with Agrupado and order 1 (client); the two halves
            // amount to "flag set and not (Agrupado and client order)". Examples: flag, Agrupado
            // and order 0 are rejected. Flag, Agrupado and order 1 pass. Flag without Agrupado is
            // rejected for any order.
            if ((_lIncluirDescuentoProntoPago && !lbAgrupado) ||
                (_lIncluirDescuentoProntoPago && lbAgrupado && lnArticuloClienteFam != 1))
            {
                this._Error_Message = "No es posible aplicar el descuento por pronto pago en listados con desglose por líneas." + Environment.NewLine + Environment.NewLine +
                                      "Para aplicar este descuento, debes seleccionar la opción \"Agrupado\" y que el \"Orden\" del listado sea por \"Cliente\".";
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Obtiene el listado de registros para mostrar en un mapa.
        /// </summary>
        /// <param name="tcClave">Diferencia el mapa de dimensión ventas versus unidades</param>
        /// <param name="tcLeyendaHtml">Salida de leyenda para el mapa</param>
        /// <returns></returns>
        public override List<brinoria.listados.Clases.GoogleMaps.Point> _GoogleMaps(string tcClave, out string tcLeyendaHtml)
        {
            // Builds map points for tcClave 'ventas' (amounts) or 'unidades' (units) from the
            // detail table kept by _DataTable. Rows are grouped by client postal code and town,
            // given coordinates from the postal-code table, and assigned a percentage of the
            // overall total, a label and a colour band. tcLeyendaHtml receives an HTML legend
            // whose four bands match the colour thresholds applied at the end. Each early exit
            // returns an empty list.
            List<brinoria.listados.Clases.GoogleMaps.Point> llstTemp = new List<brinoria.listados.Clases.GoogleMaps.Point>();

            // LEYENDA
            tcLeyendaHtml = "<html>";
            tcLeyendaHtml += "	</body>";
            tcLeyendaHtml += "		<style>";
            tcLeyendaHtml += "			.FloatPadding { float:left; padding-left: 10px; padding-right: 10px; }";
            tcLeyendaHtml += "			.Recuadro { float:left; width: 15px; height: 15px; }";
            tcLeyendaHtml += "		</style>";
            tcLeyendaHtml += "		<div style='font-family: Arial; font-size: 14px; text-align: center;'>";
            // Only 'ventas' gets the amount heading in the legend; any other key is labelled as
            // units.
            if (tcClave == "ventas")
                tcLeyendaHtml += "			<div class='FloatPadding'>% Importe de ventas:&nbsp;&nbsp;&nbsp;</div>";
            else
                tcLeyendaHtml += "			<div class='FloatPadding'>% Unidades vendidas:&nbsp;&nbsp;&nbsp;</div>";
            tcLeyendaHtml += "			<div style='float: left;'>";
            tcLeyendaHtml += "				<div class='Recuadro' style='background-color: red;'></div>";
            tcLeyendaHtml += "				<div class='FloatPadding'>de 0 a 25%&nbsp;&nbsp;&nbsp;</div>";
            tcLeyendaHtml += "			</div>    ";
            tcLeyendaHtml += "			<div style='float: left;'>";
            tcLeyendaHtml += "				<div class='Recuadro' style='background-color: orange;'></div>";
            tcLeyendaHtml += "				<div class='FloatPadding'>del 25 al 50%&nbsp;&nbsp;&nbsp;</div>";
            tcLeyendaHtml += "			</div>";
            tcLeyendaHtml += "			<div style='float: left;'>";
            tcLeyendaHtml += "				<div class='Recuadro' style='background-color: yellow;'></div>";
            tcLeyendaHtml += "				<div class='FloatPadding'>del 50 al 75%&nbsp;&nbsp;&nbsp;</div>";
            tcLeyendaHtml += "			</div>";
            tcLeyendaHtml += "			<div style='float: left;'>";
            tcLeyendaHtml += "				<div class='Recuadro' style='background-color: Green;'></div>";
            tcLeyendaHtml += "				<div class='FloatPadding'>m&aacute;s del 75%&nbsp;&nbsp;&nbsp;</div>";
            tcLeyendaHtml += "			</div>";
            tcLeyendaHtml += "		</div>";
            tcLeyendaHtml += "	</body>";
            tcLeyendaHtml += "</html>";

            //Se buscan los códigos postales de la empresa
            Dictionary<string, object> ldRegistro = DB.SQLREGValor("empresa", "codigo", _lcEmpresa, "gestion");
            // The company's own postal code and town replace blanks on client rows below.
            // SQLREGValor reads the empresa row whose codigo equals the current company code.
            string lcCPEmpresa = Convert.ToString(ldRegistro["codpos"]);
            string lcPOEmpresa = Convert.ToString(ldRegistro["poblacion"]);

            // This is the same table object that _DataTable passed to the builders, so edits they
            // made to its rows are visible here. Only clicodpos, clipoblacion, importe and
            // unidades are read.
            DataTable ldtTempVentas = _RefDtVentasDetalle;

            // Starts as an empty table, so an unknown tcClave leaves nothing to sum and ends in
            // the zero-total exit.
            DataTable dtAgrupado = new DataTable();

            //Si no hay ningún código postal y el de la empresa está en blanco damos un mensaje y no mostramos el mapa
            bool lbMensajeVentas = false;
            // Collects the rows with an empty client postal code.
            var rowsAux = ldtTempVentas.Select("clicodpos = '' ");
            // Records whether any row lacks a postal code; it only controls the reminder shown
            // below.
            lbMensajeVentas = rowsAux.Count() > 0;
            // If every row lacks a postal code and the company has none either, nothing could be
            // placed. An empty detail table also passes the first test (0 rows equals 0 rows), so
            // with a blank company code it stops here too.
            if (rowsAux.Count() == ldtTempVentas.Rows.Count &&
                string.IsNullOrWhiteSpace(lcCPEmpresa))
            {

                using (FormBase ldForm = new FormBase())
                    ldForm._MessageBox("No hay registros con código postal y la empresa tiene código postal vacío. No se mostrarán datos.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return new List<brinoria.listados.Clases.GoogleMaps.Point>();
            }

            //Sólo si se muestra la alerta de códigos postales vacíos pondremos el de la empresa  
            if (lbMensajeVentas)
            {
                // Some rows lack a code but a map can still be drawn, so the user is told those
                // sales will be placed at the company's postal code.
                using (FormBase ldForm = new FormBase())
                    ldForm._MessageBox("Recuerde que a las ventas de clientes sin código postal, se les asignará el código postal de la empresa actual.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }


            // Realizar agrupado por dimensiones
            switch (tcClave)
            {
                case "ventas":

                    // First pass builds one row per detail line with its amount. Where the client
                    // code or town is blank after trimming, the company's value takes its place.
                    // __CopyToDataTable turns the projection into a table for the grouping pass.
                    dtAgrupado = (from c in ldtTempVentas.AsEnumerable().AsParallel()
                                  select new
                                  {
                                      importe = Convert.ToDecimal(c["importe"]),
                                      codpos = ((c.Field<string>("clicodpos")).Trim()) != "" ? c.Field<string>("clicodpos") : lcCPEmpresa,
                                      poblacion = ((c.Field<string>("clipoblacion")).Trim()) != "" ? c.Field<string>("clipoblacion") : lcPOEmpresa,
                                  }).__CopyToDataTable();
                    // Second pass drops rows still without a code (blank client and blank company
                    // code), sums per code and town pair, and orders by code then town. Example:
                    // lines of 100 and 50 at the same code and town become one row with total 150.
                    dtAgrupado = (from c in dtAgrupado.AsEnumerable().AsParallel()
                                  where ((c.Field<string>("codpos")).Trim()) != ""
                                  group c by new { codpos = (c.Field<string>("codpos")), poblacion = (c.Field<string>("poblacion")) } into g
                                  select new
                                  {
                                      codpos = g.Key.codpos,
                                      poblacion = g.Key.poblacion,
                                      total = g.Sum(y => y.Field<decimal>("importe"))
                                  }).OrderBy(c => c.codpos).ThenBy(c => c.poblacion).__CopyToDataTable();
                    break;

                case "unidades":
                    // Same two passes as 'ventas', summing the unidades column instead.
                    dtAgrupado = (from c in ldtTempVentas.AsEnumerable().AsParallel()
                                  select new
                                  {
                                      unidades = Convert.ToDecimal(c["unidades"]),
                                      codpos = ((c.Field<string>("clicodpos")).Trim()) != "" ? c.Field<string>("clicodpos") : lcCPEmpresa,
                                      poblacion = ((c.Field<string>("clipoblacion")).Trim()) != "" ? c.Field<string>("clipoblacion") : lcPOEmpresa,
                                  }).__CopyToDataTable();

                    dtAgrupado = (from c in dtAgrupado.AsEnumerable().AsParallel()
                                  where ((c.Field<string>("codpos")).Trim()) != ""
                                  group c by new { codpos = (c.Field<string>("codpos")), poblacion = (c.Field<string>("poblacion")) } into g
                                  select new
                                  {
                                      codpos = g.Key.codpos,
                                      poblacion = g.Key.poblacion,
                                      total = g.Sum(y => y.Field<decimal>("unidades"))
                                  }).OrderBy(c => c.codpos).ThenBy(c => c.poblacion).__CopyToDataTable();
                    break;
            }
            //Sumar los valores;
            decimal ldTotalVentasUnidades = new decimal(0.0);
            // The total covers every grouped row, including rows that later get no coordinates or
            // have a non-positive total, and it is the divisor for all percentages. With an
            // unknown tcClave this sum is 0.
            ldTotalVentasUnidades = dtAgrupado.AsEnumerable().Sum(p => Convert.ToDecimal(p["total"]));

            // A zero total would make the percentage division throw, so the method stops here with
            // a message. The wording depends on tcClave, and an unknown key gets the units
            // wording.
            if (ldTotalVentasUnidades == new decimal(0.0))
            {
                using (FormBase ldForm = new FormBase())
                {
                    string lsMensajeVacio = string.Empty;

                    if (tcClave == "ventas")
                        lsMensajeVacio = "No se puede calcular la distribución de ventas con importes a 0.";
                    else
                        lsMensajeVacio = "No se puede calcular la distribución de ventas con unidades a 0.";
                    ldForm._MessageBox(lsMensajeVacio, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return new List<brinoria.listados.Clases.GoogleMaps.Point>();
            }

            // Repeats until every grouped code has coordinates, the user answers No, or Cancel
            // returns. After Yes, the coordinates are queried again on the next pass, so changes
            // made in the postal-code form are read.
            while (true)
            {
                // Points are rebuilt from scratch on every pass, so a retry never duplicates them.
                llstTemp.Clear();

                DataTable dtLatiLongi = new DataTable();
                // row_number over codigo, ordered by poblacion descending, keeps one row per
                // postal code: the one whose town sorts last. This way the join below cannot
                // multiply a grouped row when a code has several towns.
                string lcQueryLatiLongi = "select codigo,poblacion,lati,longi from (select codigo,poblacion,lati,longi,row_number() over(partition by codigo order by poblacion desc) as roworder from "
                        + DB.SQLDatabase("gestion", "codpos") + " ) temp where roworder = 1";
                DB.SQLExec(lcQueryLatiLongi, ref dtLatiLongi, 0, false);

                // Left join on trimmed codes. Grouped rows without a postal-code match keep empty
                // lati and longi strings, which the loop then treats as missing coordinates.
                DataTable dt = (from v in dtAgrupado.AsEnumerable().AsParallel()
                                join cp in dtLatiLongi.AsEnumerable().AsParallel() on v.Field<string>("codpos").Trim() equals cp.Field<string>("codigo").Trim() into cpostales
                                from itemcpostal in cpostales.DefaultIfEmpty()
                                select new
                                {
                                    codpos = v.Field<string>("codpos"),
                                    poblacion = (v.Field<string>("poblacion")),
                                    total = v.Field<decimal>("total"),
                                    lati = itemcpostal != null ? itemcpostal.Field<string>("lati") : "",
                                    longi = itemcpostal != null ? itemcpostal.Field<string>("longi") : ""
                                }).OrderBy(c => c.codpos).ThenBy(c => c.poblacion).__CopyToDataTable();

                //Elegir latitud y longitud correspondientes a los códigos postales
                string lcCadenaErroresCPs = "";
                string lcPrimerCPConError = "";


                foreach (DataRow row in dt.Rows)
                {
                    // Blank codes are skipped. The earlier where clause has already removed them
                    // from dtAgrupado.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(row["codpos"])))
                        continue;

                    // Both coordinates must be non-blank after trimming; a row with only one of
                    // them is reported as missing.
                    if (Convert.ToString(row["longi"]).Trim() != "" && Convert.ToString(row["lati"]).Trim() != "")
                    {

                        // Only positive totals become points. Zero or negative groups are left off
                        // the map but still count in the overall total.
                        if (decimal.Compare(Convert.ToDecimal(row["total"]), new decimal(0.0)) > 0)
                        {
                            // Coordinates are stored as text. A dot is turned into a comma before
                            // Convert.ToDecimal, which reads the text with the current culture.
                            // Longitude is passed before latitude.
                            brinoria.listados.Clases.GoogleMaps.Point pointRow = new brinoria.listados.Clases.GoogleMaps.Point(
                                Convert.ToString(row["codpos"]),
                                Convert.ToString(row["poblacion"]),
                                Convert.ToDecimal(row["total"]),
                                Convert.ToDecimal(row["longi"].ToString().Trim().Replace(".", ",")),
                                Convert.ToDecimal(row["lati"].ToString().Trim().Replace(".", ","))
                                );
                            llstTemp.Add(pointRow);
                        }
                    }
                    else
                    {
                        // Missing coordinates are listed as 'code - town', one per line. The first
                        // such code is kept so the maintenance form can open on it.
                        lcCadenaErroresCPs += Convert.ToString(row["codpos"]).Trim() + " - " + Convert.ToString(row["poblacion"]).Trim() + "\n";
                        if (string.IsNullOrEmpty(lcPrimerCPConError))
                            lcPrimerCPConError = Convert.ToString(row["codpos"]).Trim();
                    }
                }

                // With no missing coordinates the points are complete and the loop ends.
                if (string.IsNullOrWhiteSpace(lcCadenaErroresCPs))
                    break;

                // The prompt lists every code still lacking coordinates and asks whether to open
                // the postal-code maintenance.
                lcCadenaErroresCPs = "Los siguientes códigos postales no tienen coordenadas:\n\n" + lcCadenaErroresCPs + "\n\n" +
                    "Para poder verlos en el mapa, es necesario que tengan coordenadas.\n\n¿" +
                    " Desea abrir el mantenimiento de códigos postales para cumplimentarlas ?";

                using (FormBase ldForm = new FormBase())
                {
                    bool lbStop = false;

                    // Yes opens the postal-code form for the first missing code and loops again.
                    // No keeps the points found so far and leaves the missing codes off the map.
                    // Cancel discards everything and returns an empty list.
                    switch (ldForm._MessageBox(lcCadenaErroresCPs, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK))
                    {
                        case DialogResult.Yes:
                            // The form is opened on the first missing code with _ForzarShowDialog
                            // set. When the switch ends, the while loop re-reads coordinates.
                            CPostal ldCodPos = new CPostal(lcPrimerCPConError);
                            ldCodPos._ForzarShowDialog = true;
                            ldCodPos._Show();
                            break;
                        case DialogResult.No:
                            lbStop = true;
                            break;
                        case DialogResult.Cancel:
                            llstTemp.Clear();
                            return llstTemp;
                    }
                    // lbStop is needed because a break inside the switch leaves only the switch,
                    // not the while loop.
                    if (lbStop)
                        break;
                }
            }

            // Obtener porcentajes por cada punto.
            foreach (brinoria.listados.Clases.GoogleMaps.Point ldPointRow in llstTemp)
            {
                // Percentage of the full total, rounded to two decimals. Example: a value of 300
                // over a total of 1,200 gives 25.00 (red band), while 301 gives 25.08 (orange).
                // The divisor includes groups that were not mapped, so the shown percentages can
                // add up to less than 100.
                ldPointRow._Porcentaje = FUNCTIONS._Round((ldPointRow._Valor / ldTotalVentasUnidades) * 100, 2);

                // The label shows value and percentage with up to two decimals and no trailing
                // zeros; for example, 300 and 25.00 read 'Importe 300 (25%)'.
                if (tcClave == "ventas")
                {
                    ldPointRow._Etiqueta = string.Format("Importe {0:0.##} ({1:0.##}%)", ldPointRow._Valor, ldPointRow._Porcentaje);
                }
                else
                    ldPointRow._Etiqueta = string.Format("Unidades {0:0.##} ({1:0.##}%)", ldPointRow._Valor, ldPointRow._Porcentaje);



                // Bands: up to 25 red, over 25 to 50 orange, over 50 to 75 yellow, over 75 green.
                // Each boundary belongs to the lower band, as the legend text says.
                if (ldPointRow._Porcentaje <= 25)
                    ldPointRow._ColorMarcador = brinoria.listados.Clases.GoogleMaps.ColorMarcador.Red;
                else if (ldPointRow._Porcentaje > 25 && ldPointRow._Porcentaje <= 50)
                    ldPointRow._ColorMarcador = brinoria.listados.Clases.GoogleMaps.ColorMarcador.Orange;
                else if (ldPointRow._Porcentaje > 50 && ldPointRow._Porcentaje <= 75)
                    ldPointRow._ColorMarcador = brinoria.listados.Clases.GoogleMaps.ColorMarcador.Yellow;
                else if (ldPointRow._Porcentaje > 75)
                    ldPointRow._ColorMarcador = brinoria.listados.Clases.GoogleMaps.ColorMarcador.Green;
            }

            return llstTemp;
        }

        /// <summary>
        /// Offers the two map buttons only when the global wl_googlemaps flag is on and the
        /// sales-and-promotions layout is off. Their keys are exactly the tcClave values
        /// _GoogleMaps handles. In every other case the base's buttons are returned.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsGoogleMaps
        {
            get
            {
                if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_googlemaps")))
                {
                    if (!_Opcion_Logico("lVentasypromociones"))
                    {
                        return new Dictionary<string, string>{
                    {"unidades","Distribución de ventas por unidades"},
                    {"ventas","Distribución de ventas por importe"}
                    };
                    }
                    else
                        return base._NavigateButtonsGoogleMaps;
                }
                else
                    return base._NavigateButtonsGoogleMaps;
            }
        }


        /// <summary>
        /// Rebuilt from the options on every read. Each key is the tcKeyNavigate value that
        /// _Navigate switches on, so the keys must stay in step with its case labels.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {

                //Opciones.
                int lnArticuloClienteFam = this._Opcion_Entero("nArticuloClienteFa");
                bool lnAgrupado = this._Opcion_Logico("lAgrupado");
                bool lbVentasYPromociones = _Opcion_Logico("lVentasypromociones");
                bool lnMostrarMeses = this._Opcion_Logico("lMostrarmesespor");

                // The sales-and-promotions layout gets an empty dictionary, so no navigation
                // button is shown for it.
                if (lbVentasYPromociones) return new Dictionary<string, string>();

                if (lnAgrupado)
                {
                    // Grouped article rows open the article and grouped family rows the family.
                    if (lnArticuloClienteFam == 0)
                    { //Artículo
                        return new Dictionary<string, string> { { "Articulo", "&Ver artículo" } };
                    }
                    else if (lnArticuloClienteFam == 1)
                    { // Cliente
                        // Grouped client order opens the delivery note, except in the monthly
                        // layout. There rows are per client rather than per document, so only the
                        // client can be opened.
                        if (lnMostrarMeses)
                            return new Dictionary<string, string> { { "Clientes", "&Ver cliente" } };
                        else
                            return new Dictionary<string, string> { { "Albaven", "&Ver albarán de venta" } };
                    }
                    else
                    {// Familia
                        return new Dictionary<string, string> { { "Familia", "&Ver familia" } };
                    }

                }
                else
                {
                    // Without Agrupado, the monthly layouts point at their key entity, and every
                    // detail layout opens the note of the clicked line.
                    if (lnMostrarMeses)
                    {
                        if (lnArticuloClienteFam == 0)
                            return new Dictionary<string, string> { { "Articulo", "&Ver artículo" } };
                        else if (lnArticuloClienteFam == 1)
                            return new Dictionary<string, string> { { "Clientes", "&Ver cliente" } };
                        else
                            return new Dictionary<string, string> { { "Familia", "&Ver familia" } };
                    }
                    else
                        return new Dictionary<string, string> { { "Albaven", "&Ver albarán de venta" } };
                }
            }
            set
            {
                base._NavigateButtons = value;
            }

        }

        /// <summary>
        /// Recibe una fila y la pantalla a navegar y en función la navegación abrirá una ficha
        /// </summary>                       
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            #region _Parámetros
            // Opens the record behind the clicked row. A null row or an unknown key does nothing,
            // and each case also does nothing when the code it needs is blank.
            if (trRow == null) return;
            #endregion

            switch (tcKeyNavigate)
            {
                case "Albaven":
                    {
                        // In accounting-adviser mode with billable concepts enabled, note
                        // navigation is refused with a message instead of opening the screen.
                        if (brinoria.@global.EW_GLOBAL._EsAsesorContable && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
                        {
                            FUNCTIONS._MessageBox("En el Asesor Contable esta opción no está disponible.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                            return;
                        }

                        //Se coge empresa, documento, albaran y ejercicio y se navega a la ficha correspondiente
                        string lcDocumento = Convert.ToString(trRow["documento"]);
                        string lcSerie = Convert.ToString(trRow["serie"]);
                        // Inserted 'Total albarán' rows have no documento, so the check below
                        // keeps them from opening a note.
                        string lcEjercicio = Convert.ToString(trRow["ejercicio"]);

                        // Serie is not required, so notes with a blank letter can still be opened.
                        // Arguments go as company, number, letter and year, in that order.
                        if (!string.IsNullOrWhiteSpace(_lcEmpresa) && !string.IsNullOrWhiteSpace(lcDocumento) && !string.IsNullOrWhiteSpace(lcEjercicio))
                        {
                            _Navegar(Pantalla.AlbaVen, new List<string> { _lcEmpresa, lcDocumento, lcSerie, lcEjercicio });
                        }

                        break;
                    }
                // Detail and grouped layouts name the column 'articulo' and the monthly article
                // layout 'Artículo'. The lookup reads whichever exists.
                case "Articulo":
                    {
                        //Se coge el codigo del articulo del registro
                        string lcArticulo = Convert.ToString(trRow.Table.Columns.Contains("articulo") ? trRow["articulo"] : trRow["Artículo"]);

                        if (!string.IsNullOrWhiteSpace(lcArticulo))
                        {
                            _Navegar(Pantalla.Articulo, new List<string> { lcArticulo });
                        }
                        break;
                    }
                case "Clientes":
                    {
                        // The monthly client layout names its column 'Cliente'. DataRow column
                        // lookup falls back to a case-insensitive match, so 'cliente' reads it
                        // too. The same holds for 'familia' and the monthly 'Familia' column.
                        string lcOpcionescli = Convert.ToString(trRow["cliente"]);

                        if (!string.IsNullOrWhiteSpace(lcOpcionescli))
                        {
                            _Navegar(Pantalla.Clientes, new List<string> { lcOpcionescli });
                        }


                        break;
                    }
                case "Familia":
                    {
                        //Se coge el codigo de la familia del registro
                        string lcFamilia = Convert.ToString(trRow["familia"]);

                        if (!string.IsNullOrWhiteSpace(lcFamilia))
                        {

                            _Navegar(Pantalla.Familia, new List<string> { lcFamilia });
                        }
                        break;
                    }
                default: break;
            }
        }

        #region _DataTable

        /// <summary>
        /// Writes several _Opciones entries for the base query, gets the detail table from
        /// base._DataTable, optionally recalculates it for early payment, keeps a reference in
        /// _RefDtVentasDetalle and passes it to one builder. Each option entry is written whether
        /// or not its key already exists, overwriting any earlier value.
        /// </summary>
        public override DataTable _DataTable()
        {

            DataTable dtDatos = new DataTable();

            bool lOpcioTxtYPromPret = false;
            int lnOpcionArticuloClienteFam = 1;
            bool lbAgrupado = false;


            // RestarEntregasACuentaClientes and IncluirArtSinCodificar are always forced to true,
            // whatever the caller had set.
            if (this._Opciones.ContainsKey("RestarEntregasACuentaClientes"))
            {
                _Opciones["RestarEntregasACuentaClientes"] = true;
            }
            else
            {
                _Opciones.Add("RestarEntregasACuentaClientes", true);
            }

            // [PER-4553] Opción facturadas: Previsión de facturación y documentos facturados
            if (_Opciones.ContainsKey("Facturadas"))
            {
                // Facturadas defaults to 3 and becomes 1 when lSolodocumentosfact is ticked.
                _Opciones["Facturadas"] = 3;
            }
            else
            {
                _Opciones.Add("Facturadas", 3);
            }
            if (this._Opcion_Logico("lSolodocumentosfact"))
                _Opciones["Facturadas"] = 1;

            if (_Opciones.ContainsKey("IncluirArtSinCodificar"))
            {
                _Opciones["IncluirArtSinCodificar"] = true;
            }
            else
            {
                _Opciones.Add("IncluirArtSinCodificar", true);
            }

            // An empty TipoDoc list is passed on every call, replacing any earlier value.
            List<int> tLsiTipoDoc = new List<int>();

            if (_Opciones.ContainsKey("TipoDoc"))
            {
                _Opciones["TipoDoc"] = tLsiTipoDoc;
            }
            else
            {
                _Opciones.Add("TipoDoc", tLsiTipoDoc);
            }

            // Notes are requested only when lMostrarnotasalbara is on. _Valid allows that option
            // only without sales-and-promotions, article order, Agrupado or the monthly layout.
            bool lMostrarNotas = _Opcion_Logico("lMostrarnotasalbara");
            if (_Opciones.ContainsKey("IncluirNotas"))
                _Opciones["IncluirNotas"] = lMostrarNotas;
            else
                _Opciones.Add("IncluirNotas", lMostrarNotas);

            dtDatos = base._DataTable();


            //[PER-7127] Descuento por Pronto Pago. Calcular ventas con p.pago
            if (_lDescuentoProntoPago)
                FUNCTIONS._CalcularVentasProntoPago(ref dtDatos, _Mascara_Importe, new List<string>() { "codigo_divisa", "divisa_precio", "divisa_importe" });

            // The reference is stored after the early-payment recalculation and before any builder
            // runs, so _GoogleMaps sees the line-level table. Builders that rename blank articles
            // or families change rows of this same object.
            _RefDtVentasDetalle = dtDatos;


            //EWAFP-96
            lnOpcionArticuloClienteFam = _Opcion_Entero("nArticuloClienteFa");
            lbAgrupado = _Opcion_Logico("lAgrupado");
            // Kept in a field because the builders read it directly instead of receiving it as a
            // parameter.
            _lAgrupadoporejercicio = _Opcion_Logico("lAgrupadoporejercic");
            lOpcioTxtYPromPret = _Opcion_Logico("lVentasypromociones");
            bool lbMostrarPor = _Opcion_Logico("lMostrarmesespor");
            // When the global wl_parti flag is on, the result of each monthly builder is passed
            // through ReordenarColumnasEjercicioPartido.
            bool lbSeleccionadoPartido = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_parti"));

            if (lOpcioTxtYPromPret)
            {
                dtDatos = _VentasYPromociones(dtDatos);
            }
            else
            {
                // Orders 0 and 1 are handled in this switch. Case 2 does nothing here; family data
                // is built only in the block after the switch, which requires Agrupado. Family
                // order without Agrupado would return the base table unchanged, a combination
                // _Valid rejects.
                switch (lnOpcionArticuloClienteFam)
                {
                    case 0:
                        {

                            // Article order without Agrupado gives the monthly table when
                            // lMostrarmesespor is on and the line-by-line table otherwise. With
                            // Agrupado it gives per-article totals; _Valid rejects the monthly
                            // option together with Agrupado for article order.
                            if (lbAgrupado == false)
                            {
                                if (lbMostrarPor)
                                {
                                    dtDatos = _VentasArtAgrupadoMeses(dtDatos);

                                    if (lbSeleccionadoPartido)
                                    {
                                        ReordenarColumnasEjercicioPartido(ref dtDatos);
                                    }

                                }
                                else
                                    dtDatos = _VentasArtDesg(dtDatos);
                            }
                            else
                            {
                                dtDatos = _VentasArtAgru(dtDatos);
                            }
                            break;
                        }

                    case 1:
                        {
                            // Client order mirrors article order: monthly or detailed without
                            // Agrupado, per-document totals with it.
                            if (lbAgrupado == false)
                            {
                                if (lbMostrarPor == false)
                                {
                                    dtDatos = _VentasCliDesg(dtDatos);
                                }
                                else
                                {
                                    dtDatos = _VentasCliAgrupadoMeses(dtDatos);

                                    if (lbSeleccionadoPartido)
                                    {
                                        ReordenarColumnasEjercicioPartido(ref dtDatos);
                                    }
                                }
                            }
                            else
                            {
                                dtDatos = _VentasCliAgru(dtDatos);
                            }
                            break;
                        }
                    case 2:
                        {
                            break;
                        }
                }

                // lOpcioTxtYPromPret is always false inside this else branch, so only Agrupado and
                // the family order decide this step.
                if (lOpcioTxtYPromPret == false && lbAgrupado == true)
                {
                    // Family totals become monthly when lMostrarmesespor is on. Family is the only
                    // order for which _Valid allows the monthly layout together with Agrupado.
                    if (lnOpcionArticuloClienteFam == 2)
                    {
                        if (lbMostrarPor)
                        {
                            dtDatos = _VentasFamAgrupadoMeses(dtDatos);

                            if (lbSeleccionadoPartido)
                            {
                                ReordenarColumnasEjercicioPartido(ref dtDatos);
                            }
                        }
                        else
                        {
                            dtDatos = _VentasFamAgru(dtDatos);
                        }
                    }
                }
            }


            return dtDatos;
        }

        #endregion

        /// <summary>
        /// The monthly builders create multiejercicio, the key column and Nombre at ordinals 0 to
        /// 2, with 'Enero' at 3. Each pass moves the column at ordinal 3 to ordinal Count - 3, once
        /// per month before the period's start month. Example: a period starting in April runs
        /// three passes, moving Enero, then Febrero, then Marzo, after which Abril sits at ordinal
        /// 3.
        /// </summary>
        protected void ReordenarColumnasEjercicioPartido(ref DataTable tdtDatos)
        {
            DateTime ldFechaInicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            int lnMesInicio = ldFechaInicio.Month;
            for (int i = 1; i < lnMesInicio; i++)
            {
                tdtDatos.Columns[3].SetOrdinal(tdtDatos.Columns.Count - 3);
            }
        }
        /// <summary>
        /// Devuelve ventas y promociones
        /// </summary>
        /// <param name="tdtVentasDetalle"></param>
        /// <returns></returns>
        private DataTable _VentasYPromociones(DataTable tdtVentasDetalle)
        {
            // Turns detail lines into one row per year, company, article and client, splitting
            // gifted quantities (price 0) from sold ones and costing the gifts at the last cost.
            // Tariff data comes from two queries run over the selected exercises. Lines whose
            // client has a tariff are matched to that tariff's prices, and lines whose client has
            // none are matched to the tariff configured in factucnf for the line's company. The
            // two results are combined, grouped, sorted, subtotalled per article and labelled.
            DataTable dtDatos = new DataTable();
            DataTable dtDatosTemp;
            DataTable dtDatosTemp1;
            DataTable dtDatosAux;
            DataTable dtDatosAux1;


            string swhere = "";
            DataTable dtTarifas = new DataTable();
            DataTable dtFactucnf = new DataTable();

            // The WHERE fragment applies the date filter to the note header (alias cv) and the
            // family, subfamily, brand and article filters to the article table (alias a). The
            // same fragment is reused in both tariff queries.
            swhere += this._Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "cv", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            swhere += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            swhere += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            swhere += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            swhere += this._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "a", "codigo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            string tcAlias;
            // _AplicarIVAIncluido picks the VAT-inclusive price column for pvp.
            if (_AplicarIVAIncluido)
                tcAlias = "P.PVPIVA";
            else
                tcAlias = "P.PVP";
            // Returns distinct article, tariff, price, units per box and last cost for articles
            // sold to clients that have a tariff. With _lTorbetro set, units per box come from the
            // line's uniagrup instead of the article's unicaja. SQLExecEjer runs over _Ejercicios,
            // and the join below reads an EJERCICIO column from its result.
            DB.SQLExecEjer("select distinct p.articulo, p.tarifa, " + tcAlias + " as pvp, " +
                           (_lTorbetro ? "dv.uniagrup" : "a.unicaja") + " as unicaja, dv.codagrup, a.cost_ult1 " +
                           " from " + DB.SQLDatabase("", "c_albven") + " cv inner join " + DB.SQLDatabase("", "d_albven") + " dv on cv.empresa=dv.empresa and cv.numero=dv.numero and cv.letra=dv.letra " +
                           " inner join " + DB.SQLDatabase("", "articulo") + " a on dv.articulo=a.codigo " +
                           " inner join " + DB.SQLDatabase("", "pvp") + " p on p.articulo=dv.articulo inner join " + DB.SQLDatabase("", "clientes") + " c on cv.cliente=c.codigo "
                           + " where " + EW_GLOBAL._Consolida("cv.Empresa", false, false, "") + " and p.tarifa != '' " + swhere
                            + " and c.tarifa != ''"
                              + " order by p.articulo,p.tarifa ", ref dtTarifas, _Ejercicios);


            // Left join on year, article, client tariff and codagrup, so a line keeps its row even
            // without a tariff match. Only lines with an article and a client tariff are kept.
            // Example: 10 units at price 5 with importesiniva 45 give unidades 10, dto 10 × 5 − 45
            // = 5, and with unicaja 4, cajas 2.5. At price 0 the same 10 units count as uniregal
            // 10 and cajasreg 2.5 instead.
            dtDatosTemp = (from c in tdtVentasDetalle.AsEnumerable().AsParallel()
                           join tarifa in dtTarifas.AsEnumerable().AsParallel()
                           on new { ejercicio = c.Field<string>("EJERCICIO"), articulo = c.Field<string>("articulo"), clitarifa = c.Field<string>("clitarifa"), codagrup = c.Field<string>("codagrup") } equals new { ejercicio = tarifa.Field<string>("EJERCICIO"), articulo = tarifa.Field<string>("articulo"), clitarifa = tarifa.Field<string>("tarifa"), codagrup = tarifa.Field<string>("codagrup") } into tarifas
                           from itemtarifa in tarifas.DefaultIfEmpty()
                           where c.Field<string>("articulo").Trim() != "" && c.Field<string>("clitarifa").Trim() != ""
                           select
                              new
                              {
                                  // cost_ult1 and pvp become -1 when no tariff row matched. In the
                                  // later Max over a group, any matched value of 0 or more wins
                                  // over that -1.
                                  EJERCICIO = c.Field<string>("EJERCICIO"),
                                  cliente = c.Field<string>("cliente"),
                                  nombre_cliente = c.Field<string>("nombre_cliente"),
                                  articulo = c.Field<string>("articulo"),
                                  nombre_articulo = c.Field<string>("nombre_articulo"),
                                  uniregal = c.Field<decimal>("precio") == 0 ? c.Field<decimal>("unidades") : 0,
                                  cajasreg = itemtarifa != null && c.Field<decimal>("precio") == 0 && itemtarifa.Field<decimal>("unicaja") != 0 ? c.Field<decimal>("unidades") / itemtarifa.Field<decimal>("unicaja") : 0,
                                  unidades = c.Field<decimal>("precio") != 0 ? c.Field<decimal>("unidades") : 0,
                                  cajas = itemtarifa != null && c.Field<decimal>("precio") != 0 && itemtarifa.Field<decimal>("unicaja") != 0 ? c.Field<decimal>("unidades") / itemtarifa.Field<decimal>("unicaja") : 0,
                                  dto = (c.Field<decimal>("unidades") * c.Field<decimal>("precio")) - c.Field<decimal>("importesiniva"),
                                  cost_ult1 = itemtarifa != null ? itemtarifa.Field<decimal>("cost_ult1") : -1,
                                  pvp = itemtarifa != null ? itemtarifa.Field<decimal>("pvp") : -1,
                                  empresa = c.Field<string>("empresa"),
                              }).OrderBy(c => c.articulo).ThenBy(c => c.cliente).__CopyToDataTable();


            // The second query is read into the same dtTarifas variable once dtDatosTemp has been
            // built from the first. It links tariffs through factucnf.tarifapret and adds
            // f.empresa, so lines are matched by company instead of by client tariff.
            brinoria.db.DB.SQLExecEjer("select distinct p.articulo, p.tarifa, " + tcAlias + " as pvp, " +
                          (_lTorbetro ? "dv.uniagrup" : "a.unicaja") + " as unicaja, dv.codagrup, a.cost_ult1, f.empresa " +
                          " from " + DB.SQLDatabase("", "c_albven") + " cv inner join " + brinoria.db.DB.SQLDatabase("gestion", "d_albven") + " dv on cv.empresa=dv.empresa and cv.numero=dv.numero and cv.letra=dv.letra " +
                          " inner join " + brinoria.db.DB.SQLDatabase("gestion", "articulo") + " a on dv.articulo=a.codigo " +
                          " inner join " + brinoria.db.DB.SQLDatabase("gestion", "pvp") + " p on p.articulo=dv.articulo inner join " + brinoria.db.DB.SQLDatabase("gestion", "factucnf") + " f on p.tarifa=f.tarifapret "
                          + " where " + EW_GLOBAL._Consolida("cv.Empresa", false, false, "") + " and f.tarifapret!='' and p.tarifa != '' " + swhere
                           + " order by p.articulo,p.tarifa", ref dtTarifas, _Ejercicios);


            // Mirror of the first projection for lines whose client has no tariff, joined on
            // company, article, year and codagrup. Between them the two where clauses split the
            // lines on whether clitarifa is blank, and lines with a blank article are in neither.
            dtDatosTemp1 = (from c in tdtVentasDetalle.AsEnumerable().AsParallel()
                            join tarifa in dtTarifas.AsEnumerable().AsParallel()
                            on new { empresa = c.Field<string>("empresa"), articulo = c.Field<string>("articulo"), ejercicio = c.Field<string>("EJERCICIO"), codagrup = c.Field<string>("codagrup") } equals new { empresa = tarifa.Field<string>("empresa"), articulo = tarifa.Field<string>("articulo"), ejercicio = tarifa.Field<string>("EJERCICIO"), codagrup = tarifa.Field<string>("codagrup") } into tarifas
                            from itemtarifa in tarifas.DefaultIfEmpty()
                            where c.Field<string>("articulo").Trim() != "" && c.Field<string>("clitarifa").Trim() == ""
                            select
                               new
                               {
                                   EJERCICIO = c.Field<string>("EJERCICIO"),
                                   cliente = c.Field<string>("cliente"),
                                   nombre_cliente = c.Field<string>("nombre_cliente"),
                                   articulo = c.Field<string>("articulo"),
                                   nombre_articulo = c.Field<string>("nombre_articulo"),
                                   uniregal = c.Field<decimal>("precio") == 0 ? c.Field<decimal>("unidades") : 0,
                                   cajasreg = itemtarifa != null && c.Field<decimal>("precio") == 0 && itemtarifa.Field<decimal>("unicaja") != 0 ? c.Field<decimal>("unidades") / itemtarifa.Field<decimal>("unicaja") : 0,
                                   unidades = c.Field<decimal>("precio") != 0 ? c.Field<decimal>("unidades") : 0,
                                   cajas = itemtarifa != null && c.Field<decimal>("precio") != 0 && itemtarifa.Field<decimal>("unicaja") != 0 ? c.Field<decimal>("unidades") / itemtarifa.Field<decimal>("unicaja") : 0,
                                   dto = (c.Field<decimal>("unidades") * c.Field<decimal>("precio")) - c.Field<decimal>("importesiniva"),
                                   cost_ult1 = itemtarifa != null ? itemtarifa.Field<decimal>("cost_ult1") : -1,
                                   pvp = itemtarifa != null ? itemtarifa.Field<decimal>("pvp") : -1,
                                   empresa = c.Field<string>("empresa"),
                               }).OrderBy(c => c.articulo).ThenBy(c => c.cliente).ThenBy(c => c.EJERCICIO).__CopyToDataTable();

            // Union over rows of two different tables compares DataRow references, so it acts as a
            // plain concatenation. When one side is empty the other is used as is, and when both
            // are empty the empty second table is used.
            if (dtDatosTemp.Rows.Count > 0 && dtDatosTemp1.Rows.Count > 0)
            {
                 dtDatosAux = dtDatosTemp.AsEnumerable().Union(dtDatosTemp1.AsEnumerable()).CopyToDataTable();
            }
            else
            {
                if (dtDatosTemp.Rows.Count > 0)
                {
                     dtDatosAux = dtDatosTemp;
                }
                else
                {
                     dtDatosAux = dtDatosTemp1;
                }
            }

            // Sums quantities and discount per year, company, article and client, while names and
            // prices take the group maximum. coste is the last cost times the gifted units; for
            // example, cost_ult1 2 and uniregal 6 give coste 12.
            dtDatos = (from v in dtDatosAux.AsEnumerable().AsParallel()
                       group v by new { EJERCICIO = v.Field<string>("EJERCICIO"), empresa = v.Field<string>("empresa"), articulo = v.Field<string>("articulo"), cliente = v.Field<string>("cliente") } into g
                       select new
                       {
                           // The key includes empresa, so the same article and client in two
                           // consolidated companies stay separate rows.
                           EJERCICIO = g.Key.EJERCICIO,
                           empresa = g.Key.empresa,
                           cliente = g.Key.cliente,
                           nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                           articulo = g.Key.articulo,
                           nombre_articulo = g.Max(y => y.Field<string>("nombre_articulo")),
                           uniregal = g.Sum(y => y.Field<decimal>("uniregal")),
                           cajasreg = g.Sum(y => y.Field<decimal>("cajasreg")),
                           unidades = g.Sum(y => y.Field<decimal>("unidades")),
                           cajas = g.Sum(y => y.Field<decimal>("cajas")),
                           pvp = g.Max(y => y.Field<decimal>("pvp")),
                           dto = g.Sum(y => y.Field<decimal>("dto")),
                           cost_ult1 = g.Max(y => y.Field<decimal>("cost_ult1")),
                           coste = Convert.ToDecimal(g.Max(y => y.Field<decimal>("cost_ult1"))) * g.Sum(y => y.Field<decimal>("uniregal"))
                       }).__CopyToDataTable();
            // Sorting through DefaultView followed by ToTable yields a new, ordered table. The
            // year leads only when grouping by year is requested.
            if (_lAgrupadoporejercicio)
            {
                dtDatos.DefaultView.Sort = "EJERCICIO asc, articulo asc, cliente asc";
            }
            else
            {
                dtDatos.DefaultView.Sort = "articulo asc, cliente asc, EJERCICIO asc ";
            }
            dtDatos = dtDatos.DefaultView.ToTable();
            // These are the columns passed to __Agrupar for subtotals.
            List<string> columnnasTotal = new List<string> { "cajas", "unidades", "cajasreg", "unidadesreg", "dto", "importe" };
            string lsTotalCampo = string.Empty;
            // Per-year grouping is used only with lAgrupadoporejercicio, more than one exercise
            // and at least one row. __Agrupar then gets the prefix 'titulo', and titulo1 and
            // titulo2 are read afterwards for the year and label.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dtDatos.Rows.Count > 0)
            {

                List<string> columAgrup = new List<string> { "EJERCICIO", "articulo" };
                List<string> columDesc = new List<string> { "EJERCICIO", "nombre_articulo" };
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, columAgrup, columDesc, columnnasTotal, true, "titulo", true);
                lsTotalCampo = "titulo1";

            }
            else
            {
                // The single-year path groups by article alone. lsTotalCampo names the column
                // whose value is later copied into multiejercicio.
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, "articulo", "nombre_articulo", columnnasTotal, true, true, false);
                lsTotalCampo = "EJERCICIO";

            }



            dtDatos.Columns.Add("multiejercicio", typeof(string));
            bool llFlagGrupo = false;
            string lsCliente = "";
            foreach (DataRow ldr in dtDatos.Rows)
            {
                // Bold rows are taken in pairs. The first of a pair is the heading and gets the
                // article name in nombre_cliente; the second is the closing total and gets 'TOTAL
                // ' plus that name. llFlagGrupo toggles on each bold row, so the labels depend on
                // bold rows alternating heading and total.
                if (ldr["bold"] != DBNull.Value && Convert.ToBoolean(ldr["bold"]))
                {
                    if (!llFlagGrupo)
                    {
                        llFlagGrupo = true;
                        ldr["nombre_cliente"] = ldr["nombre_articulo"];
                        lsCliente = Convert.ToString(ldr["nombre_cliente"]);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(lsCliente))
                            ldr["nombre_cliente"] = "TOTAL " + lsCliente;
                        llFlagGrupo = false;
                    }
                }
                // For single-year grouping the year column is copied into multiejercicio. For
                // per-year grouping titulo1 fills multiejercicio and titulo2 is written into
                // nombre_cliente.
                switch (lsTotalCampo)
                {
                    case "EJERCICIO":
                        ldr["multiejercicio"] = ldr["EJERCICIO"];
                        break;
                    case "titulo1":
                        ldr["multiejercicio"] = ldr["titulo1"];
                        ldr["nombre_cliente"] = ldr["titulo2"];
                        break;
                }
            }
            return dtDatos;
        }

        /// <summary>
        /// Agrupa por artículo y muestra sólo el importe o sólo las unidades como opción
        /// </summary>
        /// <param name="tdtVentasDetalle"></param>
        /// <returns></returns>
        private DataTable _VentasArtAgru(DataTable tdtVentasDetalle)
        {
            // Groups lines per year, article, name, size, colour and currency, summing quantities
            // and amounts, and fills the cost and benefit figures only when lMostrarcostebenefi is
            // on (zeros otherwise). It then sorts, adds subtotals or a final total, and recomputes
            // the last row's benefit percentage.
            DataTable dtDatos = tdtVentasDetalle;
            DataRow ldrTemp;

            // Lines with an empty article code are renamed 'Conceptos varios' in the input table
            // itself. They form one named group, and the change is also visible through
            // _RefDtVentasDetalle.
            DataRow[] ldrConceptosVarios = tdtVentasDetalle.Select("articulo = ''");
            if (ldrConceptosVarios.Length > 0)
                foreach (DataRow ldr in ldrConceptosVarios)
                {
                    ldr["nombre_articulo"] = "Conceptos varios";
                }

            //Opciones
            bool lbCosteBenef = _Opcion_Logico("lMostrarcostebenefi");


            // prcbenef_linea per group is benefit over sales without VAT, times 100, or 0 when
            // sales are 0; for example, benefit 30 on sales 120 gives 25.
            dtDatos = (from c in tdtVentasDetalle.AsEnumerable().AsParallel()
                       group c by new { EJERCICIO = c.Field<string>("EJERCICIO"), articulo = c.Field<string>("articulo"), nombre_articulo = c.Field<string>("nombre_articulo"), talla = c.Field<string>("talla"), color = c.Field<string>("color"), divisa = c.Field<string>("divisa") } into g
                       select new
                       {
                           EJERCICIO = g.Key.EJERCICIO,
                           articulo = g.Key.articulo,
                           nombre_articulo = g.Key.nombre_articulo,
                           talla = g.Key.talla,
                           color = g.Key.color,
                           divisa = g.Key.divisa,
                           peso = g.Sum(y => y.Field<decimal>("peso")),
                           cajas = g.Sum(y => y.Field<decimal>("cajas")),
                           unidades = g.Sum(y => y.Field<decimal>("unidades")),
                           importe = g.Sum(y => y.Field<decimal>("importe")),
                           divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                           importesiniva = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("importesiniva")) : 0,
                           coste_linea = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("coste_linea")) : 0,
                           beneficio_linea = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("beneficio_linea")) : 0,
                           prcbenef_linea = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("importesiniva")) != 0 ? (g.Sum(y => y.Field<decimal>("beneficio_linea")) / g.Sum(y => y.Field<decimal>("importesiniva"))) * 100 : .00M : 0.00M
                       }).__CopyToDataTable();
            // The year leads the sort only when grouping by year over more than one exercise.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
            {
                dtDatos.DefaultView.Sort = "EJERCICIO asc, articulo asc, talla asc, color asc ";
            }
            else
            {
                dtDatos.DefaultView.Sort = "articulo asc, talla asc, color asc, EJERCICIO asc ";
            }

            dtDatos = dtDatos.DefaultView.ToTable();

            //Columnas para agrupar los totales
            List<string> columnnasTotal = new List<string> { "peso", "cajas", "unidades", "importe" };
            // importesiniva is totalled along with the cost figures, so the final row can
            // recompute its percentage from summed sales and benefit instead of adding
            // percentages.
            if (lbCosteBenef)
            {
                columnnasTotal.Add("coste_linea");
                columnnasTotal.Add("beneficio_linea");
                columnnasTotal.Add("importesiniva");
            }

            // Si no es todas, añadimos la columna de divisas para saber que columna recoger en diseño
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && (_DivisaConfig._DivisaEspecifica) && (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
                columnnasTotal.Add("divisa_importe");


            // divisa_importe is totalled only for one specific currency that differs from the
            // local wc_moneda; otherwise that column gets no totals.
            string lsTotalCampo = string.Empty;
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dtDatos.Rows.Count > 0)
            {
                List<string> columAgrup = new List<string>();
                List<string> columDesc = new List<string>();
                // With all currencies, subtotals go per year and article. With a single currency
                // they go per year only, so no per-article subtotal rows appear.
                if (_DivisaConfig._DivisaTodas)
                {
                    columAgrup = new List<string> { "EJERCICIO", "articulo" };
                    columDesc = new List<string> { "EJERCICIO", "nombre_articulo" };
                }
                else
                {
                    columAgrup = new List<string> { "EJERCICIO" };
                    columDesc = new List<string> { "EJERCICIO" };
                }
                
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, columAgrup, columDesc, columnnasTotal, true, "titulo", true);
                lsTotalCampo = "titulo1";

            }
            else
            {
                // Si no es todas divisas, no agrupamos con la columna de artículo
                if (_DivisaConfig._DivisaTodas)
                    dtDatos = ExtensionesListados.__Agrupar(dtDatos, "articulo", "nombre_articulo", columnnasTotal, true, true, false);
                else
                    dtDatos = ExtensionesListados.__Totalizar(dtDatos, columnnasTotal, 2, "TOTAL FINAL", _Operacion_Calculo.Suma);
                // Outside per-year grouping, all currencies get per-article subtotals through
                // __Agrupar, and a single currency gets only a 'TOTAL FINAL' row through
                // __Totalizar. In both cases multiejercicio is later copied from EJERCICIO.
                lsTotalCampo = "EJERCICIO";

            }

            //Añadido control para explicar si hay algún factor antes del dato
            if (lbCosteBenef)
            {
                // Only the last row is recomputed, as the grand total, using _TPCBeneficioVenta on
                // its summed sales and benefit; a DBNull in either value gives 0.
                ldrTemp = dtDatos.AsEnumerable().Last();

                if (ldrTemp["importesiniva"] != DBNull.Value && ldrTemp["beneficio_linea"] != DBNull.Value)
                {
                    decimal lnVentaDto = Convert.ToDecimal(ldrTemp["importesiniva"]);
                    decimal lnBeneficioDto = Convert.ToDecimal(ldrTemp["beneficio_linea"]);
                    ldrTemp["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(lnVentaDto, lnBeneficioDto);
                }
                else
                {
                    ldrTemp["prcbenef_linea"] = 0.00M;
                }
            }
            // multiejercicio is added after grouping and filled from whichever column lsTotalCampo
            // names.
            dtDatos.Columns.Add("multiejercicio", typeof(string));
            foreach (DataRow ldr in dtDatos.Rows)
            {
                ldr["multiejercicio"] = ldr[lsTotalCampo];
                // With per-year grouping and all currencies, bold rows take their label from
                // titulo2 into nombre_articulo.
                if (ldr["bold"] != DBNull.Value && Convert.ToBoolean(ldr["bold"]) && lsTotalCampo == "titulo1" && _DivisaConfig._DivisaTodas)
                {
                    ldr["nombre_articulo"] = ldr["titulo2"];
                }
            }
            return dtDatos;
        }

        /// <summary>
        /// Agrupa por cliente y muestra sólo el importe o sólo las unidades como opción
        /// </summary>
        /// <param name="tdtVentasDetalle"></param>
        /// <returns></returns>
        private DataTable _VentasCliAgru(DataTable tdtVentasDetalle)
        {
            // Collapses lines into one row per document. The grouping key holds year, client,
            // name, date, serie, number, invoice and currency, and amounts and cost figures are
            // summed. Sorting, subtotals per client (or per year and client), bold-row labels and
            // the final percentage follow the same pattern as the other grouped builders.
            DataTable dtDatos = tdtVentasDetalle;
            DataRow ldrTemp;

            bool lbCosteBenef = _Opcion_Logico("lMostrarcostebenefi");

            // Because the key includes the document, each output row is a single note, and its
            // summed fields are the totals of that note's lines.
            dtDatos = (from c in tdtVentasDetalle.AsEnumerable().AsParallel()
                       group c by new
                       {
                           EJERCICIO = c.Field<string>("EJERCICIO"),
                           cliente = c.Field<string>("cliente"),
                           nombre_cliente = c.Field<string>("nombre_cliente"),
                           fecha = c.Field<DateTime>("fecha"),
                           serie = c.Field<string>("serie"),
                           documento = c.Field<string>("documento"),
                           factura = c.Field<string>("factura"),
                           divisa = c.Field<string>("divisa")
                       } into g
                       select new
                       {
                           EJERCICIO = g.Key.EJERCICIO,
                           cliente = g.Key.cliente,
                           nombre_cliente = g.Key.nombre_cliente,
                           fecha = g.Key.fecha,
                           serie = g.Key.serie,
                           documento = g.Key.documento,
                           divisa = g.Key.divisa,
                           importe = g.Sum(y => y.Field<decimal>("importe")),
                           divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                           importesiniva = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("importesiniva")) : 0,
                           coste_linea = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("coste_linea")) : 0,
                           beneficio_linea = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("beneficio_linea")) : 0,
                           prcbenef_linea = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("importesiniva")) != 0 ? (g.Sum(y => y.Field<decimal>("beneficio_linea")) / g.Sum(y => y.Field<decimal>("importesiniva"))) * 100 : .00M : 0.00M,
                           factura = g.Key.factura
                       }).__CopyToDataTable();
            // The year leads the sort only with per-year grouping over several exercises. The
            // detail builders test _lAgrupadoporejercicio alone for their sort.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
            {
                dtDatos.DefaultView.Sort = "EJERCICIO asc, cliente asc, fecha asc, serie asc, documento asc ";
            }
            else
            {
                dtDatos.DefaultView.Sort = "cliente asc, fecha asc, serie asc, documento asc, EJERCICIO asc ";
            }

            dtDatos = dtDatos.DefaultView.ToTable();

            //Columnas para agrupar los totales
            List<string> columnnasTotal = new List<string> { "importe" };
            if (lbCosteBenef)
            {
                columnnasTotal.Add("coste_linea");
                columnnasTotal.Add("beneficio_linea");
                columnnasTotal.Add("importesiniva");
            }

            // Si no es todas, añadimos la columna de divisas para saber que columna recoger en diseño
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && (_DivisaConfig._DivisaEspecifica) && (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
                columnnasTotal.Add("divisa_importe");

            string lsTotalCampo = string.Empty;
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dtDatos.Rows.Count > 0)
            {

                List<string> columAgrup = new List<string> { "EJERCICIO", "cliente" };
                List<string> columDesc = new List<string> { "EJERCICIO", "nombre_cliente" };
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, columAgrup, columDesc, columnnasTotal, true, "titulo", true);
                lsTotalCampo = "titulo1";
            }
            else
            {
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, "cliente", "nombre_cliente", columnnasTotal, true, true, false);
                lsTotalCampo = "EJERCICIO";
            }
            dtDatos.Columns.Add("multiejercicio", typeof(string));
            //Añadido control para que ponga en negrita los totales bien.
            bool llFlagGrupo = false;
            string lsCliente = "";
            decimal ventaDto0;
            decimal beneficioDto0;
            foreach (DataRow ldr in dtDatos.Rows)
            {
                // Bold rows pair as heading then total. The heading keeps its own nombre_cliente.
                // The total gets 'TOTAL ' plus that name and, with costs shown, a percentage
                // recomputed from its summed sales and benefit. With per-year grouping, titulo2
                // then replaces the label on both bold rows, overriding the 'TOTAL' text.
                if (ldr["bold"] != DBNull.Value && Convert.ToBoolean(ldr["bold"]))
                {
                    if (!llFlagGrupo)
                    {
                        llFlagGrupo = true;
                        lsCliente = Convert.ToString(ldr["nombre_cliente"]);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(lsCliente))
                            ldr["nombre_cliente"] = "TOTAL " + lsCliente;

                        if (lbCosteBenef)
                        {
                            ventaDto0 = (ldr["importesiniva"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["importesiniva"]);
                            beneficioDto0 = (ldr["beneficio_linea"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["beneficio_linea"]);
                            ldr["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(ventaDto0, beneficioDto0);
                        }

                        llFlagGrupo = false;

                    }
                    if (lsTotalCampo == "titulo1")
                    {
                        ldr["nombre_cliente"] = ldr["titulo2"];
                    }
                }
                // multiejercicio is filled on every row, bold or not.
                ldr["multiejercicio"] = ldr[lsTotalCampo];
            }

            //Añadido control para explicar si hay algún factor antes del dato
            if (lbCosteBenef)
            {
                ldrTemp = dtDatos.AsEnumerable().Last();

                if (ldrTemp["importesiniva"] != DBNull.Value && ldrTemp["beneficio_linea"] != DBNull.Value)
                {
                    decimal lnVentaDto = Convert.ToDecimal(ldrTemp["importesiniva"]);
                    decimal lnBeneficioDto = Convert.ToDecimal(ldrTemp["beneficio_linea"]);
                    ldrTemp["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(lnVentaDto, lnBeneficioDto);
                }
                else
                {
                    ldrTemp["prcbenef_linea"] = 0.00M;
                }
            }
            return dtDatos;
        }

        /// <summary>
        /// Listado desglosado por clientes con totales tipo albarán
        /// </summary>
        /// <param name="tdtVentasDetalle"></param>
        /// <returns></returns>
        private DataTable _VentasCliDesg(DataTable tdtVentasDetalle)
        {
            // Lists every line by client, inserting a 'Total albarán' row after each delivery
            // note's lines and using __Agrupar for client subtotals. Rows are sorted by client,
            // date, serie, number and line, so the lines of one note are contiguous; the running
            // totals below depend on that.
            bool lbCosteBenef = false;

            DataTable dtDatos = tdtVentasDetalle;
            decimal lnVentaDto = 0;
            decimal lnBeneficioDto = 0;
            string lcSerieAnterior = "";
            string lcDocumentoAnterior = "";

            //Opciones
            lbCosteBenef = _Opcion_Logico("lMostrarcostebenefi");

            // Here the year leads the sort whenever lAgrupadoporejercicio is set, even with one
            // exercise, unlike the grouped builders.
            if (_lAgrupadoporejercicio)
            {
                dtDatos.DefaultView.Sort = "EJERCICIO asc, cliente asc, fecha asc, serie asc, documento asc, linia asc ";
            }
            else
            {
                dtDatos.DefaultView.Sort = "cliente asc, fecha asc, serie asc, documento asc, linia asc, EJERCICIO asc ";
            }
            // ToTable returns a new table in sorted order; all later inserts use positions in this
            // new table.
            dtDatos = dtDatos.DefaultView.ToTable();

            //Columnas para agrupar los totales
            List<string> columnnasTotal = new List<string> { "cajas", "unidades", "peso", "importe" };
            if (lbCosteBenef)
            {
                columnnasTotal.Add("coste_linea");
                columnnasTotal.Add("beneficio_linea");
                columnnasTotal.Add("importesiniva");
            }
            // Si no es todas, añadimos la columna de divisas para saber que columna recoger en diseño
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && (_DivisaConfig._DivisaEspecifica) && (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
                columnnasTotal.Add("divisa_importe");

            string lsTotalCampo = string.Empty;
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dtDatos.Rows.Count > 0)
            {
                List<string> columAgrup = new List<string> { "EJERCICIO", "cliente" };
                List<string> columDesc = new List<string> { "EJERCICIO", "nombre_cliente" };
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, columAgrup, columDesc, columnnasTotal, true, "titulo", true);
                lsTotalCampo = "titulo1";
            }
            else
            {
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, "cliente", "nombre_cliente", columnnasTotal, true, true, false);
                lsTotalCampo = "EJERCICIO";
            }

            //Añadido control para explicar si hay algún factor antes del dato
            dtDatos.Columns.Add("multiejercicio", typeof(string));
            bool llFlagGrupo = false;
            string lsCliente = "";
            decimal cajas = 0;
            decimal peso = 0;
            decimal unidades = 0;
            decimal importe = 0;
            decimal divisa_importe = 0;
            decimal importesiniva = 0;
            decimal coste_linea = 0;
            decimal beneficio_linea = 0;
            string lcSerie = "";
            string lcDocumento = "";
            // A manual index is used instead of foreach because rows are inserted while walking
            // the table. i starts at -1 and is increased at the top of each pass, and the
            // condition re-reads Rows.Count, so inserted rows extend the walk.
            int i = -1;

            while (i < dtDatos.Rows.Count - 1)
            {
                i++;
                DataRow ldr = dtDatos.Rows[i];
                if (ldr["bold"] != DBNull.Value && Convert.ToBoolean(ldr["bold"]))
                {
                    if (!llFlagGrupo)
                    {
                        llFlagGrupo = true;
                        // Client heading and total labels go into nombre_articulo, the column
                        // shown under the article heading in this layout.
                        ldr["nombre_articulo"] = ldr["nombre_cliente"];
                        lsCliente = Convert.ToString(ldr["nombre_articulo"]);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(lsCliente))
                            ldr["nombre_articulo"] = "TOTAL " + lsCliente;
                        if (lbCosteBenef)
                        {
                            lnVentaDto = (ldr["importesiniva"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["importesiniva"]);
                            lnBeneficioDto = (ldr["beneficio_linea"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["beneficio_linea"]);
                            ldr["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(lnVentaDto, lnBeneficioDto);
                        }
                        llFlagGrupo = false;
                    }
                    if (lsTotalCampo == "titulo1")
                    {
                        ldr["nombre_articulo"] = ldr["titulo2"];
                    }
                }
                else
                {
                    // Each detail line gets its own percentage from its sales and benefit.
                    if (lbCosteBenef)
                    {
                        lnVentaDto = (ldr["importesiniva"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["importesiniva"]);
                        lnBeneficioDto = (ldr["beneficio_linea"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["beneficio_linea"]);
                        ldr["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(lnVentaDto, lnBeneficioDto);
                    }
                }


                // A DBNull serie or number, as on bold rows, becomes a string of spaces, which
                // counts as blank below. Bold rows therefore neither add to the running note
                // totals nor start a new note.
                lcSerie = ldr["serie"] == DBNull.Value ? String.Empty.PadLeft(2, ' ') : Convert.ToString(ldr["serie"]);
                lcDocumento = ldr["documento"] == DBNull.Value ? String.Empty.PadLeft(10, ' ') : Convert.ToString(ldr["documento"]);

                // A note total is inserted when the previous row belonged to a note and this row's
                // serie or number differs. Example: lines of note A/12, A/12, then A/13; on
                // reaching A/13, a row 'Total albarán A12' with the sums of the two earlier lines
                // is inserted before it. After a bold row the previous values are blank, so no
                // total is inserted there. A client's last note is closed when its bold total row
                // arrives.
                if ((!string.IsNullOrWhiteSpace(lcSerieAnterior) || !string.IsNullOrWhiteSpace(lcDocumentoAnterior)) && (lcSerie != lcSerieAnterior || lcDocumento != lcDocumentoAnterior))
                {
                    // The inserted row carries only the running totals, a label and bold; all its
                    // other columns stay DBNull.
                    DataRow ldrInsertar = dtDatos.NewRow();
                    ldrInsertar["cajas"] = cajas;
                    ldrInsertar["peso"] = peso;
                    ldrInsertar["unidades"] = unidades;
                    ldrInsertar["importe"] = importe;
                    ldrInsertar["divisa_importe"] = divisa_importe;
                    if (lbCosteBenef)
                    {
                        ldrInsertar["coste_linea"] = coste_linea;
                        ldrInsertar["beneficio_linea"] = beneficio_linea;
                        ldrInsertar["importesiniva"] = importesiniva;
                    }
                    ldrInsertar["nombre_articulo"] = "Total albarán " + (lcSerieAnterior + " ").Trim() + lcDocumentoAnterior.Trim();
                    ldrInsertar["bold"] = true;

                    // InsertAt(i) places the total before the current row, pushing that row to i +
                    // 1. The i++ below moves the index back onto it, so the current row, already
                    // held in ldr, is not visited twice and the new total is not re-read.
                    dtDatos.Rows.InsertAt(ldrInsertar, i);
                    cajas = 0;
                    peso = 0;
                    unidades = 0;
                    importe = 0;
                    divisa_importe = 0;
                    coste_linea = 0;
                    beneficio_linea = 0;
                    importesiniva = 0;
                    i++;
                }

                // Only rows with a serie or number add to the running sums. The accumulators were
                // reset to zero after each inserted total.
                if (!string.IsNullOrWhiteSpace(lcSerie) || !string.IsNullOrWhiteSpace(lcDocumento))
                {
                    cajas += Convert.ToDecimal(ldr["cajas"]);
                    peso += Convert.ToDecimal(ldr["peso"]);
                    unidades += Convert.ToDecimal(ldr["unidades"]);
                    importe += Convert.ToDecimal(ldr["importe"]);
                    divisa_importe += Convert.ToDecimal(ldr["divisa_importe"]);

                    if (lbCosteBenef)
                    {
                        coste_linea += Convert.ToDecimal(ldr["coste_linea"]);
                        beneficio_linea += Convert.ToDecimal(ldr["beneficio_linea"]);
                        importesiniva += Convert.ToDecimal(ldr["importesiniva"]);
                    }
                }


                lcSerieAnterior = lcSerie;
                lcDocumentoAnterior = lcDocumento;
            }
            // As in the other builders, the last row's percentage is recomputed from its summed
            // sales and benefit, or set to 0 if either is DBNull.
            if (lbCosteBenef)
            {
                DataRow ldrTemp = dtDatos.AsEnumerable().Last();

                if (ldrTemp["importesiniva"] != DBNull.Value && ldrTemp["beneficio_linea"] != DBNull.Value)
                {
                    lnVentaDto = Convert.ToDecimal(ldrTemp["importesiniva"]);
                    lnBeneficioDto = Convert.ToDecimal(ldrTemp["beneficio_linea"]);
                    ldrTemp["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(lnVentaDto, lnBeneficioDto);
                }
                else
                {
                    ldrTemp["prcbenef_linea"] = 0.00M;
                }
            }
            // multiejercicio is copied after all insertions. Inserted note totals take their value
            // from their own EJERCICIO or titulo1 column, which those rows never set.
            foreach (DataRow ldr in dtDatos.Rows)
            {
                ldr["multiejercicio"] = ldr[lsTotalCampo];
            }
            return dtDatos;

        }

        /// <summary>
        /// Listado desglosado por artículo con totales tipo albarán.
        /// </summary>
        /// <param name="tdtVentasDetalle"></param>
        /// <returns></returns>
        private DataTable _VentasArtDesg(DataTable tdtVentasDetalle)
        {
            // Lists every line by article, with subtotals per article (or per year and article)
            // from __Agrupar, and computes percentages per line and per subtotal. Unlike
            // _VentasCliDesg, it inserts no per-note totals.
            bool lbCosteBenef = false;
            decimal lnVentaDto = 0;
            decimal lnBeneficioDto = 0;

            //Opciones
            lbCosteBenef = _Opcion_Logico("lMostrarcostebenefi");

            DataTable dtDatos = tdtVentasDetalle;
            // Blank article codes are renamed in the input table, as in _VentasArtAgru.
            DataRow[] ldrConceptosVarios = tdtVentasDetalle.Select("articulo = ''");
            if (ldrConceptosVarios.Length > 0)
                foreach (DataRow ldr in ldrConceptosVarios)
                {
                    ldr["nombre_articulo"] = "Conceptos varios";
                }


            if (_lAgrupadoporejercicio)
            {
                dtDatos.DefaultView.Sort = "EJERCICIO asc, articulo asc, fecha asc, serie asc, documento asc, linia asc ";
            }
            else
            {
                dtDatos.DefaultView.Sort = "articulo asc, fecha asc, serie asc, documento asc, linia asc, EJERCICIO asc ";
            }

            dtDatos = dtDatos.DefaultView.ToTable();

            //Columnas para agrupar los totales
            List<string> columnnasTotal = new List<string> { "cajas", "unidades", "peso", "importe" };
            if (lbCosteBenef)
            {
                columnnasTotal.Add("coste_linea");
                columnnasTotal.Add("beneficio_linea");
                columnnasTotal.Add("importesiniva");
            }
            // Si no es todas, añadimos la columna de divisas para saber que columna recoger en diseño
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && (_DivisaConfig._DivisaEspecifica) && (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
                columnnasTotal.Add("divisa_importe");

            string lsTotalCampo = string.Empty;
            // Same per-year condition as the grouped builders: the exercise option, more than one
            // exercise and at least one row.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dtDatos.Rows.Count > 0)
            {
                List<string> columAgrup = new List<string> { "EJERCICIO", "articulo" };
                List<string> columDesc = new List<string> { "EJERCICIO", "nombre_articulo" };
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, columAgrup, columDesc, columnnasTotal, true, "titulo", true);
                lsTotalCampo = "titulo1";
            }
            else
            {
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, "articulo", "nombre_articulo", columnnasTotal, true, true, false);
                lsTotalCampo = "EJERCICIO";

            }

            //Añadido control para explicar si hay algún factor antes del dato
            dtDatos.Columns.Add("multiejercicio", typeof(string));
            bool llFlagGrupo = false;
            string lsCliente = "";
            foreach (DataRow ldr in dtDatos.Rows)
            {
                if (ldr["bold"] != DBNull.Value && Convert.ToBoolean(ldr["bold"]))
                {
                    if (!llFlagGrupo)
                    {
                        llFlagGrupo = true;
                        // An empty heading name becomes 'Concepto vario' only when not grouping by
                        // year, or with one exercise; per-year headings are overwritten from
                        // titulo2 a few lines below anyway.
                        if (!_lAgrupadoporejercicio || _Ejercicios.Count() == 1)
                        {
                            if (string.IsNullOrWhiteSpace(Convert.ToString(ldr["nombre_articulo"])))
                            {
                                ldr["nombre_articulo"] = "Concepto vario";
                            }
                        }
                        // Article heading and total labels go into nombre_cliente, the column this
                        // layout shows under the client heading.
                        ldr["nombre_cliente"] = ldr["nombre_articulo"];
                        lsCliente = Convert.ToString(ldr["nombre_cliente"]);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(lsCliente))
                            ldr["nombre_cliente"] = "TOTAL " + lsCliente;
                        if (lbCosteBenef)
                        {
                            lnVentaDto = (ldr["importesiniva"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["importesiniva"]);
                            lnBeneficioDto = (ldr["beneficio_linea"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["beneficio_linea"]);
                            ldr["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(lnVentaDto, lnBeneficioDto);
                        }
                        llFlagGrupo = false;
                    }
                    if (lsTotalCampo == "titulo1")
                    {
                        ldr["nombre_cliente"] = ldr["titulo2"];
                    }



                }
                else
                {
                    // Each detail line gets its own percentage from its sales and benefit.
                    if (lbCosteBenef)
                    {
                        lnVentaDto = (ldr["importesiniva"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["importesiniva"]);
                        lnBeneficioDto = (ldr["beneficio_linea"] == DBNull.Value) ? 0 : Convert.ToDecimal(ldr["beneficio_linea"]);
                        ldr["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(lnVentaDto, lnBeneficioDto);
                    }
                }
                ldr["multiejercicio"] = ldr[lsTotalCampo];
            }
            //Añadido control para explicar si hay algún factor antes del dato
            if (lbCosteBenef)
            {
                // The last row's percentage is recomputed from its summed sales and benefit, or
                // set to 0 if either is DBNull.
                DataRow ldrTemp = dtDatos.AsEnumerable().Last();

                if (ldrTemp["importesiniva"] != DBNull.Value && ldrTemp["beneficio_linea"] != DBNull.Value)
                {
                    lnVentaDto = Convert.ToDecimal(ldrTemp["importesiniva"]);
                    lnBeneficioDto = Convert.ToDecimal(ldrTemp["beneficio_linea"]);
                    ldrTemp["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(lnVentaDto, lnBeneficioDto);
                }
                else
                {
                    ldrTemp["prcbenef_linea"] = 0.00M;
                }
            }
            return dtDatos;
        }

        /// <summary>
        /// Obtener los totales agrupados por fam
        /// </summary>
        /// <param name="tdtVentasDetalle"></param>
        /// <returns></returns>
        private DataTable _VentasFamAgru(DataTable tdtVentasDetalle)
        {
            // Sums units, amounts and optional cost figures per year, family and currency, and
            // names blank families 'Familia genérica' in the input table. It then sorts, subtotals
            // or totals, and recomputes the last row's percentage like _VentasArtAgru, without
            // keeping size, colour, boxes or weight.
            DataTable dtDatos = tdtVentasDetalle;
            DataRow ldrTemp;



            //Opciones
            bool lbCosteBenef = _Opcion_Logico("lMostrarcostebenefi");

            DataRow[] ldrConceptosVarios = tdtVentasDetalle.Select("familia = ''");
            if (ldrConceptosVarios.Length > 0)
                foreach (DataRow ldr in ldrConceptosVarios)
                {
                    ldr["nombre_familia"] = "Familia genérica";
                }

            // The percentage per family group follows the same rule as in _VentasArtAgru: 0 when
            // sales are 0.
            dtDatos = (from c in tdtVentasDetalle.AsEnumerable().AsParallel()
                       group c by new { EJERCICIO = c.Field<string>("EJERCICIO"), familia = c.Field<string>("familia"), nombre_familia = c.Field<string>("nombre_familia"), divisa = c.Field<string>("divisa") } into g
                       select new
                       {
                           EJERCICIO = g.Key.EJERCICIO,
                           familia = g.Key.familia,
                           nombre_familia = g.Key.nombre_familia,
                           divisa = g.Key.divisa,
                           unidades = g.Sum(y => y.Field<decimal>("unidades")),
                           importe = g.Sum(y => y.Field<decimal>("importe")),
                           divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                           importesiniva = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("importesiniva")) : 0,
                           coste_linea = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("coste_linea")) : 0,
                           beneficio_linea = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("beneficio_linea")) : 0,
                           prcbenef_linea = (lbCosteBenef) ? g.Sum(y => y.Field<decimal>("importesiniva")) != 0 ? (g.Sum(y => y.Field<decimal>("beneficio_linea")) / g.Sum(y => y.Field<decimal>("importesiniva"))) * 100 : .00M : 0.00M
                       }).__CopyToDataTable();
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
            {
                dtDatos.DefaultView.Sort = "EJERCICIO asc, familia asc ";
            }
            else
            {
                dtDatos.DefaultView.Sort = "familia asc, EJERCICIO asc ";
            }
            dtDatos = dtDatos.DefaultView.ToTable();

            //Columnas para agrupar los totales
            List<string> columnnasTotal = new List<string> { "unidades", "importe" };
            if (lbCosteBenef)
            {
                columnnasTotal.Add("coste_linea");
                columnnasTotal.Add("beneficio_linea");
                columnnasTotal.Add("importesiniva");
            }
            // Si no es todas, añadimos la columna de divisas para saber que columna recoger en diseño
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && (_DivisaConfig._DivisaEspecifica) && (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
                columnnasTotal.Add("divisa_importe");

            string lsTotalCampo = string.Empty;
            // With all currencies, per-year subtotals also break by family; with one currency they
            // break by year only.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dtDatos.Rows.Count > 0)
            {
                List<string> columAgrup = new List<string>();
                List<string> columDesc = new List<string>();
                if (_DivisaConfig._DivisaTodas)
                {
                    columAgrup = new List<string> { "EJERCICIO", "familia" };
                    columDesc = new List<string> { "EJERCICIO", "nombre_familia" };
                }
                else
                {
                    columAgrup = new List<string> { "EJERCICIO" };
                    columDesc = new List<string> { "EJERCICIO" };
                }
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, columAgrup, columDesc, columnnasTotal, true, "titulo", true);
                lsTotalCampo = "titulo1";
            }
            else
            {
                // Si no es todas divisas, no agrupamos con la columna de familia
                if (_DivisaConfig._DivisaTodas)
                    dtDatos = ExtensionesListados.__Agrupar(dtDatos, "familia", "nombre_familia", columnnasTotal, true, true, false);
                else
                    dtDatos = ExtensionesListados.__Totalizar(dtDatos, columnnasTotal, 2, "TOTAL FINAL", _Operacion_Calculo.Suma);
                lsTotalCampo = "EJERCICIO";
            }



            //Añadido control para explicar si hay algún factor antes del dato
            if (lbCosteBenef)
            {
                // Final-row percentage recomputed from summed sales and benefit, as in the other
                // grouped builders.
                ldrTemp = dtDatos.AsEnumerable().Last();

                if (ldrTemp["importesiniva"] != DBNull.Value && ldrTemp["beneficio_linea"] != DBNull.Value)
                {
                    decimal lnVentaDto = Convert.ToDecimal(ldrTemp["importesiniva"]);
                    decimal lnBeneficioDto = Convert.ToDecimal(ldrTemp["beneficio_linea"]);
                    ldrTemp["prcbenef_linea"] = FUNCTIONS._TPCBeneficioVenta(lnVentaDto, lnBeneficioDto);
                }
                else
                {
                    ldrTemp["prcbenef_linea"] = 0.00M;
                }
            }

            dtDatos.Columns.Add("multiejercicio", typeof(string));
            //Añadimos a los datos el multiejercicio
            foreach (DataRow ldr in dtDatos.Rows)
            {
                // With per-year grouping and all currencies, bold rows show the titulo2 label in
                // nombre_familia.
                ldr["multiejercicio"] = ldr[lsTotalCampo];
                if (ldr["bold"] != DBNull.Value && Convert.ToBoolean(ldr["bold"]) && lsTotalCampo == "titulo1" && _DivisaConfig._DivisaTodas)
                {
                    ldr["nombre_familia"] = ldr["titulo2"];
                }
            }
            return dtDatos;
        }


        /// <summary>
        /// Obtener los totales agrupados por fam con agrupación por mes
        /// </summary>
        /// <param name="tdtVentasDetalle"></param>
        /// <returns></returns>
        private DataTable _VentasFamAgrupadoMeses(DataTable tdtVentasDetalle)
        {
            // Builds a new table with one row per family and year, twelve month columns and a
            // trailing total of units (nImporteUnidadesco 1) or amounts (any other value). Rows
            // are filled through MonthlyData accumulators keyed by family code plus year. The
            // table is then sorted and gets per-year subtotals or a final 'TOTAL FINAL' row over
            // the month and total columns.
            DataTable dtDatos;


            //Mostramos solo importe o unidades, no las 2 cosas a la vez
            bool lbSolounodelos = (this._Opcion_Entero("nImporteUnidadesco") == 1) ? true : false;

            //Para mostrar familia genérica
            DataRow[] ldrConceptosVarios = tdtVentasDetalle.Select("familia = ''");
            if (ldrConceptosVarios.Length > 0)
                foreach (DataRow ldr in ldrConceptosVarios)
                {
                    ldr["nombre_familia"] = "Familia genérica";
                }

            //Lista de meses disponibles
            List<string> tlcMeses = new List<string>() { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            // tlcMeses doubles as the list of columns to total, so the chosen total column is
            // appended after the twelve months.
            if (lbSolounodelos)
                tlcMeses.Add("Unidades");
            else
                tlcMeses.Add("Importe");

            //Creamos la datatable vacía
            dtDatos = new DataTable();
            // The column order here must match the object arrays added below and the ordinals used
            // by ReordenarColumnasEjercicioPartido.
            dtDatos.Columns.Add("multiejercicio", typeof(string));
            dtDatos.Columns.Add("Familia", typeof(string));
            dtDatos.Columns.Add("Nombre", typeof(string));
            dtDatos.Columns.Add("Enero", typeof(decimal));
            dtDatos.Columns.Add("Febrero", typeof(decimal));
            dtDatos.Columns.Add("Marzo", typeof(decimal));
            dtDatos.Columns.Add("Abril", typeof(decimal));
            dtDatos.Columns.Add("Mayo", typeof(decimal));
            dtDatos.Columns.Add("Junio", typeof(decimal));
            dtDatos.Columns.Add("Julio", typeof(decimal));
            dtDatos.Columns.Add("Agosto", typeof(decimal));
            dtDatos.Columns.Add("Septiembre", typeof(decimal));
            dtDatos.Columns.Add("Octubre", typeof(decimal));
            dtDatos.Columns.Add("Noviembre", typeof(decimal));
            dtDatos.Columns.Add("Diciembre", typeof(decimal));

            if (lbSolounodelos)
                dtDatos.Columns.Add("Unidades", typeof(decimal));
            else
                dtDatos.Columns.Add("Importe", typeof(decimal));

            //  Definimos clase para mapear los datos y los inicializamos
            Dictionary<string, MonthlyData> MapaMeses_x_Familia = new Dictionary<string, MonthlyData>();

            //Iteramos por las filas de la tabla de datos resultado
            foreach (DataRow row in tdtVentasDetalle.Rows)
            {
                //Obtenemos la fecha y rescatamos los datos del mes de esa fecha.
                DateTime fecha = Convert.ToDateTime(row["fecha"]);

                // Obtenemos o (bien) creamos si no existe los datos de la Familia
                MonthlyData lMonthlyDataAux;
                // The key joins family code and year as text, so the same family in two exercises
                // gets two rows; the year goes into the multiejercicio column.
                if (MapaMeses_x_Familia.ContainsKey(row["familia"].ToString() + row["ejercicio"].ToString()))
                {
                    lMonthlyDataAux = MapaMeses_x_Familia[row["familia"].ToString() + row["ejercicio"].ToString()];
                }
                else
                {
                    lMonthlyDataAux = new MonthlyData();
                    lMonthlyDataAux.codigoClave = row["familia"].ToString();
                    // NOMBRE_FAMILIA differs in case from 'nombre_familia' but DataRow lookup
                    // matches it, so the 'Familia genérica' label set above becomes the Nombre.
                    lMonthlyDataAux.nombreClave = row["NOMBRE_FAMILIA"].ToString();
                    lMonthlyDataAux.ejercicio = row["ejercicio"].ToString();
                    MapaMeses_x_Familia.Add(lMonthlyDataAux.codigoClave + row["ejercicio"].ToString(), lMonthlyDataAux);
                }

                //Obtenemos los datos de Importe / Unidades
                if (lbSolounodelos)
                {
                    // Each line adds to the month of its fecha and to the total. Example: 200 on
                    // 15 March adds 200 to marzo and 200 to total.
                    decimal unidades = Convert.ToDecimal(row["unidades"]);

                    //Incrementamos por fecha
                    lMonthlyDataAux.IncrementarValorPorFechaYTotal(fecha, unidades);

                }
                else
                {
                    decimal importe = Convert.ToDecimal(row["importe"]);

                    //Incrementamos por fecha
                    lMonthlyDataAux.IncrementarValorPorFechaYTotal(fecha, importe);

                }
            }

            // Construir la tabla final con los datos
            foreach (MonthlyData lDatos in MapaMeses_x_Familia.Values)
            {
                // Values are positional: year, code, name, January to December, then total,
                // matching the column order created above.
                dtDatos.Rows.Add(new object[] { lDatos.ejercicio, lDatos.codigoClave, lDatos.nombreClave, lDatos.enero, lDatos.febrero,
                                                  lDatos.marzo, lDatos.abril, lDatos.mayo,
                                                  lDatos.junio, lDatos.julio, lDatos.agosto, lDatos.septiembre,
                                                  lDatos.octubre, lDatos.noviembre, lDatos.diciembre, lDatos.total });
            }

            //Ordenamos la tabla final generada
            dtDatos.DefaultView.Sort = "multiejercicio asc, Familia asc, Nombre asc ";
            // Sorting by year first keeps each exercise's rows together for the per-year grouping.
            dtDatos = dtDatos.DefaultView.ToTable();

            //Si está marcada la ordenación por ejercicios y hay más de un ejercicio añadimos el Multiejercicio (ordenando además por ejercicio) y la agrupación correspondiente.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dtDatos.Rows.Count > 0)
            {
                // For per-year grouping, __Agrupar works on multiejercicio. titulo1 is then copied
                // back into multiejercicio on every row, so headings and subtotals show their
                // titles in that column.
                List<string> columAgrup = new List<string>();
                List<string> columDesc = new List<string>();

                //Añadimos agrupación y el campo de descripción por multiejercicio
                columAgrup = new List<string> { "multiejercicio" };
                columDesc = new List<string> { "multiejercicio" };

                //hacemos la agrupación
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, columAgrup, columDesc, tlcMeses, true, "titulo", true);

                //Corregir el multiejercicio para incluir el título
                foreach (DataRow ldrTemp in dtDatos.Rows)
                {
                    ldrTemp["multiejercicio"] = ldrTemp["titulo1"];
                }
            }
            else
            {
                //Hacemos los totales al final 
                dtDatos = ExtensionesListados.__Totalizar(dtDatos, tlcMeses, 1, "TOTAL FINAL", _Operacion_Calculo.Suma);
            }

            return dtDatos;
        }

        /// <summary>
        /// Obtener los totales agrupados por arti con agrupación por mes
        /// </summary>
        /// <param name="tdtVentasDetalle"></param>
        /// <returns></returns>
        private DataTable _VentasArtAgrupadoMeses(DataTable tdtVentasDetalle)
        {
            // Same process as _VentasFamAgrupadoMeses, keyed by article code plus year. Each new
            // key's name is read from the ARTICULO table by code, one query per new key, rather
            // than taken from the line.
            DataTable dtDatos;

            //Mostramos solo importe o unidades, no las 2 cosas a la vez
            bool lbSolounodelos = (this._Opcion_Entero("nImporteUnidadesco") == 1) ? true : false;

            //Para mostrar conceptos varios
            DataRow[] ldrConceptosVarios = tdtVentasDetalle.Select("articulo = ''");
            if (ldrConceptosVarios.Length > 0)
                foreach (DataRow ldr in ldrConceptosVarios)
                {
                    ldr["nombre_articulo"] = "Conceptos varios";
                }

            //Lista de meses disponibles
            List<string> tlcMeses = new List<string>() { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            // Columns match the family version, with 'Artículo' as the key column; that name must
            // match _ReportColumns and _Navigate.
            if (lbSolounodelos)
                tlcMeses.Add("Unidades");
            else
                tlcMeses.Add("Importe");

            //Creamos la datatable vacía
            dtDatos = new DataTable();
            dtDatos.Columns.Add("multiejercicio", typeof(string));
            dtDatos.Columns.Add("Artículo", typeof(string));
            dtDatos.Columns.Add("Nombre", typeof(string));
            dtDatos.Columns.Add("Enero", typeof(decimal));
            dtDatos.Columns.Add("Febrero", typeof(decimal));
            dtDatos.Columns.Add("Marzo", typeof(decimal));
            dtDatos.Columns.Add("Abril", typeof(decimal));
            dtDatos.Columns.Add("Mayo", typeof(decimal));
            dtDatos.Columns.Add("Junio", typeof(decimal));
            dtDatos.Columns.Add("Julio", typeof(decimal));
            dtDatos.Columns.Add("Agosto", typeof(decimal));
            dtDatos.Columns.Add("Septiembre", typeof(decimal));
            dtDatos.Columns.Add("Octubre", typeof(decimal));
            dtDatos.Columns.Add("Noviembre", typeof(decimal));
            dtDatos.Columns.Add("Diciembre", typeof(decimal));

            if (lbSolounodelos)
                dtDatos.Columns.Add("Unidades", typeof(decimal));
            else
                dtDatos.Columns.Add("Importe", typeof(decimal));

            //  Definimos clase para mapear los datos y los inicializamos
            Dictionary<string, MonthlyData> MapaMeses_x_Articulo = new Dictionary<string, MonthlyData>();

            //Iteramos por las filas de la tabla de datos resultado
            foreach (DataRow row in tdtVentasDetalle.Rows)
            {
                //Obtenemos la fecha y rescatamos los datos del mes de esa fecha.
                DateTime fecha = Convert.ToDateTime(row["fecha"]);

                // Obtenemos o (bien) creamos si no existe los datos del articulo
                MonthlyData lMonthlyDataAux;
                if (MapaMeses_x_Articulo.ContainsKey(row["articulo"].ToString() + row["ejercicio"].ToString()))
                {
                    lMonthlyDataAux = MapaMeses_x_Articulo[row["articulo"].ToString() + row["ejercicio"].ToString()];
                }
                else
                {
                    lMonthlyDataAux = new MonthlyData();
                    lMonthlyDataAux.codigoClave = row["articulo"].ToString();
                    // Convert.ToString turns a null result into an empty string, so Trim never
                    // receives null.
                    string lsAux2 = Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", row["articulo"].ToString(), "NOMBRE", "GESTION"));
                    lMonthlyDataAux.nombreClave = lsAux2.Trim();
                    lMonthlyDataAux.ejercicio = row["ejercicio"].ToString();
                    MapaMeses_x_Articulo.Add(lMonthlyDataAux.codigoClave + row["ejercicio"].ToString(), lMonthlyDataAux);
                }

                //Obtenemos los datos de Importe / Unidades
                if (lbSolounodelos)
                {
                    decimal unidades = Convert.ToDecimal(row["unidades"]);

                    //Incrementamos por fecha
                    lMonthlyDataAux.IncrementarValorPorFechaYTotal(fecha, unidades);

                }
                else
                {
                    decimal importe = Convert.ToDecimal(row["importe"]);

                    //Incrementamos por fecha
                    lMonthlyDataAux.IncrementarValorPorFechaYTotal(fecha, importe);

                }
            }

            // Construir la tabla final con los datos
            foreach (MonthlyData lDatos in MapaMeses_x_Articulo.Values)
            {
                // Positional values in the same order as the columns created above.
                dtDatos.Rows.Add(new object[] { lDatos.ejercicio, lDatos.codigoClave, lDatos.nombreClave, lDatos.enero, lDatos.febrero,
                                                  lDatos.marzo, lDatos.abril, lDatos.mayo,
                                                  lDatos.junio, lDatos.julio, lDatos.agosto, lDatos.septiembre,
                                                  lDatos.octubre, lDatos.noviembre, lDatos.diciembre, lDatos.total });
            }

            //Ordenamos la tabla final generada
            dtDatos.DefaultView.Sort = "multiejercicio asc, Artículo asc, Nombre asc ";
            dtDatos = dtDatos.DefaultView.ToTable();

            //Si está marcada la ordenación por ejercicios y hay más de un ejercicio añadimos el Multiejercicio (ordenando además por ejercicio) y la agrupación correspondiente.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dtDatos.Rows.Count > 0)
            {
                // Per-year grouping on multiejercicio, followed by copying titulo1 back, as in the
                // family version.
                List<string> columAgrup = new List<string>();
                List<string> columDesc = new List<string>();

                //Añadimos agrupación y el campo de descripción por multiejercicio
                columAgrup = new List<string> { "multiejercicio" };
                columDesc = new List<string> { "multiejercicio" };

                //hacemos la agrupación
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, columAgrup, columDesc, tlcMeses, true, "titulo", true);

                //Corregir el multiejercicio para incluir el título
                foreach (DataRow ldrTemp in dtDatos.Rows)
                {
                    ldrTemp["multiejercicio"] = ldrTemp["titulo1"];
                }
            }
            else
            {
                //Hacemos los totales al final 
                dtDatos = ExtensionesListados.__Totalizar(dtDatos, tlcMeses, 1, "TOTAL FINAL", _Operacion_Calculo.Suma);
            }

            return dtDatos;
        }

        /// <summary>
        ///  Obtener los totales agrupados por cli con agrupación por mes
        /// </summary>
        /// <param name="tdtVentasDetalle"></param>
        /// <returns></returns>
        private DataTable _VentasCliAgrupadoMeses(DataTable tdtVentasDetalle)
        {
            // Same process keyed by client code plus year. The name is taken from nombre_cliente
            // of the first line seen for each key.
            DataTable dtDatos;

            //Mostramos solo importe o unidades, no las 2 cosas a la vez
            bool lbSolounodelos = (this._Opcion_Entero("nImporteUnidadesco") == 1) ? true : false;

            //Lista de meses disponibles
            List<string> tlcMeses = new List<string>() { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            if (lbSolounodelos)
                tlcMeses.Add("Unidades");
            else
                tlcMeses.Add("Importe");

            //Creamos la datatable vacía
            dtDatos = new DataTable();
            // Columns match the family version, with 'Cliente' as the key column; _Navigate reads
            // it as 'cliente' through DataRow's case-insensitive column lookup.
            dtDatos.Columns.Add("multiejercicio", typeof(string));
            dtDatos.Columns.Add("Cliente", typeof(string));
            dtDatos.Columns.Add("Nombre", typeof(string));
            dtDatos.Columns.Add("Enero", typeof(decimal));
            dtDatos.Columns.Add("Febrero", typeof(decimal));
            dtDatos.Columns.Add("Marzo", typeof(decimal));
            dtDatos.Columns.Add("Abril", typeof(decimal));
            dtDatos.Columns.Add("Mayo", typeof(decimal));
            dtDatos.Columns.Add("Junio", typeof(decimal));
            dtDatos.Columns.Add("Julio", typeof(decimal));
            dtDatos.Columns.Add("Agosto", typeof(decimal));
            dtDatos.Columns.Add("Septiembre", typeof(decimal));
            dtDatos.Columns.Add("Octubre", typeof(decimal));
            dtDatos.Columns.Add("Noviembre", typeof(decimal));
            dtDatos.Columns.Add("Diciembre", typeof(decimal));

            if (lbSolounodelos)
                dtDatos.Columns.Add("Unidades", typeof(decimal));
            else
                dtDatos.Columns.Add("Importe", typeof(decimal));

            //  Definimos clase para mapear los datos y los inicializamos
            Dictionary<string, MonthlyData> MapaMeses_x_Cliente = new Dictionary<string, MonthlyData>();

            //Iteramos por las filas de la tabla de datos resultado
            foreach (DataRow row in tdtVentasDetalle.Rows)
            {
                //Obtenemos la fecha y rescatamos los datos del mes de esa fecha.
                DateTime fecha = Convert.ToDateTime(row["fecha"]);

                // Obtenemos o (bien) creamos si no existe los datos del cliente
                MonthlyData lMonthlyDataAux;
                // The key joins client code and year as text, giving one row per client and
                // exercise.
                if (MapaMeses_x_Cliente.ContainsKey(row["cliente"].ToString() + row["ejercicio"].ToString()))
                {
                    lMonthlyDataAux = MapaMeses_x_Cliente[row["cliente"].ToString() + row["ejercicio"].ToString()];
                }
                else
                {
                    lMonthlyDataAux = new MonthlyData();
                    lMonthlyDataAux.codigoClave = row["cliente"].ToString();
                    lMonthlyDataAux.nombreClave = row["nombre_cliente"].ToString();
                    lMonthlyDataAux.ejercicio = row["ejercicio"].ToString();
                    MapaMeses_x_Cliente.Add(lMonthlyDataAux.codigoClave + row["ejercicio"].ToString(), lMonthlyDataAux);
                }

                //Obtenemos los datos de Importe / Unidades
                if (lbSolounodelos)
                {
                    decimal unidades = Convert.ToDecimal(row["unidades"]);

                    //Incrementamos por fecha
                    lMonthlyDataAux.IncrementarValorPorFechaYTotal(fecha, unidades);
                }
                else
                {
                    decimal importe = Convert.ToDecimal(row["importe"]);

                    //Incrementamos por fecha
                    lMonthlyDataAux.IncrementarValorPorFechaYTotal(fecha, importe);

                }
            }

            // Construir la tabla final con los datos
            foreach (MonthlyData lDatos in MapaMeses_x_Cliente.Values)
            {
                // Positional values in the same order as the columns created above.
                dtDatos.Rows.Add(new object[] { lDatos.ejercicio, lDatos.codigoClave, lDatos.nombreClave, lDatos.enero, lDatos.febrero,
                                                  lDatos.marzo, lDatos.abril, lDatos.mayo,
                                                  lDatos.junio, lDatos.julio, lDatos.agosto, lDatos.septiembre,
                                                  lDatos.octubre, lDatos.noviembre, lDatos.diciembre, lDatos.total});
            }

            //Ordenamos la tabla final generada
            dtDatos.DefaultView.Sort = "multiejercicio asc, Cliente asc, Nombre asc ";
            dtDatos = dtDatos.DefaultView.ToTable();

            //Si está marcada la ordenación por ejercicios y hay más de un ejercicio añadimos el Multiejercicio (ordenando además por ejercicio) y la agrupación correspondiente.
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && dtDatos.Rows.Count > 0)
            {
                // Per-year grouping on multiejercicio, followed by copying titulo1 back, as in the
                // family version.
                List<string> columAgrup = new List<string>();
                List<string> columDesc = new List<string>();

                //Añadimos agrupación y el campo de descripción por multiejercicio
                columAgrup = new List<string> { "multiejercicio" };
                columDesc = new List<string> { "multiejercicio" };

                //hacemos la agrupación
                dtDatos = ExtensionesListados.__Agrupar(dtDatos, columAgrup, columDesc, tlcMeses, true, "titulo", true);

                //Corregir el multiejercicio para incluir el título
                foreach (DataRow ldrTemp in dtDatos.Rows)
                {
                    ldrTemp["multiejercicio"] = ldrTemp["titulo1"];
                }
            }
            else
            {
                //Hacemos los totales al final 
                dtDatos = ExtensionesListados.__Totalizar(dtDatos, tlcMeses, 1, "TOTAL FINAL", _Operacion_Calculo.Suma);
            }

            return dtDatos;
        }


        /// <summary>
        /// Clase usada para acumular los importes o unidades de todos los meses por familia, cliente o artículo
        /// </summary>
        private class MonthlyData
        {
            /// <summary>
            /// Accumulator for one key and year: twelve month totals, an overall total, and the
            /// code, name and year written into the output row. Every amount starts at 0, so months
            /// without sales show 0 rather than DBNull.
            /// </summary>
            public decimal enero = 0, febrero = 0, marzo = 0, abril = 0, mayo = 0, junio = 0, julio = 0, agosto = 0, septiembre = 0, octubre = 0, noviembre = 0, diciembre = 0, total = 0;
            // --- ---
            public string codigoClave = "", nombreClave = "", ejercicio = "";
            // --- ---


            /// <summary>
            /// Incrementa la cantidad (MES)
            /// </summary>
            /// <param name="fecha"></param>
            /// <param name="cantidad"></param>
            public void IncrementarValorPorFechaYTotal(DateTime fecha, decimal cantidad)
            {

                // Adds cantidad to the month of fecha and to total, so total always equals the sum
                // of the twelve months. The default branch is reached only for month 12, since
                // DateTime.Month is always 1 to 12.
                switch (fecha.Month)
                {
                    case 1:
                        this.enero += cantidad;
                        break;
                    case 2:
                        this.febrero += cantidad;
                        break;
                    case 3:
                        this.marzo += cantidad;
                        break;
                    case 4:
                        this.abril += cantidad;
                        break;
                    case 5:
                        this.mayo += cantidad;
                        break;
                    case 6:
                        this.junio += cantidad;
                        break;
                    case 7:
                        this.julio += cantidad;
                        break;
                    case 8:
                        this.agosto += cantidad;
                        break;
                    case 9:
                        this.septiembre += cantidad;
                        break;
                    case 10:
                        this.octubre += cantidad;
                        break;
                    case 11:
                        this.noviembre += cantidad;
                        break;
                    default:
                        this.diciembre += cantidad;
                        break;
                }

                //Incrementamos el contador
                total += cantidad;
            }

        }


    }

}
