/*
 * Single entry that extends OperacionTributaria with two values. ClaveOperacion is a plain
 * field-backed enum property. EntidadSucedida is an IPersonaFisicaJuridica held in an
 * ObjectContainer over PersonaFisicaJuridica, with a flag that tracks whether it has been read.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta
{
    public class OperacionesSeguro
        : OperacionTributaria,
        IOperacionesSeguro
    {
        /// <summary>
        /// No initializer, so this holds the enum's default until ClaveOperacion is set.
        /// </summary>
        private ClaveOperacionType _claveOperacionField;
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        public ClaveOperacionType ClaveOperacion
        {
            get { return _claveOperacionField; }
            set { _claveOperacionField = value; }
        }

        public bool EntidadSucedidaInstantiated { get; set; }

        public IPersonaFisicaJuridica EntidadSucedida
        {
            get
            {
                // Reading EntidadSucedida marks it as instantiated, even when the caller only
                // inspects it.
                EntidadSucedidaInstantiated = true;
                return _entidadSucedidaField.Instance;
            }

            set
            {
                _entidadSucedidaField.Instance = value;
                // Only a null result clears the flag; assigning a person leaves the flag as an
                // earlier read set it.
                if (_entidadSucedidaField.Instance == null) EntidadSucedidaInstantiated = false;
            }
        }
    }
}
