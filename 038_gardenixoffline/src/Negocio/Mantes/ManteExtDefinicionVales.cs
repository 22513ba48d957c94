/*
 * Adds offline control-table handling to voucher-definition maintenance, and does so only when the
 * TPV module is active. After a successful load, SoloLecturaOffline checks the CTRL_DEFVA control
 * table by voucher code to decide whether the record is read-only. Deleting a stored voucher calls
 * base._Delete. In the Before phase, when the control condition holds, it logs a MANTENIMIENTOS
 * delete-net entry if a control row exists, and then always removes that row. Filters and control
 * calls here use only the code, with no fiscal year.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using tpv = brinoria.tpv;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtDefinicionVales : ManteExtGenerico
    {
        /// <summary>
        /// Read once in the constructor. When false, _Load skips the read-only check and _Delete
        /// returns true without ever calling base._Delete.
        /// </summary>
        private readonly bool bTPVExtra;
        public ManteExtDefinicionVales(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) 
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }
        private readonly string tablaExtendida = "CTRL_DEFVA";
        private readonly int idTabrel = 124;
        public ManteExtDefinicionVales(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            bTPVExtra = EW_GLOBAL._ModuloActivo("TPV");
        }

        public override bool _Load()
        {
            bool load = base._Load();
            if (load && this._eBeforeAfter == TipoExecute.After && bTPVExtra)
            {
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "codigo", _manteExtGenericoDA.SQLString(((tpv.DefVales)_Mante)._Codigo)},
                };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel)}, tablaExtendida, filtros);
            }
            
            return load;
        }
        public override bool _Delete()
        {
            bool res = true;
            // Records being entered or still waiting for a code have no stored row, so they fall
            // through to return true without a base delete.
            if (bTPVExtra && (((tpv.DefVales)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((tpv.DefVales)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo))
            {
                res = base._Delete();
                if (!string.IsNullOrEmpty(((tpv.DefVales)_Mante)._Codigo))
                {
                    // base._Delete runs in both phases, but the control-table step runs only in
                    // the Before phase and only when CondicionControlMantenimiento allows
                    // idTabrel.
                    if (this._eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(this.idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(this.tablaExtendida, ((tpv.DefVales)_Mante)._Codigo, "", "", ""))
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", ((tpv.DefVales)_Mante)._DataBase, ((tpv.DefVales)_Mante)._Tabla, 1, this.cEjercicio,
                                           " where codigo = " + this._manteExtGenericoDA.SQLString(((tpv.DefVales)_Mante)._Codigo));
                        // Runs whether or not RevisarTablaControlManten found a row, so the
                        // control row is cleared either way.
                        _offlineConfig.DeleteTablaControlManten(this.tablaExtendida, ((tpv.DefVales)_Mante)._Codigo, "codigo", "", "", "");
                    }
                    // Returns the base delete result; an empty code ends in the final return true
                    // instead.
                    return res;
                }
            }
            return true;
        }
    }
}
