/*
 * Saves each line's points in the Before pass and restores them in the After pass, or zeroes them
 * when the header has no TARJETAFID card, then adds them to the header total.
 */
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.interficies;
using System;

namespace gardenix.fideliza.Negocio.Clases
{
	public partial class ExtDocVenta_Fideliza : _ExtensionDocVentaDocumento
	{
		public override void _Totales_Especiales_Documento(IDocumentLinea tolinea)
		{
			obveVanLinTPV _lin = ((obveVanLinTPV)tolinea);


			if (_eBeforeAfter == TipoExecute.Before)
			{
				_nPuntosLinea = _lin._Puntos;
			}

			if (_eBeforeAfter == TipoExecute.After)
			{
				if (V_CAB_AV._Reccount == 0 || string.IsNullOrWhiteSpace(V_CAB_AV._Value("TARJETAFID", "")))
				{
					_lin._Puntos = 0;
				}
				else
				{
					_lin._Puntos = _nPuntosLinea;
				}
				// Also adds the truncated amount divided by the header rate, e.g. amount 25 at
				// rate 10 adds 2, while a rate of 0 adds nothing.
				_lin.DocVenta._Cabecera._Puntos = _lin.DocVenta._Cabecera._Puntos + _lin._Puntos + (_lin.DocVenta._Cabecera._Cot_punt != 0 ? Math.Truncate(_lin._Importe / _lin.DocVenta._Cabecera._Cot_punt) : 0);
			}
		}
	}
}
