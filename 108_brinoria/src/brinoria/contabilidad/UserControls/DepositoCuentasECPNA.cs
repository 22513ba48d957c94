/*
 * Shows the ECPNA rows of a DepositoCuentas record in a grid and lets the user edit them, as one
 * page of a frmDepositoCuentas form. The constructor wires the grid and combo events and
 * subscribes the page to the form, so a CambioTipoInforme notification runs OnNext and rebinds it.
 * _Binding rebuilds the columns, reloads the balance combo, loads the rows only if none are held,
 * and binds them. In the grid, entering or starting to edit an amount cell records its old value
 * and applies the row's read-only flag. Changing a value marks it as manual (painted red),
 * recalculates the formulas and rebinds. All three cell handlers share _lRecursiu so they do not
 * re-enter one another.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.txtbox;
using brinoria.ewbase;
using brinoria.formul;
using static brinoria.ewbase.ewMante;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.contabilidad.UserControls
{
    public partial class DepositoCuentasECPNA : brinoria.formul.UserControls.PaginaManteBase, ITabMante, IObserver<CambioTipoInforme>
    {
        /// <summary>
        /// On a report type change, repaint and rerun _Binding, which rebuilds the columns and
        /// reloads the combo with the record's current _Tipo_Informe.
        /// </summary>
        public void OnNext(CambioTipoInforme tcCambioTipoInforme)
        {
            Refresh();
            _Binding();
        }

        /// <summary>
        /// Errors and completion from the observed form are ignored; only OnNext has an effect.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {


        }

        // No siempre se activa el "CellValueChanged" por problemas del framework con el evento "OnLeave" del "ewDataGridViewTexBox" al dar el foco a un "button"
        // Por eso creamos esta variable para evitar repeticiones indeseadas
        private bool _lRecursiu = false;
        /// <summary>
        /// Amount held by the current saldo cell when it was entered or began editing; it is
        /// written back when the user rejects a zero or when the current year cannot be modified.
        /// </summary>
        private decimal _nOldValue;

        /// <summary>
        /// Mask shared by both amount columns: it supplies their display format, decimal places and
        /// minimum and maximum values.
        /// </summary>
        private ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));
        /// <summary>
        /// Current year read from the global variable, used only in the header text of the
        /// current-year column.
        /// </summary>
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Previous year for the second column header: a wc_any of 10 gives "9". Convert.ToInt32
        /// throws if the variable is not an integer.
        /// </summary>
        private string _lcAnterior = Convert.ToString((Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) - 1));
        /// <summary>
        /// Text colour for unmodified amount cells; ConfigurarGrid replaces it with the grid's
        /// default colour.
        /// </summary>
        private Color _oForeColor = Color.Black;


        /// <summary>
        /// Constructor, includes InitializeComponent
        /// </summary>
        public DepositoCuentasECPNA()
        {
            // Parameterless constructor: builds the controls only, with no record, form or event
            // wiring.
            InitializeComponent();            
        }

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="toDepositoCuentas">ewMante object que contiene los datos del depositocuentas a mantener</param>
        /// <param name="loForm">Formulario que contiene la página</param>
        public DepositoCuentasECPNA(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            // Events, record and form are set up only outside the designer.
            if (!DesignMode)
            {
                eventosControles();

                // _ewMante must be set before ConstructorVarios. loForm must be a
                // frmDepositoCuentas in practice, because ConstructorVarios casts it and calls
                // Subscribe on it.
                _ewMante = toDepositoCuentas;
                _oForm = loForm;                

                ConstructorVarios();
            }            
        }

        /// <summary>
        /// Enables or disables the page's editing controls; the PDF button is hidden in every case.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtFiltroBalance.Enabled = !llReadOnlyPaginas;
            ewcmdGenerar.Enabled = !llReadOnlyPaginas;
            ewcmdPDF.Enabled = !llReadOnlyPaginas;
            ewgridECPNA.ReadOnly = llReadOnlyPaginas;
            ewlabelAviso.Visible = !llReadOnlyPaginas;

            // Ahora el Estado de ingresos y gastos reconocidios ya no se generan en la primera pantalla
            ewcmdPDF.Visible = false;

            // Rebinds so the grid reflects its new ReadOnly state.
            RefrescarGrid();
        }

        /// <summary>
        /// Order matters: columns are rebuilt first so that RefrescarGrid can map each column name
        /// to a property of the bound rows.
        /// </summary>
        public override void _Binding()
        {
            ConfigurarGrid();

            // Fills the combo for the record's report type and selects the stored ECPNA file.
            txtFiltroBalance._CargarDatos("N", ((DepositoCuentas)_ewMante)._Tipo_Informe, ((DepositoCuentas)_ewMante)._Fitxer_ECPNA);
            ReBindearControlPropiedadMante(txtFiltroBalance, _ewMante, "_Codigo", nameof(DepositoCuentas._Fitxer_ECPNA));

            // A null list means the rows are not loaded yet, so they are loaded lazily here;
            // _Cancelar relies on this to force a reload.
            if (((DepositoCuentas)_ewMante)._DepositoCuentasECPNA == null) ((DepositoCuentas)_ewMante)._LoadDepositoCuentasECPNA();

            RefrescarGrid();
        }

        /// <summary>
        /// Discards the in-memory rows; _Binding then reloads them from the record because the list
        /// is null.
        /// </summary>
        public void _Cancelar()
        {
            ((DepositoCuentas)_ewMante)._DepositoCuentasECPNA = null;            
            _Binding();
        }

        /// <summary>
        /// Binds the record's row list to the grid. AutoGenerateColumns is false and each column is
        /// named after a DepositoCuentas_ECPNA property, so copying the name into DataPropertyName
        /// is what binds each column.
        /// </summary>
        private void RefrescarGrid()
        {
            ewgridECPNA.DataSource = ((DepositoCuentas)_ewMante)._DepositoCuentasECPNA;

            foreach (DataGridViewColumn loCol in ewgridECPNA.Columns)
            {
                loCol.DataPropertyName = loCol.Name;
            }

            ewgridECPNA.Refresh();
        }

        /// <summary>
        /// Builds the eight columns, with each Name set through nameof to the matching
        /// DepositoCuentas_ECPNA property. It clears the existing columns first, so repeated calls
        /// to _Binding do not duplicate them.
        /// </summary>
        private void ConfigurarGrid()
        {
            // Borramos las columnas por si ya están cargadas
            ewgridECPNA.Columns.Clear();

            // Only the columns defined here are shown, and no blank row is offered for adding new
            // items.
            ewgridECPNA.AutoGenerateColumns = false;
            ewgridECPNA.AllowUserToAddRows = false;
            ewgridECPNA.ScrollBars = ScrollBars.Vertical;



            //Creamos la columna de la descripción
            ewDataGridViewTextBoxColumn loColDescripcion = new ewDataGridViewTextBoxColumn();
            loColDescripcion.Name = nameof(DepositoCuentas_ECPNA._Definicion);
            loColDescripcion.HeaderText = "Definición";
            loColDescripcion.ValueType = typeof(string);
            loColDescripcion.Visible = true;
            loColDescripcion._NoParar = true;
            loColDescripcion.ReadOnly = true;
            // 420 plus the 60-wide IS column equals 480, so the total width stays the same whether
            // or not the IS column is shown.
            loColDescripcion.Width = ((DepositoCuentas)_ewMante)._MostrarImpuestoSociedades ? 420 : 480;
            loColDescripcion.Frozen = true;
            ewgridECPNA.Columns.Add(loColDescripcion);


            // Añadimos una columna de código de depositocuentas
            ewDataGridViewTextBoxColumn loColCode = new ewDataGridViewTextBoxColumn();
            loColCode.Name = nameof(DepositoCuentas_ECPNA._CodigoDepositoCuentas);
            loColCode.HeaderText = "";
            loColCode.ValueType = typeof(string);
            loColCode.Visible = true;
            loColCode._NoParar = true;
            loColCode.ReadOnly = true;
            loColCode.Width = 60;
            loColCode.Frozen = false;
            ewgridECPNA.Columns.Add(loColCode);



            ewDataGridViewTextBoxColumn loCodIsociedades = new ewDataGridViewTextBoxColumn();
            loCodIsociedades.Name = nameof(DepositoCuentas_ECPNA._CodigoImpuestoSociedades);
            loCodIsociedades.HeaderText = "IS";
            loCodIsociedades.ValueType = typeof(string);
            // The corporate tax code column is shown only when the record's flag asks for it.
            loCodIsociedades.Visible = ((DepositoCuentas)_ewMante)._MostrarImpuestoSociedades;
            loCodIsociedades._NoParar = true;
            loCodIsociedades.ReadOnly = true;
            loCodIsociedades.Width = 60;
            loCodIsociedades.Frozen = false;
            loCodIsociedades.ToolTipText = "Código Impuesto Sociedades";
            ewgridECPNA.Columns.Add(loCodIsociedades);



            // Notas memoria
            ewDataGridViewTextBoxColumn lcOMemoria = new ewDataGridViewTextBoxColumn();
            lcOMemoria.Name = nameof(DepositoCuentas_ECPNA._Memoria);
            lcOMemoria.HeaderText = "Notas memoria";
            lcOMemoria.ValueType = typeof(string);
            lcOMemoria.Visible = true;
            lcOMemoria._NoParar = true;
            lcOMemoria.ReadOnly = false;
            // The notes column is the only editable text column, and it takes all the remaining
            // width.
            lcOMemoria.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            lcOMemoria.Frozen = false;
            ewgridECPNA.Columns.Add(lcOMemoria);



            //Creamos la columna concepto numeros del balance
            DataGridViewNumericUpDownColumn loListSaldoActual = new DataGridViewNumericUpDownColumn();
            loListSaldoActual.Name = nameof(DepositoCuentas_ECPNA._SaldoActual);
            // The header carries the year from the global variable.
            loListSaldoActual.HeaderText = "      Ejercicio " + _lcAny;
            loListSaldoActual.ValueType = typeof(decimal);
            loListSaldoActual.Visible = true;
            loListSaldoActual._NoParar = false;
            loListSaldoActual.ReadOnly = false;
            loListSaldoActual.Width = 160;

            loListSaldoActual.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Format, decimals and range come from the amount mask, so out-of-range values are
            // limited by the up-down column.
            loListSaldoActual.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            loListSaldoActual.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            loListSaldoActual.Maximum = _oMascaraImporte._Rango_Max;
            loListSaldoActual.Minimum = _oMascaraImporte._Rango_Min;
            loListSaldoActual.Increment = 1;
            loListSaldoActual.ThousandsSeparator = false;

            ewgridECPNA.Columns.Add(loListSaldoActual);



            //Creamos la columna concepto numeros del balance
            DataGridViewNumericUpDownColumn loListSaldoAnterior = new DataGridViewNumericUpDownColumn();
            loListSaldoAnterior.Name = nameof(DepositoCuentas_ECPNA._SaldoAnterior);
            loListSaldoAnterior.HeaderText = "      Ejercicio " + _lcAnterior;
            loListSaldoAnterior.ValueType = typeof(decimal);
            loListSaldoAnterior.Visible = true;
            loListSaldoAnterior._NoParar = false;
            loListSaldoAnterior.ReadOnly = false;
            loListSaldoAnterior.Width = 160;

            loListSaldoAnterior.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loListSaldoAnterior.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            loListSaldoAnterior.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            loListSaldoAnterior.Maximum = _oMascaraImporte._Rango_Max;
            loListSaldoAnterior.Minimum = _oMascaraImporte._Rango_Min;
            loListSaldoAnterior.Increment = 1;
            loListSaldoAnterior.ThousandsSeparator = false;

            ewgridECPNA.Columns.Add(loListSaldoAnterior);



            //Creamos la columna checkbox de color actual
            ewDataGridViewCheckBoxColumn loColorActual = new ewDataGridViewCheckBoxColumn();
            // The two colour flag columns are hidden. They exist so CellValueChanged can set the
            // flag through the bound cell, and RowPrePaint then reads it from the row item.
            loColorActual.Name = nameof(DepositoCuentas_ECPNA._ColorActual);
            loColorActual.ValueType = typeof(bool);
            loColorActual.Visible = false;
            loColorActual._NoParar = false;
            ewgridECPNA.Columns.Add(loColorActual);


            //Creamos la columna checkbox de color anterior
            ewDataGridViewCheckBoxColumn loColorAnterior = new ewDataGridViewCheckBoxColumn();
            loColorAnterior.Name = nameof(DepositoCuentas_ECPNA._ColorAnterior);
            loColorAnterior.ValueType = typeof(bool);
            loColorAnterior.Visible = false;
            loColorAnterior._NoParar = false;
            ewgridECPNA.Columns.Add(loColorAnterior);

            // Taken after the columns are built so unmodified amounts use the grid's own default
            // colour.
            _oForeColor = ewgridECPNA.DefaultCellStyle.ForeColor;
        }

        private void ConstructorVarios()
        {
            // CellEnter and CellBeginEdit capture _nOldValue, CellValueChanged uses it, and
            // RowPrePaint colours the rows.
            ewgridECPNA.CellValueChanged += EwgridECPNA_CellValueChanged;
            ewgridECPNA.CellEnter += EwgridECPNA_CellEnter;
            ewgridECPNA.CellBeginEdit += EwgridECPNA_CellBeginEdit;          
            ewgridECPNA.RowPrePaint += EwgridECPNA_RowPrePaint;

            // The Before event can veto a code change through its ref flag; the after event
            // reloads the rows for the new code.
            txtFiltroBalance._Codigo_Cambiado_Before += TxtFiltroBalance__Codigo_Cambiado_Before;
            txtFiltroBalance._Codigo_Cambiado += TxtFiltroBalance__Codigo_Cambiado;

            ewcmdGenerar.Image = brinoria.images.Properties.Resources._16_data_management;
            ewcmdPDF.Image = brinoria.images.Properties.Resources._16_doc_pdf;

            ((frmDepositoCuentas)_oForm).Subscribe(this);
        }

        /// <summary>
        /// Evento cuando cambia el codigo del balance ECPNA. Recalculamos la lista del balance ECPNA y hacemos un bind del grid del electronico
        /// </summary>
        private void TxtFiltroBalance__Codigo_Cambiado()
        {
            // The rows are reloaded only while the record is being edited. The steps run in order:
            // clear the old data, store the new file code, recalculate the rows, then rebind.
            if (((DepositoCuentas)_ewMante)._Estado == _EstadosMantenimiento.EditandoRegistro)
            {
                // En caso de que ya tuviera datos se borran para que se vuelva a calcular
                ((DepositoCuentas)_ewMante).ForzarBorradoBalanceECPNA();

                ((DepositoCuentas)_ewMante)._Fitxer_ECPNA = txtFiltroBalance._Codigo;

                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasECPNA();

                RefrescarGrid();
            }
        }

        /// <summary>
        /// Asks for confirmation only when editing and ECPNA data already exists; answering No sets
        /// tlOk to false and cancels the code change.
        /// </summary>
        private void TxtFiltroBalance__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (((DepositoCuentas)_ewMante)._Estado == _EstadosMantenimiento.EditandoRegistro &&
                ((DepositoCuentas)_ewMante).ExistenDatosECPNA())
            {
                if (FUNCTIONS._MessageBox("Si desea cambiar el estado de ingresos y gastos reconocidos tendrá que generar el nuevo balance seleccionado. ¿Desea continuar? ",
                                          "Estado de ingresos y gastos reconocidos",
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question,
                                          MessageBoxDefaultButton.Button2) == DialogResult.No)
                    tlOk = false;
            }
        }

        /// <summary>
        /// Paints the amount cells red when the row's matching colour flag is set. Otherwise it
        /// resets them to the default colour, so a cell does not stay red after its flag is
        /// cleared.
        /// </summary>
        private void EwgridECPNA_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DepositoCuentas_ECPNA loECPN = (DepositoCuentas_ECPNA)ewgridECPNA.Rows[e.RowIndex].DataBoundItem;

            if (loECPN._ColorActual)
                ewgridECPNA.Rows[e.RowIndex].Cells[nameof(DepositoCuentas_ECPNA._SaldoActual)].Style.ForeColor = Color.Red;
            else
                ewgridECPNA.Rows[e.RowIndex].Cells[nameof(DepositoCuentas_ECPNA._SaldoActual)].Style.ForeColor = _oForeColor;

            if (loECPN._ColorAnterior)
                ewgridECPNA.Rows[e.RowIndex].Cells[nameof(DepositoCuentas_ECPNA._SaldoAnterior)].Style.ForeColor = Color.Red;
            else
                ewgridECPNA.Rows[e.RowIndex].Cells[nameof(DepositoCuentas_ECPNA._SaldoAnterior)].Style.ForeColor = _oForeColor;
        }

        /// <summary>
        /// Works on CurrentCell rather than the event's indexes. The guard also suppresses the
        /// nested event raised when this handler writes loCell.Value itself.
        /// </summary>
        private void EwgridECPNA_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell loCell = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu)
                return;

            if (loCell == null)
                return;

            _lRecursiu = true;

            // Because && binds tighter than ||, the current year is accepted only when
            // SePuedeModificarECPNA allows it, while the previous year is always accepted.
            if (loCell.OwningColumn.Name == nameof(DepositoCuentas_ECPNA._SaldoActual) && ((DepositoCuentas)_ewMante).SePuedeModificarECPNA() || loCell.OwningColumn.Name == nameof(DepositoCuentas_ECPNA._SaldoAnterior))
            {
                DialogResult loDlgResult = DialogResult.None;

                // Entering zero asks for confirmation. Answering No restores _nOldValue and sets
                // no colour flag; Yes, or any non-zero value, marks the cell as manual.
                if (Convert.ToDecimal(loCell.Value) == 0)
                {
                    loDlgResult = FUNCTIONS._MessageBox("¿Desea dejar sin importe el epígrafe actual?",
                                          "Estado de ingresos y gastos reconocidos",
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question,
                                          MessageBoxDefaultButton.Button2);

                    if (loDlgResult == DialogResult.No)
                        loCell.Value = _nOldValue;
                }
                if (loDlgResult != DialogResult.No)
                {
                    if (loCell.OwningColumn.Name == nameof(DepositoCuentas_ECPNA._SaldoActual))
                        ewgridECPNA.Rows[e.RowIndex].Cells[nameof(DepositoCuentas_ECPNA._ColorActual)].Value = true;
                    else
                        ewgridECPNA.Rows[e.RowIndex].Cells[nameof(DepositoCuentas_ECPNA._ColorAnterior)].Value = true;
                }

                ((DepositoCuentas)_ewMante).CalcularFormulasECPNA();
                // Formulas are recalculated after every accepted or restored change, and the grid
                // is rebound to show the dependent totals.
                RefrescarGrid();
            }
            else if (loCell.OwningColumn.Name == nameof(DepositoCuentas_ECPNA._SaldoActual))
                loCell.Value = _nOldValue;

            _lRecursiu = false;
        }

        /// <summary>
        /// The row's _ReadOnly flag, looked up by grid row index in the record's list, decides
        /// whether an amount edit may start; read-only cells cancel the edit.
        /// </summary>
        private void EwgridECPNA_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell loCell = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu)
                return;

            if (loCell == null)
                return;

            _lRecursiu = true;

            if (loCell.OwningColumn.Name == nameof(DepositoCuentas_ECPNA._SaldoActual) ||
                loCell.OwningColumn.Name == nameof(DepositoCuentas_ECPNA._SaldoAnterior))
            {
                loCell.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasECPNA[loCell.RowIndex]._ReadOnly;
                // Records the value before editing so CellValueChanged can revert to it.
                _nOldValue = Convert.ToDecimal(loCell.Value);

                if (loCell.ReadOnly == true)
                    e.Cancel = true;
            }

            _lRecursiu = false;
        }

        /// <summary>
        /// Does the same read-only and old-value capture on entering a cell, without cancelling
        /// anything, so _nOldValue is current even if editing starts differently.
        /// </summary>
        private void EwgridECPNA_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell loCell = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu)
                return;

            if (loCell == null)
                return;

            _lRecursiu = true;

            if (loCell.OwningColumn.Name == nameof(DepositoCuentas_ECPNA._SaldoActual) ||
                loCell.OwningColumn.Name == nameof(DepositoCuentas_ECPNA._SaldoAnterior))
            {
                loCell.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasECPNA[loCell.RowIndex]._ReadOnly;
                _nOldValue = Convert.ToDecimal(loCell.Value);
            }

            _lRecursiu = false;
        }

        /// <summary>
        /// The record regenerates its ECPNA rows, and the grid is rebound to the resulting list.
        /// </summary>
        private void ewcmdGenerar_Click(object sender, EventArgs e)
        {
            ((DepositoCuentas)_ewMante)._GenerarECPNA();
            RefrescarGrid();
        }

        private void ewcmdPDF_Click(object sender, EventArgs e)
        {
            // The PDF is produced only when the ECPN option is set on the instance page; otherwise
            // an information message explains this.
            if (((DepositoCuentas)_ewMante)._DepositoCuentas_InsP._ECPN)
            {
                // Forzamos antes de generar el PDF asegurar que tenemos la última información que realmente mostramos en pantalla
                ((frmDepositoCuentas)_oForm).creacionDinamicaContenidoPagina(true);

                ((frmDepositoCuentas)_oForm)._MensajeEstado = "Un momento por favor, generando PDF ...";
                // Lets the status message paint before the PDF generation starts.
                Application.DoEvents();

                // Forzamos el cálculo del PDF del estado de ingresos y gastos reconocidos
                ((DepositoCuentas)_ewMante)._GenerarPDF();

                ((frmDepositoCuentas)_oForm)._MensajeEstado = "";
                Application.DoEvents();
            }
            else
            {
                ((DepositoCuentas)_ewMante)._Info_Message = "Si desea sacar el PDF del infome ECPN tendrá que marcar previamente este campo en la pestaña de instancia, presentación de documentos";
            }
        }

        /// <summary>
        /// Disposes the designer components before the base class releases the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
