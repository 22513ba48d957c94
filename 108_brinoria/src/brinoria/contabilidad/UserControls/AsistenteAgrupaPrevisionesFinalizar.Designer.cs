namespace brinoria.contabilidad.UserControls
{
  partial class AsistenteAgrupaPrevisionesFinalizar : DatosAsiententeAgrupaPrevisiones
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private brinoria.objetos.ewlabel ewLabelTitulo;
    private brinoria.objetos.ewlabel ewLabelConf;
    private System.Windows.Forms.TextBox txtBoxProgreso;
    private brinoria.objetos.ewlabel ewlabel2;
    private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
    private brinoria.objetos.ewpanel ewPanelProgreso;
    private brinoria.objetos.ewpanel ewPanelLabel;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.ewLabelConf = new brinoria.objetos.ewlabel();
      this.ewLabelTitulo = new brinoria.objetos.ewlabel();
      this.txtBoxProgreso = new System.Windows.Forms.TextBox();
      this.ewlabel2 = new brinoria.objetos.ewlabel();
      this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
      this.ewPanelProgreso = new brinoria.objetos.ewpanel();
      this.ewPanelLabel = new brinoria.objetos.ewpanel();
      this.ewFlowLayoutPanel1.SuspendLayout();
      this.ewPanelProgreso.SuspendLayout();
      this.ewPanelLabel.SuspendLayout();
      this.SuspendLayout();
      // 
      // ewLabelConf
      // 
      this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewLabelConf.AutoSize = true;
      this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
      this.ewLabelConf.Name = "ewLabelConf";
      this.ewLabelConf.Size = new System.Drawing.Size(208, 32);
      this.ewLabelConf.TabIndex = 0;
      this.ewLabelConf.Text = "Proceso finalizado";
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
      // txtBoxProgreso
      // 
      this.txtBoxProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtBoxProgreso.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtBoxProgreso.Location = new System.Drawing.Point(3, 3);
      this.txtBoxProgreso.Multiline = true;
      this.txtBoxProgreso.Name = "txtBoxProgreso";
      this.txtBoxProgreso.ReadOnly = true;
      this.txtBoxProgreso.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtBoxProgreso.Size = new System.Drawing.Size(717, 313);
      this.txtBoxProgreso.TabIndex = 35;
      this.txtBoxProgreso.TabStop = false;
      // 
      // ewlabel2
      // 
      this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewlabel2.Location = new System.Drawing.Point(6, 16);
      this.ewlabel2.Name = "ewlabel2";
      this.ewlabel2.Size = new System.Drawing.Size(711, 39);
      this.ewlabel2.TabIndex = 36;
      this.ewlabel2.Text = "Si pulsa el botón \'Finalizar\' se presentará el formulario de agrupaciones de previ" +
    "siones de cobro para poder visualizar las agrupaciones creadas.";
      // 
      // ewFlowLayoutPanel1
      // 
      this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelProgreso);
      this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelLabel);
      this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(21, 103);
      this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
      this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(723, 390);
      this.ewFlowLayoutPanel1.TabIndex = 37;
      // 
      // ewPanelProgreso
      // 
      this.ewPanelProgreso.Controls.Add(this.txtBoxProgreso);
      this.ewPanelProgreso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewPanelProgreso.Location = new System.Drawing.Point(0, 0);
      this.ewPanelProgreso.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelProgreso.Name = "ewPanelProgreso";
      this.ewPanelProgreso.Size = new System.Drawing.Size(723, 316);
      this.ewPanelProgreso.TabIndex = 36;
      // 
      // ewPanelLabel
      // 
      this.ewPanelLabel.Controls.Add(this.ewlabel2);
      this.ewPanelLabel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewPanelLabel.Location = new System.Drawing.Point(0, 316);
      this.ewPanelLabel.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelLabel.Name = "ewPanelLabel";
      this.ewPanelLabel.Size = new System.Drawing.Size(720, 62);
      this.ewPanelLabel.TabIndex = 37;
      // 
      // AsistenteAgrupaPrevisionesFinalizar
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.ewFlowLayoutPanel1);
      this.Controls.Add(this.ewLabelConf);
      this.Name = "AsistenteAgrupaPrevisionesFinalizar";
      this.Size = new System.Drawing.Size(773, 553);
      this.ewFlowLayoutPanel1.ResumeLayout(false);
      this.ewPanelProgreso.ResumeLayout(false);
      this.ewPanelProgreso.PerformLayout();
      this.ewPanelLabel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
