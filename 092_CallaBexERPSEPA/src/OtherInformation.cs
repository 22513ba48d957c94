/*
 * Holds the "other" identification data that is exposed to COM and serialized to XML. Text fields
 * are stored after Common.EncodeString and read back through Common.DecodeString, and the setters
 * ignore null or empty input. When Calculate is on, Identification can be produced from
 * IdentificationObject through GenericValues instead of being assigned directly.
 * IsnullOtherInformation checks whether any field holds data.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.ERP.SEPA {

    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("b63e96ff-4eec-49b1-b183-a07002ddc0c1")]
    [ComSourceInterfaces(typeof(IOtherInformation))]
    [ProgId("CallaBex_ERP_SEPA.OtherInformation")]
    [ComVisible(true)]
    public class OtherInformation : IOtherInformation {

        private bool _Calculate;
        private string _Identification;
        private IIdentification _IdentificationObject;
        private string _Code;
        private string _Owner;
        private string _Issuer;


        public OtherInformation() { }


        /// <summary>
        /// Sets whether Identification is derived from IdentificationObject when no value has been
        /// assigned.
        /// </summary>
        public OtherInformation(bool _Calculate) {
            this._Calculate = _Calculate;
        }


        /// <summary>
        /// Campo obligatoria según el código de otro (sí o no).
        /// </summary>
        public string Identification {
            get {
                // Generation happens only while the stored value is null or empty. With Calculate
                // on and IdentificationObject present, IsTransfer chooses between
                // GenerateIdentificationTransfer and GenerateIdentification, and the result is
                // kept in the backing field so later reads skip generation. With Calculate on but
                // no object, it returns string.Empty without storing anything. With Calculate off,
                // it returns the stored null or empty value.
                if (string.IsNullOrEmpty(_Identification)) {
                    if (_Calculate) {
                        if (_IdentificationObject != null) {
                            if (_IdentificationObject.IsTransfer)
                                _Identification = GenericValues.GenerateIdentificationTransfer(_IdentificationObject);
                            else
                                _Identification = GenericValues.GenerateIdentification(_IdentificationObject);
                        } else {
                            return string.Empty;
                        }
                    }
                    return _Identification;
                } else {
                    return Common.DecodeString(_Identification);
                }
            }
            set {
                if (!string.IsNullOrEmpty(value))
                    _Identification = Common.EncodeString(value);
            }
        }


        /// <summary>
        /// Objeto que almacena los campos del elemento identificación.
        /// </summary>
        [XmlIgnore]
        public IIdentification IdentificationObject {
            get { return _IdentificationObject; }
            set { _IdentificationObject = value; }
        }


        /// <summary>
        /// Objeto serializable
        /// </summary>
        public Identification IdentificationObjectSerializable {
            // XmlSerializer cannot handle the interface-typed IdentificationObject, which is
            // marked XmlIgnore, so this property exposes it as the concrete Identification. An
            // object of any other IIdentification type makes the explicit cast throw
            // InvalidCastException.
            get { return (Identification)IdentificationObject; }
            set { IdentificationObject = value; }
        }


        /// <summary>
        /// Campo Otro, clave de remesa
        /// </summary>
        public string Code {
            get {
                return string.IsNullOrEmpty(_Code) ? _Code : Common.DecodeString(_Code);
            }
            set {
                if (!string.IsNullOrEmpty(value))
                    _Code = Common.EncodeString(value);
            }
        }


        /// <summary>
        /// Campo Otro, Propietario.
        /// </summary>
        public string Owner {
            get {
                return string.IsNullOrEmpty(_Owner) ? _Owner : Common.DecodeString(_Owner);
            }
            set {
                if (!string.IsNullOrEmpty(value))
                    _Owner = Common.EncodeString(value);
            }
        }


        /// <summary>
        /// Campo Otro, proveedor.
        /// </summary>
        public string Issuer {
            get {
                return string.IsNullOrEmpty(_Issuer) ? _Issuer : Common.DecodeString(_Issuer);
            }
            set {
                if (!string.IsNullOrEmpty(value))
                    _Issuer = Common.EncodeString(value);
            }
        }


        /// <summary>
        /// Comprueba si hay algún dato cargado en OtherInformation.
        /// </summary>
        public bool IsnullOtherInformation() {
            // Calculate is not considered here. Because the Identification getter may store a
            // generated value, reading Identification can change this result from true to false.
            if ((_Identification == null) && (_Code == null) && (_Owner == null) && (_Issuer == null) && (_IdentificationObject == null))
                return true;
            else
                return false;
        }


        /// <summary>
        /// Indica si se calcula o no el valor de Identification
        /// </summary>
        public bool Calculate {
            get { return _Calculate; }
            set { _Calculate = value; }
        }
    }
}
