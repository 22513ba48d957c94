/*
 * Builds one SQL statement against the GESTION PRODUSERC table that deletes, inserts or updates a
 * row. The row is identified by company, document number, line and serial. The key values come
 * from the shared document line `_oDocLin` and the `_Serie` field. Insert and update fill NUMERO
 * either from a caller-supplied value, which is quoted, or from an expression-building method,
 * whose text is used unquoted. Each result is passed through `__ToConcatenableQuery` and ends with
 * a newline, so callers can chain several statements.
 */
using System;
using System.Data.SqlClient;
using brinoria.ewbase;
 using brinoria.db;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.serie
{
    /// <summary>
    /// Summary description for Serie.
    /// </summary>
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// When `tcPosicionLista` is empty or whitespace, it is replaced by generated SQL text
        /// rather than being quoted.
        /// </summary>
        protected internal virtual string ObtenerQueryProduserc(eOperacionesProduserc teOperacion, string tcPosicionLista = "")
        {
            string lcQuery = string.Empty;

            switch (teOperacion)
            {
                case eOperacionesProduserc.Borrar:
                    // The number is right-trimmed and then left-padded to width 10, so "123"
                    // becomes seven spaces followed by "123". The company is fully trimmed.
                    lcQuery = "DELETE FROM " + DB.SQLDatabase("GESTION", "PRODUSERC") + "  " + 
                                "WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                                " AND ALBARAN = " + DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                " AND LINEA = " + DB.SQLString(_oDocLin._LineaReal) +
                                " AND SERIE = " + DB.SQLString(_Serie);
                    break;

                case eOperacionesProduserc.Insertar:
                    // A blank position takes the raw text from `ObtenerQuery_Numero_Reguser`. Any
                    // other value becomes a quoted literal.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Reguser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }

                    string lcArticulo;
                    // The document line's article takes precedence, and `_Articulo` is used only
                    // when it is blank.
                    if (!string.IsNullOrWhiteSpace(_oDocLin._Articulo))
                    {
                        lcArticulo = _oDocLin._Articulo.ToString().Trim();
                    }
                    else
                    {
                        lcArticulo = _Articulo;
                    }

                    // The values follow the column list order, and NUMERO comes last from
                    // `tcPosicionLista`.
                    lcQuery = "INSERT INTO " + DB.SQLDatabase("GESTION", "PRODUSERC") + "  " +
                                     "(EMPRESA,ALBARAN,ARTICULO,LINEA,SERIE,NUMERO) Values(" +
                                     DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                                     ", " + DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                     ", " + DB.SQLString(lcArticulo) +
                                     ", " + DB.SQLString(_oDocLin._LineaReal) +
                                     ", " + DB.SQLString(_Serie) + ", " +
                                     tcPosicionLista + ")";
                    break;

                case eOperacionesProduserc.Actualizar:
                    // Update falls back to `ObtenerQuery_Numero_Produserc`, not the Reguser
                    // variant that insert uses.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Produserc();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }
                    lcQuery = "UPDATE " + DB.SQLDatabase("GESTION", "PRODUSERC") + "  " +
                                "SET NUMERO = " + tcPosicionLista +
                                " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                                " AND ALBARAN = " + DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                " AND LINEA = " + DB.SQLString(_oDocLin._LineaReal) +
                                " AND SERIE = " + DB.SQLString(_Serie);
                    break;
                // An unmatched operation still returns a result: the empty text passed through
                // `__ToConcatenableQuery`, followed by a newline.
                default:
                    lcQuery = "";
                    break;
            }

            return lcQuery.__ToConcatenableQuery() + Environment.NewLine;
        }
    }
}
