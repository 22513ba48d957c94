namespace brinoria.formul.Forms
{
	partial class frmDocVenGiros
	{
		/// <summary>
		/// Contenedor de componentes
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Libera los recursos utilizados
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Inicializa los componentes del formulario
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocVenGiros));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ewRecuadro = new brinoria.objetos.ewRecuadro();
			this.ewLblCuenta = new brinoria.objetos.ewlabel();
			this.txtCuenta = new brinoria.objetos.ewtextbox();
			this.ewLblBanco = new brinoria.objetos.ewlabel();
			this.cmbBancos = new brinoria.objetos.ewcombobox();
			this.ewLblCuentaBancaria = new brinoria.objetos.ewlabel();
			this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancaria();
			this.girosDocum = new brinoria.clientes.UserControls.GirosMante();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewRecuadro.SuspendLayout();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
			this.btDocCancelar1.Location = new System.Drawing.Point(343, 555);
			this.btDocCancelar1.TabIndex = 2;
			this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(24, 561);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
			this.btDocAceptar1.Location = new System.Drawing.Point(217, 555);
			this.btDocAceptar1.TabIndex = 1;
			this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn1.DataPropertyName = "Giros";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewTextBoxColumn1.HeaderText = "Giros";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = this._ReadOnly;
			// 
			// ewRecuadro
			// 
			this.ewRecuadro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ewRecuadro.Controls.Add(this.ewLblCuenta);
			this.ewRecuadro.Controls.Add(this.txtCuenta);
			this.ewRecuadro.Controls.Add(this.ewLblBanco);
			this.ewRecuadro.Controls.Add(this.cmbBancos);
			this.ewRecuadro.Controls.Add(this.ewLblCuentaBancaria);
			this.ewRecuadro.Controls.Add(this.txtCuentaBancaria);
			this.ewRecuadro.Controls.Add(this.girosDocum);
			this.ewRecuadro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewRecuadro.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewRecuadro.Location = new System.Drawing.Point(12, 3);
			this.ewRecuadro.Name = "ewRecuadro";
			this.ewRecuadro.Size = new System.Drawing.Size(450, 546);
			this.ewRecuadro.TabIndex = 0;
			this.ewRecuadro.TabStop = false;
			// 
			// ewLblCuenta
			// 
			this.ewLblCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewLblCuenta.AutoSize = true;
			this.ewLblCuenta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewLblCuenta.Location = new System.Drawing.Point(13, 17);
			this.ewLblCuenta.Name = "ewLblCuenta";
			this.ewLblCuenta.Size = new System.Drawing.Size(48, 16);
			this.ewLblCuenta.TabIndex = 2;
			this.ewLblCuenta.Text = "Cliente";
			// 
			// txtCuenta
			// 
			this.txtCuenta._CanChangeStyle = false;
			this.txtCuenta._DescripcionError = "";
			this.txtCuenta._DescripcionOpcional = null;
			this.txtCuenta._EditMode = false;
			this.txtCuenta._ErrorValidation = false;
			this.txtCuenta._EsOpcionalConfigUser = false;
			this.txtCuenta._NoMostrarTecladoTactil = false;
			this.txtCuenta._PasswordChar = '\0';
			this.txtCuenta._PermitirConfigUser = true;
			this.txtCuenta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.txtCuenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtCuenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.txtCuenta._SoloNumeros = false;
			this.txtCuenta._Tactil_Teclat_Numeric = false;
			this.txtCuenta._Tooltip = "";
			this.txtCuenta._UsuarioPermiteConfigUser = false;
			this.txtCuenta.BackColor = System.Drawing.SystemColors.Control;
			this.txtCuenta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCuenta.Location = new System.Drawing.Point(16, 40);
			this.txtCuenta.Name = "txtCuenta";
			this.txtCuenta.ReadOnly = true;
			this.txtCuenta.Size = new System.Drawing.Size(418, 22);
			this.txtCuenta.TabIndex = 0;
			// 
			// ewLblBanco
			// 
			this.ewLblBanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewLblBanco.AutoSize = true;
			this.ewLblBanco.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewLblBanco.Location = new System.Drawing.Point(13, 78);
			this.ewLblBanco.Name = "ewLblBanco";
			this.ewLblBanco.Size = new System.Drawing.Size(52, 16);
			this.ewLblBanco.TabIndex = 16;
			this.ewLblBanco.Text = "Bancos";
			// 
			// cmbBancos
			// 
			this.cmbBancos._DescripcionError = "";
			this.cmbBancos._DescripcionOpcional = null;
			this.cmbBancos._EditMode = false;
			this.cmbBancos._ErrorValidation = false;
			this.cmbBancos._EsOpcionalConfigUser = false;
			this.cmbBancos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.cmbBancos._PermitirConfigUser = true;
			this.cmbBancos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.cmbBancos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.cmbBancos._UsuarioPermiteConfigUser = false;
			this.cmbBancos.BackColor = System.Drawing.SystemColors.Window;
			this.cmbBancos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBancos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbBancos.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmbBancos.FormattingEnabled = true;
			this.cmbBancos.Location = new System.Drawing.Point(16, 101);
			this.cmbBancos.Name = "cmbBancos";
			this.cmbBancos.Size = new System.Drawing.Size(418, 24);
			this.cmbBancos.TabIndex = 2;
			this.cmbBancos.SelectedIndexChanged += new System.EventHandler(this.cmbBancos_SelectedIndexChanged);
			// 
			// ewLblCuentaBancaria
			// 
			this.ewLblCuentaBancaria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewLblCuentaBancaria.AutoSize = true;
			this.ewLblCuentaBancaria.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewLblCuentaBancaria.Location = new System.Drawing.Point(12, 142);
			this.ewLblCuentaBancaria.Name = "ewLblCuentaBancaria";
			this.ewLblCuentaBancaria.Size = new System.Drawing.Size(102, 16);
			this.ewLblCuentaBancaria.TabIndex = 7;
			this.ewLblCuentaBancaria.Text = "Cuenta bancaria";
			// 
			// txtCuentaBancaria
			// 
			this.txtCuentaBancaria._Banco = null;
			this.txtCuentaBancaria._Cliente = null;
			this.txtCuentaBancaria._Cuenta = "                                                              ";
			this.txtCuentaBancaria._CuentaIban = null;
			this.txtCuentaBancaria._Font = new System.Drawing.Font("Arial", 9.5F);
			this.txtCuentaBancaria._Iban = "";
			this.txtCuentaBancaria._Nom_Banco = null;
			this.txtCuentaBancaria._OfuscarCuenta = false;
			this.txtCuentaBancaria._PermitirEdicion = false;
			this.txtCuentaBancaria._Swift = null;
			this.txtCuentaBancaria._TipoCta = null;
			this.txtCuentaBancaria.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCuentaBancaria.Location = new System.Drawing.Point(16, 164);
			this.txtCuentaBancaria.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
			this.txtCuentaBancaria.Name = "txtCuentaBancaria";
			this.txtCuentaBancaria.Size = new System.Drawing.Size(418, 25);
			this.txtCuentaBancaria.TabIndex = 3;
			// 
			// girosDocum
			// 
			this.girosDocum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.girosDocum.Location = new System.Drawing.Point(16, 208);
			this.girosDocum.Margin = new System.Windows.Forms.Padding(0);
			this.girosDocum.Name = "girosDocum";
			this.girosDocum.Size = new System.Drawing.Size(418, 324);
			this.girosDocum.TabIndex = 4;
			// 
			// frmDocVenGiros
			// 
			this._MostrarAccesoFavoritos = false;
			this._MostrarCrearAccesoDirecto = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(474, 606);
			this.Controls.Add(this.ewRecuadro);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmDocVenGiros";
			this.Text = "Giros del documento";
			this.Load += new System.EventHandler(this.frmDocVenGiros_Load);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.ewRecuadro, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewRecuadro.ResumeLayout(false);
			this.ewRecuadro.PerformLayout();
			this.ResumeLayout(false);
		}

		private brinoria.objetos.ewlabel ewLblCuenta;
		private brinoria.objetos.ewtextbox txtCuenta;
		private brinoria.objetos.ewlabel ewLblCuentaBancaria;
		private brinoria.objetos.ewRecuadro ewRecuadro;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private brinoria.txtbox.UserControls.txtCuentaBancaria txtCuentaBancaria;
		private brinoria.objetos.ewcombobox cmbBancos;
		private brinoria.objetos.ewlabel ewLblBanco;
		private brinoria.clientes.UserControls.GirosMante girosDocum;
	}
}
