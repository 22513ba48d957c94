using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Class FunctionsFactuCert.
    /// </summary>
    public static partial class FunctionsFactuCert
    {
        /// <summary>
        /// Message body for a value that affects certification: two line breaks separate the
        /// heading sentence from the rule that the value may not be added, changed or removed.
        /// </summary>
        private static string _ErrorMessageCuentaNoPermitida = string.Concat("Valor que afecta a la certificación.", Environment.NewLine, Environment.NewLine, "No se permite su alta, modificación o eliminación.");

        private static List<string> lstCuentasNoPermitidas = null;

        /// <summary>
        /// Gets or sets a value indicating whether [_ mostrar sellos].
        /// </summary>
        /// <value><c>true</c> if [_ mostrar sellos]; otherwise, <c>false</c>.</value>
        public static bool _MostrarSellos { get; set; } = true;


        /// <summary>
        /// _s the hay registros certificados.
        /// </summary>
        /// <param name="codigoEmpresa">The codigo empresa.</param>
        /// <param name="tipoCert">The tipo cert.</param>
        /// <returns><c>true</c> if [has registers in certified table and modecert] [the specified codigo empresa]; otherwise, <c>false</c>.</returns>
        [ExcludeFromCodeCoverage]
        public static bool _HayRegistrosCertificados(string codigoEmpresa, int tipoCert, ref bool hayTbai)
        {
            // A new data-access instance is created on every call, so no state carries over
            // between companies or calls.
            var CertDA = new CertificationDA();

            // Reset before the checks so a stale true from the caller never survives; only the
            // data-access calls may set it.
            hayTbai = false;
            // Short-circuit: when the first table already has records, the second query never
            // runs, so hayTbai reflects only what the calls that actually ran wrote into it.
            if (CertDA.ExistenRegistrosEnFcfactuven(codigoEmpresa, tipoCert, ref hayTbai) || CertDA.ExistenRegistrosEnModoCert(codigoEmpresa, tipoCert, ref hayTbai))
            {
                return true;
            }

            return false;
        }
    }
}
