using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.serie
{
    /// <summary>Clase para manipular el grupo de tablas de las operaciones</summary>
    /// <remarks>Información extendida</remarks>
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region Métodos (PÚBLIC)
        /// <summary>Obtiene una query para DEPSER</summary>
        /// <param name="teOperacion">Tipo de operaci&oacute;n (marcar, desmarcar)</param>
        /// <param name="toParametros">Informacion relativa al lote, se utiliza el empresa num letra posicion, incluso la propia serie</param>
        private string ObtenerQueryDepser(eOperacionesDepser teOperacion, object toParametros)
        {
            string lcQuery = "";
            string lcEmpresa = "";
            string lcNumero = "";
            string lcLetra = "";
            string lcLinea = "";

            Dictionary<string, string> loParametros = toParametros as Dictionary<string, string>;

            // Without a dictionary, every key stays empty and the statement filters on empty
            // values.
            if (loParametros != null)
            {
                if (loParametros.ContainsKey("_Empresa"))
                {
                    lcEmpresa = loParametros["_Empresa"];
                }
                if (loParametros.ContainsKey("_Numero"))
                {
                    // The last two characters of _Numero are the letter, so "123XY" gives number
                    // "123" and letter "XY". A value shorter than two characters throws here.
                    lcNumero = loParametros["_Numero"].Substring(0, loParametros["_Numero"].Length - 2);
                    lcLetra = loParametros["_Numero"].Substring(loParametros["_Numero"].Length - 2);
                }
                if (loParametros.ContainsKey("_Linea"))
                {
                    lcLinea = loParametros["_Linea"];
                }
                // Checked after _Linea so that _LineaReal wins when both keys are present.
                if (loParametros.ContainsKey("_LineaReal"))
                {
                    lcLinea = loParametros["_LineaReal"];
                }
            }

            // Unmarking and marking share the same filter and differ only in the TRASPASO value
            // written. Any other operation leaves the query empty.
            if (teOperacion == eOperacionesDepser.Desmarcar_Traspaso)
            {
                // -- Marca las series del depósito como desmarcadas
                lcQuery = "UPDATE " + DB.SQLDatabase("GESTION", "DEPSER") +
                          "  SET TRASPASO = 0" +
                          " WHERE EMPRESA = " + DB.SQLString(lcEmpresa, 0) +
                          " AND DEPOSITO = " + DB.SQLString(lcNumero.TrimEnd().PadLeft(10), 0) +
                          " AND LINEA = " + DB.SQLString(lcLinea, 0) +
                          " AND SERIE = " + DB.SQLString(_Serie, 0) +
                          " AND LETRA = " + DB.SQLString(lcLetra.Trim(), 0);
            }

            if (teOperacion == eOperacionesDepser.Marcar_Traspaso)
            {
                // -- Marca las series del depósito como seleccionadas
                // -- Pudimos contar con los envíos de series donde varias tienen el mismo número de línea, para ello nos vemos forzado a decirle el nº serie y nº doc... en esta caso, seudo-número albarán
                lcQuery = "UPDATE " + DB.SQLDatabase("GESTION", "DEPSER") +
                          "  SET TRASPASO = 1" +
                          " WHERE EMPRESA = " + DB.SQLString(lcEmpresa, 0) +
                          " AND DEPOSITO = " + DB.SQLString(lcNumero.TrimEnd().PadLeft(10), 0) +
                          " AND LINEA = " + DB.SQLString(lcLinea, 0) +
                          " AND SERIE = " + DB.SQLString(_Serie, 0) +
                          " AND LETRA = " + DB.SQLString(lcLetra.Trim(), 0);
            }
            // The statement is passed through a helper so it can be concatenated with other
            // statements.
            return ExtensionesSerie.__ToConcatenableQuery(lcQuery);
        }

        /// <summary>Obtiene la querie para la inserci&oacute;n del n&uacute;mero de serie</summary>
        private string ObtenerQuery_Numero_Depser()
        {
            string lcQuery = string.Empty;
            dynamic loDocLin = _oDocLin;
            // Next entry number for the deposit line: the highest NUMERO plus one, or 1 when the
            // line has none, formatted right-aligned in five characters. A maximum of 7 gives "
            // 8".
            lcQuery = "(SELECT STR(COALESCE(MAX(DEPSERNUM.NUMERO) + 1,1),5) AS NUMERO" +
                      " FROM " + DB.SQLDatabase("GESTION", "DEPSER") + " DEPSERNUM" +
                      " WHERE DEPSERNUM.EMPRESA = " + DB.SQLString(loDocLin._Empresa) +
                      " AND DEPSERNUM.DEPOSITO  = " + DB.SQLString(loDocLin._Numero) +
                      " AND DEPSERNUM.LETRA   = " + DB.SQLString(loDocLin._Letra) +
                      " AND DEPSERNUM.LINEA   = " + DB.SQLString(loDocLin._LineaReal) + ") ";
            // Wrapped in parentheses so the caller can embed it as a subquery.
            return lcQuery;
        }

        #endregion
    }
}
