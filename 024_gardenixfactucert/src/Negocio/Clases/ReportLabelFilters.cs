// Written from their callers (ExtensionBaseFactura, ExtensionBaseAlbaran): the report filters that
// print a labelled value in the document's report, the TicketBAI code and the header label of the
// tax QR. Each keeps the key and value it is given; callers set where and whether it is shown.
namespace gardenix.factucert.Negocio.Clases
{
    using brinoria.reports;

    public class HeaderLabelFilter : CustomFilterReport
    {
        public HeaderLabelFilter(string tcKey, string tcValue)
        {
            this._Key = tcKey;
            this._Value = tcValue;
        }
    }

    public class CodigoTBAIFilter : CustomFilterReport
    {
        public CodigoTBAIFilter(string tcKey, string tcValue)
        {
            this._Key = tcKey;
            this._Value = tcValue;
        }
    }
}
