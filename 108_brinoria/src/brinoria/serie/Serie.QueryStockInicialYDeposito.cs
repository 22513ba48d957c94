/*
 * Builds SQL scalar subqueries as text for the series maintenance. One gives the next
 * initial-stock number for the current document line, read from the dynamic _oDocLin; the other
 * tells whether this series code is flagged as a deposit in purchases.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.serie;
using System.Windows.Forms;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region Campos dobles
        /// <summary>
        /// Must be set before building the stock-number query; its members are resolved only at
        /// runtime.
        /// </summary>
        protected internal dynamic _oDocLin = null;
        #endregion

        #region Propiedades Operaciones Extendidas
        public string _Articulo => _cArticulo;
        #endregion

        #region Funciones privadas
        private string ObtenerQuery_Numero_StockInicial()
        {
            string result = string.Empty;
            // With no matching rows MAX is null, so COALESCE gives 1; STR pads to five characters,
            // so a maximum of 7 yields "    8".
            result = "(SELECT STR(COALESCE(MAX(INICIALSERNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + " INICIALSERNUM WHERE INICIALSERNUM.EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " AND INICIALSERNUM.ALMACEN  = " + DB.SQLString(_oDocLin._Almacen) + " AND INICIALSERNUM.FECHA  = " + DB.SQLString(_oDocLin._Fecha) + " AND INICIALSERNUM.ARTICULO  = " + DB.SQLString(_oDocLin._Articulo) + " AND INICIALSERNUM.LINEA   = " + DB.SQLString(_oDocLin._LineaReal) + ") ";            
            return result;
            
        }
        private string ObtenerQuery_EsUnDeposito()
        {
            string result = string.Empty;
            // The constant UNION row guarantees a result, so an unknown series yields 0; only 'D'
            // maps to 1.
            result = "(SELECT CAST(MAX(CAST(DATOS.DEPOSITO as int)) as bit) AS DEPOSITO FROM (SELECT COALESCE(CASE DEPOSITO WHEN 'D' THEN CAST(1 as bit) ELSE CAST(0 as bit) END, CAST(0 as bit)) AS DEPOSITO  FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " WHERE SERIE = " + DB.SQLString(_Codigo) + " UNION SELECT  CAST(0 as bit) AS DEPOSITO) DATOS )";
            return result;
        }
        #endregion

    }
}
