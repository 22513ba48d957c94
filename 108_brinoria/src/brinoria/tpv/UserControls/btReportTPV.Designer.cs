namespace brinoria.tpv.UserControls
{
    partial class btReportTPV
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btRestablecer = new brinoria.objetos.ewbutton();
            this.btModificar = new brinoria.objetos.ewbutton();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelBotones = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanelBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btRestablecer
            // 
            this.btRestablecer._Tooltip = "";
            this.btRestablecer.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btRestablecer.Location = new System.Drawing.Point(0, 0);
            this.btRestablecer.Name = "btRestablecer";
            this.btRestablecer.Size = new System.Drawing.Size(29, 24);
            this.btRestablecer.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btRestablecer, "Restablecer report");
            this.btRestablecer.UseVisualStyleBackColor = true;
            this.btRestablecer.Click += new System.EventHandler(this.btRestablecer_Click);
            // 
            // btModificar
            // 
            this.btModificar._Tooltip = "";
            this.btModificar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btModificar.Location = new System.Drawing.Point(29, 0);
            this.btModificar.Name = "btModificar";
            this.btModificar.Size = new System.Drawing.Size(111, 24);
            this.btModificar.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btModificar, "Editar report");
            this.btModificar.UseVisualStyleBackColor = true;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelBotones, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(146, 30);
            this.ewtablelayoutpanel1.TabIndex = 2;
            // 
            // ewpanelBotones
            // 
            this.ewpanelBotones.Controls.Add(this.btRestablecer);
            this.ewpanelBotones.Controls.Add(this.btModificar);
            this.ewpanelBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelBotones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelBotones.Location = new System.Drawing.Point(3, 3);
            this.ewpanelBotones.Name = "ewpanelBotones";
            this.ewpanelBotones.Size = new System.Drawing.Size(140, 24);
            this.ewpanelBotones.TabIndex = 4;
            // 
            // btReportTPV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "btReportTPV";
            this.Size = new System.Drawing.Size(146, 30);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanelBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanelBotones;
        private brinoria.objetos.ewbutton btRestablecer;
        private brinoria.objetos.ewbutton btModificar;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
