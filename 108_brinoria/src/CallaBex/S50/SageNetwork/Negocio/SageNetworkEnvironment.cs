using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
    /// <summary>
    /// Clase de utilidad para centralizar la configuración del entorno de ejecución
    /// (producción, sandbox, local mock...) del proyecto Sage50
    /// </summary>
    internal class SageNetworkEnvironment

    {
        /// <summary>Para poder derminar si estamos en producción o pruebas</summary>
        public enum SageNetworkEnv
        {
            /// <summary>
            /// Numeric values are fixed; the enum default (0) is Sandbox_internal, so an unset
            /// field of this type means sandbox, not production.
            /// </summary>
            Sandbox_internal = 0,

            Production = 1,
        }

        //CLIENT_ID
        private const string clientId_sandbox_internal = "SANDBOX_CLIENT_ID_PLACEHOLDER";
        private const string clientId_pro = "PRODUCTION_CLIENT_ID_PLACEHOLDER";

        //Propiedad pública Instance (singleton)
        public static SageNetworkEnvironment Instance { get { return lazy.Value; } }

        /// <summary>Componente que se utilizará de TALTETIX en el entorno actual </summary>
        public Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment ComponentCurrentEnv { get; set; }

        /// <summary>Client Id disponible </summary>
        public string ClientId { get; private set; } = clientId_pro;

        /// <summary>Entorno actual del SN </summary>
        public SageNetworkEnv CurrentEnv { get; private set; } = SageNetworkEnv.Production;

        /// <summary> Constructor privado </summary>
        private SageNetworkEnvironment()
        {
            // The three values are resolved together so that ClientId, CurrentEnv and the SXS
            // component always describe the same environment.
            ClientId = getClientIdSageNetwork(out SageNetworkEnv env);
            CurrentEnv = env;
            ComponentCurrentEnv = getComponentCurrentEnv(env);
        }

        /// <summary>
        /// Función para obtener el componente SXS del SN que se utilizara según el entorno actual
        /// </summary>
        /// <param name="currentEnv"></param>
        /// <returns></returns>
        private static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment getComponentCurrentEnv(SageNetworkEnvironment.SageNetworkEnv currentEnv)
        {
            Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment env = Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment.Sandbox;

            // Any enum value not listed keeps the initial Sandbox_internal value, so a new
            // environment added to SageNetworkEnv must also be mapped here.
            switch (currentEnv)
            {
                case SageNetworkEnv.Sandbox_internal:
                    env = Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment.Sandbox;
                    break;
                case SageNetworkEnv.Production:
                    env = Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment.Production;
                    break;
            }

            return env;
        }

        /// <summary>
        /// Función para obtener el CLIENT_ID del Sage Network en el entorno activo
        /// </summary>
        /// <param name="currentEnv"></param>
        /// <returns></returns>
        private static string getClientIdSageNetwork(out SageNetworkEnv currentEnv)
        {
            // Without a start path config.ini cannot be read, and the method falls back to
            // production.
            string pathInicio = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio"));
            string clientId = clientId_pro;

            if (!string.IsNullOrWhiteSpace(pathInicio))
            {
                string envSN = brinoria.functions.FUNCTIONS.LeerConfigIni("[SAGENETWORK_ENV]", pathInicio, "config.ini");

                if (string.IsNullOrWhiteSpace(envSN))
                {
                    currentEnv = SageNetworkEnv.Production;
                    return clientId;
                }

                // Comparison ignores case but not surrounding spaces: "sandbox_internal" selects
                // sandbox, while " SANDBOX_INTERNAL" falls through to production.
                if (envSN.ToUpper() == "SANDBOX_INTERNAL")
                {
                    currentEnv = SageNetworkEnv.Sandbox_internal;
                    return clientId_sandbox_internal;
                }

                if (envSN.ToUpper() == "PROD")
                {
                    currentEnv = SageNetworkEnv.Production;
                    return clientId_pro;
                }

                // Any unrecognised value in config.ini selects production, so a typo never
                // silently targets the sandbox.
                currentEnv = SageNetworkEnv.Production;
                return clientId;
            }

            currentEnv = SageNetworkEnv.Production;
            return clientId;
        }

        //Instancia lazy
        private static Lazy<SageNetworkEnvironment> lazy = new Lazy<SageNetworkEnvironment>(() => new SageNetworkEnvironment());
    }
}
