using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using brinoria.db;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.listados;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.functions;
using brinoria.listados.Procesos;
using System.Linq;

namespace brinoria.docsven.Forms
{
    public partial class frmIncrementoCuotas : FormDialog
    {
        /// <summary>
        /// Source of the detail table, of the decimals used for the checked-rounding option and of
        /// the total. Only the constructor that takes an IncrementoCuotas sets it, and every total
        /// refresh reads it.
        /// </summary>
        private IncrementoCuotas _incrementoCuotas;
        /// <summary>
        /// Amount mask: its format, decimals and range configure the importe and
        /// importeconincremento columns, and its decimal count rounds the total and, when ewchkSel
        /// is clear, new amounts.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
        /// <summary>
        /// Percentage mask: configures the porcentajeincremento column and sets the decimals of a
        /// percentage derived back from a typed new amount.
        /// </summary>
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        /// <summary>
        /// Hold the two amount columns created in Configurar_Grid.
        /// </summary>
        private DataGridViewNumericUpDownColumn ldgtbColImporte;
        private DataGridViewNumericUpDownColumn ldgtbColImporteIncremento;
        /// <summary>
        /// Starts as an empty table so the grid has something to bind when the parameterless
        /// constructor is used; the other constructor replaces it with the caller's table.
        /// </summary>
        private DataTable _ldtDetalle = new DataTable();
        /// <summary>
        /// Decimal count used for new amounts while ewchkSel is checked. Convert.ToInt16 throws
        /// OverflowException for a value outside -32768..32767 and rounds a fractional value, e.g.
        /// 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private Int16 _decimalesFiltro = 0;

        #region Tablas de datos

        /// <summary>
        /// Returns the same DataTable instance the grid edits, so after the dialog closes a caller
        /// can read the sel flags and the new amounts from it.
        /// </summary>
        public DataTable _Documentos
        {
            get
            {
                return this._ldtDetalle;
            }
        }

        #endregion

        #region Botones Browser/Mantenimientos
        /// <summary>
        /// Browse (F4) and maintenance (F5) buttons that Configurar_Grid attaches to the cliente
        /// and concepto columns.
        /// </summary>
        private botones.btBrowCliente _btBrowCliente = new btBrowCliente();
        private botones.btManteClientes _btManteCliente = new btManteClientes();
        private botones.btBrowConceptoCuota _btBrowConcepto = new btBrowConceptoCuota();
        private botones.btManteConceptoCuota _btManteConceptoCuota = new btManteConceptoCuota();

        #endregion

        #region Constructor

        /// <summary>
        /// Sets only the screen code, so the grid binds to the empty table from the field
        /// initializer and _incrementoCuotas stays null.
        /// </summary>
        public frmIncrementoCuotas()
        {
            InitializeComponent();

            _Pantalla = "L_INCCUO";
        }

        public frmIncrementoCuotas(IncrementoCuotas incrementoCuotas)
        {
            InitializeComponent();

            _Pantalla = "L_INCCUO";

            _incrementoCuotas = incrementoCuotas;

            // Reference assignment: the grid will edit the caller's table directly, with no copy.
            _ldtDetalle = _incrementoCuotas.ldtDetalle;
            _decimalesFiltro = Convert.ToInt16(_incrementoCuotas.decimales.Value);
        }

        #endregion

        #region Carga pantalla

        /// <summary>
        /// Columns are built before anything reads the grid. If every row already has Sel true, the
        /// header toggle is run on the sel column; otherwise the total is recalculated directly.
        /// With an empty table both counts are 0 and the toggle branch is taken.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Configurar_Grid();

            _ewchkSel_Changed();

            // Select("Sel") uses the boolean column as the filter expression, so it returns rows
            // whose Sel is true; Select() with no filter returns every row.
            if (_ldtDetalle.Select("Sel").Count() == _ldtDetalle.Select().Count())
            {
                ewgridCuotas._Grid._ToggleSeleccionChecks(ewgridCuotas._Grid.Columns["sel"].Index);
            }
            else
            {
                ActualizarTotalIncremento();
            }

