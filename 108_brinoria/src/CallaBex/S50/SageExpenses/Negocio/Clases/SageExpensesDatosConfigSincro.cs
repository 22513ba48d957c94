/*
 * Collects and checks the settings needed to reach Sage Expenses for one company, either by
 * reading them from storage through Load or by taking them as constructor arguments. Load reads
 * the user's Sage email from the InfoSageId dictionary, reads the client id, redirect URI, device
 * and locale from the InfoSageIdToken dictionary, and then reads the dataset, business and
 * instance IDs from the SageExpensesEmpresaDA record whose ErpKey equals the company GUID. The
 * outcome is reported through IsValid, _Error and _MensajeError. The public setting properties are
 * overwritten only when every check passes, so after a failed load they keep their earlier values.
 */
using CallaBex.S50.SageExpenses.DataAccess;
using brinoria.enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.S50.SageExpenses.Negocio.Clases
{
    public class SageExpensesDatosConfigSincro
    {
        /// <summary>
        /// Load assigns these settings only on full success, so after a failed load they keep their
        /// earlier values, which start out empty.
        /// </summary>
        public string _UserSageIdEmail { get; set;} = string.Empty;
        public string _SageIDclientId { get; set; } = string.Empty;
        public string _SageIDredirectUri { get; set; } = string.Empty;
        public string _Device { get; set; } = string.Empty;
        public string _DatasetIdEmpresa { get; set; } = string.Empty;
        public string _BusinessIdEmpresa { get; set; } = string.Empty;
        public string _InstanceIdEmpresa { get; set; } = string.Empty;
        /// <summary>
        /// Load keeps this default when the token data has no SageIdLocale key.
        /// </summary>
        public string _SageIdLocale { get; set; } = "es-ES";
        /// <summary>
        /// In Load every failed check overwrites _MensajeError, so it names only the last failure
        /// found; if DatasetId and InstanceId are both missing, the message names InstanceId.
        /// </summary>
        public bool _Error { get; set; }
        public string _MensajeError { get; set; }
        /// <summary>
        /// Both fields are set only by the constructors; an empty guidEmpresa makes Load look up
        /// the company GUID itself.
        /// </summary>
        private readonly string empresa = string.Empty;
        private readonly string guidEmpresa = string.Empty;

        /// <summary>
        /// In the first two constructors, when the company is missing, IsValid is never assigned
        /// and stays false.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Loads the settings from storage right away; an empty or blank company sets the error and
        /// skips Load.
        /// </summary>
        public SageExpensesDatosConfigSincro(string tcEmpresa)
        {
            this._Error = false;
            this._MensajeError = string.Empty;
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                this._Error = true;
                this._MensajeError = "No se ha recibido parámetro de empresa.";
                return;
            }
            this.empresa = tcEmpresa;
            this.Load();
        }

        /// <summary>
        /// Passing a GUID lets Load skip the GuidEmpresa lookup and match company records on this
        /// value instead.
        /// </summary>
        public SageExpensesDatosConfigSincro(string tcEmpresa, String guid)
        {
            this._Error = false;
            this._MensajeError = string.Empty;
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                this._Error = true;
                this._MensajeError = "No se ha recibido parámetro de empresa.";
                return;
            }
            this.empresa = tcEmpresa;
            this.guidEmpresa = guid;
            this.Load();
        }

        /// <summary>
        /// Takes the settings as given, with no reads from storage; null arguments become empty
        /// strings, and a null locale becomes "es-ES".
        /// </summary>
        public SageExpensesDatosConfigSincro(string tcEmpresa, string userSageIdEmail, string sageIDclientId, string sageIDredirectUri, string device, string datasetIdEmpresa, string businessIdEmpresa, string instanceIdEmpresa, string sageIdLocale = "es-ES")
        {
            this._Error = false;
            this._MensajeError = string.Empty;
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                this._Error = true;
                this._MensajeError = "No se ha recibido parámetro de empresa.";
                this.IsValid = false;
                return;
            }

            // Propiedades de onboarding recibidas directamente
            this.empresa = tcEmpresa;

            this._UserSageIdEmail = userSageIdEmail ?? string.Empty;
            this._SageIDclientId = sageIDclientId ?? string.Empty;
            this._SageIDredirectUri = sageIDredirectUri ?? string.Empty;
            this._Device = device ?? string.Empty;
            this._DatasetIdEmpresa = datasetIdEmpresa ?? string.Empty;
            this._BusinessIdEmpresa = businessIdEmpresa ?? string.Empty;
            this._InstanceIdEmpresa = instanceIdEmpresa ?? string.Empty;
            this._SageIdLocale = sageIdLocale ?? "es-ES";

            // The locale is not checked, so an empty locale still yields a valid instance.
            bool lbOk = !string.IsNullOrWhiteSpace(this._UserSageIdEmail) &&
                        !string.IsNullOrWhiteSpace(this._SageIDclientId) &&
                        !string.IsNullOrWhiteSpace(this._SageIDredirectUri) &&
                        !string.IsNullOrWhiteSpace(this._Device) &&
                        !string.IsNullOrWhiteSpace(this._DatasetIdEmpresa) &&
                        !string.IsNullOrWhiteSpace(this._BusinessIdEmpresa) &&
                        !string.IsNullOrWhiteSpace(this._InstanceIdEmpresa);

            this.IsValid = lbOk;

            if (!this.IsValid)
            {
                this._Error = true;
                this._MensajeError = "Faltan parámetros de configuración requeridos.";
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first missing SageID item (email, client id,
        /// redirect URI, device) stops the rest; the company IDs are checked only after all four
        /// are present.
        /// </summary>
        private void Load()
        {
            SageExpensesOnboardingBU sageExpensesOnboardingBU = new SageExpensesOnboardingBU();
            Dictionary<string, string> dict = sageExpensesOnboardingBU.InfoSageId(this.empresa);
            // Both dictionaries are read before any check; the ContainsKey tests keep a missing
            // key from throwing when it is indexed.
            Dictionary<string, string> dictToken = sageExpensesOnboardingBU.InfoSageIdToken(this.empresa);

            bool lbOk = true;
            if (!dict.ContainsKey("UserSageIdEmail") || string.IsNullOrWhiteSpace(dict["UserSageIdEmail"]))
            {
                this._Error = true;
                this._MensajeError = "No se ha detectado la dirección email de la cuenta Sage del usuario con que se hizo el onboarding en Sage Expenses.";
                lbOk = false;
            }

            if (lbOk)
            {
                #region Info de SageID
                if (!dictToken.ContainsKey("SageIDclientId") || string.IsNullOrWhiteSpace(dictToken["SageIDclientId"]))
                {
                    this._Error = true;
                    this._MensajeError = "No se ha detectado SageIDclientId para poder realizar el acceso a Sage Expenses.";
                    lbOk = false;
                }

            }

            if (lbOk)
            {
                if (!dictToken.ContainsKey("SageIDredirectUri") || string.IsNullOrWhiteSpace(dictToken["SageIDredirectUri"]))
                {
                    this._Error = true;
                    this._MensajeError = "No se ha detectado SageIDredirectUri para poder realizar el acceso a Sage Expenses.";
                    lbOk = false;
                }

            }

            if (lbOk)
            {
                if (!dictToken.ContainsKey("Device") || string.IsNullOrWhiteSpace(dictToken["Device"]))
                {
                    this._Error = true;
                    this._MensajeError = "No se ha detectado Device para poder realizar el acceso a Sage Expenses.";
                    lbOk = false;
                }
            }
            #endregion Info de SageID

            // On this early return IsValid and the settings are not assigned, so they keep
            // whatever values they had before this call.
            if (!lbOk) {
                return;
            }

            #region Info de Sage Expenses
            String datasetIdEmpresa = String.Empty;
            String businessIdEmpresa = String.Empty;
            String instanceIdEmpresa = string.Empty;

            if (lbOk)
            {
                using (SageExpensesEmpresaDA sageExpensesEmpresaDA = new SageExpensesEmpresaDA())
                {
                    // This local shadows the field: it holds either the GUID passed to the
                    // constructor or the one looked up from the company code.
                    string guidEmpresa = string.Empty;
                    if (string.IsNullOrWhiteSpace(this.guidEmpresa))
                    {
                        guidEmpresa = sageExpensesEmpresaDA.GuidEmpresa(empresa);
                    }
                    else
                    {
                        guidEmpresa = this.guidEmpresa;
                    }

                    // Only the first record whose ErpKey equals the GUID is used; if Get returns
                    // null or nothing matches, all three IDs stay empty and all three checks below
                    // fail.
                    var dtos = sageExpensesEmpresaDA.Get(empresa);
                    if (dtos != null && dtos.Any(d => d.ErpKey == guidEmpresa))
                    {
                        SageExpensesEmpresaDTO dto = dtos.Where(d => d.ErpKey == guidEmpresa).First();
                        if(dto == null)
                        {
                            datasetIdEmpresa = string.Empty;
                            businessIdEmpresa = string.Empty;
                            instanceIdEmpresa = string.Empty;
                        } else
                        {
                            // A null DatasetId, BusinessId or InstanceId on the matched record
                            // leaves that ID empty, so its check below fails.
                            datasetIdEmpresa = dto.DatasetId?.Trim();
                            businessIdEmpresa = dto.BusinessId?.Trim();
                            instanceIdEmpresa = dto.InstanceId?.Trim();
                        }
                    }
                }

                // The three checks are independent, so each missing ID clears lbOk, and the last
                // one to fail sets the message.
                if (string.IsNullOrWhiteSpace(datasetIdEmpresa))
                {
                    this._Error = true;
                    this._MensajeError = "No se ha detectado DatasetId de la empresa para poder realizar el acceso a Sage Expenses.";
                    lbOk = false;
                }
                if (string.IsNullOrWhiteSpace(businessIdEmpresa))
                {
                    this._Error = true;
                    this._MensajeError = "No se ha detectado BusinessId de la empresa para poder realizar el acceso a Sage Expenses.";
                    lbOk = false;
                }
                if (string.IsNullOrWhiteSpace(instanceIdEmpresa))
                {
                    this._Error = true;
                    this._MensajeError = "No se ha detectado InstanceId de la empresa para poder realizar el acceso a Sage Expenses.";
                    lbOk = false;
                }
            }
            #endregion Info de Sage Expenses

            // Reaching this line means the SageID checks passed, so IsValid here depends only on
            // the three company IDs.
            this.IsValid = lbOk;
            if (lbOk)
            {
                // Dictionary values are trimmed here; the company IDs were already trimmed when
                // they were read from the record.
                this._UserSageIdEmail = dict["UserSageIdEmail"].Trim();
                this._SageIDclientId = dictToken["SageIDclientId"].Trim();
                this._SageIDredirectUri = dictToken["SageIDredirectUri"].Trim();
                this._Device = dictToken["Device"].Trim();
                this._DatasetIdEmpresa = datasetIdEmpresa;
                this._BusinessIdEmpresa = businessIdEmpresa;
                this._InstanceIdEmpresa = instanceIdEmpresa;
                // A SageIdLocale key with an empty value gives an empty locale rather than
                // "es-ES".
                this._SageIdLocale = dictToken.ContainsKey("SageIdLocale") ? dictToken["SageIdLocale"].Trim() : "es-ES";
            }
        }

        /// <summary>
        /// Runs Load again with the same company and GUID. _Error and _MensajeError are reset first,
        /// so only problems found by this Reload are reported.
        /// </summary>
        public void Reload() { 
            this._Error = false;
            this._MensajeError = string.Empty;
            // On an instance built from direct values, this replaces them with stored ones only
            // when every check passes.
            Load();
        }
    }
}
