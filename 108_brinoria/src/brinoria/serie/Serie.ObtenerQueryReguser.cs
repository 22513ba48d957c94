/*
 * Builds one SQL statement against the GESTION REGUSER table to delete, insert or update the row
 * that ties this serie to the current document line. Every value taken from the line (_oDocLin) or
 * this object is quoted with DB.SQLString, except a NUMERO value produced by
 * ObtenerQuery_Numero_Reguser, which goes in as raw SQL text. The finished text, empty included,
 * is passed through ExtensionesSerie.__ToConcatenableQuery before it is returned.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using System;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        protected internal virtual string ObtenerQueryReguser(eOperacionesReguser teOperacion, string tcPosicionLista = "")
        {
            string text = string.Empty;
            switch (teOperacion)
            {
                case eOperacionesReguser.Borrar:
                    // The row key is company, document number, line and serie; the number is
                    // right-trimmed then left-padded to 10, so "123" becomes seven spaces followed
                    // by "123".
                    text = "DELETE FROM " + DB.SQLDatabase("GESTION", "REGUSER") + "  WHERE EMPRESA = " + DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " + DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " + DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " + DB.SQLString(this._Serie);
                    break;
                case eOperacionesReguser.Insertar:
                    // A blank position means NUMERO comes from ObtenerQuery_Numero_Reguser and is
                    // added unquoted; any other value is quoted as a literal.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = this.ObtenerQuery_Numero_Reguser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }
                    // When the line has no article, the serie's own _Articulo is written instead.
                    string lcArticulo = string.IsNullOrWhiteSpace(this._oDocLin._Articulo) ? this._Articulo : this._oDocLin._Articulo.ToString().Trim();
                    text = "INSERT INTO " + DB.SQLDatabase("GESTION", "REGUSER") + "  (EMPRESA,ALBARAN,ARTICULO,LINEA,SERIE,NUMERO) Values(" +
                        DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + ", " +
                        DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + ", " +
                        DB.SQLString(lcArticulo) + ", " +
                        DB.SQLString(this._oDocLin._LineaReal) + ", " +
                        DB.SQLString(this._Serie) + ", " +
                        tcPosicionLista + ")";
                    break;
                case eOperacionesReguser.Actualizar:
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = this.ObtenerQuery_Numero_Reguser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }
                    // Uses the same four-column WHERE as the delete, so only NUMERO changes on
                    // that row.
                    text = "UPDATE " + DB.SQLDatabase("GESTION", "REGUSER") + "  SET NUMERO = " + tcPosicionLista + " WHERE EMPRESA = " + DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " + DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " + DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " + DB.SQLString(this._Serie);
                    break;
                default:
                    // Any other operation yields empty text.
                    text = "";
                    break;
            }
            return ExtensionesSerie.__ToConcatenableQuery(text);
        }
    }
}
