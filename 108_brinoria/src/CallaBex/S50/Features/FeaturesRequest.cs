/*
 * Records one feature request: the constructor stamps the current time, schedules the next request
 * a day later and parses the JSON reply into _oResult. The server variant differs only in its
 * fixed id, empty reply and interval.
 */
using brinoria.db;
using System;
using System.Web.Script.Serialization;

namespace CallaBex.S50.Features
{
    internal class FeaturesRequest : IFeatureRequest
    {
        private ResultadoRequest _oResult;

        public string Id { get; set; }
        public DateTime FechaPeticion { get; set; }

        public DateTime FechaProximaPeticion { get; set; }
        /// <summary>
        /// True only when the reply parsed to a result with Code 0; a failed parse leaves _oResult
        /// null, so Enabled is false.
        /// </summary>
        public Boolean Enabled { get { return _oResult != null ? _oResult.Code == 0 : false; } }


        /// <summary>
        /// iId lo reservamos para servidor y requestserver
        /// </summary>
        /// <param name="tcId"></param>
        /// <param name="tcResult"></param>
        public FeaturesRequest(string tcId, string tcResult)
        {
            Id = tcId;


            FechaPeticion = System.DateTime.Now;
            FechaProximaPeticion = FechaPeticion.AddDays(1);

            try
            {
                JavaScriptSerializer loJSserializer = new JavaScriptSerializer();
                _oResult = loJSserializer.Deserialize<ResultadoRequest>(tcResult);
            }
            catch (Exception error)
            {
                //No hacemos nada, notamos la desactivación desde la siguiente petición
                DB.Registrar_Error(error);

            }
        }
    }

    internal class FeaturesServerRequest : FeaturesRequest
    {
        public FeaturesServerRequest() : base("serverrequest", string.Empty)
        {
            // Overrides the one-day schedule set by the base: a request made at 10:00 is next due
            // at 11:00, not at 10:00 the next day.
            FechaProximaPeticion = FechaPeticion.AddHours(1);
        }
    }
}
