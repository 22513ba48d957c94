using System;
using System.Data;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;

namespace brinoria.articulo.DataAccess.Clases
{
    /// <summary>
    /// Reads and updates brands in GESTION.MARCAS. The queries build values into the SQL text
    /// through DB.SQLString and DB.SQLTrue, not parameters.
    /// </summary>
    public class MarcaDA : BaseDA, IMarcaDA, IDisposable
    {
        private bool isDisposed;

        /// <summary>
        /// Destructor de la clase
        /// </summary>
        ~MarcaDA()
        {
            // Runs from the finalizer. Dispose(bool) only sets a flag, so nothing is released
            // here.
            Dispose(false);
        }
        
        /// <summary>
        /// Destructor de la clase
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once disposed explicitly, the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Obtiene todas las marcas desde la tabla MARCAS con la nueva estructura
        /// </summary>
        /// <returns>DataTable con las marcas</returns>
        public DataTable GetMarcas()
        {
            var loDataTable = new DataTable();

            // This column list is repeated in GetMarca, GetMarcasVisiblesTPV and GetMarcasPorTCP.
            // Callers may read columns by name, so keep all four lists in step.
            DB.SQLExec(
                "SELECT " +
                "                                codigo,\r\n" +
                "                                nombre,\r\n" +
                "                                margen,\r\n" +
                "                                tcp,\r\n" +
                "                                descuen,\r\n" +
                "                                foto,\r\n" +
                "                                backcolor,\r\n" +
                "                                forecolor,\r\n" +
                "                                fonttpv,\r\n" +
                "                                vertpv,\r\n" +
                "                                guid\r\n" +
                "                            FROM " + DB.SQLDatabase("GESTION", "MARCAS") + "\r\n" +
                "                            ORDER BY codigo",
                ref loDataTable);

            return loDataTable;
        }

        /// <summary>
        /// Obtiene una marca específica por código
        /// </summary>
        /// <param name="codigo">Código de la marca</param>
        /// <returns>DataTable con la marca</returns>
        public DataTable GetMarca(string codigo)
        {
            var loDataTable = new DataTable();

            // Returns a table with no rows, not null, when the code does not exist. The code is
            // quoted by DB.SQLString.
            DB.SQLExec(
                "SELECT " +
                "                                codigo,\r\n" +
                "                                nombre,\r\n" +
                "                                margen,\r\n" +
                "                                tcp,\r\n" +
                "                                descuen,\r\n" +
                "                                foto,\r\n" +
                "                                backcolor,\r\n" +
                "                                forecolor,\r\n" +
                "                                fonttpv,\r\n" +
                "                                vertpv,\r\n" +
                "                                guid\r\n" +
                "                            FROM " + DB.SQLDatabase("GESTION", "MARCAS") + "\r\n" +
                "                            WHERE codigo = " + DB.SQLString(codigo),
                ref loDataTable);

            return loDataTable;
        }

        /// <summary>
        /// Obtiene marcas visibles en el TPV
        /// </summary>
        /// <returns>DataTable con las marcas visibles en TPV</returns>
        public DataTable GetMarcasVisiblesTPV()
        {
            var loDataTable = new DataTable();

            // DB.SQLTrue supplies the database's literal for true, so the filter matches what
            // SetVisibilidadTPV writes.
            DB.SQLExec(
                "SELECT " +
                "                                codigo,\r\n" +
                "                                nombre,\r\n" +
                "                                margen,\r\n" +
                "                                tcp,\r\n" +
                "                                descuen,\r\n" +
                "                                foto,\r\n" +
                "                                backcolor,\r\n" +
                "                                forecolor,\r\n" +
                "                                fonttpv,\r\n" +
                "                                vertpv,\r\n" +
                "                                guid\r\n" +
                "                            FROM " + DB.SQLDatabase("GESTION", "MARCAS") + "\r\n" +
                "                            WHERE vertpv = " + DB.SQLTrue() + "\r\n" +
                "                            ORDER BY codigo",
                ref loDataTable);

            return loDataTable;
        }

        /// <summary>
        /// Obtiene marcas por TCP
        /// </summary>
        /// <param name="codigoTCP">Código del TCP</param>
        /// <returns>DataTable con las marcas del TCP</returns>
        public DataTable GetMarcasPorTCP(string codigoTCP)
        {
            var loDataTable = new DataTable();

            // An empty or unknown TCP code gives an empty table.
            DB.SQLExec(
                "SELECT " +
                "                                codigo,\r\n" +
                "                                nombre,\r\n" +
                "                                margen,\r\n" +
                "                                tcp,\r\n" +
                "                                descuen,\r\n" +
                "                                foto,\r\n" +
                "                                backcolor,\r\n" +
                "                                forecolor,\r\n" +
                "                                fonttpv,\r\n" +
                "                                vertpv,\r\n" +
                "                                guid\r\n" +
                "                            FROM " + DB.SQLDatabase("GESTION", "MARCAS") + "\r\n" +
                "                            WHERE tcp = " + DB.SQLString(codigoTCP) + "\r\n" +
                "                            ORDER BY codigo",
                ref loDataTable);

            return loDataTable;
        }

