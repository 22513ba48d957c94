/*
 * Disposable filter-and-options set tied to an IModulo, exposing IEwFiltro and IEwOpcion lists.
 * _Aceptar and _Cancelar accept optional visual value dictionaries, which default to null.
 */
using System;
using System.Collections.Generic;

namespace brinoria.interficies
{
	using brinoria.listados.Clases;

	public interface IFiltrosOpciones : IDisposable
	{
		string _ErrorMessage { get; }

		IModulo _Modulo { get; set; }

		List<IEwFiltro> _Filtros { get; }
		List<IEwOpcion> _Opciones { get; }

		bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null);
		bool _Cancelar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null);
	}
}
