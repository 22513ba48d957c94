/*
 * Holds one key for a received invoice, an enum value giving the VAT regime or the tax-relevant
 * operation.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("F02FA176-A4C7-400D-AFB8-8E4545A2239D")]
    [ProgId("CallaBex_Batuz_240_Invoice.IDClaveFacturaRecibidaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IIDClaveFacturaRecibidaCom))]
    public class IDClaveFacturaRecibidaCom : IIDClaveFacturaRecibidaCom
    {
        public OperacionTrascendenciaTributariaFacturaRecibidaEnum ClaveRegimenIvaOpTrascendencia { get; set; }
    }
}
