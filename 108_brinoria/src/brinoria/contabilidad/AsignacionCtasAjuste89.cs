/*
 * Manages the table that maps each group 8 or group 9 account to an adjustment account, stored in
 * CUENAJ89 of the GESTION database. The read methods build SQL against CUENAJ89, CUENTAS and
 * NIVEL2 and return DataTables. _ObtenerCuentas lists every group 8/9 account with its current
 * assignment or a blank one, and _Save or _AñadirCuentaAjuste write the edited rows back. The
 * group prefixes are read from global variables on each access, so a change to them applies to the
 * next query without a new instance. The two _Show methods open frmCuentasAjuste.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public class AsignacionCtasAjuste89
    {
        /// <summary>
        /// Reads wc_grupo8 on every access. A blank or whitespace value falls back to "8";
        /// otherwise only its first character is kept, so "81" yields "8".
        /// </summary>
        private string _CuentaGrupo8
        {
            get
            {
                _cCuentaGrupo8 = Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo8"));
                _cCuentaGrupo8 = string.IsNullOrEmpty(_cCuentaGrupo8.Trim()) ? "8" : _cCuentaGrupo8.Substring(0, 1);
                return _cCuentaGrupo8;
            }
        }

        /// <summary>
        /// Same rule as the group 8 prefix, with "9" as the fallback.
        /// </summary>
        private string _CuentaGrupo9
        {
            get
            {
                _cCuentaGrupo9 = Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo9"));
                _cCuentaGrupo9 = string.IsNullOrEmpty(_cCuentaGrupo9.Trim()) ? "9" : _cCuentaGrupo9.Substring(0, 1);
                return _cCuentaGrupo9;
            }
        }

        #region [ Propiedades ]

        /// <summary>
        /// Width of an account code, read once when the instance is built; it sizes the blank
        /// ajuste column that _ObtenerCuentas returns for unassigned accounts.
        /// </summary>
        private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Both getters overwrite this field on every read, so it holds no value between calls that
        /// they reuse.
        /// </summary>
        private string _cCuentaGrupo8 = String.Empty;
        private string _cCuentaGrupo9 = String.Empty;

        #endregion

        #region [ Métodos públicos ]


        public bool _Show()
        {
            frmCuentasAjuste loForm = new frmCuentasAjuste();
            loForm._Show();
            return true;
        }

        /// <summary>
        /// Returns the form's DialogResult once the modal call has returned.
        /// </summary>
        public DialogResult _ShowDialog()
        {
            frmCuentasAjuste loForm = new frmCuentasAjuste();
            loForm._ShowDialog();
            return loForm.DialogResult;
        }

        /// <summary>
        /// Returns the level-2 headings in use, taken as the first two characters of each
        /// adjustment account, plus 11 and 13 from NIVEL2 whether used or not, as a cuenta/nombre
        /// table sorted by code. Example: adjustments 6200, 1100 and 7000 give 62 and 70 from the
        /// first query and 11 and 13 from the second, so the result is 11, 13, 62, 70.
        /// </summary>
        public DataTable _ObtenerCuentasNivel2()
        {
            DataTable ldtResul = new DataTable();
            DataTable ldt2 = new DataTable();
            DataTable ldt3 = new DataTable();

            // 11 and 13 are excluded here so they don't appear twice once the second query adds
            // them; empty adjustments are skipped so no blank heading is produced.
            DB.SQLExec(" SELECT distinct left(ajuste,2) as cuenta, nivel2.NOMBRE " +
                " from " + DB.SQLDatabase("GESTION", "CUENAJ89") + " ci " +
                " LEFT join " + DB.SQLDatabase("GESTION", "NIVEL2") + " nivel2 on left(ci.ajuste, 2) = nivel2.codigo " +
                "  where ajuste !=''" +
                " AND left(ajuste, 2) <> '11' " +
                " AND  left(ajuste, 2) <> '13' " +
                " order by cuenta", ref ldtResul);

            List<DataRow> ltRows = ((ldtResul).AsEnumerable().Select(loRow => loRow).ToList());

            DB.SQLExec("SELECT codigo as cuenta, nombre" +
                " from " + DB.SQLDatabase("GESTION", "NIVEL2") +
                " WHERE (codigo = '11' or codigo = '13') order by cuenta", ref ldt2);

            ldt3 = new DataTable();
            ldt3.Columns.Add("cuenta");
            ldt3.Columns.Add("nombre");
            foreach (DataRow loRow in ldt2.Rows)
            {
                // These rows are created from ldtResul's schema but never attached to any table;
                // they only carry values into the list that gets sorted.
                var ldR = ldtResul.NewRow();

                ldR["cuenta"] = loRow["cuenta"];
                ldR["nombre"] = Convert.ToString(loRow["nombre"]);
                ltRows.Add(ldR);
            }
            // Sorts the merged list by code as text, so 11 and 13 fall into place among the
            // headings from the first query.
            ltRows = ltRows.OrderBy(loRow => Convert.ToString(loRow["cuenta"])).ToList();

            foreach (DataRow row in ltRows)
            {
                AddRow(ref ldt3, Convert.ToString(row["cuenta"]), Convert.ToString(row["nombre"]));
            }

            return ldt3;
        }

        /// <summary>
        /// The first half of the UNION covers group 8/9 accounts with no CUENAJ89 row, giving them
        /// a blank ajuste and sinajuste false. The second half covers CUENAJ89 rows whose code is a
        /// current group 8/9 account, with names found by left join and a missing adjustment name
        /// turned into ''. eTipo then narrows the rows in memory.
        /// </summary>
        public DataTable _ObtenerCuentas(eTipoCtasAjuste eTipo = eTipoCtasAjuste.Todas)
        {
            ObtenerNiveles();

            DataTable ldtResul = new DataTable();

            String lcCondicion = String.Empty;

            lcCondicion = "SELECT codigo as cuenta89, nombre as nomcuen89, space(" + _lnDigitos + ") as ajuste, " +
                "space(100) as nomajuste, " +
                DB.SQLFalse() + " as sinajuste " +
                " from " + DB.SQLDatabase("GESTION", "CUENTAS") + " where (LEFT(CODIGO,1)=" + DB.SQLString(_CuentaGrupo8) + " OR LEFT(CODIGO,1)=" + DB.SQLString(_CuentaGrupo9) + ") " +
                " and codigo not in (select codigo from " + DB.SQLDatabase("GESTION", "CUENAJ89") + ") " +
                " UNION " +
                " SELECT ci.codigo as cuenta89, cuentas.nombre as nomcuen89, ci.ajuste, COALESCE(cuentas1.nombre,'') as nomajuste, ci.sinajuste " +
                "   from " + DB.SQLDatabase("GESTION", "CUENAJ89") + " ci " +
                " left join " + DB.SQLDatabase("GESTION", "CUENTAS") + " cuentas on ci.codigo = cuentas.codigo " +
                " left join " + DB.SQLDatabase("GESTION", "CUENTAS") + " cuentas1 on ci.ajuste = cuentas1.codigo " +
                " where ci.codigo in " +
                " (select codigo from " + DB.SQLDatabase("GESTION", "CUENTAS") + " where (LEFT(CODIGO,1)=" + DB.SQLString(_CuentaGrupo8) + " OR LEFT(CODIGO,1)=" + DB.SQLString(_CuentaGrupo9) + "))" +
                " order by cuenta89";

            DB.SQLExec(lcCondicion, ref ldtResul);

            if (ldtResul != null && ldtResul.Rows.Count > 0)
            {
                String tcFiltro = string.Empty;
                // Todas leaves the filter empty, and Select with an empty filter returns every
                // row.
                if (eTipo == eTipoCtasAjuste.Asignada)
                    tcFiltro = "ajuste <>'' ";
                else if (eTipo == eTipoCtasAjuste.NoAsignadas)
                    tcFiltro = "ajuste ='' ";
                else if (eTipo == eTipoCtasAjuste.SinAjuste)
                    tcFiltro = "sinajuste = 1 ";
                DataRow[] laFilas = ldtResul.Select(tcFiltro);
                // When nothing matches, Clone() returns an empty table with the same columns, so
                // callers can still bind to it.
                ldtResul = laFilas.Length > 0 ? laFilas.CopyToDataTable() : ldtResul.Clone();
            }

            return ldtResul;
        }

        /// <summary>
        /// Replaces all CUENAJ89 content with the given rows: it deletes every row first, then
        /// inserts one row per DataRow, reading cuenta89, ajuste and sinajuste as _ObtenerCuentas
        /// returns them. A null or empty table returns true without touching the database, so
        /// passing no rows never clears the existing assignments.
        /// </summary>
        public bool _Save(DataTable ldtCuentas)
        {
            if (ldtCuentas == null || ldtCuentas.Rows.Count == 0)
                return true;

            DB.SQLExec(" delete from " + DB.SQLDatabase("GESTION", "CUENAJ89"));

            foreach (DataRow loRow in ldtCuentas.Rows)
            {
                // sinajuste is converted to bool and written as the string '1' or '0'; a DBNull in
                // that column makes Convert.ToBoolean throw.
                DB.SQLExec(string.Format(" insert into " + DB.SQLDatabase("GESTION", "CUENAJ89") + " (codigo, ajuste, sinajuste) values ({0},{1},{2})",
                    DB.SQLString(Convert.ToString(loRow["cuenta89"])), DB.SQLString(Convert.ToString(loRow["ajuste"])), DB.SQLString(Convert.ToBoolean(loRow["sinajuste"]) ? "1" : "0")));
            }
            return true;
        }

        /// <summary>
        /// Removes any rows for the account before inserting, so repeated calls leave a single row
        /// for it. A blank account returns true without any query, and a null adjustment is stored
        /// as an empty string.
        /// </summary>
        public bool _AñadirCuentaAjuste(string tcCuenta, string tcAjuste, bool tlSinAjuste)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta))
                return true;

            DB.SQLExec(" delete from " + DB.SQLDatabase("GESTION", "CUENAJ89") +
                "  where codigo = " + DB.SQLString(tcCuenta));

            DB.SQLExec(string.Format(" insert into " + DB.SQLDatabase("GESTION", "CUENAJ89") + " (codigo, ajuste, sinajuste) values ({0},{1},{2})",
                  DB.SQLString(tcCuenta), DB.SQLString(tcAjuste ?? string.Empty), DB.SQLString(tlSinAjuste ? "1" : "0")));

            return true;
        }

        /// <summary>
        /// A blank code returns "" without a query; otherwise DB.SQLValor is asked for the nombre
        /// of that codigo in cuentas.
        /// </summary>
        public string _ObtenerNombreCuenta(string tcCodigo)
        {
            if (String.IsNullOrWhiteSpace(tcCodigo))
                return "";
            return Convert.ToString(DB.SQLValor("cuentas", "codigo", tcCodigo, "nombre", "GESTION"));
        }

        /// <summary>
        /// Same as _ObtenerNombreCuenta, but against the nivel2 table.
        /// </summary>
        public string _ObtenerNombreCuentaNivel2(string tcCodigo)
        {
            if (String.IsNullOrWhiteSpace(tcCodigo))
                return "";
            return Convert.ToString(DB.SQLValor("nivel2", "codigo", tcCodigo, "nombre", "GESTION"));
        }
        #endregion

        #region [ Métodos privados ]

        /// <summary>
        /// Appends a row to a table that has cuenta and nombre columns.
        /// </summary>
        private void AddRow(ref DataTable tdtResul, string tcCodigo, string tcNombre)
        {
            var ldR = tdtResul.NewRow();
            ldR["cuenta"] = tcCodigo;
            ldR["nombre"] = tcNombre;
            tdtResul.Rows.Add(ldR);
        }

        private void ObtenerNiveles()
        {
        }

        #endregion
    }
}
