namespace Instalador.UserControls
{
    partial class InstaladorModo
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewLabelTitulo = new System.Windows.Forms.Label();
            this.ewtabcontrolModo = new Instalador.Clases.ewtabcontrolNoBorder();
            this.tabPageLicencia = new System.Windows.Forms.TabPage();
            this.tabPageAvanzada = new System.Windows.Forms.TabPage();
            this.ewPanelContent.SuspendLayout();
            this.ewtabcontrolModo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewtabcontrolModo);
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
            // ewtabcontrolModo
            // 
            this.ewtabcontrolModo.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.ewtabcontrolModo.Controls.Add(this.tabPageLicencia);
            this.ewtabcontrolModo.Controls.Add(this.tabPageAvanzada);
            this.ewtabcontrolModo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolModo.ItemSize = new System.Drawing.Size(0, 1);
            this.ewtabcontrolModo.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolModo.Multiline = true;
            this.ewtabcontrolModo.Name = "ewtabcontrolModo";
            this.ewtabcontrolModo.SelectedIndex = 0;
            this.ewtabcontrolModo.Size = new System.Drawing.Size(733, 566);
            this.ewtabcontrolModo.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.ewtabcontrolModo.TabIndex = 0;
            // 
            // tabPageLicencia
            // 
            this.tabPageLicencia.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageLicencia.Location = new System.Drawing.Point(4, 5);
            this.tabPageLicencia.Name = "tabPageLicencia";
            this.tabPageLicencia.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLicencia.Size = new System.Drawing.Size(725, 557);
            this.tabPageLicencia.TabIndex = 0;
            this.tabPageLicencia.Text = "Licencia";
            // 
            // tabPageAvanzada
            // 
            this.tabPageAvanzada.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAvanzada.Location = new System.Drawing.Point(4, 5);
            this.tabPageAvanzada.Name = "tabPageAvanzada";
            this.tabPageAvanzada.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAvanzada.Size = new System.Drawing.Size(142, 101);
            this.tabPageAvanzada.TabIndex = 1;
            this.tabPageAvanzada.Text = "Avanzada";
            // 
            // InstaladorModo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "InstaladorModo";
            this.Size = new System.Drawing.Size(733, 606);
            this.Enter += new System.EventHandler(this.InstaladorModo_Enter);
            this.ewPanelContent.ResumeLayout(false);
            this.ewtabcontrolModo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label ewLabelTitulo;
        private Instalador.Clases.ewtabcontrolNoBorder ewtabcontrolModo;
        private System.Windows.Forms.TabPage tabPageLicencia;
        private System.Windows.Forms.TabPage tabPageAvanzada;
    }
}
