/*
 * Adds offline control to the taxpayer-group maintenance. After a successful load in the After
 * phase, it sets read-only status from the control table keyed by code only. In the Before phase
 * of deleting an existing record, it queues a delete of the group row under MANTENIMIENTOS and
 * removes its control entry. There is no save override, so saving follows the base behaviour only.
 */
using System.Collections.Generic;
using brinoria.contabilidad;
using gardenix.offline.DataAccess;
using ew = brinoria;

namespace gardenix.offline.Negocio.Mantes
{
    /// <summary>
    /// ManteExtGrupoContribuyentes
    /// </summary>
    public class ManteExtGrupoContribuyentes : gardenix.offline.Negocio.Mantes.ManteExtGenerico
    {

        /// <summary>
        /// Cached cast of _Mante, set on the first _Delete and reused on later calls.
        /// </summary>
        private brinoria.contabilidad.GrupoContribuyentes oGrupoContribuyente;

        public ManteExtGrupoContribuyentes(ew.interficies.IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            // Attaches the main maintenance after the chained constructor has run the base setup.
            this._Mante = _mantePrincipal;
        }

        #region "Constructor"

        /// <summary>
        /// Control table and relation id passed to the read-only query and the delete checks.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_GCONT";
        private readonly int idTabrel = 415;

        public ManteExtGrupoContribuyentes(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }

        #endregion

        /// <summary>
        /// Override del Load
        /// </summary>
        /// <returns>
        /// </returns>
        public override bool _Load()
        {
            bool bLoad = base._Load();
            if (bLoad && base._eBeforeAfter == ew.interficies.TipoExecute.After)
            {
                // The key carries only the code, so the read-only answer does not depend on the
                // current exercise.
                Dictionary<string, string> aDiccionarioClave = new Dictionary<string, string>() { { "codigo", _manteExtGenericoDA.SQLString(((ew.contabilidad.GrupoContribuyentes)this._Mante)._Codigo) } };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, aDiccionarioClave);
            }
            return bLoad;
        }

        /// <summary>
        /// Override del Delete
        /// </summary>
        /// <returns>
        /// </returns>
        public override bool _Delete()
        {
            bool lDelete = true;

            // New records, or records still waiting for a code, return true without calling base
            // _Delete or touching the control table.
            if (((brinoria.contabilidad.GrupoContribuyentes)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo
                && ((brinoria.contabilidad.GrupoContribuyentes)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oGrupoContribuyente == null)
                {
                    this.oGrupoContribuyente = (brinoria.contabilidad.GrupoContribuyentes)this._Mante;
                }

                // Runs in both phases; the control-table work below is limited to the Before
                // phase.
                lDelete = base._Delete();

                if (!string.IsNullOrEmpty(this.oGrupoContribuyente._Codigo))
                {
                    if (base._eBeforeAfter == ew.interficies.TipoExecute.Before)
                    {
                        // The control-maintenance condition for this relation id gates both the
                        // queued delete and the removal of the control entry.
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // The control table is checked with an empty exercise, matching the
                            // empty exercise used when the entry is deleted below. The queued row
                            // delete still passes cEjercicio.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, this.oGrupoContribuyente._Codigo, ""))
                            {
                                _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", this.oGrupoContribuyente._DataBase, this.oGrupoContribuyente._Tabla, 1, this.cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(this.oGrupoContribuyente._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, this.oGrupoContribuyente._Codigo, "codigo", "", "", "");
                        }
                    }
                    // The base result is returned only for a record with a code; an empty code
                    // falls through to return true.
                    return lDelete;
                }
            }
            return true;
        }
    }
}
