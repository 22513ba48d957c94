/*
 * Models one step of a guide: the id of the guide it belongs to, its position, its HTML content,
 * description, link and visibility. It also acts as the Newtonsoft converter that reads JSON typed
 * as INoticiaGuiaPasos into a NoticiaGuiaPasos, returning an empty step when reading fails.
 */
using System;
using CallaBex.Onboarding.Interfaces;
using Newtonsoft.Json;
namespace CallaBex.Onboarding.Clases
{
    /// <summary>
    /// Clase con los pasos para la gestión y seguimiento de las guías
    /// </summary>
    [Serializable()]
    public class NoticiaGuiaPasos : JsonConverter, INoticiaGuiaPasos, IDisposable
    {
        /// <summary>
        /// _nIdGuia ties the step to a guide's _Id and _nOrden gives its place among that guide's
        /// steps; nothing here checks that either matches an existing guide or is unique.
        /// </summary>
        private int _nIdGuia = 0;
        private int _nId = 0;
        private int _nOrden = 0;
        private string _cHtml = string.Empty;
        private string _cMensajeError = string.Empty;
        private DateTime? _dFechaUpdate = null;
        private string _cDescripcion = string.Empty;
        private string _cUrl = string.Empty;
        /// <summary>
        /// Visible defaults to 1 as in NoticiaGuia, and _Html, _Descripcion and _Url start empty.
        /// </summary>
        private int _nVisible = 1;

        public int _IdGuia
        {
            get { return this._nIdGuia; }
            set { this._nIdGuia = value; }
        }
        public int _Id
        {
            get { return this._nId; }
            set { this._nId = value; }
        }
        public int _Orden
        {
            get { return this._nOrden; }
            set { this._nOrden = value; }
        }
        public string _Descripcion
        {
            // _Descripcion and _Html are returned untrimmed, while _Url is trimmed and so must not
            // be set to null.
            get { return this._cDescripcion; }
            set { this._cDescripcion = value; }
        }
        public string _Html
        {
            get { return this._cHtml; }
            set { this._cHtml = value; }
        }
        public string _Mensaje_Error
        {
            get { return this._cMensajeError; }
            set { this._cMensajeError = value; }
        }
        public DateTime? _FechaUpdate
        {
            // Convert.ToDateTime maps a null date to DateTime.MinValue, so this getter never
            // returns null.
            get { return Convert.ToDateTime(_dFechaUpdate); }
            set { _dFechaUpdate = value; }
        }

        public string _Url
        {
            set { _cUrl = value; }
            get { return _cUrl.Trim(); }
        }
        public int _Visible
        {
            get { return _nVisible; }
            set { _nVisible = value; }
        }

        #region JsonConverter

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(INoticiaGuiaPasos);
        }

        /// <summary>
        /// On failure the message is written to _Mensaje_Error of this converter instance and the
        /// empty step is returned.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            object oRetorno = new NoticiaGuiaPasos();
            try
            {
                oRetorno = (NoticiaGuiaPasos)serializer.Deserialize(reader, typeof(NoticiaGuiaPasos));
            }
            catch (Exception x)
            {
                _Mensaje_Error = x.Message;
            }
            return oRetorno;
        }
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {

        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public NoticiaGuiaPasos() { }

        /// <summary>
        /// Liberación de recursos
        /// </summary>
        public void Dispose() { }



    }
}
