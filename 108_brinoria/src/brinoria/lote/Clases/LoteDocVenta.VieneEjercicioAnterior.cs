/*
 * Decides whether a sales document line came over from an earlier period: when
 * _Existe_Ejercicio_Anterior passes, it looks in C_ALBVEN under "GESTION-1" for rows with
 * TRASPASADO = 1 that match the line's company, number and letter.
 */
using System.Data;
using brinoria.interficies;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.lote;
using brinoria.lote.Clases;
using brinoria;
using brinoria.db;
using Microsoft.VisualBasic;

namespace brinoria.lote.Clases
{
	public partial class LoteDocVenta : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable, brinoria.interficies.IAddons
	{
		protected override bool _Viene_Ejercicio_Anterior(object toDocumentoLinea)
		{
            if (_Existe_Ejercicio_Anterior())
            {
                DataTable dtQueryAnterior = new DataTable();
                // Dynamic binding means a missing _Empresa, _Numero or _Letra member fails only at
                // run time.
                dynamic documentoLinea = toDocumentoLinea;
                string query = " SELECT * FROM " + DB.SQLDatabase("GESTION-1", "C_ALBVEN") + " WHERE TRASPASADO = 1 " + " AND EMPRESA = " + DB.SQLString(documentoLinea._Empresa) +
                    " AND NUMERO = " + DB.SQLString(documentoLinea._Numero) + " AND LETRA = " + DB.SQLString(documentoLinea._Letra);

                DB.SQLExec(query, ref dtQueryAnterior);
                // One matching row or several both give true.
                return dtQueryAnterior.Rows.Count > 0;
            }
            else
            {
                // Without a previous period no query runs.
                return false;
            }
            
		}
		
}
}
