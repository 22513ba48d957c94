using System;
using System.Data;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;

namespace brinoria.articulo.DataAccess.Clases
{
    /// <summary>
    /// Checks whether any item in GESTION.ARTICULO uses a given characteristic.
    /// </summary>
    public class CaracteristicaDA : BaseDA, ICaracteristicaDA, IDisposable
    {
        private bool isDisposed;
        
        /// <summary>
        /// Destructor de la clase
        /// </summary>
        ~CaracteristicaDA()
        {
            Dispose(false);
        }

        /// <summary>
        /// Destructor de la clase
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Verifica si existen artículos asociados a una característica
        /// </summary>
        /// <param name="codigoCaracteristica">Código de la característica</param>
        /// <returns>True si existen artículos asociados</returns>
        public bool ExistenArticulosConCaracteristica(string codigoCaracteristica)
        {
            // A null, empty or blank code is answered without touching the database.
            if (String.IsNullOrWhiteSpace(codigoCaracteristica))
                return false;

            int liIndex = ContarArticulosConCaracteristica(codigoCaracteristica);
            return liIndex > 0;
        }

        /// <summary>
        /// Cuenta el número de artículos asociados a una característica
        /// </summary>
        /// <param name="codigoCaracteristica">Código de la característica</param>
        /// <returns>Número de artículos asociados</returns>
        public int ContarArticulosConCaracteristica(string codigoCaracteristica)
        {
            if (String.IsNullOrWhiteSpace(codigoCaracteristica))
                return 0;

            DataTable loDataTable = new DataTable();

            bool result = DB.SQLExec(
                $"SELECT COUNT(*) FROM {DB.SQLDatabase("GESTION", "ARTICULO")} WHERE CARAC = {DB.SQLString(codigoCaracteristica)}",
                ref loDataTable);

            // A failed query and a characteristic with no items both return 0. Callers cannot tell
            // the two apart.
            if (result == false || loDataTable == null || loDataTable.Rows.Count == 0)
                return 0;

            // COUNT(*) is read by position because the column has no alias.
            return Convert.ToInt32(loDataTable.Rows[0][0]);
        }

        /// <summary>
        /// Metodo que Hace el trabajo del destructor para liberar los recursos
        /// </summary>
        /// <param name="isFinilizing">True si se libera tambien allí el manejador base</param>
        private void Dispose(bool isFinilizing)
        {
            if (isDisposed)
                return;

            isDisposed = true;
        }
    }
}
