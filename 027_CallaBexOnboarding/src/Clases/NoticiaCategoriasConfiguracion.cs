/*
 * Holds the category settings for news: a list of categories together with a news state and a
 * topic value. It also derives from JsonConverter, and its converter methods handle
 * INoticiaCategoria and return NoticiaCategoria objects.
 */
using System;
using System.Collections.Generic;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.Clases
{
    using Newtonsoft.Json;
    /// <summary>
    /// Clase para la configuración de las categorias de las noticias
    /// </summary>
    [Serializable()]
    public class NoticiaCategoriasConfiguracion : JsonConverter, INoticiaCategoriasConfiguracion, IDisposable
    {
        /// <summary>
        /// The list starts empty rather than null, so callers can add or enumerate categories at
        /// once; the setter accepts any list, null included.
        /// </summary>
        private List<INoticiaCategoria> _lstCategorias = new List<INoticiaCategoria>();
        /// <summary>
        /// Defaults are EstadoNoticia.Activa and TematicaNoticias.None, and a configuration keeps
        /// them until a caller sets other values.
        /// </summary>
        private EstadoNoticia _eEstadoNoticia = EstadoNoticia.Activa;
        private string _cMensajeError = string.Empty;
        private TematicaNoticias _eTematicaNoticias = TematicaNoticias.None;

        #region Getters y Setters
        public List<INoticiaCategoria> _Categorias
        {
            get { return _lstCategorias; }
            set { _lstCategorias = value; }
        }

        public EstadoNoticia _EstadoNoticia
        {
            get { return _eEstadoNoticia; }
            set { _eEstadoNoticia = value; }
        }
        public string _Mensaje_Error
        {
            get { return _cMensajeError; }
            set { _cMensajeError = value; }
        }

        public TematicaNoticias _TematicaNoticia
        {
            get { return _eTematicaNoticias; }
            set { _eTematicaNoticias = value; }
        }
        #endregion

        public NoticiaCategoriasConfiguracion() { }
        public void Dispose() { }

        #region JsonConverter

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(INoticiaCategoria);
        }

        /// <summary>
        /// On a deserialization error the empty NoticiaCategoria is returned and the message is
        /// stored in _Mensaje_Error of this instance.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            object oRetorno = new NoticiaCategoria();
            try
            {
                oRetorno = (NoticiaCategoria)serializer.Deserialize(reader, typeof(NoticiaCategoria));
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
    }
}
