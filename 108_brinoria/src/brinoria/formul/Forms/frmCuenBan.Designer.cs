namespace brinoria.formul.Forms
{
	partial class frmCuenBan
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén usando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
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
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCuenBan));
			this.txtBanco = new brinoria.txtbox.UserControls.txtBanco();
			this.txtFecha = new brinoria.objetos.ewdate();
			this.ewlabel10 = new brinoria.objetos.ewlabel();
			this.ewlabel1 = new brinoria.objetos.ewlabel();
			this.ewPanelTituloPetiDatos = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewlblImporte = new brinoria.objetos.ewlabel();
			this.ewlblCuenta = new brinoria.objetos.ewlabel();
			this.ewtxtImporte = new brinoria.objetos.ewnumericupdown();
			this.ewtxtCuenta = new brinoria.objetos.ewtextbox();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewPanelTituloPetiDatos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewtxtImporte)).BeginInit();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
			this.btDocCancelar1.Location = new System.Drawing.Point(390, 172);
			this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(226, 286);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
			this.btDocAceptar1.Location = new System.Drawing.Point(265, 172);
			this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
			// 
			// txtBanco
			// 
			this.txtBanco._Alto_Despleg_Combo = 106;
			this.txtBanco._Ancho_Despleg_Combo = 197;
			this.txtBanco._AnchoCombo = 0;
			this.txtBanco._Autoload_Mante_FirstValue = false;
			this.txtBanco._Browser_Campo_Predet = "NOMBRE";
			this.txtBanco._Browser_Campos = "CODIGO,NOMBRE";
			this.txtBanco._Browser_Clave = "CODIGO";
			this.txtBanco._Browser_Database = "GESTION";
			this.txtBanco._Browser_Tabla = "CUENTAS";
			this.txtBanco._Browser_Titulo = "Listado de cuentas de bancos";
			this.txtBanco._Browser_Titulos_Campos = "Código,Nombre";
			this.txtBanco._CaracterAncho = ' ';
			this.txtBanco._Clave = "CODIGO";
			this.txtBanco._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtBanco._CrearManteSiCodigoNoExiste = true;
			this.txtBanco._Database = "GESTION";
			this.txtBanco._Expandir = true;
			this.txtBanco._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBanco._ListaTodosCodigos")));
			this.txtBanco._Mante = "CUENTAS";
			this.txtBanco._Mensaje_No_Existe = "El código de cuenta de banco no existe";
			this.txtBanco._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtBanco._Mostrar_Mensaje = true;
			this.txtBanco._Nombre = "NOMBRE";
			this.txtBanco._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtBanco._Relleno = '0';
			this.txtBanco._Tabla = "CUENTAS";
			this.txtBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtBanco._Valor_Vacio = true;
			this.txtBanco.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtBanco.Location = new System.Drawing.Point(98, 138);
			this.txtBanco.Margin = new System.Windows.Forms.Padding(2);
			this.txtBanco.Name = "txtBanco";
			this.txtBanco.Size = new System.Drawing.Size(412, 26);
			this.txtBanco.TabIndex = 7;
			// 
			// txtFecha
			// 
			this.txtFecha._ErrorValidation = false;
			this.txtFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
			this.txtFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
			this.txtFecha._Intervalo_Ejercicio = false;
			this.txtFecha.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
			this.txtFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
			this.txtFecha.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtFecha.Location = new System.Drawing.Point(98, 104);
			this.txtFecha.Name = "txtFecha";
			this.txtFecha.Size = new System.Drawing.Size(122, 25);
			this.txtFecha.TabIndex = 5;
			// 
			// ewlabel10
			// 
			this.ewlabel10.AutoSize = true;
			this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlabel10.Location = new System.Drawing.Point(32, 141);
			this.ewlabel10.Name = "ewlabel10";
			this.ewlabel10.Size = new System.Drawing.Size(46, 17);
			this.ewlabel10.TabIndex = 6;
			this.ewlabel10.Text = "Banco:";
			// 
			// ewlabel1
			// 
			this.ewlabel1.AutoSize = true;
			this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlabel1.ForeColor = System.Drawing.Color.Black;
			this.ewlabel1.Location = new System.Drawing.Point(32, 106);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new System.Drawing.Size(44, 17);
			this.ewlabel1.TabIndex = 4;
			this.ewlabel1.Text = "Fecha:";
			// 
			// ewPanelTituloPetiDatos
			// 
			// 
			// ewPanelTituloPetiDatos._Panel
			// 
			this.ewPanelTituloPetiDatos._Panel.AllowDrop = true;
			this.ewPanelTituloPetiDatos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloPetiDatos._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTituloPetiDatos._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloPetiDatos._Panel.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloPetiDatos._Panel.Name = "_Panel";
			this.ewPanelTituloPetiDatos._Panel.Size = new System.Drawing.Size(522, 30);
			this.ewPanelTituloPetiDatos._Panel.TabIndex = 1;
			this.ewPanelTituloPetiDatos._Titulo = "Introducción fecha y cuenta tesorería";
			this.ewPanelTituloPetiDatos.AllowDrop = true;
			this.ewPanelTituloPetiDatos.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloPetiDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloPetiDatos.Location = new System.Drawing.Point(2, 1);
			this.ewPanelTituloPetiDatos.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloPetiDatos.Name = "ewPanelTituloPetiDatos";
			this.ewPanelTituloPetiDatos.Size = new System.Drawing.Size(522, 30);
			this.ewPanelTituloPetiDatos.TabIndex = 8;
			// 
			// ewlblImporte
			// 
			this.ewlblImporte.AutoSize = true;
			this.ewlblImporte.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlblImporte.ForeColor = System.Drawing.Color.Black;
			this.ewlblImporte.Location = new System.Drawing.Point(32, 75);
			this.ewlblImporte.Name = "ewlblImporte";
			this.ewlblImporte.Size = new System.Drawing.Size(57, 17);
			this.ewlblImporte.TabIndex = 9;
			this.ewlblImporte.Text = "Importe:";
			// 
			// ewlblCuenta
			// 
			this.ewlblCuenta.AutoSize = true;
			this.ewlblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlblCuenta.ForeColor = System.Drawing.Color.Black;
			this.ewlblCuenta.Location = new System.Drawing.Point(32, 43);
			this.ewlblCuenta.Name = "ewlblCuenta";
			this.ewlblCuenta.Size = new System.Drawing.Size(51, 17);
			this.ewlblCuenta.TabIndex = 10;
			this.ewlblCuenta.Text = "Cuenta:";
			// 
			// ewtxtImporte
			// 
			this.ewtxtImporte._ErrorValidation = false;
			this.ewtxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtxtImporte._ReadOnly = false;
			this.ewtxtImporte._SelectOnEntry = false;
			this.ewtxtImporte._Tooltip = "";
			this.ewtxtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtxtImporte.Location = new System.Drawing.Point(98, 71);
			this.ewtxtImporte.Maximum = new decimal(new int[] {
            -1981284352,
            -1966660860,
            0,
            0});
			this.ewtxtImporte.Name = "ewtxtImporte";
			this.ewtxtImporte.Size = new System.Drawing.Size(120, 24);
			this.ewtxtImporte.TabIndex = 11;
			this.ewtxtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ewtxtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// ewtxtCuenta
			// 
			this.ewtxtCuenta._CanChangeStyle = false;
			this.ewtxtCuenta._ErrorValidation = false;
			this.ewtxtCuenta._NoMostrarTecladoTactil = false;
			this.ewtxtCuenta._PasswordChar = '\0';
			this.ewtxtCuenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtxtCuenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtxtCuenta._SoloNumeros = false;
			this.ewtxtCuenta._Tactil_Teclat_Numeric = false;
			this.ewtxtCuenta._Tooltip = "";
			this.ewtxtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtxtCuenta.Location = new System.Drawing.Point(98, 39);
			this.ewtxtCuenta.Name = "ewtxtCuenta";
			this.ewtxtCuenta.Size = new System.Drawing.Size(410, 24);
			this.ewtxtCuenta.TabIndex = 12;
			// 
			// frmCuenBan
			// 
			this.AcceptButton = null;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(520, 224);
			this.Controls.Add(this.ewtxtCuenta);
			this.Controls.Add(this.ewtxtImporte);
			this.Controls.Add(this.ewlblCuenta);
			this.Controls.Add(this.ewlblImporte);
			this.Controls.Add(this.ewPanelTituloPetiDatos);
			this.Controls.Add(this.txtBanco);
			this.Controls.Add(this.txtFecha);
			this.Controls.Add(this.ewlabel10);
			this.Controls.Add(this.ewlabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmCuenBan";
			this.Text = "Petición de datos";
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.ewlabel1, 0);
			this.Controls.SetChildIndex(this.ewlabel10, 0);
			this.Controls.SetChildIndex(this.txtFecha, 0);
			this.Controls.SetChildIndex(this.txtBanco, 0);
			this.Controls.SetChildIndex(this.ewPanelTituloPetiDatos, 0);
			this.Controls.SetChildIndex(this.ewlblImporte, 0);
			this.Controls.SetChildIndex(this.ewlblCuenta, 0);
			this.Controls.SetChildIndex(this.ewtxtImporte, 0);
			this.Controls.SetChildIndex(this.ewtxtCuenta, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewPanelTituloPetiDatos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewtxtImporte)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		protected brinoria.txtbox.UserControls.txtBanco txtBanco;
		protected brinoria.objetos.ewdate txtFecha;
		protected brinoria.objetos.ewlabel ewlabel10;
		protected brinoria.objetos.ewlabel ewlabel1;
		protected brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPetiDatos;
		protected brinoria.objetos.ewlabel ewlblImporte;
		protected brinoria.objetos.ewlabel ewlblCuenta;
		private brinoria.objetos.ewnumericupdown ewtxtImporte;
		private brinoria.objetos.ewtextbox ewtxtCuenta;
	}
}
