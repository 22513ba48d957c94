/*
 * Adds offline control-table handling to currency maintenance, keyed by fiscal year and currency
 * code. After a successful load, SoloLecturaOffline checks CTRL_MON with both filters to decide
 * read-only state. Deleting a stored currency calls base._Delete. In the Before phase, when the
 * control condition holds, it logs a MANTENIMIENTOS delete-net entry if a control row exists, and
 * then always removes that row.
 */
using gardenix.offline.DataAccess;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.interficies;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtDivisa : ManteExtGenerico
    {
        /// <summary>
        /// Taken from _Mante on the first delete and reused by later deletes on this instance.
        /// </summary>
        private Divisa oDivisa;
        public ManteExtDivisa(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) 
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }
        private readonly string tablaExtendida = "CTRL_MON";
        private readonly int idTabrel = 85;
        public ManteExtDivisa(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        { }

        public override bool _Load()
        {
            bool load = base._Load();
            if (load && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)},
                    { "codigo", _manteExtGenericoDA.SQLString(((Divisa)_Mante)._Codigo)},
                };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel)}, tablaExtendida, filtros);
            }
            return load;
        }
        public override bool _Delete()
        {
            bool res = true;
            // Skips records being entered or waiting for a code; those return true without calling
            // base._Delete.
            if (((Divisa)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Divisa)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if(oDivisa == null)
                {
                    oDivisa = (brinoria.ewbase.Divisa)_Mante;
                }
                res = base._Delete();
                if (!string.IsNullOrEmpty(oDivisa._Codigo))
                {
                    // The control-table step runs only in the Before phase and only when
                    // CondicionControlMantenimiento allows idTabrel, though base._Delete ran in
                    // either phase.
                    if (this._eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(this.idTabrel))
                    {
                        // Unlike employees, the check and the removal below both pass cEjercicio,
                        // matching the fiscal-year filter used in _Load.
                        if (_offlineConfig.RevisarTablaControlManten(this.tablaExtendida, oDivisa._Codigo, cEjercicio, "", ""))
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oDivisa._DataBase, oDivisa._Tabla, 1, cEjercicio,
                                           " where codigo = " + _manteExtGenericoDA.SQLString(oDivisa._Codigo));
                        _offlineConfig.DeleteTablaControlManten(this.tablaExtendida, oDivisa._Codigo, "codigo", cEjercicio, "", "");
                    }
                    // Returns the base delete result; an empty code falls through to true.
                    return res;
                }
            }
            return true;
        }
    }
}
