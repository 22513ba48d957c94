/*
 * Adds offline control to the maintenance of Nivel4 records, using the control table CTRL_NIV4 and
 * the idTabrel value. After a successful load in the After phase, SoloLecturaOffline receives the
 * exercise and code as filters. A delete calls the base delete first. Then, in the Before phase
 * and if CondicionControlMantenimiento allows idTabrel, it calls InsertDeleteNet for
 * MANTENIMIENTOS when the control check matches, and always drops the control entry.
 */
using brinoria.contabilidad;
using brinoria.interficies;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using ewbase = brinoria.ewbase;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtNivel4 : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_NIV4";
        private readonly int idTabrel = 129;

        /// <summary>
        /// Delegates to the other constructor, then sets the main maintenance object that is later
        /// cast to Nivel4.
        /// </summary>
        public ManteExtNivel4(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }


        public ManteExtNivel4(IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {

        }

        public override bool _Load()
        {
            bool bload = base._Load();
            // The After phase is the only one in which the read-only check is made.
            if (bload && _eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> campos = new Dictionary<string, string>
                {
                    {
                        "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)
                    },
                    {
                        "codigo", _manteExtGenericoDA.SQLString(((Nivel4)_Mante)._Codigo)
                    }
                };
                // The list holds one entry, the idTabrel value formatted by SQLString.
                SoloLecturaOffline(new List<string>
                {
                    _manteExtGenericoDA.SQLString(idTabrel)
                }, tablaExtendida, campos);
            }
            return bload;
        }
        private Nivel4 oNivel4;
        public override bool _Delete()
        {
            bool bdelete = true;


            // If the record is being entered or is waiting for a code, nothing is deleted and true
            // is returned.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oNivel4 == null)
                {
                    oNivel4 = (Nivel4)_Mante;
                }

                // Runs before the code check, so a record with an empty code still reaches the
                // base delete.
                bdelete = base._Delete();
                if (!string.IsNullOrEmpty(oNivel4._Codigo))
                {
                    // Both the Before phase and a true CondicionControlMantenimiento are needed
                    // for any control-table call.
                    if ((_eBeforeAfter == TipoExecute.Before) && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oNivel4._Codigo, cEjercicio))
                        {
                            // Only for a code that RevisarTablaControlManten confirms for this
                            // exercise.
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oNivel4._DataBase, oNivel4._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oNivel4._Codigo));
                        }
                        // Clears the control entry by "codigo" and exercise whatever the check
                        // returned.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oNivel4._Codigo, "codigo", cEjercicio);
                    }
                    return bdelete;
                }
            }
            return true;
        }
    }
}
