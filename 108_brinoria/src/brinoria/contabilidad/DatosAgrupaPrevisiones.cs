/*
 * Merges several pending collection forecasts of a client into one grouping per client and
 * currency. The caller first fills the filter properties and the due-date list, then calls
 * _ObtenerClientes to list the client/currency pairs that have at least two eligible forecasts. It
 * then calls _CrearAgrupaciones. For each selected pair, that call reloads the filtered forecasts
 * into _dtPrevisiones, works out the header data and how the total is split across the due dates,
 * and passes both to AgrupacionPrevisionesCobro._CrearAgrupacion. Progress text goes through the
 * _TextStep and _TextStepDetalle setters, which push percentages to the BackgroundWorker and raise
 * lines through the _Mostrar_Progreso_Async event while building a running summary. The due-date
 * list is rebuilt from a payment method or from its own dates whenever the full-months option
 * changes or a recalculation is requested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using brinoria.listados.Clases;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;
using static brinoria.cliente.Mandatos;

using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.cliente;
using static brinoria.cliente.FormaDePago;
using brinoria.contabilidad;
using static brinoria.cliente.PrevisionCobro;
using brinoria.ewbase;
using brinoria.ewbase.Clases;



namespace brinoria.contabilidad
{
    public class DatosAgrupaPrevisiones
    {
        /// <summary>
        /// Signature of the progress callback; it receives the text just assigned to
        /// _TextStepDetalle.
        /// </summary>
        protected internal delegate void _Mostrar_Progreso(string tcMsg);

        /// <summary>
        /// Raised by ActualizarProgresoDetalle for every non-empty detail line; with no subscriber
        /// the lines are only kept in _TextResumen.
        /// </summary>
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async;

        /// <summary>
        /// Forecast rows of the client being processed. ObtenerPrevisionesCliente reloads them, and
        /// the amount, bank, mandate and list helpers then read them, so those helpers must run
        /// after the load for the same client.
        /// </summary>
        private DataTable _dtPrevisiones;
        /// <summary>
        /// Client/currency pair currently processed by CrearAgrupaciones; the per-client helpers
        /// read its code, currency and decimals from here instead of from parameters.
        /// </summary>
        private FiltroAgrupaClientes _oClienteAgrupa;


        /// <summary>
        /// Set when CrearAgrupaciones finishes; _VisualizarAgrupacion does nothing until then.
        /// </summary>
        private bool _Ejecutado = false;

        /// <summary>
        /// Optional worker that receives ReportProgress percentages; when it is null, progress is
        /// only reported through the event.
        /// </summary>
        private BackgroundWorker _oWorker;
        public BackgroundWorker _BackgroundWorker
        {
            get { return _oWorker; }
            set { _oWorker = value; }
        }
        /// <summary>
        /// Number of selected client/currency pairs, used as the denominator of the progress
        /// percentage.
        /// </summary>
        private int _TotalSteps;
        private int _StepActual;
        public string _Titulo = "Asistente para creación de agrupaciones de previsiones de cobro";
        //VARIABLES GLOBALES
        protected string _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Working year from the global settings; ObtenerParamCliente converts it to the grouping
        /// period, so it must hold an integer.
        /// </summary>
        private string _Any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Single instance whose _CrearAgrupacion creates every grouping of a run.
        /// </summary>
        private AgrupacionPrevisionesCobro _oAgrupaPrevCobro = new AgrupacionPrevisionesCobro();

        private string _cTextStep = "";
        public string _TextStep
        {
            get
            {
                return _cTextStep;
            }
            set
            {
                // Empty values are ignored, so they neither change the text nor advance the
                // progress bar.
                if (!String.IsNullOrEmpty(value))
                {
                    _cTextStep = value;
                    // Every accepted step text advances the progress counter by one and reports a
                    // new percentage.
                    ActualizarBarraProgreso();
                }
            }
        }

        private string _cTextStepDetalle = "";
        public string _TextStepDetalle
        {
            get
            {
                return _cTextStepDetalle;
            }
            set
            {
                // Empty values are skipped; any other value is raised through the event and then
                // appended to the summary.
                if (!String.IsNullOrEmpty(value))
                {
                    _cTextStepDetalle = value;
                    ActualizarProgresoDetalle();
                    // Assigning _TextResumen appends rather than replaces, so the summary keeps
                    // every detail line of the run.
                    _TextResumen = _cTextStepDetalle;
                }
            }
        }

        private string _cTextResumen = "";
        public string _TextResumen
        {
            get
            {
                return _cTextResumen;
            }
            set
            {
                // Adds the value on a new line, inserting the line break only when non-blank text
                // is already there; assigning "A" and then "B" leaves "A", a newline and "B".
                _cTextResumen = _cTextResumen + (!string.IsNullOrWhiteSpace(_cTextResumen) ? System.Environment.NewLine : "") + value;
            }
        }

        private string _TextHora
        {
            get
            {
                    // Timestamp prefix placed in front of each logged line.
                    return DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ": ";
            }
        }

        /// <summary>
        /// Groupings created in the last run, each with number, client code and name, offered later
        /// for viewing.
        /// </summary>
        private List<NuevaAgrupacion> _lstAgrupacionesCreadas = new List<NuevaAgrupacion>();
        /// <summary>
        /// Notes on how the bank account and mandate were chosen for the current client; reset in
        /// ObtenerParamCliente and logged after each grouping with its number.
        /// </summary>
        private List<string> _lstCasosProceso = new List<string>();

        //- DIVISA
        private string _MonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private brinoria.ewbase.Divisa oDivisa;
        private brinoria.ewbase.Divisa oDivisaPrevision;
        public Divisa _oDivisaEmpresa
        {
            get
            {
                // Built on first use from the company currency code and reused afterwards.
                if (oDivisa == null)
                {
                    oDivisa = new Divisa(_MonedaEmpresa);
                }
                return oDivisa;
            }
        }

        public string _oMonedaPrevision
        {
            set
            {
                // Rebuilds the cached currency only when the code changes, so consecutive clients
                // in the same currency share one Divisa.
                if (oDivisaPrevision == null || oDivisaPrevision._Codigo != value)
                {
                    oDivisaPrevision = new Divisa(value);
                }
            }
        }
        public Divisa _oDivisaPrevision
        {
            get
            {                
                // Returns whatever the last _oMonedaPrevision assignment built; it is null until a
                // code has been assigned.
                return oDivisaPrevision;
            }
        }




        public DatosAgrupaPrevisiones()
        {

        }

        //FILTROS - opciones del asistente
        public DataTable _dtClientes
        {
            get { return _ldtClientes; }
            set { _ldtClientes = value; }
        }
        /// <summary>
        /// Result of the last _ObtenerClientes query, also read by _ObtenerDivisaClientes.
        /// </summary>
        private DataTable _ldtClientes = new DataTable();

        /// <summary>
        /// Selectable client/currency pairs; CrearAgrupaciones processes only the entries whose
        /// _sel is true.
        /// </summary>
        public List<FiltroAgrupaClientes> _listaClientes { get; set; } = new List<FiltroAgrupaClientes>();

        /// <summary>
        /// Due dates of the grouping to create; each entry's order, date and percentage become one
        /// new forecast in ObtenerParamCliente.
        /// </summary>
        public BindingList<FiltroVencimientos> _listaVencimientos { get; set; } = new BindingList<FiltroVencimientos>();


        /// <summary>
        /// Chooses the forecast column compared with the date range: vencim, fec_oper or emision,
        /// as mapped in ObtenerFiltroTipoFecha.
        /// </summary>
        public enum TiposFiltroFecha
        {
            [Description("Vencimiento")]
            Vencimiento,//Defecto
            [Description("Operación")]
            Operacion,
            [Description("Emisión")]
            Emision
        }
        public TiposFiltroFecha _FiltroTipoFecha { get; set; }

        public enum TipoRECC
        {
            [Description("Que NO tengan marca RECC")]
            ReccNo,//Defecto
            [Description("Que tengan marca RECC")]
            Recc
        }
        /// <summary>
        /// Applied in ObtenerFiltros only when the company uses the cash criterion.
        /// </summary>
        public TipoRECC _FiltroTipoRecc { get; set; }

        /// <summary>
        /// Chooses whether rebuilt due dates count from the issue date or the operation date (see
        /// ObtenerFechaInicial).
        /// </summary>
        public enum TipoCalculoVencim
        {
            [Description("Emisión")]
            Emision,
            [Description("Operación")]
            Operacion
        }
        public TipoCalculoVencim _FiltroTipoCalculoVencim { get; set; }

        /// <summary>
        /// Consulted only when a client's forecasts point to more than one bank account.
        /// </summary>
        public enum TipoAsignarCuenta
        {
            [Description("Asignar cuenta bancaria por defecto del cliente")]
            Asignar,//Defecto
            [Description("No asignar cuenta bancaria")]
            NoAsignar
        }
        public TipoAsignarCuenta _FiltroTipoAsignarCuenta { get; set; }

        /// <summary>
        /// Consulted only when a client's forecasts carry more than one distinct mandate.
        /// </summary>
        public enum TipoAsignarMandato
        {
            [Description("Asignar mandato por defecto de la cuenta bancaria")]
            Asignar,//Defecto
            [Description("No asignar mandato")]
            NoAsignar
        }
        public TipoAsignarMandato _FiltroTipoAsignarMandato { get; set; }


        //RANGO FECHAS
        private txtFechaDesdeHasta _txtFiltroFechaDesdeHasta = new txtFechaDesdeHasta();
        /// <summary>
        /// Date range control; FiltroControl applies it to the column chosen by _FiltroTipoFecha.
        /// </summary>
        public txtFechaDesdeHasta _FiltroFechaDesdeHasta
        {
            get { return _txtFiltroFechaDesdeHasta; }
            set { _txtFiltroFechaDesdeHasta = value; }
        }

        //RANGO FORMAS DE PAGO
        private txtFPagoDesdeHasta _txtFiltroFPagoDesdeHasta = new txtFPagoDesdeHasta();
        /// <summary>
        /// Payment-method range control, applied to the f_pago column.
        /// </summary>
        public txtFPagoDesdeHasta _FiltroFPagoDesdeHasta
        {
            get { return _txtFiltroFPagoDesdeHasta; }
            set { _txtFiltroFPagoDesdeHasta = value; }
        }

        //IMPORTE MAXIMO
        private decimal _dFiltroImporteMaximo = 0;
        /// <summary>
        /// Zero means no limit; any other value adds a per-forecast amount ceiling in
        /// ObtenerFiltros.
        /// </summary>
        public decimal _FiltroImporteMaximo
        {
            get { return _dFiltroImporteMaximo; }
            set { _dFiltroImporteMaximo = value; }
        }



        //CAMPOS EXTRA PARA CREACIÓN AGRUPACIÓN
        public DateTime _FiltroFechaEmision
        {
            get 
            {
                return _dtFiltroFechaEmision;
            }
            set { _dtFiltroFechaEmision = value; }
        }
        /// <summary>
        /// Issue date of the new grouping; defaults to today and is also a possible base for
        /// rebuilt due dates.
        /// </summary>
        private DateTime _dtFiltroFechaEmision = DateTime.Today;

        public DateTime _FiltroFechaOperacion
        {
            get
            {
                return _dtFiltroFechaOperacion;
            }
            set { _dtFiltroFechaOperacion = value; }
        }
        private DateTime _dtFiltroFechaOperacion = DateTime.Today;

        /// <summary>
        /// Payment method of the new grouping; together with _FiltroVencimientosFPago it is also
        /// the source of the due-date offsets.
        /// </summary>
        public string _FiltroFPago
        {
            get
            {
                return _cFiltroFPago;
            }
            set { _cFiltroFPago = value; }
        }
        private string _cFiltroFPago = string.Empty;

        public bool _FiltroVencimientosFPago
        {
            get
            {
                return _bVencimientosFPago;
            }
            set
            {
                _bVencimientosFPago = value;
            }
        }
        private bool _bVencimientosFPago = false;

        public bool _FiltroMesesCompletos 
        { 
            get
            {
                return _bMesesCompletos;
            }
            set
            {
                _bMesesCompletos = value;
                // Changing the option rebuilds the due-date list straight away from the current
                // source.
                _CalcularFechaVencimiento();
            }
        }
        private bool _bMesesCompletos;

        //FUNCIONES
        public void _AddVencimiento()
        {
            // Recreates the list if it was set to null, so adding always has a target.
            if (_listaVencimientos == null
                )
            {
                _listaVencimientos = new BindingList<FiltroVencimientos>();
            }

            // A new entry takes one more than the highest existing order; with orders 1, 2 and 5
            // the next one is 6.
            _listaVencimientos.Add(new FiltroVencimientos(ObtenerOrdenVencimientos()));
        }

        public void _DeleteVencimiento(FiltroVencimientos toVencim)
        {
            if (toVencim != null)
            {
                var lnPosi = _listaVencimientos.IndexOf(toVencim);
                if (lnPosi >= 0)
                {
                    // After the removal the remaining entries are renumbered by date, so the
                    // orders stay consecutive from 1.
                    _listaVencimientos.RemoveAt(lnPosi);
                    OrdenarVencimientos();
                }
            }
        }

        public void _InsertarVencimientosFPago()
        {
            InsertarVencimientosFPago();
        }

        public void _CalcularFechaVencimiento()
        {
            // Same rebuild as _InsertarVencimientosFPago; the resulting dates depend on the filter
            // dates, the payment method and the full-months option.
            InsertarVencimientosFPago();
        }

        public void _VisualizarAgrupacion()
        {
            if (!_Ejecutado) return;

            // Asks which grouping to show when the run created several of them.
            string lcAgrupacioNueva = _ObtenerAgrupacionNueva();
            if (!string.IsNullOrWhiteSpace(lcAgrupacioNueva))
            {
                AgrupacionPrevisionesCobro oAgrupaPrevCobro = new AgrupacionPrevisionesCobro(lcAgrupacioNueva);
                oAgrupaPrevCobro._Show();
            }
        }

        public string _ObtenerAgrupacionNueva()
        {
            string lcAgrupacioNueva = "";
            // An empty run yields an empty string, and a single grouping is returned directly
            // without opening a dialog.
            if (_lstAgrupacionesCreadas == null || _lstAgrupacionesCreadas.Count == 0) { return lcAgrupacioNueva; }
            if (_lstAgrupacionesCreadas.Count == 1) { return _lstAgrupacionesCreadas[0]._numero; }

            // Projects the created groupings into number, client code and name, ordered by number,
            // for a read-only pick list.
            var query = _lstAgrupacionesCreadas.AsEnumerable().Select(NuevaAgrupacion => new
            {
                numero = NuevaAgrupacion._numero,
                codigo_cliente = NuevaAgrupacion._cliente,
                nombre_cliente = NuevaAgrupacion._nombre
            }).OrderBy(x => x.numero);

            var lDtPrevisiones = query.__CopyToDataTable();

            brinoria.formul.Forms.Seleccionar oForm = new brinoria.formul.Forms.Seleccionar()
            {
                _DataTable = lDtPrevisiones,
                _Titulo = "Lista de agrupaciones de previsiones de cobro creadas",
                _Solo_lectura = true,
                _ReadOnly = true,
                _Texto_Cancelar = "&Cerrar",
                StartPosition = FormStartPosition.CenterScreen,
                _Info = "Seleccione la agrupación a consultar",
                _Ajustar_Alto_A_Registros = false
            };
           
            oForm._ShowDialog();
            // Cancelling or closing the dialog keeps the empty string, so the caller shows
            // nothing.
            if (oForm.DialogResult == DialogResult.OK)
            {
                lcAgrupacioNueva = oForm._DataRowSelect["Numero"].ToString();
            }
            return lcAgrupacioNueva;
        }

        //FUNCIONES
        public bool _EmpresaCriterioCaja()
        {
            //¿Criterio de caja activado?
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"));
        }

        public DataTable _ObtenerClientes()
        {

            // Resolves the physical table names for clients, forecasts and currencies before the
            // query is composed.
            var lcDbClientes = DB.SQLDatabase("GESTION", "clientes");
            var lcDbPrevCobro = DB.SQLDatabase("COMUNES", "previ_cl");
            var lcDbMoneda = DB.SQLDatabase("GESTION", "moneda");
            var lcCondicion = string.Empty;

            //Filtros Generales para seleccionar Los datos necesarios parala agrupación.
            string lcCondicionesFiltro = ObtenerFiltroBase("previ");

            // Lists each client and forecast currency once, only for clients with REFUNDIR set
            // that have at least two forecasts in that currency passing the base filter. The
            // derived table counts per client and currency, and the outer WHERE repeats the filter
            // on the joined rows.
            var lcSql = @"
                      SELECT distinct 1 as sel, cli.codigo as codigo, cli.nombre as nombre, previ.divisa as divisa, mon.nombre as divisa_desc, 
                      concat(ltrim(rtrim(mon.nombre)),' (',ltrim(rtrim(mon.simbolo)),')') as simbolo, mon.decimales as decimales 
                      FROM  " + lcDbClientes + @" cli 
                      INNER JOIN " + lcDbPrevCobro + @" previ on cli.codigo = previ.cliente
                      INNER JOIN " + lcDbMoneda + @" mon on previ.DIVISA = mon.CODIGO
					  INNER JOIN (
                                select cliente, divisa from " + lcDbPrevCobro + @" previ
								WHERE " + lcCondicionesFiltro + @" 
								group by cliente, divisa
								having count(*) > 1)
                               as previ2 on cli.codigo = previ2.cliente and previ.divisa = previ2.divisa
                      WHERE " + lcCondicionesFiltro + @" and cli.REFUNDIR = 1";

            // Replaced on every call so rows from an earlier search are not kept.
            _ldtClientes = new DataTable();

            if (DB.SQLExec(lcSql, ref _ldtClientes))
            {
                if (_ldtClientes != null)
                {

                    var lstCliente = new List<FiltroAgrupaClientes>(
                                           from row in _ldtClientes.AsEnumerable()
                                           select new FiltroAgrupaClientes
                                           {
                                               // A pair starts selected only when its currency code
                                               // is exactly "000"; every other currency starts
                                               // unchecked.
                                               _sel = Convert.ToString(row["divisa"]) == "000" ? true : false,
                                               _codigo = Convert.ToString(row["codigo"]),
                                               _nombre = Convert.ToString(row["nombre"]),
                                               _divisa = Convert.ToString(row["divisa"]),
                                               _divisa_desc = Convert.ToString(row["divisa_desc"]),
                                               _simbolo = Convert.ToString(row["simbolo"]),
                                               _decimales = Convert.ToInt16(row["decimales"])
                                           }
                                       ).ToList();

                    // Replaces the whole selection list, so earlier checkbox choices are
                    // discarded.
                    _listaClientes = lstCliente;

                    return _ldtClientes;
                }
            }

            // Null is returned when the query fails or yields no table.
            return null;
        }

        public DataTable _ObtenerDivisaClientes()
        {
            var diccionario = new Dictionary<string, string>();

            if (_dtClientes == null)
                return null;

            // Trims code and description, removes duplicate pairs and keys the result by code.
            // Each code must come with a single trimmed description, since ToDictionary rejects
            // duplicate keys.
            var dictionary = _ldtClientes.AsEnumerable()
            .Select(i => new { codigo = i.Field<string>("divisa").Trim(), nombre = i.Field<string>("divisa_desc").Trim() })
            .GroupBy(g => g).Select(g => new { codigo = g.Key.codigo, nombre = g.Key.nombre })
            .ToDictionary(a => a.codigo, a => a.nombre);

            // Returns the currencies as key/valor rows, one row per distinct code.
            DataTable dtDivClientes = new DataTable();
            dtDivClientes.Columns.Add("key", typeof(string));
            dtDivClientes.Columns.Add("valor", typeof(string));

            foreach (var kvp in dictionary)
            {
                dtDivClientes.Rows.Add(kvp.Key, kvp.Value);
            }

            return dtDivClientes;
        }

        //CREAR Agrupaciones
        public bool _CrearAgrupaciones()
        {
            return CrearAgrupaciones();
        }

        /// <summary>
        /// Processes each selected client/currency pair on its own: a failure at any stage is
        /// logged and the loop moves on. The method returns true once the loop ends, even if no
        /// grouping was created.
        /// </summary>
        private bool CrearAgrupaciones()
        {
            //OBTENER CONDICIÓN DE GENERACIÓN DE PREVISIONES POR CLIENTE
            var lcCondicion = ObtenerFiltros("previ");

            //con las seleccionadas generar

            var lstClientesSel = new List<FiltroAgrupaClientes>(
                from x in _listaClientes
                where x._sel == true
                select x
            );

            // Counters are reset before the first step so the progress percentage refers to this
            // run only.
            _StepActual = 0;            
            _TotalSteps = lstClientesSel.Count();

            // Clears the previous run's groupings so only this run's results are offered for
            // viewing.
            _lstAgrupacionesCreadas = new List<NuevaAgrupacion>();
            _TextStepDetalle = _TextHora + "Creando agrupación de previsiones para los clientes seleccionados";

            //Recorrerlos
            foreach (var oCliente in lstClientesSel)
            {
                // Stored in the field because every helper below reads the current pair from it.
                _oClienteAgrupa = oCliente;
                var lcCliente = oCliente._codigo.Trim() + "  " + oCliente._nombre.Trim();
                var lcDivisa = oCliente._simbolo.Trim();

                _TextStep = "Creando agrupación para el cliente " + lcCliente + ", divisa " + lcDivisa;
                // The leading newline separates each client's block in the summary.
                _TextStepDetalle = System.Environment.NewLine + _TextHora + _TextStep;
                _StepActual++;

                _dtPrevisiones = new DataTable();
                int lnNumPrev = 0;
                // At least two forecasts are required; lnNumPrev tells "none found" apart from
                // "only one found" for the message.
                if (!ObtenerPrevisionesCliente(lcCondicion, ref lnNumPrev))
                {
                    _TextStepDetalle = _TextHora + "No se ha podido crear agrupación para el cliente " + lcCliente + ", divisa " + lcDivisa + ". " 
                        + (lnNumPrev == 0 ? "No se han encontrado previsiones a agrupar según filtros aplicados " : "Debe incluir por lo menos dos previsiones según filtros aplicados");
                    continue;
                }

                ParamCreacionAgrupacionPrevisionesCobro aParam = new ParamCreacionAgrupacionPrevisionesCobro();
                // Builds the header data and the split of the total across the due dates; this
                // call also resets and fills _lstCasosProceso.
                if (!ObtenerParamCliente(ref aParam))
                {
                    _TextStepDetalle = _TextHora + "ERROR: se ha producido una incidencia al cargar los datos para realizar la agrupación.";
                    continue;
                }

                string lcListaPrev = string.Empty;
                List<PrevisionCobro> aPreviCl = new List<PrevisionCobro>();
                if (!ObtenerListaPrevisiones(ref aPreviCl, ref lcListaPrev))
                {
                    _TextStepDetalle = _TextHora + "ERROR: se ha producido una incidencia al cargar las previsiones del cliente.";
                    continue;
                }

                string lcNumAgruPrevicob = string.Empty;
                string lcMsgError = string.Empty;
                // Creation returns the new grouping number and an error text; an empty error text
                // is replaced by a generic message.
                if (!_oAgrupaPrevCobro._CrearAgrupacion(aParam, aPreviCl, out lcNumAgruPrevicob, out lcMsgError))
                {
                    lcMsgError = !string.IsNullOrWhiteSpace(lcMsgError) ? lcMsgError : "Se ha producido una incidencia al crear la agrupación.";
                    _TextStepDetalle = _TextHora + "ERROR: " + lcMsgError;
                    continue;
                }

                _TextStepDetalle = _TextHora + "Creada agrupación " + lcNumAgruPrevicob.Trim() + " incluyendo las previsiones: " + lcListaPrev;
                // Notes gathered while choosing the account and mandate are logged with the new
                // grouping number.
                foreach (var lcCaso in _lstCasosProceso)
                {
                    _TextStepDetalle = _TextHora + lcCaso + " " + lcNumAgruPrevicob.Trim();
                }
                
                _lstAgrupacionesCreadas.Add(new NuevaAgrupacion(lcNumAgruPrevicob, _oClienteAgrupa._codigo, oCliente._nombre));

            }
            _StepActual = _TotalSteps; //Aseguramos que el progreso emite el 100  
            // Logged after the loop whatever the outcome for each client was.
            _TextStepDetalle = System.Environment.NewLine + _TextHora + "Finalizado el proceso de creación de agrupación de previsiones.";
            _Ejecutado = true;

            return true;
        }

        /// <summary>
        /// Converts every row of _dtPrevisiones into a PrevisionCobro and builds a readable
        /// invoice-and-order list for the log.
        /// </summary>
        private bool ObtenerListaPrevisiones(ref List<PrevisionCobro> tlstPreviCl, ref string tcListaPrev)
        {
            bool llOk = true;
            tlstPreviCl = new List<PrevisionCobro>();
            int lnTotalPrevisiones = 0;
            string lcPrevision = string.Empty;
            string lcDelimitador = string.Empty;
            foreach (DataRow tRow in _dtPrevisiones.Rows)
            {
                lnTotalPrevisiones++;
                lcPrevision = Convert.ToString(tRow["factura"]) + " Orden: " + Convert.ToString(tRow["orden"]).Trim();
                // The last item is joined with " y " and earlier ones with commas; rows F1/1, F2/1
                // and F3/2 give "F1 Orden: 1, F2 Orden: 1 y F3 Orden: 2.".
                lcDelimitador = (lnTotalPrevisiones == _dtPrevisiones.Rows.Count) ? " y " : ", ";
                tcListaPrev = tcListaPrev + (!string.IsNullOrWhiteSpace(tcListaPrev) ? lcDelimitador : "") + lcPrevision;
                var oPreviCl = new PrevisionCobro(tRow);
                if (oPreviCl != null)
                {
                    tlstPreviCl.Add(oPreviCl);
                } else
                {
                    _TextStepDetalle = _TextHora + "ERROR : No se ha podido cargar la previsión " + lcPrevision;
                    llOk = false;
                }
            }

            // The closing period is added only when at least one forecast was listed.
            if (!string.IsNullOrWhiteSpace(tcListaPrev))
            {
                tcListaPrev = tcListaPrev + ".";
            }

            return llOk;
        }

        /// <summary>
        /// Fills the creation parameters for the current pair. Amounts come from ObtenerImporte,
        /// bank and mandate from the helpers below, and one PrevisionGenerar is added for each
        /// entry of _listaVencimientos.
        /// </summary>
        private bool ObtenerParamCliente(ref ParamCreacionAgrupacionPrevisionesCobro toParam)
        {
            decimal tnTotal = 0;
            decimal tnCambio = 0;
            decimal tnImporte = 0;
            decimal tnPendiente = 0;
            var tlCuentaPredet = false;
            // Reset for each client so notes from a previous client are not logged again.
            _lstCasosProceso = new List<string>();

            ObtenerImporte(ref tnTotal, ref tnCambio, ref tnImporte);
            // tnPendiente keeps the original total as the base for percentages, while tnTotal
            // shrinks as amounts are assigned.
            tnPendiente = tnTotal;

            var oCliente = new brinoria.cliente.Cliente(_oClienteAgrupa._codigo);
            oCliente._Banco_Predeterminado();
            toParam = new ParamCreacionAgrupacionPrevisionesCobro();
            toParam._Cliente = _oClienteAgrupa._codigo;
            toParam._Divisa = _oClienteAgrupa._divisa;
            toParam._Vendedor = oCliente._Vendedor;
            // The collector is filled from the client's salesperson as well.
            toParam._Cobrador = oCliente._Vendedor;
            toParam._Fecha_Emision = _FiltroFechaEmision;
            toParam._Periodo = Convert.ToInt32(_Any);
            toParam._Fecha_Operacion = _FiltroFechaOperacion;
            toParam._Fpag = _FiltroFPago;
            toParam._Cambio = tnCambio;
            // The RECC mark is copied from the client only when the company uses the cash
            // criterion.
            toParam._Recc = _EmpresaCriterioCaja() ? oCliente._RECC : false;
            toParam._Num_banco = ObtenerClienteBanco(oCliente, ref tlCuentaPredet);
            // Must follow the bank lookup, because the mandate depends on the chosen account and
            // on whether a default account was used.
            toParam._Mandato = ObtenerClienteMandato(oCliente, toParam._Num_banco, tlCuentaPredet, toParam._Divisa);
            toParam._PrevisionesGenerar = new List<AgrupacionPrevisiones.PrevisionGenerar>();
            foreach (var oVencimA in _listaVencimientos)
            {
                var oParamPrev = new AgrupacionPrevisiones.PrevisionGenerar(toParam);                
                oParamPrev._Orden = oVencimA._orden;
                oParamPrev._Pendiente = 0;
                oParamPrev._Impagado = 0;
                oParamPrev._CobradaPagada = false;
                oParamPrev._Fecha_Vencim = oVencimA._fecha;
                // With a percentage, the amount is that share of the original total, rounded by
                // the currency mask. With zero it keeps the previous amount, which starts as the
                // even split from ObtenerImporte.
                if (oVencimA._porcentaje != 0)
                {
                    tnImporte = ObtenerDivisa(toParam._Divisa)._MascaraImporte.Redondeo((tnPendiente * oVencimA._porcentaje) / 100);                    
                }

                // Company-currency amounts go to _Importe and foreign ones to _ImporteDiv, in the
                // forecast's own currency.
                if (toParam._Divisa == _MonedaEmpresa)
                {
                    // The entry whose order equals the number of due dates receives the remainder,
                    // which absorbs rounding: 100.00 over three dates gives 33.33, 33.33 and 34.34
                    // minus 1.00, that is 33.34. This relies on orders running from 1 to n.
                    oParamPrev._Importe = oVencimA._orden == _listaVencimientos.Count ? tnTotal : tnImporte;
                } else
                {
                    oParamPrev._ImporteDiv = oVencimA._orden == _listaVencimientos.Count ? tnTotal : tnImporte;
                }

                // Subtracts each assigned amount so the last entry receives exactly what is left.
                tnTotal = tnTotal - tnImporte;

                toParam._PrevisionesGenerar.Add(oParamPrev);
            }

            return true;
        }



        /// <summary>
        /// Narrows the shared filter to the current client and currency, loads the rows into
        /// _dtPrevisiones and reports the row count through tnNumPrev.
        /// </summary>
        private bool ObtenerPrevisionesCliente(string tcCondicion, ref int tnNumPrev)
        {
            tcCondicion = tcCondicion + " and " + "previ" + ".cliente = " + DB.SQLString(_oClienteAgrupa._codigo.Trim())
            + " and " + "previ" + ".divisa = " + DB.SQLString(_oClienteAgrupa._divisa) + " ";

            _dtPrevisiones = new DataTable();
            var llOk = DB.SQLExec("Select * from " + DB.SQLDatabase("COMUNES", "previ_cl") + " " + "previ" + " where " + tcCondicion, ref _dtPrevisiones);
            tnNumPrev = _dtPrevisiones != null ? _dtPrevisiones.Rows.Count : 0;
            // Success needs at least two rows, because one forecast alone cannot be grouped.
            if (llOk && _dtPrevisiones != null && _dtPrevisiones.Rows.Count > 1)
            {
                return true;
            }

            // Database errors are logged with the driver message; an empty or single-row result
            // returns false without logging, and the caller explains it.
            if (!llOk && !string.IsNullOrWhiteSpace(DB.Error_Message))
            {
                _TextStepDetalle = _TextHora + "ERROR : se ha producido una incidencia al consultar las previsiones (" + DB.Error_Message + ")";
                return false;
            }
            return false;
        }

        /// <summary>
        /// Sums the forecasts. In company currency, tnTotal is the sum of importe and the rate is
        /// 1. Otherwise tnTotal is the sum of importediv and the rate is importe over importediv
        /// rounded to six places; for example, 110 over 100 gives 1.1.
        /// </summary>
        private void ObtenerImporte(ref decimal tnTotal, ref decimal tnCambio, ref decimal tnImporte)
        {
            tnTotal = 0;
            tnImporte = 0;
            var tnImporteDiv = 0m;

            if(_oClienteAgrupa._divisa == _MonedaEmpresa)
            {
                tnTotal = _dtPrevisiones.AsEnumerable().Sum(x => x.Field<decimal>("importe"));
                tnCambio = 1;
            } else
            {
                tnImporteDiv = _dtPrevisiones.AsEnumerable().Sum(x => x.Field<decimal>("importe"));
                tnTotal = _dtPrevisiones.AsEnumerable().Sum(x => x.Field<decimal>("importediv"));
                // A zero foreign total falls back to a rate of 1 instead of dividing by zero.
                if (tnTotal != 0)
                {
                    tnCambio = FUNCTIONS._Round(tnImporteDiv / tnTotal, 6);
                } else
                {
                    tnCambio = 1;
                }
            }

            var lnVencimientos = _listaVencimientos.Count();
            // A single due date takes the whole total with no rounding.
            if (lnVencimientos == 1)
            {
                tnImporte = tnTotal;
                return;
            }

            // Several due dates get an even share rounded to the currency decimals; 100 over 3
            // with 2 decimals gives 33.33, and ObtenerParamCliente gives the remainder to the last
            // date.
            tnImporte = (tnTotal / lnVencimientos);
            tnImporte = FUNCTIONS._Round(tnImporte, _oClienteAgrupa._decimales);
        }

        /// <summary>
        /// Returns the cached company Divisa, or the forecast-currency Divisa refreshed through the
        /// _oMonedaPrevision setter.
        /// </summary>
        private Divisa ObtenerDivisa(string tcDivisa)
        {
            if (tcDivisa == _MonedaEmpresa)
            {
                return _oDivisaEmpresa;
            }            
            else
            {
                _oMonedaPrevision = tcDivisa;
                return _oDivisaPrevision;
            }
        }

        /// <summary>
        /// Picks the bank account number. If every forecast shares one num_banco, that number is
        /// kept; otherwise the wizard option decides between the client's default account and no
        /// account.
        /// </summary>
        private int ObtenerClienteBanco(brinoria.cliente.Cliente toCliente, ref bool tlCuentaPredet)
        {
            var tnBanco = 0;
            tlCuentaPredet = false;
            var lstBancos = _dtPrevisiones.AsEnumerable().GroupBy(x => x.Field<int>("num_banco")).ToList();
            if (lstBancos.Count() == 1)
            {
                tnBanco = Convert.ToInt32(_dtPrevisiones.Rows[0]["num_banco"]);
            }
            else
            {
                if (_FiltroTipoAsignarCuenta == TipoAsignarCuenta.Asignar)
                {
                    // If no default with a codigo entry is found, the result stays 0 and no note
                    // is logged.
                    var dictBancoPred = toCliente._Banco_Predeterminado();
                    if (dictBancoPred != null && dictBancoPred.ContainsKey("codigo"))
                    {
                        tnBanco = Convert.ToInt32(dictBancoPred["codigo"]);
                        tlCuentaPredet = true;
                        _lstCasosProceso.Add("Asignada cuenta bancaria por defecto en cliente y mandato por defecto en agrupación");
                    }
                }
                else
                {
                    tnBanco = 0;
                    _lstCasosProceso.Add("No se ha asignado cuenta bancaria ni mandato en agrupación");
                    // Set to true here too so the mandate step adds no second note, since this
                    // note already covers the mandate.
                    tlCuentaPredet = true;
                }
            }

            return tnBanco;
        }

        /// <summary>
        /// Mandates are resolved only in company currency and with a bank account; in all other
        /// cases the mandate is empty.
        /// </summary>
        private string ObtenerClienteMandato(brinoria.cliente.Cliente toCliente, int tnBanco, bool tlCuentaPredet, string tcDivisa)
        {
            var lcMandato = "";
            if (tcDivisa != _MonedaEmpresa)
            {
                return lcMandato;
            }
            if (tnBanco == 0)
            {
                return lcMandato;
            }

            // Distinct trimmed mandates across the forecasts; when there is only one, it is taken
            // from the first row as stored.
            var lstMandatos = _dtPrevisiones.AsEnumerable().GroupBy(x => x.Field<string>("mandato").Trim()).ToList();
            if (lstMandatos.Count() == 1)
            {
                lcMandato = Convert.ToString(_dtPrevisiones.Rows[0]["mandato"]);
            }
            else
            {
                if (_FiltroTipoAsignarMandato == TipoAsignarMandato.Asignar)
                {
                    if (tnBanco != 0)
                    {
                        // Takes the default mandate linked to the chosen account from the client's
                        // mandate relations.
                        lcMandato = _MandatoPorDefecto(toCliente._TRelMandatos, tnBanco, true);
                        // The note is skipped when the bank step already logged one that mentions
                        // the mandate.
                        if (!tlCuentaPredet)
                        {
                            _lstCasosProceso.Add("Asignado mandato por defecto de la cuenta bancaria agrupación");
                        }
                    }

                } else
                {
                    lcMandato = "";
                    if (!tlCuentaPredet)
                    {
                        _lstCasosProceso.Add("No se ha asignado mandato en agrupación");
                    }
                }
            }

            return lcMandato;
        }

        /// <summary>
        /// Base condition shared by the client list and the per-client load: same company, empty
        /// banco, pagare and refundir, remesa zero and asiento false. With alias "previ" it starts
        /// "previ.empresa = ".
        /// </summary>
        private string ObtenerFiltroBase(string tcAlias)
        {
            var lcFilterBase = string.Empty;
            tcAlias = tcAlias + ".";

            lcFilterBase = tcAlias + "empresa = " + DB.SQLString(_Empresa)
                      + @"
                      AND  " + tcAlias + "banco = '' and " + tcAlias + @"pagare = '' and
                           " + tcAlias + "remesa = 0 and " + tcAlias + "refundir = '' and " + tcAlias + "asiento = " + DB.SQLFalse();

            return lcFilterBase;
        }

        /// <summary>
        /// Adds to the base condition the date range on the chosen date column, the payment-method
        /// range, the optional amount ceiling and, under the cash criterion, the RECC mark matching
        /// the wizard option.
        /// </summary>
        private string ObtenerFiltros(string tcAlias)
        {
            var lcCondicion = ObtenerFiltroBase(tcAlias);

            //Filtro fechas
            var lcAliasFiltroTipoFecha = ObtenerFiltroTipoFecha();
            // Each FiltroControl result either starts with " and " or is a single space when the
            // control selects everything.
            lcCondicion = lcCondicion + FiltroControl(_txtFiltroFechaDesdeHasta, "previ", lcAliasFiltroTipoFecha, true);

            //Filtro forma de pago
            lcCondicion = lcCondicion + FiltroControl(_txtFiltroFPagoDesdeHasta, "previ", "f_pago", false);

            // The maximum-amount column is chosen per forecast from its own currency. The limit
            // applies to each forecast's own amount, not to the grouped total.
            if (_FiltroImporteMaximo != 0)
            {
                lcCondicion = lcCondicion + " and (case when " + tcAlias + ".divisa = " + DB.SQLString(_MonedaEmpresa) + " then " + tcAlias + ".importe else " + tcAlias + ".importediv end) <= " + DB.SQLString(_FiltroImporteMaximo) + " ";
            }

            if (_EmpresaCriterioCaja())
            {
                lcCondicion = lcCondicion + " and " + tcAlias + ".recc = " + ((_FiltroTipoRecc == TipoRECC.Recc) ? DB.SQLTrue() : DB.SQLFalse());
            }

            return lcCondicion;

        }

        /// <summary>
        /// Maps the date filter option to its forecast column; a value outside the three cases
        /// yields an empty column name.
        /// </summary>
        private string ObtenerFiltroTipoFecha()
        {
            string lcAliasFiltroTipoFecha = string.Empty;
            switch (_FiltroTipoFecha)
            {
                case (TiposFiltroFecha.Emision):
                    {
                        lcAliasFiltroTipoFecha = "emision";
                        break;
                    }
                case (TiposFiltroFecha.Vencimiento):
                    {
                        lcAliasFiltroTipoFecha = "vencim";
                        break;
                    }
                case (TiposFiltroFecha.Operacion):
                    {
                        lcAliasFiltroTipoFecha = "fec_oper";
                        break;
                    }
            }

            return lcAliasFiltroTipoFecha;
        }

        /// <summary>
        /// Turns a range control into SQL: a list gives IN (...), a single value gives an equality,
        /// and otherwise Desde and Hasta give an inclusive range. When _Todos is set it returns a
        /// space, so nothing is added.
        /// </summary>
        private string FiltroControl(txtFiltroBase toFiltro, string tcAlias, string tcCampo, bool tlTipoFecha)
        {
            string tcCondicion = " ";
            if (toFiltro._Todos)
            {
                return tcCondicion;
            }

            tcAlias = tcAlias + ".";
            ConfiguradorFiltroVisual lConfigurador = toFiltro._ToConfiguradorFiltroVisual();
            if (lConfigurador._Lista != null && lConfigurador._Lista.Count > 0)
            {
                DateTime ldValue = new DateTime();
                if (lConfigurador._Lista.Count > 0)
                {
                    tcCondicion = tcAlias + tcCampo + " IN (";
                    int lnContador = 0;
                    foreach (var Elemento in lConfigurador._Lista)
                    {
                        lnContador++;
                        // Date values are converted to DateTime before quoting; other values are
                        // quoted as text.
                        if (tlTipoFecha)
                        {
                            ldValue = Convert.ToDateTime(Elemento);
                            tcCondicion = tcCondicion + DB.SQLString(ldValue);
                        }
                        else
                        {
                            tcCondicion = tcCondicion + DB.SQLString(Convert.ToString(Elemento));
                        }

                        // Closes the list after the last element and separates the others with
                        // commas; values a and b give f_pago IN (a,b), each quoted by
                        // DB.SQLString.
                        if (lConfigurador._Lista.Count == lnContador)
                        {
                            tcCondicion = tcCondicion + ")";
                        }
                        else
                        {
                            tcCondicion = tcCondicion + ",";
                        }
                    }
                }
            }
            else if (!string.IsNullOrWhiteSpace(lConfigurador._Unico))
            {
                tcCondicion = tcAlias + tcCampo + " = " + DB.SQLString(lConfigurador._Unico);
            }
            else
            {
                tcCondicion = tcAlias + tcCampo + " >= " + DB.SQLString(lConfigurador._Desde);
                tcCondicion = tcCondicion + " AND " + tcAlias + tcCampo + " <= " + DB.SQLString(lConfigurador._Hasta);
            }

            // Prefixes the connective so callers can append the result straight onto an existing
            // condition.
            tcCondicion = (!string.IsNullOrWhiteSpace(tcCondicion) ? " and " : "") + tcCondicion;

            return tcCondicion;
        }

    
        /// <summary>
        /// The next order is one past the highest, or 1 for an empty list.
        /// </summary>
        private int ObtenerOrdenVencimientos()
        {
            var lnOrden = 0;
            if (_listaVencimientos.Count > 0)
            {
                lnOrden = _listaVencimientos.Max(obj => obj._orden);
            }

            lnOrden = lnOrden + 1;
            return lnOrden;
        }

        /// <summary>
        /// Renumbers _orden from 1 to n by ascending date; the BindingList itself keeps its element
        /// order.
        /// </summary>
        private void OrdenarVencimientos()
        {
            var slistaOrdenar = _listaVencimientos.Select(x => x).OrderBy(y => y._fecha).ToList();
            var lnOrden = 1;
            foreach (var oVencim in slistaOrdenar)
            {
                oVencim._orden = lnOrden;
                lnOrden++;
            }
        }


        //Vencimimientos forma de pago
        private void InsertarVencimientosFPago()
        {
            // Offsets and percentages come from the payment method when one is set and the option
            // is on. Otherwise the offsets come from the current dates and every percentage
            // becomes zero.
            var tlstVencim = new List<LineaGiro>();
            if (!string.IsNullOrWhiteSpace(_FiltroFPago) && _FiltroVencimientosFPago)
            {
                tlstVencim = ObtenerDiasFPago();
            }
            else
            {
                tlstVencim = ObtenerDiasVencimientos();
            }            
            // Cleared only after the offsets are read, because ObtenerDiasVencimientos derives
            // them from the current list.
            _listaVencimientos.Clear();

            // All offsets count from the issue date or the operation date, depending on
            // _FiltroTipoCalculoVencim.
            var ldFechaInicial = ObtenerFechaInicial();
            var lnOrdenFpago = 1;
            foreach (var oVencimFpago in tlstVencim)
            {
                DateTime ldFechaVencim;
                // With full months set, offsets that are multiples of 30, 0 included, become whole
                // months: from 15 May, offsets 0, 30 and 60 give 15 May, 15 Jun and 15 Jul instead
                // of 15 May, 14 Jun and 14 Jul.
                if (_FiltroMesesCompletos && oVencimFpago._Giro % 30 == 0)
                {
                    ldFechaVencim = FechaSegunMesesCompletos(ldFechaInicial, oVencimFpago._Giro);
                }
                else
                {
                    ldFechaVencim = ldFechaInicial.AddDays(oVencimFpago._Giro);
                }
                
                // Orders are assigned from 1 to n in offset order, as ObtenerParamCliente expects
                // when it gives the remainder to the last date.
                _listaVencimientos.Add(new FiltroVencimientos(lnOrdenFpago, ldFechaVencim, oVencimFpago._Porcentaje));
                lnOrdenFpago++;
            }

        }

        /// <summary>
        /// Moves the start date forward by lnDias/30 months while keeping the day, carrying into
        /// the next year past December.
        /// </summary>
        private DateTime FechaSegunMesesCompletos(DateTime ldFechaInicial, int lnDias)
        {
            DateTime ldFechaNueva = ldFechaInicial.AddDays(lnDias);
            int lnMeses = Convert.ToInt32(lnDias / 30);
            int lnDia = ldFechaInicial.Day;
            int lnMes = ldFechaInicial.Month;
            int lnAño = ldFechaInicial.Year;
            bool lFound = false;

            lnMes = lnMes + lnMeses;
            while (lnMes > 12)
            {
                lnAño++;
                lnMes = lnMes - 12;
            }
            // If the day does not exist in the target month, the parse throws and the day is
            // decremented. From 31 Jan plus 30, 31/02 and 30/02 fail, and then 29/02 or 28/02 is
            // accepted depending on the year. Convert.ToDateTime reads the string under the
            // current culture, which must treat it as day/month/year.
            while (!lFound && lnDia > 0)
            {
                try
                {
                    ldFechaNueva = Convert.ToDateTime(lnDia.ToString().PadLeft(2, '0') + "/" + lnMes.ToString().PadLeft(2, '0') + "/" + lnAño.ToString().PadLeft(4,' '));
                    lFound = true;
                }
                catch
                {
                    ldFechaNueva = ldFechaInicial.AddDays(lnDias);
                    lnDia--;
                }
            }
            
            return ldFechaNueva;
        }

        /// <summary>
        /// Converts the current dates into offsets from the earliest one: 1 Mar, 31 Mar and 30 Apr
        /// give 0, 30 and 60 days, all with percentage 0.
        /// </summary>
        private List<LineaGiro> ObtenerDiasVencimientos()
        {
            var tlstVencim = new List<LineaGiro>();
            var tlstVencimOrdenado = _listaVencimientos.Select(x => x).OrderBy(y => y._fecha).ToList();
            var ldFechaInicial = DateTime.MinValue;
            foreach (var oVencim in tlstVencimOrdenado)
            {
                // The earliest date becomes the reference and gets offset 0.
                if (ldFechaInicial == DateTime.MinValue)
                {
                    var oVencimiento = new LineaGiro();
                    oVencimiento._Giro = 0;
                    oVencimiento._Porcentaje = 0;
                    tlstVencim.Add(oVencimiento);
                    ldFechaInicial = oVencim._fecha;
                }
                else
                {
                    TimeSpan lDiferenciaFechas = (oVencim._fecha - ldFechaInicial);
                    var oVencimiento = new LineaGiro();
                    oVencimiento._Giro = lDiferenciaFechas.Days;
                    oVencimiento._Porcentaje = 0;
                    tlstVencim.Add(oVencimiento);
                }
            }
            return tlstVencim;
        }

        /// <summary>
        /// Copies each instalment's day offset and percentage from the payment method named in
        /// _FiltroFPago.
        /// </summary>
        private List<LineaGiro> ObtenerDiasFPago()
        {
            var tlstVencim = new List<LineaGiro>();
            var oFpago = new FormaDePago(_FiltroFPago);
            if (oFpago._Giros.Count > 0)
            {
                foreach (var oVencimFPago in oFpago._Giros)
                {
                    var oVencimiento = new LineaGiro();
                    oVencimiento._Giro = oVencimFPago._Giro;
                    oVencimiento._Porcentaje = oVencimFPago._Porcentaje;
                    tlstVencim.Add(oVencimiento);
                }
            }
            return tlstVencim;
        }

        /// <summary>
        /// Reads the payment method's own full-months flag, so the wizard can preset the option.
        /// </summary>
        public bool ObtenerMesesCompletosPorDefecto(string fpago)
        {
            var oFpago = new brinoria.cliente.FormaDePago(fpago);
            if (oFpago != null)
            {
                return oFpago._GirosMesesCompletos;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Base date for rebuilt due dates.
        /// </summary>
        private DateTime ObtenerFechaInicial()
        {
            if (_FiltroTipoCalculoVencim == TipoCalculoVencim.Emision)
            {
                return _FiltroFechaEmision;
            }
            else
            {
                return _FiltroFechaOperacion;
            }
        }

        /// <summary>
        /// Raises the event with the current detail line only when someone is subscribed.
        /// </summary>
        private void ActualizarProgresoDetalle()
        {
            if (this._Mostrar_Progreso_Async != null)
            {
                this._Mostrar_Progreso_Async(_TextStepDetalle);
            }
        }

        /// <summary>
        /// Progress is reported only with a worker and a positive step total. Each call advances
        /// the step, and the percentage is capped at 100; step 3 of 4 reports 75.
        /// </summary>
        private void ActualizarBarraProgreso()
        {
            if (_oWorker != null && _TotalSteps > 0)
            {
                _StepActual++;
                int pct = (_StepActual * 100) / _TotalSteps;
                if (pct > 100) pct = 100;
                _oWorker.ReportProgress(pct);
            }
        }

    }


}
