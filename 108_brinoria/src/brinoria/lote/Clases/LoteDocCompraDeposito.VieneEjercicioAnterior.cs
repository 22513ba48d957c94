/*
 * Overrides the base check by looking for C_DEPCOM rows flagged TRASPEJER = 1 in GESTION-1 that
 * match the line, but only when _Existe_Ejercicio_Anterior reports true.
 */
using System.Net.Mail;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.db;
using brinoria.interficies;
using brinoria.reports;
using brinoria.lote;
using Newtonsoft.Json;
using CallaBex.SII;
using CallaBex.SII.Interfaces;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompraDeposito : Lote, IComprasExtendidas, ILinVenDetOperable
    {
    protected override bool _Viene_Ejercicio_Anterior(object toDocumentoLinea)
            {
                bool flag;
                if (this._Existe_Ejercicio_Anterior())
                {
                    DataTable dataTable = new DataTable();
                    // The line is read dynamically, so a missing _Empresa, _Numero or _Proveedor
                    // member throws at run time.
                    dynamic documentoLinea = toDocumentoLinea;
                    string empty = string.Empty;
                    // Each value passes through DB.SQLString before being joined into the filter
                    // on company, number and supplier.
                    empty = string.Concat(" SELECT * FROM ", DB.SQLDatabase("GESTION-1", "C_DEPCOM"), " WHERE TRASPEJER = 1  AND EMPRESA = ") + DB.SQLString(documentoLinea._Empresa) + " AND NUMERO = " + DB.SQLString(documentoLinea._Numero) + " AND PROVEEDOR = " + DB.SQLString(documentoLinea._Proveedor);
                    DB.SQLExec(empty, ref dataTable, 0, false);
                    // One matching row is enough to return true.
                    flag = dataTable.Rows.Count > 0;
                }
                else
                {
                    // No query runs in this case.
                    flag = false;
                }
                return flag;
            }
}
}
