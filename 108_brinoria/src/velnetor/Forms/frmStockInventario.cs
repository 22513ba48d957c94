/*
 * Runs the warehouse stock regularization inventory screen: a document keyed by company,
 * warehouse, date and document number, with grid lines that carry P.M. Stock, P.M. Compra and
 * last-cost values. The constructors pass a StockInventario to _Inicializar_Form, which decides
 * whether to load an existing document or start a new one and fills the navigation table.
 * Warehouse, document and date are bound to that object in _Binding, and editing the warehouse or
 * document number triggers _Puede_Cargar_Documento. Two line lists, lines without cost and
 * incorrect lines, are rebuilt after binding, locking and stock refresh, and _Grid_CellFormatting
 * reads them to colour rows. The global flags wl_normal and wl_torbetro and the inherited
 * _llNuevoCalculo switch parts of this behaviour.
 */
using System;
using brinoria.txtbox;
using brinoria.formul;
using System.Windows.Forms;
using System.Data;
using brinoria.functions;
using brinoria.@global;
using System.Collections.Generic;
using brinoria.ewbase.Clases;
using System.Linq;
using System.Drawing;
using brinoria.interficies;
using brinoria.db;
using brinoria.enumerations;
using brinoria.botones.UserControls;
using brinoria.txtbox.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;

namespace velnetor.Forms
{
    #pragma warning disable 1591
    public partial class frmStockInventario : velnetor.Forms.FormDocumentStock
    {
        /// <summary>
        /// The document shown by this form, assigned in _Inicializar_Form; it stays null when a
        /// constructor exits early, which OnClosing checks.
        /// </summary>
        private StockInventario _oStockInventario;

        /// <summary>
        /// Lines with an article but a zero P.M. Compra or P.M. Stock, rebuilt by
        /// ValidacionLineasSinCoste only while _llNuevoCalculo is on; rows matching by _Linea are
        /// painted orange.
        /// </summary>
        List<StockInventario.ArticuloStockInventario> _lineasSinCoste = new List<StockInventario.ArticuloStockInventario>();
        /// <summary>
        /// Lines with zero units for which __UnidadesCorrectas returns false, rebuilt by
        /// ValidacionLineasIncorrectas; rows matching by _Linea are painted light red, and that
        /// colour takes precedence over orange.
        /// </summary>
        public List<StockInventario.ArticuloStockInventario> _lineasIncorrectas = new List<StockInventario.ArticuloStockInventario>();

        /// <summary>
        /// Default constructor: when the global wl_normal is false, it shows a message saying
        /// inventories cannot be entered in a consolidated company, closes, and returns before
        /// InitializeComponent, so the form never gets a document.
        /// </summary>
        public frmStockInventario()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                FUNCTIONS._MessageBox("En una empresa consolidada no se puede entrar Inventarios de regularización." + Environment.NewLine + Environment.NewLine +
                "Opción no disponible.", "Inventarios de regularización", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                this.Close();
                return;
            }

            InitializeComponent();
            StockInventario oStockInventario = new StockInventario();
            _Inicializar_Form(oStockInventario);
        }

        /// <summary>
        /// Same wl_normal check as the default constructor, but the message goes through the given
        /// document's own message box; otherwise the form is initialised around the document passed
        /// in, not a new one.
        /// </summary>
        public frmStockInventario(StockInventario toDocumento)
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                toDocumento._MessageBoxDoc("En una empresa consolidada no se puede entrar Inventarios de regularización." + Environment.NewLine + Environment.NewLine +
                "Opción no disponible.", "Inventarios de regularización", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }

