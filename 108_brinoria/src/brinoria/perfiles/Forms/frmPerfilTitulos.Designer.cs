namespace brinoria.perfiles.Forms
{
   partial class frmPerfilTitulos
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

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

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.cmdCancelar = new System.Windows.Forms.Button();
         this.cmdAceptar = new System.Windows.Forms.Button();
         this.listBoxTitulos = new System.Windows.Forms.ListBox();
         this.txtTextBox = new System.Windows.Forms.TextBox();
         this.lblModifique = new System.Windows.Forms.Label();
         this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
         this.btBajar = new System.Windows.Forms.Button();
         this.btSubir = new System.Windows.Forms.Button();
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
         this.ewRecuadro2.SuspendLayout();
         this.SuspendLayout();
         // 
         // cmdCancelar
         // 
         this.cmdCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cmdCancelar.Location = new System.Drawing.Point(299, 384);
         this.cmdCancelar.Name = "cmdCancelar";
         this.cmdCancelar.Size = new System.Drawing.Size(75, 23);
         this.cmdCancelar.TabIndex = 3;
         this.cmdCancelar.Text = "&Cancelar";
         this.cmdCancelar.UseVisualStyleBackColor = true;
         this.cmdCancelar.Click += new System.EventHandler(this.cmdCancelar_Click);
         // 
         // cmdAceptar
         // 
         this.cmdAceptar.Location = new System.Drawing.Point(223, 384);
         this.cmdAceptar.Name = "cmdAceptar";
         this.cmdAceptar.Size = new System.Drawing.Size(75, 23);
         this.cmdAceptar.TabIndex = 2;
         this.cmdAceptar.Text = "&Aceptar";
         this.cmdAceptar.UseVisualStyleBackColor = true;
         this.cmdAceptar.Click += new System.EventHandler(this.cmdAceptar_Click);
         // 
         // listBoxTitulos
         // 
         this.listBoxTitulos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.listBoxTitulos.FormattingEnabled = true;
         this.listBoxTitulos.Location = new System.Drawing.Point(15, 14);
         this.listBoxTitulos.Name = "listBoxTitulos";
         this.listBoxTitulos.Size = new System.Drawing.Size(329, 303);
         this.listBoxTitulos.TabIndex = 1;
         this.listBoxTitulos.Click += new System.EventHandler(this.listBoxTitulos_Click);
         this.listBoxTitulos.SelectedIndexChanged += new System.EventHandler(this.listBoxTitulos_SelectedIndexChanged);
         // 
         // txtTextBox
         // 
         this.txtTextBox.Location = new System.Drawing.Point(15, 349);
         this.txtTextBox.MaxLength = 250;
         this.txtTextBox.Name = "txtTextBox";
         this.txtTextBox.Size = new System.Drawing.Size(352, 20);
         this.txtTextBox.TabIndex = 0;
         this.txtTextBox.TextChanged += new System.EventHandler(this.txtTextBox_TextChanged);
         // 
         // lblModifique
         // 
         this.lblModifique.AutoSize = true;
         this.lblModifique.Location = new System.Drawing.Point(14, 334);
         this.lblModifique.Name = "lblModifique";
         this.lblModifique.Size = new System.Drawing.Size(112, 13);
         this.lblModifique.TabIndex = 0;
         this.lblModifique.Text = "Modifique la definición";
         // 
         // ewRecuadro2
         // 
         this.ewRecuadro2.Controls.Add(this.btBajar);
         this.ewRecuadro2.Controls.Add(this.btSubir);
         this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
         this.ewRecuadro2.Location = new System.Drawing.Point(7, 0);
         this.ewRecuadro2.Margin = new System.Windows.Forms.Padding(2);
         this.ewRecuadro2.Name = "ewRecuadro2";
         this.ewRecuadro2.Padding = new System.Windows.Forms.Padding(2);
         this.ewRecuadro2.Size = new System.Drawing.Size(367, 378);
         this.ewRecuadro2.TabIndex = 42;
         this.ewRecuadro2.TabStop = false;
         // 
         // btBajar
         // 
         this.btBajar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btBajar.Location = new System.Drawing.Point(340, 38);
         this.btBajar.Name = "btBajar";
         this.btBajar.Size = new System.Drawing.Size(24, 24);
         this.btBajar.TabIndex = 48;
         this.btBajar.UseVisualStyleBackColor = true;
         this.btBajar.Click += new System.EventHandler(this.btBajar_Click);
         // 
         // btSubir
         // 
         this.btSubir.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btSubir.Location = new System.Drawing.Point(340, 14);
         this.btSubir.Name = "btSubir";
         this.btSubir.Size = new System.Drawing.Size(24, 24);
         this.btSubir.TabIndex = 49;
         this.btSubir.UseVisualStyleBackColor = true;
         this.btSubir.Click += new System.EventHandler(this.btSubir_Click);
         // 
         // frmPerfilTitulos
         // 
         this._AplicarEstilos = false;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.cmdCancelar;
         this.ClientSize = new System.Drawing.Size(381, 412);
         this.Controls.Add(this.txtTextBox);
         this.Controls.Add(this.lblModifique);
         this.Controls.Add(this.cmdCancelar);
         this.Controls.Add(this.cmdAceptar);
         this.Controls.Add(this.listBoxTitulos);
         this.Controls.Add(this.ewRecuadro2);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmPerfilTitulos";
         this.ShowIcon = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Propiedades de los grupos de opciones";
         this.Load += new System.EventHandler(this.frmPerfilTitulos_Load);
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
         this.ewRecuadro2.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      internal System.Windows.Forms.Button cmdCancelar;
      internal System.Windows.Forms.Button cmdAceptar;
      internal System.Windows.Forms.ListBox listBoxTitulos;
      internal System.Windows.Forms.TextBox txtTextBox;
      internal System.Windows.Forms.Label lblModifique;
      private objetos.ewRecuadro ewRecuadro2;
      internal System.Windows.Forms.Button btBajar;
      internal System.Windows.Forms.Button btSubir;
   }
}
