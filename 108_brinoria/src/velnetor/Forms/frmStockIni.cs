/*
 * Edits the opening-stock document for one warehouse and date by wrapping a StockINI object,
 * binding the date and warehouse boxes to it and showing its lines in mantegridLinies. The grid
 * handlers keep edits in a working line (_elemntoEnEdicion) tracked by _nFilaEnEdicion and copy it
 * into _DocumentLineas only when the row is validated; deleting or cancelling resets that pair.
 * After binding and when controls are locked, lines with unit mismatches or regularisation are
 * tinted, given a tooltip and made read-only. Lines with a zero average cost are collected so cell
 * formatting paints them orange. Changing the warehouse reloads the document and refreshes stock,
 * and a new document's date is held at the fiscal-year start.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.functions;
using System.Drawing;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.formul;
using static brinoria.objetos.UserControls.Mantegrid;

namespace velnetor.Forms
{
    public partial class frmStockIni
        : FormDocumentStock
    {
        #region Attributes

        /// <summary>
        /// Objeto StockINI
        /// </summary>
        StockINI                       _oStockINI;

        /// <summary>
        /// Elemento completamente cargado de información extra de un artículo y que se está editando
        /// </summary>
        StockINI.ArticuloStockINI      _elemntoEnEdicion;
        /// <summary>
        /// Read once, when the form object is created, from the global "wd_periodoini"; it is the
        /// default date and the only date a new document may take.
        /// </summary>
        DateTime                       _dFechaInicial = System.Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
        /// <summary>
        /// -1 means no row is being edited; otherwise it is the grid row whose values are read from
        /// and written to _elemntoEnEdicion instead of _DocumentLineas.
        /// </summary>
        Int32                          _nFilaEnEdicion = -1;
        /// <summary>
        /// While true, RowDirtyStateNeeded leaves e.Response unchanged; only a false value makes it
        /// report the current cell's dirty state.
        /// </summary>
        Boolean                        _lrowScopeCommit = true;
        /// <summary>
        /// Rebuilt by ValidacionLineasSinCoste and scanned on every cell format, so its size adds
        /// to each grid repaint.
        /// </summary>
        List<StockINI.ArticuloStockINI> _lineasSinCoste = new List<StockINI.ArticuloStockINI>();
        /// <summary>
        /// Rebuilt by ValidacionLineasIncorrectas and replayed by _Bloquear_Controles so the error
        /// marks come back after locking.
        /// </summary>
        List<StockINI.ArticuloStockINI> _lineasIncorectas = new List<StockINI.ArticuloStockINI>();
        /// <summary>
        /// Tooltip for a mismatched line that uses series; ObtenerTextoError picks it when the line
        /// is not a regularisation.
        /// </summary>
        string DESCUADRE_SERIES = "Existe un descuadre entre las unidades de stock y las series incluidas en el stock inicial, " + Environment.NewLine + 
                                  "dicho descuadre puede producirse porque no se hayan informado series en todos los documentos del ejercicio anterior, " + Environment.NewLine + 
                                  "revise documentos para informar las series que corresponda y repita el cálculo de stock inicial";
        /// <summary>
        /// Tooltip for a mismatched line that does not use series, which is treated as a lot line.
        /// </summary>
        string DESCUADRE_LOTES = "Existe un descuadre entre las unidades de stock y los lotes incluidos en el stock inicial, " + Environment.NewLine + 
                                 "dicho descuadre puede producirse porque no se hayan informado lotes en todos los documentos del ejercicio anterior, " + Environment.NewLine + 
                                 "revise documentos para informar los lotes que corresponda y repita el cálculo de stock inicial";
        /// <summary>
        /// Tooltip for regularisation lines; it takes priority over both mismatch texts.
        /// </summary>
        string REGULARI_SERIES = "Registro no modificable porque el proceso de actualización de stock inicial ejecutado desde inventario ha marcado de baja alguna serie.";
        #endregion
        #region enumerates

        #region Columnas grid
        /// <summary>
        /// Columnas del grid principal
        /// </summary>
        public enum bde { Articulo, Definicion, Talla, Color, Cajas, Peso, Unidades, PMStock, PMCompra, UltimoCoste }
        #endregion

        #endregion

        #region Constructores

        /// <summary>
        /// Contructor
        /// </summary>
        public frmStockIni()
        {
            // Si estamos en una empresa consolidada mostramos aviso y la opción no estará disponible
            if( !Convert.ToBoolean( brinoria.global.EW_GLOBAL._GetVariable( "wl_normal" ) ) )
            {
                // The form closes before InitializeComponent runs, so no controls exist and
                // _oStockINI stays null for this instance.
                FUNCTIONS._MessageBox( "En una empresa consolidada no se puede entrar Stock inicial."  + Environment.NewLine + Environment.NewLine + 
                                       "Opción no disponible." , "Stock inicial", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Close();
                return;
            }

            // Inicializamos componentes
            InitializeComponent();
            // A blank document has no warehouse or date, so _Inicializar_Form takes the
            // new-document branch.
            StockINI     documento = new StockINI();

            _Inicializar_Form(documento);            
        }


        /// <summary>
        /// Constructor con documento
        /// </summary>
        /// <param name="toDocumento">Documento</param>
        public frmStockIni(StockINI toDocumento)
        {
            // Si estamos en una empresa consolidada mostramos aviso y la opción no estará disponible
            if( !Convert.ToBoolean( brinoria.global.EW_GLOBAL._GetVariable( "wl_normal" ) ) )
            {
                // Same early exit as the parameterless constructor, but the message goes through
                // the passed document.
                toDocumento._MessageBoxDoc("En una empresa consolidada no se puede entrar Stock inicial."  + Environment.NewLine + Environment.NewLine + 
                                           "Opción no disponible." , "Stock inicial", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Close();
                return;
            }

            // Inicializamos componentes
            InitializeComponent();

            _Inicializar_Form(toDocumento);
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Borrado del documento, siempre preguntando
        /// </summary>
        /// <param name="llPreguntar">Preguntar</param>
        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            // The caller's argument is ignored and true is always passed, so deleting this
            // document always asks for confirmation.
            base._Borrar_Documento(true);
        }

        /// <summary>
        /// Runs after the base form is shown, when txtAlmacen's read-only state is already set.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // When the document's _llAlmacen flag is false and the box is editable and still
            // empty, the document's _lcAlmacen code is proposed as the warehouse.
            if (!_oStockINI._llAlmacen && !txtAlmacen._ReadOnly && string.IsNullOrWhiteSpace(txtAlmacen._Codigo))
                txtAlmacen._Codigo = _oStockINI._lcAlmacen;
        }

        /// <summary>
        /// Inicialización del formulario
        /// </summary>
        /// <param name="toDocumento">Documento</param>
        void _Inicializar_Form(StockINI toDocumento)
        {
        // Screen key for this form; InitializeComponent sets the same value.
        _Pantalla = "STOCKINI";
            // Kept in _oStockINI because every handler below reads the document through this field
            // rather than through the base document.
            _oStockINI = toDocumento;

            // The base stock-unit and stock-weight boxes are hidden on this form.
            this.ewlabelStock.Visible = false;
            this.txtStock.Visible = false;
            
            this.ewlabelStockPeso.Visible = false;
            this.txtStockPeso.Visible = false;

            // Both flags are set before _Constructor_Base so the base form can read them while it
            // builds its buttons.
            _Mostrar_Boton_Incluir_ArticulosA0 = true;
            _Mostrar_Boton_Lectura_Automatica = true;

            // Constructor base
            _Constructor_Base(toDocumento);
            // An existing document needs both a warehouse and a date; the key dictionary is built
            // from those two plus the company and passed to _Refrescar_Controles.
            if (!string.IsNullOrWhiteSpace(toDocumento._Almacen) && toDocumento._Fecha.HasValue)
            {
                Dictionary<string, object> toClaves = new Dictionary<string, object>
                {
                    {"EMPRESA",_oStockINI._Empresa},
                    {"ALMACEN",_oStockINI._Almacen},
                    {"FECHA",_oStockINI._Fecha.Value.Date}
                };
                // The document is loaded first, and only then checked for emptiness; an empty load
                // falls back to a new document.
                _oStockINI._Load();
                if (_oStockINI._Documento_Vacio())
                {
                    // Documento nuevo
                    _Nuevo_Documento();
                }
                else
                {
                    // Flags bad lines before controls are refreshed; any line with no bound grid
                    // row yet is skipped by MarcarErrorFila, but it stays in _lineasIncorectas for
                    // later replay.
                    ValidacionLineasIncorrectas();

                    // Refresca controles
                    _Refrescar_Controles(toClaves);
                }
            }
            else
                // Documento nuevo
                _Nuevo_Documento();

            // The valuation help button appears only when _llNuevoCalculo is true, the same flag
            // that enables cost-colour checks and cost-column locking.
            this.btInfoValoracion.Visible = _llNuevoCalculo;
            this.btInfoValoracion._TextoInformacion = this.BotonInfoValoracionDocumentosStock();
        }

        /// <summary>
        /// Builds the title and paragraphs shown by btInfoValoracion, explaining how P.M. Stock and
        /// P.M. Compra are proposed and why zero-cost lines turn orange.
        /// </summary>
        TextoInformacion BotonInfoValoracionDocumentosStock()
        {
            TextoInformacion objResultado = new TextoInformacion();
            objResultado._Titulo = "Valoración de movimientos de stock inicial";
            List<string> lstTexto = new List<string>();
            lstTexto.Add("El stock inicial es el primer movimiento de stock en el ejercicio, es un reflejo del stock final del ejercicio anterior.");
            lstTexto.Add("En cada línea de detalle, al añadir un artículo se informa el P.M. Stock y P.M. Compra del artículo a fecha fin del ejercicio anterior según almacén. ");
            lstTexto.Add("Tener en cuenta que las columnas P.M. Stock y P.M. Compra son modificables manualmente en el caso de no querer valorar el movimiento con ninguno de los valores que se proponen por defecto.");
            lstTexto.Add("Si los artículos trabajan con tallas y colores, se informará el valor indicado, pero teniendo en cuenta la combinación de talla y color que tenga informada la línea.");
            lstTexto.Add("Si los artículos trabajan con series o lotes con costes específicos el valor de P.M. Stock en el documento será una media del coste de las series o lotes asignados en el documento.");
            lstTexto.Add("¡IMPORTANTE! Para un correcto cálculo de precios medios es necesario valorar las líneas del documento. Aquellas líneas en las que P.M. Stock o P.M. Compra sea 0 aparecerán resaltadas con color de fondo naranja. ");

            objResultado._TextoParrafos = lstTexto;
            return objResultado;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Runs _CambioAlmacen once so any warehouse already in the box loads its document, then
        /// hooks the grid events and subscribes the form to the document.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // Lets the warehouse box be left empty without the control raising an empty-value
            // error.
            this.txtAlmacen._Control_Valor_Vacio = false;
            this.mantegridLinies._Grid.CellEnter      += this._Grid_CellEnter;
            this.mantegridLinies._Grid.CellFormatting += this._Grid_CellFormatting;

            this._CambioAlmacen();
            _oStockINI.Subscribe(this);
        }

        void _Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (_lineasSinCoste.Any())
            {
                foreach (var linea in _lineasSinCoste)
                {
                    if (((StockINI.ArticuloStockINI)mantegridLinies._Grid.Rows[e.RowIndex].DataBoundItem)._Linea == linea._Linea)
                    {
                        e.CellStyle.BackColor = System.Drawing.Color.FromArgb(255, 181, 0);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// When _llNuevoCalculo is true, entering a cost column first makes it editable, then locks
        /// it again for lines that use series, or lots when _lcoste_lote is true, as long as units
        /// are not zero. Example: a series line with 5 units gets a read-only cost cell, but the
        /// same line with 0 units stays editable.
        /// </summary>
        void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_llNuevoCalculo)
            {
                // The null check lets this run before _Configurar_Documento_Columnas_Grid has
                // added the cost columns.
                if (mantegridLinies._Grid.Columns[bde.PMStock.ToString()] != null)
                {
                    if (mantegridLinies._Grid.Columns[bde.PMStock.ToString()].Index == e.ColumnIndex)
                    {
                        IDocStockLinea linea = (IDocStockLinea)mantegridLinies._Grid.CurrentRow.DataBoundItem;
                        mantegridLinies._Grid.Columns[bde.PMStock.ToString()].ReadOnly = false;
                        if (((linea._UsaLotes) && (_lcoste_lote)) || (linea._UsaSeries))
                        {
                            if (linea._Unidades != 0)
                                mantegridLinies._Grid.Columns[bde.PMStock.ToString()].ReadOnly = true;
                        }
                    }
                }
                // Same rule as P.M. Stock, applied to the P.M. Compra column.
                if (mantegridLinies._Grid.Columns[bde.PMCompra.ToString()] != null)
                {
                    if (mantegridLinies._Grid.Columns[bde.PMCompra.ToString()].Index == e.ColumnIndex)
                    {
                        IDocStockLinea linea = (IDocStockLinea)mantegridLinies._Grid.CurrentRow.DataBoundItem;
                        mantegridLinies._Grid.Columns[bde.PMCompra.ToString()].ReadOnly = false;
                        if (((linea._UsaLotes) && (_lcoste_lote)) || (linea._UsaSeries))
                        {
                            if (linea._Unidades != 0)
                                mantegridLinies._Grid.Columns[bde.PMCompra.ToString()].ReadOnly = true;
                        }
                    }
                }
                // Same rule again, applied to the last-cost column.
                if (mantegridLinies._Grid.Columns[bde.UltimoCoste.ToString()] != null)
                {
                    if (mantegridLinies._Grid.Columns[bde.UltimoCoste.ToString()].Index == e.ColumnIndex)
                    {
                        IDocStockLinea linea = (IDocStockLinea)mantegridLinies._Grid.CurrentRow.DataBoundItem;
                        mantegridLinies._Grid.Columns[bde.UltimoCoste.ToString()].ReadOnly = false;
                        if (((linea._UsaLotes) && (_lcoste_lote)) || (linea._UsaSeries))
                        {
                            if (linea._Unidades != 0)
                                mantegridLinies._Grid.Columns[bde.UltimoCoste.ToString()].ReadOnly = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evento del código cambiado del txt Almacén
        /// </summary>
        void Evento_txtAlmacenCodigoCambiado()
        {
            // Raised by txtAlmacen when its code changes; the subscription is made in
            // InitializeComponent.
            _CambioAlmacen();
        }

        /// <summary>
        /// The comparison is made before _Cargar_Documento so it reflects the warehouse held before
        /// the reload. An empty code skips loading but still refreshes stock if it differs from the
        /// document's warehouse.
        /// </summary>
        void _CambioAlmacen()
        {
            bool lAlmacenDiferente = _oStockINI._Almacen != txtAlmacen._Codigo;
            if (!string.IsNullOrWhiteSpace(txtAlmacen._Codigo))
            {
                // Carga documento
                _Cargar_Documento(false);
            }
            if (lAlmacenDiferente)
            {
                // Refresca stock
                _Refrescar_Stock();
            }
        }

        /// <summary>
        /// Moves focus to the lines only once a warehouse has been typed, so leaving an empty box
        /// does not skip into the grid.
        /// </summary>
        void _Pasar_Foco_Grid()
        {
            if (!string.IsNullOrWhiteSpace(this.txtAlmacen._GetTextBox().Text))
                mantegridLinies._Grid.Focus();
        }

        /// <summary>
        /// Evento de texto almacén perder foco
        /// </summary>
        /// <param name="sender">control</param>
        /// <param name="e">Argumento</param>
        void Evento_txtAlmacenLeave(object sender, EventArgs e)
        {
            _Pasar_Foco_Grid();
        }

        /// <summary>
        /// Adds the three cost columns after the base columns. They are named from bde so lookups
        /// such as bde.PMStock.ToString() in _Grid_CellEnter and in locking find them, and
        /// DataPropertyName binds each one to the line property.
        /// </summary>
        protected override void _Configurar_Documento_Columnas_Grid()
        {
            base._Configurar_Documento_Columnas_Grid();

            //PMStock
            using (DataGridViewNumericUpDownColumn numericUpDownColumn = new DataGridViewNumericUpDownColumn())
            {
                numericUpDownColumn.Name = bde.PMStock.ToString();
                numericUpDownColumn.HeaderText = "P.M. Stock";
                numericUpDownColumn.Width = _AnchoColumnaNumerica;
                numericUpDownColumn.DataPropertyName = "_PMStock";
                numericUpDownColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridLinies._Grid.Columns.Add(numericUpDownColumn);
                // Applies the price mask to the column, so cost cells show the same format as
                // other prices.
                NumeriUpDownColProperties(numericUpDownColumn, _MascaraPrecio);
            }

            //PMCompra
            using (DataGridViewNumericUpDownColumn Column = new DataGridViewNumericUpDownColumn())
            {
                Column.Name = bde.PMCompra.ToString();
                Column.HeaderText = "P.M. Compra";
                Column.Width = _AnchoColumnaNumerica;
                Column.DataPropertyName = "_PMCompra";
                Column.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridLinies._Grid.Columns.Add(Column);
                NumeriUpDownColProperties(Column, _MascaraPrecio);
            }

            //Último coste
            using (DataGridViewNumericUpDownColumn Column = new DataGridViewNumericUpDownColumn())
            {
                Column.Name = bde.UltimoCoste.ToString();
                Column.HeaderText = "Último Coste";
                Column.Width = _AnchoColumnaNumerica;
                Column.DataPropertyName = "_UltimoCoste";
                Column.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridLinies._Grid.Columns.Add(Column);
                NumeriUpDownColProperties(Column, _MascaraPrecio);
            }
        }

        /// <summary>
        /// Removes the line at the deleted row's index only when that index exists in
        /// _DocumentLineas; a row still being inserted has no stored line. If that row was being
        /// edited, the working state is cleared.
        /// </summary>
        private void EventoDeGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Index < _oStockINI._DocumentLineas.Count)
            {
                _oStockINI._DocumentLineas.RemoveAt(e.Row.Index);
            }
            if (e.Row.Index == _nFilaEnEdicion)
            {
                _nFilaEnEdicion = -1;
                _elemntoEnEdicion = null;
            }
        }

        /// <summary>
        /// When the cancelled row is the last data row (Rows.Count - 2, before the new-row
        /// placeholder) and has no stored line yet, a fresh empty line is kept so the row can be
        /// edited again. Example: 3 stored lines and 5 grid rows make row 3 match both tests.
        /// </summary>
        private void EventoDeGrid_CancelRowEdit(object sender, QuestionEventArgs e)
        {
            if (_nFilaEnEdicion == mantegridLinies._Grid.Rows.Count - 2 && //* Estábamos editando la última fila
                _nFilaEnEdicion == _oStockINI._DocumentLineas.Count) //* La lista de datos es un elemento menor
            {
                _elemntoEnEdicion = new StockINI.ArticuloStockINI(); //* Recuperar última línea
                return;
            }

            _elemntoEnEdicion = null;
            _nFilaEnEdicion = -1;
        }

        /// <summary>
        /// Reports the current cell's dirty state only when row-scope commit is off.
        /// </summary>
        private void EventoDeGrid_RowDirtyStateNeeded(object sender, QuestionEventArgs e)
        {
            if (!_lrowScopeCommit)
            {
                e.Response = mantegridLinies._Grid.IsCurrentCellDirty;
            }
        }

        /// <summary>
        /// Example of the insert case: with 3 stored lines and 5 grid rows, validating row 3 (3
        /// &gt;= 3 and 3 != 4) appends the working line; row 4 is the placeholder and is excluded.
        /// </summary>
        private void EventoDeGrid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            /*
             * Si la nueva posible posición no supera el tamaño añadimos el objeto en edición
             */
            if (e.RowIndex >= _oStockINI._DocumentLineas.Count && e.RowIndex != mantegridLinies._Grid.Rows.Count - 1)//* Fila siendo insertada
            {
                // The working line object itself is appended, and the reference is then dropped so
                // the next edit starts from a new one.
                _oStockINI._DocumentLineas.Add(_elemntoEnEdicion);

                _elemntoEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
            /*
             * Si la fila existía la actualizamos en posición
             */
            else if (_elemntoEnEdicion != null && e.RowIndex < _oStockINI._DocumentLineas.Count)
            {
                // Replaces the stored line with the edited copy, so edits reach the document only
                // at validation.
                _oStockINI._DocumentLineas[e.RowIndex] = _elemntoEnEdicion;

                _elemntoEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
            /*
             * Hemos perdido el foco
             */
            else if (mantegridLinies._Grid.ContainsFocus)
            {
                _elemntoEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
        }

        /// <summary>
        /// Starts an empty working line for the row the grid is adding, which is at index
        /// Rows.Count - 1.
        /// </summary>
        private void EventoDeGrid_NewRowNeeded(object sender, DataGridViewRowEventArgs e)
        {
            _elemntoEnEdicion = new StockINI.ArticuloStockINI();
            _nFilaEnEdicion = mantegridLinies._Grid.Rows.Count - 1;
        }

        /// <summary>
        /// Evento de cuando pasan valor de una celda
        /// </summary>
        /// <param name="sender">control</param>
        /// <param name="e">argumentos</param>
        private void EventoDeGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Stored rows are cloned on the first pushed value, so later pushes and
            // CellValueNeeded see the edited copy while the stored line stays unchanged until
            // RowValidated. New rows write into the line made by NewRowNeeded.
            StockINI.ArticuloStockINI linea = null;
            /*
             * Si no es una operación de añadir fila no puede modificar el propio objeto lista siendo editado en el grid
             */
            if (e.RowIndex < _oStockINI._DocumentLineas.Count)
            {
                if (_elemntoEnEdicion == null)
                    _elemntoEnEdicion = (_oStockINI._DocumentLineas[e.RowIndex].Clone() as StockINI.ArticuloStockINI);
                linea = _elemntoEnEdicion;
                _nFilaEnEdicion = e.RowIndex;
            }
            else
            {
                linea = _elemntoEnEdicion;
            }
            // A value that is not a string becomes null, which Convert.ToDecimal turns into 0.
            // Text that is not a number makes the numeric cases throw FormatException, and the
            // current culture decides the decimal separator.
            string valor = e.Value as string;

            // Dispatch is by column Name matched against line property names; a column with any
            // other name is ignored.
            switch (mantegridLinies._Grid.Columns[e.ColumnIndex].Name)
            {
                case "_Articulo":
                    linea._Articulo = valor;
                    break;
                case "_NombreArticulo":
                    linea._NombreArticulo = valor;
                    break;
                case "_Talla":
                    linea._Talla = valor;
                    break;
                case "_Color":
                    linea._Color = valor;
                    break;
                case "_Cajas":
                    linea._Cajas = Convert.ToDecimal(valor);
                    break;
                case "_Peso":
                    linea._Peso = Convert.ToDecimal(valor);
                    break;
                case "_Unidades":
                    linea._Unidades = Convert.ToDecimal(valor);
                    break;
                case "_PMStock":
                    linea._PMStock = Convert.ToDecimal(valor);
                    break;
                case "_PMCompra":
                    // Unlike the other cases, the P.M. Compra and last-cost cases also write the
                    // converted decimal back to e.Value.
                    e.Value = linea._PMCompra = Convert.ToDecimal(valor);
                    break;
                case "_UltimoCoste":
                    e.Value = linea._UltimoCoste = Convert.ToDecimal(valor);
                    break;
            }
        }

        private void EventoDeGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // An index equal to RowCount has no line behind it, so the handler returns without a
            // value.
            if (e.RowIndex == mantegridLinies._Grid.RowCount)//Fila siendo insertada
                return;

            StockINI.ArticuloStockINI linea = null;

            // The row being edited is served from the working copy, so values typed but not yet
            // validated are shown.
            if (e.RowIndex == _nFilaEnEdicion)//Pedido de recuperación de fila en edición
            {
                linea = _elemntoEnEdicion;
            }
            else
            {
                linea = _oStockINI._DocumentLineas[e.RowIndex];
            }

            switch (mantegridLinies._Grid.Columns[e.ColumnIndex].Name)
            {
                case "_Articulo":
                    e.Value = linea._Articulo;
                    break;
                case "_NombreArticulo":
                    e.Value = linea._NombreArticulo;
                    break;
                case "_Talla":
                    e.Value = linea._Talla;
                    break;
                case "_Color":
                    e.Value = linea._Color;
                    break;
                case "_Cajas":
                    e.Value = linea._Cajas;
                    break;
                case "_Peso":
                    e.Value = linea._Peso;
                    break;
                case "_Unidades":
                    e.Value = linea._Unidades;
                    break;
                case "_PMStock":
                    e.Value = linea._PMStock;
                    break;
                case "_PMCompra":
                    e.Value = linea._PMCompra;
                    break;
                case "_UltimoCoste":
                    e.Value = linea._UltimoCoste;
                    break;
            }
        }

        /// <summary>
        /// Refresca controles
        /// </summary>
        /// <param name="toClaves">Claves</param>
        protected override void _Refrescar_Controles(Dictionary<string, object> toClaves = null)
        {
            // Base
            base._Refrescar_Controles(toClaves);

            txtAlmacen._Codigo = "";

            if (toClaves == null)
            {
                txtFecha.Value = _dFechaInicial;
                return;
            }

            //La fecha siempre será la del inicio del ejercicio
            txtFecha.Value = Convert.ToDateTime(toClaves["FECHA"]);

            txtAlmacen._Codigo = toClaves["ALMACEN"].ToString();
        }

        /// <summary>
        /// Método para realizar el Binding contra el objeto origen de datos
        /// </summary>
        protected override void _Binding()
        {
            // Base
            base._Binding();

            // Fecha
            txtFecha.DataBindings.Clear();
            // The date binding is removed and the value reset before rebinding to _Fecha, and the
            // new binding writes back only when the control is validated.
            txtFecha.Value = _dFechaInicial;
            txtFecha.DataBindings.Add("Value", _oStockINI, "_Fecha", true, DataSourceUpdateMode.OnValidation);

            // AlmacÈn
            if (txtAlmacen.DataBindings["_Codigo"] != null)
                txtAlmacen.DataBindings[0].ReadValue();
            else
                txtAlmacen.DataBindings.Add("_Codigo", _oStockINI, "_Almacen", true);

            // Rows must be bound before the two validations below run, because both find rows
            // through DataBoundItem.
            mantegridLinies._Grid.DataSource = _oStockINI._DocumentLineas;
            ValidacionLineasIncorrectas();
            ValidacionLineasSinCoste();

            // Navegación
            btNavegacion._Navegacion = _oStockINI._Navegacion;
        }

        /// <summary>
        /// Collects lines whose units do not match their series or lots (__UnidadesCorrectas false)
        /// and regularisation lines, then marks each one's row.
        /// </summary>
        private void ValidacionLineasIncorrectas()
        {
            this._lineasIncorectas.Clear();
            this._lineasIncorectas = this._oStockINI._Lineas.Where(l => !l.__UnidadesCorrectas() || l._Regularizacion).ToList();
            if (this._lineasIncorectas.Any())
            {
                this._lineasIncorectas.ForEach(l => MarcarErrorFila(l));
            }
        }

        /// <summary>
        /// Tints the row, makes it read-only and sets the same explanatory tooltip on every cell; a
        /// line with no bound row is skipped.
        /// </summary>
        private void MarcarErrorFila(StockINI.ArticuloStockINI linea)
        {
            int iIndice = this.ObtenerIndiceFila(linea);
            if (iIndice < 0)
                return;

            this.mantegridLinies._Grid.Rows[iIndice].DefaultCellStyle.BackColor = Color.FromArgb(255, 234, 234);
            this.mantegridLinies._Grid.Rows[iIndice].ReadOnly = true;
            string sTooltip = this.ObtenerTextoError(linea);

            foreach (DataGridViewCell cell in this.mantegridLinies._Grid.Rows[iIndice].Cells)
            {
                cell.ToolTipText = sTooltip;
            }
        }

        /// <summary>
        /// Regularisation wins over the mismatch texts. Example: a regularisation line that uses
        /// series gets REGULARI_SERIES, while a mismatched series line that is not a regularisation
        /// gets DESCUADRE_SERIES.
        /// </summary>
        private string ObtenerTextoError(StockINI.ArticuloStockINI linea)
        {
            string sResult = this.REGULARI_SERIES;
            if (!linea._Regularizacion)
                sResult = linea._UsaSeries ? this.DESCUADRE_SERIES : this.DESCUADRE_LOTES; 

            return sResult;
        }

        /// <summary>
        /// Linear search comparing each row's bound item with Equals; returns -1 when no row holds
        /// the line.
        /// </summary>
        private int ObtenerIndiceFila(StockINI.ArticuloStockINI linea)
        {
            foreach (DataGridViewRow row in this.mantegridLinies._Grid.Rows)
            {
                if (row.DataBoundItem.Equals(linea))
                    return row.Index;
            }

            return -1;
        }

        /// <summary>
        /// Every row's background is reset to the grid's colour, which also removes the error tint
        /// set by MarcarErrorFila; _Bloquear_Controles applies it again.
        /// </summary>
        private void ValidacionLineasSinCoste()
        {
            if (this._llNuevoCalculo)
            {
                for (int i = 0; i < this.mantegridLinies._Grid.Rows.Count; i++)
                {
                    mantegridLinies._Grid.Rows[i].DefaultCellStyle.BackColor = mantegridLinies.BackColor;
                }

                this._lineasSinCoste.Clear();
                // Lines with an article and either P.M. Compra or P.M. Stock at zero are listed.
                // Example: an article with P.M. Compra 0 and P.M. Stock 12 is included, but an
                // empty line with both at zero is not.
                this._lineasSinCoste = this._oStockINI._Lineas.Where(l => (l._PMCompra == decimal.Zero || l._PMStock == decimal.Zero) && !string.IsNullOrWhiteSpace(l._Articulo)).ToList();
            }
        }

        private void MarcarFilaSinCoste(StockINI.ArticuloStockINI linea)
        {
            int iIndice = this.ObtenerIndiceFila(linea);
            if (iIndice < 0)
                return;

            this.mantegridLinies._Grid.Rows[iIndice].DefaultCellStyle.BackColor = Color.FromArgb(255, 181, 0);
        }
        #endregion

        #region Overrides

        /// <summary>
        /// The warehouse is not covered by the base properties, so it is copied from the box after
        /// they load.
        /// </summary>
        protected override void _Cargar_Propiedades_Documento()
        {
            base._Cargar_Propiedades_Documento();
            _oStockINI._Almacen = txtAlmacen._Codigo;
        }

        protected override void _Bloquear_Controles_Especificos(bool tlEnabled, bool tlBloqueado)
        {
            base._Bloquear_Controles_Especificos(tlEnabled, tlBloqueado);

            // The date is editable only when neither flag is set, and the warehouse becomes
            // read-only when either flag is set.
            txtFecha.Enabled = !tlEnabled && !tlBloqueado;
            txtAlmacen._ReadOnly = tlEnabled || tlBloqueado;

            // When the wl_torbetro flag is set, the three cost columns are locked here.
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                mantegridLinies._Grid.Columns[bde.PMStock.ToString()].ReadOnly = true;
                mantegridLinies._Grid.Columns[bde.PMCompra.ToString()].ReadOnly = true;
                mantegridLinies._Grid.Columns[bde.UltimoCoste.ToString()].ReadOnly = true;
            }

            // Rebuilds the zero-cost list so cell formatting matches the state after locking.
            this.ValidacionLineasSinCoste();
            
        }

        protected override void _Bloquear_Controles()
        {
            // Error rows are marked again after the base lock, which may reset row styles.
            base._Bloquear_Controles();
            if (this._lineasIncorectas.Any())
            {
                this._lineasIncorectas.ForEach(l => MarcarErrorFila(l));
            }
        }

        protected internal override void _Refrescar_Stock()
        {
            base._Refrescar_Stock();

            // After the base stock refresh, the zero-cost list is rebuilt so the orange rows stay
            // current.
            this.ValidacionLineasSinCoste();
        }
        #region ultimo registro o documento al que entro
        /// <summary>
        /// Stores the warehouse and date as one key joined by "|"; a null date adds no text after
        /// the separator.
        /// </summary>
        protected override void ActualizarUltimoCodigoCargado()
        {
            string parametros = this._oDocumento._Almacen + 
                "|" +
                this._oDocumento._Fecha;

            this.UltimoCodigoDocumento = parametros;
        }

       
        #endregion
        #region InitFromIs
        /// <summary>
        /// Expects one parameter: the warehouse code at a fixed width taken from the field-length
        /// dictionary, followed by the date text. With a width of 3, a string shorter than 11
        /// characters is ignored. Date text that cannot be parsed throws, and true is returned in
        /// every other case.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            if (taParams != null && taParams.Length == 1)
            {
                string lcParams = taParams[0].ToString();
                string lcAlmacen = string.Empty;
                string lcFecha = string.Empty;
                int lnLenAlmacen = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_almacen));
                if (lcParams.Length >= lnLenAlmacen + 8)
                {
                    lcAlmacen = lcParams.Substring(0, lnLenAlmacen);
                    lcFecha = lcParams.Substring(lnLenAlmacen);
                    txtFecha.Value = Convert.ToDateTime(lcFecha);
                    txtAlmacen._Codigo = lcAlmacen;
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Acts only when the date moves away from the fiscal-year start. A loaded document with a
        /// warehouse only warns and keeps the date. Without a document the date is reset, which
        /// raises this event again, but the value then equals _dFechaInicial and nothing more
        /// happens.
        /// </summary>
        private void Evento_FechaValueChanged(object sender, EventArgs e)
        {
            //Validación solo para documentos no vacíos
            if (txtFecha.Value != _dFechaInicial)
            {
                //Documento con datos, pero guardado en otra fecha
                if (_EstadoDocumento == EstadosDocumento.HayDocumento && !string.IsNullOrWhiteSpace(txtAlmacen._Codigo))
                {
                    FUNCTIONS._MessageBox("El movimiento de stock inicial tiene fecha diferente a la fecha inicio de ejercicio. " + Environment.NewLine +
                         "Para registrar ajustes de stock en otra fecha, utilice la opción de regularización. Revise los datos de stock.\u00A0",
                         "Stock inicial", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                //Deja dejado fecha antes de cargar un documento, se genera uno nuevo diferente a la fecha inicio de ejercicio
                if (_EstadoDocumento != EstadosDocumento.HayDocumento)
                {
                    FUNCTIONS._MessageBox("El movimiento de stock inicial debe crearse a fecha inicio de ejercicio. " + Environment.NewLine +
                                          "Para registrar ajustes de stock en otra fecha, utilice la opción de regularización.",
                                          "Stock inicial", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtFecha.Value = _dFechaInicial;
                }
            }
        }

        #endregion

        #region Código generado por el Diseñador de Windows Forms
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on explicit disposal, then lets the base form
            // release its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        brinoria.objetos.ewlabel ewlabel1;
        brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        brinoria.objetos.ewlabel ewlabel2;
        /// <summary>
        /// Necesario para admitir el Diseñador.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Arreglar método InitializeComponent para modificar el contenido
        /// con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStockIni));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.ewpanel1.SuspendLayout();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btManteFicticio
            // 
            this._btManteFicticio._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btManteFicticio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btManteFicticio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btManteFicticio.FlatAppearance.BorderSize = 0;
            // 
            // btBrowArticulo
            // 
            this.btBrowArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowArticulo._PropiedadesDeEstilos._ColorTransparenteImagen = System.Drawing.Color.White;
            this.btBrowArticulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowArticulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowArticulo._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this.btBrowArticulo.FlatAppearance.BorderSize = 0;
            // 
            // btManteArticulo
            // 
            this.btManteArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btManteArticulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteArticulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteArticulo.FlatAppearance.BorderSize = 0;
            // 
            // txtStock
            // 
            this.txtStock._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtStock._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtStock.Location = new System.Drawing.Point(883, 13);
            // 
            // ewlabelStock
            // 
            this.ewlabelStock.Location = new System.Drawing.Point(836, 17);
            // 
            // txtStockPeso
            // 
            this.txtStockPeso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtStockPeso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtStockPeso.Location = new System.Drawing.Point(883, 45);
            // 
            // ewlabelStockPeso
            // 
            this.ewlabelStockPeso.Location = new System.Drawing.Point(802, 47);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Size = new System.Drawing.Size(994, 438);
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNuevo.FlatAppearance.BorderSize = 0;
            this.toolTipDoc.SetToolTip(this.btNuevo, "Nuevo documento");
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.FlatAppearance.BorderSize = 0;
            this.toolTipDoc.SetToolTip(this.btBorrar, "Borrar documento");
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir.FlatAppearance.BorderSize = 0;
            this.toolTipDoc.SetToolTip(this.btImprimir, "Imprimir el documento");
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.toolTipDoc.SetToolTip(this.btSalir, "Salir del documento");
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(994, 58);
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(996, 60);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.ewlabel1);
            this.ewPanelContenido.Controls.Add(this.txtAlmacen);
            this.ewPanelContenido.Size = new System.Drawing.Size(994, 58);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtAlmacen, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel1, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelStock, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStock, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelStockPeso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStockPeso, 0);
            // 
            // lbEnUso
            // 
            this.lbEnUso.Location = new System.Drawing.Point(702, 13);
            // 
            // txtFecha
            // 
            this.txtFecha.Location = new System.Drawing.Point(58, 16);
            this.txtFecha.ValueChanged += new System.EventHandler(this.Evento_FechaValueChanged);
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point(8, 20);
            // 
            // mantegridLinies
            // 
            this.mantegridLinies.Location = new System.Drawing.Point(3, 3);
            this.mantegridLinies.Size = new System.Drawing.Size(990, 444);
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Location = new System.Drawing.Point(8, 156);
            this.ewpanelLineas.Size = new System.Drawing.Size(996, 449);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(994, 447);
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(229, 20);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(60, 17);
            this.ewlabel1.TabIndex = 14;
            this.ewlabel1.Text = "Almacén:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(8, 611);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(998, 17);
            this.ewlabel2.TabIndex = 78;
            this.ewlabel2.Text = "Después de introducir o modificar un documento de stock inicial, no olvide realiza" +
    "r un recálculo de stock. El stock inicial se considera como el primer movimiento" +
    " del día.";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 294;
            this.txtAlmacen._AnchoCombo = 0;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacen._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacen._Browser_Clave = "CODIGO";
            this.txtAlmacen._Browser_Database = "GESTION";
            this.txtAlmacen._Browser_Tabla = "ALMACEN";
            this.txtAlmacen._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacen._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacen._CaracterAncho = ' ';
            this.txtAlmacen._Clave = "CODIGO";
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._Control_Valor_Vacio = true;
            this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacen._Database = "GESTION";
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._DescripcionError = "";
            this.txtAlmacen._DescripcionOpcional = null;
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._EditMode = false;
            this.txtAlmacen._EsOpcionalConfigUser = false;
            this.txtAlmacen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen._ListaTodosCodigos")));
            this.txtAlmacen._Mante = "ALMACEN";
            this.txtAlmacen._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._Nombre = "NOMBRE";
            this.txtAlmacen._PermitirConfigUser = true;
            this.txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacen._Relleno = '0';
            this.txtAlmacen._Tabla = "ALMACEN";
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen._UsuarioPermiteConfigUser = false;
            this.txtAlmacen._Valor_Vacio = true;
            this.txtAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen.Location = new System.Drawing.Point(297, 16);
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(363, 25);
            this.txtAlmacen.TabIndex = 15;
            this.txtAlmacen._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.Evento_txtAlmacenCodigoCambiado);
            this.txtAlmacen.Leave += new System.EventHandler(this.Evento_txtAlmacenLeave);
            // 
            // frmStockIni
            // 
            this._Pantalla = "STOCKINI";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 636);
            this.Controls.Add(this.ewlabel2);
            this.Name = "frmStockIni";
            this.Text = "Stock Inicial";
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.panelProgreso, 0);
            this.ewpanel1.ResumeLayout(false);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
