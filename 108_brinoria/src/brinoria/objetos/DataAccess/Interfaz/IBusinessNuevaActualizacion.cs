using System;
using System.Collections.Generic;
using brinoria.interficies;

namespace brinoria.objetos.DataAccess.Interfaz
{
	/// <summary>
	/// Data access for update version variables and server-side information.
	/// </summary>
	public interface IBusinessNuevaActualizacion : IBaseDA
	{
        /// <summary>
        /// Fills the passed table by reference and returns false on failure.
        /// </summary>
        bool _DatatableVersionVariable(ref System.Data.DataTable tdtVariable);
        /// <summary>
        /// tcValores carries the values for the insert or update as one string.
        /// </summary>
        bool _InsertVariable(string tcValores);
        bool _UpdateVariable(string tcValores);

        /// <summary>Consulta la fecha y hora en el Servidor SQL</summary>
        DateTime GetDateTime();

        /// <summary>Obtiene datos de versión de Sage50 y del Subservicio</summary>
        Dictionary<string, object> GetVersionSage50WebServiceInfo();
    }
}
