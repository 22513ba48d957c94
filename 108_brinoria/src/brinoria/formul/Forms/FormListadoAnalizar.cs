/*
 * Builds a row filter from a grid of conditions and lets the user test it before closing with OK.
 * Each grid row holds a field, a comparison, a value and a Y/O joiner.
 * ewgridAnalisisGenerarExpresion walks the rows and writes the joined text into the expression
 * box, which _Expresion exposes. Testing passes that text through the owner's gridViewList1
 * control and runs it against the listing's results, and the outcome goes into _Error_Message,
 * which the generate, check and accept handlers all read and reset. The caller must assign
 * _ComboCampos first, because both the Campo column list and the field-type lookup come from its
 * DataSource.
 */
using brinoria.formul.Forms;
using brinoria.functions;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// The class is not partial, so btDocAceptar1, btDocCancelar1, btSalir1 and _oErrorProvider,
    /// which InitializeComponent positions and wires, are inherited from FormSatelite.
    /// </summary>
    public class FormListadoAnalizar : FormSatelite
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewsplitcontainer ewsplitcontainer1;
        private brinoria.objetos.ewpanel ewpanel1;
        /// <summary>
        /// Condition grid. The constructor and the generator address its columns through
        /// FormListadoAnalizarPosicionColumnas values, and the _ComboCampos setter addresses the
        /// Campo column by name.
        /// </summary>
        private brinoria.objetos.ewgrid ewgridAnalisis;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewbutton ewbtComprobar;
        private brinoria.objetos.ewpanel ewpanel2;
        /// <summary>
        /// When ticked (the designer default), every CellEndEdit rebuilds the expression. When
        /// unticked, only a call whose sender is an ewbutton does.
        /// </summary>
        private brinoria.objetos.ewcheckbox ewcbActualizar;
        private brinoria.objetos.ewbutton ewbtGenerar;
        private brinoria.objetos.ewbutton ewbtInsertar;
        private brinoria.objetos.ewbutton ewbtBorrar;
        private brinoria.objetos.ewpanel ewpanelLine;
        private brinoria.objetos.ewpanel ewpanel3;
        /// <summary>
        /// Multiline box behind _Expresion. The user can also type or edit the filter here, and
        /// generation overwrites it only with non-empty text.
        /// </summary>
        private brinoria.objetos.ewtextbox ewtxtExpresion;
        private brinoria.objetos.ewlabel ewlabel2;
        /// <summary>
        /// These columns are added to the grid in the order Campo, Condicion, Valor, Operador, so
        /// the enum values used as column indexes must follow that order.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn Campo;
        private System.Windows.Forms.DataGridViewComboBoxColumn Condicion;
        private System.Windows.Forms.DataGridViewComboBoxColumn Valor;
        private System.Windows.Forms.DataGridViewComboBoxColumn Operador;
        public FormListadoAnalizar()
        {
            // Must run first, because the grid columns cast and styled below only exist after it.
            InitializeComponent();
            //
            // Ponemos estilo plano en los combos de las columnas (para que coincidan con el resto combos del formulario)
            // (IMPORTANTE: tiene que ser una modificación 1 a 1 con las filas del grid)
            //
            if (ewgridAnalisis._AplicarEstilos)
            {
                //
                // Campo (colunma pos 0) y condición (columna pos 1) tienen que estar estandarizados
                //
                ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[((int)FormListadoAnalizarPosicionColumnas.pgeCampo)]).FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[((int)FormListadoAnalizarPosicionColumnas.pgeCondicion)]).FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                //
                // Operador (columna pos 3) también con estilo plano
                //
                ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[(int)FormListadoAnalizarPosicionColumnas.pgeOperador]).FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                //
                // Creamos un celda adaptativa para la columna de valor
                //
                ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[(int)FormListadoAnalizarPosicionColumnas.pgeValor]).CellTemplate = new DataGridViewComboBoxCellExtended();
                //
                // Ponemos los valores por defecto
                //
                ((System.Windows.Forms.DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[(int)FormListadoAnalizarPosicionColumnas.pgeValor]).Items.Add("");
                ((System.Windows.Forms.DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[(int)FormListadoAnalizarPosicionColumnas.pgeValor]).Items.Add("Vacío");
                ((System.Windows.Forms.DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[(int)FormListadoAnalizarPosicionColumnas.pgeValor]).FlatStyle = FlatStyle.Flat;
                //
                // Creamos los eventos de validación de la celda
                //
                ewgridAnalisis.CellValidating += new DataGridViewCellValidatingEventHandler(ewgridAnalisis_CellValidating);
                // Both handlers are attached only when _AplicarEstilos is true, so without it a
                // typed Valor is neither made editable nor added to the column's list.
                ewgridAnalisis.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(ewgridAnalisis_EditingControlShowing);
            }
            // Hides these four base-form options for this dialog.
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
        }
        /// <summary>
        /// Setting this binds the Campo column to the combo's DataSource, showing its Value and
        /// storing its Key. The generator later casts the same DataSource to DataTable, so it must
        /// be one, with a third column holding a type name.
        /// </summary>
        public brinoria.objetos.ewcombobox _ComboCampos { get => _oComboCampos; set { _oComboCampos = value; ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns["Campo"]).DataSource = value.DataSource; ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns["Campo"]).DisplayMember = "Value"; ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns["Campo"]).ValueMember = "Key"; } }
        /// <summary>
        /// Default instance, so the getter returns an object even before the setter has run.
        /// </summary>
        private brinoria.objetos.ewcombobox _oComboCampos = new brinoria.objetos.ewcombobox();

            /// <summary>
            /// A BajaSuscripcion level is reported as Completo. Every other level is returned
            /// unchanged, and all assignments go straight to the base.
            /// </summary>
            public override _TiposAccesosPantalla _NivelAcceso { get => base._NivelAcceso == _TiposAccesosPantalla.BajaSuscripcion ? _TiposAccesosPantalla.Completo: base._NivelAcceso; set => base._NivelAcceso = value; }

        #region Código eventos
        private void ewgridAnalisis_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //
            // Estilos adaptativos del combo de valor
            //
            if (this.ewgridAnalisis.CurrentCellAddress.X == ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[((int)FormListadoAnalizarPosicionColumnas.pgeValor)]).DisplayIndex)
            {
                // CurrentCellAddress.X is a column index, compared here with Valor's DisplayIndex,
                // which match while columns keep their designer order. The DropDown style makes
                // the cell's editor an editable combo, so a value outside the list can be typed.
                ComboBox cb = e.Control as ComboBox;
                if (cb != null) cb.DropDownStyle = ComboBoxStyle.DropDown;
            }
        }
        private void ewgridAnalisis_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            //
            // Cambiamos el valor de la celda
            //
            if (this.ewgridAnalisis.CurrentCellAddress.X == ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[((int)FormListadoAnalizarPosicionColumnas.pgeValor)]).DisplayIndex)
            {
                // A combo cell's value is expected to be among its column's Items, so typed text
                // not yet listed is added to the shared column list, where every row then offers
                // it, and stored in the cell. For example, typing 250 adds "250" as an item and
                // makes it the cell's value.
                if (!((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[e.ColumnIndex]).Items.Contains(e.FormattedValue))
                {
                    ((DataGridViewComboBoxColumn)(object)ewgridAnalisis.Columns[e.ColumnIndex]).Items.Add(e.FormattedValue);
                    ewgridAnalisis.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = e.FormattedValue;
                }
            }
        }
        /// <summary>
        /// Stores the message even when it is empty, which is how callers clear the error state.
        /// The message box is shown only for non-blank text.
        /// </summary>
        private void _ShowError(string tcError = "")
        {
            _Error_Message = tcError;
            if (!string.IsNullOrWhiteSpace(tcError)) FUNCTIONS._MessageBox(_Error_Message,this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error,this);
        }

        /// <summary>
        /// Reading gives whatever is currently in the text box, whether the user typed it or
        /// generation wrote it.
        /// </summary>
        public string _Expresion { get => ewtxtExpresion.Text; set => ewtxtExpresion.Text = value; }
        /// <summary>
        /// Blank means the last generate or check step succeeded. Both accept handlers close with
        /// OK only while it is blank.
        /// </summary>
        public string _Error_Message = string.Empty;
        /// <summary>
        /// Closes with Cancel and does not touch _Expresion.
        /// </summary>
        private void btSalir_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Runs generation, then runs the check only if generation left no error. The form closes
        /// with OK when both steps leave a non-empty expression and no message.
        /// </summary>
        private void ewbtAceptar_Click(object sender, EventArgs e)
        {
            //
            // Generamos la expresión
            //
            ewbtGenerar_Click(sender, e);
            //
            // Comprobamos la expresión antes de continuar
            //
            if (string.IsNullOrWhiteSpace(_Error_Message)) ewbtComprobar_Click(sender, e);
            //
            // Si es correcta, cerramos la ventana
            //
            if (!string.IsNullOrWhiteSpace(_Expresion) && string.IsNullOrWhiteSpace(_Error_Message))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void ewbtComprobar_Click(object sender, EventArgs e)
        {
            // A blank expression is reported at once. Otherwise the owner form is searched
            // recursively for gridViewList1, whose _Analizar_Adaptar_Expresion rewrites the text
            // before the test.
            if (!string.IsNullOrWhiteSpace(_Expresion))
            {
                //
                // Obtenemos el grid del análisis
                //
                brinoria.objetos.gridViewList _GinfoAnalisis = (brinoria.objetos.gridViewList)brinoria.objetos.ExtensionesControles.__FindControlRecursive(Owner, "gridViewList1");
                string _SYringeAnalizar = _GinfoAnalisis._Analizar_Adaptar_Expresion(_Expresion);
                // An empty result from the adaptation is treated as an invalid expression, and the
                // method returns after reporting it.
                if (!string.IsNullOrWhiteSpace(_SYringeAnalizar))
                {
                    try
                    {
                        //
                        // Comprobamos que la sentencia de filtro sea valida, realizando el select en el origen de datos
                        //
                        _GinfoAnalisis._Listado._Resultados.Select(_SYringeAnalizar);
                        // Clearing the message here is what lets the accept handlers go on to
                        // close the form.
                        _Error_Message = "";
                        brinoria.objetos.ewbutton boton = (brinoria.objetos.ewbutton)sender;
                        // The success box appears only when the pressed button is named
                        // ewbtComprobar. Callers passing another sender validate silently.
                        if (boton != null && boton.Name=="ewbtComprobar")
                        {
                            FUNCTIONS._MessageBox("La expresión introducida es válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                        }
                    }
                    catch (Exception ex)
                    {
                        _ShowError("La expresión introducida no es válida. (" + ex.Message + ")");
                    }
                }
                else
                {
                    _ShowError("La expresión introducida no es válida.");
                    return;
                }
            }
            else
            {
                _ShowError("No se ha especificado la expresión.");
            }
        }
        private void ewbtGenerar_Click(object sender, EventArgs e)
        {
            //
            // Generamos la expresión
            //
            ewgridAnalisisGenerarExpresion(sender, e);
            // Generation assigns _Expresion only when it built something, so this test also passes
            // on text left from an earlier run or typed by hand. The message mentions field and
            // value, but only emptiness is tested.
            if (!string.IsNullOrWhiteSpace(_Expresion))
            {
                _Error_Message = "";
            }else
            {
                _ShowError("Es necesario indicar el campo y el valor en todos los registros.");
            }
                        
            
        }
        private void ewbtInsertar_Click(object sender, EventArgs e)
        {

            //
            // Comprobamos que el renglón está correcto
            //
            bool _ErrorString = false;
            // Only the last row is checked. Every cell in it must be filled, including Operador,
            // so the user has to pick Y or O before a new condition can follow.
            int _GintegerHasValue = ewgridAnalisis.Rows.Count - 1;
            // With no rows the handler does nothing. The Load handler seeds one row, so this
            // normally holds.
            if (_GintegerHasValue >= 0)
            {
                foreach (DataGridViewCell poCell in ewgridAnalisis.Rows[_GintegerHasValue].Cells)
                {
                    if (poCell.Value == null || string.IsNullOrWhiteSpace(poCell.Value.ToString()))
                    {
                        _ErrorString = true;
                        break;
                    }
                }
                //
                // Si las filas anteriores están correctas -> insertamos una nueva línea sino detenemos la inserción
                //
                if (!_ErrorString)
                {
                    // The new row is built by cloning the last row and is appended at the end of
                    // the grid.
                    DataGridViewRow poRow = (DataGridViewRow)ewgridAnalisis.Rows[_GintegerHasValue].Clone();
                    ewgridAnalisis.Rows.Add(poRow);
                    // From two rows on, deleting becomes possible.
                    ewbtBorrar.Enabled = true;
                }
                else
                {
                    _MessageBox("Debe rellenar todos los campos de la condición anterior antes de poder insertar una nueva condición.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }
        private void ewbtBorrar_Click(object sender, EventArgs e)
        {
            //
            // Detectamos el registro en el que estamos situados y siempre que haya mas de uno lo borramos
            //
            if (ewgridAnalisis.Rows.Count > 1)
            {
                // Removes the row holding the current cell, which need not be the last row.
                int intIndice = ewgridAnalisis.CurrentRow.Index;
                ewgridAnalisis.Rows.RemoveAt(intIndice);
                //
                // Dejamos al menos un registro para poder rellenar
                //
                if (ewgridAnalisis.Rows.Count <= 1) ewbtBorrar.Enabled = false;
            }
        }
        /// <summary>
        /// Seeds one row of four empty strings, one per column, so that Insertar has a last row to
        /// check.
        /// </summary>
        private void FormListadoAnalizar_Load(object sender, EventArgs e)
        {
            //
            // Inicializamos el grid con un registro por defecto para no mostrarlo vacío
            //
            ewgridAnalisis.Rows.Add(new object[] { "", "", "", "" });
        }

        /// <summary>
        /// Adapter so that CellEndEdit, which passes DataGridViewCellEventArgs, reaches the
        /// EventArgs overload.
        /// </summary>
        private void ewgridAnalisisGenerarExpresion(object sender, DataGridViewCellEventArgs e)
        {
            ewgridAnalisisGenerarExpresion(sender, (EventArgs)e);
        }
        /// <summary>
        /// Builds the filter row by row. The previous row's Operador adds AND or OR, the field is
        /// wrapped in brackets and the condition is padded with spaces. The value is quoted unless
        /// the field type is Decimal or Int32 and the text parses as a number. For example, the
        /// rows Importe (Decimal) &gt; 100 Y and Nombre like ana give "[Importe] &gt; 100 AND
        /// [Nombre] like '%ana%'". The last row's Operador is never read.
        /// </summary>
        private void ewgridAnalisisGenerarExpresion(object sender, EventArgs e)
        {
            //
            // Variables
            //
            string _GstringExpresion = string.Empty;



            //
            // Si el check está marcado generamos automáticamente la expresión
            //
            if (ewcbActualizar.Checked || sender.GetType().ToString()== "brinoria.objetos.ewbutton") // Siempre revisa lasw condiciones
            {
                //
                // Obtenemos la tabla
                //
                DataTable _GdtCampos = (DataTable)_ComboCampos.DataSource;
                //
                // Convertimos el listview en el filtro correspondiente
                //
                int _GintegerRow = 0;
                // Set from the field table for a row whose key matches. Below, it decides whether
                // the value is written as a bare number.
                System.Type _GinType = null;
                // Rows are taken in grid order, and _GintegerRow keeps the index so the previous
                // row's Operador can be read.
                foreach (DataGridViewRow poRow in ewgridAnalisis.Rows)
                {
                    //
                    // Si necesitamos mas de un filtro, se necesita introducir el operador (AND/OR) que se utilizará entre el filtro actual y el anterior
                    //
                    if (_GintegerRow > 0 && ewgridAnalisis.Rows[_GintegerRow - 1].Cells[((int)FormListadoAnalizarPosicionColumnas.pgeOperador)].Value != null && !string.IsNullOrWhiteSpace(ewgridAnalisis.Rows[_GintegerRow - 1].Cells[((int)FormListadoAnalizarPosicionColumnas.pgeOperador)].Value.ToString()) && ewgridAnalisis.Rows[_GintegerRow - 1].Cells[((int)FormListadoAnalizarPosicionColumnas.pgeOperador)].Value != null)
                    {
                        // Y becomes AND and O becomes OR. With a blank Operador on the previous
                        // row, no joiner is inserted.
                        if (ewgridAnalisis.Rows[_GintegerRow - 1].Cells[((int)FormListadoAnalizarPosicionColumnas.pgeOperador)].Value.ToString() == "Y")
                        {
                            _GstringExpresion = _GstringExpresion + " AND ";
                        }
                        else if (ewgridAnalisis.Rows[_GintegerRow - 1].Cells[((int)FormListadoAnalizarPosicionColumnas.pgeOperador)].Value.ToString() == "O")
                        {
                            _GstringExpresion = _GstringExpresion + " OR ";
                        }
                    }
                    //
                    // Campo de la tabla
                    //
                    if (poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCampo)].Value != null && !string.IsNullOrWhiteSpace(poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCampo)].Value.ToString()))
                    {
                        //
                        // Comprobamos si el tipo de datos de la columna es numérico
                        //
                        if (_GdtCampos.Select("key = '" + poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCampo)].Value.ToString() + "'").Length > 0)
                        {
                            // The first table row whose key equals the cell value supplies, from
                            // its third column, a name that Type.GetType resolves. A name that
                            // does not resolve gives null, and the value is then quoted.
                            _GinType = System.Type.GetType(_GdtCampos.Select("key = '" + poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCampo)].Value.ToString() + "'")[0][2].ToString());
                        }
                        //
                        // Tratamos los campos que contienen expresiones
                        //
                        string _GstringParentesisIzquieda = "[";
                        string _GstringParentesisDerecha = "]";

                        // The bracketed name is the cell's display text from the bound Value
                        // column, falling back to the stored Key when that text is blank.
                        if (!string.IsNullOrWhiteSpace(poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCampo)].FormattedValue.ToString()))
                        {
                            _GstringExpresion = _GstringExpresion + _GstringParentesisIzquieda + poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCampo)].FormattedValue.ToString() + _GstringParentesisDerecha;
                        }
                        else if (!string.IsNullOrWhiteSpace(poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCampo)].Value.ToString()))
                        {
                            _GstringExpresion = _GstringExpresion + _GstringParentesisIzquieda + poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCampo)].Value.ToString() + _GstringParentesisDerecha;
                        }

                    }
                    //
                    // Condición
                    //
                    if (poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCondicion)].Value != null && !string.IsNullOrWhiteSpace(poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCondicion)].Value.ToString()))
                    {
                        // The condition from the Condicion list (=, <, <=, >, >=, <>, like) is
                        // inserted as chosen, with a space on each side.
                        _GstringExpresion = _GstringExpresion + " " + poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCondicion)].Value.ToString() + " ";
                    }
                    //
                    // Valor
                    //
                    if (poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeValor)].Value != null && !string.IsNullOrWhiteSpace(poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeValor)].Value.ToString()))
                    {
                        // A blank value adds nothing, so such a row contributes only its field and
                        // condition.
                        string _GstringValor = poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeValor)].Value.ToString();
                        decimal _Gdecimalformat = new decimal();
                        //
                        // Si el valor es numérico lo quitamos del string para la comparación
                        //
                        if (!((_GinType != null) && ((_GinType == typeof(System.Decimal) || (_GinType == typeof(System.Int32))) && (Decimal.TryParse(poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeValor)].Value.ToString(), out _Gdecimalformat)))))
                        {
                            // Vacío or vacio, in any letter case and after trimming, becomes an
                            // empty string, giving an empty quoted literal such as "[Nombre] =
                            // ''".
                            if (_GstringValor.Trim().ToLower() == "vacío" || _GstringValor.Trim().ToLower() == "vacio")
                            {
                                _GstringValor = "";
                            }
                            _GstringExpresion = _GstringExpresion + "'";
                            //
                            // Si es una condición Like, montamos el filtro
                            //
                            if (poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCondicion)].Value != null && !string.IsNullOrWhiteSpace(poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCondicion)].Value.ToString()) && poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeCondicion)].Value.ToString().ToLower() == "like")
                            {
                                // like wraps the value in % after removing any % the user typed,
                                // so ana% becomes '%ana%' once the closing quote is added.
                                _GstringExpresion = _GstringExpresion + "%" + _GstringValor.Replace("%", "") + "%";
                            }
                            else
                            {
                                _GstringExpresion = _GstringExpresion + _GstringValor;
                            }
                        }
                        else
                        {
                            // Numeric path: the value is written unquoted through Decimal.Parse
                            // and ToString. The condition above already proved that it parses.
                            _GstringExpresion = _GstringExpresion + Decimal.Parse(_GstringValor).ToString();
                        }
                        // Same test as above, so the closing quote is added exactly when the
                        // opening one was.
                        if (!((_GinType != null) && ((_GinType == typeof(System.Decimal) || (_GinType == typeof(System.Int32))) && (Decimal.TryParse(poRow.Cells[((int)FormListadoAnalizarPosicionColumnas.pgeValor)].Value.ToString(), out _Gdecimalformat)))))
                        {
                            _GstringExpresion = _GstringExpresion + "'";
                        }
                    }
                    // Advanced for every row, including rows that added nothing, so the
                    // previous-row lookup stays aligned with the current row.
                    _GintegerRow++;
                }

                //
                // Hacemos la asignación de la propiedad expresión
                //
                if (!string.IsNullOrWhiteSpace(_GstringExpresion)) _Expresion = _GstringExpresion;


            }
        }
        /// <summary>
        /// Same generate-then-check sequence as ewbtAceptar_Click, wired to the base form's accept
        /// button. On failure it sets DialogResult to Cancel without calling Close.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            //
            // Generamos la expresión
            //
            ewbtGenerar_Click(sender, e);
            //
            // Comprobamos la expresión antes de continuar
            //
            if (string.IsNullOrWhiteSpace(_Error_Message)) ewbtComprobar_Click(sender, e);
            //
            // Si es correcta, cerramos la ventana
            //
            if (!string.IsNullOrWhiteSpace(_Expresion) && string.IsNullOrWhiteSpace(_Error_Message))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }

        }
        /// <summary>
        /// Cancels and closes without changing the expression.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se han de desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on a managed dispose and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form then releases its own resources.
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewsplitcontainer1 = new brinoria.objetos.ewsplitcontainer();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewcbActualizar = new brinoria.objetos.ewcheckbox();
            this.ewbtGenerar = new brinoria.objetos.ewbutton();
            this.ewbtInsertar = new brinoria.objetos.ewbutton();
            this.ewbtBorrar = new brinoria.objetos.ewbutton();
            this.ewgridAnalisis = new brinoria.objetos.ewgrid();
            this.Campo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Condicion = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Valor = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Operador = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewtxtExpresion = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanelLine = new brinoria.objetos.ewpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewbtComprobar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).BeginInit();
            this.ewsplitcontainer1.Panel1.SuspendLayout();
            this.ewsplitcontainer1.Panel2.SuspendLayout();
            this.ewsplitcontainer1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAnalisis)).BeginInit();
            this.ewpanel3.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // btDocCancelar1
            //
            this.btDocCancelar1.Location = new System.Drawing.Point(656, 521);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            //
            // btSalir1
            //
            this.btSalir1.Location = new System.Drawing.Point(167, 375);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            //
            // btDocAceptar1
            //
            this.btDocAceptar1.Location = new System.Drawing.Point(517, 522);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            //
            // ewsplitcontainer1
            //
            this.ewsplitcontainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitcontainer1.IsSplitterFixed = true;
            this.ewsplitcontainer1.Location = new System.Drawing.Point(0, 0);
            this.ewsplitcontainer1.Name = "ewsplitcontainer1";
            this.ewsplitcontainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // ewsplitcontainer1.Panel1
            //
            this.ewsplitcontainer1.Panel1.Controls.Add(this.ewpanel2);
            this.ewsplitcontainer1.Panel1.Controls.Add(this.ewgridAnalisis);
            this.ewsplitcontainer1.Panel1.Controls.Add(this.ewlabel1);
            this.ewsplitcontainer1.Panel1.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            //
            // ewsplitcontainer1.Panel2
            //
            this.ewsplitcontainer1.Panel2.Controls.Add(this.ewpanel3);
            this.ewsplitcontainer1.Panel2.Controls.Add(this.ewpanelLine);
            this.ewsplitcontainer1.Panel2.Controls.Add(this.ewpanel1);
            this.ewsplitcontainer1.Size = new System.Drawing.Size(794, 572);
            this.ewsplitcontainer1.SplitterDistance = 346;
            this.ewsplitcontainer1.TabIndex = 0;
            //
            // ewpanel2
            //
            this.ewpanel2.Controls.Add(this.ewcbActualizar);
            this.ewpanel2.Controls.Add(this.ewbtGenerar);
            this.ewpanel2.Controls.Add(this.ewbtInsertar);
            this.ewpanel2.Controls.Add(this.ewbtBorrar);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(10, 310);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(774, 31);
            this.ewpanel2.TabIndex = 2;
            //
            // ewcbActualizar
            //
            this.ewcbActualizar._GuardarEnSettings = false;
            this.ewcbActualizar._OpcionConfiguracion = "";
            this.ewcbActualizar.AutoSize = true;
            this.ewcbActualizar.Checked = true;
            this.ewcbActualizar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcbActualizar.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewcbActualizar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbActualizar.Location = new System.Drawing.Point(145, 0);
            this.ewcbActualizar.Margin = new System.Windows.Forms.Padding(0);
            this.ewcbActualizar.Name = "ewcbActualizar";
            this.ewcbActualizar.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.ewcbActualizar.Size = new System.Drawing.Size(273, 31);
            this.ewcbActualizar.TabIndex = 3;
            this.ewcbActualizar.Text = "Actualizar la expresión automáticamente";
            this.ewcbActualizar.UseVisualStyleBackColor = true;
            //
            // ewbtGenerar
            //
            this.ewbtGenerar._Tooltip = "";
            this.ewbtGenerar.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewbtGenerar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtGenerar.Location = new System.Drawing.Point(0, 0);
            this.ewbtGenerar.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtGenerar.Name = "ewbtGenerar";
            this.ewbtGenerar.Size = new System.Drawing.Size(145, 31);
            this.ewbtGenerar.TabIndex = 2;
            this.ewbtGenerar.Text = "Generar &Expresión";
            this.ewbtGenerar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtGenerar.UseVisualStyleBackColor = true;
            this.ewbtGenerar.Click += new System.EventHandler(this.ewbtGenerar_Click);
            //
            // ewbtInsertar
            //			
            this.ewbtInsertar._Tooltip = "";
            this.ewbtInsertar.Dock = System.Windows.Forms.DockStyle.Right;
            this.ewbtInsertar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtInsertar.Location = new System.Drawing.Point(624, 0);
            this.ewbtInsertar.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtInsertar.Name = "ewbtInsertar";
            this.ewbtInsertar.Size = new System.Drawing.Size(75, 31);
            this.ewbtInsertar.TabIndex = 1;
            this.ewbtInsertar.Text = "Añadir";
            this.ewbtInsertar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtInsertar.UseVisualStyleBackColor = true;
            this.ewbtInsertar.Click += new System.EventHandler(this.ewbtInsertar_Click);
            //
            // ewbtBorrar
            //			
            this.ewbtBorrar._Tooltip = "";
            this.ewbtBorrar.Dock = System.Windows.Forms.DockStyle.Right;
            this.ewbtBorrar.Enabled = false;
            this.ewbtBorrar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtBorrar.Location = new System.Drawing.Point(699, 0);
            this.ewbtBorrar.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtBorrar.Name = "ewbtBorrar";
            this.ewbtBorrar.Size = new System.Drawing.Size(75, 31);
            this.ewbtBorrar.TabIndex = 0;
            this.ewbtBorrar.Text = "Borrar";
            this.ewbtBorrar.UseVisualStyleBackColor = true;
            this.ewbtBorrar.Click += new System.EventHandler(this.ewbtBorrar_Click);
            //
            // ewgridAnalisis
            //
            this.ewgridAnalisis._AlturaFila = 29;
            this.ewgridAnalisis.AllowUserToAddRows = false;
            this.ewgridAnalisis.AllowUserToDeleteRows = false;
            this.ewgridAnalisis.AllowUserToResizeColumns = false;
            this.ewgridAnalisis.AllowUserToResizeRows = false;
            this.ewgridAnalisis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridAnalisis.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgridAnalisis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewgridAnalisis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridAnalisis.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Campo,
            this.Condicion,
            this.Valor,
            this.Operador});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridAnalisis.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridAnalisis.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.ewgridAnalisis.EnableHeadersVisualStyles = false;
            this.ewgridAnalisis.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridAnalisis.Location = new System.Drawing.Point(10, 29);
            this.ewgridAnalisis.Name = "ewgridAnalisis";
            this.ewgridAnalisis.RowHeadersVisible = false;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.ewgridAnalisis.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridAnalisis.RowTemplate.Height = 29;
            this.ewgridAnalisis.Size = new System.Drawing.Size(774, 278);
            this.ewgridAnalisis.TabIndex = 1;
            this.ewgridAnalisis.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridAnalisisGenerarExpresion);
            //
            // Campo
            //
            this.Campo.HeaderText = "Campo";
            this.Campo.Name = "Campo";
            this.Campo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Campo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // Condicion
            //
            this.Condicion.HeaderText = "Condición";
            this.Condicion.Items.AddRange(new object[] {
            "",
            "=",
            "<",
            "<=",
            ">",
            ">=",
            "<>",
            "like"});
            this.Condicion.Name = "Condicion";
            this.Condicion.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Condicion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // Valor
            //
            this.Valor.HeaderText = "Valor";
            this.Valor.Items.AddRange(new object[] {
            "",
            "Vacío"});
            this.Valor.Name = "Valor";
            this.Valor.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Valor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // Operador
            //
            this.Operador.HeaderText = "Operador";
            this.Operador.Items.AddRange(new object[] {
            "Y",
            "O"});
            this.Operador.Name = "Operador";
            this.Operador.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Operador.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // ewlabel1
            //
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 5);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 5);
            this.ewlabel1.Size = new System.Drawing.Size(257, 24);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Generación de la expresión para el análisis";
            //
            // ewpanel3
            //
            this.ewpanel3.Controls.Add(this.ewtxtExpresion);
            this.ewpanel3.Controls.Add(this.ewlabel2);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 1);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel3.Size = new System.Drawing.Size(794, 160);
            this.ewpanel3.TabIndex = 12;
            //
            // ewtxtExpresion
            //
            this.ewtxtExpresion._CanChangeStyle = false;
            this.ewtxtExpresion._NoMostrarTecladoTactil = false;
            this.ewtxtExpresion._PasswordChar = '\0';
            this.ewtxtExpresion._SoloNumeros = false;
            this.ewtxtExpresion._Tactil_Teclat_Numeric = false;
            this.ewtxtExpresion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtxtExpresion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtExpresion.Location = new System.Drawing.Point(10, 31);
            this.ewtxtExpresion.Multiline = true;
            this.ewtxtExpresion.Name = "ewtxtExpresion";
            this.ewtxtExpresion.Size = new System.Drawing.Size(774, 119);
            this.ewtxtExpresion.TabIndex = 15;
            //
            // ewlabel2
            //
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(10, 10);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewlabel2.Size = new System.Drawing.Size(126, 21);
            this.ewlabel2.TabIndex = 14;
            this.ewlabel2.Text = "Expresión a analizar";
            //
            // ewpanelLine
            //
            this.ewpanelLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ewpanelLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelLine.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelLine.Location = new System.Drawing.Point(0, 0);
            this.ewpanelLine.Name = "ewpanelLine";
            this.ewpanelLine.Size = new System.Drawing.Size(794, 1);
            this.ewpanelLine.TabIndex = 11;
            //
            // ewpanel1
            //
            this.ewpanel1.Controls.Add(this.ewbtComprobar);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 161);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel1.Size = new System.Drawing.Size(794, 61);
            this.ewpanel1.TabIndex = 0;
            //
            // ewbtComprobar
            //
            this.ewbtComprobar._Tooltip = "";
            this.ewbtComprobar.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewbtComprobar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtComprobar.Location = new System.Drawing.Point(10, 10);
            this.ewbtComprobar.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtComprobar.Name = "ewbtComprobar";
            this.ewbtComprobar.Size = new System.Drawing.Size(157, 41);
            this.ewbtComprobar.TabIndex = 2;
            this.ewbtComprobar.Text = "Comprobar &Expresión";
            this.ewbtComprobar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtComprobar.UseVisualStyleBackColor = true;
            this.ewbtComprobar.Click += new System.EventHandler(this.ewbtComprobar_Click);
            //
            // FormListadoAnalizar
            //
            this.ClientSize = new System.Drawing.Size(794, 572);
            this.Controls.Add(this.ewsplitcontainer1);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormListadoAnalizar";
            this.Text = "Introducción de la expresión para el análisis";
            this.Load += new System.EventHandler(this.FormListadoAnalizar_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewsplitcontainer1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewsplitcontainer1.Panel1.ResumeLayout(false);
            this.ewsplitcontainer1.Panel1.PerformLayout();
            this.ewsplitcontainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).EndInit();
            this.ewsplitcontainer1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAnalisis)).EndInit();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        
        #endregion


        #endregion
    }
}
