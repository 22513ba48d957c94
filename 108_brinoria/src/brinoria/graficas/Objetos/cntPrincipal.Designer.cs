namespace brinoria.graficas.Objetos
{
    partial class cntPrincipal
    {
        /// <summary> 
        /// Variable del diseñador necesari.
        /// </summary> 
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary> 
        /// <param name="disposing">true si el recurso administrado se debe eliminar; false en caso contrario.</param> 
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
            this.splitCntHorizontal = new System.Windows.Forms.SplitContainer();
            this.splitCntVertical = new System.Windows.Forms.SplitContainer();
            this.cntFiltros1 = new brinoria.graficas.Objetos.cntFiltros();
            this.cntGraficas1 = new brinoria.graficas.Objetos.cntGraficas();
            this.cntResultados1 = new brinoria.graficas.Objetos.cntResultados();
            ((System.ComponentModel.ISupportInitialize)(this.splitCntHorizontal)).BeginInit();
            this.splitCntHorizontal.Panel1.SuspendLayout();
            this.splitCntHorizontal.Panel2.SuspendLayout();
            this.splitCntHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCntVertical)).BeginInit();
            this.splitCntVertical.Panel1.SuspendLayout();
            this.splitCntVertical.Panel2.SuspendLayout();
            this.splitCntVertical.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitCntHorizontal
            // 
            this.splitCntHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCntHorizontal.Location = new System.Drawing.Point(0, 0);
            this.splitCntHorizontal.Name = "splitCntHorizontal";
            this.splitCntHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitCntHorizontal.Panel1
            // 
            this.splitCntHorizontal.Panel1.Controls.Add(this.splitCntVertical);
            // 
            // splitCntHorizontal.Panel2
            // 
            this.splitCntHorizontal.Panel2.BackColor = System.Drawing.Color.White;
            this.splitCntHorizontal.Panel2.Controls.Add(this.cntResultados1);
            this.splitCntHorizontal.Size = new System.Drawing.Size(715, 503);
            this.splitCntHorizontal.SplitterDistance = 315;
            this.splitCntHorizontal.TabIndex = 0;
            // 
            // splitCntVertical
            // 
            this.splitCntVertical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCntVertical.Location = new System.Drawing.Point(0, 0);
            this.splitCntVertical.Name = "splitCntVertical";
            // 
            // splitCntVertical.Panel1
            // 
            this.splitCntVertical.Panel1.BackColor = System.Drawing.Color.White;
            this.splitCntVertical.Panel1.Controls.Add(this.cntFiltros1);
            // 
            // splitCntVertical.Panel2
            // 
            this.splitCntVertical.Panel2.BackColor = System.Drawing.Color.White;
            this.splitCntVertical.Panel2.Controls.Add(this.cntGraficas1);
            this.splitCntVertical.Size = new System.Drawing.Size(715, 315);
            this.splitCntVertical.SplitterDistance = 269;
            this.splitCntVertical.SplitterWidth = 2;
            this.splitCntVertical.TabIndex = 0;
            // 
            // cntFiltros1
            // 
            this.cntFiltros1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cntFiltros1.Location = new System.Drawing.Point(1, 0);
            this.cntFiltros1.Name = "cntFiltros1";
            this.cntFiltros1.Size = new System.Drawing.Size(266, 311);
            this.cntFiltros1.TabIndex = 1;
            // 
            // cntGraficas1
            // 
            this.cntGraficas1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cntGraficas1.BackColor = System.Drawing.SystemColors.Control;
            this.cntGraficas1.Location = new System.Drawing.Point(3, 3);
            this.cntGraficas1.Name = "cntGraficas1";
            this.cntGraficas1.Size = new System.Drawing.Size(437, 309);
            this.cntGraficas1.TabIndex = 0;
            // 
            // cntResultados1
            // 
            this.cntResultados1.Location = new System.Drawing.Point(3, 3);
            this.cntResultados1.Name = "cntResultados1";
            this.cntResultados1.Size = new System.Drawing.Size(708, 165);
            this.cntResultados1.TabIndex = 0;
            // 
            // cntPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitCntHorizontal);
            this.Name = "cntPrincipal";
            this.Size = new System.Drawing.Size(715, 503);
            this.splitCntHorizontal.Panel1.ResumeLayout(false);
            this.splitCntHorizontal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitCntHorizontal)).EndInit();
            this.splitCntHorizontal.ResumeLayout(false);
            this.splitCntVertical.Panel1.ResumeLayout(false);
            this.splitCntVertical.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitCntVertical)).EndInit();
            this.splitCntVertical.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitCntHorizontal;
        private System.Windows.Forms.SplitContainer splitCntVertical;
        private cntResultados cntResultados1;
        private cntGraficas cntGraficas1;
        private cntFiltros cntFiltros1;

    }
}
