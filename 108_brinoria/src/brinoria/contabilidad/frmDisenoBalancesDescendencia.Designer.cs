using System.ComponentModel;

namespace brinoria.contabilidad
{
    partial class frmDisenoBalancesDescendencia
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDisenoBalancesDescendencia));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();

            this.ewgridDescendencia = new brinoria.objetos.ewgrid();
            this.ewPanelDescendencia = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();

            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDescendencia)).BeginInit();
            this.ewPanelDescendencia.SuspendLayout();
            this.SuspendLayout();

            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image) (resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(779, 515);
            // 
            // ewgridDescendencia
            // 
            this.ewgridDescendencia._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDescendencia._FiltrarPorColumna = false;
            this.ewgridDescendencia.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDescendencia.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDescendencia.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDescendencia.EnableHeadersVisualStyles = false;
            this.ewgridDescendencia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDescendencia.Location = new System.Drawing.Point(12, 37);
            this.ewgridDescendencia.Name = "ewgridDescendencia";
            this.ewgridDescendencia.RowHeadersVisible = false;
            this.ewgridDescendencia.Size = new System.Drawing.Size(857, 472);
            this.ewgridDescendencia.TabIndex = 5;
            // 
            // ewPanelDescendencia
            // 
            this.ewPanelDescendencia._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDescendencia._Panel.Name = "_Panel";
            this.ewPanelDescendencia._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelDescendencia._Panel.TabIndex = 1;
            this.ewPanelDescendencia._Titulo = "Descendencia del epígrafe seleccionado";
            this.ewPanelDescendencia.AllowDrop = true;
            this.ewPanelDescendencia.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelDescendencia.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDescendencia.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.ewPanelDescendencia.Location = new System.Drawing.Point(12, 8);
            this.ewPanelDescendencia.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDescendencia.Name = "ewPanelDescendencia";
            this.ewPanelDescendencia.Size = new System.Drawing.Size(857, 25);
            this.ewPanelDescendencia.TabIndex = 4;
            // 
            // btImprimir1
            // 
            this.btImprimir1._Configuracion = new brinoria.formul.Clases.Configuracion {
                _Publica = false};
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>) (resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>) (resources.GetObject("btImprimir1._FiltrosNormales")));
            this.btImprimir1._Modulo = "";
            this.btImprimir1._Pantalla = "";
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btImprimir1._Report = "";
            this.btImprimir1._ReportName = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoAccion = null;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.CrystalReport;
            this.btImprimir1._Title = "INFORME";
            this.btImprimir1._TitlePreview = "";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1._WorksWithDivisa = false;
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Image = ((System.Drawing.Image) (resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(674, 515);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(99, 44);
            this.btImprimir1.TabIndex = 6;
            this.btImprimir1.Text = "&Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            this.btImprimir1._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir1__Click_Before);
            // 
            // frmDisenoBalancesDescendencia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 571);
            this.Controls.Add(this.ewgridDescendencia);
            this.Controls.Add(this.ewPanelDescendencia);
            this.Controls.Add(this.btImprimir1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDisenoBalancesDescendencia";
            this.Text = "Descendencia del diseño de balance";
            this.Load += new System.EventHandler(this.frmDisenoBalancesHerencia_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.ewPanelDescendencia, 0);
            this.Controls.SetChildIndex(this.ewgridDescendencia, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDescendencia)).EndInit();
            this.ewPanelDescendencia.ResumeLayout(false);

            this.ResumeLayout(false);
        }

        private objetos.ewgrid ewgridDescendencia;
        private objetos.UserControls.ewPanelTitulo ewPanelDescendencia;
        private botones.Clases.btImprimir btImprimir1;
        #endregion
    }
}
