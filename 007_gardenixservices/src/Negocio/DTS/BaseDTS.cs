/*
 * Runs an import job and gives helpers that build SQL for it. Import walks the subclass's _Tables
 * list in order. For each table it empties the table in the SERVICES database, then calls the
 * subclass's _Import, then the _DataChanges hook. The first failure stops the loop, and its text
 * is kept in _ErrorMessage. The letter helpers read the "LETRAS" and "SERIES_ORDENES" DataTables
 * from the same parameter dictionary that Import passes down.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.services.Negocio.DTS
{
    #region Base

    public abstract class BaseDTS
    {
        /// <summary>
        /// Reads the "wl_series" global on every access, so a change to the setting is seen at
        /// once.
        /// </summary>
        protected bool _UsaSeries
        {
            get { return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")); }
        }

        private string _cErrorMessage;
        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
            set { _cErrorMessage = value; }
        }

        public virtual string _NombreProceso()
        {
            return "";
        }


        /// <summary>
        /// Returns "" when the parameters have no "LETRAS" key. Otherwise it builds a CASE over the
        /// company column that maps each EMPRESA to its tcCampo letter, with '' as the default.
        /// ToDictionary requires each EMPRESA to appear only once.
        /// </summary>
        protected string _GetCaseLetras(Dictionary<String, Object> toParams, String tcCampo, String tcAliasEmpresa = "", string tcAliasLetra = "LETRA")
        {
            string cRetorno = "";
            if (toParams.ContainsKey("LETRAS"))
            {
                DataTable dt = (DataTable)toParams["LETRAS"];
                var l = dt.AsEnumerable().Select(loRow => new { Empresa = DB.SQLString(loRow["EMPRESA"]), Letra = DB.SQLString(loRow[tcCampo]) }).ToList().ToDictionary(a => a.Empresa, a => a.Letra);
                // Read without a key check, so "SERIES_ORDENES" must be present whenever "LETRAS"
                // is.
                DataTable dtOrdenes = (DataTable)toParams["SERIES_ORDENES"];
                if (tcCampo == "LETRA_ORDRES" && dtOrdenes.Rows.Count > 0)
                {
                    cRetorno = DB.SQLCase(String.Format("{0}", String.IsNullOrEmpty(tcAliasEmpresa) ? "EMPRESA" : tcAliasEmpresa), l, "''");
                    // For LETRA_ORDRES when series orders exist, a non-blank letter already in
                    // tcAliasLetra is kept. The CASE value is used only when that letter is blank.
                    cRetorno = DB.SQLIif(String.Format(" RTRIM({0}) <> '' ", tcAliasLetra), tcAliasLetra, cRetorno);
                }
                else
                {
                    cRetorno = DB.SQLCase(String.Format("{0}", String.IsNullOrEmpty(tcAliasEmpresa) ? "EMPRESA" : tcAliasEmpresa), l, "''");
                }
            }
            return cRetorno;
        }
        /// <summary>
        /// Takes tcCampo from every LETRAS row in row order. For LETRA_ORDRES it adds series order
        /// letters not already in the list. For example, [A, B] plus [B, C] gives [A, B, C], while
        /// repeats inside LETRAS stay.
        /// </summary>
        protected List<string> _GetLetras(string tcCampo, Dictionary<String, Object> toParams)
        {
            List<string> aLetras = ((DataTable)toParams["LETRAS"]).AsEnumerable().Select(loRow => Convert.ToString(loRow[tcCampo])).ToList();
            if (tcCampo == "LETRA_ORDRES")
            {
                var lLetras = ((DataTable)toParams["SERIES_ORDENES"]).AsEnumerable().Select(loRow => Convert.ToString(loRow["LETRA"])).ToList();
                foreach (var cLetra in lLetras)
                {
                    if (!aLetras.Contains(cLetra))
                    {
                        aLetras.Add(cLetra);
                    }
                }
            }
            return aLetras;
        }
        /// <summary>
        /// A non-blank tcLetra wins. Otherwise the result is the tcTipo letter of the first LETRAS
        /// row for tcEmpresa, or null when no row matches.
        /// </summary>
        protected string _GetLetra(string tcLetra, string tcEmpresa, string tcTipo, Dictionary<String, Object> toParams)
        {
            List<string> aLetras;
            if (String.IsNullOrEmpty(tcLetra.Trim()))
            {
                aLetras = ((DataTable)toParams["LETRAS"]).AsEnumerable().Where(loRow => Convert.ToString(loRow["EMPRESA"]) == tcEmpresa).Select(loRow => Convert.ToString(loRow[tcTipo])).ToList();
            }
            else
            {
                aLetras = new List<string>() { tcLetra };
            }

            return aLetras.FirstOrDefault();
        }


        #region Import

        public bool Import(Dictionary<String, Object> toParams)
        {
            try
            {
                // Cleared first so a message from an earlier run is not reported as this run's
                // failure.
                _ErrorMessage = "";
                foreach (String cTable in this._Tables)
                {
                    // Short-circuit order: the import runs only on an emptied table, and
                    // _DataChanges runs only after that import succeeded.
                    if (!_TruncateTable(cTable) || !_Import(cTable, toParams) || !_DataChanges(cTable, toParams))
                    {
                        // The failing step has already set _ErrorMessage, and the catch stores the
                        // same text back before returning false.
                        throw new Exception(_ErrorMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                this._ErrorMessage = ex.Message;
                return false;
            }
            return true;
        }
        protected abstract List<String> _Tables { get; }
        protected string _TrataFecha(string tcCampo)
        {
            // If the field parses as a date, it is shown as HH:mm. If not, a double space is
            // replaced with "00" and the value is used when that parses. Anything else becomes
            // '00:00'.
            return DB.SQLIif("ISDATE(" + tcCampo + ") = 1", "FORMAT(CAST(" + tcCampo + " as datetime), 'HH:mm')", DB.SQLIif("ISDATE(REPLACE(" + tcCampo + ", '  ', '00')) = 1", "REPLACE(" + tcCampo + ", '  ', '00')", "'00:00'"));
        }

        protected virtual bool _TruncateTable(string tcTable)
        {
            return DB.SQLExec(String.Format("TRUNCATE TABLE {0}", DB.SQLDatabase("SERVICES", tcTable)));
        }
        protected abstract bool _Import(String tcTable, Dictionary<String, Object> toParams);

        protected virtual bool _DataChanges(String tcTable, Dictionary<String, Object> toParams)
        {
            return true;
        }

        protected bool _SQLExec(List<string> toSql)
        { return _SQLExec(String.Join(Environment.NewLine, toSql)); }
        protected bool _SQLExec(string tcSql)
        {
            // A null or empty batch counts as success and sends nothing to the database.
            if (!String.IsNullOrEmpty(tcSql))
            {
                if (!DB.SQLExec(tcSql))
                {
                    // The database error and the full SQL text are kept together, so the failing
                    // statement shows in the message.
                    this._ErrorMessage = String.Format("{0} en {1}", DB.Error_Message, tcSql);
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
    #endregion
}
