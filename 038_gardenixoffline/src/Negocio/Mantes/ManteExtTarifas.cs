/*
 * Wraps the load and delete of a brinoria.articulo.Tarifa held in _Mante with offline-control
 * calls. A successful After-phase load sends the record's exercise and code to SoloLecturaOffline.
 * A Before-phase delete of a record that has a code may queue an ARTICULO InsertDeleteNet entry
 * and then call DeleteTablaControlManten, but only when CondicionControlMantenimiento(idTabrel)
 * allows it.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTarifas : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_TARIF";
        private readonly int idTabrel = 24;
        /// <summary>
        /// Set on the first delete that passes the state check, and reused afterwards even if
        /// _Mante changes.
        /// </summary>
        brinoria.articulo.Tarifa oTarifa;

        public ManteExtTarifas(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtTarifas(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        public override Boolean _Load()
        {

            Boolean b = base._Load();
            // A failed base load or any other phase skips the offline call, and b is returned
            // unchanged.
            if (b && _eBeforeAfter == TipoExecute.After)
            {
                var mapTabla = new Dictionary<string, string>
                    {
                        {"ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)},
                        {"codigo", _manteExtGenericoDA.SQLString(((brinoria.articulo.Tarifa)_Mante)._Codigo)}
                    };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, mapTabla);
            }

            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            // Records being entered or waiting for a code skip base._Delete entirely, and the
            // method returns true.
            if (((brinoria.ewbase.ewMante)(brinoria.articulo.Tarifa)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)(brinoria.articulo.Tarifa)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oTarifa == null)
                    oTarifa = (brinoria.articulo.Tarifa)_Mante;
                b = base._Delete();
                // An empty code drops the base result, and control falls through to the final
                // return true.
                if (!string.IsNullOrEmpty(oTarifa._Codigo))
                {
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oTarifa._Codigo, cEjercicio, "", ""))
                            {
                                _offlineConfig.InsertDeleteNet("ARTICULO", oTarifa._DataBase, oTarifa._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oTarifa._Codigo));
                            }

                            // Runs whether or not RevisarTablaControlManten returned true, keyed
                            // by the code and cEjercicio.
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oTarifa._Codigo, "", cEjercicio, "", "");
                        }
                    }
                    return b;
                }

            }
            return true;
        }
    }
}
