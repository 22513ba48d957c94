/*
 * Loads and caches the communication report templates of one company, grouped by language and
 * report type, for the chosen template kind. _GetReportsPredetByTipo runs one query on REPLAN
 * joined to the GESTION IDIOMA table. When _TipoComunicados is set, the query also left-joins
 * REPLAN_TIPO to flag templates assigned to that type in a PREDET_TIPO column. The rows are
 * grouped into IdiomaReports objects, each of which picks its own default template. The cached
 * list is cleared whenever _TipoComunicados is set or _Refresh runs, so the next call queries
 * again.
 */
namespace CallaBex.S50.Comunicados.Negocio.Clases
{
   
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.listados.Clases;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class ReportTemplatesComunicados:ReportTemplatesBase
    {
        /// <summary>
        /// Communication-type code that filters the REPLAN_TIPO join; when it is empty, no
        /// type-specific defaults are marked.
        /// </summary>
        private string _cTipoComunicados;
        /// <summary>
        /// The four characters of DB.DbComunes starting at index 4, or empty when DbComunes is null
        /// or at most four characters long.
        /// </summary>
        private string _cGrupoEmpresa;
        /// <summary>
        /// Cache filled by _GetReportsPredetByTipo; null means the next call reloads it.
        /// </summary>
        private List<IdiomaReports> _oListIdiomaReports;
        private ConfigReportTemplateComunicados _oConfigReportTemplates;
        public override IConfigReportTemplates _ConfigReportTemplates
        {
            get
            {
                return _oConfigReportTemplates;
            }
        }
        /// <summary>
        /// Clearing the cache here makes the next load rebuild PREDET_TIPO for the new type.
        /// </summary>
        public string _TipoComunicados { get { return _cTipoComunicados; } set { _cTipoComunicados = value; _oListIdiomaReports = null; } }
        public List<IdiomaReports> _GetReportsPredetByTipo()
        {
            string lcWhere, lcOrder;
            DataTable loData = new DataTable();
            if (_oListIdiomaReports == null)
            {
                string lcLeftJoinIdiPlan = "";
                lcOrder = $"ORDER BY r.TIPO, i.CODIGO, r.ID ";
                // Despite its name, lcWhere holds the SELECT column list; PREDET_TIPO is appended
                // in both branches, so IdiomaReports always finds that column.
                lcWhere = $"i.CODIGO, i.NOMBRE as NOMBRE_IDIOMA, r.ID, r.TIPO, r.NOMBRE as NOMBRE_REPORT, r.FICHERO, r.PREDET ";
                if (!string.IsNullOrEmpty(_cTipoComunicados))
                {
                    // PREDET_TIPO is 1 when a REPLAN_TIPO row links the template to the type and 0
                    // otherwise; the join matches on company, language, group, type and template
                    // ID.
                    lcWhere += $", {DB.SQLIif("rt.TEMPLATE is null ", "0", "1")} as PREDET_TIPO";
                    lcLeftJoinIdiPlan = $" LEFT JOIN {DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN_TIPO")} rt ON r.EMPRESA = rt.EMPRESA AND r.IDI_PLAN = rt.IDIOMA AND r.GRUPO = rt.GRUPO AND r.TIPO = rt.TIPO AND r.ID = rt.TEMPLATE AND rt.TIPOSERV = {DB.SQLString(_cTipoComunicados)} ";
                }
                else
                {
                    // With no type set, every row gets 0, so the default falls back to PREDET
                    // alone.
                    lcWhere += ", 0 as PREDET_TIPO";
                }
                DB.SQLExec($"SELECT {lcWhere} FROM {DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN")} r " +
                    $"INNER JOIN {DB.SQLDatabase("GESTION", "IDIOMA")} i ON r.IDI_PLAN = i.CODIGO AND r.EMPRESA = i.EMPRESA {lcLeftJoinIdiPlan} " +
                    $" WHERE r.EMPRESA = {DB.SQLString(_Empresa)} {lcOrder}",
                    ref loData);
               
                // Groups rows by language code, language name and TIPO into one IdiomaReports
                // each, and assigning _Reports picks that group's default. GroupBy keeps the ORDER
                // BY sequence, so rows stay in ID order within each group.
                _oListIdiomaReports = loData.AsEnumerable()
                  .GroupBy(loRow =>new {_CodigoIdioma= System.Convert.ToString(loRow["CODIGO"]), _NombreIdioma= System.Convert.ToString(loRow["NOMBRE_IDIOMA"]), _TipoServicio= System.Convert.ToInt32(loRow["TIPO"]) })
                  .Select(g => new IdiomaReports
                  {
                      _CodigoIdioma = g.Key._CodigoIdioma,
                      _NombreIdioma = g.Key._NombreIdioma,
                      _TipoReport = g.Key._TipoServicio,
                      _Reports = g.ToList()
                  }).ToList();
            }

            return _oListIdiomaReports;
        }
        public override void _Refresh()
        {
            // The base refresh runs first, and then the cached list is dropped so templates are
            // read again.
            base._Refresh();
            _oListIdiomaReports = null;
        }
        private bool _CleanReplanTipo()
        {
            bool lbOk = false;
            lbOk = DB.SQLExec($"DELETE FROM {DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN_TIPO")} " +
                              $"WHERE GRUPO = {DB.SQLString(_cGrupoEmpresa)} " +
                              $"AND EMPRESA = {DB.SQLString(_Empresa)} " +
                              $"AND TEMPLATE IN (SELECT rt.TEMPLATE FROM {DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN")} r " +
                              $"LEFT JOIN {DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN_TIPO")} rt ON r.EMPRESA = rt.EMPRESA " +
                              $"AND r.IDI_PLAN = rt.IDIOMA AND r.GRUPO = rt.GRUPO AND r.TIPO = rt.TIPO AND r.ID = rt.TEMPLATE " +
                              $"WHERE r.EMPRESA =  {DB.SQLString(_Empresa)} AND r.ID is null) ");
            return lbOk;
        }
        public override bool _Save()
        {
            return false;
        }
        public bool _Delete()
        {
            return true;
        }


        public ReportTemplatesComunicados(ConfigReportTemplateComunicados.TipoTemplates tipoTemplates, string tcCodigoEmpresa, string tcCodigoIdioma, bool tlValidate = false) : base(tcCodigoEmpresa, tcCodigoIdioma, tlValidate)
        {
            // Both constructors derive the group code and build a configuration of the same
            // template kind, so _ConfigReportTemplates._DB always names COMUNES.
            _cGrupoEmpresa = DB.DbComunes != null && DB.DbComunes.Length > 4 ? DB.DbComunes.Substring(4, 4) : "";
            _oConfigReportTemplates = new ConfigReportTemplateComunicados(tipoTemplates);
        }
        public ReportTemplatesComunicados(ConfigReportTemplateComunicados.TipoTemplates tipoTemplates, string tcCodigoEmpresa, bool tlValidate = false) : base(tcCodigoEmpresa, false)
        {
            _cGrupoEmpresa = DB.DbComunes != null && DB.DbComunes.Length > 4 ? DB.DbComunes.Substring(4, 4) : "";
            _oConfigReportTemplates = new ConfigReportTemplateComunicados(tipoTemplates);
            // Validation runs only when a company code is given and tlValidate is true.
            if (!string.IsNullOrEmpty(tcCodigoEmpresa) & tlValidate)
            {
                ReportTemplate._ValidaTodasTemplates(_ConfigReportTemplates, tcCodigoEmpresa);
            }
        }
    }
}
