using Newtonsoft.Json;
using System;
using brinoria.@global;

namespace brinoria.ewbase
{
    /// <summary>
    /// Controlador del FLAG.
    /// </summary>
    public class ConnectedControllerMaster : JsonConverter, brinoria.interficies.IConnectedControllerMaster
    {
        /// <summary>
        /// Starts at the minimum so a new marker checks every five minutes until another interval
        /// is set.
        /// </summary>
        private int _nFrecuencia = 5;

        [JsonProperty("Terminal")]
        public string _Terminal { get; set; }
        [JsonProperty("Fecha")]
        public DateTime _Fecha { get; set; }
        [JsonProperty("Frecuencia")]
        public int _Frecuencia
        {
            get
            {
                // The getter clamps and stores the result, so reading this property can change the
                // backing field; the setter keeps the raw value until the next read.
                return Frecuencia();
            }
            set
            {
                _nFrecuencia = value;
            }
        }

        /// <summary>
        /// Obtiene si esta habilitado para leer
        /// </summary>
        [JsonIgnore]
        public override bool CanRead
        {
            get
            {
                return base.CanRead;
            }
        }
        /// <summary>
        /// Obtiene si esta habilitado para escribir
        /// </summary>
        [JsonIgnore]
        public override bool CanWrite
        {
            get
            {
                return base.CanWrite;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ConnectedControllerMaster()
        {
        }
        /// <summary>
        /// Establece los datos del objeto
        /// </summary>
        public void _Get()
        {
            // Trimmed so padding in the stored terminal variable does not make the same terminal
            // look different.
            this._Terminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim();
            this._Fecha = DateTime.Now;
        }

        /// <summary>
        /// Retorna la frecuencia mínima aceptada (en minutos)
        /// </summary>
        private int FrecuenciaMinima()
        {
            return 5;
        }

        /// <summary>
        /// Retorna la frecuencia que se establecio a la hora de tratar el Flag
        /// </summary>
        private int Frecuencia()
        {
            // Zero is kept as-is so the check can stay off; any other value below the minimum is
            // raised to it, so a stored 2 reads back as 5. Negative values are also raised to 5.
            if (_nFrecuencia != 0 && _nFrecuencia < FrecuenciaMinima())
            {
                _nFrecuencia = FrecuenciaMinima();
            }
            return _nFrecuencia;
        }

        /// <summary>
        /// Obtiene si es convertible al tipo especificado
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(brinoria.interficies.IConnectedControllerMaster);
        }
        /// <summary>
        /// Deserializacion por sustitucion de deserializacion
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // On a failed read the caller still gets an empty marker with the default interval
            // instead of null.
            object mc = new ConnectedControllerMaster();
            try
            {
                // Deserializes as the concrete type; if this converter were active for
                // ConnectedControllerMaster itself this call would come back here, since
                // CanConvert only matches the interface.
                mc = serializer.Deserialize(reader, typeof(ConnectedControllerMaster));
            }
            catch (Exception ex)
            {
                string sNomeError = "Se ha producido un error en la deserialización del ConnectedControllerMaster: " + ex.Message;
                db.DB.Escribir_En_Log_Error(db.DB.Modo_Registro.Propagate, ex, sNomeError);
            }
            return mc;
        }
        /// <summary>
        /// Serializacion por sustitucion de serializacion
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }
    }
}
