/*
 * Builds the SQL text that deletes, inserts or updates one GESTION TRASPSER row tying the current
 * series to the document line in _oDocLin. Rows are keyed by company, ALBARAN, real line and
 * series. Insert and update also set NUMERO, either from a position given by the caller or from
 * the expression ObtenerQuery_Numero_Traspser returns.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using brinoria;
using brinoria.db;
using Newtonsoft.Json;
using brinoria.interficies;

using brinoria.ewbase;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        protected internal virtual string ObtenerQueryTraspser(eOperacionesTraspser teOperacion, string tcPosicionLista = "")
        {
            string cExpresion = string.Empty;
                switch (teOperacion)
                {
                    case eOperacionesTraspser.Borrar:
                        // ALBARAN is right-trimmed and then left-padded to ten characters, so
                        // "123" is matched as seven spaces followed by "123". Insert and update
                        // pad it the same way, which lets all three statements address the same
                        // row.
                        cExpresion = "DELETE FROM " + DB.SQLDatabase("GESTION", "TRASPSER") + "  WHERE " +
                                     "EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " +
                                     DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                     " AND LINEA = " + DB.SQLString(_oDocLin._LineaReal) +
                                     " AND SERIE = " + DB.SQLString(_Serie);
                        break;
                    case eOperacionesTraspser.Insertar:
                        // A blank position means ObtenerQuery_Numero_Traspser supplies NUMERO, and
                        // its text goes into the SQL unquoted. A given position is quoted as a
                        // string literal instead.
                        if (string.IsNullOrWhiteSpace(tcPosicionLista))
                        {
                            tcPosicionLista = ObtenerQuery_Numero_Traspser();
                        }
                        else
                        {
                            tcPosicionLista = DB.SQLString(tcPosicionLista);
                        }
                        string cArticulo;
                        // The line's own article takes precedence after trimming. The series'
                        // _Articulo is used only when the line's article is null or whitespace.
                        if (string.IsNullOrWhiteSpace(_oDocLin._Articulo))
                        {
                            cArticulo = _Articulo;
                        }
                        else
                        {
                            cArticulo = _oDocLin._Articulo.ToString().Trim();
                        }
                        cExpresion = "INSERT INTO " + DB.SQLDatabase("GESTION", "TRASPSER") + "  (EMPRESA,ALBARAN,ARTICULO,LINEA,SERIE,NUMERO) Values(" +
                                     DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", " + DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + ", " +
                                     DB.SQLString(cArticulo) + ", " + DB.SQLString(_oDocLin._LineaReal) + ", " +
                                     DB.SQLString(_Serie) + ", " + tcPosicionLista + ")";
                        break;
                    case eOperacionesTraspser.Actualizar:
                        // This follows the same NUMERO rule as insert, but here only NUMERO
                        // changes on the row matched by the delete's key.
                        if (string.IsNullOrWhiteSpace(tcPosicionLista))
                        {
                            tcPosicionLista = ObtenerQuery_Numero_Traspser();
                        }
                        else
                        {
                            tcPosicionLista = DB.SQLString(tcPosicionLista);
                        }
                        cExpresion = "UPDATE " + DB.SQLDatabase("GESTION", "TRASPSER") + "  SET NUMERO = " + tcPosicionLista + " WHERE " +
                                     "EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " +
                                     DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                     " AND LINEA = " + DB.SQLString(_oDocLin._LineaReal) +
                                     " AND SERIE = " + DB.SQLString(_Serie);
                        break;
                    default:
                        // Any other operation value yields an empty expression rather than an
                        // error.
                        cExpresion = "";
                        break;
                }
            // Every branch, including the empty default, is passed through __ToConcatenableQuery
            // before returning.
            return cExpresion.__ToConcatenableQuery();
        }
    }
}
