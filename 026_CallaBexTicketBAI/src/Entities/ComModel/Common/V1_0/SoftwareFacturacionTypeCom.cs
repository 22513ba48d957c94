/*
 * Describes the invoicing software for COM clients: its licence, developer entity, name and
 * version. Both fingerprint classes hold it as Software and dispose it. Here that disposes the
 * developer entity and clears the reference.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Common.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("16689AF6-8C5B-44EF-B3BF-7EB62694EE31")]
    [ProgId("CallaBex_TicketBAI_Common_V1_0.SoftwareFacturacionTypeCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISoftwareFacturacionTypeCom_V1_0))]
    public class SoftwareFacturacionTypeCom : ISoftwareFacturacionTypeCom_V1_0
    {
        #region "Propiedades"

        public string LicenciaTBAI { get; set; }

        public IEntidadDesarrolladoraTypeCom_V1_0 EntidadDesarrolladora { get; set; }

        public string Nombre { get; set; }

        public string Version { get; set; }

        #endregion

        #region "Métodos"

        public void Dispose()
        {
            // If the nested Dispose throws, the error is swallowed and EntidadDesarrolladora keeps
            // its value. The string fields are never cleared.
            try
            {
                if (this.EntidadDesarrolladora != null)
                {
                    this.EntidadDesarrolladora.Dispose();
                    this.EntidadDesarrolladora = null;
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
