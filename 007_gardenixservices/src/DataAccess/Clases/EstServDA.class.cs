using gardenix.services.DataAccess.Interfaz;
using gardenix.services.Properties;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace gardenix.services.DataAccess.Clases
{
    #region EstServDA
    /// <summary>
    /// Checks a service state across services, service types and company settings.
    /// </summary>
    internal class EstServDA : BaseDA, IEstServDA
    {
        #region Métodos Públicos

        /// <summary>
        /// Función que devuelve las filas de servicios, tipos de servicio o empresas que tienen asignado el estado en cuestión.
        /// </summary>
        /// <param name="_Codigo">Código a tratar.</param>
        /// <returns>Lista de filas con registros.</returns>
        public List<System.Data.DataRow> Lista_AsignadaServiciosTiposServiciosOEmpresas(string _Codigo)
        {
            DataTable ldTabla = new DataTable();
            // Each branch returns one row tagged '1' services, '2' service-type states, '3'
            // company defaults, and numero gives a sample reference for that source. UNION drops
            // rows that are entirely identical, so two branches with zero counts and null numero
            // still differ by their tabla tag.
            DB.SQLExec(String.Format("SELECT '1' as tabla, COUNT(*) AS registros, Max(NUMERO) as numero" +
                                        " FROM {0} WHERE ESTADOSERV = {1}", DB.SQLDatabase("SERVICES",
                                        "C_SERVICIOS"), DB.SQLString(_Codigo)) + " UNION " +
                                        String.Format("SELECT '2' as tabla, COUNT(*) AS registros,  Max(TIPO_SER) as numero " +
                                        " FROM {0} WHERE ESTADO = {1} "
                                        , DB.SQLDatabase("SERVICES", "SERV_EST"),
                                        DB.SQLString(_Codigo)) + " UNION " +
                                        String.Format("SELECT '3' as tabla, COUNT(*) AS registros,  Max(e.CODIGO + '-' + e.NOMBRE) as numero " +
                                        " FROM {0} c INNER JOIN {2} e ON c.EMPRESA = e.CODIGO WHERE (c.EDEFECTO = {1} OR c.ECIERRE = {1}) "
                                        , DB.SQLDatabase("SERVICES", "EMPRESA"),
                                        DB.SQLString(_Codigo), DB.SQLDatabase("GESTION", 
                                        "EMPRESA"))   , ref ldTabla); // le decimos a la base de datos que nos de los registros

            // Only sources with at least one record are kept, so an empty list means the state is
            // unused anywhere.
            return ldTabla.AsEnumerable().Where(loRow => Convert.ToInt32(loRow["registros"]) > 0).ToList();
        }
        #endregion Métodos Públicos
    }
    #endregion EstServDA
}
