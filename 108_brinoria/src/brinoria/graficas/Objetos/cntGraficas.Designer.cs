namespace brinoria.graficas.Objetos
{
    partial class cntGraficas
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
            this.components = new System.ComponentModel.Container();
            this.GraficoNet = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.MenuGraficas = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.GraficoNet)).BeginInit();
            this.SuspendLayout();
            // 
            // GraficoNet
            // 
            this.GraficoNet.AllowDrop = true;
            this.GraficoNet.Location = new System.Drawing.Point(0, 0);
            this.GraficoNet.Name = "GraficoNet";
            this.GraficoNet.Size = new System.Drawing.Size(1487, 928);
            this.GraficoNet.TabIndex = 1;
            this.GraficoNet.Text = "Mychart";
            // 
            // MenuGraficas
            // 
            this.MenuGraficas.Name = "contextMenuStrip1";
            this.MenuGraficas.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.MenuGraficas.Size = new System.Drawing.Size(153, 26);
            // 
            // cntGraficas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.GraficoNet);
            this.Name = "cntGraficas";
            this.Size = new System.Drawing.Size(1490, 501);
            ((System.ComponentModel.ISupportInitialize)(this.GraficoNet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.DataVisualization.Charting.Chart GraficoNet;
        private System.Windows.Forms.ContextMenuStrip MenuGraficas;
    }
}
