/*
 * Shows a dialog that lists accounting entries from a caller's DataTable, one grid row per entry
 * number, and lets the user tick which ones to delete. The _Asientos property groups the table's
 * rows by NUMERO into RowAsi items on first read and caches them. OnLoad then builds the grid
 * columns, binds the grid to that list and wires the change events. Ticking a box commits the edit
 * at once, so the bound _Sel flag and the count label stay in step. On Eliminar, each entry's flag
 * is copied into the SEL column of every source row it groups, and an Abort result keeps the form
 * open.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.formul.Forms;
namespace brinoria.contabilidad
{
    public class frmSeleccionAsientosEliminar : FormDialog
    {
        /// <summary>
        /// Only a reference to the caller's table is kept. The SEL values written on accept
        /// therefore land in the caller's own DataRow objects.
        /// </summary>
        public frmSeleccionAsientosEliminar(ref System.Data.DataTable toDtAsientos)
        {
            InitializeComponent();

            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;

            _oDtAsientos = toDtAsientos;
            _Pantalla = "SELREMASI";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _ConfigurarGrid();
        }

        /// <summary>
        /// The tick column is added first, so it gets column index 0, which
        /// Ewgriddetalle_CellValueChanged relies on; DisplayIndex only sets the visual order. The
        /// change handlers are hooked after the grid is bound and the label is first filled.
        /// </summary>
        private void _ConfigurarGrid()
        {
            using (objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn oCheck = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                oCheck._SelectionColumn = true;
                if (_oDtAsientos.Rows.Count > 0)
                {
                    oCheck.Tag = "unchecked";
                }

                oCheck._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Center;
                oCheck.Name = "SEL";
                oCheck.DataPropertyName = "_Sel";
                oCheck.HeaderText = "";
                oCheck.ToolTipText = "Seleccionar asientos";
                oCheck.MinimumWidth = 60;
                oCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                oCheck.ValueType = typeof(bool);
                oCheck._NoParar = true;
                oCheck.ReadOnly = false;
                oCheck.DisplayIndex = 1;
                ewgriddetalle.Columns.Add(oCheck);
            }

            using (objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oNUMERO = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oNUMERO.Name = "NUMERO";
                oNUMERO.DataPropertyName = "_Numero";
                oNUMERO.HeaderText = "Asiento";
                oNUMERO.ToolTipText = "Número del asiento";
                oNUMERO.MinimumWidth = 80;
                oNUMERO.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                oNUMERO.ValueType = typeof(string);
                oNUMERO._NoParar = true;
                oNUMERO.ReadOnly = true;
                oNUMERO.DisplayIndex = 2;
                ewgriddetalle.Columns.Add(oNUMERO);
            }

            using (objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oFECHA = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oFECHA.Name = "FECHA";
                oFECHA.DataPropertyName = "_Fecha";
                oFECHA.HeaderText = "Fecha";
                oFECHA.ToolTipText = "Fecha del asiento";
                oFECHA.MinimumWidth = 80;
                oFECHA.ValueType = typeof(string);
                oFECHA._NoParar = true;
                oFECHA.ReadOnly = true;
                oFECHA.DisplayIndex = 3;
                ewgriddetalle.Columns.Add(oFECHA);
            }

            using (objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oDIVISA = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oDIVISA.Name = "DIVISA";
                oDIVISA.DataPropertyName = "_Divisa";
                oDIVISA.HeaderText = "Divisa";
                oDIVISA.ToolTipText = "Nombre de la divisa";
                oDIVISA.MinimumWidth = 80;
                oDIVISA.ValueType = typeof(string);
                oDIVISA._NoParar = true;
                oDIVISA.ReadOnly = true;
                oDIVISA.DisplayIndex = 4;
                ewgriddetalle.Columns.Add(oDIVISA);
            }

            using (objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oDEBE = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oDEBE.Name = "DEBE";
                oDEBE.DataPropertyName = "_Debe";
                oDEBE.HeaderText = "Debe";
                oDEBE.ToolTipText = "Debe";
                oDEBE.MinimumWidth = 100;
                // The amount columns use the mask held in _oMascaraImport as their .NET format
                // string. That field's initializer has already run by the time OnLoad calls this
                // method.
                oDEBE.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                oDEBE.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                oDEBE.ValueType = typeof(decimal);
                oDEBE._NoParar = true;
                oDEBE.ReadOnly = true;
                oDEBE.DisplayIndex = 5;

                ewgriddetalle.Columns.Add(oDEBE);
            }

            using (objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oHABER = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oHABER.Name = "HABER";
                oHABER.DataPropertyName = "_Haber";
                oHABER.HeaderText = "Haber";
                oHABER.ToolTipText = "Haber";
                oHABER.MinimumWidth = 100;
                oHABER.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                oHABER.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                oHABER.ValueType = typeof(decimal);
                oHABER._NoParar = true;
                oHABER.ReadOnly = true;
                oHABER.DisplayIndex = 6;
                ewgriddetalle.Columns.Add(oHABER);
            }

            using (objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oNumLineas = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oNumLineas.Name = "NUMLINEAS";
                oNumLineas.DataPropertyName = "_NumeroLineas";
                oNumLineas.HeaderText = "Número de líneas";
                oNumLineas.ToolTipText = "Número de líneas";
                oNumLineas.MinimumWidth = 140;
                oNumLineas.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                oNumLineas.ValueType = typeof(string);
                oNumLineas._NoParar = true;
                oNumLineas.ReadOnly = true;
                oNumLineas.DisplayIndex = 7;
                ewgriddetalle.Columns.Add(oNumLineas);
            }

            ewgriddetalle.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            // With auto-generation off, only the seven columns added above appear. RowAsi members
            // such as _Asi, _Ejercicio and _Rows get no column.
            ewgriddetalle.AutoGenerateColumns = false;
            ewgriddetalle.DataSource = _Asientos;

            _RefreshLabelAsientosEliminar();

            ewgriddetalle._Event_ToggleSeleccionCheck += new objetos.ewgrid._ToggleSeleccionCheck(Ewgriddetalle__Event_ToggleSeleccionCheck);
            ewgriddetalle.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(Ewgriddetalle_CellValueChanged);
            ewgriddetalle.CurrentCellDirtyStateChanged += new EventHandler(Ewgriddetalle_CurrentCellDirtyStateChanged);
        }

        /// <summary>
        /// A DataGridView checkbox change stays pending until the cell leaves edit mode. Committing
        /// on the dirty notification pushes the tick into the bound _Sel right away and raises
        /// CellValueChanged.
        /// </summary>
        void Ewgriddetalle_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            _Commit();
        }

        void Ewgriddetalle_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Column 0 is the SEL tick column, because it was the first one added. Edits in other
            // columns cannot change the count, so they skip the refresh.
            if (e.ColumnIndex == 0)
            {
                _RefreshLabelAsientosEliminar();
            }
        }

        /// <summary>
        /// Handles the grid's _Event_ToggleSeleccionCheck; tlEstado is not used. The pending edit
        /// is committed before counting so the label reflects the new ticks, and Refresh redraws
        /// the boxes.
        /// </summary>
        private void Ewgriddetalle__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            _Commit();

            _RefreshLabelAsientosEliminar();
            ewgriddetalle.Refresh();
        }

        /// <summary>
        /// Commits only when the current row or cell has a pending edit. Any exception from the
        /// commit is caught and discarded.
        /// </summary>
        private void _Commit()
        {
            try
            {
                if (ewgriddetalle.IsCurrentRowDirty || ewgriddetalle.IsCurrentCellDirty)
                {
                    ewgriddetalle.CommitEdit(System.Windows.Forms.DataGridViewDataErrorContexts.Commit);
                    ewgriddetalle.EndEdit();
                }
            }
            catch
            {
            }
        }

        private void _RefreshLabelAsientosEliminar()
        {
            // Counts ticked entries in the grouped list, not source lines. For example, ticking
            // entry 7, which has two lines, shows 1.
            ewLabelAientosAEliminar.Text = string.Format("Número de asientos a eliminar: {0}", System.Linq.Enumerable.Count(System.Linq.Enumerable.Where(_Asientos, f => f._Sel)));
        }

        /// <summary>
        /// One grid row per entry number. _Sel, _Numero, _Debe, _Haber, _Fecha and _Rows are filled
        /// when _Asientos groups the rows; the other properties are computed on each read.
        /// </summary>
        internal class RowAsi
        {
            public bool _Sel { get; set; }

            public int _Numero { get; set; }

            public decimal _Debe { get; set; }

            public decimal _Haber { get; set; }

            public string _Fecha { get; set; }

            public System.Collections.Generic.List<System.Data.DataRow> _Rows { get; set; }

            /// <summary>
            /// Nothing is stored here: every entry reports the value of brinoria.db.DB.Ejercicio_EW
            /// at the moment it is read.
            /// </summary>
            public string _Ejercicio 
            { 
                get 
                { 
                    return brinoria.db.DB.Ejercicio_EW; 
                } 
            }

            /// <summary>
            /// Only the first grouped row's ASI is read. Groups built by _Asientos always hold at
            /// least one row, so the empty branch applies only to a RowAsi built with an empty
            /// list.
            /// </summary>
            public string _Asi 
            { 
                get 
                {
                    if (_Rows.Count > 0)
                    {
                        return Convert.ToString(_Rows.First()["ASI"]);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            public int _NumeroLineas 
            { 
                get 
                { 
                    return _Rows.Count(); 
                } 
            }

            public string _Divisa 
            { 
                get 
                {
                    if (_Rows.Count > 0)
                    {
                        return Convert.ToString(_Rows.First()["NOMBRE_DIVISA"]);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
        }
        
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            // Abort is the value the accept handler sets to stop the dialog closing. Other results
            // are passed on to the base handler unchanged.
            if (DialogResult == System.Windows.Forms.DialogResult.Abort)
            {
                e.Cancel = true;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// count tallies source lines, not entries, and is only tested for being above zero. Every
        /// source row's SEL is overwritten, so unticked entries get false. With no entries at all,
        /// neither message shows and DialogResult is left as it was.
        /// </summary>
        private void btDocAceptar1_Click_1(object sender, EventArgs e)
        {
            int count = 0;

            foreach (RowAsi field in _Asientos)
            {
                foreach (System.Data.DataRow field1 in field._Rows)
                {
                    field1["SEL"] = field._Sel;

                    if (field._Sel)
                    {
                        count++;
                    }
                }
            }

            if (_Asientos.Count > 0)
            {
                if (count > 0)
                {
                    if (System.Windows.Forms.DialogResult.No == this._MessageBox("¿Está seguro de continuar con la eliminación de los asientos seleccionados?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.Cancel))
                    {
                        // Declining sets Abort, so OnFormClosing keeps the form open. The SEL
                        // values written above stay in the caller's rows.
                        DialogResult = System.Windows.Forms.DialogResult.Abort;
                    }
                }
                else
                {
                    this._MessageBox("No se han seleccionado asientos para su eliminación", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    // Abort keeps the dialog open after the warning so the user can tick entries.
                    DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
            }
        }

        private System.Collections.Generic.List<RowAsi> _oDtAsientosAgrupados;
        /// <summary>
        /// Built once on first read and cached. Rows added to the table after that are not picked
        /// up.
        /// </summary>
        private System.Collections.Generic.List<RowAsi> _Asientos
        {
            get
            {
                if (_oDtAsientosAgrupados == null)
                {
                    System.Collections.Generic.List<RowAsi> count;
                    // Example: rows with NUMERO 7, 7, 3, DEBE 100, 0, 50 and HABER 0, 100, 50 give
                    // two items ordered by number. The first is 3 with Debe 50, Haber 50 and one
                    // line; the second is 7 with Debe 100, Haber 100 and two lines. _Fecha is the
                    // greatest of the group's short date strings by string comparison. NUMERO,
                    // FECHA, DEBE and HABER must convert to int, DateTime and decimal, or the
                    // Convert calls throw.
                    count = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.GroupBy(_oDtAsientos.AsEnumerable(), (System.Data.DataRow loAsiento) => new
                    {
                        Numero = Convert.ToInt32(loAsiento["NUMERO"])
                    }), (g) => g.Key.Numero), (g) => new RowAsi() { _Sel = false, _Numero = g.Key.Numero, _Fecha = g.Max((System.Data.DataRow f) => Convert.ToDateTime(f["FECHA"]).ToShortDateString()), _Debe = g.Sum((System.Data.DataRow f) => Convert.ToDecimal(f["DEBE"])), _Haber = g.Sum((System.Data.DataRow f) => Convert.ToDecimal(f["HABER"])), _Rows = g.ToList() }));
                    _oDtAsientosAgrupados = count;
                }
                return _oDtAsientosAgrupados;
            }
        }

        /// <summary>
        /// Mask built from the wc_total entry of the global mask dictionary. It supplies the
        /// display format of the Debe and Haber columns.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara(global::brinoria.global.EW_GLOBAL._GetMascara(global::brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_total));

        /// <summary>
        /// Replaced by the caller's table in the constructor; the new empty table here is never
        /// read once the constructor has run.
        /// </summary>
        private System.Data.DataTable _oDtAsientos = new System.Data.DataTable();
        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionAsientosEliminar));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgriddetalle = new brinoria.objetos.ewgrid();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.btVerAsiento = new brinoria.objetos.ewbutton();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewLabelAientosAEliminar = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgriddetalle)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(633, 537);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(215, 177);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(508, 537);
            this.btDocAceptar1.TabIndex = 3;
            this.btDocAceptar1.Text = "&Eliminar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click_1);
            // 
            // ewgriddetalle
            // 
            this.ewgriddetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgriddetalle._FiltrarPorColumna = false;
            this.ewgriddetalle.AllowUserToAddRows = false;
            this.ewgriddetalle.AllowUserToDeleteRows = false;
            this.ewgriddetalle.AllowUserToResizeColumns = false;
            this.ewgriddetalle.AllowUserToResizeRows = false;
            this.ewgriddetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgriddetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgriddetalle.DefaultCellStyle = dataGridViewCellStyle4;
            this.ewgriddetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgriddetalle.EnableHeadersVisualStyles = false;
            this.ewgriddetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgriddetalle.Location = new System.Drawing.Point(10, 10);
            this.ewgriddetalle.Name = "ewgriddetalle";
            this.ewgriddetalle.RowHeadersVisible = false;
            this.ewgriddetalle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgriddetalle.Size = new System.Drawing.Size(747, 441);
            this.ewgriddetalle.TabIndex = 2;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(767, 589);
            this.ewtablelayoutpanel1.TabIndex = 80;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewLabelAientosAEliminar);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 489);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(767, 40);
            this.ewpanel3.TabIndex = 6;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.btVerAsiento);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 529);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(767, 60);
            this.ewpanel2.TabIndex = 3;
            // 
            // btVerAsiento
            // 
            this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerAsiento._Tooltip = "";
            this.btVerAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerAsiento.Location = new System.Drawing.Point(9, 10);
            this.btVerAsiento.Name = "btVerAsiento";
            this.btVerAsiento.Size = new System.Drawing.Size(120, 44);
            this.btVerAsiento.TabIndex = 2;
            this.btVerAsiento.Text = "Ver asiento";
            this.btVerAsiento.UseVisualStyleBackColor = true;
            this.btVerAsiento.Click += new System.EventHandler(this.btVerAsiento_Click);
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(767, 28);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Asientos a eliminar";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(767, 28);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanel1.Controls.Add(this.ewgriddetalle);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 28);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel1.Size = new System.Drawing.Size(767, 461);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewLabelAientosAEliminar
            // 
            this.ewLabelAientosAEliminar.AutoSize = true;
            this.ewLabelAientosAEliminar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelAientosAEliminar.Location = new System.Drawing.Point(12, 12);
            this.ewLabelAientosAEliminar.Name = "ewLabelAientosAEliminar";
            this.ewLabelAientosAEliminar.Size = new System.Drawing.Size(191, 17);
            this.ewLabelAientosAEliminar.TabIndex = 0;
            this.ewLabelAientosAEliminar.Text = "Número de asientos a eliminar:";
            // 
            // frmSeleccionAsientosEliminar
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 589);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(783, 508);
            this.Name = "frmSeleccionAsientosEliminar";
            this.Text = "Seleccione los asientos a eliminar";
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgriddetalle)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Bound to _Asientos. Its columns come from _ConfigurarGrid, not from InitializeComponent.
        /// </summary>
        private brinoria.objetos.ewgrid ewgriddetalle;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewbutton btVerAsiento;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewlabel ewLabelAientosAEliminar;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Opens the entry behind the first selected grid row through NavegarAsientoOp, passing the
        /// current exercise and the ASI of that entry's first line. Nothing happens when no row is
        /// selected.
        /// </summary>
        private void btVerAsiento_Click(object sender, EventArgs e)
        {
            if (ewgriddetalle.SelectedRows.Count > 0)
            {
                RowAsi oRowAsi = ((RowAsi)(ewgriddetalle.SelectedRows[0].DataBoundItem));
                global::brinoria.contabilidad.Clases.NavegarAsientoOp oNavegarAsiento = new global::brinoria.contabilidad.Clases.NavegarAsientoOp(oRowAsi._Ejercicio, oRowAsi._Asi);
                oNavegarAsiento._Execute();
            }
        }
    }
}