            ewgridCuotas.EnlazadoVista = true;
        }

        #endregion

        #region Botones

        /// <summary>
        /// Before-click hook for client maintenance: it sets the DB cache time to 0 and leaves tlOk
        /// unchanged, so the click goes ahead.
        /// </summary>
        private void BtManteClientes__Click_Before(ref bool tlOk) //clientes
        {
            DB._SetTimeCacheTo(0);
        }

        #endregion

        /// <summary>
        /// Binds the table, hides and title-cases every generated column, removes the generated
        /// versions of the six fields it rebuilds with its own column types, adds those in a fixed
        /// display order, and then wires handlers. The handlers are added with += on each call, so
        /// a second call would attach them twice; OnLoad calls it once.
        /// </summary>
        private void Configurar_Grid()
        {
            ewgridCuotas._Grid.DataSource = _ldtDetalle;

            foreach (DataGridViewColumn item in ewgridCuotas._Grid.Columns)
            {
                // ToTitleCase follows the current culture, e.g. "nombreconcep" becomes
                // "Nombreconcep"; columns set up later overwrite this header text.
                item.HeaderText = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(item.HeaderText).Trim();
                item.Visible = false;
            }

            #region eliminar columnas que existan
            // Each removal by name guarantees that the later "if not Contains" blocks always run
            // and add the custom column in place of the generated one.
            if (ewgridCuotas._Grid.Columns.Contains("sel"))
            {
                ewgridCuotas._Grid.Columns.Remove("sel");
            }

            if (ewgridCuotas._Grid.Columns.Contains("importe"))
            {
                ewgridCuotas._Grid.Columns.Remove("importe");
            }

            if (ewgridCuotas._Grid.Columns.Contains("cliente"))
            {
                ewgridCuotas._Grid.Columns.Remove("cliente");
            }

            if (ewgridCuotas._Grid.Columns.Contains("concepto"))
            {
                ewgridCuotas._Grid.Columns.Remove("concepto");
            }

            if (ewgridCuotas._Grid.Columns.Contains("porcentajeincremento"))
            {
                ewgridCuotas._Grid.Columns.Remove("porcentajeincremento");
            }

            if (ewgridCuotas._Grid.Columns.Contains("importeconincremento"))
            {
                ewgridCuotas._Grid.Columns.Remove("importeconincremento");
            }

            #endregion

            // Running display index: each column added or shown takes the current value and then
            // increments it. With every optional field present the order is sel 0, concepto 1,
            // nombreconcep 2, descripcion 3, cliente 4, nomcli 5, importe 6, porcentajeincremento
            // 7, importeconincremento 8.
            Int32 nPosCol = 0;

            #region Columna: SEL

            if (!ewgridCuotas._Grid.Columns.Contains("sel"))
            {
                // Selection checkbox bound to the sel field. It is one of the three visible
                // columns left editable, with porcentajeincremento and importeconincremento.
                var lChkTraspasar = new ewDataGridViewCheckBoxColumn();

                lChkTraspasar._SelectionColumn = true;
                lChkTraspasar._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                //Nombre columna
                lChkTraspasar.Name = "sel";

                // Nombre del campo en la query
                lChkTraspasar.DataPropertyName = "sel";
                // Texto cabecera
                lChkTraspasar.HeaderText = "";
                lChkTraspasar.ToolTipText = "Seleccionar";

                // Longitud de la columna
                lChkTraspasar.Width = 5;
                lChkTraspasar.Resizable = DataGridViewTriState.True;
                lChkTraspasar.ValueType = typeof(bool);
                lChkTraspasar._NoParar = true;
                lChkTraspasar.ReadOnly = false;
                lChkTraspasar.DisplayIndex = nPosCol;
                lChkTraspasar.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                ewgridCuotas._Grid.Columns.Add(lChkTraspasar);
                nPosCol++;
            }
            #endregion

            #region Columna: CONCEPTO

            if (!ewgridCuotas._Grid.Columns.Contains("concepto"))
            {
                var lTxtCodigoConcepto = new ewDataGridViewTextBoxColumn();

                //Nombre columna
                lTxtCodigoConcepto.Name = "concepto";

                // Nombre del campo en la query
                lTxtCodigoConcepto.DataPropertyName = "concepto";
                // Texto cabecera
                lTxtCodigoConcepto.HeaderText = "Concepto";

                lTxtCodigoConcepto.ValueType = typeof(string);
                lTxtCodigoConcepto.Visible = true;
                lTxtCodigoConcepto._NoParar = true;
                // Longitud de la columna
                lTxtCodigoConcepto.Width = 100;
                lTxtCodigoConcepto.ToolTipText = "Concepto";
                lTxtCodigoConcepto.MaxInputLength = 2;
                lTxtCodigoConcepto.ReadOnly = true;
                lTxtCodigoConcepto.DisplayIndex = nPosCol;

                ewgridCuotas._Grid.Columns.Add(lTxtCodigoConcepto);
                // The column name indexer returns null when the grid has no column of that name,
                // so this line needs the table to contain a descripcion field.
                ewgridCuotas._Grid.Columns["descripcion"].ReadOnly = true;

                // F4 and F5 on concepto open the concept browse and maintenance buttons.
                ewgridCuotas._TeclaF4("concepto", _btBrowConcepto);
                ewgridCuotas._TeclaF5("concepto", _btManteConceptoCuota);

                nPosCol++;
            }

            // Optional name and description columns are shown only if the bound table has them, so
            // nPosCol advances only for fields that exist.
            if (ewgridCuotas._Grid.Columns.Contains("nombreconcep"))
            {
                ewgridCuotas._Grid.Columns["nombreconcep"].HeaderText = "Nombre";
                ewgridCuotas._Grid.Columns["nombreconcep"].DisplayIndex = nPosCol;
                ewgridCuotas._Grid.Columns["nombreconcep"].Visible = true;
                ewgridCuotas._Grid.Columns["nombreconcep"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridCuotas._Grid.Columns["nombreconcep"].ReadOnly = true;
                nPosCol++;
            }

            if (ewgridCuotas._Grid.Columns.Contains("descripcion"))
            {
                ewgridCuotas._Grid.Columns["descripcion"].HeaderText = "Descripción";
                ewgridCuotas._Grid.Columns["descripcion"].DisplayIndex = nPosCol;
                ewgridCuotas._Grid.Columns["descripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridCuotas._Grid.Columns["descripcion"].Visible = true;
                ewgridCuotas._Grid.Columns["descripcion"].ReadOnly = true;
                nPosCol++;
            }

            #endregion

            #region Columna: CLIENTE

            if (!ewgridCuotas._Grid.Columns.Contains("cliente"))
            {
                var lTxtCodigoCliente = new ewDataGridViewTextBoxColumn();

                //Nombre columna
                lTxtCodigoCliente.Name = "cliente";

                // Nombre del campo en la query
                lTxtCodigoCliente.DataPropertyName = "cliente";
                // Texto cabecera
                lTxtCodigoCliente.HeaderText = "Cliente";

                lTxtCodigoCliente.ValueType = typeof(string);
                lTxtCodigoCliente.Visible = true;
                lTxtCodigoCliente._NoParar = true;
                // Longitud de la columna
                lTxtCodigoCliente.Width = 180;
                lTxtCodigoCliente.ToolTipText = "Cliente";
                // The client code length comes from the global field-length dictionary, not from a
                // fixed value.
                lTxtCodigoCliente.MaxInputLength = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
                lTxtCodigoCliente.ReadOnly = true;

                    lTxtCodigoCliente.DisplayIndex = nPosCol;

                    ewgridCuotas._Grid.Columns.Add(lTxtCodigoCliente);
                    ewgridCuotas._TeclaF4("cliente", _btBrowCliente);
                    ewgridCuotas._TeclaF5("cliente", _btManteCliente);


                nPosCol++;
            }

            if (ewgridCuotas._Grid.Columns.Contains("nomcli"))
            {
                ewgridCuotas._Grid.Columns["nomcli"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridCuotas._Grid.Columns["nomcli"].HeaderText = "Nombre";
                ewgridCuotas._Grid.Columns["nomcli"].ReadOnly = true;
                ewgridCuotas._Grid.Columns["nomcli"].DisplayIndex = nPosCol;
                ewgridCuotas._Grid.Columns["nomcli"].Visible = true;
                nPosCol++;
            }

            #endregion

            #region Columna: IMPORTE original

            if (!ewgridCuotas._Grid.Columns.Contains("importe"))
            {
                // Current amount column: read-only, formatted and ranged by the amount mask. Its
                // data field is bound after it is added to the grid.
                using (DataGridViewNumericUpDownColumn _oColImporte = ldgtbColImporte = new DataGridViewNumericUpDownColumn())
                {

                    ldgtbColImporte.Name = "importe";
                    ldgtbColImporte.HeaderText = "Importe actual";
                    ldgtbColImporte.ValueType = typeof(decimal);
                    ldgtbColImporte.Visible = true;
                    ldgtbColImporte.Width = 100;
                    ldgtbColImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ldgtbColImporte.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                    ldgtbColImporte.DecimalPlaces = _oMascaraImport._Num_Decimales;
                    ldgtbColImporte.Maximum = _oMascaraImport._Rango_Max;
                    ldgtbColImporte.Minimum = _oMascaraImport._Rango_Min;
                    ldgtbColImporte.Increment = 1;
                    ldgtbColImporte.ThousandsSeparator = false;
                    ldgtbColImporte.ReadOnly = true;

                    ewgridCuotas._Grid.Columns.Add(ldgtbColImporte);
                    ewgridCuotas._Grid.Columns["importe"].DisplayIndex = nPosCol;
                    ewgridCuotas._Grid.Columns["importe"].DataPropertyName = "importe";
                    nPosCol++;
                }
            }

            #endregion

            #region Columna: PORC. incremento

            // Editable percentage column. Its range and decimals come from the percentage mask, so
            // a value outside that range is limited by the column's Minimum and Maximum.
            if (!ewgridCuotas._Grid.Columns.Contains("porcentajeincremento"))
            {
                using (DataGridViewNumericUpDownColumn _oColPorcentajeincremento = new DataGridViewNumericUpDownColumn())
                {

                    _oColPorcentajeincremento.Name = "porcentajeincremento";
                    _oColPorcentajeincremento.HeaderText = "% incremento";
                    _oColPorcentajeincremento.ValueType = typeof(decimal);
                    _oColPorcentajeincremento.Visible = true;
                    _oColPorcentajeincremento.Width = 100;
                    _oColPorcentajeincremento.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    _oColPorcentajeincremento.DefaultCellStyle.Format = _oMascaraPorcent._Mascara_Net;
                    _oColPorcentajeincremento.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
                    _oColPorcentajeincremento.Maximum = _oMascaraPorcent._Rango_Max;
                    _oColPorcentajeincremento.Minimum = _oMascaraPorcent._Rango_Min;
                    _oColPorcentajeincremento.Increment = 1;
                    _oColPorcentajeincremento.ThousandsSeparator = false;
                    
                    ewgridCuotas._Grid.Columns.Add(_oColPorcentajeincremento);
                    ewgridCuotas._Grid.Columns["porcentajeincremento"].DisplayIndex = nPosCol;
                    ewgridCuotas._Grid.Columns["porcentajeincremento"].DataPropertyName = "porcentajeincremento";
                    nPosCol++;
                }
            }

            #endregion

            #region Columna: IMPORTE con incremento

            // Editable new-amount column, using the same mask as importe so both amounts share
            // format and decimals.
            if (!ewgridCuotas._Grid.Columns.Contains("importeconincremento"))
            {
                using (DataGridViewNumericUpDownColumn _oColImporteIncremento = ldgtbColImporteIncremento = new DataGridViewNumericUpDownColumn())
                {

                    ldgtbColImporteIncremento.Name = "importeconincremento";
                    ldgtbColImporteIncremento.HeaderText = "Importe nuevo";
                    ldgtbColImporteIncremento.ValueType = typeof(decimal);
                    ldgtbColImporteIncremento.Visible = true;
                    ldgtbColImporteIncremento.Width = 100;
                    ldgtbColImporteIncremento.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ldgtbColImporteIncremento.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                    ldgtbColImporteIncremento.DecimalPlaces = _oMascaraImport._Num_Decimales;
                    ldgtbColImporteIncremento.Maximum = _oMascaraImport._Rango_Max;
                    ldgtbColImporteIncremento.Minimum = _oMascaraImport._Rango_Min;
                    ldgtbColImporteIncremento.Increment = 1;
                    ldgtbColImporteIncremento.ThousandsSeparator = false;

                    ewgridCuotas._Grid.Columns.Add(ldgtbColImporteIncremento);
                    ewgridCuotas._Grid.Columns["importeconincremento"].DisplayIndex = nPosCol;
                    ewgridCuotas._Grid.Columns["importeconincremento"].DataPropertyName = "importeconincremento";
                    nPosCol++;
                }
            }

            #endregion

            ewgridCuotas._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            ewgridCuotas._Grid.CellContentClick += new DataGridViewCellEventHandler(_Grid_CellContentClick);
            ewgridCuotas._Grid.CellDoubleClick += new DataGridViewCellEventHandler(_Grid_CellDoubleClick);
            ewgridCuotas._Grid.CellMouseClick += new DataGridViewCellMouseEventHandler(_Grid_CellMouseClick);
            btDocAceptar1.Click += new EventHandler(btDocAceptar1_Click);
            ewchkSel.CheckedChanged += new EventHandler(ewchkSel_Changed);

            // Fill sizing applies to all columns; the per-column AutoSizeMode set above still
            // overrides it for sel, and for the name and description columns already set to Fill.
            ewgridCuotas._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Set after binding, so the columns already generated stay; it only stops new ones
            // from being generated if the DataSource is reset.
            ewgridCuotas._Grid.AutoGenerateColumns = false;

            // Two handlers go on the toggle event, and multicast delegates run in the order they
            // were added, so the pending edit is committed and the grid refreshed before
            // _Event_ToggleSeleccionCheck recalculates the total at 634.
            ewgridCuotas._Grid._Event_ToggleSeleccionCheck += new ewgrid._ToggleSeleccionCheck(Ewgriddetalle__Event_ToggleSeleccionCheck);
            ewgridCuotas._Grid.CurrentCellDirtyStateChanged += new EventHandler(Ewgriddetalle_CurrentCellDirtyStateChanged);

            ewgridCuotas._MostrarBrowMante = true;
            ewgridCuotas._Anadir_Visible = false;
            ewgridCuotas._Borrar_Visible = false;
            ewgridCuotas._Insertar_Visible = false;
            // No blank new row: the grid only edits the rows supplied by the caller.
            ewgridCuotas._Grid.AllowUserToAddRows = false;

            ewgridCuotas._Grid._Event_ToggleSeleccionCheck += _Event_ToggleSeleccionCheck;
        }

        private void _Event_ToggleSeleccionCheck(Boolean TlEstado)
        {
            ActualizarTotalIncremento();
        }
        private void Ewgriddetalle_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
        }

        private void Ewgriddetalle__Event_ToggleSeleccionCheck(Boolean tlEstado)
        {
            _Commit();
            ewgridCuotas.Refresh();
        }
        /// <summary>
        /// Pushes a pending cell edit into the bound row only when the row or cell is dirty. Any
        /// exception from the commit is caught and discarded, so the toggle still continues.
        /// </summary>
        private void _Commit()
        {
            try
            {
                if (ewgridCuotas._Grid.IsCurrentRowDirty || ewgridCuotas._Grid.IsCurrentCellDirty)
                {
                    ewgridCuotas._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    ewgridCuotas._Grid.EndEdit();
                }
            }
            catch { }
        }

        /// <summary>
        /// Keeps percentage and new amount in step. The column is taken from the grid's current
        /// cell, not from e.ColumnIndex, so the branch follows the cell the user is on.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell lCelda = ewgridCuotas._Grid.CurrentCell;
            if (lCelda == null) return;
            string lsCelda = lCelda.OwningColumn.Name;
            int lnIndex = ewgridCuotas._Grid.CurrentRow.Index;
            int lnDecimalesGeneral;

            // Rounding decimals for a new amount: the caller's decimals while ewchkSel is checked,
            // otherwise the amount mask's. For example, with a mask of 2 and a caller value of 0,
            // a checked box passes 0 to FUNCTIONS._Round and a clear box passes 2.
            if (ewchkSel.Checked)
            {
                lnDecimalesGeneral = _decimalesFiltro;
            }
            else
            {
                lnDecimalesGeneral = _oMascaraImport._Num_Decimales;
            }

            if (lsCelda == "sel")
            {
            }
            else if (lsCelda == "cliente")
            {
            }
            else if (lsCelda == "concepto")
            {
            }
            else if (lsCelda == "importe")
            {
            }
            else if (lsCelda == "porcentajeincremento")
            {
                // New amount = importe × (1 + % / 100), rounded to the chosen decimals. For
                // example, 200 at 3.5 % gives 200 × 1.035 = 207.
                ewgridCuotas._Grid.Rows[lnIndex].Cells["importeconincremento"].Value = FUNCTIONS._Round(Convert.ToDecimal(ewgridCuotas._Grid.Rows[lnIndex].Cells["importe"].Value) * (1 + (Convert.ToDecimal(ewgridCuotas._Grid.Rows[lnIndex].Cells["porcentajeincremento"].Value) / 100)), lnDecimalesGeneral);
                ActualizarTotalIncremento();
                return;
            }
            else if (lsCelda == "importeconincremento")
            {
                // A current amount of 0 has no defined ratio, so the percentage is set to 0 and no
                // division by zero is done.
                if (Convert.ToDecimal(ewgridCuotas._Grid.Rows[lnIndex].Cells["importe"].Value) == 0)
                {
                    ewgridCuotas._Grid.Rows[lnIndex].Cells["porcentajeincremento"].Value = Convert.ToDecimal(0);
                }
                else
                {
                    // Percentage = 100 × (new / current − 1), rounded to the percentage mask
                    // decimals. For example, 200 → 210 gives 100 × (1.05 − 1) = 5.
                    ewgridCuotas._Grid.Rows[lnIndex].Cells["porcentajeincremento"].Value = FUNCTIONS._Round(100 * (Convert.ToDecimal(Convert.ToDecimal(ewgridCuotas._Grid.Rows[lnIndex].Cells["importeconincremento"].Value) / Convert.ToDecimal(ewgridCuotas._Grid.Rows[lnIndex].Cells["importe"].Value) - 1)), _oMascaraPorcent._Num_Decimales);
                }
                ActualizarTotalIncremento();
                return;
            }
        }

        /// <summary>
        /// Clicks on the column header row (-1) are ignored. For the mes column, a row whose linea
        /// value is not 0 gets an information message. The click is not cancelled; the message only
        /// informs.
        /// </summary>
        private void _Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1) return;

