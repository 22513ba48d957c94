/*
 * Builds the SQL text that deletes, inserts or updates the TRANSER row tying this serial to the
 * current document line, keyed by company, delivery-note number, line and serial. The statement is
 * assembled from this object's serial and the document line in _oDocLin, with values quoted
 * through DB.SQLString. The caller picks the operation and may pass the NUMERO value to store.
 */
using System;
using brinoria.db;

namespace brinoria.serie
{
    public partial class Serie
    {
        #region Transer

        protected internal virtual String ObtenerQueryTranser(eOperacionesTranser teOperacion, string tcPosicionLista = "")
        {
            String lcSql = string.Empty;

            int lnLinea = _oDocLin._LineaReal < 0 ? _oDocLin._LineaReal * (-1) : _oDocLin._LineaReal;

            switch (teOperacion)
            {
                case eOperacionesTranser.Borrar:

                    // The number is right-aligned to width 10 ("123" becomes seven spaces plus
                    // "123"); insert and update build the same key, so all three statements target
                    // one row.
                    lcSql = "DELETE FROM " + DB.SQLDatabase("GESTION", "TRANSER") + "  WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " +
                            DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                            " AND LINEA = " + DB.SQLString(lnLinea, 0, ' ', false) + " AND SERIE = " + DB.SQLString(_Serie, 0, ' ', false);

                    break;
                case eOperacionesTranser.Insertar:

                    // With no value given, NUMERO is taken unquoted from the SQL text of
                    // ObtenerQuery_Numero_Transer; a given value is quoted as a literal.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Transer();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista, 0, ' ', false);
                    }
                    string Articulo;
                    // A blank article on the document line falls back to this serial's own
                    // _Articulo.
                    if (string.IsNullOrWhiteSpace(_oDocLin._Articulo))
                    {
                        Articulo = _Articulo;
                    }
                    else
                    {
                        Articulo = _oDocLin._Articulo.ToString().Trim();
                    }
                    lcSql = "INSERT INTO " + DB.SQLDatabase("GESTION", "TRANSER") + "  (EMPRESA,ALBARAN,ARTICULO,LINEA,SERIE,NUMERO) Values(" + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", " +
                            DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10))
                            + ", " + DB.SQLString(Articulo, 0, ' ', false) + ", " + DB.SQLString(lnLinea, 0, ' ', false) + ", " + DB.SQLString(_Serie, 0, ' ', false) + ", " + tcPosicionLista + ")";

                    break;
                case eOperacionesTranser.Actualizar:

                    // Same NUMERO rule as for insert.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Transer();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista, 0, ' ', false);
                    }

                    lcSql = "UPDATE " + DB.SQLDatabase("GESTION", "TRANSER") + "  SET NUMERO = " + tcPosicionLista + " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " +
                            DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " + DB.SQLString(lnLinea, 0, ' ', false) + " AND SERIE = " + DB.SQLString(_Serie, 0, ' ', false);

                    break;
                default:
                    // An unknown operation yields empty text, which still goes through
                    // __ToConcatenableQuery and gets the trailing newline.
                    lcSql = "";
                    break;
            }

            return lcSql.__ToConcatenableQuery() + Environment.NewLine;
        }

        #endregion Transer
    } // END PARTIAL CLASS Serie
}
