using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using gardenix.services.DataAccess.Interfaz;
using gardenix.services.Properties;
using System;
using System.Data;


namespace gardenix.services.DataAccess.Clases
{
    #region ProblemaDA
    /// <summary>
    /// Data access for service problems, used to check whether a problem code is still referenced
    /// before it is removed.
    /// </summary>
    internal class ProblemaDA : BaseDA, IProblemaDA
    {
        #region Métodos Públicos

        /// <summary>
        /// Función que devuelve un tabla que indica si existen registros en la tabla de servicios con el código del problema en cuestión.
        /// </summary>
        /// <param name="tcCodigo">Código a tratar.</param>
        /// <returns>DataTable.</returns>
        public DataTable Tabla_VerificaSiExistenRegistrosEnServiciosConEsteProblema(string tcCodigo)
        {
            DataTable ldTabla = new DataTable();

            // An aggregate without GROUP BY always yields one row, so callers read the count from
            // row 0; with no match, registros is 0 and the max column is null.
            DB.SQLExec(String.Format("SELECT COUNT(*) AS registros, Max(NUMERO) FROM {0} " +
                " WHERE COD_PRO = {1}" ,
                DB.SQLDatabase("SERVICES", "C_SERVICIOS"), DB.SQLString(tcCodigo)), ref ldTabla);
            return ldTabla;
        }
        #endregion Métodos Públicos

    }
    #endregion ProblemaDA
}
