using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using brinoria.botones;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies.Diccionario;
using brinoria.objetos;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil : brinoria.formul.FormBase
	{
		#region Manteix el darrer perfil editat dins de la variable _CodiPerfilCarregat per que en prémer el botó CANCELAR es torni a carregar l'estil original per si es va accedir a 'Gestió d'Estils' i es va canviar l'estil.

		/// <summary>
		/// Mètode per a carregar l'estil del perfil.
		/// </summary>
		private void Cargar_Estilo(string tcTipo, string tcCodigo_Estilo_Perfil, bool tlPaintGround = true)
		{
			IDiccionarioAppearence apariencia = DiccionarioFactory.GetDiccionarioAppearence();

			// Skips the reload only outside profile management, for an S50 profile, when the
			// Appearance dictionary already holds the SAGE50 style, so that style is never cleared
			// here.
			if (!_lGestion && _lPerfilS50 && apariencia.ContainsKey("Name") && apariencia.GetValue("Name").InnerText.Equals("SAGE50")) return;

			// Vaciar el diccionario Appearence
			apariencia.Clear();

			// Recorded before any early exit below, so the cancel path can reload this code later;
			// an empty code marks a profile with no style.
			EW_GLOBAL._CodiPerfilCarregat = tcCodigo_Estilo_Perfil;

			// When false, the form keeps its current colours and only the global code and list
			// selection change; closing uses this so the closing window is not repainted.
			if (tlPaintGround)
			{
				this._CargarEstilo();
				this._AplicarEstilo();

				// The grid takes the form's back colour after the style is applied, so it must
				// follow _AplicarEstilo.
				rsRejilla.BackColor = this.BackColor;
			}

			// "Vaciar_Estilos" only resets the dictionary and paint; the style list selection is
			// left as it is.
			if (tcTipo != "Vaciar_Estilos")
            {
				string area = null;
				bool isCloudGoBrowser = false;

				FUNCIONESESTILOS._Get_IdEstil_del_Perfil(tcCodigo_Estilo_Perfil, out area);

				if (!string.IsNullOrWhiteSpace(area))
				{
					if (isCloudGoBrowser)
					{
						if (!listBoxEstilos.Items.Contains(area))
						{
							listBoxEstilos.Items.Add(area);
						}
					}

					// A style area missing from the list falls back to "(Sin estilo)" rather than
					// leaving a stale selection.
					if (listBoxEstilos.Items.Contains(area))
					{
						listBoxEstilos.SelectedItem = area;
					}
					else
					{
						listBoxEstilos.SelectedItem = "(Sin estilo)";
					}

					if (!_lGestion)
					{
						Menu_Controles._CargarEstilo();
						Menu_Opciones._CargarEstilo();
					}
				}
				else
				{
					listBoxEstilos.SelectedItem = "(Sin estilo)";
				}
			}
		}


		/// <summary>
		/// Vacía los estilos.
		/// </summary>
		/// <param name="tcTipo"></param>
		private void Vaciar_Estilos(string tcTipo)
		{
			if (tcTipo == "Borrar_Perfil" || tcTipo == "Nuevo_Perfil")
			{
				_lAplicarEstilos = false;

				Cargar_Estilo("Vaciar_Estilos", "", true);
			}

			if (tcTipo == "_FrmGestionPerfil_FormClosing")
			{
				Cargar_Estilo("Vaciar_Estilos", _cCodigo_Estilo_Perfil_Anterior, false);
			}
		}

		#endregion

		protected virtual void _FrmGestionPerfil_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Variable per saber si es va cridar al mètode
			// _Abandonar_Documento del caller del desktop
			// (només per el desktop)
			// Si es abandona de tota manera el document,
			// aquesta variable ha de ser cert per que el
			// client recupere el control del document.
			// En cas contrari s'ha de deixar tal i com ve,
			// per que hi poden haver dos diàlegs dintre del
			// mateix desktop, i no es vol recuperar el control en deixar un
			// i anar a l'altre.
			var _lCerrarFormulario = true;

			if (this._lGestion)
			{
				EW_GLOBAL._EdicionPerfiles = false;

				if (this.Visible && !_lError_Perfil)
				{
					Guardar_Perfil("_FrmGestionPerfil_FormClosing", "", "", true);

					// Saving can leave changes pending, so the close is cancelled and profile
					// editing is switched back on.
					if (_lCambios_Pendientes)
					{
						e.Cancel = true;
						_lCerrarFormulario = false;
						EW_GLOBAL._EdicionPerfiles = true;
					}
					else if (_nEstado == 3)
					{
						Borrar_Perfil("_FrmGestionPerfil_FormClosing", false);
					}
				}
			}
			else
			{
				// Controlamos el caso de reacceder a la GETION DE PERFILES para CAMBIAR EL DISEÑO
				// del ST_Perfil. Si Guardamos, sobreescribimos el Codigo_Estilo_Perfil y ya no nos
				// acordamos de cual teniamos originalmente. Por eso guardamos el valor actual de la
				// varia _CodiPerfilCarregat  por si pulsa el botón CANCELAR tengoa ese valor guardado
				// y volver a ponerlo de nuevo.
				ActualizarUltimoCodigoCargado();

				if (_Documento != null && !_lCompras && !string.IsNullOrWhiteSpace(_Documento._Numero) && _Mantener_Ejecucion)
				{
					Control[] foundControls = this.Controls.Find("btDocNuevoVentas", true);
					if (foundControls.Length > 0)
					{
						btDocNuevoVentas btDocNuevoVentas = (btDocNuevoVentas)foundControls[0];
						// Guardamos el Tag original
						var sTag = String.Empty;
						if (btDocNuevoVentas.Tag != null) sTag = btDocNuevoVentas.Tag.ToString().Trim();
						// Tag stops the New button from running its automatic entry while the
						// document is reset; it is restored only when the close is cancelled.
						btDocNuevoVentas.Tag = "NoHacerIntroAutomatico";
						// Simulación de haber dado al botón Nuevo de la 1ª pestaña en el SP-944
						btDocNuevoVentas._Ejecutar_Accion_BtNuevo_Click(false);
						// A number that survives the reset means the document was not cleared, so
						// the window stays open.
						if (!string.IsNullOrWhiteSpace(_Documento._Numero))
						{
							e.Cancel = true;
							btDocNuevoVentas.Tag = sTag;		// Recuperamos el Tag original
						}
					}
				}

				if (_Documento != null && !_lSage50)
				{
					// The result decides whether closing continues; when abandoning is refused,
					// styles and the touch flag are kept.
					_lCerrarFormulario = _Documento._Abandonar_Documento(false, true);
				}
			}

			if (_lCerrarFormulario)
			{
				// Integración de Fox y .NET
				Integracion_Fox_NET("cerrar", false);
				// Fi integració

				// Vaciar estilos
                Vaciar_Estilos("_FrmGestionPerfil_FormClosing");

				//Restablecemos la variable a Falso.
				EW_GLOBAL._SetVariable("wl_tactil", false);
			}

			else if (_Mantener_Ejecucion)
			{
				// The close is still cancelled when the form must keep running, even though this
				// branch does no clean-up.
				e.Cancel = true;
			}
		}
    }
}
