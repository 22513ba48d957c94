/*
 * Reads and updates the two extra columns of one PARTINVE row in the AMORTIZA database, identified
 * by company, account and reference. Every value is put into the SQL text through DB.SQLString
 * rather than passed as a separate parameter. _Load returns a table for the caller to dispose.
 * _Save issues a single UPDATE and never inserts a row.
 */
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.db;
using brinoria.contabilidad;
using System.Data;
using System.Linq;
using System.Text;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using System.Data.SqlClient;
using CallaBex.S50.Modelos.DataAccess.Interfaz;

namespace CallaBex.S50.Modelos.DataAccess.Clases
{
    public class CamposAdiBienesDA : BaseDA, ICamposAdiBienesDA
    {
        /// <summary>
        /// Returns the key columns, guid_id and the two extra columns; the caller reads only the
        /// first row.
        /// </summary>
        public DataTable _Load(string tcEmpresa, string tcCuenta, string tcReferencia)
        {
            StringBuilder lcSQL = new StringBuilder();
            DataTable ldtDatos = new DataTable();
            lcSQL.Append($@"
                         SELECT ap.empresa, ap.cuenta, ap.referencia, ap.guid_id, ap.siinifsuc, ap.siirazsuc                        
                         FROM {DB.SQLDatabase("AMORTIZA", "PARTINVE")} ap                           
                         WHERE ap.empresa = {DB.SQLString(tcEmpresa)}  
                            and ap.cuenta = {DB.SQLString(tcCuenta)}
                            and ap.referencia = {DB.SQLString(tcReferencia)}
                         ");
            // The success flag is discarded, so a failed query returns the table as it stands
            // instead of signalling an error.
            DB.SQLExec(lcSQL.ToString(), ref ldtDatos, 0, false);

            return ldtDatos;
        }

        public bool _Save(string tcEmpresa, string tcCuenta, string tcReferencia, string tcSiiNifSuc, string tcSiiRazSuc)
        {

            StringBuilder lcSQL = new StringBuilder();
            // A row with any blank key cannot be addressed, so the save is treated as successful
            // without running any SQL.
            if (string.IsNullOrWhiteSpace(tcEmpresa) ||
                string.IsNullOrWhiteSpace(tcCuenta) ||
                string.IsNullOrWhiteSpace(tcReferencia))
            {
                return true;
            }

            lcSQL.Append($@"
                    UPDATE {DB.SQLDatabase("AMORTIZA", "PARTINVE")}
                    SET siinifsuc = {DB.SQLString(tcSiiNifSuc)}, 
                        siirazsuc = {DB.SQLString(tcSiiRazSuc)}                        
                    WHERE empresa = {DB.SQLString(tcEmpresa)}  
                        and cuenta = {DB.SQLString(tcCuenta)}
                        and referencia = {DB.SQLString(tcReferencia)}
                    ");

            // Returns the execution flag from DB.SQLExec; no count of changed rows is checked.
            return DB.SQLExec(lcSQL.ToString());
        }
    }
}
