/*
 * COM-visible record pairing CodigoPais and IDType with an ID string, with no Dispose.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("E5611ABF-D4C0-4158-A511-EF4543A6A8A4"), ProgId("CallaBex_Batuz_140_Annulation.NIFIVATypeCom"), ComSourceInterfaces(typeof(INIFIVATypeCom)), ComVisible(true)]
    public class NIFIVATypeCom : INIFIVATypeCom
    {
        public CountryMiembroEnum CodigoPais { get; set; }

        /// <summary>
        /// Following the XmlSerializer convention, CodigoPais is emitted only while this is true,
        /// since the enum itself cannot be null.
        /// </summary>
        public bool CodigoPaisSpecified { get; set; }

        public NIF_IVAEnum IDType { get; set; }

        public string ID { get; set; }
    }
}
