/*
 * Query response built on ConsultaInformacion that adds its own IDFactura container, a pagination
 * indicator and a query result. Unlike RespuestaConsulta it does not implement IRespuestaConsulta,
 * and its IDFactura replaces the inherited member of that name.
 */
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Consulta;

namespace CallaBex.SII.Domain.Entities.Respuesta
{
    public class RespuestaConsultaCobros : Consulta.ConsultaInformacion
    {

        private ObjectContainer<Interfaces.Entities.Factura.IIDFactura, Domain.Entities.Factura.IDFactura> _iDFacturaField = new ObjectContainer<Interfaces.Entities.Factura.IIDFactura, Domain.Entities.Factura.IDFactura>();

        private IndicadorPaginacionType _indicadorPaginacionField;

        private ResultadoConsultaType _resultadoConsultaField;

        public bool IDFacturaInstantiated
        {
            get;
            set;
        }

        /// <summary>
        /// The new modifier hides the inherited IDFactura: code that holds this object as a
        /// ConsultaInformacion reads the base member, not this container, so the two can hold
        /// different values.
        /// </summary>
        public new Interfaces.Entities.Factura.IIDFactura IDFactura
        {
            get
            {
                // Raised on every read, including reads made only to test for null.
                IDFacturaInstantiated = true;
                return _iDFacturaField.Instance;
            }
            set
            {
                _iDFacturaField.Instance = value;
                // Cleared only when the container reads back null after storing; a non-null value
                // leaves the flag as it was.
                if (_iDFacturaField.Instance == null)
                    IDFacturaInstantiated = false;
            }
        }

        public IndicadorPaginacionType IndicadorPaginacion
        {
            get
            {
                return this._indicadorPaginacionField;
            }
            set
            {
                this._indicadorPaginacionField = value;
            }
        }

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
    }
}
