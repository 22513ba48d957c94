/*
 * A COM-visible holder for one IDCobro reference. Dispose only sets that reference to null and
 * never calls Dispose on the referenced object, so the child keeps whatever state it had, and a
 * second Dispose call does nothing.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("AA8BAAC2-FEBD-4D6F-82A7-325416E0104E"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionCriterioCajaCobroPFCom"), ComSourceInterfaces(typeof(IAnulacionCriterioCajaCobroPFCom)), ComVisible(true)]
    public class AnulacionCriterioCajaCobroPFCom : IAnulacionCriterioCajaCobroPFCom
    {
        public IIDCriterioCajaCobroPFCom IDCobro { get; set; }

        public void Dispose()
        {
            if (this.IDCobro != null)
            {
                this.IDCobro = null;
            }
        }
    }
}
