/*
 * Shared helpers for the post-processes. One finds where the current management database sits
 * among the group's exercises. Another creates missing SERIES counter rows seeded from the highest
 * existing document number, and a third runs SQL and reports failures. _GenerarContadores calls
 * ObtenerContadorDocumento once per document type for each seed. It inserts the SERIES row only
 * when that company, series and type are not already there.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Instalador.Clases
{
    public abstract class ProcesoDTSPostBase : ProcesoAdicionalBase
    {
        /// <summary>
        /// Returns true when the 1-based position of tcDataBaseGestion in _dicEjer, matched
        /// ignoring case, is at most tnPosicion. Example: with three exercises and a match at the
        /// second, i is 2, so tnPosicion 2 gives true and 1 gives false. With no match the loop
        /// ends with i equal to the entry count. An empty dictionary leaves i at 0 and gives false.
        /// </summary>
        protected bool _NumeroEjercicio(InfoGrupo toInfoGrupo, string tcDataBaseGestion, int tnPosicion)
        {
            int i = 0;
            foreach (KeyValuePair<string, InfoBd> infoBD in toInfoGrupo._dicEjer)
            {
                i++;
                if (String.Compare(infoBD.Value._bd, tcDataBaseGestion, true) == 0)
                {
                    break;
                }

            }

            if (i > 0 && i <= tnPosicion)
            {
                return true;
            }

            return false;
        }

        protected bool _GenerarContadores(string tcBdGestion, string tcEmpresa, string tcLetra, ref string tcError)
        {
            int conta = 0;
            string lcSql = "";
            bool lbRet = true;
            // Covers document types 1 to 8; types without a source table in
            // ObtenerContadorDocumento are seeded with 0. Existing SERIES rows are never updated,
            // so current counters are kept.
            for (Int32 i = 1; i < 9; i++)
            {
                conta = ObtenerContadorDocumento(tcBdGestion, tcEmpresa, tcLetra, i);

                lcSql = $@"
                        IF NOT EXISTS(Select  empresa, serie, tipodoc 
                                        From { DB.SQLDatabaseReal(tcBdGestion, "SERIES") } 
                                        WHERE empresa = { DB.SQLString(tcEmpresa) } and serie = { DB.SQLString(tcLetra) } and tipodoc = { DB.SQLString(i) })
                            INSERT INTO { DB.SQLDatabaseReal(tcBdGestion, "SERIES") } (contador, empresa, serie, tipodoc) 
                            VALUES({DB.SQLString(conta)}, {DB.SQLString(tcEmpresa)}, {DB.SQLString(tcLetra)}, {DB.SQLString(i)}) 
                        ";

                // &= keeps lbRet false for the rest of the loop once any insert fails, while the
                // remaining types are still attempted.
                lbRet &= DB.SQLExec(lcSql);
                if (!lbRet)
                {
                    tcError += DB.Error_Message + Environment.NewLine;
                }

            }

            return lbRet;
        }

        protected void _EjecutarSql(string tcSql, string tcTabla)
        {
            if (!DB.SQLExec(tcSql))
            {
                NotificarError($"ERROR Se ha producido un error en la actualización de la tabla {tcTabla}. {Environment.NewLine}{DB.Error_Message}.");
            }
        }

        private int ObtenerContadorDocumento(string tcBdGestion, string tcEmpresa, string tcLetra, int tnTipoDoc)
        {
            string lcTabla = "";
            string lcSqlAux = "";

            int lnConta = 0;
            // Default filter for these documents: rows with no letter and rows with the requested
            // series letter both count.
            lcSqlAux = @"
                            and (letra = " + DB.SQLString("") + @"  or letra = " + DB.SQLString(tcLetra) + @")
                           ";
            switch (tnTipoDoc)
            {
                case 1:
                    lcTabla = "C_ALBVEN";
                    break;
                case 2:
                    lcTabla = "C_PEDIVE";
                    break;
                case 3:
                    lcTabla = "C_PRESUV";
                    break;
                case 4:
                    lcTabla = "C_ALBDEP";
                    break;
                case 7:
                    lcTabla = "C_FACTUVEN";
                    // Type 7 (C_FACTUVEN) drops the letter filter and counts every numeric number
                    // of the company.
                    lcSqlAux = "";
                    break;
                default:
                    break;
            }

            if (string.IsNullOrWhiteSpace(lcTabla))
            {
                return 0;
            }

            var lcSql = $@"
                    Select MAX(numero) as conta
                    From {DB.SQLDatabaseReal(tcBdGestion, lcTabla)} 
                    WHERE ISNUMERIC(numero) = 1 and empresa = {DB.SQLString(tcEmpresa)}  
                    {lcSqlAux}
                    ";
            DataTable loTable = new DataTable();
            // MAX covers only rows whose numero is numeric; when none match, MAX yields NULL,
            // which leaves the seed at 0.
            if (DB.SQLExec(lcSql, ref loTable))
            {
                object loContador = loTable.Rows[0][0];


                if (loContador != null && loContador != DBNull.Value)
                {
                    lnConta = Convert.ToInt32(loContador);

                }
            }
            Functions._DisposeDatatable(loTable);
            return lnConta;

        }
    }
}
