/*
 * Declares user data access over IBaseDA. Queries return DataTables, strings, tuples or Booleans
 * about users, administrators, roles and invitations per empresa, servicio and grupo. Every write
 * declared here returns a bool instead of being void. Several writes take a List<string>
 * gruposEmpresas or an IAccesoMultigrupo as their group scope.
 */
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.usuario.interficies;
using CallaBex.S50.TalteTix.Negocio;
using System;
using System.Collections.Generic;
using System.Data;

namespace CallaBex.S50.TalteTix.DataAccess
{
    public interface ISXPUsuarioDA: IBaseDA
    {
        /// <summary>
        /// Buscar las empresas conectadas a SXP
        /// </summary> 
        DataTable BuscarEmpresasConectadasSXP();

        /// <summary>
        /// Actualiza el administrador SXP
        /// </summary>
        bool CambiarAdministradorSXP(string codigoNuevo, List<String> gruposEmpresas);

        /// <summary>
        /// Takes the value as an int together with the gruposEmpresas list.
        /// </summary>
        bool CrearPermisoEspecialUsuarios(string codigoUsuario, string opcion, int valor, List<string> gruposEmpresas);

        bool EsAdministradorSXP(string codigoUsuario, string empresa = null);

        /// <summary>
        /// servicio defaults to TipoServicioSage.ServicioSXP and grupo to an empty string.
        /// ObtenerResponboarEmpresaPorGrupo below requires both.
        /// </summary>
        string ObtenerResponboarEmpresaSXP(string empresa, TipoServicioSage servicio = TipoServicioSage.ServicioSXP, string grupo = "");

        bool TienePermisoGestionUsuarios(string codigoUsuario);

        /// <summary>
        /// empresa defaults to null.
        /// </summary>
        string ObtenerEmailAdministradorSXP(string empresa = null);

        (string nombre, string email) ObtenerDatosAdministradorSXP();

        string ObtenerIdUsuario(string codigoUsuario);

        /// <summary>
        /// Takes the service as the enum, plus a role name and an invitationGuid.
        /// </summary>
        bool CrearRegistroUsuarioSXP(string empresa, string codigoUsuario, string idUsuario, TipoServicioSage servicio, string roleName, string invitationGuid);

        string ObtenerSXPUserId(string codigoUsuario);

        DataTable ObtenerRegistrosUsuarioSXPTodosGrupos(string codigoUsuario);

        bool EliminarRegistrosUsuarioSXP(string codigoUsuario);

        string ObtenerResponboarEmpresaPorGrupo(string empresa, TipoServicioSage servicio, string grupoEmpresa);

        /// <summary>
        /// servicio is an int here, unlike the enum in ObtenerResponboarEmpresaPorGrupo.
        /// </summary>
        string ObtenerBusinessIdPorGrupo(string empresa, int servicio, string grupoEmpresa);

        /// <summary>
        /// These five take an IAccesoMultigrupo instead of a plain grupo string.
        /// </summary>
        bool ActualizarInvitacionUsuarioSageConnect(string codigoUsuario, string roleName, string invitationGuid, IAccesoMultigrupo multigrupo);
        bool CrearRegistroUsuarioSageConnect(string codigoUsuario, string idUsuario, string roleName, string invitationGuid, IAccesoMultigrupo multigrupo);
        DataTable ObtenerServiciosCloudUsuarioSXP(string codigoUsuario, IAccesoMultigrupo multigrupo);
        DataTable AccesosAEmpresasByUsuario(string codigoUsuario, IAccesoMultigrupo multigrupo);
        bool EmpresaConectada(IAccesoMultigrupo multigrupo, TipoServicioSage tipoServicio);

        /// <summary>
        /// Read/write pair in which the writer takes the value as JSON text.
        /// </summary>
        string ObtenerValorVariableSyncUsuarios();

        bool ActualizarVariableSyncUsuarios(string jsonValor);

