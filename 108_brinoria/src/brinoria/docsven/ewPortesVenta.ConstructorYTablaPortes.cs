/*
 * Sets up the carriage charges for one sales document: it clears earlier data, stores the company,
 * number and letter keys, and picks the table that fits the document type. The load step runs
 * last, after the keys and the table name are set.
 */
#region "Using's"
using System;

using System.Data.SqlTypes;
#endregion

namespace brinoria.docsven
{
	public partial class ewPortesVenta : brinoria.interficies.IPortes
	{
		#region "Metodos Privados"
		private void Constructor(string tcEmpresa, string tcNumero, string tcLetra, eTipoDocumento teTipoDocumento)
		{
			_DescargarDatos();
			_cEmpresa = tcEmpresa;
			// The number is trimmed and then right-aligned to 10 characters with spaces, so "123"
			// becomes seven spaces followed by "123". Longer values are not cut, and a null number
			// throws.
			_cNumero = tcNumero.Trim().PadLeft(10, ' ');
			_cLetra = tcLetra;
			_TablaPortes = obtenerTablaPortes(teTipoDocumento);
			_Load();
		}

		private string obtenerTablaPortes(object toDocumento)
		{

			string lcRet = "";
			// Chooses the table by the object's runtime type, and any type not listed falls back
			// to "portes".
			if (toDocumento is obveVanFRA || toDocumento is brinoria.docventatpv.obveVanTPV)
			{ lcRet = "portes"; }
			else if (toDocumento is obveVanPED)
			{ lcRet = "portes_pdv"; }
			else if (toDocumento is obveVanPRESUP)
			{ lcRet = "portes_prv"; }
			else if (toDocumento is obveVanDEPOSITO)
			{ lcRet = "portes_dpv"; }
			else { lcRet = "portes"; }

			return lcRet;
		}

		private string obtenerTablaPortes( eTipoDocumento teTipoDocumento)
		{

			string lcRet = "";
			switch (teTipoDocumento)
			{
				// Delivery notes and invoices share "portes", and the default case also gives
				// "portes".
				case eTipoDocumento.AlbaranVenta:
				case eTipoDocumento.FacturaVenta:
					{ lcRet = "portes"; break; }
				case eTipoDocumento.PedidoVenta:
					{ lcRet = "portes_pdv"; break; }
				case eTipoDocumento.PresupuestoVenta:
					{ lcRet = "portes_prv"; break; }
				case eTipoDocumento.DepositoVenta:
					{ lcRet = "portes_dpv"; break; }
				default:
					{
						lcRet = "portes";
						break;
					}
			}
			return lcRet;
		}
		#endregion
	}
}
