/*
 * Finishes the transfer with work that needs the SERVICES tables already filled. For C_SERVICIOS
 * it copies totals from the C_ALBVEN table of each year's database onto services whose ALBARAN is
 * set. It also gives a fixed text to services with no PROBLEMA. For CONTADOR it creates one
 * counter per company and letter, holding the highest all-digit service number or 0.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.services.Negocio.DTS
{
    public class DTSProcesosAdicionales:BaseDTS
    {
        public override string _NombreProceso()
        {
            return "procesos adicionales";
        }

        protected override bool _TruncateTable(string tcTable)
        {
            return true;
        }

        protected override List<string> _Tables
        {
            get
            {
                return new List<string>() { "C_SERVICIOS", "CONTADOR" };

            }
        }
        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {
            string lcDBOri;
            string lcEjerServ;
            string lcSQL = "";
            List<string> laSQL = new List<string>();
            List<TraspasColumn> laColumns;
            var loDT = new DataTable();
            string lcLetras;
            string lcLetrasOrdres;
            switch (tcTable)
            {
                case "C_SERVICIOS":
                    lcDBOri = DB.SQLDatabase("SERVICES", "C_SERVICIOS");
                    // Only ALB_EJER values that also appear in COMUNES EJERCICI are read, because
                    // each one selects a year's database below. Services in other years keep their
                    // totals.
                    lcSQL = string.Format("SELECT DISTINCT ALB_EJER FROM {0} INNER JOIN {1} ON ALB_EJER = [ANY] WHERE ALBARAN <> '' ",lcDBOri,DB.SQLDatabase("COMUNES","EJERCICI"));
                    DB.SQLExec(lcSQL, ref loDT);
                    // One UPDATE per year. It joins only services of that ALB_EJER to that year's
                    // C_ALBVEN by company, number and letter.
                    foreach (var loDR in loDT.Rows)
                    {
                         lcEjerServ = Convert.ToString(((DataRow)loDR)["ALB_EJER"]);
                        // BENEFICIO comes from the same C_ALBVEN row: an IMPORTE of 150 and a
                        // COSTE of 90 give 60.
                        laSQL.Add(string.Format("UPDATE s SET s.TOTINGRESO = c.IMPORTE, s.TOTDOCUM = c.TOTALDOC, s.SUMACOSTOT = c.COSTE, s.BENEFICIO = c.IMPORTE - c.COSTE " +
                                                      "FROM {0} s INNER JOIN {1} c ON c.EMPRESA = s.EMPRESA AND c.NUMERO = s.ALBARAN AND c.LETRA = s.ALB_LET AND s.ALB_EJER = '{2}' " +
                                                      "WHERE s.ALBARAN <> '' ;",lcDBOri,DB.SQLDatabase(lcEjerServ,"C_ALBVEN"),lcEjerServ));

                    }
                    // Runs after the total updates in the same batch. A PROBLEMA that is
                    // zero-length or only blanks becomes 'PROBLEMA NO DEFINIDO'.
                    laSQL.Add(string.Format("UPDATE {0} SET PROBLEMA = 'PROBLEMA NO DEFINIDO' WHERE datalength(PROBLEMA) = 0 OR RTRIM(CAST(PROBLEMA as VARCHAR(MAX))) = ''; ",DB.SQLDatabase("SERVICES", "C_SERVICIOS")));
                    // The statements are joined with line breaks and sent as one batch by the
                    // _SQLExec call at the end.
                    lcSQL = string.Join(Environment.NewLine, laSQL);
                    break;

                case "CONTADOR":
                    // In this statement _ColumnNameOri gives the CONTADOR column names and
                    // _ColumnNameDest the expressions selected for them. This is the opposite way
                    // round from DTSConfig and DTSCamposAdicionales.
                    laColumns = new List<TraspasColumn>();
                    laColumns.Add(new TraspasColumn("CLAVE", "g.CODIGO"));
                    laColumns.Add(new TraspasColumn("TABLA", "'C_SERVICIOS'"));
                    laColumns.Add(new TraspasColumn("NUMERO", "MAX(g.NUMERO)"));
                    laColumns.Add(new TraspasColumn("DOCUMENTO", "'Servicios'"));
                    laColumns.Add(new TraspasColumn("EXPRESION", "'EMPRESA,NUMERO,LETRA'"));

                    lcLetras = _GetCaseLetras(toParams, "LETRA_SERV",  "",  "LETRA");
                    // For orders the fallback is the literal '', while the services letter falls
                    // back to the LETRA column.
                    lcLetrasOrdres = _GetCaseLetras(toParams, "LETRA_ORDRES", "", "''");

                    // Only services whose NUMERO, after LTRIM, has no character outside 0-9 count
                    // toward the maximum. A number containing a letter or an inner space is left
                    // out.
                    laSQL.Add(string.Format("SELECT EMPRESA + LETRA as CODIGO, MAX(NUMERO) as NUMERO FROM {0} WHERE NOT LTRIM(NUMERO) LIKE '%[^0-9]%' GROUP BY EMPRESA, LETRA", DB.SQLDatabase("SERVICES", "C_SERVICIOS")));
                    laSQL.Add(" UNION ");
                    // These seed rows give every company in EMPRESA a counter at 0 for its
                    // services letter and its orders letter, even without any service.
                    laSQL.Add(string.Format("SELECT {0} as CODIGO, 0 as NUMERO FROM {1} ", string.Format("EMPRESA + {0}", lcLetras), DB.SQLDatabase("SERVICES", "EMPRESA")));
                    laSQL.Add(" UNION ");
                    laSQL.Add(string.Format("SELECT {0} as CODIGO, 0 as NUMERO FROM {1} ", string.Format("EMPRESA + {0}", lcLetrasOrdres), DB.SQLDatabase("SERVICES", "EMPRESA")));
                      
                    // The outer GROUP BY g.CODIGO merges the seed row and the services row that
                    // share a code, and MAX(g.NUMERO) keeps the highest of them.
                    lcSQL = string.Format("INSERT INTO {0} ({1}) SELECT {2} FROM ({3}) g GROUP BY g.CODIGO ;", DB.SQLDatabase("SERVICES", tcTable),
                                                                                                        string.Join(",", laColumns.Select(f => f._ColumnNameOri)),
                                                                                                        string.Join(",", laColumns.Select(f => f._ColumnNameDest)),
                                                                                                        string.Join(Environment.NewLine, laSQL));


                    break;
            }
            return _SQLExec(lcSQL);

        }

    }
}
