/*
 * Builds one SQL statement on the TRANSSER table of the GESTION database that deletes, inserts or
 * updates the row linking this serial to the current document line. Rows are matched by the line's
 * company, its document number right-aligned to ten characters, and the serial. Insert and update
 * also write NUMERO, taken from the caller or built by ObtenerQuery_Numero_Transser. Every result
 * goes through __ToConcatenableQuery and gets a trailing newline, so several statements can be
 * appended one after another.
 */
#region

using System;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.serie;
using brinoria.db;
using static brinoria.serie.ExtensionesSerie;
using Newtonsoft.Json.Bson;
using brinoria.interficies;

#endregion

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {



        protected internal virtual string ObtenerQueryTransser(eOperacionesTransser teOperacion, string tcPosicionLista="")
        {
            string lcQuery = string.Empty;
            
            switch (teOperacion)
            {
                case eOperacionesTransser.Borrar:
                    // The document number is only TrimEnd-ed before PadLeft(10), so "123" becomes
                    // seven spaces plus "123"; all three statements pad it the same way so their
                    // keys match.
                    lcQuery =
                                #region Query_Borrado_Transer_Serie
                                "DELETE FROM " + DB.SQLDatabase("GESTION", "TRANSSER") + "  WHERE EMPRESA = " +
                                                    DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                                                " AND ALBARAN = " +
                                                    DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                                " AND SERIE = " +
                                                    DB.SQLString(_Serie);
                                #endregion

                    break;

                case eOperacionesTransser.Insertar:
                    // A caller-given position is quoted as a string literal, while the value from
                    // ObtenerQuery_Numero_Transser is spliced into the SQL unquoted.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Transser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }

                    // A blank article on the document line falls back to the serial's own
                    // _Articulo, which is used without trimming.
                    string lcCodArticulo = string.IsNullOrWhiteSpace(_oDocLin._Articulo) ? _Articulo : _oDocLin._Articulo.ToString().Trim();

                    lcQuery =
                              #region Query_Insert_Serie
                              "INSERT INTO " + DB.SQLDatabase("GESTION", "TRANSSER") + "  (EMPRESA,ALBARAN,ARTICULO,SERIE,NUMERO) Values(" +
                                DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                                ", " +
                                DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                ", " +
                                DB.SQLString(lcCodArticulo) +
                                ", " +
                                DB.SQLString(_Serie) +
                                ", " +
                                tcPosicionLista +
                                ")";
                              #endregion
                    break;
                case eOperacionesTransser.Actualizar:
                    // Same position rule as the insert branch, so an update writes NUMERO the same
                    // way an insert would.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Transser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }
                    lcQuery =
                        #region Query_Actualizacion_Transer_Serie
                                "UPDATE " + DB.SQLDatabase("GESTION", "TRANSSER") + "  SET NUMERO = "+tcPosicionLista+" WHERE EMPRESA = " +
                                                    DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                                                " AND ALBARAN = " +
                                                    DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                                " AND SERIE = " +
                                                    DB.SQLString(_Serie);

                        #endregion
                    break;
                default:
                    // An unknown operation still returns whatever __ToConcatenableQuery gives for
                    // an empty string, plus the newline, rather than failing.
                    lcQuery = "";
                    break;
            }

            return lcQuery.__ToConcatenableQuery() + Environment.NewLine;
        }
    }
}
