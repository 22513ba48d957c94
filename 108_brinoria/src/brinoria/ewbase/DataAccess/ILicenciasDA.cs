/*
 * Declares license-related data access keyed by group or management code. EjercicioPredeterminado
 * returns a string and also writes back through its ref arguments, the longer overload filling one
 * more. The bool from ExisteVariableSxpChgLicense fits the tlExiste argument of
 * CrearOActualizarVariableSxpChgLicense.
 */
using System;
using System.Data;
using System.Data.Common;

namespace brinoria.ewbase.DataAccess
{
    public interface ILicenciasDA
    {
        DataTable GetEmpresaOverdriveValues(string tcGestion);

        bool GetCloudBackupGrupo(string tcGrupo);

        String EjercicioPredeterminado(string tcGrupo, ref string tcComunes);
        String EjercicioPredeterminado(string tcGrupo, ref string tcComunes, ref string tcEjercicio);

        bool ObtenerListaAddonsGrupo(string lcSql, ref DataTable dtAdons);

        bool ExisteVariableSxpChgLicense(string tcComunesPripal);

        void CrearOActualizarVariableSxpChgLicense(string tcComunesPripal,bool tlExiste);
        
        }
}
