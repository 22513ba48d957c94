using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.formul;
using brinoria.usuario;

namespace brinoria.usuario.DataAccess
{
    /// <summary>
    /// Data access for users, their permissions, Sage accounts and preferences.
    /// </summary>
    public interface IUsuarioDA : IBaseDA
    {
        string ObtenerCuentaSage(string tcIdUsuario);
        System.Data.DataTable GetUsuarioAdminCtaServiciosCloud();
        bool GetUsersGruposEmp(List<string> toGrupos, ref DataTable ldTemp);
        Dictionary<string, object> GetUsuario(string usuarioId);
        DataTable GetOpcEsp(string usuario, string codigo);
        string GetFirmaUsuario(string usuarioId);
        string GetEmpresaPassword(string password);
        string GetDescripcionPantalla(string pantalla);
        List<Usuario.Favorito> GetFavoritos(string codigo);

        brinoria.usuario.interficies.IAccesoMultigrupo GetDatosAccesoPorDefecto(string codigo);

        brinoria.usuario.interficies.IAccesoMultigrupo GetDatosAccesoGrupo(string codigo, string tcGrupo);

        /// <summary>
        /// The optional filters default to an empty string.
        /// </summary>
        DataTable GetEspeciales(brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso, string codigo, bool Torbetro, string pantalla = "", string modulo = "", string contengaTexto = "");

        DataTable GetMenus(brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso, string codigo);

        /// <summary>
        /// tipoAcceso is nullable; null applies no access-type filter.
        /// </summary>
        DataTable GetPantallas(brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso, string codigo, bool Torbetro, string pantalla = "", _TiposAccesosPantalla? tipoAcceso = null);

        /// <summary>
        /// OpcEspPositivos lists the special options to match.
        /// </summary>
        DataTable GetUsuariosByEspeciales(brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso, string codigo, List<string> OpcEspPositivos, string tcEsp = "");
        DataTable GetUsuariosByMenu(brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso, string codigo, string menu = "");
        DataTable GetUsuariosByPantallas(string tcPantalla = "");

        /// <summary>
        /// supervisor selects the supervisor view of the browser list.
        /// </summary>
        DataTable GetUsuariosBrowser(bool supervisor);

        DataTable GetActResult(string comunes);
        DataTable GetUsuarioByCuentaSage(string email);
        /// <summary>
        /// Users without and with a linked Sage account.
        /// </summary>
        DataTable GetUsuariosSinCuentaSage();
        DataTable GetUsuariosConCuentaSage();

        DataTable AccesosAEmpresasByUsuario(string usuario);
        /// <summary>
        /// Increments the count of logins made without a Sage account.
        /// </summary>
        void IncrementarLoginSinCuentaSage(string usuario);
        /// <summary>
        /// Null dates are optional arguments of the update.
        /// </summary>
        bool ActualizarCreatedModifiedEnTodosGrupos(string tcCodigoUsuario, System.Nullable<System.DateTime> tdFechaCreated = null, System.Nullable<System.DateTime> tdFechaModified = null);

        string ObtenerIdCloudId(string email);

        /// <summary>
        /// Obtiene el guid de S50 del usuario fisico indicado
        /// </summary>
        string ObtenerIdUsuario(string tcCodigoUsuario);
        /// <summary>
        /// Obtiene el guid de S50 de la empresa fisica indicada
        /// </summary>
        string ObtenerIdSage50GrupoEmpresa(string tcCodigoGrupo);

        /// <summary>
        /// Obtiene las preferencias de usuario de una empresa S50. Si no se informa el identificador de la empresa S50 se obtendrán
        /// las preferencias de las demás empresas de usuario, excepto las empresas S100.
        /// </summary>
        /// <param name="tcIdUsuario">Identificador del usuario.</param>
        /// <param name="tcIdSage50">[ Opcional ] Identificador de la empresa S50. Si no se informa se obtiene las preferencias de la empresa
        /// actual y las empresas de usuario. Se excluyen las empresas S100.</param>
        DataTable ObtenerPreferenciasUsuario(string tcIdUsuario, string tcIdSage50);

        /// <summary>
        /// Actualiza el valor de la preferencia de usuario para una empresa S50.
        /// </summary>
        /// <param name="tcIdUsuario">Identificador del usuario.</param>
        /// <param name="tcIdSage50">Identificador de la empresa S50.</param>
        /// <param name="tcIdConfigIni">Identificador de la configuración inicial.</param>
        /// <param name="tcValor">Valor de la configuración.</param>
        [System.Obsolete("Use IUserSharedPreferences.SavePreference (O365.Services.GetGlobalPreferences().GetUserPreferences(sage50GuidPhysical).SavePreference())", false)]
        bool ActualizarPreferenciaUsuario(string tcIdUsuario, string tcIdSage50, string tcIdConfigIni, string tcValor);

        /// <summary>
        /// Elimina la configuración del usuario.
        /// </summary>
        [System.Obsolete("Use IUserSharedPreferences.ResetUserSharedPreferences (O365.Services.GetGlobalPreferences().GetUserPreferences(sage50GuidPhysical).ResetUserSharedPreferences())", false)]
        bool EliminarUsrConfigIni(string tcIdUsuario, string tcIdSage50);
    }
}
