/*
 * Shows a list of promissory notes (InfoPagares) in a grid and lets the user select rows, type
 * note numbers, flag cheques, pick an emission date and optionally move the selected rows to
 * another bank account. The list _oPagares and the per-bank counters in _oDicContadores are shared
 * by every handler. Each edit commits the cell, then refreshes the header flags, the total and the
 * counter-assigned numbers. Accepting validates the emission date and writes it onto every row. A
 * bank change updates the rows, reloads list and counters from _Listado, and rebuilds the grid.
 */
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.listados.Procesos;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.ewbase;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;

namespace brinoria.docscompra.Forms
{
    public partial class frmGeneradorPagares : FormDialog
    {
        /// <summary>
        /// Rows bound to the grid; a bank change replaces it with a freshly loaded list, so
        /// _Pagares returns whichever list is current.
        /// </summary>
        private List<InfoPagares> _oPagares;
        /// <summary>
        /// Counters keyed by bank code, as _RecalculaContadores indexes it with each row's _Banco;
        /// reset and advanced on every recalculation.
        /// </summary>
        private Dictionary<string, GeneradorPagares.ContadorPagare> _oDicContadores;

        public GeneradorPagares _Listado { get; set; }
        public List<InfoPagares> _Pagares { get { return _oPagares; } set { _oPagares = value; } }

        /// <summary>
        /// Chains to the data constructor with the listing's rows and counters, then keeps the
        /// listing, which the bank-change handler reloads from.
        /// </summary>
        public frmGeneradorPagares(GeneradorPagares toListado) : this(toListado._Pagares, toListado._Contadores)
        {
            _Listado = toListado;
        }
        /// <summary>
        /// Amount mask whose .NET format, decimal count and range drive both the Importe column and
        /// the total box.
        /// </summary>
        ewMascara _oMascaraImport = new ewMascara(global.Diccionarios.KeyDiccionarioMascara.wc_total);
        /// <summary>
        /// Fiscal period bounds read once, when the form is built; only checked on accept when
        /// wl_efectopag is true.
        /// </summary>
        DateTime _oPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        DateTime _oPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// The list and dictionary are stored as given, so numbers assigned here are written into
        /// the caller's objects.
        /// </summary>
        public frmGeneradorPagares(List<InfoPagares> toData, Dictionary<string,GeneradorPagares.ContadorPagare> toContadores)
        {
            InitializeComponent();
            _Pantalla = "PAGAGEN";
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;


            _oPagares = toData;
            _oDicContadores = toContadores;

            // With no AcceptButton, pressing Enter does not click a default button, so typing a
            // number in the grid cannot close the form.
            this.AcceptButton = null;

            
            ewChImprimir.Checked = true;
        }

