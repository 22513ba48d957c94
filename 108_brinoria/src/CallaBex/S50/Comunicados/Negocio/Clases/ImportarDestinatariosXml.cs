/*
 * Loads recipients from an XML file into _ImportarDatos._dtInfo through FUNCTIONS._Xml2Datatable.
 * Any exception stores its message and nulls the table, and success means the table is non-null.
 */
using System;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
	public class ImportarDestinatariosXml : ImportarDestinatariosBase
	{
		public override bool _LoadFichero()
		{
			return CargarFichero();
		}

		private bool CargarFichero()
		{
			_Mensaje_Error = string.Empty;

			try
			{
				brinoria.functions.FUNCTIONS._Xml2Datatable(_ImportarDatos._Fichero, ref _ImportarDatos._dtInfo);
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
