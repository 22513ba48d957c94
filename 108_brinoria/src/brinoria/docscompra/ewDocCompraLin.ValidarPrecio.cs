/*
 * Decides whether a purchase line's price change should show a validation message:
 * ValidarPrecioDescuentoSegmentado runs first, and ValidarPrecioReferpro runs only when the first
 * returns 0.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
			#region Métodos de acceso Privados

			private bool Validar_Precio(decimal tnPrecioActual, decimal tnPrecioAnterior, DataTable tdtPrecioDto = null)
			{
				bool llMostrarMensajePvpMin = false;
				int lnTipoMensaje = 0;

				// Returns false early when the article or supplier is blank, the previous price or
				// units are not positive, or the referenced document's _LinkForm is false.
				if (string.IsNullOrWhiteSpace(_Articulo) || tnPrecioAnterior <= 0 || _Unidades <= 0 || string.IsNullOrWhiteSpace(_Proveedor) || !((dynamic)_oDocumentoRef)._LinkForm)
				{
					return false;
				}

				// Continues only when _llActuaRef is set or the document's _llPregActTar is false.
				if (_llActuaRef || !((dynamic)_oDocumentoRef)._llPregActTar)
				{
					if (tnPrecioActual != tnPrecioAnterior || _llActuaRef)
					{
						lnTipoMensaje = ValidarPrecioDescuentoSegmentado(tnPrecioAnterior, tdtPrecioDto);
						if (lnTipoMensaje == 0)
						{
							lnTipoMensaje = ValidarPrecioReferpro(tnPrecioAnterior, tdtPrecioDto);
						}

						if (lnTipoMensaje != 0)
						{
							// Without a table, the message only applies when the price rose, e.g.
							// 12 over 10; with a table, any nonzero type applies.
							if ((tdtPrecioDto == null && tnPrecioActual > tnPrecioAnterior) || tdtPrecioDto != null)
							{
								llMostrarMensajePvpMin = MensajeValidacion(lnTipoMensaje, tdtPrecioDto == null, tnPrecioActual, tnPrecioAnterior);
							}
						}
					}
				}

				return llMostrarMensajePvpMin;
			}
			#endregion
		}
	}
}
