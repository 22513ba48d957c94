namespace brinoria.cliente.UserControls
{
    partial class PaginaCentrosAdministrativos
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewtablelayoutpanel _oTablePpal;
        private brinoria.objetos.ewpanel _oPanelCentros;
        private brinoria.objetos.UserControls.Mantegrid _mtgCentros;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloCentros;

        private void InitializeComponent()
        {
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._mtgCentros = new brinoria.objetos.UserControls.Mantegrid();
            this._oPanelCentros = new brinoria.objetos.ewpanel();
            this.TituloCentros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oTablePpal.SuspendLayout();
            this._oPanelCentros.SuspendLayout();
            this.TituloCentros.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oTablePpal
            // 
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this._mtgCentros, 0, 1);
            this._oTablePpal.Controls.Add(this._oPanelCentros, 0, 0);
            this._oTablePpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(0, 0);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 2;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Size = new System.Drawing.Size(607, 329);
            this._oTablePpal.TabIndex = 4;
            // 
            // _mtgCentros
            // 
            this._mtgCentros._Anadir_Location = new System.Drawing.Point(0, 0);
            this._mtgCentros._Anadir_Text = "&Añadir";
            this._mtgCentros._Anadir_Tooltip = "";
            this._mtgCentros._Borrar_Location = new System.Drawing.Point(82, 221);
            this._mtgCentros._Borrar_Text = "&Borrar";
            this._mtgCentros._Borrar_Tooltip = "";
            this._mtgCentros._CurrentCel = null;
            this._mtgCentros._Insertar_Text = "Insertar";
            this._mtgCentros._Insertar_Tooltip = "";
            this._mtgCentros._InsertarConIntro = true;
            this._mtgCentros._ManteTRel = null;
            this._mtgCentros._MostrarBrowMante = false;
            this._mtgCentros._PrintTitle = null;
            this._mtgCentros._ReadOnly = false;
            this._mtgCentros._RecuadroVisible = false;
            this._mtgCentros._Tactil = false;
            this._mtgCentros._Texto_Borrar_Registro = "";
            this._mtgCentros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._mtgCentros.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mtgCentros.Location = new System.Drawing.Point(3, 36);
            this._mtgCentros.Name = "_mtgCentros";
            this._mtgCentros.Size = new System.Drawing.Size(601, 290);
            this._mtgCentros.TabIndex = 3;
            // 
            // _oPanelCentros
            // 
            this._oPanelCentros.Controls.Add(this.TituloCentros);
            this._oPanelCentros.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelCentros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelCentros.Location = new System.Drawing.Point(3, 4);
            this._oPanelCentros.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelCentros.Name = "_oPanelCentros";
            this._oPanelCentros.Size = new System.Drawing.Size(601, 25);
            this._oPanelCentros.TabIndex = 1;
            // 
            // TituloCentros
            // 
            this.TituloCentros._Panel.AllowDrop = true;
            this.TituloCentros._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCentros._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TituloCentros._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloCentros._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloCentros._Panel.Name = "_Panel";
            this.TituloCentros._Panel.Size = new System.Drawing.Size(784, 25);
            this.TituloCentros._Panel.TabIndex = 1;
            this.TituloCentros._Titulo = "Centros Administrativos";
            this.TituloCentros.AllowDrop = true;
            this.TituloCentros.BackColor = System.Drawing.SystemColors.Control;
            this.TituloCentros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCentros.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloCentros.Location = new System.Drawing.Point(0, 0);
            this.TituloCentros.Margin = new System.Windows.Forms.Padding(0);
            this.TituloCentros.MinimumSize = new System.Drawing.Size(784, 25);
            this.TituloCentros.Name = "TituloCentros";
            this.TituloCentros.Size = new System.Drawing.Size(784, 25);
            this.TituloCentros.TabIndex = 2;
            // 
            // PaginaCentrosAdministrativos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._oTablePpal);
            this.Name = "PaginaCentrosAdministrativos";
            this.Size = new System.Drawing.Size(607, 329);
            this._oTablePpal.ResumeLayout(false);
            this._oPanelCentros.ResumeLayout(false);
            this.TituloCentros.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
