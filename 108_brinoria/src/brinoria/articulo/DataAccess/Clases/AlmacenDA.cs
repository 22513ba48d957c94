using System;
using System.Data;
using brinoria.ewbase.DataAccess;
using brinoria.articulo.DataAccess.Interfaz;
using System.Collections.Generic;
using brinoria.db;

namespace brinoria.articulo.DataAccess.Clases
{
    public class AlmacenDA : BaseDA, IAlmacenDA
    {
        #region Dispose Pattern

        private bool isDisposed;

        ~AlmacenDA()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Verifica si un almacén está siendo utilizado en las tablas del grupo GESTION.
        /// </summary>
        /// <param name="codigoAlmacen">El código del almacén a verificar.</param>
        /// <returns>True si el almacén existe en alguna de las tablas de GESTION; de lo contrario, False.</returns>
        public bool ExisteEnTablasGestion(string codigoAlmacen)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen)) return false;
            // A blank code is treated as not in use.
            return ContarReferenciasGestion(codigoAlmacen) > 0;
        }

        /// <summary>
        /// Verifica si un almacén está siendo utilizado en las tablas del grupo COMUNES.
        /// </summary>
        /// <param name="codigoAlmacen">El código del almacén a verificar.</param>
        /// <returns>True si el almacén existe en alguna de las tablas de COMUNES; de lo contrario, False.</returns>
        public bool ExisteEnTablasComunes(string codigoAlmacen)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen)) return false;
            return ContarReferenciasComunes(codigoAlmacen) > 0;
        }

        /// <summary>
        /// Cuenta el total de referencias de un almacén en tablas del grupo GESTION.
        /// </summary>
        /// <param name="codigoAlmacen">El código del almacén a contar.</param>
        /// <returns>El número total de referencias encontradas.</returns>
        public int ContarReferenciasGestion(string codigoAlmacen)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen)) return 0;
            // These are the tables that must have no rows for the warehouse before it counts as
            // unused. A new table holding an ALMACEN column has to be added here, or references in
            // it are ignored.
            List<string> lstTablas = new List<string> { "STOCKS", "STOCKINI", "REGULARI", "C_PEDIVE", "C_ALBVEN", "C_ALBDEP", "D_ALBVEN", "C_ALBARE", "C_ALBCOM", "C_PEDICO", "D_ALBCOM", "EMPRESA", "C_TRANS", "D_TRANS", "C_PROD", "D_PROD" };
            return ContarReferenciasEnTablas(lstTablas, "GESTION", codigoAlmacen);
        }

        /// <summary>
        /// Cuenta el total de referencias de un almacén en tablas del grupo COMUNES.
        /// </summary>
        /// <param name="codigoAlmacen">El código del almacén a contar.</param>
        /// <returns>El número total de referencias encontradas.</returns>
        public int ContarReferenciasComunes(string codigoAlmacen)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen)) return 0;
            // COMUNES tables are counted separately from the GESTION ones.
            List<string> lstTablas = new List<string> { "COMPRAS", "MODELO", "MOVSERIE", "RECOMPRAS" };
            return ContarReferenciasEnTablas(lstTablas, "COMUNES", codigoAlmacen);
        }

        /// <summary>
        /// Método auxiliar que itera sobre una lista de tablas para contar las referencias de un almacén.
        /// </summary>
        private int ContarReferenciasEnTablas(List<string> tablas, string baseDatos, string codigoAlmacen)
        {
            int cantidadTotal = 0;

            foreach (string tabla in tablas)
            {
                // Each table is counted on its own, so one failing table does not lose the counts
                // already gathered.
                try
                {
                    DataTable dtResultado = new DataTable();
                    string sql = $"SELECT COUNT(*) FROM {DB.SQLDatabase(baseDatos, tabla)} WHERE ALMACEN = {DB.SQLString(codigoAlmacen)}";

                    if (DB.SQLExec(sql, ref dtResultado))
                    {
                        if (dtResultado != null && dtResultado.Rows.Count > 0)
                        {
                            cantidadTotal += Convert.ToInt32(dtResultado.Rows[0][0]);
                        }
                    }
                }
                catch
                {
                    // Se omite la excepción para que el conteo continúe si una tabla en específico falla o no existe
                }
            }

            return cantidadTotal;
        }
        /// <summary>
        /// Elimina la vinculación de un almacén en la tabla STOALMMM.
        /// </summary>
        public bool EliminarStoalmmm(string codigoAlmacen)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen))
                return false;

            // Removes every min/max stock row of the warehouse, whatever the item.
            string tcSQL = $"DELETE FROM {DB.SQLDatabase("GESTION", "STOALMMM")} WHERE ALMACEN = {DB.SQLString(codigoAlmacen)}";
            return DB.SQLExec(tcSQL);
        }

        /// <summary>
        /// Sincroniza STOALMMM con la combinación exacta de Artículo-Tallas-Colores para el almacén seleccionado.
        /// Inserta combinaciones faltantes y purga las sobrantes ignorando referencias nulas.
        /// </summary>
        public bool ActualizarStoalmmm(string codigoAlmacen)
        {
            // A blank code returns true, so callers see success with no work done.
            if (string.IsNullOrWhiteSpace(codigoAlmacen))
                return true;

            // 1. INSERTAR COMBINACIONES FALTANTES
            string tcSQL = "";
            // Runs as one batch: the insert goes first, then the purge. Both sides use the same
            // expected set, so after the insert the purge removes only rows that no longer match
            // any item, size and colour combination.
            tcSQL += $@"INSERT into {DB.SQLDatabase("GESTION", "STOALMMM")} (ALMACEN, ARTICULO, COLOR, MAXIMO, MINIMO, TALLA) ";
            tcSQL += $@" SELECT FALTA.ALMACEN AS ALMACEN, FALTA.ARTICULO AS ARTICULO, COALESCE(FALTA.COLOR, '') AS COLOR, ";
            tcSQL += $@" 0 AS MAXIMO, 0 AS MINIMO, COALESCE(FALTA.TALLA,'') AS TALLA ";
            tcSQL += $@" FROM ( ";

            tcSQL += $@" SELECT almacen.CODIGO AS ALMACEN, ARTICULO.CODIGO AS ARTICULO, COALESCE(ART_COLO.COLOR, '') AS COLOR, ";
            tcSQL += $@" COALESCE(ART_TALL.TALLA,'') AS TALLA ";
            tcSQL += $@" FROM {DB.SQLDatabase("GESTION", "ARTICULO")} ARTICULO ";

            // The cross join is filtered to the single warehouse, which gives one expected row per
            // item for each size and colour pairing. An item with 2 sizes and 3 colours expects 6
            // rows, and an item with neither expects 1 row with empty size and colour.
            tcSQL += $@" INNER JOIN {DB.SQLDatabase("GESTION", "ALMACEN")} ALMACEN on 1=1 ";
            // Empty strings stand in for a missing size or colour on both sides, so EXCEPT and the
            // join match stored rows that use ''.
            tcSQL += $@" LEFT JOIN {DB.SQLDatabase("COMUNES", "ART_TALL")} ART_TALL ON ARTICULO.CODIGO = ART_TALL.ARTICULO ";
            tcSQL += $@" LEFT JOIN {DB.SQLDatabase("COMUNES", "ART_COLO")} ART_COLO ON ARTICULO.CODIGO = ART_COLO.ARTICULO ";
            tcSQL += $@" WHERE ALMACEN.CODIGO = {DB.SQLString(codigoAlmacen)} ";

            // La palabra EXCEPT separa la subconsulta del Orden A de la del Orden B
            tcSQL += $@" except ";
            // EXCEPT removes combinations already stored. New rows start with MINIMO and MAXIMO at
            // 0.
            tcSQL += $@" Select STOALMMM.ALMACEN, STOALMMM.ARTICULO, STOALMMM.COLOR, STOALMMM.TALLA ";
            tcSQL += $@" FROM {DB.SQLDatabase("GESTION", "STOALMMM")} STOALMMM ";
            tcSQL += $@" WHERE STOALMMM.ALMACEN = {DB.SQLString(codigoAlmacen)}) FALTA; ";

            // 2. ELIMINAR COMBINACIONES SOBRANTES
            tcSQL += $@" DELETE {DB.SQLDatabase("GESTION", "STOALMMM")} FROM {DB.SQLDatabase("GESTION", "STOALMMM")} EXISTE ";
            // The join on all four keys deletes stored rows that match no expected combination,
            // for example a size removed from an item.
            tcSQL += $@" INNER JOIN ( Select STOALMMM.ALMACEN AS ALMACEN, STOALMMM.ARTICULO AS ARTICULO, STOALMMM.COLOR AS COLOR, ";
            tcSQL += $@" STOALMMM.TALLA AS TALLA ";
            tcSQL += $@" FROM {DB.SQLDatabase("GESTION", "STOALMMM")} STOALMMM ";
            tcSQL += $@" WHERE STOALMMM.ALMACEN = {DB.SQLString(codigoAlmacen)} ";

            // La palabra EXCEPT separa la subconsulta del Orden B de la del Orden A
            tcSQL += $@" except ";
            tcSQL += $@" SELECT almacen.CODIGO AS ALMACEN, ARTICULO.CODIGO AS ARTICULO, COALESCE(ART_COLO.COLOR, '') AS COLOR, ";
            tcSQL += $@" COALESCE(ART_TALL.TALLA,'') AS TALLA ";
            tcSQL += $@" FROM {DB.SQLDatabase("GESTION", "ARTICULO")} ARTICULO ";

            // Aplicamos exactamente la misma lógica en la purga
            tcSQL += $@" INNER JOIN {DB.SQLDatabase("GESTION", "ALMACEN")} ALMACEN on 1=1 ";
            tcSQL += $@" LEFT JOIN {DB.SQLDatabase("COMUNES", "ART_TALL")} ART_TALL ON ARTICULO.CODIGO = ART_TALL.ARTICULO ";
            tcSQL += $@" LEFT JOIN {DB.SQLDatabase("COMUNES", "ART_COLO")} ART_COLO ON ARTICULO.CODIGO = ART_COLO.ARTICULO ";
            tcSQL += $@" WHERE ALMACEN.CODIGO = {DB.SQLString(codigoAlmacen)}) SOBRA ";
            tcSQL += $@" ON SOBRA.ALMACEN = EXISTE.ALMACEN AND SOBRA.ARTICULO = EXISTE.ARTICULO ";
            tcSQL += $@" AND SOBRA.TALLA = EXISTE.TALLA AND SOBRA.COLOR = EXISTE.COLOR; ";

            return DB.SQLExec(tcSQL);
        }

        /// <summary>
        /// Obtiene todos los almacenes disponibles en la tabla GESTION.ALMACEN.
        /// </summary>
        public Dictionary<string, string> ObtenerTodosLosAlmacenes()
        {
            // Codes are trimmed, so two codes that differ only by trailing spaces would collide.
            // The first one read is kept.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            DataTable dt = new DataTable();

            string tcSQL = $"SELECT CODIGO, NOMBRE FROM {DB.SQLDatabase("GESTION", "ALMACEN")} ORDER BY CODIGO ASC";

            if (DB.SQLExec(tcSQL, ref dt) && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Usamos TrimEnd() para limpiar los espacios en blanco del formato char de SQL Server
                    string codigo = Convert.ToString(row["CODIGO"]).TrimEnd();
                    string nombre = Convert.ToString(row["NOMBRE"]).TrimEnd();

                    if (!dict.ContainsKey(codigo))
                        dict.Add(codigo, nombre);
                }
            }
            return dict;
        }

        #region IDisposable

        private void Dispose(bool isFinilizing)
        {
            if (isDisposed)
                return;

            isDisposed = true;
        }

        #endregion
    }
}
