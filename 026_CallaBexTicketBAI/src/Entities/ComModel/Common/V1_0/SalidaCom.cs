/*
 * Gathers the output fields of a response for COM clients: the identifier, the reception date, the
 * state, two descriptions, the validation results and the CSV. TicketBaiResponseCom exposes it as
 * Salida.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Common.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("D6517715-7314-4603-A061-0DC8C3461476")]
    [ProgId("CallaBex_TicketBAI_Common_V1_0.SalidaCom")]
    [ClassInterface(ClassInterfaceType.None)]    
    [ComSourceInterfaces(typeof(ISalidaCom))]
    public class SalidaCom : ISalidaCom
    {
        #region "Propiedades"

        public string IdentificadorTBAI { get; set; }

        /// <summary>
        /// The reception date is kept as text and is not parsed.
        /// </summary>
        public string FechaRecepcion { get; set; }

        public string Estado { get; set; }

        public string Descripcion { get; set; }

        public string Azalpena { get; set; }

        /// <summary>
        /// This array may be null or empty; nothing here allocates it.
        /// </summary>
        public IResultadosValidacionCom[] ResultadosValidacion { get; set; }

        public string CSV { get; set; }

        #endregion
    }
}
