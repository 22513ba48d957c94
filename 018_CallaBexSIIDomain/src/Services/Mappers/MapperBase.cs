using System;
using System.Reflection;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Domain.Services.Mappers
{
    /// <summary>
    /// Maps a domain entity F to the web service entity T and back. Each mapper overrides the
    /// directions it supports; the configured SII version, when set, is handed to the mappers.
    /// </summary>
    public class MapperBase<F, T>
    {
        protected readonly ISiiConfig _config;

        protected readonly string _iDVersionSii;

        public MapperBase(ISiiConfig config)
        {
            _config = config;
            _iDVersionSii = config != null ? config.IDVersionSii : null;
        }

        public virtual T MapDomainToInfra(F from)
        {
            throw new NotSupportedException(string.Format("'{0}' does not map '{1}' to '{2}'.", GetType().Name, typeof(F).Name, typeof(T).Name));
        }

        public virtual F MapInfraToDomain(T from)
        {
            throw new NotSupportedException(string.Format("'{0}' does not map '{1}' to '{2}'.", GetType().Name, typeof(T).Name, typeof(F).Name));
        }

        /// <summary>
        /// The member of enum E whose XML name (XmlEnum, e.g. "1.1") or own name is the given code.
        /// </summary>
        protected E GetCode<E>(string code)
        {
            foreach (FieldInfo field in typeof(E).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var xmlEnum = (XmlEnumAttribute) Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute));
                if ((xmlEnum != null && xmlEnum.Name == code) || field.Name == code)
                    return (E) field.GetValue(null);
            }
            throw new ArgumentException(string.Format("'{0}' is no value of '{1}'.", code, typeof(E).Name));
        }
    }
}
