/*
 * Adds offline control-table handling to bank-entity maintenance, keyed by fiscal year and entity
 * code. After a successful load, SoloLecturaOffline checks CTRL_ENTI with both filters to decide
 * read-only state. Deleting a stored entity calls base._Delete. In the Before phase, when the
 * control condition holds, it logs a MANTENIMIENTOS delete-net entry if a control row exists, and
 * then always removes the control row.
 */
using gardenix.offline.DataAccess;
using System.Collections.Generic;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.interficies;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtEntidadesBancarias : ManteExtGenerico
    {
        /// <summary>
        /// Taken from _Mante on the first delete and kept for later deletes of this instance.
        /// </summary>
        private EntidadBancaria oEntidadBancaria;
        public ManteExtEntidadesBancarias(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) 
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }
        private readonly string tablaExtendida = "CTRL_ENTI";
        private readonly int idTabrel = 112;
        public ManteExtEntidadesBancarias(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        { }

        public override bool _Load()
        {
            bool load = base._Load();
            if (load && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)},
                    { "codigo", _manteExtGenericoDA.SQLString(((EntidadBancaria)_Mante)._Codigo)},
                };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel)}, tablaExtendida, filtros);
            }
            return load;
        }
        public override bool _Delete()
        {
            bool res = true;
            // Entities being entered or waiting for a code have no stored row, so they return true
            // without a base delete.
            if (((EntidadBancaria)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((EntidadBancaria)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oEntidadBancaria == null)
                {
                    oEntidadBancaria = (EntidadBancaria)_Mante;
                }
                res = base._Delete();
                if (!string.IsNullOrEmpty(oEntidadBancaria._Codigo))
                {
                    // base._Delete runs in both phases, but the control step runs only in Before
                    // and only when CondicionControlMantenimiento allows idTabrel.
                    if (this._eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(this.idTabrel))
                    {
                        // Passes cEjercicio, in line with the fiscal-year filter used in _Load.
                        if (_offlineConfig.RevisarTablaControlManten(this.tablaExtendida, oEntidadBancaria._Codigo, cEjercicio, "", ""))
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oEntidadBancaria._DataBase, oEntidadBancaria._Tabla, 1, cEjercicio,
                                           " where codigo = " + _manteExtGenericoDA.SQLString(oEntidadBancaria._Codigo));
                        // Runs even when no control row was found, so the row is cleared either
                        // way.
                        _offlineConfig.DeleteTablaControlManten(this.tablaExtendida, oEntidadBancaria._Codigo, "codigo", cEjercicio, "", "");
                    }
                    // Returns the base delete result; an empty code ends at the final true.
                    return res;
                }
            }
            return true;
        }
    }
}
