/*
 * Holds Epigrafe, FechaPago and an OperacionOriginal reference for COM clients; Dispose nulls only
 * OperacionOriginal, without disposing it.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("7BCD7ED4-583D-41C9-921C-B984C81020BF"), ProgId("CallaBex_Batuz_140_Annulation.IDCriterioCajaPagoPFCom"), ComSourceInterfaces(typeof(IIDCriterioCajaPagoPFCom)), ComVisible(true)]
    public class IDCriterioCajaPagoPFCom : IIDCriterioCajaPagoPFCom
    {
        public string Epigrafe { get; set; }

        /// <summary>
        /// Typed as IIDOperacionOriginalPagoCom, whose implementation stores either a ConFactura or
        /// a SinFactura value in one shared field.
        /// </summary>
        public IIDOperacionOriginalPagoCom OperacionOriginal { get; set; }

        public string FechaPago { get; set; }

        public void Dispose()
        {
            if (this.OperacionOriginal != null)
            {
                this.OperacionOriginal = null;
            }
        }
    }
}
