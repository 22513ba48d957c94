/*
 * Loads a company's report templates with their languages, marks which template is the default for
 * the current service type, and saves those defaults back as one row per language and report type.
 * ReportTemplatesServicios reads REPLAN joined to the language table, optionally left-joining
 * REPLAN_TIPO for the service type, and groups the rows into a cached list of IdiomaReports.
 * IdiomaReports picks its default row from flags on the shared DataRows, so setting
 * _CodigoReportDefecto changes what _Save later writes. Changing _TipoServicio or calling _Refresh
 * drops the cache, so the next _GetReportsPredetByTipo call queries again.
 */
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;

namespace gardenix.services.Negocio.Clases
{
    public class ReportTemplatesServicios : ReportTemplatesBase
    {
        private ConfigReportTemplateServicios _oConfigReportTemplates = new ConfigReportTemplateServicios();

        private string _cTipoServicio;
        private string _cGrupoEmpresa;
        /// <summary>
        /// Cache built by _GetReportsPredetByTipo; null means not loaded, and _Save then falls back
        /// to the base save.
        /// </summary>
        private List<IdiomaReports> _oListIdiomaReports;

        public override IConfigReportTemplates _ConfigReportTemplates
        {
            get
            {
                return _oConfigReportTemplates;
            }
        }

        public string _TipoServicio
        {
            get
            {
                return _cTipoServicio;
            }
            set
            {
                _cTipoServicio = value;
                // The cached defaults depend on the service type, so they are dropped here and
                // rebuilt on the next read.
                _oListIdiomaReports = null;

            }
        }

