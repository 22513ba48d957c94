/*
 * Shows the branches linked to one configuration as a checkable grid and lets the user mark which
 * ones are selected. GetData joins each branch with its configuration row, optionally narrows the
 * result to a single branch code, clears the mark on inactive branches, and binds a copy of the
 * result through the public _dt field. _Grid_Editable switches between a read-only grid and one
 * where only the first column can be edited. In edit mode, the header checkbox and the cell
 * handlers keep inactive branches from being marked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace gardenix.offline.Visual.UserControls
{
    public class GridSeleccion : UserControl
    {
        /// <summary>
        /// GetData clears this table and then replaces it, so a caller still holding the previous
        /// reference sees that table emptied.
        /// </summary>
        public DataTable _dt = new DataTable();
        private string _cCaption = String.Empty;
        public GridSeleccion()
        {
            
            InitializeComponent();
        }
        public string _Caption
        {
            get { return _cCaption; }
            // Setting the caption also updates the title panel, so the two always match.
            set
            {
                _cCaption = value;
                ewPanelTitulo._Titulo = value;
            }
        }
        public DataTable GetData(int IdConf)
        {

            DataTable dtSuc = new DataTable();
            // LICENCIA becomes 1 when the stored licence is not empty and 0 otherwise; the
            // "configurada" checkbox column shows this value.
            string cSQL = 
                " SELECT b.valor AS sel, a.codigo AS CODIGO, a.nombre AS NOMBRE, a.ACTIVA AS ACTIVA,  IIF(A.LICENCIA <> '',1,0) AS LICENCIA, a.CARGAINI AS CARGAINI,  a.ULTFECENV AS ULTFECENV, a.ULTFECREC AS ULTFECREC " +
                " FROM " + brinoria.db.DB.SQLDatabase("OFFLINE", "SUCURSALES") + " A " +
                " INNER JOIN " + brinoria.db.DB.SQLDatabase("OFFLINE", "SUCURCONF") + " B ON A.CODIGO = B.SUCURSAL " +
                " AND B.IDCONF = " + brinoria.db.DB.SQLString(IdConf);

            // The filter applies only when the TIPOOFFLINE variable, trimmed and upper-cased,
            // equals ".T.". Even then, a blank branch code leaves the query unfiltered.
            if (brinoria.db.DB.SQLValor("VARIABLES", "IDCONF = 0 AND VARIABLE", "TIPOOFFLINE", "VALOR", "OFFLINE").ToString().ToUpper().Trim() == ".T.")
            {
                string cCODIGO = brinoria.db.DB.SQLValor("VARIABLES", "IDCONF = 0 AND VARIABLE", "CODIGOSUCURSAL", "VALOR", "OFFLINE").ToString().TrimEnd();
                cSQL = cSQL + (!string.IsNullOrWhiteSpace(cCODIGO) ? " AND A.CODIGO = " + brinoria.db.DB.SQLString(cCODIGO) : "");
            }

            brinoria.db.DB.SQLExec(cSQL, ref dtSuc);

            // A row that arrives marked but inactive is unmarked. For example, sel=1 with
            // activa=false ends as sel=false, so an inactive branch never starts out selected.
            var rows = dtSuc.Select("sel = 1");
            if (rows != null && rows.Count() > 0)
            {
                foreach (var row in rows)
                {
                    if(!Convert.ToBoolean(row["activa"]))
                    {
                        row["sel"] = false;
                    }
                }
            }
            _dt.Clear();
            _dt = dtSuc.Copy();
            ewgrid.DataSource = _dt;
            return _dt;
        }
        /// <summary>
        /// Stops the read-only revert in checkBoxAll_CheckedChanged from handling its own
        /// CheckedChanged event a second time.
        /// </summary>
        private bool autochecked = false;
        
        private void ewgrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Each data error is cancelled here without showing any message.
            e.Cancel = true;


        }
        /// <summary>
        /// In edit mode, the header checkbox sets the mark on active rows only. In read-only mode,
        /// a click flips Checked back. That flip raises this handler again, which finds autochecked
        /// true and does nothing. The reset below then runs after both the inner and the outer
        /// call.
        /// </summary>
        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            if (!ewgrid.ReadOnly)
            {
                foreach (DataRow row in _dt.Rows)
                {
                    if (Convert.ToBoolean(row["activa"]))
                    {
                        row["sel"] = checkBoxAll.Checked;
                    }
                }
            }
            else
            {
                if (!autochecked)
                {
                    autochecked = true;
                    checkBoxAll.Checked = !checkBoxAll.Checked;
                }

            }
            autochecked = false;

        }
        private void ewgrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the Sel column, because InitializeComponent adds it first.
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                if (ewgrid._EditMode)
                {
                    // This only warns the user. CellEnter is what blocks the edit, by making the
                    // column read-only for inactive rows.
                    if (!Convert.ToBoolean(ewgrid.CurrentRow.Cells["activa"].Value))
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("La sucursal no está activa y no se puede seleccionar.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                    }
                }
            }
        }

        private void ewgrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                // Locks the column first and unlocks it only for an active row, so each time the
                // focus enters column 0 the lock is decided again for the current row. The setting
                // applies to the whole column.
                ewgrid.Columns[e.ColumnIndex].ReadOnly = true;
                if (Convert.ToBoolean(ewgrid.CurrentRow.Cells["activa"].Value))
                {
                    ewgrid.Columns[e.ColumnIndex].ReadOnly = false;
                }
            }
        }
        /// <summary>
        /// Every column except column 0 is always read-only. Column 0 becomes editable exactly when
        /// lValor is true.
        /// </summary>
        public void _Grid_Editable(bool lValor)
        {
            ewgrid._EditMode = lValor;

            ewgrid.ReadOnly = !lValor;
            for (int i = 0; i < ewgrid.Columns.Count; i++)
            {
                ewgrid.Columns[i].ReadOnly = true;
                if (i == 0)
                    ewgrid.Columns[i].ReadOnly = !lValor;
            }
        }

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        private brinoria.objetos.ewgrid ewgrid;
        private System.Windows.Forms.CheckBox checkBoxAll;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Sel;
        private System.Windows.Forms.DataGridViewTextBoxColumn codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombre;
        private System.Windows.Forms.DataGridViewCheckBoxColumn activa;
        private System.Windows.Forms.DataGridViewCheckBoxColumn configurada;
        private System.Windows.Forms.DataGridViewTextBoxColumn enviocargainicial;
        private System.Windows.Forms.DataGridViewTextBoxColumn ultimoenvio;
        private System.Windows.Forms.DataGridViewTextBoxColumn ultimarecepcion;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order matters, because the handlers address Sel as index 0. checkBoxAll is
        /// placed inside the grid, over the Sel header.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgrid = new brinoria.objetos.ewgrid();
            this.Sel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.activa = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.configurada = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.enviocargainicial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ultimoenvio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ultimarecepcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.ewPanelTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid)).BeginInit();
            this.ewgrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Panel.AllowDrop = true;
            this.ewPanelTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new System.Drawing.Size(762, 42);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Sucursales a las que se enviará carga inicial";
            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(762, 42);
            this.ewPanelTitulo.TabIndex = 0;
            // 
            // ewgrid
            // 
            this.ewgrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgrid._DescripcionOpcional = null;
            this.ewgrid._EditMode = false;
            this.ewgrid._EsOpcionalConfigUser = false;
            this.ewgrid._PermitirConfigUser = true;
            this.ewgrid._UsuarioPermiteConfigUser = false;
            this.ewgrid.AllowUserToAddRows = false;
            this.ewgrid.AllowUserToDeleteRows = false;
            this.ewgrid.AllowUserToResizeColumns = false;
            this.ewgrid.AllowUserToResizeRows = false;
            this.ewgrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sel,
            this.codigo,
            this.nombre,
            this.activa,
            this.configurada,
            this.enviocargainicial,
            this.ultimoenvio,
            this.ultimarecepcion});
            this.ewgrid.Controls.Add(this.checkBoxAll);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid.EnableHeadersVisualStyles = false;
            this.ewgrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid.Location = new System.Drawing.Point(0, 43);
            this.ewgrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ewgrid.Name = "ewgrid";
            this.ewgrid.RowHeadersVisible = false;
            this.ewgrid.Size = new System.Drawing.Size(743, 246);
            this.ewgrid.TabIndex = 1;
            this.ewgrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgrid_CellContentClick);
            this.ewgrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgrid_CellEnter);
            this.ewgrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ewgrid_DataError);
            // 
            // Sel
            // 
            this.Sel.DataPropertyName = "SEL";
            this.Sel.Frozen = true;
            this.Sel.HeaderText = "";
            this.Sel.Name = "Sel";
            this.Sel.Width = 40;
            // 
            // codigo
            // 
            this.codigo.DataPropertyName = "CODIGO";
            this.codigo.HeaderText = "Código";
            this.codigo.Name = "codigo";
            this.codigo.ReadOnly = true;
            this.codigo.Width = 55;
            // 
            // nombre
            // 
            this.nombre.DataPropertyName = "NOMBRE";
            this.nombre.HeaderText = "Nombre";
            this.nombre.Name = "nombre";
            this.nombre.ReadOnly = true;
            this.nombre.Width = 165;
            // 
            // activa
            // 
            this.activa.DataPropertyName = "ACTIVA";
            this.activa.HeaderText = "Activa";
            this.activa.Name = "activa";
            this.activa.ReadOnly = true;
            this.activa.Width = 50;
            // 
            // configurada
            // 
            this.configurada.DataPropertyName = "LICENCIA";
            this.configurada.HeaderText = "Configurada";
            this.configurada.Name = "configurada";
            this.configurada.ReadOnly = true;
            this.configurada.Width = 85;
            // 
            // enviocargainicial
            // 
            this.enviocargainicial.DataPropertyName = "CARGAINI";
            this.enviocargainicial.HeaderText = "Envío carga inicial";
            this.enviocargainicial.Name = "enviocargainicial";
            this.enviocargainicial.ReadOnly = true;
            this.enviocargainicial.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.enviocargainicial.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.enviocargainicial.Width = 120;
            // 
            // ultimoenvio
            // 
            this.ultimoenvio.DataPropertyName = "ULTFECENV";
            this.ultimoenvio.HeaderText = "Último envío";
            this.ultimoenvio.Name = "ultimoenvio";
            this.ultimoenvio.ReadOnly = true;
            this.ultimoenvio.Width = 110;
            // 
            // ultimarecepcion
            // 
            this.ultimarecepcion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ultimarecepcion.DataPropertyName = "ULTFECREC";
            this.ultimarecepcion.HeaderText = "Última recepción";
            this.ultimarecepcion.Name = "ultimarecepcion";
            this.ultimarecepcion.ReadOnly = true;
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.BackColor = System.Drawing.Color.FromArgb(81, 83, 84);
            this.checkBoxAll.Location = new System.Drawing.Point(14, 14);
            this.checkBoxAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(15, 14);
            this.checkBoxAll.TabIndex = 2;
            this.checkBoxAll.UseVisualStyleBackColor = false;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
            // 
            // GridSeleccion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewgrid);
            this.Controls.Add(this.ewPanelTitulo);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "GridSeleccion";
            this.Size = new System.Drawing.Size(762, 293);
            this.ewPanelTitulo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid)).EndInit();
            this.ewgrid.ResumeLayout(false);
            this.ewgrid.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
