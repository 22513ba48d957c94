using System;
using System.Data;
using brinoria.db;
using brinoria.objetos.DataAccess;
using brinoria.objetos.DataAccess.Interfaz;
using brinoria.usuario;
using System.Linq.Expressions;

namespace brinoria.usuario.DataAccess
{
	#region IControlUserListDA

	/// <summary>
	/// Interfaz para Acceder a los datos de ControlUserList
	/// </summary>
	public interface IControlUserListDA
	{
		/// <summary>
		/// One entry of the connected-users control list: who is connected, from where, and with
		/// which program and version.
		/// </summary>
		string Usuario { get; set; }
		string Terminal { get; set; }
		string Conexion { get; set; }
		string UsuarioSO { get; set; }
		string Version { get; set; }
		string Razon { get; set; }
		string Proceso { get; set; }
		string Programa { get; set; }
		/// <summary>
		/// Linea is an int, unlike the string fields around it.
		/// </summary>
		int Linea { get; set; }
		/// <summary>
		/// Null when no modification time has been recorded.
		/// </summary>
		DateTime? Modified { get; set; }		
	}

	#endregion

	#region IControlUsersDA

	/// <summary>
	/// Interfaz para Acceder a los datos de ControlUserList
	/// </summary>
	public interface IControlUsersDA
	{
		/// <summary>
		/// tcComunes names the common database; the rows are returned by reference.
		/// </summary>
		bool _CargarRegistrosTabla(string tcComunes, ref DataTable ldtRegistros);
		/// <summary>
		/// tnFilas receives the number of rows deleted.
		/// </summary>
		bool _Delete(string tcComunes, ControlUserList toControl, ref int tnFilas);
	}

	#endregion
}
