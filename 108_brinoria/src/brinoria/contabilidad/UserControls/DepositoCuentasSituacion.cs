/*
 * Shows and edits the balance-sheet rows held in the DepositoCuentas object's
 * _DepositoCuentasSituacion list, through a grid whose columns are rebuilt on every bind. _Binding
 * builds the columns, loads the balance filter combo, loads the list only when it is null, and
 * binds the grid. Amount edits pass through CellEnter and CellBeginEdit, which capture the old
 * value and the row's read-only state. CellValueChanged then confirms a zero amount, sets a colour
 * flag, recalculates formulas and rebinds, and RowPrePaint paints flagged cells red. The
 * _lRecursiu flag is shared by the grid handlers so that their own writes to cell values are
 * ignored. The control subscribes to the owning form and rebinds on each CambioTipoInforme
 * notification.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.@global;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.contabilidad;
using brinoria.objetos;
using brinoria.ewbase;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.contabilidad.UserControls
{   
    public partial class DepositoCuentasSituacion : PaginaManteBase, ITabMante, IObserver<CambioTipoInforme>
    {        
        /// <summary>
        /// Re-entry guard shared by the three grid cell handlers; it is set while one of them runs
        /// so that values they write into cells do not trigger the same logic again.
        /// </summary>
        private bool _lRecursiu = false;
        /// <summary>
        /// Amount captured when an amount cell is entered or edited; CellValueChanged writes it
        /// back when the user refuses a zero or the current year cannot be changed.
        /// </summary>
        private decimal _nOldValue = 0;
        /// <summary>
        /// Supplies the display format, decimal places and min/max range for both amount columns.
        /// </summary>
        private ewMascara _oMascaraImporte = new ewMascara(global::brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);
        private string _lcAny = Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Converts the global year to int, subtracts one and converts back, so a null variable
        /// yields "-1" and a non-numeric one throws during construction.
        /// </summary>
        private string _lcAnterior = Convert.ToString(Convert.ToInt32(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_any")) - 1);
        /// <summary>
        /// Default cell text colour, replaced at the end of ConfigurarGrid; RowPrePaint uses it to
        /// paint unflagged amounts.
        /// </summary>
        private Color _oForeColor = Color.Black;
        /// <summary>
        /// A report-type change rebuilds the columns and reloads the filter combo with the new
        /// _Tipo_Informe through _Binding.
        /// </summary>
        public void OnNext(CambioTipoInforme tcCambioTipoInforme)
        {
            this.Refresh();
            _Binding();
        }
        public void OnError(Exception error)
        {
        }
        public void OnCompleted()
        {
        }

        /// <summary>
        /// Constructor without wiring: no handlers, no mante object and no subscription.
        /// </summary>
        public DepositoCuentasSituacion()
        {
            InitializeComponent();
        }
         
        /// <summary>
        /// Both arguments must hold the concrete types DepositoCuentas and frmDepositoCuentas,
        /// because later code casts them. ConstructorVarios calls Subscribe on the form, so a form
        /// has to be passed despite the null default. _oForm is assigned before ConstructorVarios
        /// so that the subscription reaches it.
        /// </summary>
        public DepositoCuentasSituacion(brinoria.ewbase.ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toDepositoCuentas;
                _oForm = loForm;
                ConstructorVarios();
            }
        }

        /// <summary>
        /// Read-only mode disables the filter and both buttons, blocks grid editing and hides the
        /// red-values notice; the grid is then rebound.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtFiltroBalance.Enabled = !llReadOnlyPaginas;
            ewcmdGenerar.Enabled = !llReadOnlyPaginas;
            ewcmdPDF.Enabled = !llReadOnlyPaginas;
            ewgridSituacion.ReadOnly = llReadOnlyPaginas;
            ewlabelAviso.Visible = !llReadOnlyPaginas;
            RefrescarGrid();
        }

        /// <summary>
        /// Columns are built first because RefrescarGrid maps DataPropertyName over the columns
        /// that already exist. The filter combo is filled with "B", the report type and the current
        /// balance file, then bound to _Fitxer_BS through its _Codigo.
        /// </summary>
        public override void _Binding()
        {
            ConfigurarGrid();
            txtFiltroBalance._CargarDatos("B", ((DepositoCuentas)_ewMante)._Tipo_Informe, ((DepositoCuentas)_ewMante)._Fitxer_BS);
            ReBindearControlPropiedadMante(txtFiltroBalance, _ewMante, "_Codigo", "_Fitxer_BS");

            // Loading only when the list is null keeps unsaved edits across rebinds; _Cancelar
            // nulls it to force a reload.
            if (((DepositoCuentas)_ewMante)._DepositoCuentasSituacion == null)
            {
                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasSituacion();
            }

            RefrescarGrid();
        }

        /// <summary>
        /// Discards edits by dropping the in-memory rows, so the _Binding call reloads them from
        /// _LoadDepositoCuentasSituacion.
        /// </summary>
        public void _Cancelar()
        {            
            ((DepositoCuentas)_ewMante)._DepositoCuentasSituacion = null;
            _Binding();
        }
                
        private void RefrescarGrid()
        {
            // AutoGenerateColumns is false, so each column is tied to the row property that has
            // its own name; for example, the "_SaldoActual" column binds
            // DepositoCuentas_BS._SaldoActual. The hidden colour columns bind the same way, so
            // flags written into them reach the row objects.
            ewgridSituacion.DataSource = ((DepositoCuentas)_ewMante)._DepositoCuentasSituacion;
            foreach(DataGridViewColumn c in ewgridSituacion.Columns)
            {
                c.DataPropertyName = c.Name;
            }
            ewgridSituacion.Refresh();
        }

        /// <summary>
        /// Rebuilds the eight columns from scratch. Column names must match DepositoCuentas_BS
        /// properties, and the handlers look columns up by these names.
        /// </summary>
        private void ConfigurarGrid()
        {
            ewgridSituacion.Columns.Clear();
            ewgridSituacion.AutoGenerateColumns = false;
            ewgridSituacion.AllowUserToAddRows = false;
            ewgridSituacion.ScrollBars = ScrollBars.Vertical;

            ewDataGridViewTextBoxColumn tcColumna1 = new ewDataGridViewTextBoxColumn();
            tcColumna1.Name = "_Definicion";
            tcColumna1.HeaderText = "Definición";
            tcColumna1.ValueType = typeof(string);
            tcColumna1.Visible = true;
            tcColumna1._NoParar = true;
            tcColumna1.ReadOnly = true;
            // The definition column shrinks from 480 to 420 when the 60-wide IS column is shown.
            tcColumna1.Width = ((DepositoCuentas)_ewMante)._MostrarImpuestoSociedades ? 420 : 480;
            tcColumna1.Frozen = true;
            ewgridSituacion.Columns.Add(tcColumna1);

            ewDataGridViewTextBoxColumn tcColumna2 = new ewDataGridViewTextBoxColumn();
            tcColumna2.Name = "_CodigoDepositoCuentas";
            tcColumna2.HeaderText = "";
            tcColumna2.ValueType = typeof(string);
            tcColumna2.Visible = true;
            tcColumna2._NoParar = true;
            tcColumna2.ReadOnly = true;
            tcColumna2.Width = 60;
            tcColumna2.Frozen = false;
            ewgridSituacion.Columns.Add(tcColumna2);

            ewDataGridViewTextBoxColumn tcColumna7 = new ewDataGridViewTextBoxColumn();
            tcColumna7.Name = "_CodigoImpuestoSociedades";
            tcColumna7.HeaderText = "IS";
            tcColumna7.ValueType = typeof(string);
            tcColumna7.Visible = ((DepositoCuentas)_ewMante)._MostrarImpuestoSociedades;
            tcColumna7._NoParar = true;
            tcColumna7.ReadOnly = true;
            tcColumna7.Width = 60;
            tcColumna7.Frozen = false;
            tcColumna7.ToolTipText = "Código Impuesto Sociedades";
            ewgridSituacion.Columns.Add(tcColumna7);

            ewDataGridViewTextBoxColumn tcColumna3 = new ewDataGridViewTextBoxColumn();
            tcColumna3.Name = "_Memoria";
            tcColumna3.HeaderText = "Notas memoria";
            tcColumna3.ValueType = typeof(string);
            tcColumna3.Visible = true;
            tcColumna3._NoParar = true;
            tcColumna3.ReadOnly = false;
            tcColumna3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            tcColumna3.Frozen = false;
            ewgridSituacion.Columns.Add(tcColumna3);

            DataGridViewNumericUpDownColumn tcColumna4 = new DataGridViewNumericUpDownColumn();
            tcColumna4.Name = "_SaldoActual";
            tcColumna4.HeaderText = "      Ejercicio " + _lcAny;
            tcColumna4.ValueType = typeof(decimal);
            tcColumna4.Visible = true;
            tcColumna4._NoParar = false;
            tcColumna4.ReadOnly = false;
            tcColumna4.Width = 160;
            tcColumna4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
            // The mask drives both the cell display format and the editor's decimals and range.
            tcColumna4.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
            tcColumna4.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
            tcColumna4.Maximum = this._oMascaraImporte._Rango_Max;
            tcColumna4.Minimum = this._oMascaraImporte._Rango_Min;
            tcColumna4.Increment = 1;

            tcColumna4.ThousandsSeparator = false;
            ewgridSituacion.Columns.Add(tcColumna4);

            DataGridViewNumericUpDownColumn tcColumna5 = new DataGridViewNumericUpDownColumn();
            tcColumna5.Name = "_SaldoAnterior";
            tcColumna5.HeaderText = "      Ejercicio " + _lcAnterior;
            tcColumna5.ValueType = typeof(decimal);
            tcColumna5.Visible = true;
            tcColumna5._NoParar = false;
            tcColumna5.ReadOnly = false;
            tcColumna5.Width = 160;
            tcColumna5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            tcColumna5.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
            tcColumna5.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
            tcColumna5.Maximum = this._oMascaraImporte._Rango_Max;
            tcColumna5.Minimum = this._oMascaraImporte._Rango_Min;
            tcColumna5.Increment = 1;
            tcColumna5.ThousandsSeparator = false;
            ewgridSituacion.Columns.Add(tcColumna5);

            // Hidden flag columns that mark manually edited amounts: CellValueChanged sets them
            // and RowPrePaint reads them from the bound row.
            ewDataGridViewCheckBoxColumn tcColumna6 = new ewDataGridViewCheckBoxColumn();
            tcColumna6.Name = "_ColorActual";
            tcColumna6.ValueType = typeof(bool);
            tcColumna6.Visible = false;
            tcColumna6._NoParar = false;
            ewgridSituacion.Columns.Add(tcColumna6);

            ewDataGridViewCheckBoxColumn tcColumna8 = new ewDataGridViewCheckBoxColumn();
            tcColumna8.Name = "_ColorAnterior";
            tcColumna8.ValueType = typeof(bool);
            tcColumna8.Visible = false;
            tcColumna8._NoParar = false;
            ewgridSituacion.Columns.Add(tcColumna8);

            _oForeColor = ewgridSituacion.DefaultCellStyle.ForeColor;
        }

        /// <summary>
        /// Hooks the grid and filter events and sets the button images. The PDF button is hidden
        /// here whatever the designer says. The control also subscribes to the form so that OnNext
        /// receives report-type changes.
        /// </summary>
        private void ConstructorVarios()
        {
            ewgridSituacion.CellValueChanged += new DataGridViewCellEventHandler(EwgridSituacion_CellValueChanged);
            ewgridSituacion.CellEnter += new DataGridViewCellEventHandler(EwgridSituacion_CellEnter);
            ewgridSituacion.CellBeginEdit += new DataGridViewCellCancelEventHandler(EwgridSituacion_CellBeginEdit);
            ewgridSituacion.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwgridSituacion_RowPrePaint);
            txtFiltroBalance._Codigo_Cambiado_Before += TxtFiltroBalance__Codigo_Cambiado_Before;
            txtFiltroBalance._Codigo_Cambiado += TxtFiltroBalance__Codigo_Cambiado;

            ewcmdGenerar.Image = global::brinoria.images.Properties.Resources._16_data_management;
            ewcmdPDF.Image = global::brinoria.images.Properties.Resources._16_doc_pdf;

            ewcmdPDF.Visible = false;

            ((frmDepositoCuentas)_oForm).Subscribe(this);
        }

        /// <summary>
        /// Acts only while a record is being edited: it clears the existing balance data, stores
        /// the new file code, reloads the rows and rebinds. In any other state the code change
        /// leaves the grid untouched.
        /// </summary>
        private void TxtFiltroBalance__Codigo_Cambiado()
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                ((DepositoCuentas)_ewMante).ForzarBorradoBalanceSituacion();

                ((DepositoCuentas)_ewMante)._Fitxer_BS = txtFiltroBalance._Codigo;
                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasSituacion();
                RefrescarGrid();
            }
        }

        /// <summary>
        /// Runs before the code changes. When editing with existing balance data, it asks for
        /// confirmation with No as the default, and answering No sets tlOk false to veto the
        /// change.
        /// </summary>
        private void TxtFiltroBalance__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro
                && ((DepositoCuentas)_ewMante).ExistenDatosSituacion())
            {
                DialogResult loRes = FUNCTIONS._MessageBox("Si desea cambiar el balance de situación tendrá que generar el nuevo balance seleccionado. ¿Desea continuar?", "Balance de situación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, (FormBase)null);

                if (loRes == DialogResult.No)
                {
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Every row's bound item is cast to DepositoCuentas_BS. Each amount cell is painted either
        /// red or the default colour, so the explicit reset removes red from a cell whose flag is
        /// no longer set.
        /// </summary>
        private void EwgridSituacion_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DepositoCuentas_BS loRow = (DepositoCuentas_BS)ewgridSituacion.Rows[e.RowIndex].DataBoundItem;
            if (loRow._ColorActual)
            {
                ewgridSituacion.Rows[e.RowIndex].Cells["_SaldoActual"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridSituacion.Rows[e.RowIndex].Cells["_SaldoActual"].Style.ForeColor = _oForeColor;
            }
            if (loRow._ColorAnterior)
            {
                ewgridSituacion.Rows[e.RowIndex].Cells["_SaldoAnterior"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridSituacion.Rows[e.RowIndex].Cells["_SaldoAnterior"].Style.ForeColor = _oForeColor;
            }
        }

        /// <summary>
        /// Works on the grid's CurrentCell rather than the event's column, so the checks follow
        /// whatever cell has focus.
        /// </summary>
        private void EwgridSituacion_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell loCelda = (((ewgrid)sender).CurrentCell as DataGridViewCell);

            if (this._lRecursiu)
            {
                return;
            }
            if (loCelda == null)
            {
                return;
            }

            // Set before any cell write below, so restoring _nOldValue or setting a flag does not
            // re-run this handler.
            this._lRecursiu = true;

            // A prior-year edit is always handled, and a current-year edit only when
            // SePuedeModificarSituacion allows it. Convert.ToDecimal turns a null value into 0, so
            // an emptied cell also asks for confirmation.
            if ((loCelda.OwningColumn.Name == "_SaldoActual" && ((DepositoCuentas)_ewMante).SePuedeModificarSituacion()) || loCelda.OwningColumn.Name == "_SaldoAnterior")
            {
                DialogResult loRes = DialogResult.None;
                if (Convert.ToDecimal(loCelda.Value) == 0)
                {
                    loRes = FUNCTIONS._MessageBox("¿Desea dejar sin importe el epígrafe actual?", "Balance de situación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, (FormBase)null);
                    if (loRes == DialogResult.No)
                    {
                        loCelda.Value = _nOldValue;
                    }
                }

                // For example, if the user types 0 in _SaldoAnterior and answers No, the old 1500
                // is restored and no flag is set, but the formulas are still recalculated and the
                // grid is rebound.
                if (loRes != DialogResult.No)
                {
                    if (loCelda.OwningColumn.Name == "_SaldoActual")
                    {
                        ewgridSituacion.Rows[e.RowIndex].Cells["_ColorActual"].Value = true;
                    }
                    else
                    {
                        ewgridSituacion.Rows[e.RowIndex].Cells["_ColorAnterior"].Value = true;
                    }
                }

                ((DepositoCuentas)_ewMante).CalcularFormulasSituacion();
                RefrescarGrid();
            }
            else if (loCelda.OwningColumn.Name == "_SaldoActual")
            {
                // The current year is not modifiable here, so the edit is silently reverted.
                loCelda.Value = _nOldValue;
            }
            this._lRecursiu = false;
        }

        /// <summary>
        /// Reads the row's _ReadOnly by grid row index, which assumes grid rows stay in the same
        /// order as the list. The edit is cancelled when that row is read-only, and the old value
        /// is captured for CellValueChanged.
        /// </summary>
        private void EwgridSituacion_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell loCelda = (((ewgrid)sender).CurrentCell as DataGridViewCell);

            if (this._lRecursiu)
            {
                return;
            }
            if (loCelda == null)
            {
                return;
            }
            this._lRecursiu = true;
            if (loCelda.OwningColumn.Name == "_SaldoActual" || loCelda.OwningColumn.Name == "_SaldoAnterior")
            {
                loCelda.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasSituacion[loCelda.RowIndex]._ReadOnly;
                _nOldValue = Convert.ToDecimal(loCelda.Value);

                if (loCelda.ReadOnly)
                {
                    e.Cancel = true;
                }
            }
            this._lRecursiu = false;
        }

        /// <summary>
        /// Captures the read-only state and the old value as soon as an amount cell gains focus,
        /// before any edit starts.
        /// </summary>
        private void EwgridSituacion_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell loCelda = (((ewgrid)sender).CurrentCell as DataGridViewCell);

            if (this._lRecursiu)
            {
                return;
            }
            if (loCelda == null)
            {
                return;
            }
            this._lRecursiu = true;
            if (loCelda.OwningColumn.Name == "_SaldoActual" || loCelda.OwningColumn.Name == "_SaldoAnterior")
            {
                loCelda.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasSituacion[loCelda.RowIndex]._ReadOnly;
                _nOldValue = Convert.ToDecimal(loCelda.Value);
            }
            this._lRecursiu = false;
        }

        /// <summary>
        /// Regenerates the balance rows in the mante object, then rebinds the grid to show them.
        /// </summary>
        private void ewcmdGenerar_Click(System.Object sender, System.EventArgs e)
        {
            ((DepositoCuentas)_ewMante)._GenerarSituacion();
            RefrescarGrid();
            
        }        

        private void ewcmdPDF_Click(System.Object sender, System.EventArgs e)
        {
            ((frmDepositoCuentas)_oForm).creacionDinamicaContenidoPagina(true);            
            ((frmDepositoCuentas)_oForm)._MensajeEstado = "Un momento por favor, generando PDF ...";
            // Pumps messages so the status text is painted before the blocking PDF generation, and
            // again after it is cleared.
            Application.DoEvents();
            ((DepositoCuentas)_ewMante)._GenerarPDF();
            ((frmDepositoCuentas)_oForm)._MensajeEstado = "";
            Application.DoEvents();
        }

	}
}
