using System.Data;
using System.Collections.Generic;
using brinoria.bdcuentas;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System.Data.SqlClient;
using brinoria.ewbase;

namespace brinoria.articulo.DataAccess
{
	public class FamiliaDA : BaseDA, IFamiliaDA
	{
		/// <summary>
		///   Comprueba si el código de cuenta existe
		/// </summary>
		public bool ExisteCuenta(string codigoCuenta)
		{
            // Null or blank codes return false without querying the database.
            if(string.IsNullOrWhiteSpace(codigoCuenta))
            {
                return false;
            }

            // A lookup that finds nothing must yield a blank string, so only a non-blank CODIGO
            // counts as existing.
            return !string.IsNullOrWhiteSpace(DB.SQLValor("CUENTAS", "CODIGO", codigoCuenta, "CODIGO", "GESTION").ToString());
		}

        /// <summary>
        ///   Devuelve datatable con las subfamilias de la familia pasada como filtro
        /// </summary>
        public DataTable GetSubfamilias(string codigoFamilia)
		{
            var loSubfamilias = new DataTable();

            // Reads SUBFAM from the accounts database returned by BDCuentas, not from GESTION.
            DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase(BDCuentas.GetDataBaseName(), "SUBFAM") + " WHERE familia = " + DB.SQLString(codigoFamilia) + "", ref loSubfamilias);

            return loSubfamilias;
		}

        /// <summary>
        /// Le pone el orden 9999 a aquellas familias que no tengan orden puesto
        /// </summary>
        public bool AsignarOrdenPorDefecto()
        {
            // ORDEN is compared and set as a string, so only rows whose value is exactly '0' are
            // changed. Returns the execution result from SQLExec.
            return DB.SQLExec(string.Format(" UPDATE {0} SET ORDEN = '9999' WHERE ORDEN = '0'", DB.SQLDatabase("GESTION", "FAMILIAS")));
        }

		/// <summary>
		/// Comprueba que no hay registros que asuman la vida de la familia
		/// </summary>
		public bool Existen_Registros(Familia toFamilia, string tcDataBase, List<string> lstTablas, string tcCampo)
		{
            // Delegates the check to the Familia instance; toFamilia must not be null.
            return toFamilia._Existen_Registros(tcDataBase, lstTablas, tcCampo);
		}
    }
}