        /// <summary>
        /// Read by the caller after the dialog closes to decide whether to print; the box starts
        /// checked.
        /// </summary>
        public bool _Imprimir{
            get
            {
                return ewChImprimir.Checked;
            }
        }
        /// <summary>
        /// Rebuilds the nine columns from scratch; clearing first lets _Load run again after a bank
        /// change without duplicating columns. Only SEL, PAGARE and CHECKE accept edits.
        /// </summary>
        private void _ConfigurarGridPagares()
        {
            ewGridPagares._Grid.Columns.Clear();


            ewDataGridViewCheckBoxColumn chSel = new ewDataGridViewCheckBoxColumn();
            chSel.DataPropertyName = "_Seleccionado";
            chSel.Name = "SEL";
            chSel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            chSel.HeaderText = "";
            chSel.ValueType = typeof(bool);
            chSel.Visible = true;
            chSel._NoParar = true;
            chSel.ReadOnly = false;
            chSel.DisplayIndex = 0;
            chSel.Width = 60;
            // SEL and CHECKE are selection columns; _SetCheckUncheck sets their Tag to "checked"
            // or "unchecked".
            chSel._SelectionColumn = true;
            chSel._ColumnHeaderImageAlign = HorizontalAlignment.Center;


            ewDataGridViewTextBoxColumn cPagare = new ewDataGridViewTextBoxColumn();
            cPagare.Name = "PAGARE"; 
            cPagare.DataPropertyName = "_Pagare"; 
            cPagare.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cPagare.HeaderText = "Pagaré";
            cPagare.ValueType = typeof(string);
            cPagare.Visible = true;
            cPagare._NoParar = true;
            cPagare.ReadOnly = false;
            cPagare.DisplayIndex = 1;
            // Typed note numbers are cut at 10 characters.
            cPagare.MaxInputLength = 10; cPagare.Width = 80;



            ewDataGridViewTextBoxColumn cBanco = new ewDataGridViewTextBoxColumn();
            cBanco.Name = "BANCO"; 
            cBanco.DataPropertyName = "_Banco"; 
            cBanco.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cBanco.HeaderText = "Banco";
            cBanco.ValueType = typeof(string);
            cBanco.Visible = true;
            cBanco._NoParar = true; cBanco.ReadOnly = true; cBanco.Width = 80; cBanco.DisplayIndex = 2;

            ewDataGridViewTextBoxColumn cNombreBanco = new ewDataGridViewTextBoxColumn();
            cNombreBanco.Name = "NOMBRE_BANCO";
            cNombreBanco.DataPropertyName = "_NombreBanco";
            cNombreBanco.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cNombreBanco.HeaderText = "Nombre";
            cNombreBanco.ValueType = typeof(string);
            cNombreBanco.Visible = true;
            cNombreBanco._NoParar = true;
            cNombreBanco.ReadOnly = true;
            cNombreBanco.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cNombreBanco.DisplayIndex = 3;


            ewDataGridViewTextBoxColumn cCuenta = new ewDataGridViewTextBoxColumn();
            cCuenta.Name = "PROVEEDOR";
            cCuenta.DataPropertyName = "_Proveedor";
            cCuenta.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cCuenta.HeaderText = "Proveedor";
            cCuenta.ValueType = typeof(string);
            cCuenta.Visible = true;
            cCuenta._NoParar = true; cCuenta.ReadOnly = true; cCuenta.Width = 80; cCuenta.DisplayIndex = 4;

            ewDataGridViewTextBoxColumn cNombre = new ewDataGridViewTextBoxColumn();
            cNombre.Name = "NOMBRE_PROVEEDOR";
            cNombre.DataPropertyName = "_NombreProveedor";
            cNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cNombre.HeaderText = "Nombre";
            cNombre.ValueType = typeof(string);
            cNombre.Visible = true;
            cNombre._NoParar = true;
            cNombre.ReadOnly = true;
            cNombre.MinimumWidth = 100;
            cNombre.DisplayIndex = 5;
            cNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            ewDataGridViewTextBoxColumn cFecha = new ewDataGridViewTextBoxColumn();
            cFecha.Name = "VENCIM";
            cFecha.DataPropertyName = "_Vencimiento";
            cFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cFecha.HeaderText = "Fecha vencimiento";
            cFecha.ValueType = typeof(string);
            cFecha.Visible = true;
            cFecha._NoParar = true; cFecha.ReadOnly = true; cFecha.Width = 120; cFecha.DisplayIndex = 6;


            ewDataGridViewCheckBoxColumn chCheque = new ewDataGridViewCheckBoxColumn();
            chCheque.DataPropertyName = "_Cheque";
            chCheque.Name = "CHECKE"; chCheque.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; chCheque.HeaderText = "Cheque";
            chCheque.ValueType = typeof(bool); chCheque.Visible = true; chCheque._NoParar = true; chCheque.ReadOnly = false; chCheque.Width = 90;
            chCheque._SelectionColumn = true; chCheque._ColumnHeaderImageAlign = HorizontalAlignment.Left; chCheque.DisplayIndex = 7;


            DataGridViewNumericUpDownColumn cImporte = new DataGridViewNumericUpDownColumn();
            cImporte.Name = "IMPORTE";
            cImporte.DataPropertyName = "_Importe";
            cImporte.HeaderText = "Importe";
            cImporte.Width = 100;
            cImporte.DisplayIndex = 8;
            cImporte.Visible = true;
            cImporte._NoParar = false;
            cImporte.ReadOnly = true;
            cImporte.ToolTipText = "Importe";
            cImporte.ValueType = typeof(decimal);
            cImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cImporte.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
            cImporte.DecimalPlaces = _oMascaraImport._Num_Decimales;
            cImporte.Increment = 1;
            cImporte.Maximum = _oMascaraImport._Rango_Max;
            cImporte.Minimum = _oMascaraImport._Rango_Min;
            cImporte.ThousandsSeparator = false;





            ewGridPagares._Grid.Columns.Add(chSel);
            ewGridPagares._Grid.Columns.Add(cPagare);
            ewGridPagares._Grid.Columns.Add(cBanco);
            ewGridPagares._Grid.Columns.Add(cNombreBanco);
            ewGridPagares._Grid.Columns.Add(cCuenta);
            ewGridPagares._Grid.Columns.Add(cNombre);
            ewGridPagares._Grid.Columns.Add(cFecha);
            ewGridPagares._Grid.Columns.Add(chCheque);
            ewGridPagares._Grid.Columns.Add(cImporte);



            // Turned off so the grid shows only the columns above, each bound by DataPropertyName
            // to an InfoPagares property.
            ewGridPagares._Grid.AutoGenerateColumns = false;
            ewGridPagares._Grid.AllowUserToAddRows = false;
            ewGridPagares._Grid.AllowUserToDeleteRows = false;


            // Binding to the list means cell edits write straight into the InfoPagares objects.
            ewGridPagares._Grid.DataSource = _oPagares;

        }

