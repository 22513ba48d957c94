using System.Data;
using System.Collections.Generic;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System.Data.SqlClient;
using brinoria.ewbase;
using brinoria.bdcuentas;

namespace brinoria.articulo.DataAccess
{
	public class SubFamiliaDA : BaseDA, ISubFamiliaDA
	{
        /// <summary>
        /// Devuelve el vinculo de los articulos segun la subfamilia pasada como parametro 
        /// </summary>
        public DataTable GetArticulosBySubfamilia(string codigoSubFamilia)
        {
            var loArticulos = new DataTable();

            // A null subfamily code is sent as an empty string, which matches articles stored with
            // an empty subfamilia. Results are ordered by codigo.
            DB.SQLExec("SELECT Codigo, Nombre FROM " + DB.SQLDatabase(BDCuentas.GetDataBaseName(), "ARTICULO") + " WHERE subfamilia = " + DB.SQLString(codigoSubFamilia ?? string.Empty) + " Order by codigo", ref loArticulos);

            return loArticulos;
        }

		/// <summary>
		/// Comprueba que no hay registros que asuman la vida de la subfamilia
		/// </summary>
		public bool Existen_Registros(Subfamilia toSubFamilia, string tcDataBase, List<string> lstTablas, string tcCampo)
		{
            // Delegates the check to the Subfamilia instance; toSubFamilia must not be null.
            return toSubFamilia._Existen_Registros(tcDataBase, lstTablas, tcCampo);
		}
	}
}
