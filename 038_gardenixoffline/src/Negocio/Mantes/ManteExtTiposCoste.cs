/*
 * Adds offline-control handling to loading and deleting a TipoCost record from the imported
 * fabrication namespace. After a successful After-phase load, the exercise and code go to
 * SoloLecturaOffline with idTabrel. A Before-phase delete of a record with a code runs the base
 * delete. When CondicionControlMantenimiento(idTabrel) is true, it may then queue a MANTENIMIENTOS
 * InsertDeleteNet entry before calling DeleteTablaControlManten.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using CallaBex.S50.Fabricacion.Negocio.Mantes;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTiposCoste : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_TPCOS";
        private readonly int idTabrel = 389;
        /// <summary>
        /// Cached record that _Delete fills only while it is null, so it keeps the first TipoCost
        /// it saw.
        /// </summary>
        TipoCost oTipoCoste;

        public ManteExtTiposCoste(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        /// <summary>
        /// Used alone, this constructor requires _Mante to hold a TipoCost by the time _Load or
        /// _Delete runs, since both cast and dereference it.
        /// </summary>
        public ManteExtTiposCoste(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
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
                {"codigo", _manteExtGenericoDA.SQLString(((TipoCost)_Mante)._Codigo)}
            };

                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, mapTabla);
            }
            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            // New or code-pending records never reach base._Delete, and the method reports true
            // for them.
            if (((TipoCost)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                ((TipoCost)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oTipoCoste == null)
                    oTipoCoste = (TipoCost)_Mante;
                // The base deletion runs before the offline steps, and its result is what a coded
                // record returns.
                b = base._Delete();
                if (!string.IsNullOrEmpty(oTipoCoste._Codigo))
                {
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oTipoCoste._Codigo, cEjercicio, "", ""))
                            {
                                _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oTipoCoste._DataBase, oTipoCoste._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oTipoCoste._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oTipoCoste._Codigo, "", cEjercicio, "", "");
                        }
                    }
                    return b;
                }

            }
            return true;
        }
    }
}
