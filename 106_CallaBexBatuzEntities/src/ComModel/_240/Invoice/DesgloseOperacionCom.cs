/*
 * Holds the two breakdowns of an operation, one for service provision and one for deliveries.
 * Dispose only clears both references.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("35D7DC56-E0D4-40C8-8CBE-6C01F7E73D38")]
    [ProgId("CallaBex_Batuz_240_Invoice.DesgloseOperacionCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDesgloseOperacionCom))]
    public class DesgloseOperacionCom : IDesgloseOperacionCom
    {
        public IDesgloseFacturaCom PrestacionServicios { get; set; }

        public IDesgloseFacturaCom Entrega { get; set; }

        /// <summary>
        /// The two breakdowns are not disposed here, so anything they hold stays alive until it is
        /// disposed elsewhere. Errors are swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.PrestacionServicios != null)
                {
                    this.PrestacionServicios = null;
                }

                if (this.Entrega != null)
                {
                    this.Entrega = null;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
