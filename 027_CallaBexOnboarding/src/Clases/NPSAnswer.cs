/*
 * Holds a net promoter score answer, an id and a score read from the JSON names "ID" and "NPS". It
 * also acts as a Newtonsoft converter that turns JSON asked for as INPSAnswer into an NPSAnswer.
 */
using Newtonsoft.Json;
using CallaBex.Onboarding.Interfaces;
using System;

namespace CallaBex.Onboarding.Clases
{
 
    public class NPSAnswer : JsonConverter, INPSAnswer
    {
        [JsonProperty("ID")]
        public int _Id { get; set; }


        [JsonProperty("NPS")]
        public int _NPS { get; set; }

        /// <summary>
        /// JsonIgnore keeps these inherited converter flags out of the JSON written for an answer
        /// object.
        /// </summary>
        [JsonIgnore]
        public override bool CanRead => base.CanRead;

        [JsonIgnore]
        public override bool CanWrite => base.CanWrite;

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(INPSAnswer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            object oRetorno = new NPSAnswer();
            try
            {
                // Deserializing the concrete NPSAnswer does not come back into this converter,
                // since CanConvert matches INPSAnswer only.
                oRetorno = (NPSAnswer)serializer.Deserialize(reader, typeof(NPSAnswer));

            }
            catch (Exception)
            {
                throw;
            }
            // Any read error is passed on to the caller.
            return oRetorno;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {

        }

    }
}
