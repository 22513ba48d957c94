/*
 * Builds the parameter set for a report with no certification data. The draft flag is the string
 * "0" and the certification type is the integer 0. Every code, QR, URL and status entry is an
 * empty string. A copy filter object is appended at the end.
 */
namespace gardenix.factucert.Negocio.Documentos
{
    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.reports;
    using System.Collections.Generic;
    using FACTUCERT = gardenix.factucert.FACTUCERT;
    using System.Windows.Forms;

    public class ExtensionReportVacio : _ExtensionDocVentaDocumento
    {
        public override Dictionary<string, dynamic> _Obtener_Filtros_SageReports(Dictionary<string, dynamic> tdicParametros = null)
        {
            var toParameters = new Dictionary<string, dynamic>
            {
                {"wn_EsBorrador", "0" },
                {"wn_TipoCert", 0 },
                {"wc_CodigoTBAI", "" },
                {"wc_CodigoQRTBAI", "" },
                {"wc_CodigoQRVERIFAC", "" },
                {"wc_CodigoURLVERIFAC", "" },
                {"wc_CodigoQR", "" },
                {"wc_EstadoFactura", "" },
                {"wc_FacturaNoCertificada", "" },
                {"wc_QRtributario", "" },
                {"wc_VERIFACTU", "" }
            };


            // The filter object is itself the dictionary value, stored under its own _Key. Add
            // throws if that key equals one of the names listed above.
            var OFiltroEsCopia = new EsCopiaFilter();
            toParameters.Add(OFiltroEsCopia._Key, OFiltroEsCopia);
            return toParameters;
        }
    }
}
