/*
 * Builds SQL text for rows of the GESTION DEPSER table that belong to the current serie and its
 * document line, without running it. The operation value picks an insert, a delete, an update of
 * NUMERO, or setting or clearing TRASPASO. Company, document number, real line and letter come
 * from _oDocLin, and the serie and model flag come from this instance. Every statement uses those
 * same six values, so _oDocLin and these fields must be set before the call.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.serie
{
	public partial class Serie : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
	{
        #region ObtenerQueryDepser,   Monta la Query para Depser
        /// <summary>
        /// tcPosicionLista is read only by Insertar and Actualizar; the other operations ignore it.
        /// </summary>
        protected internal string ObtenerQueryDepser(eOperacionesDepser teOperacion, String tcPosicionLista = "")
        {
            String lcRellamada = String.Empty;

            switch (teOperacion)
            {
                case eOperacionesDepser.Insertar:

                    // A blank or whitespace position is replaced by the text from
                    // ObtenerQuery_Numero_Depser and goes into the statement as-is. A value given
                    // by the caller goes through SQLString first.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Depser();
                    }
                    else
                    {
                        tcPosicionLista = brinoria.db.DB.SQLString(tcPosicionLista);
                    }

                    string lcArticulo;
                    // The article on the document line wins; this instance's _Articulo is used
                    // only when the line's article is null or whitespace. Only the insert writes
                    // ARTICULO.
                    if (!string.IsNullOrWhiteSpace(this._oDocLin._Articulo))
                    {
                        lcArticulo = this._oDocLin._Articulo.ToString().Trim();
                    }
                    else
                    {
                        lcArticulo = this._Articulo;
                    }

                    // DEPOSITO is the document number with trailing spaces removed and padded on
                    // the left to 10 characters. For example, "123  " becomes seven spaces then
                    // "123". PadLeft never shortens, so a number longer than 10 characters is kept
                    // whole.
                    lcRellamada = "INSERT INTO " + brinoria.db.DB.SQLDatabase("GESTION", "DEPSER") + "  (EMPRESA,DEPOSITO,ARTICULO,LINEA,SERIE,NUMERO,LETRA,MODELO) Values(" +
                        brinoria.db.DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + ", " +
                        brinoria.db.DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + ", " +
                        brinoria.db.DB.SQLString(lcArticulo) + ", " +
                        brinoria.db.DB.SQLString(this._oDocLin._LineaReal) + ", " +
                        brinoria.db.DB.SQLString(this._Serie) + ", " +
                        tcPosicionLista + ", " +
                        brinoria.db.DB.SQLString(this._oDocLin._Letra.ToString().Trim()) + ", " +
                        (this._Modelo ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse()) + ")";
                    break;

                case eOperacionesDepser.Borrar:

                    // Delete and the three updates share one WHERE clause on EMPRESA, DEPOSITO,
                    // LINEA, SERIE, LETRA and MODELO, built with the same trimming and padding as
                    // the insert. A change to one copy must be repeated in the others to keep
                    // matching the inserted rows. ARTICULO is not part of the filter.
                    lcRellamada = "DELETE FROM " + brinoria.db.DB.SQLDatabase("GESTION", "DEPSER") + "  WHERE EMPRESA = " +
                        brinoria.db.DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND DEPOSITO = " +
                        brinoria.db.DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " +
                        brinoria.db.DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " + brinoria.db.DB.SQLString(this._Serie) +
                        " AND LETRA = " + brinoria.db.DB.SQLString(this._oDocLin._Letra.ToString().Trim()) + " AND MODELO = " +
                        (this._Modelo ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse());
                    break;

                case eOperacionesDepser.Actualizar:

                    // Same position rule as the insert.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Depser();
                    }
                    else
                    {
                        tcPosicionLista = brinoria.db.DB.SQLString(tcPosicionLista);
                    }

                    // Only NUMERO changes; the row is found by the shared six-column filter.
                    lcRellamada = "UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "DEPSER") + " SET  NUMERO = " + tcPosicionLista + " WHERE EMPRESA = " +
                        brinoria.db.DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND DEPOSITO = " +
                        brinoria.db.DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " +
                        brinoria.db.DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " + brinoria.db.DB.SQLString(this._Serie) +
                        " AND LETRA = " + brinoria.db.DB.SQLString(this._oDocLin._Letra.ToString().Trim()) + " AND MODELO = " +
                        (this._Modelo ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse());

                    break;

                case eOperacionesDepser.Marcar_Traspaso:

                    // TRASPASO is written as the literal 1 rather than through SQLTrue, unlike
                    // MODELO.
                    lcRellamada = "UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "DEPSER") + " SET  TRASPASO = 1 WHERE EMPRESA = " +
                        brinoria.db.DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND DEPOSITO = " +
                        brinoria.db.DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " +
                        brinoria.db.DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " + brinoria.db.DB.SQLString(this._Serie) +
                        " AND LETRA = " + brinoria.db.DB.SQLString(this._oDocLin._Letra.ToString().Trim()) + " AND MODELO = " +
                        (this._Modelo ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse());
                    break;

                case eOperacionesDepser.Desmarcar_Traspaso:

                    // Reverses Marcar_Traspaso on the same row by writing the literal 0.
                    lcRellamada = "UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "DEPSER") + " SET  TRASPASO = 0 WHERE EMPRESA = " +
                        brinoria.db.DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND DEPOSITO = " +
                        brinoria.db.DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " +
                        brinoria.db.DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " + brinoria.db.DB.SQLString(this._Serie) +
                        " AND LETRA = " + brinoria.db.DB.SQLString(this._oDocLin._Letra.ToString().Trim()) + " AND MODELO = " +
                        (this._Modelo ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse());
                    break;

                // An unhandled operation yields an empty string, which still passes through the
                // final conversion.
                default:
                    lcRellamada = "";
                    break;
            }

            // All branches return through __ToConcatenableQuery, so callers get its form of the
            // text rather than the raw string built above.
            return lcRellamada.__ToConcatenableQuery();
        }
        #endregion ObtenerQueryDepser
	}
}
