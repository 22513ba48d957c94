/*
 * Holds three text fields and one nested IEntidadSucedidaCom for a COM caller. Dispose only drops
 * the nested reference, and the text fields keep their values afterwards.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
	using System;
	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("F11CEAF5-B394-4C04-95D4-1B627B44DAFD")]
    [ProgId("CallaBex_Batuz_240_Invoice.OtraInformacionTrascendenciaTributariaOpIntraCom")]
    [ComSourceInterfaces(typeof(IOtraInformacionTrascendenciaTributariaOpIntraCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OtraInformacionTrascendenciaTributariaOpIntraCom : IOtraInformacionTrascendenciaTributariaOpIntraCom
    {

		public string NIFRepresentanteDeclarado { get; set; }

		public string NumRegistroAcuerdoFacturacion { get; set; }

		public string ReferenciaExterna { get; set; }

		public IEntidadSucedidaCom EntidadSucedida { get; set; }
        /// <summary>
        /// The nested object's own Dispose is not called, so anything it holds stays as it was.
        /// </summary>
        public void Dispose()
        {
            if (EntidadSucedida != null)
            {
                EntidadSucedida = null;
            }
        }
    }
}
