/*
 * Adds three parts of one record to the shared RegistroSii data: an IIDFactura identifier, an
 * IPersonaFisicaJuridica Contraparte and an IDetalleIntracomunitaria for the operation. Each part
 * lives in its own ObjectContainer and has its own usage flag. Reading that property sets the
 * flag, and an assignment that leaves its container null clears it. The flags are independent of
 * one another, and nothing here checks that all three parts are present.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Domain.Entities.Factura;

namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Alta
{
    /// <summary>
    /// Corresponds to the LRAltaInt XML Schema complex type.
    /// </summary>

    public class Intracomunitaria : RegistroSii, IIntracomunitaria
    {
        #region IIDFactura IDFactura Element

        #region Container Instantiation
        private readonly ObjectContainer<IIDFactura, IDFactura> _iDFacturaField = new ObjectContainer<IIDFactura, IDFactura>();
        public bool IDFacturaInstantiated { get; set; }

        public IIDFactura IDFactura
        {
            // Worked trace: a fresh record has all three flags false; reading IDFactura and
            // Contraparte sets those two flags to true, while
            // OperacionIntracomunitariaInstantiated stays false until its own property is read.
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

        #region IPersonaFisicaJuridica Contraparte Element

        #region Container Instantiation
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();
        public bool ContraparteInstantiated { get; set; }

        public IPersonaFisicaJuridica Contraparte
        {
            get
            {
                ContraparteInstantiated = true;
                return _contraparteField.Instance;
            }
            set
            {
                // Only a null result clears ContraparteInstantiated; assigning a counterpart
                // object leaves the flag at its previous value.
                _contraparteField.Instance = value;
                if (_contraparteField.Instance == null)
                    ContraparteInstantiated = false;
            }
        }
        #endregion
        #endregion

        #region IDetalleIntracomunitaria OperacionIntracomunitaria Element

        #region Container Instantiation
        /// <summary>
        /// The operation details are a single IDetalleIntracomunitaria, not a list, so one record
        /// holds exactly one such object.
        /// </summary>
        private readonly ObjectContainer<IDetalleIntracomunitaria, DetalleIntracomunitaria> _operacionIntracomunitariaField = new ObjectContainer<IDetalleIntracomunitaria, DetalleIntracomunitaria>();
        public bool OperacionIntracomunitariaInstantiated { get; set; }

        public IDetalleIntracomunitaria OperacionIntracomunitaria
        {
            get
            {
                OperacionIntracomunitariaInstantiated = true;
                return _operacionIntracomunitariaField.Instance;
            }
            set
            {
                _operacionIntracomunitariaField.Instance = value;
                if (_operacionIntracomunitariaField.Instance == null)
                    OperacionIntracomunitariaInstantiated = false;
            }
        }
        #endregion
        #endregion
    }
}
