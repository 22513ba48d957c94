/*
 * Adds offline control to the language maintenance. After a successful base load it applies
 * read-only rules keyed by company, fiscal year and code. Deleting an existing record runs the
 * base delete in each phase. In the before phase, when control is enabled for its table id, it
 * also queues a delete of the language row filtered by code and company, then removes the control
 * entry.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtIdiomas : ManteExtGenerico
    {
        public ManteExtIdiomas(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        #region Variables
        private readonly string tablaExtendida = "CTRL_IDIOM";
        private readonly int idTabrel = 116;
        /// <summary>
        /// Cached on the first delete so that both phases refer to the same record.
        /// </summary>
        private Idiomas oIdioma = null;
        #endregion

        #region Constructor

        public ManteExtIdiomas(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }
        #endregion

        #region eventos mantenimiento

        public override bool _Load()
        {
            bool bResultado = base._Load();
            if (bResultado && _eBeforeAfter == TipoExecute.After)
            {
                #region Restricciones SoloLectura
                // cEmpresa and cEjercicio come from ManteExtGenerico, so the rules are scoped to
                // the session's company and year.
                Dictionary<string, string> dic_params = new Dictionary<string, string>
                {
                    { "empresa", _manteExtGenericoDA.SQLString(cEmpresa, 0,' ',false)},
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio, 0,' ',false)},
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo, 0,' ',false)},
                };
                List<string> parametros = new List<string>()
                    {
                        _manteExtGenericoDA.SQLString(idTabrel,0,' ',false),
                    };
                SoloLecturaOffline(parametros, tablaExtendida, dic_params);
                #endregion
            }
            return bResultado;
        }
        public override bool _Delete()
        {
            bool bResultado = true;

            // New records and records still awaiting a code skip everything and return true.
            if (((Idiomas)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Idiomas)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oIdioma == null)
                {
                    this.oIdioma = (Idiomas)this._Mante;
                }

                bResultado = base._Delete();

                if (!string.IsNullOrEmpty(oIdioma._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The control check is scoped by year and company; the queued delete
                        // filters by code and the session company.
                        if (this._offlineConfig.RevisarTablaControlManten(this.tablaExtendida, this.oIdioma._Codigo, this.cEjercicio, "empresa", this.cEmpresa))
                        {
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oIdioma._DataBase, oIdioma._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oIdioma._Codigo, 0, ' ', false) + " and empresa = " + _manteExtGenericoDA.SQLString(cEmpresa, 0, ' ', false));
                        }
                        // The control entry is removed using the record's own company, whether or
                        // not a delete was queued.
                        this._offlineConfig.DeleteTablaControlManten(this.tablaExtendida, this.oIdioma._Codigo, "codigo", this.cEjercicio, "empresa", oIdioma._Empresa);
                    }
                }
                else
                {
                    // An empty code returns true, ignoring the base result.
                    return true;
                }
            }
            return bResultado;
        }

        #endregion
    }
}
