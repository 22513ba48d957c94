/*
 * Decides whether a remittance number for the current company is recorded only in the shared
 * forecast tables and not in that company's own remittance tables. It first looks the number up in
 * the management remittance table, "remesa" for collections or "remesapa" for payments. If a row
 * is found there, it returns false. Otherwise it looks in "previ_cl" or "previs" for entries
 * carrying that remittance number, and returns true together with the stored date.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.db;
using brinoria.global;
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class CONTABILIDAD
    {
        // Methods
        public static bool _RemesaExistenteEnOtroEjercicio(int tnNumeroRemesa, TipoRemesaBancaria toTipoRemesa, out DateTime tdFechaRemesa)
        {
            DataTable refValue = new DataTable();
            // The out parameter must be assigned on every path, so each false result leaves it at
            // today's date.
            tdFechaRemesa = DateTime.Today;
            switch (toTipoRemesa)
            {
                case TipoRemesaBancaria.Cobro:
                    DB.SQLExec("select numero from " + DB.SQLDatabase("gestion", "remesa") + " where empresa=" +
                               DB.SQLString(EW_GLOBAL._Empresa._Codigo) + " and numero=" +
                               DB.SQLString(tnNumeroRemesa), ref refValue);
                    break;
                case TipoRemesaBancaria.Pago:
                    DB.SQLExec("select numero from " + DB.SQLDatabase("gestion", "remesapa") + " where empresa=" +
                               DB.SQLString(EW_GLOBAL._Empresa._Codigo) + " and numero=" +
                               DB.SQLString(tnNumeroRemesa), ref refValue);
                    break;
                default:
                    // Any type other than collection or payment returns false before any query
                    // runs.
                    return false;
            }
            // A match in the company's own remittance table means the remittance belongs there, so
            // the second lookup is skipped.
            if (refValue.Rows.Count > 0) return false;
            switch (toTipoRemesa)
            {
                case TipoRemesaBancaria.Cobro:
                    DB.SQLExec("select empresa, cliente, factura, importe, fecreme from " +
                               DB.SQLDatabase("comunes", "previ_cl") + " where empresa=" + DB.SQLString(EW_GLOBAL._Empresa._Codigo) +
                               " and remesa=" + DB.SQLString(tnNumeroRemesa), ref refValue);
                    break;
                case TipoRemesaBancaria.Pago:
                    DB.SQLExec("select empresa, proveedor, factura, importe, fecreme from " +
                               DB.SQLDatabase("comunes", "previs") + " where empresa=" + DB.SQLString(EW_GLOBAL._Empresa._Codigo) +
                               " and remesa=" + DB.SQLString(tnNumeroRemesa), ref refValue);
                    break;
            }
            if (refValue.Rows.Count > 0)
            {
                // With several forecast rows, only the first row's date is used; a null "fecreme"
                // makes Convert.ToDateTime throw.
                tdFechaRemesa = Convert.ToDateTime(refValue.Rows[0]["fecreme"]);
                return true;
            }
            return false;
        }
    }
}
