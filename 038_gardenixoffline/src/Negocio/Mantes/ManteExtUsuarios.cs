/*
 * Wraps the load and delete of a brinoria.usuario.Usuario in _Mante with offline-control calls
 * keyed by code alone. A successful After-phase load sends the code and idTabrel to
 * SoloLecturaOffline. Deletes differ from the sibling maintenances: the control steps run only
 * when bEsCentral is true, and no CondicionControlMantenimiento check is made. A Before-phase
 * delete of a coded user may queue a CONFIGURA InsertDeleteNet entry and then calls
 * DeleteTablaControlManten.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtUsuarios : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_USER";
        private readonly int idTabrel = 182;
        brinoria.usuario.Usuario oUsuario;

        public ManteExtUsuarios(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtUsuarios(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        public override Boolean _Load()
        {

            Boolean b = base._Load();
            if (b && _eBeforeAfter == TipoExecute.After)
            {
                // Only the quoted code is mapped; there is no ejercicio key.
                var mapTabla = new Dictionary<string, string>
                    {
                        {"codigo", _manteExtGenericoDA.SQLString(((brinoria.usuario.Usuario)_Mante)._Codigo)}
                    };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, mapTabla);
            }

            return b;
        }

        public override Boolean _Delete()
        {
            Boolean b = true;
            if (((brinoria.usuario.Usuario)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo &&
                ((brinoria.usuario.Usuario)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oUsuario == null)
                    oUsuario = (brinoria.usuario.Usuario)_Mante;
                b = base._Delete();
                // When bEsCentral is false or the code is empty, the base result is dropped and
                // true is returned.
                if (bEsCentral && !string.IsNullOrEmpty(oUsuario._Codigo))
                {
                    if (base._eBeforeAfter == TipoExecute.Before)
                    {
                        // A deletion is queued only if the control table holds this code.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oUsuario._Codigo, "", "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("CONFIGURA", oUsuario._DataBase, oUsuario._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oUsuario._Codigo));
                        }
                        // Runs after the optional queued delete, with "codigo" as the third
                        // argument and empty exercise slots.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oUsuario._Codigo, "codigo", "", "", "");
                    }
                    // Returns the base delete result only on the central, coded path.
                    return b;
                }

            }
            return true;
        }
    }
}
