/*
 * Builds a listing, on the shared Listados framework, of SII book entries filtered by ticked book
 * types, send date, document date, territory and AEAT status, and lets the user reset the AEAT
 * status of ticked rows. The constructor reads the company's territory settings. Those settings
 * then drive the column list, the filter controls and the territory label given to each row.
 * _SetDefaultValues fills the option controls and keeps the book checklist that _DataTable later
 * reads to load, filter and merge each ticked book. The "Reiniciar" action turns every ticked row
 * into UPDATE/DELETE statements, collects them in one StringBuilder and runs them as a single
 * batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;

using brinoria.articulo;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace CallaBex.S50.Modelos {
    /// <summary>
    /// Report model behind the "reset AEAT status" listing. The framework calls its overrides to
    /// build columns, captions, filter controls, data and navigation actions.
    /// </summary>
    public class ReiniciarEstadoSII : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// All setup is in ConstructorPrivado. Field initialisers run before this body, so
        /// _cEmpresa is already set when the configuration query uses it.
        /// </summary>
        public ReiniciarEstadoSII()
        {
            ConstructorPrivado();
        }

        #region Variables globales del módulo

        /// <summary>
        /// Company code read from the global variable "wc_empresa". It filters the MODCONFI query
        /// and is the first key passed when navigating to entries and invoices.
        /// </summary>
        string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Current fiscal year from "wc_any". NavigateEjercicio compares each row's "ejercicio"
        /// against it to block navigation to other years.
        /// </summary>
        string _cEjercicio = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// The Factuven navigation splits an invoice number into a series and a number only when
        /// both of these flags are true.
        /// </summary>
        bool _lFactSer = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_factser")),
             _lSerFact = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_serfact"));

        /// <summary>
        /// Progress window for the reset. It is created by progressBarInicializar, and the other
        /// progressBar helpers act on it only when it is not null.
        /// </summary>
        private frmProgreso _oFrmProgreso;

        /// <summary>
        /// Territory descriptions. They stay empty when the company has no MODCONFI row.
        /// _cTerritorioCanarias is the fixed description that ObtenerTerritorio compares against.
        /// </summary>
        string _cTerritorio1 = "",
               _cTerritorio2 = "",
               _cTerritorioCanarias = TipoTerritorio.Canarias.__GetDescription();

        /// <summary>
        /// True when the configuration enables two territories. It controls the "territorio"
        /// column, the territory label and combo, and whether ObtenerTerritorio looks at the VAT
        /// type.
        /// </summary>
        bool _l2Territorios;
        int _nTerritorio1,
            _nTerritorio2;

        /// <summary>
        /// One row per listable book type (columns id, nombre). It is the data source of the book
        /// checklist.
        /// </summary>
        DataTable _dtTiposLibros;

        /// <summary>
        /// Controls captured in _SetDefaultValues. The checkbox ticks or unticks every book in the
        /// list, and _DataTable reads the list's checked items.
        /// </summary>
        ewcheckbox _chkSelTodos;
        ewcheckedlistbox _chkListLibros;

        #endregion

        #region Constructor privado e inicializador de los datos del módulo
        /// <summary>
        /// Sets print and zero-amount options, then loads the territory configuration from the
        /// first MODCONFI row of the current company. With no row, _l2Territorios stays false and
        /// both territory names stay empty.
        /// </summary>
        private void ConstructorPrivado()
        {
            _Imprimir_CambiarFecha = true;
            _Imprimir_CambiarNumPagina = true;

            this.VerImportes0 = true;

            DataTable ldtConfigSII = new DataTable();

            DB.SQLExec("SELECT sii_terri, sii_terri2, sii_2terr " +
                       " FROM " + DB.SQLDatabase("MODCONFI") +
                       " WHERE empresa= " + DB.SQLString(_cEmpresa), ref ldtConfigSII);

            if (ldtConfigSII != null && ldtConfigSII.Rows.Count > 0)
            {
                // The stored territory numbers are cast to TipoTerritorio to get their
                // descriptions. The second one is resolved only when two territories are enabled.
                _l2Territorios = Convert.ToBoolean(ldtConfigSII.Rows[0]["sii_2terr"]);
                _nTerritorio1 = Convert.ToInt32(ldtConfigSII.Rows[0]["sii_terri"]);
                _nTerritorio2 = Convert.ToInt32(ldtConfigSII.Rows[0]["sii_terri2"]);

                _cTerritorio1 = ((TipoTerritorio)_nTerritorio1).__GetDescription();

                if (_l2Territorios)
                    _cTerritorio2 = ((TipoTerritorio)_nTerritorio2).__GetDescription();
            }

            // The configuration table is only needed to fill the fields above, so it is released
            // here.
            FUNCTIONS._DisposeDatatable(ldtConfigSII);
        }
        #endregion

        #region Métodos y propiedades virtuales heredadas del padre

        /// <summary>
        /// Report layout file used for printing.
        /// </summary>
        public override string _ReportFile
        {
            get { return "restadosii.report"; }
        }
        /// <summary>
        /// Rebuilds _dicDefEntidades on every access and returns the visible columns in display
        /// order. "territorio" goes first only in two-territory mode. "importe", "empresa",
        /// "asiento" and the type columns are not in this list.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> llista = new List<string>();

                // Links the codigo, factura and asiento columns to their source tables and key
                // fields. Only the factura link has _Empresa set to true.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                _dicDefEntidades.Add("codigo", new brinoria.listados.Clases.DefEntidad
                {
                    _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false
                });

                _dicDefEntidades.Add("factura", new brinoria.listados.Clases.DefEntidad
                {
                    _DB = "GESTION", _Tabla = "C_FACTUVEN", _Campo = "NUMERO", _Relacion = "", _Empresa = true
                });

                _dicDefEntidades.Add("asiento", new brinoria.listados.Clases.DefEntidad
                {
                    _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "CODIGO", _Relacion = "", _Empresa = false
                });

                if (_l2Territorios)
                    llista.Add("territorio");

                llista.Add("fec_envio");
                llista.Add("estado");
                llista.Add("factura");
                llista.Add("fecha");
                llista.Add("codigo");
                llista.Add("nombre");
                
                return llista;
            }
            
        }
        /// <summary>
        /// Attaches the amount mask to the "importe" column as the "Mascara" extended property,
        /// then lets the base class set its own masks. Without results there are no columns to
        /// mark.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn loColumna in _Resultados.Columns)
            {
                if (loColumna.ColumnName.ToString().Trim() == "importe")
                    loColumna.ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }

            base._SetColumnMasks();
        }
        /// <summary>
        /// Starts from Spanish default captions. Any entry the caller passes replaces the default
        /// with the same key, so a translation of "estado" overrides "Estado AEAT". The merged set
        /// goes to the base class.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var loCaptions = new Dictionary<string, string>
            {
                { "territorio", "Territorio" },
                { "fec_envio", "Fecha envío" },
                { "codigo", "Cuenta" },
                { "nombre", "Nombre o razón social" },
                { "estado", "Estado AEAT" },
                { "factura", "Factura" },
                { "fecha", "Fecha" },
                { "importe", "Importe" }
            };

            if (tldTranslate != null)
            {
                foreach (var loItem in tldTranslate)
                {
                    loCaptions[loItem.Key] = loItem.Value;
                }
            }
            tldTranslate = loCaptions;

            base._SetColumnCaptions(tldTranslate);
        }
        /// <summary>
        /// Runs the base defaults first, then adjusts the filter and option controls by their
        /// names. Controls that are absent are skipped one by one.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // The list button is hidden on both date-range pickers. One picker feeds the "Fecha1"
            // filter (send date) and the other the "Fecha" filter (document date) in _DataTable.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._MostrarBotonLista = false;

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta1"))
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta1"])._MostrarBotonLista = false;

            // The territory label and combo are only shown when two territories are configured.
            if (toControlsOpciones.ContainsKey("ewlabelTerritorio"))
                ((ewlabel)toControlsOpciones["ewlabelTerritorio"]).Visible = _l2Territorios;

            if (toControlsOpciones.ContainsKey("cmbOpcion1Opcion2com"))
            {
                ewcombobox lcmbTerritorios = (ewcombobox)toControlsOpciones["cmbOpcion1Opcion2com"];
                lcmbTerritorios.Visible = _l2Territorios;

                if (_l2Territorios)
                {
                    lcmbTerritorios.Items.Clear();
                    lcmbTerritorios.Items.Add("Todos");
                    lcmbTerritorios.Items.Add(_cTerritorio1);
                    lcmbTerritorios.Items.Add(_cTerritorio2);

                    lcmbTerritorios.SelectedIndex = 0;
                    lcmbTerritorios.Width = 150;
                }
            }

            if (toControlsOpciones.ContainsKey("cmbOpcion1Opcion2com1"))
            {
                ewcombobox lcmbEstados = (ewcombobox)toControlsOpciones["cmbOpcion1Opcion2com1"];
                lcmbEstados.Items.Clear();
                lcmbEstados.Items.Add("Todos");

                lcmbEstados.SelectedIndex = 0;
                lcmbEstados.Width = 150;

                foreach (EstadoAEATModelos estadoAEAT in Enum.GetValues(typeof(EstadoAEATModelos)))
                {
                    if (estadoAEAT == EstadoAEATModelos.Aceptada || estadoAEAT == EstadoAEATModelos.AceptadaConErrores ||
                        estadoAEAT == EstadoAEATModelos.Rechazada)
                        lcmbEstados.Items.Add(estadoAEAT.__GetDescription());
                }
            }

            if (toControlsOpciones.ContainsKey("chSeleccionartodoslo"))
            {
                // The select-all checkbox is hooked to the handler that ticks or unticks every
                // book in the list.
                _chkSelTodos = (ewcheckbox)toControlsOpciones["chSeleccionartodoslo"];
                _chkSelTodos.CheckedChanged += _chkSelTodos_CheckedChanged;
            }

            if (toControlsOpciones.ContainsKey("ewchklistTipoLibro"))
            {
                // The book checklist is bound to the DataTable built by
                // ObtenerDataTableTiposLibros. Its "id" holds the TipoLibros value that _DataTable
                // casts back.
                _chkListLibros = (ewcheckedlistbox)toControlsOpciones["ewchklistTipoLibro"];
                _chkListLibros.Width = 330;
                ObtenerDataTableTiposLibros();
                _chkListLibros.DataSource = _dtTiposLibros;
                _chkListLibros.ValueMember = "id";
                _chkListLibros.DisplayMember = "nombre";
            }
        }
        /// <summary>
        /// Fails when the book checklist exists but the "ewchklistTipoLibro_list" option holds no
        /// ticked ids. With no ticked book, _DataTable would load nothing.
        /// </summary>
        public override bool _Valid()
        {
            if (diccionarioControlesOpciones.ContainsKey("ewchklistTipoLibro"))
            {
                if (this._Opcion_List<int>("ewchklistTipoLibro_list").Count == 0)
                {
                    _Error_Message = "Debe seleccionar al menos un libro.";
                    return false;
                }
            }
            
            return true;
        }
        /// <summary>
        /// Action on ticked rows. Its key "Reiniciar" is handled in _NavigateChecks.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"Reiniciar", "Reiniciar estado AEAT"}
                };
            }
        }
        /// <summary>
        /// Actions on a single row. The keys "VerAsiento" and "Factuven" are the cases handled in
        /// _Navigate.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"VerAsiento", "Ver asiento"},
                    {"Factuven", "Ver factura"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        /// <summary>
        /// Runs the reset after the user confirms. A non-empty trRowList only decides whether to
        /// ask. The rows actually processed are those of _ResultadoOriginal whose CheckSelec is
        /// true, skipping bold total rows. The base handler is called for every key.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            if (tcKeyNavigate == "Reiniciar")
            {
                if (trRowList.Length != 0 && FUNCTIONS._MessageBox("¿Desea reiniciar el estado AEAT de los registros seleccionados?", "Reiniciar estado AEAT", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The progress maximum is 100 and notificarEstadoProceso advances it by one
                    // step for every row of _ResultadoOriginal, ticked or not.
                    progressBarInicializar("Reiniciar estado AEAT", 100);
                    int lnContador = 0,
                        lnTantoPorCiento = 0,
                        lnTotalRegistros = _ResultadoOriginal.Rows.Count;

                    // Shared batch. ReiniciarEstado appends the statements for each ticked row,
                    // and nothing reaches the database until the single SQLExec below.
                    StringBuilder loSql = new StringBuilder();
                    
                    foreach (DataRow ldr in _ResultadoOriginal.Rows)
                    {
                        if (ldr["CheckSelec"] != DBNull.Value && Convert.ToBoolean(ldr["CheckSelec"]))
                        {
                            //Evitar totales de documentos.
                            if (ldr["bold"] != DBNull.Value && Convert.ToBoolean(ldr["bold"]))
                                continue;

                            string lcFactura = Convert.ToString(ldr["factura"]);

                            progressBarCambiarCaption("Reiniciando estado AEAT en factura " + lcFactura);
                            // Appends the UPDATE/DELETE statements for this row's book type to
                            // loSql.
                            ReiniciarEstado(ldr, ref loSql);
                        }

                        lnContador++;
                        lnTantoPorCiento = (lnTotalRegistros * lnContador) / lnTotalRegistros;

                        notificarEstadoProceso(ref lnTantoPorCiento);
                    }

                    // Stays false when no statement was collected. In that case the failure
                    // message below is shown without any database call.
                    bool lExito = false;

                    if (!string.IsNullOrWhiteSpace(loSql.ToString()))
                    {
                        lExito = DB.SQLExec(loSql.ToString());
                        // The database error text is kept for the failure message. It is copied
                        // even on success.
                        _Error_Message = DB.Error_Message;

                        if (lExito)
                        {
                            string qry = loSql.ToString();
                            string lcSetClause = string.Empty;
                            string lcWhereClause = string.Empty;

                            // Extraer sentencias para refresco en tienda ejercicio anterior
                            var extractor = SqlUpdateExtractor.ExtractUpdateStatements(qry, "IVAREPER");
                            // Each UPDATE on IVAREPER found in the batch is passed on as its SET
                            // and WHERE text, and the same is done for IVA_EXEN below. The
                            // IVASOPOR and cash-basis UPDATEs are not passed on.
                            for (int i = 0; i < extractor.Count; i++)
                            {
                                lcSetClause = extractor[i].SetClause;
                                lcWhereClause = extractor[i].WhereClause;
                                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVAREPER", lcSetClause, lcWhereClause, null);
                            }
                            extractor = SqlUpdateExtractor.ExtractUpdateStatements(qry, "IVA_EXEN");
                            for (int i = 0; i < extractor.Count; i++)
                            {
                                lcSetClause = extractor[i].SetClause;
                                lcWhereClause = extractor[i].WhereClause;
                                CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVA_EXEN", lcSetClause, lcWhereClause, null);
                            }
                        }

                    }

                    // The progress window and wait cursor are cleared before the result message so
                    // the dialog is not hidden behind them.
                    progressBarCerrar();

                    Cursor.Current = Cursors.Default;

                    if (lExito)
                    {
                        FUNCTIONS._MessageBox("Reinicio de estados realizado correctamente.", "Reiniciar estado AEAT", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("No ha sido posible reiniciar el estado de los registros seleccionados corre correctamente. " + Environment.NewLine + Environment.NewLine + _Error_Message, "Reiniciar estado AEAT", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                    // The results form is closed after the reset, whatever the outcome, so the
                    // listing must be run again to see the new states.
                    _FormListadoResultados.Close();
                }
            }
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }
        /// <summary>
        /// Opens the accounting entry or the invoice behind a row. Nothing happens for a null row
        /// or when NavigateEjercicio rejects a row from another fiscal year.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            if (!NavigateEjercicio(trRow))
                return;

            switch (tcKeyNavigate)
            {
                case "VerAsiento":
                    string lcAsiento = Convert.ToString(trRow["asiento"]);
                    // Navigation needs both the company and the row's entry number.
                    if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcAsiento))
                        _Navegar(Pantalla.Asientos, new List<string>() { _cEmpresa, lcAsiento });
                    break;
                case "Factuven":
                    string lcSerie = "",
                           lcNumero = "";
                    string lcFactura = Convert.ToString(trRow["factura"]);
                    if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcFactura))
                    {
                        string lcCuenta = Convert.ToString(trRow["codigo"]);

                        // A customer account opens the sales invoice screen. Any other account
                        // opens the purchase invoice screen, keyed by the raw invoice text and the
                        // account.
                        if (FUNCTIONS._Es_Cliente(lcCuenta))
                        {
                            if (_lFactSer && _lSerFact)
                            {
                                // With series enabled, the first two characters are the series and
                                // the rest is right-aligned to 8. For example, "AB123" gives
                                // series "AB" and number "     123". Without series, the whole
                                // trimmed number is right-aligned to 10.
                                lcSerie = lcFactura.Substring(0, 2);
                                lcNumero = lcFactura.Substring(2).Trim().PadLeft(8);
                            }
                            else
                            {
                                lcNumero = lcFactura.Trim().PadLeft(10);
                            }

                            if (!string.IsNullOrWhiteSpace(lcNumero))
                                _Navegar(Pantalla.Factuven, new List<string>() { _cEmpresa, lcNumero, lcSerie });
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(lcFactura))
                                _Navegar(Pantalla.FactuCom, new List<string>() { _cEmpresa, lcFactura, lcCuenta });
                        }
                    }
                    break;
            }
        }

        #endregion

        #region Carga de datos
        /// <summary>
        /// Builds the listing. For each ticked book it creates the book with the send-date filter,
        /// loads it and merges its filtered rows. The merged table is then grouped by book with
        /// "importe" totals, and the "total final" row is removed.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldt = new DataTable();
            BindingList<ILibroFila> llistaFilas = new BindingList<ILibroFila>();

            DateTime? ldFechaEnvioDesde = null,
                      ldFechaEnvioHasta = null,
                      ldDesde = null,
                      ldHasta = null;

            TipoTerritorio? lTerritorio = null;

            EstadoAEATModelos? lEstado = null;

            ConfiguracionFiltros loFiltros = new ConfiguracionFiltros();
            // The send-date range goes into the book's own filter configuration. The document-date
            // range, territory and status are applied later in AcumularLibroDataTable.
            loFiltros._TipoFiltroModelo = TipoFiltroModelo.Enviados_o_Rechazados;

            ObtenerFiltroFechaDesdeHasta("Fecha1", out ldFechaEnvioDesde, out ldFechaEnvioHasta);

            if (ldFechaEnvioDesde != null)
            {
                loFiltros._FechaMin = Convert.ToDateTime(ldFechaEnvioDesde);
                loFiltros._FechaMax = Convert.ToDateTime(ldFechaEnvioHasta);
            }

            ObtenerFiltroFechaDesdeHasta("Fecha", out ldDesde, out ldHasta);
            ObtenerFiltroTerritorio(out lTerritorio);
            ObtenerFiltroEstadoAEAT(out lEstado);
                       
            //Liquidación masiva - rellenamos el datatable a rollback con todos los libros que tiene el usuario marcados.
            foreach (DataRowView drSeleccionadas in _chkListLibros.CheckedItems)
            {
                // The checklist "id" column holds the numeric TipoLibros value added by
                // ObtenerDataTableTiposLibros.
                TipoLibros lTipoLibro = (TipoLibros)Convert.ToInt16(drSeleccionadas.Row["id"]);

                ModeloFiscalSII ldModeloFiscal = new ModeloFiscalSII(loFiltros);
                // A type with no case below keeps this plain LibroBase, which is still loaded and
                // passed on.
                LibroBase ldLibro = new LibroBase();

                switch (lTipoLibro)
                {
                    case TipoLibros.LibroEmitidas:
                        ldLibro = new LibroEmitidas(ldModeloFiscal);
                        break;
                    case TipoLibros.LibroRecibidas:
                        ldLibro = new LibroRecibidas(ldModeloFiscal);
                        break;
                    case TipoLibros.LibroDetOperIntracomunitarias:
                        ldLibro = new LibroDetOperIntracomunitarias(ldModeloFiscal);
                        break;
                    case TipoLibros.LibroBienesInversion:
                        ldLibro = new LibroBienesInversion(ldModeloFiscal);
                        break;
                    case TipoLibros.LibroCobrosRECC:
                        ldLibro = new LibroCobrosRECC(ldModeloFiscal);
                        break;
                    case TipoLibros.LibroPagosRECC:
                        ldLibro = new LibroPagosRECC(ldModeloFiscal);
                        break;
                    case TipoLibros.LibroSeguros:
                        ldLibro = new LibroOperacionesSeguros(ldModeloFiscal);
                        break;
                    case TipoLibros.LibroCobrosEnMetalico:
                        ldLibro = new LibroCobrosEnMetalico(ldModeloFiscal);
                        break;
                }

                ldLibro._Load();
                
                // Appends this book's filtered rows to ldt. The first merge into the empty table
                // also brings in its columns.
                AcumularLibroDataTable(ldLibro, ldDesde, ldHasta, lTerritorio, lEstado, ref ldt);
            }

            if (ldt.Rows.Count > 0)
            {
                // Groups by "libro" and totals "importe", with total labels written into the
                // "factura" column. That is why the next step can find the final total by its
                // text.
                ldt = ldt.__Agrupar(new List<string>() { "libro" }, new List<string>() { "" },
                                                           new List<string> { "importe" }, true,
                                                           "factura");

                // Rows whose factura text starts with "total final" (case-insensitive) are
                // dropped, so no grand total is kept.
                ldt = ldt.AsEnumerable()
                         .Where(l => !Convert.ToString(l.Field<string>("factura")).ToLower().StartsWith("total final")).__CopyToDataTable();
            }

            return ldt;
        }

        /// <summary>
        /// Fills a "libro" column for printing by walking rows in order. A bold row whose factura
        /// does not start with "total" is a book header, and its text becomes the name carried to
        /// the following rows. A bold "total final" row gets "TOTAL FINAL". Every other row,
        /// including bold per-book totals, takes the current header name.
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            bool lTotal = false,
                 lTotalFinal = false;

            string lcFactura = "",
                   lcNombreLibro = "";

            if (!tdtDataTableListado.Columns.Contains("libro"))
                tdtDataTableListado.Columns.Add("libro");

            // Without two territories the territory column is removed before printing.
            if (!_l2Territorios && tdtDataTableListado.Columns.Contains("territorio"))
                tdtDataTableListado.Columns.Remove("territorio");

            foreach (DataRow drResultado in tdtDataTableListado.Rows)
            {
                lcFactura = Convert.ToString(drResultado["factura"]);

                bool lTotalizado = (drResultado["bold"] != DBNull.Value && Convert.ToBoolean(drResultado["bold"]));

                lTotal = lTotalizado && !lcFactura.Trim().ToLower().StartsWith("total");
                lTotalFinal = lTotalizado && lcFactura.Trim().ToLower().StartsWith("total") && lcFactura.Trim().ToLower().StartsWith("total final");

                if (lTotal)
                {
                    lcNombreLibro = lcFactura;
                    drResultado["libro"] = lcNombreLibro;
                }
                else if (lTotalFinal)
                {
                    drResultado["libro"] = "TOTAL FINAL";
                }
                else
                {
                    drResultado["libro"] = lcNombreLibro;
                }
            }

            return base._PrintPersonalize(tdtDataTableListado);
        }

        #endregion

        #region Carga de configuración
        /// <summary>
        /// Reads a date range from _Filtros under the keys prefix+"Desde" and prefix+"Hasta". A
        /// prefix+"Unico" value overrides both ends. For example, "Fecha1Unico" = 5 March sets both
        /// dates to 5 March. Missing keys leave null.
        /// </summary>
        private void ObtenerFiltroFechaDesdeHasta(string tcFiltroFecha, out DateTime? tdDesde, out DateTime? tdHasta)
        {
            object loValorFiltro = null;
            tdHasta = tdDesde = null;


            _Filtros.TryGetValue(tcFiltroFecha + "Desde", out loValorFiltro);
            if (loValorFiltro != null)
            {
                tdDesde = Convert.ToDateTime(loValorFiltro);
                loValorFiltro = null;
            }

            _Filtros.TryGetValue(tcFiltroFecha + "Hasta", out loValorFiltro);
            if (loValorFiltro != null)
            {
                tdHasta = Convert.ToDateTime(loValorFiltro);
                loValorFiltro = null;
            }

            _Filtros.TryGetValue(tcFiltroFecha + "Unico", out loValorFiltro);
            if (loValorFiltro != null)
            {
                tdDesde = tdHasta = Convert.ToDateTime(loValorFiltro);
            }
        }

        /// <summary>
        /// Returns null (no status filter) when the "nOpcion1Opcion2com1" option is missing or not
        /// positive. Otherwise its number is parsed into EstadoAEATModelos by its numeric string.
        /// </summary>
        private void ObtenerFiltroEstadoAEAT(out EstadoAEATModelos? teEstado)
        {
            teEstado = null;
            object ldValorFiltro = null;
            EstadoAEATModelos lnEstado = EstadoAEATModelos.Nada;

            _Opciones.TryGetValue("nOpcion1Opcion2com1", out ldValorFiltro);
            if (ldValorFiltro != null)
            {
                int lnNumValorFiltro = Convert.ToInt16(ldValorFiltro);
                if (lnNumValorFiltro > 0)
                {
                    // If parsing fails, lnEstado is set to the enum's default value rather than
                    // keeping Nada, and that value is still returned.
                    Enum.TryParse(Convert.ToString(lnNumValorFiltro), out lnEstado);
                    teEstado = lnEstado;
                }
            }
        }
        private void ObtenerFiltroTerritorio(out TipoTerritorio? teTerritorio)
        {
            teTerritorio = null;
            object ldValorFiltro = null;

            _Opciones.TryGetValue("nOpcion1Opcion2com", out ldValorFiltro);
            if (ldValorFiltro != null)
            {
                int lnNumValorFiltro = Convert.ToInt16(ldValorFiltro);
                if (lnNumValorFiltro > 0)
                {
                    if (lnNumValorFiltro == 1)
                        teTerritorio = (TipoTerritorio)_nTerritorio1;
                    else
                        teTerritorio = (TipoTerritorio)_nTerritorio2;
                }
            }
        }

        /// <summary>
        /// Lists every TipoLibros value except LibroArrendamientosLocalNegocio, using the enum's
        /// integer as id and its description as the display name.
        /// </summary>
        private void ObtenerDataTableTiposLibros()
        {
            _dtTiposLibros = new DataTable();

            _dtTiposLibros.Columns.Add("id", typeof(int));
            _dtTiposLibros.Columns.Add("nombre", typeof(string));

            foreach (TipoLibros tipo in Enum.GetValues(typeof(TipoLibros)))
            {
                //Excepciones libros para no listar.
                if (tipo == TipoLibros.LibroArrendamientosLocalNegocio)
                    continue;

                AddLibroTiposLibros((int)tipo, tipo.__GetDescription());
            }
        }

        private void AddLibroTiposLibros(int tnId, string tcLibro)
        {
            DataRow dr = _dtTiposLibros.NewRow();

            dr["id"] = tnId;
            dr["nombre"] = tcLibro;

            _dtTiposLibros.Rows.Add(dr);
        }
        #endregion

        #region Navegación a las pantallas
        /// <summary>
        /// Allows navigation when the row has no fiscal year or has the current one. Otherwise it
        /// tells the user, or records _Error_Message when running as a scheduled task, and returns
        /// false.
        /// </summary>
        private bool NavigateEjercicio(DataRow trRow)
        {
            string lcEjercicio = Convert.ToString(trRow["ejercicio"]);

            if (!string.IsNullOrWhiteSpace(lcEjercicio) && lcEjercicio != _cEjercicio)
            {
                string lcMensaje = "No se puede consultar un documento de otro ejercicio.";

                if (!_EjecucionTareaProgramada)
                    FUNCTIONS._MessageBox(lcMensaje, "Control de navegación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    _Error_Message = lcMensaje;

                return false;
            }

            return true;
        }
        #endregion

        #region Métodos internos

        /// <summary>
        /// Applies the filters to the book's loaded rows, projects them into the listing columns,
        /// sorts them and merges them into tdtReiniciar. A null or empty book adds nothing.
        /// </summary>
        private void AcumularLibroDataTable(LibroBase toLibro, DateTime? tdFechaDesde, DateTime? tdFechaHasta, TipoTerritorio? teTerritorio, EstadoAEATModelos? teEstado, ref DataTable tdtReiniciar)
        {
            DataTable ldt = new DataTable();
           
            if (toLibro == null || toLibro._Filas == null || !(toLibro._Filas.Count > 0))
                return;

            // Moves the upper bound to 23:59:59 so sends on the last day still match. For example,
            // a "Hasta" of 5 March becomes 5 March 23:59:59.
            if (tdFechaHasta != null)
                tdFechaHasta = ((DateTime)tdFechaHasta).AddHours(23).AddMinutes(59).AddSeconds(59);

            // The send-date test only applies when "Desde" is set. Each row is cast to
            // DatosIVABase for company, VAT type, fixed-asset data and intra-community type.
            // "empresa", "tipolibro" and "tipointra" are carried along for the reset, and
            // "asiento" for navigation.
            ldt = toLibro._Filas.AsEnumerable()
                  .Where(f => (tdFechaDesde == null || (f._FechaEnvio >= tdFechaDesde && f._FechaEnvio <= tdFechaHasta)) &&
                              (teEstado == null || f._EstadoAEAT == teEstado) &&
                              FiltrarTerritorio(f, teTerritorio))
                  .Select(libros => new { empresa = ((DatosIVABase)libros)._Empresa,
                                          territorio = ObtenerTerritorio(((DatosIVABase)libros)._TipoIVA),
                                          libro = toLibro._TipoLibro.__GetDescription(),
                                          ejercicio = libros._Ejercicio,
                                          fec_envio = libros._FechaEnvio,
                                          //Solamente en Bienes de inversión, nos muestran cuenta/ref bien inversión.
                                          codigo = (toLibro._TipoLibro == TipoLibros.LibroBienesInversion)  ? ((DatosIVABase)libros)._CuentaPartinve : libros._Codigo,
                                          nombre = (toLibro._TipoLibro == TipoLibros.LibroBienesInversion)  ? ((DatosIVABase)libros)._ReferenciaPartinve : libros._NombreRazonSocial,
                                          estado = libros._EstadoAEAT.__GetDescription(),
                                          factura = libros._Factura,
                                          fecha = ObtenerFecha(toLibro._TipoLibro, libros),
                                          importe = libros._Importe,
                                          asiento = libros._Asiento,
                                          tipolibro = toLibro._TipoLibro,
                                          tipointra = ((DatosIVABase)libros)._TipoOperacionIntra
                  }).__CopyToDataTable();

            // Sorted per book before merging, so each book's rows follow one another in merge
            // order.
            ldt.DefaultView.Sort = "libro ASC, fec_envio ASC, codigo ASC, factura ASC";
            ldt = ldt.DefaultView.ToTable();
            //Acumular libros
            tdtReiniciar.Merge(ldt);

            FUNCTIONS._DisposeDatatable(ldt);
        }

        /// <summary>
        /// Picks the date shown for a row. Expedition date is the default. Received invoices use
        /// the entry date when there is one, fixed assets use the inventory date, and cash
        /// collections always use the entry date, even when it is null.
        /// </summary>
        private DateTime? ObtenerFecha(TipoLibros? teTipoLibro, ILibroFila toFila)
        {
            DateTime? ldFecha = Convert.ToDateTime(toFila._FechaExpedicion);

            switch (teTipoLibro)
            {
                case TipoLibros.LibroRecibidas:
                    if (toFila._FechaAsiento != null)
                        ldFecha = Convert.ToDateTime(toFila._FechaAsiento);
                    break;
                case TipoLibros.LibroBienesInversion:
                    ldFecha = toFila._FechaPartidaInventario;
                    break;
                case TipoLibros.LibroCobrosEnMetalico:
                    ldFecha = toFila._FechaAsiento;
                    break;
            }

            return ldFecha;
        }

        /// <summary>
        /// No territory selected lets every row through. Otherwise it compares the row's territory
        /// description with the selected territory's description.
        /// </summary>
        private bool FiltrarTerritorio(ILibroFila toLibroFila, TipoTerritorio? teTerritorio)
        {
            if (teTerritorio == null)
                return true;

            if (ObtenerTerritorio(((DatosIVABase)toLibroFila)._TipoIVA) == ((TipoTerritorio)teTerritorio).__GetDescription())
                return true;
            else
                return false;
        }

        /// <summary>
        /// With a single territory every row belongs to the first territory. With two, an IGIC VAT
        /// type gives the Canarias description and any other type gives whichever configured
        /// territory is not Canarias. For example, with territory 1 Canarias and territory 2
        /// another region, a non-IGIC type gives territory 2.
        /// </summary>
        private string ObtenerTerritorio(string tcTipoIVA)
        {
            string lcTerritorioOpcionSel = _cTerritorio1,
                   lcTipoIVA = tcTipoIVA;

            if (_l2Territorios)
            {
                using (TipoIVA lTipoIVA = new TipoIVA())
                {
                    lTipoIVA._Codigo = lcTipoIVA;

                    if (lTipoIVA._Tipo == TipoIVA.TipoImpuesto.IGIC)
                        lcTerritorioOpcionSel = _cTerritorioCanarias;
                    else
                    {
                        if (_cTerritorio1 != _cTerritorioCanarias)
                            lcTerritorioOpcionSel = _cTerritorio1;
                        else
                            lcTerritorioOpcionSel = _cTerritorio2;
                    }

                }
            }

            return lcTerritorioOpcionSel;
        }

        /// <summary>
        /// Sets every item of the book checklist to the new state of the select-all checkbox.
        /// </summary>
        private void _chkSelTodos_CheckedChanged(object sender, EventArgs e)
        {
            bool lSel = _chkSelTodos.Checked;

            for (int i = 0; i < _chkListLibros.Items.Count; i++)
            {
                _chkListLibros.SetItemChecked(i, lSel);
            }
        }

        #endregion

        #region Reiniciar el estado de los registros seleccionados

        /// <summary>
        /// Chooses the tables to reset from the row's book type and appends their statements to
        /// toSql. It always returns true. Fixed-asset rows use "codigo" and "nombre", which
        /// AcumularLibroDataTable filled with the asset account and its reference.
        /// </summary>
        private bool ReiniciarEstado(DataRow tdrFilaSel, ref StringBuilder toSql)
        {
            string lcEmpresa = Convert.ToString(tdrFilaSel["empresa"]),
                   lcFactura = Convert.ToString(tdrFilaSel["factura"]),
                   lcCuenta = Convert.ToString(tdrFilaSel["codigo"]),
                   lcCaptionCuenta = Convert.ToString(tdrFilaSel["nombre"]);

            int lnTipoIntra = Convert.ToInt32(tdrFilaSel["tipointra"]);

            // Unboxes the TipoLibros value stored in "tipolibro" by AcumularLibroDataTable.
            TipoLibros lTipoLibro = (TipoLibros)tdrFilaSel["tipolibro"];

            switch (lTipoLibro)
            {
                case TipoLibros.LibroEmitidas: ReiniciarEstadoIvaReper(lcEmpresa, lcFactura, ref toSql);
                                               ReiniciarEstadoIvaExen(lcEmpresa, lcCuenta, lcFactura, ref toSql);
                                               break;
                case TipoLibros.LibroRecibidas: ReiniciarEstadoIvaSopor(lcEmpresa, lcCuenta, lcFactura, ref toSql);
                                                ReiniciarEstadoIvaExen(lcEmpresa, lcCuenta, lcFactura, ref toSql);
                                                break;
                case TipoLibros.LibroDetOperIntracomunitarias:
                    // For intra-community rows, a tipointra of 2 resets the input-VAT table and
                    // any other value resets the output-VAT table. The exempt table is reset in
                    // both cases.
                    if (lnTipoIntra == 2)
                        ReiniciarEstadoIvaSopor(lcEmpresa, lcCuenta, lcFactura, ref toSql);
                    else
                        ReiniciarEstadoIvaReper(lcEmpresa, lcFactura, ref toSql);

                    ReiniciarEstadoIvaExen(lcEmpresa, lcCuenta, lcFactura, ref toSql);
                    break;
                case TipoLibros.LibroCobrosRECC: ReiniciarEstadoIvaCJReper(lcEmpresa, lcFactura, ref toSql);
                                                 break;
                case TipoLibros.LibroPagosRECC: ReiniciarEstadoIvaCJSopor(lcEmpresa, lcCuenta, lcFactura, ref toSql);
                                                break;
                case TipoLibros.LibroBienesInversion: ReiniciarEstadoAnualBienes("BIE", lcEmpresa, lcCuenta, lcCaptionCuenta, ref toSql);
                                                      break;
                case TipoLibros.LibroSeguros: ReiniciarEstadoAnual("SEG", lcEmpresa, lcCuenta, ref toSql);
                                              break;
                case TipoLibros.LibroCobrosEnMetalico: ReiniciarEstadoAnual("MET", lcEmpresa, lcCuenta, ref toSql);
                                                       break;
            }

            return true;
        }


        /// <summary>
        /// Deletes the annual SII rows of this company, annual type code and account, so those
        /// entries count as never sent.
        /// </summary>
        private void ReiniciarEstadoAnual(string tcTipoAnual, string tcEmpresa, string tcCuenta, ref StringBuilder loSql)
        {
            loSql.Append(
                    @"                    
                        DELETE FROM " + DB.SQLDatabase("COMUNES", "SIIANUAL") + @"                            
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and tipo = " + DB.SQLString(tcTipoAnual) + " and cuenta = " + DB.SQLString(tcCuenta) + @";           
            ;");
        }
        /// <summary>
        /// Same deletion for fixed assets, also restricted to the asset reference in refbien.
        /// </summary>
        private void ReiniciarEstadoAnualBienes(string tcTipoAnual, string tcEmpresa, string tcCuenta, string tcReferencia, ref StringBuilder loSql)
        {
            loSql.Append(
                    @"                    
                        DELETE FROM " + DB.SQLDatabase("COMUNES", "SIIANUAL") + @"                            
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and tipo = " + DB.SQLString(tcTipoAnual) + " and cuenta = " + DB.SQLString(tcCuenta) + " and refbien = " + DB.SQLString(tcReferencia) + @";           
            ;");
        }
        /// <summary>
        /// Sets siiestado and siitipenv to 0 on the matching output-VAT rows and deletes their SII
        /// records. The SII table keys the invoice trimmed and left-padded to 75 characters, so
        /// "A-12" is matched as 71 spaces followed by "A-12". Each statement ends with ";" so the
        /// appended statements form one batch.
        /// </summary>
        private void ReiniciarEstadoIvaReper(string tcEmpresa, string tcFactura, ref StringBuilder loSql)
        {
            loSql.Append(
                    @"                    
                        UPDATE " + DB.SQLDatabase("GESTION", "IVAREPER") + @"                            
                        SET siiestado = 0, siitipenv = 0
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and numfra = " + DB.SQLString(tcFactura) + @";           
            ;");

            loSql.Append(
                    @"                    
                        DELETE FROM " + DB.SQLDatabase("GESTION", "IVAREPSII") + @"                            
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and factura = " + DB.SQLString(tcFactura.Trim().PadLeft(75)) + @";           
            ;");
        }

        /// <summary>
        /// Input-VAT version. Both the update and the delete are also restricted to the supplier
        /// account, and the SII delete uses the 75-character padded invoice.
        /// </summary>
        private void ReiniciarEstadoIvaSopor(string tcEmpresa, string tcCuenta, string tcFactura, ref StringBuilder loSql)
        {
            loSql.Append(
                                @"                    
                        UPDATE " + DB.SQLDatabase("GESTION", "IVASOPOR") + @"                            
                        SET siiestado = 0, siitipenv = 0
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcCuenta) + " and numfra = " + DB.SQLString(tcFactura) + @";           
            ;");

            loSql.Append(
                    @"                    
                        DELETE FROM " + DB.SQLDatabase("GESTION", "IVASOPSII") + @"                            
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcCuenta) + " and factura = " + DB.SQLString(tcFactura.Trim().PadLeft(75)) + @";           
            ;");
        }

        /// <summary>
        /// Exempt-operation version, keyed by company, account and invoice. Only its UPDATE is
        /// picked up after execution for the previous-year check in _NavigateChecks.
        /// </summary>
        private void ReiniciarEstadoIvaExen(string tcEmpresa, string tcCuenta, string tcFactura, ref StringBuilder loSql)
        {
            loSql.Append(
                                @"                    
                        UPDATE " + DB.SQLDatabase("GESTION", "IVA_EXEN") + @"                            
                        SET siiestado = 0, siitipenv = 0
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcCuenta) + " and factura = " + DB.SQLString(tcFactura) + @";            
            ;");

            loSql.Append(
                    @"                    
                        DELETE FROM " + DB.SQLDatabase("GESTION", "IVAEXESII") + @"                            
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcCuenta) + " and factura = " + DB.SQLString(tcFactura.Trim().PadLeft(75)) + @";           
            ;");
        }

        /// <summary>
        /// Cash-basis output-VAT version in the COMUNES database. It resets by company and invoice
        /// and deletes the SII record keyed by the padded invoice.
        /// </summary>
        private void ReiniciarEstadoIvaCJReper(string tcEmpresa, string tcFactura, ref StringBuilder loSql)
        {
            loSql.Append(
                    @"                    
                        UPDATE " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @"                            
                        SET siiestado = 0, siitipenv = 0
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and factura = " + DB.SQLString(tcFactura) + @";           
            ;");

            loSql.Append(
                    @"                    
                        DELETE FROM " + DB.SQLDatabase("COMUNES", "IVACJRESII") + @"                            
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and factura = " + DB.SQLString(tcFactura.Trim().PadLeft(75)) + @";           
            ;");
        }

        /// <summary>
        /// Cash-basis input-VAT version, also restricted to the account in both statements.
        /// </summary>
        private void ReiniciarEstadoIvaCJSopor(string tcEmpresa, string tcCuenta, string tcFactura, ref StringBuilder loSql)
        {
            loSql.Append(
                                @"                    
                        UPDATE " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + @"                            
                        SET siiestado = 0, siitipenv = 0
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcCuenta) + " and factura = " + DB.SQLString(tcFactura) + @";           
            ;");

            loSql.Append(
                    @"                    
                        DELETE FROM " + DB.SQLDatabase("COMUNES", "IVACJSOSII") + @"                            
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcCuenta) + " and factura = " + DB.SQLString(tcFactura.Trim().PadLeft(75)) + @";           
            ;");
        }

        #endregion

        #region ProgressBar

        /// <summary>
        /// Fills the bar to its maximum, repaints it and pauses half a second with the full bar
        /// shown before closing the window. It does nothing when no progress window was created.
        /// </summary>
        private void progressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                ewprogressbar lewprogressbar = _oFrmProgreso._ewprogressbar;

                if (lewprogressbar.Value != lewprogressbar.Maximum)
                    lewprogressbar.Value = lewprogressbar.Maximum;

                lewprogressbar.Refresh();

                System.Threading.Thread.Sleep(500);

                _oFrmProgreso.Close();
            }
        }
        /// <summary>
        /// Creates and shows a new progress window with the given caption and maximum, replacing
        /// any earlier reference in _oFrmProgreso.
        /// </summary>
        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso._ValorMaximo = tnValorMaximo;
            _oFrmProgreso._CaptionProgreso = tcCaption;

            _oFrmProgreso._Show();
            _oFrmProgreso.BringToFront();
        }

        /// <summary>
        /// Updates the progress caption, for example "Reiniciando estado AEAT en factura 123", when
        /// a window exists.
        /// </summary>
        private void progressBarCambiarCaption(string tcCaption)
        {
            if (_oFrmProgreso != null)
            {
                _oFrmProgreso._CaptionProgreso = tcCaption;
            }
        }
        /// <summary>
        /// Notifica el progreso del proceso al usuario
        /// </summary>
        /// <param name="tnTantoPorCiento"></param>
        private void notificarEstadoProceso(ref int tnTantoPorCiento)
        {
            // Advances the progress window by one step. The percentage argument is not read.
            this._oFrmProgreso._PerformStep();
        }
        #endregion
    }
}
