/*
 * Answers the read-only and delete-control checks for offline data, and clears or tests the SUCUR*
 * assignment rows for one code. IsSoloLectura and IsControlBorrado each run two queries in order.
 * The first query asks PRIORIDAD, joined to TABNETCONF for the delete check, whether any of the
 * given idtabrel values is controlled for this site. Only then is the table named by tcTablaCtrl
 * searched for a row with a non-empty origen that matches the key pairs. The Delete and ExisteEn
 * methods each issue one statement filtered by a single code passed through DB.SQLString.
 */
using System.Data;

using brinoria.db;
using brinoria.ewbase.DataAccess;
using System.Collections.Generic;

namespace gardenix.offline.DataAccess
{
    public class ManteExtGenericoDA : BaseDA, IManteExtGenericoDA
    {
        #region Constructor
        #endregion Constructor

        #region Métodos públicos
        /// <summary>
        /// Returns true only when both queries return rows. The idtabrel values are joined with
        /// commas and placed in the IN list as given, so ["3","7"] gives IN (3,7). On a non-central
        /// site ctrl_datos must be 1, and on the central site it must be 2.
        /// </summary>
        public bool IsSoloLectura(List<string> toIdTabrel, string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves, bool bEsCentral)
        {
            int lnCont = 0;
            string lcSQLwhere = "";

            // Comma-joins the ids, and lnCont only tells the first item from the rest.
            foreach (string lcitem in toIdTabrel)
            {
                if (lnCont > 0)
                {
                    lcSQLwhere += ",";
                }
                lcSQLwhere += lcitem;

                ++lnCont;
            }

            string sqlOFFLINE = "SELECT idtabrel\r\n" +
                       "                        FROM " + DB.SQLDatabase("OFFLINE", "PRIORIDAD") + " \r\n" +
                       "                        WHERE idtabrel IN (" + lcSQLwhere + ") AND ctrl_datos = " + (bEsCentral == false ? "1" : "2");

            DataTable loCtrlTab = new DataTable();
            DB.SQLExec(sqlOFFLINE, ref loCtrlTab);
            bool lbRet = false;
            if (loCtrlTab != null && loCtrlTab.Rows.Count > 0)
            {
                sqlOFFLINE = "SELECT origen FROM " + DB.SQLDatabase("OFFLINE", tcTablaCtrl) + "\r\n" +
                            "                            WHERE origen <> ''";
                // Each pair is appended without formatting, so the caller supplies any quoting:
                // {"EMPRESA": "'01'"} adds " AND EMPRESA = '01'". With no pairs, any row with a
                // non-empty origen makes the result true.
                foreach (KeyValuePair<string, string> pair in toDiccionarioClaves)
                {
                    sqlOFFLINE += " AND " + pair.Key + " = " + pair.Value;
                }

                // A fresh table receives the origen result, so its rows are not merged with the
                // idtabrel rows from the first query.
                loCtrlTab = null;
                loCtrlTab = new DataTable();
                DB.SQLExec(sqlOFFLINE, ref loCtrlTab);

                if (loCtrlTab != null && loCtrlTab.Rows.Count > 0)
                {
                    lbRet = true;
                }
            }

            return lbRet;
        }

