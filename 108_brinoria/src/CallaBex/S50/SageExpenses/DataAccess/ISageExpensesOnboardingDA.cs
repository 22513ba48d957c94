// Written from its callers: SageExpensesOnboardingBU reaches SageExpensesOnboardingDA through this
// interface (registered in the DependencyInjector by TallasyColores).
using System.Data;
using brinoria.enumerations;
using brinoria.interficies;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    public interface ISageExpensesOnboardingDA : IBaseDA
    {
        DataTable GetEmpresa(string codigoEmpresa);
        DataTable GetLetraPais(string empresa);
        DataTable GetRegistroMercantil(string empresa);
        DataTable GetInstallationInfoGrupoEmp(string grupo);
        DataTable GetGuidEmpresa(string empresa);
        DataTable GetEmailSageIdUsuario(string usuario);
        DataTable ObtenerSNAccid(string empresa);
        DataTable ObtenerOrgId(string grupo);
        DataTable ObtenerCompanyId(string grupo);
        void InsertLogDatos(string empresa, int tiposync, int resultado, string descrip, TipoServicioSage toTipoServicio, string syncInfo);
        void InsertDatosEmpresa(string empresa, string erpKey, string datasetId, string instanceId, string businessId, string rawResponse, string rawAddress, TipoServicioSage toTipoServicioCloud, string findityCompanyId, bool tlHayCuentasEnviar, string installationCfg, string accountId);
        void UpdateTimeStampLicenciaEmpresa(string empresa);
        void UpdateDatosGruposEmp(string grupo, string organizationId, string userId, string productSubscriptionId, string companyId);
        void CrearRegistroSnUsrcfgSXP(string empresa, string codigoUsuario, string userid, string roleName);
        void UpdateUsuariosSxpuserid(string codigoUsuario, string sxpuserid);
        DataTable GetEmpresasParaActualizarLicencia();
    }
}
