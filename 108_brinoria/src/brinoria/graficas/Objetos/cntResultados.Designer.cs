namespace brinoria.graficas.Objetos
{
    partial class cntResultados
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
            this.dataGridResultados = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridResultados)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridResultados
            // 
            this.dataGridResultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridResultados.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dataGridResultados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridResultados.Location = new System.Drawing.Point(0, 0);
            this.dataGridResultados.Name = "dataGridResultados";
            this.dataGridResultados.Size = new System.Drawing.Size(498, 365);
            this.dataGridResultados.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Meses";
            this.Column1.Name = "Column1";
            // 
            // cntResultados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridResultados);
            this.Name = "cntResultados";
            this.Size = new System.Drawing.Size(498, 365);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridResultados)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridResultados;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    }
}
