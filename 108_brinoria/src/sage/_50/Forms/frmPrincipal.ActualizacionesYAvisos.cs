/*
 * Runs background update checks and shows warning panels on the main form. A background worker
 * asks the update library whether files are still waiting to be copied; when it completes, a
 * restart warning is shown. ObligadoEnvioAPROenVerifactu decides whether a mandatory VERI*FACTU
 * certification warning applies and builds the panel for it. _CreateWarning places that panel in
 * the menu panel, and ShowingAviso keeps it to one warning at a time. The file also validates SII
 * territory setup, reads a date from a JSON database variable, and handles the login timer and
 * module changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using brinoria.db;
using brinoria.empresa;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using static brinoria.functions.FUNCTIONS;

namespace sage._50.Forms
{
    /// <summary>
    /// Formulario principla del aplicativo
    /// </summary>
    public partial class frmPrincipal : FormBase
	{
		#region Actualizaciones
		#region AvisoReinicio
		/// <summary>
		/// Runs on the worker thread and stores the library's AreFilesToCopy answer in e.Result,
		/// which the completed handler then reads.
		/// </summary>
		private void _oCheckLibrerias_DoWork(object sender, DoWorkEventArgs e)
		{
			using (CallaBex.S50.S50Update.Classes.S50UpdateLibrary vUpdateLibaray = new CallaBex.S50.S50Update.Classes.S50UpdateLibrary(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))))
			{
				vUpdateLibaray.Log.Active = false;
				e.Result = vUpdateLibaray.AreFilesToCopy();
			}
		}

		private void _oCheckLibrerias_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			bool reiniciar;
			// Checking e.Error first matters because reading e.Result after DoWork has thrown
			// raises an exception. The result is parsed as a string, so a boxed true passes, while
			// false or anything unparsable shows no warning.
			if (e.Error == null && bool.TryParse(e.Result.ToString(), out reiniciar) && reiniciar)
			{
				// _CreateWarning ignores this panel while another warning is already showing.
				_CreateWarning(new UserControls.ReiniciarAviso());
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Lanza un aviso si las fechas de comprobación coinciden con las del periodo Verifactu
		/// </summary>
		/// <param name="loAviso"> Panel de aviso</param>
		/// <returns>Muestra aviso</returns>
		private bool ObligadoEnvioAPROenVerifactu(ref UserControls.PanelAviso loAviso)
		{
			// The panel is only assigned when the flag becomes true, so the caller's loAviso stays
			// unchanged when the method returns false.
			bool lbAvisoVerifactuPeriodoObl = false;
			bool lbIsModuloFACTUCERT = EW_GLOBAL._ModuloActivo("FACTUCERT");
			bool lbFactucertActivo = _FactucertActivo();

			DateTime ldFechahoy = DateTime.Now;

			int liBaseIvaSII = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

			//Se comprueba si hay que lanzar el aviso de obligatoriedad de certificación VERI*FACTU
			object factucert = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT");
			Empresa empresa = EW_GLOBAL._Empresa;
			// Two early exits return false. The first is solution 1 with wn_AsesorContable at 0.
			// The second covers a positive wn_AsesorContable without wl_ConceptosFacturables, a
			// company on SII that has no active SII cancellation, a non-obliged company, or a
			// company located in Navarre.
			if (EW_GLOBAL._Solucion == 1 && liBaseIvaSII == 0)
			{
				return false;
			}
			else if ((liBaseIvaSII > 0 && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"))) || (empresa._SII && (!empresa._SIIBaja || (empresa._SIIFechaBaja.HasValue && empresa._SIIFechaBaja.Value < ldFechahoy))) || empresa._NoObligada || EmpresaUbicadaNavarra(empresa))
			{
				return false;
			}


			if (factucert != null)
			{
				dynamic factucertUsu = EW_GLOBAL._Empresa._Addons["FACTUCERT"];

				// This first warning needs the addon to exist, the FACTUCERT module to be active,
				// the company's addon settings to have _Sistema equal to 2, and certification to
				// be inactive. It links to the company add-on settings.
				if (FunctionsExtraidasAddons._ObligadoEnvioAPROenVerifactu())//Comprueba todas las fechas de comprobación en Verifactu
				{
					if (lbIsModuloFACTUCERT && factucertUsu != null && (int)factucertUsu._Sistema == 2 && !lbFactucertActivo)
					{
						loAviso = new UserControls.VerifactuPeriodoObligatorio();
						loAviso._Text = "Periodo obligatorio de certificación de documentos, active " + System.Environment.NewLine + "certificación VERI*FACTU o NO VERI*FACTU en:";
						loAviso._linkLabel1_Text = "Empresa/Add-ons/Facturación certificada/General";
						loAviso._Font = new Font("Segoe UI", 8.75f);
						((UserControls.VerifactuPeriodoObligatorio)loAviso)._TipoEnlace = UserControls.TipoEnlace.GestorConexionVerifactu_EmpresaAddons;
						lbAvisoVerifactuPeriodoObl = true;
					}
				}
			}
			// The second warning is checked only when the first was not raised, so at most one
			// panel is built. It links to the supervisor add-ons screen instead.
			if (!lbAvisoVerifactuPeriodoObl && FunctionsExtraidasAddons._ObligadoActivarVerifacu())//Servicio VERI*FACTU
			{
				loAviso = new UserControls.VerifactuPeriodoObligatorio();
				loAviso._Text = "Periodo obligatorio de certificación de documentos, active " + System.Environment.NewLine + "el add-on “Fact. certificada. VERI*FACTU” en:";
				loAviso._linkLabel1_Text = "Supervisor/Add-ons y servicios conectados";
				loAviso._Font = new Font("Segoe UI", 8.75f);
				((UserControls.VerifactuPeriodoObligatorio)loAviso)._TipoEnlace = UserControls.TipoEnlace.SupervisorAddOnsConectados;
				lbAvisoVerifactuPeriodoObl = true;
			}

			return lbAvisoVerifactuPeriodoObl;
		}

		/// <summary>
		/// Comprobar si la configuración del libro de facturas expedidas de la empresa cumple los requisitos de la AEAT para el envío
		/// </summary>
		private void ComprobarTerritoriosConfiguradosSII()
		{
			// vsmensaje is reused by both checks, and each message box shows whatever text the
			// call that returned null wrote.
			string vsmensaje = "";

			if (!Convert.ToBoolean(EW_GLOBAL._Empresa._SII))
			{
				return;
			}
			// The first check passes true and always runs for SII companies. The second passes
			// false and only runs when territory management is enabled, so both message boxes can
			// appear one after the other.
			CallaBex.S50.Modelos.Interficies.ITerritorio vRequisito = CallaBex.S50.Modelos.ModeloFiscalLibrosBase._GetTerritorioConfiguradoSII(true,out vsmensaje);
			if (vRequisito == null)
			{
				FUNCTIONS._MessageBox(vsmensaje, "Configuración SII", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			//Gestión de territorios
			if (Convert.ToBoolean(EW_GLOBAL._Empresa._SIIGestionTerritorios) && CallaBex.S50.Modelos.ModeloFiscalLibrosBase._GetTerritorioConfiguradoSII(false, out vsmensaje)==null)
			{
				FUNCTIONS._MessageBox(vsmensaje, "Configuración SII", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#region ObtrenerFechaAvisoVerifactu
		/// <summary>
		/// Bloque de código para obtener la fecha del mensaje de actualización procedente de la Variable TBAI_CFG_TER_BACKUP
		/// </summary>
		/// <param name="tdFechaMensajeActualizacion202602">Variable donde se guarda el valor obtenido de la variable TBAI_CFG_TER_BACKUP si es el territorio 4</param>
		private void ObtenerFechaParaAvisoVerifactu(out DateTime? tdFechaMensajeActualizacion202602)
		{
			// The value stays null unless a matching entry is found. Bad JSON, a non-object
			// element or an entry without "Territorio" throws; the exception is logged and the
			// value stays null.
			tdFechaMensajeActualizacion202602 = null;
			try
			{
				object loValorBackup = "";
				EW_GLOBAL._GetDbVariable("TBAI_CFG_TER_BACKUP", ref loValorBackup);
				if (loValorBackup != null)
				{
					string strBackup = Convert.ToString(loValorBackup);
					if (!string.IsNullOrWhiteSpace(strBackup))
					{
						JArray jsonArray = JArray.Parse(strBackup);
						foreach (JObject item in jsonArray)
						{
							// The first territory-4 entry with a valid date wins. An entry whose
							// date is empty or unparsable is skipped, and the loop moves on to the
							// next one.
							if (item["Territorio"].ToString() == "4")
							{
								if (item.ContainsKey("FechaMensajeActualizacion2026.3"))
								{
									string tsValue = item["FechaMensajeActualizacion2026.3"].ToString();
									if (!string.IsNullOrWhiteSpace(tsValue))
									{
										DateTime ldFechaTrabajo = DateTime.Now.Date;
										// The date must match dd/MM/yyyy exactly, so "05/03/2026"
										// parses to 5 March 2026 at midnight, while "5/3/2026"
										// fails.
										if (DateTime.TryParseExact(tsValue,
																   "dd/MM/yyyy",
																   System.Globalization.CultureInfo.InvariantCulture,
																   System.Globalization.DateTimeStyles.None,
																   out ldFechaTrabajo))
										{
											tdFechaMensajeActualizacion202602 = ldFechaTrabajo;
											break;
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DB.Registrar_Error(ex);
			}
		}
		#endregion
		/// <summary>
		/// Muestra el panel de aviso 
		/// </summary>
		/// <param name="toAviso"></param>
		private void _CreateWarning(UserControls.PanelAviso toAviso)
		{
			// While ShowingAviso is true, every call does nothing, even with a new panel.
			if (toAviso != null && !ShowingAviso)
			{
				// Any panel already in the menu is removed first, so the menu panel holds at most
				// one PanelAviso.
				UserControls.PanelAviso loAviso = ewpanelMenu.Controls
					.OfType<UserControls.PanelAviso>().FirstOrDefault();

				if (loAviso != null)
					ewpanelMenu.Controls.Remove(loAviso);

				ewpanelMenu.Controls.Add(toAviso);

				// The panel is anchored to the left of the visible title menus. With a menu panel
				// 800 wide, menus 300 wide and a warning 250 wide, Left is 800 - 300 - 250 - 20 =
				// 230.
				int tsMenuSupervisor = ewmenuTitulo.Items.Cast<ToolStripMenuItem>().Where(f => f.Visible).Select(f => f.Size.Width).Sum();
				toAviso.Height = PANELBIENVENIDAANCHOCOLLAPSED;
				toAviso.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
				toAviso.Left = ewpanelMenu.Width - tsMenuSupervisor - toAviso.Width - 20;
				toAviso.Top = 4;
				toAviso.BringToFront();
				ShowingAviso = true;
			}
		}

		private void ActualizarAccesolic()
		{
			// License access is only refreshed once the application update state is Finalizada.
			if (EW_GLOBAL._Sage50Actualizado != EW_GLOBAL.EstadoActualizacion.Finalizada)
			{
				return;
			}
			brinoria.ewbase.LICENCIAS._ActualizarAccesolic();
		}

		private void Login_start(object sender, EventArgs e)
		{
			// The timer is stopped so this handler runs once. The scheduled backup notification
			// check runs whether or not the login succeeded.
			timerLogin.Stop();
			if (_Login())
			{
				After_Login();
			}
			_ComprobarNotificacionCopiaProgramada();
		}

		/// <summary>
		/// Comprueba los avisos al cambiar de módulo
		/// </summary>
		private void EwSelectorModuloMenu50ModuloMenu50_OnAfterChangeModulo(string tcModulo, string tcModuloAnterior)
		{
			// Changing module re-runs the warning checks.
			CheckWarnings();
		}

	}
}
