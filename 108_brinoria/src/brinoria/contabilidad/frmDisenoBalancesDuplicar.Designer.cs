namespace brinoria.contabilidad
{
   partial class frmDisenoBalancesDuplicar
   {
      /// <summary>
      /// Variable del diseñador necesaria.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private brinoria.objetos.ewlabel lblInfo;

      /// <summary>
      /// Limpiar los recursos que se estén utilizando.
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

      #region Código generado por el diseñador de componentes

      /// <summary>
      /// Método necesario para admitir el Diseñador. No se puede modificar
      /// el contenido de este método con el editor de código.
      /// </summary>
      private void InitializeComponent()
      {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisenoBalancesDuplicar));
            this.lblInfo = new brinoria.objetos.ewlabel();
            this.panelOrigen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblPlantillaTipo = new brinoria.objetos.ewlabel();
            this.lblOrigen = new brinoria.objetos.ewlabel();
            this.panelDestino = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtDisenoDestino = new brinoria.objetos.ewtextbox();
            this.lblDestino = new brinoria.objetos.ewlabel();
            this.txtDisenoOrigen = new brinoria.contabilidad.UserControls.txtDisenoBalances();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelOrigen._Panel.SuspendLayout();
            this.panelOrigen.SuspendLayout();
            this.panelDestino._Panel.SuspendLayout();
            this.panelDestino.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(632, 179);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(140, 5);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(507, 179);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInfo.Location = new System.Drawing.Point(12, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(600, 17);
            this.lblInfo.TabIndex = 11;
            this.lblInfo.Text = "Este proceso creará un nuevo diseño de balance con las mismas características que " +
    "el diseño origen:\r\n";
            // 
            // panelOrigen
            // 
            this.panelOrigen._Panel.AllowDrop = true;
            this.panelOrigen._Panel.Controls.Add(this.ewlabel1);
            this.panelOrigen._Panel.Controls.Add(this.lblPlantillaTipo);
            this.panelOrigen._Panel.Controls.Add(this.txtDisenoOrigen);
            this.panelOrigen._Panel.Controls.Add(this.lblOrigen);
            this.panelOrigen._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOrigen._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelOrigen._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelOrigen._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelOrigen._Panel.Name = "_Panel";
            this.panelOrigen._Panel.Size = new System.Drawing.Size(742, 69);
            this.panelOrigen._Panel.TabIndex = 1;
            this.panelOrigen._Titulo = "Código de diseño origen";
            this.panelOrigen.AllowDrop = true;
            this.panelOrigen.BackColor = System.Drawing.SystemColors.Control;
            this.panelOrigen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOrigen.Location = new System.Drawing.Point(9, 31);
            this.panelOrigen.Margin = new System.Windows.Forms.Padding(0);
            this.panelOrigen.Name = "panelOrigen";
            this.panelOrigen.Size = new System.Drawing.Size(742, 69);
            this.panelOrigen.TabIndex = 9;
            // 
            // lblPlantillaTipo
            // 
            this.lblPlantillaTipo.AutoSize = true;
            this.lblPlantillaTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblPlantillaTipo.ForeColor = System.Drawing.Color.Red;
            this.lblPlantillaTipo.Location = new System.Drawing.Point(631, 35);
            this.lblPlantillaTipo.Name = "lblPlantillaTipo";
            this.lblPlantillaTipo.Size = new System.Drawing.Size(88, 17);
            this.lblPlantillaTipo.TabIndex = 3;
            this.lblPlantillaTipo.Text = "Plantilla tipo";
            // 
            // lblOrigen
            // 
            this.lblOrigen.AutoSize = true;
            this.lblOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOrigen.Location = new System.Drawing.Point(16, 35);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Size = new System.Drawing.Size(54, 17);
            this.lblOrigen.TabIndex = 1;
            this.lblOrigen.Text = "Código:";
            // 
            // panelDestino
            // 
            this.panelDestino._Panel.Controls.Add(this.txtDisenoDestino);
            this.panelDestino._Panel.Controls.Add(this.lblDestino);
            this.panelDestino._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelDestino._Panel.Name = "_Panel";
            this.panelDestino._Panel.Size = new System.Drawing.Size(742, 65);
            this.panelDestino._Panel.TabIndex = 1;
            this.panelDestino._Titulo = "Código de diseño destino";
            this.panelDestino.AllowDrop = true;
            this.panelDestino.BackColor = System.Drawing.SystemColors.Control;
            this.panelDestino.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDestino.Location = new System.Drawing.Point(9, 100);
            this.panelDestino.Margin = new System.Windows.Forms.Padding(0);
            this.panelDestino.Name = "panelDestino";
            this.panelDestino.Size = new System.Drawing.Size(742, 65);
            this.panelDestino.TabIndex = 10;
            // 
            // txtDisenoDestino
            // 
            this.txtDisenoDestino._CanChangeStyle = false;
            this.txtDisenoDestino._ErrorValidation = false;
            this.txtDisenoDestino._NoMostrarTecladoTactil = false;
            this.txtDisenoDestino._PasswordChar = '\0';
            this.txtDisenoDestino._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDisenoDestino._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtDisenoDestino._SoloNumeros = false;
            this.txtDisenoDestino._Tactil_Teclat_Numeric = false;
            this.txtDisenoDestino._Tooltip = "";
            this.txtDisenoDestino.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDisenoDestino.Location = new System.Drawing.Point(95, 35);
            this.txtDisenoDestino.Name = "txtDisenoDestino";
            this.txtDisenoDestino.Size = new System.Drawing.Size(150, 22);
            this.txtDisenoDestino.TabIndex = 7;
            this.txtDisenoDestino.Leave += new System.EventHandler(this.txtDisenoDestino_Leave);
            // 
            // lblDestino
            // 
            this.lblDestino.AutoSize = true;
            this.lblDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDestino.Location = new System.Drawing.Point(16, 36);
            this.lblDestino.Name = "lblDestino";
            this.lblDestino.Size = new System.Drawing.Size(54, 17);
            this.lblDestino.TabIndex = 6;
            this.lblDestino.Text = "Código:";
            // 
            // txtDisenoOrigen
            // 
            this.txtDisenoOrigen._Alto_Despleg_Combo = 106;
            this.txtDisenoOrigen._Ancho_Despleg_Combo = 197;
            this.txtDisenoOrigen._AnchoCombo = 0;
            this.txtDisenoOrigen._Autoload_Mante_FirstValue = false;
            this.txtDisenoOrigen._CaracterAncho = ' ';
            this.txtDisenoOrigen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtDisenoOrigen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDisenoOrigen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtDisenoOrigen._ListaTodosCodigos")));
            this.txtDisenoOrigen._Mostrar_Mensaje = true;
            this.txtDisenoOrigen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtDisenoOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDisenoOrigen.Location = new System.Drawing.Point(93, 32);
            this.txtDisenoOrigen.Margin = new System.Windows.Forms.Padding(2);
            this.txtDisenoOrigen.Name = "txtDisenoOrigen";
            this.txtDisenoOrigen.Size = new System.Drawing.Size(400, 25);
            this.txtDisenoOrigen.TabIndex = 2;
            this.txtDisenoOrigen._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtDisenoOrigen__Codigo_Cambiado);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(513, 35);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(105, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Tipo de informe:";
            // 
            // frmDisenoBalancesDuplicar
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 235);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.panelOrigen);
            this.Controls.Add(this.panelDestino);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDuplicarDisenoBalancesAnuales";
            this.Text = "Duplicar diseño de balance";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDuplicarDisenoBalancesAnuales_FormClosing);
            this.Load += new System.EventHandler(this.frmDuplicarDisenoBalancesAnuales_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.panelDestino, 0);
            this.Controls.SetChildIndex(this.panelOrigen, 0);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelOrigen._Panel.ResumeLayout(false);
            this.panelOrigen._Panel.PerformLayout();
            this.panelOrigen.ResumeLayout(false);
            this.panelDestino._Panel.ResumeLayout(false);
            this.panelDestino._Panel.PerformLayout();
            this.panelDestino.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

      }

      #endregion
      private objetos.UserControls.ewPanelTitulo panelOrigen;
      private objetos.ewlabel lblOrigen;
      private objetos.UserControls.ewPanelTitulo panelDestino;
      private objetos.ewtextbox txtDisenoDestino;
      private objetos.ewlabel lblDestino;
        private UserControls.txtDisenoBalances txtDisenoOrigen;
        private objetos.ewlabel lblPlantillaTipo;
        private objetos.ewlabel ewlabel1;
    }
}
