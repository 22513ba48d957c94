/*
 * Adds offline control to the maintenance of Nivel1 records, using the control table CTRL_NIV1 and
 * the idTabrel value. After a successful load, it passes the record's exercise and code to
 * SoloLecturaOffline. A delete always runs the base delete first. Then, only in the Before phase
 * and only when CondicionControlMantenimiento accepts idTabrel, it may call InsertDeleteNet for
 * the MANTENIMIENTOS target and then removes the record's control entry.
 */
using brinoria.contabilidad;
using brinoria.interficies;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using ewbase = brinoria.ewbase;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtNivel1 : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_NIV1";
        private readonly int idTabrel = 126;

        /// <summary>
        /// Chains to the single-argument constructor so the base gets the data-access object, then
        /// attaches the main maintenance object that _Load and _Delete cast to Nivel1.
        /// </summary>
        public ManteExtNivel1(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }


        public ManteExtNivel1(IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {

        }

        public override bool _Load()
        {
            bool bload = base._Load();
            // Runs only when the base load succeeded and only in the After phase.
            if (bload && _eBeforeAfter == TipoExecute.After)
            {
                // Lookup values keyed by column name, each formatted by SQLString before being
                // handed to SoloLecturaOffline.
                Dictionary<string, string> campos = new Dictionary<string, string>
                {
                    {
                        "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)
                    },
                    {
                        "codigo", _manteExtGenericoDA.SQLString(((Nivel1)_Mante)._Codigo)
                    }
                };
                SoloLecturaOffline(new List<string>
                {
                    _manteExtGenericoDA.SQLString(idTabrel)
                }, tablaExtendida, campos);
            }
            return bload;
        }
        private Nivel1 oNivel1;
        public override bool _Delete()
        {
            bool bdelete = true;


            // Records in the EntrandoNuevo or EsperandoCodigo state skip the base delete and all
            // control work, and the method reports true.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oNivel1 == null)
                {
                    oNivel1 = (Nivel1)_Mante;
                }

                // The base delete runs in both phases before any control-table step, and its
                // result is returned when the record has a code.
                bdelete = base._Delete();
                if (!string.IsNullOrEmpty(oNivel1._Codigo))
                {
                    if ((_eBeforeAfter == TipoExecute.Before) && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oNivel1._Codigo, cEjercicio))

                        {
                            // Only when RevisarTablaControlManten matches the code and exercise
                            // does InsertDeleteNet get the record's database, table, exercise and
                            // a where clause on the formatted code.
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oNivel1._DataBase, oNivel1._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oNivel1._Codigo));
                        }
                        // The control entry is removed whether or not the check above matched.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oNivel1._Codigo, "codigo", cEjercicio);
                    }
                    return bdelete;
                }
            }
            return true;
        }
    }
}
