// Written from its caller EtiquetaContabilidadRatio's property editor (AnalisisResultadosDataTable
// in and out, _ShowDialog, DialogResult OK): no file of the first commit held this form. It edits
// the result ranges of a ratio label: min and max (inclusive), the comment and its colour.
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.objetos
{
    public class frmEtiquetaContabilidadRatio : FormDialog
    {
        private IContainer components = null;
        private ewgrid ewgridRangos;
        private DataTable _dtAnalisisResultados;

        public frmEtiquetaContabilidadRatio()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
        }

        /// <summary>
        /// Ranges edited in the grid (columns min, max, texto, color).
        /// </summary>
        public DataTable AnalisisResultadosDataTable
        {
            get { return _dtAnalisisResultados; }
            set
            {
                _dtAnalisisResultados = value;
                ewgridRangos.DataSource = value;
                if (value == null) return;
                SetTitulo("min", "Mínimo");
                SetTitulo("max", "Máximo");
                SetTitulo("texto", "Comentario");
                SetTitulo("color", "Color");
                if (ewgridRangos.Columns.Contains("texto"))
                    ewgridRangos.Columns["texto"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        private void SetTitulo(string tcColumna, string tcTitulo)
        {
            if (ewgridRangos.Columns.Contains(tcColumna))
                ewgridRangos.Columns[tcColumna].HeaderText = tcTitulo;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewgridRangos = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridRangos)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(472, 300);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(347, 300);
            // 
            // ewgridRangos
            // 
            this.ewgridRangos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridRangos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridRangos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridRangos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridRangos.Location = new System.Drawing.Point(12, 12);
            this.ewgridRangos.Name = "ewgridRangos";
            this.ewgridRangos.RowHeadersVisible = false;
            this.ewgridRangos.Size = new System.Drawing.Size(580, 280);
            this.ewgridRangos.TabIndex = 0;
            // 
            // frmEtiquetaContabilidadRatio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 356);
            this.Controls.Add(this.ewgridRangos);
            this.Name = "frmEtiquetaContabilidadRatio";
            this.Text = "Análisis de resultados";
            this.Controls.SetChildIndex(this.ewgridRangos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridRangos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
