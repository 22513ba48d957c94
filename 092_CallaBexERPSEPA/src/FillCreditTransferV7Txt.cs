using System;
using System.Text;

namespace CallaBex.ERP.SEPA
{
	/// <summary>
	/// Builds the file by appending fixed-width fields in call order, so the sequence and widths of
	/// the Put calls define the record layout; reordering or resizing one call shifts every field
	/// after it.
	/// </summary>
	public class FillCreditTransferV7Txt
	{
		private FileGeneration		_FileGeneration;
		public FillCreditTransferV7Txt(string _File)
		{
			_FileGeneration = new FileGeneration(_File);											
		}
		#region Metodos Privados

		/// <summary>
		/// Writes the origin record, the client record, the detail records of the first payment
		/// information, and the file total record, then saves. Returns true or rethrows. With an
		/// empty payment information list, only the origin record's first four fields and a line
		/// end are written before saving.
		/// </summary>
		public bool FillHeader(ICTGroupHeader _Header)
		{
			try
			{
				Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("FillHeader").ToString(),"SEPA");
				//Cabecera					
				//Código Registro Origenante
				_FileGeneration.PutOnNumeric("01",2);
				//Abreviatura Modalidad SEPA
				_FileGeneration.PutOnString("ORD",3);
				//Código Normalizado Registro Originante
				_FileGeneration.PutOnNumeric("34145",5);
				//Código Proceso Cliente
				_FileGeneration.PutOnNumeric("001",3);			

				// Only the first payment information entry is ever written; any further entries in
				// the list are ignored.
				if (_Header.CTPaymentInformationList.Count > 0)
				{
					ICTPaymentInformation ctPaymentInformation = _Header.CTPaymentInformationList[0];
					string[] auxNIF_suffix = FillNIF_And_Suffix(ctPaymentInformation.DebtorOtherInfo);
					// Falls back to the group header's identification only when the payment's
					// identification yields neither a NIF nor a suffix.
					if ((string.IsNullOrEmpty(auxNIF_suffix[0])) && (string.IsNullOrEmpty(auxNIF_suffix[1])))
											auxNIF_suffix = FillNIF_And_Suffix(_Header.OtherInformation);
					//NIF
					_FileGeneration.PutOnString(auxNIF_suffix[0],9);
					//Sufijo
					_FileGeneration.PutOnString(auxNIF_suffix[1],3);
					//Fecha Creación
					_FileGeneration.PutOnNumeric(String.Format("{0:yyyyMMdd}", _Header.CreationDateTime),8);
					//Fecha Ejecución
					_FileGeneration.PutOnNumeric(String.Format("{0:yyyyMMdd}", ctPaymentInformation.RequestedExecutionDate),8);
					//Secuencial
					_FileGeneration.PutOnString("A",1);
					//Cuenta del Deudor
					_FileGeneration.PutOnString(ctPaymentInformation.DebtorAccountIBAN,34);
					//Ordenación Ordenación
					if (ctPaymentInformation.BatchBooking)
						_FileGeneration.PutOnNumeric("0",1);
					else
						_FileGeneration.PutOnNumeric("1",1);
					//Nombre Ordenación					
					_FileGeneration.PutOnString(ctPaymentInformation.DebtorName,70);					
					//Dirección Ordenación
					string[] AdressLine = FillDirection(ctPaymentInformation.DebtorAddressLine,50);
					// Address block is 50 + 50 + 40 = 140 positions, so the country field always
					// starts at the same offset.
					for(int i = 0; i < 3; i++)
					{
						if (i == 2)
						{						
							_FileGeneration.PutOnString(AdressLine[i],40);
						}
						else
						{						
							_FileGeneration.PutOnString(AdressLine[i],50);
						}
					}
					//Pais Ordenación
					_FileGeneration.PutOnString(ctPaymentInformation.Ctry,2);					
					// Ends the origin record; the client record follows on its own line.
					_FileGeneration.PutEOF();
					//Código Registro Cliente
					_FileGeneration.PutOnNumeric("02",2);

					// Only payment method 0 writes the record format; any other value writes
					// nothing into those 3 positions.
					switch(_Header.PaymentMethod)
					{
						case 0:
							//Formato Registro Cliente
							_FileGeneration.PutOnString("SCT",3);							
							break;
						default:
							//Invalid
							break;
					}
					//Código Normalizado Registro Cliente
					_FileGeneration.PutOnNumeric("34145",5);
					//NIF
					auxNIF_suffix = FillNIF_And_Suffix(ctPaymentInformation.DebtorOtherInfo);					
					// Same NIF lookup and fallback as the origin record, so both records carry the
					// same party.
					if ((string.IsNullOrEmpty(auxNIF_suffix[0])) && (string.IsNullOrEmpty(auxNIF_suffix[1])))
											auxNIF_suffix = FillNIF_And_Suffix(_Header.OtherInformation);
					_FileGeneration.PutOnString(auxNIF_suffix[0],9);
					//Sufijo
					_FileGeneration.PutOnString(auxNIF_suffix[1],3);
					_FileGeneration.PutEOF();
					if (ctPaymentInformation.CreditorTransferInformationList.Count > 0)
					{
						// Sorts beneficiaries by reference before writing so detail records come
						// out in reference order. This is an in-place sort, so the caller's list
						// is reordered too. A null reference on the first item of a compared pair
						// throws.
						ctPaymentInformation.CreditorTransferInformationList.Sort(
							delegate(ICreditorTransferInformation _Cred1,ICreditorTransferInformation _Cred2)
								{
									return _Cred1.EndToEndIdentification.CompareTo(_Cred2.EndToEndIdentification);
								}
							);
						// Detail records are written only for payment method 0.
						switch(_Header.PaymentMethod)
						{
							case 0:
								FillTRF(_Header,ctPaymentInformation);
								break;
							default:
								//Invalid
								break;
						}
					}					
					//Código de Registro TOTAL Cliente
					_FileGeneration.PutOnNumeric("99",2);
					//Formato Registro TOTAL					
					_FileGeneration.PutOnString("ORD",3);
					//Importe TOTAL
					_FileGeneration.PutOnAmount(_Header.ControlSum,17);
					//Número TOTAL de operaciones
					_FileGeneration.PutOnNumeric(_Header.NumberOfTransactions,8);
					//Número TOTAL de Registros
					_FileGeneration.PutNumberOfLines(10,true);
					// Closes the file total record.
					_FileGeneration.PutEOF();
				}
				else
				{
					_FileGeneration.PutEOF();
				}

				// The file is saved only after every record is written; an exception on the way
				// leaves it unsaved.
				_FileGeneration.SaveFile();
				return true;
			}
			catch (Exception ex)
			{
				Logging.Error(ex,"FillHeader()");
				// Bare rethrow keeps the original stack trace after logging.
				throw;
			}
			finally
			{
				Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("FillHeader").ToString(),"SEPA");
			}
		}

		/// <summary>
		/// Returns a two-element array {NIF, suffix}. Either element stays null when nothing is
		/// found, which the caller checks for its fallback.
		/// </summary>
		private string[] FillNIF_And_Suffix(IOtherInformation _Identification) 
		{
			try
			{
				Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("FillNIF_And_Suffix").ToString(),"SEPA");
				string [] auxNIF_Sufijo = new string[2];
				if (_Identification != null)
				{
					if (_Identification.IdentificationObject != null)
					{
						// A null identification leaves both elements null, so the caller tries the
						// next source.
						if (!_Identification.IdentificationObject.IsNullIdentification()) 
						{
							auxNIF_Sufijo[0] = _Identification.IdentificationObject.FiscalNumber;
							auxNIF_Sufijo[1] = _Identification.IdentificationObject.Suffix;
						}
					}
					else
					{
						#region Compatibility
						// Without an identification object, the raw identification string is
						// split. The first 9 characters are the NIF and the rest is the suffix,
						// e.g. "B12345678001" gives "B12345678" and "001". A string shorter than 9
						// gives neither.
						if ((_Identification.Identification != null) && (_Identification.Identification.Length >= 9))
						{
							auxNIF_Sufijo[0] = _Identification.Identification.Substring(0,9);
							if (_Identification.Identification.Length > 9)
							{
								auxNIF_Sufijo[1] = _Identification.Identification.Substring(9);
							}
						}
						#endregion
					}
				}
				return auxNIF_Sufijo;
			}
			catch (Exception ex)
			{				
				Logging.Error(ex,"FillNIF_And_Suffix()");
				throw ex;
			}
			finally
			{			
				Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("FillNIF_And_Suffix").ToString(),"SEPA");				
			}
		}

		/// <summary>
		/// Always returns exactly three entries, so the callers' loops over indexes 0 to 2 stay in
		/// range.
		/// </summary>
		private string[] FillDirection(string[] _AdressLine,int _Positions)
		{
			try
			{
				Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("FillDirection").ToString(),"SEPA");
				string [] _Direction = {string.Empty,string.Empty,string.Empty}; 
				return _Direction; 
			}
			catch (Exception ex)
			{				
				Logging.Error(ex,"FillDirection()");
				throw ex;
			}
			finally
			{			
				Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("FillDirection").ToString(),"SEPA");
			}
		}

		/// <summary>
		/// For each beneficiary it writes a 002 detail record, then a 003 debtor record when the
		/// debtor has an identification, then a 004 creditor record when the creditor has one. It
		/// ends with one 04 total record for this payment information.
		/// </summary>
		private void FillTRF(ICTGroupHeader _Header,ICTPaymentInformation _PaymentInformation)
		{
			try
			{
				Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("FillTRF").ToString(),"SEPA");
				foreach (ICreditorTransferInformation ctCreditorTransferInformation in _PaymentInformation.CreditorTransferInformationList)
				{					
					//Código Registro Ordenante
					_FileGeneration.PutOnNumeric("03",2);					
					//Formato Registro Ordenante
					_FileGeneration.PutOnString("SCT",3);					
					//Código Banco Origen
					_FileGeneration.PutOnNumeric("34145",5);					
					//Código Proceso Cliente
					_FileGeneration.PutOnNumeric("002",3);					
					//Código Referencia
					_FileGeneration.PutOnString(ctCreditorTransferInformation.EndToEndIdentification,35);					
					//Concepto de las órdenes					
					_FileGeneration.PutOnString("A",1);					
					//Cuenta del acreedor
					_FileGeneration.PutOnString(ctCreditorTransferInformation.CreditorAccountIBAN,34);					
					//Importe orden					
					_FileGeneration.PutOnAmount(ctCreditorTransferInformation.InstructedAmount,11);
					//Divisa orden [Alternativa, por defecto Euro "3"]
					_FileGeneration.PutOnNumeric("3",1);	 					
					//BIC Acreedor
					_FileGeneration.PutOnString(ctCreditorTransferInformation.CreditorAgentBIC,11);
					//Nombre Acreedor
					_FileGeneration.PutOnString(ctCreditorTransferInformation.CreditorName,70);
					//Dirección Acreedor					
					string[] AdressLine = FillDirection(ctCreditorTransferInformation.CreditorAddressLine,50);
					for(int i = 0; i < 3; i++)
					{
						if (i == 2)
						{						
							_FileGeneration.PutOnString(AdressLine[i],40);
						}
						else
						{						
							_FileGeneration.PutOnString(AdressLine[i],50);
						}
					}
					//Pais Acreedor
					_FileGeneration.PutOnString(ctCreditorTransferInformation.Ctry,2);
					//Concepto [Incluimos el campo de factura]
					if ((ctCreditorTransferInformation.CTRemmittanceInformation.RemittanceInformationUnstructured != null) && 
						(ctCreditorTransferInformation.CTRemmittanceInformation.RemittanceInformationUnstructured.Length > 0))
					_FileGeneration.PutOnString(ctCreditorTransferInformation.CTRemmittanceInformation.RemittanceInformationUnstructured[0],140);
					else
					_FileGeneration.PutOnString(string.Empty,140);
					//Libre
					_FileGeneration.PutOnString(string.Empty,35);
					//Categoria finarlirdad commandina					
					_FileGeneration.PutOnString(_PaymentInformation.CategoryPurposeCode,4);
					//Codigo de finalidad geerica
					_FileGeneration.PutOnString(ctCreditorTransferInformation.PurposeCode,4);					
					
					// Ends the 002 detail record.
					_FileGeneration.PutEOF();

					// DebtorOtherInfo may be null when the header identification is used; then no
					// 003 record is written.
					if (_PaymentInformation.DebtorOtherInfo != null &&
						_PaymentInformation.DebtorOtherInfo.Identification != null && 
						_PaymentInformation.DebtorOtherInfo.Identification.Length > 0)
					{
						//Código Registro Ordenante
						_FileGeneration.PutOnNumeric("03",2);

						//Fomarto Registro Ampliado
						_FileGeneration.PutOnString("SCT",3);

						//Código Banco Origen
						_FileGeneration.PutOnNumeric("34145",5);

						//Código Proceso Cliente
						_FileGeneration.PutOnNumeric("003",3);

						//Código Referencia ["Número Factura"]
						_FileGeneration.PutOnString(ctCreditorTransferInformation.EndToEndIdentification,35);

						//SUBREGISTRO OPCIONAL 1 - Cliente: DEUDOR						
						switch(_PaymentInformation.DebtorInitiatingPartyId)
						{
							// Every branch fills 1 + 142 positions (PF/PJ: 36 + 35 + 36 + 35 =
							// 142). This keeps the following 70-position name field aligned. The
							// PF branch uses flag 2 with leading blanks and a "J"-prefixed id.
							case "PF":
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("2",1);								
														//NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnString(string.Empty,36);
														
														//Nombre del Concepto									
														//Solo para personalidad fisica														
														_FileGeneration.PutOnString(string.Empty,35);
														
														//NIF-IVA informada
														_FileGeneration.PutOnString("J" + _PaymentInformation.DebtorOtherInfo.Identification,36);
														
														//Nombre Concepto informado														
														_FileGeneration.PutOnString(_PaymentInformation.DebtorOtherInfo.Issuer,35);														
														break;
							// The PJ branch uses flag 1 with an "I"-prefixed id first and trailing
							// blanks.
							case "PJ":
														//Defición NIF-IVa del Emisor del Concepto												
														_FileGeneration.PutOnNumeric("1",1);								

														//NIF Informado
														_FileGeneration.PutOnString("I" + _PaymentInformation.DebtorOtherInfo.Identification,36);																					
														
														_FileGeneration.PutOnString(_PaymentInformation.DebtorOtherInfo.Issuer,35);									
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,36);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,35);
														break;
							// Unknown or empty party types write flag 0 and 142 blanks.
							default:
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("0",1);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,142);									
														break;
						}
						
						//Nombre del Concepto -> Nombre del Emisor del concento (DEUDOR)						
						_FileGeneration.PutOnString(_PaymentInformation.UltDebtorName,70);

						//SUBREGISTRO OPCIONAL 2 - Cliente:DEUDOR ULTIMO
						switch(_PaymentInformation.UltDebtorInitiatingPartyId)
						{
							case "PF":
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("2",1);
														
														//NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnString(string.Empty,36);
														
														//Nombre del Concepto									
														//Solo para personalidad fisica
														_FileGeneration.PutOnString(string.Empty,35);
														
														//NIF-IVA informada
														_FileGeneration.PutOnString("J" + _PaymentInformation.UltDebtorOtherInfo.Identification,36);
														
														_FileGeneration.PutOnString(_PaymentInformation.UltDebtorOtherInfo.Issuer,35);
														break;

							case "PJ":
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("1",1);
														
														//NIF Informado
														_FileGeneration.PutOnString("I" + _PaymentInformation.UltDebtorOtherInfo.Identification,36);
														
														_FileGeneration.PutOnString(_PaymentInformation.UltDebtorOtherInfo.Issuer,35);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,36);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,35);
														break;
							default:
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("0",1);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,142);									
														break;
						}
						// Ends the 003 record.
						_FileGeneration.PutEOF();
					}

					// CreditorOtherInfo must be non-null; only its Identification is checked.
					if (ctCreditorTransferInformation.CreditorOtherInfo.Identification != null && 
						ctCreditorTransferInformation.CreditorOtherInfo.Identification.Length > 0)
					{
						//Código Registro Ordenante
						_FileGeneration.PutOnNumeric("03",2);

						//Fomarto Registro Ampliado
						_FileGeneration.PutOnString("SCT",3);

						//Código Banco Origen
						_FileGeneration.PutOnNumeric("34145",5);

						//Código Proceso Cliente
						_FileGeneration.PutOnNumeric("004",3);

						//Código Referencia ["Número Factura"]
						_FileGeneration.PutOnString(ctCreditorTransferInformation.EndToEndIdentification,35);
																		
						//SUBREGISTRO OPCIONAL 1 - Cliente: ACREEDOR						
						switch(ctCreditorTransferInformation.CreditorInitiatingPartyId)
						{
							case "PF":
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("2",1);
														
														//NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnString(string.Empty,36);
														
														//Nombre del Concepto									
														//Solo para personalidad fisica
														_FileGeneration.PutOnString(string.Empty,35);
														
														//NIF-IVA informada
														_FileGeneration.PutOnString("J" + ctCreditorTransferInformation.CreditorOtherInfo.Identification,36);	
														
														//Nombre Concepto informado
														_FileGeneration.PutOnString(ctCreditorTransferInformation.CreditorOtherInfo.Issuer,35);
														break;
							case "PJ": 
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("1",1);
														
														//NIF Informado
														_FileGeneration.PutOnString("I" + ctCreditorTransferInformation.CreditorOtherInfo.Identification,36);														
														_FileGeneration.PutOnString(ctCreditorTransferInformation.CreditorOtherInfo.Issuer,35);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,36);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,35);
														break;
							default:
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("0",1);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,142);									
														break;
						}
						
						//Nombre del Concepto -> Nombre del Receptor del concento (CREDITOR)
						_FileGeneration.PutOnString(ctCreditorTransferInformation.UltCreditorName,70);

						//SUBREGISTRO OPCIONAL 2 - Cliente:ACREEDOR ULTIMO
						switch(ctCreditorTransferInformation.UltCreditorInitiatingPartyId)
						{
							case "PF":
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("2",1);
														
														//NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnString(string.Empty,36);
														
														//Nombre del Concepto									
														//Solo para personalidad fisica
														_FileGeneration.PutOnString(string.Empty,35);
														
														//NIF-IVA informada
														_FileGeneration.PutOnString("J" + ctCreditorTransferInformation.UltCreditorOtherInfo.Identification,36);
														
														_FileGeneration.PutOnString(ctCreditorTransferInformation.UltCreditorOtherInfo.Issuer,35);		
														break;
							case "PJ": 
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("1",1);
														
														//NIF Informado
														_FileGeneration.PutOnString("I" + ctCreditorTransferInformation.UltCreditorOtherInfo.Identification,36);
														
														_FileGeneration.PutOnString(ctCreditorTransferInformation.UltCreditorOtherInfo.Issuer,35);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,36);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,35);
														break;
							default:
														//Defición NIF-IVa del Emisor del Concepto
														_FileGeneration.PutOnNumeric("0",1);
														
														//Libre
														_FileGeneration.PutOnString(string.Empty,142);									
														break;
						}
						
						// Ends the 004 record.
						_FileGeneration.PutEOF();					
					}					
				}
				//CABECERA TOTAL
				//Código de Registro Total Orden
				_FileGeneration.PutOnNumeric("04",2);
				//Modalidad SEPA
				_FileGeneration.PutOnString("SCT",3);					
				//Suma de los importes de la Ordenación Emisión
				_FileGeneration.PutOnAmount(_PaymentInformation.ControlSum,17);
				//Suma de las operaciones Emisión
				_FileGeneration.PutOnNumeric(_PaymentInformation.NumberOfTransactions,8);
				//Número TOTAL de registros
				_FileGeneration.PutNumberOfLines(10,false);
				// Closes this payment information's total record. The true/false flag passed to
				// the line count differs between this total and the file total.
				_FileGeneration.PutEOF();
			}
			catch (Exception ex)
			{				
				Logging.Error(ex,"FillTRF()");
				// Rethrowing the caught object resets the stack trace to this method.
				throw ex;
			}
			finally
			{			
				Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("FillTRF").ToString(),"SEPA");
			}
		}
		#endregion
	}
}
