namespace brinoria.contabilidad.UserControls
{
	partial class DepositoCuentasEmpresaPresentador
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

		#region Código generado por el Diseñador de componentes

		/// <summary> 
		/// Método necesario para admitir el Diseñador. No se puede modificar 
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepositoCuentasEmpresaPresentador));
			this.panelPresentador = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewlabel1 = new brinoria.objetos.ewlabel();
			this.panelEmail = new brinoria.objetos.ewpanel();
			this.txtEmail1 = new brinoria.txtbox.UserControls.txtEmail();
			this.txtEmpresa1 = new brinoria.txtbox.UserControls.txtEmpresa();
			this.lblEmail = new brinoria.objetos.ewlabel();
			this.txtFax = new brinoria.objetos.ewtextbox();
			this.lblFax = new brinoria.objetos.ewlabel();
			this.txtTelefono = new brinoria.objetos.ewtextbox();
			this.lblTelefono = new brinoria.objetos.ewlabel();
			this.txtCodPost = new brinoria.objetos.ewtextbox();
			this.lblPostal = new brinoria.objetos.ewlabel();
			this.txtMunicipio = new brinoria.objetos.ewtextbox();
			this.lblMunicipio = new brinoria.objetos.ewlabel();
			this.txtProvincia = new brinoria.objetos.ewtextbox();
			this.lblProvincia = new brinoria.objetos.ewlabel();
			this.txtDireccion = new brinoria.objetos.ewtextbox();
			this.lblDirección = new brinoria.objetos.ewlabel();
			this.txtNombre = new brinoria.objetos.ewtextbox();
			this.lblNombre = new brinoria.objetos.ewlabel();
			this.txtApellido = new brinoria.objetos.ewtextbox();
			this.lblApellidos = new brinoria.objetos.ewlabel();
			this.txtCIF = new brinoria.objetos.ewtextbox();
			this.lblCIF = new brinoria.objetos.ewlabel();
			this.panelPresentador._Panel.SuspendLayout();
			this.panelPresentador.SuspendLayout();
			this.panelEmail.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelPresentador.Panel 
			// 
			this.panelPresentador._Panel.AllowDrop = true;
			this.panelPresentador._Panel.Controls.Add(this.ewlabel1);
			this.panelPresentador._Panel.Controls.Add(this.panelEmail);
			this.panelPresentador._Panel.Controls.Add(this.txtEmpresa1);
			this.panelPresentador._Panel.Controls.Add(this.lblEmail);
			this.panelPresentador._Panel.Controls.Add(this.txtFax);
			this.panelPresentador._Panel.Controls.Add(this.lblFax);
			this.panelPresentador._Panel.Controls.Add(this.txtTelefono);
			this.panelPresentador._Panel.Controls.Add(this.lblTelefono);
			this.panelPresentador._Panel.Controls.Add(this.txtCodPost);
			this.panelPresentador._Panel.Controls.Add(this.lblPostal);
			this.panelPresentador._Panel.Controls.Add(this.txtMunicipio);
			this.panelPresentador._Panel.Controls.Add(this.lblMunicipio);
			this.panelPresentador._Panel.Controls.Add(this.txtProvincia);
			this.panelPresentador._Panel.Controls.Add(this.lblProvincia);
			this.panelPresentador._Panel.Controls.Add(this.txtDireccion);
			this.panelPresentador._Panel.Controls.Add(this.lblDirección);
			this.panelPresentador._Panel.Controls.Add(this.txtNombre);
			this.panelPresentador._Panel.Controls.Add(this.lblNombre);
			this.panelPresentador._Panel.Controls.Add(this.txtApellido);
			this.panelPresentador._Panel.Controls.Add(this.lblApellidos);
			this.panelPresentador._Panel.Controls.Add(this.txtCIF);
			this.panelPresentador._Panel.Controls.Add(this.lblCIF);
			this.panelPresentador._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPresentador._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panelPresentador._Panel.Location = new System.Drawing.Point(0, 0);
			this.panelPresentador._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.panelPresentador._Panel.Name = "_Panel";
			this.panelPresentador._Panel.Size = new System.Drawing.Size(1002, 488);
			this.panelPresentador._Panel.TabIndex = 1;
			this.panelPresentador._Titulo = "Identificador presentador";
			// 
			// panelPresentador
			// 
			this.panelPresentador.AllowDrop = true;
			this.panelPresentador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelPresentador.BackColor = System.Drawing.SystemColors.Control;
			this.panelPresentador.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panelPresentador.Location = new System.Drawing.Point(0, 0);
			this.panelPresentador.Margin = new System.Windows.Forms.Padding(0);
			this.panelPresentador.Name = "panelPresentador";
			this.panelPresentador.Size = new System.Drawing.Size(1002, 488);
			this.panelPresentador.TabIndex = 0;
			// 
			// ewlabel1
			// 
			this.ewlabel1.AutoSize = true;
			this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel1.Location = new System.Drawing.Point(14, 49);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new System.Drawing.Size(62, 17);
			this.ewlabel1.TabIndex = 50;
			this.ewlabel1.Text = "Empresa:";
			// 
			// panelEmail
			// 
			this.panelEmail.Controls.Add(this.txtEmail1);
			this.panelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.panelEmail.Location = new System.Drawing.Point(92, 200);
			this.panelEmail.Name = "panelEmail";
			this.panelEmail.Size = new System.Drawing.Size(552, 29);
			this.panelEmail.TabIndex = 71;
			// 
			// txtEmail1
			// 
			this.txtEmail1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtEmail1._ForzarEnviarActivado = false;
			this.txtEmail1._MaxLength = 32767;
			this.txtEmail1._ReadOnly = true;
			this.txtEmail1._Web = "";
			this.txtEmail1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.txtEmail1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtEmail1.Enabled = false;
			this.txtEmail1.Location = new System.Drawing.Point(0, 0);
			this.txtEmail1.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
			this.txtEmail1.Name = "txtEmail1";
			this.txtEmail1.Size = new System.Drawing.Size(552, 29);
			this.txtEmail1.TabIndex = 70;
			// 
			// txtEmpresa1
			// 
			this.txtEmpresa1._Alto_Despleg_Combo = 106;
			this.txtEmpresa1._Ancho_Despleg_Combo = 197;
			this.txtEmpresa1._AnchoCombo = 0;
			this.txtEmpresa1._Autoload_Mante_FirstValue = false;
			this.txtEmpresa1._CaracterAncho = ' ';
			this.txtEmpresa1._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtEmpresa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtEmpresa1._IncluirEmpresasConsolidadas = false;
			this.txtEmpresa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEmpresa1._ListaTodosCodigos")));
			this.txtEmpresa1._Mostrar_Mensaje = true;
			this.txtEmpresa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtEmpresa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtEmpresa1.Location = new System.Drawing.Point(92, 44);
			this.txtEmpresa1.Margin = new System.Windows.Forms.Padding(2);
			this.txtEmpresa1.Name = "txtEmpresa1";
			this.txtEmpresa1.Size = new System.Drawing.Size(330, 25);
			this.txtEmpresa1.TabIndex = 49;
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblEmail.Location = new System.Drawing.Point(13, 200);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(42, 17);
			this.lblEmail.TabIndex = 69;
			this.lblEmail.Text = "Email:";
			// 
			// txtFax
			// 
			this.txtFax._CanChangeStyle = false;
			this.txtFax._ErrorValidation = false;
			this.txtFax._NoMostrarTecladoTactil = false;
			this.txtFax._PasswordChar = '\0';
			this.txtFax._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtFax._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtFax._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.txtFax._SoloNumeros = false;
			this.txtFax._Tactil_Teclat_Numeric = false;
			this.txtFax._Tooltip = "";
			this.txtFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtFax.Location = new System.Drawing.Point(728, 157);
			this.txtFax.Name = "txtFax";
			this.txtFax.ReadOnly = true;
			this.txtFax.Size = new System.Drawing.Size(244, 24);
			this.txtFax.TabIndex = 68;
			// 
			// lblFax
			// 
			this.lblFax.AutoSize = true;
			this.lblFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblFax.Location = new System.Drawing.Point(654, 161);
			this.lblFax.Name = "lblFax";
			this.lblFax.Size = new System.Drawing.Size(30, 17);
			this.lblFax.TabIndex = 67;
			this.lblFax.Text = "Fax:";
			// 
			// txtTelefono
			// 
			this.txtTelefono._CanChangeStyle = false;
			this.txtTelefono._ErrorValidation = false;
			this.txtTelefono._NoMostrarTecladoTactil = false;
			this.txtTelefono._PasswordChar = '\0';
			this.txtTelefono._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.txtTelefono._SoloNumeros = false;
			this.txtTelefono._Tactil_Teclat_Numeric = false;
			this.txtTelefono._Tooltip = "";
			this.txtTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtTelefono.Location = new System.Drawing.Point(474, 157);
			this.txtTelefono.Name = "txtTelefono";
			this.txtTelefono.ReadOnly = true;
			this.txtTelefono.Size = new System.Drawing.Size(164, 24);
			this.txtTelefono.TabIndex = 66;
			// 
			// lblTelefono
			// 
			this.lblTelefono.AutoSize = true;
			this.lblTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblTelefono.Location = new System.Drawing.Point(408, 161);
			this.lblTelefono.Name = "lblTelefono";
			this.lblTelefono.Size = new System.Drawing.Size(62, 17);
			this.lblTelefono.TabIndex = 65;
			this.lblTelefono.Text = "Teléfono:";
			// 
			// txtCodPost
			// 
			this.txtCodPost._CanChangeStyle = false;
			this.txtCodPost._ErrorValidation = false;
			this.txtCodPost._NoMostrarTecladoTactil = false;
			this.txtCodPost._PasswordChar = '\0';
			this.txtCodPost._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtCodPost._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtCodPost._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.txtCodPost._SoloNumeros = false;
			this.txtCodPost._Tactil_Teclat_Numeric = false;
			this.txtCodPost._Tooltip = "";
			this.txtCodPost.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCodPost.Location = new System.Drawing.Point(92, 157);
			this.txtCodPost.Name = "txtCodPost";
			this.txtCodPost.ReadOnly = true;
			this.txtCodPost.Size = new System.Drawing.Size(100, 24);
			this.txtCodPost.TabIndex = 64;
			// 
			// lblPostal
			// 
			this.lblPostal.AutoSize = true;
			this.lblPostal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblPostal.Location = new System.Drawing.Point(13, 161);
			this.lblPostal.Name = "lblPostal";
			this.lblPostal.Size = new System.Drawing.Size(61, 17);
			this.lblPostal.TabIndex = 63;
			this.lblPostal.Text = "C. Postal:";
			// 
			// txtMunicipio
			// 
			this.txtMunicipio._CanChangeStyle = false;
			this.txtMunicipio._ErrorValidation = false;
			this.txtMunicipio._NoMostrarTecladoTactil = false;
			this.txtMunicipio._PasswordChar = '\0';
			this.txtMunicipio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtMunicipio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtMunicipio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.txtMunicipio._SoloNumeros = false;
			this.txtMunicipio._Tactil_Teclat_Numeric = false;
			this.txtMunicipio._Tooltip = "";
			this.txtMunicipio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtMunicipio.Location = new System.Drawing.Point(728, 118);
			this.txtMunicipio.Name = "txtMunicipio";
			this.txtMunicipio.ReadOnly = true;
			this.txtMunicipio.Size = new System.Drawing.Size(244, 24);
			this.txtMunicipio.TabIndex = 62;
			// 
			// lblMunicipio
			// 
			this.lblMunicipio.AutoSize = true;
			this.lblMunicipio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblMunicipio.Location = new System.Drawing.Point(654, 122);
			this.lblMunicipio.Name = "lblMunicipio";
			this.lblMunicipio.Size = new System.Drawing.Size(68, 17);
			this.lblMunicipio.TabIndex = 61;
			this.lblMunicipio.Text = "Municipio:";
			// 
			// txtProvincia
			// 
			this.txtProvincia._CanChangeStyle = false;
			this.txtProvincia._ErrorValidation = false;
			this.txtProvincia._NoMostrarTecladoTactil = false;
			this.txtProvincia._PasswordChar = '\0';
			this.txtProvincia._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.txtProvincia._SoloNumeros = false;
			this.txtProvincia._Tactil_Teclat_Numeric = false;
			this.txtProvincia._Tooltip = "";
			this.txtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtProvincia.Location = new System.Drawing.Point(474, 118);
			this.txtProvincia.Name = "txtProvincia";
			this.txtProvincia.ReadOnly = true;
			this.txtProvincia.Size = new System.Drawing.Size(164, 24);
			this.txtProvincia.TabIndex = 60;
			// 
			// lblProvincia
			// 
			this.lblProvincia.AutoSize = true;
			this.lblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblProvincia.Location = new System.Drawing.Point(408, 122);
			this.lblProvincia.Name = "lblProvincia";
			this.lblProvincia.Size = new System.Drawing.Size(63, 17);
			this.lblProvincia.TabIndex = 59;
			this.lblProvincia.Text = "Provincia:";
			// 
			// txtDireccion
			// 
			this.txtDireccion._CanChangeStyle = false;
			this.txtDireccion._ErrorValidation = false;
			this.txtDireccion._NoMostrarTecladoTactil = false;
			this.txtDireccion._PasswordChar = '\0';
			this.txtDireccion._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.txtDireccion._SoloNumeros = false;
			this.txtDireccion._Tactil_Teclat_Numeric = false;
			this.txtDireccion._Tooltip = "";
			this.txtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtDireccion.Location = new System.Drawing.Point(92, 118);
			this.txtDireccion.Name = "txtDireccion";
			this.txtDireccion.ReadOnly = true;
			this.txtDireccion.Size = new System.Drawing.Size(299, 24);
			this.txtDireccion.TabIndex = 58;
			// 
			// lblDirección
			// 
			this.lblDirección.AutoSize = true;
			this.lblDirección.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblDirección.Location = new System.Drawing.Point(13, 122);
			this.lblDirección.Name = "lblDirección";
			this.lblDirección.Size = new System.Drawing.Size(65, 17);
			this.lblDirección.TabIndex = 57;
			this.lblDirección.Text = "Dirección:";
			// 
			// txtNombre
			// 
			this.txtNombre._CanChangeStyle = false;
			this.txtNombre._ErrorValidation = false;
			this.txtNombre._NoMostrarTecladoTactil = false;
			this.txtNombre._PasswordChar = '\0';
			this.txtNombre._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.txtNombre._SoloNumeros = false;
			this.txtNombre._Tactil_Teclat_Numeric = false;
			this.txtNombre._Tooltip = "";
			this.txtNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNombre.Location = new System.Drawing.Point(644, 81);
			this.txtNombre.Name = "txtNombre";
			this.txtNombre.ReadOnly = true;
			this.txtNombre.Size = new System.Drawing.Size(328, 24);
			this.txtNombre.TabIndex = 46;
			// 
			// lblNombre
			// 
			this.lblNombre.AutoSize = true;
			this.lblNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblNombre.Location = new System.Drawing.Point(578, 85);
			this.lblNombre.Name = "lblNombre";
			this.lblNombre.Size = new System.Drawing.Size(60, 17);
			this.lblNombre.TabIndex = 45;
			this.lblNombre.Text = "Nombre:";
			// 
			// txtApellido
			// 
			this.txtApellido._CanChangeStyle = false;
			this.txtApellido._ErrorValidation = false;
			this.txtApellido._NoMostrarTecladoTactil = false;
			this.txtApellido._PasswordChar = '\0';
			this.txtApellido._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtApellido._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtApellido._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.txtApellido._SoloNumeros = false;
			this.txtApellido._Tactil_Teclat_Numeric = false;
			this.txtApellido._Tooltip = "";
			this.txtApellido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtApellido.Location = new System.Drawing.Point(302, 81);
			this.txtApellido.Name = "txtApellido";
			this.txtApellido.ReadOnly = true;
			this.txtApellido.Size = new System.Drawing.Size(260, 24);
			this.txtApellido.TabIndex = 44;
			// 
			// lblApellidos
			// 
			this.lblApellidos.AutoSize = true;
			this.lblApellidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblApellidos.Location = new System.Drawing.Point(231, 85);
			this.lblApellidos.Name = "lblApellidos";
			this.lblApellidos.Size = new System.Drawing.Size(65, 17);
			this.lblApellidos.TabIndex = 43;
			this.lblApellidos.Text = "Apellidos:";
			// 
			// txtCIF
			// 
			this.txtCIF._CanChangeStyle = false;
			this.txtCIF._ErrorValidation = false;
			this.txtCIF._NoMostrarTecladoTactil = false;
			this.txtCIF._PasswordChar = '\0';
			this.txtCIF._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtCIF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtCIF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.txtCIF._SoloNumeros = false;
			this.txtCIF._Tactil_Teclat_Numeric = false;
			this.txtCIF._Tooltip = "";
			this.txtCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCIF.Location = new System.Drawing.Point(92, 81);
			this.txtCIF.Name = "txtCIF";
			this.txtCIF.ReadOnly = true;
			this.txtCIF.Size = new System.Drawing.Size(100, 24);
			this.txtCIF.TabIndex = 42;
			// 
			// lblCIF
			// 
			this.lblCIF.AutoSize = true;
			this.lblCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblCIF.Location = new System.Drawing.Point(13, 85);
			this.lblCIF.Name = "lblCIF";
			this.lblCIF.Size = new System.Drawing.Size(28, 17);
			this.lblCIF.TabIndex = 41;
			this.lblCIF.Text = "CIF:";
			// 
			// DepositoCuentasEmpresaPresentador
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelPresentador);
			this.Name = "DepositoCuentasEmpresaPresentador";
			this.Size = new System.Drawing.Size(1002, 488);
			this.panelPresentador._Panel.ResumeLayout(false);
			this.panelPresentador._Panel.PerformLayout();
			this.panelPresentador.ResumeLayout(false);
			this.panelEmail.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		private brinoria.objetos.UserControls.ewPanelTitulo panelPresentador;
		private txtbox.UserControls.txtEmail txtEmail1;
		private objetos.ewlabel lblEmail;
		private objetos.ewtextbox txtFax;
		private objetos.ewlabel lblFax;
		private objetos.ewtextbox txtTelefono;
		private objetos.ewlabel lblTelefono;
		private objetos.ewtextbox txtCodPost;
		private objetos.ewlabel lblPostal;
		private objetos.ewtextbox txtMunicipio;
		private objetos.ewlabel lblMunicipio;
		private objetos.ewtextbox txtProvincia;
		private objetos.ewlabel lblProvincia;
		private objetos.ewtextbox txtDireccion;
		private objetos.ewlabel lblDirección;
		private objetos.ewtextbox txtNombre;
		private objetos.ewlabel lblNombre;
		private objetos.ewtextbox txtApellido;
		private objetos.ewlabel lblApellidos;
		private objetos.ewtextbox txtCIF;
		private objetos.ewlabel lblCIF;
		private objetos.ewpanel panelEmail;
		private objetos.ewlabel ewlabel1;
		private txtbox.UserControls.txtEmpresa txtEmpresa1;
	}
}
