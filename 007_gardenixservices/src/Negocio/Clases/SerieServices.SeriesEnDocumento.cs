/*
 * Counts the serial numbers recorded for one document in the SERSER table of the SERVICES
 * database, matching on company, document number and letter, and returns that count as an override
 * of the base class method.
 */
using brinoria.db;
using brinoria.serie;
using System;
using System.Data;
using System.Windows.Forms;
using gardenix.services.Negocio.Clases;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : Serie
    {
        protected override int _Series_en_documento(string tcEmpresa, string tcNumero, string tcLetra)
        {
            DataTable ldt_cur = new DataTable();
            string ls_sql = string.Empty;
            int li_retorno = 0;

            // COUNT(SERIE) skips rows whose SERIE is null, so the result counts only rows that
            // hold a serial.
            if (DB.SQLExec("SELECT COUNT(SERIE) AS SUMA FROM " + DB.SQLDatabase("SERVICES", "SERSER") + " " +
                          "WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + " " +
                          "AND ALBARAN  = " + DB.SQLString(tcNumero) + " " +
                          "AND LETRA    = " + DB.SQLString(tcLetra), ref ldt_cur, 0) && ldt_cur.Rows.Count > 0)
            {

                li_retorno = Convert.ToInt32(ldt_cur.Rows[0]["SUMA"]);

            }

            // Stays 0 when the query fails or returns no rows.
            return li_retorno;
        }
    }
}
