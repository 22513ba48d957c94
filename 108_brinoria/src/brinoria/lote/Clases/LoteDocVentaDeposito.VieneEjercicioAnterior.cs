/*
 * Decides whether a document line matches a C_ALBDEP row with TRASPASADO = 1 and the same empresa,
 * numero and letra, in the database DB.SQLDatabase resolves for "GESTION-1". When
 * _Existe_Ejercicio_Anterior returns false, it answers false without querying.
 */
using brinoria.interficies;
using brinoria.lote.Clases;
using System.Data;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : brinoria.lote.Clases.Lote, brinoria.interficies.IVentasExtendidas, brinoria.lote.ILinVenDetOperable
    {

        protected override bool _Viene_Ejercicio_Anterior(dynamic toDocumentoLinea)
        {
            if (_Existe_Ejercicio_Anterior())
            {
                System.Data.DataTable dtbTabla = new System.Data.DataTable();
                string strSQL = string.Empty;
                // Only the header row's existence matters, so the result is the same for one
                // matching row or several.
                strSQL = " SELECT * FROM " + DB.SQLDatabase("GESTION-1", "C_ALBDEP") + " WHERE TRASPASADO = 1 " +
                         " AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) +
                         " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) +
                         " AND LETRA = " + DB.SQLString(toDocumentoLinea._Letra);
                // dtbTabla is passed by reference so SQLExec can fill it with the matching rows.
                DB.SQLExec(strSQL, ref dtbTabla);
                if (dtbTabla.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

    }
}
