/*
 * Runs a dialog that lists pending deposit documents for one sales or purchase line, so the user
 * can pick the deposit being returned and, when the article uses serial numbers, the individual
 * serials. _ShowDialog fetches all candidate rows from the line before the form appears. Shown
 * groups those rows into one grid row per document line, and the series grid is refilled from the
 * same table for whichever line is chosen. Check changes are routed through CellValueChanged
 * handlers that keep a single document checked and update the shared count _nCont, from which the
 * read-only pending box is derived. Accept keeps the dialog open while pending units remain, and
 * the public _SelectedRows and _UnidadesSeleccionadas expose the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using ew = brinoria;
using gl = brinoria.@global;
using tv = brinoria.txtbox;
using ewbase = brinoria.ewbase;
using brinoria.@global;
using static brinoria.docsven.Docsven;
using static brinoria.docscompra.DocsCompra;
using brinoria.formul;
using brinoria.objetos.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    public class frmDevDep : FormDialog
    {
        /// <summary>
        /// Kind of line the dialog serves; NoDoc stays in place when a constructor received a null
        /// line, and in that case no grid columns are built.
        /// </summary>
        private enum Tipo
        {
            NoDoc,
            Venta,
            Compra
        }

        /// <summary>
        /// Holds either an obveVanLin or an ewDocCompraLin, so every member read from it
        /// (_Articulo, _Almacen, _Cliente, _Proveedor, _oArticulo, _ObtenerDocumentosDevolucion) is
        /// bound at run time.
        /// </summary>
        private dynamic _oLin = null;
        private Tipo _oTipo = Tipo.NoDoc;
        private bool _lPeso = false;
        private bool _lCajas = false;
        private bool _lColor = false;
        private bool _lSeries = false;
        /// <summary>
        /// Raised while the code changes check cells itself, so the CellValueChanged handlers
        /// ignore those changes instead of recounting or clearing other rows.
        /// </summary>
        private bool _lChangingState = false;
        /// <summary>
        /// Every row returned for the line; when serials are used, several rows can share the same
        /// NUMERO, LETRA and LINIA and differ by SERIE.
        /// </summary>
        private DataTable _oDt = null;
        /// <summary>
        /// The grouped table bound to ewGrid, so checking a row in the grid writes ACTIVO straight
        /// into it.
        /// </summary>
        private DataTable _oDtDoc = null;
        /// <summary>
        /// Rows of _oDt for the currently chosen document line, bound to ewGridSeries; it stays
        /// null until a line is first chosen in series mode or a search runs.
        /// </summary>
        private DataTable _oDtDocSeries = null;
        private DataRowView _oRowSelected = null;
        /// <summary>
        /// Units already covered by the current choice: either the UNIDADES of the checked document
        /// or the number of checked serials.
        /// </summary>
        private decimal _nCont = 0;
        /// <summary>
        /// Units the return has to cover, stored as a positive value.
        /// </summary>
        private decimal _nUnidades = 0;

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewgrid ewGrid;
        private brinoria.objetos.ewtextbox ewtxtFiltroSerie;
        private brinoria.objetos.ewbutton ewBtnBuscar;
        private brinoria.objetos.ewpanel ewPanelBusquedaSerie;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.txtbox.UserControls.txtCliente txtCliente;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewLabelClieProv;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewgrid ewGridSeries;
        private brinoria.objetos.ewnumericupdown ewUniPend;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewnumericupdown ewUni;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.txtbox.UserControls.txtProveed txtProveed;

        /// <summary>
        /// Returns the checked rows of the serials table in series mode, or of the document table
        /// otherwise; it is an empty list while the relevant table is still null.
        /// </summary>
        public List<DataRow> _SelectedRows
        {
            get
            {
                var laSelectedRows = new List<DataRow>();
                DataTable loDt = _lSeries ? _oDtDocSeries : _oDtDoc;

                if (_lSeries && _oDtDocSeries != null || !_lSeries && _oDtDoc != null)
                {
                    laSelectedRows = loDt.AsEnumerable().Where(
                        loRow => Convert.ToBoolean(loRow["ACTIVO"])
                    ).ToList();
                }

                return laSelectedRows;
            }
        }

        /// <summary>
        /// _Unidades is the fixed target, while the pending box is rewritten after each check
        /// change and always measures what is still uncovered.
        /// </summary>
        private decimal _Unidades { get { return _nUnidades; } }
        private decimal _UnidadesPendientes
        {
            get
            {
                return ewUniPend.Value;
            }
            set
            {
                ewUniPend.Value = value;
            }
        }
        /// <summary>
        /// Units the current choice covers, e.g. a target of 5 with 2 still pending gives 3.
        /// </summary>
        public decimal _UnidadesSeleccionadas { get { return _nUnidades - ewUniPend.Value; } }
        /// <summary>
        /// Unit mask whose range bounds both numeric boxes, so the values written into them must
        /// stay within it.
        /// </summary>
        private ewbase.ewMascara _oMascaraUni = new ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));

        public frmDevDep() : base()
        {
            this._InitializeComponent();
        }

        /// <summary>
        /// The line passes its units negated, so -4 becomes a target of 4; the type must be set
        /// here before _InitializeComponent reads it.
        /// </summary>
        public frmDevDep(obveVanLin toLin, decimal tnUnidades)
        {
            if (toLin != null)
            {
                this._oLin = toLin;
                this._oTipo = Tipo.Venta;
                this._nUnidades = tnUnidades * -1;
            }
            this._InitializeComponent();
        }

        public frmDevDep(ewDocCompraLin toLin, decimal tnUnidades)
        {

            if (toLin != null)
            {
                this._oLin = toLin;
                this._oTipo = Tipo.Compra;
                this._nUnidades = tnUnidades * -1;
            }

            this._InitializeComponent();
        }

        /// <summary>
        /// Shared setup for every constructor: it builds the designer controls first, because
        /// _ConfiguraGrid adds columns to grids that must already exist. The four flags combine a
        /// global setting with a property of the line's article, and each one decides which
        /// optional columns appear and whether serial selection is active.
        /// </summary>
        private void _InitializeComponent()
        {
            InitializeComponent();

            this._MostrarCrearAccesoDirecto = false;
            this._MostrarCrearTareaProgramada = false;
            this._MostrarAccesoFavoritos = false;

            ewUniPend.Maximum = ewUni.Maximum = _oMascaraUni._Rango_Max;
            ewUniPend.Minimum = ewUni.Minimum = _oMascaraUni._Rango_Min;

            this._Pantalla = "DEVDEP";
            this.AcceptButton = null;

            if (this._oTipo != Tipo.NoDoc)
            {
                this._lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) && this._oLin._oArticulo._Peso > 0;
                this._lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && this._oLin._oArticulo._Unicaja != 0;
                this._lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && this._oLin._oArticulo._Con_TallasyColores;
                this._lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")) && this._oLin._oArticulo._UsaSeries;
                this._ConfiguraGrid();
            }
        }

        /// <summary>
        /// Fills the read-only header from the line: a sales line shows the client control and a
        /// purchase line shows the supplier control, in the same position.
        /// </summary>
        private void frmDevDep_Load(object sender, EventArgs e)
        {
            txtArticulo._ReadOnly = true;
            txtCliente._ReadOnly = true;
            txtProveed._ReadOnly = true;
            txtAlmacen._ReadOnly = true;
            ewUni.ReadOnly = true;
            ewUniPend.ReadOnly = true;

            txtArticulo._Codigo = this._oLin._Articulo;
            txtAlmacen._Codigo = this._oLin._Almacen;
            if (this._oTipo == Tipo.Venta)
            {
                ewLabelClieProv.Text = "Cliente";
                txtCliente._Codigo = this._oLin._Cliente;
                txtCliente.Visible = true;
                txtProveed.Visible = false;
            }
            else
            {
                ewLabelClieProv.Text = "Proveedor";
                txtProveed._Codigo = this._oLin._Proveedor;
                txtCliente.Visible = false;
                txtProveed.Visible = true;
            }
            // Both boxes start at the target, so pending equals the full amount until something is
            // checked.
            ewUniPend.Value = ewUni.Value = this._Unidades;
            ewBtnBuscar.Image = brinoria.images.Properties.Resources.search_16;
        }
        /// <summary>
        /// Builds the columns by hand, because both grids turn AutoGenerateColumns off, so only the
        /// columns added here are shown, each bound by DataPropertyName. Optional columns follow
        /// the flags set in _InitializeComponent.
        /// </summary>
        private void _ConfiguraGrid()
        {
            using (var colACTIVO = new ewDataGridViewCheckBoxColumn())
            {
                colACTIVO.Name = "ACTIVO";
                colACTIVO.HeaderText = "Sel.";
                colACTIVO.DataPropertyName = "ACTIVO";
                colACTIVO.ValueType = typeof(Boolean);
                colACTIVO.MinimumWidth = colACTIVO.Width = 30;
                colACTIVO.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                colACTIVO.Resizable = DataGridViewTriState.False;
                // Checked state is stored as 1 or 0, which is why the handlers test
                // Convert.ToInt32(value) == 1 rather than reading a bool.
                colACTIVO.TrueValue = 1;
                colACTIVO.FalseValue = 0;
                // Unlike the serials check column, this one is marked _ReadOnly, so its state
                // changes through _SeleccionaDoc on a click rather than through direct cell
                // editing.
                colACTIVO._ReadOnly = true;
                this.ewGrid.Columns.Add(colACTIVO);
            }
            // LETRA exists only for sales documents, and the same rule drives the LETRA comparison
            // in lSameLin and the LETRA clause of the serials filter.
            if (this._oTipo == Tipo.Venta)
            {
                using (var colLETRA = new ewDataGridViewTextBoxColumn())
                {
                    colLETRA.Name = "LETRA";
                    colLETRA.HeaderText = "Letra";
                    colLETRA.DataPropertyName = "LETRA";
                    colLETRA.ValueType = typeof(String);
                    colLETRA.DefaultCellStyle.DataSourceNullValue = String.Empty;
                    colLETRA.ReadOnly = true;
                    this.ewGrid.Columns.Add(colLETRA);
                }
            }
            using (var colNUMERO = new ewDataGridViewTextBoxColumn())
            {
                colNUMERO.Name = "NUMERO";
                colNUMERO.HeaderText = "Número";
                colNUMERO.DataPropertyName = "NUMERO";
                colNUMERO.ValueType = typeof(String);
                colNUMERO.DefaultCellStyle.DataSourceNullValue = String.Empty;
                colNUMERO.ReadOnly = true;
                this.ewGrid.Columns.Add(colNUMERO);
            }
            using (var colFECHA = new ewDataGridViewTextBoxColumn())
            {
                colFECHA.Name = "FECHA";
                colFECHA.HeaderText = "Fecha";
                colFECHA.DataPropertyName = "FECHA";
                colFECHA.ValueType = typeof(String);
                colFECHA.DefaultCellStyle.DataSourceNullValue = String.Empty;
                colFECHA.DefaultCellStyle.Format = "dd/MM/yyyy";
                colFECHA.ReadOnly = true;
                this.ewGrid.Columns.Add(colFECHA);
            }
            if (this._lCajas)
            {
                using (var colCAJAS = new ewDataGridViewTextBoxColumn())
                {
                    colCAJAS.Name = "CAJAS";
                    colCAJAS.HeaderText = "Cajas";
                    colCAJAS.DataPropertyName = "CAJAS";
                    colCAJAS.ValueType = typeof(String);
                    colCAJAS.DefaultCellStyle.DataSourceNullValue = String.Empty;
                    colCAJAS.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colCAJAS.ReadOnly = true;
                    this.ewGrid.Columns.Add(colCAJAS);
                }
            }
            using (var colUNIDADES = new ewDataGridViewTextBoxColumn())
            {
                var loMascara = new ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
                colUNIDADES.Name = "UNIDADES";
                colUNIDADES.HeaderText = "Unidades";
                colUNIDADES.DataPropertyName = "UNIDADES";
                colUNIDADES.ValueType = typeof(String);
                colUNIDADES.DefaultCellStyle.DataSourceNullValue = String.Empty;
                colUNIDADES.DefaultCellStyle.Format = loMascara._Mascara_Net;
                colUNIDADES.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                colUNIDADES.ReadOnly = true;
                this.ewGrid.Columns.Add(colUNIDADES);
            }
            if (this._lPeso)
            {
                using (var colPESO = new ewDataGridViewTextBoxColumn())
                {
                    var loMascara = new ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
                    colPESO.Name = "PESO";
                    colPESO.HeaderText = "Peso";
                    colPESO.DataPropertyName = "PESO";
                    colPESO.ValueType = typeof(String);
                    colPESO.DefaultCellStyle.DataSourceNullValue = String.Empty;
                    colPESO.DefaultCellStyle.Format = loMascara._Mascara_Net;
                    colPESO.ReadOnly = true;
                    this.ewGrid.Columns.Add(colPESO);
                }
            }
            if (this._lColor)
            {
                using (var colTALLA = new ewDataGridViewTextBoxColumn())
                {
                    colTALLA.Name = "TALLA";
                    colTALLA.HeaderText = "Talla";
                    colTALLA.DataPropertyName = "TALLA";
                    colTALLA.ValueType = typeof(String);
                    colTALLA.DefaultCellStyle.DataSourceNullValue = String.Empty;
                    colTALLA.ReadOnly = true;
                    colTALLA.Width = 75;
                    colTALLA.ReadOnly = true;
                    this.ewGrid.Columns.Add(colTALLA);
                }
                using (var colCOLOR = new ewDataGridViewTextBoxColumn())
                {
                    colCOLOR.Name = "COLOR";
                    colCOLOR.HeaderText = "Color";
                    colCOLOR.DataPropertyName = "COLOR";
                    colCOLOR.ValueType = typeof(String);
                    colCOLOR.DefaultCellStyle.DataSourceNullValue = String.Empty;
                    colCOLOR.Width = 75;
                    colCOLOR.ReadOnly = true;
                    this.ewGrid.Columns.Add(colCOLOR);
                }
            }
            // The serials grid gets its own editable check column and the SERIE column only when
            // serial selection is active; otherwise it stays without columns and hidden.
            if (this._lSeries)
            {
                using (var colACTIVO = new ewDataGridViewCheckBoxColumn())
                {
                    colACTIVO.Name = "ACTIVO";
                    colACTIVO.HeaderText = "Sel.";
                    colACTIVO.DataPropertyName = "ACTIVO";
                    colACTIVO.ValueType = typeof(Boolean);
                    colACTIVO.MinimumWidth = colACTIVO.Width = 30;
                    colACTIVO.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colACTIVO.Resizable = DataGridViewTriState.False;
                    colACTIVO.TrueValue = 1;
                    colACTIVO.FalseValue = 0;
                    this.ewGridSeries.Columns.Add(colACTIVO);
                }
                using (var colSERIE = new ewDataGridViewTextBoxColumn())
                {
                    colSERIE.Name = "SERIE";
                    colSERIE.HeaderText = "Serie";
                    colSERIE.DataPropertyName = "SERIE";
                    colSERIE.ValueType = typeof(String);
                    colSERIE.DefaultCellStyle.DataSourceNullValue = String.Empty;
                    colSERIE.ReadOnly = true;
                    this.ewGridSeries.Columns.Add(colSERIE);
                }
            }
            this.ewGridSeries.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ewGridSeries.AllowUserToAddRows = false;
            this.ewGridSeries.AutoGenerateColumns = false;
            this.ewGridSeries.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ewGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ewGrid.AllowUserToAddRows = false;
            this.ewGrid.AutoGenerateColumns = false;
            this.ewGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Needs _oDt, which _ShowDialog has already loaded. The serials grid handlers are attached
        /// only here and only in series mode, so outside series mode no series event is handled.
        /// </summary>
        private void frmDevDep_Shown(object sender, EventArgs e)
        {
            if (this._oTipo != Tipo.NoDoc)
            {
                ewPanelBusquedaSerie.Visible = _lSeries;
                ewGridSeries.Visible = _lSeries;
                if (_lSeries)
                {
                    ewtxtFiltroSerie.Focus();
                    ewGridSeries.CellValueChanged += ewGridSeries_CellValueChanged;
                    ewGridSeries.CurrentCellDirtyStateChanged += ewGridSeries_CurrentCellDirtyStateChanged;
                }

                // An empty copy with the same columns, so _SelectedRows has a non-null table even
                // if nothing is loaded.
                _oDtDoc = this._oDt.Clone();

                if (this._oDt.Rows.Count > 0)
                {
                    _oDtDoc = this._LoadGridDoc();
                    return;
                }

                // With no documents there is nothing to pick, so accepting is blocked.
                btDocAceptar1.Enabled = false;
            }
        }

        private DataTable _GetDocuments(string tcFiltro = "")
        {
            return this._oLin._ObtenerDocumentosDevolucion(tcFiltro);
        }

        private void ewbutton1_Click(object sender, EventArgs e)
        {
            _Buscar();
        }

        private DataTable _LoadGridDoc(string tcFiltro = "")
        {
            var dtFiltered = this._oDt.Clone();
            if (this._oDt.Rows.Count > 0)
            {
                foreach (var loDoc in this._oDt.AsEnumerable().
                    Where(loRow => string.IsNullOrEmpty(tcFiltro) || !string.IsNullOrEmpty(tcFiltro) && Convert.ToString(loRow["SERIE"]).Trim() == tcFiltro)
                    .GroupBy(loRow => new { Numero = Convert.ToString(loRow["NUMERO"]), Letra = Convert.ToString(loRow["LETRA"]), Linia = Convert.ToInt32(loRow["LINIA"]) })
                    .Select(g => new { _Rows = g.First() }))
                {
                    dtFiltered.ImportRow(loDoc._Rows);
                    // Each shown document starts unchecked, whatever ACTIVO value the source row
                    // had.
                    dtFiltered.Rows[dtFiltered.Rows.Count - 1]["ACTIVO"] = 0;
                }
            }

            this.ewGrid.DataSource = dtFiltered;

            // A search that found rows leaves the count alone, because _Buscar then selects the
            // first row with the filter and recomputes it.
            if (string.IsNullOrEmpty(tcFiltro) || dtFiltered.Rows.Count == 0)
            {
                this._UnidadesPendientes = this._Unidades;
                this._nCont = 0;
            }

            return dtFiltered;
        }

        private void ewGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this._SeleccionaDoc(e.RowIndex);
        }

        /// <summary>
        /// Flips the clicked row's check. Setting the cell raises ewGrid_CellValueChanged, which
        /// does the counting and unchecks the other rows, and then the row under the current cell
        /// is passed on so the serials grid can follow it.
        /// </summary>
        private void _SeleccionaDoc(int tnRowIndex)
        {
            if (tnRowIndex >= 0)
            {
                var loRowDocTemp = ewGrid.Rows[tnRowIndex].Cells["ACTIVO"].Value;
                ewGrid.Rows[tnRowIndex].Cells["ACTIVO"].Value = !Convert.ToBoolean(loRowDocTemp);
                var loRowSelected = (DataRowView)ewGrid.Rows[ewGrid.CurrentCell.RowIndex].DataBoundItem;
                this._SelectRowGridDoc(loRowSelected);
            }
        }

        /// <summary>
        /// While units are still pending, the warning is shown and DialogResult.None is set, which
        /// keeps the dialog open instead of closing it with OK.
        /// </summary>
        private void _Aceptar()
        {
            var loResult = DialogResult.OK;
            if (this._UnidadesPendientes > 0)
            {
                this._MessageBox("Este depósito tiene menos unidades de las que ha indicado en el documento.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.OK);
                loResult = DialogResult.None;
            }
            this.DialogResult = loResult;
        }

        /// <summary>
        /// Loads the documents before the form exists on screen, and opens it only when at least
        /// one exists; otherwise it explains why, naming the supplier for any type other than
        /// sales.
        /// </summary>
        public override void _ShowDialog()
        {
            this._oDt = this._GetDocuments();
            if (this._oDt.Rows.Count > 0)
            {
                base._ShowDialog();
                return;
            }

            string lcMensaje = string.Format(
                "Del artículo {0} no hay depósitos pendientes para {1}, en el almacén {2}. Para poder realizar la devolución de un depósito debe existir un depósito pendiente de traspasar y no puede realizar la devolución en el mismo documento.",
                this._oLin._Articulo,
                this._oTipo != Tipo.Venta ?
                    this._oLin._Proveedor : this._oLin._Cliente,
                this._oLin._Almacen);
            this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            this._Aceptar();
        }

        private void ewGrid_Click(object sender, EventArgs e)
        {
            if (ewGrid.CurrentCell != null)
                _SeleccionaDoc(ewGrid.CurrentCell.RowIndex);
        }

        /// <summary>
        /// Runs only when the chosen DataRowView differs from the previous one. It decides whether
        /// the new row is the same document line as before, reloads the serials for a different
        /// line, and then applies the selection rules in _Selecciona.
        /// </summary>
        private void _SelectRowGridDoc(DataRowView toRowSelected, string lcFiltro = "")
        {
            //Control de de los Index para saber si estamos en la misma línea que antes del documento
            if (toRowSelected != _oRowSelected)
            {
                bool lSameLin;
                var loRowSelected = ((DataRowView)ewGrid.Rows[ewGrid.CurrentCell.RowIndex].DataBoundItem).Row;
                // Same line means equal NUMERO and LINIA, plus equal LETRA for sales; for
                // purchases LETRA is not compared. On the first call _oRowSelected is null, so the
                // result is false.
                lSameLin = _oRowSelected != null &&
                    Convert.ToString(_oRowSelected["NUMERO"]) == Convert.ToString(loRowSelected["NUMERO"])
                    && Convert.ToString(_oRowSelected["LINIA"]) == Convert.ToString(loRowSelected["LINIA"])
                    && ((this._oTipo == Tipo.Venta && Convert.ToString(_oRowSelected["LETRA"]) == Convert.ToString(loRowSelected["LETRA"]))
                    || (this._oTipo == Tipo.Compra));

                _oRowSelected = toRowSelected;
                if (this._lSeries)
                {
                    // When the line is different, the short circuit means _oDtDocSeries is never
                    // read while it is still null on the first selection.
                    if (!lSameLin || _oDtDocSeries.Rows.Count == 0)
                    {
                        this._UnidadesPendientes = this._Unidades;
                        _nCont = 0;

                        this._oDtDocSeries = _oDt.Clone();
                        // Builds a DataTable.Select filter such as NUMERO = '10' AND LINIA = 1 AND
                        // LETRA = 'A', where the LETRA clause is added only for sales, so every
                        // serial of that document line is copied.
                        foreach (DataRow r in _oDt.Select(String.Format("NUMERO = '{0}' AND LINIA = {1} {2}",
                            loRowSelected["NUMERO"], loRowSelected["LINIA"],
                            (_oTipo == Tipo.Venta ? String.Format(" AND LETRA = '{0}' ",
                            loRowSelected["LETRA"]) : ""))))
                        {
                            _oDtDocSeries.ImportRow(r);
                        }
                        this.ewGridSeries.DataSource = this._oDtDocSeries;
                    }
                }
                // Passes whether the document row ended up checked and whether the line changed,
                // which decides whether earlier serial checks are cleared.
                _Selecciona(Convert.ToBoolean(loRowSelected["ACTIVO"]), !lSameLin, lcFiltro);
            }
        }

        /// <summary>
        /// In series mode, a change of document clears every serial check with the guard raised and
        /// restarts the count. With no filter, a checked document then auto-checks serials from the
        /// top. With a filter, only the matching serials are checked, and their count is updated
        /// through the series CellValueChanged handler.
        /// </summary>
        private void _Selecciona(bool tlActivo, bool tbDifDoc, string lcFiltro = "")
        {
            if (this._lSeries)
            {
                if (tbDifDoc)
                {
                    this._nCont = 0;
                    // Raised so that clearing the checks does not run _CheckSerie for each row.
                    this._lChangingState = true;
                    for (int i = 0; i < ewGridSeries.Rows.Count; i++)
                    {
                        ewGridSeries.Rows[i].Cells["ACTIVO"].Value = false;
                    }
                }

                if (String.IsNullOrEmpty(lcFiltro))
                {
                    if (tlActivo)
                    {
                        // Checks at most _Unidades serials in grid order: a target of 3 with 5
                        // serials checks the first 3 and leaves _nCont at 3.
                        for (int i = 0; this._Unidades > i && i < ewGridSeries.Rows.Count; i++)
                        {
                            ewGridSeries.Rows[i].Cells["ACTIVO"].Value = true;
                            _nCont++;
                        }
                    }
                }
                else
                {
                    // Lowered before checking matches so each one goes through
                    // ewGridSeries_CellValueChanged, which counts it and marks the document as
                    // checked.
                    this._lChangingState = false;
                    if (_UnidadesPendientes > 0)
                    {
                        foreach (DataGridViewRow r in ewGridSeries.Rows)
                        {
                            if (Convert.ToString(r.Cells["SERIE"].Value).Trim() == lcFiltro)
                            {
                                r.Cells["ACTIVO"].Value = true;
                                r.Cells["ACTIVO"].Selected = true;
                            }
                        }
                    }
                    else
                    {
                        // Nothing left to cover, so the document is only marked as checked and the
                        // user is told that no units remain.
                        this._CheckGridDoc();
                        this._MessageBox("No quedan unidades pendientes", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                this._lChangingState = false;
            }

            // Pending is clamped at zero, e.g. a target of 3 with 4 counted gives 0, and a target
            // of 5 with 3 counted gives 2.
            this._UnidadesPendientes = this._nCont > this._Unidades ? 0 : this._Unidades - this._nCont;
        }

        /// <summary>
        /// Reacts only to user-driven changes of the document check column. It recomputes the count
        /// for the chosen row, and when a row becomes checked it unchecks every other row, so at
        /// most one document is selected.
        /// </summary>
        private void ewGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (ewGrid.Columns["ACTIVO"].Index == e.ColumnIndex && !this._lChangingState)
            {
                var row = ewGrid.Rows[e.RowIndex];
                bool lValue = Convert.ToInt32(row.Cells["ACTIVO"].Value) == 1;
                if (this._lSeries)
                {
                    this._Selecciona(lValue, true);
                }
                else
                {
                    // Without serials the whole document counts: a target of 5 and a row of 3
                    // units leaves 2 pending, and a row of 8 units leaves 0.
                    this._nCont = lValue ? Convert.ToDecimal(row.Cells["UNIDADES"].Value) : 0;
                    this._UnidadesPendientes = this._Unidades - this._nCont > 0 ? this._Unidades - this._nCont : 0;
                }

                // The guard stops each uncheck of another row from re-entering this handler and
                // resetting the count to zero.
                if (lValue)
                {
                    this._lChangingState = true;
                    foreach (DataGridViewRow r in ewGrid.Rows)
                    {
                        if (r != row)
                        {
                            r.Cells["ACTIVO"].Value = !lValue;
                        }
                    }
                    this._lChangingState = false;
                }
            }
        }

        /// <summary>
        /// Commits a check box edit as soon as it toggles, so CellValueChanged fires at the click
        /// instead of when the cell loses focus.
        /// </summary>
        private void ewGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            ewgrid ewGrid = (brinoria.objetos.ewgrid)sender;
            if (ewGrid.Columns["ACTIVO"].Index == ewGrid.CurrentCell.ColumnIndex)
                ewGrid.EndEdit(System.Windows.Forms.DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Decides whether a serial toggle may be committed, before its value changes.
        /// </summary>
        private void ewGridSeries_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            ewgrid ewGrid = (brinoria.objetos.ewgrid)sender;
            if (ewGridSeries.Columns["ACTIVO"].Index == ewGridSeries.CurrentCell.ColumnIndex)
            {
                var loCheck = ewGridSeries.Rows[ewGrid.CurrentCell.RowIndex].Cells["ACTIVO"];
                bool lValue = Convert.ToInt32(loCheck.Value) == 1;
                // The stored value is still the old one, so its negation is the state the user is
                // asking for; a refused check is rolled back with CancelEdit.
                if (this._ValidaCheck(!lValue))
                {
                    ewGrid.EndEdit(System.Windows.Forms.DataGridViewDataErrorContexts.Commit);
                }
                else
                {
                    ewGrid.CancelEdit();
                }
            }
        }

        /// <summary>
        /// Refuses a new check once the count has reached the target, e.g. with a target of 2 and 2
        /// serials checked, a third check is cancelled; unchecking is always allowed.
        /// </summary>
        private bool _ValidaCheck(bool tlValue)
        {
            bool lValido = true;
            if (tlValue && this._nCont + 1 > this._Unidades)
            {
                lValido = false;
            }
            return lValido;
        }

        /// <summary>
        /// Moves the count by one inside 0.._Unidades and recomputes pending without clamping, so
        /// the bounds checks here keep pending from going negative.
        /// </summary>
        private void _CheckSerie(DataGridViewRow toRow, bool tlValue)
        {
            if (tlValue)
            {
                if (this._nCont + 1 <= this._Unidades)
                {
                    this._nCont += 1;
                }
            }
            else
            {
                if (this._nCont - 1 >= 0 && this._nCont - 1 <= this._Unidades)
                {
                    this._nCont -= 1;
                }
            }
            this._UnidadesPendientes = this._Unidades - this._nCont;
        }

        /// <summary>
        /// Counts each user change to a serial check, and checking a serial on a document that is
        /// not yet checked also checks that document.
        /// </summary>
        private void ewGridSeries_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this._lChangingState)
            {
                var row = ewGridSeries.Rows[e.RowIndex];
                bool lValue = Convert.ToInt32(row.Cells["ACTIVO"].Value) == 1;
                this._CheckSerie(row, lValue);
                if (lValue && Convert.ToInt32(_oRowSelected["ACTIVO"]) != 1)
                {
                    this._CheckGridDoc();
                }
            }
        }

        /// <summary>
        /// Writes ACTIVO into the bound row with the guard raised, so ewGrid_CellValueChanged does
        /// not treat it as a user check that would reset the serial selection; the Refresh repaints
        /// the change.
        /// </summary>
        private void _CheckGridDoc()
        {
            this._lChangingState = true;
            this._oRowSelected["ACTIVO"] = 1;
            this._lChangingState = false;
            ewGrid.Refresh();
        }

        /// <summary>
        /// Reloads the document grid filtered by the typed serial. When something matches, the
        /// first row is selected with the filter so its serial gets checked; otherwise the serials
        /// grid is emptied.
        /// </summary>
        private void _Buscar()
        {
            string lcFiltro = ewtxtFiltroSerie.Text.Trim();
            this._oDtDoc = this._LoadGridDoc(lcFiltro);
            if (!String.IsNullOrEmpty(lcFiltro) && this._oDtDoc.Rows.Count > 0)
            {
                // Passes the bound row of the first grid row, so the selection applies to the
                // first document found for that serial.
                this._SelectRowGridDoc((DataRowView)ewGrid.Rows[0].DataBoundItem, lcFiltro);
            }
            else
            {
                // An empty copy keeps _SelectedRows working and clears any serials shown from an
                // earlier selection.
                this._oDtDocSeries = this._oDt.Clone();
                this.ewGridSeries.DataSource = this._oDtDocSeries;
            }
        }

        private void ewtxtFiltroSerie_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') //Si se pulsa Enter se busca para evitar que el formulario se cierre
            { this._Buscar(); e.Handled = true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a header panel, a title bar, a serial search panel that starts hidden,
        /// the two grids side by side, and a note row. Only the document grid, search box, search
        /// button and accept button get handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewGrid = new brinoria.objetos.ewgrid();
            this.ewtxtFiltroSerie = new brinoria.objetos.ewtextbox();
            this.ewBtnBuscar = new brinoria.objetos.ewbutton();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.txtProveed = new brinoria.txtbox.UserControls.txtProveed();
            this.ewUniPend = new brinoria.objetos.ewnumericupdown();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewUni = new brinoria.objetos.ewnumericupdown();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewLabelClieProv = new brinoria.objetos.ewlabel();
            this.ewPanelBusquedaSerie = new brinoria.objetos.ewpanel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewGridSeries = new brinoria.objetos.ewgrid();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
            this.ewpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewUniPend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewUni)).BeginInit();
            this.ewPanelBusquedaSerie.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridSeries)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(700, 536);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(216, 362);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(575, 536);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewGrid
            // 
            this.ewGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGrid.EnableHeadersVisualStyles = false;
            this.ewGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGrid.Location = new System.Drawing.Point(3, 3);
            this.ewGrid.Name = "ewGrid";
            this.ewGrid.RowHeadersVisible = false;
            this.ewGrid.Size = new System.Drawing.Size(572, 277);
            this.ewGrid.TabIndex = 1;
            this.ewGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewGrid_CellDoubleClick);
            this.ewGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewGrid_CellValueChanged);
            this.ewGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.ewGrid_CurrentCellDirtyStateChanged);
            this.ewGrid.Click += new System.EventHandler(this.ewGrid_Click);
            // 
            // ewtxtFiltroSerie
            // 
            this.ewtxtFiltroSerie._CanChangeStyle = false;
            this.ewtxtFiltroSerie._NoMostrarTecladoTactil = false;
            this.ewtxtFiltroSerie._PasswordChar = '\0';
            this.ewtxtFiltroSerie._SoloNumeros = false;
            this.ewtxtFiltroSerie._Tactil_Teclat_Numeric = false;
            this.ewtxtFiltroSerie._Tooltip = "";
            this.ewtxtFiltroSerie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtFiltroSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtFiltroSerie.Location = new System.Drawing.Point(118, 18);
            this.ewtxtFiltroSerie.Name = "ewtxtFiltroSerie";
            this.ewtxtFiltroSerie.Size = new System.Drawing.Size(669, 24);
            this.ewtxtFiltroSerie.TabIndex = 1;
            this.ewtxtFiltroSerie.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtxtFiltroSerie_KeyPress);
            // 
            // ewBtnBuscar
            // 
            this.ewBtnBuscar._Tooltip = "";
            this.ewBtnBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewBtnBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewBtnBuscar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewBtnBuscar.Location = new System.Drawing.Point(793, 18);
            this.ewBtnBuscar.Name = "ewBtnBuscar";
            this.ewBtnBuscar.Size = new System.Drawing.Size(28, 24);
            this.ewBtnBuscar.TabIndex = 2;
            this.ewBtnBuscar.UseVisualStyleBackColor = true;
            this.ewBtnBuscar.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewUniPend);
            this.ewpanel3.Controls.Add(this.ewlabel8);
            this.ewpanel3.Controls.Add(this.ewUni);
            this.ewpanel3.Controls.Add(this.ewlabel6);
            this.ewpanel3.Controls.Add(this.txtCliente);
            this.ewpanel3.Controls.Add(this.txtArticulo);
            this.ewpanel3.Controls.Add(this.txtAlmacen);
            this.ewpanel3.Controls.Add(this.ewlabel3);
            this.ewpanel3.Controls.Add(this.ewlabel2);
            this.ewpanel3.Controls.Add(this.ewLabelClieProv);
            this.ewpanel3.Controls.Add(this.txtProveed);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel3.Size = new System.Drawing.Size(834, 139);
            this.ewpanel3.TabIndex = 1;
            // 
            // txtProveed
            // 
            this.txtProveed._Alto_Despleg_Combo = 106;
            this.txtProveed._Ancho_Despleg_Combo = 197;
            this.txtProveed._Autoload_Mante_FirstValue = false;
            this.txtProveed._CaracterAncho = ' ';
            this.txtProveed._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveed._Documento = null;
            this.txtProveed._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveed._ListaTodosCodigos = new System.Collections.Generic.List<string>();
            this.txtProveed._Mostrar_Mensaje = true;
            this.txtProveed._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveed.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveed.Location = new System.Drawing.Point(92, 47);
            this.txtProveed.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveed.Name = "txtProveed";
            this.txtProveed.Size = new System.Drawing.Size(706, 25);
            this.txtProveed.TabIndex = 9;
            // 
            // ewUniPend
            // 
            this.ewUniPend._ReadOnly = false;
            this.ewUniPend._SelectOnEntry = false;
            this.ewUniPend._Tooltip = "";
            this.ewUniPend.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewUniPend.Location = new System.Drawing.Point(384, 107);
            this.ewUniPend.Name = "ewUniPend";
            this.ewUniPend.Size = new System.Drawing.Size(120, 24);
            this.ewUniPend.TabIndex = 8;
            this.ewUniPend.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewUniPend.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(247, 111);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(131, 17);
            this.ewlabel8.TabIndex = 7;
            this.ewlabel8.Text = "Unidades pendientes";
            // 
            // ewUni
            // 
            this.ewUni._ReadOnly = false;
            this.ewUni._SelectOnEntry = false;
            this.ewUni._Tooltip = "";
            this.ewUni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewUni.Location = new System.Drawing.Point(92, 107);
            this.ewUni.Name = "ewUni";
            this.ewUni.Size = new System.Drawing.Size(120, 24);
            this.ewUni.TabIndex = 6;
            this.ewUni.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewUni.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(20, 111);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(63, 17);
            this.ewlabel6.TabIndex = 4;
            this.ewlabel6.Text = "Unidades";
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._Documento = null;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = new System.Collections.Generic.List<string>();
            this.txtCliente._Mostrar_Mensaje = true;
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(92, 47);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(591, 25);
            this.txtCliente.TabIndex = 2;
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._Browser_Titulo = "Listado de artículos";
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo._ListaTodosCodigos = new System.Collections.Generic.List<string>();
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo.Location = new System.Drawing.Point(92, 17);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(591, 25);
            this.txtArticulo.TabIndex = 1;
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 197;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._CaracterAncho = ' ';
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen._ListaTodosCodigos = new System.Collections.Generic.List<string>();
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen.Location = new System.Drawing.Point(92, 76);
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(591, 25);
            this.txtAlmacen.TabIndex = 3;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(20, 21);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(52, 17);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Artículo";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(20, 80);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(57, 17);
            this.ewlabel2.TabIndex = 1;
            this.ewlabel2.Text = "Almacen";
            // 
            // ewLabelClieProv
            // 
            this.ewLabelClieProv.AutoSize = true;
            this.ewLabelClieProv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelClieProv.Location = new System.Drawing.Point(20, 51);
            this.ewLabelClieProv.Name = "ewLabelClieProv";
            this.ewLabelClieProv.Size = new System.Drawing.Size(0, 17);
            this.ewLabelClieProv.TabIndex = 0;
            // 
            // ewPanelBusquedaSerie
            // 
            this.ewPanelBusquedaSerie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelBusquedaSerie.AutoSize = true;
            this.ewPanelBusquedaSerie.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelBusquedaSerie.Controls.Add(this.ewlabel5);
            this.ewPanelBusquedaSerie.Controls.Add(this.ewtxtFiltroSerie);
            this.ewPanelBusquedaSerie.Controls.Add(this.ewBtnBuscar);
            this.ewPanelBusquedaSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBusquedaSerie.Location = new System.Drawing.Point(0, 165);
            this.ewPanelBusquedaSerie.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBusquedaSerie.Name = "ewPanelBusquedaSerie";
            this.ewPanelBusquedaSerie.Padding = new System.Windows.Forms.Padding(10);
            this.ewPanelBusquedaSerie.Size = new System.Drawing.Size(834, 55);
            this.ewPanelBusquedaSerie.TabIndex = 2;
            this.ewPanelBusquedaSerie.Visible = false;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(20, 21);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(78, 17);
            this.ewlabel5.TabIndex = 10;
            this.ewlabel5.Text = "Buscar serie";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewpanel4);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 220);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(834, 302);
            this.ewpanel1.TabIndex = 3;
            // 
            // ewpanel4
            // 
            this.ewpanel4.AutoSize = true;
            this.ewpanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel4.Controls.Add(this.ewtablelayoutpanel2);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel4.Size = new System.Drawing.Size(834, 302);
            this.ewpanel4.TabIndex = 10;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 2;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel2.Controls.Add(this.ewGridSeries, 1, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewGrid, 0, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(10, 10);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 1;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(814, 282);
            this.ewtablelayoutpanel2.TabIndex = 9;
            // 
            // ewGridSeries
            // 
            this.ewGridSeries._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridSeries.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridSeries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridSeries.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewGridSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridSeries.EnableHeadersVisualStyles = false;
            this.ewGridSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridSeries.Location = new System.Drawing.Point(581, 3);
            this.ewGridSeries.Name = "ewGridSeries";
            this.ewGridSeries.RowHeadersVisible = false;
            this.ewGridSeries.Size = new System.Drawing.Size(230, 277);
            this.ewGridSeries.TabIndex = 5;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(10, 27);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(470, 17);
            this.ewlabel4.TabIndex = 11;
            this.ewlabel4.Text = "No se puede realizar la devolución del artículo si está en el mismo documento.";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelBusquedaSerie, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 5;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(834, 592);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.ewlabel4);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 522);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel2.Size = new System.Drawing.Size(834, 70);
            this.ewpanel2.TabIndex = 5;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(834, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Documentos";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 139);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(834, 26);
            this.ewPanelTitulo1.TabIndex = 4;
            // 
            // frmDevDep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 592);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MinimumSize = new System.Drawing.Size(800, 630);
            this.Name = "frmDevDep";
            this.Text = "Depósitos pendientes";
            this.Load += new System.EventHandler(this.frmDevDep_Load);
            this.Shown += new System.EventHandler(this.frmDevDep_Shown);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).EndInit();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewUniPend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewUni)).EndInit();
            this.ewPanelBusquedaSerie.ResumeLayout(false);
            this.ewPanelBusquedaSerie.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridSeries)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
