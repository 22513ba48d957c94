/*
 * Holds one IDPago reference for COM clients, which reach it only through its implemented
 * interface.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("0F3A99CE-7075-4FB8-840B-95CFFC08F048"), ProgId("CallaBex_Batuz_140_Annulation.AnulacionCriterioCajaPagoPFCom"), ComSourceInterfaces(typeof(IAnulacionCriterioCajaPagoPFCom)), ComVisible(true)]
    public class AnulacionCriterioCajaPagoPFCom : IAnulacionCriterioCajaPagoPFCom
    {
        public IIDCriterioCajaPagoPFCom IDPago { get; set; }

        public void Dispose()
        {
            // Dispose drops the IDPago reference without disposing it, and the null check makes
            // repeated calls harmless.
            if (this.IDPago != null)
            {
                this.IDPago = null;
            }
        }
    }
}
