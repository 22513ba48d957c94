/*
 * A dialog that shows the user's control question and lets Accept close it only when the typed
 * answer matches _RespuestaControl. A wrong answer clears the box, refocuses it and keeps the
 * dialog open.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.usuario.Forms;

public partial class frmUsuarioPregunta : FormDialog
{
	private Usuario _usuario;

	public frmUsuarioPregunta()
	{
		InitializeComponent();
	}
	public frmUsuarioPregunta(Usuario loUsuario)
	{
		InitializeComponent();

		this._usuario = loUsuario;
		lblPregnta.Text = _usuario._PreguntaControl;
	}

	#region Eventos

	private void btDocAceptar1_Click(object sender, EventArgs e)
	{
		// The comparison trims and upper-cases both sides, so " Madrid " matches "MADRID"; an
		// empty box always fails.
		if (string.IsNullOrEmpty(ewtbRespuestaControl.Text) || ewtbRespuestaControl.Text.Trim().ToUpper() != _usuario._RespuestaControl.Trim().ToUpper())
		{
			this._MessageBox("Asegúrese que ha introducido correctamente la respuesta para la pregunta de control.", this.Text,
				MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			ewtbRespuestaControl.Text = "";
			ewtbRespuestaControl.Focus();
			this.DialogResult = DialogResult.None;
		}
	}
	private void frmUsuarioPregunta_Shown(object sender, EventArgs e)
	{
		ewtbRespuestaControl.Focus();
	}
	#endregion
}
