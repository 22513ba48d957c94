/*
 * When a document line of type 2 is removed, this finds the LTDEPVE rows with TRASPAS = 0 that
 * match each LTALBVE row of that line. It totals their units and weight and deletes them. It then
 * adds those totals to the LTDEPVE rows that share the LTALBVE row's ASI value, and clears ASI,
 * TRASPAS and TFECHA on those rows. Every statement goes through DB.SQLExec with values quoted by
 * DB.SQLString, in the order select, delete, update for each LTALBVE row.
 */
using System;
using System.Data;
using System.Data.Common;
using brinoria.db;
namespace brinoria.lote.Clases
{
    public partial class LoteDocVenta : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable, brinoria.interficies.IAddons
    {
         private void _Delete_Linial_Revisar_Depositos(dynamic toDocumentoLinea)
        {
            DataTable _TRAAS = new DataTable();
            DataTable _TRAAS2 = new DataTable();
            // _cWhr holds the extra SET clauses for the UPDATE. It stays empty when no LTDEPVE
            // rows match, and the UPDATE then only resets ASI, TRASPAS and TFECHA.
            string _cWhr = string.Empty;
            // Only lines whose _Doc equals 2 are processed; for any other value the method does
            // nothing.
            if (toDocumentoLinea._Doc == 2)   
            {

                // Fills _TRAAS with the LTALBVE rows of this period, company, number, letter and
                // line. Their lote, ubica, talla, color and asi columns drive every later step.
                DB.SQLExec(" SELECT * FROM " + 
                    DB.SQLDatabase("LOTES", "LTALBVE") + 
                    " WHERE " + 
                    "PERIODO = " + 
                    DB.SQLString(this._cPeriodo) + 
                    "  AND " + 
                    "EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " " + 
                    " AND " + "NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) + " " + 
                    " AND " + "LETRA = " + DB.SQLString(toDocumentoLinea._Letra) + " " + 
                    " AND " + "LINIA = " + DB.SQLString(toDocumentoLinea._LineaReal), ref _TRAAS);

                foreach (DataRow r in _TRAAS.Rows)
                {

                    // _Doc_Num is split by position: the first 10 characters give NUMERO and the
                    // next 2 give LETRA. It must therefore be at least 12 characters long, or
                    // Substring throws ArgumentOutOfRangeException.
                    DB.SQLExec(
                                "SELECT * FROM " +
                                DB.SQLDatabase("LOTES", "LTDEPVE") +
                                "   WHERE " +
                                "PERIODO = " +
                                DB.SQLString(this._cPeriodo) +
                                "  AND " +
                                "EMPRESA = " +
                                DB.SQLString(toDocumentoLinea._Empresa) + " " +
                                " AND " + "NUMERO = " + DB.SQLString(toDocumentoLinea._Doc_Num.Substring(0, 10)) + " " +
                                " AND " + "LETRA = " + DB.SQLString(toDocumentoLinea._Doc_Num.Substring(10, 2)) + " " +
                                " AND " + "LINIA = " + DB.SQLString(toDocumentoLinea._Doc_Lin) + " " +
                                " AND " + "LOTE = " + DB.SQLString(r["lote"]) + " " +
                                " AND " + "UBICA = " + DB.SQLString(r["ubica"]) + " " +

                                " AND " + "TALLA = " + DB.SQLString(r["talla"]) + " " +
                                " AND " + "COLOR = " + DB.SQLString(r["color"]) + " " +

                                " AND " + "TRASPAS = " + DB.SQLString(0),
                               ref _TRAAS2);
                    if (_TRAAS2 != null)
                    {
                        if (_TRAAS2.Rows.Count > 0)
                        {
                            // Declared inside this block, so the totals start at zero again for
                            // each LTALBVE row.
                            decimal _nUnidades = 0, _nPeso = 0;
                            foreach (DataRow r2 in _TRAAS2.Rows)
                            {
                                // Built with a leading comma so it can be appended after TFECHA in
                                // the UPDATE below, e.g. 5 units and 2.5 weight give ", UNIDADES =
                                // UNIDADES + 5, PESO = PESO + 2.5". The amounts are the totals of
                                // all the rows deleted below.
                                _nUnidades += r2.Field<Decimal>("unidades");
                                _nPeso += r2.Field<Decimal>("peso");
                                _cWhr = ", UNIDADES = UNIDADES + " + DB.SQLString(_nUnidades);
                                _cWhr = _cWhr + ", PESO = PESO + " + DB.SQLString(_nPeso);

                                // r2 was matched on r's lot, location, size and color, so this
                                // DELETE uses the same keys as the SELECT. The loop walks the rows
                                // already loaded into _TRAAS2, so deleting them from the database
                                // does not disturb it.
                                DB.SQLExec(
                                            " DELETE FROM " +
                                            DB.SQLDatabase("LOTES", "LTDEPVE") +
                                            "   WHERE " +
                                            "PERIODO = " +
                                            DB.SQLString(this._cPeriodo) +
                                            "  AND " +
                                            "EMPRESA = " +
                                            DB.SQLString(toDocumentoLinea._Empresa) + " " +
                                            " AND " + "NUMERO = " + DB.SQLString(toDocumentoLinea._Doc_Num.Substring(0, 10)) + " " +
                                            " AND " + "LETRA = " + DB.SQLString(toDocumentoLinea._Doc_Num.Substring(10, 2)) + " " +
                                            " AND " + "LINIA = " + DB.SQLString(toDocumentoLinea._Doc_Lin) + " " +
                                            " AND " + "LOTE = " + DB.SQLString(r2["lote"]) + " " +
                                            " AND " + "UBICA = " + DB.SQLString(r2["ubica"]) + " " +
                                            " AND " + "TALLA = " + DB.SQLString(r2["talla"]) + " " +
                                            " AND " + "COLOR = " + DB.SQLString(r2["color"]) + " " +
                                            " AND " + "TRASPAS = " + DB.SQLString(0));

                            }
                        }
                    }

                    // Runs for every LTALBVE row, even when nothing matched, and picks LTDEPVE
                    // rows by ASI alone.
                    DB.SQLExec(" UPDATE " +
                        DB.SQLDatabase("LOTES", "LTDEPVE") +
                        "   SET " +
                            "ASI = ''" +
                        ",TRASPAS = 0"  +
                        ",TFECHA = null " +   
                        _cWhr  +
                        "   WHERE " +
                            "ASI = " + DB.SQLString(r["asi"]) + " ");
                    // Cleared so that one LTALBVE row's totals are not added again by the next
                    // row's UPDATE.
                    _cWhr = string.Empty;
                     
                }
            }
        }
    }
}
