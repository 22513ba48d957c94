/*
 * Builds and checks the settings needed to sync one company with Sage Network. Sage ID data and
 * token data come from SageNetworkOnboardingBU. The company's DatasetId, BusinessId and InstanceId
 * come from the SageNetworkEmpresaDA row whose ErpKey matches the company GUID. The public
 * properties and IsValid are filled only when every value is present; otherwise _Error and
 * _MensajeError describe what is missing. Reload clears the error state and runs the same load
 * again.
 */
using CallaBex.S50.SageNetwork.DataAccess;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.S50.SageNetwork.Negocio.Clases
{
    public class SageNetworkDatosConfigSincro
    {
        /// <summary>
        /// These values stay empty unless Load passes every check, so callers should test IsValid
        /// before using them.
        /// </summary>
        public string _UserSageIdEmail { get; set; } = string.Empty;
        public string _SageIDclientId { get; set; } = string.Empty;
        public string _SageIDredirectUri { get; set; } = string.Empty;
        public string _Device { get; set; } = string.Empty;
        public string _DatasetIdEmpresa { get; set; } = string.Empty;
        public string _BusinessIdEmpresa { get; set; } = string.Empty;
        public string _InstanceIdEmpresa { get; set; } = string.Empty;
        /// <summary>
        /// "es-ES" is the default, and Load also falls back to it when the token data has no
        /// SageIdLocale key.
        /// </summary>
        public string _SageIdLocale { get; set; } = "es-ES";
        public bool _Error { get; set; }
        /// <summary>
        /// Holds one message only, so a later failing check replaces the text of an earlier one.
        /// </summary>
        public string _MensajeError { get; set; }
        /// <summary>
        /// Set to true only when Load reaches its end with every credential and company identifier
        /// present.
        /// </summary>
        public bool IsValid
        {
            get;
            private set;
        }

        /// <summary>
        /// The company code used for the onboarding lookups, the GUID lookup and the company rows
        /// query.
        /// </summary>
        private readonly string empresa = string.Empty;
        /// <summary>
        /// Optional. When it is blank, Load asks SageNetworkEmpresaDA.GuidEmpresa for the GUID
        /// instead.
        /// </summary>
        private readonly string guidEmpresa = string.Empty;

        /// <summary>
        /// A blank company code sets the error and returns before Load, so IsValid stays false and
        /// every property keeps its default.
        /// </summary>
        public SageNetworkDatosConfigSincro(string tcEmpresa)
        {
            _Error = false;
            _MensajeError = string.Empty;
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                _Error = true;
                _MensajeError = "No se ha recibido parámetro de empresa.";
                return;
            }
            else
            {
                empresa = tcEmpresa;
                Load();
            }
        }

        /// <summary>
        /// Same as the one-argument constructor, but the given GUID selects the company row and the
        /// GUID lookup is skipped.
        /// </summary>
        public SageNetworkDatosConfigSincro(string tcEmpresa, string guid)
        {
            _Error = false;
            _MensajeError = string.Empty;
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                _Error = true;
                _MensajeError = "No se ha recibido parámetro de empresa.";
                return;
            }
            else
            {
                empresa = tcEmpresa;
                guidEmpresa = guid;
                Load();
            }
        }

        private void Load()
        {
            SageNetworkOnboardingBU sageNetworkOnboardingBU = new SageNetworkOnboardingBU();
            Dictionary<string, string> sageIdDatos = sageNetworkOnboardingBU.InfoSageId(empresa);
            Dictionary<string, string> sageIdToken = sageNetworkOnboardingBU.InfoSageIdToken(empresa);

            // continuar chains the four credential checks so that only the first missing one is
            // reported. For example, if both the email and Device are missing, the message is
            // about the email.
            bool continuar = true;
            if (!sageIdDatos.ContainsKey("UserSageIdEmail") || string.IsNullOrWhiteSpace(sageIdDatos["UserSageIdEmail"]))
            {
                _Error = true;
                _MensajeError = "No se ha detectado la dirección email de la cuenta Sage del usuario con que se hizo el onboarding en Automatizar cobros.";
                continuar = false;
            }

            if (continuar)
            {
                if (!sageIdToken.ContainsKey("SageIDclientId") || string.IsNullOrWhiteSpace(sageIdToken["SageIDclientId"]))
                {
                    _Error = true;
                    _MensajeError = "No se ha detectado SageIDclientId para poder realizar el acceso a Automatizar cobros.";
                    continuar = false;
                }
            }

            if (continuar)
            {
                if (!sageIdToken.ContainsKey("SageIDredirectUri") || string.IsNullOrWhiteSpace(sageIdToken["SageIDredirectUri"]))
                {
                    _Error = true;
                    _MensajeError = "No se ha detectado SageIDredirectUri para poder realizar el acceso a Automatizar cobros.";
                    continuar = false;
                }
            }

            if (continuar)
            {
                if (!sageIdToken.ContainsKey("Device") || string.IsNullOrWhiteSpace(sageIdToken["Device"]))
                {
                    _Error = true;
                    _MensajeError = "No se ha detectado Device para poder realizar el acceso a Automatizar cobros.";
                    continuar = false;
                }
            }
            // Any missing credential ends Load here, before the company database is queried.
            if (!continuar)
                return;

            string datasetId = string.Empty;
            string businessId = string.Empty;
            string instanceId = string.Empty;

            if (continuar)
            {
                using (SageNetworkEmpresaDA sageNetworkEmpresaDA = new SageNetworkEmpresaDA())
                {
                    string guidid = string.Empty;
                    if (string.IsNullOrWhiteSpace(guidEmpresa))
                    {
                        guidid = sageNetworkEmpresaDA.GuidEmpresa(empresa);

                    }
                    else
                    {
                        guidid = guidEmpresa;
                    }
                    IEnumerable<SageNetworkEmpresaDTO> sageNetworkEmpresa = sageNetworkEmpresaDA.Get(empresa);
                    // Any() is checked before First(), so First() cannot throw. If no row has the
                    // matching ErpKey, the three identifiers stay empty and all three checks below
                    // fail.
                    if (sageNetworkEmpresa != null && sageNetworkEmpresa.Any(e => e.ErpKey == guidid))
                    {
                        SageNetworkEmpresaDTO empresa = sageNetworkEmpresa.Where(e => e.ErpKey == guidid).First();

                        if (empresa == null)
                        {
                            datasetId = string.Empty;
                            businessId = string.Empty;
                            instanceId = string.Empty;
                        }
                        else
                        {
                            datasetId = empresa.DatasetId.Trim();
                            businessId = empresa.BusinessId.Trim();
                            instanceId = empresa.InstanceId.Trim();
                        }
                    }
                }

                // These three checks are not chained by continuar, so each one runs. If DatasetId
                // and InstanceId are both empty, the InstanceId message is the one that remains.
                if (string.IsNullOrWhiteSpace(datasetId))
                {
                    _Error = true;
                    _MensajeError = "No se ha detectado DatasetId de la empresa para poder realizar el acceso a Automatizar cobros.";
                    continuar = false;
                }

                if (string.IsNullOrWhiteSpace(businessId))
                {
                    _Error = true;
                    _MensajeError = "No se ha detectado BusinessId de la empresa para poder realizar el acceso a Automatizar cobros.";
                    continuar = false;
                }

                if (string.IsNullOrWhiteSpace(instanceId))
                {
                    _Error = true;
                    _MensajeError = "No se ha detectado InstanceId de la empresa para poder realizar el acceso a Automatizar cobros.";
                    continuar = false;
                }
            }
            IsValid = continuar;
            if (continuar)
            {
                // Indexing is safe here because the checks above confirmed that each key exists
                // with a non-blank value.
                _UserSageIdEmail = sageIdDatos["UserSageIdEmail"].Trim();
                _SageIDclientId = sageIdToken["SageIDclientId"].Trim();
                _SageIDredirectUri = sageIdToken["SageIDredirectUri"].Trim();
                _Device = sageIdToken["Device"].Trim();
                _DatasetIdEmpresa = datasetId;
                _BusinessIdEmpresa = businessId;
                _InstanceIdEmpresa = instanceId;
                _SageIdLocale = sageIdToken.ContainsKey("SageIdLocale") ? sageIdToken["SageIdLocale"].Trim() : "es-ES";
            }
        }

        /// <summary>
        /// Reload resets _Error and _MensajeError and runs the checks again, so only problems found
        /// by this Reload are reported.
        /// </summary>
        public void Reload()
        {
            _Error = false;
            _MensajeError = string.Empty;
            Load();
        }
    }
}
