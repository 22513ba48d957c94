/*
 * Carries SerieFactura, NumFactura, FechaExpedicionFactura, an EmisorFacturaRecibida reference and
 * Concepto. Dispose nulls only EmisorFacturaRecibida and leaves the rest set.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("01D3E0B5-3478-49FE-9997-4944D36F76D9"), ProgId("CallaBex_Batuz_140_Annulation.IDPagoConFacturaCom"), ComSourceInterfaces(typeof(IIDPagoConFacturaCom)), ComVisible(true)]
    public class IDPagoConFacturaCom : IIDPagoConFacturaCom
    {
        public string SerieFactura { get; set; }

        public string NumFactura { get; set; }

        public string FechaExpedicionFactura { get; set; }

        public IDocumentoCom EmisorFacturaRecibida { get; set; }

        public ConceptoEnum Concepto { get; set; }

        /// <summary>
        /// Under the XmlSerializer naming convention, Concepto is written only while this is true.
        /// Concepto is an enum and always has a value, so this flag alone marks it absent.
        /// </summary>
        public bool ConceptoSpecified { get; set; }

        public void Dispose()
        {
            if (this.EmisorFacturaRecibida != null)
            {
                this.EmisorFacturaRecibida = null;
            }
        }
    }
}
