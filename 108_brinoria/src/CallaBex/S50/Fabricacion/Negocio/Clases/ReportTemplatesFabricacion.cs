/*
 * Reads and caches, for one company, the manufacturing report templates grouped by language and
 * report type, and optionally flags which templates are assigned to a given manufacturing type.
 * The list comes from one SQL query that joins REPLAN with the GESTION language table and, when
 * _TipoFabricacion is set, LEFT JOINs REPLAN_TIPO. The result stays in _oListIdiomaReports until
 * _TipoFabricacion is assigned or _Refresh runs; both clear it, so the next call queries again.
 * The constructors derive the company group from the common database name and create the
 * configuration object that supplies the database name used in the queries.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CallaBex.S50.Fabricacion.Negocio.Clases
{
    public class ReportTemplatesFabricacion : ReportTemplatesBase
    {
        private string _cTipoFabricacion;
        private string _cGrupoEmpresa;
        /// <summary>
        /// Cached result of _GetReportsPredetByTipo; null means the next call must run the query.
        /// </summary>
        private List<IdiomaReports> _oListIdiomaReports = null;
        private ConfigReportTemplateFabricacion _oConfigReportTemplates;

        public override IConfigReportTemplates _ConfigReportTemplates
        {
            get 
            {
                return _oConfigReportTemplates; 
            }
        }

        public string _TipoFabricacion
        {
            get { return _cTipoFabricacion; }
            set 
            { 
                _cTipoFabricacion = value;
                // The cached rows carry PREDET_TIPO values computed for the previous type, so they
                // are dropped here.
                _oListIdiomaReports = null;
            }
        }


        /// <summary>
        /// Returns the cache when present; otherwise runs the query and groups its rows by language
        /// code, language name and TIPO, giving one IdiomaReports per combination with its DataRows
        /// in query order.
        /// </summary>
        public List<IdiomaReports> _GetReportsPredetByTipo()
        {
            string lcWhereRt;
            string lcOrderBy;
            string lcCampos;
            DataTable loTemp = new DataTable();

            if (_oListIdiomaReports == null)
            {
                lcWhereRt = "";

                //-- Ordenamos por tipo, idioma e id
                lcOrderBy = "ORDER BY r.TIPO, i.CODIGO, r.ID ";

                //-- Montamos campos de la consulta
                lcCampos = "i.CODIGO, i.NOMBRE as NOMBRE_IDIOMA, r.ID, r.TIPO, r.NOMBRE as NOMBRE_REPORT, r.FICHERO, r.PREDET ";

                // With a type set, PREDET_TIPO is 1 for a template that has a matching REPLAN_TIPO
                // row for that type and 0 otherwise; the LEFT JOIN keeps templates without any
                // match.
                if (!string.IsNullOrEmpty(_cTipoFabricacion))
                {
                    //------------->Predeterminado tipo fabricación<------------------------------------------------------------------------
                    //--Marcará con 0 o 1 en campo PREDET_TIPO si tiene reports asignado o no
                    //--Si un tipo de servicio no tiene ID es que no tiene ningún report asignado, sin embargo tiene un predeterminado                   
                    //--El que cuando el tipo no tiene ningún report asignador se relaciona con el primero y siempre va el predet tipo 1.
                    lcCampos += string.Format(", {0} as PREDET_TIPO", DB.SQLIif("rt.TEMPLATE is null ", "0", "1"));

                    //--Join para saber si el idioma tiene report asigando fabricación
                    lcWhereRt = string.Format(" LEFT JOIN {0} rt ON r.EMPRESA = rt.EMPRESA AND r.IDI_PLAN = rt.IDIOMA AND r.GRUPO = rt.GRUPO AND r.TIPO = rt.TIPO AND r.ID = rt.TEMPLATE AND rt.TIPOSERV = {1} ",
                        DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN_TIPO"), DB.SQLString(_cTipoFabricacion));
                }
                else
                {
                    // Without a type no template counts as assigned, so every row gets 0.
                    lcCampos += ", 0 as PREDET_TIPO";
                }


                //-- Obtenemos lista de reports ordenados en una sola select
                DB.SQLExec("SELECT " + lcCampos +
                            " FROM " + DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN") + " r " +
                        String.Format("INNER JOIN {0} i ON r.IDI_PLAN = i.CODIGO AND r.EMPRESA = i.EMPRESA {1} ", DB.SQLDatabase("GESTION", "IDIOMA"), lcWhereRt) +
                        String.Format(" WHERE r.EMPRESA = {0} {2}", DB.SQLString(Convert.ToString(_Empresa)), DB.SQLString(Convert.ToString(_cGrupoEmpresa)), lcOrderBy), ref loTemp);

                // GroupBy keeps keys in order of first appearance, so the ORDER BY on TIPO,
                // language code and ID fixes the order of the groups; for example, rows of type 12
                // in languages EN and ES yield two entries, EN first.
                _oListIdiomaReports = loTemp.AsEnumerable()
                    .GroupBy(loRow => new { _CodigoIdioma = Convert.ToString(loRow["CODIGO"]), _NombreIdioma = Convert.ToString(loRow["NOMBRE_IDIOMA"]), _TipoServicio = Convert.ToInt32(loRow["TIPO"]) })
                    .Select(g => new IdiomaReports
                        {   _CodigoIdioma = g.Key._CodigoIdioma,
                            _NombreIdioma = g.Key._NombreIdioma,
                            _TipoReport = g.Key._TipoServicio,
                            _Reports = g.ToList()
                        })
                    .ToList();
            }
            return _oListIdiomaReports;
        }

        public override void _Refresh()
        {
            base._Refresh();
            // The base refresh runs first, then the cache is cleared so the next read queries the
            // database again.
            _oListIdiomaReports = null;
        }


        private bool _CleanReplanTipo()
        {
            // Runs one DELETE on REPLAN_TIPO limited to the company group and company, restricted
            // to TEMPLATE values returned by a subquery over REPLAN left-joined to REPLAN_TIPO
            // with r.ID null; returns the SQLExec result.
            return DB.SQLExec(string.Format("DELETE FROM {0} WHERE GRUPO = {2} AND EMPRESA = {3} " +
                                    " AND TEMPLATE IN (SELECT rt.TEMPLATE FROM {4} r " +
                                    " LEFT JOIN {0} rt ON r.EMPRESA = rt.EMPRESA AND r.IDI_PLAN = rt.IDIOMA AND r.GRUPO = rt.GRUPO AND r.TIPO = rt.TIPO AND r.ID = rt.TEMPLATE WHERE r.EMPRESA =  {3} AND r.ID is null) ",
                                    DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN_TIPO"),  DB.SQLString(_TipoFabricacion), DB.SQLString(_cGrupoEmpresa),  
                                    DB.SQLString(_Empresa), DB.SQLDatabase(_ConfigReportTemplates._DB, "REPLAN")));            
        }

        public bool _Delete()
        {
            return true;
        }

        #region Constructor

        public ReportTemplatesFabricacion(string tcCodigoEmpresa, string tcCodigoIdioma, bool tlValidate = false)
            : base(tcCodigoEmpresa, tcCodigoIdioma, tlValidate)
        {
            // The group is characters five to eight of the common database name, e.g. "ABCDEFGH"
            // gives "EFGH"; a null name or one of four characters or fewer gives an empty string.
            _cGrupoEmpresa = DB.DbComunes != null && DB.DbComunes.Length > 4 ? DB.DbComunes.Substring(4, 4) : "";
            _oConfigReportTemplates = new ConfigReportTemplateFabricacion();
        }

        public ReportTemplatesFabricacion(string tcCodigoEmpresa, bool tlValidate = false)
            : base(tcCodigoEmpresa, false)
        {
            _cGrupoEmpresa = DB.DbComunes != null && DB.DbComunes.Length > 4 ? DB.DbComunes.Substring(4, 4) : "";
            _oConfigReportTemplates  = new ConfigReportTemplateFabricacion();
            // Validation runs only when a company code is given and validation is requested, after
            // the configuration object it receives has been created.
            if (!string.IsNullOrEmpty(tcCodigoEmpresa) & tlValidate)
            {
                // Para realizar validaciones al abrir las templates
                ReportTemplate._ValidaTodasTemplates(_ConfigReportTemplates, tcCodigoEmpresa);
            }
        }
        #endregion

    }
}
