/*
 * Adds a list of InmuebleAdicional records to the submission data inherited from
 * Suministro.SuministroInformacion. The list sits in an ObjectContainer.
 * RegistroInmueblesAdicionalesInstantiated is set by any read and cleared when an assignment
 * leaves the container null.
 */
using CallaBex.SII.Domain.Entities.COM;

using CallaBex.SII.Domain.Entities.Factura;

using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;

namespace CallaBex.SII.Domain.Entities.InmueblesAdicionales.Alta
{
    public class AltaInmueblesAdicionales : Suministro.SuministroInformacion, IAltaInmueblesAdicionales
    {
        #region IInmuebleAdicionalList RegistroInmueblesAdicionales Element

        #region Container Instantiation
        private readonly ObjectContainer<IInmuebleAdicionalList, InmuebleAdicionalList> _listInmuebleAdicionalField = new ObjectContainer<IInmuebleAdicionalList, InmuebleAdicionalList>();
        public bool RegistroInmueblesAdicionalesInstantiated { get; set; }
        /// <summary>
        /// The XML element is named RegistroLRInmueblesAdicionales, not after the property.
        /// Renaming the property therefore leaves the serialized name unchanged, and code must not
        /// assume the two names match.
        /// </summary>
        [System.Xml.Serialization.XmlElement("RegistroLRInmueblesAdicionales")]
        public IInmuebleAdicionalList RegistroInmueblesAdicionales
        {
            get
            {
                RegistroInmueblesAdicionalesInstantiated = true;
                return _listInmuebleAdicionalField.Instance;
            }
            set
            {
                _listInmuebleAdicionalField.Instance = value;
                if (_listInmuebleAdicionalField.Instance == null)
                    RegistroInmueblesAdicionalesInstantiated = false;
            }
        }
        #endregion
       #endregion
    }
}
