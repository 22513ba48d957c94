/*
 * Reads rows from the modelo and costemod tables, whose names DB.SQLDatabase resolves under
 * comunes, into a caller-supplied DataTable. Each method joins its filters into the SQL text
 * through DB.SQLString and returns the boolean from DB.SQLExec. The last method filters on the
 * instance's _Codigo, so that field must be set first.
 */
using System.Data;
using System.Data.OleDb;
using Microsoft.VisualBasic;
using System.Linq;
using System.Data.SqlClient;
using System.Dynamic;
using brinoria.db;
using brinoria;

namespace brinoria.serie
{
    public partial class Montaje : Serie
    {
        /// <summary>
        /// Matches one line of a budget by company, number, letter and line. Every returned row
        /// carries DB.SQLTrue() as MODELO.
        /// </summary>
        public bool _ConsultarMontajesPresupuesto(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable toDataTable)
        {
            _ = string.Empty;
            string argcSQL2 = "SELECT CODEMP as EMPRESA, ARTICULO, LINIA as LINEA, CODIGO as SERIE, PRESUVEN as NUMERO, " + DB.SQLTrue() + " as MODELO, LETRA FROM " + DB.SQLDatabase("COMUNES", "MODELO") + " WHERE CODEMP = " + DB.SQLString(tcEmpresa, 0, ' ', false) + " AND PRESUVEN  = " + DB.SQLString(tcNumero, 0, ' ', false) + " AND LETRA   = " + DB.SQLString(tcLetra, 0, ' ', false) + " AND LINIA   = " + DB.SQLString(tnLinea, 0, ' ', false);
            return DB.SQLExec(argcSQL2, ref toDataTable, 0, false);
        }
		/// <summary>
		/// Filters by the year of fec_presuv instead of a line number and returns only codigo, as
		/// montaje.
		/// </summary>
		public bool _ConsultarMontajesPresupuesto(string tcEmpresa, string tcNumero, string tcLetra, string tcEjercicio, ref DataTable toDataTable)
        {
            _ = string.Empty;
            string argcSQL2 = "select codigo as montaje from " + DB.SQLDatabase("comunes", "modelo") + " where presuven=" + DB.SQLString(tcNumero, 0, ' ', false) + " and letra=" + DB.SQLString(tcLetra, 0, ' ', false) + " and codemp=" + DB.SQLString(tcEmpresa, 0, ' ', false) + " and year(fec_presuv)=" + DB.SQLString(tcEjercicio, 0, ' ', false);
            return DB.SQLExec(argcSQL2, ref toDataTable, 0, false);
        }
        public bool _ConsultarSeriesMontaje(ref DataTable toDataTable)
        {
            _ = string.Empty;
            // Rows come back sorted by linea.
            string argcSQL2 = "select serie,producto, montaje, coste, fec_alba, albaran, proveedor, tipo, articulo, linea, unidades from " + DB.SQLDatabase("comunes", "costemod") + " where modelo=" + DB.SQLString(_Codigo, 0, ' ', false) + " order by linea";
            return DB.SQLExec(argcSQL2, ref toDataTable, 0, false);
        }
    }
}
