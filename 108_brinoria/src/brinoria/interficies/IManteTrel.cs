/*
 * Child-table maintenance linked to a main ewMante. It names database, table, condition, sort
 * order and browser title, exposes its initial DataTable, a minimum line number and an untyped
 * grid, and saves, deletes, clears, loads, cancels and clones. Implementers must also handle
 * IDisposable and ITraspasoSiguienteEjercicio.
 */
namespace brinoria.interficies
{
	using System;
	using System.Data;
	using System.Collections.Generic;

	using brinoria.ewbase;
	using brinoria.enumerations;

	public interface IManteTRel : IDisposable, ITraspasoSiguienteEjercicio
	{		
		// Propiedades
		ewMante._EstadosMantenimiento _Estado { get; set; }
		string _Tabla { get; set; }
		string _DataBase { get; set; }
		string _Condicion { get; set; }
		string _Titulo_Browser { get; set; }
		string _OrdenarPor { get; set; }
		DataTable _ConsultaInicial { get; }
		int MinimoNumeroLinea { get; set; }
		ewMante _ewMantePrincipal { get; set; }
		object _Grid { get; set; }
		string _NombreManteTRel { get; }

		// Métodos
		Boolean _Save(); // Guardar
		Boolean _Delete(); // Borrar
		void _Clear(); // Limpiar
		void _Load(); // Cargar
		void _Cancel(); // Cancelar
		void _Clonar(IManteTRel manteTRelOrigen); // Clonar

        Dictionary<String, Object> _Addons { get; set; }

        /// <summary>
        /// _LoadItems loads from a supplied DataTable, separately from the parameterless _Load.
        /// </summary>
        void _LoadItems(DataTable datatableinicial);
        /// <summary>
        /// The rollover call receives a TipoExecute plus the current and next year strings.
        /// _LineasNuevasYModificadas returns a CambiosTRel.
        /// </summary>
        Boolean _TraspasarSiguienteEjercicio(TipoExecute toTipo, string tcEjerAct, string tcNextEjer);

		CambiosTRel _LineasNuevasYModificadas();
	}
}
