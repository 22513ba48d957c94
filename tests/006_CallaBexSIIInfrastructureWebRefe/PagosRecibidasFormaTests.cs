using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.Bizkaia.Mappers.PagosRecibidas;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Pagos = CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.pagosrecibidas;

namespace Tests.CallaBexSIIInfrastructureWebReferencesBizkaia
{
    public class PagosRecibidasFormaTests
    {
        private const string Documentos = "http://www.bizkaia.eus/ogasuna/sii/documentos/";

        [Fact]
        public void PagosRecibidas_WritesEachPaymentAsAPagoOfBizkaiasSuministroInformacion()
        {
            var pagos = new AltaPagosRecibidas();
            pagos.Cabecera.IDVersionSii = VersionSiiType.Item10;
            pagos.Cabecera.Titular.NIF = "B95000000";
            var pago = new PagoRecibida();
            pago.IdFactura.IDEmisorFactura.NombreRazon = "PROVEEDOR SA";
            pago.IdFactura.IDEmisorFactura.NIF = "A48000000";
            pago.IdFactura.NumSerieFacturaEmisor = "F-17/0001";
            pago.IdFactura.FechaExpedicionFacturaEmisor = "15-03-2017";
            pago.Pagos.Add(new DatosPagoCobro { Fecha = "20-03-2017", Importe = "100.00", Medio = MedioPagoType.Item01, Cuenta_O_Medio = "ES00" });
            pagos.RegistroPagos.Add(pago);

            Pagos.SuministroLRPagosRecibidas suministro = new PagosRecibidasAltaMapper(new BizkaiaTestConfig()).MapDomainToInfra(pagos);

            var writer = new StringWriter();
            new XmlSerializer(suministro.GetType()).Serialize(writer, suministro);
            XElement registro = XElement.Parse(writer.ToString()).Elements().Single(e => e.Name.LocalName == "RegistroLRPagos");
            XElement lista = registro.Elements().Single(e => e.Name.LocalName == "Pagos");
            Assert.Equal(XName.Get("Pagos", Documentos + "SuministroLR.xsd"), lista.Name);
            XElement elemento = Assert.Single(lista.Elements());
            Assert.Equal(XName.Get("Pago", Documentos + "SuministroInformacion.xsd"), elemento.Name);
            Assert.Equal("100.00", elemento.Elements().Single(e => e.Name.LocalName == "Importe").Value);
        }
    }
}
