/*
 * Adds offline-control steps to the load and delete of a brinoria.contabilidad.TipoRetencion held
 * in _Mante. After a successful After-phase load, it hands SoloLecturaOffline the quoted idTabrel
 * and a map of exercise and code. A Before-phase delete of a stored record with a code runs the
 * base delete. When CondicionControlMantenimiento(idTabrel) is true, it may then queue a
 * MANTENIMIENTOS InsertDeleteNet entry and call DeleteTablaControlManten.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTiposRetencion : ManteExtGenerico
    {

        private readonly string tablaExtendida = "CTRL_TPRET";
        private readonly int idTabrel = 122;
        brinoria.contabilidad.TipoRetencion oTipoRetencion;

        /// <summary>
        /// Chains to the one-argument constructor, then sets _Mante; _Load and _Delete both cast it
        /// to TipoRetencion.
        /// </summary>
        public ManteExtTiposRetencion(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtTiposRetencion(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        public override Boolean _Load()
        {

            Boolean b = base._Load();
            if (b && _eBeforeAfter == TipoExecute.After)
            {
                var mapTabla = new Dictionary<string, string>
                    {
                        {"ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)},
                        {"codigo", _manteExtGenericoDA.SQLString(((brinoria.contabilidad.TipoRetencion)_Mante)._Codigo)}
                    };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, mapTabla);
            }

            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            // Both state checks must pass; otherwise nothing is deleted and true comes back.
            if (((brinoria.contabilidad.TipoRetencion)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                ((brinoria.contabilidad.TipoRetencion)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oTipoRetencion == null)
                    oTipoRetencion = (brinoria.contabilidad.TipoRetencion)_Mante;
                b = base._Delete();
                if (!string.IsNullOrEmpty(oTipoRetencion._Codigo))
                {
                    // In the After phase base._Delete still runs, but the control steps are
                    // skipped.
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oTipoRetencion._Codigo, cEjercicio, "", ""))
                            {
                                // Arguments are the group MANTENIMIENTOS, the record's database
                                // and table, 1, cEjercicio, and a where clause matching the quoted
                                // code.
                                _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oTipoRetencion._DataBase, oTipoRetencion._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oTipoRetencion._Codigo));
                            }

                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oTipoRetencion._Codigo, "", cEjercicio, "", "");
                        }
                    }
                    return b;
                }

            }
            // Shared exit for skipped states and for codeless records, whose base result is not
            // returned.
            return true;
        }
    }
}
