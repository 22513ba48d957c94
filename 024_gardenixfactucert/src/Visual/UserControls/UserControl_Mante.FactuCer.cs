/*
 * Handles three jobs of the certified invoicing configuration control: reacting when a
 * certification system is picked, handling the VERI*FACTU deregistration checkbox, and warning
 * about terminals that cannot send that deregistration automatically. Picking a system rewrites
 * fields of the shared _FactuCerConfig object (territory, activation flags, dates) and sets which
 * controls are visible. It then refreshes the territory list, the certificate title and the
 * VeriFactu/non-VeriFactu section. The deregistration handler guards itself with
 * _semaforoCheckBaja, because it sets ewcheckboxBajave.Checked itself and would otherwise
 * re-enter. ComprobarDiagnosticador offers a diagnosis tool before certification is switched on.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.Forms;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;

namespace gardenix.factucert.Visual.UserControls
{
	public partial class FactuCerUserControlConfig : UserControlConfig
	{
		private void ewcomboboxSistema_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skipped while the maintenance object is loading and while SelectedValue is not yet
			// an int, such as during data binding, so loading a record does not overwrite its
			// stored territory or dates.
			if (!((ewMante)(object)_FactuCerConfig._Mante)._IsLoading && ewcomboboxSistema.SelectedValue is int)
			{
				int Cod = Convert.ToInt32(ewcomboboxSistema.SelectedValue);
				if (Cod == Convert.ToInt32(SistemasFacturacionCertificada.TicketBai))
				{
					// TicketBai only fits the three territories listed here; any other territory
					// is reset to Vacio, and activation is forced on immediately rather than
					// deferred.
					if (_FactuCerConfig._Territorio != Convert.ToInt32(TerritoriosFactuCert.Alava) && _FactuCerConfig._Territorio != Convert.ToInt32(TerritoriosFactuCert.Vizcaya) && _FactuCerConfig._Territorio != Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa))
					{
						_FactuCerConfig._Territorio = Convert.ToInt32(TerritoriosFactuCert.Vacio);
						_FactuCerConfig._Activar = true;
						_FactuCerConfig._ActivarAFuturo = false;
					}
				}
				else if (ewcheckboxActivarticketbai.Checked && (Cod == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) || Cod == Convert.ToInt32(SistemasFacturacionCertificada.Requerido)))
				{
					_FactuCerConfig._Territorio = Convert.ToInt32(TerritoriosFactuCert.Comun);
				}
				// The cast accepts any int; a value matching no case skips the switch but still
				// runs the common steps below it.
				switch ((SistemasFacturacionCertificada)Cod)
				{
				case SistemasFacturacionCertificada.TicketBai:
					ewlabelFec_Altsis.Visible = false;
					ewdatetimeFec_Altsis.Visible = false;
					ewbuttonHistorico.Visible = false;
					ewcheckboxBajave.Visible = false;
					ewdatetimeFec_Bajave.Visible = false;
					ewbuttonBajave.Visible = false;
					ewcheckboxBajaNV.Visible = false;
					ewdatetimeFec_BajaNV.Visible = false;
					break;
				case SistemasFacturacionCertificada.VeriFactu:
					ewlabelFec_Altsis.Visible = true;
					ewdatetimeFec_Altsis.Visible = true;
					ewbuttonHistorico.Visible = true;
					ewcheckboxBajave.Visible = _FactuCerConfig._Activar;
					ewdatetimeFec_Bajave.Visible = _FactuCerConfig._Activar;
					ewbuttonBajave.Visible = _FactuCerConfig._Activar;
					ewcheckboxBajaNV.Visible = false;
					ewdatetimeFec_BajaNV.Visible = false;
					// A company that is being created takes today as its registration date, in
					// both the control and the config.
					if (((Empresa)(object)_FactuCerConfig._Mante)._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
					{
						ewdatetimeFec_Alta.Value = DateTime.Now;
						_FactuCerConfig._Fec_Alta = DateTime.Now;
					}
					// The system registration date is reset only when the chosen code differs from
					// the stored _Sistema, so reselecting the current system keeps its original
					// date.
					if (Cod != _FactuCerConfig._Sistema)
					{
						ewdatetimeFec_Altsis.Value = DateTime.Now;
						_FactuCerConfig._Fec_Alta_Verifactu = DateTime.Now;
					}
					ewcheckboxBajave.Visible = false;
					ewdatetimeFec_Bajave.Visible = false;
					ewcheckboxBajaNV.Visible = true;
					ewdatetimeFec_BajaNV.Visible = true;
					break;
				case SistemasFacturacionCertificada.Requerido:
					ewlabelFec_Altsis.Visible = true;
					ewdatetimeFec_Altsis.Visible = true;
					ewbuttonHistorico.Visible = true;
					ewcheckboxBajave.Visible = false;
					ewdatetimeFec_Bajave.Visible = false;
					ewbuttonBajave.Visible = _FactuCerConfig._Activar;
					ewcheckboxBajaNV.Visible = _FactuCerConfig._Activar;
					ewdatetimeFec_BajaNV.Visible = _FactuCerConfig._Activar;
					// Choosing Requerido clears any deregistration flag and both deregistration
					// dates.
					_FactuCerConfig._Baja = false;
					_FactuCerConfig._Fec_Baja_Verifactu = null;
					_FactuCerConfig._Fec_Envio_Baja_Verifactu = null;
					if (Cod != _FactuCerConfig._Sistema)
					{
						ewdatetimeFec_Altsis.Value = DateTime.Now;
						_FactuCerConfig._Fec_Alta_Verifactu = DateTime.Now;
					}
					ewcheckboxBajave.Visible = true;
					ewdatetimeFec_Bajave.Visible = true;
					ewcheckboxBajaNV.Visible = false;
					ewdatetimeFec_BajaNV.Visible = false;
					break;
				}
				PopulateTerritorio(null, Cod);
				VisibilidadControlesVerifactu(Cod);
				// The environment panel is shown for Guipuzcoa, Alava or Comun, or whenever Cod
				// equals 2, whatever the territory.
				ewpanelEntorno.Visible = _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) || _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) || _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Comun) || Cod == 2;
				Empresa empresa = (Empresa)(object)_FactuCerConfig._Mante;
				// For a new company whose certification is active now or in future, the sending
				// environment defaults to PRE, set in both the combo and the config so they agree.
				if (_FactuCertActivadoAhoraOAFuturo && (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) || _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) || _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Comun) || Cod == 2) && empresa._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
				{
					ewcomboboxEntornoEnvio.SelectedValue = Convert.ToInt32(TipoEnvio.PRE);
					_FactuCerConfig._EntornoEnvio = Convert.ToInt32(TipoEnvio.PRE);
				}
				IniciarTituloCertificado(Cod);
				InicializarVeriFactuNoVerifactu();
			}
		}

		private void ComprobarDiagnosticador()
		{
			// Only the two installations that include VeriFactu can lead to the prompt; every
			// other value falls through with no action.
			switch (FACTUCERT._ConsultarCertificacionInstalada())
			{
			case SistemasCertificacionInstalados.VeriFactu:
			case SistemasCertificacionInstalados.TicketBaiYVerifactu:
				// The prompt appears only if certification is not active now or in future and the
				// company in the global wc_empresa variable has not yet been diagnosed.
				if (!_FactuCertActivadoAhoraOAFuturo && !factucert._EsEmpresaDiagnosticada(EW_GLOBAL._GetVariable("wc_empresa").ToString()))
				{
					string infoAdicional = "Diagnosticar Empresa";
					string menssage = "Antes de activar la facturación certificada, te recomendamos que compruebes si tu Sage 50 está preparado para la Ley Antifraude mediante una herramienta de Diagnóstico que revisa la instalación y configuración de tu empresa.";
					Dictionary<eBotonesMessagebox, string> values = new Dictionary<eBotonesMessagebox, string>
					{
						{
							eBotonesMessagebox.Yes,
							"Diagnosticar"
						},
						{
							eBotonesMessagebox.No,
							"Cancelar"
						}
					};
					// The custom button captions map to Yes and No, so Diagnosticar returns
					// DialogResult.Yes and launches the diagnostic tool.
					if (FUNCTIONS._MessageBox(menssage, infoAdicional, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, values) == DialogResult.Yes)
					{
						FUNCTIONS.DiagnosticadorLeyAntifraude();
					}
				}
				break;
			}
		}

		private void ewcheckboxBaja_CheckedChanged(object sender, EventArgs e)
		{
			// Code below changes Checked programmatically, which raises this event again; the flag
			// makes those nested calls return at once.
			if (_semaforoCheckBaja)
			{
				return;
			}
			// On first paint for a company that is already deregistered, the checked state only
			// reflects stored data, so the first-paint flag is consumed and no dialog opens.
			if (ewcheckboxBajave.Enabled && ewcheckboxBajave.Checked && isFirstPaintUserControl && _FactuCerConfig._Baja)
			{
				isFirstPaintUserControl = false;
				return;
			}
			if (ewcheckboxBajave.Enabled)
			{
				_semaforoCheckBaja = true;
				// Deregistration may only change on the active company; the checkbox is reverted
				// and the guard released before returning.
				if (((ewMante)(Empresa)brinoria.@global.EW_GLOBAL._Empresa)._Codigo != _FactuCerConfig._Empresa)
				{
					((FormMante)_FormMante)._MessageBox("Solo se permite desactivar la facturación certificada en la empresa activa.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
					ewcheckboxBajave.Checked = false;
					_semaforoCheckBaja = false;
					return;
				}
				if (ewcheckboxBajave.Checked)
				{
					// If ComprobarCambioCombo returns true, the mark is undone before any dialog
					// opens.
					if (ComprobarCambioCombo())
					{
						ewcheckboxBajave.Checked = false;
						_semaforoCheckBaja = false;
						return;
					}
					// The dialog receives the config and is expected to fill _Fec_Baja_Verifactu;
					// Cancel reverts the checkbox and clears that date.
					frmOpcionesEmpresaBaja frmOpcionesEmpresaBaja = new frmOpcionesEmpresaBaja(_FactuCerConfig);
					frmOpcionesEmpresaBaja._ShowDialog();
					if (DialogResult.Cancel == frmOpcionesEmpresaBaja.DialogResult)
					{
						ewcheckboxBajave.Checked = false;
						_FactuCerConfig._Fec_Baja_Verifactu = null;
					}
					else
					{
						// Locks the form but re-enables this checkbox so the user can still undo
						// the deregistration.
						_BloquearControles(true);
						ewcheckboxBajave.Enabled = true;
						ewdatetimeFec_Bajave.Value = Convert.ToDateTime(_FactuCerConfig._Fec_Baja_Verifactu);
						_FactuCerConfig._Fec_Baja = Convert.ToDateTime(_FactuCerConfig._Fec_Baja_Verifactu);
						// An existing Value binding is re-read instead of being added again,
						// because binding the same property twice raises an exception.
						if (ewdatetimeFec_Bajave.DataBindings["Value"] != null)
						{
							ewdatetimeFec_Bajave.DataBindings[0].ReadValue();
						}
						else
						{
							ewdatetimeFec_Bajave.DataBindings.Add("Value", _FactuCerConfig, "_Fec_Baja_Verifactu", true);
						}
						bindearControlPropiedadMante(ewcomboboxSistema_Baja, ExtensionMante, "SelectedValue", "_NSistema");
						// Runs only after the deregistration is confirmed, to list the terminals
						// that must report it manually.
						controlExistenciaDocumentosCertificadosVerifactuTerminales();
					}
				}
				else
				{
					// When ControlEmpresaBajaSII(true) is false, unmarking is refused and the
					// checkbox is set back to checked.
					if (!ControlEmpresaBajaSII(true))
					{
						ewcheckboxBajave.Checked = true;
						_semaforoCheckBaja = false;
						return;
					}
					// Picks one of two undo paths. Example: send date 1 March, deregistration date
					// 10 March, today 5 March, so only the deregistration data is cleared. If
					// today is 12 March, activation is also reset and then re-enabled. A missing
					// send date always takes the first path.
					if (!_FactuCerConfig._Fec_Envio_Baja_Verifactu.HasValue || (DateTime.Today.Date >= Convert.ToDateTime(_FactuCerConfig._Fec_Envio_Baja_Verifactu).Date && DateTime.Today.Date <= Convert.ToDateTime(_FactuCerConfig._Fec_Baja_Verifactu).Date))
					{
						string menssage = "Al desmarcar baja en VERI*FACTU activará de nuevo la facturación certificada. " + Environment.NewLine + Environment.NewLine + "¿Desea activar de nuevo la facturación certificada?";
						if (DialogResult.No == ((FormMante)_FormMante)._MessageBox(menssage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK))
						{
							ewcheckboxBajave.Checked = true;
						}
						else
						{
							// The previous deregistration date is kept in oldFechaBajaVerifactu
							// before it is cleared.
							_FactuCerConfig.oldFechaBajaVerifactu = _FactuCerConfig._Fec_Baja_Verifactu;
							_FactuCerConfig._Fec_Baja_Verifactu = null;
							_FactuCerConfig._MotivoNoFu = string.Empty;
							_FactuCerConfig._NSistema = 0;
							Empresa empresa = (Empresa)(object)_FactuCerConfig._Mante;
							empresa._NoObligada = false;
							empresa._MotivoNoObligada = string.Empty;
							_FactuCerConfig._Fec_Envio_Baja_Verifactu = null;
							if (ewdatetimeFec_Bajave.DataBindings["Value"] != null)
							{
								ewdatetimeFec_Bajave.DataBindings[0].ReadValue();
							}
							else
							{
								ewdatetimeFec_Bajave.DataBindings.Add("Value", _FactuCerConfig, "_Fec_Baja_Verifactu", true);
							}
							ewcomboboxSistema_Baja.Visible = false;
							ewlabelSistema_Baja.Visible = false;
							ewcomboboxSistema.Enabled = true;
							btEstadoEnvioBaja.Visible = false;
							ewImagenEstadoEnvioBaja.Visible = false;
						}
					}
					else
					{
						string menssage = "Al desmarcar baja en VERI*FACTU activará de nuevo la facturación certificada. " + Environment.NewLine + Environment.NewLine + "¿Desea activar de nuevo la facturación certificada?";
						if (DialogResult.No == ((FormMante)_FormMante)._MessageBox(menssage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK))
						{
							ewcheckboxBajave.Checked = true;
						}
						else
						{
							_FactuCerConfig.oldFechaBajaVerifactu = _FactuCerConfig._Fec_Baja_Verifactu;
							_FactuCerConfig._Fec_Baja_Verifactu = null;
							if (ewdatetimeFec_Bajave.DataBindings["Value"] != null)
							{
								ewdatetimeFec_Bajave.DataBindings[0].ReadValue();
							}
							else
							{
								ewdatetimeFec_Bajave.DataBindings.Add("Value", _FactuCerConfig, "_Fec_Baja_Verifactu", true);
							}
							// Resets the deregistration system combo to its first entry and
							// rebinds it to _NSistema before hiding it.
							ewcomboboxSistema_Baja.SelectedIndex = 0;
							bindearControlPropiedadMante(ewcomboboxSistema_Baja, ExtensionMante, "SelectedValue", "_NSistema");
							ewcomboboxSistema_Baja.Visible = false;
							ewlabelSistema_Baja.Visible = false;
							_FactuCerConfig._Activar = false;
							_FactuCerConfig._ActivarAFuturo = false;
							ewcheckboxActivarticketbai.Checked = false;
							_FactuCerConfig._NSistema = 0;
							_FactuCerConfig._MotivoNoFu = string.Empty;
							_FactuCerConfig._Baja = false;
							_FactuCerConfig._BajaNV = false;
							_FactuCerConfig._Fec_Baja_Verifactu = null;
							_FactuCerConfig._Fec_Envio_Baja_Verifactu = null;
							Empresa empresa2 = (Empresa)(object)_FactuCerConfig._Mante;
							empresa2._NoObligada = false;
							empresa2._MotivoNoObligada = string.Empty;
							// Visibility is recalculated from the stored _Sistema, because the
							// activation flags were just cleared.
							VisibilidadControlesVerifactu(_FactuCerConfig._Sistema);
							ewcheckboxActivarticketbai.Enabled = true;
							// These flags are set only while the activation checkbox is checked
							// from code, so its handler can tell this change apart from a user
							// click. Unchecking it first guarantees the change event fires.
							NoSistemaTicketbai = true;
							_lCheckDesmarcandoBaja = true;
							ewcheckboxActivarticketbai.Checked = true;
							_lCheckDesmarcandoBaja = false;
							NoSistemaTicketbai = false;
							btEstadoEnvioBaja.Visible = false;
							ewImagenEstadoEnvioBaja.Visible = false;
						}
					}
				}
				// Reached by every path through the enabled branch that does not return early; it
				// releases the guard and leaves the deregistration system combo read-only.
				_semaforoCheckBaja = false;
				ewdatetimeFec_Bajave.Refresh();
				ewcomboboxSistema_Baja.Enabled = false;
			}
		}

		private void controlExistenciaDocumentosCertificadosVerifactuTerminales()
		{
			// The second output lists the terminals that cannot send the deregistration
			// automatically; an empty list means no message is shown.
			terminalesEnvioBaja(out var dtTodosLosTerminales, out var listaTerminales);
			if (listaTerminales.Count > 0)
			{
				// Terminal identifiers are joined with commas into a single line of the warning.
				string terminalesNoCompatibles = string.Join(",", listaTerminales);
				string menssage = "Para los siguientes terminales no se puede enviar automáticamente la baja en VERI* FACTU: " + Environment.NewLine + Environment.NewLine + terminalesNoCompatibles + Environment.NewLine + Environment.NewLine + "Recuerde que, tras haber marcado la baja en VERI*FACTU, es necesario enviar algún registro de facturación para comunicar la baja a la AEAT." + Environment.NewLine + Environment.NewLine + "En caso necesario emita una factura en dichos terminales y a continuación realice la anulación para comunicar la baja en cada uno de ellos, o emita un ticket y abone el mismo.";
				((FormMante)_FormMante)._MessageBox(menssage, "Baja VERIFACTU", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
		}
	}
}