        bool ActualizarSXPUserIdTodosGrupos(string codigoUsuario, string sxpUserId, List<string> gruposEmpresas);

        DataTable ObtenerUsuariosConCuentaSageYAccesoEmpresa(string codigoEmpresa, TipoServicioSage servicio);
        DataTable ObtenerUsuariosCandidatosParaServicio(string codigoEmpresa, TipoServicioSage servicio);

        /// <summary>
        /// The second check takes usuarioAExcluir, so one user can be left out.
        /// </summary>
        Boolean ExistenUsuariosSinAccesoSXPEnEmpresa(string codigoEmpresa);
        Boolean ExistenUsuariosConAccesoSXPEnEmpresa(string codigoEmpresa, string usuarioAExcluir);

        DataTable ObtenerUsuariosSinAccesoSXPConDatos(string codigoEmpresa);
        DataTable ObtenerUsuariosAdministradoresSXP();

        /// <summary>
        /// Takes the Boolean to store for every group in gruposEmpresas.
        /// </summary>
        bool ActualizarSXPAdminTodosGrupos(string codigoUsuario, bool esAdministrador, List<string> gruposEmpresas);

        bool ActualizarInvitacionAceptada(string codigoUsuario, string empresa, string grupo);

        /// <summary>
        /// Keyed by user, empresa, service and grupo, and none of them is optional.
        /// </summary>
        bool InvitacionPendiente(string codigoUsuario, string codigoEmpresa, TipoServicioSage servicio, string grupo);

        /// <summary>
        /// grupo defaults to an empty string and rolNameExcluir to null.
        /// </summary>
        bool EliminarRegistroUsuarioServicio(string codigoUsuario, string codigoEmpresa, TipoServicioSage servicio, string grupo = "", List<string> rolNameExcluir = null);

        bool UsuarioTieneAccesoSageConnect(string codigoUsuario, string empresa, IAccesoMultigrupo multigrupo);

        /// <summary>
        /// Maps one string dictionary to another, using dicGrupos as input.
        /// </summary>
        Dictionary<string, string> ObtenerEjerciciosGrupos(Dictionary<string, string> dicGrupos);

        /// <summary>
        /// Takes an UpdateSXPAccountParams object plus the service as an int.
        /// </summary>
        bool ActualizarRoleNameUsuario(UpdateSXPAccountParams parameters, int tnServicio);

        /// <summary>
        /// servicio defaults to TipoServicioSage.SageConnect, a different default from
        /// ObtenerResponboarEmpresaSXP.
        /// </summary>
        DataTable ObtenerDatosUsuarioServicio(string codigoEmpresa, string codigoUsuario, TipoServicioSage servicio = TipoServicioSage.SageConnect);

        (string codigo, string nombre, string email) ObtenerUsuarioPropietarioDatosEmpresa(string codigoEmpresa, string usuario = null);

        /// <summary>
        /// These two work on roles for one user within one empresa.
        /// </summary>
        List<string> ObtenerRolesUsuarioSXPPorEmpresa(string codigoEmpresa, string codigoUsuario);
        bool EliminarRolUsuarioSXP(string codigoEmpresa, string codigoUsuario, string roleName);

        string ObtenerNombreUsuario(string codigoUsuario);

        /// <summary>
        /// The two overloads differ only by excluirAdministradorSXP.
        /// </summary>
        bool ExisteAlgunUsuarioConCuentaSage();
        bool ExisteAlgunUsuarioConCuentaSage(Boolean excluirAdministradorSXP);

        /// <summary>
        /// Returns an int count, while the two calls below return the rows as DataTables.
        /// </summary>
        int NumeroUsuariosConAccesoSXP(string empresa);

        DataTable ObtenerUsuariosConAccesoSXP(string empresa);
        DataTable ObtenerUsuariosConAccesoSXPConDatos(string empresa);
        /// <summary>
        /// Takes both empresa and grupo.
        /// </summary>
        string ObtenerAccountIdEmpresaSXP(string empresa, string grupo);
    }
}
