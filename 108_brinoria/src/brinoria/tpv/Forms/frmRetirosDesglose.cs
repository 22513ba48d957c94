/*
 * Lets the user view and edit the lines of one cash withdrawal (`Retiros`) in a grid, then save,
 * print or discard them. The caller assigns `_Retiro` before showing the form. On `Shown`, the
 * date and till controls are bound to it, `_PrepararFormulario` builds the grid columns over
 * `_lisDetalleRet`, and `_ValidarSoloLectura` may lock everything. Grid events keep two flags.
 * `llNuevaLinea` links `Row_New_Event` to the next `RowsAdded`, and `llAbrirCajon` records an edit
 * in the `_Importe` column so that Accept opens the drawer after saving. Accept and Print first
 * run `_ValidarDatos`; Cancel deletes lines still at `_Linea` -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.botones;
using brinoria.tpv.Clases;
using brinoria.interficies;

namespace brinoria.tpv.Forms
{
    public partial class frmRetirosDesglose : FormSatelite
    {
        #region Variables privadas

        // columnas del datagridview
        public enum NomColsRetiro
        {
            /// <summary>
            /// These names are the grid column names and, through `DataPropertyName`, the
            /// `RetirosLinea` properties each column reads, so renaming a member breaks the
            /// binding. `_PrepararFormulario` creates columns for nine of them.
            /// </summary>
            _Concepto,
            _Importe,
            _ImporteDiv,
            _Operario,
            _NombreOperario,
            _Cambio,
            _Linea,
            _Moneda,
            _NombreMoneda,
            _Seleccionada,
            _SimboloDivisa
        }

        /// <summary>
        /// Owned by the caller through `_Retiro`. `Shown`, validation, saving and the read-only
        /// check all dereference it, so it has to be set before the form is shown.
        /// </summary>
        private Retiros _oRetiro;
        /// <summary>
        /// The line most recently created by `mantegrid1__DataSource_Row_New_Event`. It is appended
        /// to `_lisDetalleRet` right after it is filled.
        /// </summary>
        private RetirosLinea _loRetiroNueva;

        private botones.btBrowser _btBrowOperario = new botones.btBrowser();
        private botones.btMante _btManteOperario = new botones.btMante();
        private botones.btBrowser _btBrowMoneda = new botones.btBrowser();
        private botones.btMante _btManteMoneda = new botones.btMante();
        /// <summary>
        /// Read once per form instance from the `wl_divisaventa` variable. When true, the grid
        /// shows the per-currency `_ImporteDiv` and `_Moneda` columns instead of `_Importe`, and
        /// the per-currency mask handlers are attached.
        /// </summary>
        private bool _lDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        /// <summary>
        /// `llNuevaLinea` is set when a new line is created and cleared by the next `RowsAdded`.
        /// `llAbrirCajon` becomes true once an `_Importe` cell changes and is read only by Accept.
        /// </summary>
        private bool llNuevaLinea, llAbrirCajon = false;

        /// <summary>
        /// Filled by `Cash._GetICash` when a new line is created. It is only used when that call
        /// reports a smart drawer.
        /// </summary>
        private ICash _oICash;
        #endregion

        #region Propiedades


        #region _Retiro

        /// <summary>
        /// The withdrawal the form edits. The setter only stores the reference; nothing is rebuilt
        /// until `Shown`.
        /// </summary>
        public Retiros _Retiro
        {
            get { return _oRetiro; }
            set
            {
                this._oRetiro = value;
            }

        }

        #endregion _Retiro

        #endregion


        #region Constructor

        /// <summary>
        /// Constructor de la clase frmRetirosDesglose
        /// </summary>
        public frmRetirosDesglose()
        {
            // Runs first so that `mantegrid1` and its `_Grid` exist before the handlers below are
            // attached to them.
            InitializeComponent();

            _Pantalla = "RETIR_TPV";

            _MostrarCrearAccesoDirecto = false;

            // The grid raises these instead of editing its source directly: new lines and
            // deletions go through `_lisDetalleRet` in the handlers further down.
            this.mantegrid1._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(mantegrid1__DataSource_Row_New_Event);
            this.mantegrid1._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(mantegrid1__DataSource_Row_Delete_Event);

            this.mantegrid1._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            this.mantegrid1._Grid.RowsAdded += new DataGridViewRowsAddedEventHandler(_Grid_RowsAdded);

            this.mantegrid1._CellClick += new Mantegrid._CellClick_Handler(mantegrid1__CellClick);

            // Without currency mode the constructor stops here, so the three handlers that apply
            // each line's currency mask to `_ImporteDiv` are never attached.
            if (!_lDivisa) return;

            this.mantegrid1._Grid.CellValueChanged += new DataGridViewCellEventHandler(ewgrid1_CellValueChanged);
            this.mantegrid1._Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(ewgridFormaCobro_CellBeginEdit);
            this.mantegrid1._Grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(_Grid_DataBindingComplete);
        }

        #endregion


        #region Eventos Controles
        private void mantegrid1__CellClick(DataGridViewCell tdgvCurrentCel)
        {
            // Only editable cells open a touch keypad; null or read-only cells leave the grid
            // untouched.
            if (tdgvCurrentCel == null)
                return;

            if (tdgvCurrentCel.ReadOnly)
                return;

            FormBase loFormuPadre = (FormBase)FindForm();

            // Both branches act only when the grid is in touch mode. The keypad type is chosen
            // from the column's value type, and other types fall through to the final focus call.
            if (tdgvCurrentCel.ValueType == typeof(decimal))
            {
                if (mantegrid1._Tactil == true)
                {
                    Tactil_NumericIntro loNumeric = new formul.Forms.Tactil_NumericIntro();
                    loNumeric._Numero = Convert.ToDecimal(tdgvCurrentCel.Value);

                    // Decimal cells in this grid belong to the numeric up-down columns built in
                    // `_PrepararFormulario`. The keypad takes the column's `DecimalPlaces`, so
                    // input matches the currency mask.
                    Mantegrid.DataGridViewNumericUpDownColumn loNumericDataGrid = (Mantegrid.DataGridViewNumericUpDownColumn)tdgvCurrentCel.OwningColumn;
                    loNumeric._Decimals = loNumericDataGrid.DecimalPlaces;
                    loNumeric._ShowDialog();

                    if (loNumeric.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        tdgvCurrentCel.Value = loNumeric._Numero;
                        // Enter is sent only when the cell kept the exact number typed, which
                        // commits the edit and moves on as a keyboard user would.
                        if (Convert.ToDecimal(tdgvCurrentCel.Value) == loNumeric._Numero)
                        {
                            SendKeys.Send("{ENTER}");
                        }
                    }
                }
            }
            else if (tdgvCurrentCel.ValueType == typeof(string))
            {
                if (mantegrid1._Tactil == true)
                {
                    Tactil_LetrasIntro loLetras = new formul.Forms.Tactil_LetrasIntro();
                    loLetras._Texto = Convert.ToString(tdgvCurrentCel.Value);
                    loLetras._ShowDialog();

                    if (loLetras.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        tdgvCurrentCel.Value = loLetras._Texto;
                        // Commits the typed text. The flag passed is true for any column after the
                        // first.
                        mantegrid1.ProcessEnterKey(tdgvCurrentCel.ColumnIndex > 0);
                    }
                }
            }

            // Returns focus to the containing form after either keypad closes, or after a click
            // that opened none.
            loFormuPadre.Focus();
        }
        #endregion


        #region Funciones privadas
        /// <summary>
        /// Does nothing without a withdrawal. Columns are added in a fixed order (Concepto,
        /// Importe, Importe Div., Divisa, Operario, Nombre operario, hidden Linea and Cambio,
        /// Sel.), then the list is bound, touch mode is set and the lock rules are applied.
        /// </summary>
        private void _PrepararFormulario()
        {
            if (_oRetiro != null)
            {
                // Columns are built by hand, so automatic generation is turned off to stop the
                // binding from adding duplicate property columns.
                mantegrid1._Grid.AutoGenerateColumns = false;
                mantegrid1._RecuadroVisible = false;


                Mantegrid.ewDataGridViewTextBoxColumn loCol;
                loCol = new Mantegrid.ewDataGridViewTextBoxColumn();
                loCol.Name = NomColsRetiro._Concepto.ToString();
                loCol.HeaderText = "Concepto";
                loCol.ValueType = typeof(string);
                loCol.Visible = true;
                loCol._NoParar = false;
                loCol.Width = 250;
                loCol.ToolTipText = "Concepto del retiro.";

                this.mantegrid1._Grid.Columns.Add(loCol);


                // The company currency mask gives the starting decimals, range and display format
                // for both amount columns. In currency mode the per-line handlers later replace
                // these values cell by cell.
                ewMascara masc = new Divisa(EW_GLOBAL._Empresa._Moneda)._MascaraImporte;
                Mantegrid.DataGridViewNumericUpDownColumn loCol2 = new Mantegrid.DataGridViewNumericUpDownColumn();
                loCol2.Name = NomColsRetiro._Importe.ToString();
                loCol2.HeaderText = "Importe";
                loCol2.ValueType = typeof(decimal);
                // Exactly one of the two amount columns is visible: `_Importe` without currency
                // mode, `_ImporteDiv` with it.
                loCol2.Visible = !_lDivisa;
                loCol2._NoParar = false;
                loCol2.Width = 75;
                loCol2.ToolTipText = "Importe del retiro.";
                loCol2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                loCol2.DecimalPlaces = masc._Num_Decimales;
                loCol2.Maximum = masc._Rango_Max;
                loCol2.Minimum = masc._Rango_Min;
                loCol2.Increment = Decimal.One;
                loCol2.ThousandsSeparator = false;

                loCol2._Tactil = mantegrid1._Tactil;

                this.mantegrid1._Grid.Columns.Add(loCol2);

                Mantegrid.DataGridViewNumericUpDownColumn loCol3;
                loCol3 = new Mantegrid.DataGridViewNumericUpDownColumn();
                loCol3.Name = NomColsRetiro._ImporteDiv.ToString();
                loCol3.HeaderText = "Importe Div.";
                loCol3.ValueType = typeof(decimal);
                loCol3.Visible = _lDivisa;
                loCol3._NoParar = false;
                loCol3.Width = 75;
                loCol3.ToolTipText = "Importe del retiro.";
                loCol3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loCol3.DefaultCellStyle.Format = masc._Mascara_Net;

                loCol3.DecimalPlaces = masc._Num_Decimales;
                loCol3.Maximum = masc._Rango_Max;
                loCol3.Minimum = masc._Rango_Min;
                loCol3.Increment = Decimal.One;
                loCol3.ThousandsSeparator = false;

                loCol3._Tactil = mantegrid1._Tactil;

                this.mantegrid1._Grid.Columns.Add(loCol3);

                //Combo de Divisa
                Mantegrid.ewDataGridViewComboBoxColumn loCol4 = new Mantegrid.ewDataGridViewComboBoxColumn();
                // The combo stores the currency code and shows its name. It is visible only in
                // currency mode, like `_ImporteDiv`.
                loCol4.Name = NomColsRetiro._Moneda.ToString();
                loCol4.HeaderText = "Divisa";
                loCol4.ValueType = typeof(string);
                loCol4.Visible = _lDivisa;

                DataTable loTablaDivisas = new DataTable();
                loTablaDivisas.Columns.Add("index", typeof(string), "");
                loTablaDivisas.Columns.Add("value", typeof(string), "");
                DataRow loRow;
                int lnAltoCombo = 0;
                int lnAltoComboTemp = 0;

                ewcombobox nuevoCombo = new ewcombobox();
                Graphics graphics = nuevoCombo.CreateGraphics();
                Font fuente = new Font("Segoe UI", 9.5f);

                foreach (string lsDivisa in Divisa._ListaDivisas())
                {
                    loRow = loTablaDivisas.NewRow();
                    // Each `_ListaDivisas` entry is split at its first `|`: the trimmed left part
                    // becomes the stored code and the trimmed right part the shown text. An entry
                    // with no `|` would make `Substring` throw, because `IndexOf` returns -1.
                    loRow[0] = lsDivisa.Substring(0, lsDivisa.IndexOf("|")).ToString().Trim();
                    loRow[1] = lsDivisa.Substring(lsDivisa.IndexOf("|") + 1).ToString().Trim();
                    loTablaDivisas.Rows.Add(loRow);

                    lnAltoComboTemp = (int)graphics.MeasureString(loRow[1].ToString(), fuente).Width; // Obtiene el ancho del texto

                    if (lnAltoCombo < lnAltoComboTemp)
                        lnAltoCombo = lnAltoComboTemp;
                }

                // The combo's "index" column holds the value written to `_Moneda`, and "value" is
                // what the user sees.
                loCol4.DisplayMember = "value";
                loCol4.ValueMember = "index";
                loCol4.DataSource = loTablaDivisas;
                loCol4.DropDownWidth = 80;
                loCol4.Width = 80;
                loCol4._NoParar = false;

                this.mantegrid1._Grid.Columns.Add(loCol4);




                //******************COLUMNA OPERARIO********************
                Mantegrid.ewDataGridViewTextBoxColumn loCol5;
                loCol5 = new Mantegrid.ewDataGridViewTextBoxColumn();
                loCol5.Name = NomColsRetiro._Operario.ToString();
                loCol5.ValueType = typeof(string);
                loCol5.HeaderText = "Operario";
                loCol5.Visible = true;
                loCol5._NoParar = false;
                loCol5.Width = 50;
                // Operator codes are limited to two characters typed into the cell.
                loCol5.MaxInputLength = 2;
                loCol5.ToolTipText = "Código de operario.";

                this.mantegrid1._Grid.Columns.Add(loCol5);

                //Ponemos el browser
                _btBrowOperario._Campo_Predet = "CODIGO";
                _btBrowOperario._Campos = "CODIGO,NOMBRE";
                _btBrowOperario._Clave = "CODIGO";
                _btBrowOperario._Condicion = "";
                _btBrowOperario._DataBase = "COMUNES";
                _btBrowOperario._Tabla = "OPERARIO";
                _btBrowOperario._Titulo = "Listado de operarios";
                _btBrowOperario._Titulos_Campos = "Código,Nombre";

                // F4 on the Operario column opens the operator browser configured above, on table
                // OPERARIO of the COMUNES database, keyed by CODIGO.
                mantegrid1._TeclaF4(NomColsRetiro._Operario.ToString(), _btBrowOperario);

                _btManteOperario._Form = "OPERARIOS";
                // F5 on the same column opens the OPERARIOS maintenance form.
                mantegrid1._TeclaF5(NomColsRetiro._Operario.ToString(), _btManteOperario);


                Mantegrid.ewDataGridViewTextBoxColumn loCol6;
                loCol6 = new Mantegrid.ewDataGridViewTextBoxColumn();
                loCol6.Name = NomColsRetiro._NombreOperario.ToString();
                loCol6.HeaderText = "Nombre operario";
                loCol6.ValueType = typeof(string);
                loCol6.Visible = true;
                loCol6._NoParar = false;
                loCol6.ToolTipText = "Nombre del operario.";

                this.mantegrid1._Grid.Columns.Add(loCol6);

                //Columna NumLinea
                Mantegrid.ewDataGridViewTextBoxColumn loCol7;
                loCol7 = new Mantegrid.ewDataGridViewTextBoxColumn();
                loCol7.Name = NomColsRetiro._Linea.ToString();
                loCol7.HeaderText = "Linea";
                loCol7.ValueType = typeof(int);
                // The line number and exchange-rate columns are hidden and not stopped at, but
                // still bound, so each row keeps its `_Linea` and `_Cambio` values.
                loCol7.Visible = false;
                loCol7._NoParar = true;

                this.mantegrid1._Grid.Columns.Add(loCol7);

                Mantegrid.ewDataGridViewTextBoxColumn loCol8;
                loCol8 = new Mantegrid.ewDataGridViewTextBoxColumn();
                loCol8.Name = NomColsRetiro._Cambio.ToString();
                loCol8.HeaderText = "Cambio";
                loCol8.ValueType = typeof(string);
                loCol8.Visible = false;
                loCol8._NoParar = true;

                this.mantegrid1._Grid.Columns.Add(loCol8);

                Mantegrid.ewDataGridViewCheckBoxColumn loCol9;
                loCol9 = new Mantegrid.ewDataGridViewCheckBoxColumn();
                loCol9.Name = NomColsRetiro._Seleccionada.ToString();
                loCol9.HeaderText = "Sel.";
                loCol9.ValueType = typeof(bool);
                loCol9.Visible = true;
                loCol9._NoParar = false;
                loCol9.Width = 30;
                loCol9.ToolTipText = "Sirve para seleccionar los elementos con los que operar";

                this.mantegrid1._Grid.Columns.Add(loCol9);

                // Concepto takes whatever width the fixed-width columns leave.
                mantegrid1._Grid.Columns[NomColsRetiro._Concepto.ToString()].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                if (_oRetiro != null)
                {
                    // Binding the line list makes each grid row index match its list index. Print
                    // and delete rely on this when they index `_lisDetalleRet` by row.
                    mantegrid1._Grid.DataSource = _oRetiro._lisDetalleRet;//LLenamos el mantegrid
                    foreach (DataGridViewColumn loColumna in mantegrid1._Grid.Columns)
                    {
                        // Each column binds to the property named like the column. This is why the
                        // enum names must match `RetirosLinea` members.
                        loColumna.DataPropertyName = loColumna.Name;
                    }
                }

                // Focus goes to the grid only when there is at least one line to work on.
                if (mantegrid1._Grid.Rows.Count > 0)
                {
                    mantegrid1._Grid.Focus();
                }

                // Touch mode follows the form type, so `mantegrid1__CellClick` opens keypads only
                // on touch forms.
                if (_TipoFormulario == _TiposFormulario.Tactil)
                    mantegrid1._Tactil = true;
                else
                    mantegrid1._Tactil = false;

                _BloquearControles();
            }
        }

        /// <summary>
        /// The date and till selectors are always disabled here. The grid is enabled only when a
        /// till variable is set, the Sage 50 flag without an active TPV module does not apply, and
        /// the withdrawal has no arqueo (`_Arqueo` is 0).
        /// </summary>
        private void _BloquearControles()
        {
            bool bCaja;

            string sCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));
            bool bSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

            // With `wc_CajaTPV` empty or whitespace, the grid is locked whatever the other
            // settings are.
            bCaja = string.IsNullOrWhiteSpace(sCaja) || (bSage50 && !EW_GLOBAL._ModuloActivo("TPV"));
            bCaja = bCaja || _oRetiro._Arqueo != 0; //Bloqueamos el mantenimiento cuando el retiro está asociado a un arqueo.

            this.ewdateTPV1.Enabled = false;
            this.mantegrid1.Enabled = !bCaja;
            this.txtCajasTpv1.Enabled = false;
        }

        /// <summary>
        /// Attached only in currency mode. After binding, every row's `_ImporteDiv` cell takes the
        /// decimals, range and format of its own line's currency instead of the company mask set on
        /// the column.
        /// </summary>
        private void _Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int lnFila = 0; lnFila < this.mantegrid1._Grid.Rows.Count; lnFila++)
            {
                RetirosLinea lpLinea = (RetirosLinea)this.mantegrid1._Grid.Rows[lnFila].DataBoundItem;

                Mantegrid.DataGridViewNumericUpDownCell lmCelda =
                    (Mantegrid.DataGridViewNumericUpDownCell)this.mantegrid1._Grid.Rows[lnFila].Cells[NomColsRetiro._ImporteDiv.ToString()];

                // The mask comes from the bound line's `_Divisa`, so the cell's limits follow that
                // line's `_Moneda`.
                lmCelda.DecimalPlaces = lpLinea._Divisa._MascaraImporte._Num_Decimales;
                lmCelda.Maximum = lpLinea._Divisa._MascaraImporte._Rango_Max;
                lmCelda.Minimum = lpLinea._Divisa._MascaraImporte._Rango_Min;
                lmCelda.Style.Format = lpLinea._Divisa._MascaraImporte._Mascara_Net;
            }
        }

        /// <summary>
        /// When a row's Divisa combo changes, the same mask refresh is applied to that row's
        /// `_ImporteDiv` cell. This keeps already-entered amounts formatted for the newly chosen
        /// currency.
        /// </summary>
        private void ewgrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.mantegrid1._Grid.Columns[e.ColumnIndex].Name == NomColsRetiro._Moneda.ToString())
            {
                RetirosLinea lpLinea = (RetirosLinea)this.mantegrid1._Grid.Rows[e.RowIndex].DataBoundItem;

                Mantegrid.DataGridViewNumericUpDownCell lmCelda =
                    (Mantegrid.DataGridViewNumericUpDownCell)this.mantegrid1._Grid.Rows[e.RowIndex].Cells[NomColsRetiro._ImporteDiv.ToString()];

                lmCelda.DecimalPlaces = lpLinea._Divisa._MascaraImporte._Num_Decimales;
                lmCelda.Maximum = lpLinea._Divisa._MascaraImporte._Rango_Max;
                lmCelda.Minimum = lpLinea._Divisa._MascaraImporte._Rango_Min;
                lmCelda.Style.Format = lpLinea._Divisa._MascaraImporte._Mascara_Net;
            }
        }

        /// <summary>
        /// Before an `_ImporteDiv` cell enters edit mode, its mask is reapplied from the line's
        /// currency. The editor then enforces that currency's decimals and range.
        /// </summary>
        private void ewgridFormaCobro_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (this.mantegrid1._Grid.Columns[e.ColumnIndex].Name == NomColsRetiro._ImporteDiv.ToString())
            {
                RetirosLinea lpLinea = (RetirosLinea)this.mantegrid1._Grid.Rows[e.RowIndex].DataBoundItem;

                Mantegrid.DataGridViewNumericUpDownCell lmCelda =
                    (Mantegrid.DataGridViewNumericUpDownCell)this.mantegrid1._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                lmCelda.DecimalPlaces = lpLinea._Divisa._MascaraImporte._Num_Decimales;
                lmCelda.Maximum = lpLinea._Divisa._MascaraImporte._Rango_Max;
                lmCelda.Minimum = lpLinea._Divisa._MascaraImporte._Rango_Min;
                lmCelda.Style.Format = lpLinea._Divisa._MascaraImporte._Mascara_Net;
            }
        }

        #endregion


        #region _ValidarDatos -> Función que valida un registro

        /// <summary>
        /// Función que valida que todos los registros sean válidos a la hora de crear o modificar un documento.
        /// </summary>
        /// <returns>Devuelve un booleano true ó false según sea válido el documento o no.</returns>
        private bool _ValidarDatos(bool tMostrarMensaje = true)
        {
            // The first pass rejects any line with an empty concept or a zero `_Importe`. The
            // cash-account check below runs only if every line passes.
            bool lbValido = true;
            string sMsgError = "";

            //Comprobamos que el concepto y el importe de los retiros no esté en blanco,
            //también comprobamos que todos los importes sean distintos de cero.
            foreach (RetirosLinea oRetLinea in _oRetiro._lisDetalleRet)
            {
                if (string.IsNullOrEmpty(oRetLinea._Concepto) || oRetLinea._Importe == 0)
                {
                    lbValido = false;
                    sMsgError = "Datos introducidos incorrectos o incompletos:" + Environment.NewLine +
                                "1.- El Importe no puede ser 0." + Environment.NewLine +
                                "2.- El concepto no puede estar en blanco.";
                }
            }

            // Reached with `lbValido` still true, so `sMsgError` is empty at this point and is
            // then reused to gather currency names.
            if (lbValido && _oRetiro != null && _oRetiro._lisDetalleRet != null && _oRetiro._lisDetalleRet.Count > 0)
            {
                Dictionary<string, string> diDivisasSinFormaCobro = new Dictionary<string, string>();
                foreach (RetirosLinea oRetLinea in _oRetiro._lisDetalleRet)
                {
                    // Lines whose currency lacks a cash payment method are grouped by `_Moneda`
                    // code. Each currency is therefore named once, however many of its lines fail.
                    if (!oRetLinea._ValidaCuentaEfectivo())
                    {
                        lbValido = false;
                        if (!diDivisasSinFormaCobro.ContainsKey(oRetLinea._Moneda))
                        {
                            diDivisasSinFormaCobro.Add(oRetLinea._Moneda, oRetLinea._NombreMoneda);
                        }
                    }
                }

                if (diDivisasSinFormaCobro.Count > 0)
                {
                    foreach (KeyValuePair<string, string> lDivisaSinFormaCobro in diDivisasSinFormaCobro)
                    {
                        if (!string.IsNullOrEmpty(sMsgError))
                        {
                            sMsgError = sMsgError + ", ";
                        }

                        sMsgError = sMsgError + lDivisaSinFormaCobro.Value;
                    }

                    // With two failing currencies named A and B, the collected text "A, B" becomes
                    // "Debe informar una forma de cobro en efectivo para las divisas (A, B)". With
                    // one currency, the "s" suffixes are left out.
                    sMsgError = string.Format("Debe informar una forma de cobro en efectivo para la{0} divisa{0} ({1})", diDivisasSinFormaCobro.Count > 1 ? "s" : "", sMsgError);

                }
            }


            //Si hay algún error, avisamos con un mensaje.
            if (!lbValido)
            {
                if (tMostrarMensaje)
                {
                    _MessageBox(sMsgError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            return lbValido;
        }
        #endregion

        #region Eventos de los botones
        /// <summary>
        /// Evento del botón aceptar del formulario.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Saving the whole withdrawal happens only after validation. The drawer opens only if
            // an `_Importe` cell was edited during this session.
            if (_ValidarDatos())
            {
                _oRetiro._Save();

                if (llAbrirCajon)
                {
                    ((Terminal)EW_GLOBAL._Terminal)._AbrirCaja();
                }

                Close();
                return;
            }

            // On a failed validation, `DialogResult` is reset to None so the form stays open for
            // correction.
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Evento del botón Imprimir
        /// </summary>
        private void btImprimir_Click(object sender, EventArgs e)
        {
            bool lHayRegSelecc = false;
            // Nothing prints if validation fails. Each line whose Sel. box is ticked prints on its
            // own, in grid order.
            if (_oRetiro != null && _ValidarDatos())
            {
                // The Sel. column's position is looked up by name, so changing the column order
                // does not break printing.
                int indColSeleccionada = mantegrid1._Grid.Columns[NomColsRetiro._Seleccionada.ToString()].Index;

                for (int nInd = 0; nInd < _oRetiro._lisDetalleRet.Count; nInd++)
                {
                    // Row `nInd` is read from the grid while line `nInd` is printed from the list,
                    // which depends on the one-to-one binding set up in `_PrepararFormulario`.
                    if (Convert.ToBoolean(mantegrid1._Grid[indColSeleccionada, nInd].Value))
                    {
                        _oRetiro._lisDetalleRet[nInd]._Print();
                        lHayRegSelecc = true;
                    }
                }
                // The warning appears only when validation passed and no row was ticked.
                if (!lHayRegSelecc)
                {
                    _MessageBox("No se ha seleccionado ningún registro para imprimir.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }
        #endregion


        #region  Eventos cuando se añaden líneas

        /// <summary>
        /// Only the first row added after `mantegrid1__DataSource_Row_New_Event` switches to
        /// `EditOnEnter`, which lets the Divisa combo open. The flag is then cleared, and the next
        /// value change switches the grid back.
        /// </summary>
        private void _Grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (llNuevaLinea)
            {
                //solucionamos error con la columna moneda, para que se pueda editar
                mantegrid1._Grid.EditMode = DataGridViewEditMode.EditOnEnter;
                llNuevaLinea = false;
            }
        }

        #endregion Eventos cuando se añaden líneas

        #region  Eventos cuando cambia el valor de alguna celda (CellValue Changed)
        /// <summary>
        /// Evento que se desencadena cuando se ha cambiado el valor de una celda
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ticking Sel. itself is not a pending change. Any other edit colours the current row
            // light green, shows the pending-changes label and ticks the row's Sel. box, so print
            // and delete act on edited rows.
            if (mantegrid1._Grid.Columns[NomColsRetiro._Seleccionada.ToString()].Index != mantegrid1._Grid.CurrentCell.ColumnIndex)
            {
                mantegrid1._Grid.Rows[mantegrid1._Grid.CurrentCell.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                lblCambiosPendientes.Visible = true;

                //Marcamos la linea como selecionada
                int indColSeleccionada = mantegrid1._Grid.Columns[NomColsRetiro._Seleccionada.ToString()].Index;
                int indFilaSeleccionada = mantegrid1._Grid.CurrentCell.RowIndex;

                mantegrid1._Grid[indColSeleccionada, indFilaSeleccionada].Value = true;

                // Restores keystroke/F2 editing after the `EditOnEnter` mode set for a newly added
                // row.
                mantegrid1._Grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;

                // Only amount edits in `_Importe` mark the drawer to open on Accept. Changes to
                // concept, operator or currency do not.
                if (mantegrid1._Grid.Columns[NomColsRetiro._Importe.ToString()].Index == mantegrid1._Grid.CurrentCell.ColumnIndex)
                {
                    llAbrirCajon = true;
                }
            }
        }
        #endregion  eventos del mantegrid


        #region mantegrid1__DataSource_Row_Delete_Event   -> Eventos que se ejecutan en el Mantegrid borrar fila.
        /// <summary>
        /// Evento borrar registro.
        /// </summary>
        private void mantegrid1__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // Deletion requires the row's Sel. box to be ticked; otherwise the user is told to
            // select the line first.
            if (Convert.ToBoolean(trRowDelete.Cells[NomColsRetiro._Seleccionada.ToString()].Value)) //comprobamos que la fila esta seleccionada
            {
                // The confirmation defaults to No, so pressing Enter keeps the line.
                if (_oRetiro._lisDetalleRet.Count > 0 && _MessageBox("¿Desea borrar el retiro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                {
                    // The line at the row's index is deleted through its own `_Delete`, then the
                    // grid is repainted.
                    _oRetiro._lisDetalleRet[trRowDelete.Index]._Delete();

                    mantegrid1._Grid.Refresh();
                }
            }
            else
            {
                _MessageBox("Debe seleccionar la línea antes de operar con ella.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }
        #endregion Mantegrid1_Database_Row_Delete_Event


        #region mantegrid1__DataSource_Row_New_Event -> Nueva fila
        /// <summary>
        /// Evento que se ejecuta cuando queremos crear una nueva fila
        /// </summary>
        private void mantegrid1__DataSource_Row_New_Event(int tnInsertLinea)
        {
            bool lbCorrecto = false;

            // A new line is created when the list is empty, or when the last line already has a
            // nonzero `_Importe`. This keeps at most one trailing zero-amount line.
            if (_oRetiro._lisDetalleRet.Count > 0)
            {
                // For example, if the last line holds 0 the request is ignored; if it holds 25 a
                // new line is created.
                if (_oRetiro._lisDetalleRet[_oRetiro._lisDetalleRet.Count - 1]._Importe != 0)
                {
                    llNuevaLinea = true;

                    _loRetiroNueva = new RetirosLinea(_oRetiro);
                    _loRetiroNueva._Moneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                    _loRetiroNueva._Operario = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
                    lbCorrecto = true;

                }
            }
            else
            {
                llNuevaLinea = true;

                _loRetiroNueva = new RetirosLinea(_oRetiro);
                _loRetiroNueva._Moneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                _loRetiroNueva._Operario = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
                lbCorrecto = true;
            }

            if (lbCorrecto)
            {
                // Stays 0 unless a smart drawer allowing withdrawals reports a delivered amount.
                decimal lnEntrega = 0;
                //Si existe cajón inteligente mostraremos los importes.
                if (Cash._GetICash(out _oICash) && _oICash._Permitir_Retiros)
                {
                    // The drawer is asked for the withdrawal. On success its `_Entrega` becomes
                    // the new line's amount; on failure its error message is shown and the amount
                    // stays 0.
                    if (_oICash._Retiro(_oRetiro, lnEntrega))
                    {
                        lnEntrega = _oICash._Entrega;
                    }
                    else
                    {
                        _MessageBox(_oICash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                _loRetiroNueva._Importe = lnEntrega;
                // A nonzero drawer amount gets a fixed concept and is saved at once, so it exists
                // in the database even if the form is later cancelled.
                if (lnEntrega != 0)
                {
                    _loRetiroNueva._Concepto = "Retiro cajón inteligente.";
                    _loRetiroNueva._Save();
                }

                // The line is added to the bound list whether or not it was saved; unsaved lines
                // keep `_Linea` -1 until Accept.
                _oRetiro._lisDetalleRet.Add(_loRetiroNueva);

                this.Refresh();
            }
        }
        #endregion mantegrid1__DataSource_Row_New_Event


        #region Eventos generales del formulario
        /// <summary>
        /// Binds the date to `_Fecha` and the till code to `_Caja`, builds the grid, and applies
        /// the read-only check last so that it overrides the enabling done in `_BloquearControles`.
        /// </summary>
        private void frmRetirosDesglose_Shown(object sender, EventArgs e)
        {
            // Existing bindings are cleared first so each control ends up with exactly one binding
            // to the current withdrawal.
            this.ewdateTPV1.DataBindings.Clear();
            this.ewdateTPV1.DataBindings.Add("Text", _oRetiro, "_Fecha", true);

            this.txtCajasTpv1.DataBindings.Clear();
            this.txtCajasTpv1.DataBindings.Add("_Codigo", _oRetiro, "_Caja", true);

            _PrepararFormulario();
            this.ActiveControl = this.mantegrid1._Grid;

            _ValidarSoloLectura();
        }

        private void _ValidarSoloLectura()
        {
            // A read-only withdrawal gets a prefixed title, a read-only grid and a disabled Accept
            // button, leaving only Print and Cancel.
            if (_Retiro._Validar_Solo_Lectura())
            {
                this.Text = "(Sólo lectura) " + this.Text;

                this.txtCajasTpv1.Enabled = false;
                this.ewdateTPV1.Enabled = false;
                this.mantegrid1._ReadOnly = true;
                this.btDocAceptar1.Enabled = false;
            }
        }

        /// <summary>
        /// Discards only lines that were never stored; lines already saved, including smart-drawer
        /// lines, stay as they are.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            if (_oRetiro != null)
            {
                //Eliminamos las lineas que estén en -1, 
                //que son las que se hayan creado, pero no hayan sido guardadas en la base de datos.
                for (int i = 0; i < _oRetiro._lisDetalleRet.Count; i++)
                {
                    if (_oRetiro._lisDetalleRet[i]._Linea == -1)
                        _oRetiro._lisDetalleRet[i]._Delete();
                }
            }

            // Closes directly through the base form after the cleanup, without validating or
            // saving.
            base.Close();
        }

        #endregion

    }
}
