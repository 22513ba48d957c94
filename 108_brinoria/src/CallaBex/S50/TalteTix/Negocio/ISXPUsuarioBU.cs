/*
 * Declares the business-layer contract for application users and their linked cloud accounts:
 * administrator checks and changes, account sync and deletion, per-company service access,
 * invitations, registrations and role updates. Synchronous members report success as bool or hand
 * back DataTable rows, a DTO or a ResultadoOperacion. Asynchronous members return Task, Task<bool>
 * or Task<string> and must be awaited before their outcome is known. Many members take an
 * IAccesoMultigrupo to pick the group or company context they act on.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using brinoria.ewbase.Clases;
using brinoria.enumerations;
using brinoria.usuario.interficies;
using CallaBex.S50.TalteTix.DataAccess;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;

namespace CallaBex.S50.TalteTix.Negocio;

public interface ISXPUsuarioBU
{
	bool ExistenUsuariosConCuentaSageSinEmpresasSXP();

	bool ExistenEmpresasConectadasSXP();

	bool CambiarAdministradorServiciosCloud(string codigoUsuarioNuevo);

	/// <summary>
	/// empresa defaults to null, so callers may omit it; how a null company is handled is left to
	/// the implementation.
	/// </summary>
	bool EsAdministradorSXP(string codigoUsuario, string empresa = null);

	Task<bool> ActualizarDatosUsuarioSXP(string sageIdEmail, string codigoUsuario);

	SXPProductInstanceDTO ObtenerDatosProductoSXP(string empresa, string codigoUsuario, TipoServicioSage servicio);

	bool EstablecerAdministradorSXPTodosGrupos(string codigoUsuario);

	Task<bool> DeleteUserFromSXP(string sageIdEmail, string codigoUsuario);

	/// <summary>
	/// Every parameter is optional: by default there is no forced sync, and empresa and grupo are
	/// empty strings.
	/// </summary>
	Task<bool> SincronizarInformacionUsuariosCloudAsync(bool forzarSincronizacion = false, string empresa = "", string grupo = "");

	DataTable ObtenerServiciosCloudUsuarioSXP(string codigoUsuario, IAccesoMultigrupo multigrupo);

	DataTable AccesosAEmpresasByUsuario(string codigoUsuario, IAccesoMultigrupo multigrupo);

	bool EmpresaConectada(IAccesoMultigrupo multigrupo, TipoServicioSage tipoServicio);

	/// <summary>
	/// Here the invitation id travels as a string, while CrearRegistroUsuarioSXP takes a Guid, so
	/// callers must convert between the two forms.
	/// </summary>
	bool ActualizarInvitacionUsuarioSageConnect(string codigoUsuario, string roleName, string invitationGuid, IAccesoMultigrupo multigrupo);

	bool CrearRegistroUsuarioSageConnect(string codigoUsuario, string idUsuario, string roleName, string invitationGuid, IAccesoMultigrupo multigrupo);

	(string Nombre, string Email) ObtenerDatosAdministradorSXP();

	Task<bool> ActualizarRolesUsuarioSXP(UpdateSXPAccountParams toParams);

	bool ExistenRegistrosUsuarioSXPTodosGrupos(string tcUsuario);

	Task<string> CrearInvitacionSageConnect(string codigoUsuario, IAccesoMultigrupo multigrupo);

	Task ReenviarInvitacionSageConnect(string codigoUsuario, IAccesoMultigrupo multigrupo);

	Task EliminarAccesoSageConnect(string codigoUsuario, IAccesoMultigrupo multigrupo);

	bool UsuarioTieneAccesoSageConnect(string codigoUsuario, string empresa, IAccesoMultigrupo multigrupo);

	DataTable ObtenerRegistrosUsuarioSXPTodosGrupos(string tcUsuario);

	bool CrearRegistroUsuarioSXP(string empresa, string usuario, TipoServicioSage tipoServicio, string roleName, Guid invitationId);

	UserManagementInfoDTO CargarUsuarios(string empresa);

	/// <summary>
	/// Unlike most members, this one reports its outcome as a ResultadoOperacion rather than a
	/// bool.
	/// </summary>
	ResultadoOperacion CambiarGestorServiciosCloud(string empresa);

	Task<bool> CrearInvitacionUsuarioGestor(string codigoUsuario, string emailUsuario, string empresa);

	Task<bool> CambiarPropietarioDatosServiciosCloud(string codigoUsuario, string emailUsuario, string empresa);
}
