/*
 * Moves a line up, down, to an index, to the start or to the end, each returning Boolean, and
 * reports whether it can move.
 */
using System;

namespace brinoria.interficies
{
	public interface ILineaOrdenable
	{
		Boolean _LineaSubir();

		Boolean _LineaBajar();

		Boolean _LineaMover(Int32 indiceLineaDestino);

		Boolean _LineaPrincipio();

		Boolean _LineaFinal();

		Boolean _EsLineaMovible();
	}
}
