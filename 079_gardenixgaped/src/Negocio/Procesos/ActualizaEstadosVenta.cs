/*
 * Recomputes the GAPed state of open sale order lines and writes it to the gaped d_pedivees table.
 * _Process first runs RevisarEstados, which brings that table up to date and splits partially
 * served lines. It then reads the orders matching the filters and optionally lets the user pick
 * them. It keeps only lines whose state is PP, DI or empty, blanks those states and recalculates
 * each line through the order's add-on extension. Rows are walked in delivery-date order, loading
 * and saving one order at a time, and lines inserted by a split are tracked per order in
 * _dicLineasInsertadas so later rows of that order still find their line. While lines are
 * processed the global relation type is switched from Automatica to Manual and set back
 * afterwards, and progress is reported to the base observers.
 */
using gardenix.gaped.Negocio.Clases;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Procesos
{
    /// <summary>
    /// Process run through the base process framework; an interactive run calls _Process directly,
    /// while _ScheduledTask runs the same path with _TareaProgramada set.
    /// </summary>
    public class ActualizaEstadosVenta: brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// Stored as the end message when a run completes and the summary grid is not requested.
        /// </summary>
        private readonly string _cTerminadoExitoso = "Proceso terminado con éxito.";
        /// <summary>
        /// Used both when the listing returns no order and when no line survives the relation and
        /// state filters.
        /// </summary>
        private readonly string _cTerminadoSinDatos = "No hay pedidos de venta para actualizar el estado.";
        //
        private readonly string _cAny = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        //
        private int _nProgreso;
        /// <summary>
        /// Count of rows handled so far; IncrementarProgreso multiplies it by _nTotalProg to get
        /// the percentage sent to observers.
        /// </summary>
        private int _nNumRegistro;
        /// <summary>
        /// Percentage added per row, 99 divided by the row count, so the last row reports 99.
        /// </summary>
        private decimal _nTotalProg = 0.0m;
        //
        private bool _TareaProgramada;
        //
        private List<InfoPedidoProcesado> _infoProcesados = new List<InfoPedidoProcesado>();

        /// <summary>
        /// Read from the lSeleccionmanualdep option on each run; when the key is absent the field
        /// keeps its previous value, false on a new instance.
        /// </summary>
        private bool SeleccionManualDeDocumentos;
        /// <summary>
        /// When true the run ends with the grid from InformacionProceso instead of the end message.
        /// </summary>
        private bool MostrarOperacionesRealizadas;

        /// <summary>
        /// One entry per order line met in the main loop, collected in _infoProcesados for the
        /// summary grid; only EstadoFinal reaches that grid.
        /// </summary>
        private class InfoPedidoProcesado
        {
            public string Empresa { get; set; }
            public string Documento { get; set; }
            public string Serie { get; set; }
            public string Cliente { get; set; }
            public string Almacen { get; set; }
            public string Articulo { get; set; }
            public string Talla { get; set; }
            public string Color { get; set; }
            /// <summary>
            /// State code before recalculation; left empty when the line has no GAPed extension.
            /// </summary>
            public string EstadoInicial { get; set; }
            public string EstadoFinal { get; set; }

            public InfoPedidoProcesado()
            {                
            }

            /// <summary>
            /// Copies the key, article, size and colour from the line and the client and warehouse
            /// from the order header; the two state codes are filled in afterwards by _Process.
            /// </summary>
            public InfoPedidoProcesado(brinoria.docsven.obveVanPED documento, brinoria.docsven.obveVanLinPED linea)
            {
                this.Empresa = linea._Empresa;
                this.Documento = linea._Numero;
                this.Serie = linea._Letra;
                this.Cliente = documento._Cabecera._Cliente;
                this.Almacen = documento._Cabecera._Almacen;
                this.Articulo = linea._Articulo;
                this.Talla = linea._Talla;
                this.Color = linea._Color;
            }
        }

        #region Override de Procesos
        //
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            //
            base._CerrarForm = false;
            //
            if (toControlsOpciones.ContainsKey("chActualizarestadosa"))
            {
                ((ewcheckbox)toControlsOpciones["chActualizarestadosa"]).Visible = false;
            }
            //
            if(toControlsFiltros.ContainsKey("txtestadosDesdeHasta"))
            {
                ((Visual.UserControls.txtestadosDesdeHasta)toControlsFiltros["txtestadosDesdeHasta"])._oFiltroDesde._Browser_Condicion = "codigo = 'PP' OR codigo = 'DI' OR codigo = ''";
                ((Visual.UserControls.txtestadosDesdeHasta)toControlsFiltros["txtestadosDesdeHasta"])._oFiltroHasta._Browser_Condicion = "codigo = 'PP' OR codigo = 'DI' OR CODIGO = ''";
            }
            //
        }
        #endregion

        #region Metodos Privados
        //
        public override bool _Process()
        {
            //
            DataTable _dtPedidos = new DataTable();
            // _lReturn never changes here, so reaching the end reports success; failures leave
            // through the early returns that follow.
            bool _lReturn = true;
            // RevisarEstados runs after this, so the d_pedivees repairs and line splits are saved
            // before the orders are read by ObtenerPedidos.
            this._ProcessSuccessful_Message = String.Empty;
            //
            RevisarEstados();
            //
            if (!ObtenerPedidos(ref _dtPedidos)) return false;
            //
            if (_dtPedidos.Rows.Count == 0)
            {
                // No order matched the filters: the run ends successfully with the no-data message
                // and no state is recalculated.
                MensajeFinProceso(this._cTerminadoSinDatos);
                return true;
            }
            //
            // Si no se han informado los pedidos con el almacén se pregunta si quiere continuar
            // ya que esto provocará que los pedidos no se procesen y por tanto no se les actualice el estado
            if (!ValidarTodosLosAlmacenesInformados(_dtPedidos)) return true;
            //
            if (_Opciones.ContainsKey("lSeleccionmanualdep"))
            {
                // _Opcion_Logico is only called when the option key exists, so a missing key
                // leaves the field as it was.
                SeleccionManualDeDocumentos = base._Opcion_Logico("lSeleccionmanualdep", false);
            }
            //
            if (_Opciones.ContainsKey("lMostraroperaciones"))
            {
                MostrarOperacionesRealizadas = base._Opcion_Logico("lMostraroperaciones", false);
            }
            //
            _infoProcesados.Clear();
            //
            if (this.SeleccionManualDeDocumentos)
            {
                // The selection form receives the whole d_pedivees content of the year alongside
                // the orders, with the same state filter and empty-state choice that
                // ObtenerPedidosEstado applies later.
                DataTable tdtPedidosEstHasEstD = new DataTable();
                ObtenerPedidosEstado_EstadosDeGaped(ref tdtPedidosEstHasEstD);
                //
                string filtroEstados = base._Filtro_String(this._Filtros, "estados", "", "estado", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                //
                bool incluirPedidosVacios = true;
                if ( this._Opciones.ContainsKey("lIncluirpedidossine") )
                {
                    incluirPedidosVacios = base._Opcion_Logico("lIncluirpedidossine", false);
                }
                //
                ActualizaEstadosVentaSeleccion formSeleccionManual = new ActualizaEstadosVentaSeleccion(_dtPedidos
                                                                                                      , tdtPedidosEstHasEstD
                                                                                                      , filtroEstados
                                                                                                      , incluirPedidosVacios
                                                                                                        );
                //
                if ( formSeleccionManual._Show() )
                {
                    // The chosen rows replace the listing; they still go through
                    // ObtenerPedidosEstado below, so the relation and state rules apply to them as
                    // well.
                    _dtPedidos = formSeleccionManual.GetSeleccionados();
                    DataTable _dtPedidosNoSeleccionats = formSeleccionManual.GetNoSeleccionados();
                    //
                    if (_dtPedidosNoSeleccionats != null && _dtPedidosNoSeleccionats.Rows.Count > 0)
                    {
                        // Orders the user left out lose only a DI state, which is set back to PP;
                        // lines in any other state are left as they are.
                        LiberarDisponibleDeEstadosPedido(_dtPedidosNoSeleccionats);
                    }
                }
                else
                {
                    // Cancelling the form ends the run with false before any state is blanked.
                    return false;
                }                    
            }
            //
            if (!ObtenerPedidosEstado(ref _dtPedidos))
            {
                // ObtenerPedidosEstado returns false when its input is null or empty, as after an
                // empty manual selection, or when the state query fails, in which case it has set
                // _Error_Message.
                return false;
            }
            else if (_dtPedidos == null || _dtPedidos.Rows.Count == 0)
            {
                // Every row was dropped by its relation or state, so there is nothing to
                // recalculate.
                MensajeFinProceso(this._cTerminadoSinDatos);
                return true;
            }
            //
            if (!VaciarEstadosPedido(_dtPedidos)) return false;
            //
            var _oPedido                = new brinoria.docsven.obveVanPED();
            // By this point VaciarEstadosPedido has blanked the d_pedivees state of every
            // surviving line; _actualDocumento holds the key of the current row and
            // _documentoDatosCargados the key of the order held in _oPedido.
            string _actualDocumento     = "";
            string _documentoDatosCargados = "";
            // Set once a line of the loaded order is saved, so the order itself is saved before
            // another one is loaded.
            bool _actualizado           = false;
            //
            gardenix.gaped.Negocio.Enums.FormaRelacion _formaRelacion = GAPED._GAPedConfig._TipoRelacion;
            // The configured relation type is remembered and switched to Manual for the loop;
            // after the loop it is set back to Automatica only when it was Automatica at the
            // start.
            if ( _formaRelacion == gardenix.gaped.Negocio.Enums.FormaRelacion.Automatica )
                GAPED._GAPedConfig._TipoRelacion = gardenix.gaped.Negocio.Enums.FormaRelacion.Manual;
            //
            InicializarProgreso(_dtPedidos.Rows.Count > 0 ? 99.0m / _dtPedidos.Rows.Count : 0);
            //
            ExtPediven_GAPed loPedVentaExt = null;
            // Offsets recorded during a split in RevisarEstados are dropped, since the rows below
            // were read after those lines were saved.
            _dicLineasInsertadas.Clear();

            // Rows are sorted by delivery date and article, so one order may come up several times
            // with other orders in between.
            foreach (DataRow _dtRow in _dtPedidos.Rows)
            {
                IncrementarProgreso();

                // The upper-case names resolve against the lower-case columns built by
                // ObtenerPedidosEstado because DataRow column lookup falls back to a
                // case-insensitive match.
                string _lcPedido = Convert.ToString( _dtRow["EMPRESA"] );
                string _lcNumero = Convert.ToString( _dtRow["DOCUMENTO"] );
                string _lcLetra = Convert.ToString( _dtRow["LETRA"] );

                // The order key is the plain concatenation of company, number and letter, the same
                // key used in _dicLineasInsertadas.
                _actualDocumento = _lcPedido + _lcNumero + _lcLetra;

                if ( _actualDocumento != _documentoDatosCargados )
                {
                    // The previous order is saved and its data released only if one of its lines
                    // was saved; an order with no extended line is left unsaved.
                    if ( _actualizado )
                    {
                        _oPedido._Save();
                        _oPedido._DescargarDatos();
                    }

                    if (loPedVentaExt != null)
                    {
                        // The handler is moved from the previous extension to the new one, so
                        // inserted lines are only recorded against the order now loaded.
                        loPedVentaExt.LineaInsertada -= LoPedVentaExt_LineaInsertada;
                    }
                    _oPedido._Load(_lcPedido, _lcNumero, _lcLetra, "GESTION");
                    //
                    loPedVentaExt = (ExtPediven_GAPed)_oPedido._Addons[GAPED._NombreAddOn];
                    // The order must carry the add-on registered under GAPED._NombreAddOn as an
                    // ExtPediven_GAPed, or this cast throws.
                    loPedVentaExt.LineaInsertada += LoPedVentaExt_LineaInsertada;
                    // Lines inserted in this order earlier in the run still shift its line numbers
                    // after it was saved and reloaded.
                    lineasinsertadas = LineasInsertadasDe(_actualDocumento);
                    //
                    _documentoDatosCargados = _actualDocumento;
                    // Resetting here keeps the save of the previous order from carrying over to
                    // the newly loaded one.
                    _actualizado = false;
                }
                //
                int numlinia = LineaActual( Convert.ToInt32( _dtRow["linia"] ) );
                //
                brinoria.docsven.obveVanLinPED _oLinPedido = _oPedido._Lineas.Where( loLin => (loLin._Linea == numlinia) ).Select( loLin => loLin ).FirstOrDefault();
                //
                if ( _oLinPedido != null )
                {
                    // Lines without an extension still get a summary entry with empty states, but
                    // are neither recalculated nor saved.
                    gardenix.gaped.Negocio.Clases._Extension_Lin_PV _oLinPedidoExt = (gardenix.gaped.Negocio.Clases._Extension_Lin_PV)loPedVentaExt._Get_Linea_Ext( _oLinPedido );
                    //
                    InfoPedidoProcesado infoProcesado = new InfoPedidoProcesado(_oPedido, _oLinPedido);
                    // The initial state is only read when the line has an extension.
                    infoProcesado.EstadoInicial = _oLinPedidoExt != null ? _oLinPedidoExt._Estado.CodigoEstado : "";
                    //
                    if ( _oLinPedidoExt != null )
                    {

                        // A partially served line is split rather than recalculated; the duplicate
                        // created for its pending units raises LineaInsertada and shifts the later
                        // line numbers of this order.
                        if ( ParcialmenteServida(_oLinPedido) )
                        {
                            ParcialmenteServidaTratamiento(_oLinPedido, _oLinPedidoExt);
                        }
                        else
                        {
                            // Other lines get their state recalculated with the static
                            // _MantenerPrecios flag set, so the state change keeps the line
                            // prices; the flag is cleared right after.
                            _oLinPedidoExt._LetPreciosLinea();
                            gardenix.gaped.Negocio.Clases._Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = true;
                            // The code returned by _Calcular_Estado becomes the d_pedivees state
                            // of the line.
                            _oLinPedidoExt._Estado_d_pedivees = _oLinPedidoExt._Estado._Calcular_Estado().Codigo;
                            gardenix.gaped.Negocio.Clases._Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = false;
                        }
                        ///
                        _oLinPedido._Save();
                        // Saving the line marks the whole order for saving at the next key change
                        // or after the loop.
                        _actualizado = true;
                    }
                    //
                    infoProcesado.EstadoFinal = _oLinPedidoExt != null ? _oLinPedidoExt._Estado.CodigoEstado : "";
                    _infoProcesados.Add(infoProcesado);
                }
            }
            //
            if ( _actualizado )
            {
                // The last order loaded is never reached by a key change inside the loop, so it is
                // saved here.
                _oPedido._Save();
                _oPedido._DescargarDatos();
            }

            //
            _lisObservadores.ForEach(loEle =>
            {
                // Pairs with the OnStart sent by InicializarProgreso; every early return above
                // happens before OnStart, so no observer is left started.
                loEle.OnCompleted();
            });
            //
            if (_formaRelacion == gardenix.gaped.Negocio.Enums.FormaRelacion.Automatica)
                GAPED._GAPedConfig._TipoRelacion = gardenix.gaped.Negocio.Enums.FormaRelacion.Automatica;
            //
            if (this.MostrarOperacionesRealizadas)
            {
                // InformacionProceso returns at once for scheduled tasks, so no grid is opened
                // there.
                InformacionProceso();
            }
            else
            {
                MensajeFinProceso(this._cTerminadoExitoso);
            }
            //
            return _lReturn;
        }

        /// <summary>
        /// List for the order loaded at the moment; it is the same object stored in
        /// _dicLineasInsertadas, so numbers added by the handler stay with that order when another
        /// one is loaded.
        /// </summary>
        private List<int> lineasinsertadas = new List<int>();
        // Numbers the inserted lines took, per order (company + number + letter), for the run.
        private readonly Dictionary<string, List<int>> _dicLineasInsertadas = new Dictionary<string, List<int>>();
        /// <summary>
        /// The order extension raises this event once for each line it inserts. The number the
        /// line took is kept to offset the line numbers of the remaining rows of the same order.
        /// </summary>
        private void LoPedVentaExt_LineaInsertada(object sender, _Extension_Lin_PV newlinext)
        {
            lineasinsertadas.Add(newlinext._LineaDocumento._Linea);
        }

        /// <summary>
        /// Returns the stored list for the key, creating and storing an empty one the first time an
        /// order is seen in the run.
        /// </summary>
        private List<int> LineasInsertadasDe(string tcDocumento)
        {
            if (!_dicLineasInsertadas.ContainsKey(tcDocumento))
                _dicLineasInsertadas.Add(tcDocumento, new List<int>());
            return _dicLineasInsertadas[tcDocumento];
        }

        /// <summary>
        /// The number a line read before the run has now: each line inserted at or before it moved
        /// it down by one, while a line added after the last one moves none.
        /// </summary>
        private int LineaActual(int tnLinia)
        {
            foreach (int lnInsertada in lineasinsertadas)
            {
                if (tnLinia >= lnInsertada) tnLinia++;
            }
            return tnLinia;
        }

        /// <summary>
        /// Muestra un resumen indicando de cada línea de pedido su estado al inicio y al final del proceso.
        /// </summary>
        private void InformacionProceso()
        {
            // Esta función no debería de ser nunca llamada si es una tarea programada, pero por si acaso ...
            if (this._TareaProgramada) return;
            //
            DataTable dtDatos = InformacionProceso_CrearDataTable();
            // Each collected InfoPedidoProcesado becomes one row of the table.
            dtDatos = InformacionProceso_CargarDatos(dtDatos, _infoProcesados);
            //
            InformacionProceso_MostrarResultados(dtDatos);
            //
        }

        /// <summary>
        /// Builds an empty table with the nine summary columns; their names must match the ones
        /// InformacionProceso_CargarDatos writes to.
        /// </summary>
        private DataTable InformacionProceso_CrearDataTable()
        {
            //
            DataTable dtDatos = new DataTable();
            //
            DataColumn columEmpresa = new DataColumn("Empresa", typeof(string));
            DataColumn columAlmacen = new DataColumn("Almacén", typeof(string));
            DataColumn columCliente = new DataColumn("Cliente", typeof(string));
            DataColumn columSerie = new DataColumn("Serie", typeof(string));
            DataColumn columDocumento = new DataColumn("Documento", typeof(string));
            DataColumn columArticulo = new DataColumn("Artículo", typeof(string));
            DataColumn columTalla = new DataColumn("Talla", typeof(string));
            DataColumn columColor = new DataColumn("Color", typeof(string));
            DataColumn columEstado = new DataColumn("Estado", typeof(string));
            //
            dtDatos.Columns.AddRange( new DataColumn[] {
                  columEmpresa
                , columAlmacen
                , columCliente
                , columSerie
                , columDocumento
                , columArticulo
                , columTalla
                , columColor
                , columEstado
            });
            //
            return dtDatos;
        }

        /// <summary>
        /// Adds one row per processed line to the given table and returns that same table; the
        /// Estado column receives the final state, and the initial state is not shown.
        /// </summary>
        private DataTable InformacionProceso_CargarDatos(DataTable tabla, List<InfoPedidoProcesado> procesados)
        {
            procesados.ForEach( i => { 
                //
                DataRow fila = tabla.NewRow();
                //
                fila.SetField("Empresa", i.Empresa);
                fila.SetField("Almacén", i.Almacen);
                fila.SetField("Cliente", i.Cliente);
                fila.SetField("Serie", i.Serie);
                fila.SetField("Documento", i.Documento);
                fila.SetField("Artículo", i.Articulo);
                fila.SetField("Talla", i.Talla);
                fila.SetField("Color", i.Color);
                fila.SetField("Estado", i.EstadoFinal);
                //
                tabla.Rows.Add(fila);
            });
            //
            return tabla;
        }

        private void InformacionProceso_MostrarResultados(DataTable datos)
        {
            // Shows the table read-only in the Seleccionar form, with the accept button turned off
            // and the cancel button labelled Salir.
            Seleccionar formMostrar = new Seleccionar() { _DataTable = datos, _Titulo = "Operaciones realizadas", _Boto_Aceptar = false, _Texto_Cancelar = "Salir", _Solo_lectura = true };
            formMostrar._ShowDialog();
        }
        
        /// <summary>
        /// Function for geting the sale orders
        /// </summary>
        /// <returns></returns>
        private bool ObtenerPedidos(ref DataTable tdtPedidos)
        {
            //Datatable of list orders
            Pedidos sp = new Pedidos();
            // The listing gets this process's filters and fixed options: lCancelados false, nTipo
            // and nTodasPendientesRe 0, lImpresion true, and nPedidoEntregacomb copied from this
            // process's own option.
            sp._Filtros = this._Filtros;
            EstablecerOpcion(sp, "lCancelados", false);
            EstablecerOpcion(sp, "nTipo", 0);
            EstablecerOpcion(sp, "nTodasPendientesRe", 0);
            EstablecerOpcion(sp, "nPedidoEntregacomb", base._Opcion_Entero("nPedidoEntregacomb", 0));
            EstablecerOpcion(sp, "lImpresion", true);

            // The table must carry an almacen column, read by ValidarTodosLosAlmacenesInformados,
            // and the empresa, documento, letra and linia keys that ObtenerPedidosEstado joins on.
            tdtPedidos = sp._DataTable();

            if ( tdtPedidos == null )
            {
                // The listing's own error text is added in brackets when it has one.
                base._Error_Message = "No se han podido obtener los pedidos de venta" + ( !String.IsNullOrWhiteSpace( sp._Error_Message ) ? " (" + sp._Error_Message +")" : "." );
                return false;
            }

            return true;
        }
        /// <summary>
        /// Adds the option or overwrites an existing value, so repeated calls never fail on a
        /// duplicate key.
        /// </summary>
        private void EstablecerOpcion(Pedidos loPedidos, string clave, object valor)
        {
            if (loPedidos._Opciones.ContainsKey(clave))
            {
                loPedidos._Opciones[clave] = valor;
            }
            else
            {
                loPedidos._Opciones.Add(clave, valor);
            }
        }

        private bool ObtenerPedidosEstado_EstadosDeGaped(ref DataTable dtEstados)
        {
            // Reads every d_pedivees row of the year held in _cAny for the companies _Consolida
            // admits, not only the rows of the orders being processed.
            string lcSQL = "select d.*  from " + brinoria.db.DB.SQLDatabase("gaped", "d_pedivees") + " d ";
            lcSQL += " where ejercici = " + brinoria.db.DB.SQLString(this._cAny);
            lcSQL += " AND " + brinoria.@global.EW_GLOBAL._Consolida("d.empresa") + " ";
            lcSQL += " order by ejercici,empresa,numero,letra";

            return brinoria.db.DB.SQLExec(lcSQL, ref dtEstados);
        }

        private bool ObtenerPedidosEstado(ref DataTable tdtPedidos)
        {
            // A null or empty input returns false rather than true.
            if ( tdtPedidos == null || tdtPedidos.Rows.Count == 0 ) return false;
            //
            bool llInluirVacio = true;
            // Decides whether lines with no d_pedivees state take part; it defaults to true when
            // the option is missing.
            if (this._Opciones.ContainsKey("lIncluirpedidossine") )
            {
                llInluirVacio = base._Opcion_Logico("lIncluirpedidossine", false);
            }
            //
            DataTable tdtPedidosEstHasEstD = new DataTable();
            if ((!ObtenerPedidosEstado_EstadosDeGaped(ref tdtPedidosEstHasEstD)) || tdtPedidosEstHasEstD == null)
            {
                // The database error text is appended in brackets when there is one.
                base._Error_Message = "Se ha producido un error al obtener los estados de los pedidos" + (!String.IsNullOrWhiteSpace(brinoria.db.DB.Error_Message) ? " (" + brinoria.db.DB.Error_Message + ")" : ".");
                return false;
            }
            //
            DataTable dtTemporal = ( from PEDIDOS in tdtPedidos.AsEnumerable()
                                     join ESTADOS in tdtPedidosEstHasEstD.AsEnumerable() on new
                                     {
                                         // Order rows are matched to state rows by company,
                                         // number, letter and line; the state table calls the
                                         // number column numero.
                                         empresa = PEDIDOS.Field<string>("empresa"),
                                         documento = PEDIDOS.Field<string>("documento"),
                                         letra = PEDIDOS.Field<string>("letra"),
                                         linia = PEDIDOS.Field<int>("linia")
                                     }
                                     equals
                                     new
                                     {
                                         empresa = ESTADOS.Field<string>("empresa"),
                                         documento = ESTADOS.Field<string>("numero"),
                                         letra = ESTADOS.Field<string>("letra"),
                                         linia = ESTADOS.Field<int>("linia") 
                                     }
                                     into linqJoin
                                     from leftJoin in linqJoin
                                     .DefaultIfEmpty()
                                     select new
                                     {
                                         // Through DefaultIfEmpty, order lines with no state row
                                         // are kept, and for them estado and relacion become empty
                                         // strings.
                                         empresa = PEDIDOS.Field<string>("empresa"),
                                         letra = PEDIDOS.Field<string>("letra"),
                                         documento = PEDIDOS.Field<string>("documento"),
                                         linia = PEDIDOS.Field<int>("linia"),
                                         f_entreg = ( (object)PEDIDOS.Field<DateTime?>("f_entreg") != DBNull.Value ? PEDIDOS.Field<DateTime?>("f_entreg") : null ),
                                         articulo = PEDIDOS.Field<string>("articulo"),
                                         estado = leftJoin != null ? leftJoin.Field<string>("estado") : "",
                                         relacion = leftJoin != null ? leftJoin.Field<string>("relacion") : ""
                                     } )
                                     .__CopyToDataTable();
            //
            tdtPedidos = null;
            // tdtPedidos was set to null just above, so if no row survives it stays null and the
            // method still returns true; _Process then shows the no-data message.
            if (dtTemporal != null && dtTemporal.Rows.Count > 0)
            {
                // Keeps lines with no relacion whose state is PP or DI, plus empty-state lines
                // when lIncluirpedidossine allows; a line in SV, or in PP with a relacion, is
                // dropped.
                dtTemporal = dtTemporal.AsEnumerable().Cast<DataRow>().Where(row => 
                    String.IsNullOrWhiteSpace(row.Field<string>("relacion"))
                    &&
                    (   
                        row.Field<string>("estado") == "PP"
                        ||
                        row.Field<string>("estado") == "DI"
                        ||
                        ( llInluirVacio && String.IsNullOrWhiteSpace(row.Field<string>("estado")) )
                    )
                ).ToList().__CopyToDataTable();
            }
            //
            if (dtTemporal != null && dtTemporal.Rows.Count > 0)
            {
                // The user's state filter is built for the estado column and appended to a
                // condition that already excludes empty states, so it only limits lines that have
                // a state.
                string filtroEstados = base._Filtro_String(this._Filtros, "estados", "", "estado", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                DataTable dtPedConEstado = new DataTable();
                //
                dtPedConEstado = dtTemporal.Select("1=1 AND estado<>'' " + filtroEstados).ToList().__CopyToDataTable();
                //
                if (llInluirVacio)
                {
                    DataTable dtPedSinEstado = new DataTable();
                    //
                    dtPedSinEstado = dtTemporal.Select("1=1 AND estado=''").ToList().__CopyToDataTable();
                    //
                    if (dtPedConEstado != null && dtPedConEstado.Rows.Count > 0)
                    {
                        // Lines with and without a state come from disjoint conditions, so the
                        // union simply joins the two sets; with no stated line left, the
                        // empty-state set is used on its own.
                        dtTemporal = dtPedConEstado.AsEnumerable().Union(dtPedSinEstado.AsEnumerable()).CopyToDataTable();
                    }
                    else
                    {
                        dtTemporal = dtPedSinEstado;
                    }
                }
                else
                {
                    dtTemporal = dtPedConEstado;
                }
                ///
                if (dtTemporal != null && dtTemporal.Rows.Count > 0)
                {
                    // Sorting by delivery date and article sets the order in which the lines take
                    // the stock. An order's lines need not be consecutive: the caller reloads an
                    // order whenever the key changes and keeps the lines inserted in each order.
                    DataView _dvVista_TemporalPedidos = new DataView(dtTemporal) { Sort = "f_entreg asc, articulo asc, empresa asc, letra asc, documento asc, linia asc" };
                    // Only the key columns and estado are kept, in the sorted order; f_entreg and
                    // articulo are not needed once the order is fixed.
                    dtTemporal = _dvVista_TemporalPedidos.ToTable(false, new string[] { "empresa", "letra", "documento", "linia","estado" });
                }
                ///
                tdtPedidos = dtTemporal;
            }
            //
            return true;
        }
        //
        private bool VaciarEstadosPedido(DataTable tdtPedidos)
        {
            // Blanks the d_pedivees state of every given line before the lines are recalculated.
            return SetEstadosPedidoA(tdtPedidos, "");
        }
        //
        private bool LiberarDisponibleDeEstadosPedido(DataTable tdtPedidos)
        {
            DataTable dtSoloDisponible = tdtPedidos.Select("estado = 'DI'").ToList().__CopyToDataTable();
            //
            if (dtSoloDisponible.Rows.Count > 0)
            {
                // Only lines in DI are passed on; when none is in DI no update is sent and the
                // method returns true.
                return SetEstadosPedidoA(dtSoloDisponible, "PP");
            }
            else
            {
                return true;
            }
        }
        //
        private bool SetEstadosPedidoA(DataTable tdtPedidos, string nuevoEstado)
        {
            // All updates are built into one batch of statements separated by semicolons and sent
            // with a single SQLExec, each targeting one line of the year in _cAny by company,
            // number, letter and line; an empty table sends nothing.
            string sSQLQuery = string.Empty;
            //
            foreach (DataRow _dtRow in tdtPedidos.Rows)
            {
                sSQLQuery += "UPDATE " + DB.SQLDatabase("gaped", "d_pedivees") + " " +
                             "SET ESTADO = " + DB.SQLString(nuevoEstado) + " " +
                                "WHERE EJERCICI=" + DB.SQLString(this._cAny) + " and " +
                                      "EMPRESA = " + DB.SQLString(Convert.ToString(_dtRow["EMPRESA"])) + " AND " +
                                      "NUMERO  = " + DB.SQLString(Convert.ToString(_dtRow["DOCUMENTO"])) + " AND " +
                                      "LETRA   = " + DB.SQLString(Convert.ToString(_dtRow["LETRA"])) + " AND " +
                                      "LINIA   = " + DB.SQLString(Convert.ToString(_dtRow["LINIA"])) + " ;  ";
            }
            //
            if ( !String.IsNullOrWhiteSpace(sSQLQuery) )
            {
                DB.SQLExec(sSQLQuery);
            }
            //
            return true;
        }


        /// <summary>
        /// Brings d_pedivees up to date in four steps whose order matters: empty-state rows are
        /// deleted, partially served lines with a delivery note are split, fully served lines get
        /// an SV row, and lines of cancelled orders, or of transferred orders with units still
        /// pending, get an AN row; each insert skips lines that already have a row for the year.
        /// </summary>
        private bool RevisarEstados()
        {
            //
            //Borrar estados sin estado
            DB.SQLExec("Delete From " + DB.SQLDatabase("gaped", "d_pedivees") +
                       " where " + brinoria.@global.EW_GLOBAL._Consolida("empresa") +
                         "   and ejercici = " + DB.SQLString(_cAny) +
                         "   and estado = ''");
            //
            //Lineas de pedido sin relacionar con albaran, pero con todas las unidades servidas
            DataTable tdt = new DataTable();
            // Finds lines linked to a delivery-note line with alb.doc = 1, some but not all units
            // served and no state row yet; keys are compared as concatenated strings with the line
            // number converted to text, and distinct removes repeats from several delivery-note
            // lines.
            if (DB.SQLExec("SELECT distinct ped.empresa, ped.numero as documento, ped.letra, ped.linia FROM " + DB.SQLDatabase("GESTION", "d_pedive") + " ped " +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albven") + " alb" +
                            "        on ped.empresa + ped.numero + ped.letra + CONVERT(varchar(10),ped.linia) = alb.empresa + alb.doc_num + CONVERT(varchar(10),alb.doc_lin)" +
                            " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("ped.empresa") +
                            "   and alb.doc = 1" +
                            "   and ped.unidades<>0 and ped.servidas <> 0 and ped.unidades <> ped.servidas" +
                            "   and ped.empresa + ped.numero + ped.letra + CONVERT(varchar(10), ped.linia) not in" +
                            "   (select empresa + numero + letra + CONVERT(varchar(10), linia) from " + DB.SQLDatabase("gaped", "d_pedivees") + " where ejercici = " + DB.SQLString(_cAny) + ")",
                             ref tdt) 
                && 
                tdt.Rows.Count > 0)
            {
                // Tratamiento para Líneas de pedido que están parcialmente servidas (parcial gap)
                TratamientoParcialmenteServidosParaDesdoblarLineas(tdt.AsEnumerable().Cast<DataRow>());
            }

            // Runs after the split, so its NOT IN check also skips lines given a state row during
            // the split; it copies ped_compra, pro_pe_com and asi_ped into rel_num, pdc_pro and
            // relacion.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("gaped", "d_pedivees") + " (empresa, numero, letra, ejercici, articulo, linia, estado, rel_num, ejer_rel, pdc_pro, relacion) " +
            " (SELECT distinct ped.empresa, ped.numero, ped.letra, " + DB.SQLString(_cAny) + " , ped.articulo, ped.linia, 'SV', ped.ped_compra, " + DB.SQLString(_cAny) + ", ped.pro_pe_com, ped.asi_ped   " +
            "   FROM " + DB.SQLDatabase("GESTION", "d_pedive") + " ped " +
            "   inner join " + DB.SQLDatabase("GESTION", "d_albven") + " alb" +
            "       on ped.empresa + ped.numero + ped.letra + CONVERT(varchar(10),ped.linia) = alb.empresa + alb.doc_num + CONVERT(varchar(10),alb.doc_lin)" +
            "   where " + brinoria.@global.EW_GLOBAL._Consolida("ped.empresa") +
            "   and alb.doc = 1" +
            "   and ped.unidades<>0 and ped.unidades = ped.servidas" +
            "   and ped.empresa + ped.numero + ped.letra + CONVERT(varchar(10), ped.linia) not in" +
            "   (select empresa + numero + letra + CONVERT(varchar(10), linia) from " + DB.SQLDatabase("gaped", "d_pedivees") + " where ejercici = " + DB.SQLString(_cAny) + ") " +
            " ) ");
            //
            //Lineas con incidencia o con traspaso (entrega parcial) y servidas <> unidades
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("gaped", "d_pedivees") + " (empresa, numero, letra, ejercici, articulo, linia, estado, rel_num, ejer_rel, pdc_pro, relacion) " +
            " (SELECT c.empresa, c.numero, c.letra, " + DB.SQLString(_cAny) + " , d.articulo, d.linia, 'AN', d.ped_compra, " + DB.SQLString(_cAny) + ", d.pro_pe_com, d.asi_ped   " +
            "   FROM " + DB.SQLDatabase("GESTION", "c_pedive") + " c " +
            "   inner join " + DB.SQLDatabase("GESTION", "d_pedive") + " d" +
            "       on c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra" +
            "   where " + brinoria.@global.EW_GLOBAL._Consolida("c.empresa") +
            "   and (c.CANCELADO = 1 or (c.traspasado = 1 and d.unidades <> d.servidas))" +
            "   and c.empresa + c.numero + c.letra + CONVERT(varchar(10),d.linia) not in" +
            "   (select empresa + numero + letra + CONVERT(varchar(10),linia) from " + DB.SQLDatabase("gaped", "d_pedivees") + " where ejercici = " + DB.SQLString(_cAny) + ") " +
            " ) ");
            //
            return true;
        }

        #region Tratamiento linia parcialmente servida
        /// <summary>
        /// This is the same load, save and unload pattern as in _Process. Lines inserted by a split
        /// offset the rows that follow in the same order.
        /// </summary>
        private void TratamientoParcialmenteServidosParaDesdoblarLineas(EnumerableRowCollection<DataRow> rows)
        {
            brinoria.docsven.obveVanPED _oPedido = new brinoria.docsven.obveVanPED();
            ExtPediven_GAPed loPedVentaExt = null;
            // Shares _dicLineasInsertadas and lineasinsertadas with _Process; the dictionary is
            // cleared here and again before the main loop of _Process.
            _dicLineasInsertadas.Clear();
            string _actualDocumento = "";
            string _documentoDatosCargados = "";
            bool _actualizado = false;
            //
            gardenix.gaped.Negocio.Enums.FormaRelacion _formaRelacion = GAPED._GAPedConfig._TipoRelacion;
            // The relation type is switched to Manual and restored at the end, as in _Process.
            if ( _formaRelacion == gardenix.gaped.Negocio.Enums.FormaRelacion.Automatica )
                GAPED._GAPedConfig._TipoRelacion = gardenix.gaped.Negocio.Enums.FormaRelacion.Manual;
            //
            foreach (DataRow _dtRow in rows)
            {
                string _lcPedido = Convert.ToString(_dtRow["EMPRESA"]);
                string _lcNumero = Convert.ToString(_dtRow["DOCUMENTO"]);
                string _lcLetra = Convert.ToString(_dtRow["LETRA"]);
                //
                _actualDocumento = _lcPedido + _lcNumero + _lcLetra;
                //
                if (_actualDocumento != _documentoDatosCargados)
                {
                    if (_actualizado)
                    {
                        _oPedido._Save();
                        _oPedido._DescargarDatos();
                    }
                    if (loPedVentaExt != null)
                    {
                        loPedVentaExt.LineaInsertada -= LoPedVentaExt_LineaInsertada;
                    }
                    _oPedido._Load(_lcPedido, _lcNumero, _lcLetra, "GESTION");
                    loPedVentaExt = (ExtPediven_GAPed)_oPedido._Addons[GAPED._NombreAddOn];
                    loPedVentaExt.LineaInsertada += LoPedVentaExt_LineaInsertada;
                    lineasinsertadas = LineasInsertadasDe(_actualDocumento);
                    _documentoDatosCargados = _actualDocumento;
                    _actualizado = false;
                }
                //
                int numlinia = LineaActual(Convert.ToInt32(_dtRow["linia"]));
                brinoria.docsven.obveVanLinPED _oLinPedido = _oPedido._Lineas.Where(loLin => (loLin._Linea == numlinia))
                                                                    .Select(loLin => loLin)
                                                                    .FirstOrDefault();
                //
                if (_oLinPedido != null)
                {
                    // The extension is taken through a new cast of the same add-on entry of
                    // _oPedido that loPedVentaExt holds.
                    gardenix.gaped.Negocio.Clases._Extension_Lin_PV _oLinPedidoExt = (gardenix.gaped.Negocio.Clases._Extension_Lin_PV)((gardenix.gaped.Negocio.Clases.ExtPediven_GAPed)_oPedido._Addons[GAPED._NombreAddOn])._Get_Linea_Ext(_oLinPedido);
                    //
                    if (_oLinPedidoExt != null)
                    {
                        if ( ParcialmenteServida(_oLinPedido) )
                        {
                            // Passes true for noCalcularEstado to the split, unlike the call from
                            // _Process.
                            ParcialmenteServidaTratamiento(_oLinPedido, _oLinPedidoExt, true);
                        }
                        ///
                        _oLinPedido._Save();
                        // Any line with an extension is saved and marks its order for saving,
                        // whether or not it was split.
                        _actualizado = true;
                    }
                }
            }
            //
            if (_actualizado)
            {
                // Saves the last order loaded, which no key change inside the loop reached.
                _oPedido._Save();
                _oPedido._DescargarDatos();
            }
            // reestablecer la forma de relación
            if (_formaRelacion == gardenix.gaped.Negocio.Enums.FormaRelacion.Automatica)
                GAPED._GAPedConfig._TipoRelacion = gardenix.gaped.Negocio.Enums.FormaRelacion.Automatica;
        }

        /// <summary>
        /// Splits a line into its served part and the rest; with 10 units and 4 served,
        /// unidadesApuntar is 6, the line is marked NA and saved, cut to 4 units with prices kept,
        /// saved with state SV, and a new line for the 6 pending units is added.
        /// </summary>
        private static void ParcialmenteServidaTratamiento(brinoria.docsven.obveVanLinPED loLinPed, gardenix.gaped.Negocio.Clases._Extension_Lin_PV loLinExt, bool noCalcularEstado = false)
        {
            decimal unidadesApuntar = loLinPed._Unidades - loLinPed._Servidas;
            if (unidadesApuntar > 0)
            {
                // The line is first saved as NA with a blank d_pedivees state before its units are
                // reduced.
                loLinExt._Estado._SetEstadoPorCodigo("NA");
                loLinExt._Estado_d_pedivees = "";

                ((brinoria.docsven.obveVanLinPED)loLinExt._LineaDocumento)._Save();

                loLinExt._LetPreciosLinea();
                gardenix.gaped.Negocio.Clases._Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = true;
                //
                // "Despapelear"
                loLinExt._SetCajasLinea(loLinPed, loLinPed._Cajas, false);
                loLinExt._SetUnidadesLinea(loLinPed, loLinPed._Servidas, false);
                //
                loLinPed._Save();
                // Once the line holds only the served units it is stored as fully served.
                loLinExt._Estado_d_pedivees = "SV";
                ((brinoria.docsven.obveVanLinPED)loLinExt._LineaDocumento)._Save();
                //

                loLinExt._Duplicar_Linia_Pedido(unidadesApuntar, noCalcularEstado);

                // The static price flag stays true only while units change and the duplicate is
                // created.
                gardenix.gaped.Negocio.Clases._Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = false;
            }
            else
            {
                // With nothing pending, served is raised to the ordered units and the line is
                // marked SV.
                loLinPed._Servidas = loLinPed._Unidades;
                loLinExt._Estado_d_pedivees = "SV";
                ((brinoria.docsven.obveVanLinPED)loLinExt._LineaDocumento)._Save();
            }
        }

        /// <summary>
        /// True only when some but not all units are served: 10 ordered with 4 served is true,
        /// while 4 of 4 or 0 served is false.
        /// </summary>
        private static bool ParcialmenteServida(brinoria.docsven.obveVanLinPED loLinPed)
        {
            return loLinPed._Servidas != 0 && ( loLinPed._Unidades - loLinPed._Servidas ) > 0;
        }
        #endregion

        #region Progreso
        /// <summary>
        /// Resets the counters and stores the percentage per row; with 10 rows the step is 9.9, and
        /// with no rows it is 0.
        /// </summary>
        private void InicializarProgreso(decimal tnTotalOperacions)
        {
            _nProgreso = 0;
            _nNumRegistro = 0;
            _nTotalProg = tnTotalOperacions;
            //
            _lisObservadores.ForEach(loEle =>
            {
                loEle.OnStart();
            });
        }

        private void IncrementarProgreso()
        {
            _nNumRegistro++;
            // Convert.ToInt32 rounds to the nearest whole number: with a 9.9 step, row 1 reports
            // 10 and row 10 reports 99; with 3 rows it reports 33, 66 and 99.
            _nProgreso = Convert.ToInt32(_nNumRegistro * _nTotalProg);
            //
            _lisObservadores.ForEach(loEle =>
            {
                // Each observer receives a ProgresoProceso carrying this process and the current
                // percentage.
                loEle.OnNext(new brinoria.ewbase.ProgresoProceso(this, "", _nProgreso, ""));
            });
        }

        #endregion

        /// <summary>
        /// Only interactive runs ask: if any row has an empty almacen the user chooses whether to
        /// go on, and answering No returns false, which makes _Process stop with true and no end
        /// message; scheduled runs always pass.
        /// </summary>
        private bool ValidarTodosLosAlmacenesInformados(DataTable datos) 
        {
            bool todosValidos = true;
            //
            if ( !this._EjecucionTareaProgramada )
            {
                if ( datos.AsEnumerable().Cast<DataRow>().Count(row => String.IsNullOrWhiteSpace(row.Field<string>("almacen"))) > 0 )
                {
                    string mensaje = "Se han encontrado pedidos de venta sin almacén. No es posible actualizar estados si no está informado el almacén" + Environment.NewLine
                                      + Environment.NewLine
                                      + "¿Desea continuar?";
                    //
                    if ( DialogResult.Yes != FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) )
                    {
                        return false;
                    }                
                }
            }
            //
            return todosValidos;
        }

        private void MensajeFinProceso(string tcMsg)
        {
            // The end message is stored only outside scheduled tasks, checked through the base
            // flag _EjecucionTareaProgramada rather than _TareaProgramada.
            if (!this._EjecucionTareaProgramada)
            {
                this._cProcessSuccessful_Message = tcMsg;
            }
        }

        #endregion

        #region _ScheduledTask
        public override void _ScheduledTask()
        {
            // _TareaProgramada is set before _Process so InformacionProceso skips its grid during
            // the scheduled run.
            this._TareaProgramada = true;
            //
            _Process();
        }
        #endregion
    }
}
