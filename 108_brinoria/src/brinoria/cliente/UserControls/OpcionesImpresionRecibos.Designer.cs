namespace brinoria.cliente.UserControls {
  partial class OpcionesImpresionRecibos {
    /// <summary> 
    /// Variable del diseñador necesaria.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private brinoria.objetos.ewcheckbox chImprimirUnReciboPorHoja;
    private brinoria.objetos.ewnumericupdown txtCopias;
    private brinoria.objetos.ewlabel ewlabel1;
    private brinoria.objetos.ewcombobox ewComboTipo;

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

    #region Código generado por el Diseñador de componentes

    /// <summary> 
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido de este método con el editor de código.
    /// </summary>
    private void InitializeComponent() {
      this.chImprimirUnReciboPorHoja = new brinoria.objetos.ewcheckbox();
      this.txtCopias = new brinoria.objetos.ewnumericupdown();
      this.ewlabel1 = new brinoria.objetos.ewlabel();
      this.ewComboTipo = new brinoria.objetos.ewcombobox();
      ((System.ComponentModel.ISupportInitialize)(this.txtCopias)).BeginInit();
      this.SuspendLayout();
      // 
      // chImprimirUnReciboPorHoja
      // 
      this.chImprimirUnReciboPorHoja._GuardarEnSettings = false;
      this.chImprimirUnReciboPorHoja._OpcionConfiguracion = "";
      this.chImprimirUnReciboPorHoja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.chImprimirUnReciboPorHoja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.chImprimirUnReciboPorHoja.AutoSize = true;
      this.chImprimirUnReciboPorHoja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.chImprimirUnReciboPorHoja.Location = new System.Drawing.Point(8, 78);
      this.chImprimirUnReciboPorHoja.Name = "chImprimirUnReciboPorHoja";
      this.chImprimirUnReciboPorHoja.Size = new System.Drawing.Size(189, 21);
      this.chImprimirUnReciboPorHoja.TabIndex = 3;
      this.chImprimirUnReciboPorHoja.Text = "Imprimir un recibo por hoja";
      this.chImprimirUnReciboPorHoja.UseVisualStyleBackColor = true;
      // 
      // txtCopias
      // 
      this.txtCopias._ErrorValidation = false;
      this.txtCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.txtCopias._ReadOnly = false;
      this.txtCopias._SelectOnEntry = false;
      this.txtCopias._Tooltip = "";
      this.txtCopias.Font = new System.Drawing.Font("Arial", 9.5F);
      this.txtCopias.Location = new System.Drawing.Point(83, 48);
      this.txtCopias.Name = "txtCopias";
      this.txtCopias.Size = new System.Drawing.Size(49, 22);
      this.txtCopias.TabIndex = 20;
      this.txtCopias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtCopias.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // ewlabel1
      // 
      this.ewlabel1.AutoSize = true;
      this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel1.Location = new System.Drawing.Point(8, 50);
      this.ewlabel1.Name = "ewlabel1";
      this.ewlabel1.Size = new System.Drawing.Size(69, 17);
      this.ewlabel1.TabIndex = 21;
      this.ewlabel1.Text = "Nº copias:";
      // 
      // ewComboTipo
      // 
      this.ewComboTipo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
      this.ewComboTipo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
      this.ewComboTipo.BackColor = System.Drawing.SystemColors.Window;
      this.ewComboTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ewComboTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewComboTipo.ForeColor = System.Drawing.SystemColors.WindowText;
      this.ewComboTipo.FormattingEnabled = true;
      this.ewComboTipo.Location = new System.Drawing.Point(8, 7);
      this.ewComboTipo.Name = "ewComboTipo";
      this.ewComboTipo.Size = new System.Drawing.Size(177, 25);
      this.ewComboTipo.TabIndex = 22;
      this.ewComboTipo.SelectedValueChanged += new System.EventHandler(this.ewComboTipo_SelectedValueChanged);
      // 
      // OpcionesImpresionRecibos
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.ewComboTipo);
      this.Controls.Add(this.ewlabel1);
      this.Controls.Add(this.txtCopias);
      this.Controls.Add(this.chImprimirUnReciboPorHoja);
      this.Name = "OpcionesImpresionRecibos";
      this.Size = new System.Drawing.Size(200, 102);
      this.Load += new System.EventHandler(this.OpcionesImpresionRemesa_Load);
      ((System.ComponentModel.ISupportInitialize)(this.txtCopias)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
