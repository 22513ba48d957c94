/*
 * Narrows the base verifier's column list to the names that the destination CONFIG table registers
 * for database COMUNES, file CODCOM and key CUENTAS, so only those account-code columns are read
 * and written.
 */
using System;
using System.Data;
using System.Linq;
using Instalador.Clases;

namespace Instalador.ProcesosAdicionales
{
    public class VerificadorCamposCodCom : VerificadorCampos
    {

        public VerificadorCamposCodCom(string tcDBOri, string tcDBDest, string tcTabla):base(tcDBOri, tcDBDest, tcTabla)
        {
            if (_oListCampos.Count > 0)
            {
                DataTable loCuentas = new DataTable();
                // If this query fails, the base list stays as it was. If it succeeds with no
                // matching names, the list becomes empty.
                if (DB.SQLExec(string.Format("SELECT DISTINCT NOMBRE FROM {0} WHERE DB = 'COMUNES' AND FICHERO = 'CODCOM' AND CLAVE = 'CUENTAS' ", DB.SQLDatabaseReal(tcDBDest, "CONFIG")), ref loCuentas, 0, false))
                {
                    // Names are trimmed and upper-cased both for the membership check and in the
                    // resulting list.
                    _oListCampos = loCuentas.AsEnumerable().Where(loRow => _oListCampos.Contains(Convert.ToString(loRow["NOMBRE"]).Trim().ToUpper())).Select(loRow => Convert.ToString(loRow["NOMBRE"]).Trim().ToUpper()).ToList();
                }
            }
        }
    }
}
