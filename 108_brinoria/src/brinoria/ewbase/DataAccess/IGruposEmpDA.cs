/*
 * Declares data access for company groups. The DatosGruposempDTO sequence from either
 * ObtenerDatosDeGruposemp overload is the input of ObtenerDatosEjercicios, whose
 * DatosEjerciciosDTO items are what PredeterminarEjercicio takes. The others save backup settings,
 * delete a group or return a DataTable.
 */
using System.Collections.Generic;
using System.Data;

namespace brinoria.ewbase.DataAccess
{
    public interface IGruposEmpDA
    {
        void SaveBackupConfigGrupo(string grupo, string backupConfig);

        IEnumerable<DatosGruposempDTO> ObtenerDatosDeGruposemp();

        IEnumerable<DatosGruposempDTO> ObtenerDatosDeGruposemp(string grupoActual);

        IEnumerable<DatosEjerciciosDTO> ObtenerDatosEjercicios(IEnumerable<DatosGruposempDTO> grupos);

        void PredeterminarEjercicio(DatosEjerciciosDTO ejercicio);

        void Delete(string codigoGrupo);

        DataTable GrupoDemo(string tcCodigoGrupo);
    }
}