        /// <summary>
        /// The note number may only be edited on a selected row; on an unselected row the edit is
        /// cancelled before it starts.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (ewGridPagares._Grid.Columns[e.ColumnIndex].Name == "PAGARE" && ewGridPagares._Grid.Rows[e.RowIndex].DataBoundItem is InfoPagares loInfo)
            {
                e.Cancel = !loInfo._Seleccionado;
            }
        }

        /// <summary>
        /// Runs for every column. A typed number is rejected when a counter already holds it for
        /// that company and bank, or when another row in the list has it. Example: rows A and B
        /// hold 100 and 101, the user types 101 in A, the message appears and A's number is
        /// cleared. Flags, total and counters are then refreshed.
        /// </summary>
        private void ewGridPagares_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (ewGridPagares._Grid.Columns[e.ColumnIndex].Name == "PAGARE" && ewGridPagares._Grid.Rows[e.RowIndex].DataBoundItem is InfoPagares loInfo)
            {
                if (GeneradorPagares.ContadorPagare._ExisteContador(loInfo._Empresa, loInfo._Banco, loInfo._Pagare) 
                    || _oPagares.Count(f => f != loInfo && f._Pagare == loInfo._Pagare) > 0)
                {
                    _MessageBox(string.Format("El número de pagaré ({0}) ya existe.", loInfo._Pagare), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    loInfo._Pagare = "";
                }
            }
       
            _SetCheckUncheck();
            _CalculaTotal();
            _RecalculaContadores();
        }
        /// <summary>
        /// Resets every counter, then walks the selected rows not flagged _PagareModificado in list
        /// order and gives each the next number from its bank's counter. Example: two such rows for
        /// one bank get consecutive values. Each of these rows' banks must be a dictionary key, or
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        private void _RecalculaContadores()
        {
            foreach (GeneradorPagares.ContadorPagare oCont in _oDicContadores.Values)
            {
                oCont._Reset();
            }

            // ToList takes a snapshot before the loop assigns new numbers to the rows.
            foreach (InfoPagares loInfoPagare in _oPagares.Where(loInfoPagare => loInfoPagare._Seleccionado && !loInfoPagare._PagareModificado ).ToList())
            {
                // _PagareInicial is set to the same value as _Pagare.
                loInfoPagare._PagareInicial = loInfoPagare._Pagare = _oDicContadores[loInfoPagare._Banco]._Next();
            }

        }
        /// <summary>
        /// A header reads "checked" when at least one row has that flag set, "unchecked" when none
        /// do.
        /// </summary>
        private void _SetCheckUncheck()
        {
            ewGridPagares._Grid.Columns["SEL"].Tag = (_oPagares.AsEnumerable().Where(f => f._Seleccionado).Count()>0)?"checked":"unchecked";
            ewGridPagares._Grid.Columns["CHECKE"].Tag = (_oPagares.AsEnumerable().Where(f => f._Cheque).Count()>0)?"checked":"unchecked";


        }

