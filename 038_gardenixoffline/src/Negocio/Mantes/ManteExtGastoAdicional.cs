/*
 * Adds offline control to the additional-expense maintenance. After a successful load in the After
 * phase, it sets read-only status from the control table keyed by exercise and code. In the Before
 * phase of a delete, it queues a delete of the expense row and removes its control entry. Deletes
 * of new records, or of records waiting for a code, are accepted without any of this work.
 */
using System.Collections.Generic;
using brinoria.docscompra;
using gardenix.offline.DataAccess;
using ew = brinoria;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtGastoAdicional : gardenix.offline.Negocio.Mantes.ManteExtGenerico
    {

        /// <summary>
        /// Cached cast of _Mante, set on the first _Delete and reused afterwards.
        /// </summary>
        private brinoria.docscompra.GastoAdicional oGastoAdicional;
        public ManteExtGastoAdicional(ew.interficies.IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        /// <summary>
        /// Control table and relation id shared by the read-only query and the delete checks.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_GTOS";
        private readonly int idTabrel = 430;

        public ManteExtGastoAdicional(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
		{
        }

        public override bool _Load()
        {
            bool bLoad = base._Load();
            // Read-only status is queried only after a successful load in the After phase, when
            // the record code is available.
            if (bLoad && base._eBeforeAfter == ew.interficies.TipoExecute.After)
            {
                Dictionary<string, string> aDiccionarioClave = new Dictionary<string, string>() { { "ejercicio", _manteExtGenericoDA.SQLString(this.cEjercicio) }, { "codigo", _manteExtGenericoDA.SQLString(((ew.docscompra.GastoAdicional)this._Mante)._Codigo) } };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, aDiccionarioClave);
            }

            return bLoad;
        }

        /// <summary>
        /// Override del Delete
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            bool lDelete = true;

            if (((brinoria.docscompra.GastoAdicional)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo
                && ((brinoria.docscompra.GastoAdicional)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oGastoAdicional == null)
                {
                    this.oGastoAdicional = (brinoria.docscompra.GastoAdicional)this._Mante;
                }

                // Runs in both phases; only the Before phase below touches the control table.
                lDelete = base._Delete();

                // Se comprueba que exista el código de la cabecera
                if (!string.IsNullOrEmpty(this.oGastoAdicional._Codigo))
                {
                    if (base._eBeforeAfter == ew.interficies.TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // The row delete under MANTENIMIENTOS is queued only if the control
                            // table reports this code and exercise; the control entry is deleted
                            // in either case.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, this.oGastoAdicional._Codigo, this.cEjercicio))
                            {
                                _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", this.oGastoAdicional._DataBase, this.oGastoAdicional._Tabla, 1, this.cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(this.oGastoAdicional._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, this.oGastoAdicional._Codigo, "codigo", this.cEjercicio, "", "");
                        }
                    }

                    // An empty code skips this return and falls through to return true.
                    return lDelete;
                }
            }
            return true;
        }
    }
}
