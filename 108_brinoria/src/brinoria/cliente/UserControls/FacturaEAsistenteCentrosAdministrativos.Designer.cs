namespace brinoria.cliente.UserControls
{
    partial class FacturaEAsistenteCentrosAdministrativos
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.paginaCentrosAdministrativos1 = new brinoria.cliente.UserControls.PaginaCentrosAdministrativos();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewVerCliente = new brinoria.objetos.ewbutton();
            this.ewPanelInfo = new brinoria.objetos.ewpanel();
            this.ewLabelDesc1 = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelInfo.SuspendLayout();
            this.SuspendLayout();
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
            // paginaCentrosAdministrativos1
            // 
            this.paginaCentrosAdministrativos1._CodigoCargadoVisual = "";
            this.paginaCentrosAdministrativos1._CurrentCentro = null;
            this.paginaCentrosAdministrativos1._ewMante = null;
            this.paginaCentrosAdministrativos1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paginaCentrosAdministrativos1.Location = new System.Drawing.Point(0, 0);
            this.paginaCentrosAdministrativos1.Name = "paginaCentrosAdministrativos1";
            this.paginaCentrosAdministrativos1.Size = new System.Drawing.Size(767, 394);
            this.paginaCentrosAdministrativos1.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelInfo, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(773, 553);
            this.ewtablelayoutpanel1.TabIndex = 1;            
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewVerCliente);
            this.ewpanel2.Controls.Add(this.paginaCentrosAdministrativos1);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 156);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(767, 394);
            this.ewpanel2.TabIndex = 8;
            // 
            // ewVerCliente
            // 
            this.ewVerCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewVerCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewVerCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewVerCliente._Tooltip = "";
            this.ewVerCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewVerCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewVerCliente.Location = new System.Drawing.Point(665, 2);
            this.ewVerCliente.Margin = new System.Windows.Forms.Padding(0);
            this.ewVerCliente.Name = "ewVerCliente";
            this.ewVerCliente.Size = new System.Drawing.Size(96, 30);
            this.ewVerCliente.TabIndex = 0;
            this.ewVerCliente.Text = "Ver cliente";
            this.ewVerCliente.UseVisualStyleBackColor = true;
            this.ewVerCliente.Click += new System.EventHandler(this.ewVerCliente_Click);
            // 
            // ewPanelInfo
            // 
            this.ewPanelInfo.AutoSize = true;
            this.ewPanelInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelInfo.Controls.Add(this.ewLabelDesc1);
            this.ewPanelInfo.Controls.Add(this.ewLabelConf);
            this.ewPanelInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelInfo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelInfo.Name = "ewPanelInfo";
            this.ewPanelInfo.Size = new System.Drawing.Size(761, 153);
            this.ewPanelInfo.TabIndex = 0;
            // 
            // ewLabelDesc1
            // 
            this.ewLabelDesc1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDesc1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDesc1.Location = new System.Drawing.Point(16, 76);
            this.ewLabelDesc1.Name = "ewLabelDesc1";
            this.ewLabelDesc1.Size = new System.Drawing.Size(742, 77);
            this.ewLabelDesc1.TabIndex = 7;
            this.ewLabelDesc1.Text = @"A continuación se listan los roles disponibles, seleccione el rol o roles que tienen relevancia en su Factura Electrónica. Rellene sus datos en la tabla. Como mínimo, seleccione un rol del emisor de aquellos pre-seleccionados.
Cuando finalice haga click en Siguiente Paso para continuar.";
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(432, 32);
            this.ewLabelConf.TabIndex = 6;
            this.ewLabelConf.Text = "Selección de centros administrativos";
            // 
            // FacturaEAsistenteCentrosAdministrativos
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "FacturaEAsistenteCentrosAdministrativos";
            this.Size = new System.Drawing.Size(773, 553);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewPanelInfo.ResumeLayout(false);
            this.ewPanelInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private PaginaCentrosAdministrativos paginaCentrosAdministrativos1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private objetos.ewpanel ewPanelInfo;
        private objetos.ewlabel ewLabelDesc1;
        private objetos.ewlabel ewLabelConf;
        private objetos.ewbutton ewVerCliente;
        private objetos.ewpanel ewpanel2;
    }
}
