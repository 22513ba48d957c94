/*
 * Adds offline-control calls to the load and delete of a brinoria.articulo.TipoIVA held in _Mante.
 * After an After-phase load succeeds, it passes the quoted exercise, code and idTabrel to
 * SoloLecturaOffline. Before-phase deletes of records that already have a code call the base
 * delete. If CondicionControlMantenimiento(idTabrel) is true, they may then queue a MANTENIMIENTOS
 * InsertDeleteNet entry and call DeleteTablaControlManten.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTiposIva : ManteExtGenerico
    {

        private readonly string tablaExtendida = "CTRL_TPIVA";
        private readonly int idTabrel = 86;
        /// <summary>
        /// Record reference kept across calls, assigned from _Mante only while it is still null.
        /// </summary>
        brinoria.articulo.TipoIVA oTipoIVA;

        public ManteExtTiposIva(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtTiposIva(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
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
                        {"codigo", _manteExtGenericoDA.SQLString(((brinoria.articulo.TipoIVA)_Mante)._Codigo)}
                    };
                // idTabrel is quoted with SQLString and sent as a single-item list.
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, mapTabla);
            }

            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            // Skips everything for records in the EntrandoNuevo or EsperandoCodigo state and
            // returns true.
            if (((brinoria.articulo.TipoIVA)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                ((brinoria.articulo.TipoIVA)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oTipoIVA == null)
                    oTipoIVA = (brinoria.articulo.TipoIVA)_Mante;
                b = base._Delete();
                // A record without a code returns true even when base._Delete failed.
                if (!string.IsNullOrEmpty(oTipoIVA._Codigo))
                {
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // A true result adds the queued delete; either way the
                            // DeleteTablaControlManten call below follows.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oTipoIVA._Codigo, cEjercicio, "", ""))
                            {
                                _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oTipoIVA._DataBase, oTipoIVA._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oTipoIVA._Codigo));
                            }

                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oTipoIVA._Codigo, "", cEjercicio, "", "");
                        }
                    }
                    // Reached only for a coded record, and reports the base deletion's outcome.
                    return b;
                }

            }
            return true;
        }
    }
}
