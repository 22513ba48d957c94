/*
 * A COM-visible identifier record made of Epigrafe, OperacionOriginal and FechaCobro. Dispose
 * drops only the OperacionOriginal reference and leaves the two strings as they are.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("59000663-CA35-4980-AC6C-B6B49A64BB46"), ProgId("CallaBex_Batuz_140_Annulation.IDCriterioCajaCobroPFCom"), ComSourceInterfaces(typeof(IIDCriterioCajaCobroPFCom)), ComVisible(true)]
    public class IDCriterioCajaCobroPFCom : IIDCriterioCajaCobroPFCom
    {
        public string Epigrafe { get; set; }

        public IOperacionOriginalCobroCom OperacionOriginal { get; set; }

        /// <summary>
        /// Kept as a plain string; this class applies no date format or check to it.
        /// </summary>
        public string FechaCobro { get; set; }

        public void Dispose()
        {
            if (this.OperacionOriginal != null)
            {
                this.OperacionOriginal = null;
            }
        }
    }
}
