/*
 * Extends the generic maintenance hook for Actividad records with offline control, using the
 * "CTRL_ACTI" control table and relation id 33. Each override runs once per phase, and
 * _eBeforeAfter tells which phase it is. After a load, it asks the base class whether the record's
 * code and exercise make it read-only. Before a saved record is deleted, it queues a delete row
 * under the CLIENTES key if the control table lists the code, and then drops the control entry.
 */
using System;
using System.Collections.Generic;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.DataAccess;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.@global;
using brinoria.empresa;
using brinoria.db;
using brinoria.ewbase;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtActividades : ManteExtGenerico
    {
        /// <summary>
        /// Taken from _Mante on the first delete and reused on later calls.
        /// </summary>
        private Actividad oActividad = null;
        private readonly string tablaExtendida = "CTRL_ACTI";
        private readonly int idTabrel = 33;

        public ManteExtActividades(brinoria.interficies.IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }
        public ManteExtActividades(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }

        public override bool _Load()
        {
            bool result = base._Load();

            // Runs only once the base load has succeeded and the After phase has _Codigo filled
            // in. Both filter values pass through SQLString before they reach SoloLecturaOffline.
            if (result && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string,string> filtros = new Dictionary<string, string>
                {
                    { "ejercicio",  _manteExtGenericoDA.SQLString(cEjercicio)},
                    { "codigo",  _manteExtGenericoDA.SQLString(((Actividad)this._Mante)._Codigo)}
                };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, filtros);
            }

            return result;
        }

        public override bool _Delete()
        {
            bool result = true;

            // A record still being entered or waiting for its code was never stored, so the method
            // returns true without calling the base or touching the control table.
            if (((Actividad)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Actividad)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oActividad == null) { oActividad = (Actividad)this._Mante; }
                result = base._Delete();
                if (!String.IsNullOrEmpty(oActividad._Codigo))
                {
                    if (this._eBeforeAfter == TipoExecute.Before)
                    {
                        // Control work happens only in the Before phase and only when maintenance
                        // control applies to relation 33. The control row is removed even when
                        // RevisarTablaControlManten returns false; only the queued delete depends
                        // on that check.
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oActividad._Codigo, cEjercicio))
                            {
                                _offlineConfig.InsertDeleteNet("CLIENTES", oActividad._DataBase, oActividad._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oActividad._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oActividad._Codigo, "codigo", cEjercicio);
                        }
                    }
                    // The base result is returned only when the code is non-empty; an empty code
                    // falls through to the final true.
                    return result;
                }
            }

            return true;
        }
    }
}
