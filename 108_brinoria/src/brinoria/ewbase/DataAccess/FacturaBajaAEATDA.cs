/*
 * Lists invoices that have an entry in one of three record tables with ESTADO = 1 and TIPOENVIO =
 * 1, but no matching row in the paired register table. Each source/register pair is joined on
 * company, account and trimmed invoice number. Keeping rows where the register side is NULL
 * selects the records whose invoice is absent.
 */
using Microsoft.OData.Edm;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.ewbase.DataAccess
{
    public class FacturaBajaAEATDA : BaseDA, IFacturaBajaAEATDA
    {
        public IEnumerable<FacturaBajaAEATDTO> ObtenerDatosDeFacturaBajaAEAT()
        {
            List<FacturaBajaAEATDTO> lista = new List<FacturaBajaAEATDTO>();
            DataTable dt = new DataTable();
            string query = string.Empty;
            query += "SELECT DISTINCT R.EMPRESA, R.FACTURA, R.CUENTA, R.FECHAFRA AS FECHA FROM " + DB.SQLDatabase("GESTION", "IVAREPSII")
                + " R LEFT JOIN " + DB.SQLDatabase("GESTION", "IVAREPER") + " I ON R.EMPRESA = I.EMPRESA AND RTRIM(LTRIM(R.FACTURA)) = RTRIM(LTRIM(I.NUMFRA)) AND R.CUENTA = I.CUENTA "
                + "WHERE R.ESTADO = 1 AND R.TIPOENVIO = 1 AND I.NUMFRA IS NULL ";
            // UNION, not UNION ALL, also removes duplicates across the three branches.
            query += " UNION ";
            query += "SELECT DISTINCT R.EMPRESA, R.FACTURA, R.CUENTA, R.FECHAFRA AS FECHA FROM " + DB.SQLDatabase("GESTION", "IVASOPSII")
                + " R LEFT JOIN " + DB.SQLDatabase("GESTION", "IVASOPOR") + " I ON R.EMPRESA = I.EMPRESA AND RTRIM(LTRIM(R.FACTURA)) = RTRIM(LTRIM(I.NUMFRA)) AND R.CUENTA = I.CUENTA "
                + "WHERE R.ESTADO = 1 AND R.TIPOENVIO = 1 AND I.NUMFRA IS NULL ";
            query += " UNION ";
            query += "SELECT DISTINCT R.EMPRESA, R.FACTURA, R.CUENTA, R.FECHAFRA AS FECHA FROM " + DB.SQLDatabase("GESTION", "IVAEXESII")
                + " R LEFT JOIN " + DB.SQLDatabase("GESTION", "IVA_EXEN") + " I ON R.EMPRESA = I.EMPRESA AND RTRIM(LTRIM(R.FACTURA)) = RTRIM(LTRIM(I.FACTURA)) AND R.CUENTA = I.CUENTA "
                + "WHERE R.ESTADO = 1 AND R.TIPOENVIO = 1 AND I.FACTURA IS NULL ";

            if (SQLExec(query, ref dt) && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Sel starts false for every row. The DateTime from FECHA is converted
                    // implicitly to an Edm Date.
                    FacturaBajaAEATDTO newItem = new FacturaBajaAEATDTO
                    {
                        Sel = false,
                        Empresa = Convert.ToString(dr["EMPRESA"]).TrimEnd(),
                        Factura = Convert.ToString(dr["FACTURA"]).TrimEnd(),
                        Cuenta = Convert.ToString(dr["CUENTA"]).TrimEnd(),
                        Fecha = Convert.ToDateTime(dr["FECHA"]),
                    };
                    lista.Add(newItem);

                }
            }
            return lista;
        }
    }


    public class FacturaBajaAEATDTO
    {
        public bool Sel { get; set; }
        public string Empresa { get; set; }
        public string Factura { get; set; }
        public string Cuenta { get; set; }
        public Date Fecha { get; set; }
    }

}
