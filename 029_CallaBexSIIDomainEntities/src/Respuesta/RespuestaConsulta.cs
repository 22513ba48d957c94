/*
 * Query response built on ConsultaInformacion that adds a per-period result, a pagination
 * indicator and a query result value. The period part is an ObjectContainer of
 * IRespuestaConsultaPeriodoImpositivo paired with a PeriodoImpositivoInstantiated flag, which goes
 * true on any read and false only when null is stored. The other two values are plain fields,
 * stored and returned unchanged.
 */
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities.Consulta;

namespace CallaBex.SII.Domain.Entities.Respuesta
{
    public class RespuestaConsulta : Consulta.ConsultaInformacion, IRespuestaConsulta
    {

        private ObjectContainer<IRespuestaConsultaPeriodoImpositivo, RespuestaConsultaPeriodoImpositivo> _periodoImpositivoField = new ObjectContainer<IRespuestaConsultaPeriodoImpositivo, RespuestaConsultaPeriodoImpositivo>();

        private IndicadorPaginacionType _indicadorPaginacionField;

        private ResultadoConsultaType _resultadoConsultaField;

        /// <summary>
        /// Raised only by reading PeriodoImpositivo, never by assigning a non-null period.
        /// </summary>
        public bool PeriodoImpositivoInstantiated
        {
            get;
            set;
        }
        
        public IRespuestaConsultaPeriodoImpositivo PeriodoImpositivo
        {
            get
            {
                PeriodoImpositivoInstantiated = true;
                return _periodoImpositivoField.Instance;
            }
            set
            {
                _periodoImpositivoField.Instance = value;
                if (_periodoImpositivoField.Instance == null)
                    PeriodoImpositivoInstantiated = false;
            }
        }

        /// <summary>
        /// Stored and returned unchanged; nothing in this class reacts to its value.
        /// </summary>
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

        /// <summary>
        /// Stored and returned as given; this class never derives it from the other members.
        /// </summary>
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
