/*
 * Wraps loading and deleting a velnetor.TipoReg in _Mante with offline-control calls keyed by code
 * only. Quoting here goes through the static brinoria.db.DB.SQLString rather than the injected
 * data-access object. A successful After-phase load sends the code and idTabrel to
 * SoloLecturaOffline. A Before-phase delete of a coded record, gated by
 * CondicionControlMantenimiento(idTabrel), may queue a C_ALBARE InsertDeleteNet entry and then
 * calls DeleteTablaControlManten.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTiposRegularizacion : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_TPREG";
        private readonly int idTabrel = 180;
        /// <summary>
        /// Kept from the first delete that passes the state check.
        /// </summary>
        velnetor.TipoReg oTipoRegularizacion;

        public ManteExtTiposRegularizacion(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtTiposRegularizacion(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        public override Boolean _Load()
        {

            Boolean b = base._Load();
            if (b && _eBeforeAfter == TipoExecute.After)
            {
                // No ejercicio key is sent; the map holds only the quoted code.
                var mapTabla = new Dictionary<string, string>
                    {
                        {"codigo", brinoria.db.DB.SQLString(((velnetor.TipoReg)_Mante)._Codigo)}
                    };
                SoloLecturaOffline(new List<string> { brinoria.db.DB.SQLString(idTabrel) }, tablaExtendida, mapTabla);
            }

            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            // Records still being created or waiting for a code return true without calling
            // base._Delete.
            if (((velnetor.TipoReg)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                ((velnetor.TipoReg)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oTipoRegularizacion == null)
                    oTipoRegularizacion = (velnetor.TipoReg)_Mante;
                b = base._Delete();
                if (!string.IsNullOrEmpty(oTipoRegularizacion._Codigo))
                {
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // The control check passes empty strings for every slot after the
                            // code.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oTipoRegularizacion._Codigo, "", "", "" ))
                            {
                                _offlineConfig.InsertDeleteNet("C_ALBARE", oTipoRegularizacion._DataBase, oTipoRegularizacion._Tabla, 1, cEjercicio, " where codigo = " + brinoria.db.DB.SQLString(oTipoRegularizacion._Codigo));
                            }
                            // Called with "codigo" as its third argument and no exercise,
                            // regardless of the check above.
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oTipoRegularizacion._Codigo, "codigo", "", "", "");
                        }
                    }
                    return b;
                }

            }
            return true;
        }
    }
}
