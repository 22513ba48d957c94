namespace brinoria.serie
{
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.interficies;
    using System.Collections.Generic;
    using brinoria.articulo;

    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {

        #region Propiedades

        /// <summary>
        /// Builds the SQL for the next transfer number of the current line's item. Company, note
        /// number and item are read late-bound from _oDocLin, so a missing member only fails at run
        /// time.
        /// </summary>
        private string ObtenerQuery_Numero_Transser()
        {
            string lcQuery = string.Empty;

            // Parenthesised so it can be embedded as a subquery. COALESCE yields 1 when the item
            // has no transfer rows on this delivery note; otherwise MAX + 1 (e.g. 7 gives 8). STR
            // pads it right-aligned to five characters ("    8"), and a value over five digits
            // comes back as asterisks.
            lcQuery = "(SELECT STR(COALESCE(MAX(TRANSSERNUM.NUMERO) + 1,1),5) AS NUMERO FROM "+ brinoria.db.DB.SQLDatabase("GESTION", "TRANSSER") + " TRANSSERNUM WHERE TRANSSERNUM.EMPRESA = " + DB.SQLString(((dynamic)_oDocLin)._Empresa) + " AND TRANSSERNUM.ALBARAN  = " + DB.SQLString(((dynamic)_oDocLin)._Numero) + " AND TRANSSERNUM.ARTICULO  = " + DB.SQLString(((dynamic)_oDocLin)._Articulo) + ") ";
            return lcQuery;
        }

        #endregion

        #region Acciones de actualización de datos

        #region Compras

        /// <summary>Devuelve la query necesaria para cada operación</summary>
        /// <param name="teOperacion">Operación origen</param>
        /// <returns>La cadena de query a usar</returns>
        protected internal virtual string ObtenerQueryCompras(eOperacionesCompras teOperacion)
        {
            // Every filter value is passed empty, so only the operation decides the query.
            return ObtenerQueryCompras(teOperacion, "", "", "", "", "");
        }

        /// <summary>Devuelve la query necesaria para cada operación</summary>
        /// <param name="teOperacion">Operación origen</param>
        /// <param name="tcSerie">Serie insertada</param>
        /// <param name="tcEmpresa">Empresa de la operación</param>
        /// <param name="tcNumero">Número del documnto de operación</param>
        /// <param name="tcLetra">Letra del documento i/o partida y subpartida de la operación</param>
        /// <returns>La cadena de query a usar</returns>
        protected internal virtual string ObtenerQueryCompras(eOperacionesCompras teOperacion, string tcSerie, string tcEmpresa, string tcNumero, string tcLetra)
        {
            return ObtenerQueryCompras(teOperacion, tcSerie, tcEmpresa, tcNumero, tcLetra, "");
        }

        /// <summary>Devuelve la query de la operación origen indicada</summary>
        /// <param name="teOperacion">Operación origen</param>
        /// <param name="toParametros">Parámetros de la operación</param>
        /// <returns>La cadena de query a usar</returns>
        protected internal virtual string ObtenerQueryCompras(eOperacionesCompras teOperacion, object toParametros)
        {
            string lcEmpresa = "";
            string lcNumero = "";
            string lcLinea = "";

            // A null or non-dictionary argument leaves company, number and line as empty strings.
            Dictionary<string, string> loParametrosOp = toParametros as Dictionary<string, string>;
            if (loParametrosOp != null)
            {
                if (loParametrosOp.ContainsKey("_Empresa"))
                    lcEmpresa = loParametrosOp["_Empresa"];
                if (loParametrosOp.ContainsKey("_Numero"))
                    lcNumero = loParametrosOp["_Numero"];
                if (loParametrosOp.ContainsKey("_Linea"))
                    lcLinea = loParametrosOp["_Linea"];
                // When both keys are present, _LineaReal overrides _Linea.
                if (loParametrosOp.ContainsKey("_LineaReal"))
                    lcLinea = loParametrosOp["_LineaReal"];
            }

            // The series and letter are always passed empty from this overload.
            return ObtenerQueryCompras(teOperacion, "", lcEmpresa, lcNumero, "", lcLinea);
        }
        #endregion
        #endregion
    }
}