            InitializeComponent();
            _Inicializar_Form(toDocumento);
        }

        /// <summary>
        /// Runs after base loading: it clears the warehouse empty-value check the designer turns
        /// on, hooks the grid events that lock cost cells and colour rows, tries to load a document
        /// from the current warehouse/document values, and subscribes the form to the document.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtAlmacen._Control_Valor_Vacio = false;
            mantegridLinies._Grid.CellEnter += _Grid_CellEnter;
            mantegridLinies._Grid.CellFormatting += _Grid_CellFormatting;
            _Puede_Cargar_Documento();
            _oStockInventario.Subscribe(this);
        }

        /// <summary>
        /// Colours a whole row, through every cell being formatted, by comparing the bound line's
        /// _Linea with the stored lists. Incorrect lines are checked first and return early, so a
        /// line that is both incorrect and costless shows light red, not orange.
        /// </summary>
        private void _Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (_lineasIncorrectas.Any())
            {
                foreach (StockInventario.ArticuloStockInventario linea in _lineasIncorrectas)
                {
                    if (((StockInventario.ArticuloStockInventario)this.mantegridLinies._Grid.Rows[e.RowIndex].DataBoundItem)._Linea == linea._Linea)
                    {
                        e.CellStyle.BackColor = Color.FromArgb(255, 234, 234);
                        return;
                    }
                }
            }

            if (_lineasSinCoste.Any())
            {
                foreach (StockInventario.ArticuloStockInventario linea in _lineasSinCoste)
                {
                    if (((StockInventario.ArticuloStockInventario)this.mantegridLinies._Grid.Rows[e.RowIndex].DataBoundItem)._Linea == linea._Linea)
                    {
                        e.CellStyle.BackColor = Color.FromArgb(255, 181, 0);
                        return;
                    }
                }
            }          
        }


        /// <summary>
        /// Only acts in the new calculation mode. On entering one of the three cost columns, that
        /// column is made editable and then locked again when the current line uses lots with lot
        /// costing (_lcoste_lote) or uses series and has non-zero units. Example: a series line
        /// with 5 units makes the column read-only; the same line with 0 units leaves it editable.
        /// ReadOnly applies to the whole column, so the check is redone on every cell entry.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_llNuevoCalculo)
            {
                if (mantegridLinies._Grid.Columns[ColumnasGrid.PMStock.ToString()] != null)
                {
                    if (mantegridLinies._Grid.Columns[ColumnasGrid.PMStock.ToString()].Index == e.ColumnIndex)
                    {
                        IDocStockLinea linea = (brinoria.interficies.IDocStockLinea)this.mantegridLinies._Grid.CurrentRow.DataBoundItem;
                        mantegridLinies._Grid.Columns[ColumnasGrid.PMStock.ToString()].ReadOnly = false;
                        if (((linea._UsaLotes && _lcoste_lote) || linea._UsaSeries))
                        {
                            if (linea._Unidades != 0)
                                mantegridLinies._Grid.Columns[ColumnasGrid.PMStock.ToString()].ReadOnly = true;
                        }
                    }
                }

                if (mantegridLinies._Grid.Columns[ColumnasGrid.PMCompra.ToString()] != null)
                {
                    if (mantegridLinies._Grid.Columns[ColumnasGrid.PMCompra.ToString()].Index == e.ColumnIndex)
                    {
                        IDocStockLinea linea = (brinoria.interficies.IDocStockLinea)this.mantegridLinies._Grid.CurrentRow.DataBoundItem;
                        mantegridLinies._Grid.Columns[ColumnasGrid.PMCompra.ToString()].ReadOnly = false;
                        if (((linea._UsaLotes && _lcoste_lote) || linea._UsaSeries))
                        {
                            if (linea._Unidades != 0)
                                mantegridLinies._Grid.Columns[ColumnasGrid.PMCompra.ToString()].ReadOnly = true;
                        }
                    }
                }

                if (mantegridLinies._Grid.Columns[ColumnasGrid.UltimoCoste.ToString()] != null)
                {
                    if (mantegridLinies._Grid.Columns[ColumnasGrid.UltimoCoste.ToString()].Index == e.ColumnIndex)
                    {
                        IDocStockLinea linea = (brinoria.interficies.IDocStockLinea)this.mantegridLinies._Grid.CurrentRow.DataBoundItem;
                        mantegridLinies._Grid.Columns[ColumnasGrid.UltimoCoste.ToString()].ReadOnly = false;
                        if (((linea._UsaLotes && _lcoste_lote) || linea._UsaSeries))
                        {
                            if (linea._Unidades != 0)
                                mantegridLinies._Grid.Columns[ColumnasGrid.UltimoCoste.ToString()].ReadOnly = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes only when a document exists; the early-exit constructors leave
        /// _oStockInventario null.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            if (_oStockInventario != null)
            {
                _oStockInventario.UnSubscribe(this);
            }
        }

        /// <summary>
        /// Inicializa el formulario con el documento indicado
        /// </summary>
        /// <param name="toDocumento"></param>
        private void _Inicializar_Form(StockInventario toDocumento)
        {
            // Sets the screen key and the document field first, because _Constructor_Base and the
            // load steps below work on this document.
            this._Pantalla = "REGULARI";
            _oStockInventario = toDocumento;

            // The stock fields inherited from the base form are hidden here, and the buttons to
            // include zero-unit articles, automatic reading and initial stock are turned on.
            ewlabelStock.Visible = false;
            txtStock.Visible = false;
            ewlabelStockPeso.Visible = false;
            txtStockPeso.Visible = false;
            _Mostrar_Boton_Incluir_ArticulosA0 = true;
            _Mostrar_Boton_Lectura_Automatica = true;
            
            _Mostrar_Boton_Stock_Inicial = true;

            _Constructor_Base(toDocumento);
            // With wl_torbetro active, document numbers are limited to 10 characters instead of the
            // designer's 15.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                txtDocumento.MaxLength = 10;
            }
            // A document is loaded only when it arrives with both a warehouse and a date; every
            // other case, including a loaded document that turns out empty, starts a new document.
            if (!string.IsNullOrWhiteSpace(toDocumento._Almacen))
            {
                //Si llegamos al form y tenemos los datos introducidos es que estamos cargando un documento
                //en concreto porque se ejecuta del FrmDocStock.
                if (toDocumento._Fecha.HasValue)
                {
                    //Cargamos la pantalla con ese numero de documento
                    Dictionary<string, object> dictionaryKeys = new Dictionary<string, object>();
                    // The key dictionary uses the date part only, so a time on _Fecha does not
                    // affect the keys passed to _Refrescar_Controles.
                    dictionaryKeys.Add("EMPRESA", toDocumento._Empresa);
                    dictionaryKeys.Add("DOCUMENTO", toDocumento._Documento);
                    dictionaryKeys.Add("ALMACEN", toDocumento._Almacen);
                    dictionaryKeys.Add("FECHA", toDocumento._Fecha.Value.Date);
                    _oStockInventario._Load();

                    if (_oStockInventario._Documento_Vacio())
                    {
                        _Nuevo_Documento();
                    }
                    else
                    {
                        _Refrescar_Controles(dictionaryKeys);
                    }
                }
                else
                {
                    _Nuevo_Documento();
                }
            }
            else
            {
                _Nuevo_Documento();
            }

            // The navigation table is built after the document is ready; the delete button reloads
            // it, and the valuation info button appears only in the new calculation mode.
            _CargaNavegacion();
            btBorrar.Click += btBorrar_Click;
            btInfoValoracion.Visible = _llNuevoCalculo;
            btInfoValoracion._TextoInformacion = BotonInfoValoracionDocumentosStock();
        }

        /// <summary>
        /// Builds the help panel shown by the valuation info button: a title plus paragraphs, some
        /// of them HTML lists, describing how inventory lines add or remove stock, how average
        /// prices are affected, and which row colours mean missing cost or missing series/lot
        /// detail.
        /// </summary>
        private TextoInformacion BotonInfoValoracionDocumentosStock()
        {
            TextoInformacion textoInformacion = new TextoInformacion();
            textoInformacion._Titulo = "Valoración de movimientos de stock en inventario de regularización";

            List<string> textoParrafos = new List<string>();
            textoParrafos.Add("En el inventario de regularización se pueden realizar los siguientes movimientos de stock en base al stock del artículo antes del inventario y el stock reflejado en el inventario:");
            textoParrafos.Add(@"<ul>
                                <li>Se suman unidades al stock existente si Cajas, Peso y Unidades informadas en inventario son superiores al stock antes del inventario.</li>
                                <li>Se restan unidades al stock existente si Cajas, Peso y Unidades informadas en inventario son inferiores al stock antes del inventario.</li>
                                <li>No se modifica stock si Cajas, Peso y Unidades informadas en inventario son iguales al stock antes del inventario.</li>
                               </ul>");

            textoParrafos.Add("");
            textoParrafos.Add("En cada línea de detalle, al añadir un artículo se informa su P.M. Stock y P.M. Compra según fecha y almacén del inventario.");
            textoParrafos.Add("La repercusión en los cálculos de precios medios de los movimientos de stock de inventarios es diferente según precio medio a calcular y movimiento de stock producido:");
            textoParrafos.Add(@"<ul>
                                <li>P.M. Stock: El inventario es un documento de corte, por lo que los movimientos en documentos anteriores al inventario de los artículos incluidos en este no se tendrán en cuenta para el cálculo de P.M. Stock.</li>
                                <li>P.M. Compra: Según escenario la repercusión en el cálculo de P.M. Compra es diferente.</li>
                                    <ul>
                                        <li>Si el P.M. Compra en el inventario es diferente al que tenía el artículo antes del inventario: El inventario es un documento de corte, los movimientos en documentos anteriores al inventario de los artículos incluidos en este no se tendrán en cuenta para el cálculo de P.M. Compra.</li>
                                        <li>Si el P.M. Compra en el inventario es el mismo que tenía el artículo antes del inventario: Se incluye en el cálculo de P.M. Compra las unidades que se suman o restan en el inventario como un movimiento más, respetando los movimientos de documentos anteriores al inventario.</li>
                                    </ul>
                               </ul>");

            textoParrafos.Add("");
            textoParrafos.Add("Tener en cuenta que las columnas P.M. Stock y P.M. Compra son modificables manualmente en el caso de no querer valorar el movimiento con ninguno de los valores que se proponen por defecto.");
            textoParrafos.Add("Si los artículos trabajan con tallas y colores, se informará el valor indicado, pero teniendo en cuenta la combinación de talla y color que tenga informada la línea.");
            textoParrafos.Add("Si los artículos trabajan con series o lotes con costes específicos el valor de P.M. Stock en el documento será una media del coste de las series o lotes asignados en el documento.");
            textoParrafos.Add("El inventario de regularización es el último movimiento de stock del día según fecha del mismo.");
            textoParrafos.Add("¡IMPORTANTE! Para un correcto cálculo de precios medios es necesario valorar las líneas del documento. Aquellas líneas en las que P.M. Stock o P.M. Compra sea 0 aparecerán resaltadas con color de fondo naranja.");
            textoParrafos.Add("");
            textoParrafos.Add("Aquellas líneas de artículos que trabajen con series o lotes que tengan unidades 0 y cuyo detalle de series o lotes no se haya informado aparecerán con color de fondo rojo.");

            textoInformacion._TextoParrafos = textoParrafos;

            return textoInformacion;
        }

        /// <summary>
        /// Loads every distinct company/warehouse/date/document key of the REGULARI table for the
        /// current company; single quotes in the company code are doubled before being put into the
        /// SQL text. The navigation table is replaced only when it is missing or its row count
        /// differs, so a same-sized change in keys is not picked up.
        /// </summary>
        private void _CargaNavegacion()
        {
            DataTable dtClaves = new DataTable();
            string sql = @"SELECT EMPRESA, ALMACEN, FECHA, DOCUMENTO FROM {0} WHERE EMPRESA = '{1}' GROUP BY EMPRESA, ALMACEN, FECHA, DOCUMENTO ";
            DB.SQLExec(string.Format(sql, DB.SQLDatabase("GESTION", "REGULARI")
                                          , Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''"))
                                         , ref dtClaves, 0, false);

            if (_oStockInventario._Navegacion != null)
            {
                if (_oStockInventario._Navegacion._DataTableNavegacion == null || dtClaves.Rows.Count != _oStockInventario._Navegacion._DataTableNavegacion.Rows.Count)
                {
                    _oStockInventario._Navegacion._DataTableNavegacion = dtClaves;
                }
            }
        }

        /// <summary>
        /// Reloads navigation keys after a delete so the removed document drops out of the
        /// navigation rows.
        /// </summary>
        private void btBorrar_Click(object sender, EventArgs e)
        {
            _CargaNavegacion();
        }

        /// <summary>
        /// When navigation has a current row, the keys passed to the base are replaced by that
        /// row's company, document, warehouse and date; otherwise the incoming keys are passed on
        /// unchanged.
        /// </summary>
        protected override void _BtNavegacion__Click_After(EW_GLOBAL._AccionsBotonera teAccion, object toClaves)
        {

            if (_oStockInventario._Navegacion._CurrentRow != null)
            {
                toClaves = new Dictionary<string, object>
                {
                    {"EMPRESA", _oStockInventario._Navegacion._CurrentRow["EMPRESA"]},
                    {"DOCUMENTO", _oStockInventario._Navegacion._CurrentRow["DOCUMENTO"]},
                    {"ALMACEN", _oStockInventario._Navegacion._CurrentRow["ALMACEN"]},
                    {"FECHA", _oStockInventario._Navegacion._CurrentRow["FECHA"]}
                };
            }

            base._BtNavegacion__Click_After(teAccion, toClaves);
        }

        /// <summary>
        /// Before moving, checks whether the document on screen is already in the navigation table
        /// by all four keys; if not, it is saved and the table reloaded, so the new document
        /// becomes a navigation row before the base moves away from it.
        /// </summary>
        protected override void _BtNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            if (_oStockInventario._Navegacion._DataTableNavegacion.AsEnumerable().Where(ldRow =>
           (Convert.ToString(ldRow["EMPRESA"]) == _oStockInventario._Empresa &&
           Convert.ToDateTime(ldRow["FECHA"]) == _oStockInventario._Fecha &&
           Convert.ToString(ldRow["DOCUMENTO"]) == _oStockInventario._Documento &&
           Convert.ToString(ldRow["ALMACEN"]) == _oStockInventario._Almacen)).
           ToList().Count == 0)
            {
                _oDocumento._Save();
                _CargaNavegacion();
            }

            base._BtNavegacion__Click_Before(teAccion, ref tlOk);
        }

        /// <summary>
        /// Changing the warehouse code retries loading the document for the new key.
        /// </summary>
        private void txtAlmacen__Codigo_Cambiado()
        {
            _Puede_Cargar_Documento();
        }

        /// <summary>
        /// Leaving the document number field retries the load, which under wl_torbetro needs this
        /// number.
        /// </summary>
        private void txtDocumento_Leave(object sender, EventArgs e)
        {
            _Puede_Cargar_Documento();
        }

        /// <summary>
        /// Fills an empty, editable warehouse field with the document's default warehouse
        /// (_lcAlmacen) when _llAlmacen is false.
        /// </summary>
        private void txtAlmacen_Enter(object sender, EventArgs e)
        {
            if (!_oStockInventario._llAlmacen && !txtAlmacen._ReadOnly && String.IsNullOrWhiteSpace(txtAlmacen._Codigo))
            {
                txtAlmacen._Codigo = _oStockInventario._lcAlmacen;

            }
        }

        /// <summary>
        /// Para cargar un documento sólo de las claves Almacén y Documento
        /// </summary>
        private void _Puede_Cargar_Documento()
        {
            // Nothing loads without a warehouse. With wl_torbetro active, a document number is also
            // required, and focus moves to that field until one is entered.
            if (!string.IsNullOrWhiteSpace(txtAlmacen._Codigo))
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                {
                    if (!string.IsNullOrWhiteSpace(txtDocumento.Text))
                    {
                        _Cargar_Documento(false);
                    }
                    else txtDocumento.Focus();
                }
                else
                    _Cargar_Documento(false);
            }
        }

        /// <summary>
        /// Inicializar form con parámetros
        /// </summary>
        /// <param name="taParams">
        /// Array de objetos con los parámetros de entrada
        /// Posiciones:
        /// 0. Documento + Almacén + Fecha (en secuencia sin separadores)
        /// </param>
        /// <returns></returns>
        public override bool _Init(object[] taParams)
        {
            // Only a single parameter is handled; anything else leaves the form as it is and still
            // returns true.
            if (taParams != null && taParams.Length == 1)
            {
                string lcInitDoc = taParams[0].ToString();
                string lcDocumento = string.Empty;
                string lcAlmacen = string.Empty;
                string lcFecha = string.Empty;
                // The input is fixed-width: 15 characters of document, then a warehouse code as
                // long as the configured warehouse field length, then the date text. Example: with
                // a field length of 2 and a 27-character input, characters 0-14 are the document,
                // 15-16 the warehouse and the rest is parsed as the date.
                int lnLenCampo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_almacen));
                // Inputs shorter than 25 characters are ignored; a date that Convert.ToDateTime
                // cannot parse throws.
                if (lcInitDoc.Length >= 25)
                {
                    lcDocumento = lcInitDoc.Substring(0, 15);
                    lcAlmacen = lcInitDoc.Substring(15, lnLenCampo);
                    lcFecha = lcInitDoc.Substring(15 + lnLenCampo);

                    this.txtDocumento.Text = lcDocumento;
                    this.txtFecha.Value = Convert.ToDateTime(lcFecha);
                    this.txtAlmacen._Codigo = lcAlmacen;

                    // The document object is set as well as the controls, so both hold the same
                    // keys before loading.
                    _oStockInventario._Documento = lcDocumento;
                    _oStockInventario._Fecha = new DateTime?(Convert.ToDateTime(lcFecha));
                    _oStockInventario._Almacen = lcAlmacen;
                }
            }
            return true;
        }
        /// <summary>
        /// Names used as grid column names. PMStock, PMCompra and UltimoCoste are the columns this
        /// class adds and later finds by name in _Grid_CellEnter and
        /// _Bloquear_Controles_Especificos.
        /// </summary>
        public enum ColumnasGrid
        {
            Articulo,
            Definicion,
            Talla,
            Color,
            Cajas,
            Peso,
            Unidades,
            PMStock,
            PMCompra,
            UltimoCoste
        }
        /// <summary>
        /// Appends the three cost columns after the base columns. Each is named from ColumnasGrid
        /// so other methods can find it, bound to the matching line property, formatted with the
        /// price mask and not sortable.
        /// </summary>
        protected override void _Configurar_Documento_Columnas_Grid()
        {
            base._Configurar_Documento_Columnas_Grid();

            #region PM Stock
            using (DataGridViewNumericUpDownColumn Col = new DataGridViewNumericUpDownColumn())
            { 
                // 
                // PM Stock
                // 
                Col.Name = ColumnasGrid.PMStock.ToString();
                Col.HeaderText = "P.M. Stock";
                Col.Width = _AnchoColumnaNumerica;
                Col.DataPropertyName = "_PMStock";
                Col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;


                mantegridLinies._Grid.Columns.Add(Col);
                this.NumeriUpDownColProperties(Col, _MascaraPrecio);
            }
            #endregion

            #region PM Compra
            using (DataGridViewNumericUpDownColumn Col = new DataGridViewNumericUpDownColumn())
            {
                // 
                // PM Compra
                // 
                Col.Name = ColumnasGrid.PMCompra.ToString();
                Col.HeaderText = "P.M. Compra";
                Col.Width = _AnchoColumnaNumerica;
                Col.DataPropertyName = "_PMCompra";
                Col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                

                mantegridLinies._Grid.Columns.Add(Col);
                this.NumeriUpDownColProperties(Col, _MascaraPrecio);
            }
            #endregion

            #region Último coste
            using (DataGridViewNumericUpDownColumn Col = new DataGridViewNumericUpDownColumn())
            {
                // 
                // Último coste
                // 
                Col.Name = ColumnasGrid.UltimoCoste.ToString();
                Col.HeaderText = "Último coste";
                Col.Width = _AnchoColumnaNumerica;
                Col.DataPropertyName = "_UltimoCoste";
                Col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

                mantegridLinies._Grid.Columns.Add(Col);
                this.NumeriUpDownColProperties(Col, _MascaraPrecio);
            }
            #endregion
        }

        /// <summary>
        /// The warehouse is cleared first. Without keys the date becomes now and the document
        /// number blank; with keys all three fields take the key values.
        /// </summary>
        protected override void _Refrescar_Controles(Dictionary<string, Object> toClaves = null)
        {
            base._Refrescar_Controles(toClaves);

            txtAlmacen._Codigo = "";

            if (toClaves == null)
            {
                txtFecha.Value = DateTime.Now;
                txtDocumento.Text = "";
            }
            else
            {
                txtFecha.Value = Convert.ToDateTime(toClaves["FECHA"]);
                txtDocumento.Text = toClaves["DOCUMENTO"].ToString();
                txtAlmacen._Codigo = toClaves["ALMACEN"].ToString();
            }
        }

        /// <summary>
        /// The date binding pushes to the document only on validation. Warehouse and document
        /// bindings are re-read when they already exist and added otherwise, because WinForms does
        /// not allow a second binding for the same property. The grid is bound to the document
        /// lines before the two line lists are rebuilt, and the navigation button receives the
        /// document's navigation object.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            txtFecha.DataBindings.Clear();
            txtFecha.Value = DateTime.Today.AddDays(1);
            txtFecha.DataBindings.Add("Value", _oStockInventario, "_Fecha", true, DataSourceUpdateMode.OnValidation);

            if (txtAlmacen.DataBindings["_Codigo"] != null)
            {
                txtAlmacen.DataBindings[0].ReadValue();
            }
            else
            {
                txtAlmacen.DataBindings.Add("_Codigo", _oStockInventario, "_Almacen", true);
            }

            if (txtDocumento.DataBindings["Text"] != null)
            {
                txtDocumento.DataBindings[0].ReadValue();
            }
            else
            {
                txtDocumento.DataBindings.Add("Text", _oStockInventario, "_Documento", true);
            }

            mantegridLinies._Grid.DataSource = _oStockInventario._DocumentLineas;

            ValidacionLineasSinCoste();
            ValidacionLineasIncorrectas();

            btNavegacion._Navegacion = this._oStockInventario._Navegacion;
        }

        /// <summary>
        /// Outside the new calculation mode nothing is reset or rebuilt, so the costless list keeps
        /// whatever it held before.
        /// </summary>
        private void ValidacionLineasSinCoste()
        {
            if (_llNuevoCalculo)
            {
                //Ponemos el color de las lineas según el estado en BBDD
                for (int i = 0; i < mantegridLinies._Grid.Rows.Count; i++)
                {
                    // Clears any row colour set earlier so only CellFormatting decides the
                    // highlight.
                    mantegridLinies._Grid.Rows[i].DefaultCellStyle.BackColor = mantegridLinies.BackColor;
                }

                _lineasSinCoste.Clear();
                // Lines with a blank article are excluded, so empty rows are never marked orange
                // even though their costs are zero.
                _lineasSinCoste = _oStockInventario._Lineas.Where(l => (l._PMCompra == 0 || l._PMStock == 0) && !string.IsNullOrWhiteSpace(l._Articulo)).ToList<StockInventario.ArticuloStockInventario>();
            }
        }

        /// <summary>
        /// Rebuilt on every call, whatever the calculation mode.
        /// </summary>
        private void ValidacionLineasIncorrectas()
        {
            _lineasIncorrectas.Clear();
            _lineasIncorrectas = _oStockInventario._Lineas.Where(l => l._Unidades == 0 && !l.__UnidadesCorrectas()).ToList<StockInventario.ArticuloStockInventario>();
        }

        /// <summary>
        /// Copies the document number and warehouse from the controls into the document after the
        /// base has loaded its own properties.
        /// </summary>
        protected override void _Cargar_Propiedades_Documento()
        {
            base._Cargar_Propiedades_Documento();

            _oStockInventario._Documento = txtDocumento.Text;
            _oStockInventario._Almacen = txtAlmacen._Codigo;

        }

        /// <summary>
        /// The date is editable only when both flags are false, while warehouse and document number
        /// become read-only as soon as either flag is true.
        /// </summary>
        protected override void _Bloquear_Controles_Especificos(bool tlEnabled, bool tlBloqueado)
        {
            base._Bloquear_Controles_Especificos(tlEnabled, tlBloqueado);

            txtFecha.Enabled = tlEnabled == false && tlBloqueado == false;
            txtAlmacen._ReadOnly = tlEnabled || tlBloqueado;
            txtDocumento.ReadOnly = tlEnabled || tlBloqueado;

            // With wl_torbetro active, all cost columns are forced to read-only here. _Grid_CellEnter
            // can re-enable them on entry when the new calculation mode is on.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                mantegridLinies._Grid.Columns[ColumnasGrid.PMStock.ToString()].ReadOnly = true;
                mantegridLinies._Grid.Columns[ColumnasGrid.PMCompra.ToString()].ReadOnly = true;
                mantegridLinies._Grid.Columns[ColumnasGrid.UltimoCoste.ToString()].ReadOnly = true;
            }

            // Lists are rebuilt after the locking changes so row colours match the current lines.
            ValidacionLineasSinCoste();
            ValidacionLineasIncorrectas();
        }

        /// <summary>
        /// After the base refreshes stock values, both line lists are recomputed, since units and
        /// costs may have changed.
        /// </summary>
        protected internal override void _Refrescar_Stock()
        {
            base._Refrescar_Stock();
            ValidacionLineasSinCoste();
            ValidacionLineasIncorrectas();

        }

        /// <summary>
        /// Builds the last-loaded key as document, warehouse and date joined by "|"; for document
        /// A1 and warehouse 02 the text starts "A1|02|" followed by the date's default string form.
        /// </summary>
        protected override void ActualizarUltimoCodigoCargado()
        {
            UltimoCodigoDocumento = _oDocumento._Documento + "|" + _oDocumento._Almacen + "|" + _oDocumento._Fecha;
        }
    }

}
#pragma warning restore 1591
