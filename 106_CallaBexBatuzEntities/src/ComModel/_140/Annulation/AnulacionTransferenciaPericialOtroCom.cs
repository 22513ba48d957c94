/*
 * COM-visible holder for one IDTransferenciaPericialOtro reference; Dispose nulls it without
 * disposing the child.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    /// <summary>
    /// With ClassInterfaceType.None, COM clients see members only through the implemented
    /// interface. Clients create the object by its fixed Guid or ProgId, so changing either breaks
    /// them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("0AF484A2-54A5-4E44-AB2D-4FB693E7CAD1"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionTransferenciaPericialOtroCom"), ComSourceInterfaces(typeof(IAnulacionTransferenciaPericialOtroCom)), ComVisible(true)]
    public class AnulacionTransferenciaPericialOtroCom : IAnulacionTransferenciaPericialOtroCom
    {
        public IIDTransferenciaPericialOtroCom IDTransferenciaPericialOtro { get; set; }

        public void Dispose()
        {
            if (this.IDTransferenciaPericialOtro != null)
            {
                this.IDTransferenciaPericialOtro = null;
            }
        }
    }
}
