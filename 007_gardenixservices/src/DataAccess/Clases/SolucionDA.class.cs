using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using gardenix.services.DataAccess.Interfaz;
using gardenix.services.Properties;
using System;
using System.Data;


namespace gardenix.services.DataAccess.Clases
{
    #region SolucionDA
    /// <summary>
    /// Data access for solutions; counts services whose COD_SOLUC matches so the solution is not
    /// removed while in use.
    /// </summary>
    internal class SolucionDA : BaseDA, ISolucionDA
    {
        #region Métodos Públicos

        /// <summary>
        /// Función que devuelve un tabla que indica si existen registros en la tabla de servicios con el código de la solución en cuestión.
        /// </summary>
        /// <param name="tcCodigo">Código a tratar.</param>
        /// <returns>DataTable.</returns>
        public DataTable Tabla_VerificaSiExistenRegistrosEnServiciosConEstaSolucion(string tcCodigo)
        {
            DataTable ldTabla = new DataTable();

            // Same single-row shape as the problem check: registros is 0 and Max(NUMERO) null when
            // no service uses this solution.
            DB.SQLExec(String.Format("SELECT COUNT(*) AS registros, Max(NUMERO) FROM {0} " +
                " WHERE COD_SOLUC = {1}",
                DB.SQLDatabase("SERVICES", "C_SERVICIOS"), DB.SQLString(tcCodigo)), ref ldTabla);
            return ldTabla;
        }
        #endregion Métodos Públicos

    }
    #endregion SolucionDA
}
