using System.Collections.Generic;
using System.Data;

namespace brinoria.interficies
{
	/// <summary>
	/// Lets a client adjust the structure of the report table so that its data can be edited.
	/// </summary>
	public interface ISageReportsEditDataProvider
	{
        //Devuelve la estructura del DataTable con alguna modificacion para poder editar los datos
        DataTable _Modificar_Datos_SageReports(DataTable toDatatable, Dictionary<string, object> tdicParametros = null);
    }
}
