/*
 * Models a guide, the walkthrough that a news item refers to through its guide id and _Guia, with
 * its name, size, steps and visibility. It also acts as the Newtonsoft converter that reads JSON
 * typed as INoticiaGuia into a NoticiaGuia.
 */
using System;
using System.Collections.Generic;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.Clases
{
    using Newtonsoft.Json;

    /// <summary>
    /// Clase para la gestión de las guías de las noticias
    /// </summary>
    public class NoticiaGuia : JsonConverter, INoticiaGuia, IDisposable
    {
        private int _nId = 0;
        private string _cNombre = string.Empty;
        private int _nAncho = 0;
        private int _nAlto = 0;
        /// <summary>
        /// The steps list starts empty, so a new guide enumerates as zero steps instead of null.
        /// </summary>
        private List<INoticiaGuiaPasos> _oPasos = new List<INoticiaGuiaPasos>();
        private string _cMensajeError = string.Empty;
        private DateTime? _dFechaUpdate = null;
        /// <summary>
        /// Visibility is an int, not a bool, and starts at 1; no range is enforced on it.
        /// </summary>
        private int _nVisible = 1;

        //Interface
        public int _Id
        {
            get { return this._nId; }
            set { this._nId = value; }
        }
        public string _Nombre
        {
            // Trims without a null check, so the name must not be set to null or reading it throws
            // NullReferenceException.
            get { return this._cNombre.Trim(); }
            set { this._cNombre = value; }
        }
        public int _Ancho
        {
            get { return this._nAncho; }
            set { this._nAncho = value; }
        }
        public int _Alto
        {
            get { return this._nAlto; }
            set { this._nAlto = value; }
        }
        public List<INoticiaGuiaPasos> _Pasos
        {
            get { return this._oPasos; }
            set { this._oPasos = value; }
        }
        public string _Mensaje_Error
        {
            get { return this._cMensajeError; }
            set { this._cMensajeError = value; }
        }
        public DateTime? _FechaUpdate
        {
            // A null update date reads as DateTime.MinValue, never null.
            get { return Convert.ToDateTime(_dFechaUpdate); }
            set { _dFechaUpdate = value; }
        }
        public int _Visible
        {
            get { return _nVisible; }
            set { _nVisible = value; }
        }

        #region JsonConverter

        /// <summary>
        /// Matches only the interface type, so deserializing NoticiaGuia inside ReadJson does not
        /// call this converter again.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(INoticiaGuia);
        }

        /// <summary>
        /// Failed deserialization returns the empty default guide and keeps the exception message
        /// on this converter instance.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            object oRetorno = new NoticiaGuia();
            try
            {
                oRetorno = (NoticiaGuia)serializer.Deserialize(reader, typeof(NoticiaGuia));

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
        public NoticiaGuia() { }

        /// <summary>
        /// Liberación de recursos
        /// </summary>
        public void Dispose() { }

       
       
    }
}
