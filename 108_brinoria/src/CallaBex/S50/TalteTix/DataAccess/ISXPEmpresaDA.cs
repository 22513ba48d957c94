/*
 * Internal data-access contract that inherits ISageNetworkEmpresaDA and IBaseDA. It adds calls for
 * sinclog rows, SnUsrcfg and SnEmpresa records, a login reset, a reconnection flag, installation
 * settings and licence checks per empresa. Create and delete calls come in pairs for both SnUsrcfg
 * and SnEmpresa.
 */
using System;
using brinoria.interficies;
using System.Data;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using CallaBex.S50.SageNetwork.DataAccess;

namespace CallaBex.S50.TalteTix.DataAccess
{
    internal interface ISXPEmpresaDA : ISageNetworkEmpresaDA, IBaseDA
    {
        void CrearRegistroSincLog(string empresa, int tiposync, int resultado, string descrip);

        void CrearRegistroSnUsrcfg(string empresa, string codigoUsuario, string idUsuario, string roleName);

        /// <summary>
        /// Takes only empresa, whereas CrearRegistroSnUsrcfg also takes a user code, an id and a
        /// role name.
        /// </summary>
        void EliminarRegistroSnUsrcfg(string empresa);

        void UpdateUsuariosSxpuserid(string codigoUsuario, string sxpuserid);

        /// <summary>
        /// Uses the same nine string parameters as ISageNetworkOnboardingDA.InsertDatosEmpresa,
        /// with no service argument. The matching delete below takes empresa and erpkey.
        /// </summary>
        void CrearRegistroSnEmpresa(string empresa, string erpkey, string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId);

        void EliminarRegistroSnEmpresa(string empresa, string erpkey);

        string ObtenerGuidIdEmpresa(string empresa);

        string ObtenerLetraPais(string pais);

        string ObtenerBusinessAddressIdEmpresa(string empresa);

        void UpdateGruposEmp(string organizationId, string companyId);

        void UpdateEmpresa(string empresa, CompanyInfoDTO companyInfoDTO);

        void ResetSxpLogin();

        /// <summary>
        /// Paired by name with ActualizarReconectarEmpresa, which takes the bool value to store.
        /// </summary>
        Boolean EmpresaRequiereReconexion(string empresa);

        void ActualizarReconectarEmpresa(string empresa, bool value);

        string ObtenerNombreEmpresa(string codigoEmpresa);

        void ActualizarInstallationCfgEmpresa(string empresa, string installationCfg);

        Boolean EmpresaConectadaSXP(string codigoEmpresa);

        /// <summary>
        /// servicio is an int here, while ExistenEmpresasConectadasServicio takes the enum.
        /// </summary>
        Boolean EmpresaTieneServicio(string empresa, int servicio);

        /// <summary>
        /// grupo defaults to an empty string, as it does in ObtenerEmpresasConLicenciaDiferente.
        /// </summary>
        Boolean ExistenEmpresasConectadasServicio(brinoria.enumerations.TipoServicioSage tipoServicio, string grupo = "");
        string ObtenerLicenciaOnboardingEmpresasSXP();
        DataTable ObtenerEmpresasConLicenciaDiferente(string licenciaActual, string grupo = "");

        void ActualizarOnboardLicEmpresa(string empresa);
    }
}
