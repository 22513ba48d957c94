/*
 * Dialog that lists lots with their expiry dates, lets the user edit only the date, and on accept
 * writes back each row whose date changed. The caller fills the public _Dades table before the
 * form loads, and the Load handler builds the columns and binds them to it by name. Four grid
 * handlers, attached only outside design mode, share _lCaducidadValidado and _dOldCaducidadVal to
 * roll back a date edit that ends without validation.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul;
using brinoria.lote.Clases;
using brinoria.objetos;

namespace brinoria.lote.Forms
{
    public class frmLotesModCad : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Set to false when a date edit begins and to true once CellValidating fires for that
        /// column; CellEndEdit reads it to decide whether to restore _dOldCaducidadVal.
        /// </summary>
        private bool _lCaducidadValidado;

        private DateTime? _dOldCaducidadVal;

        /// <summary>
        /// Must be set before Load. It needs columns lote, caducidad, fecha and articulo, and fecha
        /// is compared against caducidad to detect changes.
        /// </summary>
        public DataTable _Dades;

        private System.ComponentModel.IContainer components;

        private brinoria.objetos.ewgrid _GridCaducidad;

        public frmLotesModCad()
        {
            InitializeComponent();
            if (!base.DesignMode)
            {
                Form_Suscripcion_Eventos();
            }

            base._MostrarCrearAccesoDirecto = false;
            base._MostrarAccesoFavoritos = false;
        }

        private void Form_Suscripcion_Eventos()
        {
            _GridCaducidad.CellBeginEdit += Evento_CellBeginEdit;
            _GridCaducidad._Event_CalendarCell_a_Null += Evento_CalendarCell_a_Null;
            _GridCaducidad.CellValidating += Evento_CellValidating;
            _GridCaducidad.CellEndEdit += Evento_CellEndEdit;
        }

        private void frmLotesModCad_Load(object sender, EventArgs e)
        {
            _GridCaducidad.AutoGenerateColumns = false;
            _GridCaducidad.RowHeadersVisible = false;
            _GridCaducidad.AllowUserToAddRows = false;
            _GridCaducidad.AllowUserToDeleteRows = false;
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewDataGridViewTextBoxColumn.Name = "Lote";
            // The header comes from the global wc_Deflote setting, capitalised and trimmed.
            // Example: "LOTE " becomes "L" + "ote" = "Lote".
            string text = Convert.ToString(EW_GLOBAL._GetVariable("wc_Deflote"));
            ewDataGridViewTextBoxColumn.HeaderText = text.First().ToString().ToUpper() + text.Substring(1).ToString().ToLower()
                .Trim();
            ewDataGridViewTextBoxColumn.ValueType = typeof(string);
            ewDataGridViewTextBoxColumn.Visible = true;
            ewDataGridViewTextBoxColumn._NoParar = false;
            ewDataGridViewTextBoxColumn.ReadOnly = true;
            ewDataGridViewTextBoxColumn.Width = 150;
            ewDataGridViewTextBoxColumn.ToolTipText = ewDataGridViewTextBoxColumn.HeaderText;
            _GridCaducidad.Columns.Add(ewDataGridViewTextBoxColumn);
            brinoria.objetos.UserControls.Mantegrid.CalendarColumn calendarColumn = new brinoria.objetos.UserControls.Mantegrid.CalendarColumn();
            calendarColumn.Name = "Caducidad";
            calendarColumn.HeaderText = "Caducidad";
            calendarColumn.ValueType = typeof(DateTime);
            calendarColumn.Visible = true;
            calendarColumn._NoParar = false;
            calendarColumn.ReadOnly = false;
            calendarColumn.Width = 100;
            calendarColumn.ToolTipText = "Fecha de caducidad";
            _GridCaducidad.Columns.Add(calendarColumn);
            // Fecha and Articulo are hidden and read-only, but the accept handler reads their
            // values from the table.
            brinoria.objetos.UserControls.Mantegrid.CalendarColumn calendarColumn2 = new brinoria.objetos.UserControls.Mantegrid.CalendarColumn();
            calendarColumn2.Name = "Fecha";
            calendarColumn2.HeaderText = "Fecha";
            calendarColumn2.ValueType = typeof(DateTime);
            calendarColumn2.Visible = false;
            calendarColumn2._NoParar = false;
            calendarColumn2.ReadOnly = true;
            calendarColumn2.Width = 100;
            calendarColumn2.ToolTipText = "Fecha";
            _GridCaducidad.Columns.Add(calendarColumn2);
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewDataGridViewTextBoxColumn2.Name = "Articulo";
            ewDataGridViewTextBoxColumn2.HeaderText = "Artículo";
            ewDataGridViewTextBoxColumn2.ValueType = typeof(string);
            ewDataGridViewTextBoxColumn2.Visible = false;
            ewDataGridViewTextBoxColumn2._NoParar = false;
            ewDataGridViewTextBoxColumn2.ReadOnly = true;
            ewDataGridViewTextBoxColumn2.Width = 150;
            ewDataGridViewTextBoxColumn2.ToolTipText = "Artículo";
            _GridCaducidad.Columns.Add(ewDataGridViewTextBoxColumn2);
            _GridCaducidad.DataSource = _Dades;
            // Binding relies on each column Name matching a table column; DataTable lookups fall
            // back to a case-insensitive match.
            foreach (DataGridViewColumn column in _GridCaducidad.Columns)
            {
                column.DataPropertyName = column.Name;
            }
        }

        /// <summary>
        /// A row is updated when its caducidad text differs from fecha, and this includes a date
        /// entered where fecha was null, since DBNull converts to an empty string. Rows are sent
        /// one at a time to Lote._Actualitzar_Caducitat with article, lot and the new date.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            Lote lote = new Lote();
            foreach (DataRow row in _Dades.Rows)
            {
                if (Convert.ToString(row["caducidad"]) != Convert.ToString(row["fecha"]) || (row["fecha"] == DBNull.Value && row["caducidad"] != DBNull.Value))
                {
                    lote._Actualitzar_Caducitat(Convert.ToString(row["articulo"]), Convert.ToString(row["lote"]), Convert.ToDateTime(row["caducidad"]));
                }
            }
        }

        /// <summary>
        /// Saves the date cell's value before editing, mapping DBNull to null, so that CellEndEdit
        /// can put it back.
        /// </summary>
        private void Evento_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == _GridCaducidad.Columns["Caducidad"].Index)
            {
                _lCaducidadValidado = false;
                if (_GridCaducidad[e.ColumnIndex, e.RowIndex].Value != DBNull.Value)
                {
                    _dOldCaducidadVal = (DateTime?)_GridCaducidad[e.ColumnIndex, e.RowIndex].Value;
                }
                else
                {
                    _dOldCaducidadVal = null;
                }
            }
        }

        /// <summary>
        /// An edit that ends without a CellValidating for the date column reverts to the saved
        /// value, or to DBNull if there was none.
        /// </summary>
        private void Evento_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == _GridCaducidad.Columns["Caducidad"].Index && !_lCaducidadValidado)
            {
                _GridCaducidad[e.ColumnIndex, e.RowIndex].Value = (object)_dOldCaducidadVal ?? DBNull.Value;
            }
        }

        private void Evento_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == _GridCaducidad.Columns["Caducidad"].Index)
            {
                _lCaducidadValidado = true;
            }
        }

        /// <summary>
        /// A calendar cell cleared to null is set to today instead, both in the ref argument and in
        /// the cell itself.
        /// </summary>
        private void Evento_CalendarCell_a_Null(object sender, ref DateTime tdData)
        {
            tdData = DateTime.Today;
            ((DataGridViewCell)sender).Value = tdData;
        }

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons come from FormDialog, so only their positions and the accept Click handler
        /// are set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._GridCaducidad = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GridCaducidad)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(186, 408);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(207, 408);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(61, 408);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // _GridCaducidad
            // 
            this._GridCaducidad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._GridCaducidad.DefaultCellStyle = dataGridViewCellStyle1;
            this._GridCaducidad.EnableHeadersVisualStyles = false;
            this._GridCaducidad.Location = new System.Drawing.Point(12, 36);
            this._GridCaducidad.Name = "_GridCaducidad";
            this._GridCaducidad.Size = new System.Drawing.Size(291, 344);
            this._GridCaducidad.TabIndex = 3;
            // 
            // frmLotesModCad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 461);
            this.Controls.Add(this._GridCaducidad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmLotesModCad";
            this.Text = "Modificar fecha de caducidad";
            this.Load += new System.EventHandler(this.frmLotesModCad_Load);
            this.Controls.SetChildIndex(this._GridCaducidad, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GridCaducidad)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
