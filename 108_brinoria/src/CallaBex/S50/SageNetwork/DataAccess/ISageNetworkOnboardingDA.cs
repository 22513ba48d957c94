/*
 * Declares onboarding data access. Most lookups return a raw DataTable keyed by empresa, grupo or
 * usuario, so reading columns is left to the caller. The write calls insert log rows, company data
 * and group data, and refresh a licence timestamp. All of them are void, so callers get no status
 * value back.
 */
using System;
using System.Data;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public interface ISageNetworkOnboardingDA
    {
        DataTable GetEmpresa(string codigoEmpresa);
        DataTable GetLetraPais(string empresa);
        DataTable GetRegistroMercantil(string empresa);
        DataTable GetGuidGrupoEmp(string grupo);
        DataTable GetInstallationInfoGrupoEmp(string grupo);
        DataTable GetGuidEmpresa(string empresa);
        DataTable GetEmailSageIdUsuario(string usuario);
        DataTable ObtenerSNAccid(string empresa);
        DataTable ObtenerClientId();
        DataTable ObtenerOrgId(string grupo);
        DataTable ObtenerCompanyId(string grupo);
        DataTable GetNetworkIdEmpresa(string empresa);
        /// <summary>
        /// This is the one company check here that answers directly as a Boolean instead of a
        /// DataTable.
        /// </summary>
        Boolean VerificarOnboardingCompletado(string empresa);
        void InsertLogDatos(string empresa, int tiposync, int resultado, string descrip);
        /// <summary>
        /// This overload leaves the service unspecified. The next one takes the same nine strings
        /// plus a brinoria.enumerations.TipoServicioSage.
        /// </summary>
        void InsertDatosEmpresa(string empresa, string erpkey, string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId);
        void InsertDatosEmpresa(string empresa, string erpkey, string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId, brinoria.enumerations.TipoServicioSage tipoServicioSage);

        /// <summary>
        /// Takes both empresa and erpkey, the same pair used to identify the company row in
        /// InsertDatosEmpresa.
        /// </summary>
        void UpdateTimeStampLicenciaEmpresa(string empresa, string erpkey);




        void InsertDatosGruposEmp(string grupo, string organizationId, string companyId);

        DataTable GetEmpresasParaActualizarLicencia();
        string GetBusinessIdByEmpresa(string empresa);
        /// <summary>
        /// This overload adds servicio as a plain int, whereas IsConnectTipoServicioSage takes the
        /// enum type.
        /// </summary>
        string GetBusinessIdByEmpresa(string empresa, int servicio);
        bool IsConnectTipoServicioSage(string empresa, brinoria.enumerations.TipoServicioSage tipoServicioSage);
    }
}
