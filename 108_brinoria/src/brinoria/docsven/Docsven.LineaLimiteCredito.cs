/*
 * Checks a sale line against the customer's credit limit and, when the rounded risk is negative
 * and sales are blocked, prompts or informs the user and may delete the line.
 */
using brinoria.db;
using brinoria.interficies;
using CallaBex.Onboarding;
using CallaBex.S50.CloudId;
using System;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : IDocVentaLin, IDocumentLinea, ILineaOrdenable, IDocumentoLineaExtensiones
		{
			[Obsolete("Método obsoleto")]
			public bool _Validar_Limite_Credito(bool tlValidar)
			{
				bool result = true;
				// With validation off, the method returns true at once and skips every check.
				if (!tlValidar)
				{
					return result;
				}
				dynamic llLimite = _oDocVentaRef._llLimite2;
				// Only customers that are not cash customers are checked, and only while the
				// document's limit flag is set.
				if (llLimite && !_oDocVentaRef._Cabecera._oCliente._Es_Contado())
				{
					decimal num = 0m;
					num = _oDocVentaRef._Cabecera._oCliente._Total_Riesgo();
					// Risk is rounded with the currency's amount mask before the sign test; the
					// message shows its absolute value, so -150 displays 150.
					num = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte.Redondeo(num);
					if (num < 0m)
					{
						llLimite = Convert.ToDecimal(_oDocVentaRef._Cabecera._oCliente._Campo("credito")) > 0 && Convert.ToBoolean(_oDocVentaRef._Cabecera._oCliente._Campo("BLOQ_VEN"));
						if (llLimite && _oDocVentaRef._Cabecera._oCliente._Bloq_Credito("Ventas bloqueadas", _oDocVentaRef._cCampoNumero))
						{
							if (_oDocVentaRef._FindLinea(_Linea) == null)
							{
								DialogResult respuesta = _oDocVentaRef._MessageBox("El límite de crédito del cliente está excedido en:  " + Convert.ToString(Math.Abs(num)) + " \n¿ Desea añadir la línea ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
								// Result stays true when the user answers Yes.
								result = true;
								// Answering No deletes the line without the header, and the result
								// is false when that delete succeeds.
								if (respuesta == DialogResult.No)
								{
									result = !_Delete(tlCapsalera: false);
									_ControlBorradoInterno = true;
								}
							}
							else
							{
								// For a line already found, the notice appears only when _Delete
								// returns false.
								result = !_Delete(tlCapsalera: true);
								if (result)
								{
									_oDocVentaRef._MessageBox("El límite de crédito del cliente está excedido en:  " + Convert.ToString(Math.Abs(num)) + " \nHa decidido continuar con la venta a este cliente.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
								}
							}
						}
						else
						{
							// Otherwise the rounded risk goes by reference to _Riesgo_Cliente with
							// 0.
							_oDocVentaRef._Cabecera._oCliente._Riesgo_Cliente(0, ref num);
						}
					}
				}
				return result;
			}
		}
	}
}
