/*
 * Builds SQL text against the GESTION DEPCSER table for the current serie. One method builds an
 * UPDATE that clears the TRASPASO flag of one albaran line. The other builds a scalar subquery
 * that yields the next NUMERO for the line held in _oDocLin. Neither method runs the SQL; callers
 * receive only the text.
 */
using System;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.db;
using brinoria.interficies;
using System.Data.Common;
using System.Windows.Forms;

namespace brinoria.serie
{
    //--------------------------------------------
    /// <summary>
    /// Tabla[DEPCSER]
    /// </summary>
    //--------------------------------------------
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region ObtenerQueryDepcser

        /// <summary>
        /// Obtiene la query a utilizar dependiendo de la operacion.
        /// </summary>
        /// <param name="teOperacion"></param>
        /// <param name="toParametros"></param>
        /// <returns></returns>
        private string ObtenerQueryDepcser(eOperacionesDepcser teOperacion, object toParametros)
        {
            // Operations other than Desmarcar_Traspaso leave the query empty before the final
            // conversion.
            string tsQuery = "";
            if (teOperacion == eOperacionesDepcser.Desmarcar_Traspaso)
            {
                string tsEmpresa = "";
                string tsNumero = "";
                string tsLinea = "";

                // If the parameters are not a string dictionary, every filter stays an empty
                // string.
                Dictionary<string, string> loDic = toParametros as Dictionary<string, string>;
                if (loDic != null)
                {
                    if (loDic.ContainsKey("_Empresa"))
                    {
                        tsEmpresa = loDic["_Empresa"];
                    }

                    if (loDic.ContainsKey("_Numero"))
                    {
                        tsNumero = loDic["_Numero"];
                    }


                    if (loDic.ContainsKey("_Linea"))
                    {
                        tsLinea = loDic["_Linea"];
                    }

                    // _LineaReal takes precedence over _Linea when both keys are present.
                    if (loDic.ContainsKey("_LineaReal"))
                    {
                        tsLinea = loDic["_LineaReal"];
                    }
                }

                // ALBARAN is trimmed of trailing spaces and then right-aligned to ten characters,
                // so "123 " becomes seven spaces followed by "123"; the serie filter comes from
                // the _Serie field.
                tsQuery = "UPDATE " + DB.SQLDatabase("GESTION", "DEPCSER") + "  SET TRASPASO = 0 WHERE " +
                          "EMPRESA = "+ DB.SQLString(tsEmpresa, 0, ' ', false) +
                          " AND ALBARAN = " + DB.SQLString(tsNumero.TrimEnd().PadLeft(10), 0, ' ', false) +
                          " AND LINEA = " + DB.SQLString(tsLinea, 0, ' ', false) +
                          " AND SERIE = " + DB.SQLString(_Serie, 0, ' ', false);
            }

            return tsQuery.__ToConcatenableQuery();
        }
        #endregion

        #region Query Numero


        private string ObtenerQuery_Numero_Depcser()
        {
            string respuesta = string.Empty;
            // Members are bound at run time, so _oDocLin must expose _Empresa, _Numero and
            // _LineaReal or the call fails.
            dynamic loDocLin = _oDocLin;

            // The next number is the highest existing NUMERO plus one, or 1 when the line has
            // none, formatted as five right-aligned characters: a maximum of 7 gives four spaces
            // then 8. The surrounding parentheses let it be embedded as a subquery.
            respuesta = "(SELECT STR(COALESCE(MAX(DEPCSERNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + DB.SQLDatabase("GESTION", "DEPCSER") + " DEPCSERNUM WHERE DEPCSERNUM.EMPRESA = " + DB.SQLString(loDocLin._Empresa) + " AND DEPCSERNUM.ALBARAN = " + DB.SQLString(loDocLin._Numero) + " AND DEPCSERNUM.LINEA   = " + DB.SQLString(loDocLin._LineaReal) + ") ";

            return respuesta;
        }
        #endregion

    }
}
