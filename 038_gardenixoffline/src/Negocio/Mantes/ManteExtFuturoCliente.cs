/*
 * Adds offline control to the prospective-customer maintenance. After a successful load in the
 * After phase, it sets read-only status from the control table keyed by exercise and code. In the
 * Before phase of deleting an existing record, it queues a delete of the prospect's row under
 * MANTENIMIENTOS and removes its control entry. There is no save override, so saving uses the base
 * behaviour only.
 */
using System.Collections.Generic;
using brinoria.cliente;
using gardenix.offline.DataAccess;
using ew = brinoria;

namespace gardenix.offline.Negocio.Mantes
{

    /// <summary>
    /// ManteExtFuturoCliente
    /// </summary>
    public class ManteExtFuturoCliente : gardenix.offline.Negocio.Mantes.ManteExtGenerico
    {

        /// <summary>
        /// Cached cast of _Mante, filled on the first _Delete and reused by later calls.
        /// </summary>
        private brinoria.cliente.FuturoCliente oFuturoCliente;

        public ManteExtFuturoCliente(ew.interficies.IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        #region "Constructor"

        /// <summary>
        /// Control table and relation id used by the read-only check and the delete checks below.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_PRCLI";
        private readonly int idTabrel = 432;

        public ManteExtFuturoCliente(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
		{
        }

        #endregion

        /// <summary>
        /// Override del Load
        /// </summary>
        public override bool _Load()
        {
            bool bLoad = base._Load();
            if (bLoad && base._eBeforeAfter == ew.interficies.TipoExecute.After)
            {
                // The exercise and the code, each passed through SQLString, form the control-table
                // key.
                Dictionary<string, string> aDiccionarioClave = new Dictionary<string, string>() { { "ejercicio", _manteExtGenericoDA.SQLString(this.cEjercicio) }, { "codigo", _manteExtGenericoDA.SQLString(((ew.cliente.FuturoCliente)this._Mante)._Codigo) } };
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

            // New records and records still waiting for a code return true without calling base
            // _Delete.
            if (((brinoria.cliente.FuturoCliente)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo
                && ((brinoria.cliente.FuturoCliente)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oFuturoCliente == null)
                {
                    this.oFuturoCliente = (brinoria.cliente.FuturoCliente)this._Mante;
                }

                // Runs in both phases; only the Before phase touches the control table.
                lDelete = base._Delete();

                if (!string.IsNullOrEmpty(this.oFuturoCliente._Codigo))
                {
                    if (base._eBeforeAfter == ew.interficies.TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // Queues a delete of the prospect's own table row only when the
                            // control table knows the code for this exercise; the control entry is
                            // removed either way.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, this.oFuturoCliente._Codigo, this.cEjercicio))
                            {
                                _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", this.oFuturoCliente._DataBase, this.oFuturoCliente._Tabla, 1, this.cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(this.oFuturoCliente._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, this.oFuturoCliente._Codigo, "codigo", this.cEjercicio, "", "");
                        }
                    }
                    // The base result is returned only when a code exists; an empty code reaches
                    // the final return true.
                    return lDelete;
                }
            }
            return true;
        }
    }
}
