namespace brinoria.usuario.Forms
{
	partial class frmUsuarioPregunta
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblPregnta = new brinoria.objetos.ewlabel();
            this.lblPassword = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtbRespuestaControl = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(371, 109);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(399, 108);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(246, 109);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblPregnta
            // 
            this.lblPregnta._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblPregnta.AutoSize = true;
            this.lblPregnta.BackColor = System.Drawing.Color.Transparent;
            this.lblPregnta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPregnta.Location = new System.Drawing.Point(8, 36);
            this.lblPregnta.Name = "lblPregnta";
            this.lblPregnta.Size = new System.Drawing.Size(57, 16);
            this.lblPregnta.TabIndex = 7;
            this.lblPregnta.Text = "xxxxxxx";
            // 
            // lblPassword
            // 
            this.lblPassword._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPassword.Location = new System.Drawing.Point(8, 60);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(74, 16);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "Respuesta:";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel._AplicarEstilos = false;
            this.ewPanelTitulo1._Panel.AutoSize = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblPassword);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewtbRespuestaControl);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblPregnta);
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(479, 86);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Indique la respuesta a la pregunta de control";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(12, 14);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(479, 90);
            this.ewPanelTitulo1.TabIndex = 11;
            // 
            // ewtbRespuestaControl
            // 
            this.ewtbRespuestaControl._CanChangeStyle = false;
            this.ewtbRespuestaControl._NoMostrarTecladoTactil = false;
            this.ewtbRespuestaControl._PasswordChar = '\0';
            this.ewtbRespuestaControl._SoloNumeros = false;
            this.ewtbRespuestaControl._Tactil_Teclat_Numeric = false;
            this.ewtbRespuestaControl.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbRespuestaControl.Location = new System.Drawing.Point(84, 58);
            this.ewtbRespuestaControl.Name = "ewtbRespuestaControl";
            this.ewtbRespuestaControl.Size = new System.Drawing.Size(392, 22);
            this.ewtbRespuestaControl.TabIndex = 9;
            // 
            // frmUsuarioPregunta
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 161);
            this.Controls.Add(this.ewPanelTitulo1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmUsuarioPregunta";
            this.Text = "Validación de la pregunta de control";
            this.Shown += new System.EventHandler(this.frmUsuarioPregunta_Shown);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo1.PerformLayout();
            this.ResumeLayout(false);

		}
		private brinoria.objetos.ewlabel lblPregnta;
		private brinoria.objetos.ewlabel lblPassword;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
		private brinoria.objetos.ewtextbox ewtbRespuestaControl;
		#endregion
	}
}
