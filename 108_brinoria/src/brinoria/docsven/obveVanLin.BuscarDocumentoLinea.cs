/*
 * Finds which documents a sales document line was transferred into, or came from, and reacts to
 * the result. The public deletion check and _Show_Documento_Linea go through the overload that
 * takes a transfer direction. That overload calls the integer-line overload, which runs one query
 * per candidate document type, built by Buscar_Documento_linea_Consulta. All of them read the
 * line's own fields (_Empresa, _Numero, _Letra, _Linea, _CajaServ, _Servidas) and the owning
 * document through _oDocVentaRef. Results come back in a DataTable that each caller disposes when
 * it is done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            #region 

            /// <summary>
            /// Método que genera la consulta necesaria para buscar los documentos asociados a a la línea del documento
            /// </summary>
            /// <param name="toTipoDoc"></param>
            /// <param name="toDoc"></param>
            /// <param name="tnDoc"></param>
            /// <param name="tnLin"></param>
            /// <returns></returns>
            private string Buscar_Documento_linea_Consulta(eTipoDocumento toTipoDoc, Object[] toDoc, int tnDoc, int tnLin)
            {
                string SQL, stmNumero, stmNumeroGroupBy;

                string Cabecera = toDoc[0].ToString();
                string Lineas = toDoc[1].ToString();
                string tipoDocumento = toDoc[2].ToString();

                if (toTipoDoc == eTipoDocumento.AlbaranVenta)
                {
                    // For a sales delivery note, an accounting-advisor setup reports the invoice
                    // column as the number, still aliased "numero". The GROUP BY uses the same
                    // column so the sums stay per document.
                    if (EW_GLOBAL._EsAsesorContable)
                    {
                        stmNumero = "c.factura AS numero";
                        stmNumeroGroupBy = "c.factura";
                    }
                    else
                    {
                        stmNumero = "c.numero";
                        stmNumeroGroupBy = "c.numero";
                    }
                    // The type label depends on the joined TPV delivery-note row for the current
                    // exercise. A missing row becomes 2, so it keeps the label, and so does any
                    // tipo_doc above 1; a tipo_doc of 1 or less gives 'Ticket'. Rows are matched
                    // on company, source document code (tnDoc), the owner's _Numero + _Letra and
                    // the line number. Cajas and unidades are summed per letter, number and
                    // tpv.tipo_doc.
                    SQL = "SELECT " + DB.SQLIif(" ISNULL(tpv.tipo_doc, 2) > 1", "'" + tipoDocumento + "'", "'Ticket'") + " as tipo,c.letra," + stmNumero + ",sum(d.cajas) as cajas,sum(d.unidades) as unidades "
                        + "FROM " + DB.SQLDatabase(Cabecera) + " c INNER JOIN " + DB.SQLDatabase(Lineas) + " d On c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra "
                        + " LEFT JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tpv On tpv.empresa = c.empresa and tpv.numero = c.numero and tpv.letra = c.letra and tpv.EJERCICIO = "
                        + DB.SQLString(DB.Ejercicio_EW) + " "
                        + "WHERE d.empresa= " + DB.SQLString(_Empresa)
                        + " and d.doc = " + DB.SQLString(tnDoc)
                        + " and d.doc_num = " + DB.SQLString(_Numero + _Letra)
                        + " AND d.doc_lin = " + DB.SQLString(tnLin)
                        + " Group by c.letra, " + stmNumeroGroupBy + ", tpv.tipo_doc ";
                }
                else
                {
                    // Other document types need no TPV join, so the label is a constant and the
                    // grouping is by letter and number only.
                    SQL = "SELECT " + DB.SQLString(tipoDocumento) + " as tipo,c.letra,c.numero,sum(d.cajas) as cajas,sum(d.unidades) as unidades "
                    + "FROM " + DB.SQLDatabase(Cabecera) + " c INNER JOIN " + DB.SQLDatabase(Lineas) + " d On c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra "
                    + "WHERE d.empresa= " + DB.SQLString(_Empresa)
                    + " and d.doc = " + DB.SQLString(tnDoc)
                    + " and d.doc_num = " + DB.SQLString(_Numero + _Letra)
                    + " AND d.doc_lin = " + DB.SQLString(tnLin)
                    + " Group by c.letra,c.numero ";
                }
                return SQL;
            }

            /// <summary>
            /// Busca los documentos en los que aparece la línea dentro de un traspaso
            /// </summary>
            /// <param name="toResultados"></param>
            /// <param name="toTipoDoc">tipo de documento que se busca el traspaso</param>
            /// <param name="tnLin"></param>
            /// <returns>verdadero si encuentra algo</returns>
            protected internal bool _Buscar_Documento_linea(ref DataTable toResultados, eTipoDocumento toTipoDoc, int tnLin)
            {
                bool rlbRtn = false;
                string SQL = "";
                int TipoDoc;

                eTipoDocumento TipoDocumento = _oDocVentaRef._TipoDocumento;

                // Turns the owning document's type into the numeric code stored in d.doc of the
                // target lines: deposit 2, order 1, quote 3, and 0 for anything else.
                switch (TipoDocumento)
                {
                    case eTipoDocumento.DepositoVenta:
                        TipoDoc = 2;
                        break;
                    case eTipoDocumento.PedidoVenta:
                        TipoDoc = 1;
                        break;
                    case eTipoDocumento.PresupuestoVenta:
                        TipoDoc = 3;
                        break;
                    default:
                        TipoDoc = 0;
                        break;
                }
                // -1 means "this line", so the search uses _Linea.
                tnLin = (tnLin == -1) ? _Linea : tnLin;
                // The dictionary maps each document type to the object array that
                // Buscar_Documento_linea_Consulta unpacks.
                Dictionary<eTipoDocumento, Object> TiposDeDocAPreguntar = BuscarDocumentos(toTipoDoc);

                Object[] Doc2;
                // Indeterminado searches every returned type at once by joining their queries with
                // UNION. Every query yields the same five columns (tipo, letra, numero, cajas,
                // unidades), and UNION drops identical rows.
                if (toTipoDoc == eTipoDocumento.Indeterminado)
                {
                    foreach (KeyValuePair<eTipoDocumento, Object> valor in TiposDeDocAPreguntar)
                    {
                        if (!string.IsNullOrWhiteSpace(SQL))
                            SQL += " UNION ";

                        Doc2 = (Object[])valor.Value;
                        SQL += Buscar_Documento_linea_Consulta(valor.Key, Doc2, TipoDoc, tnLin);
                    }

                }
                else
                {
                    // A specific type that the dictionary lacks returns false without running any
                    // query, and toResultados is left as it was.
                    if (!TiposDeDocAPreguntar.ContainsKey(toTipoDoc))
                        return false;

                    Doc2 = (Object[])TiposDeDocAPreguntar[toTipoDoc];
                    SQL = Buscar_Documento_linea_Consulta(toTipoDoc, Doc2, TipoDoc, tnLin);
                }
                // The result is true only when the query runs and returns at least one row. An
                // empty dictionary leaves SQL blank, so nothing runs.
                if (!string.IsNullOrWhiteSpace(SQL))
                {
                    if (DB.SQLExec(SQL, ref toResultados))
                    {
                        rlbRtn = toResultados.Rows.Count > 0;
                    }
                }
                return rlbRtn;
            }
            protected internal bool _Buscar_Documento_linea(ref DataTable loResultados, eTipoDocumento toTipoDoc, eTipoDocumentoTraspaso toDocTraspaso = eTipoDocumentoTraspaso.DocumentoDestino)
            {
                bool rbTraspaso = false;

                // A destination search is attempted only when the line has served boxes or units,
                // or has a description but no VAT type. Otherwise the result stays false and no
                // query runs.
                if (toDocTraspaso == eTipoDocumentoTraspaso.DocumentoDestino)
                {
                    if (_CajaServ != 0 || _Servidas != 0 || (!string.IsNullOrWhiteSpace(_Definicion) && string.IsNullOrWhiteSpace(_TipoIva)))
                        rbTraspaso = _Buscar_Documento_linea(ref loResultados, toTipoDoc, -1);
                }
                else
                {
                    // An origin search is handed to _Buscar_Document_Origen with the same result
                    // table.
                    rbTraspaso = _Buscar_Document_Origen(ref loResultados);
                }

                return rbTraspaso;
            }
            /// <summary>
            /// Comprueba si el documento se ha traspasado y da la opción de ver los documentos asociados
            /// </summary>
            /// <param name="tnNumeroDeLinea"></param>
            public bool _Buscar_Documento_Linea(int tnNumeroDeLinea = -1, int tnPosicionLineaEnDocumento = -1)
            {
                bool rlbRtn = false;
                /*** DATATABLE DE BUSQUEDA ***/
                DataTable dtDocsTraspasados = new DataTable();
                string lStrMensaje = String.Empty;
                /**************************/

                switch (_Doc)
                {
                    // When _Doc is 2 no search is made, so the method returns false.
                    case 2: // no posible eliminar linea en deposito
                        break;
                    default: /** busco en todos los documento donde pueda haber traspasado la linea */

                        // Only a line with served boxes or units can have been transferred, so
                        // other lines skip the query and return false.
                        if (_CajaServ != decimal.Zero || _Servidas != decimal.Zero)
                        {
                            // The position appears in the message text, for example 3 gives "La
                            // línea 3". -1 leaves it empty.
                            lStrMensaje = tnPosicionLineaEnDocumento == -1 ? "" : tnPosicionLineaEnDocumento.ToString().Trim();

                            // Passes tnNumeroDeLinea through, so -1 searches the current line
                            // across all document types.
                            if (_Buscar_Documento_linea(ref dtDocsTraspasados, eTipoDocumento.Indeterminado, tnNumeroDeLinea))
                            {
                                /* comprobar que este o no traspasado */
                                string lstrStr = dtDocsTraspasados.Rows.Count == 1 ? "el documento" : "los documentos";

                                // The wording switches between singular and plural from the row
                                // count: one row gives "el documento", more give "los documentos".
                                lStrMensaje = "La línea " + lStrMensaje + " no se puede borrar ya que está traspasada. "
                                                + Environment.NewLine + "Borre " + lstrStr + " antes de borrar la línea relacionada." + Environment.NewLine + Environment.NewLine
                                                + "¿Desea ver " + lstrStr + " donde ha sido traspasada?";
                                // Answering Yes only opens the destination documents. The method
                                // returns true whatever the answer, which tells the caller the
                                // line is transferred.
                                if (_oDocVentaRef._MessageBox(lStrMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                                    _Show_Documento_Linea_Destino();

                                rlbRtn = true;
                            }
                        }
                        break;
                }
                // The search table is released on every path, including the deposit case where it
                // was never filled.
                FUNCTIONS._DisposeDatatable(ref dtDocsTraspasados);
                return rlbRtn;
            }
            /// <summary>
            /// Muestra los documentos asociados a las líneas origen y destino
            /// </summary>
            /// <param name="toTipoDocumento"></param>
            /// <param name="tlMensaje"></param>
            /// <param name="toDocTraspaso"></param>
            protected internal void _Show_Documento_Linea(eTipoDocumento toTipoDocumento, bool tlMensaje = true, eTipoDocumentoTraspaso toDocTraspaso = eTipoDocumentoTraspaso.DocumentoDestino)
            {
                // Without a form on the owning document, nothing is searched or shown.
                if (_oDocVentaRef._oForm == null)
                    return;

                DataTable dtDocsTraspasados = new DataTable();
                /* buscar documentos a los que ha sido traspasada la línea*/
                _Buscar_Documento_linea(ref dtDocsTraspasados, toTipoDocumento, toDocTraspaso);

                // The outcome is judged by the row count, not by the boolean the search returns.
                if (dtDocsTraspasados.Rows.Count > 0)/* si está traspasada */
                {
                    // Only the first row's label decides how the results are presented, even when
                    // the union mixed several types.
                    string tipoDocumento = dtDocsTraspasados.Rows[0]["tipo"].ToString();

                    // An origin search from a sales delivery note whose first row is labelled
                    // "Albarán de compra" or "Servicio" goes to the purchase or service presenter.
                    // Every other case goes to the sales presenter.
                    if (toDocTraspaso == eTipoDocumentoTraspaso.DocumentoOrigen && _oDocVentaRef._TipoDocumento == eTipoDocumento.AlbaranVenta && (tipoDocumento == "Albarán de compra" || tipoDocumento == "Servicio"))
                    {
                        if (tipoDocumento == "Albarán de compra")
                            Presentar_Documento_Compra(dtDocsTraspasados);
                        else
                            Presentar_Documento_Servicio(dtDocsTraspasados);
                    }
                    else
                    {
                        Presentar_Documento_Venta(dtDocsTraspasados);
                    }
                }
                else
                {
                    if (tlMensaje)
                    {
                        // When nothing is found, the message depends on the search direction, and
                        // tlMensaje false suppresses it entirely.
                        string lStrMensaje = (toDocTraspaso == eTipoDocumentoTraspaso.DocumentoDestino) ? "Esta línea no se ha traspasado a ningún documento." : "Esta línea no ha sido traspasada de ningún documento.";
                        _oDocVentaRef._MessageBox(lStrMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                // The table is disposed here whether or not anything was shown.
                FUNCTIONS._DisposeDatatable(ref dtDocsTraspasados);
            }
            #endregion
        }
    }
}
