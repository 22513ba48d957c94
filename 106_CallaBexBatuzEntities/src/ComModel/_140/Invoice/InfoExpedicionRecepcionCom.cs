/*
 * Holds dispatch and receipt data of an intra-community movement of goods for COM clients. Value,
 * quantity, dates and description are unparsed strings. The departure and arrival member states
 * are enums, each with a flag.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("75B7329E-BD2D-4933-9A5F-3F23E55C34C0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.InfoExpedicionRecepcionCom")]
    [ComSourceInterfaces(typeof(IInfoExpedicionRecepcionCom))]
    [ComVisible(true)]
    public class InfoExpedicionRecepcionCom : IInfoExpedicionRecepcionCom
    {
        public string ValorBienes { get; set; }

        public CountryMiembroEnum EmPartida { get; set; }

        /// <summary>
        /// An enum can't be null, so this flag records whether EmPartida carries a chosen value or
        /// just its default. The setters never change the flag, so callers set both.
        /// </summary>
        public bool EmPartidaSpecified { get; set; }

        public CountryMiembroEnum EmLlegada { get; set; }

        public bool EmLlegadaSpecified { get; set; }

        public string FechaExpedicion { get; set; }

        public string FechaLlegada { get; set; }

        public string Cantidad { get; set; }

        public string DescripBienes { get; set; }

        public string FechaSustitucion { get; set; }
    }
}
