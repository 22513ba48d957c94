/*
 * Hosts the account-linking section of a user maintenance page. CuentaSage loads a Usuario into
 * the control, shows its linked email and puts the button in one of two modes, "link" or "manage".
 * The button click, the student checkbox and Cambiar_Click then open wizards or dialogs that
 * change that Usuario and save it. They use the parent form in _frmUsuario, when it is set, to
 * refresh or save. CuentaSage must run before any of these handlers, because each one dereferences
 * _oUsuario.
 */
using CallaBex.ERP.SEPA;
using CallaBex.S50.TalteTix.Negocio;
using CallaBex.S50.TalteTix.Negocio.Exceptions;
using brinoria.formul.UserControls;
using brinoria.interficies;
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace brinoria.usuario.UserControls
{
	public partial class CuentaSageMante : PaginaManteBase, ITabMante
	{
		/// <summary>
		/// Snapshot of _CloudId taken in CuentaSage, so ChangedCloudID can report whether the flag
		/// changed since loading.
		/// </summary>
		private bool startingCloudIDValue = false;
		public bool _SoloVincular
		{
			get { return _lSoloVincular; }
			set { _lSoloVincular = value; }
		}
		public bool _MostrarLabelAyuda
		{
			get { return _lMostrarLabelAyuda; }
			set { _lMostrarLabelAyuda = value; }
		}

		/// <summary>
		/// Set to true by Cambiar_Click once a change is saved. The student checkbox handler clears
		/// it before calling Cambiar_Click and reads it afterwards.
		/// </summary>
		private bool CloudIdChangeSuccessful = false;

		public string _EmailVinculado
		{
			get
			{
				return this.txtCuentaSage.Text.Trim();
			}
		}

		internal Usuario _oUsuario;
		internal brinoria.usuario.Forms.frmUsuarioMante _frmUsuario;

		private bool _lSoloVincular = false;
		private bool _lMostrarLabelAyuda = false;

		/// <summary>
		/// True selects "link" mode for the button and false selects "manage" mode. Only CuentaSage
		/// chooses the mode.
		/// </summary>
		private bool lbVincular = true;

		#region Constructor
		public CuentaSageMante()
		{
			InitializeComponent();
			this.btnVincular.Click += BtnVincular_Click;
			this.btnVincular._PropiedadesDeEstilos._AplicarEstilos = true;

			// Skips the licence query while the control is open in the designer, where runtime
			// services are not available.
			if (this.IsDesignerHosted == false)
			{
				if (ewbase.LICENCIAS._BajaSuscripcion("STUDENT"))
				{
					this.chkEstudiante.Visible = false;
				}
			}
		}
		#endregion Constructor

		#region Mantenimiento

		public override void _Binding()
		{
		}
		public override void _BloquearControles(bool llReadOnlyPaginas)
		{
			this.btnVincular.Enabled = !llReadOnlyPaginas;
			this.chkEstudiante.Enabled = !llReadOnlyPaginas;
		}

		/// <summary>
		/// The arguments are read-only flags, so each control is enabled when its flag is false.
		/// </summary>
		public void _BloquearControlesInterno(bool llReadOnlyVincular, bool llReadOnlyEstudiante)
		{
			this.btnVincular.Enabled = !llReadOnlyVincular;
			this.chkEstudiante.Enabled = !llReadOnlyEstudiante;
		}

		#endregion

		/// <summary>
		/// Resets the email on both the textbox and the Usuario before reloading it. A user with no
		/// _IdUsuario, such as an unsaved one, keeps an empty email.
		/// </summary>
		public void CuentaSage(Usuario usuario)
		{
			_oUsuario = usuario;
			startingCloudIDValue = _oUsuario._CloudId;
			this.txtCuentaSage.Text = "";
			_oUsuario._EmailCuentaSage = "";
			this.linkLabelAyuda.Visible = false;

			if (string.IsNullOrEmpty(_oUsuario._IdUsuario) == false)
			{
				txtCuentaSage.Text = _oUsuario.ObtenerCuentaSage();
				_oUsuario._EmailCuentaSage = txtCuentaSage.Text;
			}

			this.chkEstudiante.Checked = _oUsuario._SinCuenta;
			// Tag keeps the value loaded here, so GetChkEstudianteTag can report the original
			// state after the box is toggled.
			this.chkEstudiante.Tag = _oUsuario._SinCuenta;

			lbVincular = true;
			btnVincular.Text = "&Vincular Cuenta Sage";
			btnVincular._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");

			// Manage mode needs three things: a cloud id, no _SoloVincular, and a non-blank email.
			// For example, a user with _CloudId true and email "x@y" shows "Administrar" unless
			// _SoloVincular is set.
			if (_oUsuario._CloudId && !_lSoloVincular && !string.IsNullOrWhiteSpace(this.txtCuentaSage.Text))
			{
				//no hacemos nada. Solo permitimos administrar la cuenta.
				lbVincular = false;
				btnVincular.Text = "Administrar Cuenta Sage";
				btnVincular._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocCancelar");
			}
			else
			{
				// An existing email disables the link button, and the help link only appears when
				// there is no email.
				bool lbVincularActivo = string.IsNullOrWhiteSpace(txtCuentaSage.Text) ? false : true;
				this.linkLabelAyuda.Visible = (_lMostrarLabelAyuda && !lbVincularActivo) ? true : false;
				bool lbEstudianteActivo = false;

				// The student box is locked for update and selected, and enabled for insert. For
				// any other state lbEstudianteActivo stays false, so it is enabled.
				switch (_oUsuario._Estado)
				{
					case ewbase.ewMante._EstadosMantenimiento.update:
					case ewbase.ewMante._EstadosMantenimiento.selected:
						lbEstudianteActivo = true;
						break;
					case ewbase.ewMante._EstadosMantenimiento.insert:
						lbEstudianteActivo = false;
						break;
				}

				_BloquearControlesInterno(lbVincularActivo, lbEstudianteActivo);
			}
		}

		public Boolean GetChkEstudianteTag()
		{
			// Returns false unless Tag holds a boxed bool that is true.
			return chkEstudiante.Tag is Boolean && Convert.ToBoolean(chkEstudiante.Tag);
		}

		public bool ChangedCloudID()
		{
			return _oUsuario._CloudId == startingCloudIDValue ? false : true;
		}

		private void BtnVincular_Click(object sender, EventArgs e)
		{
			// In link mode, a student user goes through the change dialog rather than the
			// unification wizard.
			if (lbVincular)
			{
				if (_oUsuario._SinCuenta)
				{
					Cambiar_Click(sender, e);
					return;
				}

				brinoria.usuario.Forms.frmAsistenteUnificacionUsuarios formulario = new Forms.frmAsistenteUnificacionUsuarios(_oUsuario._Codigo, brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), brinoria.enumerations.eTipoAsistenteUnificacion.AltaCuentaSageFromUsuario);
				formulario.ShowDialog();

				// Refreshes the form and saves only when the wizard reports a linked account.
				if (formulario._Vinculada)
				{
					if (_frmUsuario != null) _frmUsuario.RefrescarDatos();
					if (_oUsuario != null) _oUsuario._Save();
				}

				this.linkLabelAyuda.Visible = (formulario._Vinculada == false && _lMostrarLabelAyuda) ? true : false;
			}
			else
			{
				// In manage mode, a fresh context menu offers "manage" and "change" each time the
				// button is clicked.
				brinoria.objetos.ewcontextmenustrip cmUsuario = new brinoria.objetos.ewcontextmenustrip();
				cmUsuario.Items.Clear();
				cmUsuario.Items.Add("Gestiona tu cuenta");
				cmUsuario.Items[cmUsuario.Items.Count - 1].Name = "Gestionar";
				cmUsuario.Items[cmUsuario.Items.Count - 1].Click += new System.EventHandler(Gesstionar_Click);
				cmUsuario.Items[cmUsuario.Items.Count - 1].Select();

				cmUsuario.Items.Add("Cambiar Cuenta Sage del usuario");
				cmUsuario.Items[cmUsuario.Items.Count - 1].Name = "Cambiar";
				cmUsuario.Items[cmUsuario.Items.Count - 1].Click += new System.EventHandler(Cambiar_Click);


				// Location is relative to this control, so it is converted to screen coordinates
				// for Show.
				cmUsuario.Show(this.PointToScreen(btnVincular.Location));
			}
		}

		private void Gesstionar_Click(object sender, EventArgs e)
		{
			// Opens the account page with the shell's default handler.
			Process.Start("https://account.vendor.example/");
		}

		[ExcludeFromCodeCoverage]
		private async void Cambiar_Click(object sender, EventArgs e)
		{
			ISXPUsuarioBU sxpUsuarioBU = new SXPUsuarioBU();
			bool esSXP = sxpUsuarioBU.ExistenEmpresasConectadasSXP();

			if (esSXP)
			{
				string idEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
				
				if (sxpUsuarioBU.EsAdministradorSXP(this._oUsuario._Codigo, idEmpresa))
				{
					brinoria.functions.FUNCTIONS._MessageBox("Imposible cambiar Cuenta Sage del usuario porque es el propietario de datos de servicios cloud. Para poder cambiar Cuenta Sage del usuario debes primero cambiar el propietario de datos desde el mantenimiento de empresas.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
					return;
				}
			}

			// Captured before the dialog changes it, because the remote update receives the
			// previous email.
			var oldEmail = _oUsuario._EmailCuentaSage;
			var formulario = new frmCambiarCuentaSage(_oUsuario);
			formulario.ShowDialog();
			if (_oUsuario._CambiosRealizados)
			{
				if (_frmUsuario != null)
				{
					_frmUsuario.ActualizarControlVisualConValorDeNegocio(); //aqui se recarga lo de arriba del email de usuario y se refresca el control
					this.txtCuentaSage.Text = _oUsuario._EmailCuentaSage;
				}
				_oUsuario._CloudId = true;
				// Cleared before saving, so a later check of _CambiosRealizados does not act on
				// the same change twice.
				_oUsuario._CambiosRealizados = false;
				_oUsuario._Save();

				if (_frmUsuario != null)
				{
					_frmUsuario.GuardarDatosUsuario();
				}

				// Set before the first await, so a caller that runs this method synchronously,
				// like the checkbox handler, already sees it when the call returns.
				CloudIdChangeSuccessful = true;

				if (esSXP)
				{
					try
					{
						// Remote update failures are only shown to the user. The local save above
						// is kept.
						await sxpUsuarioBU.ActualizarDatosUsuarioSXP(oldEmail, this._oUsuario._Codigo);
					}
					catch (SXPBusinessException ex)
					{
						brinoria.functions.FUNCTIONS._MessageBox(ex.UserFriendlyMessage ?? "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
					}
					catch (Exception ex)
					{
						brinoria.functions.FUNCTIONS._MessageBox($"Error inesperado al actualizar el usuario en los Servicios Cloud.\n\n{ex.Message}\n\nPor favor, contacte con el soporte técnico si el problema persiste.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
					}
				}

				
			}
		}

		private void linkLabelAyuda_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			brinoria.usuario.Forms.frmAyudaUnificacion formAyuda = new brinoria.usuario.Forms.frmAyudaUnificacion();
			formAyuda.Titulo = "Configura tu Cuenta Sage";
			formAyuda.URL = "https://help.vendor.example/comunicados/producto/cuenta.html";
			formAyuda._ShowDialog();
		}

		/// <summary>
		/// Branches on _CloudId and _SinCuenta as they stood before this click. Each branch leaves
		/// _SinCuenta equal to the final checkbox state. Setting Checked in here raises
		/// CheckedChanged again.
		/// </summary>
		private void chkEstudiante_CheckedChanged(object sender, EventArgs e)
		{
			// El usuario tiene cloudId
			if (_oUsuario._CloudId && !_oUsuario._SinCuenta)
			{
				_oUsuario._SinCuenta = this.chkEstudiante.Checked;
			}
			// El usuario no tiene cloudId pero estaba desmarcado como estudiante. 
			// Debe unificarse para marcarlo como estudiante.
			else if (!_oUsuario._CloudId && !_oUsuario._SinCuenta)
			{
					_oUsuario._SinCuenta = this.chkEstudiante.Checked;
				if (this.chkEstudiante.Checked)
				{
					string sMensaje = "Para poder marcar el usuario como estudiante es necesario unificar el usuario ¿Quieres unificar el usuario?";

					// If the user declines the unification, or the wizard does not link, both the
					// flag and the box are reverted to false.
					if (_frmUsuario._MessageBox(sMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
					{
						brinoria.usuario.Forms.frmAsistenteUnificacionUsuarios formulario = new Forms.frmAsistenteUnificacionUsuarios(_oUsuario._Codigo, brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), brinoria.enumerations.eTipoAsistenteUnificacion.AsistenteUnificacion);
						formulario.ShowDialog();

						if (formulario._Vinculada)
						{
							if (_frmUsuario != null)
								_frmUsuario.RefrescarDatos();

							_oUsuario._SinCuenta = this.chkEstudiante.Checked;

							if (_oUsuario != null)
								_oUsuario._Save();

						}
						else
						{
							_oUsuario._SinCuenta = false;
							this.chkEstudiante.Checked = false;
						}
						
						this.linkLabelAyuda.Visible = (formulario._Vinculada == false && _lMostrarLabelAyuda) ? true : false;
					}
					else
					{
						_oUsuario._SinCuenta = false;
						this.chkEstudiante.Checked = false;
					}
				}
				// Re-syncs after any revert made above.
				_oUsuario._SinCuenta = this.chkEstudiante.Checked;
			}
			// El usuario no tiene cloudId, pero estaba marcado como estudiante. 
			// Debe vincularse una cuenta Sage a ese usuario para desmarcarlo como estudiante. 
			else if (!_oUsuario._CloudId && _oUsuario._SinCuenta)
			{
				_oUsuario._SinCuenta = this.chkEstudiante.Checked;
				if (!this.chkEstudiante.Checked)
				{
					var message = "Para poder desmarcar el usuario como estudiante es necesario vincularle una Cuenta Sage ¿Quieres desmarcar el usuario como estudiante y vincularle una Cuenta Sage?";

					if (_frmUsuario._MessageBox(message 
							, MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question, 
							MessageBoxDefaultButton.Button1, 
							DialogResult.Yes) 
						== DialogResult.Yes)
					{
 						// Reset first so that only a change saved in this call counts as success.
 						CloudIdChangeSuccessful = false;
						Cambiar_Click(sender, e);

						if (!CloudIdChangeSuccessful)
						{
							// Re-checks the box when no account was linked, keeping the user a
							// student.
							this.chkEstudiante.Checked = true;
						}
					}
					else
					{
						this.chkEstudiante.Checked = true;
					}
				}
				_oUsuario._SinCuenta = this.chkEstudiante.Checked;
			}
			// El usuario tiene cloudId y estaba marcado como estudiante. No hay cambio que realizar con respecto a la unificación.
			else if (_oUsuario._CloudId && _oUsuario._SinCuenta)
			{
				// With a cloud id the box can be toggled freely, and only the flag follows it.
				_oUsuario._SinCuenta = this.chkEstudiante.Checked;
			}
		}
	}
}
