/*
 * Builds the SQL text that inserts, deletes or updates the DEPCSER row in the GESTION database
 * that links this serial number to the current document line. Every branch reads its key from
 * `_oDocLin` (company, document number, real line) plus `_Serie`. The number is always formatted
 * the same way, so the WHERE clauses match the rows that Insertar wrote. Each result, including
 * the empty one, goes through `ExtensionesSerie.__ToConcatenableQuery` before it is returned.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using brinoria.ewbase;
using brinoria.serie;
using brinoria.interficies;
using brinoria.db;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// `tcPosicionLista` is an optional value for the NUMERO column and is used only by
        /// Insertar and Actualizar; the other operations ignore it.
        /// </summary>
        protected internal virtual string ObtenerQueryDepcser(eOperacionesDepcser teOperacion, string tcPosicionLista = "")
        {
            string tcRetorno = string.Empty;

            switch (teOperacion)
            {
                case eOperacionesDepcser.Insertar:
                    // COMPRA is true unless `_EsUnAbono` returns true; a null result counts as
                    // false, so the row is written as paid.
                    bool lbPagado = !this._EsUnAbono().GetValueOrDefault();

                    // A blank position falls back to the text from `ObtenerQuery_Numero_Depcser`,
                    // which is concatenated as is; only a position supplied by the caller is
                    // passed through `DB.SQLString`.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = this.ObtenerQuery_Numero_Depcser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }

                    // The line's own article, trimmed, takes precedence; the serial's `_Articulo`
                    // is used only when the line's article is null or whitespace.
                    string tcArticulo = string.IsNullOrWhiteSpace(this._oDocLin._Articulo) ? this._Articulo : this._oDocLin._Articulo.ToString().Trim();

                    // The document number has trailing spaces removed and is left-padded to 10
                    // characters, e.g. "123 " becomes seven spaces followed by "123"; every branch
                    // applies the same formatting so its keys match the inserted row.
                    tcRetorno = "INSERT INTO " + DB.SQLDatabase("GESTION", "DEPCSER") +
                                "  (EMPRESA,ALBARAN,ARTICULO,LINEA,SERIE,NUMERO,COMPRA) Values(" +
                                DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + ", " +
                                DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + ", " +
                                DB.SQLString(tcArticulo) + ", " +
                                DB.SQLString(this._oDocLin._LineaReal) + ", " +
                                DB.SQLString(this._Serie) + ", " +
                                tcPosicionLista + ", " +
                                DB.SQLString(lbPagado) + ")";
                    break;
                // The delete key has no ARTICULO column, so it matches on company, document, line
                // and serial only, whatever article was stored.
                case eOperacionesDepcser.Borrar:
                    tcRetorno = "DELETE FROM " + DB.SQLDatabase("GESTION", "DEPCSER") +
                                "  WHERE EMPRESA = " +
                                DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " +
                                DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " +
                                DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " +
                                DB.SQLString(this._Serie);
                    break;
                // Only NUMERO changes here; the position is resolved by the same fallback rule as
                // in Insertar.
                case eOperacionesDepcser.Actualizar:
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = this.ObtenerQuery_Numero_Depcser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }

                    tcRetorno = "UPDATE " +
                                DB.SQLDatabase("GESTION", "DEPCSER") +
                                "  SET NUMERO = " + tcPosicionLista + " WHERE EMPRESA = " +
                                DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " +
                                DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " +
                                DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " +
                                DB.SQLString(this._Serie);
                    break;
                // Sets the TRASPASO flag to 1 on the row with the same four-column key.
                case eOperacionesDepcser.Marcar_Traspaso:
                    tcRetorno = "UPDATE " +
                                DB.SQLDatabase("GESTION", "DEPCSER") +
                                "  SET TRASPASO = 1 WHERE EMPRESA = " +
                                DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " +
                                DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " +
                                DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " +
                                DB.SQLString(this._Serie);
                    break;
                // The reverse of Marcar_Traspaso: sets TRASPASO back to 0 on the same key.
                case eOperacionesDepcser.Desmarcar_Traspaso:
                    tcRetorno = "UPDATE " +
                                DB.SQLDatabase("GESTION", "DEPCSER") +
                                "  SET TRASPASO = 0 WHERE EMPRESA = " +
                                DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " +
                                DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " +
                                DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " +
                                DB.SQLString(this._Serie);
                    break;
                // An operation value with no case yields an empty string, which is still passed to
                // the final conversion below.
                default:
                    tcRetorno = "";
                    break;
            }

            // Every branch, the empty default included, returns through this conversion rather
            // than the raw text.
            return ExtensionesSerie.__ToConcatenableQuery(tcRetorno);
        }
    }
}
