namespace brinoria.txtbox
{
    partial class txtSelFuente
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador - no se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewbtnFuente = new brinoria.objetos.ewbutton();
            this.lblFuente = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewbtnFuente
            // 
            this.ewbtnFuente._Tooltip = "";
            this.ewbtnFuente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtnFuente.Location = new System.Drawing.Point(104, 0);
            this.ewbtnFuente.Name = "ewbtnFuente";
            this.ewbtnFuente.Size = new System.Drawing.Size(28, 22);
            this.ewbtnFuente.TabIndex = 3;
            this.ewbtnFuente.Text = "...";
            this.ewbtnFuente.UseVisualStyleBackColor = true;
            this.ewbtnFuente.Click += new System.EventHandler(this.ewbtnFuente_Click);
            // 
            // lblFuente
            // 
            this.lblFuente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFuente.Location = new System.Drawing.Point(0, 0);
            this.lblFuente.Name = "lblFuente";
            this.lblFuente.Size = new System.Drawing.Size(95, 22);
            this.lblFuente.TabIndex = 2;
            this.lblFuente.Text = "Selector de fuente:";
            this.lblFuente.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSelFuente
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ewbtnFuente);
            this.Controls.Add(this.lblFuente);
            this.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Name = "txtSelFuente";
            this.Size = new System.Drawing.Size(132, 22);
            this.Resize += new System.EventHandler(this.txtSelFuente_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewbutton ewbtnFuente;
        private brinoria.objetos.ewlabel lblFuente;
    }
}
