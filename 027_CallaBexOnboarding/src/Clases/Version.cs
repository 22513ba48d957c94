/*
 * Holds a version's id, name and icon, and also acts as a Newtonsoft.Json converter that reads
 * JSON declared as IVersion into a concrete Version. A failed read leaves the error text on the
 * converter and returns an empty Version.
 */
using Newtonsoft.Json;
using CallaBex.Onboarding.Interfaces;
using System;

namespace CallaBex.Onboarding.Clases
{
    [Serializable]
    public class Version : JsonConverter, IVersion
    {
        private string _cId = string.Empty;
        public string _Id
        {
            get { return _cId; }
            set { _cId = value; }
        }

        private string _cNombre = string.Empty;
        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }

        private string _cIcono = string.Empty;
        public string _Icono
        {
            get { return _cIcono; }
            set { _cIcono = value; }
        }

        private string _cMensajeError = string.Empty;      
        /// <summary>
        /// JsonIgnore keeps this property and the overridden CanRead and CanWrite flags out of the
        /// JSON written for a Version, so only the id, name and icon are written as data.
        /// </summary>
        [JsonIgnore]
        public string _Mensaje_Error
        {
            get { return _cMensajeError; }
            set { _cMensajeError = value; }
        }

        [JsonIgnore]
        public override bool CanRead
        {
            get
            {
                return base.CanRead;
            }
        }
        [JsonIgnore]
        public override bool CanWrite
        {
            get
            {
                return base.CanWrite;
            }
        }

        public override bool CanConvert(Type objectType)
        {
            // Matching only the exact interface keeps the nested Deserialize of the concrete type
            // in ReadJson from coming back into this converter.
            return objectType == typeof(IVersion);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Returned unchanged when deserialization throws.
            object loRetorno = new Version();
            try
            {
                loRetorno = serializer.Deserialize(reader, typeof(Version));               
            }
            catch (Exception loException)
            {
                _Mensaje_Error = loException.Message;
            }
            return loRetorno;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {

        }
    }
    
}
