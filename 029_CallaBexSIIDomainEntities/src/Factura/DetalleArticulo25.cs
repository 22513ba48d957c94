/*
 * Groups a contained IDDocumentoArt25 list with two enum-typed values. The list goes through an
 * ObjectContainer with a usage flag that a read sets and a null assignment clears. The two enum
 * properties are plain field accessors.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura
{
    public class DetalleArticulo25 : IDetalleArticulo25
    {
        #region IIDDocumentoArt25List IDDocumentoArt25 Element

        #region Container Instantiation
        private readonly ObjectContainer<IIDDocumentoArt25List, IDDocumentoArt25List> _iDDocumentoArt25ListField = new ObjectContainer<IIDDocumentoArt25List, IDDocumentoArt25List>();
        public bool IDDocumentoArt25Instantiated { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement("IDDocumentoArt25")]
        public IIDDocumentoArt25List IDDocumentoArt25
        {
            // The XmlElement attribute above fixes the element name as IDDocumentoArt25, whatever
            // the property is called. Every read sets IDDocumentoArt25Instantiated before the
            // instance is returned, even a read that only inspects the value.
            get
            {
                IDDocumentoArt25Instantiated = true;
                return _iDDocumentoArt25ListField.Instance;
            }
            set
            {
                _iDDocumentoArt25ListField.Instance = value;
                // Only a null result clears the flag; a non-null list keeps the flag's earlier
                // value.
                if (_iDDocumentoArt25ListField.Instance == null)
                    IDDocumentoArt25Instantiated = false;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// An enum field starts at the enum's zero value rather than null, so an unset value cannot
        /// be told apart from one explicitly set to that member.
        /// </summary>
        private PagoAnticipadoArt25Type _pagoAnticipadoArt25Field;

        /// <remarks/>
        public PagoAnticipadoArt25Type PagoAnticipadoArt25
        {
            get
            {
                return this._pagoAnticipadoArt25Field;
            }
            set
            {
                this._pagoAnticipadoArt25Field = value;
            }
        }

        /// <summary>
        /// The same zero-value default applies here.
        /// </summary>
        private TipoBienArt25Type _tipoBienArt25Field;

        /// <remarks/>
        public TipoBienArt25Type TipoBienArt25
        {
            get
            {
                return this._tipoBienArt25Field;
            }
            set
            {
                this._tipoBienArt25Field = value;
            }
        }

        SituacionInmuebleType _situacionInmuebleField;
    }
}
