using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.ewbase
{
    /// <summary>
    /// Implementación de plantillas completa
    /// </summary>
    public class ReportTemplates : ReportTemplatesBase
    {
        /// <summary>
        /// 
        /// </summary>
        public override IConfigReportTemplates _ConfigReportTemplates
        {
            get { return _oConfigReportTemplates; }
        }
        /// <summary>
        /// Obtenemos la quota predeterminada por defecto si es que el usuario aún no ha escogido una.
        /// </summary>
        /// <param name="toTipoReport"></param>
        /// <returns></returns>
        public static string _GetDefaultTemplate(ITipoReport toTipoReport)
        {
            // A new instance is built for each call, so every call queries REPLAN again.
            ReportTemplates loTemplates = new ReportTemplates(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            return loTemplates._GetTemplate(toTipoReport);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="toTipoReport"></param>
        /// <param name="tcIdioma"></param>
        /// <returns></returns>
        public static string _GetTemplatePredet(ITipoReport toTipoReport, string tcIdioma)
        {
            return _GetTemplatePredet(toTipoReport._Codigo, tcIdioma);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tnTipoReport"></param>
        /// <param name="tcIdioma"></param>
        /// <returns></returns>
        public static string _GetTemplatePredet(int tnTipoReport, string tcIdioma)
        {
            ReportTemplates loTemplates;
            // Trim is called before the null check, so a null tcIdioma throws instead of selecting
            // the company-only path.
            if (string.IsNullOrEmpty(tcIdioma.Trim()))
            {
                loTemplates = new ReportTemplates(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));//Solo empresa
            }
            else
            {
                loTemplates = new ReportTemplates(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), tcIdioma);//Con idioma
            }
            // The user's last template is not consulted here; only PREDET or the first base row is
            // returned.
            return loTemplates._GetTemplate(tnTipoReport, false);
        }
        
        /// <summary>
        /// retorna el equivalente al codigo de template del idioma que recibe en este sistema.
        /// Si no encuentra directamente lo devuelve.
        /// </summary>
        /// <param name="tcCodigoTemplate"></param>
        /// <param name="tcCodigoIdioma"></param>
        /// <returns></returns>
        public static string _GetEquivalTemplate(string tcCodigoTemplate,string tcCodigoIdioma)
        {
            string lcCodigoRetorno = tcCodigoTemplate;
            ReportTemplate loTemplate = new ReportTemplate(new ConfigReportTemplates())
                                                {
                                                    _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), 
                                                    _Codigo = tcCodigoTemplate
                                                };
            // The equivalence lookup is skipped when _IsFileBase is true, and the code passed in
            // is returned unchanged.
            if (!loTemplate._IsFileBase)
            {
                ReportTemplates loPlantillas;
                if (string.IsNullOrEmpty(tcCodigoIdioma.Trim()))
                {
                    loPlantillas = new ReportTemplates(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));//Solo empresa
                }
                else
                {
                    loPlantillas = new ReportTemplates(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), tcCodigoIdioma);//Con idioma
                }
                //Busco si hay una equivalente de plantilla por el código de padre..
                lcCodigoRetorno = loPlantillas._Templates(loTemplate._TipoReport).AsEnumerable().Where(loRow => Convert.ToInt32(loRow["ID_PARENT"]) == loTemplate._Parent).Select(loRow => Convert.ToString(loRow["ID"])).FirstOrDefault();
                //Si no lo encuentro, presupongo que se ha borrado y le doy otro que haya..
                if (string.IsNullOrEmpty(lcCodigoRetorno))
                {
                    lcCodigoRetorno = loPlantillas._GetTemplate(loTemplate._TipoReport);
                }
                
            }
            return lcCodigoRetorno;
        }

        private ConfigReportTemplates _oConfigReportTemplates = new ConfigReportTemplates();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tcCodigoEmpresa"></param>
        /// <param name="tcCodigoIdioma"></param>
        /// <param name="tlValidate"></param>
        public ReportTemplates(string tcCodigoEmpresa, string tcCodigoIdioma, bool tlValidate = false)
            : base(tcCodigoEmpresa, tcCodigoIdioma, tlValidate)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tcCodigoEmpresa"></param>
        /// <param name="tlValidate"></param>
        public ReportTemplates(string tcCodigoEmpresa, bool tlValidate = false)
            : base(tcCodigoEmpresa, tlValidate)
        {
        }

    }

    /// <summary>
    /// Implementación básica y abstracta de ReportTemplatesBase
    /// </summary>
    public abstract class ReportTemplatesBase
    {
   
        abstract public IConfigReportTemplates _ConfigReportTemplates { get; }

        protected enum TipoIdiomaEmpresa { Idioma, Empresa }

        private DataTable _oTmp;

        private DataTable _oPlan;

        /// <summary>
        /// 
        /// </summary>
        protected TipoIdiomaEmpresa _TipoIdiomaEmpresa { get; }

        /// <summary>
        /// 
        /// </summary>
        public string _Idioma { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string _Empresa { get; set; }

        private string _DB { get { return _ConfigReportTemplates._DB; } }

        /// <summary>
        /// 
        /// </summary>
        protected DataTable _Plan
        {
            get
            {
                if (_oPlan == null)
                {
                    _oPlan = new DataTable();
                    // The cache loads once per instance and stays until _Refresh clears it. When
                    // the instance is bound to a language but has none, " AND 1 = 0 " makes the
                    // query return no rows. A company-only instance instead matches rows whose
                    // IDI_PLAN equals the empty string.
                    DB.SQLExec(string.Format(
                        "SELECT * FROM {0} WHERE EMPRESA = {1} AND IDI_PLAN = {2} {3}",
                        DB.SQLDatabase(_DB, "REPLAN"),
                        DB.SQLString(_Empresa),
                        DB.SQLString(_Idioma),
                        (_TipoIdiomaEmpresa == TipoIdiomaEmpresa.Idioma && string.IsNullOrEmpty(_Idioma)) ? " AND 1 = 0 " : string.Empty
                        ),
                        ref _oPlan);
                    // After _Refresh, the previous table is kept in _oTmp. Its PREDET flags are
                    // copied onto the reloaded rows with the same ID, so choices not yet saved
                    // with _Save survive the reload.
                    if (_oTmp != null)
                    {
                        foreach (DataRow loRow in _oTmp.Rows)
                        {
                            var laRows = _oPlan.AsEnumerable().Where(loRowTmp => Convert.ToString(loRowTmp["ID"]) == Convert.ToString(loRow["ID"])).ToList();
                            if (laRows.Count > 0)
                            {
                                laRows[0]["PREDET"] = loRow["PREDET"];
                            }
                        }
                    }
                }
                return _oPlan;
            }
        }

        /// <summary>
        /// Retorna el objeto de tipo de documento en función del código que le pasamos.
        /// </summary>
        /// <param name="tnCodigo"></param>
        /// <returns></returns>
        public ITipoReport _GetTipoReport(int tnCodigo)
        {
            // First throws when no type has this code.
            return _ConfigReportTemplates._ListadoTiposReport.Where(f => f._Codigo == tnCodigo).First();
        }

        /// <summary>
        /// Retorna las plantillas existentes e instaladas en el sistema de ese tipo que se le pasa por parámetro.
        /// </summary>
        /// <param name="toTipoReport"></param>
        /// <returns></returns>
        public DataTable _Templates(ITipoReport toTipoReport)
        {
            return _Templates(toTipoReport._Codigo);
        }

        /// <summary>
        /// Retorna las plantillas existentes e instaladas en el sistema de ese tipo que se le pasa por parámetro.
        /// </summary>
        /// <param name="tnTipoReport"></param>
        /// <returns></returns>
        public DataTable _Templates(int tnTipoReport)
        {
            // Clone copies the columns only, so an empty table comes back when no row matches the
            // type.
            DataTable lRetorno = _Plan.Clone();
            if (_Plan.Rows.Count > 0)
            {
                foreach (DataRow r in _Plan.AsEnumerable().Where(loRow => Convert.ToInt32(loRow["TIPO"]) == tnTipoReport).ToList())
                    lRetorno.ImportRow(r);
            }
            return lRetorno;
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual void _Refresh()
        {
            // Unsaved PREDET changes are kept in _oTmp so the next read of _Plan can reapply them.
            // Only the rows are reloaded from the database.
            _oTmp = _oPlan;
            _oPlan = null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="toTipoReport"></param>
        /// <returns></returns>
        public string _GetPredet(ITipoReport toTipoReport)
        {
            return _GetPredet(toTipoReport._Codigo);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tnTipoReport"></param>
        /// <returns></returns>
        public string _GetPredet(int tnTipoReport)
        {
            // When several rows of the type carry PREDET, the first in query order wins.
            List<DataRow> laRows = _Plan.AsEnumerable().Where(loRow => (
            Convert.ToInt32(loRow["TIPO"]) == tnTipoReport && Convert.ToBoolean(loRow["PREDET"]))).ToList();
            if (laRows.Count <= 0)
            { return string.Empty; }
            else
            { return Convert.ToString(laRows[0]["ID"]); }
        }

        /// <summary>
        /// Obtiene la plantilla predeterminada en el idioma que corresponda.
        /// En el caso de que el usuario haya modificado el documento anteriormente devuelve esa plantilla modificada por él.
        /// </summary>
        /// <param name="toTipoReport"></param>
        /// <param name="tlSearchLastUsetTemplate">Indica si devuelve la plantilla última seleccionada por el usuario.</param>
        /// <returns></returns>
        public string _GetTemplate(ITipoReport toTipoReport, bool tlSearchLastUsetTemplate = true)
        {
            return _GetTemplate(toTipoReport._Codigo, tlSearchLastUsetTemplate);
        }


        /// <summary>
        /// Retorna la plantilla predeterminada para utilizar en la ventana
        /// Esta plantilla es o la última modificada por el usuario o las
        /// configuradas desde la ventana correspondiente de Sage 50.
        /// </summary>
        /// <param name="tnTipoReport"></param>
        /// <param name="tlSearchLastUsetTemplate"></param>
        /// <returns></returns>
        public string _GetTemplate(int tnTipoReport, bool tlSearchLastUsetTemplate = true)
        {
            // Fallback order: the user's last used template, then the row marked PREDET, then the
            // first row of the type with ID_PARENT = 0. An empty string means no template of that
            // type exists.
            string lcReturn = "";

            //Última plantilla del usuario
            if (tlSearchLastUsetTemplate)
            {
                lcReturn = _GetLastUserTemplate(tnTipoReport);
            }

            //Plantilla predeterminada mirando quepredet = true
            if (string.IsNullOrEmpty(lcReturn))
            {
                lcReturn = _GetPredet(tnTipoReport);
            }

            //Si no hubiera plantilla predeterminada, me quedo con la primera plantilla que haya
            if (string.IsNullOrEmpty(lcReturn))
            {
                // Only rows with ID_PARENT = 0 qualify here, so derived templates are never picked
                // as the last resort.
                List<DataRow> laRows = _Plan.AsEnumerable().Where(loRow => (
                Convert.ToInt32(loRow["TIPO"]) == tnTipoReport && Convert.ToInt32(loRow["ID_PARENT"]) == 0)).ToList();
                lcReturn = (laRows.Count > 0 ? Convert.ToString(laRows[0]["ID"]) : string.Empty);
            }
            return lcReturn;
        }


        /// <summary>
        /// Retorna la fila que se coresponda del plan inicial de replan segun el idioma con el codigo que se pasa por parametro.
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        public DataRow _GetTemplate(string tcCodigo)
        {
            int lnCodigo;

            // A code that is not numeric returns null instead of throwing.
            if (Int32.TryParse(tcCodigo, out lnCodigo))
            {
                List<DataRow> laRows = _Plan.AsEnumerable().Where(loRow => (
                Convert.ToInt32(loRow["ID"]) == lnCodigo)).ToList();
                if (laRows.Count <= 0)
                { return null; }
                else
                { return laRows[0]; }
            }

            return null;
        }


        /// <summary>
        /// Obtiene la plantilla modificada por el usuario
        /// </summary>
        /// <param name="toTipoReport"></param>
        /// <returns></returns>
        private string _GetLastUserTemplate(ITipoReport toTipoReport)
        {
            return _GetLastUserTemplate(toTipoReport._Codigo);
        }


        private string _GetLastUserTemplate(int tnTipoReport)
        {
            string lcUsuario;
            DataTable lotabla = new DataTable();
            lcUsuario = Usuario._This._Codigo;
            // ORDER BY FECHA DESC puts the most recent choice first. The language filter is added
            // only when _Idioma is not blank, so a company-only instance matches any language.
            DB.SQLExec(string.Format("SELECT * FROM {0} WHERE USUARIO = {1} AND EMPRESA = {4} AND TIPO_DOC = {2} {3} ORDER BY FECHA DESC ",
                                        DB.SQLDatabase(_DB, "SAGEREPORTS"),
                                        DB.SQLString(lcUsuario),
                                        tnTipoReport,
                                        (!string.IsNullOrEmpty(_Idioma.Trim())) ? string.Format(" AND IDIOMA = {0} ", DB.SQLString(_Idioma.Trim())) : string.Empty,
                                         DB.SQLString(_Empresa)),
                                        ref lotabla);
            if (lotabla.Rows.Count <= 0) { return string.Empty; }
            else { return Convert.ToString(lotabla.Rows[0]["ID_REPLAN"]); }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="toTipo"></param>
        /// <param name="tcCodigo"></param>
        public void _SetPredet(ITipoReport toTipo, string tcCodigo)
        {
            _SetPredet(toTipo._Codigo, tcCodigo);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tnTipo"></param>
        /// <param name="tcCodigo"></param>
        public void _SetPredet(int tnTipo, string tcCodigo)
        {
            List<DataRow> laRows = _Plan.AsEnumerable().Where(loRow => (Convert.ToInt32(loRow["TIPO"]) == tnTipo)).ToList();
            foreach (DataRow loRow in laRows)
            {
                // Exactly one row of the type ends up flagged, or none when tcCodigo matches no
                // ID. The change stays in memory until _Save.
                loRow["PREDET"] = (Convert.ToString(loRow["ID"]) == tcCodigo);
            }
        }
        /// <summary>
        /// Devuelve un booleano indicando si el tipo y la plantilla existen actualmente.
        /// </summary>
        /// <param name="toTipo"></param>
        /// <param name="tnCodigoTemplate"></param>
        /// <returns></returns>
        public bool _ExistTemplate(ITipoReport toTipo, int tnCodigoTemplate)
        {
            return _ExistTemplate(toTipo._Codigo, tnCodigoTemplate);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tnTipo"></param>
        /// <param name="tnCodigoTemplate"></param>
        /// <returns></returns>
        public bool _ExistTemplate(int tnTipo, int tnCodigoTemplate)
        {
            // IDI_PLAN is trimmed before the comparison but _Idioma is not, so a padded _Idioma
            // never matches.
            List<DataRow> laRows = _Plan.AsEnumerable().Where(loRow => (Convert.ToInt32(loRow["TIPO"]) == tnTipo && Convert.ToString(loRow["IDI_PLAN"]).Trim() == _Idioma && Convert.ToString(loRow["EMPRESA"]) == _Empresa && Convert.ToInt32(loRow["ID"]) == tnCodigoTemplate)).ToList();
            return (laRows.Count > 0);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual bool _Save()
        {
            //Actualizamos la información a la base de datos..
            //Borramos el predet
            List<DataRow> laRows = _Plan.AsEnumerable().Where(loRow => Convert.ToBoolean(loRow["PREDET"])).ToList();
            // Every default of this company and language is cleared first, then the rows flagged
            // in memory are set one by one. Without the reset, old defaults would stay set
            // alongside the new ones.
            DB.SQLExec(string.Format("UPDATE {0} SET PREDET = 0 WHERE EMPRESA = {1} AND IDI_PLAN = {2} ",
                            DB.SQLDatabase(_DB, "REPLAN"),
                            DB.SQLString(_Empresa),
                            DB.SQLString(_Idioma)));
            foreach (DataRow loRow in laRows)
            {
                DB.SQLExec(string.Format("UPDATE {0} SET PREDET = 1 WHERE ID = {1} ",
                            DB.SQLDatabase(_DB, "REPLAN"),
                            DB.SQLString(loRow["ID"])));
            }

            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tcCodigoEmpresa"></param>
        /// <param name="tcCodigoIdioma"></param>
        public void _CreateRelTemplate(string tcCodigoEmpresa, string tcCodigoIdioma = "")
        {
            ReportTemplate._CreaRegistrosDefecto(_ConfigReportTemplates, tcCodigoEmpresa, tcCodigoIdioma);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tcCodigoEmpresa"></param>
        /// <param name="tcCodigoIdioma"></param>
        public void _RemoveRelTemplate(string tcCodigoEmpresa, string tcCodigoIdioma = "")
        {
            ReportTemplate._RemoveRegistrosDefecto(_ConfigReportTemplates, tcCodigoEmpresa, tcCodigoIdioma);
        }




        /// <summary>
        /// 
        /// </summary>
        /// <param name="tcCodigoEmpresa"></param>
        /// <param name="tcCodigoIdioma"></param>
        /// <param name="tlValidate"></param>
        public ReportTemplatesBase(string tcCodigoEmpresa, string tcCodigoIdioma, bool tlValidate = false)
        {
            _Empresa = tcCodigoEmpresa;
            _Idioma = tcCodigoIdioma;
            _TipoIdiomaEmpresa = TipoIdiomaEmpresa.Idioma;
            // The single & evaluates both operands. Validation runs only when a company is given
            // and tlValidate is true.
            if (!string.IsNullOrEmpty(tcCodigoEmpresa) & tlValidate)
            {
                ReportTemplate._ValidaTemplates(_ConfigReportTemplates, tcCodigoEmpresa, tcCodigoIdioma);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tcCodigoEmpresa"></param>
        /// <param name="tlValidate"></param>
        public ReportTemplatesBase(string tcCodigoEmpresa, bool tlValidate = false)
        {
            _Empresa = tcCodigoEmpresa;
            _Idioma = string.Empty;
            // The Empresa kind affects only the _Plan query: it stops the empty language from
            // yielding the " AND 1 = 0 " filter.
            _TipoIdiomaEmpresa = TipoIdiomaEmpresa.Empresa;
            if (!string.IsNullOrEmpty(tcCodigoEmpresa) & tlValidate)
            {
                //Validar que en la base de datos estén todos los registros de plantilla y configuración
                ReportTemplate._ValidaTemplates(_ConfigReportTemplates, tcCodigoEmpresa, string.Empty);
            }
        }
    }
}
