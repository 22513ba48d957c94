/*
 * Decides whether the invoice of a TPV sales document counts as already collected: first by the
 * invoice code's leading letter, then by asking the customer for collected forecasts, whose answer
 * is cached.
 */
using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace brinoria.docventatpv
{
	public partial class obveVanCabTPV : brinoria.docsven.Docsven.obveVanCab, IMarcaFacturable
	{
		
		
		protected internal virtual bool _DocumentoCobradoPagado(bool tlMensajes)
		{
			
			string lcDocumento = _Factura;
			bool llReturn = false;
			
			if ((!string.IsNullOrWhiteSpace(lcDocumento)))
			{
				// The whitespace check guarantees at least one character for Substring; for
				// example, "V..." counts as collected whatever _Asi holds, while "T..." counts
				// only when _Asi is blank.
				if (_Tipo_Doc == 1 && _oDocVentaRef._Letra.Length > 0 && ((lcDocumento.Substring(0, 1) == "T" && string.IsNullOrWhiteSpace(_oDocVentaRef._Asi)) || lcDocumento.Substring(0, 1) == "V" || lcDocumento.Substring(0, 1) == "A"))
				{
					if (tlMensajes)
					{
						_oDocVentaRef._MessageBox("Documento ya cobrado.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
					}
					
					// The error text is set even when no dialog is shown, so silent callers can
					// still read it.
					_oDocVentaRef._Mensaje_Error = "Documento ya cobrado.";
					llReturn = true;
				}
				else
				{
					
					
					string lcCliente = this._Cliente;
					if ((!string.IsNullOrWhiteSpace(lcCliente) && !string.IsNullOrWhiteSpace(_oDocVentaRef._Asi)))
					{
						// The first lookup result is cached in the nullable field, so later calls
						// skip the client query.
						if ((!llPrevisionesCobradas.HasValue))
						{
							if ((_oCliente == null))
							{
								_oCliente = new brinoria.cliente.Cliente(lcCliente);
							}
							
							llReturn = _oCliente._Previsiones_Cobradas(lcDocumento, 0);
							llPrevisionesCobradas = llReturn;
						}
						else
						{
							llReturn = Convert.ToBoolean(llPrevisionesCobradas);
						}
						if (llReturn)
						{
							string mensaje = "Existen previsiones cobradas de esta factura.";
							if (tlMensajes)
							{
								_oDocVentaRef._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
							}
							_oDocVentaRef._Mensaje_Error = mensaje;
						}
					}
				}
			}
			// True means collected; false means a blank invoice or that neither check matched.
			return llReturn;
		}
		
	}
	
}
