using System.Collections.Generic;
namespace brinoria.usuario.Forms;
partial class frmUsuarioPassword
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsuarioPassword));
		this.ewtextboxPassword = new brinoria.objetos.ewtextbox();
		this.ewlabelPassword = new brinoria.objetos.ewlabel();
		this.ewlabelUsuario = new brinoria.objetos.ewlabel();
		this.txtUsuarios = new brinoria.txtbox.UserControls.txtUsuario();
		((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
		this.SuspendLayout();
		// 
		// btDocCancelar1
		// 
		this.btDocCancelar1.Location = new System.Drawing.Point(329, 111);
		this.btDocCancelar1.TabIndex = 3;
		this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
		// 
		// btSalir1
		// 
		this.btSalir1.Location = new System.Drawing.Point(352, 114);
		this.btSalir1.Size = new System.Drawing.Size(99, 44);
		// 
		// btDocAceptar1
		// 
		this.btDocAceptar1.Location = new System.Drawing.Point(204, 111);
		this.btDocAceptar1.TabIndex = 2;
		this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
		// 
		// ewtextboxPassword
		// 
		this.ewtextboxPassword._CanChangeStyle = false;
		this.ewtextboxPassword._NoMostrarTecladoTactil = false;
		this.ewtextboxPassword._PasswordChar = '*';
		this.ewtextboxPassword._SoloNumeros = false;
		this.ewtextboxPassword._Tactil_Teclat_Numeric = false;
		this.ewtextboxPassword.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewtextboxPassword.Location = new System.Drawing.Point(98, 66);
		this.ewtextboxPassword.Name = "ewtextboxPassword";
		this.ewtextboxPassword.PasswordChar = '*';
		this.ewtextboxPassword.Size = new System.Drawing.Size(159, 22);
		this.ewtextboxPassword.TabIndex = 1;
		// 
		// ewlabelPassword
		// 
		this.ewlabelPassword.AutoSize = true;
		this.ewlabelPassword.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabelPassword.Location = new System.Drawing.Point(20, 66);
		this.ewlabelPassword.Name = "ewlabelPassword";
		this.ewlabelPassword.Size = new System.Drawing.Size(69, 16);
		this.ewlabelPassword.TabIndex = 0;
		this.ewlabelPassword.Text = "Password:";
		// 
		// ewlabelUsuario
		// 
		this.ewlabelUsuario.AutoSize = true;
		this.ewlabelUsuario.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabelUsuario.Location = new System.Drawing.Point(20, 28);
		this.ewlabelUsuario.Name = "ewlabelUsuario";
		this.ewlabelUsuario.Size = new System.Drawing.Size(56, 16);
		this.ewlabelUsuario.TabIndex = 5;
		this.ewlabelUsuario.Text = "Usuario:";
		// 
		// txtUsuarios
		// 
		this.txtUsuarios._Alto_Despleg_Combo = 106;
		this.txtUsuarios._Ancho_Despleg_Combo = 303;
		this.txtUsuarios._Autoload_Mante_FirstValue = false;
		this.txtUsuarios._Browser_Campo_Predet = "nombre";
		this.txtUsuarios._Browser_Campos = "nombre, Nombremail";
		this.txtUsuarios._Browser_Clave = "codigo";
		this.txtUsuarios._Browser_Database = "comunes";
		this.txtUsuarios._Browser_Tabla = "usuarios";
		this.txtUsuarios._Browser_Titulo = "Listado de usuarios ";
		this.txtUsuarios._Browser_Titulos_Campos = "Nombre, Nombremail ";
		this.txtUsuarios._Clave = "codigo";
		this.txtUsuarios._Concepto = "nombre as nombre2";
		this.txtUsuarios._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtUsuarios._Database = "comunes";
		this.txtUsuarios._Expandir = false;
		this.txtUsuarios._Font = new System.Drawing.Font("Arial", 9.5F);
		this.txtUsuarios._Len = ((short)(15));
		this.txtUsuarios._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtUsuarios._ListaTodosCodigos")));
		this.txtUsuarios._Mensaje_No_Existe = "El usuario no existe";
		this.txtUsuarios._Mostrar_Mensaje = true;
		this.txtUsuarios._Nombre = "nombre";
		this.txtUsuarios._Tabla = "usuarios";
		this.txtUsuarios._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
		this.txtUsuarios.Location = new System.Drawing.Point(98, 23);
		this.txtUsuarios.Margin = new System.Windows.Forms.Padding(2);
		this.txtUsuarios.Name = "txtUsuarios";
		this.txtUsuarios.Size = new System.Drawing.Size(330, 25);
		this.txtUsuarios.TabIndex = 6;
		// 
		// frmUsuarioPassword
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(460, 167);
		this.Controls.Add(this.txtUsuarios);
		this.Controls.Add(this.ewlabelUsuario);
		this.Controls.Add(this.ewtextboxPassword);
		this.Controls.Add(this.ewlabelPassword);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.Name = "frmUsuarioPassword";
		this.Text = "Identificación de usuario";
		this.Controls.SetChildIndex(this.btSalir1, 0);
		this.Controls.SetChildIndex(this.btDocCancelar1, 0);
		this.Controls.SetChildIndex(this.btDocAceptar1, 0);
		this.Controls.SetChildIndex(this.ewlabelPassword, 0);
		this.Controls.SetChildIndex(this.ewtextboxPassword, 0);
		this.Controls.SetChildIndex(this.ewlabelUsuario, 0);
		this.Controls.SetChildIndex(this.txtUsuarios, 0);
		((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	private brinoria.objetos.ewtextbox ewtextboxPassword;
	private brinoria.objetos.ewlabel ewlabelPassword;
	private brinoria.objetos.ewlabel ewlabelUsuario;
	private brinoria.txtbox.UserControls.txtUsuario txtUsuarios;
	#endregion
}
