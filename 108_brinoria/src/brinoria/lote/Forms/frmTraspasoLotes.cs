/*
 * Shows the lots held by one sales document line in a grid and lets the user tick which of them to
 * transfer. The constructor stores the line, which loads its lots into _Lotes, and stores the
 * target units. OnLoad then validates both, builds and binds the grid in _LoadGrid, pre-ticks rows
 * and shrinks the form to fit. Each non-null cell value change runs actualizaTotalTraspaso, which
 * shows the ticked-unit total beside the target. On accept, the ticked rows become Lote objects in
 * _LotesSeleccionadas for the caller to read; a caller can also fill that list before showing the
 * form to restore an earlier choice.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.lote.Clases;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.lote.Forms
{
    public class frmTraspasoLotes : FormDialog
    {
        /// <summary>
        /// Column index of the "sel" tick column, used by every row loop. It is not assigned in
        /// this class, so it holds 0, which matches "sel" being the first column _LoadGrid adds.
        /// </summary>
        private int _IndexColumnaSel;

        /// <summary>
        /// Setting the line resets _Lotes to null before asking the line for its lots. A line that
        /// reports none therefore leaves _Lotes null, and OnLoad then refuses to show the dialog.
        /// </summary>
        public brinoria.docventatpv.obveVanLinTPV _Linea
        {
            get { return _oLinea; }
            set
            {
                _Lotes = null; _oLinea = value;
                System.Data.DataTable loLotes = new System.Data.DataTable();
                if (_oLinea.__Contiene_Lotes(ref loLotes))
                {
                    _Lotes = loLotes;
                }
            }
        }

        /// <summary>
        /// Number format masks read from global settings; their _Mascara_Net string is used as the
        /// .NET format for the units and weight columns and for the two total boxes.
        /// </summary>
        private brinoria.ewbase.ewMascara loMascaraUnidades = new ewMascara(brinoria.@global.EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private brinoria.ewbase.ewMascara loMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        private brinoria.ewbase.ewMascara loMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));

        /// <summary>
        /// Each *Traspaso setter below also copies its value into the matching field here, so these
        /// start equal to the requested amounts.
        /// </summary>
        public decimal _UnidadesSeleccionadas = 0;
        public decimal _CajasSeleccionadas = 0;
        public decimal _PesoSeleccionadas = 0;
        private decimal _oUnidadesTraspaso;
        private decimal _oCajasTraspaso;
        private decimal _oPesoTraspaso;

        public decimal _UnidadesTraspaso
        {
            get { return _oUnidadesTraspaso; }
            set { _oUnidadesTraspaso = value; _UnidadesSeleccionadas = value; }
        }
        public decimal _CajasTraspaso
        {
            get { return _oCajasTraspaso; }
            set { _oCajasTraspaso = value; _CajasSeleccionadas = value; }
        }
        public decimal _PesoTraspaso
        {
            get { return _oPesoTraspaso; }
            set { _oPesoTraspaso = value; _PesoSeleccionadas = value; }
        }

        public System.Collections.Generic.List<Lote> _LotesSeleccionadas = new System.Collections.Generic.List<Lote>();

        /// <summary>
        /// Global flags that decide whether the weight and boxes columns are visible; they are read
        /// once, when the form is created.
        /// </summary>
        private bool llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));

        private brinoria.docventatpv.obveVanLinTPV _oLinea;
        public System.Data.DataTable _Lotes;
        /// <summary>
        /// Lot settings from globals; its _Definicion text names the lot concept in the title, the
        /// code column header and the messages.
        /// </summary>
        private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        public frmTraspasoLotes()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Main constructor: it queries the line for its lots through the _Linea setter, so _Lotes
        /// is ready before OnLoad checks it. AutoGenerateColumns is off because _LoadGrid adds its
        /// own columns and binds them by name.
        /// </summary>
        public frmTraspasoLotes(brinoria.docventatpv.obveVanLinTPV loLinea, decimal loUnidades)
        {
            this.InitializeComponent();

            ewgridResultados.__ReadOnly();

            this.ewgridResultados.AutoGenerateColumns = false;
            this.ewgridResultados.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;            
            this.ewgridResultados.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(ewgridResultados_CellClick);
            this.ewgridResultados.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(ewgridResultados_DataBindingComplete);
            this.ewgridResultados.MouseDown += new System.Windows.Forms.MouseEventHandler(ewgridResultados_MouseDown);
            this.ewgridResultados.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(ewgridResultados_CellContentClick);
            this.ewgridResultados.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(ewgridResultados_CellValueChanged);
            this.ewgridResultados.CellEnter += new DataGridViewCellEventHandler(ewgridResultados_CellEnter);
            // The grid itself is left editable so the tick cells can change; CellClick then locks
            // every other cell row by row, and the data columns are read-only on their own.
            this.ewgridResultados.ReadOnly = false;


            this._Linea = loLinea;
            this._UnidadesTraspaso = loUnidades;
        }
        /// <summary>
        /// Builds the five columns, binds _Lotes, pre-ticks rows either from a previous choice or
        /// greedily from the target, then recounts the totals.
        /// </summary>
        protected void _LoadGrid()
        {
            string lcCajas = Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas")).Trim();
            string lcUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();

            using (ewDataGridViewCheckBoxColumn loColSel = new ewDataGridViewCheckBoxColumn())
            {
                loColSel.Name = "sel"; loColSel.HeaderText = "Sel."; loColSel.ValueType = typeof(System.Boolean);
                loColSel.Visible = true; loColSel._NoParar = true; loColSel.Width = 50;
                loColSel.ToolTipText = "Sirve para seleccionar los elementos con los que operar";
                loColSel.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgridResultados.Columns.Add(loColSel);
            }

            using (ewDataGridViewTextBoxColumn lwoColCodigo = new ewDataGridViewTextBoxColumn())
            {
                // The header is _Definicion with its first letter upper-cased and the rest
                // lower-cased, e.g. "lOTE" becomes "Lote". _Definicion must not be empty, as
                // First() throws on an empty sequence.
                lwoColCodigo.Name = "lote"; lwoColCodigo.HeaderText = _oLotesConfig._Definicion.First().ToString().ToUpper() + _oLotesConfig._Definicion.Substring(1).ToString().ToLower(); 
                lwoColCodigo.ValueType = typeof(string);
                lwoColCodigo.Width = 500; lwoColCodigo.Visible = true; lwoColCodigo._NoParar = true; lwoColCodigo.ReadOnly = true;
                lwoColCodigo.ToolTipText = "Código de " + _oLotesConfig._Definicion.Trim().ToLower();
                lwoColCodigo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridResultados.Columns.Add(lwoColCodigo);
            }

            using (ewDataGridViewTextBoxColumn lwoColCajas = new ewDataGridViewTextBoxColumn())
            {
                lwoColCajas.Name = "cajas"; lwoColCajas.HeaderText = lcCajas; lwoColCajas.ValueType = typeof(Decimal); lwoColCajas.Width = 50;
                lwoColCajas.Visible = llCajas; lwoColCajas._NoParar = true; lwoColCajas.ReadOnly = true;
                lwoColCajas.ToolTipText = lcCajas + " del pedido";
                lwoColCajas.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                lwoColCajas.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgridResultados.Columns.Add(lwoColCajas);
            }

            using (ewDataGridViewTextBoxColumn lwoColUnidades = new ewDataGridViewTextBoxColumn())
            {
                lwoColUnidades.Name = "unidades"; lwoColUnidades.HeaderText = lcUnidades; lwoColUnidades.Width = 50;
                lwoColUnidades.Visible = true; lwoColUnidades._NoParar = true; lwoColUnidades.ReadOnly = true;
                lwoColUnidades.ToolTipText = lcUnidades + " del artículo en el pedido";
                lwoColUnidades.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                lwoColUnidades.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                lwoColUnidades.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
                ewgridResultados.Columns.Add(lwoColUnidades);
            }

            using (ewDataGridViewTextBoxColumn lwoColPeso = new ewDataGridViewTextBoxColumn())
            {
                lwoColPeso.Name = "peso"; lwoColPeso.HeaderText = "Peso"; 
                lwoColPeso.ValueType = typeof(System.Decimal); lwoColPeso.Width = 50;
                lwoColPeso.Visible = llPeso; lwoColPeso._NoParar = true; lwoColPeso.ReadOnly = true;
                lwoColPeso.ToolTipText = "Peso del pedido";
                lwoColPeso.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                lwoColPeso.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                lwoColPeso.DefaultCellStyle.Format = loMascaraPeso._Mascara_Net;
                ewgridResultados.Columns.Add(lwoColPeso);
            }

            // After binding, each column's DataPropertyName is set to its Name, so the cells read
            // the _Lotes columns named sel, lote, cajas, unidades and peso.
            ewgridResultados.DataSource = _Lotes;
            foreach (DataGridViewColumn lo in ewgridResultados.Columns)
            {
                lo.DataPropertyName = lo.Name;
            }

            // Restores a previous choice: each row whose trimmed lot code matches a Lote in
            // _LotesSeleccionadas is ticked, and its units (plus its weight when llPeso) are
            // overwritten with the stored values. Unmatched rows keep their bound values.
            if (_LotesSeleccionadas.Count > 0)
            {
                foreach (DataGridViewRow loFila in ewgridResultados.Rows)
                {
                    foreach (Lote lo in _LotesSeleccionadas)
                    {
                        if (lo._Codigo.Trim() == loFila.Cells["lote"].Value.ToString().Trim())
                        {
                            loFila.Cells[_IndexColumnaSel].Value = true;
                            loFila.Cells["unidades"].Value = lo._Unidades;
                            if (llPeso) loFila.Cells["peso"].Value = lo._Peso;
                            break;
                        }
                    }
                }
            }
            else
            {
                // With no previous choice, rows are ticked in grid order while the remaining
                // amount is above zero, and each row's units are then subtracted. E.g. with a
                // target of 10 and rows of 6, 5 and 3: row one (10 left) and row two (4 left) are
                // ticked, leaving -1, so row three stays clear and 11 units are selected. A target
                // of 0 ticks nothing.
                decimal ldUnidades = _UnidadesTraspaso;
                foreach (DataGridViewRow loFila in ewgridResultados.Rows)
                {
                    if (ldUnidades > 0) loFila.Cells[_IndexColumnaSel].Value = true;
                    ldUnidades -= Convert.ToDecimal(loFila.Cells["unidades"].Value);
                }
            }
            actualizaTotalTraspaso();
            ewgridResultados.Refresh();
            ewgridResultados.RefreshEdit();
        }
        /// <summary>
        /// Requires a line and at least one lot; on failure it shows a message and closes before
        /// building anything.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            var llRetorno = true;
            this.Text = "Traspaso de " + this._oLotesConfig._Definicion.Trim().ToLower() + " de salida ";

            if (_Linea == null)
            {
                _MessageBox("Se ha declarado el objeto sin que se le haya asignado la linea del Documento.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                llRetorno = false;
            }

            if (llRetorno)
            {
                if (_Lotes == null || _Lotes.Rows.Count <= 0)
                {
                    _MessageBox("El documento de venta no contiene " + this._oLotesConfig._Definicion.Trim().ToLower() + ".", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    llRetorno = false;
                }
            }

            if (!llRetorno)
            {
                // Returning here skips _LoadGrid, so no grid is built for an invalid line.
                Close(); return;
            }

            ewtbArticulo.Text = _Linea._Articulo;
            ewtbDefinicion.Text = _Linea._Definicion;
            _LoadGrid();
            // The context menu and its ItemClicked handler are attached only once the grid has
            // been built.
            ewgridResultados.ContextMenuStrip = ctMenuStrip;
            ewgridResultados.ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(ContextMenuStrip_ItemClicked);

            actualizaTotalTraspaso();
            // Resizing comes last so the row and header heights reflect the bound, pre-ticked
            // rows.
            _ResizeForm();
        }

        /// <summary>
        /// A right click on a row makes it the only selected row and moves the current cell to its
        /// first column, so the context menu that follows refers to that row. Clicks on the header
        /// (RowIndex -1) are ignored.
        /// </summary>
        private void ewgridResultados_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = ewgridResultados.HitTest(e.X, e.Y);
                if(hit.RowIndex >= 0)
                {
                    ewgridResultados.ClearSelection();
                    ewgridResultados.Rows[hit.RowIndex].Selected = true;
                    ewgridResultados.CurrentCell = ewgridResultados.Rows[hit.RowIndex].Cells[0];
                }
            }
        }

        /// <summary>
        /// Adds an "OPCIONES" button column at the end on the first binding pass. The name check
        /// stops later bindings from adding a second one. Its cells open ctMenuStrip through
        /// CellClick.
        /// </summary>
        private void ewgridResultados_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (ewgridResultados.Columns["OPCIONES"] == null)
            {
                DataGridViewButtonColumn btnColumn = new DataGridViewButtonColumn();
                btnColumn.Name = "OPCIONES";
                btnColumn.HeaderText = "Opciones";
                btnColumn.Text = "...";
                btnColumn.ToolTipText = "Opciones";
                btnColumn.DefaultCellStyle.Padding = new Padding(20, 1, 20, 1);
                btnColumn.DisplayIndex = ewgridResultados.Columns.Count + 1;
                btnColumn.Visible = true;
                btnColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                btnColumn.UseColumnTextForButtonValue = true;
                btnColumn.ContextMenuStrip = ctMenuStrip;
                ewgridResultados.Columns.Insert(ewgridResultados.Columns.Count, btnColumn);
            }
        }

        /// <summary>
        /// Commits the tick box edit at once, so CellValueChanged fires and the totals update on
        /// the click rather than when the user leaves the cell.
        /// </summary>
        private void ewgridResultados_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ewgridResultados.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Entering a cell by keyboard runs the same read-only toggling as a click.
        /// </summary>
        private void ewgridResultados_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            ewgridResultados_CellClick(sender, e);
        }

        /// <summary>
        /// Makes the row read-only unless the click is on the tick column, so only the tick cell
        /// can be edited. A click on OPCIONES opens the context menu at the mouse pointer. Header
        /// clicks (RowIndex -1) do nothing.
        /// </summary>
        private void ewgridResultados_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex >= 0)
            {                
                ewgridResultados.Rows[e.RowIndex].ReadOnly = true;
                if (e.ColumnIndex == _IndexColumnaSel)
                {
                    ewgridResultados.Rows[e.RowIndex].ReadOnly = false;
                }
                if (ewgridResultados.Columns[e.ColumnIndex].Name == "OPCIONES")
                {
                    System.Drawing.Point temp = ewgridResultados.PointToClient(Cursor.Position);
                    ctMenuStrip.Show(ewgridResultados, temp);
                }
            }
        }
        /// <summary>
        /// Any non-null value change in a data row triggers a full recount. This includes ticks set
        /// by code in _LoadGrid or in the select-all handler.
        /// </summary>
        private void ewgridResultados_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex >= 0 && ewgridResultados.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                actualizaTotalTraspaso();
            }
        }

        /// <summary>
        /// Sums the unidades of ticked rows, treating a null tick as unticked. It shows
        /// _UnidadesTraspaso as the target and the sum as the selection, both with the units mask;
        /// the two are not compared. E.g. ticked rows of 6 and 5 show 11 against a target of 10.
        /// </summary>
        private void actualizaTotalTraspaso()
        {
            decimal ldActualizaTraspaso;
            ldActualizaTraspaso = 0;
            foreach (DataGridViewRow loFila in ewgridResultados.Rows)
            {
                if (loFila.Cells[_IndexColumnaSel].Value != null && Convert.ToBoolean(loFila.Cells[_IndexColumnaSel].Value))
                {
                    ldActualizaTraspaso += Convert.ToDecimal(loFila.Cells["unidades"].Value);
                }
            }
            ewtbTotalTraspaso.Text = _UnidadesTraspaso.ToString(loMascaraUnidades._Mascara_Net);
            ewtbTotalSeleccion.Text = ldActualizaTraspaso.ToString(loMascaraUnidades._Mascara_Net);
        }

        /// <summary>
        /// The select-all item flips the hidden ewcbSelectAll check box, whose CheckedChanged
        /// handler ticks or clears every row. The item text then switches to offer the opposite
        /// action.
        /// </summary>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ctMenuStrip.Close();
            if(e.ClickedItem.Name == "tsmSelectAll")
            {
                ewcbSelectAll.Checked = !ewcbSelectAll.Checked;
                if (ewcbSelectAll.Checked) { e.ClickedItem.Text = "Deseleccionar todas las líneas"; }
                else { e.ClickedItem.Text = "Seleccionar todas las líneas"; }
            }
        }

        /// <summary>
        /// Sets every row's tick to the check box state. Each assignment fires CellValueChanged, so
        /// the totals are recounted once per row.
        /// </summary>
        private void ewcheckbox2_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow loFila in ewgridResultados.Rows)
            {
                if (ewcbSelectAll.Checked) { loFila.Cells[_IndexColumnaSel].Value = true; }
                else { loFila.Cells[_IndexColumnaSel].Value = false; }                
            }
        }
        
        /// <summary>
        /// With fewer rows than tnNumRegs (25 by default), it shrinks the grid to its rows plus
        /// header plus 2 pixels and shrinks the form by the same amount, then pins the minimum and
        /// maximum size. E.g. a form 768 high with a 578-high grid, 3 rows of 22 and a 25 header:
        /// grid client height 93, form height 768 - (578 - 93) = 283. With 25 or more rows nothing
        /// changes.
        /// </summary>
        private void _ResizeForm(Int32 tnNumRegs = 25)
        {
            if (ewgridResultados.Rows.Count < tnNumRegs)
            {
                Int32 gridHight = ewgridResultados.Height;
                Int32 lTotalFilas = 0;
                foreach (DataGridViewRow loRow in ewgridResultados.Rows)
                {
                    lTotalFilas += loRow.Height;
                }
                lTotalFilas += ewgridResultados.ColumnHeadersHeight;
                Int32 lTotalColum = ewgridResultados.Width;
                ewgridResultados.ClientSize = new System.Drawing.Size(lTotalColum, lTotalFilas+2);

                Int32 lTotal = this.Height - (gridHight - ewgridResultados.ClientSize.Height);
                this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, lTotal);
                this.MaximumSize = this.MinimumSize;
                this.Height = lTotal;
                CenterToScreen();
            }
        }
        
        /// <summary>
        /// If no row is ticked, it shows a message and clears DialogResult, keeping the modal form
        /// open. Otherwise it builds a new Lote per ticked row from its code, units and weight,
        /// read even when the weight column is hidden, and replaces _LotesSeleccionadas with that
        /// list.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            var llMarcado = false;
            var lcMensajeValidacion = "No ha seleccionado ningún registro para su traspaso.";

            foreach (DataGridViewRow loFila in ewgridResultados.Rows)
            {
                if (loFila.Cells[_IndexColumnaSel].Value != null && (bool)(loFila.Cells[_IndexColumnaSel].Value))
                {
                    llMarcado = true;
                    break;
                }
            }

            if (!llMarcado)
            {
                _MessageBox(lcMensajeValidacion, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
                return;
            }

            System.Collections.Generic.List<Lote> loLista = new System.Collections.Generic.List<Lote>();
            foreach (DataGridViewRow loFila in ewgridResultados.Rows)
            {
                if (loFila.Cells[_IndexColumnaSel].Value != null && Convert.ToBoolean(loFila.Cells[_IndexColumnaSel].Value))
                {
                    Lote lo = new Lote();
                    lo._Codigo = loFila.Cells["lote"].Value.ToString();
                    lo._Unidades = Convert.ToDecimal(loFila.Cells["unidades"].Value);
                    lo._Peso = Convert.ToDecimal(loFila.Cells["peso"].Value);
                    loLista.Add(lo);                    
                }
            }
            _LotesSeleccionadas = loLista;
        }
        /// <summary>
        /// Closes with DialogResult None, so a caller testing for OK sees no acceptance and
        /// _LotesSeleccionadas keeps whatever it held before.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;
            Close();
        }

        #region Controles
        private IContainer components = null;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewcheckbox ewcbSelectAll;
        private brinoria.objetos.ewgrid ewgridResultados;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox ewtbTotalTraspaso;
        private brinoria.objetos.ewtextbox ewtbTotalSeleccion;
        private brinoria.objetos.ewlabel ewlabel3;
        private ewlabel ewlabel4;
        /// <summary>
        /// Shared by the grid, the OPCIONES column and CellClick, which shows it at the pointer.
        /// </summary>
        private ContextMenuStrip ctMenuStrip;
        private ToolStripMenuItem tsmSelectAll;
        private ewtextbox ewtbDefinicion;
        private ewtextbox ewtbArticulo;
        private ewlabel ewlabel1;

        /// <summary>
        /// Disposing the designer container also disposes ctMenuStrip, which was created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: wires the accept and cancel clicks and hooks the hidden ewcbSelectAll
        /// to ewcheckbox2_CheckedChanged. It fixes the form at 1024x768 through equal minimum and
        /// maximum sizes, which _ResizeForm later lowers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.ewtbArticulo = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewcbSelectAll = new brinoria.objetos.ewcheckbox();
            this.ewtbDefinicion = new brinoria.objetos.ewtextbox();
            this.ewgridResultados = new brinoria.objetos.ewgrid();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewtbTotalTraspaso = new brinoria.objetos.ewtextbox();
            this.ewtbTotalSeleccion = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ctMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultados)).BeginInit();
            this.ctMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(878, 676);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(753, 676);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.ewtbArticulo);
            this.ewRecuadro1.Controls.Add(this.ewlabel1);
            this.ewRecuadro1.Controls.Add(this.ewlabel4);
            this.ewRecuadro1.Controls.Add(this.ewcbSelectAll);
            this.ewRecuadro1.Controls.Add(this.ewtbDefinicion);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 5);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(984, 65);
            this.ewRecuadro1.TabIndex = 4;
            this.ewRecuadro1.TabStop = false;
            this.ewRecuadro1.Text = "Datos del artículo";
            // 
            // ewtbArticulo
            // 
            this.ewtbArticulo._CanChangeStyle = false;
            this.ewtbArticulo._NoMostrarTecladoTactil = false;
            this.ewtbArticulo._PasswordChar = '\0';
            this.ewtbArticulo._SoloNumeros = false;
            this.ewtbArticulo._Tactil_Teclat_Numeric = false;
            this.ewtbArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbArticulo.Location = new System.Drawing.Point(82, 28);
            this.ewtbArticulo.Name = "ewtbArticulo";
            this.ewtbArticulo.ReadOnly = true;
            this.ewtbArticulo.Size = new System.Drawing.Size(162, 22);
            this.ewtbArticulo.TabIndex = 15;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(250, 31);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(72, 16);
            this.ewlabel1.TabIndex = 14;
            this.ewlabel1.Text = "Definición :";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(16, 31);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(60, 16);
            this.ewlabel4.TabIndex = 10;
            this.ewlabel4.Text = "Artículo :";
            // 
            // ewcbSelectAll
            // 
            this.ewcbSelectAll._GuardarEnSettings = false;
            this.ewcbSelectAll._OpcionConfiguracion = "";
            this.ewcbSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewcbSelectAll.Appearance = System.Windows.Forms.Appearance.Button;
            this.ewcbSelectAll.AutoSize = true;
            this.ewcbSelectAll.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbSelectAll.Location = new System.Drawing.Point(863, 31);
            this.ewcbSelectAll.Name = "ewcbSelectAll";
            this.ewcbSelectAll.Size = new System.Drawing.Size(115, 26);
            this.ewcbSelectAll.TabIndex = 7;
            this.ewcbSelectAll.Text = "Seleccionar todo";
            this.ewcbSelectAll.UseVisualStyleBackColor = true;
            this.ewcbSelectAll.Visible = false;
            this.ewcbSelectAll.CheckedChanged += new System.EventHandler(this.ewcheckbox2_CheckedChanged);
            // 
            // ewtbDefinicion
            // 
            this.ewtbDefinicion._CanChangeStyle = false;
            this.ewtbDefinicion._NoMostrarTecladoTactil = false;
            this.ewtbDefinicion._PasswordChar = '\0';
            this.ewtbDefinicion._SoloNumeros = false;
            this.ewtbDefinicion._Tactil_Teclat_Numeric = false;
            this.ewtbDefinicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbDefinicion.Location = new System.Drawing.Point(328, 28);
            this.ewtbDefinicion.Name = "ewtbDefinicion";
            this.ewtbDefinicion.ReadOnly = true;
            this.ewtbDefinicion.Size = new System.Drawing.Size(634, 22);
            this.ewtbDefinicion.TabIndex = 16;
            // 
            // ewgridResultados
            // 
            this.ewgridResultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridResultados.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridResultados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridResultados.Location = new System.Drawing.Point(12, 76);
            this.ewgridResultados.Name = "ewgridResultados";
            this.ewgridResultados.Size = new System.Drawing.Size(984, 578);
            this.ewgridResultados.TabIndex = 5;
            // 
            // ewlabel2
            // 
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(12, 666);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(139, 16);
            this.ewlabel2.TabIndex = 6;
            this.ewlabel2.Text = "Unidades a traspasar :";
            // 
            // ewtbTotalTraspaso
            // 
            this.ewtbTotalTraspaso._CanChangeStyle = false;
            this.ewtbTotalTraspaso._NoMostrarTecladoTactil = false;
            this.ewtbTotalTraspaso._PasswordChar = '\0';
            this.ewtbTotalTraspaso._SoloNumeros = false;
            this.ewtbTotalTraspaso._Tactil_Teclat_Numeric = false;
            this.ewtbTotalTraspaso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtbTotalTraspaso.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtbTotalTraspaso.Location = new System.Drawing.Point(15, 685);
            this.ewtbTotalTraspaso.Multiline = true;
            this.ewtbTotalTraspaso.Name = "ewtbTotalTraspaso";
            this.ewtbTotalTraspaso.ReadOnly = true;
            this.ewtbTotalTraspaso.Size = new System.Drawing.Size(157, 33);
            this.ewtbTotalTraspaso.TabIndex = 7;
            // 
            // ewtbTotalSeleccion
            // 
            this.ewtbTotalSeleccion._CanChangeStyle = false;
            this.ewtbTotalSeleccion._NoMostrarTecladoTactil = false;
            this.ewtbTotalSeleccion._PasswordChar = '\0';
            this.ewtbTotalSeleccion._SoloNumeros = false;
            this.ewtbTotalSeleccion._Tactil_Teclat_Numeric = false;
            this.ewtbTotalSeleccion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtbTotalSeleccion.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtbTotalSeleccion.Location = new System.Drawing.Point(204, 685);
            this.ewtbTotalSeleccion.Multiline = true;
            this.ewtbTotalSeleccion.Name = "ewtbTotalSeleccion";
            this.ewtbTotalSeleccion.ReadOnly = true;
            this.ewtbTotalSeleccion.Size = new System.Drawing.Size(157, 33);
            this.ewtbTotalSeleccion.TabIndex = 9;
            // 
            // ewlabel3
            // 
            this.ewlabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(201, 666);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(157, 16);
            this.ewlabel3.TabIndex = 8;
            this.ewlabel3.Text = "Unidades seleccionadas :";
            // 
            // ctMenuStrip
            // 
            this.ctMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSelectAll});
            this.ctMenuStrip.Name = "ctMenuStrip";
            this.ctMenuStrip.Size = new System.Drawing.Size(217, 26);
            // 
            // tsmSelectAll
            // 
            this.tsmSelectAll.Name = "tsmSelectAll";
            this.tsmSelectAll.Size = new System.Drawing.Size(216, 22);
            this.tsmSelectAll.Text = "Seleccionar todas las líneas";
            // 
            // frmTraspasoLotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.ewtbTotalSeleccion);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.ewtbTotalTraspaso);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewgridResultados);
            this.Controls.Add(this.ewRecuadro1);
            this.MaximumSize = new System.Drawing.Size(1024, 768);
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmTraspasoLotes";
            this.Text = "Traspaso de partidas";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.ewgridResultados, 0);
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.ewtbTotalTraspaso, 0);
            this.Controls.SetChildIndex(this.ewlabel3, 0);
            this.Controls.SetChildIndex(this.ewtbTotalSeleccion, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultados)).EndInit();
            this.ctMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
