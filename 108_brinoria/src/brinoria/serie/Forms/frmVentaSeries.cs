/*
 * Lets the user assign serial numbers to one document line held in _LinVenDetSeries. A grid bound
 * to its _lisCodigos list takes serials typed one by one, a start/end pair of pickers fills a
 * range, and buttons generate serials automatically, delete one, open multiple selection, accept
 * or cancel. PrepararFormulario must run after _LinVenDetSeries is set: it attaches the handlers,
 * works out the desired unit count from the line's units, and builds the SQL filter that both
 * pickers and the F4 browser apply to COMPRAS. Each grid change narrows that filter to exclude
 * serials already in the list. When the close checkbox is ticked, the form accepts as soon as the
 * filled count matches. Accepting renumbers the filled serials in code order and saves them;
 * cancelling clears the list and reloads it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using brinoria.objetos;
using brinoria.botones;
using brinoria.db;
using brinoria.@global;
using brinoria.enumerations;
using brinoria.txtbox.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.serie.Forms;
using brinoria.serie;
using brinoria.docventatpv;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.usuario;
using brinoria.formul;
using brinoria.articulo;
using CallaBex.S50.Addons;
namespace brinoria.serie.Forms
{
    public partial class frmVentaSeries : frmVentaSeriesBase, IAddons
    {
        //#################################################
        //Constructor
        //#################################################
        #region
        public frmVentaSeries()
            : base()
        {
            InitializeComponent();
        }
        #endregion


        //#################################################
        //Atributos
        //#################################################
        #region
        private LinVenDet<LinVenDetSeries> _oLinVenDetSeries;
        /// <summary>
        /// Must be assigned before the form is prepared; while it is null PrepararFormulario
        /// returns without running the base setup or attaching any handler.
        /// </summary>
        public LinVenDet<LinVenDetSeries> _LinVenDetSeries
        {
            set { _oLinVenDetSeries = value; }
            get { return _oLinVenDetSeries; }
        }

        private Dictionary<string, object> _oAddons = new Dictionary<string, object>();
        /// <summary>
        /// Extension objects keyed by name. _Addons_Cargar fills the dictionary only while it is
        /// empty, and AddonsAsumenDecidirActualizarDocumentoOrigen consults the entries that
        /// implement IExtensionesAddonsSerieDocVenta.
        /// </summary>
        public Dictionary<string, object> _Addons
        {
            set { _oAddons = value; }
            get { return _oAddons; }
        }

        /// <summary>
        /// Number of serials the line needs: the absolute value of its units, reduced for
        /// transferable lines in PrepararaFormulario_ConfigurarBrowsers and re-read after a
        /// multiple selection that updates units.
        /// </summary>
        private int _nUnidadesDeseadas;
        /// <summary>
        /// Provider or client WHERE fragment built together with the browser filter, then handed to
        /// the automatic generator so both draw from the same restricted set.
        /// </summary>
        private string _cClausulaWhereAdicional = "";
        /// <summary>
        /// Read once from global variable wl_facturaser; when true, EvaluarFacturable keeps a TPV
        /// line facturable even if the filled count differs from the desired count.
        /// </summary>
        private bool _lFacturarSinSerie = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facturaser"));
        /// <summary>
        /// Cache for ElDocumentoEsDeTraspasoDeStock; it stays null until the first Series cell edit
        /// asks for it.
        /// </summary>
        private bool? _elDocumentoEsDeTraspasoDeStock = null;
        #endregion

        //#################################################
        //Sucesos controles
        //#################################################
        #region
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the Series column gets the extra validation handlers and the snapshot of the
            // old value.
            if (!mantegrid1._Grid.Columns[e.ColumnIndex].HeaderText.Equals("Series"))
            {
                return;
            }

            var lineaActual = mantegrid1._Grid.Rows[e.RowIndex].DataBoundItem;

            if (lineaActual != null)
            {
                var negocio = lineaActual as LinVenDetSeries;

                // Removing before adding keeps a handler from being attached twice when the same
                // row is edited again before CellEndEdit has detached it.
                negocio._Evento_Validacion_Codigo_Before -= EventoValidacionCambioCodigoBefore;
                negocio._Evento_Validacion_Codigo_Before += EventoValidacionCambioCodigoBefore;

                // Stock transfer documents also refuse to clear or change a serial that has since
                // been written off.
                if (ElDocumentoEsDeTraspasoDeStock(lineaActual as LinVenDetSeries))
                {
                    negocio._Evento_ValidacionVaciadoSerie_Before -= EventoValidacionVaciadoSerieBeforeTraspasoStocks;
                    negocio._Evento_ValidacionVaciadoSerie_Before += EventoValidacionVaciadoSerieBeforeTraspasoStocks;

                    negocio._Evento_Validacion_Codigo_Before -= EventoValidacionCambioCodigoBeforeTraspasoStocks;
                    negocio._Evento_Validacion_Codigo_Before += EventoValidacionCambioCodigoBeforeTraspasoStocks;
                }
            }

            // _CellOldVal is the value _Grid_CellValidating writes back when the typed serial
            // turns out to be a duplicate.
            _CellOldVal = Convert.ToString(mantegrid1._Grid[e.ColumnIndex, e.RowIndex].Value);
        }

        private bool ElDocumentoEsDeTraspasoDeStock(LinVenDetSeries negocio)
        {
            if (!_elDocumentoEsDeTraspasoDeStock.HasValue)
            {
                // The mode is computed from the first row that reaches this point and then reused
                // for every later row in this form.
                _elDocumentoEsDeTraspasoDeStock = negocio.DeterminarModoFuncionamiento().Equals(LinVenDetSeries.eTipoFuncionamiento.TraspasoStock);
            }
            return _elDocumentoEsDeTraspasoDeStock.Value;
        }

        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!mantegrid1._Grid.Columns[e.ColumnIndex].HeaderText.Equals("Series"))
            {
                return;
            }

            var lineaActual = mantegrid1._Grid.Rows[e.RowIndex].DataBoundItem;

            if (lineaActual != null)
            {
                var negocio = lineaActual as LinVenDetSeries;

                // Detaches what _Grid_CellBeginEdit attached, so the line's validation events
                // reach these handlers only during an edit of the Series cell.
                negocio._Evento_Validacion_Codigo_Before -= EventoValidacionCambioCodigoBefore;
                if (ElDocumentoEsDeTraspasoDeStock(lineaActual as LinVenDetSeries))
                {
                    negocio._Evento_ValidacionVaciadoSerie_Before -= EventoValidacionVaciadoSerieBeforeTraspasoStocks;
                    negocio._Evento_Validacion_Codigo_Before -= EventoValidacionCambioCodigoBeforeTraspasoStocks;
                }
            }
        }

        private void EventoValidacionVaciadoSerieBeforeTraspasoStocks(object sender, ValidationEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(e._Serie))
            {
                return;
            }

            // The serial being emptied is looked up; if it is marked as written off (_EstaDeBaja),
            // clearing it is cancelled and the message explains why.
            var infoSerie = new SerieInfo(e._Serie);
            if (infoSerie._EstaDeBaja)
            {
                e._Cancel = true;
                e._Mensaje = $"Se ha operado con la serie {infoSerie._Codigo} con posterioridad, no se permiten modificaciones en este documento.";
            }
        }

        private void EventoValidacionCambioCodigoBefore(object sender, ValidationEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            var lineaActual = sender as LinVenDetSeries;
            if (lineaActual != null)
            {
                List<LinVenDetSeries> lineaActualList = new List<LinVenDetSeries> { lineaActual };

                // The new serial is compared against every other row, with the editing row removed
                // by Except. Stored codes have trailing spaces trimmed, while e._Serie is compared
                // as given. For example, if another row holds 'A1  ', typing 'A1' cancels the
                // change.
                if (_oLinVenDetSeries._lisCodigos.Except(lineaActualList).Any(c => !string.IsNullOrWhiteSpace(c._Codigo) && c._Codigo.TrimEnd().Equals(e._Serie)))
                {
                    e._Cancel = true;
                    e._Mensaje = $"La serie {e._Serie} ya ha sido incluida previamente.";
                    return;
                }
            }
            else
            {
                // With no line as sender, every row counts, including any row that already holds
                // the same serial.
                if (_oLinVenDetSeries._lisCodigos.Any(c => !string.IsNullOrWhiteSpace(c._Codigo) && c._Codigo.TrimEnd().Equals(e._Serie)))
                {
                    e._Cancel = true;
                    e._Mensaje = $"La serie {e._Serie} ya ha sido incluida previamente.";
                }
            }
        }

        private void EventoValidacionCambioCodigoBeforeTraspasoStocks(object sender, ValidationEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            var lineaActual = sender as LinVenDetSeries;

            if (lineaActual != null)
            {
                // Checks the serial the line holds now (lineaActual._Codigo), not the incoming
                // value in e._Serie.
                var infoSerie = new SerieInfo(lineaActual._Codigo);
                if (infoSerie._EstaDeBaja)
                {
                    e._Cancel = true;
                    e._Mensaje = $"Se ha operado con la serie {infoSerie._Codigo} con posterioridad, no se permiten modificaciones en este documento.";
                }
            }
        }

        private void _Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

            if (!mantegrid1._Grid.Columns[e.ColumnIndex].HeaderText.Equals("Series"))
            {
                return;
            }
            // Validating also fires when focus simply leaves the cell; only a cell actually in
            // edit mode is checked.
            if (!mantegrid1._Grid.CurrentCell.IsInEditMode)
            {
                return;
            }

            //Comprueba si una serie está repetida, si está repetida devuelve el valor anterior y cancela la edición de la celda
            if (_oLinVenDetSeries._lisCodigos.FirstOrDefault(loEle => loEle._Codigo == e.FormattedValue.ToString()) != null &&
                (_oLinVenDetSeries._lisCodigos.FirstOrDefault(loEle => loEle._Codigo == e.FormattedValue.ToString())._Posicion - 1 != e.RowIndex ||
                        (!string.IsNullOrWhiteSpace(e.FormattedValue.ToString()) && _oLinVenDetSeries._lisCodigos.Where(loEle => loEle._Codigo == e.FormattedValue.ToString()).Count() > 1)))
            {
                // Reached when the first row holding the typed value is another row or, for a
                // non-blank value, when more than one row holds it. _Posicion is 1-based, so
                // subtracting 1 gives its row index. For example, typing a serial stored at
                // position 3 while on row index 0 ends here.
                mantegrid1._Grid[e.ColumnIndex, e.RowIndex].Value = _CellOldVal;
                e.Cancel = true;
                mantegrid1._Grid.RefreshEdit();
                mantegrid1._Grid.CancelEdit();
            }
        }
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Order matters: the auto-accept check runs first, then the browser filter is rebuilt
            // to exclude the now filled serials, and then the rows are repainted.
            Comprobar_Series_Completas();
            _Ajustar_Filtro();
            _Pintar_Series(mantegrid1._Grid.CurrentCell.RowIndex);
            mantegrid1._Grid.RefreshEdit();
        }

        private void Txtseriefin__Codigo_Cambiado()
        {
            if (!string.IsNullOrEmpty(ewtxtseriefin._Codigo.ToString().Trim()))
            {
                _lSerieFin = true;

                // A range fill needs both ends set and runs only while serials are still missing;
                // otherwise _Series_Introducidas shows a message.
                if (_lSerieIni && !_Series_Introducidas())
                {
                    _RellenarSeries();
                }
            }
            else
            {
                _lSerieFin = false;
            }
        }
        private void Txtserieini__Codigo_Cambiado()
        {
            if (!string.IsNullOrEmpty(ewtxtserieini._Codigo.ToString().Trim()))
            {
                // With a single unit, the end is copied from the start, so choosing one serial
                // completes the range at once.
                if (_nUnidadesDeseadas == 1)
                {
                    ewtxtseriefin._Codigo = ewtxtserieini._Codigo;
                    _lSerieFin = true;
                }

                _lSerieIni = true;
                if (_lSerieFin && !_Series_Introducidas())
                {
                    _RellenarSeries();
                }
            }
            else
            {
                _lSerieIni = false;
            }
        }
        protected void Comprobar_Series_Completas()
        {
            if (ewchkCerrar.Checked)
            {
                // Accepts only when the filled count equals the desired count exactly.
                // PerformClick goes through BtDocAceptar1_Click, which saves.
                if (_nUnidadesDeseadas == _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo)))
                {
                    btDocAceptar1.PerformClick();
                }
            }
        }
        #endregion

        //#################################################
        //Preparar el formulario
        //#################################################
        #region
        protected override void PrepararFormulario()
        {
            if (_oLinVenDetSeries == null)
            {
                return;
            }

            base.PrepararFormulario();

            // Handlers are attached and the purchase-credit mode is decided before the browsers
            // are configured, because the filter built there reads _lEsUnAbonoDeCompra.
            PrepararFormulario_Eventos();
            DeterminarModoOperacion();

            PrepararaFormulario_EnlacesFormularioObjetos();
            PrepararaFormulario_ConfigurarBrowsers();
            PrepararaFormulario_DefinirColumnas();

            var lTactil = _TipoFormulario == _TiposFormulario.Tactil;
            ewtxtserieini._Tactil = lTactil;
            ewtxtseriefin._Tactil = lTactil;
            mantegrid1._Tactil = lTactil;

            CalcularPendientes();
            // The close-on-complete box starts ticked only while the filled count differs from the
            // desired count.
            ewchkCerrar.Checked = (_nUnidadesDeseadas != _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo)));

            ActiveControl = mantegrid1._Grid;

            _Pintar_Series(-1);

            if(_lEsUnAbonoDeCompra)
            {
                ewbtautomaticas.Visible = false;
            }

            // Multiple selection is shown only when the line's exact type is a TPV, deposit or
            // invoice sale line.
            btSeleccionMultiple.Visible = (_LinVenDetSeries._Lineas.GetType() == typeof(obveVanLinTPV) ||
                         _LinVenDetSeries._Lineas.GetType() == typeof(obveVanLinDEPOSITO) ||
                         _LinVenDetSeries._Lineas.GetType() == typeof(obveVanLinFRA));
            btSeleccionMultiple.Click += BtSeleccionMultiple_Click;
        }
        private void CalcularPendientes()
        {
            // When the list already has one row per unit, pending is the number of blank rows.
            // Otherwise it is the difference between units and rows; for example, 5 units and 3
            // rows gives 2.
            if (_nUnidadesDeseadas - _LinVenDetSeries._lisCodigos.Count == 0)
            {
                ewTxtPendientes.Value = _LinVenDetSeries._lisCodigos.Where(loEle => string.IsNullOrEmpty(loEle._Codigo)).Count();
            }
            else
            {
                ewTxtPendientes.Value = _nUnidadesDeseadas - _LinVenDetSeries._lisCodigos.Count();
            }
        }
        private void PrepararaFormulario_EnlacesFormularioObjetos()
        {
            // The article code drives the image. The definition is bound to the line when its type
            // exposes _Definicion; otherwise it is taken from the loaded article name.
            Articulo art = new Articulo(_LinVenDetSeries._Lineas._Articulo);
            _ShowImagenArticulo(art);

            ewtxtboxArticulo.DataBindings.Clear();
            ewtxtboxArticulo.DataBindings.Add("Text", _LinVenDetSeries._Lineas, "_Articulo", true);
            if (_LinVenDetSeries._Lineas.GetType().GetProperty("_Definicion") != null)
            {
                ewtxtboxDefinicion.DataBindings.Clear();
                ewtxtboxDefinicion.DataBindings.Add("Text", _LinVenDetSeries._Lineas, "_Definicion", true);
            }
            else
            {
                art._Load();
                ewtxtboxDefinicion.Text = art._Nombre;
            }
        }
        private void PrepararFormulario_Eventos()
        {
            ewtxtserieini._Codigo_Cambiado += Txtserieini__Codigo_Cambiado;
            ewtxtseriefin._Codigo_Cambiado += Txtseriefin__Codigo_Cambiado;
            mantegrid1._Grid.CellValidating += _Grid_CellValidating;
            mantegrid1._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            mantegrid1._Grid.CellEndEdit += _Grid_CellEndEdit;
            mantegrid1._Grid.CellValueChanged += _Grid_CellValueChanged;
            ewbtautomaticas.Click += ButtonAutomaticas_Click;
            ewbtborrar.Click += ButtonBorrar_Click;
            btDocAceptar1.Click += BtDocAceptar1_Click;
            btDocCancelar1.Click += BtDocCancelar1_Click;
        }
        private void PrepararaFormulario_ConfigurarBrowsers()
        {
            // Negative units mark the line as a credit, which switches the browser filter to
            // written-off serials unless the line is a purchase credit.
            if (_LinVenDetSeries._Lineas._Unidades < 0) { _lEsUnAbono = true; }

            _nUnidadesDeseadas = Math.Abs(Convert.ToInt32(_LinVenDetSeries._Lineas._Unidades));

            // For transferable lines other than deposits, served units are subtracted, and a
            // nonzero transfer quantity caps the result. For example, 10 units with 4 served and 3
            // to transfer gives 6 and then 3; with 0 to transfer the result stays 6.
            int nabs = 0;
            if (Es_Una_Linea_Traspasable_NoSeriada())
            {
                nabs = Math.Abs(Convert.ToInt32(((ILineaTraspasable)_LinVenDetSeries._Lineas)._Traspasar_Unidades));
                _nUnidadesDeseadas = _nUnidadesDeseadas - Math.Abs(Convert.ToInt32(((ILineaTraspasable)_LinVenDetSeries._Lineas)._Servidas));

                if (nabs < _nUnidadesDeseadas && nabs != 0)
                {
                    _nUnidadesDeseadas = nabs;
                }
            }

            Evaluar_Boton_Borrado_Activo();
            ewTxtUnidades1.Text = _nUnidadesDeseadas.ToString();

            #region Browser series disponibles

            String filtro = _Establecer_Condiciones_Browsers();

            // The COSTE field and its title appear only for SUPERVISOR or for users granted
            // special option 0006. Each title matches the field at the same position in the other
            // list.
            bool lHayPermiso = true;
            if (Usuario._This._Codigo.Trim().ToUpper() != "SUPERVISOR")
            {
                lHayPermiso = Usuario._This._Opcesp("0006");
            }
            String titulos = "SERIE,NOMBRE,BAJA,ARTICULO,GARANTIA,ALBARAN,FECHA,PROVEEDOR,EMPRESA," + (lHayPermiso ? "COSTE," : "") + "VENTA,MODELO,ALB_VENTA,FEC_VENTA,DEVOLUCION,TECNICO";
            String titulosAyuda = "Series disponibles, Definición, Baja, Código artículo, Garantía, Albarán compra, Fecha compra, Código proveedor, Nombre proveedor," + (lHayPermiso ? " Coste," : "") + " Venta, Modelo, Albarán venta, Fecha venta, Devolución, Técnico ";

            // Both pickers and the F4 browser share the same key, table, database and filter;
            // _Ajustar_Filtro later replaces all three conditions together.
            ewtxtserieini._Clave = "SERIE";
            ewtxtserieini._Browser_Clave = "SERIE";
            ewtxtserieini._Browser_Tabla = "COMPRAS";
            ewtxtserieini._Browser_Database = "COMUNES";
            ewtxtserieini._Browser_Condicion = filtro;
            ewtxtserieini._Browser_Titulo = "Elige la serie inicial";
            ewtxtserieini._Browser_Titulos_Campos = titulosAyuda;
            ewtxtserieini._Browser_Campo_Predet = "SERIE";
            ewtxtserieini._Browser_Campos = titulos;
            ewtxtserieini._Tabla = "COMPRAS";
            ewtxtserieini._Database = "COMUNES";
            ewtxtserieini._Concepto = "SERIE";
            ewtxtserieini._Refresh();

            ewtxtseriefin._Clave = "SERIE";
            ewtxtseriefin._Browser_Clave = "SERIE";
            ewtxtseriefin._Browser_Tabla = "COMPRAS";
            ewtxtseriefin._Browser_Database = "COMUNES";
            ewtxtseriefin._Browser_Condicion = filtro;
            ewtxtseriefin._Browser_Titulo = "Elige la serie final";
            ewtxtseriefin._Browser_Titulos_Campos = titulosAyuda;
            ewtxtseriefin._Browser_Campo_Predet = "SERIE";
            ewtxtseriefin._Browser_Campos = titulos;
            ewtxtseriefin._Tabla = "COMPRAS";
            ewtxtseriefin._Database = "COMUNES";
            ewtxtseriefin._Concepto = "SERIE";
            ewtxtseriefin._Refresh();

            _btBrowSeries._Clave = "SERIE";
            _btBrowSeries._Tabla = "COMPRAS";
            _btBrowSeries._DataBase = "COMUNES";
            _btBrowSeries._Condicion = filtro;
            _btBrowSeries._Titulo = "Elige la serie inicial";
            _btBrowSeries._Titulos_Campos = titulosAyuda;
            _btBrowSeries._Campo_Predet = "SERIE";
            _btBrowSeries._Campos = titulos;
            // Pressing F4 on the Series column opens _btBrowSeries with this configuration.
            mantegrid1._TeclaF4(NomColsSeries._Codigo.ToString(), _btBrowSeries);

            #endregion
        }
        private void PrepararaFormulario_DefinirColumnas()
        {
            // Columns are added by hand, and turning AutoGenerateColumns off keeps the bound rows'
            // other properties from appearing as columns.
            mantegrid1._Grid.AutoGenerateColumns = false;
            mantegrid1._RecuadroVisible = false;

            //Columna permite la edicion false
            using (ewDataGridViewTextBoxColumn tcol = new ewDataGridViewTextBoxColumn())
            {
                tcol.Name = "_Posicion";
                tcol.HeaderText = "Número";
                tcol.DataPropertyName = "_Posicion";
                tcol.ValueType = typeof(int);
                tcol.Visible = true;
                tcol._NoParar = true;
                tcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                tcol.ToolTipText = "Número de series requeridas.";
                tcol.ReadOnly = true;
                mantegrid1._Grid.Columns.Add(tcol);
            }
            //Columna codigo de serie
            using (ewDataGridViewTextBoxColumn tcol = new ewDataGridViewTextBoxColumn())
            {
                tcol.Name = "_Codigo";
                // The grid handlers compare against this header text "Series" to single out this
                // column; renaming it would silently turn off their checks.
                tcol.HeaderText = "Series";
                tcol.DataPropertyName = "_Codigo";
                tcol.ValueType = typeof(string);
                tcol.Visible = true;
                tcol._NoParar = false;
                tcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                tcol.ToolTipText = "Código de la Serie.";
                mantegrid1._Grid.Columns.Add(tcol);
            }
            // Bound after the columns exist, so they map onto the _lisCodigos rows through
            // DataPropertyName.
            mantegrid1._Grid.DataSource = _LinVenDetSeries._lisCodigos;
        }
        private bool SonLineasDeFactura()
        {
            // Compares exact types: sale invoice lines or purchase invoice documents.
            return (_oLinVenDetSeries._Lineas.GetType() == typeof(obveVanLinFRA) || _oLinVenDetSeries._Lineas.GetType() == typeof(ewDocCompraFACTURA));
        }
        private void Evaluar_Boton_Borrado_Activo()
        {
            // Disables delete when the filled serials do not exceed the desired count. For
            // example, 3 units with 3 filled disables it; with 4 filled the button is left as it
            // was.
            if (_nUnidadesDeseadas >= _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo)))
            {
                ewbtborrar.Enabled = false;
            }
        }
        private Boolean Es_Una_Linea_Traspasable_NoSeriada()
        {
            // Deposit lines, purchase or sale, are excluded even when they implement
            // ILineaTraspasable.
            Boolean lBool1 = (!(_LinVenDetSeries._Lineas is ewDocCompraLinDEPOSITO));
            Boolean lBool2 = (!(_LinVenDetSeries._Lineas is obveVanLinDEPOSITO));
            return (_LinVenDetSeries._Lineas is ILineaTraspasable & lBool1 & lBool2);
        }
        protected void DeterminarModoOperacion()
        {
            // The mode is read from the first serial row, so _lisCodigos must hold at least one
            // row at this point.
            var tipoOperacion = _oLinVenDetSeries._lisCodigos[0].DeterminarModoFuncionamiento();
            switch (tipoOperacion)
            {
                case LinVenDetSeries.eTipoFuncionamiento.DocumentoCompra:
                case LinVenDetSeries.eTipoFuncionamiento.DepositoCompra:
                    _lEsUnAbonoDeCompra = true;
                    break;
                default:
                    _lEsUnAbonoDeCompra = false;
                    break;
            }
        }
        #endregion

        //#################################################
        //Métodos privados
        //#################################################
        #region
        private void _RellenarSeries()
        {
            // A start that sorts after the end clears both pickers and their flags, and no serials
            // are generated; for example, start 'B10' with end 'A20'.
            if (ewtxtserieini._Codigo.CompareTo(ewtxtseriefin._Codigo) > 0)
            {
                ewtxtserieini._Codigo = string.Empty;
                _lSerieIni = false;
                ewtxtseriefin._Codigo = string.Empty;
                _lSerieFin = false;

                ActiveControl = mantegrid1._Grid;
                return;
            }

            // Fills the shared _lisCodigos from the typed range only, with automatic choice of the
            // minimum turned off.
            GeneradorSeries lSerie = new GeneradorSeries(_LinVenDetSeries._Lineas);
            lSerie._Lista = _LinVenDetSeries._lisCodigos;
            lSerie._SerieMinimaAutomatica = false;
            lSerie._SerieInicial = ewtxtserieini._Codigo;
            lSerie._SerieFinal = ewtxtseriefin._Codigo;

            lSerie._Series_Automaticas();

            Refresh();
            Comprobar_Series_Completas();
        }

        private void _Ajustar_Filtro()
        {
            string lcCondicionBrowser = _Establecer_Condiciones_Browsers();

            StringBuilder lcAuxiliarCondicion = new StringBuilder();
            // Collects the filled serials as SQL literals through DB.SQLString, separated by
            // commas; for example, A1 and B2 become the list placed inside SERIE NOT IN (...).
            foreach (var loSerie in _LinVenDetSeries._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)))
            {
                if (lcAuxiliarCondicion.Length > 0)
                {
                    lcAuxiliarCondicion.Append(",");
                }
                lcAuxiliarCondicion.Append(DB.SQLString(loSerie._Codigo.Trim(), 0, ' '));
            }

            if (lcAuxiliarCondicion.Length > 0)
            {
                // The exclusion is appended to a freshly built base filter each time, so it never
                // accumulates. With no filled serials, the previous conditions are left as they
                // were.
                String lcCondicion = lcCondicionBrowser + " AND SERIE NOT IN (" + lcAuxiliarCondicion + ")";
                _btBrowSeries._Condicion = ewtxtserieini._Browser_Condicion = ewtxtseriefin._Browser_Condicion = lcCondicion;
            }
        }

        protected override string _Establecer_Condiciones_Browsers()
        {
            string articulo = _LinVenDetSeries._Lineas._Articulo.ToString();
            // A non-blank _AlmacenOperaciones takes precedence over the line's own warehouse.
            string almacen = string.IsNullOrWhiteSpace(_LinVenDetSeries._AlmacenOperaciones) ? _LinVenDetSeries._Lineas._Almacen : _LinVenDetSeries._AlmacenOperaciones;
            string lcCondicionesBrowsersSeries = string.Empty;

            // Sale credits look for written-off serials (BAJA 'S'); every other case, including
            // purchase credits, looks for serials with an empty BAJA.
            if (_lEsUnAbono && !_lEsUnAbonoDeCompra)
            {
                lcCondicionesBrowsersSeries = ObtenerCondicionBrowsersParaSeriesDeBaja(articulo, almacen);
            }
            else
            {
                lcCondicionesBrowsersSeries = ObtenerCondicionesBrowsersParaSeriesDeAlta(articulo, almacen);
            }

            // Appends the optional SERIE IN list of permitted serials.
            lcCondicionesBrowsersSeries += _Establecer_Condiciones_Adicionales();

            return lcCondicionesBrowsersSeries;
        }

        private static string EscaparComillas(string valor)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal; null is
            // returned unchanged.
            return valor == null ? valor : valor.Replace("'", "''");
        }

        private string ObtenerCondicionesBrowsersParaSeriesDeAlta(string lcArticulo, string lcAlmacen)
        {
            var lcCondicionBrowser  = "BAJA = '' AND ARTICULO = '" + EscaparComillas(lcArticulo) + "' AND ALMACEN = '" + EscaparComillas(lcAlmacen) + "'";
            // Purchase credits are further limited to the line's provider, and the fragment is
            // stored for the automatic generator.
            if (_lEsUnAbonoDeCompra)
            {
                _cClausulaWhereAdicional = " AND PROVEEDOR = '" + EscaparComillas(Convert.ToString((object)_LinVenDetSeries._Lineas._Proveedor)) + "'";
                lcCondicionBrowser += _cClausulaWhereAdicional;
            }

            return lcCondicionBrowser;
        }

        private string ObtenerCondicionBrowsersParaSeriesDeBaja(string lcArticulo, string lcAlmacen)
        {
            var lcCondicionBrowser = "BAJA = 'S' AND ARTICULO = '" + EscaparComillas(lcArticulo) + "' AND ALMACEN = '" + EscaparComillas(lcAlmacen) + "'";

            // The client restriction applies unless wl_serasigcli is set or the line is a stock
            // document line. If reading _Cliente throws, the error is logged and the filter
            // continues without the client clause.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serasigcli", false)) && !(_LinVenDetSeries._Lineas is IDocStockLinea))
            {
                try
                {
                    _cClausulaWhereAdicional = " AND CLIENTE = '" + EscaparComillas(Convert.ToString((object)_LinVenDetSeries._Lineas._Cliente)) + "'";
                    lcCondicionBrowser += _cClausulaWhereAdicional;
                }
                catch (Exception lEx)
                {
                    DB.Registrar_Error(lEx);
                }
            }

            return lcCondicionBrowser;
        }



        private string _Establecer_Condiciones_Adicionales()
        {
            string lcAdicionales = "";
            List<string> listaPermitidos = new List<string>();

            // When the first row supplies a permitted list, every browser is confined to those
            // serials.
            if (_LinVenDetSeries._lisCodigos[0] != null &&
                _LinVenDetSeries._lisCodigos[0]._ObtenerListaPermitidos(ref listaPermitidos))
            {
                string loAuxiliar = string.Empty;
                foreach (string loSerie in listaPermitidos)
                {
                    if (!string.IsNullOrEmpty(loAuxiliar))
                        loAuxiliar += ",";

                    loAuxiliar += DB.SQLString(loSerie.TrimEnd(), 0, ' ');
                }

                lcAdicionales += " AND SERIE IN (" + loAuxiliar + ")";
            }
            return lcAdicionales;
        }
        private Boolean _GrabarSeries()
        {
            var unidadesRegistradas = _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));
            // The facturable state is set from the counts before the save.
            EvaluarFacturable(_nUnidadesDeseadas, unidadesRegistradas, _lFacturarSinSerie);

            // Filled serials get positions 1..n in ascending code order, while blank rows keep
            // their old positions. For example, codes C, A and a blank row become A=1 and C=2.
            var seriesRellenas = _LinVenDetSeries._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)).OrderBy(loEle => loEle._Codigo).ToList();
            int lnPosicion = 1;
            foreach (var item in seriesRellenas)
            { 
                _LinVenDetSeries._lisCodigos[_LinVenDetSeries._lisCodigos.IndexOf(item)]._Posicion = lnPosicion;
                lnPosicion++;
            }

            // The save result decides whether the accept handler lets the dialog close.
            return _LinVenDetSeries._Save();
        }

        private void _Addons_Cargar()
        {
            // Extensions are requested only when some are loaded globally and this form's
            // dictionary is still empty.
            if (!AddonsController.Instance.AddonsManager.HasAddonsLoaded())
            {
                return;
            }

            if (_Addons.Count > 0)
            {
                return;
            }

            AddonsController.Instance.Commands.CargarExtensionesSerieDocVenta(this);
        }

        private bool AddonsAsumenDecidirActualizarDocumentoOrigen(out bool permitir)
        {
            permitir = false;
            if (_Addons == null || !_Addons.Any())
            {
                return false;
            }

            // The first extension that claims the decision wins, and its answer goes out through
            // permitir. Exceptions are logged and the next extension is tried; the method returns
            // false when none claims it.
            foreach (var loExtensionKeyValuePair in _Addons)
            {
                try
                {
                    if (!(loExtensionKeyValuePair.Value is IExtensionesAddonsSerieDocVenta extension))
                    {
                        continue;
                    }

                    if (extension.AsumirPermitirActualizarDocumentoOrigen(_LinVenDetSeries._Lineas, out bool actualizar))
                    {
                        permitir = actualizar;
                        return true;
                    }
                }
                catch (Exception lEx)
                {
                    DB.Registrar_Error(lEx);
                    continue;
                }
            }

            return false;
        }
        #endregion

        //#################################################
        //Evento del formulario
        //#################################################
        #region
        private Boolean _Series_Introducidas()
        {
            // True when every desired serial is filled; it blocks range fills and tells the user
            // to delete serials first.
            var lbSeriesIntroducidas = (_nUnidadesDeseadas == _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo)));
            if (lbSeriesIntroducidas)
            {
                _MessageBox("No se pueden asignar nuevas series puesto que ya las tiene todas asignadas, borre las series que desea reasignar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return lbSeriesIntroducidas;
        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            var unidadesRegistradas = _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));
            // When the counts match, the form saves directly; setting DialogResult back to None
            // after a failed save keeps the dialog open.
            if (_nUnidadesDeseadas == unidadesRegistradas)
            {
                if (!_GrabarSeries())
                {
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                DialogResult dialogResult = DialogResult.None;

                // Fewer filled serials than needed asks whether to continue with some missing;
                // more asks whether to continue with the extras. Only Yes saves, and No keeps the
                // dialog open.
                if (_nUnidadesDeseadas > unidadesRegistradas)
                {
                    dialogResult = _MessageBox("No se han introducido todas las series. \n¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
                }
                else
                {
                    dialogResult = _MessageBox("No se han borrado todas las series sobrantes. \n¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
                }

                if (dialogResult == DialogResult.Yes)
                {
                    if (!_GrabarSeries())
                    {
                        DialogResult = DialogResult.None;
                    }
                }
                else
                {
                    DialogResult = DialogResult.None;
                }
            }
        }

        private void EvaluarFacturable(int tnUnidadesDeseadas, int tnUnidadesIntroducidas, bool tlFacturarSinSerie)
        {
            // Only TPV lines are touched: a count mismatch makes the line non-facturable unless
            // _lFacturarSinSerie allows it, and the document's facturable state is then
            // re-evaluated.
            if (_LinVenDetSeries._Lineas != null && _LinVenDetSeries._Lineas is obveVanLinTPV)
            {
                //Si el número de unidades es diferente y no se desea facturar se pone la línea como no facturable
                if (tnUnidadesDeseadas != tnUnidadesIntroducidas && !tlFacturarSinSerie)
                {
                    ((obveVanLinTPV)_LinVenDetSeries._Lineas)._LineaFacturable = false;
                }
                else
                {
                    ((obveVanLinTPV)_LinVenDetSeries._Lineas)._LineaFacturable = true;
                }

                ((obveVanLinTPV)_LinVenDetSeries._Lineas)._Evaluar_Documento_Facturable();
            }
        }

        private void ButtonBorrar_Click(object sender, EventArgs e)
        {
            // Deletes the row under the cursor, then shifts later positions down by one; for
            // example, deleting position 2 of 4 turns 3 and 4 into 2 and 3.
            var linea = _LinVenDetSeries._lisCodigos[mantegrid1._Grid.CurrentCell.RowIndex];
            int lnPosicion = linea._Posicion;
            linea._Delete();

            mantegrid1._Grid.Rows.Remove(mantegrid1._Grid.CurrentRow);

            _LinVenDetSeries._lisCodigos.Where(loSerie => loSerie._Posicion > lnPosicion).ToList().ForEach(loSerie => loSerie._Posicion--);

            // The data source is bound again so the grid redisplays the list after the removal.
            mantegrid1._Grid.DataSource = _LinVenDetSeries._lisCodigos;
            mantegrid1._Grid.Refresh();

            Comprobar_Series_Completas();
            Evaluar_Boton_Borrado_Activo();
        }

        private void ButtonAutomaticas_Click(object sender, EventArgs e)
        {
            GeneradorSeries lSerie = new GeneradorSeries(_LinVenDetSeries._Lineas);
            lSerie._Lista = _LinVenDetSeries._lisCodigos;
            // Automatic generation may choose the minimum serial itself, and it applies the same
            // provider or client clause as the browsers.
            lSerie._SerieMinimaAutomatica = true;
            lSerie._ClausulaWhereAdicional = _cClausulaWhereAdicional;

            lSerie._Series_Automaticas();

            mantegrid1._Grid.Refresh();

            // With the close box ticked, the form accepts at once, which saves when the counts
            // match and asks otherwise.
            if(ewchkCerrar.Checked)
            {
                this.btDocAceptar1.PerformClick();
            } else
            {
                _Ajustar_Filtro();
                _Pintar_Series(-1);
            }
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = DialogResult.None;
            dialogResult = DialogResult.Yes;

            // The confirmation is asked only when some serial is filled; with none filled, nothing
            // is lost and cancel does not ask.
            if (_LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo)) > 0)
            {
                dialogResult = _MessageBox("Se perderán todos los cambios.\n ¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
            }

            if (dialogResult == DialogResult.Yes)
            {
                // Confirmed cancel drops the in-memory rows and reloads them through _Load, then
                // recomputes the facturable state for the reloaded count.
                _LinVenDetSeries._lisCodigos.Clear();
                _LinVenDetSeries._Load();

                var unidadesRegistradas = _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));
                EvaluarFacturable(_nUnidadesDeseadas, unidadesRegistradas, _lFacturarSinSerie);
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }


        private void BtSeleccionMultiple_Click(object sender, EventArgs e)
        {
            bool lActualizarDocSeries = false;
            bool lActualizarDocSeriesPermitir = false;
            // An extension may decide whether the origin document's units are updated; if none
            // does, the multiple selection form's _ModificarUnidadesDocumentoOrigen decides.
            if (AddonsAsumenDecidirActualizarDocumentoOrigen(out bool lPermitir))
            {
                lActualizarDocSeries = true;
                lActualizarDocSeriesPermitir = lPermitir;
            }

            var frm = new frmSeleccionMultipleSeries(_LinVenDetSeries);
            // Cancel reloads the serials and rebinds the grid. On any other result, when units
            // were updated, the desired count, delete button and pending value are recomputed from
            // the line's units.
            if (frm.ShowDialog() == DialogResult.Cancel)
            {
                _LinVenDetSeries._lisCodigos.Clear();
                _LinVenDetSeries._Load();
                mantegrid1._Grid.DataSource = _LinVenDetSeries._lisCodigos;
            }
            else if ((!lActualizarDocSeries && frm._ModificarUnidadesDocumentoOrigen) || (lActualizarDocSeries && lActualizarDocSeriesPermitir))
            {
                _nUnidadesDeseadas = Math.Abs(Convert.ToInt32(_LinVenDetSeries._Lineas._Unidades));
                ewTxtUnidades1.Text = _nUnidadesDeseadas.ToString();
                Evaluar_Boton_Borrado_Activo();
                CalcularPendientes();
            }
            
            // The rows are repainted and the auto-accept check runs in every case, including after
            // a cancel.
            _Pintar_Series(-1);
            Comprobar_Series_Completas();
        }
        #endregion
    }
}
