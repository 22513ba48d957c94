/*
 * Handles the parts of a bank account record that deal with clearing loaded data, deletion with
 * its checks, masking and formatting account numbers, and renewing the bank-feeds access code.
 * _Delete runs _ValidaDelete first, may ask whether to delete the linked ledger account (Cuenta),
 * then deletes the bank account through the base class and the ledger account afterwards. The
 * static formatting overloads pass print options down to _OcultarCuentaBancaria through the static
 * fields _lImpresionFactura and _lImprimirCuentaBancariaDesencriptada, setting them before the
 * call and resetting them to false after it. _SolicitaCodigoSiError401 asks the user, then calls
 * ManualSigningKeyRefresh and optionally reloads the record.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.usuario;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul;

namespace brinoria.contabilidad
{
	public partial class CuentaBancaria : ewMante, IDatosContacto
	{
		/// <summary>
		/// Clears the base data first, then resets the bank-feeds fields listed here to empty,
		/// false, null or zero.
		/// </summary>
		protected override void _DescargarDatos()
		{
			base._DescargarDatos();

			// SageBankFeeds
			_SbfBankName = "";
			_SbfBankIdentifier = "";
			_SbfBankAccountType = "";
			_SbfBankAccountName = "";
			_SbfBankAccountIdentifier = "";
			_SbfDataProvider = "";
			_SbfAuthAlwaysRequired = false;
			_SbfEmailAdmin = "";
			_SbfBankAccountStatus = "";
			_SbfStatusModifiedDate = null;
			_SbfRequestedStartDate = null;
			_SbfLastTrIdAvailable = 0;
		}

		/// <summary>
		/// Returns the result of validation and of the base delete; whether the ledger account was
		/// also deleted does not affect the returned value.
		/// </summary>
		public override bool _Delete()
		{
			bool llOk = true;
			bool llDeleteAccount = false;
			string lcConfirmMessage;
			string lcCommentsHavingMoves = "";

			Cuenta loCuenta = null;

			// When validation fails the method returns false, and _Error_Message holds the reason
			// set by _ValidaDelete.
			if ((llOk = _ValidaDelete()))
			{
				//*****************************************************************************
				//* Borra la Cuenta contable asignada
				//*****************************************************************************
				if ((!string.IsNullOrWhiteSpace(_Cuenta)) && (!_VeDeCuentas))
				{
					loCuenta = new Cuenta(_Cuenta);
					loCuenta._VeDeClientProveidor = true;

					// When the ledger account's related banks table has more than one row, a
					// warning about other bank accounts is put in front of the question.
					lcConfirmMessage = string.Format("{0}¿Desea eliminar la cuenta contable asociada ({1})?",
						(loCuenta._DatosRelacionados._Bancos.Rows.Count > 1 ? "La cuenta contable está asociada a otras cuentas bancarias. " +
						Environment.NewLine + Environment.NewLine : ""), _Cuenta);

					// Answering No leaves llDeleteAccount false, so only the bank account is
					// deleted. On Yes, _ValidateDelete fills lcCommentsHavingMoves with the tables
					// that block the deletion.
					if (DialogResult.Yes == FUNCTIONS._MessageBox(lcConfirmMessage, "Atención", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question))
					{
						//**************************************************************************
						//* Incluye Cuentas en la validación de que se puede o no borrar
						//**************************************************************************
						llDeleteAccount = loCuenta._ValidateDelete(ref lcCommentsHavingMoves);

						//*********************************************************************
						//* Mensaje informativo que no se ha podido borrar la cuenta contable
						//*********************************************************************
						if (!llDeleteAccount)
						{
							// This only informs the user; the bank account deletion below still
							// goes ahead.
							FUNCTIONS._MessageBox(
								"La cuenta contable asociada tiene movimientos en las siguientes tablas:" +
								Environment.NewLine + Environment.NewLine + lcCommentsHavingMoves + Environment.NewLine +
								"No se puede borrar la cuenta.", "Atención", MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
						}
					}
				}
				//*****************************************************************************
				//* Continua con el borrado de los datos de la Cuenta bancaria
				//*****************************************************************************
				if (llOk)
				{
					// The ledger account is deleted only after the base delete succeeds, so a
					// failed bank account delete leaves the ledger account in place.
					llOk = base._Delete();
					//*****************************************************************************
					//* Borra la Cuenta contable asignada si aplica
					//*****************************************************************************
					if (llOk && llDeleteAccount)
					{
						// The return value is ignored, so llOk reflects only the bank account
						// deletion.
						loCuenta._Delete();
					}
				}
			}
			return llOk;
		}

		/// <summary>
		/// Runs the checks in order; the first one that fails sets _Error_Message and returns
		/// false.
		/// </summary>
		public bool _ValidaDelete()
		{
			// Doubles single quotes so the code can sit inside an SQL string literal; a null code
			// becomes empty.
			string lcCodigo = (_Codigo ?? "").Replace("'", "''");

			// A value above zero from remittances that use this account, in BANCO or BANCO_AB,
			// blocks deletion.
			if (Convert.ToInt32(DB.SQLValor("REMESA", "BANCO = '" + lcCodigo + "' OR BANCO_AB", _Codigo, "NUMERO", "GESTION")) > 0)
			{
				this._Error_Message = "La cuenta bancaria actual ha sido utilizada en remesas bancarias.";
				return false;
			}
			// The same check against payment remittances (REMESAPA).
			if (Convert.ToInt32(DB.SQLValor("REMESAPA", "BANCO = '" + lcCodigo + "' OR BANCO_AB", _Codigo, "NUMERO", "GESTION")) > 0)
			{
				this._Error_Message = "La cuenta bancaria actual ha sido utilizada en remesas bancarias de pago.";
				return false;
			}

			// A live bank-feeds connection blocks deletion only when bank feeds are installed.
			if (_lSageBankFeedsInstalado)
			{
				if (_SbfConnected)
				{
					this._Error_Message = "La cuenta bancaria actual está conectada a una cuenta bancaria real a través de '" +
						SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
					return false;
				}
			}

			//*********************************************************************
			//* Control: aunque el proceso no tenga conexión ni control de tesorería, debería impedir eliminar la cuenta bancaria si tiene movimientos
			//*********************************************************************
			if (!string.IsNullOrWhiteSpace(_Cuenta))
			{
				// Both counts come from GetNumberTransactionsDownloaded and differ only in the
				// first argument, the second being the reconciled ones. Example: 5 and 2 give "Se
				// han detectado 7 movimientos … de los cuales 2 están conciliados."
				var liCountMovements = GetNumberTransactionsDownloaded(false, false, false);
				var liCountMovementsReconciled = GetNumberTransactionsDownloaded(true, false, false);

				var liTotalMovements = liCountMovements + liCountMovementsReconciled;
				if (liTotalMovements > 0)
				{
					string lcCommentConciliation = "";
					if (liCountMovementsReconciled > 0)
					{
						lcCommentConciliation = " de los cuales " + liCountMovementsReconciled.ToString().Trim() + " están conciliados";
					}
					this._Error_Message = "Se han detectado " + liTotalMovements.ToString().Trim()
						+ " movimientos en esta cuenta bancaria en la empresa activa (o en otras empresas)"
						+ lcCommentConciliation + "."
						+ Environment.NewLine + Environment.NewLine +
						"Para poder eliminar la cuenta bancaria antes deberá eliminar los movimientos. " +
						"Para ello acceda a la pantalla de conciliación bancaria con la cuenta de tesorería '"
						+ _Cuenta + "' desde la empresa en la que se encuentran los movimientos.";
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Masks the last four characters unless the user's options or the print flags allow the
		/// full number. A null argument throws on Trim.
		/// </summary>
		public static string _OcultarCuentaBancaria(string tcCuenta)
		{
			tcCuenta = tcCuenta.Trim();

			bool hideCompleteBankAccount = true;
			// When printing an invoice, the full number is shown to a non-supervisor with option
			// "0090" or to the supervisor when the decrypted-print flag is set. Otherwise option
			// "0069" decides.
			if (_lImpresionFactura)
			{
				var supervisor = (Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) == "SUPERVISOR");
				if ((!supervisor && Usuario._This._Opcesp("0090")) || // Imprime factura y no tiene desencriptada en pantalla y puede desencriptar en la factura
					(supervisor && _lImprimirCuentaBancariaDesencriptada)) // Imprime factura, es el supervisor y tiene desencriptado en pantalla
				{
					hideCompleteBankAccount = false;
				}
			}
			else if (Usuario._This._Opcesp("0069"))  // Permitir ver cuentas bancarias en claro
				hideCompleteBankAccount = false;

			if (hideCompleteBankAccount)
			{
				// Example: "1234567890" (length 10) keeps its first 6 characters and becomes
				// "123456****". Strings of 4 characters or fewer are returned unmasked.
				var liInitSubString = tcCuenta.Length - 4;
				if (liInitSubString > 0)
				{
					tcCuenta = string.Format("{0}{1}", tcCuenta.Substring(0, liInitSubString), "****");
				}
			}
			return (tcCuenta);
		}

		/// <summary>
		/// Masks the account, then appends it to the IBAN prefix in space-separated groups of four,
		/// the last group being shorter if needed. Example: prefix "ES00" with "1234567890" gives
		/// "ES00 1234 56** **". An empty account returns an empty string without the prefix.
		/// </summary>
		public static string _FormateaCuentaBancaria(string tcIBan, string tcCuentaIBan)
		{
			int liCount = 0;
			string lcCuentaFormateada = "";

			if (!string.IsNullOrEmpty(tcCuentaIBan))
			{
				tcCuentaIBan = _OcultarCuentaBancaria(tcCuentaIBan);
				lcCuentaFormateada = tcIBan;
				while (liCount <= tcCuentaIBan.Length)
				{
					if ((liCount + 4) <= tcCuentaIBan.Length)
						lcCuentaFormateada += string.Format(" {0}", tcCuentaIBan.Substring(liCount, 4));
					else
						lcCuentaFormateada += string.Format(" {0}", tcCuentaIBan.Substring(liCount));

					liCount += 4;
				}
			}
			return (lcCuentaFormateada);
		}

		/// <summary>
		/// Sets the static invoice-printing flag only for the duration of the inner call and resets
		/// it to false afterwards.
		/// </summary>
		public static string _FormateaCuentaBancaria(string tcIBan, string tcCuentaIBan, bool tlImpresionFactura)
		{
			_lImpresionFactura = tlImpresionFactura;
			var lcCuentaIbanFormated = _FormateaCuentaBancaria(tcIBan, tcCuentaIBan);
			_lImpresionFactura = false;
			return (lcCuentaIbanFormated);
		}

		/// <summary>
		/// Sets the decrypted-print flag, then goes through the three-argument overload, so both
		/// flags are set while the number is masked.
		/// </summary>
		public static string _FormateaCuentaBancaria(string tcIBan, string tcCuentaIBan,
			bool tlImpresionFactura, bool tlDesencriptarCuentaBancaria)
		{
			_lImprimirCuentaBancariaDesencriptada = tlDesencriptarCuentaBancaria;
			var lcCuentaIbanFormated = _FormateaCuentaBancaria(tcIBan, tcCuentaIBan, tlImpresionFactura);
			_lImprimirCuentaBancariaDesencriptada = false;
			return (lcCuentaIbanFormated);
		}
		
		// El parámetro opcional 'tcSufijoMensaje' sirve para añadir contenido a continuación del párrafo final del mensaje.
		public bool _SolicitaCodigoSiError401(string tcMensajeError, bool tlLoad, string tcSufijoMensaje = "")
		{
			// The administrator email shown in the message is read from a new SageBankFeeds
			// instance.
			SageBankFeeds loBankFeeds = new SageBankFeeds();
			var lcEmailAdmin = loBankFeeds.EmailAdmin;
			// The blank-line separator is added only when an original message is given.
			tcMensajeError = tcMensajeError 
				+ (!string.IsNullOrWhiteSpace(tcMensajeError) ? Environment.NewLine + Environment.NewLine : "")
				+ "Si solicita un nuevo código, a continuación recibirá un correo electrónico en la dirección " 
				+ lcEmailAdmin + ". Deberá introducir este código recibido a continuación en el momento en el que se le solicite.";
			if (!string.IsNullOrWhiteSpace(tcSufijoMensaje))
			{
				tcMensajeError = tcMensajeError + Environment.NewLine + Environment.NewLine + tcSufijoMensaje;
			}
			tcMensajeError = tcMensajeError + Environment.NewLine + Environment.NewLine
				+ "¿Desea solicitar un nuevo código para reestablecer el servicio a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'?";

			// The default button is the second one (No).
			var llResult = FUNCTIONS._MessageBox(tcMensajeError,
				SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

			if (llResult == DialogResult.Yes)
			{
				// Cleared so that any error text present afterwards comes from
				// ManualSigningKeyRefresh.
				_Error_Message = "";

				if (!ManualSigningKeyRefresh())
				{
					// Errors from the renewal are shown only when _LinkForm is set; false is
					// returned either way.
					if (!string.IsNullOrWhiteSpace(_Error_Message) && _LinkForm)
					{
						FUNCTIONS._MessageBox(_Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
					}
					return false;
				}
				//*********************************************************************************
				//* Cuando el proceso de renovación funcione redescarga completo (si es procedente)
				//*********************************************************************************
				if (tlLoad)
				{
					// The reload happens before the success message is shown.
					this._Load();
				}
				//*********************************************************************************
				//* Cuando llega aquí, la operación de renovación se ha completado satisfactoriamente
				//*********************************************************************************
				if (_LinkForm)
				{
					FUNCTIONS._MessageBox("Proceso de obtención de nuevo código de acceso finalizado." + Environment.NewLine + Environment.NewLine
						+ "El servicio '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' ha sido reestablecido correctamente.",
						MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
				}
				return true;
			}
			else
			{
				// Declining also returns true, so a true result does not tell whether a renewal
				// took place.
				return true;
			}
		}
	}
}
