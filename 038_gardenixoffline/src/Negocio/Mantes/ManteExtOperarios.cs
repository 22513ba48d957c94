/*
 * Adds offline control to the maintenance of Operario records, using the control table CTRL_OPER.
 * The load filter has only the code, while the delete-time control check and removal also use the
 * exercise. Unlike the other extensions here, InsertDeleteNet is called with the CONFIGURA target.
 * The base delete still runs before any control step, and that step only happens in the Before
 * phase.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using ewbase = brinoria.ewbase;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtOperarios : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_OPER";
        private readonly int idTabrel = 81;

        /// <summary>
        /// Attaches the main maintenance object after base construction; it must be an Operario.
        /// </summary>
        public ManteExtOperarios(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }


        public ManteExtOperarios(IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {

        }
        public override bool _Load()
        {
            bool bload = base._Load();
            // Only a successful base load in the After phase triggers SoloLecturaOffline.
            if (bload && _eBeforeAfter == TipoExecute.After)
            {
                // Code only, with no exercise column, unlike the delete path below.
                Dictionary<string, string> campos = new Dictionary<string, string>
                {
                    {
                        "codigo", _manteExtGenericoDA.SQLString(((Operario)_Mante)._Codigo)
                    }
                };
                SoloLecturaOffline(new List<string>
                {
                    _manteExtGenericoDA.SQLString(idTabrel)
                }, tablaExtendida, campos);
            }
            return bload;
        }

        private Operario oOperario;
        public override bool _Delete()
        {
            bool bdelete = true;


            // The EntrandoNuevo and EsperandoCodigo states return true without any delete.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oOperario == null)
                {
                    oOperario = (Operario)_Mante;
                }

                // Executed in both phases, ahead of the control-table steps.
                bdelete = base._Delete();
                if (!string.IsNullOrEmpty(oOperario._Codigo))
                {
                    if ((_eBeforeAfter == TipoExecute.Before) && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oOperario._Codigo, cEjercicio))
                        {
                            // Sends CONFIGURA rather than MANTENIMIENTOS, with the record's
                            // database, table, exercise and a where on the quoted code.
                            _offlineConfig.InsertDeleteNet("CONFIGURA", oOperario._DataBase, oOperario._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oOperario._Codigo));
                        }
                        // Removes the control entry for "codigo" and the exercise regardless of
                        // the check.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oOperario._Codigo, "codigo", cEjercicio);
                    }
                    return bdelete;
                }
            }
            return true;
        }
    }
}
