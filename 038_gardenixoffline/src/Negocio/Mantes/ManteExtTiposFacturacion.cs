/*
 * Wraps the load and delete of a brinoria.cliente.TipoFacturacion in _Mante with offline-control
 * calls keyed by exercise and code. A successful After-phase load passes both values and idTabrel
 * to SoloLecturaOffline. A Before-phase delete of a stored record with a code runs the base
 * delete. If CondicionControlMantenimiento(idTabrel) holds, it may then queue a CLIENTES
 * InsertDeleteNet entry and call DeleteTablaControlManten.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTiposFacturacion : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_TPFAC";
        private readonly int idTabrel = 121;
        /// <summary>
        /// Filled on the first delete that passes the state check; later calls reuse it rather than
        /// taking it from _Mante again.
        /// </summary>
        brinoria.cliente.TipoFacturacion oTipoFacturacion;

        public ManteExtTiposFacturacion(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtTiposFacturacion(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        public override Boolean _Load()
        {

            Boolean b = base._Load();
            if (b && _eBeforeAfter == TipoExecute.After)
            {
                // The keys ejercicio and codigo each map to a value quoted by SQLString.
                var mapTabla = new Dictionary<string, string>
                    {
                        {"ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)},
                        {"codigo", _manteExtGenericoDA.SQLString(((brinoria.cliente.TipoFacturacion)_Mante)._Codigo)}
                    };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, mapTabla);
            }

            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            // _Mante is cast again on each check, so it must be a TipoFacturacion or the cast
            // throws.
            if (((brinoria.cliente.TipoFacturacion)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                ((brinoria.cliente.TipoFacturacion)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oTipoFacturacion == null)
                    oTipoFacturacion = (brinoria.cliente.TipoFacturacion)_Mante;
                b = base._Delete();
                if (!string.IsNullOrEmpty(oTipoFacturacion._Codigo))
                {
                    // After-phase calls still run base._Delete but make no control-table calls.
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oTipoFacturacion._Codigo, cEjercicio, "", ""))
                            {
                                _offlineConfig.InsertDeleteNet("CLIENTES", oTipoFacturacion._DataBase, oTipoFacturacion._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oTipoFacturacion._Codigo));
                            }

                            // Called with the code and cEjercicio even when
                            // RevisarTablaControlManten returned false.
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oTipoFacturacion._Codigo, "", cEjercicio, "", "");
                        }
                    }
                    return b;
                }

            }
            return true;
        }
    }
}
