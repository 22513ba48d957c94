/*
 * Adds a shorter _RevisarSello overload that passes all its seal arguments and options to a wider
 * overload, filling one extra seal slot with null.
 */
using Newtonsoft.Json.Linq;
using brinoria.db;
using brinoria.objetos.Clases;
using brinoria.objetos.UserControls;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        /// <summary>
        /// Exempt from code coverage. Callers always get true, because the result of the forwarded
        /// call is discarded.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static bool _RevisarSello(dynamic toDocumento, Control toControlReferencia, ewSello toSelloCertifEnv, ewSello toSelloCertifNoEnv, ewSello toSelloCertifIncidEnv, ewSello toSelloCertifRechaz, ewSello toSelloCertificada, ewSello toSelloAnuladaEnv, ewSello toSelloAnuladaNoEnv, ewSello toSelloAnuladaIncidEnv, ewSello toSelloAnuladaRechaz, bool tlCertificada, int tnEstadoCertif, ewSello toSelloRef = null, int tnIncLeft = 0, int? tnSistemaCertif = null)
        {
            // The null goes between toSelloCertificada and toSelloAnuladaEnv, so the target
            // overload takes one more seal than this signature. The optional arguments are passed
            // through unchanged.
            _RevisarSello(toDocumento, toControlReferencia, toSelloCertifEnv, toSelloCertifNoEnv, toSelloCertifIncidEnv, toSelloCertifRechaz, toSelloCertificada, null, toSelloAnuladaEnv, toSelloAnuladaNoEnv, toSelloAnuladaIncidEnv, toSelloAnuladaRechaz, tlCertificada, tnEstadoCertif, toSelloRef, tnIncLeft, tnSistemaCertif);

            return true;
        }
    }
}
