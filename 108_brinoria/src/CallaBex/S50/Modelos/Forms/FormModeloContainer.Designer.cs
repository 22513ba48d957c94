namespace CallaBex.S50.Modelos.Forms
{
    partial class FormModeloContainer
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewEjercicio = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewEmpresa = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewFlowButtons = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1._BorderColor = System.Drawing.Color.White;
            this.ewpanel1.BackColor = System.Drawing.Color.White;
            this.ewpanel1.Controls.Add(this.ewEjercicio);
            this.ewpanel1.Controls.Add(this.ewlabel3);
            this.ewpanel1.Controls.Add(this.ewEmpresa);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.ewFlowButtons);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewpanel1.Size = new System.Drawing.Size(1244, 77);
            this.ewpanel1.TabIndex = 3;
            // 
            // ewEjercicio
            // 
            this.ewEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewEjercicio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewEjercicio.AutoSize = true;
            this.ewEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewEjercicio.Location = new System.Drawing.Point(1187, 7);
            this.ewEjercicio.Name = "ewEjercicio";
            this.ewEjercicio.Size = new System.Drawing.Size(59, 17);
            this.ewEjercicio.TabIndex = 4;
            this.ewEjercicio.Text = "ewlabel4";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(1131, 7);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(59, 17);
            this.ewlabel3.TabIndex = 3;
            this.ewlabel3.Text = "Ejercicio:";
            // 
            // ewEmpresa
            // 
            this.ewEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewEmpresa.AutoSize = true;
            this.ewEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewEmpresa.Location = new System.Drawing.Point(69, 7);
            this.ewEmpresa.Name = "ewEmpresa";
            this.ewEmpresa.Size = new System.Drawing.Size(59, 17);
            this.ewEmpresa.TabIndex = 2;
            this.ewEmpresa.Text = "ewlabel2";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 7);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(62, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Empresa:";
            // 
            // ewFlowButtons
            // 
            this.ewFlowButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewFlowButtons.Location = new System.Drawing.Point(0, 30);
            this.ewFlowButtons.Name = "ewFlowButtons";
            this.ewFlowButtons.Size = new System.Drawing.Size(1244, 42);
            this.ewFlowButtons.TabIndex = 0;
            // 
            // FormModeloContainer
            // 
            this._BackColor = System.Drawing.Color.White;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1244, 781);
            this.Controls.Add(this.ewpanel1);
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(800, 660);
            this.Name = "FormModeloContainer";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormModeloContainer_Load);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowButtons;
        private brinoria.objetos.ewlabel ewEjercicio;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewEmpresa;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}
