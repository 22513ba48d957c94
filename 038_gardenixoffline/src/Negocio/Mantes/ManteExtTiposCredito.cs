/*
 * Extends the generic maintenance for brinoria.cliente.TipoCreditoCaucion with offline-control
 * steps. After a successful base load in the After phase, _Load gives SoloLecturaOffline the
 * idTabrel and the quoted exercise and code. For a saved record with a code in the Before phase,
 * _Delete checks CondicionControlMantenimiento(idTabrel), may queue a CLIENTES InsertDeleteNet
 * entry, and then calls DeleteTablaControlManten.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTiposCredito : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_TCRED";
        private readonly int idTabrel = 364;
        brinoria.cliente.TipoCreditoCaucion oTipoCredito;

        /// <summary>
        /// Chains to the one-argument constructor so the data-access object reaches the base class
        /// before _Mante is set.
        /// </summary>
        public ManteExtTiposCredito(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtTiposCredito(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        public override Boolean _Load()
        {

            Boolean b = base._Load();
            // The && keeps SoloLecturaOffline from running when the base load failed.
            if (b && _eBeforeAfter == TipoExecute.After)
            {
                var mapTabla = new Dictionary<string, string>
                    {
                        {"ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)},
                        {"codigo", _manteExtGenericoDA.SQLString(((brinoria.cliente.TipoCreditoCaucion)_Mante)._Codigo)}
                    };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, mapTabla);
            }

            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            if (((brinoria.cliente.TipoCreditoCaucion)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                ((brinoria.cliente.TipoCreditoCaucion)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oTipoCredito == null)
                    oTipoCredito = (brinoria.cliente.TipoCreditoCaucion)_Mante;
                // b holds the base result, and the offline calls below do not alter it.
                b = base._Delete();
                if (!string.IsNullOrEmpty(oTipoCredito._Codigo))
                {
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        // When this returns false, no control-table call is made and b is still
                        // returned.
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oTipoCredito._Codigo, cEjercicio, "", ""))
                            {
                                // The row filter is built by concatenation: for code C1, the text
                                // " where codigo = " is followed by SQLString("C1").
                                _offlineConfig.InsertDeleteNet("CLIENTES", oTipoCredito._DataBase, oTipoCredito._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oTipoCredito._Codigo));
                            }

                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oTipoCredito._Codigo, "", cEjercicio, "", "");
                        }
                    }
                    return b;
                }

            }
            return true;
        }
    }
}
