/*
 * Invoice issuer identity: a name plus an identifier held in a single object-typed Item, alongside
 * separate IDOtro and NIF members.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIDEmisorFactura
    {
        #region Properties
        string NombreRazon { get; set; }
        /// <summary>
        /// Under XmlSerializer's choice mapping, the element name follows the runtime type of Item:
        /// an IIDOtro is written as IDOtro and a string as NIF.
        /// </summary>
        [ComVisible(false)]
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IIDOtro))]
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        object Item { get; set; }

        [ComVisible(false)]
        bool IDOtroInstantiated { get; set; }
        IIDOtro IDOtro { get; set; }

        [ComVisible(false)]
        bool NIFInstantiated { get; set; }
        string NIF { get; set; }
        #endregion
    }
}
