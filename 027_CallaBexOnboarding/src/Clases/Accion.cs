using Newtonsoft.Json;
using CallaBex.Onboarding.Interfaces;
using System;

namespace CallaBex.Onboarding.Clases
{
    /// <summary>
    /// Kinds of action a help node opens, as held in IAccion._Tipo.
    /// </summary>
    public enum eAccion { Video = 1, Web = 2, Pantalla = 3 }

    /// <summary>
    /// Action of a help node that is also its own JSON converter for IAccion, mapping
    /// interface-typed members to this class.
    /// </summary>
    [Serializable]
    public class Accion : JsonConverter, IAccion, IDisposable
    {
        private int _nTipo;
        public int _Tipo
        {
            get { return _nTipo; }
            set { _nTipo = value; }
        }

        private string _cDocumento = string.Empty;
        public string _Documento
        {
            get { return _cDocumento; }
            set { _cDocumento = value; }
        }

        private string _cMensajeError = string.Empty;
        [JsonIgnore]
        public string _Mensaje_Error
        {
            get { return _cMensajeError; }
            set { _cMensajeError = value; }
        }

        public void Dispose()
        {
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IAccion);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            object loRetorno = new Accion();
            try
            {
                loRetorno = serializer.Deserialize(reader, typeof(Accion));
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
