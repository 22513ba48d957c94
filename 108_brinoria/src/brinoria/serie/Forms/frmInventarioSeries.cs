/*
 * Runs a dialog where the user reconciles the serial numbers of one article in one warehouse for a
 * single inventory document line, held in _LinVenDetSeries and its _lisCodigos list. OnLoad builds
 * the editable serial grid, the article photo and the buttons, and OnShown then loads the stock
 * summary, records each serial's original _Baja flag and wires the grid events. The user adds
 * serials by typing, scanning into the search box, browsing with F4 or bulk-adding the remaining
 * warehouse serials, and deleting a stored row queues a cancel operation on an OperationBroker. On
 * Aceptar every non-empty entry whose _Baja differs from the recorded flag, or that was not
 * recorded, queues an alta or baja operation, and the broker then runs everything queued. The
 * caller must assign _LinVenDetSeries before the form loads.
 */
using brinoria.articulo;
using brinoria.botones;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using velnetor;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;
using static System.Diagnostics.Debugger;
using static System.Diagnostics.Trace;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.serie.Forms
{
    /// <summary>
    /// Serial inventory dialog. The same _oLinVenDetSeries object is read and changed by the grid
    /// handlers, the search box, the bulk-add buttons and the save path, so every change the user
    /// makes lands directly in the caller's _lisCodigos list.
    /// </summary>
    public class frmInventarioSeries : FormSatelite
    {
        /// <summary>
        /// Backing field for _OpereationBroker. It stays null until the property is first read.
        /// </summary>
        private OperationBroker _lOpereationBroker;

        /// <summary>
        /// Scratch copy of the row being edited while the grid is in virtual mode. CellValuePushed
        /// writes into it and RowValidated moves it into _lisCodigos.
        /// </summary>
        private LinVenDetSeries _oLinVenDetSerieEnEdicion;
        /// <summary>
        /// Document line whose _lisCodigos list is the grid's data and the source of every queued
        /// operation.
        /// </summary>
        private LinVenDet<LinVenDetSeries> _oLinVenDetSeries;
        /// <summary>
        /// Cache for _GarantiaDefecto. Null means the default warranty date has not been computed
        /// yet.
        /// </summary>
        private DateTime? _dGarantiaDefecto;

        // Inyección de dependencia para IOperationBroker
        private OperationBroker _OpereationBroker
        {
            // Creates the broker on first access, so the cancel operations queued in
            // Evento_DataSource_DeleteRow and the alta/baja operations queued in _GrabarSeries all
            // go to one instance, and _EjecutarOperaciones runs them together.
            get
            {
                if (_lOpereationBroker == null)
                {
                    _lOpereationBroker = new OperationBroker();
                }
                return _lOpereationBroker;
            }
            // Lets a caller supply its own broker before any operation is queued. Replacing it
            // later drops whatever the earlier instance had queued.
            set
            {
                _lOpereationBroker = value;
            }
        }

        /// <summary>
        /// Entry point for the caller. PrepararFormulario returns early while this is null, but
        /// ObtenerDatos reads it without that check.
        /// </summary>
        public LinVenDet<LinVenDetSeries> _LinVenDetSeries
        {
            get { return _oLinVenDetSeries; }
            set { _oLinVenDetSeries = value; }
        }

        public string _Articulo { get { return _cArticulo; } set { _cArticulo = value; } }

        public string _Almacen { get { return _cAlmacen; } set { _cAlmacen = value; } }

        /// <summary>
        /// Default warranty end date: the document line's _Fecha plus the article's _Garantia in
        /// days. For example, a line dated day D with an article warranty of 30 gives D plus 30
        /// days. It is computed on the first read and cached, so later changes to the line date are
        /// not picked up.
        /// </summary>
        private DateTime _GarantiaDefecto
        {
            get
            {
                if (!_dGarantiaDefecto.HasValue)
                {
                    // The Articulo is disposed as soon as its warranty days have been read.
                    using (var articulo = new Articulo(_LinVenDetSeries._Lineas._Articulo))
                    {
                        _dGarantiaDefecto = Convert.ToDateTime(_LinVenDetSeries._Lineas._Fecha).AddDays(articulo._Garantia);
                    }
                }

                // Always has a value here, because the branch above fills the cache on the first
                // call.
                return _dGarantiaDefecto.Value;
            }
        }

        #region Ya existente
        // Atributos propios
        int _longitudCampoSerie = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);



        /// <summary>
        /// Browser opened by F4 on the _Codigo column. ObtenerDatos sets its fixed settings, and
        /// Evento_oManteGrid__F4_BeforeClick rewrites its title and condition on every press.
        /// </summary>
        protected brinoria.botones.btBrowser _btBrowSeries = new brinoria.botones.btBrowser();
        /// <summary>
        /// Button attached to F5 on the _Codigo column. Its _Click_Before handler always sets tlOk
        /// to false, and F5 shows the serial's information through Evento_Grid__F5_KeyPress.
        /// </summary>
        protected brinoria.botones.btMante _btManteFicticio = new brinoria.botones.btMante();
        #endregion

        // Los estados de las series que tenía el usuario cuando abrió la pantalla.
        // No he utilizado la lista original de series que nos pasarán porque en ella solo están aquellas series que han sido modificadas... 
        ConcurrentDictionary<string, bool> _dicEstadoOriginal = new ConcurrentDictionary<string, bool>();

        // Variables en uso para poder mantener el Grid en VirtualMode
        private int _nFilaEnEdicion = -1;
        /// <summary>
        /// While true, EventoDeGrid_RowDirtyStateNeeded leaves e.Response as the grid set it. Only
        /// when false does it report whether the current cell is dirty.
        /// </summary>
        private bool _lrowScopeCommit = true;

        // Entrada de datos
        private string _cArticulo = "";
        private string _cAlmacen = "";

        /// <summary>
        /// Builds only the designer controls. Data loading waits for OnLoad and OnShown, because
        /// _LinVenDetSeries can only be assigned after the form is constructed.
        /// </summary>
        public frmInventarioSeries()
        {
            InitializeComponent();

            _Pantalla = "INVERTASER";
        }

        /// <summary>
        /// OnShown runs after OnLoad, so the grid columns and the DataSource set in
        /// PrepararFormulario already exist when ObtenerDatos walks the grid rows.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ObtenerDatos();
            ReadOnlyControlesInformativos();
            // Forces the photo panel and the picture box to the same 200 by 186 size, overriding
            // the designer sizes.
            _oPictureboxArticulo.Size = _oPanelFoto.Size = new Size(200, 186);
            // A serial typed or scanned into the search box is processed when the box loses focus.
            txtBuscar.Leave += Evento_txtBuscar_Leave;
            // Limits search input to the serial field length, the same limit the _Codigo column
            // uses.
            txtBuscar.MaxLength = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);
        }

        /// <summary>
        /// Loads the stock summary, locks the rows already stored, records the original state of
        /// each serial and subscribes the grid, F4 and F5 handlers.
        /// </summary>
        private void ObtenerDatos()
        {
            // Keeps the designer from running database code.
            if (DesignMode)
            {
                return;
            }

            // #DIC08 Usamos el LinVenDetSeries o sus atributos directamente en vez de usar las variables que provienen del frmEntryPoint

            DateTime fecha_doc_entrada = Convert.ToDateTime(_LinVenDetSeries._Lineas._Fecha);

            // Clears the columns before binding the summary that Serie._ResumenSeries returns for
            // the article, the warehouse and the document date.
            _oGridResumen.Columns.Clear();
            _oGridResumen.DataSource = Serie._ResumenSeries(
                _otxtArticulo._Codigo,
                _otxtAlmacen._Codigo,
                fecha_doc_entrada);

            // The summary title shows the date the summary refers to, in the application's custom
            // date format.
            _PanelResumen._Titulo = "Resumen a " + fecha_doc_entrada.ToString(EW_GLOBAL._CustomFormatDate);

            // Asignamos el datasource del grid a la lista de series
            _oManteGrid._Grid.DataSource = _LinVenDetSeries._lisCodigos;

            // CACHEAMOS qué series están de alta o de baja al principio
            _dicEstadoOriginal.Clear();
            // Only rows that are already stored are locked. Their code, warranty and cost cannot
            // be edited, while new rows stay editable.
            foreach (DataGridViewRow loRow in _oManteGrid._Grid.Rows)
            {
                // Every row is bound to a LinVenDetSeries, because the DataSource was set to
                // _lisCodigos just above.
                LinVenDetSeries loLinea = (LinVenDetSeries)loRow.DataBoundItem;

                loRow.Cells["_Codigo"].ReadOnly = loLinea._RegistroAlmacenado;
                loRow.Cells["_Garantia"].ReadOnly = loLinea._RegistroAlmacenado;
                loRow.Cells["_CosteParaAltaNueva"].ReadOnly = loLinea._RegistroAlmacenado;

                // Blank codes are skipped, and a code that appears twice keeps the _Baja flag of
                // its first row. LoadAddOperation later compares against this recorded flag to
                // decide whether a serial changed.
                if (!string.IsNullOrWhiteSpace(loLinea._Codigo) && !_dicEstadoOriginal.ContainsKey(loLinea._Codigo))
                {
                    _dicEstadoOriginal.AddOrUpdate(
                        loLinea._Codigo,
                        loLinea._Baja,
                        (key, oldval) => loLinea._Baja
                    );
                }
            }

            // The grid's new-row and delete-row requests are routed to handlers that change
            // _lisCodigos directly.
            _oManteGrid._DataSource_Row_New_Event += Evento_DataSource_NewRow;
            _oManteGrid._DataSource_Row_Delete_Event += Evento_DataSource_DeleteRow;
            _oManteGrid._Grid.CellBeginEdit += Evento_Grid_CellBeginEdit;
            _oManteGrid._Grid.CellEndEdit += Evento_Grid_CellEndEdit;
            // F4 and F5 each get a before-click hook: F4 refreshes the browser filter, and F5
            // opens the serial information dialog.
            _oManteGrid._F4_BeforeClick += Evento_oManteGrid__F4_BeforeClick;
            _oManteGrid._F5_BeforeClick += Evento_Grid__F5_KeyPress;

            // Fixed browser settings: it lists the SERIE, BAJA, FECHA and GARANTIA fields of the
            // COMPRAS table in the COMUNES database. The filter is added on every F4 press.
            _btBrowSeries._Clave = "SERIE";
            _btBrowSeries._Tabla = "COMPRAS";
            _btBrowSeries._DataBase = "COMUNES";
            _btBrowSeries._Titulo = "Series";
            _btBrowSeries._Titulos_Campos = "Series, Baja, Fecha de compra, Garantía";
            _btBrowSeries._Campo_Predet = "SERIE";
            _btBrowSeries._Campos = "SERIE, BAJA, FECHA, GARANTIA";

            // Attaches the browser to F4 and the placeholder maintenance button to F5, both on the
            // _Codigo column.
            _oManteGrid._TeclaF4("_Codigo", _btBrowSeries);
            _oManteGrid._TeclaF5("_Codigo", _btManteFicticio);
            // The placeholder button's before-click handler always rejects the click.
            _btManteFicticio._Click_Before += Evento_oManteGrid__F5_BeforeClick;
        }

        /// <summary>
        /// F5 handler. It opens the information dialog for the current row's serial.
        /// </summary>
        private void Evento_Grid__F5_KeyPress(object sender, ref btMante toMante)
        {
            MostrarInformacionSerie();
        }

        /// <summary>
        /// Always answers false, so the placeholder button's own action is rejected.
        /// </summary>
        private void Evento_oManteGrid__F5_BeforeClick(ref bool tlOk)
        {
            tlOk = false;
        }

        /// <summary>
        /// Rebuilds the browser filter before F4 opens it, so the list shows only serials of this
        /// article in this warehouse dated on or before the line date, and none already in the
        /// grid.
        /// </summary>
        private void Evento_oManteGrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            // #DIC08 Usamos el LinVenDetSeries o sus atributos directamente en vez de usar las variables que provienen del frmEntryPoint
            // Configuramos el btBrowser

            // El listado de series ha se referir al momento en que nosotros queremos almacenar la serie
            // porque podría no ser igual al momento del documento si estamos regularizando desde Gest50
            _btBrowSeries._Titulo = "Series en el almacén " + _otxtAlmacen._Codigo + " anteriores a " + Convert.ToDateTime(_LinVenDetSeries._Lineas._Fecha).ToString(EW_GLOBAL._CustomFormatDate);
            // The condition is assigned here rather than appended, which drops any NOT IN clause
            // left over from an earlier F4 press.
            _btBrowSeries._Condicion = "almacen = " + DB.SQLString(_otxtAlmacen._Codigo) + " AND ARTICULO = " + DB.SQLString(_LinVenDetSeries._Lineas._Articulo) + " AND FECHA <= " + DB.SQLString(_LinVenDetSeries._Lineas._Fecha);  // #GAP023.U

            // Creamos filtros según los códigos de serie que ya están en las líneas para que no se 
            // puedan duplicar los códigos de serie en las líneas
            string lcCodigosEnLineas = string.Empty;
            // Entries with a blank code are skipped, so placeholder rows do not add empty items to
            // the exclusion list.
            foreach (LinVenDetSeries loSerie in from loSerie in _LinVenDetSeries._lisCodigos
                                                where !string.IsNullOrEmpty(loSerie._Codigo)
                                                select loSerie)
            {
                // Puts a comma only between items. With two codes the clause becomes NOT IN
                // (first, second), each code trimmed and passed through DB.SQLString.
                if (!string.IsNullOrEmpty(lcCodigosEnLineas))
                {
                    lcCodigosEnLineas += ",";
                }

                lcCodigosEnLineas += DB.SQLString(loSerie._Codigo.Trim());
            }

            // With no codes in the list no NOT IN clause is added, since an empty NOT IN () would
            // not be valid SQL.
            if (!string.IsNullOrEmpty(lcCodigosEnLineas))
            {
                _btBrowSeries._Condicion += " AND SERIE NOT IN (" + lcCodigosEnLineas + ")";
            }

            // Si la celda no está en edición, preparamos evento CellValueChanged, lo necesitamos suscribir y desuscribir en función de su uso
            // Si en el futuro se integrar en ewindows los eventos del microcontrol para no tener que gestionar las suscripciones y desuscripciones la siguiente
            // condición iff no sería necesaria.
            if (!_oManteGrid._Grid.CurrentCell.IsInEditMode)
            {
                // Nos aseguramos de eliminar la suscripción al evento
                _oManteGrid._Grid.CellValueChanged -= Evento_CellValueChangedConBtBrowser;

                // Asignamos el event handler
                _oManteGrid._Grid.CellValueChanged += Evento_CellValueChangedConBtBrowser;
            }
        }

        /// <summary>
        /// One-shot handler set up by the F4 hook. Once a value lands in the _Codigo column it
        /// looks up that serial and unsubscribes itself. Changes to other columns leave the
        /// subscription in place.
        /// </summary>
        private void Evento_CellValueChangedConBtBrowser(object sender, DataGridViewCellEventArgs e)
        {
            if (sender != null)
            {
                if (e.ColumnIndex == _oManteGrid._Grid.Columns["_Codigo"].Index)
                {
                    // Fills _Existe, the warranty and the cost for the row whose code the browser
                    // filled in.
                    ComprobarExistenciaSerie(_oManteGrid._Grid.Rows[e.RowIndex]);

                    // Eliminamos la suscripción
                    _oManteGrid._Grid.CellValueChanged -= Evento_CellValueChangedConBtBrowser;
                }
            }
        }

        /// <summary>
        /// When editing of a code starts, attaches the duplicate check to that row's bound item.
        /// Evento_Grid_CellEndEdit detaches it again.
        /// </summary>
        private void Evento_Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == _oManteGrid._Grid.Columns["_Codigo"].Index)
            {
                ((LinVenDetSeries)_oManteGrid._Grid.Rows[e.RowIndex].DataBoundItem)._Evento_Validacion_Codigo_Before += Evento_Validacion_Codigo_Before;
            }
        }

        /// <summary>
        /// Rejects a code that already appears exactly once in _lisCodigos. For example, if the
        /// list holds "X" and the user types "X", the count is 1, so the edit is cancelled with the
        /// "ya se encuentra en la lista" message.
        /// </summary>
        private void Evento_Validacion_Codigo_Before(object sender, ValidationEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            e._Cancel = (from loEle in _oLinVenDetSeries._lisCodigos
                         where loEle._Codigo == e._Serie
                         select loEle).Count() == 1;

            if (e._Cancel)
            {
                e._Mensaje = string.Format("La serie {0} ya se encuentra en la lista.", e._Serie);
            }
        }

        /// <summary>
        /// After a code edit, looks up the serial and detaches the validation handler that
        /// Evento_Grid_CellBeginEdit attached.
        /// </summary>
        private void Evento_Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            if (e.ColumnIndex == _oManteGrid._Grid.Columns["_Codigo"].Index)
            {
                // Only the _Codigo column reaches this point. The row is taken from the grid that
                // raised the event.
                ewgrid loGrid = (ewgrid)sender;
                DataGridViewRow loRow = loGrid.Rows[e.RowIndex];

                ComprobarExistenciaSerie(loRow);
                ((LinVenDetSeries)_oManteGrid._Grid.Rows[e.RowIndex].DataBoundItem)._Evento_Validacion_Codigo_Before -= Evento_Validacion_Codigo_Before;
            }
        }

        /// <summary>
        /// Removing a stored row queues a reversal. A stored row marked as baja gets a cancel-baja
        /// operation and any other stored row gets a cancel-alta operation. A row never stored is
        /// only removed from the list. The queued operations run only when _GrabarSeries calls
        /// _EjecutarOperaciones.
        /// </summary>
        private void Evento_DataSource_DeleteRow(DataGridViewRow trRowDelete)
        {
            // A null cell value counts as not stored, so such a row is removed without queuing
            // anything.
            if (trRowDelete.Cells["_RegistroAlmacenado"].Value != null && (bool)trRowDelete.Cells["_RegistroAlmacenado"].Value == true)
            {
                WriteLineIf(IsAttached, "frmInventarioSeries => Suprimir inventario serie existente.");

                var linea = (LinVenDetSeries)trRowDelete.DataBoundItem;
                // The inventory document for the serial is built from the row's code and the
                // shared document line, so the cancel operation refers to this document line.
                var serieDoc = new SerieDocStockInventario(linea._Codigo, _oLinVenDetSeries._Lineas);

                // Utilizamos el broker

                if (trRowDelete.Cells["_Baja"].Value != null && (bool)trRowDelete.Cells["_Baja"].Value == true)
                {
                    _OpereationBroker._AddOperacion(new CancelarBajaInventarioStockOp(serieDoc));
                    WriteLineIf(IsAttached, string.Format("frmInventarioSeries => Añadida operacion de CANCELAR BAJA al broker para la serie {0}", linea._Codigo));
                }
                else
                {
                    _OpereationBroker._AddOperacion(new CancelarAltaInventarioStockOp(serieDoc));
                    WriteLineIf(IsAttached, string.Format("frmInventarioSeries => Añadida operacion de CANCELAR ALTA al broker para la serie {0}", linea._Codigo));
                }
            }
            else
            {
                WriteLineIf(IsAttached, "frmInventarioSeries => Suprimir inventario serie ficticia (inexistente).");
            }

            // The entry leaves _lisCodigos in both branches, which removes it from the grid as
            // well.
            _oLinVenDetSeries._lisCodigos.Remove((LinVenDetSeries)trRowDelete.DataBoundItem);
        }

        /// <summary>
        /// Adds a blank line only while no entry with an empty code exists, so this path never
        /// produces more than one pending blank line.
        /// </summary>
        private void Evento_DataSource_NewRow(int tnInsertLinea)
        {
            // Si ya tengo una línea en blanco, no dejo que inserten más líneas
            // porque llamó la atención que el usuario podía comprar 50 unidades de
            // un artículo serializado e insertar tantas líneas como quisiera y al aceptar
            // se vuelven máximos inventarios de cada serie sin que sea lo que el usuario había
            // de verdad pensado al comprar.
            if ((from ele in _LinVenDetSeries._lisCodigos
                 where string.IsNullOrEmpty(ele._Codigo)
                 select ele).Count() > 0)
            {
                return;
            }

            // The new line takes the next position from __ObtenerNuevaPosicion and the default
            // warranty date.
            _AddLinVenDet();
        }

        /// <summary>
        /// Handles a serial typed or scanned into the search box. A serial already listed is
        /// selected in the grid; otherwise it is validated and then placed in the first blank line
        /// or appended as a new line. The box is cleared afterwards.
        /// </summary>
        private void Evento_txtBuscar_Leave(object sender, EventArgs e)
        {
            ewtextbox loTxtBuscar = (ewtextbox)sender;
            string lcNumeroDeSerie = string.Empty;

            // Surrounding spaces are removed before matching, so a scanned code with trailing
            // spaces still matches the list.
            lcNumeroDeSerie = loTxtBuscar.Text.Trim();

            if (!string.IsNullOrWhiteSpace(lcNumeroDeSerie))
            {
                var lCountSerie = (from loEle in _oLinVenDetSeries._lisCodigos
                                   where loEle._Codigo == lcNumeroDeSerie
                                   select loEle).Count();

                // Exactly one match means the serial is already listed, so only the grid cursor
                // moves to it.
                if (lCountSerie == 1)
                {
                    // Finds the grid row whose _Codigo cell text equals the trimmed serial. Rows
                    // with a null cell are skipped.
                    var lrFilaSerie = (from DataGridViewRow loRow in _oManteGrid._Grid.Rows
                                       where loRow.Cells["_Codigo"].Value != null
                                       && loRow.Cells["_Codigo"].Value.ToString().Equals(lcNumeroDeSerie)
                                       select loRow).First();

                    _oManteGrid._Grid.CurrentCell = _oManteGrid._Grid["_Codigo", lrFilaSerie.Index];
                }
                else
                {
                    // Otherwise the serial is checked against the document line with
                    // _ComprobarValor. When that fails, its message is shown and nothing is added.
                    using (var oSerie = new SerieDocStockInventario())
                    {
                        var lcMensaje = "";

                        if (!oSerie._ComprobarValor(lcNumeroDeSerie, false, _oLinVenDetSeries._Lineas, ref lcMensaje))
                        {
                            _MessageBox(lcMensaje,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error,
                              MessageBoxDefaultButton.Button1,
                              DialogResult.None);
                        }
                        // Situamos la nueva venta en la primera línea de serie que estuviera vacía
                        else if (TengoHuecosEnLasLineas())
                        {
                            // Fills a blank line rather than appending, so a blank line left by
                            // the new-row handler is used first.
                            var individualSerieEnEdicion = ObtenerPrimeraLineaVacia();
                            individualSerieEnEdicion._Codigo = lcNumeroDeSerie;
                            // _Existe is true when _Disponible("") returns a non-null value for
                            // this serial.
                            individualSerieEnEdicion._Existe = new Serie(lcNumeroDeSerie)._Disponible("") != null;
                            EstablecerGarantia(individualSerieEnEdicion, lcNumeroDeSerie);

                            // The edited object is already in _lisCodigos, so a refresh is enough
                            // to show it.
                            _oManteGrid.Refresh();
                        }
                        else
                        {
                            // With no blank line left, appends a new entry at the next position
                            // with the same existence and warranty setup.
                            var nuevaSerie = new LinVenDetSeries(
                                _oLinVenDetSeries._Lineas as IDocumentLinea,     // LinVenDet
                                lcNumeroDeSerie,               // Codigo de la serie
                                LinVenDetSeriesExt.__ObtenerNuevaPosicion(_oLinVenDetSeries)) // Posicion
                            {
                                _Existe = new Serie(lcNumeroDeSerie)._Disponible("") != null
                            };

                            EstablecerGarantia(nuevaSerie, lcNumeroDeSerie);

                            _oLinVenDetSeries._lisCodigos.Add(nuevaSerie);
                        }
                    }
                }

                // Clears the box only after non-blank input, so leaving an empty box does nothing.
                loTxtBuscar.Text = "";
            }
        }

        /// <summary>
        /// A serial that does not exist yet gets the computed default warranty. An existing one
        /// gets the warranty stored for it through Serie._ObtenerGarantia.
        /// </summary>
        private void EstablecerGarantia(LinVenDetSeries LineaSeries, string NumeroDeSerie)
        {
            if (!LineaSeries._Existe)
            {
                LineaSeries._Garantia = _GarantiaDefecto;
                return;
            }

            LineaSeries._Garantia = Serie._ObtenerGarantia(NumeroDeSerie);
        }

        /// <summary>
        /// Returns the first entry whose code is empty or whitespace. Call it only after
        /// TengoHuecosEnLasLineas returns true, because First throws on an empty match.
        /// </summary>
        private LinVenDetSeries ObtenerPrimeraLineaVacia()
        {
            return _oLinVenDetSeries._lisCodigos.Where(linea => string.IsNullOrWhiteSpace(linea._Codigo)).First();
        }

        /// <summary>
        /// True when at least one entry has an empty or whitespace code.
        /// </summary>
        private bool TengoHuecosEnLasLineas()
        {
            return _oLinVenDetSeries._lisCodigos.Where(linea => string.IsNullOrWhiteSpace(linea._Codigo)).ToList().Any();
        }

        /// <summary>
        /// Validates and saves. The FormClosing prompt is detached first so a confirmed Aceptar is
        /// not questioned again, and it is attached again on every path that keeps the form open.
        /// </summary>
        private void Evento_btDocAceptar1_Click(object sender, EventArgs e)
        {
            WriteLineIf(IsAttached, "frmInventarioSeries => Click en Aceptar.");
            FormClosing -= Evento_FormClosing;

            // Blocks saving while a new serial that is not stored has a cost of zero or less. For
            // example, a freshly typed code with cost 0 is listed and the save is cancelled.
            var lineasConSerieSinCosteDeAlta = _LinVenDetSeries._lisCodigos.Where(s => !string.IsNullOrEmpty(s._Codigo)
                                                                                        && !s._RegistroAlmacenado
                                                                                        && s._CosteParaAltaNueva <= 0).ToList();

            if (lineasConSerieSinCosteDeAlta.Any())
            {
                string seriesSinCoste = "";
                // Builds the list of offending codes, one per line, for the message.
                lineasConSerieSinCosteDeAlta.ForEach(s => seriesSinCoste += s._Codigo + Environment.NewLine);

                this._MessageBox("Las series de nueva creación han de informar su coste. " + Environment.NewLine + Environment.NewLine +
                    "Series:" + seriesSinCoste + Environment.NewLine + Environment.NewLine +
                    "Operación cancelada",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error,
                  MessageBoxDefaultButton.Button1,
                  DialogResult.None);


                // DialogResult None keeps the dialog open, and the closing prompt is restored for
                // a later close.
                DialogResult = DialogResult.None;
                FormClosing += Evento_FormClosing;
                return;
            }


            var loRslt = DialogResult.None;

            #region Comprobar si faltan series
            string loMensaje = "";
            // Starts from Yes, so the save goes ahead when no serials are missing.
            loRslt = DialogResult.Yes;
            if (Comprobar_FaltanSeries(ref loMensaje))
            {
                // Asks before saving when warehouse serials are still unaccounted for. The default
                // button is No.
                loRslt = _MessageBox(loMensaje + Environment.NewLine + Environment.NewLine + "¿Desea continuar de todos modos?",
                  MessageBoxButtons.YesNo,
                  MessageBoxIcon.Question,
                  MessageBoxDefaultButton.Button2,
                  DialogResult.Yes);
            }
            #endregion


            // Recogemos las series
            if (loRslt == DialogResult.Yes)
            {
                // Queues the alta and baja operations and runs everything in the broker.
                _GrabarSeries();
            }
            else
            {
                // Answering No keeps the form open and attaches the closing prompt again.
                DialogResult = DialogResult.None;
                FormClosing += Evento_FormClosing;
            }
        }

        /// <summary>
        /// Returns true and fills tcMensaje when the warehouse still holds serials of this article
        /// that are not in the list. For example, 3 remaining serials give "Quedan 3 series a las
        /// que definir su estado."
        /// </summary>
        private bool Comprobar_FaltanSeries(ref string tcMensaje)
        {
            WriteLineIf(IsAttached, "frmInventarioSeries => Comprobando si faltan series...");
            bool llHayProblema = false;

            DataTable ldtDatos = new DataTable();
            // Only the count is used here. The table itself is discarded.
            int lnCountFaltantes = ObtenerSeriesRestantes(ref ldtDatos);

            if (lnCountFaltantes > 0)
            {
                tcMensaje = "No ha introducido todas las series correctamente. " + Environment.NewLine +
                 string.Format("Quedan {0} series a las que definir su estado.", lnCountFaltantes) + Environment.NewLine +
                 "En caso de que no se defina quedarán en estado de alta.";

                llHayProblema = true;
            }

            return llHayProblema;
        }

        /// <summary>
        /// Renumbers the non-empty entries and queues one operation for each serial that changed,
        /// then runs the broker.
        /// </summary>
        private void _GrabarSeries()
        {
            // En este punto, filtramos la lista de series y eliminamos aquellos que estén vacíos
            List<LinVenDetSeries> listaNoVacia = (from ele in _LinVenDetSeries._lisCodigos
                                                  where !string.IsNullOrEmpty(ele._Codigo)
                                                  orderby ele._Codigo
                                                  select ele).ToList();

            // Positions are given in code order starting at 1. For example, codes C, A and B get
            // A=1, B=2 and C=3. Entries with a blank code keep their old position.
            int lnPosicionEnLista = 1;
            foreach (LinVenDetSeries loEle in listaNoVacia)
            {
                // listaNoVacia holds the same objects as _lisCodigos, so the new position is
                // written back through the list by index.
                _LinVenDetSeries._lisCodigos[_LinVenDetSeries._lisCodigos.IndexOf(loEle)]._Posicion = lnPosicionEnLista;
                lnPosicionEnLista++;
            }

            WriteLineIf(IsAttached, "Lista de series no vacias con " + listaNoVacia.Count + " elementos ");

            // Añadimos operaciones al OpereationBroker para cada serie
            listaNoVacia.ForEach(loEle => LoadAddOperation(loEle));

            // Runs every queued operation, including the cancellations queued earlier by row
            // deletions.
            _OpereationBroker._EjecutarOperaciones();
        }

        /// <summary>
        /// Queues at most one operation per serial. A serial recorded in _dicEstadoOriginal with an
        /// unchanged _Baja gets none. Otherwise _Baja true queues a baja and false queues an alta.
        /// For example, recorded false and now true gives a baja, and a code not recorded with
        /// _Baja false gives an alta.
        /// </summary>
        private void LoadAddOperation(LinVenDetSeries toLinVenDet)
        {
            SerieDocStockInventario SerieDocStockInventario = new SerieDocStockInventario(toLinVenDet._Codigo, _oLinVenDetSeries._Lineas);

            // The entry's warranty and cost go to the stock document, so the operation stores the
            // values shown in the grid.
            SerieDocStockInventario._Garantia = toLinVenDet._Garantia;
            SerieDocStockInventario._CosteParaAlta = toLinVenDet._CosteParaAltaNueva;
            var lSerie = SerieDocStockInventario;

            // Codes not in the recorded snapshot fall through and always get an operation.
            if (_dicEstadoOriginal.ContainsKey(lSerie._Codigo))
                if (_dicEstadoOriginal[lSerie._Codigo] == toLinVenDet._Baja)
                {
                    WriteLineIf(IsAttached, $"frmInventarioSeries (en thread {Thread.CurrentThread.ManagedThreadId}) => La serie {toLinVenDet._Codigo} no ha cambiado. No se añade ninguna operación.");
                    return;
                }

            if (toLinVenDet._Baja)
            {
                _OpereationBroker._AddOperacion(new BajaInventarioStockOp(lSerie));
                WriteLineIf(IsAttached, $"frmInventarioSeries (en thread {Thread.CurrentThread.ManagedThreadId}) => Añadida operacion de BAJA al broker para la serie {toLinVenDet._Codigo}");
            }
            else
            {
                _OpereationBroker._AddOperacion(new AltaInventarioStockOp(lSerie));
                WriteLineIf(IsAttached, $"frmInventarioSeries (en thread {Thread.CurrentThread.ManagedThreadId}) => Añadida operacion de ALTA al broker para la serie {toLinVenDet._Codigo}");
            }
        }

        /// <summary>
        /// Cancelar discards the edits by clearing the list and reloading it through _Load. The
        /// closing prompt is detached, and nothing is sent to the broker here.
        /// </summary>
        private void Evento_btDocCancelar1_Click(object sender, EventArgs e)
        {
            FormClosing -= Evento_FormClosing;
            _LinVenDetSeries._lisCodigos.Clear();
            this._LinVenDetSeries._Load();
        }

        /// <summary>
        /// For a close started by the user, asks whether to close anyway while serials remain.
        /// Answering No cancels the close. Other close reasons pass without a question.
        /// </summary>
        private void Evento_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                WriteLineIf(IsAttached, "frmInventarioSeries => Cerrar formulario.");

                string tcMensaje = "";
                if (Comprobar_FaltanSeries(ref tcMensaje))
                {
                    var loRslt = DialogResult.None;
                    loRslt = DialogResult.Yes;
                    loRslt = _MessageBox(tcMensaje + Environment.NewLine + Environment.NewLine + "¿Desea continuar de todos modos?",
                      MessageBoxButtons.YesNo,
                      MessageBoxIcon.Question,
                      MessageBoxDefaultButton.Button2,
                      DialogResult.Yes);

                    // Only Yes lets the close go ahead.
                    e.Cancel = loRslt != DialogResult.Yes;
                }
            }
        }

        /// <summary>
        /// PrepararFormulario runs here, before OnShown calls ObtenerDatos.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PrepararFormulario();
        }

        /// <summary>
        /// Returns when no document line was assigned. Otherwise it shows the article and
        /// warehouse, builds the grid, adds the buttons and the photo, and subscribes the closing
        /// prompt last.
        /// </summary>
        private void PrepararFormulario()
        {
            if (this._oLinVenDetSeries == null) return;

            // #DIC08 Usamos el LinVenDetSeries o sus atributos directamente en vez de usar las variables que provienen del frmEntryPoint
            // Asignamos los datos
            _otxtArticulo._Codigo = _LinVenDetSeries._Lineas._Articulo;
            // The warehouse comes from the line's _StockINV, not from the document itself.
            _otxtAlmacen._Codigo = _LinVenDetSeries._Lineas._StockINV._Almacen;
            Preparar_Grid();
            MontarBotones();
            RecuperarImagen();

            // Subscribed here so the closing prompt is active for the whole life of the form.
            // Aceptar and Cancelar detach it.
            FormClosing += Evento_FormClosing;
        }

        /// <summary>
        /// Checks whether any entry already has a code before building the columns. That check
        /// decides whether the grid runs in virtual mode.
        /// </summary>
        private void Preparar_Grid()
        {
            bool lbSinSeries = (from loSerie in _LinVenDetSeries._lisCodigos
                                where !string.IsNullOrEmpty(loSerie._Codigo)
                                select loSerie).Count() == 0;

            Preparar_Grid_CrearColumnas(lbSinSeries);

            _oManteGrid._Grid.DataSource = _LinVenDetSeries._lisCodigos;
        }

        /// <summary>
        /// Creates the grid columns by hand. When the list already had codes it also switches the
        /// grid to virtual mode, with its value and row events and a RowCount that matches the
        /// list.
        /// </summary>
        private void Preparar_Grid_CrearColumnas(bool tlSinSeries)
        {
            // Automatic generation is turned off, so only the columns defined below appear.
            _oManteGrid._Grid.AutoGenerateColumns = false;
            _oManteGrid._RecuadroVisible = false;

            using (var loCol = new ewDataGridViewTextBoxColumn())
            {
                // Read-only ordinal column bound to _Posicion, which _GrabarSeries renumbers when
                // saving.
                loCol.Name = "_Posicion";
                loCol.DataPropertyName = "_Posicion";
                loCol.HeaderText = "Número";
                loCol.ValueType = typeof(int);
                loCol.Visible = true;
                loCol._NoParar = true;
                loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCol.ToolTipText = "Número de series requeridas.";
                loCol.ReadOnly = true;
                _oManteGrid._Grid.Columns.Add(loCol);
            }


            using (var loCol = new ewDataGridViewTextBoxColumn())
            {
                // Editable serial code column. Its length limit matches the serial field, like the
                // search box.
                loCol.Name = "_Codigo";
                loCol.DataPropertyName = "_Codigo";
                loCol.HeaderText = "Series";
                loCol.ValueType = typeof(string);
                loCol.Visible = true;
                loCol._NoParar = false;
                loCol.ReadOnly = false;
                loCol.MaxInputLength =EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);
                loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loCol.ToolTipText = "Código de la Serie.";
                _oManteGrid._Grid.Columns.Add(loCol);
            }

            using (var loCol = new ewDataGridViewCheckBoxColumn())
            {
                // Hidden column. ComprobarExistenciaSerie writes it, and CellValueNeeded uses it
                // to lock the warranty cell.
                loCol.Name = "_Existe";
                loCol.HeaderText = "Existe";
                loCol.DataPropertyName = "_Existe";
                loCol.ValueType = typeof(Boolean);
                loCol.Visible = false;
                loCol._NoParar = true;
                loCol.ReadOnly = true;
                loCol.TrueValue = true;
                loCol.IndeterminateValue = false;
                loCol.FalseValue = false;
                loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCol.ToolTipText = "Existencia de la Serie.";
                _oManteGrid._Grid.Columns.Add(loCol);
            }


            using (var loCol = new ewDataGridViewCheckBoxColumn())
            {
                // The only visible check box the user can change. It marks the serial as baja, and
                // its change against the recorded state drives the operation queued on save.
                loCol.Name = "_Baja";
                loCol.HeaderText = "Baja";
                loCol.DataPropertyName = "_Baja";
                loCol.ValueType = typeof(Boolean);
                loCol.Visible = true;
                loCol._NoParar = true;
                loCol.ReadOnly = false;
                loCol.TrueValue = true;
                loCol.IndeterminateValue = false;
                loCol.FalseValue = false;
                loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCol.ToolTipText = "Estado de la serie.";
                _oManteGrid._Grid.Columns.Add(loCol);
            }

            using (var loCol = new ewDataGridViewCheckBoxColumn())
            {
                // Hidden column read by Evento_DataSource_DeleteRow to decide whether a deletion
                // needs a cancel operation.
                loCol.Name = "_RegistroAlmacenado";
                loCol.HeaderText = "RegistroAlmacenado";
                loCol.DataPropertyName = "_RegistroAlmacenado";
                loCol.ValueType = typeof(Boolean);
                loCol.Visible =false;
                loCol._NoParar = true;
                loCol.ReadOnly = true;
                loCol.TrueValue = true;
                loCol.IndeterminateValue = false;
                loCol.FalseValue = false;
                loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCol.ToolTipText = "Registro almacenado.";
                _oManteGrid._Grid.Columns.Add(loCol);
            }

            using (var loCol = new CalendarColumn())
            {
                // Editable warranty end date, shown with a calendar control.
                loCol.Name = "_Garantia";
                loCol.HeaderText = "Garantía";
                loCol.DataPropertyName = "_Garantia";
                loCol.ValueType = typeof(DateTime);
                loCol.Visible = true;
                loCol._NoParar = true;
                loCol.ReadOnly = false;
                loCol.MinimumWidth = 80;
                loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCol.ToolTipText = "Fecha de finalización de la garantía";
                _oManteGrid._Grid.Columns.Add(loCol);
            }

            using (var loCol = new DataGridViewNumericUpDownColumn())
            {
                // Condition on the _Codigo cell's Value, compared with a string of
                // _longitudCampoSerie spaces and with _NotValue set. It is attached to the cost
                // column after that column is added to the grid.
                var condicionConDescuentos = new _classCondicion()
                {
                    _Clave = "Empty",
                    _ObjectName = "_Codigo",
                    _ObjectType = "Cell",
                    _ObjectParent = this._oManteGrid._Grid,
                    _Property = "Value",
                    _CompareValor = new string(' ', _longitudCampoSerie),
                    _NotValue = true,
                };

                // The mask provides both the .NET display format and the number of decimal places
                // for the cost column.
                var fmt = new ewMascara("9,999,999.99");
                loCol.Name = "_CosteParaAltaNueva";
                loCol.HeaderText = "Coste";
                loCol.DataPropertyName = "_CosteParaAltaNueva";
                loCol.Width = 90;
                loCol.ToolTipText = "Coste de la serie";
                loCol.Visible = true;
                loCol._NoParar = true;
                // The column starts read-only. ComprobarExistenciaSerie sets the ReadOnly flag of
                // each cost cell from whether the serial exists.
                loCol.ReadOnly = true;
                loCol.ValueType = typeof(decimal);
                loCol.Maximum = 999999999.999999M;
                loCol.Minimum = 0;
                loCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loCol.DefaultCellStyle.Format = fmt._Mascara_Net;
                loCol.DecimalPlaces = fmt._Num_Decimales;
                loCol.Increment = 1;
                loCol.ThousandsSeparator = false;
                _oManteGrid._Grid.Columns.Add(loCol);

                loCol._Condicion.Add(condicionConDescuentos);
            }

            // Virtual mode is used only when the list already held codes. The handlers below then
            // supply and accept every cell value in place of data binding.
            if (!tlSinSeries)
            {
                _oManteGrid._Grid.VirtualMode = true;
                _oManteGrid._Grid.RowHeadersVisible = false;
                // MANEJO DEL MODO VIRTUAL
                _oManteGrid._Grid.CellValueNeeded += EventoDeGrid_CellValueNeeded;
                _oManteGrid._Grid.CellValuePushed += EventoDeGrid_CellValuePushed;
                _oManteGrid._Grid.NewRowNeeded += EventoDeGrid_NewRowNeeded;
                _oManteGrid._Grid.RowValidated += EventoDeGrid_RowValidated;
                _oManteGrid._Grid.RowDirtyStateNeeded += EventoDeGrid_RowDirtyStateNeeded;
                _oManteGrid._Grid.CancelRowEdit += EventoDeGrid_CancelRowEdit;
                _oManteGrid._Grid.UserDeletingRow += EventoDeGrid_UserDeletingRow;

                // In virtual mode the grid learns its size from RowCount, so it has to match the
                // list length, plus the placeholder row when adding is allowed.
                _oManteGrid._Grid.RowCount = _LinVenDetSeries._lisCodigos.Count + (_oManteGrid._Grid.AllowUserToAddRows ? 1 : 0);
            }
        }

        /// <summary>
        /// Keeps _lisCodigos in step with the row the user deletes. Rows past the end of the list,
        /// such as the new-row placeholder, remove nothing. Deleting the row being edited also
        /// drops the scratch copy.
        /// </summary>
        private void EventoDeGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Index < _LinVenDetSeries._lisCodigos.Count)
            {
                _LinVenDetSeries._lisCodigos.RemoveAt(e.Row.Index);
            }

            if (e.Row.Index == _nFilaEnEdicion)
            {
                _nFilaEnEdicion = -1;
                _oLinVenDetSerieEnEdicion = null;
            }
        }

        /// <summary>
        /// When the cancelled row is the new row just before the placeholder, its index equals the
        /// list count, so the scratch copy is reset to a blank entry and the row stays available.
        /// For example, with 5 entries and 7 grid rows, row 5 meets both tests. Any other row drops
        /// its pending edits.
        /// </summary>
        private void EventoDeGrid_CancelRowEdit(object sender, QuestionEventArgs e)
        {
            if (_nFilaEnEdicion == (_oManteGrid._Grid.Rows.Count - 2) &&
                _nFilaEnEdicion == _LinVenDetSeries._lisCodigos.Count)
            {
                _oLinVenDetSerieEnEdicion = new LinVenDetSeries();
            }
            else
            {
                _oLinVenDetSerieEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
        }

        /// <summary>
        /// Reports the row as dirty from the current cell only while _lrowScopeCommit is false.
        /// </summary>
        private void EventoDeGrid_RowDirtyStateNeeded(object sender, QuestionEventArgs e)
        {
            if (!_lrowScopeCommit)
            {
                e.Response = _oManteGrid._Grid.IsCurrentCellDirty;
            }
        }

        /// <summary>
        /// Commits the scratch row. A row past the end of the list that is not the placeholder is
        /// appended. An existing row with pending edits replaces its list entry. Otherwise, while
        /// the grid has focus, pending edits are dropped. For example, with 4 entries and 6 rows,
        /// validating row 4 appends it.
        /// </summary>
        private void EventoDeGrid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= _LinVenDetSeries._lisCodigos.Count &&
                e.RowIndex != _oManteGrid._Grid.Rows.Count - 1)
            {
                _LinVenDetSeries._lisCodigos.Add(_oLinVenDetSerieEnEdicion);
                _oLinVenDetSerieEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
            else if (
                _oLinVenDetSerieEnEdicion != null &&
                e.RowIndex < _LinVenDetSeries._lisCodigos.Count)
            {
                _LinVenDetSeries._lisCodigos[e.RowIndex] = _oLinVenDetSerieEnEdicion;
                _oLinVenDetSerieEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
            else if (_oManteGrid._Grid.ContainsFocus)
            {
                _oLinVenDetSerieEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
        }

        /// <summary>
        /// The grid asks for a new row. A fresh scratch entry is created for the last grid row and
        /// given the default warranty.
        /// </summary>
        private void EventoDeGrid_NewRowNeeded(object sender, DataGridViewRowEventArgs e)
        {
            _oLinVenDetSerieEnEdicion = new LinVenDetSeries();
            _nFilaEnEdicion = _oManteGrid._Grid.Rows.Count - 1;
            _oLinVenDetSerieEnEdicion._Garantia = _GarantiaDefecto;
        }

        /// <summary>
        /// Saves a value typed by the user into the scratch copy, never straight into _lisCodigos.
        /// On the first change to an existing row, the copy takes that row's code, position, _Baja,
        /// _RegistroAlmacenado, _Garantia and _CosteParaAltaNueva.
        /// </summary>
        private void EventoDeGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            LinVenDetSeries loSerieEnEdicion = null;

            // Rows inside the list are copied on demand. Rows past the end use the scratch entry
            // created in NewRowNeeded.
            if (e.RowIndex < _LinVenDetSeries._lisCodigos.Count)
            {
                if (_oLinVenDetSerieEnEdicion == null)
                {
                    _oLinVenDetSerieEnEdicion = new LinVenDetSeries(
                        _oLinVenDetSeries._Lineas,
                        _LinVenDetSeries._lisCodigos[e.RowIndex]._Codigo,
                        _LinVenDetSeries._lisCodigos[e.RowIndex]._Posicion)
                    {
                        _Baja = _LinVenDetSeries._lisCodigos[e.RowIndex]._Baja,
                        _RegistroAlmacenado = _LinVenDetSeries._lisCodigos[e.RowIndex]._RegistroAlmacenado,
                        _Garantia = _LinVenDetSeries._lisCodigos[e.RowIndex]._Garantia,
                        _CosteParaAltaNueva = _LinVenDetSeries._lisCodigos[e.RowIndex]._CosteParaAltaNueva,
                    };
                }

                loSerieEnEdicion = _oLinVenDetSerieEnEdicion;
                // Remembers which row the scratch copy belongs to, so CellValueNeeded shows the
                // pending values for that row.
                _nFilaEnEdicion = e.RowIndex;
            }
            else
            {
                loSerieEnEdicion = _oLinVenDetSerieEnEdicion;
            }

            // Routes the value to the matching field by column name, so the names here must match
            // the Name set on each column in Preparar_Grid_CrearColumnas.
            switch (_oManteGrid._Grid.Columns[e.ColumnIndex].Name)
            {
                case "_Codigo":
                    loSerieEnEdicion._Codigo = e.Value as System.String;
                    break;

                case "_Posicion":
                    // The value is read as a string, so a non-string value arrives as null, which
                    // Convert.ToInt32 turns into 0.
                    loSerieEnEdicion._Posicion = Convert.ToInt32(e.Value as System.String);
                    break;

                case "_Baja":
                    // Check box cells usually push a bool, which is taken as is. Anything else
                    // goes through a string conversion.
                    loSerieEnEdicion._Baja = e.Value is bool llBaja ? llBaja : Convert.ToBoolean(e.Value as System.String);
                    break;

                case "_Existe":
                    loSerieEnEdicion._Existe = Convert.ToBoolean(e.Value as System.String);
                    break;

                case "_RegistroAlmacenado":
                    loSerieEnEdicion._RegistroAlmacenado = Convert.ToBoolean(e.Value as System.String);
                    break;
                case "_Garantia":
                    // A DateTime from the calendar cell is taken as is. Anything else is parsed as
                    // a string.
                    loSerieEnEdicion._Garantia = e.Value is DateTime ldGarantia ? ldGarantia : Convert.ToDateTime(e.Value as System.String);
                    break;

                case "_CosteParaAltaNueva":
                    // A decimal from the numeric cell is taken as is. Anything else is parsed as a
                    // string.
                    loSerieEnEdicion._CosteParaAltaNueva = e.Value is decimal lnCoste ? lnCoste : Convert.ToDecimal(e.Value as System.String);
                    break;
            }
        }

        /// <summary>
        /// Supplies every cell value in virtual mode. The placeholder row stays blank, the row
        /// being edited shows its scratch copy, and every other row shows its _lisCodigos entry.
        /// </summary>
        private void EventoDeGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (_oManteGrid._Grid.AllowUserToAddRows && e.RowIndex == _oManteGrid._Grid.RowCount - 1)
            {
                return;
            }

            LinVenDetSeries loSerieLinea = null;

            if (e.RowIndex == _nFilaEnEdicion)
            {
                loSerieLinea = _oLinVenDetSerieEnEdicion;
            }
            else
            {
                loSerieLinea = _LinVenDetSeries._lisCodigos[e.RowIndex];
            }

            switch (_oManteGrid._Grid.Columns[e.ColumnIndex].Name)
            {
                case "_Codigo":
                    e.Value = loSerieLinea._Codigo;
                    break;

                case "_Posicion":
                    e.Value = loSerieLinea._Posicion;
                    break;

                case "_Existe":
                    e.Value = loSerieLinea._Existe;
                    // Each time _Existe is read, the warranty cell of that row is locked when the
                    // serial exists and unlocked when it does not.
                    _oManteGrid._Grid["_Garantia", e.RowIndex].ReadOnly = loSerieLinea._Existe;
                    break;

                case "_Baja":
                    e.Value = loSerieLinea._Baja;
                    break;

                case "_RegistroAlmacenado":
                    e.Value = loSerieLinea._RegistroAlmacenado;
                    break;
                case "_Garantia":
                    // An entry with no warranty date shows the default one.
                    if (!loSerieLinea._Garantia.HasValue)
                    {
                        e.Value = _GarantiaDefecto;
                    }
                    else
                    {
                        e.Value = loSerieLinea._Garantia;
                    }
                    break;

                case "_CosteParaAltaNueva":
                    e.Value = loSerieLinea._CosteParaAltaNueva;
                    break;
            }
        }

        /// <summary>
        /// Adds every remaining warehouse serial as baja.
        /// </summary>
        private void BtRestoBajas_Click(object sender, EventArgs e)
        {
            AgregarRestoSeries(true);
        }

        /// <summary>
        /// Adds every remaining warehouse serial as alta.
        /// </summary>
        private void BtRestoAltas_Click(object sender, EventArgs e)
        {
            AgregarRestoSeries(false);
        }

        /// <summary>
        /// Opens the serial information dialog. The dialog gets the serial only when the current
        /// row has a code and _Disponible("") returns a non-null value; otherwise it opens empty.
        /// </summary>
        private void MostrarInformacionSerie()
        {
            frmSeries loInfoSerie = new frmSeries();

            if (_oManteGrid._Grid.CurrentRow != null && _oManteGrid._Grid.CurrentRow.Index >= 0 && _oManteGrid._Grid.CurrentRow.DataBoundItem != null)
            {
                string lcCodigo = ((LinVenDetSeries)_oManteGrid._Grid.CurrentRow.DataBoundItem)._Codigo;
                if (!string.IsNullOrWhiteSpace(lcCodigo))
                {
                    bool? lnSerie = new Serie(lcCodigo)._Disponible("");

                    if (lnSerie != null)
                        loInfoSerie._Serie = new Serie(lcCodigo);
                }
            }

            loInfoSerie._ShowDialog();
        }

        /// <summary>
        /// Fills a row from its code. For an existing serial it loads the stored warranty and cost
        /// and locks both cells. For a new one it uses the default warranty and a cost of 0.00 and
        /// unlocks both cells. A blank code only clears _Existe.
        /// </summary>
        private void ComprobarExistenciaSerie(DataGridViewRow loRow)
        {
            var lcSerie = ((LinVenDetSeries)loRow.DataBoundItem)._Codigo;
            if (!string.IsNullOrWhiteSpace(lcSerie))
            {
                // Existence means _Disponible with the code returns a non-null value.
                var lExiste = new Serie()._Disponible(lcSerie) != null;
                loRow.Cells["_Existe"].Value = lExiste;

                if (lExiste)
                { 
                    loRow.Cells["_Garantia"].Value = Serie._ObtenerGarantia(lcSerie);
                    loRow.Cells["_CosteParaAltaNueva"].Value = Serie._ObtenerCoste(lcSerie);
                }
                else
                {
                    loRow.Cells["_Garantia"].Value = _GarantiaDefecto;
                    loRow.Cells["_CosteParaAltaNueva"].Value = 0.00M;
                }

                _oManteGrid._Grid["_Garantia", loRow.Index].ReadOnly = lExiste; 
                _oManteGrid._Grid["_CosteParaAltaNueva", loRow.Index].ReadOnly = lExiste; 
            }
            else
            {
                loRow.Cells["_Existe"].Value = false;
            }
        }

        /// <summary>
        /// The article, the warehouse and the summary are only shown, so they are made read-only
        /// and the code browsers are hidden.
        /// </summary>
        private void ReadOnlyControlesInformativos()
        {
            _otxtArticulo._ReadOnly = true;
            _otxtArticulo._Mostrar_Browser = false;

            _otxtAlmacen._ReadOnly = true;
            _otxtAlmacen._Mostrar_Browser = false;

            _oGridResumen.ReadOnly = true;
        }

        /// <summary>
        /// Shows the first stored image of the article, taken from the first column of the first
        /// row, or a placeholder image when there is none. The image is stretched to fit the box.
        /// </summary>
        private void RecuperarImagen()
        {
            var loArticulo = new Articulo(this._LinVenDetSeries._Lineas._Articulo);
            DataTable ldtGestIm = new DataTable();

            ldtGestIm = loArticulo._Recuperar_Imagenes();
            if (ldtGestIm.Rows.Count != 0)
            {
                _oPictureboxArticulo.ImageLocation = ldtGestIm.Rows[0].ItemArray[0].ToString();
            }
            else
            {
                _oPictureboxArticulo.Image = brinoria.images.Properties.Resources.picture_no_available;
            }

            _oPictureboxArticulo.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        /// <summary>
        /// The button flow runs right to left, so the first button added, Salir, ends up at the far
        /// right.
        /// </summary>
        private void MontarBotones()
        {
            _oFlowBotones.Controls.Add(btSalir1);
            _oFlowBotones.Controls.Add(btDocCancelar1);
            _oFlowBotones.Controls.Add(btDocAceptar1);
        }

        /// <summary>
        /// Appends an entry. A negative position means "next free", taken from
        /// __ObtenerNuevaPosicion, and the entry gets the default warranty. The new-row handler
        /// calls it with both defaults.
        /// </summary>
        private void _AddLinVenDet(string tcSerie = "", int lnPosicion = -1)
        {
            if (lnPosicion < 0)
            {
                lnPosicion = LinVenDetSeriesExt.__ObtenerNuevaPosicion(_oLinVenDetSeries);
            }

            var nuevaSerie = new LinVenDetSeries(
                _oLinVenDetSeries._Lineas as IDocumentLinea,     // LinVenDet
                tcSerie,      // Codigo de la serie
                lnPosicion) // Posicion
            {
                _Garantia = _GarantiaDefecto, // Garantía predeterminada obtenida de la propiedad
            };

            _oLinVenDetSeries._lisCodigos.Add(nuevaSerie);
        }

        /// <summary>
        /// Adds every warehouse serial not yet listed, all marked as baja or all as alta. Blank
        /// lines are removed first, so the new entries get consecutive positions from the next free
        /// one. For example, next position 4 and three serials give positions 4, 5 and 6.
        /// </summary>
        private void AgregarRestoSeries(bool tlAgregarComoBaja)
        {
            DataTable ldtDatos = new DataTable();
            ObtenerSeriesRestantes(ref ldtDatos);

            if (ldtDatos.Rows.Count > 0)
            {
                // Eliminamos las líneas que están sin informat para cuando insertemos nuevas líneas no interfieran.
                (from loEle in _oLinVenDetSeries._lisCodigos
                 where string.IsNullOrEmpty(loEle._Codigo)
                 select loEle)
                   .ToList()
                   .ForEach(loEle => _oLinVenDetSeries._lisCodigos.Remove(loEle));

                int lnPosicion = LinVenDetSeriesExt.__ObtenerNuevaPosicion(_oLinVenDetSeries);

                foreach (DataRow ldtRow in ldtDatos.Rows)
                {
                    // A DEPOSITO value of "D", after trailing spaces are trimmed, marks the serial
                    // as held on deposit.
                    bool lbDeposito = Convert.ToString(ldtRow["DEPOSITO"]).TrimEnd().Equals("D");
                    System.String lcCodigo = ldtRow["SERIE"].ToString().TrimEnd();
                    LinVenDetSeries loLvdSerie = new LinVenDetSeries(
                        _oLinVenDetSeries._Lineas as IDocumentLinea,     // LinVenDet
                        lcCodigo,      // Codigo de la serie
                        lnPosicion) // Posicion
                    {
                        _Baja = tlAgregarComoBaja,
                        _Existe = true, //Añadimos series que existen
                        _EstaEnDeposito = lbDeposito,
                    };

                    // Existing serials take their stored warranty and cost, so the cost check in
                    // Aceptar does not stop them.
                    loLvdSerie._Garantia = Serie._ObtenerGarantia(loLvdSerie._Codigo);
                    loLvdSerie._CosteParaAltaNueva = Serie._ObtenerCoste(loLvdSerie._Codigo).Value;
                    _oLinVenDetSeries._lisCodigos.Add(loLvdSerie);
                    lnPosicion++;
                }
            }
        }

        /// <summary>
        /// Loads, through tdtDatos, the warehouse serials of this article that are not already in
        /// the list, limited to those dated on or before the line date, and returns how many there
        /// are.
        /// </summary>
        private int ObtenerSeriesRestantes(ref DataTable tdtDatos)
        {
            // The Serie used for the query is disposed once the table has been returned.
            using (var loSerie = new Serie())
            {
                // Preparemos la lista de series que tenemos en el Gridview 
                // para que no se recuperen esas mismas series
                List<string> lisSeriesEnLista = _LinVenDetSeries._lisCodigos.Select(x => x._Codigo).ToList();

                // El listado de series ha se referir al momento en que nosotros queremos almacenar la serie
                // porque podría no ser igual al momento del documento si estamos regularizando desde Gest50
                string lcCondiLeftJoin = " AND FECHA <= " + DB.SQLString(_LinVenDetSeries._Lineas._Fecha);

                tdtDatos = loSerie._Obtener_Series(_otxtArticulo._Codigo, false, "", "", _otxtAlmacen._Codigo, lisSeriesEnLista, lcCondiLeftJoin);
                return tdtDatos.Rows.Count;
            }
        }

        #region Diseñador

        /// <summary>
        /// Container for designer components, released in Dispose.
        /// </summary>
        private IContainer components;
        private ewFlowLayoutPanel _oFlowPpal;
        private ewpanel _PanelArticulo;
        private txtArticulo _otxtArticulo;
        private ewlabel lblArticulo;
        private ewpanel _oPanelGrid;
        private ewpanel _oPanelFoto;
        private ewpicturebox _oPictureboxArticulo;
        private ewpanel _PanelAlmacen;
        private txtAlmacen _otxtAlmacen;
        private ewlabel lblAlmacen;
        private ewpanel _PanelOperaciones;
        private ewpanel _PanelBusquedaSerie;
        /// <summary>
        /// Search box for reading a serial. Its Leave event is subscribed in OnShown.
        /// </summary>
        private ewtextbox txtBuscar;
        private ewlabel lblBuscar;
        private ewPanelTitulo ewPanelTitulo1;
        private ewbutton btRestoBajas;
        private ewPanelTitulo _PanelResumen;
        /// <summary>
        /// Read-only summary grid, filled by ObtenerDatos from Serie._ResumenSeries.
        /// </summary>
        private ewgrid _oGridResumen;
        private DataGridViewTextBoxColumn Series;
        private DataGridViewTextBoxColumn Cantidad;
        private ewFlowLayoutPanel _oFlowBotones;
        private ewpanel _oPanelBotones;
        /// <summary>
        /// Main serial grid. Its inner _Grid shows _lisCodigos, through binding or through virtual
        /// mode.
        /// </summary>
        private Mantegrid _oManteGrid;
        private ewbutton btRestoAltas;

        /// <summary>
        /// Releases the designer components before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Among the settings, it hooks the Aceptar, Cancelar and bulk-add buttons
        /// to their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmInventarioSeries));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this._oFlowPpal = new ewFlowLayoutPanel();
            this._PanelArticulo = new ewpanel();
            this._otxtArticulo = new txtArticulo();
            this.lblArticulo = new ewlabel();
            this._PanelAlmacen = new ewpanel();
            this._otxtAlmacen = new txtAlmacen();
            this.lblAlmacen = new ewlabel();
            this._PanelOperaciones = new ewpanel();
            this.btRestoAltas = new ewbutton();
            this._PanelBusquedaSerie = new ewpanel();
            this.txtBuscar = new ewtextbox();
            this.lblBuscar = new ewlabel();
            this.ewPanelTitulo1 = new ewPanelTitulo();
            this.btRestoBajas = new ewbutton();
            this._oPanelGrid = new ewpanel();
            this._oGridResumen = new ewgrid();
            this.Series = new DataGridViewTextBoxColumn();
            this.Cantidad = new DataGridViewTextBoxColumn();
            this._oManteGrid = new Mantegrid();
            this._PanelResumen = new ewPanelTitulo();
            this._oPanelFoto = new ewpanel();
            this._oPictureboxArticulo = new ewpicturebox();
            this._oPanelBotones = new ewpanel();
            this._oFlowBotones = new ewFlowLayoutPanel();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPpal.SuspendLayout();
            this._PanelArticulo.SuspendLayout();
            this._PanelAlmacen.SuspendLayout();
            this._PanelOperaciones.SuspendLayout();
            this._PanelBusquedaSerie.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this._oPanelGrid.SuspendLayout();
            ((ISupportInitialize)(this._oGridResumen)).BeginInit();
            this._PanelResumen.SuspendLayout();
            this._oPanelFoto.SuspendLayout();
            ((ISupportInitialize)(this._oPictureboxArticulo)).BeginInit();
            this._oPanelBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new Point(640, 607);
            this.btDocCancelar1.Size = new Size(120, 44);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new EventHandler(this.Evento_btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new Point(661, 607);
            this.btSalir1.Size = new Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new Point(501, 607);
            this.btDocAceptar1.Size = new Size(120, 44);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new EventHandler(this.Evento_btDocAceptar1_Click);
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this._PanelArticulo);
            this._oFlowPpal.Controls.Add(this._PanelAlmacen);
            this._oFlowPpal.Controls.Add(this._PanelOperaciones);
            this._oFlowPpal.Controls.Add(this._oPanelGrid);
            this._oFlowPpal.Controls.Add(this._oPanelBotones);
            this._oFlowPpal.FlowDirection = FlowDirection.TopDown;
            this._oFlowPpal.Location = new Point(12, 12);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new Size(758, 650);
            this._oFlowPpal.TabIndex = 0;
            // 
            // _PanelArticulo
            // 
            this._PanelArticulo.AutoSize = true;
            this._PanelArticulo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._PanelArticulo.Controls.Add(this._otxtArticulo);
            this._PanelArticulo.Controls.Add(this.lblArticulo);
            this._PanelArticulo.Font = new Font("Arial", 9.5F);
            this._PanelArticulo.Location = new Point(3, 3);
            this._PanelArticulo.Name = "_PanelArticulo";
            this._PanelArticulo.Size = new Size(747, 29);
            this._PanelArticulo.TabIndex = 0;
            // 
            // _otxtArticulo
            // 
            this._otxtArticulo._Alto_Despleg_Combo = 106;
            this._otxtArticulo._Ancho_Despleg_Combo = 197;
            this._otxtArticulo._AnchoCombo = 0;
            this._otxtArticulo._Autoload_Mante_FirstValue = false;
            this._otxtArticulo._Browser_Titulo = "Listado de artículos";
            this._otxtArticulo._CaracterAncho = ' ';
            this._otxtArticulo._ColumnasMultiLine = ((Dictionary<string, int>)(resources.GetObject("_otxtArticulo._ColumnasMultiLine")));
            this._otxtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtArticulo._CrearManteSiCodigoNoExiste = true;
            this._otxtArticulo._DescripcionError = "";
            this._otxtArticulo._DescripcionOpcional = null;
            this._otxtArticulo._EditMode = false;
            this._otxtArticulo._EsOpcionalConfigUser = false;
            this._otxtArticulo._Font = new Font("Segoe UI", 9.5F);
            this._otxtArticulo._ListaTodosCodigos = ((List<string>)(resources.GetObject("_otxtArticulo._ListaTodosCodigos")));
            this._otxtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
            this._otxtArticulo._Mostrar_Mensaje = true;
            this._otxtArticulo._PermitirConfigUser = true;
            this._otxtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
            this._otxtArticulo._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtArticulo._UsuarioPermiteConfigUser = false;
            this._otxtArticulo._Valor_Vacio = true;
            this._otxtArticulo.Font = new Font("Segoe UI", 9.5F);
            this._otxtArticulo.Location = new Point(142, 2);
            this._otxtArticulo.Margin = new Padding(2);
            this._otxtArticulo.Name = "_otxtArticulo";
            this._otxtArticulo.Size = new Size(603, 25);
            this._otxtArticulo.TabIndex = 1;
            // 
            // lblArticulo
            // 
            this.lblArticulo._Localizacion = LocalizacionOpcion.Bottom;
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new Font("Segoe UI", 9.5F);
            this.lblArticulo.Location = new Point(14, 5);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new Size(55, 17);
            this.lblArticulo.TabIndex = 0;
            this.lblArticulo.Text = "Artículo:";
            // 
            // _PanelAlmacen
            // 
            this._PanelAlmacen.AutoSize = true;
            this._PanelAlmacen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._PanelAlmacen.Controls.Add(this._otxtAlmacen);
            this._PanelAlmacen.Controls.Add(this.lblAlmacen);
            this._PanelAlmacen.Font = new Font("Arial", 9.5F);
            this._PanelAlmacen.Location = new Point(3, 38);
            this._PanelAlmacen.Name = "_PanelAlmacen";
            this._PanelAlmacen.Size = new Size(747, 29);
            this._PanelAlmacen.TabIndex = 1;
            // 
            // _otxtAlmacen
            // 
            this._otxtAlmacen._Alto_Despleg_Combo = 106;
            this._otxtAlmacen._Ancho_Despleg_Combo = 197;
            this._otxtAlmacen._AnchoCombo = 0;
            this._otxtAlmacen._Autoload_Mante_FirstValue = false;
            this._otxtAlmacen._CaracterAncho = ' ';
            this._otxtAlmacen._ColumnasMultiLine = ((Dictionary<string, int>)(resources.GetObject("_otxtAlmacen._ColumnasMultiLine")));
            this._otxtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtAlmacen._CrearManteSiCodigoNoExiste = true;
            this._otxtAlmacen._Delegacion = "";
            this._otxtAlmacen._DescripcionError = "";
            this._otxtAlmacen._DescripcionOpcional = null;
            this._otxtAlmacen._Documento = null;
            this._otxtAlmacen._EditMode = false;
            this._otxtAlmacen._EsOpcionalConfigUser = false;
            this._otxtAlmacen._Font = new Font("Segoe UI", 9.5F);
            this._otxtAlmacen._ListaTodosCodigos = ((List<string>)(resources.GetObject("_otxtAlmacen._ListaTodosCodigos")));
            this._otxtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
            this._otxtAlmacen._Mostrar_Mensaje = true;
            this._otxtAlmacen._PermitirConfigUser = true;
            this._otxtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
            this._otxtAlmacen._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtAlmacen._UsuarioPermiteConfigUser = false;
            this._otxtAlmacen.Font = new Font("Segoe UI", 9.5F);
            this._otxtAlmacen.Location = new Point(142, 2);
            this._otxtAlmacen.Margin = new Padding(2);
            this._otxtAlmacen.Name = "_otxtAlmacen";
            this._otxtAlmacen.Size = new Size(603, 25);
            this._otxtAlmacen.TabIndex = 1;
            // 
            // lblAlmacen
            // 
            this.lblAlmacen._Localizacion = LocalizacionOpcion.Bottom;
            this.lblAlmacen.AutoSize = true;
            this.lblAlmacen.Font = new Font("Segoe UI", 9.5F);
            this.lblAlmacen.Location = new Point(14, 6);
            this.lblAlmacen.Name = "lblAlmacen";
            this.lblAlmacen.Size = new Size(60, 17);
            this.lblAlmacen.TabIndex = 0;
            this.lblAlmacen.Text = "Almacén:";
            // 
            // _PanelOperaciones
            // 
            this._PanelOperaciones.Controls.Add(this.btRestoAltas);
            this._PanelOperaciones.Controls.Add(this._PanelBusquedaSerie);
            this._PanelOperaciones.Controls.Add(this.ewPanelTitulo1);
            this._PanelOperaciones.Controls.Add(this.btRestoBajas);
            this._PanelOperaciones.Font = new Font("Arial", 9.5F);
            this._PanelOperaciones.Location = new Point(3, 73);
            this._PanelOperaciones.Name = "_PanelOperaciones";
            this._PanelOperaciones.Size = new Size(752, 79);
            this._PanelOperaciones.TabIndex = 2;
            // 
            // btRestoAltas
            // 
            this.btRestoAltas._Localizacion = LocalizacionOpcion.Bottom;
            this.btRestoAltas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btRestoAltas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btRestoAltas._Tooltip = "";
            this.btRestoAltas.Font = new Font("Arial", 9.5F);
            this.btRestoAltas.Location = new Point(155, 29);
            this.btRestoAltas.Name = "btRestoAltas";
            this.btRestoAltas.Size = new Size(125, 43);
            this.btRestoAltas.TabIndex = 2;
            this.btRestoAltas.Text = "Añadir resto series como ALTA";
            this.btRestoAltas.UseVisualStyleBackColor = true;
            this.btRestoAltas.Click += new EventHandler(this.BtRestoAltas_Click);
            // 
            // _PanelBusquedaSerie
            // 
            this._PanelBusquedaSerie.AutoSize = true;
            this._PanelBusquedaSerie.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._PanelBusquedaSerie.Controls.Add(this.txtBuscar);
            this._PanelBusquedaSerie.Controls.Add(this.lblBuscar);
            this._PanelBusquedaSerie.Font = new Font("Arial", 9.5F);
            this._PanelBusquedaSerie.Location = new Point(306, 29);
            this._PanelBusquedaSerie.Name = "_PanelBusquedaSerie";
            this._PanelBusquedaSerie.Size = new Size(342, 29);
            this._PanelBusquedaSerie.TabIndex = 3;
            // 
            // txtBuscar
            // 
            this.txtBuscar._CanChangeStyle = false;
            this.txtBuscar._DescripcionError = "";
            this.txtBuscar._DescripcionOpcional = null;
            this.txtBuscar._EditMode = false;
            this.txtBuscar._ErrorValidation = false;
            this.txtBuscar._EsOpcionalConfigUser = false;
            this.txtBuscar._NoMostrarTecladoTactil = false;
            this.txtBuscar._PasswordChar = '\0';
            this.txtBuscar._PermitirConfigUser = true;
            this.txtBuscar._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtBuscar._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtBuscar._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtBuscar._SoloNumeros = false;
            this.txtBuscar._Tactil_Teclat_Numeric = false;
            this.txtBuscar._Tooltip = "";
            this.txtBuscar._UsuarioPermiteConfigUser = false;
            this.txtBuscar.Font = new Font("Arial", 9.5F);
            this.txtBuscar.Location = new Point(77, 4);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new Size(262, 22);
            this.txtBuscar.TabIndex = 1;
            // 
            // lblBuscar
            // 
            this.lblBuscar._Localizacion = LocalizacionOpcion.Bottom;
            this.lblBuscar.AutoSize = true;
            this.lblBuscar.Font = new Font("Segoe UI", 9.5F);
            this.lblBuscar.Location = new Point(3, 6);
            this.lblBuscar.Name = "lblBuscar";
            this.lblBuscar.Size = new Size(68, 17);
            this.lblBuscar.TabIndex = 0;
            this.lblBuscar.Text = "Leer serie:";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new Size(752, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Opciones";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = SystemColors.Control;
            this.ewPanelTitulo1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new Point(0, 0);
            this.ewPanelTitulo1.Margin = new Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new Size(752, 26);
            this.ewPanelTitulo1.TabIndex = 0;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // btRestoBajas
            // 
            this.btRestoBajas._Localizacion = LocalizacionOpcion.Bottom;
            this.btRestoBajas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btRestoBajas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btRestoBajas._Tooltip = "";
            this.btRestoBajas.Font = new Font("Arial", 9.5F);
            this.btRestoBajas.Location = new Point(17, 29);
            this.btRestoBajas.Name = "btRestoBajas";
            this.btRestoBajas.Size = new Size(132, 43);
            this.btRestoBajas.TabIndex = 1;
            this.btRestoBajas.Text = "Añadir resto series como BAJA";
            this.btRestoBajas.UseVisualStyleBackColor = true;
            this.btRestoBajas.Click += new EventHandler(this.BtRestoBajas_Click);
            // 
            // _oPanelGrid
            // 
            this._oPanelGrid.Controls.Add(this._oGridResumen);
            this._oPanelGrid.Controls.Add(this._oManteGrid);
            this._oPanelGrid.Controls.Add(this._PanelResumen);
            this._oPanelGrid.Controls.Add(this._oPanelFoto);
            this._oPanelGrid.Font = new Font("Arial", 9.5F);
            this._oPanelGrid.Location = new Point(3, 158);
            this._oPanelGrid.Name = "_oPanelGrid";
            this._oPanelGrid.Size = new Size(752, 411);
            this._oPanelGrid.TabIndex = 2;
            // 
            // _oGridResumen
            // 
            this._oGridResumen._BackgroundColor = SystemColors.Window;
            this._oGridResumen._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this._oGridResumen._DescripcionOpcional = null;
            this._oGridResumen._EditMode = false;
            this._oGridResumen._EsOpcionalConfigUser = false;
            this._oGridResumen._ewGridScrollBars = ewgrid.ewGridScrollBars.Ninguna;
            this._oGridResumen._PermitirConfigUser = false;
            this._oGridResumen._UsuarioPermiteConfigUser = false;
            this._oGridResumen.AllowUserToAddRows = false;
            this._oGridResumen.BackgroundColor = SystemColors.Window;
            this._oGridResumen.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._oGridResumen.Columns.AddRange(new DataGridViewColumn[] {
            this.Series,
            this.Cantidad});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this._oGridResumen.DefaultCellStyle = dataGridViewCellStyle1;
            this._oGridResumen.EnableHeadersVisualStyles = false;
            this._oGridResumen.Font = new Font("Segoe UI", 9.5F);
            this._oGridResumen.Location = new Point(546, 294);
            this._oGridResumen.Name = "_oGridResumen";
            this._oGridResumen.RowHeadersVisible = false;
            this._oGridResumen.ScrollBars = ScrollBars.None;
            this._oGridResumen.Size = new Size(197, 100);
            this._oGridResumen.TabIndex = 3;
            this._oGridResumen.TabStop = false;
            // 
            // Series
            // 
            this.Series.HeaderText = "Series";
            this.Series.Name = "Series";
            // 
            // Cantidad
            // 
            this.Cantidad.HeaderText = "Cantidad";
            this.Cantidad.Name = "Cantidad";
            // 
            // _oManteGrid
            // 
            this._oManteGrid._Anadir_Location = new Point(0, 0);
            this._oManteGrid._Anadir_Text = "Añadir";
            this._oManteGrid._Anadir_Tooltip = "";
            this._oManteGrid._Borrar_Location = new Point(82, 221);
            this._oManteGrid._Borrar_Text = "Borrar";
            this._oManteGrid._Borrar_Tooltip = "";
            this._oManteGrid._CurrentCel = null;
            this._oManteGrid._Insertar_Text = "Insertar";
            this._oManteGrid._Insertar_Tooltip = "";
            this._oManteGrid._InsertarConIntro = true;
            this._oManteGrid._ManteTRel = null;
            this._oManteGrid._MostrarBrowMante = true;
            this._oManteGrid._PrintTitle = null;
            this._oManteGrid._ReadOnly = false;
            this._oManteGrid._RecuadroVisible = false;
            this._oManteGrid._Tactil = false;
            this._oManteGrid._Texto_Borrar_Registro = "";
            this._oManteGrid.Location = new Point(17, 12);
            this._oManteGrid.Name = "_oManteGrid";
            this._oManteGrid.Size = new Size(514, 386);
            this._oManteGrid.TabIndex = 0;
            // 
            // _PanelResumen
            // 
            this._PanelResumen._Panel.AllowDrop = true;
            this._PanelResumen._Panel.Dock = DockStyle.Fill;
            this._PanelResumen._Panel.Font = new Font("Arial", 9.5F);
            this._PanelResumen._Panel.Location = new Point(0, 0);
            this._PanelResumen._Panel.Margin = new Padding(4);
            this._PanelResumen._Panel.Name = "_Panel";
            this._PanelResumen._Panel.Size = new Size(200, 23);
            this._PanelResumen._Panel.TabIndex = 1;
            this._PanelResumen._Titulo = "Resumen ";
            this._PanelResumen.AllowDrop = true;
            this._PanelResumen.BackColor = SystemColors.Control;
            this._PanelResumen.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._PanelResumen.Location = new Point(546, 257);
            this._PanelResumen.Margin = new Padding(0);
            this._PanelResumen.Name = "_PanelResumen";
            this._PanelResumen.Size = new Size(200, 23);
            this._PanelResumen.TabIndex = 2;
            this._PanelResumen.TabStop = false;
            // 
            // _oPanelFoto
            // 
            this._oPanelFoto.Controls.Add(this._oPictureboxArticulo);
            this._oPanelFoto.Font = new Font("Arial", 9.5F);
            this._oPanelFoto.Location = new Point(546, 45);
            this._oPanelFoto.Name = "_oPanelFoto";
            this._oPanelFoto.Size = new Size(200, 183);
            this._oPanelFoto.TabIndex = 1;
            // 
            // _oPictureboxArticulo
            // 
            this._oPictureboxArticulo.BorderStyle = BorderStyle.FixedSingle;
            this._oPictureboxArticulo.Dock = DockStyle.Fill;
            this._oPictureboxArticulo.Font = new Font("Arial", 9.5F);
            this._oPictureboxArticulo.Location = new Point(0, 0);
            this._oPictureboxArticulo.Name = "_oPictureboxArticulo";
            this._oPictureboxArticulo.Size = new Size(200, 183);
            this._oPictureboxArticulo.TabIndex = 4;
            this._oPictureboxArticulo.TabStop = false;
            // 
            // _oPanelBotones
            // 
            this._oPanelBotones.Controls.Add(this._oFlowBotones);
            this._oPanelBotones.Font = new Font("Arial", 9.5F);
            this._oPanelBotones.Location = new Point(3, 575);
            this._oPanelBotones.Name = "_oPanelBotones";
            this._oPanelBotones.Padding = new Padding(0, 10, 0, 0);
            this._oPanelBotones.Size = new Size(752, 72);
            this._oPanelBotones.TabIndex = 3;
            // 
            // _oFlowBotones
            // 
            this._oFlowBotones.AutoSize = true;
            this._oFlowBotones.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._oFlowBotones.Dock = DockStyle.Right;
            this._oFlowBotones.FlowDirection = FlowDirection.RightToLeft;
            this._oFlowBotones.Location = new Point(302, 10);
            this._oFlowBotones.MinimumSize = new Size(450, 50);
            this._oFlowBotones.Name = "_oFlowBotones";
            this._oFlowBotones.Size = new Size(450, 62);
            this._oFlowBotones.TabIndex = 0;
            // 
            // frmInventarioSeries
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 670);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmInventarioSeries";
            this.Text = "Inventario de series";
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPpal.ResumeLayout(false);
            this._oFlowPpal.PerformLayout();
            this._PanelArticulo.ResumeLayout(false);
            this._PanelArticulo.PerformLayout();
            this._PanelAlmacen.ResumeLayout(false);
            this._PanelAlmacen.PerformLayout();
            this._PanelOperaciones.ResumeLayout(false);
            this._PanelOperaciones.PerformLayout();
            this._PanelBusquedaSerie.ResumeLayout(false);
            this._PanelBusquedaSerie.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this._oPanelGrid.ResumeLayout(false);
            ((ISupportInitialize)(this._oGridResumen)).EndInit();
            this._PanelResumen.ResumeLayout(false);
            this._oPanelFoto.ResumeLayout(false);
            ((ISupportInitialize)(this._oPictureboxArticulo)).EndInit();
            this._oPanelBotones.ResumeLayout(false);
            this._oPanelBotones.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
