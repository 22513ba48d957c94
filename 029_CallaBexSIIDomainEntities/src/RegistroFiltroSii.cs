/*
 * Filter record that extends RegistroSii with a presentation date range and a FacturaModificada
 * value. The range lives in an ObjectContainer whose Instantiated flag is raised by any read and
 * cleared only when a null is stored. FacturaModificada pairs with a Specified flag that
 * XmlSerializer uses to decide whether to emit it.
 */
using Entities = CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Domain.Entities.COM;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities
{
    public class RegistroFiltroSii : RegistroSii
    {
		
		private readonly ObjectContainer<CallaBex.SII.Interfaces.Entities.IRangoFechaPresentacionType, RangoFechaPresentacionType> _fechaPresentacionField = new ObjectContainer<CallaBex.SII.Interfaces.Entities.IRangoFechaPresentacionType, RangoFechaPresentacionType>();

        private FacturaModificadaType _facturaModificadaField;

        /// <summary>
        /// Independent of _facturaModificadaField: setting FacturaModificada leaves this false, so
        /// callers must set FacturaModificadaSpecified themselves.
        /// </summary>
        private bool _facturaModificadaFieldSpecified;

        public bool FechaPresentacionInstantiated
        {
            get;
            set;
        }
        
        public CallaBex.SII.Interfaces.Entities.IRangoFechaPresentacionType FechaPresentacion
        {
            get
            {
                FechaPresentacionInstantiated = true;
                return _fechaPresentacionField.Instance;
            }
            set
            {
                _fechaPresentacionField.Instance = value;
                // The check reads the container back after storing, so the flag is cleared only
                // when Instance ends up null; a non-null assignment leaves it unchanged.
                if (_fechaPresentacionField.Instance == null)
                    FechaPresentacionInstantiated = false;
            }
        }

        public FacturaModificadaType FacturaModificada
        {
            get
            {
                return this._facturaModificadaField;
            }
            set
            {
                this._facturaModificadaField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML; by the XmlSerializer naming convention for
        /// Specified members it controls whether FacturaModificada is written.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool FacturaModificadaSpecified
        {
            get
            {
                return this._facturaModificadaFieldSpecified;
            }
            set
            {
                this._facturaModificadaFieldSpecified = value;
            }
        }
    }
}
