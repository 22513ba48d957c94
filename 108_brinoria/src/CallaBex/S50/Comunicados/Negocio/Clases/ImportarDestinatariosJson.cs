/*
 * Loads recipients from a JSON file by reading the whole text and then converting it into
 * _ImportarDatos._dtInfo with FUNCTIONS._JsonToDataTable.
 */
using System;
using System.IO;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
	public class ImportarDestinatariosJson : ImportarDestinatariosBase
	{
		public override bool _LoadFichero()
		{
			_Mensaje_Error = string.Empty;
			return CargarFichero();
		}

		private bool CargarFichero()
		{
			string tcString = string.Empty;

			try
			{
				tcString = File.ReadAllText(_ImportarDatos._Fichero);
			}
			catch (Exception ex)
			{
				_Mensaje_Error = "Se ha producido error al leer el fichero " + ex.Message;
				_ImportarDatos._dtInfo = null;
			}

			// A read failure returns false before conversion is tried. Otherwise success means the
			// conversion produced a non-null table.
			if (!String.IsNullOrWhiteSpace(_Mensaje_Error))
			{
				return false;
			}

			try
			{
				_ImportarDatos._dtInfo = brinoria.functions.FUNCTIONS._JsonToDataTable(tcString);
			}
			catch (Exception ex)
			{
				_Mensaje_Error = "Se ha producido error al obtener los datos del fichero " + ex.Message;
				_ImportarDatos._dtInfo = null;
			}

			return _ImportarDatos._dtInfo != null;
		}
	}
}
