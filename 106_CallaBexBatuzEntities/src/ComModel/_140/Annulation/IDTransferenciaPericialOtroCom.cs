/*
 * Groups an EmisorFactura reference with SerieFactura, NumFactura and two date strings for COM
 * clients; Dispose releases only EmisorFactura by nulling it.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("67A8D9A9-1F7D-4F40-8290-C9B733ED4E96"), ProgId("CallaBex_Batuz_140_Annulation.IDTransferenciaPericialOtroCom"), ComSourceInterfaces(typeof(IIDTransferenciaPericialOtroCom)), ComVisible(true)]
    public class IDTransferenciaPericialOtroCom : IIDTransferenciaPericialOtroCom
    {
        /// <summary>
        /// Typed as INIFNIFIVACom, whose implementation holds either a plain string or an
        /// INIFIVATypeCom in one Item slot.
        /// </summary>
        public INIFNIFIVACom EmisorFactura { get; set; }

        public string SerieFactura { get; set; }

        public string NumFactura { get; set; }

        /// <summary>
        /// Both date fields are plain strings, and nothing here checks their format.
        /// </summary>
        public string FechaExpedicionFactura { get; set; }

        public string FechaOperacion { get; set; }

        public void Dispose()
        {
            if (this.EmisorFactura != null)
            {
                this.EmisorFactura = null;
            }
        }
    }
}
