/*
 * Shows a fixed dialog that lists labelled values as two columns of text, with bold shaded header
 * rows between them. Callers fill a private DataTable through AddHeader and AddLine before the
 * form is shown. OnShown binds that table to the grid, and the data-source change handler then
 * styles each header row and drops the helper column. OnShown finally fits the form's height to
 * the rows, or warns and closes the form when no rows were added.
 */
namespace brinoria.formul.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.images;
    using System.Linq;
    using brinoria.objetos;

    /// <summary>
    /// 
    /// </summary>
    public class frmInfoFormul : FormSalir
    {
        #region Variables
        /// <summary>
        /// 
        /// </summary>
        private System.Data.DataTable _Datos;
        #endregion

        #region Components
        private System.ComponentModel.IContainer components = null;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel _PanelDatos;
        private ewgrid _GridDatos;
        #endregion

        #region Constructor
        /// <summary>
        /// 
        /// </summary>
        public frmInfoFormul()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // Each row holds a label, a value and a flag that marks header rows; the flag
                // drives styling and is never displayed.
                _Datos = new System.Data.DataTable();
                _Datos.Columns.Add("campo", typeof(string));
                _Datos.Columns.Add("valor", typeof(string));
                _Datos.Columns.Add("bold", typeof(bool));

                // Binding in OnShown raises this event, so the bold styling is applied before
                // OnShown touches the columns.
                _GridDatos.DataSourceChanged += _GridDatos_DataSourceChanged;

                _MenuOpcionesBoton = false;
            }
        }
        #endregion
        #region Events declaration
        /// <summary>
        /// 
        /// </summary>
        private void _GridDatos_DataSourceChanged(object sender, EventArgs e)
        {
            // Guards against repeated data-source changes, since the column is removed after its
            // first use.
            if (_GridDatos.Columns.Contains("bold"))
            {
                foreach (DataGridViewRow row in _GridDatos.Rows)
                    if (Convert.ToBoolean(row.Cells["bold"].Value))
                    {
                        // Headers get a bold font on a dark fill with white text so they stand
                        // apart from plain lines.
                        row.DefaultCellStyle.Font = new System.Drawing.Font(_GridDatos.Font, FontStyle.Bold);
                        row.DefaultCellStyle.BackColor = Color.FromArgb(255, 81, 83, 74);
                        row.DefaultCellStyle.ForeColor = Color.White;
                    }
                // Once the flags have been read, the column is no longer needed; removing it
                // leaves "campo" and "valor" as the only columns.
                _GridDatos.Columns.Remove("bold");
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// 
        /// </summary>
        public bool AddHeader(string tcHeader)
        {
            // The header text goes in the value column with an empty label, so it shows in the
            // wide column.
            if (string.IsNullOrWhiteSpace(tcHeader))
                return false;

            _Datos.Rows.Add("", tcHeader, true);
            return true;
        }
        /// <summary>
        /// 
        /// </summary>
        public bool AddLine(string tcField, string tcValue)
        {
            // A line is refused only when both parts are blank, so a label without a value, or a
            // value without a label, is still added.
            if (string.IsNullOrWhiteSpace(tcField) && string.IsNullOrWhiteSpace(tcValue))
                return false;

            _Datos.Rows.Add(tcField, tcValue, false);
            return true;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// 
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (_Datos.Rows.Count > 0)
            {
                // Estilo Grid
                _GridDatos.__ReadOnly();
                // The bold column is removed while this assignment runs, so Columns[0] below is
                // "campo".
                _GridDatos.DataSource = _Datos;
                _GridDatos.Columns["valor"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _GridDatos.Columns[0].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                _GridDatos.ColumnHeadersVisible = false;
                // This is the height the rows need. For example, 5 rows of 22 pixels plus a bottom
                // margin of 3 give 113.
                int height = _GridDatos.Rows.Cast<DataGridViewRow>().Sum(r => r.Height) + _GridDatos.Margin.Bottom;
                // With the panel at 319, the form shrinks by 206; if the rows need more than the
                // panel, the difference is negative and the form grows instead.
                Height -= (_PanelDatos.Height - height);

                base.OnShown(e);
            }
            else
            {
                // The base OnShown is skipped on this path, and the form closes right after the
                // warning.
                _MessageBox("El formulario no se puede mostrar ya que no se han definido datos",
                                "Información del formulario", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Close();
            }
        }
        /// <summary>
        /// 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfoFormul));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this._PanelDatos = new brinoria.objetos.ewpanel();
            this._GridDatos = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this._PanelDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GridDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(502, 336);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this._PanelDatos, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(600, 386);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // _PanelDatos
            // 
            this._PanelDatos.Controls.Add(this._GridDatos);
            this._PanelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PanelDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this._PanelDatos.Location = new System.Drawing.Point(3, 3);
            this._PanelDatos.Name = "_PanelDatos";
            this._PanelDatos.Size = new System.Drawing.Size(597, 319);
            this._PanelDatos.TabIndex = 0;
            // 
            // _GridDatos
            // 
            this._GridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this._GridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this._GridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._GridDatos.DefaultCellStyle = dataGridViewCellStyle3;
            this._GridDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this._GridDatos.EnableHeadersVisualStyles = false;
            this._GridDatos.Location = new System.Drawing.Point(0, 0);
            this._GridDatos.Name = "_GridDatos";
            this._GridDatos.RowHeadersVisible = false;
            this._GridDatos.Size = new System.Drawing.Size(597, 319);
            this._GridDatos.TabIndex = 0;
            // 
            // frmInfoFormul
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(603, 390);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInfoFormul";
            this.Text = "Información del formulario";
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this._PanelDatos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GridDatos)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