        public List<IdiomaReports> _GetReportsPredetByTipo()
        {
            DataTable loTable = new DataTable();
            // Rows are queried only when nothing is cached; later calls return the same list and
            // the same DataRow objects.
            if (_oListIdiomaReports == null)
            {
                var lcExtra = "";
                var lcOrderBy = "ORDER BY r.TIPO, i.CODIGO, r.ID ";
                var lcSelect = "i.CODIGO, i.NOMBRE as NOMBRE_IDIOMA, r.ID, r.TIPO, r.NOMBRE as NOMBRE_REPORT, r.FICHERO, r.PREDET ";
                if (!string.IsNullOrEmpty(this._cTipoServicio))
                {
                    // PREDET_TIPO is 1 when a REPLAN_TIPO row names this template for the service
                    // type, otherwise 0.
                    lcSelect += $", {DB.SQLIif("rt.TEMPLATE is null ", "0", "1")} as PREDET_TIPO";
                    lcExtra = $" LEFT JOIN {DB.SQLDatabase(this._ConfigReportTemplates._DB, "REPLAN_TIPO")} rt ON r.EMPRESA = rt.EMPRESA AND r.IDI_PLAN = rt.IDIOMA AND r.GRUPO = rt.GRUPO AND r.TIPO = rt.TIPO AND r.ID = rt.TEMPLATE AND rt.TIPOSERV = {DB.SQLString(this._cTipoServicio)} ";
                }
                else
                {
                    // Without a service type every row gets 0, so the default falls back to the
                    // template's own PREDET flag.
                    lcSelect += ", 0 as PREDET_TIPO";
                }
                // Ordering by TIPO, language code and ID means that, within each group, rows come
                // in ascending ID order, which decides ties when the default is chosen.
                DB.SQLExec($"SELECT {lcSelect} FROM {DB.SQLDatabase(this._ConfigReportTemplates._DB, "REPLAN")} r " +
                            $"INNER JOIN {DB.SQLDatabase("GESTION", "IDIOMA")} i ON r.IDI_PLAN = i.CODIGO AND r.EMPRESA = i.EMPRESA " +
                            $"{lcExtra}" +
                            $" WHERE r.EMPRESA = {DB.SQLString(base._Empresa)} {lcOrderBy}", ref loTable);

                // Groups are keyed by language code, language name and TIPO; setting _Reports on
                // each new IdiomaReports resolves its default row at once.
                _oListIdiomaReports = (from DataRow loRow in loTable.AsEnumerable()
                                       group loRow by new
                                       {
                                           _CodigoIdioma = Convert.ToString(loRow["CODIGO"]),
                                           _NombreIdioma = Convert.ToString(loRow["NOMBRE_IDIOMA"]),
                                           _TipoServicio = Convert.ToInt32(loRow["TIPO"])
                                       } into g
                                       select new IdiomaReports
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
            base._Refresh();
            _oListIdiomaReports = null;
            // Runs after the cache is cleared, so stale REPLAN_TIPO rows are removed before the
            // next load.
            _CleanReplanTipo();
        }

        /// <summary>
        /// Deletes REPLAN_TIPO rows for this group and company whose TEMPLATE is returned by the
        /// subquery over REPLAN and REPLAN_TIPO; returns the result of SQLExec.
        /// </summary>
        private Boolean _CleanReplanTipo()
        {
            return DB.SQLExec($"DELETE FROM {DB.SQLDatabase(this._ConfigReportTemplates._DB, "REPLAN_TIPO")} WHERE GRUPO = {DB.SQLString(_cGrupoEmpresa)} AND EMPRESA = {DB.SQLString(_Empresa)} " +
                                $" AND TEMPLATE IN " +
                                $"(SELECT rt.TEMPLATE FROM {DB.SQLDatabase(this._ConfigReportTemplates._DB, "REPLAN")} r " +
                                $"LEFT JOIN {DB.SQLDatabase(this._ConfigReportTemplates._DB, "REPLAN_TIPO")} rt ON r.EMPRESA = rt.EMPRESA AND r.IDI_PLAN = rt.IDIOMA AND r.GRUPO = rt.GRUPO AND r.TIPO = rt.TIPO AND r.ID = rt.TEMPLATE WHERE r.EMPRESA =  {DB.SQLString(_Empresa)} AND r.ID is null) ");
        }

        public override bool _Save()
        {
            var loStr = new StringBuilder();
            string lcCommand;
            if (this._oListIdiomaReports != null)
            {
                // Existing rows for this service type, group and company are removed first, so the
                // inserts replace them instead of adding duplicates.
                if (this._Delete())
                {
                    var tcTable = DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN_TIPO");
                    foreach (var item in this._oListIdiomaReports)
                    {
                        // Each language and report-type group contributes one row holding its
                        // current default template code.
                        lcCommand = $"INSERT INTO {tcTable} (TEMPLATE, TIPO, TIPOSERV, IDIOMA, GRUPO, EMPRESA) VALUES ({item._CodigoReportDefecto}, {item._TipoReport}, {DB.SQLString(_TipoServicio)}, {DB.SQLString(item._CodigoIdioma)}, {DB.SQLString(this._cGrupoEmpresa)}, {DB.SQLString(this._Empresa)} ); ";
                        loStr.Append(lcCommand);
                    }
                    // All INSERT statements are sent as one batch; an empty cached list sends an
                    // empty command.
                    return DB.SQLExec($"{loStr}");
                }
            }
            else
            {
                return base._Save();
            }
            // Reached only when the delete fails.
            return false;
        }


        public bool _Delete()
        {
            return DB.SQLExec($"DELETE FROM {DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN_TIPO")} WHERE TIPOSERV = {DB.SQLString(_TipoServicio)} AND GRUPO = {DB.SQLString(_cGrupoEmpresa)} AND EMPRESA = {DB.SQLString(_Empresa)} ");
        }

        public ReportTemplatesServicios(string tcCodigoEmpresa, string tcCodigoIdioma, Boolean tlValidate = false) : base(tcCodigoEmpresa, tcCodigoIdioma, tlValidate)
        {
            // Group code is the four characters after the first four of DB.DbComunes, for example
            // "ABCDWXYZ" gives "WXYZ"; shorter or null values give "".
            _cGrupoEmpresa = DB.DbComunes != null && DB.DbComunes.Length >= 8 ? DB.DbComunes.Substring(4, 4) : "";
        }

        public ReportTemplatesServicios(string tcCodigoEmpresa, Boolean tlValidate = false) : base(tcCodigoEmpresa, false)
        {
            _cGrupoEmpresa = DB.DbComunes != null && DB.DbComunes.Length >= 8 ? DB.DbComunes.Substring(4, 4) : "";
            // The base constructor is given false, and validation runs here instead, only for a
            // non-empty company and tlValidate true.
            if (!string.IsNullOrEmpty(tcCodigoEmpresa) & tlValidate) ReportTemplate._ValidaTodasTemplates(this._ConfigReportTemplates, tcCodigoEmpresa);
        }
    }

