/*
 * Runs after the base defaults and escandallo insertion: clears the header's _Recc flag for
 * articles with _Factura_Autorepercutida, copies _UsaSeries, and runs lot assignment on inserted
 * lines that have a VAT type and use lots.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace brinoria.docscompra
{
public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea
	{
	protected override void Cargar_Valores_Por_Defecto(decimal tnPeso = 0)
		{
		base.Cargar_Valores_Por_Defecto(tnPeso);

		// Runs after the base call so the base defaults cannot set _Recc back; it only ever turns
		// it off.
		if (_oDocumentoRef._Cabecera._Recc && _oArticulo._Factura_Autorepercutida)
			_oDocumentoRef._Cabecera._Recc = false;
		_UsaSeries = _oArticulo._UsaSeries;
		}


	protected override void _Insertar_Articulo_Escandallo_Linea(DataRow tdrLinEsc, string tcAsiPpal, ref dynamic toLinEsc)
		{
		base._Insertar_Articulo_Escandallo_Linea(tdrLinEsc, tcAsiPpal, ref toLinEsc);
		if (!String.IsNullOrWhiteSpace(toLinEsc._TipoIva))
			{
			if (toLinEsc._UsaLotes)
				{
				brinoria.lote.Clases.LoteDocCompra loLote = new brinoria.lote.Clases.LoteDocCompra();
				loLote._ewUnidades = toLinEsc._nUnidades;
				loLote._Iniciar_Asignacion_Lotes(toLinEsc, true);
				// The lot assignment's resulting unit count becomes the line's new units value.
				toLinEsc._nUnidades._NewVal = loLote._ewUnidades._NewVal;
				}
			}
		}


	}
}
