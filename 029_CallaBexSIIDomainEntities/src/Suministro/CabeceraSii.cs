using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Enum;
using System;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Suministro
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CabeceraSii : ICabeceraSii
    {
        private VersionSiiType _iDVersionSiiField;

        private ObjectContainer<IPersonaFisicaJuridica,PersonaFisicaJuridica> _titularField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        private ClaveTipoComunicacionType _tipoComunicacionField;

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

        public bool TitularInstantiated
        {
            get;
            set;
        }

        public IPersonaFisicaJuridica Titular
        {
            get
            {
                TitularInstantiated = true;
                return _titularField.Instance;
            }
            set
            {
                _titularField.Instance = value;
                if (_titularField.Instance == null)
                    TitularInstantiated = false;
            }
        }

        public ClaveTipoComunicacionType TipoComunicacion
        {
            get
            {
                return _tipoComunicacionField;
            }
            set
            {
                this._tipoComunicacionField = value;
            }
        }
    }
}
