/*
 * Moves the lot records tied to a sales or purchase document line from the line's current number
 * to a new one, using a single UPDATE on the lot table that matches the line's kind. The table and
 * key columns are chosen from the line's runtime type. The row is found by the period in _cPeriodo
 * plus the line's own keys, with _LineaReal as the old line number.
 */
using System.Security.Cryptography;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.db;
using CallaBex.ERP.SEPA;
using brinoria.empresa;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        public bool _Actualizar_Numero_Linia(object toDocumentoLinea, int tnNewLinia)
        {
            string lcSql = string.Empty;
            // Using dynamic lets the code read _Empresa, _Numero, _Letra, _Proveedor and
            // _LineaReal without a cast, so a type that lacks one of them fails at run time rather
            // than at compile time.
            dynamic loLinea = toDocumentoLinea;

            if (toDocumentoLinea is brinoria.docsven.Docsven.obveVanLin)
            {
                // The deposit check sits inside the sales check, so it only applies to lines that
                // are also obveVanLin. Deposit lines update LTDEPVE and all other sales lines
                // update LTALBVE.
                if (toDocumentoLinea is brinoria.docsven.obveVanLinDEPOSITO)
                {
                    lcSql = " Update " + DB.SQLDatabase("LOTES", "LTDEPVE") + " Set LINIA = " + DB.SQLString(tnNewLinia) + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " AND EMPRESA = " + DB.SQLString(loLinea._Empresa) + " AND NUMERO = " + DB.SQLString(loLinea._Numero) + " AND LETRA = " + DB.SQLString(loLinea._Letra) + " AND LINIA = " + DB.SQLString(loLinea._LineaReal);
                }
                else
                {
                    lcSql = " Update " + DB.SQLDatabase("LOTES", "LTALBVE") + " Set LINIA = " + DB.SQLString(tnNewLinia) + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " AND EMPRESA = " + DB.SQLString(loLinea._Empresa) + " AND NUMERO = " + DB.SQLString(loLinea._Numero) + " AND LETRA = " + DB.SQLString(loLinea._Letra) + " AND LINIA = " + DB.SQLString(loLinea._LineaReal);
                }
            }
            else if (toDocumentoLinea is brinoria.docscompra.DocsCompra.ewDocCompraLin)
            {
                if (toDocumentoLinea is brinoria.docscompra.ewDocCompraLinDEPOSITO)
                {
                    // Purchase deposit rows are matched without letter or supplier, while the
                    // LTALBCO update below also filters on PROVEEDOR.
                    lcSql = " Update " + DB.SQLDatabase("LOTES", "LTDEPCO") + " Set LINIA = " + DB.SQLString(tnNewLinia) + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " AND EMPRESA = " + DB.SQLString(loLinea._Empresa) + " AND NUMERO = " + DB.SQLString(loLinea._Numero) + " AND LINIA = " + DB.SQLString(loLinea._LineaReal);
                }
                else
                {
                    lcSql = " Update " + DB.SQLDatabase("LOTES", "LTALBCO") + " Set LINIA = " + DB.SQLString(tnNewLinia) + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " AND EMPRESA = " + DB.SQLString(loLinea._Empresa) + " AND NUMERO = " + DB.SQLString(loLinea._Numero) + " AND PROVEEDOR = " + DB.SQLString(loLinea._Proveedor) + " AND LINIA = " + DB.SQLString(loLinea._LineaReal);
                }
            }

            // An empty string means the object matched neither the sales nor the purchase line
            // types, so no SQL runs and the method reports failure.
            if (string.IsNullOrWhiteSpace(lcSql))
            {
                return false;
            }

            // The method returns whatever DB.SQLExec reports for the update.
            return DB.SQLExec(lcSql);
        }
    }
}
