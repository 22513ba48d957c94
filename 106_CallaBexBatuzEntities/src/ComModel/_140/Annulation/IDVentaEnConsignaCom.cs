/*
 * COM-visible wrapper around one IdRegistroDeclarado reference. Dispose nulls it without calling
 * its Dispose, so repeated calls do nothing.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("11D99E40-1769-4252-BCBB-3EACF96FAE01"), ProgId("CallaBex_Batuz_140_Annulation.IDVentaEnConsignaCom"), ComSourceInterfaces(typeof(IIDVentaEnConsignaCom)), ComVisible(true)]
    public class IDVentaEnConsignaCom : IIDVentaEnConsignaCom
    {
        /// <summary>
        /// This is the only field; AnulacionVentaEnConsignaCom takes an object of this interface
        /// type as its IDVentaEnConsigna.
        /// </summary>
        public IIDRegistroDeclaradoCom IdRegistroDeclarado { get; set; }

        public void Dispose()
        {
            if (this.IdRegistroDeclarado != null)
            {
                this.IdRegistroDeclarado = null;
            }
        }
    }
}
