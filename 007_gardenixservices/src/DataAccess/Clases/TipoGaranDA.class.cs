using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using gardenix.services.DataAccess.Interfaz;
using gardenix.services.Properties;
using System;
using System.Data;


namespace gardenix.services.DataAccess.Clases
{
    #region TipoGaranDA
    /// <summary>
    /// Data access for warranty types, checking the services table for records that still use the
    /// code.
    /// </summary>
    internal class TipoGaranDA : BaseDA, ITipoGaranDA
    {
        #region Métodos Públicos

        /// <summary>
        /// Función que devuelve un tabla que indica si existen registros en la tabla de servicios con el código del tipo de garantía en cuestión.
        /// </summary>
        /// <param name="_Codigo">Código a tratar.</param>
        /// <returns>DataTable.</returns>
        public DataTable Tabla_VerificaSiExistenRegistrosEnServiciosConEsteTipoDeGarantia(string _Codigo)
        {
            DataTable ldTabla = new DataTable();

            // Filters on GARANTIA; one row always comes back, with the max service number null
            // when the count is zero.
            DB.SQLExec(String.Format("SELECT COUNT(*) AS registros, Max(NUMERO) FROM {0} " +
            " WHERE GARANTIA = {1}",
            DB.SQLDatabase("SERVICES", "C_SERVICIOS"), DB.SQLString(_Codigo)), ref ldTabla);
            return ldTabla;
        }
        #endregion Métodos Públicos

    }
    #endregion TipoGaranDA
}
