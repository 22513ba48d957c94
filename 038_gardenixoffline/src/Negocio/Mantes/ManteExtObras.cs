/*
 * Adds offline control to the maintenance of Obra records, using the control table CTRL_OBRA.
 * Unlike the exercise-scoped extensions, the load filter and the control-table check and delete
 * use only the code. On delete the base delete runs first. In the Before phase, when
 * CondicionControlMantenimiento accepts idTabrel, it may call InsertDeleteNet for MANTENIMIENTOS
 * and then clears the control entry.
 */
using brinoria.cliente;
using brinoria.interficies;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using ewbase = brinoria.ewbase;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtObras : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_OBRA";
        private readonly int idTabrel = 117;

        /// <summary>
        /// Sets the main maintenance object after the data-access constructor; _Load and _Delete
        /// cast it to Obra.
        /// </summary>
        public ManteExtObras(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }


        public ManteExtObras(IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {

        }

        public override bool _Load()
        {
            bool bload = base._Load();
            // Only a successful load in the After phase reaches the read-only check.
            if (bload && _eBeforeAfter == TipoExecute.After)
            {
                // A single filter, the SQLString-formatted code, with no exercise column.
                Dictionary<string, string> campos = new Dictionary<string, string>
                {
                    {
                        "codigo", _manteExtGenericoDA.SQLString(((Obra)_Mante)._Codigo)
                    }
                };
                SoloLecturaOffline(new List<string>
                {
                    _manteExtGenericoDA.SQLString(idTabrel)
                }, tablaExtendida, campos);
            }
            return bload;
        }



        private Obra oObra;
        public override bool _Delete()
        {
            bool bdelete = true;


            // The EntrandoNuevo and EsperandoCodigo states bypass the delete entirely and report
            // true.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oObra == null)
                {
                    oObra = (Obra)_Mante;
                }

                // The base delete always precedes the control steps, in both phases.
                bdelete = base._Delete();
                if (!string.IsNullOrEmpty(oObra._Codigo))
                {
                    if ((_eBeforeAfter == TipoExecute.Before) && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The check is made by code alone, without the exercise.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oObra._Codigo))
                        {
                            // InsertDeleteNet still receives cEjercicio here, even though the
                            // control check above ignores it.
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oObra._DataBase, oObra._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oObra._Codigo));
                        }
                        // Removes the control entry by code alone, whatever the check returned.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oObra._Codigo);
                    }
                    return bdelete;
                }
            }
            return true;
        }
    }
}
