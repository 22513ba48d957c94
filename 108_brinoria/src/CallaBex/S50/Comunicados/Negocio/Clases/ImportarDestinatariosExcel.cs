using brinoria.ewbase.Clases;
using brinoria.functions;
using System;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
	/// <summary>
	/// Delegates to ImportExcel; _MsgError from that class is reported both when it throws and when
	/// it only sets the message.
	/// </summary>
	public class ImportarDestinatariosExcel : ImportarDestinatariosBase
	{
		ImportExcel _oImportExcel = new ImportExcel();
		public override bool _LoadFichero()
		{
			_Mensaje_Error = string.Empty;
			return CargarFichero();
		}

		private bool CargarFichero()
		{
			_Mensaje_Error = "";
			try
			{
				_oImportExcel._ImportExcel2DataTable(_ImportarDatos._Fichero, ref this._ImportarDatos._dtInfo);
			}
			catch (Exception ex)
			{
				_Mensaje_Error = "Se ha producido error al obtener los datos del fichero ";
				if (string.IsNullOrWhiteSpace(_oImportExcel._MsgError))//Mostrar mensaje de  la excepcion 
				{
					_Mensaje_Error = _Mensaje_Error + "(" + ex.Message + ")";
				}
				else //Mostrar mensaje de error asignado en la clase ImportExcel
				{
					_Mensaje_Error = _Mensaje_Error + "(" + _oImportExcel._MsgError + ")";
				}
				// A null table is the failure signal returned to the caller.
				_ImportarDatos._dtInfo = null;
			}

			// ImportExcel can report an error without throwing; its message is surfaced even
			// though the table may still be non-null.
			if (string.IsNullOrWhiteSpace(_Mensaje_Error) && !string.IsNullOrWhiteSpace(_oImportExcel._MsgError)) //No se ha asignado ningun mensaje de error pero se ha producido, mostrar el mensaje en la clase
			{
				_Mensaje_Error = "Se ha producido error al obtener los datos del fichero (" + _oImportExcel._MsgError + ")";
			}

			return _ImportarDatos._dtInfo != null;
		}
	}
}
