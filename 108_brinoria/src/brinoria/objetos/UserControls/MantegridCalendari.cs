/*
 * Adds and validates rows, links grid columns to a shared browse button and a shared maintenance
 * button, and defines a date column whose cells are edited through a date picker. AfegirRegistre
 * first asks the _Row_Ok handler to accept the last row, then the _Row_New_Before handler. It then
 * adds the row by one of three paths, chosen by the data source, and records the result in
 * _dgvRowUltimaAfegida. EsborrarRegistre_UpArrow reads that same field to drop a rejected trailing
 * row. _TeclaF4 and _TeclaF5 fill the _BrowColumn and _ManteColumn dictionaries, keyed by column
 * name. The click-before handlers, OnVisibleChanged and ChangeLocationGrid read those dictionaries
 * to configure and show the two buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.@global;

namespace brinoria.objetos.UserControls
{
    public partial class Mantegrid : UserControl
    {
        /// <summary>
        /// Returns true unless the last added row is still the grid's final row and the _Row_Ok
        /// handler rejects it. In that case it moves the current cell onto that row, calls
        /// _Fila_Delete and returns false. Example: with 5 rows and the last added row at index 4
        /// (Count - 1), a rejecting handler leads to a delete and false; if that row sits at index
        /// 2, the method returns true without asking.
        /// </summary>
        private bool EsborrarRegistre_UpArrow()
        {            
            bool tlok = true;
            bool tlOkCell = true;
            
            // An unset row, or a detached one with Index -1, leaves nothing to validate.
            if (object.Equals(_dgvRowUltimaAfegida, null) || _dgvRowUltimaAfegida.Index == -1) {
                return true;
            }
            // Only the grid's trailing row is a candidate for removal.
            if (_dgvRowUltimaAfegida.Index != _Grid.Rows.Count -1) {
                return true;
            }
            // tlOkCell starts true, so with no handler subscribed the row counts as accepted.
            if (_Row_Ok != null)
                _Row_Ok(_dgvRowUltimaAfegida, ref tlOkCell);
            if(!tlOkCell){
                DataGridViewColumn toSeguentColumnaVisible = _ProperaColumnaVisible();
                _Grid.CurrentCell = _Grid.Rows[_dgvRowUltimaAfegida.Index].Cells[toSeguentColumnaVisible.Index];
                _Fila_Delete();
                tlok = false;
            }
            return tlok;
        }

        /// <summary>
        /// With tlInsertar true the new row goes in at the current row's index instead of at the
        /// end. If _ReadOnly is set, or either handler sets tlok to false, nothing is added and
        /// _Row_New_After is not raised.
        /// </summary>
        private void AfegirRegistre(bool tlInsertar = false)
        {
            bool tlok = true;
            if (_ReadOnly) {
                return;
            }
            // Stays -1 when there is no current row, and every branch below then falls back to
            // appending.
            int tnCurrentRow = -1;
            if (!object.Equals(_Grid.CurrentRow, null)) {
                tnCurrentRow = _Grid.CurrentRow.Index;
            }
            // Reseeds the last added row from the grid's final row when it is unset or detached;
            // on an empty grid the old value is kept.
            if (object.Equals(_dgvRowUltimaAfegida, null) || _dgvRowUltimaAfegida.Index == -1) {
                if (_Grid.Rows.Count > 0) {
                    _dgvRowUltimaAfegida = _Grid.Rows[_Grid.Rows.Count - 1];
                }
            }
            // When appending, validation always targets the grid's present final row, even if
            // another row was added last.
            if (!tlInsertar && _Grid.Rows.Count > 0 && !_dgvRowUltimaAfegida.Equals(_Grid.Rows[_Grid.Rows.Count - 1])) {
                _dgvRowUltimaAfegida = _Grid.Rows[_Grid.Rows.Count - 1];
            }
            if (_Row_Ok != null)
            {
                // Appending validates the last added row and inserting validates the current row;
                // on an empty grid either argument can be null or detached.
                _Row_Ok(!tlInsertar ? _dgvRowUltimaAfegida : _Grid.CurrentRow, ref tlok);
            }
            if (!tlok)
            {
                return;
            }
            if (_Row_New_Before != null)
            {
                _Row_New_Before(ref tlok,tlInsertar);
            }
            if (!tlok)
            {
                return;
            }
            // Three paths: an unbound grid adds rows directly, a DataTable source (unless
            // EnlazadoVista) gets a new DataRow, and any other source is handed to
            // _DataSource_Row_New.
            if (object.Equals(_Grid.DataSource, null))
            {
                // Example: inserting with current row 3 places a blank row at index 3, pushes the
                // old row to 4, and focuses column 0 of the new row.
                if (!tlInsertar || tnCurrentRow == -1)
                {
                    _Grid.Rows.Add(); 
                    _Grid.CurrentCell = _Grid.Rows[_Grid.Rows.Count - 1].Cells[0];
                }
                else
                {
                    _Grid.Rows.Insert(tnCurrentRow);
                    _Grid.CurrentCell = _Grid.Rows[tnCurrentRow].Cells[0];
                }
            }
            else if (_Grid.DataSource.GetType().Name == "DataTable" && !EnlazadoVista) 
            {
                DataTable dt = (DataTable)_Grid.DataSource;
                DataRow dr = dt.NewRow();
                if (!tlInsertar || tnCurrentRow == -1)
                {
                    dt.Rows.Add(dr);
                    _Grid.CurrentCell = _Grid.Rows[_Grid.Rows.Count - 1].Cells[0];
                }
                else
                {
                    dt.Rows.InsertAt(dr, tnCurrentRow);
                    _Grid.CurrentCell = _Grid.Rows[tnCurrentRow].Cells[0];
                } 
                // AcceptChanges marks the new row as Unchanged, so the table does not track it as
                // Added.
                dt.AcceptChanges();
            }
            else
            {
                if (!tlInsertar || tnCurrentRow == -1)
                {
                    // The count is compared before and after because the handler may add no row;
                    // focus moves only when the count grew.
                    int tnRowCount = _Grid.Rows.Count;
                    _DataSource_Row_New();
                    if (tnRowCount < _Grid.Rows.Count)
                    {
                        DataGridViewColumn toSeguentColumnaVisible = _ProperaColumnaVisible();
                        _Grid.CurrentCell = _Grid.Rows[_Grid.Rows.Count - 1].Cells[toSeguentColumnaVisible.Index];
                    }
                }
                else
                {
                    // On insert no focus is set here; the current row after the handler returns
                    // becomes the last added row.
                    _DataSource_Row_New(tnCurrentRow);
                }
            }

            // Whatever row is current now becomes the reference for the next AfegirRegistre call
            // and for EsborrarRegistre_UpArrow.
            _dgvRowUltimaAfegida = _Grid.CurrentRow;
            if (_Row_New_After != null)
            {
                _Row_New_After(_dgvRowUltimaAfegida, tlInsertar);
            }
        }

        /// <summary>
        /// Virtual hook that forwards the index to _DataSource_Row_New_Event when it is subscribed;
        /// -1 means append.
        /// </summary>
        protected virtual void _DataSource_Row_New(int tnInsertLinea = -1) 
        {
            if (_DataSource_Row_New_Event != null) {
                _DataSource_Row_New_Event(tnInsertLinea);   
            }
        }

        /// <summary>
        /// Registers the browse object for a column name; a later registration for the same name is
        /// ignored, so the first one stays.
        /// </summary>
        public void _TeclaF4(string tcNombreColumna, object tbtBrowser)
        {
            if (!_BrowColumn.ContainsKey(tcNombreColumna))
            {
                _BrowColumn.Add(tcNombreColumna.ToString(), tbtBrowser);
            }
        }

        /// <summary>
        /// Same rule as _TeclaF4: the first maintenance object registered for a column name stays.
        /// </summary>
        public void _TeclaF5(string tcNombreColumna, object tbtMante)
        {
            if (!_ManteColumn.ContainsKey(tcNombreColumna)) {
                _ManteColumn.Add(tcNombreColumna.ToString(), tbtMante);
            }
        }

        private void grManteGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void grManteGrid_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Before the shared maintenance button acts, Lanzar_Evento_F5BeforeClick may replace the
        /// object registered for the current column, and its settings are then copied onto
        /// btManteCol. tlOk is never changed here. Any exception is logged through Registrar_Error
        /// and swallowed, so the click goes on.
        /// </summary>
        private void btManteCol__Click_Before(ref bool tlOk)
        {
            try
            {
                if (_Grid.CurrentCell == null)
                {
                    return;
                }

                string colName = _Grid.Columns[_Grid.CurrentCell.ColumnIndex].Name;

                if (_ManteColumn.ContainsKey(colName))
                {
                    brinoria.botones.btMante tbt = _ManteColumn[colName] as brinoria.botones.btMante;
                    Lanzar_Evento_F5BeforeClick(ref tbt);
                    // The replacement is stored back, so later clicks start from it.
                    _ManteColumn[colName] = tbt;
                    btManteCol._NombreManteNet = tbt._NombreManteNet;
                    btManteCol._Form = tbt._Form;
                    btManteCol._CrearNuevoCodigo = tbt._CrearNuevoCodigo;
                    // Only a nonblank code containing '|' overrides the code that btManteCol_Enter
                    // took from the cell.
                    if (!string.IsNullOrWhiteSpace(tbt._Codigo) && tbt._Codigo.Contains("|"))
                    {
                        btManteCol._Codigo = tbt._Codigo;
                    }
                }
            }
            catch (Exception e)
            {
                brinoria.db.DB.Registrar_Error(e);
            }
        }

        /// <summary>
        /// Browse counterpart of btManteCol__Click_Before. If Lanzar_Evento_F4BeforeClick leaves
        /// the browse object null, tlOk is set to false. Otherwise the object gets
        /// NombreMantenimiento from the same column's maintenance object: _Form is preferred over
        /// _NombreManteNet, the value is uppercased, and it is empty when neither is set.
        /// </summary>
        private void btBrowserCol__Click_Before(ref bool tlOk)
        { 
            try
            {
                if (_Grid.CurrentCell == null)
                {
                    return;
                }

                string colName = _Grid.Columns[_Grid.CurrentCell.ColumnIndex].Name;


                if (_BrowColumn.ContainsKey(colName))
                {
                    brinoria.botones.btBrowser tbt = _BrowColumn[colName] as brinoria.botones.btBrowser;
                    prepararEventoF4After();
                    Lanzar_Evento_F4BeforeClick(ref tbt);

                    if (tbt != null)
                    {
                        string NombreMantenimiento = "";
                        if (_ManteColumn.ContainsKey(colName) && _ManteColumn[colName] is brinoria.botones.btMante) {
                            brinoria.botones.btMante tfm = _ManteColumn[colName] as brinoria.botones.btMante;
                            if (!string.IsNullOrWhiteSpace(tfm._Form))                            {
                                NombreMantenimiento = tfm._Form.ToUpper();
                            }
                            else if (!string.IsNullOrWhiteSpace(tfm._NombreManteNet))                            {
                                NombreMantenimiento = tfm._NombreManteNet.ToUpper();
                            }
                        }
                        tbt.NombreMantenimiento = NombreMantenimiento;
                        _BrowColumn[colName] = tbt;
                        ObtenerPropiedadesBrowser(tbt, btBrowserCol);
                    }
                    else
                    {
                        tlOk = false;
                    }
                }
            }
            catch (Exception e)
            {
                brinoria.db.DB.Registrar_Error(e);
            }
        }
        /// <summary>
        /// Writes the browsed code into the current cell. For a column registered with a
        /// btBrowAlbaranVenta, a blank _Codigo is rebuilt as SERIE followed by DOCUMENTO from
        /// _CodigosDiccionario, so "A" and "123" give "A123"; for other columns the code stays
        /// blank.
        /// </summary>
        private void btBrowserCol_Click(object sender, EventArgs e)
        {
            string tcCodigo = btBrowserCol._Codigo;
            if (string.IsNullOrWhiteSpace(tcCodigo))
            {
                DataGridViewColumn t = null;
                if (_Grid.CurrentCell != null)
                {
                    t = _Grid.CurrentCell.OwningColumn;
                }
                if (!object.Equals(t, null))
                {
                    if (_BrowColumn.ContainsKey(t.Name))
                    {
                        // Si és de Venta la columna
                        if (_BrowColumn[t.Name].GetType().ToString() == "brinoria.botones.btBrowAlbaranVenta")
                        {
                            tcCodigo = btBrowserCol._CodigosDiccionario["SERIE"].ToString() + btBrowserCol._CodigosDiccionario["DOCUMENTO"].ToString();
                        }
                        else
                        {
                            tcCodigo = btBrowserCol._Codigo;
                        }
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(tcCodigo))
            {
                // The value is written inside BeginEdit/EndEdit and read back afterwards, so
                // tcCodigo holds what the cell actually stores.
                grManteGrid.BeginEdit(true);
                _Grid.CurrentCell.Value = tcCodigo;
                tcCodigo = Convert.ToString(_Grid.CurrentCell.Value);
                grManteGrid.EndEdit();
            }

            // Condició per no treballar amb una fila completament buida
            if (!string.IsNullOrWhiteSpace(tcCodigo))
            {
                // ProcessEnterKey runs only when a code was written, so an empty browse result
                // does not advance the row.
                ProcessEnterKey(true);
            }
            _Grid.Focus();
            _Grid.Refresh();
        }

        private void btManteCol_Click(object sender, EventArgs e)
        {
            _Grid.Focus();
        }

        /// <summary>
        /// Seeds the maintenance button's code from the current cell's text each time the button
        /// receives focus.
        /// </summary>
        private void btManteCol_Enter(object sender, EventArgs e)
        {
            if (_Grid.CurrentCell != null)
            {
                btManteCol._Codigo = Convert.ToString(_Grid.CurrentCell.Value);
            }
        }

        /// <summary>
        /// Each column button is shown only when _MostrarBrowMante is set and at least one
        /// registered column exists in the grid and is visible; registered names missing from the
        /// grid are ignored.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            bool tlGlifoMostrar = false;

            base.OnVisibleChanged(e);

            if (!_MostrarBrowMante)
            {
                btBrowserCol.Visible = false;
                btManteCol.Visible = false;
            }
            else
            {
                #region Bucle per veure si el BrowBolumn està en alguna de les columnes amb visibilitat activa
                if (_BrowColumn.Count > 0)
                {                    
                    foreach(KeyValuePair<string, object> dicBrowColumn in _BrowColumn){
                        if (_Grid.Columns.Contains(dicBrowColumn.Key) && _Grid.Columns[dicBrowColumn.Key].Visible)
                        {
                            tlGlifoMostrar = true;
                            break;
                        }
                    }
                }
                btBrowserCol.Visible = tlGlifoMostrar;
                #endregion
                #region Bucle per veure si el ManteColumn està en alguna de les columnes amb visibilitat activa
                tlGlifoMostrar = false;
                if (_ManteColumn.Count > 0)
                {
                    foreach (KeyValuePair<string, object> dicMateColumn in _ManteColumn)
                    {
                        if (_Grid.Columns.Contains(dicMateColumn.Key) && _Grid.Columns[dicMateColumn.Key].Visible)
                        {
                            tlGlifoMostrar = true;
                            break;
                        }
                    }
                }
                btManteCol.Visible = tlGlifoMostrar; 
                #endregion
            }
            

            // The additional-buttons panel is refreshed on every visibility change, whatever the
            // branch above.
            _AddBotonesAdicionales(new List<string>{""});
            ewPanelBotonesAdicionales.Visible = this._MostrarBotonesAdicionales;
        }

        /// <summary>
        /// Acts only at run time while visible and with Añadir, Borrar and Insertar all hidden.
        /// With no browse or maintenance columns, it moves the grid up to the button row and
        /// lengthens it by the button height plus 4. Example: top 32 and height 204, with btAnadir
        /// at top 4 and height 25, become top 4 and height 233.
        /// </summary>
        private void ChangeLocationGrid()
        {
            if (brinoria.@global.EW_GLOBAL._EsEjecutable && this.Visible) {
                if (!_Anadir_Visible && !_Borrar_Visible && !_Insertar_Visible)
                {
                    if (!_MostrarBrowMante || //Si no esta activado el mostar los Browses y Mantes
                        (_BrowColumn.Count == 0 && _ManteColumn.Count == 0) //o Si no hay ningun add a ningun browser ni mantenimientro
                        )
                    {
                        btBrowserCol.Visible = false;
                        btManteCol.Visible = false;
                        int ltAnadirTop = btAnadir.Top;
                        // Returning once the grid is already up stops it from growing again on
                        // every call; this also skips SituarBotonesBrowMante.
                        if (grManteGrid.Top == ltAnadirTop) {
                            return;
                        }
                        int ltGridTop = grManteGrid.Height + btAnadir.Height + 4;
                        if (grManteGrid.Top != ltAnadirTop) {
                            grManteGrid.Top = ltAnadirTop;
                        }
                        if (grManteGrid.Height != ltGridTop) {
                            grManteGrid.Height = ltGridTop;
                        }
                    }
                    else
                    {
                        if (_BrowColumn.Count > 0)
                        {
                            btBrowserCol.Visible = _MostrarBrowMante;
                        }
                        if (_ManteColumn.Count > 0)
                        {
                            btManteCol.Visible = _MostrarBrowMante;
                        }
                    }
                    SituarBotonesBrowMante();
                }
            }
        }

        /// <summary>
        /// An empty grid passes focus on to the Añadir button.
        /// </summary>
        private void grManteGrid_Enter(object sender, EventArgs e)
        {
            if (grManteGrid.Rows.Count == 0)
            {
                btAnadir.Focus();
            }
        }

        /// <summary>
        /// Creates _LineaOrdenable only once, the first time the current row's bound item
        /// implements ILineaOrdenable; it is not recreated while non-null.
        /// </summary>
        private void grManteGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (_LineaOrdenable == null &&
                grManteGrid.CurrentRow != null &&
                grManteGrid.CurrentRow.DataBoundItem is brinoria.interficies.ILineaOrdenable) 
            {
                _LineaOrdenable = new LineaOrdenable(this);
            }
        }

        /// <summary>
        /// Event subscriptions are cancelled before _LineaOrdenable is disposed, and the field is
        /// cleared before the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelarSuscripcionEventos();
                _LineaOrdenable?.Dispose();
                _LineaOrdenable = null;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Lays out the button row at y=4 and the grid at y=32. The grid has AllowUserToAddRows and
        /// AllowUserToDeleteRows off, so the user cannot add or delete rows directly in it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Mantegrid));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.toolTipTxtCodLabel = new System.Windows.Forms.ToolTip(this.components);
            this.btManteCol = new brinoria.botones.btMante();
            this.btBrowserCol = new brinoria.botones.btBrowser();
            this.btAnadir = new ewbutton();
            this.btBorrar = new ewbutton();
            this.btInsertar = new ewbutton();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.ewPanelBotonesAdicionales = new ewpanel();
            this.ewFlowLayoutPanelBotonesAdicionales = new ewFlowLayoutPanel();
            this.grManteGrid = new ewgrid();
            this.ewRecuadro1 = new ewRecuadro();
            this.ewPanelBotonesAdicionales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grManteGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipTxtCodLabel
            // 
            // 
            // btManteCol
            // 
            this.btManteCol._Codigo = null;
            this.btManteCol._CrearNuevoCodigo = false;
            this.btManteCol._Form = null;
            this.btManteCol._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteCol._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteCol._ShowDialog = false;
            this.btManteCol._Tooltip = "";
            this.btManteCol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteCol.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btManteCol.Image = ((System.Drawing.Image)(resources.GetObject("btManteCol.Image")));
            this.btManteCol.Location = new System.Drawing.Point(187, 4);
            this.btManteCol.Name = "btManteCol";
            this.btManteCol.Size = new System.Drawing.Size(25, 25);
            this.btManteCol.TabIndex = 7;
            this.btManteCol.UseVisualStyleBackColor = true;
            this.btManteCol.Click += new System.EventHandler(this.btManteCol_Click);
            this.btManteCol.Enter += new System.EventHandler(this.btManteCol_Enter);
            // 
            // btBrowserCol
            // 
            this.btBrowserCol._Campo_Predet = null;
            this.btBrowserCol._Campos = null;
            this.btBrowserCol._Campos_No_Visibles = null;
            this.btBrowserCol._Clave = null;
            this.btBrowserCol._Codigo = null;
            this.btBrowserCol._Condicion = null;
            this.btBrowserCol._DataBase = null;
            this.btBrowserCol._GroupBy = null;
            this.btBrowserCol._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowserCol._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowserCol._Tabla = null;
            this.btBrowserCol._Titulo = null;
            this.btBrowserCol._Titulos_Campos = null;
            this.btBrowserCol._Tooltip = "";
            this.btBrowserCol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowserCol.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowserCol.Image = ((System.Drawing.Image)(resources.GetObject("btBrowserCol.Image")));
            this.btBrowserCol.Location = new System.Drawing.Point(161, 4);
            this.btBrowserCol.Name = "btBrowserCol";
            this.btBrowserCol.NombreMantenimiento = "";
            this.btBrowserCol.Size = new System.Drawing.Size(25, 25);
            this.btBrowserCol.TabIndex = 6;
            this.btBrowserCol.UseVisualStyleBackColor = true;
            this.btBrowserCol.Click += new System.EventHandler(this.btBrowserCol_Click);
            // 
            // btAnadir
            // 
            this.btAnadir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAnadir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAnadir._Tooltip = "";
            this.btAnadir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAnadir.Location = new System.Drawing.Point(4, 4);
            this.btAnadir.Name = "btAnadir";
            this.btAnadir.Size = new System.Drawing.Size(75, 25);
            this.btAnadir.TabIndex = 2;
            this.btAnadir.Text = "&Añadir";
            this.btAnadir.UseVisualStyleBackColor = true;
            this.btAnadir.Click += new System.EventHandler(this.btAnadir_Click);
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar._Tooltip = "";
            this.btBorrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBorrar.Location = new System.Drawing.Point(79, 4);
            this.btBorrar.Name = "btBorrar";
            this.btBorrar.Size = new System.Drawing.Size(75, 25);
            this.btBorrar.TabIndex = 3;
            this.btBorrar.Text = "&Borrar";
            this.btBorrar.UseVisualStyleBackColor = true;
            this.btBorrar.Click += new System.EventHandler(this.btBorrar_Click);
            // 
            // btInsertar
            // 
            this.btInsertar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btInsertar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btInsertar._Tooltip = "";
            this.btInsertar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btInsertar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btInsertar.Location = new System.Drawing.Point(374, 4);
            this.btInsertar.Name = "btInsertar";
            this.btInsertar.Size = new System.Drawing.Size(75, 25);
            this.btInsertar.TabIndex = 9;
            this.btInsertar.Text = "&Insertar";
            this.btInsertar.UseVisualStyleBackColor = true;
            this.btInsertar.Visible = false;
            this.btInsertar.Click += new System.EventHandler(this.btInsertar_Click);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(448, 33);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 202);
            this.vScrollBar1.TabIndex = 5;
            this.vScrollBar1.Visible = false;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(5, 235);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(443, 17);
            this.hScrollBar1.TabIndex = 4;
            this.hScrollBar1.Visible = false;
            // 
            // ewPanelBotonesAdicionales
            // 
            this.ewPanelBotonesAdicionales.AutoSize = true;
            this.ewPanelBotonesAdicionales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelBotonesAdicionales.Controls.Add(this.ewFlowLayoutPanelBotonesAdicionales);
            this.ewPanelBotonesAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBotonesAdicionales.Location = new System.Drawing.Point(155, 4);
            this.ewPanelBotonesAdicionales.Name = "ewPanelBotonesAdicionales";
            this.ewPanelBotonesAdicionales.Size = new System.Drawing.Size(3, 3);
            this.ewPanelBotonesAdicionales.TabIndex = 0;
            // 
            // ewFlowLayoutPanelBotonesAdicionales
            // 
            this.ewFlowLayoutPanelBotonesAdicionales.AutoSize = true;            
            this.ewFlowLayoutPanelBotonesAdicionales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelBotonesAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFlowLayoutPanelBotonesAdicionales.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanelBotonesAdicionales.Name = "ewFlowLayoutPanelBotonesAdicionales";
            this.ewFlowLayoutPanelBotonesAdicionales.Size = new System.Drawing.Size(0, 0);
            this.ewFlowLayoutPanelBotonesAdicionales.TabIndex = 0;
            // 
            // grManteGrid
            // 
            this.grManteGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.grManteGrid._ewHScrollBar = this.hScrollBar1;
            this.grManteGrid._ewVScrollBar = this.vScrollBar1;
            this.grManteGrid._FiltrarPorColumna = false;
            this.grManteGrid.AllowUserToAddRows = false;
            this.grManteGrid.AllowUserToDeleteRows = false;
            this.grManteGrid.AllowUserToOrderColumns = true;
            this.grManteGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grManteGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grManteGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grManteGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grManteGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.grManteGrid.EnableHeadersVisualStyles = false;
            this.grManteGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.grManteGrid.Location = new System.Drawing.Point(4, 32);
            this.grManteGrid.MultiSelect = false;
            this.grManteGrid.Name = "grManteGrid";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grManteGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grManteGrid.RowHeadersVisible = false;
            this.grManteGrid.Size = new System.Drawing.Size(445, 204);
            this.grManteGrid.TabIndex = 1;
            this.grManteGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grManteGrid_CellClick);
            this.grManteGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grManteGrid_CellContentClick);
            this.grManteGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grManteGrid_CellFormatting);
            this.grManteGrid.CurrentCellChanged += new System.EventHandler(this.grManteGrid_CurrentCellChanged);
            this.grManteGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grManteGrid_DataBindingComplete);
            this.grManteGrid.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grManteGrid_RowPrePaint);
            this.grManteGrid.Enter += new System.EventHandler(this.grManteGrid_Enter);
            this.grManteGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grManteGrid_KeyDown);
            this.grManteGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grManteGrid_KeyPress);
            this.grManteGrid.Resize += new System.EventHandler(this.grManteGrid_Resize);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadro1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ewRecuadro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(0, -8);
            this.ewRecuadro1.Margin = new System.Windows.Forms.Padding(5);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(452, 247);
            this.ewRecuadro1.TabIndex = 4;
            this.ewRecuadro1.TabStop = false;
            // 
            // Mantegrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btAnadir);
            this.Controls.Add(this.btBorrar);
            this.Controls.Add(this.btBrowserCol);
            this.Controls.Add(this.btManteCol);
            this.Controls.Add(this.btInsertar);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.ewPanelBotonesAdicionales);
            this.Controls.Add(this.grManteGrid);
            this.Controls.Add(this.ewRecuadro1);
            this.Name = "Mantegrid";
            this.Size = new System.Drawing.Size(452, 239);
            this.Resize += new System.EventHandler(this.Mantegrid_Resize);
            this.ewPanelBotonesAdicionales.ResumeLayout(false);
            this.ewPanelBotonesAdicionales.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grManteGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Date column whose cell template is CalendarCell; its underscore properties only store
        /// values in backing fields.
        /// </summary>
        [ToolboxBitmap(typeof(System.Windows.Forms.DateTimePicker))]       
        public class CalendarColumn : DataGridViewColumn, brinoria.interficies.IDataGridViewColumn
        {
            bool _bNoParar;
            bool _bNoMover;
            bool _bReadOnly;

            Image _oColumnHeaderImage;
            HorizontalAlignment _oColumnHeaderImageAlign;

            private SortOrder showGlifoOrder;

            Mantegrid._classCondicion _dCondicion = new Mantegrid._classCondicion();
            public List<Mantegrid._classCondicion> _Condicion = new List<Mantegrid._classCondicion>();

            /// <summary>
            /// Filtering is on by default.
            /// </summary>
            bool _bFilTrar = true;

            public CalendarColumn() : base(new CalendarCell())
            {
            }

            public bool _NoParar
            {
                get { return _bNoParar; }
                set { _bNoParar = value; }
            }
            public bool _NoMover
            {
                get { return _bNoMover; }
                set { _bNoMover = value; }
            }
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public bool _ReadOnly
            {
                get { return _bReadOnly; }
                set { _bReadOnly = value; }
            }
            public Image _ColumnHeaderImage
            {
                get { return _oColumnHeaderImage; }
                set { _oColumnHeaderImage = value; }
            }
            public HorizontalAlignment _ColumnHeaderImageAlign
            {
                get { return _oColumnHeaderImageAlign; }
                set { _oColumnHeaderImageAlign = value; }
            }

            public System.Windows.Forms.SortOrder _ShowGlifoOrder
            {
                get { return showGlifoOrder; }
                set { showGlifoOrder = value; }
            }
            public bool _Filtrar
            {
                get { return _bFilTrar; }
                set
                {
                    _bFilTrar = value;
                }
            }

            public override DataGridViewCell CellTemplate
            {
                get { return base.CellTemplate; }
                set
                {
                    // Null is accepted; any other template whose type CalendarCell cannot be
                    // assigned to throws InvalidCastException.
                    if (value != null && !value.GetType().IsAssignableFrom(typeof(CalendarCell)))
                    {
                        throw new InvalidCastException("Must be a CalendarCell");
                    }
                    base.CellTemplate = value;
                }
            }
        }

        /// <summary>
        /// Text cell shown with the "d" short-date format and edited through
        /// CalendarEditingControl, with DateTime as its value type.
        /// </summary>
        public class CalendarCell : DataGridViewTextBoxCell
        {
            public delegate void _Data_a_Null_Handler(ref DateTime tdData);
            public event _Data_a_Null_Handler Event_Data_a_Null;

            public CalendarCell()
            {
                
                this.Style.Format = "d";
            }

            /// <summary>
            /// Loads the cell value into the picker. Null or DBNull starts from a default DateTime
            /// that Event_Data_a_Null may replace. A DateTime is used as is. A nonblank string goes
            /// through DateTime.Parse, which follows the current culture and throws on bad text. A
            /// blank string leaves the picker unchanged, and any other type throws.
            /// </summary>
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                CalendarEditingControl ctl = this.DataGridView.EditingControl as CalendarEditingControl;

                if (this.Value == null || this.Value == DBNull.Value)
                {
                    DateTime ldData = new DateTime();
                    if (Event_Data_a_Null != null)
                    {
                        Event_Data_a_Null(ref ldData);
                    }
                    // A date outside the picker's MinDate..MaxDate is not applied, so the picker
                    // keeps its previous value.
                    if (ctl.MinDate <= ldData && ctl.MaxDate >= ldData)
                    {
                        ctl.Value = ldData;
                    }
                }
                else if (this.Value is DateTime)
                {
                    //aquí es modificarà el control de edició que es mostrarà quan s'editi a la llista, però no el sistema de validació!
                    ctl.Value = (DateTime)this.Value;
                }
                else if (this.Value is string)
                {
                    if (!string.IsNullOrWhiteSpace((string)this.Value))
                    {
                        ctl.Value = DateTime.Parse((string)this.Value);
                    }
                }
                else
                {
                    throw new InvalidCastException();
                }
            }

            public override Type EditType
            {
                get { return typeof(CalendarEditingControl); }
            }

            public override Type ValueType
            {
                get { return typeof(DateTime); }
            }

            /// <summary>
            /// Read on each new row, so each new row gets the time at that moment.
            /// </summary>
            public override object DefaultNewRowValue
            {
                //sets the date on a new row to now
                get { return System.DateTime.Now; }
            }
        }

        public partial class CalendarEditingControl : ewdatetimebase, IDataGridViewEditingControl
        {
            private DataGridView dataGridView;
            /// <summary>
            /// Starts false, so a freshly created editor reports no pending change.
            /// </summary>
            private bool valueChanged = false;
            private int rowIndex;

            /// <summary>
            /// Short format, with the inner text box's focus and error border styles turned off and
            /// AllowsFormatEmpty set.
            /// </summary>
            public CalendarEditingControl()
            {
                this.Format = System.Windows.Forms.DateTimePickerFormat.Short;
                this._oewtxtbox._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
                this._oewtxtbox._PropiedadesDeEstilos._AplicaEstiloBordesError = false;
                this.AllowsFormatEmpty = true;
            }
        }
        
    }
}
