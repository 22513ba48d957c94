/*
 * Builds the list of link entries from the shared SOCIAL365 table when it is created, filtered by
 * the current company set and by a licence level. Callers find entries by menu caption or type
 * number to open them, get them as operations or menu items, or read them as a caption-to-URL
 * dictionary. Each _GetManager call makes a new manager and runs the query again. Entries added
 * with AddUrl exist only in that manager's list and get a type number one above the largest in it.
 */
using System.Collections.Generic;
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using System.Windows.Forms;
using System.Linq;

namespace brinoria.ewbase
{
    public class Social365UrlManager: brinoria.interficies.ISocial365UrlManager
    {
        /// <summary>
        /// Filled by LoadUrls in query row order; both lookups return the first match in this
        /// order.
        /// </summary>
        private List<brinoria.interficies.ISocial365Url> _Urls = new List<brinoria.interficies.ISocial365Url>();
        
        /// <summary>
        /// Private, so instances come only from _GetManager, each one loading fresh data.
        /// </summary>
        private Social365UrlManager()
        {
            LoadUrls();
        }

        public static brinoria.interficies.ISocial365UrlManager _GetManager()
        {
            return new Social365UrlManager(); ;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tcNombreOpcion"></param>
        /// <returns></returns>
        public bool Execute(string tcNombreOpcion)
        {
            // Returns false when no entry has this exact caption, without navigating.
            brinoria.interficies.ISocial365Url loUrl = GetByOpcionDeMenu(tcNombreOpcion);

            return (loUrl != null ? loUrl._Navigate() : false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tnTipo"></param>
        /// <returns></returns>
        public bool Execute(int tnTipo)
        {
            brinoria.interficies.ISocial365Url loUrl = GetByTipo(tnTipo);

            return (loUrl != null ? loUrl._Navigate() : false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tnTipo"></param>
        /// <returns></returns>
        public brinoria.interficies.IOperacion GetOperacionByTipo(int tnTipo)
        {
            brinoria.interficies.ISocial365Url loUrl = GetByTipo(tnTipo);
            // Null when no entry has this type number.
            return (loUrl != null ? loUrl.ToOperacion() : null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public IEnumerable<brinoria.interficies.IOperacion> GetAllOperations()
        {
            foreach (brinoria.interficies.ISocial365Url loSocial in _Urls)
            {
                yield return loSocial.ToOperacion();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ToolStripMenuItem> GetAllMenuItems()
        {
            // Entries with a blank caption get no menu item but are still returned by
            // GetAllOperations.
            foreach (brinoria.interficies.ISocial365Url loSocial in _Urls.Where(e => !string.IsNullOrWhiteSpace(e._Opcionmnu)))
            {
                yield return loSocial.ToToolStripMenuItem();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tcUrl"></param>
        /// <param name="tcOpcionMnu"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcUsr"></param>
        /// <param name="tcPwd"></param>
        /// <returns></returns>
        public brinoria.interficies.ISocial365Url AddUrl(string tcUrl, string tcOpcionMnu, string tcEmpresa = "", string tcUsr = "", string tcPwd = "")
        {
            // The type number is taken before the entry is added, so it stays above every type
            // already in the list.
            brinoria.interficies.ISocial365Url loReturn = new Social365Url(tcUrl, tcOpcionMnu, getNextTipoValue(), tcEmpresa, tcUsr, tcPwd);
            _Urls.Add(loReturn);
            return loReturn;
        }

        protected internal Dictionary<string, string> _GetURLS()
        {
            Dictionary<string, string> dictUrls = new Dictionary<string, string>();

            // A later entry with the same caption overwrites an earlier one; the cast holds
            // because AddUrl and LoadUrls only add Social365Url.
            _Urls.AsEnumerable().ToList().ForEach(url => { dictUrls[url._Opcionmnu] = ((Social365Url)url)._GetUrl; });

            return dictUrls;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private int getNextTipoValue()
        {
            // Example: an empty list gives 100; loaded types 100 and 103 give 104.
            int lnReturn = 100;
            if (_Urls != null && _Urls.Count() > 0)
            {
                lnReturn = _Urls.Max(u => u._Tipo) + 1;
            }
            return lnReturn;
        }

        /// <summary>
        /// 
        /// </summary>
        private void LoadUrls()
        {
            DataTable loTable = new DataTable();
            _Urls.Clear();

            // A positive value filters rows by SMALLPROF at or below it; otherwise SOLUCION is
            // compared, as a quoted string, with the current solution value.
            int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            string lcWhere = "";
            if (lnAsesorContable > 0)
            {
                lcWhere = " AND SMALLPROF <= " + lnAsesorContable.ToString().Trim() + " ";
            }
            else
            {
                lcWhere = " AND SOLUCION <= " + DB.SQLString(EW_GLOBAL._Solucion) + " ";
            }

            // Rows with an empty URL are left out; rows with an empty EMPRESA apply to every
            // company, the rest must pass the consolidation condition. If SQLExec returns false
            // the list stays empty.
            if (DB.SQLExec("SELECT EMPRESA, TIPO, URL, USUARIO, PASSWORD, OPCIONMNU FROM " + DB.SQLDatabase("COMUNES", "SOCIAL365") + " WHERE URL<>'' AND (EMPRESA='' OR " + EW_GLOBAL._Consolida("EMPRESA", false) + ") " + lcWhere + "", ref loTable, 0, false))
            {
                if (loTable.Rows.Count > 0)
                {
                    //No sé porqué ha estado hardcodeado el tipo 103 en la url. Evito que se quede hardcodeado y lo siga machacando
                    string lcURL = FUNCTIONS._GetConfig("11");
                    // When config entry "11" is blank, type 103 rows keep their stored URL.
                    if (!string.IsNullOrWhiteSpace(lcURL))
                    {
                        // The rows are rewritten in the in-memory table before entries are built
                        // from it, so each type 103 entry takes the configured URL.
                        loTable.AsEnumerable().Where(row => Convert.ToInt32(row.Field<int>("tipo")) == 103).ToList().ForEach(row => { RevisarURL(row, lcURL); });
                    } //Fin del hardcodeo.

                    foreach (DataRow row in loTable.Rows)
                    {
                        _Urls.Add(new Social365Url(row));
                    }
                }
            }
        }
        /// <summary>
        /// Writes to the row only when the URL differs, so matching rows stay unchanged.
        /// </summary>
        private void RevisarURL(DataRow tdrDataRow, string tcURL)
        {
            if (Convert.ToString(tdrDataRow["url"]) != tcURL)
                tdrDataRow["url"] = tcURL;
        }
        private brinoria.interficies.ISocial365Url GetByOpcionDeMenu(string tcOpcionDeMenu)
        {
            IEnumerable<brinoria.interficies.ISocial365Url> loReturn = _Urls.Where(u => u._Opcionmnu == tcOpcionDeMenu);

            // First entry in list order with this exact caption, or null.
            return (loReturn.Any() ? loReturn.First() : null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tnTipo"></param>
        /// <returns></returns>
        private brinoria.interficies.ISocial365Url GetByTipo(int tnTipo)
        {
            IEnumerable<brinoria.interficies.ISocial365Url> loReturn = _Urls.Where(u => u._Tipo == tnTipo);

            // First entry in list order with this type, or null; types added by AddUrl do not
            // repeat, but loaded rows may.
            return (loReturn.Any() ? loReturn.First() : null);
        }
    }
}
