using System;
using System.Collections.Generic;
using System.Data;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.db;

namespace brinoria.articulo.DataAccess.Clases
{
    /// <summary>
    /// Lookups used while editing items: whether a code is taken, size and colour names, and
    /// whether a supplier reference is used by another item.
    /// </summary>
    public class ReferenciasProveedorDA : BaseDA, IReferenciasProveedorDA
    {
        /// <summary>
        /// Valida si existe algún registro en la tabla indicada con el codigo
        /// </summary>
        /// <param name="tcValue">Código a validar</param>
        /// <param name="tcTable">Nombre de la tabla</param>
        /// <param name="tcDataBase">Entorno: GESTION o COMUNES</param>
        /// <returns>Verdadero si existe el código en la tabla</returns>
        public bool ExisteCodigoEnTabla(string tcValue, string tcTable, string tcDataBase)
        {
            DataTable loDataTable = new DataTable();
            // Only the table name is built into the text, through DB.SQLDatabase; the code value
            // always goes in as a parameter.
            string lsSQL = $"SELECT codigo FROM {DB.SQLDatabase(tcDataBase, tcTable)} WHERE codigo = @codigo";
            
            var loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", tcValue, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lsSQL, ref loDataTable, loParams);
            // A null table or no rows gives false; any match, even duplicated, gives true.
            return loDataTable != null && loDataTable.Rows.Count > 0;
        }

        /// <summary>
        /// Obtiene el nombre de una talla por su código
        /// </summary>
        /// <param name="tcCodigo">Código de la talla</param>
        /// <returns>DataTable con el nombre de la talla</returns>
        public DataTable ObtenerNombreTalla(string tcCodigo)
        {
            DataTable loDataTable = new DataTable();
            // Sizes are looked up by code alone, with no company filter. An unknown code returns
            // an empty table, not null.
            string lsSQL = $"SELECT nombre FROM {DB.SQLDatabase("COMUNES", "TALLAS")} WHERE codigo = @codigo";
            
            var loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lsSQL, ref loDataTable, loParams);
            return loDataTable;
        }

        /// <summary>
        /// Obtiene el nombre de un color por su código
        /// </summary>
        /// <param name="tcCodigo">Código del color</param>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <returns>DataTable con el nombre del color</returns>
        public DataTable ObtenerNombreColor(string tcCodigo, string tcEmpresa)
        {
            DataTable loDataTable = new DataTable();
            // Colours are keyed by both code and company, so the same code may have a different
            // name per company.
            string lsSQL = $"SELECT nombre FROM {DB.SQLDatabase("COMUNES", "COLORES")} WHERE codigo = @codigo AND empresa = @empresa";
            
            var loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar),
                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lsSQL, ref loDataTable, loParams);
            return loDataTable;
        }

        /// <summary>
        /// Valida si una referencia ya está en uso por otro artículo del mismo proveedor
        /// </summary>
        /// <param name="tcReferencia">Referencia a validar</param>
        /// <param name="tcProveedor">Código del proveedor</param>
        /// <param name="tcArticulo">Código del artículo</param>
        /// <returns>DataTable con los artículos que usan esta referencia</returns>
        public DataTable ValidarReferenciaExistente(string tcReferencia, string tcProveedor, string tcArticulo)
        {
            DataTable loDataTable = new DataTable();
            // The item being edited is excluded, so keeping its own reference is not reported.
            // Both sides are upper-cased, so the match ignores case.
            string lsSQL = $@"SELECT b.codigo, b.nombre
                              FROM {DB.SQLDatabase("GESTION", "REFERPRO")} a
                              INNER JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} b ON a.articulo = b.codigo
                              WHERE a.proveedor = @proveedor AND a.articulo != @articulo AND upper(a.Referencia) = @referencia";
            
            var loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@proveedor", tcProveedor, SqlDbType.VarChar),
                new DB.QueryParams("@articulo", tcArticulo, SqlDbType.VarChar),
                new DB.QueryParams("@referencia", tcReferencia.ToUpper(), SqlDbType.VarChar)
            };

            DB.SQLExecParams(lsSQL, ref loDataTable, loParams);
            return loDataTable;
        }
    }
}
