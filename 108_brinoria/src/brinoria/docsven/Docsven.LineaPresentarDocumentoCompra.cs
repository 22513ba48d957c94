/*
 * Opens the purchase delivery note named in the first row of the given table, saving the parent
 * sales document beforehand and reloading it afterwards, with its linked form locked meanwhile.
 */
using System;
using System.Data;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.docsven
{

	public partial class Docsven
	{

		public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
		{
			private void Presentar_Documento_Compra(DataTable ldtDocumentos)
            {
				string strEmp = _Empresa;
				string strSerie = Convert.ToString(ldtDocumentos.Rows[0]["numero"]);
				string strCliente = Convert.ToString(ldtDocumentos.Rows[0]["proveedor"]);
				// A blank number skips the save, lock and reload entirely.
				if (!string.IsNullOrWhiteSpace(strSerie))
				{
					_oDocVentaRef._Save();
					if (_oDocVentaRef._LinkForm)
					{
						functions.FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, true);
					}
					// Captured first, so an in-use flag left after presenting is cleared only if
					// editing was already under way.
					bool _bEditandoOld = _oDocVentaRef._loEnUso._Editando;
					Presentar_Documento("Albarán de compra", strEmp, strSerie, "", strCliente);
					if (_oDocVentaRef._EnUso && _bEditandoOld)
					{
						_oDocVentaRef._EnUso = false;
					}
					// Reload keys come from this line, not from the table.
					strEmp = _Empresa;
					strSerie = _Numero;
					string strLetra = _Letra;
					_oDocVentaRef._DescargarDatos();
					_oDocVentaRef._Load(strEmp, strSerie, strLetra);
					if (_oDocVentaRef._LinkForm)
					{
						functions.FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, false);
					}
				}
			}
		}
	}

}
