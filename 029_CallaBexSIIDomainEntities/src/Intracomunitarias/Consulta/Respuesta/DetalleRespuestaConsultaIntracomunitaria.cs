/*
 * Holds one detail entry of an intra-community query reply: the counterparty and the operation
 * details. Each is stored in its own object container with a flag that a read sets and a null
 * assignment clears. The operation detail reuses the registration-side DetalleIntracomunitaria
 * type, so this reply entry carries the same fields that type defines.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta.Respuesta
{
    using COM;

    using Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;

    public class DetalleRespuestaConsultaIntracomunitaria : IDetalleRespuestaConsultaIntracomunitaria
    {
        /// <summary>
        /// Both containers are created with the instance and never replaced, so only their Instance
        /// values change.
        /// </summary>
        private readonly ObjectContainer<Interfaces.Entities.IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new ObjectContainer<Interfaces.Entities.IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        private readonly ObjectContainer<Interfaces.Entities.Intracomunitarias.Alta.IDetalleIntracomunitaria, Entities.Intracomunitarias.Alta.DetalleIntracomunitaria> _operacionIntracomunitariaField = new ObjectContainer<Interfaces.Entities.Intracomunitarias.Alta.IDetalleIntracomunitaria, Entities.Intracomunitarias.Alta.DetalleIntracomunitaria>();

        public bool ContraparteInstantiated { get; set; }
        public Interfaces.Entities.IPersonaFisicaJuridica Contraparte
        {
            get {
                // The flag goes true on every read, regardless of whether Instance is null.
                ContraparteInstantiated = true;
                return this._contraparteField.Instance;
            }
            set
            {
                this._contraparteField.Instance = value;
                if (this._contraparteField.Instance == null) ContraparteInstantiated = false;
            }
        }
        /// <summary>
        /// Tracks reads of OperacionIntracomunitarias independently of ContraparteInstantiated.
        /// </summary>
        public bool OperacionIntracomunitariasInstantiated { get; set; }
        public Interfaces.Entities.Intracomunitarias.Alta.IDetalleIntracomunitaria OperacionIntracomunitarias
        {
            get {
                OperacionIntracomunitariasInstantiated = true;
                return this._operacionIntracomunitariaField.Instance;
            }
            set
            {
                this._operacionIntracomunitariaField.Instance = value;
                // Only a null result after assignment resets the flag; a non-null value keeps its
                // prior state.
                if (this._operacionIntracomunitariaField.Instance == null) OperacionIntracomunitariasInstantiated = false;
            }
        }
    }
}
