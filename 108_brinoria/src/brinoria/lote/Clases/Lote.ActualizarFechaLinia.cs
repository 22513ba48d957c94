/*
 * Moves the date stored on a document line's lot rows to that line's current date. The line's
 * runtime type selects one of four lot tables: sales deposit, sales delivery note, purchase
 * deposit or purchase delivery note. A single UPDATE is built for that table, and the rows are
 * matched on the current period, company, document number and real line number. Types outside
 * these branches leave the statement empty, and the method then returns false without touching the
 * database.
 */
#region using directives

using System;
using brinoria.db;
using brinoria.interficies;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.ewbase;

#endregion

namespace brinoria.lote.Clases
{
	public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
	{
        public bool _Actualizar_Fecha_Linia(object toDocumentoLinea, DateTime tdOldDate)
        {
            // Stays empty unless a branch matches, and the check at the end relies on that.
            string cSentencia = string.Empty;

            #region Ventas
            if (toDocumentoLinea is obveVanLin)
            {
                #region Deposito Ventas
                // The deposit check must come before the fall-through to delivery notes, because a
                // deposit line is also an obveVanLin.
                if (toDocumentoLinea is obveVanLinDEPOSITO)
                {
                    // The line is read through dynamic, so _Fecha, _Empresa and the other members
                    // are resolved at run time, and a line type lacking one throws instead of
                    // failing to compile.
                    cSentencia = " Update " + DB.SQLDatabase("LOTES", "LTDEPVE") + " Set PERIODO = " + DB.SQLString(_cPeriodo) + ", FECHA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Fecha);
                    cSentencia += " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " AND EMPRESA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Empresa);
                    // Sales rows are keyed by number plus letter, and _LineaReal picks the line
                    // within the document.
                    cSentencia += " AND NUMERO = " + DB.SQLString(((dynamic)toDocumentoLinea)._Numero) + " AND LETRA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Letra) + " AND LINIA = " + DB.SQLString(((dynamic)toDocumentoLinea)._LineaReal);
                }
                #endregion
                #region Alabaran Ventas
                else
                {
                    cSentencia = " Update " + DB.SQLDatabase("LOTES", "LTALBVE") + " Set PERIODO = " + DB.SQLString(_cPeriodo) + ", FECHA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Fecha);
                    cSentencia += " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " AND EMPRESA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Empresa);
                    cSentencia += " AND NUMERO = " + DB.SQLString(((dynamic)toDocumentoLinea)._Numero) + " AND LETRA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Letra) + " AND LINIA = " + DB.SQLString(((dynamic)toDocumentoLinea)._LineaReal);
                }
                #endregion
            }
            #endregion

            #region Compras
            else if (toDocumentoLinea is ewDocCompraLin)
            {
                #region Deposito Compras
                // A deposit purchase line also passes the ewDocCompraLin test above, so it has to
                // be picked out here before the delivery-note branch.
                if (toDocumentoLinea is ewDocCompraLinDEPOSITO)
                {
                    cSentencia = " Update " + DB.SQLDatabase("LOTES", "LTDEPCO") + " Set PERIODO = " + DB.SQLString(_cPeriodo) + ", FECHA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Fecha);
                    cSentencia += " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " AND EMPRESA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Empresa);
                    // Purchase deposit rows are matched without a letter or supplier column.
                    cSentencia += " AND NUMERO = " + DB.SQLString(((dynamic)toDocumentoLinea)._Numero) + " AND LINIA = " + DB.SQLString(((dynamic)toDocumentoLinea)._LineaReal);
                }
                #endregion
                #region Albaran Compras
                else
                {
                    cSentencia = " Update " + DB.SQLDatabase("LOTES", "LTALBCO") + " Set PERIODO = " + DB.SQLString(_cPeriodo) + ", FECHA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Fecha);
                    cSentencia += " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " AND EMPRESA = " + DB.SQLString(((dynamic)toDocumentoLinea)._Empresa);
                    // Purchase delivery rows add PROVEEDOR to the key, so the same number under
                    // another supplier is not updated.
                    cSentencia += " AND NUMERO = " + DB.SQLString(((dynamic)toDocumentoLinea)._Numero) + " AND PROVEEDOR = " + DB.SQLString(((dynamic)toDocumentoLinea)._Proveedor) + " AND LINIA = " + DB.SQLString(((dynamic)toDocumentoLinea)._LineaReal);
                }
                #endregion
            }
            #endregion

            // An empty statement means no table was chosen, so nothing runs.
            if (string.IsNullOrWhiteSpace(cSentencia))
            {
                return false;
            }
            else
                return DB.SQLExec(cSentencia);
        }
    }
}
