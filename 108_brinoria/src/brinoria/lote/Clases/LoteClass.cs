/*
 * Recomputes the UNIDADES and PESO of a lot-assignment row from the lot's stock row, according to
 * the kind of document line held in _oDocLin. Entry documents subtract the row's quantity from
 * stock. Transferred deposit lines take a pending deposit record from LTDEPCO or LTDEPVE when one
 * exists. Quotes and orders take the stock as it is, and other lines add the row's quantity back
 * to stock.
 */
using System;
using System.Data;
using System.Data.OleDb;

using brinoria.db;
using brinoria.interficies;
using brinoria;

namespace brinoria.lote.Clases
{
    public partial class Lote : brinoria.ewbase.ewMante,IOperacionesExtendidas,IArticulosExtendidos
    {
        /// <summary>
        /// Reads only Rows[0] of ldtStockLotes, so that table must hold at least one row. The
        /// method overwrites UNIDADES and PESO of ldrLinea in place and returns nothing.
        /// </summary>
        protected void _Consultar_Asignacion_Revisar_Stock(DataTable ldtStockLotes, DataRow ldrLinea)
        {
            DataTable ldtStockLotesTemporal = new DataTable();

            if (_Es_Documento_Entrada())
            {

                // Stock minus the line's quantity, for example 10 units in stock and 4 on the line
                // gives 6.
                ldrLinea["UNIDADES"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["UNIDADES"]) - Convert.ToDecimal(ldrLinea["UNIDADES"]);
                ldrLinea["PESO"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["PESO"]) - Convert.ToDecimal(ldrLinea["PESO"]);

            }
            else
            {
                // solo pueden ser depositos por ahora.
                if (_oDocLin is brinoria.docscompra.ewDocCompraLinDEPOSITO && _oDocLin._TraspasarLinea)
                {
                    ldtStockLotesTemporal = new DataTable();

                    // Looks for the untransferred (TRASPAS = 0) purchase deposit record that
                    // matches period, company, document number, real line, lot, size and colour.
                    DB.SQLExec((string)(" SELECT UNIDADES, PESO FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " AND LOTE = " + DB.SQLString(ldrLinea["LOTE"]) + " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND COLOR = " + DB.SQLString(_oDocLin._Color) +" AND TRASPAS = 0 "), ref ldtStockLotesTemporal);

                    if (ldtStockLotesTemporal.Rows.Count > 0)
                    {
                        // When a deposit record exists, its quantities replace the line's values
                        // outright rather than being combined with stock.
                        ldrLinea["UNIDADES"] = Convert.ToDecimal(ldtStockLotesTemporal.Rows[0]["UNIDADES"]);
                        ldrLinea["PESO"] = Convert.ToDecimal(ldtStockLotesTemporal.Rows[0]["PESO"]);
                    }
                    else
                    {
                        // With no deposit record, the line's quantity is added back to stock, for
                        // example 10 in stock and 4 on the line gives 14.
                        ldrLinea["UNIDADES"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["UNIDADES"]) + Convert.ToDecimal(ldrLinea["UNIDADES"]);
                        ldrLinea["PESO"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["PESO"]) + Convert.ToDecimal(ldrLinea["PESO"]);

                    }
                }
                else if (_oDocLin is brinoria.docsven.obveVanLinDEPOSITO && _oDocLin._TraspasarLinea)
                {
                    ldtStockLotesTemporal = new DataTable();

                    // Same lookup against the sales deposit table, whose key also includes LETRA.
                    DB.SQLExec((string)(" SELECT UNIDADES, PESO FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " AND LETRA = " + DB.SQLString(_oDocLin._Letra) + " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " AND LOTE = " + DB.SQLString(ldrLinea["LOTE"]) + " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " AND COLOR = " + DB.SQLString(_oDocLin._Color) + " AND TRASPAS = 0 "), ref ldtStockLotesTemporal);

                    if (ldtStockLotesTemporal.Rows.Count > 0)
                    {
                        ldrLinea["UNIDADES"] = Convert.ToDecimal(ldtStockLotesTemporal.Rows[0]["UNIDADES"]);
                        ldrLinea["PESO"] = Convert.ToDecimal(ldtStockLotesTemporal.Rows[0]["PESO"]);
                    }
                    else
                    {
                        ldrLinea["UNIDADES"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["UNIDADES"])  + Convert.ToDecimal(ldrLinea["UNIDADES"]);
                        ldrLinea["PESO"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["PESO"])  + Convert.ToDecimal(ldrLinea["PESO"]);

                    }
                }
                else if (_oDocLin is brinoria.docsven.obveVanLinPRESUP || _oDocLin is brinoria.docsven.obveVanLinPED)
                {
                    // Quotes and orders ignore the line's own quantity and take the stock figures
                    // unchanged.
                    ldrLinea["UNIDADES"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["UNIDADES"]);
                    ldrLinea["PESO"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["PESO"]);

                }
                else
                {
                    // Any other outgoing line adds its quantity back to stock, as in the
                    // no-deposit-record case.
                    ldrLinea["UNIDADES"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["UNIDADES"])  + Convert.ToDecimal(ldrLinea["UNIDADES"]);
                    ldrLinea["PESO"] = Convert.ToDecimal(ldtStockLotes.Rows[0]["PESO"])  + Convert.ToDecimal(ldrLinea["PESO"]);

                }
            }
        }
    }
}
