/*
 * Runs single SQL statements against the COMUNES and TUEFID databases for loyalty setup. It reads
 * and enables a per-company option code, hides old entries, and tidies loyalty lines and point
 * factors, returning each statement's result directly.
 */
using brinoria.db;
using brinoria.@global;
using System;

namespace gardenix.fideliza.DataAccess
{
    public class FidelizaDA : IFidelizaDA
    {
        public bool DeleteLinesWithoutGift()
        {
            // A line is removed only when both conditions hold: an empty TARJETAREG and a zero
            // IMPPROMO.
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TUEFID", "LIN_AV") + " WHERE (TARJETAREG = '' AND IMPPROMO = 0)");
        }

        public int GetPointsCode()
        {
            // Convert.ToInt16 bounds the stored code to the short range before it widens to the
            // int return.
            return Convert.ToInt16(DB.SQLValor("OPCFLAG", "UPPER(VARIABLE)", "WL_PUNTOS", "CODIGO", "COMUNES"));
        }
        public string GetValue(string lcEmpresa, int lnCodigo)
        {
            // The company condition sits in the column argument in front of TIPO_OPC, so the
            // lookup is scoped by company and option code together.
            return DB.SQLValor("OPCEMP", "EMPRESA = " + DB.SQLString(lcEmpresa, 0, ' ', false) + " AND TIPO_OPC", DB.SQLString(lnCodigo, 0, ' ', false), "EMPRESA", "COMUNES").ToString();
        }
        public bool HideOpcFlagOld(int lnCodigo)
        {
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " SET VISIBLE = 0 WHERE CODIGO = " + DB.SQLString(lnCodigo, 0, ' ', false));
        }
        public bool HideOpcOldGestionPuntos(int lnCodigo)
        {
            // Rows are matched on the condition text alone, and the never-true expression '1=2' is
            // written in its place.
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "BARRAS") + " SET CONDICION = '1=2' WHERE UPPER(CONDICION) = 'WL_PUNTOS'");
        }
        public bool Insert(string lcEmpresa, int lnCodigo)
        {
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "OPCEMP") + " (EMPRESA, TIPO_OPC, ESTADO) " +
                                                " VALUES (" + DB.SQLString(lcEmpresa, 0, ' ', false) + ", " + DB.SQLString(lnCodigo, 0, ' ', false) + ", 1)");
        }
        public bool Update(string lcEmpresa, int lnCodigo)
        {
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "OPCEMP") + " SET ESTADO = 1 WHERE EMPRESA = " + DB.SQLString(lcEmpresa, 0, ' ', false) + " AND TIPO_OPC = " + DB.SQLString(lnCodigo, 0, ' ', false));
        }
        public bool UpdateFactorsNonRevisedPoint()
        {
            // Setting REVISIONF to 1 takes each row out of its own filter, so a second run changes
            // nothing.
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " SET FACTOR = 1, REVISIONF = 1 WHERE FACTOR = 0 AND REVISIONF = 0 ");
        }
    }
}
