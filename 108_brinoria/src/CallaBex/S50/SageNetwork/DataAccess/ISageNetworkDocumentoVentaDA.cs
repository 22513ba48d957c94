/*
 * Declares data access that builds a SageNetworkDocumentoVentaDTO either from four identifying
 * strings or from an untyped document object. It also has a Boolean check keyed by empresa, numero
 * and erpKey.
 */
using CallaBex.S50.SageNetwork.Negocio;
namespace CallaBex.S50.SageNetwork.DataAccess
{
    public interface ISageNetworkDocumentoVentaDA
    {
        brinoria.docsven.eTipoDocumento _TipoDocumento { get; set; }

        SageNetworkDocumentoVentaDTO GetDtoObject(string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey);

        SageNetworkDocumentoVentaDTO GetDtoObject(object toDocumento);

        bool FacturaEnviada(string empresa, string numero, string erpKey);
    }
}
