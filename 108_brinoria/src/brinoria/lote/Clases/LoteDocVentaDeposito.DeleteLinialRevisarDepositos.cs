/*
 * Removes the lot deposit records of an origin document that a sales document line had taken over,
 * and returns their units and weight to that line's own deposit records. The line's lot rows are
 * read first. Each one drives a lookup and delete of the matching origin rows, then an update of
 * its own record, which is found by its ASI value.
 */
using System;
using System.Data;
using brinoria.interficies;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable
    {
        #region Private Methods

        /// <summary>
        /// Acts only when the line's _Doc is 2. _Doc_Num must be at least 12 characters long, or
        /// Substring throws ArgumentOutOfRangeException.
        /// </summary>
        private void _Delete_Linial_Revisar_Depositos(dynamic toDocumentoLinea)
        {
            DataTable _detalle = new DataTable();
            DataTable _deposito = new DataTable();
            string strSQL = string.Empty;
            string strCampos = string.Empty;

            if (toDocumentoLinea._Doc == 2)
            {
                strSQL = "SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") +
                         "   WHERE PERIODO = " + DB.SQLString(this._cPeriodo) +
                         "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " " +
                         " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) + " " +
                         " AND LETRA = " + DB.SQLString(toDocumentoLinea._Letra) + " " +
                         " AND LINIA = " + DB.SQLString(toDocumentoLinea._LineaReal);
                // Collects every LTDEPVE row of this line for the period. Each row carries the
                // lot, location, size and colour key that the inner queries use.
                brinoria.db.DB.SQLExec(strSQL, ref _detalle);

                foreach (DataRow dr in _detalle.Rows)
                {
                    // The origin key comes from _Doc_Num: the first 10 characters are the number
                    // and the next 2 are the letter. Only rows whose TRASPAS is 0 are taken.
                    strSQL = "SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") +
                             "   WHERE PERIODO = " + DB.SQLString(this._cPeriodo) +
                             "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " " +
                             " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Doc_Num.Substring(0, 10)) + " " +
                             " AND LETRA = " + DB.SQLString(toDocumentoLinea._Doc_Num.Substring(10, 2)) + " " +
                             " AND LINIA = " + DB.SQLString(toDocumentoLinea._Doc_Lin) + " " +
                             " AND LOTE = " + DB.SQLString(dr["lote"]) + " " +
                             " AND UBICA = " + DB.SQLString(dr["ubica"]) + " " +
                             " AND TALLA = " + DB.SQLString(dr["talla"]) + " " +
                             " AND COLOR = " + DB.SQLString(dr["color"]) + " " +
                             " AND TRASPAS = " + DB.SQLString(0);
                    brinoria.db.DB.SQLExec(strSQL, ref _deposito);

                    if (_deposito != null && _deposito.Rows.Count > 0)
                    {
                        decimal lnUnidades = 0, lnPeso = 0;
                        foreach (DataRow drDeposito in _deposito.Rows)
                        {
                            // The amounts are read before the DELETE below removes the record, and
                            // add up over all the records deleted.
                            lnUnidades += drDeposito.Field<Decimal>("unidades");
                            lnPeso += drDeposito.Field<Decimal>("peso");
                            // strCampos is rebuilt on each pass from the running totals. After
                            // rows of 3 and 2 units, it holds "UNIDADES = UNIDADES + 5".
                            strCampos = ", UNIDADES = UNIDADES + " + DB.SQLString(lnUnidades);
                            strCampos = strCampos + ", PESO = PESO + " + DB.SQLString(lnPeso);

                            // Deletes by the same key as the lookup, using the row's own lot,
                            // location, size and colour values.
                            strSQL = " DELETE FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") +
                                     "   WHERE PERIODO = " + DB.SQLString(this._cPeriodo) +
                                     "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " " +
                                     " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Doc_Num.Substring(0, 10)) + " " +
                                     " AND LETRA = " + DB.SQLString(toDocumentoLinea._Doc_Num.Substring(10, 2)) + " " +
                                     " AND LINIA = " + DB.SQLString(toDocumentoLinea._Doc_Lin) + " " +
                                     " AND LOTE = " + DB.SQLString(drDeposito["lote"]) + " " +
                                     " AND UBICA = " + DB.SQLString(drDeposito["ubica"]) + " " +
                                     " AND TALLA = " + DB.SQLString(drDeposito["talla"]) + " " +
                                     " AND COLOR = " + DB.SQLString(drDeposito["color"]) + " " +
                                     " AND TRASPAS = " + DB.SQLString(0);
                            brinoria.db.DB.SQLExec(strSQL);
                        }
                    }

                    // Runs even when no origin rows were found. In that case strCampos is empty,
                    // so the update only clears TRASPAS and TFECHA.
                    brinoria.db.DB.SQLExec("UPDATE " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPVE") + " SET TRASPAS = 0, TFECHA = null " + strCampos +
                        " WHERE ASI = " + DB.SQLString(dr["asi"]) + " ");

                    // Clearing strCampos keeps one detail row's totals from being added to the
                    // next row's record.
                    strCampos = string.Empty;
                }
            }
        }

        #endregion
    }
}
