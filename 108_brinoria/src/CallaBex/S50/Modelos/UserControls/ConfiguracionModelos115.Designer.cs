namespace CallaBex.S50.Modelos.UserControls
{
    partial class ConfiguracionModelos115
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblArrendamientoInmueblesUrbanos = new brinoria.objetos.ewlabel();
            this.txtArrendamientoInmueblesUrbanos = new brinoria.txtbox.UserControls.txtGrupoContribuyente();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblArrendamientoInmueblesUrbanos);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtArrendamientoInmueblesUrbanos);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Titulo = "Grupo de contribuyentes de las retenciones (modelo 115)";
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // lblArrendamientoInmueblesUrbanos
            // 
            this.lblArrendamientoInmueblesUrbanos.AutoSize = true;
            this.lblArrendamientoInmueblesUrbanos.Location = new System.Drawing.Point(10, 14);
            this.lblArrendamientoInmueblesUrbanos.Name = "lblArrendamientoInmueblesUrbanos";
            this.lblArrendamientoInmueblesUrbanos.TabIndex = 0;
            this.lblArrendamientoInmueblesUrbanos.Text = "Arrendamientos de inmuebles urbanos:";
            // 
            // txtArrendamientoInmueblesUrbanos
            // 
            this.txtArrendamientoInmueblesUrbanos.Location = new System.Drawing.Point(290, 10);
            this.txtArrendamientoInmueblesUrbanos.Name = "txtArrendamientoInmueblesUrbanos";
            this.txtArrendamientoInmueblesUrbanos.Size = new System.Drawing.Size(300, 25);
            this.txtArrendamientoInmueblesUrbanos.TabIndex = 1;
            // 
            // ConfiguracionModelos115
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelTitulo1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "ConfiguracionModelos115";
            this.Size = new System.Drawing.Size(813, 120);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewlabel lblArrendamientoInmueblesUrbanos;
        private brinoria.txtbox.UserControls.txtGrupoContribuyente txtArrendamientoInmueblesUrbanos;
    }
}
