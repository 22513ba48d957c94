namespace sage._50.Forms
{
    partial class frmSetupAddons
    {
        private System.ComponentModel.IContainer components = null;
        private sage._50.UserControls.oSetupAddons oSetupAddons;
        private brinoria.botones.btSalir btSalir3;
        private brinoria.objetos.ewpanel ewpanelProgressBar;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetupAddons));
            this.oSetupAddons = new sage._50.UserControls.oSetupAddons();
            this.btSalir3 = new brinoria.botones.btSalir();
            this.ewpanelProgressBar = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(12, 12);
            this.btSalir1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btSalir1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btSalir1.Size = new System.Drawing.Size(65, 34);
            this.btSalir1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSalir1.Visible = false;
            // 
            // oSetupAddons
            // 
            this.oSetupAddons._DockAddons = System.Windows.Forms.DockStyle.Fill;
            this.oSetupAddons._FormAddons = null;
            this.oSetupAddons._ModoSeleccion = true;
            this.oSetupAddons._PaddingAddons = new System.Windows.Forms.Padding(0);
            this.oSetupAddons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.oSetupAddons.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.oSetupAddons.Location = new System.Drawing.Point(6, 3);
            this.oSetupAddons.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oSetupAddons.Name = "oSetupAddons";
            this.oSetupAddons.Padding = new System.Windows.Forms.Padding(3);
            this.oSetupAddons.Size = new System.Drawing.Size(983, 510);
            this.oSetupAddons.TabIndex = 2;
            // 
            // btSalir3
            // 
            this.btSalir3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btSalir3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir3._Tooltip = "";
            this.btSalir3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir3.Image = ((System.Drawing.Image)(resources.GetObject("btSalir3.Image")));
            this.btSalir3.Location = new System.Drawing.Point(874, 516);
            this.btSalir3.Name = "btSalir3";
            this.btSalir3.Size = new System.Drawing.Size(92, 40);
            this.btSalir3.TabIndex = 5;
            this.btSalir3.Text = "&Salir";
            this.btSalir3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSalir3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSalir3.UseVisualStyleBackColor = true;
            // 
            // ewpanelProgressBar
            // 
            this.ewpanelProgressBar.BackColor = System.Drawing.Color.FromArgb(242, 245, 246);
            this.ewpanelProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelProgressBar.Location = new System.Drawing.Point(389, 285);
            this.ewpanelProgressBar.Name = "ewpanelProgressBar";
            this.ewpanelProgressBar.Size = new System.Drawing.Size(329, 31);
            this.ewpanelProgressBar.TabIndex = 6;
            this.ewpanelProgressBar.Visible = false;
            // 
            // frmSetupAddons
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(992, 559);
            this.Controls.Add(this.ewpanelProgressBar);
            this.Controls.Add(this.btSalir3);
            this.Controls.Add(this.oSetupAddons);
            this.Font = new System.Drawing.Font("Sage UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(870, 560);
            this.Name = "frmSetupAddons";
            this.Text = "Add-ons y servicios conectados";
            this.Shown += new System.EventHandler(this.frmSetupAddons_Shown);
            this.Controls.SetChildIndex(this.oSetupAddons, 0);
            this.Controls.SetChildIndex(this.btSalir3, 0);
            this.Controls.SetChildIndex(this.ewpanelProgressBar, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