    /// <summary>
    /// Holds the template rows for one language and report type and resolves which of them is the
    /// default.
    /// </summary>
    public class IdiomaReports
    {
        private string _cIdioma;
        private string _cNombreIdioma;
        private int _nTipoReport;
        private List<DataRow> _oListRows;
        private DataRow _oRowDefecto;

        internal DataTable _DataTableReports()
        {
           return ExtensionesListados.__CopyToDataTable(from DataRow loRow in _Reports
                                     select new
                                     {
                                         ID = Convert.ToInt32(loRow["ID"]),
                                         NOMBRE_REPORT = Convert.ToString(loRow["NOMBRE_REPORT"])
                                     });
        }

        /// <summary>
        /// Returns only the rows whose ID equals the current default code.
        /// </summary>
        internal object _DataTableReportsDefecto()
        {
            return ExtensionesListados.__CopyToDataTable(from DataRow loRow in _Reports
                                                         where Convert.ToInt32(loRow["ID"]) == _CodigoReportDefecto
                                                         select new
                                                             {
                                                                 ID = Convert.ToInt32(loRow["ID"]),
                                                                 NOMBRE_REPORT = Convert.ToString(loRow["NOMBRE_REPORT"])
                                                             });
        }

        public IdiomaReports()
        {

        }
        public IdiomaReports(string tcCodigoIdioma, string tcNombreIdioma, int tnTipo)
        {
            this._CodigoIdioma = tcCodigoIdioma;
            this._NombreIdioma = tcNombreIdioma;
            this._nTipoReport = tnTipo;
        }
        public int _TipoReport
        {
            get
            {
                return _nTipoReport;
            }
            set
            {
                _nTipoReport = value;
            }
        }
        public string _CodigoIdioma { get; internal set; }

        public string _NombreIdioma { get; internal set; }

        public string _NombreReportDefecto
        {
            get
            {
                // Resolved lazily with code 0, which keeps the existing flags instead of forcing a
                // template.
                if (_oRowDefecto == null) _oRowDefecto = _GetReportDefecto(_oListRows, 0);
                return Convert.ToString(_oRowDefecto["NOMBRE_REPORT"]);
            }
        }

        public int _CodigoReportDefecto
        {
            get
            {
                if (_oRowDefecto == null) _oRowDefecto = _GetReportDefecto(_oListRows, 0);
                return Convert.ToInt32(_oRowDefecto["ID"]);
            }
            // Sets PREDET_TIPO on the rows themselves, so the choice is visible to the getters and
            // to _Save.
            set
            {
                _oRowDefecto = _GetReportDefecto(_Reports, value);
            }
        }

        internal List<DataRow> _Reports
        {
            get
            {
             
                return _oListRows;
            }
            set
            {
                // Assigning the list resolves the default immediately from the flags loaded from
                // the database.
                _oListRows = value;
                _oRowDefecto = _GetReportDefecto(_oListRows, 0);
            }
        }

        /// <summary>
        /// Works on _Reports rather than the argument; returns null when there are no rows.
        /// </summary>
        private DataRow _GetReportDefecto(List<DataRow> toList, int toCodigo = 0)
        {
            DataRow loDefecto = null;
            if (_Reports != null && _Reports.Count > 0)
            {
                if (toCodigo > 0)
                {

                    // A positive code clears PREDET_TIPO on every row and sets it to 1 on the row
                    // with that ID, making it the default.
                    _Reports.ForEach(f => f["PREDET_TIPO"] = 0);
                    _Reports.Where(f => Convert.ToInt32(f["ID"]) == toCodigo).FirstOrDefault()["PREDET_TIPO"] = 1;
                }
                // Highest PREDET_TIPO wins, then highest PREDET; for rows with flags (0,1), (0,0)
                // and (1,0) the third is chosen. Stable ordering keeps ties in their loaded ID
                // order.
                loDefecto = _Reports.OrderByDescending(loRowReport => Convert.ToInt32(loRowReport["PREDET_TIPO"])).ThenByDescending(loRowReport => Convert.ToInt32(loRowReport["PREDET"])).First();             
            }
            return loDefecto;
        }
    }
}
