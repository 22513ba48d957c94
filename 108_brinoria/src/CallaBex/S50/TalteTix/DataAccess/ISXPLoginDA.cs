/*
 * Internal data-access contract for login state and for named string variables. Because inserting
 * and updating a variable are separate calls, the caller chooses which one applies.
 */
using System;

namespace CallaBex.S50.TalteTix.DataAccess
{
    internal interface ISXPLoginDA
    {
        Boolean ObtenerSXPLoginActivo();

        void DesactivarSXPLogin();

        string ObtenerVariableComunes(string variable);
        void InsertarVariableComunes(string variable, string valor);
        void ActualizarVariableComunes(string variable, string valor);

        string ObtenerUltEnvLicEncriptado();

        Boolean ExisteAdministradorSXP();

    }
}
