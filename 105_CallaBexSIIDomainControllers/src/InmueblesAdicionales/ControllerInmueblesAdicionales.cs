/*
 * Handles additional-property (inmuebles adicionales) records through the injected
 * IInmueblesAdicionalesRepository. Alta and Consulta each forward their request and return the
 * response unchanged. There is no Baja operation, and the class holds no state beyond the
 * repository reference.
 */
namespace CallaBex.SII.Domain.Controllers.InmueblesAdicionales {
    using Interfaces.Controllers;
    using Interfaces.Entities.InmueblesAdicionales.Alta;
    using Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta;
    using Interfaces.Entities.InmueblesAdicionales.Consulta;
    using Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerInmueblesAdicionales : IControllerInmueblesAdicionales {
        /// <summary>
        /// Holds the IInmueblesAdicionalesRepository given to the constructor, and both methods
        /// call through it. A null argument is not rejected and only fails on first use.
        /// </summary>
        private readonly IInmueblesAdicionalesRepository _pagosRecibidasRepository;

        public ControllerInmueblesAdicionales(IInmueblesAdicionalesRepository pagosRecibidasRepository) {
            _pagosRecibidasRepository = pagosRecibidasRepository;
        }

        public IRespuestaAltaInmueblesAdicionales Alta(IAltaInmueblesAdicionales altaInmueblesAdicionales) {
            return _pagosRecibidasRepository.AltaInmueblesAdicionales(altaInmueblesAdicionales);
        }

        /// <summary>
        /// The query is forwarded without inspection.
        /// </summary>
        public IRespuestaConsultaInmueblesAdicionales Consulta(IConsultaInmueblesAdicionales consultaCobros) {
            return _pagosRecibidasRepository.ConsultaInmueblesAdicionales(consultaCobros);
        }
    }
}
