/*
 * Shows and edits a cash-flow statement grid for the `DepositoCuentas` record held in `_ewMante`,
 * as one tab page of the `frmDepositoCuentas` form. The runtime constructor wires the grid and
 * filter events and subscribes the page to the form, so `OnNext` rebuilds the page when the report
 * type changes. `_Binding` rebuilds the columns, reloads the balance filter combo, lazily loads
 * the rows and binds them. Amount edits go through `CellEnter`/`CellBeginEdit`, which record the
 * old value and read-only state. `CellValueChanged` then confirms zeros, flags the row as manually
 * edited, recalculates formulas and rebinds. `RowPrePaint` paints the flagged amounts red, and the
 * `_lRecursiu` guard is shared by all grid handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.ewbase;
using brinoria.functions;
using System.Collections.Generic;
using brinoria.@global;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.formul;

namespace brinoria.contabilidad.UserControls
{
    public class DepositoCuentasEFE : PaginaManteBase, ITabMante, IObserver<CambioTipoInforme>
    {
        /// <summary>
        /// Re-entrancy guard set by each grid handler while it runs, so value writes made inside a
        /// handler (restoring the old value, setting colour flags) return at once instead of
        /// re-running handler logic.
        /// </summary>
        private bool _lRecursiu;
        /// <summary>
        /// Amount captured when a balance cell is entered or starts editing; `CellValueChanged`
        /// writes it back when the user declines a zero or when the current-year column may not be
        /// changed.
        /// </summary>
        private decimal _nOldValue;

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo panelEFE;
        private ewlabel ewlabelAviso;
        private ewgrid ewgridEFE;
        private ewbutton ewcmdPDF;
        private ewbutton ewcmdGenerar;
        private brinoria.txtbox.UserControls.txtFiltroBalance txtFiltroBalance;


        /// <summary>
        /// A report-type change repaints the control and runs the full `_Binding`, which reloads
        /// the filter combo for the new `_Tipo_Informe` and rebuilds the columns.
        /// </summary>
        public void OnNext(CambioTipoInforme tcCambioTipoInforme)
        {
            Refresh();
            _Binding();
        }


        public void OnError(Exception error)
        {
        }


        public void OnCompleted()
        {
            
        }

        /// <summary>
        /// Amount mask that supplies the display format, decimal places and min/max range for both
        /// numeric columns.
        /// </summary>
        private ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));
        /// <summary>
        /// Year strings for the column headers, read once when the instance is built: if `wc_any`
        /// holds 2024, the headers read "Ejercicio 2024" and "Ejercicio 2023". `wc_any` must
        /// convert to an integer, or construction throws.
        /// </summary>
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private string _lcAnterior = Convert.ToString(Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) - 1);

        /// <summary>
        /// Replaced in `ConfigurarGrid` by the grid's default fore colour; `RowPrePaint` uses it
        /// for amounts that are not flagged.
        /// </summary>
        private Color _oForeColor = System.Drawing.Color.Black;

        /// <summary>
        /// Designer constructor: no model, form or events are attached.
        /// </summary>
        public DepositoCuentasEFE()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Outside design mode, `loForm` must be a `frmDepositoCuentas`, because
        /// `constructorVarios` casts it and calls `Subscribe` on it. The model is stored before
        /// `constructorVarios`, so both fields are set when the handlers are wired.
        /// </summary>
        public DepositoCuentasEFE(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toDepositoCuentas;
                _oForm = loForm;

                constructorVarios();
            }
        }

        /// <summary>
        /// When pages are read-only, the filter, buttons and grid are locked and the red-edits
        /// notice is hidden. The PDF button is hidden in both states. The grid is rebound
        /// afterwards.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtFiltroBalance.Enabled = !llReadOnlyPaginas;
            ewcmdGenerar.Enabled = !llReadOnlyPaginas;
            ewcmdPDF.Enabled = !llReadOnlyPaginas;
            ewgridEFE.ReadOnly = llReadOnlyPaginas;
            ewcmdPDF.Visible = false;
            ewlabelAviso.Visible = !llReadOnlyPaginas;

            RefrescarGrid();
        }

        /// <summary>
        /// Columns must exist before `RefrescarGrid`, which maps each column to a property by name.
        /// Rows are loaded only when the list is null, so rebinding keeps unsaved edits;
        /// `_Cancelar` nulls the list to force a reload.
        /// </summary>
        public override void _Binding()
        {
            ConfigurarGrid();
            txtFiltroBalance._CargarDatos("F", ((DepositoCuentas)_ewMante)._Tipo_Informe, ((DepositoCuentas)_ewMante)._Fitxer_EFE);
            ReBindearControlPropiedadMante(txtFiltroBalance, _ewMante, "_Codigo", "_Fitxer_EFE");

            if (((DepositoCuentas)_ewMante)._DepositoCuentasEFE == null)
            {
                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasEFE();
            }

            RefrescarGrid();
        }

        /// <summary>
        /// Dropping the row list makes `_Binding` reload it from the model, discarding the values
        /// shown.
        /// </summary>
        public void _Cancelar()
        {
            ((DepositoCuentas)_ewMante)._DepositoCuentasEFE = null;
            _Binding();
        }

        /// <summary>
        /// Each column's `DataPropertyName` is set to its `Name`, so column names must match the
        /// properties of the bound row type (for example `_SaldoActual`). This runs after every
        /// change to the model's rows.
        /// </summary>
        private void RefrescarGrid()
        {
            ewgridEFE.DataSource = ((DepositoCuentas)_ewMante)._DepositoCuentasEFE;
            foreach (DataGridViewColumn loColumn in ewgridEFE.Columns)
            {
                loColumn.DataPropertyName = loColumn.Name;
            }

            ewgridEFE.Refresh();
        }

        /// <summary>
        /// Clears and rebuilds all seven columns on every call. With `AutoGenerateColumns` off,
        /// only these columns appear, even if the row type has more properties.
        /// </summary>
        private void ConfigurarGrid()
        {
            ewgridEFE.Columns.Clear();

            ewgridEFE.AutoGenerateColumns = false;
            ewgridEFE.AllowUserToAddRows = false;
            ewgridEFE.ScrollBars = ScrollBars.Vertical;

            ewDataGridViewTextBoxColumn toColumnNombre = new ewDataGridViewTextBoxColumn();
            toColumnNombre.Name = "_Definicion";
            toColumnNombre.HeaderText = "Definición";
            toColumnNombre.ValueType = typeof(string);
            toColumnNombre.Visible = true;
            toColumnNombre._NoParar = true;
            toColumnNombre.ReadOnly = true;
            // Narrower description column when `_MostrarImpuestoSociedades` is true: 420 instead
            // of 480 pixels.
            toColumnNombre.Width = ((DepositoCuentas)_ewMante)._MostrarImpuestoSociedades ? 420 : 480;
            toColumnNombre.Frozen = true;
            ewgridEFE.Columns.Add(toColumnNombre);

            ewDataGridViewTextBoxColumn toColumnCodigo = new ewDataGridViewTextBoxColumn();
            toColumnCodigo.Name = "_CodigoDepositoCuentas";
            toColumnCodigo.HeaderText = "";
            toColumnCodigo.ValueType = typeof(string);
            toColumnCodigo.Visible = true;
            toColumnCodigo._NoParar = true;
            toColumnCodigo.ReadOnly = true;
            toColumnCodigo.Width = 60;
            toColumnCodigo.Frozen = false;
            ewgridEFE.Columns.Add(toColumnCodigo);

            ewDataGridViewTextBoxColumn toColumnMemoria = new ewDataGridViewTextBoxColumn();
            toColumnMemoria.Name = "_Memoria";
            toColumnMemoria.HeaderText = "Notas memoria";
            toColumnMemoria.ValueType = typeof(string);
            toColumnMemoria.Visible = true;
            toColumnMemoria._NoParar = true;
            toColumnMemoria.ReadOnly = false;
            toColumnMemoria.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            toColumnMemoria.Frozen = false;
            ewgridEFE.Columns.Add(toColumnMemoria);

            DataGridViewNumericUpDownColumn toColumnSaldoActual = new DataGridViewNumericUpDownColumn();
            toColumnSaldoActual.Name = "_SaldoActual";
            toColumnSaldoActual.HeaderText = "      Ejercicio " + _lcAny;
            toColumnSaldoActual.ValueType = typeof(decimal);
            toColumnSaldoActual.Visible = true;
            toColumnSaldoActual._NoParar = false;
            toColumnSaldoActual.ReadOnly = false;
            toColumnSaldoActual.Width = 160;

            // ********** CALCULO DECIMALES ***********
            toColumnSaldoActual.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Display format, decimals and allowed range come from the amount mask. The spinner
            // steps by 1 and shows no thousands separator.
            toColumnSaldoActual.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            toColumnSaldoActual.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            toColumnSaldoActual.Maximum = _oMascaraImporte._Rango_Max;
            toColumnSaldoActual.Minimum = _oMascaraImporte._Rango_Min;
            toColumnSaldoActual.Increment = decimal.One;
            toColumnSaldoActual.ThousandsSeparator = false;

            ewgridEFE.Columns.Add(toColumnSaldoActual);

            DataGridViewNumericUpDownColumn toColumnSaldoAnterior = new DataGridViewNumericUpDownColumn();
            toColumnSaldoAnterior.Name = "_SaldoAnterior";
            toColumnSaldoAnterior.HeaderText = "      Ejercicio " + _lcAnterior;
            toColumnSaldoAnterior.ValueType = typeof(decimal);
            toColumnSaldoAnterior.Visible = true;
            toColumnSaldoAnterior._NoParar = false;
            toColumnSaldoAnterior.ReadOnly = false;
            toColumnSaldoAnterior.Width = 160;

            // ********** CALCULO DECIMALES ***********
            toColumnSaldoAnterior.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toColumnSaldoAnterior.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            toColumnSaldoAnterior.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            toColumnSaldoAnterior.Maximum = _oMascaraImporte._Rango_Max;
            toColumnSaldoAnterior.Minimum = _oMascaraImporte._Rango_Min;
            toColumnSaldoAnterior.Increment = decimal.One;
            toColumnSaldoAnterior.ThousandsSeparator = false;

            ewgridEFE.Columns.Add(toColumnSaldoAnterior);

            // Hidden bool columns bound to the manual-edit flags; `CellValueChanged` sets the
            // flags through these cells, and `RowPrePaint` reads them back from the bound item.
            ewDataGridViewCheckBoxColumn toColumnColorActual = new ewDataGridViewCheckBoxColumn();
            toColumnColorActual.Name = "_ColorActual";
            toColumnColorActual.ValueType = typeof(bool);
            toColumnColorActual.Visible = false;
            toColumnColorActual._NoParar = false;
            ewgridEFE.Columns.Add(toColumnColorActual);

            ewDataGridViewCheckBoxColumn toColumnColorAnterior = new ewDataGridViewCheckBoxColumn();
            toColumnColorAnterior.Name = "_ColorAnterior";
            toColumnColorAnterior.ValueType = typeof(bool);
            toColumnColorAnterior.Visible = false;
            toColumnColorAnterior._NoParar = false;
            ewgridEFE.Columns.Add(toColumnColorAnterior);

            // Read after the grid exists so unflagged cells fall back to the grid's own default
            // colour.
            _oForeColor = ewgridEFE.DefaultCellStyle.ForeColor;
        }

        /// <summary>
        /// Wires the grid and filter events, sets the button images and registers this page as an
        /// observer of the form's report-type changes.
        /// </summary>
        private void constructorVarios()
        {
            ewgridEFE.CellValueChanged += new DataGridViewCellEventHandler(EwgridEFE_CellValueChanged);
            ewgridEFE.CellEnter += new DataGridViewCellEventHandler(EwgridEFE_CellEnter);
            ewgridEFE.CellBeginEdit += new DataGridViewCellCancelEventHandler(EwgridEFE_CellBeginEdit);
            ewgridEFE.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwgridEFE_RowPrePaint);

            txtFiltroBalance._Codigo_Cambiado_Before += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(this.TxtFiltroBalance__Codigo_Cambiado_Before);
            txtFiltroBalance._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtFiltroBalance__Codigo_Cambiado);

            ewcmdGenerar.Image = brinoria.images.Properties.Resources._16_data_management;
            ewcmdPDF.Image = brinoria.images.Properties.Resources._16_doc_pdf;

            ((frmDepositoCuentas)_oForm).Subscribe( this);
        }

        /// <summary>
        /// Acts only while the record is being edited. The existing balance data is cleared, the
        /// selected code becomes the new file, and the rows are reloaded and rebound.
        /// </summary>
        private void TxtFiltroBalance__Codigo_Cambiado()
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                ((DepositoCuentas)_ewMante).ForzarBorradoBalanceEFE();
                ((DepositoCuentas)_ewMante)._Fitxer_EFE = txtFiltroBalance._Codigo;
                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasEFE();

                RefrescarGrid();
            }
        }

        /// <summary>
        /// Asks for confirmation only when editing and cash-flow data already exists; the default
        /// button is No. Answering No sets `tlOk` to false, which vetoes the code change, so
        /// `_Codigo_Cambiado` does not clear the data.
        /// </summary>
        private void TxtFiltroBalance__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && ((DepositoCuentas)_ewMante).ExistenDatosEFE())
            {
                DialogResult loResultado;
                loResultado = FUNCTIONS._MessageBox("Si desea cambiar el estado de flujos de efectivo tendrá que generar el nuevo balance seleccionado. ¿Desea continuar? ",
                                                            "Estado de flujos de efectivo",
                                                            MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question,
                                                            MessageBoxDefaultButton.Button2);

                if (loResultado == DialogResult.No)
                {
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Runs for each row before painting and reads the flags from the bound row object, so a
        /// flag set through a hidden cell shows as red on the next repaint.
        /// </summary>
        private void EwgridEFE_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DepositoCuentas_EFE toEFE = (DepositoCuentas_EFE)ewgridEFE.Rows[e.RowIndex].DataBoundItem;

            if (toEFE._ColorActual)
            {
                ewgridEFE.Rows[e.RowIndex].Cells["_SaldoActual"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridEFE.Rows[e.RowIndex].Cells["_SaldoActual"].Style.ForeColor = _oForeColor;
            }

            if (toEFE._ColorAnterior)
            {
                ewgridEFE.Rows[e.RowIndex].Cells["_SaldoAnterior"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridEFE.Rows[e.RowIndex].Cells["_SaldoAnterior"].Style.ForeColor = _oForeColor;
            }
        }

        /// <summary>
        /// Uses `CurrentCell` rather than the event's column. The current-year column is editable
        /// only when `SePuedeModificarEFE` allows it; the previous-year column is always editable.
        /// A zero asks for confirmation. Example: old value 150, user types 0 in `_SaldoAnterior`.
        /// Answering No writes back 150 and leaves the flag alone; answering Yes keeps 0 and sets
        /// `_ColorAnterior`, so the cell paints red. Either way formulas are recalculated and the
        /// grid rebound. A refused current-year edit is reverted to the old value.
        /// </summary>
        private void EwgridEFE_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell loCellChanged = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu)
            {
                return;
            }
            if (loCellChanged == null)
            {
                return;
            }
            // Set before any cell writes below, so the `CellValueChanged` events those writes
            // raise return at once.
            _lRecursiu = true;


            if ((loCellChanged.OwningColumn.Name == "_SaldoActual" && ((DepositoCuentas)_ewMante).SePuedeModificarEFE()) || loCellChanged.OwningColumn.Name == "_SaldoAnterior")
            {
                DialogResult loResultado = DialogResult.None;

                if (Convert.ToDecimal(loCellChanged.Value) == Decimal.Zero)
                {
                    loResultado = FUNCTIONS._MessageBox("¿Desea dejar sin importe el epígrafe actual?",
                                                                "Estado de flujos de efectivo",
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Question,
                                                                MessageBoxDefaultButton.Button2);

                    if (loResultado == DialogResult.No)
                    {
                        loCellChanged.Value = _nOldValue;   
                    }
                }

                if (loResultado != DialogResult.No)
                {
                    if (loCellChanged.OwningColumn.Name == "_SaldoActual")
                    {
                        ewgridEFE.Rows[e.RowIndex].Cells["_ColorActual"].Value = true;
                    }
                    else
                    {
                        ewgridEFE.Rows[e.RowIndex].Cells["_ColorAnterior"].Value = true;
                    }
                }

                ((DepositoCuentas)_ewMante).CalcularFormulasEFE();

                RefrescarGrid();
            }
            else
            {
                if (loCellChanged.OwningColumn.Name == "_SaldoActual")
                {
                    loCellChanged.Value = _nOldValue;    
                }
            }

            _lRecursiu = false;
        }

        /// <summary>
        /// The row's `_ReadOnly` is looked up by grid row index, so the model list order must match
        /// the grid rows. Editing a read-only row is cancelled after the old value is recorded.
        /// </summary>
        private void EwgridEFE_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell loCellChanged = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu)
            {
                return;
            }
            if (loCellChanged == null)
            {
                return;
            }
            _lRecursiu = true;

            if (loCellChanged.OwningColumn.Name == "_SaldoActual" || loCellChanged.OwningColumn.Name == "_SaldoAnterior")
            {
                loCellChanged.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasEFE[loCellChanged.RowIndex]._ReadOnly;
                _nOldValue = Convert.ToDecimal(loCellChanged.Value);

                if (loCellChanged.ReadOnly)
                {
                    e.Cancel = true;
                }
            }

            _lRecursiu = false;
        }

        /// <summary>
        /// Refreshes the cell's read-only state and records the old value when focus enters a
        /// balance cell, before any edit starts.
        /// </summary>
        private void EwgridEFE_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell loCellChanged = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu)
            {
                return;
            }
            if (loCellChanged == null)
            {
                return;
            }
            _lRecursiu = true;

            if (loCellChanged.OwningColumn.Name == "_SaldoActual" || loCellChanged.OwningColumn.Name == "_SaldoAnterior")
            {
                loCellChanged.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasEFE[loCellChanged.RowIndex]._ReadOnly;
                _nOldValue = Convert.ToDecimal(loCellChanged.Value);
            }

            _lRecursiu = false;
        }

        /// <summary>
        /// The model regenerates the rows, then the grid is rebound to show them.
        /// </summary>
        private void ewcmdGenerar_Click(object sender, EventArgs e)
        {
            ((DepositoCuentas)_ewMante)._GenerarEFE();

            RefrescarGrid();
        }

        /// <summary>
        /// Runs only when the `_EFE` option is set on the instance data; otherwise an info message
        /// explains it. `DoEvents` lets the status text paint before and after the PDF generation,
        /// which runs on the UI thread.
        /// </summary>
        private void ewcmdPDF_Click(object sender, EventArgs e)
        {
            if (((DepositoCuentas)_ewMante)._DepositoCuentas_InsP._EFE)
            {
                ((frmDepositoCuentas)_oForm).creacionDinamicaContenidoPagina(true);
                ((frmDepositoCuentas)_oForm)._MensajeEstado = "Un momento por favor, generando PDF ...";
                Application.DoEvents();

                ((DepositoCuentas)_ewMante)._GenerarPDF();

                ((frmDepositoCuentas)_oForm)._MensajeEstado = "";
                Application.DoEvents();
            }
            else
            {
                ((DepositoCuentas)_ewMante)._Info_Message = "Si desea sacar el PDF del infome EFE tendrá que marcar previamente este campo en la pestaña de instancia, presentación de documentos";
            }
        }


        // ******* COMPONENTES *******
        protected override void Dispose(bool disposing)
        {
            // Releases designer components, then the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: one titled panel holding the filter combo, notice label, grid and two
        /// buttons. The combo's code list is loaded from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepositoCuentasEFE));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEFE = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtFiltroBalance = new brinoria.txtbox.UserControls.txtFiltroBalance();
            this.ewlabelAviso = new brinoria.objetos.ewlabel();
            this.ewgridEFE = new brinoria.objetos.ewgrid();
            this.ewcmdPDF = new brinoria.objetos.ewbutton();
            this.ewcmdGenerar = new brinoria.objetos.ewbutton();
            this.panelEFE._Panel.SuspendLayout();
            this.panelEFE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEFE)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEFE._Panel
            // 
            this.panelEFE._Panel.Controls.Add(this.txtFiltroBalance);
            this.panelEFE._Panel.Controls.Add(this.ewlabelAviso);
            this.panelEFE._Panel.Controls.Add(this.ewgridEFE);
            this.panelEFE._Panel.Controls.Add(this.ewcmdPDF);
            this.panelEFE._Panel.Controls.Add(this.ewcmdGenerar);
            this.panelEFE._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEFE._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelEFE._Panel.Name = "_Panel";
            this.panelEFE._Panel.Size = new System.Drawing.Size(1002, 441);
            this.panelEFE._Panel.TabIndex = 1;
            this.panelEFE._Titulo = "Estado de flujos de efectivo";
            // 
            // panelEFE
            // 
            this.panelEFE.AllowDrop = true;
            this.panelEFE.BackColor = System.Drawing.SystemColors.Control;
            this.panelEFE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEFE.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelEFE.Location = new System.Drawing.Point(0, 0);
            this.panelEFE.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelEFE.Name = "panelEFE";
            this.panelEFE.Size = new System.Drawing.Size(1002, 441);
            this.panelEFE.TabIndex = 46;
            // 
            // txtFiltroBalance
            // 
            this.txtFiltroBalance._Alto_Despleg_Combo = 106;
            this.txtFiltroBalance._Ancho_Despleg_Combo = 255;
            this.txtFiltroBalance._AnchoCombo = 0;
            this.txtFiltroBalance._Autoload_Mante_FirstValue = false;
            this.txtFiltroBalance._CaracterAncho = ' ';
            this.txtFiltroBalance._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFiltroBalance._CrearManteSiCodigoNoExiste = true;
            this.txtFiltroBalance._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroBalance._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFiltroBalance._ListaTodosCodigos")));
            this.txtFiltroBalance._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFiltroBalance._Mostrar_Browser = false;
            this.txtFiltroBalance._Mostrar_Mante = false;
            this.txtFiltroBalance._Mostrar_Mensaje = true;
            this.txtFiltroBalance._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFiltroBalance._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtFiltroBalance.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroBalance.Location = new System.Drawing.Point(15, 47);
            this.txtFiltroBalance.Margin = new System.Windows.Forms.Padding(2);
            this.txtFiltroBalance.Name = "txtFiltroBalance";
            this.txtFiltroBalance.Size = new System.Drawing.Size(300, 25);
            this.txtFiltroBalance.TabIndex = 49;
            // 
            // ewlabelAviso
            // 
            this.ewlabelAviso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelAviso._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.ewlabelAviso.AutoSize = true;
            this.ewlabelAviso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAviso.Location = new System.Drawing.Point(600, 53);
            this.ewlabelAviso.Name = "ewlabelAviso";
            this.ewlabelAviso.Size = new System.Drawing.Size(376, 17);
            this.ewlabelAviso.TabIndex = 46;
            this.ewlabelAviso.Text = "Se muestran en color rojo los datos modificados manualmente";
            this.ewlabelAviso.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewgridEFE
            // 
            this.ewgridEFE._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEFE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridEFE.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEFE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridEFE.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridEFE.EnableHeadersVisualStyles = false;
            this.ewgridEFE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridEFE.Location = new System.Drawing.Point(15, 88);
            this.ewgridEFE.Name = "ewgridEFE";
            this.ewgridEFE.RowHeadersVisible = false;
            this.ewgridEFE.Size = new System.Drawing.Size(984, 331);
            this.ewgridEFE.TabIndex = 26;
            // 
            // ewcmdPDF
            // 
            this.ewcmdPDF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmdPDF._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcmdPDF._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcmdPDF._Tooltip = "";
            this.ewcmdPDF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmdPDF.Location = new System.Drawing.Point(446, 38);
            this.ewcmdPDF.Name = "ewcmdPDF";
            this.ewcmdPDF.Size = new System.Drawing.Size(100, 41);
            this.ewcmdPDF.TabIndex = 28;
            this.ewcmdPDF.Text = "PDF";
            this.ewcmdPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewcmdPDF.UseVisualStyleBackColor = true;
            this.ewcmdPDF.Click += new System.EventHandler(this.ewcmdPDF_Click);
            // 
            // ewcmdGenerar
            // 
            this.ewcmdGenerar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmdGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcmdGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcmdGenerar._Tooltip = "";
            this.ewcmdGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmdGenerar.Location = new System.Drawing.Point(340, 38);
            this.ewcmdGenerar.Name = "ewcmdGenerar";
            this.ewcmdGenerar.Size = new System.Drawing.Size(100, 41);
            this.ewcmdGenerar.TabIndex = 27;
            this.ewcmdGenerar.Text = "Generar";
            this.ewcmdGenerar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewcmdGenerar.UseVisualStyleBackColor = true;
            this.ewcmdGenerar.Click += new System.EventHandler(this.ewcmdGenerar_Click);
            // 
            // DepositoCuentasEFE
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelEFE);
            this.Name = "DepositoCuentasEFE";
            this.Size = new System.Drawing.Size(1002, 441);
            this.panelEFE._Panel.ResumeLayout(false);
            this.panelEFE._Panel.PerformLayout();
            this.panelEFE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEFE)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
