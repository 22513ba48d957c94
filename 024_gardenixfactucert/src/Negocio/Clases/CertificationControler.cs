using System;
using brinoria.@global;
using gardenix.factucert.Negocio.Interficies;
using brinoria.db;

namespace gardenix.factucert.Negocio.Clases
{
    #region PATRÓN DE DISEÑO: SINGLETON (THREAD-SAFE)
    // Modalidad: Inicialización estática
    // Ventajas: + Thread-Safe sin codificación adicional derivada de Type Initializers (Constructores de tipo)
    //           + Inicialización perezosa (lazy)
    // Desventajas: - Constructores de tipo y seguridad de subprocesos, incompatible UWP*.
    //              Garantizado por el CLR que los campos estáticos vendrán marcados con la bandera beforefieldinit

    public sealed class CertificationControler
    {
        /// <summary>
        /// Every access checks whether the common database, company or system has changed since the
        /// cached instance was built.
        /// </summary>
        public static CertificationControler Instance
        {
            get
            {
                // On first use this takes the current common database, so only a later change
                // triggers a rebuild.
                if (string.IsNullOrWhiteSpace(comunes))
                    comunes = DB.DbComunes;

                // Puesta a cero del sistema.
                string empresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
                int sistemaActual = FACTUCERT._FactuCertConfig._Sistema;
                // When any of these changes, a new Lazy is made and the next Value builds a fresh
                // adapter for the current configuration. The check-and-swap itself is not locked.
                if (!comunes.Equals(DB.DbComunes)
                    || !empresa.Equals(empresaActual)
                    || !sistema.Equals(sistemaActual)
                    )
                {
                    // .. solo cuando cambian los comunes, la empresa o el sistema vaciamos la memoria.
                    lazy = new Lazy<CertificationControler>(() => { return new CertificationControler(); });
                    comunes = DB.DbComunes;
                    // The company is stored trimmed here, the same value the comparison uses.
                    empresa = empresaActual;
                    sistema = FACTUCERT._FactuCertConfig._Sistema;
                }
                
                return lazy.Value;
            }
        }

        private static Lazy<CertificationControler> lazy = new Lazy<CertificationControler>(() => { return new CertificationControler(); });

        private ICertificationManager CertificationManager { get; }

        private static string comunes = string.Empty;
        private static string empresa = string.Empty;
        private static int sistema = 0;

        /// <summary>
        /// Provee métodos para trabajar con los ficheros de certificación.
        /// </summary>
        public CertificationMethodManager Methods { get; }


        /// <summary>
        /// Provee eventos para notificar de diferentes acciones a realizar.
        /// </summary>
        public CertificationEventManager Events { get; }

        private CertificationControler()
        {
            // The adapter is picked once per instance, so changing the system only takes effect
            // through the rebuild in Instance.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                CertificationManager = new CertificationAdapterVerifactu();
            else
                CertificationManager = new CertificationAdapterTbai();

            // Methods and Events share the same adapter, so events report on the work started
            // through Methods.
            Methods = new CertificationMethodManager(CertificationManager);
            Events = new CertificationEventManager(CertificationManager);
        }
    }
    #endregion
}
