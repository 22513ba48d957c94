/*
 * Query header that holds a VersionSiiType value in a plain backing field and a Titular
 * PersonaFisicaJuridica in an ObjectContainer. Unlike Titular, IDVersionSii has no flag, so it
 * always holds some enum value.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Enum;
using _Interface = CallaBex.SII.Interfaces.Entities.Consulta;
using _Entities = CallaBex.SII.Interfaces.Entities;

namespace CallaBex.SII.Domain.Entities.Consulta
{
    public class CabeceraConsultaSii : _Interface.ICabeceraConsultaSii
    {
        public VersionSiiType IDVersionSii
        {
            get
            {
                return this._iDVersionSiiField;
            }
            set
            {
                this._iDVersionSiiField = value;
            }
        }

        public bool TitularInstantiated { get; set; }

        public _Entities.IPersonaFisicaJuridica Titular
        {
            // Reading Titular marks it instantiated regardless of what the container returns.
            get { TitularInstantiated = true; return _titularField.Instance; }
            set { _titularField.Instance = value; if (_titularField.Instance == null) TitularInstantiated = false; }
        }

        private readonly ObjectContainer<_Entities.IPersonaFisicaJuridica, PersonaFisicaJuridica> _titularField = new ObjectContainer<_Entities.IPersonaFisicaJuridica, PersonaFisicaJuridica>();
        /// <summary>
        /// Starts at the enum's zero value until IDVersionSii is assigned.
        /// </summary>
        private VersionSiiType _iDVersionSiiField;
    }
}
