/*
 * Edits the list of additional costs attached to a purchase document, held in a GastosAdicionales
 * object that the caller assigns through _GastosAdicionales before showing the form. When the form
 * is shown it subscribes its handlers, builds the document-currency mask, sets up the header
 * controls and binds the grid to the object's _Gastos table. Grid edits check each cost code
 * against the cost master and reject duplicates. When _llDivisaCompra is set, the two amount
 * columns are kept converted into each other, and the totals are refreshed. The object is saved
 * with _Save(false) before the distribution form opens and after some code changes, and with
 * _Save(true) when the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra.Forms
{
    /// <summary>
    /// Formulario para introducir gastos adicionales
    /// </summary>
    public class frmGastosAdicionales : formul.Forms.FormSalir
    {       
		/// <summary>Dato utilizado para el ewMascara de lar decimales que tiene el control (importe) de las líneas</summary>
		private ewMascara _oMascaraPrecio = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven);
		/// <summary>Dato utilizado para el ewMascara de lar decimales que tiene el control de precios de venta</summary>
		private ewMascara _oMascaraPrecioDivisa = null;

		/// <summary>Software Template. Objeto con el que trabaja el formulario.</summary>
		private GastosAdicionales _oGastosAdicionales;
        /// <summary>
        /// Exposed as object, so the setter's cast throws InvalidCastException for any other type,
        /// while null passes. It must be assigned before Shown, which reads it to configure
        /// everything else.
        /// </summary>
        [Description("Documento de compra asociado")]
        [DefaultValue("")]
        /// <summary>Software Template. Objeto con el que trabaja el formulario.</summary>
        public object _GastosAdicionales { get { return _oGastosAdicionales; } set { _oGastosAdicionales = (GastosAdicionales)value; } }
        /// <summary>Dato para evitarla recursividad entre los calculos de los campos del grid</summary>
        private bool _lEvitarRecursividad = false;

        /// <summary>
        /// Inicializa una nueva instancia de la clase frmGastosAdiconales.
        /// </summary>
        public frmGastosAdicionales()
        {
            // Creates the controls that every later step touches, so it has to run first.
            InitializeComponent();

            // The screen code is only assigned when DesignMode is false.
            if (!DesignMode)
            {
                _Pantalla = "GAS_ALB";
            }            
        }

        #region 1. EVENTOS BASE POSICIONADOS

        /// <summary>Se produce cuando el formulario se carga por primera vez.</summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base Load processing runs first, and only then are the grid buttons hidden.
            base.OnLoad(e);

            // Base
            _btBrowGasto.Visible = false;
            // Both cost buttons start hidden. _RevisarBotonesGridGastos and EwGridGastos_ColChange
            // decide later when they show.
            _btManteGasto.Visible = false;
        }

        #endregion

        #region 2. EVENTOS ESPECIFICOS DEL FORMULARIO

        /// <summary>
        /// Se ejecuta al mostrar el formulario por primera vez. Llama al resto de métodos de inicialización del formulario.
        /// </summary>
        /// <param name="sender">Object which raises the event</param>
        /// <param name="e">Event Arguments</param>
        private void frmGastosAdicionales_Shown(object sender, EventArgs e)
        {
            // Shown fires once, so the handlers are subscribed exactly once, and not in design
            // mode.
            if (!DesignMode)
            {
				//Suscripciones a eventos de formulario
				FormSuscripcionEventos();

                // Subscription has already happened above, so FormClosing still fires on a form
                // left empty here. That is why its handler repeats this check.
                if (_oGastosAdicionales == null || _oGastosAdicionales._Documento == null)
                    return;

				// Must be set before ConfigureForm, because ConfigurarGrid and TotalGastos both
				// read this mask. The mask follows the document header's currency with the
				// "preuventa" key.
				_oMascaraPrecioDivisa = (ewMascara)Divisa._MascaraDivisa(_oGastosAdicionales._Documento._Cabecera._Divisa, "preuventa");

                //Configuración inicial del formulario.
                ConfigureForm();

                // Runs after the grid is bound, so the row count it checks is real.
                _RevisarBotonesGridGastos();
            }
        }

        /// <summary>
        /// Se ejecuta al mostrar el formulario por primera vez, para configurar su grid.
        /// </summary>
        private void ConfigureForm()
        {
            //Configuración inicial de la divisa.
            cmbDivisa._Mostrar_Browser = false;
            // The currency combo allows no browse, no maintenance and no empty value.
            cmbDivisa._Mostrar_Mante = false;
            cmbDivisa._Valor_Vacio = false;

            // Limits the choice to two codes, the company currency and the document currency. Both
            // are quoted through DB.SQLString.
            cmbDivisa._Browser_Condicion = " codigo = " + DB.SQLString(_oGastosAdicionales._cMonedaEmpresa) + " OR codigo = "
                                           + DB.SQLString(_oGastosAdicionales._Documento._Cabecera._Divisa);

            // The currency can only be changed in foreign-currency mode.
            cmbDivisa._ReadOnly = !_oGastosAdicionales._llDivisaCompra;
            // Must precede ConfigurarGrid, because the read-only state of both amount columns
            // compares cmbDivisa._Codigo with the company currency.
            cmbDivisa._Codigo = _oGastosAdicionales._Documento._Cabecera._Divisa;

            //Configuración inicial del grid.
            ConfigurarGrid();
            //Configuración inicial del campo proveedor.
            txtProveedor._Codigo = _oGastosAdicionales._cProveedor;
            // The supplier is shown for reference only and cannot be edited or browsed.
            txtProveedor._ReadOnly = true;
            txtProveedor._Mostrar_Browser = false;

            //Configuración inicial del campo factura.
            ewTxtFactura.Text = _oGastosAdicionales._cNumero.Trim();
            // The document number is trimmed and shown read-only.
            ewTxtFactura.ReadOnly = true;

            //Dar la cara al formulario según el tipo de documento
            if (_oGastosAdicionales._cTipo == "0") //Albaran
            {
                // Type "0" turns the captions into delivery-note wording. Any other type keeps the
                // designer's invoice texts.
                ewLblFactura.Text = "Albarán:";
                Text = "Gastos adicionales del albarán";
                // Size is a struct, so it is copied, changed and assigned back. Writing
                // ewTxtFactura.Size.Width directly would not compile.
                var tlSize = ewTxtFactura.Size;
                tlSize.Width = 150;
                ewTxtFactura.Size = tlSize;
            }

            // Called after ConfigurarGrid has bound _Gastos, so the totals reflect the bound rows.
            TotalGastos();

            ewtxtTotalGastos.ReadOnly = true;
            ewtxtTotalGastosDivisa.ReadOnly = true;
            // The document-currency total and its label only appear in foreign-currency mode.
            ewtxtTotalGastosDivisa.Visible = _oGastosAdicionales._llDivisaCompra;
            ewlblTotalGastosDivisa.Visible = _oGastosAdicionales._llDivisaCompra;
        }

        /// <summary>
        /// Suma el total de los gastos.
        /// </summary>
        private void TotalGastos()
        {
            // Recalculates the object's totals first. The next two lines read them: the
            // company-currency total with _oMascaraPrecio, and the document-currency total with
            // _oMascaraPrecioDivisa. That second mask must already be assigned, or this throws.
            _oGastosAdicionales._RefreshTotalGastos();
            ewtxtTotalGastos.Text = _oGastosAdicionales._TotalGastosMoneda.ToString(_oMascaraPrecio._Mascara_Net);
            ewtxtTotalGastosDivisa.Text = _oGastosAdicionales._TotalGastos.ToString(_oMascaraPrecioDivisa._Mascara_Net);
        }

        /// <summary>
        /// Configura las columnas y filas del grid.
        /// </summary>
        private void ConfigurarGrid()
        {
            // Without AutoGenerateColumns off, binding would add a column for every DataTable
            // field. Clearing first lets CmbDivisa__Codigo_Cambiado call this again without
            // duplicating columns.
            ewGridGastos._Grid.AutoGenerateColumns = false;
            ewGridGastos._Grid.Columns.Clear();

            #region Codigo

            using (ewDataGridViewTextBoxColumn dgcCodigo = new ewDataGridViewTextBoxColumn())
            {
                //Configuración inicial de la columna.
                dgcCodigo.Name = "Gasto";
                dgcCodigo.HeaderText = "Gasto";
                dgcCodigo.ValueType = typeof(string);
                dgcCodigo.Width = 50;
                // DisplayIndex fixes the order Gasto, Definicion, amount, and then the company
                // amount when present.
                dgcCodigo.DisplayIndex = 1;
                dgcCodigo.ReadOnly = false;
                dgcCodigo.ToolTipText = "Gastos adicional del documento";
                dgcCodigo.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The input length follows the database width of CODIGO in GTOS_COM, so a typed
                // code cannot exceed the field.
                dgcCodigo.MaxInputLength = DB.SQLAnchuraCampo("GESTION", "GTOS_COM", "CODIGO");

                ewGridGastos._Grid.Columns.Add(dgcCodigo);

                //Configuración del botón browser cuando se selecciona el campo codigo.
                _btBrowGasto._Campo_Predet = "CODIGO";
                _btBrowGasto._Campos = "CODIGO,NOMBRE";
                _btBrowGasto._Clave = "CODIGO";
                _btBrowGasto._DataBase = "GESTION";
                _btBrowGasto._Tabla = "GTOS_COM";
                _btBrowGasto._Titulo = "Listado de gastos adicionales";
                _btBrowGasto._Titulos_Campos = "Código, Nombre";
                _btBrowGasto._Tooltip = "Consultar gastos adicionales";
                _btBrowGasto.NombreMantenimiento = "GTOS_COM";

                // Links _btBrowGasto to the Gasto column through _TeclaF4, using the column name.
                ewGridGastos._TeclaF4(dgcCodigo.Name, _btBrowGasto);

                //Configuración del botón mante cuando se selecciona el campo codigo.
                _btManteGasto._Tooltip = "Mantenimiento de gastos";
                _btManteGasto._Form = "GTOS_COM";
                _btManteGasto._NombreManteNet = "GTOS_COM";

                // Links the maintenance button to the same column through _TeclaF5.
                ewGridGastos._TeclaF5(dgcCodigo.Name, _btManteGasto);
            }
            #endregion
            // The description column is read-only. It is filled in CellValueChanged from the
            // looked-up cost's name.
            using (ewDataGridViewTextBoxColumn dgcDefinicion = new ewDataGridViewTextBoxColumn())
            {
                dgcDefinicion.Name = "Definicion";
                dgcDefinicion.HeaderText = "Definición del gasto";
                dgcDefinicion.ValueType = typeof(string);
                dgcDefinicion.Width = 300;
                dgcDefinicion.DisplayIndex = 2;
                dgcDefinicion._NoParar = true;
                dgcDefinicion.ReadOnly = true;
                // Fill gives this column the spare width of the grid.
                dgcDefinicion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgcDefinicion.ToolTipText = "Definición del gasto adicional del documento";
                dgcDefinicion.SortMode = DataGridViewColumnSortMode.NotSortable;

                ewGridGastos._Grid.Columns.Add(dgcDefinicion);
            }

            #region Importe Divisa del documento

            using (DataGridViewNumericUpDownColumn dgcImporte = new DataGridViewNumericUpDownColumn())
            {
                // The name also becomes the DataPropertyName through the loop at the end. It must
                // therefore match a _Gastos field: "Importediv" in foreign mode, otherwise
                // "Importe". CellEndEdit and CellValueChanged depend on these exact names.
                dgcImporte.Name = _oGastosAdicionales._llDivisaCompra ? "Importediv" : "Importe";
                // In foreign mode the header carries the document currency symbol, for example
                // "Importe (" + symbol + ")".
                dgcImporte.HeaderText = "Importe" + (_oGastosAdicionales._llDivisaCompra ? " ("
                                                     + Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._Documento._Cabecera._Divisa) + ")" : "");
                dgcImporte.Width = 150;
                dgcImporte.DisplayIndex = 3;
                dgcImporte.Visible = true;
                dgcImporte._NoParar = false;
                // In foreign mode this column is read-only when the combo holds the company
                // currency. Together with the second column's inverse rule, exactly one amount
                // column stays editable. In single-currency mode it is always editable.
                dgcImporte.ReadOnly = _oGastosAdicionales._llDivisaCompra ? cmbDivisa._Codigo == _oGastosAdicionales._cMonedaEmpresa : false;
                dgcImporte.ToolTipText = "Importe del gasto adicional";
                dgcImporte.ValueType = typeof(decimal);
                dgcImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Format, decimal places and range all come from the same mask, chosen by mode, so
                // display and input agree.
                dgcImporte.DefaultCellStyle.Format = _oGastosAdicionales._llDivisaCompra ? _oMascaraPrecioDivisa._Mascara_Net : _oMascaraPrecio._Mascara_Net;
                dgcImporte.DecimalPlaces = _oGastosAdicionales._llDivisaCompra ? _oMascaraPrecioDivisa._Num_Decimales : _oMascaraPrecio._Num_Decimales;
                dgcImporte.Increment = 1;
                dgcImporte.Maximum = _oGastosAdicionales._llDivisaCompra ? _oMascaraPrecioDivisa._Rango_Max : _oMascaraPrecio._Rango_Max;
                dgcImporte.Minimum = _oGastosAdicionales._llDivisaCompra ? _oMascaraPrecioDivisa._Rango_Min : _oMascaraPrecio._Rango_Min;
                dgcImporte.ThousandsSeparator = false;

                ewGridGastos._Grid.Columns.Add(dgcImporte);
            }
            #endregion

            #region Importe Moneda empresa
            // The company-currency column exists only in foreign mode. Otherwise the single
            // "Importe" column already holds company-currency amounts.
            if (_oGastosAdicionales._llDivisaCompra)
            {
                // The total labels receive the currency symbols next to their matching totals.
                ewlblTotalGastos.Text = Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._cMonedaEmpresa);
                ewlblTotalGastosDivisa.Text = Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._Documento._Cabecera._Divisa);

                using (DataGridViewNumericUpDownColumn dgcImporte = new DataGridViewNumericUpDownColumn())
                {
                    dgcImporte.Name = "Importe";
                    dgcImporte.HeaderText = "Importe" + (" (" + Divisa._ObtenerSimboloDivisa(_oGastosAdicionales._cMonedaEmpresa) + ")");
                    dgcImporte.Width = 150;
                    dgcImporte.DisplayIndex = 4;
                    dgcImporte.Visible = true;
                    dgcImporte._NoParar = false;
                    // Editable only when the combo holds the company currency, the opposite of the
                    // document-currency column.
                    dgcImporte.ReadOnly = cmbDivisa._Codigo != _oGastosAdicionales._cMonedaEmpresa;
                    dgcImporte.ToolTipText = "Importe de la divisa";
                    dgcImporte.ValueType = typeof(decimal);
                    dgcImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // Always uses the company price mask, whatever document currency is chosen.
                    dgcImporte.DefaultCellStyle.Format = _oMascaraPrecio._Mascara_Net;
                    dgcImporte.DecimalPlaces = _oMascaraPrecio._Num_Decimales;
                    dgcImporte.Increment = 1;
                    dgcImporte.Maximum = _oMascaraPrecio._Rango_Max;
                    dgcImporte.Minimum = _oMascaraPrecio._Rango_Min;
                    dgcImporte.ThousandsSeparator = false;

                    ewGridGastos._Grid.Columns.Add(dgcImporte);
                }
            }
            else
            {
                // In single-currency mode no symbols are shown beside the totals.
                ewlblTotalGastos.Visible = false;
                ewlblTotalGastosDivisa.Visible = false;
            }
            #endregion

            // Cell formatting is delegated to ExtensionesGrids.__Grid_CellFormatting.
            ewGridGastos._Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(ExtensionesGrids.__Grid_CellFormatting);
            // Binding happens after the columns exist, and AutoGenerateColumns is off, so only the
            // columns built above show.
            ewGridGastos._Grid.DataSource = _oGastosAdicionales._Gastos;

            foreach (DataGridViewColumn dgvColumn in ewGridGastos._Grid.Columns)
            {
                // Ties each column to the _Gastos field of the same name, which is why the column
                // names above must match the table.
                dgvColumn.DataPropertyName = dgvColumn.Name;
            }
        }

        /// <summary>
        /// Método que se produce cuando se pulsa el  botón 'Repartir gastos' del formulario.
        /// Abre el formulario de reparto de gastos.
        /// </summary>
        /// <param name="sender">Manipulador del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void EwbtRepartirGastos_Click(object sender, EventArgs e)
        {
            //Se ha de guardarlo antes de pasarle el Objeto.
            _oGastosAdicionales._Save(false);

            frmRepartoGastosAdicionales oRepartoGastosAdicionales = new frmRepartoGastosAdicionales();
            oRepartoGastosAdicionales._GastosAdicionales = _oGastosAdicionales;
            // The form is shown through _ShowDialog, and control returns here after it closes.
            oRepartoGastosAdicionales._ShowDialog();
        }

        /// <summary>
        /// Se produce cuando se suscriben e inicializan los eventos del formulario.
        /// </summary>
        private void FormSuscripcionEventos()
        {
            // Every grid, button and closing handler is wired here. Shown calls this once.
            FormClosing += new FormClosingEventHandler(FrmGastosAdicionales_FormClosing);
            ewGridGastos._Row_New_Before += new Mantegrid._Row_New_Before_Handler(EwGridGastos__Row_New_Before);
            ewGridGastos._Grid.CellEndEdit += EwGridGastos_CellEndEdit;
            ewGridGastos._Grid.CellValueChanged += EwGridGastos_CellValueChanged;
            ewGridGastos._ColChange += new Mantegrid._ColChange_Handler(EwGridGastos_ColChange);
            ewGridGastos._Row_New_After += new Mantegrid._Row_New_After_Handler(EwGridGastos__Row_New_After);
            ewGridGastos._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(EwGridGastos__Row_Delete_Before);
            ewGridGastos._Row_Delete_After += new Mantegrid._Row_Delete_After_Handler(EwGridGastos__Row_Delete_After);
            _btBrowGasto._Click_After += new btBrowser._Click_After_Handler(_btBrowCuenta__Click_After);
            _btManteGasto._Click_Before += new btMante._Click_Before_Handler(_btManteCuenta__Click_Before);
        }

        /// <summary>
        /// Se produce cuando se cierra el formulario.
        /// </summary>
        /// <param name="sender">Manipulador del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void FrmGastosAdicionales_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing was set up when the form opened without a costs object or document.
            if (_oGastosAdicionales == null || _oGastosAdicionales._Documento == null)
                return;

            //Se aceptan todos los cambios antes de guardar.
            if (_oGastosAdicionales._Gastos.Rows.Count > 0)
            {
                // Marks every row unchanged before the final _Save(true). It is skipped when the
                // table is empty.
                _oGastosAdicionales._Gastos.AcceptChanges();
            }
            // The final save on close passes true, while every other save in this form passes
            // false.
            _oGastosAdicionales._Save(true);
        }

        /// <summary>
        /// Se produce cuando se introducen líneas en los gastos de la factura.
        /// </summary>
        /// <param name="tlOk">Indica si la nueva línea se puede incorporar.</param>
        /// <param name="tlInsert">Indica si se hace un nuevo registro o un insert de registro.</param>
        private void EwGridGastos__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // A new line is allowed only if the table is empty or its last row has a non-blank
            // "gasto". For example, with 3 rows whose third has "gasto" = "", currentPos is 3, row
            // 2 is checked, and tlOk becomes false.
            int currentPos = _oGastosAdicionales._Gastos.Rows.Count;
            tlOk = currentPos == 0 || !string.IsNullOrWhiteSpace(Convert.ToString(_oGastosAdicionales._Gastos.Rows[currentPos - 1]["gasto"]));
        }

        /// <summary>
        /// Se produce cuando se cambia la columna con foco sobre el grid de gastos.
        /// </summary>
        /// <param name="tdgvCurrentCel">Celda con el foco en el grid de gastos.</param>
        private void EwGridGastos_ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel != null)
            {
                // The browse and maintenance buttons show only while the focused cell is in the
                // Gasto column, and hide in every other column.
                _btBrowGasto.Visible = tdgvCurrentCel.OwningColumn == ewGridGastos._Grid.Columns["Gasto"];
                _btManteGasto.Visible = tdgvCurrentCel.OwningColumn == ewGridGastos._Grid.Columns["Gasto"];
            }
        }

        /// <summary>
        /// Se produce al añadir una nueva línea en el grid de gastos.
        /// </summary>
        /// <param name="tdgvRowLastInsert">Fila del grid a insertar.</param>
        /// <param name="tlInsert">Indica si se hace un nuevo registro o un insert de registro.</param>
        private void EwGridGastos__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            // Adds a blank row to _Gastos with an empty code, an empty description and zero
            // amounts, but only when the table already has rows. AcceptChanges then marks it
            // unchanged.
            if (_oGastosAdicionales._Gastos.Rows.Count > 0)
            {
                _oGastosAdicionales._GastoNewRow("", "", 0.0M, 0.0M);
                _oGastosAdicionales._Gastos.AcceptChanges();
            }
        }

        /// <summary>
        /// Se produce tras eliminar una línea del grid de gastos.
        /// </summary>
        /// <param name="trRowDelete">Fila del grid a eliminar.</param>
        private void EwGridGastos__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            // After a deletion the buttons and totals are recomputed, so an emptied grid hides its
            // buttons and shows the new sum.
            _RevisarBotonesGridGastos();
            TotalGastos();
        }

        /// <summary>
        /// Se activan o desactivan los botones del grid en función del número de líneas en el grid de gastos.
        /// </summary>
        private void _RevisarBotonesGridGastos()
        {
            bool lhabilitar = false;

            // The buttons become visible when the grid has at least one row, and are hidden
            // otherwise.
            if (ewGridGastos._Grid.Rows.Count > 0)
            {
                lhabilitar = true;
            }

            _btBrowGasto.Visible = lhabilitar;
            _btManteGasto.Visible = lhabilitar;
        }

        /// <summary>
        /// Se produce antes de eliminar un gasto del grid de gastos.
        /// </summary>
        /// <param name="tdgvRowDelete">Fila a eliminar del grid de gastos.</param>
        /// <param name="tlOk">Indica si la fila puede eliminarse.</param>
        private void EwGridGastos__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (_oGastosAdicionales._Gastos.Rows.Count > 0)
            {
                // Takes the table row at the grid row's index, which relies on both keeping the
                // same order. Every column is NotSortable.
                DataRow oRelLinea = _oGastosAdicionales._Gastos.Rows[tdgvRowDelete.Index];

                if (oRelLinea != null)
                {
                    string lcGasto = Convert.ToString(oRelLinea["gasto"]);

                    // The cost is removed through the object by its code. tlOk is left unchanged,
                    // so the grid goes on to delete its row.
                    _oGastosAdicionales._Delete(lcGasto);
                }
            }
        }

        /// <summary>
        /// Comprueba si se ha seleccionado un gasto adicional antes de abrir alguno de los botones del grid de gastos.
        /// </summary>
        /// <returns>True para poder continuar con la ejecución del botón y false para salir antes de su ejecución.</returns>
        private bool ControlGastoAdicional()
        {
            // With no current cell, a warning is shown through the document's _MessageBox and
            // false is returned.
            if (ewGridGastos._Grid.CurrentCell == null)
            {
                _oGastosAdicionales._Documento._MessageBox("Seleccione una línea de gasto adicional.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                                           MessageBoxDefaultButton.Button1, DialogResult.OK);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Se produce cuando se pulsa el botón Browser del Gasto.
        /// </summary>
        /// <param name="tlAceptar">Indica si se ha seleccionado algún registro.</param>
        private void _btBrowCuenta__Click_After(bool tlAceptar)
        {
            // The result is ignored. The only effect is the warning when no cell is selected.
            ControlGastoAdicional();
        }

        /// <summary>
        /// Se produce antes de pulsar el botón mante de Gasto.
        /// </summary>
        /// <param name="tlOk">Indica si el botón se puede cerrar.</param>
        private void _btManteCuenta__Click_Before(ref bool tlOk)
        {
            // When no cell is selected, the handler returns before assigning a code, leaving tlOk
            // as it came in.
            if (!ControlGastoAdicional())
            {
                return;
            }
            
            // The button is visible only in the Gasto column, so the current cell's value is the
            // cost code passed to the maintenance form.
            _btManteGasto._Codigo = ewGridGastos._Grid.CurrentCell.Value.ToString();
        }

        /// <summary>
        /// Se produce cuando se termina de editar una celda del grid de gastos.
        /// </summary>
        /// <param name="sender">Manipulador del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void EwGridGastos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The column is taken from the grid's CurrentCell, not from e.ColumnIndex.
            DataGridViewCell cell = ((ewgrid)sender).CurrentCell;

            // Only amount edits commit the table and refresh the totals. Code edits are handled in
            // CellValueChanged.
            if (cell.OwningColumn.Name == "Importe" || cell.OwningColumn.Name == "Importediv")
            {
                _oGastosAdicionales._Gastos.AcceptChanges();
                TotalGastos();
            }
        }

        /// <summary>
        /// Se produce tras cambiar el importe de un gasto adicional.
        /// </summary>
        /// <param name="sender">Manipulador del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void EwGridGastos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // lGuardar triggers _Save(false) at the end. It becomes true only when an existing
            // cost code is replaced.
            bool lGuardar = false;
            string lcError = string.Empty, lcValorActual = string.Empty, lcOriginal = string.Empty;
            decimal ldImporte = 0.0M, ldImporteDiv = 0.0M;

            // The edited cell is taken from CurrentCell, while the row is taken from e.RowIndex.
            DataGridViewCell oCelda = ((ewgrid)sender).CurrentCell;

            if (oCelda.OwningColumn.Name == "Gasto")
            {
                if (oCelda.Value != null) lcValorActual = oCelda.Value.ToString();
                // When the cell's Tag is set, it is read as the code the cell held before this
                // edit.
                if (oCelda.Tag != null) lcOriginal = oCelda.Tag.ToString();

                DataRow oGastoRow = _oGastosAdicionales._Gastos.Rows[e.RowIndex];

                // Clearing the code on a row that already has "gastocs" resets its description and
                // both amounts to empty and zero.
                if (string.IsNullOrWhiteSpace(lcValorActual) && !string.IsNullOrWhiteSpace(Convert.ToString(oGastoRow["gastocs"])))
                {
                    oGastoRow["Definicion"] = string.Empty;
                    oGastoRow["importe"] = 0;
                    oGastoRow["importediv"] = 0;
                }

                // Nothing happens when the value matches the previous one.
                if (lcValorActual != lcOriginal)
                {
                    // With no Tag, the row's stored "gastocs" serves as the previous code.
                    if (string.IsNullOrWhiteSpace(lcOriginal)) lcOriginal = Convert.ToString(oGastoRow["gastocs"]);

                    // _ExisteGasto rejects a code already used elsewhere in the list, unless it
                    // equals the row's own previous code.
                    if (lcValorActual != lcOriginal && _oGastosAdicionales._ExisteGasto(lcValorActual))
                    {
                        lcError = "El gasto adicional se ha entrado previamente.";
                    }
                    else
                    {
                        // Codes shorter than 2 characters are left-padded with spaces, so "5"
                        // becomes " 5" before the lookup. Empty codes are not padded.
                        if (!string.IsNullOrEmpty(lcValorActual) && lcValorActual.Length < 2) lcValorActual = lcValorActual.PadLeft(2, ' ');

                        GastoAdicional lGastoAdicional = new GastoAdicional(lcValorActual);    

                        // A code missing from the cost master is rejected.
                        if (!lGastoAdicional._Existe_Registro())
                        {
                            lcError = "El gasto adicional no existe.";
                        }
                        else
                        {
                            // A row that already had a description is being re-coded, so it is
                            // saved at the end. The first code put on a blank row is not saved
                            // here.
                            lGuardar = !string.IsNullOrWhiteSpace(Convert.ToString(oGastoRow["Definicion"]));
                            oGastoRow["Definicion"] = Convert.ToString(lGastoAdicional._Nombre);

                            // "gastocs" is written only while empty, so it keeps the first
                            // accepted code for the row.
                            if (string.IsNullOrWhiteSpace(oGastoRow["gastocs"].ToString()))
                            {
                                oGastoRow["gastocs"] = lcValorActual;
                            }

                            _oGastosAdicionales._Gastos.AcceptChanges();
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lcError))
                    {
                        _MessageBox(lcError);
                        // The handler is detached while the cell is restored to lcOriginal, so the
                        // restore does not run this validation again. It is then reattached.
                        ewGridGastos._Grid.CellValueChanged -= EwGridGastos_CellValueChanged;
                        oCelda.Value = lcOriginal;
                        ewGridGastos._Grid.CellValueChanged += EwGridGastos_CellValueChanged;
                    }
                }
            }

            //Lógica de conversión entre divisa y moneda empresa.
            if (_oGastosAdicionales._llDivisaCompra)
            {
                // An edit in the document-currency column is converted into company currency. The
                // conversion uses the combo code, _lcMonedaDefecto, the currency mask's VFP
                // pattern and the header's exchange rate _Cambio.
                if (!_lEvitarRecursividad && ewGridGastos._Grid.Columns[e.ColumnIndex].Name == "Importediv")
                {
                    //Obtengo el importe que se ha cambiado.
                    ldImporteDiv = Convert.ToDecimal(ewGridGastos._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                    //Convierto desde la divisa al importe en moneda de la empresa.
                    ldImporte = Divisa._Convertir_Importe_Moneda(ldImporteDiv, cmbDivisa._Codigo
                                            , _oGastosAdicionales._lcMonedaDefecto, _oMascaraPrecioDivisa._Mascara_VFP
                                            , _oGastosAdicionales._Documento._Cabecera._Cambio);

                    //Actualizo el grid y este vuelve a procesar este mismo evento.
                    _lEvitarRecursividad = true;
                    // Writing the other column raises CellValueChanged again. The flag makes that
                    // nested call skip both conversion blocks; without it, each column would keep
                    // recalculating the other.
                    ewGridGastos._Grid.Rows[e.RowIndex].Cells["Importe"].Value = ldImporte;
                    _lEvitarRecursividad = false;
                }

                // The reverse case converts an edit in the company-currency column into the
                // document currency. It uses the overload without a mask, with the header's rate.
                if (!_lEvitarRecursividad && ewGridGastos._Grid.Columns[e.ColumnIndex].Name == "Importe")
                {
                    //Obtengo el importe que se ha cambiado.
                    ldImporte = Convert.ToDecimal(ewGridGastos._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                    //Convierto desde la moneda de la empresa al importe en divisa.
                    ldImporteDiv = Divisa._Convertir_Importe_Moneda(ldImporte, cmbDivisa._Codigo, _oGastosAdicionales._Documento._Cabecera._Divisa
                                    , _oGastosAdicionales._Documento._Cabecera._Cambio);

                    //Actualizo el grid y este vuelve a procesar este mismo evento.
                    _lEvitarRecursividad = true;
                    // The flag is set only around this write, then cleared so later user edits
                    // convert normally.
                    ewGridGastos._Grid.Rows[e.RowIndex].Cells["Importediv"].Value = ldImporteDiv;
                    _lEvitarRecursividad = false;
                }
            }

            if (lGuardar)
            {
                // The save runs after any amount conversion, so the stored row holds both amounts.
                _oGastosAdicionales._Save(false);
            }
        }

        /// <summary>
        /// Se produce cuando se cambia el código de la divisa. Se procede a reconfigurar el número de decimales del grid por esos cambios.
        /// </summary>
        private void CmbDivisa__Codigo_Cambiado()
        {
            // The grid is rebuilt because the read-only state of both amount columns depends on
            // the selected currency. The totals are then recomputed.
            ConfigurarGrid();
            TotalGastos();
        }
        #endregion

        #region Designer
        /// <summary>Componente a eventos</summary>
        private IContainer components = null;
        /// <summary>ewbutton Mante de gastos</summary>
        private brinoria.botones.btMante _btManteGasto;
        /// <summary>Botón browser de gastos</summary>
        private brinoria.botones.btBrowser _btBrowGasto;
        /// <summary>Textbox para introducir total gastos.</summary>
        private brinoria.objetos.ewtextbox ewtxtTotalGastos;
        /// <summary>Label para nombrar el total de gastos.</summary>
        private brinoria.objetos.ewlabel ewlblTotal;
        /// <summary>Grid de gastos de la cabecera.</summary>
        private brinoria.objetos.UserControls.Mantegrid ewGridGastos;
        /// <summary>Botón para repartir gastos.</summary>
        private brinoria.objetos.ewbutton ewbtRepartirGastos;
        /// <summary>Label para identificar proveedor.</summary>
        private brinoria.objetos.ewlabel ewlabelProveedor;
        /// <summary>Label para identificar factura.</summary>
        private brinoria.objetos.ewlabel ewLblFactura;
        /// <summary>Textbox para identificar factura.</summary>
        private brinoria.objetos.ewtextbox ewTxtFactura;
        /// <summary>Combo para seleccione el proveedor.</summary>
        private brinoria.txtbox.UserControls.txtProveed txtProveedor;
        /// <summary>Panel de título de gastos</summary>
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGastosAdicionales;
        /// <summary>Panel flotante.</summary>
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        /// <summary>Label con el simbolo de la divisa en moneda de empresa.</summary>
        private brinoria.objetos.ewlabel ewlblTotalGastos;
        /// <summary>Label para el campo divisa.</summary>
        private brinoria.objetos.ewlabel lblDivisa;
        /// <summary>Combo para seleccionar divisa.</summary>
        private txtbox.UserControls.cmbDivisa cmbDivisa;
        /// <summary>Label con el simbolo de la divisa.</summary>
        private brinoria.objetos.ewlabel ewlblTotalGastosDivisa;
        /// <summary>Textbox para el total gasto.</summary>
        private brinoria.objetos.ewtextbox ewtxtTotalGastosDivisa;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is released here, and only on an explicit
            // dispose. Disposal then continues in the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGastosAdicionales));
            this._btManteGasto = new brinoria.botones.btMante();
            this._btBrowGasto = new brinoria.botones.btBrowser();
            this.ewtxtTotalGastos = new brinoria.objetos.ewtextbox();
            this.ewlblTotal = new brinoria.objetos.ewlabel();
            this.ewGridGastos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewbtRepartirGastos = new brinoria.objetos.ewbutton();
            this.txtProveedor = new brinoria.txtbox.UserControls.txtProveed();
            this.ewLblFactura = new brinoria.objetos.ewlabel();
            this.ewTxtFactura = new brinoria.objetos.ewtextbox();
            this.ewlabelProveedor = new brinoria.objetos.ewlabel();
            this.ewPanelTituloGastosAdicionales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewlblTotalGastos = new brinoria.objetos.ewlabel();
            this.ewlblTotalGastosDivisa = new brinoria.objetos.ewlabel();
            this.ewtxtTotalGastosDivisa = new brinoria.objetos.ewtextbox();
            this.lblDivisa = new brinoria.objetos.ewlabel();
            this.cmbDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloGastosAdicionales.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(770, 474);
            this.btSalir1.TabIndex = 12;
            // 
            // _btManteGasto
            // 
            this._btManteGasto._Codigo = null;
            this._btManteGasto._Form = null;
            this._btManteGasto._Tooltip = "";
            this._btManteGasto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btManteGasto.Font = new System.Drawing.Font("Arial", 9.5F);
            this._btManteGasto.Image = ((System.Drawing.Image)(resources.GetObject("_btManteGasto.Image")));
            this._btManteGasto.Location = new System.Drawing.Point(202, 146);
            this._btManteGasto.Name = "_btManteGasto";
            this._btManteGasto.Size = new System.Drawing.Size(29, 25);
            this._btManteGasto.TabIndex = 9;
            this._btManteGasto.UseVisualStyleBackColor = true;
            // 
            // _btBrowGasto
            // 
            this._btBrowGasto._Campo_Imagen = "";
            this._btBrowGasto._Campo_Predet = null;
            this._btBrowGasto._Campos = null;
            this._btBrowGasto._Campos_No_Visibles = null;
            this._btBrowGasto._Clave = null;
            this._btBrowGasto._Codigo = null;
            this._btBrowGasto._Codigo_List = null;
            this._btBrowGasto._CodigosDiccionario = null;
            this._btBrowGasto._Condicion = null;
            this._btBrowGasto._ConsultaPersonalizada = "";
            this._btBrowGasto._DataBase = null;
            this._btBrowGasto._DatatablePersonalizado = null;
            this._btBrowGasto._GroupBy = null;
            this._btBrowGasto._Seleccion_Multiple = false;
            this._btBrowGasto._Tabla = null;
            this._btBrowGasto._Titulo = null;
            this._btBrowGasto._Titulos_Campos = null;
            this._btBrowGasto._Tooltip = "";
            this._btBrowGasto._ValoresPreseleccionados = ((System.Collections.Generic.List<string>)(resources.GetObject("_btBrowGasto._ValoresPreseleccionados")));
            this._btBrowGasto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btBrowGasto.Font = new System.Drawing.Font("Arial", 9.5F);
            this._btBrowGasto.Image = ((System.Drawing.Image)(resources.GetObject("_btBrowGasto.Image")));
            this._btBrowGasto.Location = new System.Drawing.Point(172, 146);
            this._btBrowGasto.Name = "_btBrowGasto";
            this._btBrowGasto.NombreMantenimiento = "";
            this._btBrowGasto.Size = new System.Drawing.Size(29, 25);
            this._btBrowGasto.TabIndex = 8;
            this._btBrowGasto.UseVisualStyleBackColor = true;
            // 
            // ewtxtTotalGastos
            // 
            this.ewtxtTotalGastos._CanChangeStyle = false;
            this.ewtxtTotalGastos._NoMostrarTecladoTactil = false;
            this.ewtxtTotalGastos._PasswordChar = '\0';
            this.ewtxtTotalGastos._SoloNumeros = false;
            this.ewtxtTotalGastos._Tactil_Teclat_Numeric = false;
            this.ewtxtTotalGastos._Tooltip = "";
            this.ewtxtTotalGastos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtTotalGastos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTotalGastos.Location = new System.Drawing.Point(460, 3);
            this.ewtxtTotalGastos.Multiline = true;
            this.ewtxtTotalGastos.Name = "ewtxtTotalGastos";
            this.ewtxtTotalGastos.ReadOnly = true;
            this.ewtxtTotalGastos.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewtxtTotalGastos.Size = new System.Drawing.Size(120, 24);
            this.ewtxtTotalGastos.TabIndex = 1;
            this.ewtxtTotalGastos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblTotal
            // 
            this.ewlblTotal.AutoSize = true;
            this.ewlblTotal.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewlblTotal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTotal.Location = new System.Drawing.Point(239, 0);
            this.ewlblTotal.Name = "ewlblTotal";
            this.ewlblTotal.Size = new System.Drawing.Size(83, 30);
            this.ewlblTotal.TabIndex = 0;
            this.ewlblTotal.Text = "Total gastos:";
            this.ewlblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewGridGastos
            // 
            this.ewGridGastos._Anadir_Location = new System.Drawing.Point(1, 221);
            this.ewGridGastos._Anadir_Text = "&Añadir";
            this.ewGridGastos._Anadir_Tooltip = "";
            this.ewGridGastos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewGridGastos._Borrar_Text = "&Borrar";
            this.ewGridGastos._Borrar_Tooltip = "";
            this.ewGridGastos._CurrentCel = null;
            this.ewGridGastos._Insertar_Text = "Insertar";
            this.ewGridGastos._Insertar_Tooltip = "";
            this.ewGridGastos._InsertarConIntro = true;
            this.ewGridGastos._ManteTRel = null;
            this.ewGridGastos._MostrarBrowMante = false;
            this.ewGridGastos._ReadOnly = false;
            this.ewGridGastos._RecuadroVisible = false;
            this.ewGridGastos._Tactil = false;
            this.ewGridGastos._Texto_Borrar_Registro = "";
            this.ewGridGastos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewGridGastos.Location = new System.Drawing.Point(8, 142);
            this.ewGridGastos.Name = "ewGridGastos";
            this.ewGridGastos.Size = new System.Drawing.Size(857, 326);
            this.ewGridGastos.TabIndex = 7;
            // 
            // ewbtRepartirGastos
            // 
            this.ewbtRepartirGastos._Tooltip = "";
            this.ewbtRepartirGastos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtRepartirGastos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbtRepartirGastos.Location = new System.Drawing.Point(656, 474);
            this.ewbtRepartirGastos.Name = "ewbtRepartirGastos";
            this.ewbtRepartirGastos.Size = new System.Drawing.Size(110, 44);
            this.ewbtRepartirGastos.TabIndex = 11;
            this.ewbtRepartirGastos.Text = "Repartir gastos";
            this.ewbtRepartirGastos.UseVisualStyleBackColor = true;
            this.ewbtRepartirGastos.Click += new System.EventHandler(this.EwbtRepartirGastos_Click);
            // 
            // txtProveedor
            // 
            this.txtProveedor._Alto_Despleg_Combo = 106;
            this.txtProveedor._Ancho_Despleg_Combo = 197;
            this.txtProveedor._Autoload_Mante_FirstValue = false;
            this.txtProveedor._Browser_Campo_Predet = "NOMBRE";
            this.txtProveedor._Browser_Campos = "CODIGO,NOMBRE";
            this.txtProveedor._Browser_Clave = "CODIGO";
            this.txtProveedor._Browser_Database = "GESTION";
            this.txtProveedor._Browser_Tabla = "PROVEED";
            this.txtProveedor._Browser_Titulo = "Listado de proveedores";
            this.txtProveedor._Browser_Titulos_Campos = "Código,Nombre";
            this.txtProveedor._CaracterAncho = ' ';
            this.txtProveedor._Clave = "CODIGO";
            this.txtProveedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedor._Database = "GESTION";
            this.txtProveedor._Documento = null;
            this.txtProveedor._Expandir = true;
            this.txtProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedor._ListaTodosCodigos")));
            this.txtProveedor._Mante = "PROVEED";
            this.txtProveedor._Mensaje_No_Existe = "El código del proveedor no existe";
            this.txtProveedor._Mostrar_Mensaje = true;
            this.txtProveedor._Nombre = "NOMBRE";
            this.txtProveedor._Relleno = '0';
            this.txtProveedor._Tabla = "PROVEED";
            this.txtProveedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedor._Valor_Vacio = true;
            this.txtProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor.Location = new System.Drawing.Point(93, 46);
            this.txtProveedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new System.Drawing.Size(673, 25);
            this.txtProveedor.TabIndex = 3;
            // 
            // ewLblFactura
            // 
            this.ewLblFactura.AutoSize = true;
            this.ewLblFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblFactura.Location = new System.Drawing.Point(14, 18);
            this.ewLblFactura.Name = "ewLblFactura";
            this.ewLblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewLblFactura.TabIndex = 0;
            this.ewLblFactura.Text = "Factura:";
            // 
            // ewTxtFactura
            // 
            this.ewTxtFactura._CanChangeStyle = false;
            this.ewTxtFactura._NoMostrarTecladoTactil = false;
            this.ewTxtFactura._PasswordChar = '\0';
            this.ewTxtFactura._SoloNumeros = false;
            this.ewTxtFactura._Tactil_Teclat_Numeric = false;
            this.ewTxtFactura._Tooltip = "";
            this.ewTxtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTxtFactura.Location = new System.Drawing.Point(93, 15);
            this.ewTxtFactura.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtFactura.Name = "ewTxtFactura";
            this.ewTxtFactura.ReadOnly = true;
            this.ewTxtFactura.Size = new System.Drawing.Size(219, 25);
            this.ewTxtFactura.TabIndex = 1;
            this.ewTxtFactura.TabStop = false;
            this.ewTxtFactura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelProveedor
            // 
            this.ewlabelProveedor.AutoSize = true;
            this.ewlabelProveedor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelProveedor.Location = new System.Drawing.Point(14, 49);
            this.ewlabelProveedor.Name = "ewlabelProveedor";
            this.ewlabelProveedor.Size = new System.Drawing.Size(72, 17);
            this.ewlabelProveedor.TabIndex = 2;
            this.ewlabelProveedor.Text = "Proveedor:";
            // 
            // ewPanelTituloGastosAdicionales
            // 
            this.ewPanelTituloGastosAdicionales._Panel.AllowDrop = true;
            this.ewPanelTituloGastosAdicionales._Panel.AutoSize = true;
            this.ewPanelTituloGastosAdicionales._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloGastosAdicionales._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGastosAdicionales._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloGastosAdicionales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGastosAdicionales._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloGastosAdicionales._Panel.Name = "_Panel";
            this.ewPanelTituloGastosAdicionales._Panel.Padding = new System.Windows.Forms.Padding(0, 188128, 0, 0);
            this.ewPanelTituloGastosAdicionales._Panel.Size = new System.Drawing.Size(850, 25);
            this.ewPanelTituloGastosAdicionales._Panel.TabIndex = 1;
            this.ewPanelTituloGastosAdicionales._Titulo = "Gastos adicionales";
            this.ewPanelTituloGastosAdicionales.AllowDrop = true;
            this.ewPanelTituloGastosAdicionales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloGastosAdicionales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGastosAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGastosAdicionales.Location = new System.Drawing.Point(10, 116);
            this.ewPanelTituloGastosAdicionales.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewPanelTituloGastosAdicionales.Name = "ewPanelTituloGastosAdicionales";
            this.ewPanelTituloGastosAdicionales.Size = new System.Drawing.Size(850, 25);
            this.ewPanelTituloGastosAdicionales.TabIndex = 6;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlblTotalGastos);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtTotalGastos);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlblTotalGastosDivisa);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtTotalGastosDivisa);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlblTotal);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(271, 144);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(589, 29);
            this.ewFlowLayoutPanel1.TabIndex = 10;
            // 
            // ewlblTotalGastos
            // 
            this.ewlblTotalGastos.AutoSize = true;
            this.ewlblTotalGastos.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewlblTotalGastos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTotalGastos.Location = new System.Drawing.Point(586, 0);
            this.ewlblTotalGastos.Name = "ewlblTotalGastos";
            this.ewlblTotalGastos.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewlblTotalGastos.Size = new System.Drawing.Size(0, 30);
            this.ewlblTotalGastos.TabIndex = 2;
            this.ewlblTotalGastos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlblTotalGastosDivisa
            // 
            this.ewlblTotalGastosDivisa.AutoSize = true;
            this.ewlblTotalGastosDivisa.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewlblTotalGastosDivisa.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTotalGastosDivisa.Location = new System.Drawing.Point(454, 0);
            this.ewlblTotalGastosDivisa.Name = "ewlblTotalGastosDivisa";
            this.ewlblTotalGastosDivisa.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewlblTotalGastosDivisa.Size = new System.Drawing.Size(0, 30);
            this.ewlblTotalGastosDivisa.TabIndex = 4;
            this.ewlblTotalGastosDivisa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewtxtTotalGastosDivisa
            // 
            this.ewtxtTotalGastosDivisa._CanChangeStyle = false;
            this.ewtxtTotalGastosDivisa._NoMostrarTecladoTactil = false;
            this.ewtxtTotalGastosDivisa._PasswordChar = '\0';
            this.ewtxtTotalGastosDivisa._SoloNumeros = false;
            this.ewtxtTotalGastosDivisa._Tactil_Teclat_Numeric = false;
            this.ewtxtTotalGastosDivisa._Tooltip = "";
            this.ewtxtTotalGastosDivisa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtTotalGastosDivisa.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTotalGastosDivisa.Location = new System.Drawing.Point(328, 3);
            this.ewtxtTotalGastosDivisa.Multiline = true;
            this.ewtxtTotalGastosDivisa.Name = "ewtxtTotalGastosDivisa";
            this.ewtxtTotalGastosDivisa.ReadOnly = true;
            this.ewtxtTotalGastosDivisa.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewtxtTotalGastosDivisa.Size = new System.Drawing.Size(120, 24);
            this.ewtxtTotalGastosDivisa.TabIndex = 3;
            this.ewtxtTotalGastosDivisa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDivisa
            // 
            this.lblDivisa.AutoSize = true;
            this.lblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblDivisa.Location = new System.Drawing.Point(14, 80);
            this.lblDivisa.Name = "lblDivisa";
            this.lblDivisa.Size = new System.Drawing.Size(45, 17);
            this.lblDivisa.TabIndex = 4;
            this.lblDivisa.Text = "Divisa:";
            this.lblDivisa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbDivisa
            // 
            this.cmbDivisa._Alto_Despleg_Combo = 106;
            this.cmbDivisa._Ancho_Despleg_Combo = 94;
            this.cmbDivisa._Autoload_Mante_FirstValue = false;
            this.cmbDivisa._CaracterAncho = ' ';
            this.cmbDivisa._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa._ListaTodosCodigos")));
            this.cmbDivisa._Mostrar_Mensaje = true;
            this.cmbDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa._Valor_Vacio = true;
            this.cmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa.Location = new System.Drawing.Point(93, 76);
            this.cmbDivisa.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa.Name = "cmbDivisa";
            this.cmbDivisa.Size = new System.Drawing.Size(122, 26);
            this.cmbDivisa.TabIndex = 5;
            this.cmbDivisa._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.CmbDivisa__Codigo_Cambiado);
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmGastosAdicionales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 524);
            this.Controls.Add(this.lblDivisa);
            this.Controls.Add(this.cmbDivisa);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewPanelTituloGastosAdicionales);
            this.Controls.Add(this.txtProveedor);
            this.Controls.Add(this.ewLblFactura);
            this.Controls.Add(this.ewTxtFactura);
            this.Controls.Add(this.ewlabelProveedor);
            this.Controls.Add(this.ewbtRepartirGastos);
            this.Controls.Add(this._btManteGasto);
            this.Controls.Add(this._btBrowGasto);
            this.Controls.Add(this.ewGridGastos);
            this.MinimumSize = new System.Drawing.Size(887, 550);
            this.Name = "frmGastosAdicionales";
            this.Text = "Gastos adicionales de la factura";
            this.Shown += new System.EventHandler(this.frmGastosAdicionales_Shown);
            this.Controls.SetChildIndex(this.ewGridGastos, 0);
            this.Controls.SetChildIndex(this._btBrowGasto, 0);
            this.Controls.SetChildIndex(this._btManteGasto, 0);
            this.Controls.SetChildIndex(this.ewbtRepartirGastos, 0);
            this.Controls.SetChildIndex(this.ewlabelProveedor, 0);
            this.Controls.SetChildIndex(this.ewTxtFactura, 0);
            this.Controls.SetChildIndex(this.ewLblFactura, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.txtProveedor, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloGastosAdicionales, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.cmbDivisa, 0);
            this.Controls.SetChildIndex(this.lblDivisa, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloGastosAdicionales.ResumeLayout(false);
            this.ewPanelTituloGastosAdicionales.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
