namespace brinoria.cliente.UserControls {
  partial class OpcionesImpresionEtiquetasEnvio {
    /// <summary> 
    /// Variable del diseñador necesaria.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private brinoria.objetos.ewlabel lblCopias;
    private brinoria.objetos.ewnumericupdown txtCopias;
    private brinoria.objetos.ewtablelayoutpanel tableLayoutPpal;
    private brinoria.objetos.ewpanel panelCopias;
    private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorEtiqueta;
    private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorHojaReparto;
    private brinoria.objetos.ewpanel PanelTituloPlantilla;
    private brinoria.objetos.ewlabel lblPlantilla;
    private brinoria.objetos.ewpanel PanelSeleccionFormatoHojaReparto;
    private brinoria.objetos.ewpanel PanelSeleccionFormatoEtiqueta;

    /// <summary> 
    /// Limpiar los recursos que se estén utilizando.
    /// </summary>
    /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.lblCopias = new brinoria.objetos.ewlabel();
      this.txtCopias = new brinoria.objetos.ewnumericupdown();
      this.tableLayoutPpal = new brinoria.objetos.ewtablelayoutpanel();
      this.PanelSeleccionFormatoHojaReparto = new brinoria.objetos.ewpanel();
      this.txtReportSelectorHojaReparto = new brinoria.ewbase.UserControls.txtReportSelector();
      this.PanelTituloPlantilla = new brinoria.objetos.ewpanel();
      this.lblPlantilla = new brinoria.objetos.ewlabel();
      this.panelCopias = new brinoria.objetos.ewpanel();
      this.PanelSeleccionFormatoEtiqueta = new brinoria.objetos.ewpanel();
      this.txtReportSelectorEtiqueta = new brinoria.ewbase.UserControls.txtReportSelector();
      ((System.ComponentModel.ISupportInitialize)(this.txtCopias)).BeginInit();
      this.tableLayoutPpal.SuspendLayout();
      this.PanelSeleccionFormatoHojaReparto.SuspendLayout();
      this.PanelTituloPlantilla.SuspendLayout();
      this.panelCopias.SuspendLayout();
      this.PanelSeleccionFormatoEtiqueta.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblCopias
      // 
      this.lblCopias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.lblCopias.AutoSize = true;
      this.lblCopias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.lblCopias.Location = new System.Drawing.Point(3, 8);
      this.lblCopias.Name = "lblCopias";
      this.lblCopias.Size = new System.Drawing.Size(69, 17);
      this.lblCopias.TabIndex = 23;
      this.lblCopias.Text = "Nº copias:";
      // 
      // txtCopias
      // 
      this.txtCopias._DescripcionError = "";
      this.txtCopias._EditMode = false;
      this.txtCopias._ErrorValidation = false;
      this.txtCopias._PermitirConfigUser = true;
      this.txtCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.txtCopias._ReadOnly = false;
      this.txtCopias._SelectOnEntry = false;
      this.txtCopias._Tooltip = "";
      this.txtCopias.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtCopias.Location = new System.Drawing.Point(84, 7);
      this.txtCopias.Name = "txtCopias";
      this.txtCopias.Size = new System.Drawing.Size(49, 22);
      this.txtCopias.TabIndex = 22;
      this.txtCopias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtCopias.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // tableLayoutPpal
      // 
      this.tableLayoutPpal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPpal.ColumnCount = 1;
      this.tableLayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPpal.Controls.Add(this.PanelSeleccionFormatoHojaReparto, 0, 2);
      this.tableLayoutPpal.Controls.Add(this.PanelTituloPlantilla, 0, 0);
      this.tableLayoutPpal.Controls.Add(this.panelCopias, 0, 3);
      this.tableLayoutPpal.Controls.Add(this.PanelSeleccionFormatoEtiqueta, 0, 1);
      this.tableLayoutPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.tableLayoutPpal.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPpal.Name = "tableLayoutPpal";
      this.tableLayoutPpal.RowCount = 5;
      this.tableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPpal.Size = new System.Drawing.Size(225, 225);
      this.tableLayoutPpal.TabIndex = 24;
      // 
      // PanelSeleccionFormatoHojaReparto
      // 
      this.PanelSeleccionFormatoHojaReparto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.PanelSeleccionFormatoHojaReparto.Controls.Add(this.txtReportSelectorHojaReparto);
      this.PanelSeleccionFormatoHojaReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.PanelSeleccionFormatoHojaReparto.Location = new System.Drawing.Point(3, 75);
      this.PanelSeleccionFormatoHojaReparto.Name = "PanelSeleccionFormatoHojaReparto";
      this.PanelSeleccionFormatoHojaReparto.Size = new System.Drawing.Size(219, 31);
      this.PanelSeleccionFormatoHojaReparto.TabIndex = 29;
      // 
      // txtReportSelectorHojaReparto
      // 
      this.txtReportSelectorHojaReparto._Codigo = "";
      this.txtReportSelectorHojaReparto._MostrarMante = true;
      this.txtReportSelectorHojaReparto._ReportTemplates = null;
      this.txtReportSelectorHojaReparto._TipoReport = (int)brinoria.enumerations.TiposReport.Hoja_rep;
      this.txtReportSelectorHojaReparto._ValorVacio = false;
      this.txtReportSelectorHojaReparto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtReportSelectorHojaReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtReportSelectorHojaReparto.Location = new System.Drawing.Point(0, 6);
      this.txtReportSelectorHojaReparto.Margin = new System.Windows.Forms.Padding(0);
      this.txtReportSelectorHojaReparto.Name = "txtReportSelectorHojaReparto";
      this.txtReportSelectorHojaReparto.Size = new System.Drawing.Size(215, 25);
      this.txtReportSelectorHojaReparto.TabIndex = 27;
      // 
      // PanelTituloPlantilla
      // 
      this.PanelTituloPlantilla.AutoSize = true;
      this.PanelTituloPlantilla.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.PanelTituloPlantilla.Controls.Add(this.lblPlantilla);
      this.PanelTituloPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.PanelTituloPlantilla.Location = new System.Drawing.Point(3, 3);
      this.PanelTituloPlantilla.Name = "PanelTituloPlantilla";
      this.PanelTituloPlantilla.Size = new System.Drawing.Size(61, 25);
      this.PanelTituloPlantilla.TabIndex = 26;
      // 
      // lblPlantilla
      // 
      this.lblPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.lblPlantilla.AutoSize = true;
      this.lblPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.lblPlantilla.Location = new System.Drawing.Point(3, 8);
      this.lblPlantilla.Name = "lblPlantilla";
      this.lblPlantilla.Size = new System.Drawing.Size(55, 17);
      this.lblPlantilla.TabIndex = 23;
      this.lblPlantilla.Text = "Plantilla:";
      // 
      // panelCopias
      // 
      this.panelCopias.AutoSize = true;
      this.panelCopias.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.panelCopias.Controls.Add(this.lblCopias);
      this.panelCopias.Controls.Add(this.txtCopias);
      this.panelCopias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.panelCopias.Location = new System.Drawing.Point(3, 112);
      this.panelCopias.Name = "panelCopias";
      this.panelCopias.Size = new System.Drawing.Size(136, 32);
      this.panelCopias.TabIndex = 25;
      // 
      // PanelSeleccionFormatoEtiqueta
      // 
      this.PanelSeleccionFormatoEtiqueta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.PanelSeleccionFormatoEtiqueta.AutoSize = true;
      this.PanelSeleccionFormatoEtiqueta.Controls.Add(this.txtReportSelectorEtiqueta);
      this.PanelSeleccionFormatoEtiqueta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.PanelSeleccionFormatoEtiqueta.Location = new System.Drawing.Point(3, 38);
      this.PanelSeleccionFormatoEtiqueta.Name = "PanelSeleccionFormatoEtiqueta";
      this.PanelSeleccionFormatoEtiqueta.Size = new System.Drawing.Size(219, 31);
      this.PanelSeleccionFormatoEtiqueta.TabIndex = 28;
      // 
      // txtReportSelectorEtiqueta
      // 
      this.txtReportSelectorEtiqueta._Codigo = "";
      this.txtReportSelectorEtiqueta._MostrarMante = true;
      this.txtReportSelectorEtiqueta._ReportTemplates = null;
      this.txtReportSelectorEtiqueta._TipoReport = (int)brinoria.enumerations.TiposReport.Envio;
      this.txtReportSelectorEtiqueta._ValorVacio = false;
      this.txtReportSelectorEtiqueta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtReportSelectorEtiqueta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtReportSelectorEtiqueta.Location = new System.Drawing.Point(0, 6);
      this.txtReportSelectorEtiqueta.Margin = new System.Windows.Forms.Padding(0);
      this.txtReportSelectorEtiqueta.Name = "txtReportSelectorEtiqueta";
      this.txtReportSelectorEtiqueta.Size = new System.Drawing.Size(215, 25);
      this.txtReportSelectorEtiqueta.TabIndex = 26;
      // 
      // OpcionesImpresionEtiquetasEnvio
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.tableLayoutPpal);
      this.Name = "OpcionesImpresionEtiquetasEnvio";
      this.Size = new System.Drawing.Size(225, 225);
      ((System.ComponentModel.ISupportInitialize)(this.txtCopias)).EndInit();
      this.tableLayoutPpal.ResumeLayout(false);
      this.tableLayoutPpal.PerformLayout();
      this.PanelSeleccionFormatoHojaReparto.ResumeLayout(false);
      this.PanelTituloPlantilla.ResumeLayout(false);
      this.PanelTituloPlantilla.PerformLayout();
      this.panelCopias.ResumeLayout(false);
      this.panelCopias.PerformLayout();
      this.PanelSeleccionFormatoEtiqueta.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
