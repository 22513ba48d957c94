namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    partial class ComunicadoAsistenteInicio
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Liberar los recursos que se estén utilizando.
        /// </summary>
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelDesc3 = new brinoria.objetos.ewlabel();
            this.ewLabelDesc2 = new brinoria.objetos.ewlabel();
            this.ewLabelDesc1 = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelDesc3
            // 
            this.ewLabelDesc3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDesc3.AutoSize = true;
            this.ewLabelDesc3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDesc3.Location = new System.Drawing.Point(0, 87);
            this.ewLabelDesc3.Margin = new System.Windows.Forms.Padding(0, 0, 3, 20);
            this.ewLabelDesc3.Name = "ewLabelDesc3";
            this.ewLabelDesc3.Size = new System.Drawing.Size(441, 21);
            this.ewLabelDesc3.TabIndex = 7;
            this.ewLabelDesc3.Text = "Al final del mismo podrá visualizar el comunicado y ejecutarlo.";
            // 
            // ewLabelDesc2
            // 
            this.ewLabelDesc2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDesc2.AutoSize = true;
            this.ewLabelDesc2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDesc2.Location = new System.Drawing.Point(0, 46);
            this.ewLabelDesc2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 20);
            this.ewLabelDesc2.Name = "ewLabelDesc2";
            this.ewLabelDesc2.Size = new System.Drawing.Size(618, 21);
            this.ewLabelDesc2.TabIndex = 6;
            this.ewLabelDesc2.Text = "Este asistente le guiará en la creación de un comunicado siguiendo unos sencillos" +
                " pasos.";
            // 
            // ewLabelDesc1
            // 
            this.ewLabelDesc1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDesc1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDesc1.Location = new System.Drawing.Point(0, 0);
            this.ewLabelDesc1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 20);
            this.ewLabelDesc1.Name = "ewLabelDesc1";
            this.ewLabelDesc1.Size = new System.Drawing.Size(722, 26);
            this.ewLabelDesc1.TabIndex = 5;
            this.ewLabelDesc1.Text = "Bienvenid@ al asistente de creación de un comunicado desde el listado: {0}.";
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(144, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Bienvenid@";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewLabelDesc1);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewLabelDesc2);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewLabelDesc3);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(21, 71);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(722, 442);
            this.ewFlowLayoutPanel1.TabIndex = 8;
            // 
            // ComunicadoAsistenteInicio
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "ComunicadoAsistenteInicio";
            this.Size = new System.Drawing.Size(773, 553);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.ewlabel ewLabelDesc1;
        private brinoria.objetos.ewlabel ewLabelDesc2;
        private brinoria.objetos.ewlabel ewLabelDesc3;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
    }
}