            // Short-circuit &&: the linea cell is read only when the clicked column is mes, so
            // other columns do not need a linea field.
            if (ewgridCuotas._Grid.Columns[e.ColumnIndex].Name.ToLower() == "mes"
                && Convert.ToInt32(ewgridCuotas._Grid.Rows[e.RowIndex].Cells["linea"].Value) != 0)
            {
                this._MessageBox("Únicamente se puede modificar el mes en una cuota entrada manualmente.",
                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

        }
        /// <summary>
        /// Ticking sel ends the edit first so the checkbox value is written to the bound row before
        /// the total is recalculated.
        /// </summary>
        private void _Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (ewgridCuotas._Grid.Columns[e.ColumnIndex].Name.ToLower() == "sel")
            {
                if (ewgridCuotas._Grid.CurrentCell != null && ewgridCuotas._Grid.CurrentCell.IsInEditMode)
                {
                    ewgridCuotas._Grid.EndEdit();
                }
                ActualizarTotalIncremento();
            }
        }
        /// <summary>
        /// A double click is handled as a content click, so the total also follows the second click
        /// of a fast double click on sel.
        /// </summary>
        private void _Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            _Grid_CellContentClick(sender, e);
        }

        /// <summary>
        /// Counts rows whose sel is true. Field&lt;bool&gt; cannot read DBNull, so every row needs
        /// a non-null sel. If nothing is selected and the user answers No, DialogResult is reset to
        /// None so this click does not close the dialog.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_ldtDetalle.AsEnumerable().Where(l => l.Field<bool>("sel")).Count() == 0)
            {
                DialogResult lrRespuesta = _MessageBox("No se ha seleccionado ninguna cuota para incrementar." + Environment.NewLine + "¿Desea continuar?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);

                if (lrRespuesta == DialogResult.No)
                {
                    DialogResult = DialogResult.None;
                    return;
                }
            }
        }

        /// <summary>
        /// The checkbox is read again on each edit in _Grid_CellValueChanged, so changing it
        /// affects only amounts computed afterwards, not values already in the grid.
        /// </summary>
        private void ewchkSel_Changed(object sender, EventArgs e)
        {
            _ewchkSel_Changed();
        }
        private void _ewchkSel_Changed()
        {
            bool llInformacion = ewchkSel.Checked;
        }

        /// <summary>
        /// Builds a new table on each call: integer codigo 1–12 with the Spanish month name in
        /// nombre, in calendar order.
        /// </summary>
        private DataTable Meses()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("codigo", typeof(int));
            dt.Columns.Add("nombre");

            dt.Rows.Add(1, "Enero");
            dt.Rows.Add(2, "Febrero");
            dt.Rows.Add(3, "Marzo");
            dt.Rows.Add(4, "Abril");
            dt.Rows.Add(5, "Mayo");
            dt.Rows.Add(6, "Junio");
            dt.Rows.Add(7, "Julio");
            dt.Rows.Add(8, "Agosto");
            dt.Rows.Add(9, "Septiembre");
            dt.Rows.Add(10, "Octubre");
            dt.Rows.Add(11, "Noviembre");
            dt.Rows.Add(12, "Diciembre");

            return dt;
        }

        /// <summary>
        /// Every selection or amount change ends here, so the total box always shows the latest
        /// value from RecalcularTotalIncremento.
        /// </summary>
        private void ActualizarTotalIncremento()
        {
            this.ewtxtImporte.Text = RecalcularTotalIncremento();
        }

        private string RecalcularTotalIncremento()
        {
            // The sum comes from _incrementoCuotas, not from the grid cells here. It is rounded to
            // the amount mask's decimals and formatted with the current culture by ToString.
            return FUNCTIONS._Round(_incrementoCuotas.RecalcularTotalIncremento(), this._oMascaraImport._Num_Decimales).ToString();

        }
    }
}
