namespace brinoria.contabilidad.UserControls
{
  partial class AsistenteAgrupaPrevisionesProceso : DatosAsiententeAgrupaPrevisiones
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private brinoria.objetos.ewlabel ewLabelTitulo;
    private brinoria.objetos.ewlabel ewLabelConf;
    private brinoria.objetos.ewlabel ewlabel2;
    private System.Windows.Forms.TextBox txtBoxProgreso;
    private System.Windows.Forms.Label lblProgreso;
    public System.Windows.Forms.ProgressBar ewProgressBar;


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
      this.txtBoxProgreso = new System.Windows.Forms.TextBox();
      this.ewLabelTitulo = new brinoria.objetos.ewlabel();
      this.ewlabel2 = new brinoria.objetos.ewlabel();
      this.lblProgreso = new System.Windows.Forms.Label();
      this.ewProgressBar = new System.Windows.Forms.ProgressBar();
      this.SuspendLayout();
      // 
      // ewLabelConf
      // 
      this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewLabelConf.AutoSize = true;
      this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
      this.ewLabelConf.Name = "ewLabelConf";
      this.ewLabelConf.Size = new System.Drawing.Size(291, 32);
      this.ewLabelConf.TabIndex = 0;
      this.ewLabelConf.Text = "Creación de agrupaciones";
      // 
      // txtBoxProgreso
      // 
      this.txtBoxProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtBoxProgreso.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtBoxProgreso.Location = new System.Drawing.Point(20, 105);
      this.txtBoxProgreso.Multiline = true;
      this.txtBoxProgreso.Name = "txtBoxProgreso";
      this.txtBoxProgreso.ReadOnly = true;
      this.txtBoxProgreso.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtBoxProgreso.Size = new System.Drawing.Size(720, 344);
      this.txtBoxProgreso.TabIndex = 34;
      this.txtBoxProgreso.TabStop = false;
      this.txtBoxProgreso.Visible = false;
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
      // ewlabel2
      // 
      this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel2.AutoSize = true;
      this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewlabel2.Location = new System.Drawing.Point(17, 68);
      this.ewlabel2.Name = "ewlabel2";
      this.ewlabel2.Size = new System.Drawing.Size(328, 21);
      this.ewlabel2.TabIndex = 3;
      this.ewlabel2.Text = "Pulsa el botón Empezar para iniciar el proceso";
      // 
      // lblProgreso
      // 
      this.lblProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblProgreso.Location = new System.Drawing.Point(20, 472);
      this.lblProgreso.Name = "lblProgreso";
      this.lblProgreso.Size = new System.Drawing.Size(720, 39);
      this.lblProgreso.TabIndex = 32;
      this.lblProgreso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblProgreso.Visible = false;
      // 
      // ewProgressBar
      // 
      this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewProgressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
      this.ewProgressBar.Location = new System.Drawing.Point(20, 514);
      this.ewProgressBar.Name = "ewProgressBar";
      this.ewProgressBar.Size = new System.Drawing.Size(720, 20);
      this.ewProgressBar.Step = 1;
      this.ewProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      this.ewProgressBar.TabIndex = 33;
      this.ewProgressBar.Visible = false;
      // 
      // AsistenteAgrupaPrevisionesProceso
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.txtBoxProgreso);
      this.Controls.Add(this.ewProgressBar);
      this.Controls.Add(this.lblProgreso);
      this.Controls.Add(this.ewlabel2);
      this.Controls.Add(this.ewLabelConf);
      this.Name = "AsistenteAgrupaPrevisionesProceso";
      this.Size = new System.Drawing.Size(773, 553);
      this.Enter += new System.EventHandler(this.AsistenteAgrupaPrevisionesProceso_Enter);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }


}
