/*
 * Holds the PrestacionServicios and Entrega parts as COM-visible properties; either may be null.
 */
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    [ComVisible(true)]
    [Guid("D61410F7-784B-4736-AC2F-7B1B94FB957D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDesgloseTipoOperacionTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.DesgloseTipoOperacionTypeCom")]
    public class DesgloseTipoOperacionTypeCom : IDesgloseTipoOperacionTypeCom_V1_0
    {
        public IPrestacionServiciosCom_V1_0 PrestacionServicios { get; set; }
        
        public IEntregaCom_V1_0 Entrega { get; set; }

        /// <summary>
        /// Disposes each non-null part through its interface, then clears the property. If the
        /// first Dispose throws, the catch ends the method and Entrega is left untouched.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.PrestacionServicios != null)
                {
                    this.PrestacionServicios.Dispose();
                    this.PrestacionServicios = null;
                }
                if (this.Entrega != null)
                {
                    this.Entrega.Dispose();
                    this.Entrega = null;
                }
            }
            catch (Exception ex)
            { }
        }

    }
}
