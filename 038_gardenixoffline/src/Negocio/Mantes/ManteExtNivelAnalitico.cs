/*
 * Adds offline control to the maintenance of CuentaSecundaria records, using the control table
 * CTRL_SECUN. It also forces read-only mode on any installation where bEsCentral is false.
 * Validation, _New and a successful After-phase load all set bSoloLectura for a non-central
 * installation, so the flag stays raised however the record is reached. Delete follows the same
 * order as the Nivel extensions: base delete first, then, in the Before phase, an optional
 * InsertDeleteNet for MANTENIMIENTOS and removal of the control entry.
 */
using brinoria.contabilidad;
using brinoria.interficies;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using ewbase = brinoria.ewbase;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtNivelAnalitico : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_SECUN";
        private readonly int idTabrel = 275;

        public ManteExtNivelAnalitico(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }


        public ManteExtNivelAnalitico(IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {

        }

        /// <summary>
        /// Keeps the base decision, then overrides it to true when not central; a central
        /// installation gets the base value unchanged.
        /// </summary>
        public override bool _Validar_Solo_Lectura()
        {
            bSoloLectura = base._Validar_Solo_Lectura();
            if (!bEsCentral) // si no es central, no puede crear códigos analíticos
            {
                bSoloLectura = true;
            }
            return bSoloLectura;
        }

        public override bool _New(string tcCodigo = "")
        {
            // The base _New is still called in both cases; only its result is replaced afterward.
            bool _bNew = base._New(tcCodigo);
            if (!bEsCentral) // si no es central, no puede crear códigos analíticos
            {
                bSoloLectura = true;
                // A non-central installation always gets false from _New, even if the base
                // returned true.
                _bNew = false;
            }
            return _bNew;
        }

        public override bool _Load()
        {
            bool bload = base._Load();
            // The read-only check and the non-central override below both depend on a successful
            // base load in the After phase.
            if (bload && _eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> campos = new Dictionary<string, string>
                {
                    {
                        "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)
                    },
                    {
                        "codigo", _manteExtGenericoDA.SQLString(((CuentaSecundaria)_Mante)._Codigo)
                    }
                };
                SoloLecturaOffline(new List<string>
                {
                    _manteExtGenericoDA.SQLString(idTabrel)
                }, tablaExtendida, campos);

                // Applied after SoloLecturaOffline so that a non-central installation ends
                // read-only even if that call left the flag false.
                if (!bSoloLectura && !bEsCentral)// si no es central, en solo lectura
                {
                    bSoloLectura = true;
                }
            }


            return bload;
        }
        private CuentaSecundaria oNivelAnalitico;
        public override bool _Delete()
        {
            bool bdelete = true;


            // New records and those awaiting a code return true without touching the base delete
            // or the control table.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oNivelAnalitico == null)
                {
                    oNivelAnalitico = (CuentaSecundaria)_Mante;
                }

                // The base delete runs in both phases, before the control steps.
                bdelete = base._Delete();
                if (!string.IsNullOrEmpty(oNivelAnalitico._Codigo))
                {
                    if ((_eBeforeAfter == TipoExecute.Before) && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oNivelAnalitico._Codigo, cEjercicio))
                        {
                            // Reached only when RevisarTablaControlManten finds this code for the
                            // exercise.
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oNivelAnalitico._DataBase, oNivelAnalitico._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oNivelAnalitico._Codigo));
                        }
                        // Passes an empty field name here, unlike the Nivel extensions, and runs
                        // whether or not the check matched.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oNivelAnalitico._Codigo, "", cEjercicio);
                    }
                    return bdelete;
                }
            }
            return true;
        }
    }
}
