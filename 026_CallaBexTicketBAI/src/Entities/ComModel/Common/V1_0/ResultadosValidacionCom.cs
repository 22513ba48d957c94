/*
 * Carries one validation result as a code with two descriptions. SalidaCom.ResultadosValidacion
 * holds it for COM clients.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Common.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("D8A6CC7D-D87F-4048-B3F7-1DF5274A9DAD")]
    [ProgId("CallaBex_TicketBAI_Common_V1_0.ResultadosValidacionCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IResultadosValidacionCom))]
    public class ResultadosValidacionCom : IResultadosValidacionCom
    {
        #region "Propiedades"

        public string Codigo { get; set; }

        public string Descripcion { get; set; }

        /// <summary>
        /// Azalpena sits beside Descripcion as a second free-text field; both are plain, unchecked
        /// strings.
        /// </summary>
        public string Azalpena { get; set; }

        #endregion
    }
}
