/*
 * Builds one SQL statement on the PRODUSER table for the current document line and serie: a
 * delete, an insert, or an update of NUMERO, chosen by the operation argument. All three match on
 * company, document number, absolute line number and serie. For insert and update, the list
 * position comes from the caller as a quoted value or, when none is given, from a query text built
 * by another method. The result passes through __ToConcatenableQuery and ends with a newline.
 */
using System;

using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        protected internal virtual string ObtenerQueryProduser(eOperacionesProduser teOperacion, string tcPosicionLista = "")
        {
            string result = string.Empty;

            int lineaReal = _oDocLin._LineaReal < 0 ? _oDocLin._LineaReal * -1 : _oDocLin._LineaReal;

            switch (teOperacion)
            {
                case eOperacionesProduser.Borrar:
                    // The document number is right-aligned to 10 characters and trailing spaces
                    // are trimmed, so "123" becomes "       123".
                    result = "DELETE FROM " + DB.SQLDatabase("GESTION", "PRODUSER") + "  WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " + DB.SQLString(_oDocLin._Numero.ToString().PadLeft(10).TrimEnd()) + " AND LINEA = " + DB.SQLString(lineaReal, 0, ' ', false) + " AND SERIE = " + DB.SQLString(_Serie, 0, ' ', false);

                    break;
                case eOperacionesProduser.Insertar:
                    // A blank position is replaced by the query text from
                    // ObtenerQuery_Numero_Reguser, which is concatenated unquoted; a given
                    // position is quoted as a literal.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Reguser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista, 0, ' ', false);
                    }

                    string tcArticuloLocal;
                    // The article comes from the document line, trimmed, and falls back to the
                    // serie's own _Articulo when the line's is blank.
                    if (string.IsNullOrWhiteSpace(_oDocLin._Articulo))
                    {
                        tcArticuloLocal = _Articulo;
                    }
                    else
                    {
                        tcArticuloLocal = _oDocLin._Articulo.ToString().Trim();
                    }

                    result = "INSERT INTO " + DB.SQLDatabase("GESTION", "PRODUSER") + "  (EMPRESA,ALBARAN,ARTICULO,LINEA,SERIE,NUMERO) Values(" + DB.SQLString(_oDocLin._Empresa.ToString()
                        .Trim()) + ", " + DB.SQLString(_oDocLin._Numero.ToString().PadLeft(10).TrimEnd()) + ", " + DB.SQLString(tcArticuloLocal, 0, ' ', false) + ", " + DB.SQLString(lineaReal, 0, ' ', false) + ", " + DB.SQLString(_Serie, 0, ' ', false) + ", " + tcPosicionLista + ")";
                    break;
                case eOperacionesProduser.Actualizar:
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        // The update falls back to ObtenerQuery_Numero_Produser, not the Reguser
                        // query that insert uses.
                        tcPosicionLista = ObtenerQuery_Numero_Produser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista, 0, ' ', false);
                    }

                    result = "UPDATE " + DB.SQLDatabase("GESTION", "PRODUSER") + "  SET NUMERO = " + tcPosicionLista + " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " + DB.SQLString(_oDocLin._Numero.ToString().PadLeft(10).TrimEnd()) + " AND LINEA = " + DB.SQLString(lineaReal, 0, ' ', false) + " AND SERIE = " + DB.SQLString(_Serie, 0, ' ', false);
                    break;
                default:
                    // Any other operation yields an empty statement, which still goes through the
                    // conversion and gets a newline.
                    result = "";
                    break;
            }

            return result.__ToConcatenableQuery() + Environment.NewLine;
        }
    }
}
