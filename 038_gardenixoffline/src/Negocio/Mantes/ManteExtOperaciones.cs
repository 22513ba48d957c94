/*
 * Adds offline control to the maintenance of Operaciones records, using the control table
 * CTRL_OPERA. A successful After-phase load calls SoloLecturaOffline with the exercise and code.
 * Delete first runs the base delete. Then, in the Before phase and when
 * CondicionControlMantenimiento accepts idTabrel, it may call InsertDeleteNet for MANTENIMIENTOS
 * and then removes the control entry for the code and exercise.
 */
using CallaBex.S50.Fabricacion.Negocio.Mantes;
using brinoria.interficies;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using ewbase = brinoria.ewbase;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtOperaciones : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_OPERA";
        private readonly int idTabrel = 391;

        /// <summary>
        /// Chains to the data-access constructor, then stores the main maintenance object, which
        /// must be an Operaciones for the later casts.
        /// </summary>
        public ManteExtOperaciones(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }


        public ManteExtOperaciones(IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {

        }


        public override bool _Load()
        {
            bool bload = base._Load();
            // The Before phase and failed loads return the base result without the read-only
            // check.
            if (bload && _eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> campos = new Dictionary<string, string>
                {
                     {
                        "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)
                     },
                    {
                        "codigo", _manteExtGenericoDA.SQLString(((Operaciones)_Mante)._Codigo)
                    }
                };
                // Besides the table name and filters, SoloLecturaOffline receives the idTabrel
                // value as a one-item list of formatted strings.
                SoloLecturaOffline(new List<string>
                {
                    _manteExtGenericoDA.SQLString(idTabrel)
                }, tablaExtendida, campos);
            }
            return bload;
        }

        private Operaciones oOperacion;
        public override bool _Delete()
        {
            bool bdelete = true;


            // Records being entered or awaiting a code skip deletion and give true.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oOperacion == null)
                {
                    // Cached on the first delete and reused by later calls on the same instance.
                    oOperacion = (Operaciones)_Mante;
                }

                // Runs first in either phase; the control work comes after it.
                bdelete = base._Delete();
                if (!string.IsNullOrEmpty(oOperacion._Codigo))
                {
                    if ((_eBeforeAfter == TipoExecute.Before) && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oOperacion._Codigo, cEjercicio))
                        {
                            // Only when RevisarTablaControlManten matches code and exercise; the
                            // where clause uses the quoted code.
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oOperacion._DataBase, oOperacion._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oOperacion._Codigo));
                        }
                        // Uses an empty field name, as in the CuentaSecundaria extension, and runs
                        // even if the check above failed.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oOperacion._Codigo, "", cEjercicio);
                    }
                    return bdelete;
                }
            }
            return true;
        }
    }
}
