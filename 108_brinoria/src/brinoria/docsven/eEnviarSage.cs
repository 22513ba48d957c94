// Written from its callers (obveVanPRESUP.ControlesYTraspasoDocumento.cs): the "send the invoice to the business network"
// choice of frmTraspasoFactura (_EnviarFacturaSageNetwork, the index of ewcmbEnvioSageConnect).
// Index 2 is "don't send": obveVanPED.ControlesYTraspasoDocumento.cs and frmTraspasoFactura.FacturaElectronicaYAceptar.cs use 2 for it, and a value
// below it means the invoice is sent.
namespace brinoria.docsven
{
    public enum eEnviarSage
    {
        No = 2
    }
}
