/*
 * Extends SuministroInformacion with one list, RegistroBaja, typed as the generic
 * IFacturaList/FacturaList rather than the FacturaRecibidaList that AltaFacturasRecibidas uses.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.Suministro;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Baja
{
    public class BajaFacturasRecibidas : SuministroInformacion, IBajaFacturasRecibidas
    {
        #region Ordered members
        private readonly ObjectContainer<IFacturaList, FacturaList> _registroBajaField = new ObjectContainer<IFacturaList, FacturaList>();
        #endregion
        /// <remarks/>
        public bool RegistroBajaInstantiated { get; set; }
        /// <summary>
        /// XmlElement without a name keeps the property name RegistroBaja as the element name.
        /// </summary>
        [XmlElement()]
        public IFacturaList RegistroBaja
        {
            get
            {
                RegistroBajaInstantiated = true;
                return _registroBajaField.Instance;
            }
            set
            {
                _registroBajaField.Instance = value;
                // Only a null result clears the flag; a read sets it.
                if (_registroBajaField.Instance == null) RegistroBajaInstantiated = false;
            }
        }
    }
}
