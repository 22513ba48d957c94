/*
 * Recipient collection contract holding field definitions and an untyped grid. It counts
 * recipients by state, adds, finds and removes them by code, fills email and postal address
 * columns, returns codes or IDestinatario items, and loads, saves and deletes on its own.
 */
using brinoria.ewbase;
using System;
using System.Collections.Generic;

namespace brinoria.interficies
{
	public interface IManteTRelDestinatarios
	{
		/// <summary>
		/// Acceso a la colección sincronizada de los destinatarios creados del objeto ManteTRelDestinatarios.
		/// </summary>
		object _Grid { get; set; }
		Dictionary<string, ewCampoTRel> _ListDefCampos { get; set; }
		/// <summary>
		/// Five read-only counts: total, pending without destination, pending, with destination,
		/// and sent. The contract sets no relation between them.
		/// </summary>
		int _NumeroDestinatarios { get; }
		int _NumeroDestinatariosPendientesSinDestino { get; }
		int _NumeroDestinatariosPendientes { get; }
		int _NumeroDestinatariosConDestino { get; }
		int _NumeroDestinatariosEnviados { get; }

		bool _ExisteItem(string tcCodigo);
		void _NewItem(string tcCodigo);
		void _BorrarDestinoTodosRegistros();
		bool _BorrarRegistro(string tcCodigo);
		void _BorrarRegistros();
		/// <summary>
		/// Email and postal columns each have a plain fill and a fill by cargo or address type. The
		/// typed fills either cover all rows or use the given toLinia and tcCodigo.
		/// </summary>
		void _RellenarColumnaEmailNormal(bool tlEmailFactura, bool tlGetEmailsFromBd);
		void _RellenarColumnaEmailPorCargo(string tcCargo, bool tlTodosRegistros, object toLinia, string tcCodigo);
		void _RellenarColumnaDirPostalNormal(bool tlGetDirsFromBd);
		void _RellenarColumnaDirPostalPorTipo(string tcTipoDireccion, bool tlTodosRegistros, object toLinia, string tcCodigo);
		List<string> _ListaCodigos();
		Type _GetLineBaseTypeLine();
		List<IDestinatario> _GetListaDestinatarios();
		IDestinatario _GetItem(string tcCodigo);
		string _GetFirstCodigo();

		void _Load();
		bool _Save();
		bool _Delete();
	}
}
