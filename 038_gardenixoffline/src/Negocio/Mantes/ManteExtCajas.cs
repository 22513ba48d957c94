/*
 * Adds offline control to CajaVenta maintenance through control table "CTRL_CAJAS" and relation id
 * 94. It does so only when the TPV module is active, and that is checked once per instance. Cajas
 * are tracked by code alone, so the load filter and the control calls carry no exercise. A delete
 * is refused while a branch configuration still uses the caja. Otherwise the branch links are
 * removed, and in the Before phase a delete row is queued under the MANTENIMIENTOS key and the
 * control entry is cleared.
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
using System.Net.NetworkInformation;
using brinoria.tpv;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtCajas : ManteExtGenerico
    {
        private CajaVenta oCaja = null;
        private readonly string tablaExtendida = "CTRL_CAJAS";
        private readonly int idTabrel = 94;
        /// <summary>
        /// Set in the constructor from EW_GLOBAL._ModuloActivo("TPV"); without the module, _Load
        /// skips the read-only check.
        /// </summary>
        private readonly bool bTPVExtra;

        public ManteExtCajas(brinoria.interficies.IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }
        
        public ManteExtCajas(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA) {
            bTPVExtra = EW_GLOBAL._ModuloActivo("TPV");
        }

        public override bool _Load()
        {
            bool result = base._Load();

            // The only filter here is codigo; unlike the other hooks, no ejercicio filter is
            // added.
            if (result && this._eBeforeAfter == TipoExecute.After && bTPVExtra)
            {
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "codigo",  _manteExtGenericoDA.SQLString(((CajaVenta)this._Mante)._Codigo)}
                };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, filtros);
            }

            return result;
        }
        public override bool _Delete()
        {
            // A caja still linked to a branch cannot be deleted. The message is set in the Before
            // phase only, and both phases return false.
            if (_manteExtGenericoDA.ExisteEnSucurCaja(this._Mante._Codigo))
            {
                if (this._eBeforeAfter == TipoExecute.Before)
                {
                    this._Error_Message = "No se puede eliminar la caja porque está incluida en configuración de una sucursal, si quiere eliminar la caja debe desasignar la caja en la sucursal correspondiente";
                }
                return false;
            }
            // The branch links are removed before the main delete, and the stored result is
            // replaced once base._Delete runs.
            bool result = _manteExtGenericoDA.DeleteFromSucurCaja(this._Mante._Codigo);

            // Cajas being entered or waiting for a code have no saved row, so they return true
            // with no control work.
            if (((CajaVenta)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((CajaVenta)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oCaja == null) { oCaja = (CajaVenta)this._Mante; }
                result = base._Delete();
                if (!String.IsNullOrEmpty(oCaja._Codigo))
                {
                    if (this._eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // The three trailing empty strings take the place of the
                            // exercise-style arguments the other hooks pass, so only the code is
                            // checked.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oCaja._Codigo, "", "", ""))
                            {
                                _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oCaja._DataBase, oCaja._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oCaja._Codigo));
                            }
                            // Removes the control entry keyed on codigo even if
                            // RevisarTablaControlManten returned false.
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oCaja._Codigo, "codigo", "", "", "");
                        }
                    }
                    // The base delete result is returned only for a non-empty code; otherwise the
                    // method ends with true.
                    return result;
                }
            }

            return true;
        }
    }
}
