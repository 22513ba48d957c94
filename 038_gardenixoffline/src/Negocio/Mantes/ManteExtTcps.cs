/*
 * Wraps the load and delete of a brinoria.articulo.FormulasTCP in _Mante with offline-control
 * calls keyed by code alone. A successful After-phase load hands the code to SoloLecturaOffline
 * for tablaExtendida. A Before-phase delete of a coded record may queue an ARTICULO
 * InsertDeleteNet entry and then call DeleteTablaControlManten, when
 * CondicionControlMantenimiento(idTabrel) holds.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTcps : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_TCP";
        private readonly int idTabrel = 105;
        brinoria.articulo.FormulasTCP oFormulaTCP;

        /// <summary>
        /// Delegates to the one-argument constructor and then sets _Mante, which both overrides
        /// cast to FormulasTCP; any other type there throws InvalidCastException.
        /// </summary>
        public ManteExtTcps(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtTcps(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        public override Boolean _Load()
        {

            Boolean b = base._Load();
            if (b && _eBeforeAfter == TipoExecute.After)
            {
                // Only the quoted code is mapped, and no ejercicio key is sent.
                var mapTabla = new Dictionary<string, string>
                    {
                        {"codigo", _manteExtGenericoDA.SQLString(((brinoria.articulo.FormulasTCP)_Mante)._Codigo)}
                    };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) },
                                                            tablaExtendida, mapTabla);
            }

            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            if (((brinoria.articulo.FormulasTCP)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                ((brinoria.articulo.FormulasTCP)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                // Assigned once and reused on later deletes, so the first record seen stays in
                // use.
                if (oFormulaTCP == null)
                    oFormulaTCP = (brinoria.articulo.FormulasTCP)_Mante;
                b = base._Delete();
                if (!string.IsNullOrEmpty(oFormulaTCP._Codigo))
                {
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // Checked with empty strings in every slot after the code, including
                            // the exercise.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oFormulaTCP._Codigo, "", "", "" ))
                            {
                                // cEjercicio still goes to InsertDeleteNet, although the control
                                // check above passed an empty string in its place.
                                _offlineConfig.InsertDeleteNet("ARTICULO", oFormulaTCP._DataBase, oFormulaTCP._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oFormulaTCP._Codigo));
                            }

                            // Runs regardless of the check's result, and passes "codigo" as the
                            // third argument where the exercise-keyed maintenances pass an empty
                            // string.
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oFormulaTCP._Codigo, "codigo", "", "", "");
                        }
                    }
                    return b;
                }

            }
            return true;
        }
    }
}
