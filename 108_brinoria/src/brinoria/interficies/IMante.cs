/*
 * Record maintenance contract with code, name, table, screen, guid, nullable created and modified
 * stamps, addons and a year-rollover action. Methods create, load, save, delete, cancel,
 * duplicate, clone, check existence and attach IManteTRel children.
 */
namespace brinoria.interficies
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using brinoria.ewbase;

	public interface IMante
	{
		#region Propiedades
		string _Codigo { get; set; }
		Dictionary<string, object> _Addons { get; }
		DateTime? _Created { get; }
		string _Error_Message { get; set; }
		string _Guid_Id { get; }
		enumerations.AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; }
		DateTime? _Modified { get; }
		string _ManteAdic { get; set; }
		string _Nombre { get; set; }
		string _Pantalla { get; set; }
		string _Tabla { get; set; }
		#endregion Propiedades

		#region Métodos
		/// <summary>
		/// tcCodigo defaults to an empty string when omitted.
		/// </summary>
		void _New(string tcCodigo = "");
		void _Load();
		void _Load(string tcGuid);
		Boolean _Save();
		Boolean _Delete();
		void _Cancel();
		/// <summary>
		/// _Duplicar returns an IResultadoDuplicacion for the given code, while _Clonar returns an
		/// ewMante directly.
		/// </summary>
		IResultadoDuplicacion _Duplicar(string lcCodigo);
		ewMante _Clonar();
		Boolean _Existe_Registro();
		void _AddManteTRel(IManteTRel toManteTRel);
		#endregion Métodos
	}
}
