/*
 * Declares onboarding business operations. Each Info call takes codigoEmpresa and returns a
 * string-to-string dictionary. The save calls store log, company and group data without a return
 * value, and sincronizacionInicial and IsConnectTipoServicioSage act on one empresa.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.enumerations;

namespace CallaBex.S50.SageNetwork.Interficies
{
    public interface ISageNetworkOnboardingBU
    {
        /// <summary>
        /// generararSinDatos defaults to false, and InfoEmpresa is the only Info call with an extra
        /// flag.
        /// </summary>
        Dictionary<string, string> InfoEmpresa(string codigoEmpresa, Boolean generararSinDatos = false);
        Dictionary<string, string> InfoSageId(string codigoEmpresa);
        Dictionary<string, string> InfoUser(string codigoEmpresa);
        Dictionary<string, string> InfoLicense(string codigoEmpresa);
        Dictionary<string, string> InfoAccount(string codigoEmpresa);
        Dictionary<string, string> InfoSuscription(string codigoEmpresa);
        Dictionary<string, string> InfoSageIdToken(string codigoEmpresa);
        Dictionary<string, string> InfoSageNetwork(string codigoEmpresa);
        Dictionary<string, string> InfoCompanyInstallation(string codigoEmpresa);
        void saveLogDatos(string empresa);
        /// <summary>
        /// Neither overload takes an erpkey, which the data-access InsertDatosEmpresa does take.
        /// The second overload adds a TipoServicioSage.
        /// </summary>
        void saveDatosEmpresa(string empresa,  string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId);
        void saveDatosEmpresa(string empresa,  string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId, TipoServicioSage tipoServicioSage);
        /// <summary>
        /// Takes only empresa, while the data-access method of the same name also needs an erpkey.
        /// </summary>
        void UpdateTimeStampLicenciaEmpresa(string empresa);
        DataTable GetEmpresasParaActualizarLicencia();
        /// <summary>
        /// Takes no grupo, whereas the data-access InsertDatosGruposEmp does.
        /// </summary>
        void saveDatosGruposEmp(string organizationId, string companyId);
        /// <summary>
        /// Error counterpart to saveLogDatos, with the error passed as text.
        /// </summary>
        void saveLogDatosError(string empresa, string error);

        void sincronizacionInicial(string empresa);
        Boolean IsConnectTipoServicioSage(string empresa, TipoServicioSage tipoServicioSage);
    }
}
