/*
 * Validates and loads the invoice typed into the number box when focus leaves it. The series and
 * number are first normalised to a fixed padded form and checked against the accounting format.
 * When validation is on, access to the invoice is checked and it must exist. If there is a linked
 * document other than a payment forecast, one of two things happens. For non-invoice types, the
 * invoice's delivery notes are looked up and one is loaded into _Documento. For invoice types, the
 * invoice itself is loaded into _oDocumento, with the Leave and Validated handlers detached during
 * the load.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using brinoria.db;
using brinoria.cliente;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.objetos;
using brinoria.interficies;
namespace brinoria.docsven.UserControls
{
	public partial class txtFacturaDoc : System.Windows.Forms.UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
	{
		#region ValidateFactura
		protected virtual void Evento_txtFacturaDocNum_Leave(object sender, EventArgs e)
		{
			Boolean llOk = false;
			String lcSerie = String.Empty;
			String lcNumero = String.Empty;
			// A read-only box skips all validation and loading.
			if (txtFacturaDocNum.ReadOnly) return;

			
			if (!_llSerFact)
			{
				if (_Documento is obveVanFRA)
					lcSerie = "";
				else lcSerie = _cLetraDefecto;
				
				// Without series invoices the number is right-aligned to width 10, so "123"
				// becomes seven spaces plus "123".
				lcNumero = _Numero.Trim().PadLeft(10);
			}
			else
			{
				// An empty series is stored as two spaces.
				lcSerie =
					(String.IsNullOrWhiteSpace(_Letra)) ? "  " : _Letra;
					
				// With series invoices the number is right-aligned to width 8, so "123" becomes
				// five spaces plus "123".
				lcNumero = _Numero.Trim().PadLeft(8);
			}

			// On a format failure the accounting error text is shown and the number is cleared
			// before any lookup.
			if (!CONTABILIDAD._ComprobarFormatoFacturaVenta(_lcEmpresa, lcSerie, lcNumero, false, _llSerFact))
			{
				FUNCTIONS._MessageBox(CONTABILIDAD._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
				this._Numero = "";
				return;
			}
			
			// The access and existence check runs only with validation enabled, a number present
			// and series invoicing active.
			if (_lValidar_Valores
				&& !String.IsNullOrWhiteSpace(lcNumero)
				&& _llSerFact)
			{

				obveVanFRA oFactura = new obveVanFRA();
				String EmpeActual = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

				llOk = oFactura._HaveDocAccess(EmpeActual, lcNumero, (_llSerFact) ? lcSerie : "  ");

				if (llOk)
				{
					oFactura._Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
					oFactura._Letra = lcSerie;
					oFactura._Numero = lcNumero;
					if (!oFactura._Load())
					{						
						FUNCTIONS._MessageBox("La factura entrada no existe", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
						this._Numero = "";
						return;
					}					
				}
				else
				{
					FUNCTIONS._MessageBox("No puede acceder al documento debido a que no tiene acceso de visibilidad sobre el cliente del mismo.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
					this._Numero = "";
					return;
				}
			}  
			
			// Payment forecasts and an empty number skip loading; the padded series and number are
			// just written back.
			if ((!String.IsNullOrWhiteSpace(_Numero)) && (_oDocumento != null)
				&& !(_oDocumento is PrevisionCobro))
			{
				if(_oDocumento._HaveDocAccess(EW_GLOBAL._GetVariable("wc_empresa").ToString(), lcNumero, lcSerie))
				{
					System.Data.DataTable lodtt = new System.Data.DataTable();
					System.Data.DataRow lodrFactura = null;

					// For non-invoice document types, the number names an invoice whose delivery
					// notes are fetched.
					if ((_oDocumento._TipoDocumento != eTipoDocumento.FacturaVenta)
						&& _oDocumento._TipoDocumento != eTipoDocumento.Factura)

					{
						lodtt = (System.Data.DataTable)_oDocumento._Albaranes_Factura(lcNumero, lcSerie);

						// A null result resets the series to the default and clears the number
						// without a message.
						if (lodtt == null)
						{
							_Letra = _cLetraDefecto;
							_Numero = "";
							return;
						}

						// No rows gives a warning, exactly one row is loaded directly, and several
						// rows open a selection dialog.
						switch (lodtt.Rows.Count)
						{
							case 0:
								_Numero = "";
								_Documento._MessageBox("No se han encontrado albaranes para esta factura.", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
								break;

							case 1:
								_Documento._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), System.Convert.ToString(lodtt.Rows[0]["numero"]), System.Convert.ToString(lodtt.Rows[0]["letra"]));
								break;

							default:
								// Captions set the column headers shown in the selection grid.
								lodtt.Columns["letra"].Caption = "Letra";
								lodtt.Columns["numero"].Caption = "Número";
								Seleccionar lofrmSelecVenta = new Seleccionar();
								lofrmSelecVenta._Titulo = "Seleccionar albarán de venta";
								lofrmSelecVenta._Boto_Aceptar = true;
								lofrmSelecVenta._Width = 645;
								lofrmSelecVenta._Height = 400;
								lofrmSelecVenta._ReadOnly = false;
								lofrmSelecVenta._Solo_lectura = true;
								lofrmSelecVenta._Redimensionable = false;
								lofrmSelecVenta._DataTable = lodtt;
								lofrmSelecVenta._ShowDialog();

								if (lofrmSelecVenta.DialogResult == System.Windows.Forms.DialogResult.OK)
								{
									lodrFactura = lofrmSelecVenta._DataRowSelect;									
								}

								lofrmSelecVenta = null;

								// A cancelled dialog or no selected row resets the number and
								// series.
								if (lodrFactura != null)
								{
									_Documento._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(),
										System.Convert.ToString(lodrFactura["numero"]),
										System.Convert.ToString(lodrFactura["letra"]));
								}
								else
								{
									_Numero = "";
									_Letra = _cLetraDefecto;
								}
								break;
						}
					}				

					else
					{
						// Both handlers are detached so that loading and setting Text do not
						// re-enter this handler. Leave is reattached after the load on both
						// outcomes, but Validated only after a successful load.
						txtFacturaDocNum.Validated -= new EventHandler(this.Evento_txtFacturaDocNum_Validated);
						txtFacturaDocNum.Leave -= new EventHandler(this.Evento_txtFacturaDocNum_Leave);
						_oDocumento._Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
						_oDocumento._Numero = lcNumero;
						_oDocumento._Letra = lcSerie;
						string lctable = "FACTUVEN";
						
						// With the wl_factser global set, the key is the series followed by the
						// number; otherwise it is the number alone.
						string documento = ((System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"))) ? lcSerie + lcNumero : lcNumero);
						bool ControlCargaDoc;
						// ControlCargaDoc set to true blocks loading, and the invoice is emptied
						// instead.
						FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas(lctable, documento, out ControlCargaDoc);

						if (!ControlCargaDoc)
						{
							if (_oDocumento._Load())
							{
								txtFacturaDocNum.Text = _oDocumento._Numero;
								// After a successful load, focus moves on to the next control.
								SendKeysTab();
								txtFacturaDocNum.Validated += new EventHandler(this.Evento_txtFacturaDocNum_Validated);
							}
							else
								VaciarFactura();
						}
						else
							VaciarFactura();

						txtFacturaDocNum.Leave += new EventHandler(this.Evento_txtFacturaDocNum_Leave);
					}
				}
				else
				{
					// On denied access, Validated is detached and not reattached here before the
					// invoice is emptied.
					txtFacturaDocNum.Validated -= new EventHandler(this.Evento_txtFacturaDocNum_Validated);
					this._oDocumento._MessageBox("No puede acceder al documento debido a que no tiene acceso de visibilidad sobre el cliente del mismo.", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.No);
					VaciarFactura();
				}
			}
			else
			{
				_Letra = lcSerie;
				_Numero = lcNumero;
			}
		}
		#endregion
	}
}
