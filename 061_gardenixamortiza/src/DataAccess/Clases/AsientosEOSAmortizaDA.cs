/*
 * Looks up amortization data for an accounting entry and an asset: which asset's amortization
 * table refers to a given ASI, and the asset's CLAVEIDBIE value from PARTINVE. Each method runs
 * one parameterized query through the inherited BaseDA helpers and keeps no state.
 */
namespace gardenix.amortiza.DataAccess.Clases
{
    using gardenix.amortiza.DataAccess.Interfaz;
    using brinoria.ewbase.DataAccess;
    using brinoria.interficies;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class AsientosEOSAmortizaDA : BaseDA, IAsientosEOSAmortizaDA, IBaseDA
    {
		public DataTable ObtenerPartidaPorAsi(string tcEmpresa, string tcAsi)
        {
            DataTable dtPartidas = new DataTable();

            List<IQueryParams> lParamPartidasAsi = new List<IQueryParams> 
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@asi", tcAsi, SqlDbType.Char)
            };
            
            // The ASI can sit in any of the thirteen columns asi_0 to asi_12, so all of them are
            // compared. TOP 1 has no ORDER BY, so when several rows match, which one is returned
            // is not fixed.
            string sSQLPartidasAsi = "SELECT TOP 1 t.referencia, t.cuenta FROM " + this.SQLDatabase("AMORTIZA", "TABLA_AM") + " t WHERE t.empresa = @empresa AND (asi_0 = @asi OR asi_1 = @asi OR asi_2 = @asi OR asi_3 = @asi OR asi_4 = @asi OR asi_5 = @asi OR asi_6 = @asi OR asi_7 = @asi OR asi_8 = @asi OR asi_9 = @asi OR asi_10 = @asi OR asi_11 = @asi OR asi_12 = @asi)";
            this.SQLExecParams(sSQLPartidasAsi, ref dtPartidas, lParamPartidasAsi);

            return dtPartidas;
        }

        /// <summary>
        /// Returns CLAVEIDBIE from the first matching PARTINVE row. If the query fails or finds no
        /// row, it returns an empty string, and a DBNull value also becomes empty.
        /// </summary>
        public string ObtenerClaveIdBien(string tcEmpresa, string tcCuenta, string tcReferencia)
        {
            DataTable dt = new DataTable();
            List<IQueryParams> lParam = new List<IQueryParams>
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char)
            };
            string sSQL = "SELECT CLAVEIDBIE FROM " + this.SQLDatabase("AMORTIZA", "PARTINVE") + " WHERE EMPRESA = @empresa AND CUENTA = @cuenta AND REFERENCIA = @referencia";
            if (this.SQLExecParams(sSQL, ref dt, lParam))
            {
                if (dt.Rows.Count > 0)
                {
                    return Convert.ToString(dt.Rows[0]["CLAVEIDBIE"]);
                }
            }
            return string.Empty;
        }
    }
}
