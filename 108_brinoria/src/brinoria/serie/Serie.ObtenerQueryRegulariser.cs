/*
 * Builds one SQL statement, as text, against the REGULARISER table of the GESTION database for the
 * serial number held in _Serie on the document line _oDocLin. Each row is identified by company,
 * warehouse, date, document number, real line number and serial. The operation chooses between
 * deleting that row, inserting or re-flagging it as an addition or a removal, and rewriting its
 * NUMERO value. For an unrecognised operation the statement is empty.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.CSharp.RuntimeBinder;

namespace brinoria.serie
{
	public partial class Serie
	{
        /// <summary>
        /// tcPosicionLista is only read by the insert and Actualizar branches; Borrar and the
        /// default case ignore it.
        /// </summary>
        protected internal virtual string ObtenerQueryRegulariser(eOperacionesRegulariser teOperacion, string tcPosicionLista = "")
        {
            string lcQueryOperacion = string.Empty;
            switch (teOperacion)
            {
                case eOperacionesRegulariser.Borrar:
                    // The WHERE clause uses the same six key columns as the lookup and the updates
                    // below, so it matches the row they create or change.
                    lcQueryOperacion = "DELETE FROM " + brinoria.db.DB.SQLDatabase("GESTION", "REGULARISER") + "  WHERE EMPRESA = " + brinoria.db.DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALMACEN  = " + brinoria.db.DB.SQLString(_oDocLin._Almacen) + " AND FECHA  = " + brinoria.db.DB.SQLString(_oDocLin._Fecha) + " AND DOCUMENTO = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + " AND LINEA = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal) + " AND SERIE = " + brinoria.db.DB.SQLString(_Serie);
                    break;
                case eOperacionesRegulariser.InsertarAlta:
                case eOperacionesRegulariser.InsertarBaja:
                    // BAJA is false for InsertarAlta and true for InsertarBaja; the two cases
                    // share the code below.
                    string lcBaja = brinoria.db.DB.SQLFalse();
                    if (teOperacion == eOperacionesRegulariser.InsertarBaja)
                        lcBaja = brinoria.db.DB.SQLTrue();

                    // A blank position uses the expression from ObtenerQuery_Numero_Regulariser,
                    // which is spliced in unquoted; a given position is quoted as a string literal
                    // instead.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                        tcPosicionLista = ObtenerQuery_Numero_Regulariser();
                    else
                        tcPosicionLista = brinoria.db.DB.SQLString(tcPosicionLista);

                    string lcArticulo;
                    // The article comes from the document line, trimmed, and falls back to
                    // _Articulo only when the line's article is blank or whitespace.
                    if (!string.IsNullOrWhiteSpace(_oDocLin._Articulo))
                        lcArticulo = _oDocLin._Articulo.ToString().Trim();
                    else
                        lcArticulo = _Articulo;

                    // Field names and values are parallel arrays: laCampos[i] is matched against
                    // laValores[i].
                    string[] laCampos = new string[] { "EMPRESA", "ALMACEN", "FECHA", "DOCUMENTO", "LINEA", "SERIE" };
                    object[] laValores = new object[6];
                    laValores[0] = _oDocLin._Empresa.ToString().Trim();
                    laValores[1] = _oDocLin._Almacen;
                    laValores[2] = _oDocLin._Fecha;
                    laValores[3] = _oDocLin._Numero;
                    laValores[4] = _oDocLin._LineaReal;
                    laValores[5] = _Serie;

                    // If the SERIE looked up for this key comes back blank, no row is taken to
                    // exist and an INSERT is built; otherwise the existing row is updated.
                    if (string.IsNullOrWhiteSpace(brinoria.db.DB.SQLValor("REGULARISER", laCampos, laValores, "SERIE", "GESTION").ToString()))
                    {
                        // New rows always get MODELO false, the BAJA flag chosen above, and the
                        // position as NUMERO.
                        lcQueryOperacion = "INSERT INTO " + brinoria.db.DB.SQLDatabase("GESTION", "REGULARISER") + "  (EMPRESA,ALMACEN, FECHA, DOCUMENTO,ARTICULO,LINEA,SERIE,MODELO, BAJA, NUMERO) Values(" + brinoria.db.DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", " + brinoria.db.DB.SQLString(_oDocLin._Almacen) + ", " + brinoria.db.DB.SQLString(_oDocLin._Fecha) + ", " + brinoria.db.DB.SQLString(_oDocLin._Numero) + ", " + brinoria.db.DB.SQLString(lcArticulo) + ", " + brinoria.db.DB.SQLString(_oDocLin._LineaReal) + ", " + brinoria.db.DB.SQLString(_Serie) + ", " + brinoria.db.DB.SQLFalse() + ", " + lcBaja + ", " + tcPosicionLista + ")";
                    }     
                    else
                    {
                        // For an existing row only BAJA and the MODIFIED timestamp change;
                        // ARTICULO and NUMERO keep their stored values.
                        lcQueryOperacion = " UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "REGULARISER") + " SET BAJA = " + lcBaja + ", MODIFIED = " + brinoria.db.DB.SQLString(DateTime.Now) + "  WHERE EMPRESA = " + brinoria.db.DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALMACEN  = " + brinoria.db.DB.SQLString(_oDocLin._Almacen) + " AND FECHA  = " + brinoria.db.DB.SQLString(_oDocLin._Fecha) + " AND DOCUMENTO = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + " AND LINEA = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal) + " AND SERIE = " + brinoria.db.DB.SQLString(_Serie);
                    }
                    break;
                case eOperacionesRegulariser.Actualizar:
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                        tcPosicionLista = ObtenerQuery_Numero_Regulariser();
                    else
                        tcPosicionLista = brinoria.db.DB.SQLString(tcPosicionLista);
                    // Actualizar changes only NUMERO, leaving BAJA as stored.
                    lcQueryOperacion = "UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "REGULARISER") + "  SET NUMERO = " + tcPosicionLista + " WHERE EMPRESA = " + brinoria.db.DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALMACEN  = " + brinoria.db.DB.SQLString(_oDocLin._Almacen) + " AND FECHA  = " + brinoria.db.DB.SQLString(_oDocLin._Fecha) + " AND DOCUMENTO = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + " AND LINEA = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal) + " AND SERIE = " + brinoria.db.DB.SQLString(_Serie);
                    break;
                default:
                    lcQueryOperacion = "";
                    break;
            }
            // Every branch's text, the empty one included, goes through __ToConcatenableQuery
            // before it is returned.
            return lcQueryOperacion.__ToConcatenableQuery();
        }
    }
}
