/*
 * Chooses and binds the certification stamps shown for a document. Ordinary documents go through
 * the control-based _RevisarSello overload and then have the document attached to each of their
 * six certification stamps. Documents of type obveVanFraAnulada are handed to SelloFacturaAnulada
 * with the annulled-document stamps instead.
 */
using CallaBex.Verifactu;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos.UserControls;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        #region Revisar Sellos

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public static bool _RevisarSello(dynamic toDocumento, Control toControlReferencia, ewSello toSelloCertifEnv,
            ewSello toSelloCertifNoEnv, ewSello toSelloCertifIncidEnv, ewSello toSelloCertifRechaz, ewSello toSelloCertificada,
            ewSello toSelloCertifEnvConAvisos, ewSello toSelloAnuladaEnv, ewSello toSelloAnuladaNoEnv, ewSello toSelloAnuladaIncidEnv,
            ewSello toSelloAnuladaRechaz, bool tlCertificada, int tnEstadoCertif, ewSello toSelloRef = null, int tnIncLeft = 0,
            int? tnSistemaCertif = null)
        {
            // A null document, or one with no lines, leaves every stamp untouched but still
            // returns true, as every other path does.
            if (toDocumento == null || toDocumento._Lineas.Count == 0)
            {
                return true;
            }

            if (!(toDocumento is obveVanFraAnulada))
            {
                _RevisarSello(toControlReferencia, toSelloCertifEnv, toSelloCertifNoEnv, toSelloCertifIncidEnv,
                    toSelloCertifRechaz, toSelloCertificada, toSelloCertifEnvConAvisos, tlCertificada, tnEstadoCertif, toSelloRef,
                    tnIncLeft, tnSistemaCertif, false);

                // This runs after the overload call, so each stamp is bound according to its
                // Visible value once that call returns.
                AsignarDocumentoAlSello(toDocumento, toSelloCertifEnv);
                AsignarDocumentoAlSello(toDocumento, toSelloCertifNoEnv);
                AsignarDocumentoAlSello(toDocumento, toSelloCertifIncidEnv);
                AsignarDocumentoAlSello(toDocumento, toSelloCertifRechaz);
                AsignarDocumentoAlSello(toDocumento, toSelloCertificada);
                AsignarDocumentoAlSello(toDocumento, toSelloCertifEnvConAvisos);
            }
            else
            {
                SelloFacturaAnulada(toDocumento, toControlReferencia, toSelloAnuladaEnv, toSelloAnuladaNoEnv,
                    toSelloAnuladaIncidEnv, toSelloAnuladaRechaz, toSelloCertificada, toSelloRef, tnIncLeft, tnSistemaCertif);
            }

            return true;
        }

        /// <summary>
        /// Stamps that are null, hidden or not IObjetoDocumento are skipped silently; any other
        /// stamp gets the document written to its _Documento property.
        /// </summary>
        private static void AsignarDocumentoAlSello(dynamic toDocument, ewSello sello)
        {
            if (sello != null && sello is IObjetoDocumento && sello.Visible)
            {
                ((IObjetoDocumento)sello)._Documento = toDocument;
            }
        }
        #endregion
    }
}
