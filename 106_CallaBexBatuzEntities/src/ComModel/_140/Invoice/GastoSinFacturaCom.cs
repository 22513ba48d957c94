/*
 * A COM-visible record of one expense without an invoice: the declared supplier counterparty, the
 * operation date as a string, and one expense line in Renta. It has no collections and no Dispose;
 * every member is a plain get/set property.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.GastoSinFacturaCom")]
    [Guid("B8024AA6-30BE-45E6-99B1-B91240127ED8")]
    [ComSourceInterfaces(typeof(IGastoSinFacturaCom))]
    [ComVisible(true)]
    public class GastoSinFacturaCom : IGastoSinFacturaCom
    {
        public IDocumentoPersonaCom ContraparteDeclaradaProveedora { get; set; }
        
        public string FechaOperacion { get; set; }
        
        public IRentaGastosLineaCom Renta { get; set; }
    }
}