        /// <summary>
        /// For the two checkbox columns the pending value is committed at once, so CellValueChanged
        /// fires on the click instead of when the cell is left. CurrentCell is assumed to be set.
        /// </summary>
        private void ewGridPagares_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            string _ColumnaCheck = ewGridPagares._Grid.Columns[ewGridPagares._Grid.CurrentCell.ColumnIndex].Name;

            if (_ColumnaCheck == "SEL" || _ColumnaCheck == "CHECKE")
            {
                _Commit();
                
            }

        }

        /// <summary>
        /// Raised by the grid's selection toggle. The pending edit is committed before the total
        /// and counters are recomputed, then the grid is repainted to show the new numbers.
        /// </summary>
        private void ewGridPagares__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            _Commit();
            _CalculaTotal();
            _RecalculaContadores();
            ewGridPagares.Refresh();
        }
        /// <summary>
        /// Commits the current cell's value and ends editing, but only when something is dirty. Any
        /// exception is swallowed, so a failed commit leaves the grid as it was.
        /// </summary>
        private void _Commit()
        {
            try
            {
                if (ewGridPagares._Grid.IsCurrentRowDirty || ewGridPagares._Grid.IsCurrentCellDirty)
                {
                    ewGridPagares._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    ewGridPagares._Grid.EndEdit();
                }
            }
            catch
            {
                // Controlamos la excepción
            }

        }

        /// <summary>
        /// Limits the bank picker to accounts listed in the GESTION database's BANCOS table. The
        /// text is appended, so a second Load would add the filter twice.
        /// </summary>
        private void frmGeneradorPagares_Load(object sender, EventArgs e)
        {
            txtBanco1._Browser_Condicion += " AND codigo IN (SELECT CUENTA FROM " + DB.SQLDatabase("GESTION","BANCOS") + ")"; 
            _Load();
            // Handlers are attached after _Load, so building and binding the grid raises none of
            // them.
            ewGridPagares._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            ewGridPagares._Grid.CellValueChanged += ewGridPagares_CellValueChanged;
            ewGridPagares._Grid.CurrentCellDirtyStateChanged += ewGridPagares_CurrentCellDirtyStateChanged;
            ewGridPagares._Grid._Event_ToggleSeleccionCheck += ewGridPagares__Event_ToggleSeleccionCheck;
        }
        /// <summary>
        /// Also run after a bank change; header flags and total are computed from the list the grid
        /// was just bound to.
        /// </summary>
        private void _Load()
        {
            _ConfigurarGridPagares();
            _SetCheckUncheck();
            _CalculaTotal();
        }

        private void _CalculaTotal()
        {
            // Sums _Importe over selected rows only. Example: 150.00 and 49.50 selected give
            // 199.50, shown in the mask's format.
            decimal ldImporte = _oPagares.Where(loInfoPagare => loInfoPagare._Seleccionado).Select(loInfoPagare => loInfoPagare._Importe).Sum();
            ewTotal.Text = _oMascaraImport.StringFormatNet(ldImporte);

            ewTotal.ReadOnly = true;
            ewTotal.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Checks run in order and stop at the first error: at least one selected row, a set
        /// emission date, no selected due date before it, and, when wl_efectopag is on, a date
        /// inside the fiscal period and not in a closed month.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            //comprobamos que la fecha de emisión sea menor o igual a las de vencimiento
            string _Error = "";
            DateTime _Date = DateTime.MinValue;
            if (_oPagares.Where(f => f._Seleccionado).Count() > 0)
            {
                if (ewFechaEmision.Value == DateTime.MinValue)
                {
                    _Error = "Seleccione una fecha de emisión válida.";
                }
                else
                {
                    // The time of day is dropped, so a row due on the emission day passes the
                    // due-date check whatever time the picker holds.
                    _Date = new DateTime(ewFechaEmision.Value.Year,ewFechaEmision.Value.Month,ewFechaEmision.Value.Day);
                    if (_oPagares.Where(f => f._Seleccionado && f._Vencimiento < _Date).Count() > 0)
                    {
                        _Error = "La fecha de emisión es mayor que la fecha de vencimiento de algunos pagarés.";
                        ewFechaEmision.Focus();
                    }
                    else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_efectopag")))
                    {
                        if (_Date < _oPeriodoIni || _Date > _oPeriodoFin)
                        {
                            _Error = string.Format("La fecha de emisión del pagaré con la que se hace el asiento automático de efectos a pagar ({0}) ) no se encuentra dentro del periodo del ejercicio ({1}-{2})", _Date.ToShortDateString(), _oPeriodoIni.ToShortDateString(), _oPeriodoFin.ToShortDateString());
                            ewFechaEmision.Focus();
                        }
                        else if (FUNCTIONS._Comprovar_Mes_Cerrado(_Date))
                        {
                            _Error = string.Format("La fecha de emisión del pagaré con la que se hace el asiento automático de efectos a pagar ({0}) pertenece a un periodo cerrado.", _Date.ToShortDateString());
                            ewFechaEmision.Focus();
                        }
                    }
                }
            }
            else {
                _Error = "No ha seleccionado ningún pagaré para generar.";
            }


            // On success every row gets the emission date, selected or not.
            if (string.IsNullOrEmpty(_Error))
            {
                foreach (InfoPagares oInfo in _oPagares)
                {
                    oInfo._Emision = _Date;
                }
            }
            else
            {
                // Setting DialogResult to None keeps the dialog open after the warning, so the
                // user can correct the input.
                this.DialogResult = DialogResult.None;
                _MessageBox(_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            
            }
        }

        /// <summary>
        /// The bank picker starts disabled and is only usable while this box is checked.
        /// </summary>
        private void ewCkPermitirCambiarBanco_CheckedChanged(object sender, EventArgs e)
        {
            txtBanco1.Enabled = ewCkPermitirCambiarBanco.Checked;
        }
        /// <summary>
        /// An empty candidate returns early and leaves tlOk unchanged. Otherwise the change is
        /// refused unless the code exists, at least one row is selected and the user answers Yes.
        /// _Existe_Codigo gets the candidate by ref and may rewrite it.
        /// </summary>
        private void txtBanco1__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            //En este método vamos a solicitar autorizacion para seguir con el cambio
            if (string.IsNullOrEmpty(tcValorCandidato))
                return;
            tlOk = false;
            if (txtBanco1._Existe_Codigo(ref tcValorCandidato, false))
            {
                if (_oPagares.Where(f => f._Seleccionado).Count() > 0)
                {
                    if (DialogResult.Yes == _MessageBox("¿Está seguro de cambiar la cuenta del banco " + tcValorCandidato + " a las previsiones de los pagarés seleccionados?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No))
                    {
                        tlOk = true;
                        
                    }
                }
                else
                {
                    _MessageBox("No hay registros seleccionados", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);

                }
            }
            else
            {
                _MessageBox(txtBanco1._Mensaje_No_Existe, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                
            }
        }
        /// <summary>
        /// The empty-code return also covers the clearing of the code at the end of this method.
        /// </summary>
        private void txtBanco1__Codigo_Cambiado()
        {
            if (string.IsNullOrEmpty(txtBanco1._Codigo))
                return;


            //Si las previsiones estan agrupadas, vamos a guardar una lista para seleccionar los mismos despues del cambio
            var loCodigoPagaresSeleccionados = _oPagares.Where(f => f._Seleccionado).Select(f => f._Codigo).ToList();

            // Only selected rows move to the new bank, and the list is then reloaded from the
            // listing.
            _oPagares.Where(f => f._Seleccionado).ToList().ForEach(f => f._UpdateBanco(txtBanco1._Codigo));
            _oPagares = _Listado._GetDatos();

        

            // After the reload, grouping by Previsiones reselects rows by their remembered codes.
            // Any other grouping selects every row whose bank is now the chosen one.
            if (_Listado._TipoAgrupacion == GeneradorPagares.TipoAgrupacion.Previsiones)
            {
                _oPagares.ForEach(delegate (InfoPagares f) { f._Seleccionado = loCodigoPagaresSeleccionados.Contains(f._Codigo); });
            }
            else
            {
                _oPagares.ForEach(delegate (InfoPagares f) { f._Seleccionado = f._Banco == txtBanco1._Codigo; });
            }

            // Counters are replaced too, so later numbering uses the listing's counters for the
            // reloaded data.
            _oDicContadores = _Listado._Contadores;
            _Load();

            txtBanco1._Codigo = "";

        }
    }
}
