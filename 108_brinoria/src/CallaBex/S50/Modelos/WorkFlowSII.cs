/*
 * Builds a report of SII book rows that fall under the Enviados_o_Rechazados model filter, in one
 * section per checked book type, with buttons to open the related journal entry, invoice or SII
 * screen. The constructor reads the company's one- or two-territory setup from MODCONFI; that
 * setup then decides the columns, the territory combo and the territory assigned to each row.
 * _SetDefaultValues configures the filter and option controls and stores the book checklist that
 * _DataTable later walks, so it must run before _DataTable. _DataTable loads each checked book and
 * filters its rows by send date, AEAT state and territory in AcumularLibroDataTable. It then
 * merges the rows and groups them by book, and _PrintPersonalize fills a libro column from the
 * bold rows before printing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.articulo;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.enumerados;

namespace CallaBex.S50.Modelos
{
    public class WorkFlowSII : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// True when the company's SII setup has two territories. It adds the territorio column,
        /// shows the territory filter, and makes ObtenerTerritorio check the VAT type of each row.
        /// </summary>
        bool _l2Territorios;
        /// <summary>
        /// Numeric territory codes from sii_terri and sii_terri2, cast to TipoTerritorio.
        /// ObtenerFiltroTerritorio maps option 1 to the first and any higher value to the second.
        /// </summary>
        int _nTerritorio1;
        int _nTerritorio2;
        DataTable _dtTiposLibros;
        ewcheckbox _chkSelTodos;
        ewcheckedlistbox _chkListLibros;
        /// <summary>
        /// When false, the account and reference range filters are hidden in _SetDefaultValues.
        /// </summary>
        bool _lProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        bool _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        /// <summary>
        /// Field initializers run before the constructor body, so the company code is already set
        /// when ConstructorPrivado queries MODCONFI.
        /// </summary>
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Compared with each row's ejercicio in NavigateEjercicio to refuse navigation to
        /// documents of another exercise.
        /// </summary>
        string _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// This flag and _lSerFact must both be true for a customer invoice number to be split into
        /// a two-character series and a number when navigating.
        /// </summary>
        bool _lFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
        bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// These stay empty when the company has no MODCONFI row. The second one also stays empty
        /// with a single territory.
        /// </summary>
        string _cTerritorio1 = "";
        string _cTerritorio2 = "";
        /// <summary>
        /// ObtenerTerritorio uses this to send IGIC rows to Canarias and to pick the other
        /// configured territory for the remaining rows.
        /// </summary>
        string _cTerritorioCanarias = TipoTerritorio.Canarias.__GetDescription();
        public WorkFlowSII()
        {
            ConstructorPrivado();
        }

        #region CONSTRUCTOR PRIVADO Y DISPOSE PRIVADO 
        /// <summary>
        /// Constructor privado
        /// </summary>
        void ConstructorPrivado()
        {
            _Imprimir_CambiarFecha = true;
            _Imprimir_CambiarNumPagina = true;
            VerImportes0 = true;
            DataTable ldtDatos = new DataTable();
            // Reads the company's SII territory configuration. Only the first returned row is
            // used.
            DB.SQLExec("SELECT sii_terri, sii_terri2, sii_2terr FROM " + DB.SQLDatabase("MODCONFI") +
                " WHERE empresa= " + DB.SQLString(_cEmpresa), ref ldtDatos, 0, false);
            // With no row, the report behaves as single-territory: the territory codes stay 0 and
            // the descriptions stay empty.
            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                _l2Territorios = Convert.ToBoolean(ldtDatos.Rows[0]["sii_2terr"]);
                _nTerritorio1 = Convert.ToInt32(ldtDatos.Rows[0]["sii_terri"]);
                _nTerritorio2 = Convert.ToInt32(ldtDatos.Rows[0]["sii_terri2"]);
                _cTerritorio1 = ((TipoTerritorio)_nTerritorio1).__GetDescription();
                // The second description is filled only when two territories are configured.
                if (_l2Territorios)
                    _cTerritorio2 = ((TipoTerritorio)_nTerritorio2).__GetDescription();
              
            }
            FUNCTIONS._DisposeDatatable(ldtDatos);
        }
        #endregion

        #region PROPIEDADES

        /// <summary>
        /// Nombre del report name asociado
        /// </summary>
        public override string _ReportFile { get { return "workflowsii.report"; } }

        /// <summary>
        /// Columnas que tienen que salir en el resulset
        /// </summary>
        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                List<string> llstColum = new List<string>();

                // The entity definitions are rebuilt on every read of this property. They link the
                // codigo, factura and asiento columns to GESTION tables, and only the invoice
                // table is flagged as per company.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("codigo", new DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("factura", new DefEntidad() { _DB = "GESTION", _Tabla = "C_FACTUVEN", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("asiento", new DefEntidad() { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // When present, territorio is the first column. _PrintPersonalize also removes it
                // for single-territory companies.
                if (_l2Territorios)
                    llstColum.Add("territorio");
                llstColum.Add("fec_envio");
                llstColum.Add("estado");
                llstColum.Add("factura");
                llstColum.Add("fecha");
                llstColum.Add("codigo");
                llstColum.Add("nombre");

                return llstColum;
            }
        }

        /// <summary>
        /// Establezco las máscaras por tipo de columnas
        /// </summary>
        public override void _SetColumnMasks()
        {
            // Without results there are no columns to mask.
            if (_Resultados == null)
                return;
            // Only the importe column gets the amount mask.
            foreach (DataColumn ldtColumn in _Resultados.Columns)
                if (ldtColumn.ColumnName.ToString().Trim() == "importe")
                    ldtColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
            base._SetColumnMasks(); //SIEMPRE EL ÚLTIMO
        }

        /// <summary>
        /// Establece los títulos de las columnas
        /// </summary>
        /// <param name="tldTranslate">Diccionario con lo que hay que traducir con el form Diccionario</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Default Spanish captions for every report column.
            var ldDamelist = new Dictionary<string, string>
            {
                {"territorio", "Territorio"},
                {"fec_envio", "Fecha envío"},
                {"codigo", "Cuenta"},
                {"nombre", "Nombre o razón social"},
                {"estado", "Estado AEAT"},
                {"factura", "Factura" },
                {"fecha", "Fecha" }
            };

            // Entries from the caller replace or extend the defaults, so a caller can rename any
            // of these columns.
            if (tldTranslate != null)
                foreach (var y in tldTranslate)
                    ldDamelist[y.Key] = y.Value;

            tldTranslate = ldDamelist;
            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// de los diccionarios de controles se establecen los valores por defecto de los controles
        /// </summary>
        /// <param name="toControlsFiltros">Diccionario donde cada key es el nombre del control en el form y objet el control</param>
        /// <param name="toControlsOpciones">Diccionario donde cada key es el nombre del control en el form y objet el control</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            #region Fechas
            // Both dictionaries are used with ContainsKey directly, so callers must pass them even
            // though they default to null. Every range control has its list button hidden.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._MostrarBotonLista = false;
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta1"))
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta1"])._MostrarBotonLista = false;
            #endregion

            #region Cuentas

            if (toControlsFiltros.ContainsKey("txtClienteDesdeHasta"))
                ((txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"])._MostrarBotonLista = false;

            if (toControlsFiltros.ContainsKey("txtProveedDesdeHasta"))
                ((txtProveedDesdeHasta)toControlsFiltros["txtProveedDesdeHasta"])._MostrarBotonLista = false;

            if (toControlsFiltros.ContainsKey("txtCuentaDesdeHasta"))
            {
                // Limits the account browser, at both ends of the range, to codes whose first
                // three characters are a nivel3 code with amortiza = 1.
                var lSqlWhere = " left(CODIGO, 3) in (select codigo from " + DB.SQLDatabase("GESTION", "nivel3") + " where amortiza = 1) ";
                txtCuentaDesdeHasta txtcuenta = (txtCuentaDesdeHasta)toControlsFiltros["txtCuentaDesdeHasta"];
                // The account range is shown only when prorrata is applied.
                txtcuenta.Visible = _lProrrata;
                #region Desde
                txtcuenta._oFiltroDesde._Browser_Condicion = lSqlWhere;
                #endregion
                #region Hasta
                txtcuenta._oFiltroHasta._Browser_Condicion = lSqlWhere;
                #endregion
                txtcuenta._MostrarBotonLista = false;
            }

            if (toControlsFiltros.ContainsKey("txtReferenciaDesdeHasta"))
            {
                txtReferenciaDesdeHasta txtreferenciadesdehasta = (txtReferenciaDesdeHasta)toControlsFiltros["txtReferenciaDesdeHasta"];
                txtreferenciadesdehasta._MostrarBotonLista = false;
                txtreferenciadesdehasta.Visible = _lProrrata;
            }
            #endregion

            #region Controles Opciones
            if (toControlsOpciones.ContainsKey("ewlabelTerritorio"))
                ((ewlabel)toControlsOpciones["ewlabelTerritorio"]).Visible = _l2Territorios;

            if (toControlsOpciones.ContainsKey("cmbOpcion1Opcion2com"))
            {
                ewcombobox cmbOpcion1Opcion2com = (ewcombobox)toControlsOpciones["cmbOpcion1Opcion2com"];
                cmbOpcion1Opcion2com.Visible = _l2Territorios;
                if (_l2Territorios)
                {
                    cmbOpcion1Opcion2com.Items.Clear();
                    cmbOpcion1Opcion2com.Items.Add("Todos");
                    cmbOpcion1Opcion2com.Items.Add(_cTerritorio1);
                    cmbOpcion1Opcion2com.Items.Add(_cTerritorio2);
                    cmbOpcion1Opcion2com.SelectedIndex = 0;
                    cmbOpcion1Opcion2com.Width = 150;
                }
            }

            if (toControlsOpciones.ContainsKey("cmbOpcion1Opcion2com1"))
            {
                ewcombobox cmbOpcion1Opcion2com1 = (ewcombobox)toControlsOpciones["cmbOpcion1Opcion2com1"];
                cmbOpcion1Opcion2com1.Items.Clear();
                cmbOpcion1Opcion2com1.Items.Add("Todos");
                cmbOpcion1Opcion2com1.SelectedIndex = 0;
                cmbOpcion1Opcion2com1.Width = 150;

                foreach (EstadoAEATModelos en in Enum.GetValues(typeof(EstadoAEATModelos)))
                {
                    if (en == EstadoAEATModelos.Aceptada || en == EstadoAEATModelos.AceptadaConErrores || en == EstadoAEATModelos.Rechazada)
                        cmbOpcion1Opcion2com1.Items.Add(en.__GetDescription());
                }
            }

            // The checkbox reference is kept so the handler can read its Checked state and apply
            // it to every book.
            if (toControlsOpciones.ContainsKey("chSeleccionartodoslo"))
            {
                _chkSelTodos = (ewcheckbox)toControlsOpciones["chSeleccionartodoslo"];
                _chkSelTodos.CheckedChanged += _chkSelTodos_CheckedChanged;
            }
            // _chkListLibros is assigned only here, and _DataTable iterates its CheckedItems, so
            // this must run first. It binds to the id/nombre table built from TipoLibros.
            if (toControlsOpciones.ContainsKey("ewchklistTipoLibro"))
            {
                _chkListLibros = (ewcheckedlistbox)toControlsOpciones["ewchklistTipoLibro"];
                _chkListLibros.Width = 330;
                ObtenerDataTableTiposLibros();
                _chkListLibros.DataSource = _dtTiposLibros;
                _chkListLibros.ValueMember = "id";
                _chkListLibros.DisplayMember = "nombre";
            }

            #endregion
        }

        public override bool _Valid()
        {
            bool resultado = true;

            // The check applies only when the book checklist exists. The selection is read from
            // the ewchklistTipoLibro_list option.
            if (diccionarioControlesOpciones.ContainsKey("ewchklistTipoLibro"))
                if (this._Opcion_List<int>("ewchklistTipoLibro_list").Count == 0)
                {
                    this._Error_Message = "Debe seleccionar al menos un libro.";
                    resultado = false;
                }

            return resultado;
        }
        #endregion

        #region NAVEGACIÓN
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Three fixed buttons. Their keys are the values that _Navigate compares against.
                return new Dictionary<string, string>() { { "VerAsiento", "Ver asiento" }, { "Factuven", "Ver factura" }, { "SII", "SII" } };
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

            // A row from another exercise is refused before any screen opens.
            if (!NavigateEjercicio(trRow))
                return;

            if (tcKeyNavigate == "SII")
            {
                _Navegar(Pantalla.SII, new List<string> { _cEmpresa }, null);
            }
            else if (tcKeyNavigate == "VerAsiento")
            {
                string lcasiento = Convert.ToString(trRow["asiento"]);
                if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcasiento))
                {
                    _Navegar(Pantalla.Asientos, new List<string> { _cEmpresa, lcasiento }, null);
                }
            }
            else if (tcKeyNavigate == "Factuven")
            {
                string lcSerie = "";
                string lcFactura = "";
                string lcnumfac = Convert.ToString(trRow["factura"]);
                if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcnumfac))
                {
                    string lccodigo = Convert.ToString(trRow["codigo"]);
                    // Customer accounts open the sales invoice. Any other code opens the purchase
                    // invoice, using the raw number and the account code.
                    if (FUNCTIONS._Es_Cliente(lccodigo))
                    {
                        // In series mode, "A 123" gives series "A " and number "     123", padded
                        // on the left to 8. Otherwise the whole trimmed number is padded to 10.
                        if (_lFactSer && _lSerFact)
                        {
                            lcSerie = lcnumfac.Substring(0, 2);
                            lcFactura = lcnumfac.Substring(2).Trim().PadLeft(8);
                        }
                        else
                            lcFactura = lcnumfac.Trim().PadLeft(10);

                        // Catches a value that holds only a series, such as "AB": its number part
                        // pads to eight spaces, which counts as blank.
                        if (!string.IsNullOrWhiteSpace(lcFactura))
                        {
                            _Navegar(Pantalla.Factuven, new List<string> { _cEmpresa, lcFactura, lcSerie }, null);
                        }
                    }
                    else if(!string.IsNullOrWhiteSpace(lcnumfac))
                    {
                        _Navegar(Pantalla.FactuCom, new List<string> { _cEmpresa, lcnumfac, lccodigo }, null);
                    }                    
                }
            }
        }
        #endregion

        #region métodos

        /// <summary>
        /// Obtiene el datatable del listado a partir de los libros seleccionados,
        /// con los totales agrupados por libro.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtWFlowLibr = new DataTable();

            Nullable<DateTime> ldFechaDesde;
            Nullable<DateTime> ldFechaHasta;
            ldFechaDesde = ldFechaHasta = null;

            Nullable<TipoTerritorio> lteTerritorio = null;
            Nullable<EstadoAEATModelos> lteEstado = null;

            ConfiguracionFiltros loConfigFiltros = new ConfiguracionFiltros();
            // Every book loaded below uses the Enviados_o_Rechazados model filter.
            loConfigFiltros._TipoFiltroModelo = TipoFiltroModelo.Enviados_o_Rechazados;
            
            // The Fecha1 filter sets the model's date bounds. A Hasta without a Desde is ignored
            // here.
            ObtenerFiltroFechaDesdeHasta("Fecha1", out ldFechaDesde, out ldFechaHasta);
            if (ldFechaDesde != null)
            {
                loConfigFiltros._FechaMin = Convert.ToDateTime(ldFechaDesde);
                if (ldFechaHasta != null)
                    loConfigFiltros._FechaMax = Convert.ToDateTime(ldFechaHasta);
            }

            // The Fecha filter reuses the same variables and is applied later to each row's send
            // date, not to the model.
            ObtenerFiltroFechaDesdeHasta("Fecha", out ldFechaDesde, out ldFechaHasta);
            ObtenerFiltroTerritorio(out lteTerritorio);
            ObtenerFiltroEstadoAEAT(out lteEstado);
            

            // loConfigFiltros is shared by all books. ConfigurarFiltroLibro overwrites its account
            // range for each book, and a type that method doesn't handle keeps the previous book's
            // range.
            foreach (DataRowView lrRow in _chkListLibros.CheckedItems)
            {
                // The checklist's id column holds the numeric TipoLibros value.
                TipoLibros lteTipoLibro = (TipoLibros)Convert.ToInt16(lrRow.Row["id"]);
                ConfigurarFiltroLibro(lteTipoLibro, ref loConfigFiltros);
                ModeloFiscalSII lomodelo = new ModeloFiscalSII(loConfigFiltros);
                LibroBase loLibro = new LibroBase();
                // A type without a case here loads the plain LibroBase created above.
                switch (lteTipoLibro)
                {
                    case TipoLibros.LibroEmitidas:
                        loLibro = new LibroEmitidas(lomodelo);
                        break;
                    case TipoLibros.LibroRecibidas:
                        loLibro = new LibroRecibidas(lomodelo);
                        break;
                    case TipoLibros.LibroDetOperIntracomunitarias:
                        loLibro = new LibroDetOperIntracomunitarias(lomodelo);
                        break;
                    case TipoLibros.LibroBienesInversion:
                        loLibro = new LibroBienesInversion(lomodelo);
                        break;
                    case TipoLibros.LibroCobrosRECC:
                        loLibro = new LibroCobrosRECC(lomodelo);
                        break;
                    case TipoLibros.LibroPagosRECC:
                        loLibro = new LibroPagosRECC(lomodelo);
                        break;
                    case TipoLibros.LibroCobrosEnMetalico:
                        loLibro = new LibroCobrosEnMetalico(lomodelo);
                        break;
                }
                loLibro._Load();
                AcumularLibroDataTable(loLibro, ldFechaDesde, ldFechaHasta, lteTerritorio, lteEstado, ref ldtWFlowLibr);
            }

            // Grouping runs only when some book produced rows. __Agrupar groups by libro, sums
            // importe and is given factura as a column. Afterwards, any row whose factura text
            // starts with "total final", in any letter case, is removed.
            if (ldtWFlowLibr.Rows.Count > 0)
            {
                ldtWFlowLibr = ldtWFlowLibr.__Agrupar(new List<string>() { "libro" },
                    new List<string>() { "" },
                    new List<string>() { "importe" },
                    true,
                    "factura");
                ldtWFlowLibr = ldtWFlowLibr.AsEnumerable().Where(l => !Convert.ToString(l.Field<string>("factura")).ToLower().StartsWith("total final")).__CopyToDataTable();
            }
            return ldtWFlowLibr;
        }


        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            bool lbTotalLibro = false;
            bool lbTotalFinal = false;
            string lcLibro = "";
            string lcContenidoFactura = "";

            // Adds a libro column for printing if it is missing, and drops territorio for
            // single-territory companies.
            if (!tdtDataTableListado.Columns.Contains("libro"))
                tdtDataTableListado.Columns.Add("libro");

            if (!_l2Territorios && tdtDataTableListado.Columns.Contains("territorio"))
                tdtDataTableListado.Columns.Remove("territorio");

            // Walks the rows in order and carries the current book name forward. Rows before the
            // first heading get an empty libro.
            foreach (DataRow ldrRowPrin in tdtDataTableListado.Rows)
            {
                lcContenidoFactura = Convert.ToString(ldrRowPrin["factura"]);
                // The table must have a bold column. DBNull counts as not bold.
                bool lbPersonalizado = ldrRowPrin["bold"] != DBNull.Value && Convert.ToBoolean(ldrRowPrin["bold"]);

                // A bold row whose text doesn't start with "total" is treated as a book heading.
                // For example, a bold "Libro emitidas" row, its detail rows and its bold "Total
                // ..." row all get libro "Libro emitidas". Only a bold "total final" row gets
                // TOTAL FINAL.
                lbTotalLibro = lbPersonalizado && !lcContenidoFactura.Trim().ToLower().StartsWith("total");
                lbTotalFinal = (lbPersonalizado && lcContenidoFactura.Trim().ToLower().StartsWith("total final"));

                if (lbTotalLibro)
                {
                    lcLibro = lcContenidoFactura;
                    ldrRowPrin["libro"] = lcLibro;
                }
                else if (lbTotalFinal)
                    ldrRowPrin["libro"] = "TOTAL FINAL";
                else
                    ldrRowPrin["libro"] = lcLibro;
            }

            return base._PrintPersonalize(tdtDataTableListado);
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Sets the account range for one book type. Intracomunitarias and Seguros take the lower
        /// bound from the supplier filter and the upper bound from the customer filter. Unlisted
        /// types leave toConfig unchanged.
        /// </summary>
        void ConfigurarFiltroLibro(TipoLibros teTipoLibro, ref ConfiguracionFiltros toConfig)
        {
            var lcDesde = "";
            var lcHasta = "";
            switch (teTipoLibro)
            {
                case TipoLibros.LibroEmitidas:
                case TipoLibros.LibroCobrosRECC:
                case TipoLibros.LibroCobrosEnMetalico:
                    ObtenerFiltroDesdeHasta(_Tipo_Filtro_String.Cliente, out lcDesde, out lcHasta);
                    toConfig._CuentaDesde = lcDesde;
                    toConfig._CuentaHasta = lcHasta;
                    break;
                case TipoLibros.LibroRecibidas:
                case TipoLibros.LibroPagosRECC:
                    ObtenerFiltroDesdeHasta(_Tipo_Filtro_String.Proveedor, out lcDesde, out lcHasta);
                    toConfig._CuentaDesde = lcDesde;
                    toConfig._CuentaHasta = lcHasta;
                    break;
                case TipoLibros.LibroDetOperIntracomunitarias:
                case TipoLibros.LibroSeguros:
                    ObtenerFiltroDesdeHasta(_Tipo_Filtro_String.Proveedor, out lcDesde, out lcHasta);
                    toConfig._CuentaDesde = lcDesde;

                    ObtenerFiltroDesdeHasta(_Tipo_Filtro_String.Cliente, out lcDesde, out lcHasta);
                    toConfig._CuentaHasta = lcHasta;
                    break;
                case TipoLibros.LibroBienesInversion:
                    ObtenerFiltroDesdeHasta(_Tipo_Filtro_String.Cuenta, out lcDesde, out lcHasta);
                    toConfig._CuentaDesde = lcDesde;
                    toConfig._CuentaHasta = lcHasta;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keys are the enum name plus Desde, Hasta or Unico, for example ClienteDesde. A Unico
        /// value overrides both bounds. Missing keys leave "".
        /// </summary>
        private void ObtenerFiltroDesdeHasta(_Tipo_Filtro_String teFiltro, out string tcDesde, out string tcHasta)
        {
            tcDesde = tcHasta = "";
            object loObjeto = null;

            _Filtros.TryGetValue(teFiltro.ToString() + "Desde", out loObjeto); //Primero mira los solos <
            if (loObjeto != null)
            {
                tcDesde = Convert.ToString(loObjeto);
                loObjeto = null;
            }

            _Filtros.TryGetValue(teFiltro.ToString() + "Hasta", out loObjeto);
            if (loObjeto != null)
            {
                tcHasta = Convert.ToString(loObjeto);
                loObjeto = null;
            }

            _Filtros.TryGetValue(teFiltro.ToString() + "Unico", out loObjeto); //inicio - fin
            if (loObjeto != null)
            {
                tcDesde = tcHasta = Convert.ToString(loObjeto);
            }
        }

        /// <summary>
        /// Same key scheme for dates. Missing keys give null, and a Unico date sets both bounds to
        /// that day.
        /// </summary>
        private void ObtenerFiltroFechaDesdeHasta(string tcFiltroFecha, out Nullable<DateTime> tdDesde, out Nullable<DateTime> tdHasta)
        {
            object loObjeto = null;
            tdHasta = tdDesde = null;

            _Filtros.TryGetValue(tcFiltroFecha + "Desde", out loObjeto); //Primero mira los solos <
            if (loObjeto != null)
            {
                tdDesde = Convert.ToDateTime(loObjeto);
                loObjeto = null;
            }

            _Filtros.TryGetValue(tcFiltroFecha + "Hasta", out loObjeto);
            if (loObjeto != null)
            {
                tdHasta = Convert.ToDateTime(loObjeto);
                loObjeto = null;
            }

            _Filtros.TryGetValue(tcFiltroFecha + "Unico", out loObjeto); //inicio - fin
            if (loObjeto != null)
            {
                tdHasta = tdDesde = Convert.ToDateTime(loObjeto);
            }
        }

        /// <summary>
        /// A value of 0 or below leaves the state null, so rows are not filtered by state. A
        /// positive value becomes the EstadoAEATModelos member with that numeric value, parsed from
        /// its string form.
        /// </summary>
        void ObtenerFiltroEstadoAEAT(out Nullable<EstadoAEATModelos> teEstado)
        {
            teEstado = null;

            object loObjeto = null;
            EstadoAEATModelos lteEstado = EstadoAEATModelos.Nada;

            _Opciones.TryGetValue("nOpcion1Opcion2com1", out loObjeto);
            if (loObjeto != null)
            {
                int lnEstado = Convert.ToInt16(loObjeto);
                if (lnEstado > 0)
                {
                    Enum.TryParse(Convert.ToString(lnEstado), out lteEstado);
                    teEstado = lteEstado;
                }
            }
        }

        void ObtenerFiltroTerritorio(out Nullable<TipoTerritorio> teTerritorio)
        {
            teTerritorio = null;

            object loObjeto = null;

            // Option 1 selects the first territory, and any higher value selects the second. 0 or
            // below leaves the territory null.
            _Opciones.TryGetValue("nOpcion1Opcion2com", out loObjeto);
            if (loObjeto != null)
            {
                int lnTerr = Convert.ToInt16(loObjeto);
                if (lnTerr > 0)
                {
                    if (lnTerr == 1)
                        teTerritorio = (TipoTerritorio)_nTerritorio1;
                    else
                        teTerritorio = (TipoTerritorio)_nTerritorio2;
                }
            }
        }

        /// <summary>
        /// Rebuilds the table on each call, with one row per TipoLibros value: id is its number and
        /// nombre is its description.
        /// </summary>
        void ObtenerDataTableTiposLibros()
        {
            _dtTiposLibros = new DataTable();
            _dtTiposLibros.Columns.Add("id", typeof(int));
            _dtTiposLibros.Columns.Add("nombre", typeof(string));
            foreach (TipoLibros teLibro in Enum.GetValues(typeof(TipoLibros)))
            {
                AddLibroTiposLibros((int)teLibro, teLibro.__GetDescription());
            }
        }

        void AddLibroTiposLibros(int tnId, string tcLibro)
        {
            DataRow dr = _dtTiposLibros.NewRow();
            dr["id"] = tnId;
            dr["nombre"] = tcLibro;
            _dtTiposLibros.Rows.Add(dr);
        }

        /// <summary>
        /// A blank ejercicio passes. A different one shows a message in interactive runs, or sets
        /// _Error_Message in scheduled runs, and returns false.
        /// </summary>
        bool NavigateEjercicio(DataRow trRow)
        {
            string lcFactEj = Convert.ToString(trRow["ejercicio"]);
            if (!string.IsNullOrWhiteSpace(lcFactEj) && lcFactEj != _cEjercicio)
            {
                string lcMsgerr = "No se puede consultar un documento de otro ejercicio.";
                if (!_EjecucionTareaProgramada)
                    FUNCTIONS._MessageBox(lcMsgerr, "Control de navegación", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    _Error_Message = lcMsgerr;
                return false;
            }
            return true;
        }

        #region Generar workflow listado
        /// <summary>
        /// Añade los IEnumerabre al datatble que está pasado por referencia.
        /// </summary>
        /// <param name="toLibro"></param>
        /// <param name="tdFechaDesde"></param>
        /// <param name="tdFechaHasta"></param>
        /// <param name="tdtWFlow"></param>
        void AcumularLibroDataTable(LibroBase toLibro,
            Nullable<DateTime> tdFechaDesde, Nullable<DateTime> tdFechaHasta, Nullable<TipoTerritorio> teTerritorio,
            Nullable<EstadoAEATModelos> teEstado, ref DataTable tdtWFlow)
        {
            DataTable ldtDatos = new DataTable();

            // A null book or a book with no rows adds nothing, and the accumulator stays
            // unchanged.
            if (!(toLibro != null && toLibro._Filas != null && toLibro._Filas.Count > 0))
                return;

            // tdFechaHasta is a local copy, so extending it to 23:59:59 doesn't carry over to the
            // next book's call. For example, a Hasta at midnight then covers that whole day.
            if (tdFechaHasta != null)
                tdFechaHasta = Convert.ToDateTime((Convert.ToDateTime(tdFechaHasta)).AddHours(23).AddMinutes(59).AddSeconds(59));


            // Each row is cast to DatosIVABase for its company and VAT type, so every row must be
            // one.
            ldtDatos = toLibro._Filas.AsEnumerable().Where(f => {
                // The send-date test is skipped only when "Desde" is null. If "Desde" is set and
                // "Hasta" is null, only the lower bound applies.
                bool lbf1 = (tdFechaDesde == null) ? true : (f._FechaEnvio >= tdFechaDesde && (tdFechaHasta == null || f._FechaEnvio <= tdFechaHasta));
                // The state filter is an exact match on _EstadoAEAT.
                bool lbf2 = (teEstado == null) ? true : (f._EstadoAEAT == teEstado);
                // The territory check, which may create a TipoIVA lookup, runs only for rows that
                // pass the date and state tests.
                return (lbf1 && lbf2) ? FiltrarTerritorio(f, teTerritorio) : false;
            }).Select(libros =>
                    new
                    {
                        empresa = ((DatosIVABase)libros)._Empresa,
                        territorio = ObtenerTerritorio(((DatosIVABase)libros)._TipoIVA),
                        libro = toLibro._TipoLibro.__GetDescription(),
                        ejercicio = libros._Ejercicio,
                        fec_envio = libros._FechaEnvio,
                        codigo = libros._Codigo,
                        nombre = libros._NombreRazonSocial,
                        estado = libros._EstadoAEAT.__GetDescription(),
                        factura = libros._Factura,
                        fecha = ObtenerFecha(toLibro._TipoLibro, libros),
                           importe = libros._Importe,
                           asiento = libros._Asiento
                    }).__CopyToDataTable();
            // Sorts through DefaultView and ToTable, since the projected table has no order of its
            // own.
            ldtDatos.DefaultView.Sort = "libro ASC, fec_envio ASC, codigo ASC, factura ASC";
            ldtDatos = ldtDatos.DefaultView.ToTable();
            // Merge adds missing columns, so the first book's rows define the empty accumulator's
            // schema.
            tdtWFlow.Merge(ldtDatos);
            FUNCTIONS._DisposeDatatable(ldtDatos);
        }
        #endregion

        #region Filtros libros


        /// <summary>
        /// El retorno de la fecha depende del tipo de libro
        /// </summary>
        /// <param name="teTipoLibro"></param>
        /// <param name="toFila"></param>
        /// <returns></returns>
        Nullable<DateTime> ObtenerFecha(Nullable<TipoLibros> teTipoLibro, ILibroFila toFila)
        {
            // The expedition date is the default.
            Nullable<DateTime> ldFecha = Convert.ToDateTime(toFila._FechaExpedicion);
            if (teTipoLibro != null) 
            {                
                switch(teTipoLibro)
                {
                    // Recibidas and CobrosEnMetalico use the journal entry date when it is set.
                    // BienesInversion always uses the inventory date, even when that is null.
                    case TipoLibros.LibroRecibidas:
                    case TipoLibros.LibroCobrosEnMetalico:
                        if(toFila._FechaAsiento != null) ldFecha = toFila._FechaAsiento;
                        break;
                    case TipoLibros.LibroBienesInversion:
                        ldFecha = toFila._FechaPartidaInventario;
                        break;
                    default:
                        break;
                }
            }

            return ldFecha;
        }

        bool FiltrarTerritorio(ILibroFila toLibroFila,
           Nullable<TipoTerritorio> teTerritorio)
        {
            // Without a chosen territory, every row passes.
            if (teTerritorio == null)
                return true;

            // Compares descriptions, not enum values, because ObtenerTerritorio returns a
            // description.
            string tcTerritorio = ObtenerTerritorio(((DatosIVABase)toLibroFila)._TipoIVA);
            if (tcTerritorio == ((TipoTerritorio)teTerritorio).__GetDescription())
                return true;
            return false;
        }

        string ObtenerTerritorio(string tcTipoIVA)
        {
            // With a single territory, every row gets the first territory's description.
            string lcT = _cTerritorio1;
            if (_l2Territorios)
            {
                // The TipoIVA object is disposed after use. Its _Tipo is read once _Codigo has
                // been set.
                using (TipoIVA lobj = new TipoIVA())
                {
                    lobj._Codigo = tcTipoIVA;
                    if (lobj._Tipo == TipoIVA.TipoImpuesto.IGIC)
                        lcT = _cTerritorioCanarias;
                    else
                    {
                        // A non-IGIC row goes to whichever configured territory isn't Canarias.
                        // For example, with Canarias as the first territory, these rows get the
                        // second.
                        if (_cTerritorio1 != _cTerritorioCanarias)
                            lcT = _cTerritorio1;
                        else
                            lcT = _cTerritorio2;
                    }
                }
            }
            return lcT;
        }
        #endregion

        void _chkSelTodos_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the checkbox state to every book item, which changes what _DataTable loads.
            bool lbSelTodos = _chkSelTodos.Checked;
            for (int i = 0; i < _chkListLibros.Items.Count; i++)
            {                
                _chkListLibros.SetItemChecked(i, lbSelTodos);
            }
        }
        #endregion
    }
}
