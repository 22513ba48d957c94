/*
 * Moves this line to the row at rowIndexDestino, returning false without changes when validation
 * rejects a destination with a non-blank _Escandal, and otherwise moves related lines too.
 */
using System;

namespace brinoria.docscompra
{

	public partial class DocsCompra
	{


		public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
		{
			private bool MoverLineas(int rowIndexDestino, bool tlValidar = true)
			{
				// False only when the destination is the last row, e.g. index 4 of 5 rows.
				bool llato = !(rowIndexDestino + 1 == _oDocumentoRef._Lineas.Count);
				// Moving up when the destination's _Linea is lower than this line's.
				bool llSubir = _oDocumentoRef._Lineas[rowIndexDestino]._Linea < _Linea;
				if (tlValidar && !String.IsNullOrWhiteSpace(_oDocumentoRef._Lineas[rowIndexDestino]._Escandal) && LineaEnEscandallo(llSubir, rowIndexDestino))
				{
					return false;
				}

				// Related lines move before the main line when going up, and after it when going
				// down.
				if (llSubir)
				{
					MoverLineasRelacionadas(rowIndexDestino, true);
				}

				var lnLineaDestino = LineaDestino(llato, rowIndexDestino);
				var lnLin = MoverLineaPosicionTemporal(llato);

				MoverLiniaADestino(lnLin, lnLineaDestino, llato);
				if (!llSubir)
				{
					MoverLineasRelacionadas(rowIndexDestino, false);
				}

				// Line numbers have changed, so the maximum is recomputed.
				_oDocumentoRef._nLinMax = _oDocumentoRef._Maximo_Numero_Linea(false);

				return true;
			}
		}
	}
}
