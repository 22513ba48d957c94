/*
 * Gives Agencia maintenance the same offline control as the other generic hooks, through control
 * table "CTRL_AGEN" and relation id 107. After a successful load, the record's exercise and code
 * go to the base read-only check. Before a stored agency is deleted, a delete row is queued under
 * the CLIENTES key when the control table still holds the code for this exercise. The control
 * entry is removed in either case.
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
    public class ManteExtAgencias : ManteExtGenerico
    {
        /// <summary>
        /// Filled from _Mante the first time _Delete runs.
        /// </summary>
        private Agencia oAgencia = null;
        private readonly string tablaExtendida = "CTRL_AGEN";
        private readonly int idTabrel = 107;

        public ManteExtAgencias(brinoria.interficies.IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }
        public ManteExtAgencias(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }

        public override bool _Load()
        {
            bool result = base._Load();

            // The filter needs the code that the main load has just read, so it is built only in
            // the After phase and only when the base load succeeded.
            if (result && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "ejercicio",  _manteExtGenericoDA.SQLString(cEjercicio)},
                    { "codigo",  _manteExtGenericoDA.SQLString(((Agencia)this._Mante)._Codigo)}
                };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, filtros);
            }

            return result;
        }

        public override bool _Delete()
        {
            bool result = true;

            // New or code-pending agencies have no stored row to track, so they skip all control
            // work and return true.
            if (((Agencia)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Agencia)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oAgencia == null) { oAgencia = (Agencia)this._Mante; }
                result = base._Delete();
                if (!String.IsNullOrEmpty(oAgencia._Codigo))
                {
                    if (this._eBeforeAfter == TipoExecute.Before)
                    {
                        // Only the Before phase does this, so the queued delete and the removal of
                        // the control row happen once per delete, not in both phases.
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oAgencia._Codigo, cEjercicio))
                            {
                                _offlineConfig.InsertDeleteNet("CLIENTES", oAgencia._DataBase, oAgencia._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oAgencia._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oAgencia._Codigo, "codigo", cEjercicio);
                        }
                    }
                    // Returns the base delete result; a blank code reaches the final true instead.
                    return result;
                }
            }

            return true;
        }
    }
}