        /// <summary>
        /// The first query selects ctrl_datos 1 on the central site or 2 on a branch (the reverse
        /// of IsSoloLectura), plus 0 on either. It also requires the table to be marked for sending
        /// (selenviar = 1). Any such row in PRIORIDAD for one of the given idtabrel values lets the
        /// origen check run.
        /// </summary>
        public bool IsControlBorrado(List<string> toIdTabrel, string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves, bool bEsCentral)
        {
            // Builds the IN list the same way as IsSoloLectura, inserting each id as given.
            int lnCont = 0;
            string lcSQLwhere = "";

            foreach (string lcitem in toIdTabrel)
            {
                if (lnCont > 0)
                {
                    lcSQLwhere += ",";
                }
                lcSQLwhere += lcitem;

                ++lnCont;
            }
            string sqlOFFLINE = "SELECT a.idtabrel \r\n" +
                       "                    FROM " + DB.SQLDatabase("OFFLINE", "PRIORIDAD") + " a  \r\n" +
                       "                    INNER JOIN " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + " b ON a.idtabrel = b.idtabrel AND b.selenviar = 1\r\n" +
                       "                    WHERE a.idtabrel IN (" + lcSQLwhere + ") AND (a.ctrl_datos = " + (bEsCentral == true ? "1" : "2") + " OR a.ctrl_datos = 0) ";

            DataTable loCtrlTab = new DataTable();
            DB.SQLExec(sqlOFFLINE, ref loCtrlTab);
            bool lbRet = false;

            if (loCtrlTab != null && loCtrlTab.Rows.Count > 0)
            {
                // Runs only when the first query found rows, and follows the same rules as
                // IsSoloLectura: non-empty origen plus each key pair appended unformatted.
                sqlOFFLINE = "SELECT origen FROM " + DB.SQLDatabase("OFFLINE", tcTablaCtrl) + "\r\n" +
                        "                        WHERE origen <> ''";
                foreach (KeyValuePair<string, string> pair in toDiccionarioClaves)
                {
                    sqlOFFLINE += " AND " + pair.Key + " = " + pair.Value;
                }

                loCtrlTab = null;
                loCtrlTab = new DataTable();
                DB.SQLExec(sqlOFFLINE, ref loCtrlTab);

                if (loCtrlTab != null && loCtrlTab.Rows.Count > 0)
                {
                    lbRet = true;
                }
            }

            return lbRet;
        }
        /// <summary>
        /// Deletes the SUCURART rows for the article code and returns what DB.SQLExec returns.
        /// </summary>
        public bool DeleteFromSucurArt(string codigo)
        {
            return DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURART") + " \r\n" +
                       "                               WHERE ARTICULO = " + DB.SQLString(codigo));
        }
        public bool DeleteFromSucurAlm(string codigo)
        {
            return DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("OFFLINE", "sucuralm") + " WHERE ALMACEN = " + DB.SQLString(codigo));
        }
        public bool DeleteFromSucurLet(string codigo)
        {
            return DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURLET") + " WHERE LETRA = " + DB.SQLString(codigo));
        }
        public bool DeleteFromSucurCaja(string codigo)
        {
            return DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURCAJA") + " WHERE CAJA = " + DB.SQLString(codigo));
        }

        /// <summary>
        /// True when at least one SUCURALM row uses the warehouse code; only the row count is read,
        /// not the SUCURSAL values.
        /// </summary>
        public bool ExisteEnSucurAlm(string codigo)
        {
            DataTable loSucuralm = new DataTable();
            DB.SQLExec(" SELECT SUCURSAL FROM " + DB.SQLDatabase("OFFLINE", "SUCURALM") + " WHERE ALMACEN = " + DB.SQLString(codigo), ref loSucuralm);
            return loSucuralm.Rows.Count > 0;
        }
        public bool ExisteEnSucurLet(string codigo)
        {
            DataTable loSucuralm = new DataTable();
            DB.SQLExec(" SELECT SUCURSAL FROM " + DB.SQLDatabase("OFFLINE", "SUCURLET") + " WHERE LETRA = " + DB.SQLString(codigo), ref loSucuralm);
            return loSucuralm.Rows.Count > 0;
        }
        public bool ExisteEnSucurCaja(string codigo)
        {
            DataTable loSucuralm = new DataTable();
            DB.SQLExec(" SELECT SUCURSAL FROM " + DB.SQLDatabase("OFFLINE", "SUCURCAJA") + " WHERE CAJA = " + DB.SQLString(codigo), ref loSucuralm);
            return loSucuralm.Rows.Count > 0;
        }
        #endregion
        #region Métodos privados

        #endregion
    }
}
