/*
 * Describes one good being removed. It holds the good's reference, the date, a reason enum with a
 * free-text description, and the identifier of the supporting invoice. It also holds nested
 * objects for the gain or loss (Renta) and for VAT (IVA).
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
    using System;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("59FDEF82-0128-441E-9115-83DB4241A921")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.BienBajaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IBienBajaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class BienBajaCom : IBienBajaCom
    {
        #region Public Methods
            public string ReferenciaBien { get; set; }
            public string FechaOperacion { get; set; }
            public MotivoBajaBienEnum Motivo { get; set; }
            public string DescripcionMotivoBaja { get; set; }
            public string IdentiFacturaJustificante { get; set; }
            public IGananciaOPerdidaCom Renta { get; set; }
            public IIVABienBajaCom IVA { get; set; }
            
            /// <summary>
            /// Releases the two nested references without disposing them. Bienes_BajaCom calls this
            /// for every item it holds when it is disposed.
            /// </summary>
            public void Dispose()
            {
                if (this.Renta != null)
                    this.Renta = null;
                if (this.IVA != null)
                    this.IVA = null;
            }
        #endregion
    }
}
