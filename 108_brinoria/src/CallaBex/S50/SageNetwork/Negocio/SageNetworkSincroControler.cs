/*
 * Keeps one SageNetworkSincroControler per pair of common database and current company, so sync
 * methods run with the configuration of the session's present company. Instance compares the
 * cached pair with BaseDA.DbComunes and the wc_empresa variable. On any change it swaps in a new
 * Lazy before returning its value.
 */
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using CallaBex.S50.SageNetwork.Negocio.Clases;
using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
    /// <summary>
    /// Componente que gestiona las funciones de sincronización con Sage Network de Sage 50
    /// </summary>
    public sealed class SageNetworkSincroControler
    {
        #region Lazy and Singleton instance
        //Instancia lazy
        private static Lazy<SageNetworkSincroControler> lazy = new Lazy<SageNetworkSincroControler>(() => new SageNetworkSincroControler());
        #endregion

        #region Properties
        // Propiedad pública Instance (singleton)
        public static SageNetworkSincroControler Instance
        {
            get
            {
                // On the first call comunes is seeded, so only a company change can reset the Lazy
                // then. For example, empresa starts empty, so the first call with wc_empresa 0001
                // rebuilds the Lazy and stores 0001.
                if (string.IsNullOrWhiteSpace(comunes))
                {
                    comunes = BaseDA.DbComunes;
                }

                string codEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
                if (!comunes.Equals(BaseDA.DbComunes) || !empresa.Equals(codEmpresa))
                {
                    lazy = new Lazy<SageNetworkSincroControler>(() => new SageNetworkSincroControler());
                    comunes = BaseDA.DbComunes;
                    // empresa is stored with the same TrimEnd value used in the comparison above.
                    empresa = codEmpresa;
                }

                return lazy.Value;
            }
        }

        private static SageNetworkDatosConfigSincro ConfigSincro { get; set; }

        public SageNetworkSincroMethodManager Methods { get; }

        #endregion

        #region Constructor
        private SageNetworkSincroControler()
        {
            // Reads the static empresa, so it depends on Instance having stored the current
            // company first. ConfigSincro is static, and each new controller replaces it.
            ConfigSincro = new SageNetworkDatosConfigSincro(empresa);
            this.Methods = new SageNetworkSincroMethodManager(ConfigSincro);
        }
        #endregion

        private static string comunes = string.Empty;
        
        private static string empresa = string.Empty;
    }
}
