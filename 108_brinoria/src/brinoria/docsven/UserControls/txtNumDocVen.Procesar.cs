/*
 * Processes the number typed into a sales-document number box: it normalizes the text, loads the
 * matching document and, if none exists, offers a lookup by reference and then creation. Empty
 * input falls back to automatic numbering, and on an empty document outside profile editing it
 * navigates to the generated company, letter and number key. Checks in FUNCTIONS run before
 * loading and before creating, and either can cancel and reset the box. A loaded or created
 * document sets _ReadOnly and moves focus on, while a "_NoVisible" tag on the document ends with
 * its stored error message.
 */
using brinoria.botones.UserControls;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
	public partial class txtNumDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
	{
		private void _txtNumDocVen_Procesar()
		{
			var lEncontrado = false;
			var lValidarFecha = false;
			var nNumero = 0;
			// After a load or create, _ReadOnly locks the box, so processing is skipped until one
			// of the reset paths below sets it back to false.
			if (_ReadOnly)
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(txtNumero.Text))
			{
				_Numero_Automatico();
				if (!global::brinoria.@global.EW_GLOBAL._EdicionPerfiles && _oDocumento != null && _oDocumento._Documento_Vacio())
				{
					var claves = new Dictionary<string, object>();
					claves.Add("C.EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
					claves.Add("C.LETRA", _Letra);
					claves.Add("C.NUMERO", _Numero);
					_oDocumento._GoTo(_oDocumento._Navegacion, claves, false, true);
				}
				return;
			}

			txtNumero.Text = txtNumero.Text.Trim();
			// Only when both _TipoDoc and _Cabecera._Tipo_Doc are 1 and the text is not digits
			// followed by T: "123" becomes "123T", while "123T" and "123TA" are kept.
			if (_oDocumento._TipoDoc == 1 && _oDocumento._Cabecera._Tipo_Doc == 1 && !Regex.IsMatch(txtNumero.Text, "^[0-9]+T($|([A-Z]+))", RegexOptions.IgnoreCase))
			{
				txtNumero.Text = txtNumero.Text + "T";
			}
			// Right-aligns to 10 characters, so "123T" gets six leading spaces and Substring(9, 1)
			// below reads its last character, the T.
			txtNumero.Text = txtNumero.Text.PadLeft(10);

			global::brinoria.botones.UserControls.btNavegacion._LastUserAction = null;
			var numeroIntroducido = txtNumero.Text;
			_oDocumento._Empresa = _Empresa;
			_oDocumento._Numero = txtNumero.Text;
			_oDocumento._Letra = (_llFactSer ? _Letra : "  ");
			var tipoDocumento = string.Empty;
			var claveDocumento = string.Empty;
			if (_oDocumento is obveVanPRESUP)
			{
				tipoDocumento = "PRESUVEN";
			}
			else if (_oDocumento is obveVanDEPOSITO)
			{
				tipoDocumento = "DEPOVEN";
			}
			else if (_oDocumento is obveVanPED)
			{
				tipoDocumento = "PEDIVEN";
			}
			else if (_oDocumento is obveVanTPV)
			{
				// For TPV documents a trailing T selects TICKET and anything else ALBAVEN; types
				// not listed leave tipoDocumento empty.
				tipoDocumento = ((!(txtNumero.Text.Substring(9, 1) == "T")) ? "ALBAVEN" : "TICKET");
			}
			claveDocumento = (string)(_oDocumento._Letra + _oDocumento._Numero);
			bool lCancelar;
			FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas(tipoDocumento, claveDocumento, out lCancelar);
			// A cancelled check clears the number and letter on both the box and the document and
			// unlocks the box for another entry.
			if (lCancelar)
			{
				txtNumero.Text = "";
				_oDocumento._Numero = "";
				_oDocumento._Letra = "";
				_ReadOnly = false;
				txtNumero.Focus();
				return;
			}

			lEncontrado = _oDocumento._Load();
			if (!lEncontrado)
			{
				// A failed load puts the padded input back into the box, so the reference search
				// and the creation below use it.
				txtNumero.Text = numeroIntroducido;
			}
			// Documents tagged "_NoVisible" skip the reference search and creation; the tag is
			// handled at the end of the method.
			if (!lEncontrado && (_oDocumento._Tag == null || _oDocumento._Tag.ToString() != "_NoVisible"))
			{
				List<string> referencias = _oDocumento._Buscar_Por_Referencia(_Letra, txtNumero.Text);
				if (referencias.Count > 0)
				{
					var formulario = new formul.Forms.frmSeleccionarDocumentosPorReferencia();
					formulario._Titulo = "Documentos relacionados";
					formulario._Info = string.Format("Se han encontrado los siguientes documentos relacionados con el número: {0}", txtNumero.Text.Trim());
					formulario._ReferenciasCliente = referencias;
					formulario._ShowDialog();
					if (formulario.DialogResult == DialogResult.OK && formulario._DataRowSelect != null)
					{
						var dataRow = formulario._DataRowSelect;
						// The chosen row's documento and letra columns give a second load attempt
						// with the current company.
						lEncontrado = _oDocumento._Load(_Empresa, Convert.ToString(dataRow["documento"]), Convert.ToString(dataRow["letra"]));
					}
				}
			}

			if (!lEncontrado && (_oDocumento._Tag == null || _oDocumento._Tag.ToString() != "_NoVisible"))
			{
				// Users with read-only access to the screen may not create documents, so the box
				// is cleared and unlocked.
				if (_SoloLectura)
				{
					_oDocumento._MessageBox("Documento no encontrado. El usuario activo tiene configurado acceso a esta pantalla de sólo lectura.\n\nNo se permite crear nuevos documentos.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
					txtNumero.Text = "";
					_ReadOnly = false;
					txtNumero.Focus();
					return;
				}

				// Starts as No, so every refusal below reaches the No case, which clears and
				// unlocks the box.
				var result = DialogResult.No;
				var lNumeroSuperior = false;
				if (Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")))
				{
					// With wl_torbetro, a number over 9 characters or above 200000000 is refused. A
					// 9-digit number plus T has 10 characters, so it fails on length alone.
					if (txtNumero.Text.Trim().Length > 9 || (int.TryParse(txtNumero.Text.Trim(), out nNumero) && Convert.ToInt32(txtNumero.Text.Trim()) > 200000000))
					{
						_oDocumento._MessageBox("Documento no encontrado." + Environment.NewLine + "No se puede crear un nuevo documento con una numeración superior a 200000000.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.No);
						lNumeroSuperior = true;
					}
				}
				if (!lNumeroSuperior)
				{
					if (!Permitir_Crear_Documento())
					{
						_oDocumento._MessageBox("Documento no encontrado." + Environment.NewLine + "En la gestión de tickets no se puede entrar un nuevo documento de forma manual.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.No);
					}
					else if (Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) && (txtNumero.Text.Trim() == "0T" || txtNumero.Text.Trim() == "0"))
					{
						_oDocumento._MessageBox("No se permite introducir un número de documento con valor 0.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.No);
					}
					else
					{
						object formDocumento = _oDocumento._FormDocumento;
						string pantalla = (formDocumento != null) ? (string)((dynamic)formDocumento)._Pantalla : null;
						// The default button is No, and _MessageBoxAutomatico receives the form's
						// _Pantalla (null without a form) and a fixed identifier.
						result = (DialogResult)_oDocumento._MessageBox("Documento no encontrado." + Environment.NewLine + "¿ Desea crear el documento ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(pantalla, "A0E517C1-B0AB-4A44-A870-9332E07B4CA4"));
						// A date check is only queued for the ticket-type case and only after the
						// user answers Yes.
						lValidarFecha = _oDocumento._TipoDoc == 1 && _oDocumento._Cabecera._Tipo_Doc == 1 && result == DialogResult.Yes;
					}
				}

				switch (result)
				{
				case DialogResult.Yes:
				{
					tipoDocumento = string.Empty;
					claveDocumento = string.Empty;
					if (_oDocumento is obveVanPRESUP)
					{
						tipoDocumento = "PRESUVEN";
					}
					else if (_oDocumento is obveVanDEPOSITO)
					{
						tipoDocumento = "DEPOVEN";
					}
					else if (_oDocumento is obveVanPED)
					{
						tipoDocumento = "PEDIVEN";
					}
					else if (_oDocumento is obveVanTPV)
					{
						tipoDocumento = ((!(txtNumero.Text.Substring(9, 1) == "T")) ? "ALBAVEN" : "TICKET");
					}
					claveDocumento = (_llFactSer ? _Letra : "  ") + txtNumero.Text;
					bool lLineasEnBaseDatos;
					FUNCTIONS._ControlesCreacionDocumentoConLineasYaEnBaseDatos(tipoDocumento, claveDocumento, out lLineasEnBaseDatos);
					// If the check reports lines already stored under this key, creation is
					// abandoned and the box is reset.
					if (lLineasEnBaseDatos)
					{
						txtNumero.Text = "";
						_oDocumento._Numero = "";
						_oDocumento._Letra = "";
						_ReadOnly = false;
						txtNumero.Focus();
						return;
					}
					// After _New succeeds, the first binding rereads its value, the date is
					// validated with 2 when queued, and the box locks.
					if ((bool)_oDocumento._New(_Empresa, _llFactSer ? _Letra : "  ", txtNumero.Text))
					{
						if (txtNumero.DataBindings.Count > 0)
						{
							txtNumero.DataBindings[0].ReadValue();
						}
						if (lValidarFecha)
						{
							_oDocumento._Validar_Fecha(2);
						}
						_ReadOnly = true;
					}
					// The callback gets 2 whether or not _New succeeded.
					_Nuevo_Doc_After?.Invoke(2);
					_Establecer_Foco();
					break;
				}
				case DialogResult.No:
					txtNumero.Text = "";
					_ReadOnly = false;
					txtNumero.Focus();
					break;
				default:
					break;
				}
			}
			else
			{
				// Found path: the box locks, and focus goes to the article grid when the form's
				// _TipoFormulario is 0 and such a grid is found anywhere in it.
				_ReadOnly = true;
				var form2 = base.FindForm();
				var lFocoEnGrid = false;
				if (form2 != null)
				{
					var frmGestionPerfil = (brinoria.perfiles.Forms.frmGestionPerfil)form2;
					if (frmGestionPerfil._TipoFormulario == 0)
					{
						var array = frmGestionPerfil.Controls.Find("gridArtDocVenta", true);
						if (array.Length > 0)
						{
							var gridArtDocVenta = (gridArtDocVenta)array[0];
							lFocoEnGrid = true;
							gridArtDocVenta.Focus();
						}
					}
				}
				if (!lFocoEnGrid)
				{
					// Without the grid, a Tab keystroke moves focus to the next control.
					SendKeys.Send("{TAB}");
				}
			}

			// The tag is cleared before showing _Mensaje_Error, and the message is emptied after
			// it, so the error is shown only once.
			if (_oDocumento._Tag != null && _oDocumento._Tag.ToString() == "_NoVisible")
			{
				_oDocumento._Tag = "";
				_oDocumento._MessageBox(_oDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
				_oDocumento._Mensaje_Error = "";
				txtNumero.Text = "";
				txtNumero.Focus();
			}
		}
	}
}
