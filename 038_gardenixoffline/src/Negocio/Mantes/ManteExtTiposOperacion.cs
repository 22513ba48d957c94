/*
 * Hooks offline-control calls into loading and deleting a TipoOpera record from the imported
 * fabrication namespace. A successful After-phase load sends the exercise, code and idTabrel to
 * SoloLecturaOffline. A Before-phase delete of a stored, coded record calls the base delete. When
 * CondicionControlMantenimiento(idTabrel) allows, it may then queue a MANTENIMIENTOS
 * InsertDeleteNet entry before calling DeleteTablaControlManten.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using CallaBex.S50.Fabricacion.Negocio.Mantes;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTiposOperacion : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_TPOPE";
        private readonly int idTabrel = 390;
        TipoOpera oTipoOpera;

        /// <summary>
        /// Runs the data-access constructor chain first, then binds the main TipoOpera maintenance
        /// used by both overrides.
        /// </summary>
        public ManteExtTiposOperacion(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtTiposOperacion(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        public override Boolean _Load()
        {

            // The base load runs in every phase, but only its success in the After phase adds the
            // offline call.
            Boolean b = base._Load();
            if (b && _eBeforeAfter == TipoExecute.After)
            {
                var mapTabla = new Dictionary<string, string>
            {
                {"ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)},
                {"codigo", _manteExtGenericoDA.SQLString(((TipoOpera)_Mante)._Codigo)}
            };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, mapTabla);
            }
            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            if (((TipoOpera)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                ((TipoOpera)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                // Only the first qualifying delete sets this, so a later one with a different
                // _Mante still uses the first record.
                if (oTipoOpera == null)
                    oTipoOpera = (TipoOpera)_Mante;
                b = base._Delete();
                if (!string.IsNullOrEmpty(oTipoOpera._Codigo))
                {
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // Looked up by the code and cEjercicio, the same pair later given to
                            // DeleteTablaControlManten.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oTipoOpera._Codigo, cEjercicio, "", ""))
                            {
                                _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oTipoOpera._DataBase, oTipoOpera._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oTipoOpera._Codigo));
                            }

                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oTipoOpera._Codigo, "", cEjercicio, "", "");
                        }
                    }
                    // Returns the base result for coded records.
                    return b;
                }

            }
            return true;
        }
    }
}
