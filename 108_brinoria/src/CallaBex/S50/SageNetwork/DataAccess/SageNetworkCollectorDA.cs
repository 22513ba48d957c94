using brinoria.ewbase.DataAccess;
using System;
using System.Data;
using brinoria.interficies;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    internal class SageNetworkCollectorDA : BaseDA, ISageNetworkCollectorDA
    {
        /// <summary>
        /// Constructor de la clase SageNetworkCollectorDA
        /// </summary>
        public SageNetworkCollectorDA() : base()
        {
        }

        /// <summary>
        /// Obtiene la conexión correspondiente al ejercicio predeterminado
        /// </summary>
        /// <param name="codigoGrupo">Nombre de la base de datos del grupo</param>
        /// <returns>DataTable con el primer registro que corresponda al ejercicio marcado como predeterminado en la base de datos del grupo.</returns>
        public DataTable ObtenerConexionEjercicioPredeterminado(string codigoGrupo)
        {
            DataTable dt = new DataTable();
            // Returns every default exercise row; callers use the first.
            string strSql = "SELECT conexion FROM " + base.SQLDatabaseReal(codigoGrupo, "EJERCICI") + " WHERE predet = 1";
            base.SQLExec(strSql, ref dt);
            return dt;
        }

        /// <summary>
        /// Obtiene el total de empresas registradas en la tabla de empresas de SageNetwork
        /// </summary>
        /// <param name="nombreBaseDatos">Nombre de la base de datos</param>
        /// <returns>Total de empresas registradas</returns>
        public int ObtenerTotalEmpresasSageNetwork(string nombreBaseDatos)
        {
            DataTable dt = new DataTable();
            // Counts companies not flagged as deleted; a null deleted value is not counted, since
            // the comparison is unknown for null.
            string strSql = "SELECT COUNT(*) AS total FROM " + base.SQLDatabaseReal(nombreBaseDatos, "SN_EMPRESA") + " WHERE deleted <> 1";
            base.SQLExec(strSql, ref dt);
            // An empty result is read as zero companies.
            if (dt == null || dt.Rows.Count == 0)
            {
                return 0;
            }
            return Convert.ToInt32(dt.Rows[0]["total"]);
        }

        // Para detectar llamadas redundantes
        private bool disposedValue;
        // Este código se agrega para implementar correctamente el patrón descartable.
        protected virtual void Dispose(bool disposing)
        {
            // Dispose holds no resources; it only records that it has run.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // Este código se agrega para implementar correctamente el patrón descartable.
        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el método Dispose(bool disposing) anterior.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
