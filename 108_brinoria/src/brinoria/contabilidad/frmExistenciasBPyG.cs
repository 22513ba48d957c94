/*
 * Lets the user enter the final stock amount for each account in a DataTable supplied by the
 * caller, shown next to its read-only code, name and initial amount. The grid columns are created
 * in code and then bound to dt by name, so dt must hold columns called cuenta, nombre, inicial and
 * final. Keys typed in the final column are filtered one by one, and the edited text must parse as
 * a decimal before the cell can be left. Values reach dt through data binding; the accept and
 * cancel buttons only close the dialog.
 */
using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class frmExistenciasBPyG : FormDialog
    {
        /// <summary>
        /// Owned by the caller; the grid edits its rows in place.
        /// </summary>
        protected DataTable dt;

        /// <summary>
        /// Builds a fresh mask on each read and returns its .NET format string, which serves as the
        /// display format of both amount columns.
        /// </summary>
        protected string mascara_Importe
        {
            get { return new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)._Mascara_Net; }
        }
        /// <summary>
        /// Supplies the decimal places and the minimum and maximum allowed in the final column.
        /// </summary>
        ewMascara loMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);

        public frmExistenciasBPyG(DataTable dt)
        {
            InitializeComponent();
            this.dt = dt;
        }

        private void frmExistenciasBPyG_Load(object sender, System.EventArgs e)
        {
            this._Configurar_Grid();
            // Starts editing the current cell at once so the user can type without clicking. This
            // is skipped when the table has no rows.
            if (ewgridExistencias.Rows != null && ewgridExistencias.Rows.Count > 0)
            {
                ewgridExistencias.BeginEdit(true);
            }
        }

        private void _Configurar_Grid()
        {
            // Clearing first fixes the column indexes that follow: cuenta 0, nombre 1, inicial 2,
            // final 3. The editing handler relies on this order.
            this.ewgridExistencias.Columns.Clear();
            this.ewgridExistencias.AutoGenerateColumns = false;
            this.ewgridExistencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);


            ewDataGridViewTextBoxColumn Col_CODIG = new ewDataGridViewTextBoxColumn();
            Col_CODIG.Name = "cuenta";
            Col_CODIG.HeaderText = "Código";
            Col_CODIG.ValueType = typeof(string);
            Col_CODIG.Visible = true;
            Col_CODIG._NoParar = true;
            Col_CODIG.ReadOnly = true;
            // Width 0 together with DisplayedCells lets the grid size the column from the visible
            // contents.
            Col_CODIG.Width = 0;
            Col_CODIG.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            Col_CODIG.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.ewgridExistencias.Columns.Add(Col_CODIG);

            ewDataGridViewTextBoxColumn Col_NOMBR = new ewDataGridViewTextBoxColumn();
            Col_NOMBR.Name = "nombre";
            Col_NOMBR.HeaderText = "Descripción";
            Col_NOMBR.ValueType = typeof(string);
            Col_NOMBR.Visible = true;
            Col_NOMBR._NoParar = true;
            Col_NOMBR.ReadOnly = true;
            Col_NOMBR.Width = 0;
            Col_NOMBR.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Col_NOMBR.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.ewgridExistencias.Columns.Add(Col_NOMBR);


            ewDataGridViewTextBoxColumn Col_INIC = new ewDataGridViewTextBoxColumn();
            Col_INIC.Name = "inicial";
            Col_INIC.HeaderText = "Inicial";
            Col_INIC.ValueType = typeof(decimal);
            Col_INIC.DefaultCellStyle.Format = mascara_Importe;
            Col_INIC.Visible = true;
            Col_INIC._NoParar = true;
            Col_INIC.ReadOnly = true;
            Col_INIC.Width = 0;
            Col_INIC.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            Col_INIC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ewgridExistencias.Columns.Add(Col_INIC);

            // The only editable column: a numeric up-down editor bounded by the mask's decimals
            // and range.
            DataGridViewNumericUpDownColumn Col_INIL = new DataGridViewNumericUpDownColumn();
            Col_INIL.Name = "final";
            Col_INIL.HeaderText = "Final";
            Col_INIL.ValueType = typeof(decimal);
            Col_INIL.Visible = true;
            Col_INIL.ReadOnly = false;
            Col_INIL.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Col_INIL.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            Col_INIL.SortMode = DataGridViewColumnSortMode.Automatic;
            Col_INIL.DecimalPlaces = loMascaraImport._Num_Decimales;
            Col_INIL.Maximum = loMascaraImport._Rango_Max;
            Col_INIL.Minimum = loMascaraImport._Rango_Min;
            Col_INIL.Increment = 1;
            Col_INIL.ThousandsSeparator = false;
            Col_INIL.DefaultCellStyle.Format = mascara_Importe;
            this.ewgridExistencias.Columns.Add(Col_INIL);

            this.ewgridExistencias.CellValidating += new DataGridViewCellValidatingEventHandler(this.ewgridExistencias_CellValidating);
            this.ewgridExistencias.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.ewgridExistencias_EditingControlShowing);

            this.ewgridExistencias.DataSource = dt;
            this.ewgridExistencias.AllowUserToAddRows = false;
            this.ewgridExistencias.ReadOnly = this._ReadOnly;
            // Setting DataPropertyName from Name links each column to the dt column of the same
            // name. Because AutoGenerateColumns is off, any other dt columns are not shown.
            foreach (DataGridViewColumn col in this.ewgridExistencias.Columns)
            {
                col.DataPropertyName = col.Name;
            }
        }

        /// <summary>
        /// Closes the form without touching dt.
        /// </summary>
        private void btDocAceptar1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closes the form without touching dt.
        /// </summary>
        private void btDocCancelar1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void ewgridExistencias_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Remove an existing event-handler, if present, to avoid 
            // adding multiple handlers when the editing control is reused.
            e.Control.KeyPress -=
                new KeyPressEventHandler(Column_Final_KeyPress);

            // Add the event handler. 
            if (this.ewgridExistencias.CurrentCell.ColumnIndex == 3)
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {                 
                    tb.KeyPress +=
                        new KeyPressEventHandler(Column_Final_KeyPress);
                }
            }
        }

        private void Column_Final_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Discards any printable key other than digits, comma and minus. For example, '7',
            // ',', '-' and Backspace pass, while '.', 'a' or a space are dropped. A minus can
            // still land anywhere, so "5-" gets through here and is rejected later by
            // CellValidating.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs only for the final column and parses the formatted text with decimal.TryParse under
        /// the current culture. Setting Cancel keeps the user in the cell until the text parses;
        /// for example, "12,50" parses where a comma is the decimal separator.
        /// </summary>
        private void ewgridExistencias_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == this.ewgridExistencias.Columns["final"].Index && e.FormattedValue != null)
            {
                decimal llMonto = 0;
                if (decimal.TryParse(e.FormattedValue.ToString(), out llMonto))
                {
                    e.Cancel = false;
                    
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Releases the designer components before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components;
        private ewgrid ewgridExistencias;

        /// <summary>
        /// Designer layout: places the grid above the inherited accept, cancel and exit buttons,
        /// and hooks their Click events and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridExistencias = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridExistencias)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(421, 383);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(442, 383);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(296, 383);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewgridExistencias
            // 
            this.ewgridExistencias._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridExistencias.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridExistencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridExistencias.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridExistencias.EnableHeadersVisualStyles = false;
            this.ewgridExistencias.Location = new System.Drawing.Point(12, 12);
            this.ewgridExistencias.Name = "ewgridExistencias";
            this.ewgridExistencias.RowHeadersVisible = false;
            this.ewgridExistencias.Size = new System.Drawing.Size(526, 365);
            this.ewgridExistencias.TabIndex = 0;
            // 
            // _MenuOpcionesBoton
            // 
            this._MenuOpcionesBoton = false;
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // _MostrarGestionAccesos
            // 
            this._MostrarGestionAccesos = false;
            // 
            // frmExistenciasBPyG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 436);
            this.Controls.Add(this.ewgridExistencias);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmExistenciasBPyG";
            this.Text = "Existencias";
            this.Load += new System.EventHandler(this.frmExistenciasBPyG_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewgridExistencias, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridExistencias)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
