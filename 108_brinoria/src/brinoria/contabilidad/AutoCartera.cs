/*
 * Builds a listing of customer collection forecasts from PREVI_CL and splits each forecast's
 * amount into pending, risk, remittance and pagaré columns. _DataTable drives each run. It
 * assembles one SQL SELECT, appends the WHERE pieces from FiltrosAutoCartera and the ORDER BY from
 * OrdenacionAutoCartera, and then works on the rows in memory through RepartirImportes,
 * TotalizarYSubtotalizar and duplicarColumnas. The option flags lEnRemesa, lEnPagare,
 * lNoasignadasenpagar, lPendientesdecobro, lCobradasconriesgos and lDescontadasenremes decide
 * which rows the query keeps, which amount columns get filled and which columns are listed, so
 * those three places must change together. A days-over-term threshold is read from config.ini,
 * edited through a spinner and used to colour rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.db;
using brinoria.botones.Clases;
using brinoria.interficies;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.cliente;
using brinoria.objetos;
using brinoria.formul;
using brinoria.txtbox.UserControls;
using brinoria.botones.Clases;
using brinoria.@global;


namespace brinoria.contabilidad
{
    /// <summary>
    /// Overrides the Listados hooks for columns, captions, widths, masks, default control values,
    /// validation, data and navigation. Filter and option values come from the inherited _Filtros
    /// and _Opciones dictionaries and the _Opcion_Logico and _Opcion_Entero helpers.
    /// </summary>
    public class AutoCartera : Listados
	{
		#region Constructores	

		/// <summary>
		/// Loads the days-over-term threshold once per instance from the [DIAS_EXCESO_COBRO] entry
		/// of config.ini. A null or blank result becomes "0", so until a value is saved the colour
		/// rule matches every row whose diasexc is zero or more.
		/// </summary>
		public AutoCartera()
            : base()
		{
            // The start path is kept in a field because loSpinner_ValueChanged writes the
            // threshold back to the same config.ini.
            tccPathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
            lcDiasExceso = FUNCTIONS.LeerConfigIni("[DIAS_EXCESO_COBRO]", this.tccPathInicio, "config.ini");
            if (String.IsNullOrWhiteSpace(lcDiasExceso))
                lcDiasExceso = "0";
        }

		#endregion

		#region Interficie
        

        /// <summary>
        /// Ignores the passed list and always hides diasexc. The column must stay in the result
        /// because the AnalisisResultados condition tests it, but it is not displayed.
        /// </summary>
        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            base._SetVisibilityColumns(new List<string>() { "diasexc" });
        }

        /// <summary>
		/// Realiza análisis sobre los resultados.
		/// </summary>
		public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
		{
            // Rebuilt on every read from lcDiasExceso, so a new spinner value applies at the next
            // evaluation with no reset. The key is a filter expression on diasexc. With a
            // threshold of "30" it reads "[diasexc] >=30" and gives red text on white to rows
            // whose gap from fec_oper to vencim is 30 days or more.
            get {
                return new Dictionary<string, Dictionary<string, object>> { { "[diasexc] >=" + lcDiasExceso, new Dictionary<string, object> { { "backcolor", Color.White }, { "forecolor", Color.Red } } } };
            }
			set {
                base.AnalisisResultados=value;
            }
		}

        /// <summary>
        /// Archivo impresión.
        /// </summary>
        public override string _ReportFile
        {
            get { return "autocartera.opc1.report"; }
        }

        // Devuelve una lista con las entidades asociadas a un listado
        protected override List<IListadoComunicado> _GetComunicadosByListado()
        {
            // The strings passed match the cliente and vendedor columns of the result.
            return new List<IListadoComunicado>()
            {
                new ComunicadoClientes("cliente"),
                new ComunicadoVendedores("vendedor")
            };
        }

		/// <summary>
		/// Campos que aparecerán como columnas en el resultado del listado.
		/// </summary>
		public override List<string> _ReportColumns
		{
			// Rebuilds _dicDefEntidades on every read before building the column list, so the
			// entity map and the columns are always produced together. Each entry ties a result
			// column to a database, a table and a key field. _Empresa is true for exactly the
			// COMUNES entries.
			get {
                List<string> listaCampos = new List<string>();
                // Se hace aquí al ser un porceso independiente de internacionalizar. Tiene que estar disponible al mismo tiempo
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                _dicDefEntidades.Add("factura", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                // _Relacion links the forecast columns: orden points at factura and periodo at
                // orden. This matches the empresa, periodo, factura and orden fields that
                // _Navigate uses to open a forecast.
                _dicDefEntidades.Add("orden", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "ORDEN", _Relacion = "factura", _Empresa = true });                
                _dicDefEntidades.Add("periodo", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "PERIODO", _Relacion = "orden", _Empresa = true });

                _dicDefEntidades.Add("fpag", new DefEntidad() { _DB = "GESTION", _Tabla = "FPAG", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                _dicDefEntidades.Add("vendedor", new DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // The PREVIOBS chain runs the other way: periodoobs points at ordenobs and
                // facturaobs at periodoobs. It refers to the facturaobs and ordenobs copies that
                // duplicarColumnas adds at the end of _DataTable.
                _dicDefEntidades.Add("ordenobs", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVIOBS", _Campo = "ORDEN", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("periodoobs", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVIOBS", _Campo = "PERIODO", _Relacion = "ordenobs", _Empresa = true });
                _dicDefEntidades.Add("facturaobs", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVIOBS", _Campo = "FACTURA", _Relacion = "periodoobs", _Empresa = true });
                
                listaCampos.Add("vencim");
                listaCampos.Add("cliente");
                listaCampos.Add("nombre");
                listaCampos.Add("factura");
                listaCampos.Add("fraexped");
                listaCampos.Add("referencia");
                listaCampos.Add("orden");
                listaCampos.Add("divisa");
                listaCampos.Add("fec_oper");
                listaCampos.Add("emision");
                listaCampos.Add("fechades");
                listaCampos.Add("cobro");
                listaCampos.Add("impago");
                listaCampos.Add("fpag");
                listaCampos.Add("nomfpag");

                // Each optional amount column is listed under exactly the option combination for
                // which RepartirImportes can write a non-zero value into it. For example,
                // remesa_pen appears only when both lEnRemesa and lPendientesdecobro are on.
                // Change both places together.
                if (_Opcion_Logico("lNoasignadasenpagar", false))
                {
                    listaCampos.Add("pendientes");
                }

                if (_Opcion_Logico("lNoasignadasenpagar", false) && _Opcion_Logico("lCobradasconriesgos", false))
                {
                    listaCampos.Add("riesgo");
                }

                listaCampos.Add("importe_prev");

                if (_Opcion_Logico("lEnRemesa", false) && _Opcion_Logico("lPendientesdecobro", false))
                {
                    listaCampos.Add("remesa_pen");
                }

                if (_Opcion_Logico("lEnRemesa", false))
                {
                    if (_Opcion_Logico("lCobradasconriesgos", false) || _Opcion_Logico("lDescontadasenremes", false))
                    {
                        listaCampos.Add("remesa_ase");
                    }
                }

                if (_Opcion_Logico("lEnPagare", false) && _Opcion_Logico("lPendientesdecobro", false))
                {
                    listaCampos.Add("pagare_pen");
                }

                if (_Opcion_Logico("lEnPagare", false))
                {
                    if (_Opcion_Logico("lCobradasconriesgos", false) || _Opcion_Logico("lDescontadasenremes", false))
                    {
                        listaCampos.Add("pagare_ase");
                    }
                }

                listaCampos.Add("vendedor");
                                
                // covrador is the alias given to p.cobrador in the SELECT. It is listed only when
                // the wl_vencob setting is on, the same test used for its caption and its width.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob")))
                {
                    listaCampos.Add("covrador");
                }
                
                // diasexc is listed last and then hidden by _SetVisibilityColumns. It is present
                // only so the colouring rule can read it.
                listaCampos.Add("diasexc");

                return listaCampos;
			}
		}

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // When a single specific currency is chosen, its symbol is loaded before the captions
            // are set.
            if(_DivisaConfig._DivisaEspecifica)
            {
                _DivisaConfig.ObtenerSimboloDivisa();
            }

            var ldcCaptions = new Dictionary<string, string>
            { 
                { "vencim", "F. vencim." },
                { "cliente", "Cliente" },
                { "nombre", "Nombre del cliente" },
                { "factura", "Factura" }, 
                { "fraexped", "Nº fra expedición" }, 
                { "referencia", "Referencia" },
                { "orden", "Ord." }, 
                { "divisa", "Divisa" }, 
                { "fec_oper", "F. operación" }, 
                { "emision", "F. emisión" }, 
                { "fechades", "F. descuento" },
                { "cobro", "F. cobro" },
                { "impago", "Imp." },                 
                { "fpag", "F.Pag" }, 
                { "nomfpag", "Forma Pago" },
                { "pendientes", "Pendientes" },
                { "riesgo", "Cobradas con riesgo" },
                { "importe_prev", "Importe" },
                { "remesa_pen", "En remesa pendiente" },
                { "remesa_ase", "En remesa asentada" },
                { "pagare_pen", "En pagare pendiente" },
                { "pagare_ase", "En pagare asentado" }
            };

            // Vendedor always gets a caption; Cobrador gets one only under wl_vencob, in step with
            // _ReportColumns.
            ldcCaptions.Add("vendedor", "Vendedor");
            
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob")))
            {
                ldcCaptions.Add("covrador", "Cobrador");
            }
            base._SetColumnCaptions(ldcCaptions);
        }

		/// <summary>
		/// Aplica el ancho de cada columna.
		/// </summary>
		/// <param name="tldTranslate">Columnas en formato inglés.</param>
		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			// Widths are keyed by column name. Keys for optional columns are added whether or not
			// _ReportColumns lists them in this run, and covrador gets a width only under
			// wl_vencob.
			Dictionary<string, int> ldcTamanyo = new Dictionary<string, int>();

			ldcTamanyo.Add("vencim", 90); 
			ldcTamanyo.Add("cliente", 90);
			ldcTamanyo.Add("nombre", 300);
			ldcTamanyo.Add("factura", 70); 
			ldcTamanyo.Add("orden", 50); 
			ldcTamanyo.Add("divisa", 50); 
			ldcTamanyo.Add("divisa_importe", 90); 
			ldcTamanyo.Add("fec_oper", 90); 
			ldcTamanyo.Add("emision", 90); 
			ldcTamanyo.Add("cobro", 90);
			ldcTamanyo.Add("impago", 50);             
			ldcTamanyo.Add("fpag", 70); 
			ldcTamanyo.Add("nomfpag",90); 
            ldcTamanyo.Add("pendientes",90);
			ldcTamanyo.Add("riesgo",90);
			ldcTamanyo.Add("importe_prev",90);
			ldcTamanyo.Add("remesa_pen",90);
			ldcTamanyo.Add("remesa_ase",90);
			ldcTamanyo.Add("pagare_pen",90);
			ldcTamanyo.Add("pagare_ase",90);
			ldcTamanyo.Add("vendedor",50);
            

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob")))
            {
				ldcTamanyo.Add("covrador", 50);
            }

            base._SetColumnWidth(ldcTamanyo);
		}

		/// <summary>
		/// Aplica las máscaras de importe y de fecha a las columnas del resultado.
		/// </summary>
		public override void _SetColumnMasks()
		{
            // Masks are attached only when the query returned rows. Each column is checked with
            // Contains before its mask is added, so a result that lacks a column simply skips it.
            if (_Resultados.Rows.Count > 0)
            {
                // All six amount columns share the amount mask of the configured currency, and the
                // date columns use day/month/year.
                string lcMascaraImporte  = _DivisaConfig._DivisaMascaraImporte;

                if (_Resultados.Columns.Contains("pendientes"))
                    _Resultados.Columns["pendientes"].ExtendedProperties.Add("Mascara", lcMascaraImporte);
                if (_Resultados.Columns.Contains("riesgo"))
                    _Resultados.Columns["riesgo"].ExtendedProperties.Add("Mascara", lcMascaraImporte);
                if (_Resultados.Columns.Contains("remesa_pen"))
                    _Resultados.Columns["remesa_pen"].ExtendedProperties.Add("Mascara", lcMascaraImporte);
                if (_Resultados.Columns.Contains("remesa_ase"))
                    _Resultados.Columns["remesa_ase"].ExtendedProperties.Add("Mascara", lcMascaraImporte);
                if (_Resultados.Columns.Contains("pagare_pen"))
                    _Resultados.Columns["pagare_pen"].ExtendedProperties.Add("Mascara", lcMascaraImporte);
                if (_Resultados.Columns.Contains("pagare_ase"))
                    _Resultados.Columns["pagare_ase"].ExtendedProperties.Add("Mascara", lcMascaraImporte);

                if (_Resultados.Columns.Contains("fec_oper"))
                    _Resultados.Columns["fec_oper"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy");
                if (_Resultados.Columns.Contains("emision"))
                    _Resultados.Columns["emision"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy");
                if (_Resultados.Columns.Contains("vencim"))
                    _Resultados.Columns["vencim"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy");
                if (_Resultados.Columns.Contains("vencim2"))
                    _Resultados.Columns["vencim2"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy");

                if (_Resultados.Columns.Contains("vencim_def"))
                    _Resultados.Columns["vencim_def"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy");

                base._SetColumnMasks();                
            }
		}

		/// <summary>
		/// Asigna los valores que tendrán por defecto los filtros mostrados en pantalla.
		/// </summary>
		/// <param name="toControlsFiltros">Diccionario de clave y control.</param>
		/// <param name="toControlsOpciones">Diccionario de clave y control.</param>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
            // Base defaults are applied first and then overridden. Both dictionaries are used
            // without null checks, so callers must supply them even though the parameters default
            // to null.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Normales e impagadas = Ambos
            if (toControlsOpciones.ContainsKey("cmbNormalesImpagadas"))
                (toControlsOpciones["cmbNormalesImpagadas"] as ewcombobox).SelectedIndex = 2;

            if (toControlsOpciones.ContainsKey("chEnPagare"))
                (toControlsOpciones["chEnPagare"] as ewcheckbox).Checked = true;

            if (toControlsOpciones.ContainsKey("chEnRemesa"))
                (toControlsOpciones["chEnRemesa"] as ewcheckbox).Checked = true;

            if (toControlsOpciones.ContainsKey("chNoasignadasenpagar"))
                (toControlsOpciones["chNoasignadasenpagar"] as ewcheckbox).Checked = true;

            if (toControlsOpciones.ContainsKey("chPrevisionesLibres"))
                (toControlsOpciones["chPrevisionesLibres"] as ewcheckbox).Checked = true;

            if (toControlsOpciones.ContainsKey("chPendientesdecobro"))
                (toControlsOpciones["chPendientesdecobro"] as ewcheckbox).Checked = true;

            // The spinner starts from the threshold loaded in the constructor and is limited to
            // whole days from 0 to 999.
            if (toControlsOpciones.ContainsKey("nudSpinner"))
            {
                ewnumericupdown loSpinner = (ewnumericupdown)toControlsOpciones["nudSpinner"];
                loSpinner.Text = Convert.ToString(this.lcDiasExceso);
                // Removing the handler before adding it keeps a single subscription when defaults
                // are applied more than once, so each change is saved only once.
                loSpinner.ValueChanged -= new EventHandler(loSpinner_ValueChanged);
                loSpinner.ValueChanged += new EventHandler(loSpinner_ValueChanged);
                loSpinner.Maximum = 999;
                loSpinner.Minimum = 0;
                loSpinner.DecimalPlaces = 0;
                loSpinner._Tooltip = "En esta casilla se indicarán los días de exceso de cobro. \r" +
                                     "Este valor se guardará en la configuración del terminal para próximas consultas.\r" +
                                     "Se indicarán en color las previsiones que superen, en días, la diferencia entre \r" +
                                     "la fecha de vencimiento y la fecha de operación indicados aquí";
            }

            // When _Solucion is 1 or wn_AsesorContable is above zero, all three vendor range
            // controls are hidden. Otherwise wl_vencob decides which ones stay; FiltrosAutoCartera
            // uses the same flag to choose which vendor filter keys it reads.
            Int32 wn_AsesorContable = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (EW_GLOBAL._Solucion == 1 || wn_AsesorContable > 0)
            {
                // Solución = Asesor contable
                // Ocultar vendedores
                if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta"))
                    (toControlsFiltros["txtVendedorDesdeHasta"] as txtVendedorDesdeHasta).Hide();
                if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta1"))
                    (toControlsFiltros["txtVendedorDesdeHasta1"] as txtVendedorDesdeHasta).Hide();
                if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta2"))
                    (toControlsFiltros["txtVendedorDesdeHasta2"] as txtVendedorDesdeHasta).Hide();
            }
            else
            {
                // Without wl_vencob, only txtVendedorDesdeHasta2 stays visible; with it, that one
                // is hidden and the other two stay.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob")))
                {
                    // No utiliza cobradores
                    // Ocultar el segundo filtro de vendedor
                    if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta"))
                        (toControlsFiltros["txtVendedorDesdeHasta"] as txtVendedorDesdeHasta).Hide();
                    if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta1"))
                        (toControlsFiltros["txtVendedorDesdeHasta1"] as txtVendedorDesdeHasta).Hide();
                }
                else
                {
                    // Utiliza cobradores
                    // Ocultar el filtro de vendedor único (utilizado en políticas de descuento por rappel)
                    if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta2"))
                        (toControlsFiltros["txtVendedorDesdeHasta2"] as txtVendedorDesdeHasta).Hide();
                }
            }
		}

        /// <summary>
        /// Ejecutar procesos adicionales antes de consultar resultados
        /// </summary>
        /// <returns></returns>
        public override bool _Valid()
        {
            base._Valid();

            // The checks run in sequence and do not stop at the first failure. Each failing check
            // sets the result to false and overwrites _Error_Message, so when several fail only
            // the last message remains.
            bool lBoolReturn = true;

            // Validar que Si todas las opciones están a false -> visual advierte error,  no deja ejecutar
            if (_Opciones.ContainsKey("lEnPagare") && _Opciones.ContainsKey("lEnRemesa") && _Opciones.ContainsKey("lNoasignadasenpagar") && !Convert.ToBoolean(_Opciones["lEnPagare"].ToString()) && !Convert.ToBoolean(_Opciones["lEnRemesa"]) && !Convert.ToBoolean(_Opciones["lNoasignadasenpagar"]))
            {
                // Runs only when all three keys exist. If none of pagarés, remittances or free
                // forecasts is selected, FiltroTipoDocumento has no document type to build its
                // condition from.
                lBoolReturn = false;
                _Error_Message = "Es necesario seleccionar Previsiones En Pagarés o En Remesas o Libres para poder ejecutar el listado.";
            }

            if (_Opciones.ContainsKey("lPendientesdecobro") && _Opciones.ContainsKey("lCobradas") && _Opciones.ContainsKey("lCobradasconriesgos") && _Opciones.ContainsKey("lDescontadasenremes") && !Convert.ToBoolean(_Opciones["lPendientesdecobro"].ToString()) && !Convert.ToBoolean(_Opciones["lCobradas"].ToString()) && !Convert.ToBoolean(_Opciones["lCobradasconriesgos"]) && !Convert.ToBoolean(_Opciones["lDescontadasenremes"]))
            {
                // Same pattern for the four collection states. With none of them selected,
                // FiltroTipoCobro would add no condition at all.
                lBoolReturn = false;
                _Error_Message = "Es necesario seleccionar Previsiones Pendientes de cobro o Cobradas o Cobradas con riesgo o Descontadas para poder ejecutar el listado.";
            }

            if (_Opciones.ContainsKey("nSpinner") && Convert.ToDecimal(_Opciones["nSpinner"].ToString())<0)
            {
                // Rejects a negative days-over-term value stored under the nSpinner key.
                lBoolReturn = false;
                _Error_Message = "No es posible seleccionar Dias exceso plazo de cobro en negativo para ejecutar el listado.";
            }

            // Filtering on the pagaré's own date makes FiltroFechas ignore nVencimientoEmisio and
            // test vencim2 for pagaré rows. It therefore requires the chEnPagare box to be checked
            // and cmbVencimientoEmisio to be at index 0. Both tests read the live controls in
            // diccionarioControlesOpciones rather than _Opciones.
            if (_Opciones.ContainsKey("lFiltrarprevisiones") && Convert.ToBoolean(_Opciones["lFiltrarprevisiones"]))
            {
                if (diccionarioControlesOpciones.ContainsKey("chEnPagare") && !(diccionarioControlesOpciones["chEnPagare"] as ewcheckbox).Checked)
                {
                    lBoolReturn = false;
                    _Error_Message = "No es posible seleccionar Filtrar Pagares por Fecha de Vencimiento del Pagaré para ejecutar el listado si no están seleccionados los Pagarés.";
                }
                else if (diccionarioControlesOpciones.ContainsKey("cmbVencimientoEmisio") && Convert.ToInt32((diccionarioControlesOpciones["cmbVencimientoEmisio"] as ewcombobox).SelectedIndex) != 0)
                {
                    lBoolReturn = false;
                    _Error_Message = "No es posible seleccionar Filtrar Pagares por Fecha de Vencimiento del Pagaré para ejecutar el listado si no está seleccionado Filtrar por fecha de Vencimiento.";
                }
            }

            // In RepartirImportes, lDescontadasenremes only affects remesa_ase and pagare_ase, and
            // those need lEnRemesa or lEnPagare. It is therefore rejected when both the remittance
            // and pagaré boxes are unchecked.
            if (_Opciones.ContainsKey("lDescontadasenremes") && Convert.ToBoolean(_Opciones["lDescontadasenremes"]) && diccionarioControlesOpciones.ContainsKey("chEnPagare") && !(diccionarioControlesOpciones["chEnPagare"] as ewcheckbox).Checked && diccionarioControlesOpciones.ContainsKey("chEnRemesa") && !(diccionarioControlesOpciones["chEnRemesa"] as ewcheckbox).Checked)
            {
                lBoolReturn = false;
                _Error_Message = "No es posible seleccionar Previsiones Descontadas en Remesas y Pagarés para ejecutar el listado si no están seleccionados para inlcuir ni Remesas ni Pagarés.";
            }


            return lBoolReturn;
        }
		
		/// <summary>
		/// Realiza todas las tareas que debemos realizar antes de obtener el resultado final.
		/// </summary>
		/// <returns>Resultado de la consulta.</returns>
		public override DataTable _DataTable()
		{	
			// Call order matters here. lDivisa must be set before FiltrosAutoCartera because
			// GetFiltroImporte reads it. RepartirImportes must run before TotalizarYSubtotalizar
			// so subtotals add filled amounts. duplicarColumnas runs last so subtotal rows also
			// receive its copy columns.
			DataTable ldtResultado = new DataTable();
			string lcSelect;
			// The SELECT built next reads forecasts with impagado 0, a non-empty divisa and an
			// empty refundir. It left-joins PAGARE_C, CLIENTES, FPAG, MONEDA, ZONAS, c_albven,
			// c_factuven, contado and VENDEDOR. nombre takes con.nombre and falls back to
			// c.nombre. The pag fields default to blank string literals when there is no pagaré.
			// diasexc is the day count from fec_oper to vencim, and ImporteDiv is returned as both
			// divisa_importe and importe_prev. DISTINCT drops repeated rows that the joins can
			// produce.
			string lcAdicional = string.Empty;


            // True when all currencies are listed or the selected currency code is not "000";
            // GetFiltroImporte then filters on importeDiv instead of importe.
            this.lDivisa = this._DivisaConfig._DivisaTodas || this._DivisaConfig._DivisaCodigo != "000";

            // ATENCIÓN -> Incluidos campos GUID -> Utilizados para sincronizar el informe en APPs.
			lcSelect = "SELECT DISTINCT p.Empresa, p.periodo," +
				"p.cliente," + DB.SQLNvl("con.nombre", "c.nombre") + " as nombre, " +
                "p.factura, p.siiframod as fraexped, p.referencia as referencia, p.orden, p.divisa," +
				"p.fec_oper, p.emision, p.vencim, p.vencim2,p.vencim As vencim_def,p.fechades,p.cobro,p.impagado," +
				"p.pendiente,p.importe,p.ImporteDiv as divisa_importe,p.ImporteDiv as importe_prev,p.impago,p.banco,p.asi,p.asiento, " +
				"p.vendedor,p.cobrador as covrador,p.refundir,p.pagare,p.remesa,p.f_pago AS fpag,f.nombre as nomfpag,f.dias_riesgo," +
                "m.abrev," + DB.SQLNvl("m.grantotal", "'".PadRight(15) + "'") + " as grantotal, pag.f_vto," +
                DB.SQLNvl("pag.remesa", "'".PadRight(20) + "'") + " AS rem_pag, " + DB.SQLNvl("pag.asiento", "'".PadRight(20) + "'") + " as asi_pag, " +
                DB.SQLNvl("pag.asiefecob", "'".PadRight(20) + "'") + " AS asiefecob, " + DB.SQLNvl("pag.asiefedesc", "'".PadRight(20) + "'") + " as asiefedesc," +
                DB.SQLNvl("c.zona", DB.SQLString(string.Empty)) + " , " + DB.SQLNvl("z.descripcio", "'".PadRight(50) + "'") + " as nomzona ," +
                " DATEDIFF(DAY,p.fec_oper,p.vencim) as diasexc, " +
                "COALESCE(v.nombre, 'SIN VENDEDOR ASIGNADO') as nom_ven, " +
                "COALESCE(f.nombre, 'SIN FORMA DE PAGO ASIGNADA') as nom_fpag " +                
				(this._Incluir_GUIDS ? ", p.guid_id, p.created, p.modified " : "") +
                "FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " p LEFT JOIN " + DB.SQLDatabase("GESTION", "PAGARE_C") + " pag ON p.empresa=pag.empresa AND p.cliente=pag.cliente " +
                "AND p.pagare=pag.pagare LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " c ON p.cliente=c.codigo " +
				"LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON p.f_pago=f.codigo " +
				"LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON p.divisa=m.codigo " +
                "LEFT JOIN " + DB.SQLDatabase("COMUNES", "ZONAS") + " z ON z.ruta=c.ruta and z.Zona=c.zona " +
                "LEFT JOIN " + DB.SQLDatabase("gestion", "c_albven") + " c_albven ON p.factura=c_albven.factura and p.cliente=c_albven.cliente and p.importe=c_albven.totaldoc " +
                "LEFT JOIN " + DB.SQLDatabase("gestion", "c_factuven") + "  c_factuven ON p.factura=c_factuven.numero and p.importe=c_factuven.totaldoc " +
                "LEFT JOIN " + DB.SQLDatabase("gestion", "contado") + " con ON con.empresa=c_albven.empresa and con.letra+con.numero=c_albven.letra+c_albven.numero and con.tipo ='1' and c.contado = " + DB.SQLTrue() +
                // Introducimos la tabla de vendedores para la visualización del nombre del vendedor en el informe
                "LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "VENDEDOR") + " AS v ON p.vendedor = v.codigo " +
				// Solo los de factura de cliente no impagadas
				"WHERE " + EW_GLOBAL._Consolida("p.Empresa", false, false) +
				" AND p.impagado = " + DB.SQLString(0) + " AND p.divisa != '' AND p.refundir = '' ";

			// Every filter piece is appended straight after the fixed WHERE conditions, so each
			// non-empty piece must start with its own AND.
			lcAdicional = this.FiltrosAutoCartera();
			if (!string.IsNullOrWhiteSpace(lcAdicional))
			{
				lcSelect += lcAdicional;
			}

            // The ORDER BY goes last, after all WHERE pieces.
            lcAdicional = this.OrdenacionAutoCartera();
			if (!string.IsNullOrWhiteSpace(lcAdicional))
			{
				lcSelect += lcAdicional;
			}

			DB.SQLExec(lcSelect, ref ldtResultado);

            // For each row with a pagaré, when both vencim2 and the pagaré's f_vto are set, f_vto
            // replaces vencim and vencim_def. Otherwise both are rewritten from vencim's own short
            // date string.
            foreach (DataRow ldrPago in ldtResultado.Select("pagare <> ''"))
            {
                if (ldrPago["vencim2"] != null && ldrPago["vencim2"] != DBNull.Value && ldrPago["f_vto"] != null && ldrPago["f_vto"] != DBNull.Value)
                {
                    ldrPago["vencim_def"] = ldrPago["f_vto"];
                    ldrPago["vencim"] = ldrPago["f_vto"];
                }
                else
                {
                    ldrPago["vencim_def"] = Convert.ToDateTime(ldrPago["vencim"]).ToShortDateString();
                    ldrPago["vencim"] = Convert.ToDateTime(ldrPago["vencim"]).ToShortDateString();
                }

            }

            // Grouping by due date (option 2) re-sorts in memory because the loop above may have
            // replaced vencim with f_vto, so the SQL order on p.vencim may no longer hold.
            // DefaultView.ToTable returns a new table in the sorted order.
            if (this._Opcion_Logico("lConsubtotales", false) && _Opcion_Entero("nCodigoClienteNomb", 0) == 2)
            {
                ldtResultado.DefaultView.Sort = " vencim, cliente, fpag, factura, orden ";
                ldtResultado = ldtResultado.DefaultView.ToTable();
            }
            
            // Nine working columns are appended after the query. RepartirImportes writes the six
            // amount columns for every row; enriesgo, incluir and total are not written anywhere
            // in this method.
            ldtResultado.Columns.Add("enriesgo", typeof (bool)).DefaultValue = false;
            ldtResultado.Columns.Add("pendientes", typeof(decimal)).DefaultValue = 0;
            ldtResultado.Columns.Add("riesgo", typeof(decimal)).DefaultValue = 0;
            ldtResultado.Columns.Add("remesa_pen", typeof(decimal)).DefaultValue = 0;
			ldtResultado.Columns.Add("remesa_ase", typeof(decimal)).DefaultValue = 0;
			ldtResultado.Columns.Add("pagare_pen", typeof(decimal)).DefaultValue = 0;
			ldtResultado.Columns.Add("pagare_ase", typeof(decimal)).DefaultValue = 0;
			ldtResultado.Columns.Add("incluir", typeof (bool)).DefaultValue = false;
			ldtResultado.Columns.Add("total", typeof(decimal)).DefaultValue = 0;

            // Splits each row's amount into the six amount columns according to the current
            // options.
            this.RepartirImportes(ref ldtResultado);            

            // Agrupaciones y Totalizaciones
            TotalizarYSubtotalizar(ref ldtResultado);

            ldtResultado = ExtensionesListados.__TransformarSimboloDivisa(ldtResultado, "divisa");

            // Runs after grouping, so rows inserted by TotalizarYSubtotalizar also get facturaobs
            // and ordenobs.
            duplicarColumnas(ref ldtResultado);

            return ldtResultado;
            
		}

		#region Visualización clientes/impresiones

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The keys must equal the case labels in _Navigate; a key without a matching case
                // does nothing when chosen.
                return new Dictionary<string, string> { { "Cobrar", "Cobrar Previsiones" }, { "Prevision", "Ver Previsión" }, { "Pagare", "Ver Pagaré" }, { "Remesa", "Ver Remesa" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }


        /// <summary>
        /// Navega a Previsiones de cobro.
        /// </summary>
        /// <param name="tcKeyNavigate"></param>
        /// <param name="trRow"></param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Seguridad
            if (trRow == null || trRow["factura"] == DBNull.Value)
                return;

            // Each case opens a different screen keyed from the row. The Prevision and Pagare keys
            // are pipe-separated strings whose field order must match what the target maintenance
            // screen expects.
            btMantes lbtMant;

            switch (tcKeyNavigate)
            {
                case "Prevision":

                    lbtMant = new btMantes();
                    lbtMant._ShowDialog = true;
                    lbtMant._NombreMante = "PREV_COB";

                    int lnImpagado;
                    PrevisionCobro lcPrevisionCobro = new PrevisionCobro();
                    // ObtenerPendientePrevision returns lnImpagado through its out parameter, and
                    // it becomes the last key field. factura is trimmed and left-padded to 10
                    // characters both times, so "123" becomes seven spaces followed by "123".
                    lcPrevisionCobro.ObtenerPendientePrevision(Convert.ToString(trRow["empresa"]), Convert.ToString(trRow["factura"]).Trim().PadLeft(10), Convert.ToInt16(trRow["periodo"]), Convert.ToInt16(trRow["orden"]), out lnImpagado);
                    // Key layout is empresa|periodo|factura|orden|impagado|lnImpagado, with
                    // periodo, orden and impagado converted through Int16.
                    lbtMant._Codigo = Convert.ToString(trRow["empresa"]) + "|" + Convert.ToInt16(trRow["periodo"]) + "|" + Convert.ToString(trRow["factura"]).Trim().PadLeft(10) + "|" + Convert.ToInt16(trRow["orden"]) + "|" + Convert.ToInt16(trRow["impagado"]) + "|" + lnImpagado;
                    lbtMant.PerformClick();
                    break;

                case "Cobrar":

                    // The collection form is preloaded with the row's client and, only when a
                    // client is present, with its invoice.
                    frmPrevisionCobro loPrevisionCobro = new frmPrevisionCobro(true, string.Empty);
                    if (loPrevisionCobro != null)
                    {
                        if (!String.IsNullOrWhiteSpace(Convert.ToString(trRow["cliente"])))
                        {
                            loPrevisionCobro._Cliente = Convert.ToString(trRow["cliente"]);
                            if (!String.IsNullOrWhiteSpace(Convert.ToString(trRow["factura"])))
                                loPrevisionCobro._Factura = Convert.ToString(trRow["factura"]);
                        }
                        loPrevisionCobro._ShowDialog();
                    }
                    break;

                case "Pagare":

                    lbtMant = new btMantes();
                    lbtMant._ShowDialog = true;
                    lbtMant._NombreMante = "RECEP_PA";
                    // Pagaré key layout is empresa|cliente|pagare.
                    lbtMant._Codigo = Convert.ToString(trRow["empresa"]) + "|" + Convert.ToString(trRow["cliente"]) + "|" + Convert.ToString(trRow["pagare"]);
                    lbtMant.PerformClick();

                    break;

                case "Remesa":

                    // The remittance number is trimmed and parsed as Int32. When
                    // CONTABILIDAD._ExisteRemesaCobro reports no such remittance, a stop message
                    // is shown instead of opening the remittance.
                    if (CONTABILIDAD._ExisteRemesaCobro(Convert.ToInt32(trRow["remesa"].ToString().Trim())))
                    {
                        RemesaBancariaCobro lRemesaBanc = new RemesaBancariaCobro(Convert.ToInt32(trRow["remesa"].ToString().Trim()));

                        lRemesaBanc._Show();
                    }
                    else
                    {

                        FUNCTIONS._MessageBox("La remesa que pretende consultar no se encuentra en el ejercicio activo." + Environment.NewLine + Environment.NewLine +
                                                        "Para acceder a la remesa, deberá hacerlo desde el ejercicio en el que se generó la remesa.",
                                                            "Previsiones de cobro", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);

                    }
                    break;
            }
        }
        

        #endregion

        #endregion

        #region Métodos particulares        

		/// <summary>
		/// Realiza duplicación de estas columnas para que tengan soporte en los subtotales de ExtensionListados
		/// </summary>
		/// <param name="ldtResultados"></param>
		private void duplicarColumnas(ref DataTable ldtResultados)
		{
			// Adds the two columns only if they are absent, then stores factura and orden for
			// every row as strings without trailing spaces. Convert.ToString turns DBNull into an
			// empty string, so subtotal rows get blanks.
			if (!ldtResultados.Columns.Contains("facturaobs"))
			{
				ldtResultados.Columns.Add("facturaobs");
			}
			if (!ldtResultados.Columns.Contains("ordenobs"))
			{
				ldtResultados.Columns.Add("ordenobs");
			}

			foreach (DataRow ldrResultado in ldtResultados.Rows)
			{
				ldrResultado["facturaobs"]	= Convert.ToString(ldrResultado["factura"]).TrimEnd();
				ldrResultado["ordenobs"]	= Convert.ToString(ldrResultado["orden"]).TrimEnd();
			}
		}

		/// <summary>
		/// Realiza toda la lógica de totalización y subtotalización
		/// </summary>
		/// <param name="ldtAutoCartera"></param>
		private void TotalizarYSubtotalizar(ref DataTable ldtAutoCartera)
		{
			// With lConsubtotales and at least one row, rows are grouped by the column chosen in
			// nCodigoClienteNomb; otherwise a final total is added unless all currencies are
			// listed. Afterwards, for a single currency with lNoasignadasenpagar, a separate
			// pending-collection row is appended.
			List<string> llsTotales = new List<string> { "pendientes", "riesgo", "remesa_pen","remesa_ase","pagare_pen", "pagare_ase", "importe_prev" };
			
            //Se hacen subtotales y totales
			if (ldtAutoCartera.Rows.Count > 0 && _Opcion_Logico("lConsubtotales", false))
			{
				//Realizamos configuraciones adicionales en el AgruparConfigDTO y después cada subtotal siempre se aplica los campos totalizar.
                List<string> llsColumnasAgrupamiento = new List<string> {"cliente"};
                // Defaults to grouping by cliente under nombre headers, so a value outside 0 to 4
                // behaves like 0. The cases pair a grouping column with a header column: 0
                // cliente/nombre, 1 nombre/nombre, 2 vencim/vencim, 3 fpag/nom_fpag, 4
                // vendedor/nom_ven. OrdenacionAutoCartera sorts on the same column first, so rows
                // arrive in group order.
                List<string> llsHeadersAgrupamientoPrincipal = new List<string> { "nombre" }; 
                switch (_Opcion_Entero("nCodigoClienteNomb", 0))
                {
                    case 0:
				        llsColumnasAgrupamiento = new List<string> {"cliente"};
				        llsHeadersAgrupamientoPrincipal = new List<string> {"nombre"};	
                        break;

                    case 1:
				        llsColumnasAgrupamiento = new List<string> {"nombre"};
				        llsHeadersAgrupamientoPrincipal = new List<string> {"nombre"};
                        break;

                    case 2:
				        llsColumnasAgrupamiento = new List<string> {"vencim"};		
				        llsHeadersAgrupamientoPrincipal = new List<string> {"vencim"};		
                        break;

                    case 3: 
				        llsColumnasAgrupamiento = new List<string> {"fpag"};
				        llsHeadersAgrupamientoPrincipal = new List<string> {"nom_fpag"};
                        break;

                    case 4:
				        llsColumnasAgrupamiento = new List<string> {"vendedor"};
				        llsHeadersAgrupamientoPrincipal = new List<string> {"nom_ven"};
                        break;
                }

				// With all currencies listed, the rows hold amounts in different currencies, so
				// grouping passes no fields to sum and Totalizar is false. Otherwise llsTotales is
				// summed per group.
				if (_DivisaConfig._DivisaTodas)
				{
					// When the grouping and header columns are the same (options 1 and 2), the
					// AgruparConfigDTO overload is used with TitulosSimples set. Otherwise the
					// positional overload receives the same settings.
					if (llsColumnasAgrupamiento[0] == llsHeadersAgrupamientoPrincipal[0])
					{
						AgruparConfigDTO loACDTO = new AgruparConfigDTO()
						{
							CodigosAgrupaciones = llsColumnasAgrupamiento,
							NombresAgrupaciones = llsHeadersAgrupamientoPrincipal,
							CamposTotalizar = new List<string> { },
							Totalizar = false,
							ColumnaTitulo = "nombre",
							SepararColumnasTitulo = false,
							Condicion = "",
							TitulosSimples = true
						};
						ldtAutoCartera = ldtAutoCartera.__Agrupar(loACDTO);
					}
					else
					{
						ldtAutoCartera = ldtAutoCartera.__Agrupar(llsColumnasAgrupamiento, llsHeadersAgrupamientoPrincipal, new List<string> { }, false, "nombre", false);
					}
				}
				else
				{
					if (llsColumnasAgrupamiento[0] == llsHeadersAgrupamientoPrincipal[0])
					{
						AgruparConfigDTO loACDTO = new AgruparConfigDTO()
						{
							CodigosAgrupaciones = llsColumnasAgrupamiento,
							NombresAgrupaciones = llsHeadersAgrupamientoPrincipal,
							CamposTotalizar = llsTotales,
							Totalizar = true,
							ColumnaTitulo = "nombre",
							SepararColumnasTitulo = false,
							Condicion = "",
							TitulosSimples = true
						};
						ldtAutoCartera = ldtAutoCartera.__Agrupar(loACDTO);
					}
					else
					{
						ldtAutoCartera = ldtAutoCartera.__Agrupar(llsColumnasAgrupamiento, llsHeadersAgrupamientoPrincipal, llsTotales, true, "nombre", false);
					}
				}
			}
			else
			{
				// Also reached when lConsubtotales is on but the result is empty.
				if (!_DivisaConfig._DivisaTodas)
				{
                    // Si no hay subtotales se añade al final del resultado del informe una línea con los valores totalizados.
					ldtAutoCartera.__Totalizar(llsTotales, 3, "TOTAL FINAL", Listados._Operacion_Calculo.Suma);
				}
			}
			


			// Copies pendientes from whichever row is last after the totals step into a new row
			// titled "TOTAL PTE. DE COBRO" and marks it bold. The table must have a bold column by
			// this point.
			if (!_DivisaConfig._DivisaTodas && _Opcion_Logico("lNoasignadasenpagar", false))
			{
				DataRow ldrTotalPendienteCobro = ldtAutoCartera.NewRow();
				ldrTotalPendienteCobro["pendientes"] = ldtAutoCartera.Rows[ldtAutoCartera.Rows.Count - 1]["pendientes"];
				ldrTotalPendienteCobro["bold"] = true;
				ldrTotalPendienteCobro["nombre"] = "TOTAL PTE. DE COBRO";
				ldtAutoCartera.Rows.Add(ldrTotalPendienteCobro);
			}
		}

		/// <summary>
		/// Keeps a row when cobro is empty. With lCobradasconriesgos it also keeps a collected row
		/// that has a bank and that CobradaConRiesgo accepts. Kept rows get incluir true and a
		/// total equal to divisa_importe.
		/// </summary>
		private void CobradasConRiesgo(ref DataTable tdtAutoCartera)
		{
			string lcBanco = string.Empty;
			bool lbCobrada = false;

			bool lbCobradaRiesgo = _Opcion_Logico("lCobradasconriesgos", false);

			foreach (DataRow ldrVencimiento in tdtAutoCartera.Rows)
			{
				lbCobrada = !(DBNull.Value == ldrVencimiento["cobro"]);

				lcBanco = Convert.ToString(ldrVencimiento["banco"]);
				// & binds tighter than &&, so CobradaConRiesgo is called only when the risk option
				// is on, the row is collected and the bank is non-blank.
				if (!(lbCobrada) || (lbCobradaRiesgo & lbCobrada & !string.IsNullOrWhiteSpace(lcBanco) && CobradaConRiesgo(ldrVencimiento)))
				{
					ldrVencimiento["incluir"] = true;
					ldrVencimiento["total"] = ldrVencimiento["divisa_importe"];
				}
			}

			//incluirPrevision
			if (tdtAutoCartera != null && tdtAutoCartera.Rows.Count > 0)
			{
				foreach (DataRow ldrVencimiento in tdtAutoCartera.Rows)
				{
					// Rows whose incluir is DBNull or false are deleted, and AcceptChanges at the
					// end commits the deletions.
					if (DBNull.Value.Equals(ldrVencimiento["incluir"]) || Convert.ToBoolean(ldrVencimiento["incluir"]) == false)
					{
						ldrVencimiento.Delete();
					}
				}
			}

			tdtAutoCartera.AcceptChanges();
		}


		/// <summary>
		/// Decides whether a row counts for the risk view. Risk days come from the row's
		/// dias_riesgo when WL_FPAGDIAS is set and the row has a payment method, and from
		/// wn_diasRiesgo otherwise. The cutoff is today plus those days, or just today when they
		/// are zero, and lbDevolver is true when cobro falls before the cutoff.
		/// </summary>
		private bool CobradaConRiesgo(DataRow tdtVencimiento)
		{
			int lnRemesa;
			int lnRem_Pag;
			int lnRiesgo;

			string lcPagare = string.Empty;
			string lcBanco = string.Empty;
			string lcFPago = string.Empty;

			bool lbDevolver = false;
			bool lIncluirprevisiones = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_FPAGDIAS"));
			DateTime ldCobro = Convert.ToDateTime(tdtVencimiento["cobro"]);

			bool lbCobrada = !(DBNull.Value == tdtVencimiento["cobro"]);

			lcFPago = Convert.ToString(tdtVencimiento["fpag"]);
			lnRemesa = Convert.ToInt32(tdtVencimiento["remesa"]);
			lnRem_Pag = Convert.ToInt32(tdtVencimiento["rem_pag"]);
			lcPagare = Convert.ToString(tdtVencimiento["pagare"]);
			lcBanco = Convert.ToString(tdtVencimiento["banco"]);



			this._Filtro_Fecha("FechaDesde");
			this._Filtro_Fecha("FechaHasta");

			DateTime ldFechaHasta = DateTime.Now.Date;

			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_FPAGDIAS")) && (!string.IsNullOrWhiteSpace(lcFPago)))
			{
				lnRiesgo = Convert.ToInt32(tdtVencimiento["dias_riesgo"]);
			}
			else
			{
				lnRiesgo = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_diasRiesgo"));
			}

			if (lnRiesgo != 0)
			{
				ldFechaHasta = DateTime.Now.AddDays(lnRiesgo);
				ldFechaHasta = ldFechaHasta.Date;
			}

			lbDevolver = ldCobro < ldFechaHasta;

			// A collected row with a pagaré and no remittance, direct or through the pagaré,
			// always qualifies.
			if ((lbCobrada && lnRemesa == 0 && lnRem_Pag == 0 && !string.IsNullOrWhiteSpace(lcPagare)))
			{
				return true;
			}

            // A row with a bank and no remittance or pagaré qualifies only before the cutoff. With
            // 10 risk days, a cobro 5 days ahead qualifies and one 15 days ahead does not.
            if ((lnRemesa == 0 && string.IsNullOrWhiteSpace(lcPagare) && lnRem_Pag == 0 && !string.IsNullOrWhiteSpace(lcBanco)) && lbDevolver)
			{
				return true;
			}

            // Any row in a remittance, directly or through its pagaré, qualifies regardless of
            // dates.
            if (lnRemesa != 0 || lnRem_Pag != 0)
            {
                return true;
            }

            return false;

		}


		/// <summary>
		/// For every row, writes pendientes, riesgo, remesa_pen, remesa_ase, pagare_pen and
		/// pagare_ase. Each gets the amount when the enabling options are on and the row's state
		/// matches, and 0 otherwise. A non-zero remesa or rem_pag marks a row in a remittance, and
		/// a non-blank pagare marks a pagaré.
		/// </summary>
		private void RepartirImportes(ref DataTable tdtAutoCartera)
		{

            // Widget output takes importe; otherwise divisa_importe, which holds ImporteDiv.
            string columnaImporte = this.EnWidget ? "importe" : "divisa_importe";
			if (_Opcion_Logico("lNoasignadasenpagar", false))
			{
				foreach (DataRow ldrAutoCartera in tdtAutoCartera.Rows)
				{
					// importar en 'PENDIENTES'
					if ((Convert.ToInt32(ldrAutoCartera["remesa"]) == 0)
						&& string.IsNullOrWhiteSpace(ldrAutoCartera["pagare"] as string)
						&& (Convert.ToInt32(ldrAutoCartera["rem_pag"]) == 0)
						&& string.IsNullOrWhiteSpace(ldrAutoCartera["banco"] as string))
					{
                        // Pending means no remittance, no pagaré and no bank. The as-string casts
                        // turn DBNull into null, which IsNullOrWhiteSpace treats as blank.
                        ldrAutoCartera["pendientes"] = ldrAutoCartera[columnaImporte];
					}
					else
					{
						ldrAutoCartera["pendientes"] = 0;		
					}
				}
			}
            else
            {
                foreach (DataRow row in tdtAutoCartera.Rows)
                {
                    row["pendientes"] = 0;
                }
            }
		

			if (_Opcion_Logico("lNoasignadasenpagar", false) && _Opcion_Logico("lCobradasconriesgos", false))
			{
				foreach (DataRow ldrAutoCartera in tdtAutoCartera.Rows)
				{
					// importar en 'RIESGO'
					int lnDiasRiesgo;

					// Risk days are chosen as in CobradaConRiesgo: the payment method's
					// dias_riesgo under WL_FPAGDIAS when fpag is set, else wn_diasRiesgo.
					if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_FPAGDIAS")) && !string.IsNullOrWhiteSpace(Convert.ToString(ldrAutoCartera["fpag"])))
					{
						lnDiasRiesgo = Convert.ToInt32(ldrAutoCartera["dias_riesgo"]);
					}
					else
					{
						lnDiasRiesgo = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_diasRiesgo"));
					}

					if ((Convert.ToInt32(ldrAutoCartera["remesa"]) == 0)
						&& string.IsNullOrWhiteSpace(ldrAutoCartera["pagare"] as string)
						&& (Convert.ToInt32(ldrAutoCartera["rem_pag"]) == 0)
						&& !string.IsNullOrWhiteSpace(ldrAutoCartera["banco"] as string)
						&& !Convert.IsDBNull(ldrAutoCartera["cobro"]))
					{
						// A collected row with a bank and no remittance or pagaré is at risk while
						// cobro is within the last lnDiasRiesgo days. With 30 days, a cobro 10
						// days ago counts and one 40 days ago gets 0.
						if (Convert.ToDateTime(ldrAutoCartera["cobro"]) >= DateTime.Today.AddDays(-lnDiasRiesgo))
						{
                            ldrAutoCartera["riesgo"] = ldrAutoCartera[columnaImporte];
						}
						else
						{
							ldrAutoCartera["riesgo"] = 0; 
						}
					}
					else
					{
						ldrAutoCartera["riesgo"] = 0;
					}
				}
			}
            else
            {
                foreach (DataRow row in tdtAutoCartera.Rows)
                {
                    row["riesgo"] = 0;
                }
            }

			// Pending in a remittance means remesa or rem_pag is non-zero and both asi and
			// asiefedesc are blank.
			if (_Opcion_Logico("lEnRemesa", false) && _Opcion_Logico("lPendientesdecobro", false))
			{
				foreach (DataRow ldrAutoCartera in tdtAutoCartera.Rows)
				{
					// importar en 'REMESA PENDIENTE'
					if ((Convert.ToInt32(ldrAutoCartera["remesa"]) != 0 ||
						Convert.ToInt32(ldrAutoCartera["rem_pag"]) != 0)
						&& (string.IsNullOrWhiteSpace(ldrAutoCartera["asi"] as string)
						&& string.IsNullOrWhiteSpace(ldrAutoCartera["asiefedesc"] as string)))
					{
						ldrAutoCartera["remesa_pen"] = ldrAutoCartera[columnaImporte];
					}
					else
					{
						ldrAutoCartera["remesa_pen"] = 0; 
					}
				}
			}
            else
            {
                foreach (DataRow row in tdtAutoCartera.Rows)
                {
                    row["remesa_pen"] = 0;
                }
            }


			if (_Opcion_Logico("lEnRemesa", false))
			{
				if (_Opcion_Logico("lCobradasconriesgos", false) || _Opcion_Logico("lDescontadasenremes", false))
				{
					foreach (DataRow ldrAutoCartera in tdtAutoCartera.Rows)
					{
						if (_Opcion_Logico("lCobradasconriesgos", false))
						{
							// importar en 'REMESA ASENTADA'
							if ((Convert.ToInt32(ldrAutoCartera["remesa"]) != 0
								|| Convert.ToInt32(ldrAutoCartera["rem_pag"]) != 0)
								&& ldrAutoCartera["cobro"] != DBNull.Value
								&& ldrAutoCartera["fechades"] == DBNull.Value)
							{
                                // Collected but not discounted (fechades DBNull) goes to
                                // remesa_ase under lCobradasconriesgos.
                                ldrAutoCartera["remesa_ase"] = ldrAutoCartera[columnaImporte];								 
							}
							else
							{
								ldrAutoCartera["remesa_ase"] = 0; 
							}
							
						}

						// Both sub-options can run for the same row. The undiscounted test runs
						// first and writes the amount or 0. The discounted test then writes the
						// amount on a match, and otherwise only replaces a DBNull, so it never
						// clears a value the first test wrote.
						if (_Opcion_Logico("lDescontadasenremes", false))
						{
							// importar en 'REMESA ASENTADA'
							if ((Convert.ToInt32(ldrAutoCartera["remesa"]) != 0
								|| Convert.ToInt32(ldrAutoCartera["rem_pag"]) != 0)
								&& ldrAutoCartera["cobro"] != DBNull.Value
								&& ldrAutoCartera["fechades"] != DBNull.Value)
							{
                                ldrAutoCartera["remesa_ase"] = ldrAutoCartera[columnaImporte];
							}
							else if ((ldrAutoCartera["remesa_ase"]) == DBNull.Value)
							{
								ldrAutoCartera["remesa_ase"] = 0;
							}
						}
					}
				}
                else
                {
                    foreach (DataRow row in tdtAutoCartera.Rows)
                    {
                        row["remesa_ase"] = 0;
                    }
                }
			}
            else
            {
                foreach (DataRow row in tdtAutoCartera.Rows)
                {
                    row["remesa_ase"] = 0;
                }
            }


			// A pending pagaré has no remittance, a non-blank pagare, and either an empty cobro or
			// a blank asi.
			if (_Opcion_Logico("lEnPagare", false) && _Opcion_Logico("lPendientesdecobro", false))
			{
				foreach (DataRow ldrAutoCartera in tdtAutoCartera.Rows)
				{
					// importar en 'PAGARE PENDIENTE'
					if ((Convert.ToInt32(ldrAutoCartera["remesa"]) == 0)
						&& (Convert.ToInt32(ldrAutoCartera["rem_pag"]) == 0)
						&& !string.IsNullOrWhiteSpace(ldrAutoCartera["pagare"] as string)
						&& (ldrAutoCartera["cobro"] == DBNull.Value
						|| string.IsNullOrWhiteSpace(ldrAutoCartera["asi"] as string)))
					{
                        ldrAutoCartera["pagare_pen"] = ldrAutoCartera[columnaImporte];
					}
					else
					{
						ldrAutoCartera["pagare_pen"] =	0; 
					}
				}
			}
            else
            {
                foreach (DataRow row in tdtAutoCartera.Rows)
                {
                    row["pagare_pen"] = 0;
                }
            }


			if (_Opcion_Logico("lEnPagare", false))
			{
			    if (_Opcion_Logico("lCobradasconriesgos", false) || _Opcion_Logico("lDescontadasenremes", false))
				{
					foreach (DataRow ldrAutoCartera in tdtAutoCartera.Rows)
					{
						if (_Opcion_Logico("lCobradasconriesgos", false))
						{
							// importar en 'PAGARE ASENTADO'
							if ((Convert.ToInt32(ldrAutoCartera["remesa"]) == 0)
								&& (Convert.ToInt32(ldrAutoCartera["rem_pag"]) == 0)
								&& !string.IsNullOrWhiteSpace(ldrAutoCartera["pagare"] as string)
								&& (ldrAutoCartera["cobro"] != DBNull.Value)
								&& ldrAutoCartera["fechades"] == DBNull.Value)
							{
                                ldrAutoCartera["pagare_ase"] = ldrAutoCartera[columnaImporte];
							}
							else
							{
								ldrAutoCartera["pagare_ase"] = 0; 
							}
						}


						// Same layering as remesa_ase: the discounted test writes on a match, and
						// otherwise only fills a DBNull.
						if (_Opcion_Logico("lDescontadasenremes", false))
						{
							// importar en 'PAGARE ASENTADO'
							if ((Convert.ToInt32(ldrAutoCartera["remesa"]) == 0)
								&& (Convert.ToInt32(ldrAutoCartera["rem_pag"]) == 0)
								&& !string.IsNullOrWhiteSpace(ldrAutoCartera["pagare"] as string)
								&& (ldrAutoCartera["cobro"] != DBNull.Value)
								&& ldrAutoCartera["fechades"] != DBNull.Value)
							{
                                ldrAutoCartera["pagare_ase"] = ldrAutoCartera[columnaImporte];
							}
							else if ((ldrAutoCartera["pagare_ase"]) == DBNull.Value)
							{
								ldrAutoCartera["pagare_ase"] = 0;
							}
						}
					}
				}
                else
                {
                    foreach (DataRow row in tdtAutoCartera.Rows)
                    {
                        row["pagare_ase"] = 0;
                    }
                }
			}
            else
            {
                foreach (DataRow row in tdtAutoCartera.Rows)
                {
                    row["pagare_ase"] = 0;
                }
            }

        }


		/// <summary>
		/// Preparamos el ORDER BY del SELECT
		/// </summary>
		/// <returns>Devolverá el ORDER BY del SELECT.</returns>
		private string OrdenacionAutoCartera()
		{
			// Without subtotals, rows are ordered by con.nombre, falling back to c.nombre. With
			// subtotals, the first sort key matches the grouping column that
			// TotalizarYSubtotalizar uses for each nCodigoClienteNomb value, followed by
			// tie-breakers that end in factura and orden.
			string lcOrderBy = " ORDER BY " + DB.SQLNvl("con.nombre", "c.nombre") + ", p.vencim, p.f_pago, p.factura, p.orden";

			if (_Opcion_Logico("lConsubtotales", false))
			{
				switch (_Opcion_Entero("nCodigoClienteNomb", 0))
				{
					case 0: lcOrderBy = " ORDER BY p.cliente, p.vencim, p.f_pago, p.factura, p.orden"; break;

					case 1: lcOrderBy = " ORDER BY " + DB.SQLNvl("con.nombre", "c.nombre") + ", p.vencim, p.f_pago, p.factura, p.orden"; break;

					case 2: lcOrderBy = " ORDER BY p.vencim, " + DB.SQLNvl("con.nombre", "c.nombre") + ", p.f_pago, p.factura, p.orden"; break;

					case 3: lcOrderBy = " ORDER BY p.f_pago, " + DB.SQLNvl("con.nombre", "c.nombre") + ", p.cliente, p.factura, p.orden"; break;

                    case 4: lcOrderBy = " ORDER BY p.vendedor, " + DB.SQLNvl("con.nombre", "c.nombre") + ", p.cliente, p.factura, p.orden"; break;
				}
			}

			return lcOrderBy;
		}
		
		/// <summary>
		/// Preparamos los filtros de AutoCartera.
		/// </summary>
		/// <returns>Devolverá los filtros de AutoCartera.</returns>
		/// 
		private string FiltrosAutoCartera()
		{
			// Appends the pieces for cliente, ruta, banco, document type, amount, vendor, payment
			// method, dates, collection state, currency and sync date. An empty piece adds
			// nothing.
			string lcFiltros = string.Empty;

            // Filtros de cliente
            lcFiltros += this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Cliente, "p", "cliente", Listados._Operador_Condicional.And);

            // Filtros de ruta
            lcFiltros += this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Ruta, "c", "ruta", Listados._Operador_Condicional.And);

            // Filtros de FPago
			lcFiltros += this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Banco, "p", "banco", Listados._Operador_Condicional.And);

			// Por tipo
			lcFiltros += this.FiltroTipoDocumento();


			// Filtros para los importes
			lcFiltros += this.GetFiltroImporte();

            // With wl_vencob, the Vendedor keys filter p.vendedor and the Vendedor1 keys filter
            // p.cobrador. Without it, only the Vendedor2 keys apply, on p.vendedor.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob")))
            {
                // Filtro de vendedor que apuntan en Previsiones de Cobro
                lcFiltros += this.GetFiltroVendedor(true, false, false);

                // Filtro de cobrador que apuntan en Previsiones de Cobro
                lcFiltros += this.GetFiltroVendedor(false, true, false);
            }
            else
            {
                // Filtro de vendedor o cobrador
                lcFiltros += this.GetFiltroVendedor(false, false, true);
            }




			// With lIncluirprevisiones and a payment-method filter, rows with a blank f_pago are
			// admitted as well, giving "AND ((list) OR (p.f_pago = ''))".
			if (this._Opcion_Logico("lIncluirprevisiones", false))
			{
				string lcLista2 = this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.FPago, "p", "f_pago", Listados._Operador_Condicional.None);
				if (!string.IsNullOrEmpty(lcLista2))
				{
					lcFiltros += " AND ((" + lcLista2 + ") OR (p.f_pago = ''))";
				}
			}
			else
			{
				lcFiltros += this._Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.FPago, "p", "f_pago", Listados._Operador_Condicional.And);
			}

			lcFiltros += this.FiltroFechas();
            
			lcFiltros += this.FiltroTipoCobro();

            // Restricts p.divisa according to the currency choice in _DivisaConfig.
            lcFiltros += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "p");

            // When a last sync date is set, only rows with modified on or after it are read.
            if (this._Fecha_Ultima_Sincro != null)
            {
                lcFiltros += " AND p.modified >= " + DB.SQLString(this._Fecha_Ultima_Sincro) + " ";
            }
            
			return lcFiltros;
		}

        //Añade el GetFiltro correspondiente para documentos que llevan vendedor o cobrador diferenciados.
        private string GetFiltroVendedor(bool vendedor, bool comprador, bool vendedores)
        {
            // The flags pick a key family: vendedor picks the Vendedor keys, comprador the
            // Vendedor1 keys, and neither the Vendedor2 keys. comprador also switches the column
            // to p.cobrador. The first matching form wins, in this order: single value, list, full
            // range, upper bound only, lower bound only. When no key is present the result is
            // empty.
            string lcFiltros = string.Empty;
            string strVendedor = vendedor ? "VendedorUnico" : comprador ? "Vendedor1Unico" : "Vendedor2Unico";
            string vendedorLista = vendedor ? "VendedorLista" : comprador ? "Vendedor1Lista" : "Vendedor2Lista";
            string vendedorDesde = vendedor ? "VendedorDesde" : comprador ? "Vendedor1Desde" : "Vendedor2Desde";
            string vendedorHasta = vendedor ? "VendedorHasta" : comprador ? "Vendedor1Hasta" : "Vendedor2Hasta";
            string campoVendedor = comprador ? " AND p.cobrador " : " AND p.vendedor ";

            //Vendedor único
            if (_Filtros.ContainsKey(strVendedor))
            {
                lcFiltros += campoVendedor + "= " + DB.SQLString(_Filtros[strVendedor].ToString());
            }
            //Lista de vendedores
            else if (_Filtros.ContainsKey(vendedorLista))
            {

                object loVendedores = null;
                _Filtros.TryGetValue(vendedorLista, out loVendedores);

                if (loVendedores != null)
                {
                    List<string> llsLista;

                    // A list may arrive as a comma-separated string or as a List<string>. "01,02"
                    // becomes " AND p.vendedor IN (" followed by both values, each passed through
                    // DB.SQLString.
                    if (loVendedores is string)
                    {
                        llsLista = new List<string>(loVendedores.ToString().Split(new Char[] { ',' }));
                    }
                    else
                    {
                        llsLista = (List<string>)loVendedores;
                    }

                    List<string> listaVendedores = new List<string>();
                    llsLista.ForEach(loEle => { listaVendedores.Add(Convert.ToString(loEle)); });

                    List<string> lista = listaVendedores.ToList();

                    // 16/02/2024 - Por algún motivo colocaba varias opciones IN Y NO EN -> Listado con error en formato en todas las opciones.
                    lcFiltros = campoVendedor + "IN (";

                    // i counts the items so the last one is followed by ")" instead of a comma.
                    int i = 0;
                    foreach (var item in lista)
                    {
                        i++;
                        lcFiltros += DB.SQLString(item);
                        if (lista.Count == i)
                        {
                            lcFiltros += ")";
                        }
                        else
                        {
                            lcFiltros += ",";
                        }
                    }
                }
            }
            //Rango de vendedores
            else if (_Filtros.ContainsKey(vendedorDesde) && _Filtros.ContainsKey(vendedorHasta))
            {
                // The upper bound alone is used when there is no lower bound, and the lower bound
                // alone when there is no upper bound.
                lcFiltros += campoVendedor + ">= " + DB.SQLString(_Filtros[vendedorDesde].ToString()) + campoVendedor + "<= " + DB.SQLString(_Filtros[vendedorHasta].ToString());
            }
            //Filtro inferior
            else if (!_Filtros.ContainsKey(vendedorDesde) && _Filtros.ContainsKey(vendedorHasta))
            {
                // Upper bound only.
                lcFiltros += campoVendedor + "<= " + DB.SQLString(_Filtros[vendedorHasta].ToString());
            }
            //Filtro superior
            else if (_Filtros.ContainsKey(vendedorDesde))
            {
                // Lower bound only.
                lcFiltros += campoVendedor + ">= " + DB.SQLString(_Filtros[vendedorDesde].ToString());
            }

            return lcFiltros;
        }

        /// <summary>
        /// Prepara el filtro por importe.
        /// </summary>
        /// <returns></returns>
        private string GetFiltroImporte()
        {
            // A single amount is matched exactly; otherwise the inherited decimal range filter is
            // wrapped in parentheses.
            string lcFiltros = string.Empty;

            //Importe único
            if (_Filtros.ContainsKey("ImporteUnico"))
            {
	            //	EW/S50-3792. Bug 06. Previsiones pendientes de cobro.
	            //	Control de nulos. Si no se entra ningún valor el campo se queda vacio en vez de null.
	            //	Como resultado la conversión falla. Se añade control para convertir a 0.0 si no hay datos en el campo.
                object importeUnico = null;
                _Filtros.TryGetValue("ImporteUnico", out importeUnico);

				if(importeUnico == null || Convert.ToString(importeUnico) == ""){
					importeUnico = 0;
				}

                decimal lnImporteUnico;
                // Parsed with the current culture and written back with the invariant culture, so
                // the SQL literal always uses a dot. In a comma-decimal culture "12,50" becomes
                // 12.50, and text that cannot be parsed becomes "0".
                string lcImporteUnico = decimal.TryParse(Convert.ToString(importeUnico), out lnImporteUnico) ? lnImporteUnico.ToString(CultureInfo.InvariantCulture) : "0";

                // A specific currency compares importeDiv; otherwise importe is compared.
                if (_DivisaConfig._DivisaEspecifica)
                {
                    lcFiltros += " AND ( p.importeDiv = " + lcImporteUnico + " OR p.importeDiv = " + lcImporteUnico + " ) ";
                }
                else
                {
                    lcFiltros += " AND ( p.importe = " + lcImporteUnico + " OR p.importe = " + lcImporteUnico + " ) ";
                }
            }
            //Rango de importes o inferior
            else
            {
                // The range column depends on lDivisa, which _DataTable sets before the filters
                // are built.
                if (lDivisa)
                {
                    // The call with And only tests whether any range filter exists. The call with
                    // None then gives the bare condition, which is wrapped in its own parentheses.
                    if (_Filtro_Decimal(this._Filtros, Listados._Tipo_Filtro_Decimal.Importe, "p", "importeDiv", Listados._Operador_Condicional.And).ToString().Length > 0)
                    {
                        lcFiltros += " AND ( ";
                        lcFiltros += _Filtro_Decimal(this._Filtros, Listados._Tipo_Filtro_Decimal.Importe, "p", "importeDiv", Listados._Operador_Condicional.None);
                        lcFiltros += " ) ";
                    }
                }
                else
                {
                    if (_Filtro_Decimal(this._Filtros, Listados._Tipo_Filtro_Decimal.Importe, "p", "importe", Listados._Operador_Condicional.And).ToString().Length > 0)
                    {
                        lcFiltros += " AND ( ";
                        lcFiltros += _Filtro_Decimal(this._Filtros, Listados._Tipo_Filtro_Decimal.Importe, "p", "importe", Listados._Operador_Condicional.None);
                        lcFiltros += " ) ";
                    }
                }				
            }

            return lcFiltros;
        }

		/// <summary>
		/// Preparamos el filtro por Remesa, Pagaré y Previsiones libres.
		/// </summary>
		/// <returns>Devolverá el filtro por Remesa, Pagaré y Previsiones libres.</returns>
		private string FiltroTipoCobro()
		{
			// ORs the selected collection states into one group and wraps it as AND ( ... ). When
			// no state is selected it returns an empty string, and the rows are not restricted by
			// state.
			string lcFiltros = string.Empty;
			string lcLista = string.Empty;
			string lcLista2 = string.Empty;

			if (_Opcion_Logico("lPendientesdecobro", false))
			{
                // Pending means a blank Banco, or a Banco with p.asiento 0 and a blank Pag.Asiento
                // while the row is in a remittance, its pagaré's remittance or a pagaré.
                lcFiltros += "(p.Banco = '' OR (p.Banco != '' AND p.asiento = 0 AND " + DB.SQLNvl("Pag.Asiento", DB.SQLString(string.Empty)) + " = '')"
						+ " AND (p.remesa != 0 OR Pag.Remesa != 0 OR p.pagare != ''))";
			}

			if (_Opcion_Logico("lDescontadasenremes", false) || _Opcion_Logico("lCobradasconriesgos", false) || _Opcion_Logico("lCobradas", false))
			{
				// lcLista restricts by discount date. lDescontadasenremes alone requires fechades
				// set. lCobradasconriesgos or lCobradas without it requires fechades null.
				// lDescontadasenremes combined with another option adds no fechades condition.
				if (_Opcion_Logico("lDescontadasenremes", false) && !_Opcion_Logico("lCobradasconriesgos", false) && !_Opcion_Logico("lCobradas", false))
				{
					lcLista = " p.fechades is not null ";
				}
				else if (!_Opcion_Logico("lDescontadasenremes", false))
				{
					if (_Opcion_Logico("lCobradasconriesgos", false) || _Opcion_Logico("lCobradas", false))
					{
						lcLista = " p.fechades is null ";
					}
				}

				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_FPAGDIAS")))
				{
					// lcLista2 is the risk cutoff, getdate() minus a whole number of days. Under
					// WL_FPAGDIAS, rows without f_pago use wn_diasRiesgo and other rows use the
					// payment method's dias_riesgo.
					lcLista2 = "(getdate() - case when p.f_pago = '' then " + EW_GLOBAL._GetVariable("wn_diasRiesgo")?.ToString() + " else f.dias_riesgo end )";
				}
				else
				{
					lcLista2 = "(getdate() - " + EW_GLOBAL._GetVariable("wn_diasRiesgo")?.ToString() + " )";
				}


                // The collected part is ORed onto the pending part when both are present.
                if (!String.IsNullOrEmpty(lcFiltros))
						lcFiltros += " OR ";

                // Without lCobradas, only bank collections on or after the cutoff are kept. With
                // lCobradas and lCobradasconriesgos, every bank collection is kept. With lCobradas
                // but not lCobradasconriesgos, only collections before the cutoff are kept.
                if (!_Opcion_Logico("lCobradas", false))
				{
					if (string.IsNullOrEmpty(lcLista))
					{
                        lcFiltros += " ( p.banco<>'' AND p.cobro >= " + lcLista2 + " )";
					}
					else
					{
                        lcFiltros += " ( " + lcLista + " AND p.banco<>'' AND p.cobro >= " + lcLista2 + " )";
					}
				}
				else if (_Opcion_Logico("lCobradas", false) && _Opcion_Logico("lCobradasconriesgos", false))
				{
					if (string.IsNullOrEmpty(lcLista))
					{
                        lcFiltros += " ( p.banco<>'' )";
					}
					else
					{
                        lcFiltros += " ( " + lcLista + " AND p.banco<>'' )";
					}
				}
				else
				{
					if (string.IsNullOrEmpty(lcLista))
					{
                        lcFiltros += " ( p.banco<>'' AND p.cobro < " + lcLista2 + " )";
					}
					else
					{
                        lcFiltros += " ( " + lcLista + " AND p.banco<>'' AND p.cobro < " + lcLista2 + " )";
					}
				}
			}

			// Wrapping the whole group keeps its ORs from mixing with the ANDs of the other
			// filters.
			if (!string.IsNullOrEmpty(lcFiltros))
			{
				lcFiltros = " AND ( " + lcFiltros + " )";
			}

			return lcFiltros;
		}


		/// <summary>
		/// Preparamos el filtro de tipo de documento.
		/// </summary>
		/// <returns></returns>
		private string FiltroTipoDocumento()
		{
			// ORs the chosen document types into lcLista: in a remittance (directly or through the
			// pagaré), with a pagaré, or free of both.
			string lcFiltros = string.Empty;
			string lcLista = string.Empty;
			string lcLista2 = string.Empty;

			if (_Opcion_Logico("lEnRemesa", false))
			{
                lcLista += " ( p.Remesa != 0 OR " + DB.SQLNvl("pag.remesa", "0") + " != 0) ";
			}

			if (_Opcion_Logico("lEnPagare", false))
			{
				if (!string.IsNullOrWhiteSpace(lcLista))
				{
					lcLista += " or ";
				}

                lcLista += " p.pagare != '' ";

				// Without lEnRemesa, the pagaré condition also requires p.Remesa or the pagaré's
				// remesa to be 0.
				if (!_Opcion_Logico("lEnRemesa", false))
				{
                    lcLista = "  (" + lcLista + " and (p.Remesa = 0 OR " + DB.SQLNvl("pag.remesa", "0") + " = 0)) ";
				}
			}

            if (_Opcion_Logico("lNoasignadasenpagar", false))
			{
				if (!string.IsNullOrWhiteSpace(lcLista))
				{
					lcLista += " or ";
				}

                lcLista += " (p.pagare = '' and p.Remesa = 0 AND " + DB.SQLNvl("pag.remesa", "0") + " = 0) ";
			}
			// nNormalesImpagadas 0 keeps impago 'N' or blank, 1 keeps 'S', and 2 keeps both, each
			// side repeating lcLista. Any other value adds no condition. An empty lcLista would
			// leave "()" here, which is why _Valid rejects having all three document options off.
			switch (_Opcion_Entero("nNormalesImpagadas", 0))
			{
				case 0:	
					lcLista2 += " ((p.impago='N' OR p.impago='') AND (" + lcLista + ")) ";
					break;

				case 1:	
					lcLista2 += " (p.impago='S' AND (" + lcLista + ")) ";
					break;

				case 2:	
					lcLista2 += " ((p.impago='N' OR p.impago='') AND (" + lcLista + ")) ";
					if (!string.IsNullOrWhiteSpace(lcLista2)){
						lcLista2 += " or ";	
					}
					lcLista2 += " (p.impago='S' AND (" + lcLista + ")) "; 
					break;
			}

			if (!string.IsNullOrWhiteSpace(lcLista2))
			{
				lcFiltros += "AND (" + lcLista2 + ") ";
			}

			return lcFiltros;
		}

		/// <summary>
		/// Preparamos el filtro de selección a los rangos de fechas con vencimiento o emisión.
		/// </summary>
		/// <returns></returns>
		private string FiltroFechas()
		{
			// With lFiltrarprevisiones, pagaré rows are filtered on vencim2 and other rows on
			// vencim. Otherwise nVencimientoEmisio picks vencim (0), emision (1) or fec_oper (2)
			// for the inherited date filter.
			string lcFiltros = string.Empty;

			//Incluir previsiones de cobro con FPAG sin dias riesgo
			if (_Opcion_Logico("lFiltrarprevisiones", false))
			{
				string lcLista = null;
				string lcLista2 = null;

				if (this._Filtros.ContainsKey("FechaDesde"))
					lcLista = DB.SQLString(this._Filtros["FechaDesde"]);

				if (this._Filtros.ContainsKey("FechaHasta"))
					lcLista2 = DB.SQLString(this._Filtros["FechaHasta"]);

				// FechaUnico sets both bounds and overrides FechaDesde and FechaHasta.
				if (this._Filtros.ContainsKey("FechaUnico"))
					lcLista = lcLista2 = DB.SQLString(this._Filtros["FechaUnico"]);

				// FechaLista takes precedence over any bounds. Each date adds its pair of vencim
				// and vencim2 tests, and the dates are joined by OR.
				if (this._Filtros.ContainsKey("FechaLista"))
				{
					lcFiltros = " AND (";
					foreach (string lcFecha in (this._Filtros["FechaLista"] as List<string>))
					{
						// The first date is recognised by comparing it with element 0, so no OR is
						// placed before it.
						if (lcFecha != (this._Filtros["FechaLista"] as List<string>)[0])
						{
							lcFiltros += " OR ";
						}

						lcFiltros += " (p.vencim = " + DB.SQLString(lcFecha) + " AND p.pagare = '' ) OR (p.vencim2 = " + DB.SQLString(lcFecha) + " AND p.pagare <> '') ";
					}
					lcFiltros += " ) ";
				}
				else if (lcLista != null && lcLista2 != null)
				{
					// Both bounds are inclusive; when only one bound is present, the range is left
					// open on the other side.
					lcFiltros = " AND ((p.vencim >= " + lcLista +
						" AND p.vencim <= " + lcLista2 +
						" AND p.pagare = '' ) OR " +
						"      (p.vencim2 >= " + lcLista +
						" AND p.vencim2 <= " + lcLista2 +
						" AND p.pagare <> '')) ";
				}
				else if (lcLista != null)
				{
					lcFiltros = " AND ((p.vencim >= " + lcLista +
						" AND p.pagare = '' ) OR " +
						"      (p.vencim2 >= " + lcLista +
						" AND p.pagare <> '')) ";
				}
				else if (lcLista2 != null)
				{
					lcFiltros = " AND ((p.vencim <= " + lcLista2 +
						" AND p.pagare = '' ) OR " +
						"      (p.vencim2 <= " + lcLista2 +
						" AND p.pagare <> '')) ";
				}
				
			}
			else
			{
				// Any nVencimientoEmisio outside 0 to 2 adds no date filter.
				switch (this._Opcion_Entero("nVencimientoEmisio", 0))
				{
					case 0:
						lcFiltros += this._Filtro_Fecha(this._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "p", "vencim", Listados._Operador_Condicional.And);
						break;

					case 1:
						lcFiltros += this._Filtro_Fecha(this._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "p", "emision", Listados._Operador_Condicional.And);
						break;

					case 2:
						lcFiltros += this._Filtro_Fecha(this._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "p", "fec_oper", Listados._Operador_Condicional.And);
						break;
				}
			}

			return lcFiltros;
		}
		#endregion
        #region Eventos Controles

        private void loSpinner_ValueChanged(object sender, EventArgs e)
        {
            ewnumericupdown loSpinner = (ewnumericupdown)sender;
            // Stores the value as a string with no decimals, and updates it before the sign check.
            this.lcDiasExceso = loSpinner.Value.ToString("0");
            if (loSpinner.Value < 0)
            {
                loSpinner.Value = 0;
                loSpinner.Refresh();
            }
            else
            {
                // Only non-negative values are written to config.ini under [DIAS_EXCESO_COBRO],
                // the entry the constructor reads.
                FUNCTIONS._GuardarConfigIni("[DIAS_EXCESO_COBRO]", this.lcDiasExceso, this.tccPathInicio, "config.ini");
            }
        }

        #endregion

		#region Variables
        /// <summary>
        /// Folder holding config.ini, taken from wc_pathinicio.
        /// </summary>
        private string tccPathInicio;
        /// <summary>
        /// Threshold kept as text and concatenated directly into the AnalisisResultados condition.
        /// </summary>
        string lcDiasExceso;
        /// <summary>
        /// Set at the start of each _DataTable run and read by GetFiltroImporte.
        /// </summary>
        bool lDivisa;
        #endregion
	}
}
