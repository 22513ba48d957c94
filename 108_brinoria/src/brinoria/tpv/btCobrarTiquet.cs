/*
 * Charges a point-of-sale ticket from a toolbar button that works on a document object held as
 * `dynamic`. A click runs `_CobrarTiquet(true)`, and if it returns true it starts a new sales
 * document through the form's `btDocNuevoVentas` button. `_CobrarTiquet` saves the document,
 * checks whether it can be charged, and runs the add-on hook before the charge and again after it.
 * It then takes one of three routes: delivery notes go to the `IMP_ALB` form, touch terminals to
 * `TACT_COB` and other terminals to `TICKET`. Each route reads back a result and sets the
 * `_Factura`, `_Aparcado` and save state of the document.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.netvfp;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.tpv
{
	public class btCobrarTiquet : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
	{
		public object _Documento { get => _oDocumento; set => _oDocumento = value; }

		/// <summary>
		/// Text box for the document number; the touch path writes to it in the accept and park
		/// cases, so it must be assigned before those run.
		/// </summary>
		public brinoria.docsven.UserControls.txtNumDocVen _txtNumero;

		#region Propiedades
		/// <summary>
		/// Because the field is `dynamic`, every member used below is bound at run time, and a
		/// document object lacking one fails only when that call is reached.
		/// </summary>
		private dynamic _oDocumento;
		#endregion Propiedades

		/// <summary>
		/// cunstructor para inicializar los campos del botón
		/// </summary>
		public btCobrarTiquet()
		{
			// The resource image is scaled to 32x32 before it is used as the button icon.
			Bitmap _img1 = new Bitmap(brinoria.images.Properties.Resources.TPV_CobrosTIC_48x48, new Size(32, 32));
			this.Image = _img1;
			this.Click += new System.EventHandler(this.btCobrarTiquet_Click);
		}

		/// <summary>
		/// Cobra el tiquet y, si se ha cobrado, lanza la acción del botón de documento nuevo.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btCobrarTiquet_Click(object sender, System.EventArgs e)
		{
			// A true result also covers an empty document and one already charged, so those cases
			// start a new document as well.
			if (_CobrarTiquet(true))
			{
				Form myForm = this.FindForm();
				if (myForm != null)
				{
					// The search is recursive by control name, and the first match is cast to
					// `btDocNuevoVentas`, so a control with that name must be of that type.
					var ctrls = myForm.Controls.Find("btDocNuevoVentas", true);
					if (ctrls.Length > 0)
					{
						var argsDoc = new System.EventArgs();
						((brinoria.botones.btDocNuevoVentas)ctrls[0])._Ejecutar_Accion_BtNuevo_Click(false);
					}
				}
			}
		}

		/// <summary>
		/// Ejecuta la funcionalidad del la logica del botón cobrar tiquet, transpasado del programa VFP
		/// </summary>
		/// <param name="tbVeDelClick">Si el parámetro es TRUE, ese método lo ha lanzado el Click del
		///                            botón. FALSE, no lo ha disparado ningún evento.</param>
		public bool _CobrarTiquet(bool tbVeDelClick=false)
		{
			// Starts as true, but the Before add-on result replaces it, and only the touch cancel
			// case or a non-touch "C" result clears it afterwards.
			bool lbNo_sigo = true;

			// An empty document counts as done: it returns true without saving and without calling
			// any add-on.
			if (_oDocumento._Documento_Vacio())
			{
				return true;
			}

			// Saves first so the checks and lookups below work on stored data.
			_oDocumento._Save();

			#region _Comprobaciones
			// El documento ya está cobrado?
			if (!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura)) 
			{
				// The message appears only when the button started the call; either way the result
				// is true.
				if (tbVeDelClick)
				{
					_oDocumento._MessageBox("El documento está marcado como cobrado." + Environment.NewLine + "No se puede cobrar este documento otra vez.",
											MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
				return true;
			}
			else
			{
				// Es de sólo lectura?
				if (_oDocumento._Solo_Lectura) 
				{
					_oDocumento._MessageBox("El documento es de sólo lectura." + Environment.NewLine + "Ahora mismo no se puede realizar ninguna operación.",
											MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return false;
				}
				else
				{
					// Esta marcado como no facturable?
					if (!_oDocumento._Cabecera._Facturable) 
					{
						_oDocumento._MessageBox("No se puede cobrar un ticket marcado como no facturable.", 
						                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
						return false;
					}
					else
					{
						if (!_oDocumento._Es_Valido())
						{
							return false;
						}
					}
				}
			}
			#endregion _Comprobaciones

			// If the Before add-on returns false, no charge takes place and the After add-on is
			// skipped, so the method returns false.
			lbNo_sigo = _oDocumento._AddonsCobrarTiquet(brinoria.interficies.TipoExecute.Before);

			if (lbNo_sigo)
			{
				string cEmpresa = _oDocumento._Empresa;
				string cNumero = _oDocumento._Numero;
				string cMoneda = EW_GLOBAL._GetVariable("wc_moneda").ToString().Trim();
				string cLetra = _oDocumento._Letra;
				string cCodCliente = _oDocumento._Cabecera._Cliente;
				string cDivisa = _oDocumento._Cabecera._Divisa;
				string cOperario = _oDocumento._Cabecera._Operario;
				// Month and day are not zero-padded, so the length of this mark changes with the
				// date.
				string cFactura = "T" +
					System.DateTime.Today.Year.ToString() +
					System.DateTime.Today.Month.ToString() +
					System.DateTime.Today.Day.ToString();
				string cAnyo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
				decimal lnTotalDocumento = _oDocumento._Pie._TotalDocumento;

				// Any document type other than 1 goes through the delivery-note route and always
				// returns from inside this block.
				if (_oDocumento._Cabecera._Tipo_Doc != 1)
				{
					if (_oDocumento._Cabecera._Tipo_Doc == 2)
					{
						// Answering Yes leaves a type 2 document on credit and returns true
						// without printing or invoicing.
						DialogResult llRespuesta = _oDocumento._MessageBox("¿Desea dejar el albarán de venta a crédito?",
						                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);
						if (llRespuesta == DialogResult.Yes)
						{
							return true;
						}
					}

					object[] arrImpAlb = { "", cNumero + cLetra, cMoneda, cCodCliente, true };
					// The print form is opened and then released, and the invoice number it may
					// have written is read back from `C_ALBVEN`.
					brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("IMP_ALB", arrImpAlb);
					brinoria.netvfp.NETVFP._Obtener_Valor_VFP("fIMP_ALB.RELEASE()", null);

					// The key is the concatenation of company, number and letter, matching the
					// `EMPRESA+NUMERO+LETRA` expression.
					string cFacturaAlb = DB.SQLValor("C_ALBVEN", "EMPRESA+NUMERO+LETRA", cEmpresa + cNumero + cLetra, "FACTURA", "GESTION").ToString();
					if (!string.IsNullOrWhiteSpace(cFacturaAlb))
					{
						_oDocumento._Cabecera._Factura = cFacturaAlb;
						_oDocumento._Save();

						if (_oDocumento._LinkForm)
						{
							_oDocumento._Refrescar_Form();
						}
					}
					return true;
				}

				// When deliveries equal the total exactly, the user is asked whether to mark the
				// ticket as charged. For example, with a total of 25.00, deliveries of 25.00
				// prompt the question and deliveries of 10.00 do not. A total of 0 with no
				// deliveries gets its own message.
				if (string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
				{
					decimal lnTotalEntregas = _oDocumento._TotalEntregas();
					if (lnTotalDocumento == lnTotalEntregas)
					{
						if (lnTotalDocumento != 0)
						{
							DialogResult llRespuesta = _oDocumento._MessageBox("Hay entregas por el total del documento." + Environment.NewLine + "¿Desea marcar el documento como cobrado?",
							                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
							if (llRespuesta == DialogResult.Yes)
							{
								_oDocumento._Cabecera._Factura = cFactura;
							}
						}
						else
						{
							DialogResult llRespuesta = _oDocumento._MessageBox("El importe del documento es 0." + Environment.NewLine + "¿Desea marcar el documento como cobrado?",
							                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
							if (llRespuesta == DialogResult.Yes)
							{
								_oDocumento._Cabecera._Factura = cFactura;
							}
						}
					}
				}

				if (!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
				{
					DataTable dtCobrosOut = new DataTable();
					_oDocumento._TotalCobros(ref dtCobrosOut);
					// If any payment row has a nonzero `Arqueo`, the payment is already in a cash
					// count; the method only offers to print and returns true.
					if (dtCobrosOut.Rows.Count > 0 && dtCobrosOut.Select("Arqueo!=0").Length > 0)
					{
						DialogResult rslt = _oDocumento._MessageBox("El cobro del ticket ya está arqueado. ¿Desea imprimir el ticket?",
						                       MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
						if (rslt == DialogResult.Yes)
						{
							_oDocumento._DocPrint._Print();
						}
						return true;
					}
				}
			
				#region _Cobrar_Ticket
				if (_Tactil)
				{
					bool lbPerdida_De_contacto = true;
					// _Form_Parametros_VFP
					object[] arrVFP_param = { cNumero, cLetra, cOperario, lnTotalDocumento, lbPerdida_De_contacto };
					brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("TACT_COB", arrVFP_param);
					// _Formulario_VFP
					if (String.IsNullOrWhiteSpace(brinoria.netvfp.NETVFP._Obtener_Valor_VFP("fTACT_COB.Caption", null)))
					{
						#region _No Salvar
						return false;
						#endregion _No Salvar
					}

					// Grp Respuesta
					string grp = brinoria.netvfp.NETVFP._Obtener_Valor_VFP("fTACT_COB.TIPO", null);

					string cSeparator = Convert.ToString(EW_GLOBAL._GetVariable("wc_separator"));
					string cPoint = Convert.ToString(EW_GLOBAL._GetVariable("wc_point"));
					// Swaps the configured separator for the configured point before parsing, so a
					// result such as "2,0" becomes "2.0". `Convert.ToInt16` then rounds the
					// decimal to a whole option number.
					string gru = grp.Replace(cSeparator, cPoint);

					int gr = 0;
					gr = Convert.ToInt16(Convert.ToDecimal(gru));

					// Credit (4), note (5) and any unlisted value change nothing, and `lbNo_sigo`
					// keeps the Before add-on result.
					switch (gr)
					{
						case 1: // ACEPTAR
							#region _Aceptar
							// Accepting clears the parked flag and stamps the date mark before
							// saving. The payments form is then opened, and a new document is
							// started with automatic numbering.
							_oDocumento._Cabecera._Aparcado = false;
							_oDocumento._Cabecera._Factura = cFactura;
							_oDocumento._Save();

							object[] arrLaunchCobros = { 4, cLetra, cNumero, false };
							brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("FRMFUNSNET", arrLaunchCobros);

							_oDocumento._New(cEmpresa);
							_txtNumero._ReadOnly = false;
							_txtNumero._Numero_Automatico();
							break;
							#endregion _Aceptar

						case 2: // APARCAR
							#region _Aparcar
							// Parking is refused when the `wl_noaparcar` setting is true; the
							// method then returns false.
							if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_noaparcar")))
							{
								_oDocumento._Cabecera._Aparcado = true;
								_oDocumento._Save();
								_oDocumento._New(cEmpresa);
								_txtNumero._ReadOnly = false;
								_txtNumero._Numero_Automatico();
							}
							else
							{
								_oDocumento._MessageBox("Según su configuración, no se pueden aparcar tickets.",
								                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
								return false;
							}
							break;
							#endregion _Aparcar

						case 3: // CANCELAR
							#region _Cancelar
							lbNo_sigo = false;
							break;
							#endregion _Cancelar

						case 4: // CREDITO
						case 5: // NOTA
							#region _Nota ó Credito
							break;
							#endregion _Nota ó Credito
					}

					// The touch form is released after every handled option, except when parking
					// is refused.
					brinoria.netvfp.NETVFP._Obtener_Valor_VFP("fTACT_COB.RELEASE()", null);
				}
				else
				{
					// The `TICKET` form returns a text code. A value starting with "T" means a
					// total or partial charge, and "TI" also opens the unpaid-payments form. "P"
					// parks the ticket, "E" may print it, "C" cancels and "N" continues.
					object[] arrVFP_param = { cNumero + cLetra, cDivisa, lnTotalDocumento, 1, cOperario, false };
					string gr = brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("TICKET", arrVFP_param);

					if (!String.IsNullOrWhiteSpace(gr))
					{
						if (gr.Substring(0, 1) == "T") // Total o parcial?
						{
							if (gr.Length > 1)
							{
								if ((gr.Substring(1, 1) == "I")) // Impagos?
								{
									object[] arrLaunchCobros = { 4, cLetra, cNumero, false };
									brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("FRMFUNSNET", arrLaunchCobros);
								}
							}

							#region _Imputar_Entrega_Total
							DataTable dtCobros = new DataTable();
							_oDocumento._TotalCobros(ref dtCobros);

							DataTable dtEntregas1 = new DataTable();
							decimal totalEntrega = _oDocumento._TotalEntregas(ref dtEntregas1); // Entregas a cuenta cobradas
							// With no payment rows and deliveries different from the total,
							// `_Factura` is set to ten spaces. Those count as blank, so the ticket
							// stays uncharged and nothing is saved here.
							if ((dtCobros.Rows.Count == 0) && (lnTotalDocumento != totalEntrega))
							{
								_oDocumento._Cabecera._Factura = new String(' ', 10);
							}
							else
							{
								if (string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
								{
									_oDocumento._Cabecera._Factura = cFactura;
									_oDocumento._Save();
								}
							}
							#endregion _Imputar_Entrega_Total
						}
					
						if (gr == "P")
						{
							#region _Aparcar
							_oDocumento._Cabecera._Aparcado = true;
							_oDocumento._Save();
							return true;
							#endregion _Aparcar
						}

						// An "E" result prints only when the company's `CONFTPV` record has
						// `IMPTICENT` set.
						if (gr == "E" && Convert.ToBoolean(DB.SQLValor("CONFTPV", "EMPRESA", cEmpresa, "IMPTICENT", "TPV")))
						{
							_oDocumento._DocPrint._Print();
						}
					
						if (gr == "C")
						{
							lbNo_sigo = false;
						}

						if (gr == "N")
						{
							lbNo_sigo = true;
						}

						// Any result other than "C" or "P" takes a parked ticket out of the parked
						// state, resets its parked amount and saves it.
						if ((gr != "C") && (gr != "P") && (_oDocumento._Cabecera._Aparcado))
						{
							_oDocumento._Cabecera._Aparcado = false;
							_oDocumento._Cabecera._ImpAparcad = 0;
							_oDocumento._Save();
						}
					}
				}
				#endregion _Cobrar_Ticket
			}

			// The After add-on runs only when nothing has stopped the process, and its result
			// becomes the return value.
			if (lbNo_sigo)
			{
				lbNo_sigo = _oDocumento._AddonsCobrarTiquet(brinoria.interficies.TipoExecute.After);
			}

			return lbNo_sigo;
		}
	}
}
