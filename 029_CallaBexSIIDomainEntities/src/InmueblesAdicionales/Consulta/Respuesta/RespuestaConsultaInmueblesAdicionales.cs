/*
 * Query response for InmueblesAdicionales. It holds the queried IDFactura identifier, a
 * ResultadoConsulta value and a list of returned entries, and it builds on ConsultaInformacion
 * rather than on the Respuesta base. The identifier and the list each sit in an ObjectContainer
 * with a flag that a read sets and a null assignment clears. ResultadoConsulta is a plain enum
 * field.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;
using CallaBex.SII.Domain.Entities.Consulta;

namespace CallaBex.SII.Domain.Entities.InmueblesAdicionales.Consulta.Respuesta
{
    public class RespuestaConsultaInmueblesAdicionales : ConsultaInformacion, IRespuestaConsultaInmueblesAdicionales
    {
        #region IIDFactura IDFactura Element

        #region Container Instantiation
        private readonly ObjectContainer<IIDFactura, IDFactura> _iDFacturaField = new ObjectContainer<IIDFactura, IDFactura>();
        public bool IDFacturaInstantiated { get; set; }

        public IIDFactura IDFactura
        {
            get
            {
                IDFacturaInstantiated = true;
                return _iDFacturaField.Instance;
            }
            set
            {
                _iDFacturaField.Instance = value;
                if (_iDFacturaField.Instance == null)
                    IDFacturaInstantiated = false;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Enum-typed, so it begins at the enum's zero value, not null, and an unset result cannot
        /// be told apart from one set to that member.
        /// </summary>
        private ResultadoConsultaType _resultadoConsultaField;

        /// <remarks/>
        public ResultadoConsultaType ResultadoConsulta
        {
            get
            {
                return this._resultadoConsultaField;
            }
            set
            {
                this._resultadoConsultaField = value;
            }
        }

        #region IRespuestaConsultaInmuebleAdicionalList RegistroRespuestaConsultaInmuebleAdicionales Element

        #region Container Instantiation
        private readonly ObjectContainer<IRespuestaConsultaInmuebleAdicionalList, RespuestaConsultaInmuebleAdicionalList> _registroRespuestaConsultaInmueblesAdicionalesField = new ObjectContainer<IRespuestaConsultaInmuebleAdicionalList, RespuestaConsultaInmuebleAdicionalList>();
        public bool RegistroRespuestaConsultaInmuebleAdicionalesInstantiated { get; set; }
        /// <summary>
        /// The element is named RegistroRespuestaConsultaInmueblesAdicionales, while the property
        /// ends in InmuebleAdicionales. The attribute decides the XML name, so keep it intact when
        /// renaming either.
        /// </summary>
        [XmlElement("RegistroRespuestaConsultaInmueblesAdicionales")]
        public IRespuestaConsultaInmuebleAdicionalList RegistroRespuestaConsultaInmuebleAdicionales
        {
            get
            {
                RegistroRespuestaConsultaInmuebleAdicionalesInstantiated = true;
                return _registroRespuestaConsultaInmueblesAdicionalesField.Instance;
            }
            set
            {
                // A non-null list leaves the flag unchanged. A new response reports false until
                // the list is read, and true after that, even if the list is empty.
                _registroRespuestaConsultaInmueblesAdicionalesField.Instance = value;
                if (_registroRespuestaConsultaInmueblesAdicionalesField.Instance == null)
                    RegistroRespuestaConsultaInmuebleAdicionalesInstantiated = false;
            }
        }
        #endregion
        #endregion

    }
}
