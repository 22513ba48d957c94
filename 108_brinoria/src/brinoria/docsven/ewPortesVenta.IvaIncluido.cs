/*
 * Stores whether sales shipping charges include VAT, asking for confirmation when the value
 * differs from the linked delivery note's header.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;
using brinoria.cliente;
using brinoria.articulo;
using brinoria.interficies;
namespace brinoria.docsven
{
	public partial class ewPortesVenta : IPortes
	{
		public bool _Iva_Incluido 
		{
			get
			{
				return _lIva_Incluido;
			}
			set
			{
				// Confirmation applies only to a referenced sales delivery note with company and
				// number set.
				if (_oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocVentaRef._Numero) && _oDocVentaRef._TipoDocumento == eTipoDocumento.AlbaranVenta)
				{
					if (value != _oDocVentaRef._Cabecera._IvaInc)
					{
						if ((DialogResult)_oDocVentaRef._MessageBox("Ha cambiado la forma de contemplar los portes respecto a si está incluido o no el IVA en su importe.\n\nEl cálculo de iva en portes es diferente del cálculo en albarán. Esto obligará a separar el albarán en facturación general.\n\n¿Desea modificarlo de todas formas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
						{
							// On No, the flag takes the header's value, not its previous value.
							_lIva_Incluido = (bool)_oDocVentaRef._Cabecera._IvaInc;
							return;
						}
					}
				}
				// Reached when no confirmation is needed, the value matches the header, or the
				// user answers Yes.
				_lIva_Incluido = value;
			}
		}
	}
}
