/*
 * Finds the mandate code for a client bank account by taking a bank number, querying the
 * overloaded lookup for candidate rows and picking the default row that ends first. If rows exist
 * but none is marked default, it sets the caller's warning flag instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using brinoria.interficies;
using static brinoria.functions.FUNCTIONS;

namespace brinoria.cliente;

public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
{
	private string consultarMandatoVigente(int tnBancCli, ref bool tlAvisarDefecto, dynamic toDocumento = null)
	{
		string result = string.Empty;
		int num = 0;
		// Without a client code it returns an empty string and leaves tlAvisarDefecto unchanged.
		if (string.IsNullOrWhiteSpace(_Codigo))
		{
			return result;
		}
		DataTable dataTable = new DataTable();
		// A passed document's header bank overrides tnBancCli.
		num = ((toDocumento != null) ? toDocumento._Cabecera._Banc_Cli : tnBancCli);
		dataTable = consultarMandatoVigente(num, toDocumento: toDocumento);
		if (dataTable != null && dataTable.Rows.Count > 0)
		{
			string filterExpression = "defecto=true";
			// Sorting by fecha_fin ascending makes the default mandate with the earliest end date
			// win.
			DataRow[] array = dataTable.Select(filterExpression, "fecha_fin asc");
			if (array.Count() != 0)
			{
				result = Convert.ToString(array[0]["mandato"]);
			}
			else if (toDocumento == null || (toDocumento != null && toDocumento._LinkForm))
			{
				tlAvisarDefecto = true;
			}
		}
		_DisposeDatatable(dataTable);
		return result;
	}
}
