// Written from its caller (ProcesoDTSSistema.UpdateAddonServicios): whether the services add-on's
// database (its nom_conex) holds documents, that is, work orders (ORDRES) or services (SERVEIS), as the
// program's own checks count them (frmActuaAsistente, Versionv2026dot1).
using System;
using System.Data;

namespace Instalador.Clases
{
    public class AddonsMigrar
    {
        public bool _ExistenDocumentos(string tcNomConex)
        {
            if (string.IsNullOrWhiteSpace(tcNomConex) || !DB._SQLDatabaseExist(tcNomConex)) return false;
            return DB._RegistrosTabla(tcNomConex, "ORDRES") + DB._RegistrosTabla(tcNomConex, "SERVEIS") > 0;
        }
    }
}