        /// <summary>
        /// Verifica si existen artículos asociados a una marca
        /// </summary>
        /// <param name="codigoMarca">Código de la marca</param>
        /// <returns>True si existen artículos</returns>
        public bool ExistenArticulosPorMarca(string codigoMarca)
        {
            DataTable loDataTable = new DataTable();

            // The count is aliased "total" because the return line reads that column by name.
            DB.SQLExec(
                "SELECT COUNT(*) AS total\r\n" +
                "                            FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + "\r\n" +
                "                            WHERE marca = " + DB.SQLString(codigoMarca),
                ref loDataTable);

            // Zero items, or a failed query that leaves no rows, both give false.
            return loDataTable != null && loDataTable.Rows.Count > 0 && Convert.ToInt32(loDataTable.Rows[0]["total"]) > 0;
        }

        /// <summary>
        /// Obtiene el descuento de una marca
        /// </summary>
        /// <param name="codigoMarca">Código de la marca</param>
        /// <returns>Descuento de la marca</returns>
        public decimal GetDescuentoMarca(string codigoMarca)
        {
            DataTable loDataTable = new DataTable();

            DB.SQLExec(
                "SELECT descuen\r\n" +
                "                            FROM " + DB.SQLDatabase("GESTION", "MARCAS") + "\r\n" +
                "                            WHERE codigo = " + DB.SQLString(codigoMarca),
                ref loDataTable);

            // An unknown brand returns 0. Callers cannot tell that apart from a brand whose
            // discount is 0.
            if (loDataTable != null && loDataTable.Rows.Count > 0)
            {
                // A NULL descuen raises InvalidCastException from Convert.ToDecimal.
                return Convert.ToDecimal(loDataTable.Rows[0]["descuen"]);
            }

            return 0.0M;
        }

        /// <summary>
        /// Obtiene el margen de una marca
        /// </summary>
        /// <param name="codigoMarca">Código de la marca</param>
        /// <returns>Margen de la marca</returns>
        public decimal GetMargenMarca(string codigoMarca)
        {
            DataTable loDataTable = new DataTable();

            DB.SQLExec(
                "SELECT margen\r\n" +
                "                            FROM " + DB.SQLDatabase("GESTION", "MARCAS") + "\r\n" +
                "                            WHERE codigo = " + DB.SQLString(codigoMarca),
                ref loDataTable);

            // As with the discount, an unknown brand gives a margin of 0, and a NULL margen
            // throws.
            if (loDataTable != null && loDataTable.Rows.Count > 0)
            {
                return Convert.ToDecimal(loDataTable.Rows[0]["margen"]);
            }

            return 0.0M;
        }

        /// <summary>
        /// Actualiza la configuración de una marca
        /// </summary>
        /// <param name="codigoMarca">Código de la marca</param>
        /// <param name="foto">Ruta de la foto</param>
        /// <param name="backColor">Color de fondo</param>
        /// <param name="foreColor">Color de texto</param>
        /// <param name="fontTpv">Fuente TPV</param>
        /// <returns>True si se actualizó correctamente</returns>
        public bool ActualizarConfiguracionMarca(string codigoMarca, string foto, int backColor, int foreColor, string fontTpv)
        {
            // Only photo, colours and font are changed. Name, margin, discount and TPV visibility
            // stay as they were. The colours are passed as ints through DB.SQLString.
            return DB.SQLExec(
                "UPDATE " + DB.SQLDatabase("GESTION", "MARCAS") + "\r\n" +
                "                            SET foto = " + DB.SQLString(foto) + ",\r\n" +
                "                                backcolor = " + DB.SQLString(backColor) + ",\r\n" +
                "                                forecolor = " + DB.SQLString(foreColor) + ",\r\n" +
                "                                fonttpv = " + DB.SQLString(fontTpv) + "\r\n" +
                "                            WHERE codigo = " + DB.SQLString(codigoMarca));
        }

        /// <summary>
        /// Establece la visibilidad en TPV de una marca
        /// </summary>
        /// <param name="codigoMarca">Código de la marca</param>
        /// <param name="visible">True para visible, False para oculta</param>
        /// <returns>True si se actualizó correctamente</returns>
        public bool SetVisibilidadTPV(string codigoMarca, bool visible)
        {
            // Writes the same true literal that GetMarcasVisiblesTPV filters on.
            return DB.SQLExec(
                "UPDATE " + DB.SQLDatabase("GESTION", "MARCAS") + "\r\n" +
                "                            SET vertpv = " + (visible ? DB.SQLTrue() : DB.SQLFalse()) + "\r\n" +
                "                            WHERE codigo = " + DB.SQLString(codigoMarca));
        }

        /// <summary>
        /// Metodo que Hace el trabajo del destructor para liberar los recursos
        /// </summary>
        /// <param name="isFinilizing">True si se libera tambien allí el manejador base</param>
        private void Dispose(bool isFinilizing)
        {
            // Repeated calls do nothing after the first one.
            if (isDisposed)
                return;

            isDisposed = true;
        }
    }
}
