/*
 * A dialog that asks for a user and a password. On accept, it checks the typed password with
 * Usuario._Valida_Password, and only on success stores the chosen code in _Usuario; otherwise it
 * keeps the dialog open. Setting _Usuario pushes the code into the user picker, and setting
 * _Seleccion_Usuarios changes the title and locks or unlocks the picker.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;

namespace brinoria.usuario.Forms;

public partial class frmUsuarioPassword : FormDialog
{
	private string _cUsuario = "";
	private bool _lSeleccion_Usuarios;
	/// <summary>
	/// The setter keeps the picker in step with the stored code, so assigning a code here
	/// preselects that user in txtUsuarios.
	/// </summary>
	public string _Usuario
	{
		get { return _cUsuario; }
		set { _cUsuario = value; this.change_User(); }
	}
	/// <summary>
	/// When true, the picker becomes read-only and the title asks for the access key; when false,
	/// the picker is editable.
	/// </summary>
	public bool _Seleccion_Usuarios
	{
		get { return this._lSeleccion_Usuarios; }
		set { this._lSeleccion_Usuarios = value; this.configure_Form(); }
	}
	public frmUsuarioPassword()
	{
		this.InitializeComponent();
		this._MenuOpcionesBoton = false;
	}
	public frmUsuarioPassword(string tcUsuario)
	{
		this.InitializeComponent();
		// This must come after InitializeComponent, because the setter writes to txtUsuarios,
		// which is created there.
		this._Usuario = tcUsuario;
		this._MenuOpcionesBoton = false;
	}

	#region Eventos

	private void btDocCancelar1_Click(object sender, EventArgs e)
	{
		// Clearing the code means a cancelled dialog reports no user to the caller.
		this._Usuario = "";
	}
	private void change_User()
	{
		// The code is assigned only when it differs, so an unchanged value is not written to the
		// picker again.
		if (this.txtUsuarios._Codigo != this._cUsuario)
		{
			this.txtUsuarios._Codigo = this._cUsuario;
		}
	}
	private void configure_Form()
	{
		if (this._lSeleccion_Usuarios)
		{
			this.Text = "Clave de Acceso";
		}
		else
		{
			this.Text = "Identificación de usuario";
		}
		this.txtUsuarios._ReadOnly = this._lSeleccion_Usuarios;
	}
	private void btDocAceptar1_Click(object sender, EventArgs e)
	{
		string cNombre = Convert.ToString(DB.SQLValor("USUARIOS", "NOMBRE", this.txtUsuarios._Codigo, "CLAVE", "COMUNES")).Trim();
		string cPassword = this.ewtextboxPassword.Text.Trim();
		Usuario loUsuario = new Usuario(this.txtUsuarios._Codigo);
		if (loUsuario._Valida_Password(cPassword, ""))
		{
			this._Usuario = this.txtUsuarios._Codigo;
		}
		else
		{
			this._MessageBox("El password introducido no es correcto.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
			this.ewtextboxPassword.Text = "";
			this.ewtextboxPassword.Focus();
			// DialogResult.None stops the accept button from closing the form, so the user can
			// retry with an empty, focused password box.
			this.DialogResult = DialogResult.None;
			return;
		}
	}
	#endregion
}
