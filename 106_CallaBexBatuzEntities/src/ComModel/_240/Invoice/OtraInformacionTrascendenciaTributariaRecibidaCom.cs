/*
 * Holds a registration date, two text references and one nested IEntidadSucedidaCom for a COM
 * caller. The date is text, so its format is whatever the caller assigns.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("3CCBBE20-6CCB-4AD8-B170-EE8047A04896")]
    [ProgId("CallaBex_Batuz_240_Invoice.OtraInformacionTrascendenciaTributariaRecibidaCom")]
    [ComSourceInterfaces(typeof(IOtraInformacionTrascendenciaTributariaRecibidaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OtraInformacionTrascendenciaTributariaRecibidaCom : IOtraInformacionTrascendenciaTributariaRecibidaCom
    {

		public string FechaRegistroContable { get; set; }

		public string NumRegistroAcuerdoFacturacion { get; set; }

		public string ReferenciaExterna { get; set; }

		public IEntidadSucedidaCom EntidadSucedida { get; set; }
        /// <summary>
        /// Drops the nested reference without disposing it. The try/catch discards any exception,
        /// and the text fields are left unchanged.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (EntidadSucedida != null)
                {
                    EntidadSucedida = null;
                }
            }
            catch (Exception ex)
            {
            }

        }
    }
}
