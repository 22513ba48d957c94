namespace Instalador.UserControls
{
    partial class ActuaDTS
    {
        private System.Windows.Forms.Label ewLabelTitulo;
        private Instalador.Clases.ewtabcontrolNoBorder ewtabcontrolActuaDTS;
        private System.Windows.Forms.TabPage tabPageInformacion;
        private System.Windows.Forms.TabPage tabPageValidacion;

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.ewLabelTitulo = new System.Windows.Forms.Label();
            this.ewtabcontrolActuaDTS = new Instalador.Clases.ewtabcontrolNoBorder();
            this.tabPageInformacion = new System.Windows.Forms.TabPage();
            this.tabPageValidacion = new System.Windows.Forms.TabPage();
            this.ewPanelContent.SuspendLayout();
            this.ewtabcontrolActuaDTS.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewtabcontrolActuaDTS);
            this.ewPanelContent.Size = new System.Drawing.Size(733, 566);
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewtabcontrolActuaDTS
            // 
            this.ewtabcontrolActuaDTS.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.ewtabcontrolActuaDTS.Controls.Add(this.tabPageInformacion);
            this.ewtabcontrolActuaDTS.Controls.Add(this.tabPageValidacion);
            this.ewtabcontrolActuaDTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolActuaDTS.ItemSize = new System.Drawing.Size(0, 1);
            this.ewtabcontrolActuaDTS.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolActuaDTS.Multiline = true;
            this.ewtabcontrolActuaDTS.Name = "ewtabcontrolActuaDTS";
            this.ewtabcontrolActuaDTS.SelectedIndex = 0;
            this.ewtabcontrolActuaDTS.Size = new System.Drawing.Size(733, 566);
            this.ewtabcontrolActuaDTS.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.ewtabcontrolActuaDTS.TabIndex = 0;
            // 
            // tabPageInformacion
            // 
            this.tabPageInformacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageInformacion.Location = new System.Drawing.Point(4, 5);
            this.tabPageInformacion.Name = "tabPageInformacion";
            this.tabPageInformacion.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInformacion.Size = new System.Drawing.Size(725, 557);
            this.tabPageInformacion.TabIndex = 0;
            this.tabPageInformacion.Text = "Información";
            // 
            // tabPageValidacion
            // 
            this.tabPageValidacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageValidacion.Location = new System.Drawing.Point(4, 5);
            this.tabPageValidacion.Name = "tabPageValidacion";
            this.tabPageValidacion.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageValidacion.Size = new System.Drawing.Size(142, 101);
            this.tabPageValidacion.TabIndex = 1;
            this.tabPageValidacion.Text = "Validaciones";
            // 
            // ActuaDTS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ActuaDTS";
            this.Size = new System.Drawing.Size(733, 606);
            this.ewPanelContent.ResumeLayout(false);
            this.ewtabcontrolActuaDTS.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
