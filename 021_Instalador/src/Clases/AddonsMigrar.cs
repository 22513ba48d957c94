// Written from its caller (ProcesoDTSSistema.UpdateAddonServicios): whether the services add-on's
// database (its nom_conex) holds documents, that is, work orders (ORDRES).
using System;
using System.Data;

namespace Instalador.Clases
{
    public class AddonsMigrar
    {
        public bool _ExistenDocumentos(string tcNomConex)
        {
            if (string.IsNullOrWhiteSpace(tcNomConex) || !DB._SQLDatabaseExist(tcNomConex) || !DB._SQLExisteTabla("ORDRES", tcNomConex)) return false;
            return DB._RegistrosTabla(tcNomConex, "ORDRES") > 0;
        }
    }
}
