/*
 * Adds offline control to the maintenance of Nivel2 records, using the control table CTRL_NIV2 and
 * the idTabrel value. After a successful load, it passes the exercise and code to
 * SoloLecturaOffline. On delete, the base delete runs first. Then, only in the Before phase and
 * only if CondicionControlMantenimiento accepts idTabrel, it may call InsertDeleteNet for
 * MANTENIMIENTOS and clears the control entry for the code and exercise.
 */
using brinoria.contabilidad;
using brinoria.interficies;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using ewbase = brinoria.ewbase;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtNivel2 : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_NIV2";
        private readonly int idTabrel = 127;

        /// <summary>
        /// Runs the data-access constructor first, then stores the main maintenance object, which
        /// later casts treat as Nivel2.
        /// </summary>
        public ManteExtNivel2(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }


        public ManteExtNivel2(IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {

        }

        public override bool _Load()
        {
            bool bload = base._Load();
            // A failed base load or the Before phase skips the read-only check and just returns
            // the base result.
            if (bload && _eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> campos = new Dictionary<string, string>
                {
                    {
                        "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)
                    },
                    {
                        "codigo", _manteExtGenericoDA.SQLString(((Nivel2)_Mante)._Codigo)
                    }
                };
                SoloLecturaOffline(new List<string>
                {
                    _manteExtGenericoDA.SQLString(idTabrel)
                }, tablaExtendida, campos);
            }
            return bload;
        }
        private Nivel2 oNivel2;
        public override bool _Delete()
        {
            bool bdelete = true;


            // New entries and those still awaiting a code return true without calling
            // base._Delete.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oNivel2 == null)
                {
                    oNivel2 = (Nivel2)_Mante;
                }

                // This base call happens in both phases, so the control-table steps below follow
                // it rather than precede it.
                bdelete = base._Delete();
                if (!string.IsNullOrEmpty(oNivel2._Codigo))
                {
                    if ((_eBeforeAfter == TipoExecute.Before) && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oNivel2._Codigo, cEjercicio))
                        {
                            // Runs only when RevisarTablaControlManten finds the code for this
                            // exercise; the where clause is built from the SQLString-formatted
                            // code.
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oNivel2._DataBase, oNivel2._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oNivel2._Codigo));
                        }
                        // Called after the optional InsertDeleteNet, regardless of its outcome,
                        // with "codigo" as the field name.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oNivel2._Codigo, "codigo", cEjercicio);
                    }
                    return bdelete;
                }
            }
            return true;
        }
    }
}
