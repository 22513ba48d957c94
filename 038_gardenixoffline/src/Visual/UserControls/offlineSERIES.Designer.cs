namespace gardenix.offline.Visual.UserControls
{
    partial class offlineSERIES
    {
        private void InitializeComponent()
        {
            this.mantegrid_series = new brinoria.objetos.UserControls.Mantegrid();
            this.panelPreventa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblSucursal = new brinoria.objetos.ewlabel();
            this.btInfoSucursalSeries = new brinoria.botones.UserControls.btInfo();
            this.panelPreventa.SuspendLayout();
            this.SuspendLayout();
            // 
            // mantegrid_series
            // 
            this.mantegrid_series._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegrid_series._Anadir_Text = "Añadir";
            this.mantegrid_series._Anadir_Tooltip = "";
            this.mantegrid_series._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid_series._Borrar_Text = "Borrar";
            this.mantegrid_series._Borrar_Tooltip = "";
            this.mantegrid_series._CurrentCel = null;
            this.mantegrid_series._Insertar_Text = "Insertar";
            this.mantegrid_series._Insertar_Tooltip = "";
            this.mantegrid_series._InsertarConIntro = true;
            this.mantegrid_series._ManteTRel = null;
            this.mantegrid_series._MostrarBrowMante = true;
            this.mantegrid_series._PrintTitle = null;
            this.mantegrid_series._ReadOnly = false;
            this.mantegrid_series._RecuadroVisible = true;
            this.mantegrid_series._Tactil = false;
            this.mantegrid_series._Texto_Borrar_Registro = "";
            this.mantegrid_series.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegrid_series.Location = new System.Drawing.Point(11, 69);
            this.mantegrid_series.Name = "mantegrid_series";
            this.mantegrid_series.Size = new System.Drawing.Size(843, 235);
            this.mantegrid_series.TabIndex = 0;
            // 
            // panelPreventa
            // 
            this.panelPreventa._Panel.AllowDrop = true;
            this.panelPreventa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreventa._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelPreventa._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelPreventa._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelPreventa._Panel.Name = "_Panel";
            this.panelPreventa._Panel.Size = new System.Drawing.Size(956, 25);
            this.panelPreventa._Panel.TabIndex = 1;
            this.panelPreventa._Titulo = "Series de documentos de la sucursal";
            this.panelPreventa.AllowDrop = true;
            this.panelPreventa.BackColor = System.Drawing.SystemColors.Control;
            this.panelPreventa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPreventa.Location = new System.Drawing.Point(5, 6);
            this.panelPreventa.Margin = new System.Windows.Forms.Padding(0);
            this.panelPreventa.Name = "panelPreventa";
            this.panelPreventa.Size = new System.Drawing.Size(956, 25);
            this.panelPreventa.TabIndex = 7;
            // 
            // ewlblSucursal
            // 
            this.ewlblSucursal._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblSucursal.AutoSize = true;
            this.ewlblSucursal.Enabled = false;
            this.ewlblSucursal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSucursal.Location = new System.Drawing.Point(15, 41);
            this.ewlblSucursal.Name = "ewlblSucursal";
            this.ewlblSucursal.Size = new System.Drawing.Size(347, 17);
            this.ewlblSucursal.TabIndex = 73;
            this.ewlblSucursal.Text = "Seleccione que series de documentos usará en la sucursal";
            // 
            // btInfoSucursalSeries
            // 
            this.btInfoSucursalSeries._NavegadorExterno = false;
            this.btInfoSucursalSeries._UrlMasInformacion = null;
            this.btInfoSucursalSeries._UrlWeb = null;
            this.btInfoSucursalSeries.Location = new System.Drawing.Point(365, 37);
            this.btInfoSucursalSeries.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoSucursalSeries.Name = "btInfoSucursalSeries";
            this.btInfoSucursalSeries.Size = new System.Drawing.Size(27, 27);
            this.btInfoSucursalSeries.TabIndex = 74;
            // 
            // offlineSERIES
            // 
            this.Controls.Add(this.btInfoSucursalSeries);
            this.Controls.Add(this.ewlblSucursal);
            this.Controls.Add(this.mantegrid_series);
            this.Controls.Add(this.panelPreventa);
            this.Name = "offlineSERIES";
            this.Size = new System.Drawing.Size(864, 315);
            this.panelPreventa.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel ewlblSucursal;
        private brinoria.botones.UserControls.btInfo btInfoSucursalSeries;
        private brinoria.objetos.UserControls.ewPanelTitulo panelPreventa;
        public brinoria.objetos.UserControls.Mantegrid mantegrid_series;
    }
}
