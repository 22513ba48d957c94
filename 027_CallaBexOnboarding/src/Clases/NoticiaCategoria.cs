/*
 * Models a news category with its name, description, icon and visibility flags. It also acts as
 * the Newtonsoft converter that reads JSON typed as INoticiaCategoria into a NoticiaCategoria.
 * _Nombre and _Descripcion return trimmed text, and _FechaUpdate turns an unset date into
 * DateTime.MinValue.
 */
using System;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.Clases
{
    using Newtonsoft.Json;
    /// <summary>
    /// Clase para la generar un objeto de la categoria de las noticias
    /// </summary>
    [Serializable()]
    public class NoticiaCategoria : JsonConverter, INoticiaCategoria, IDisposable
    {
        private int _nId = 0;
        private string _cNombre = string.Empty;
        private string _cIcono = string.Empty;
        private bool _lObligatorio = false;
        private bool _lVisible = false;
        private string _cMensajeError = string.Empty;
        private DateTime? _dFechaUpdate = null;
        private string _cDescripcion = string.Empty;
        /// <summary>
        /// _lPresentar and _lVisibilidadUsuario default to true, so a category built without those
        /// values, including the empty one ReadJson returns on failure, is presented and visible to
        /// the user. _lVisible and _lObligatorio default to false.
        /// </summary>
        private bool _lPresentar = true;
        private bool _lVisibilidadUsuario = true;

        #region Getters y Setters

        public int _Id
        {
            get { return _nId; }
            set { _nId = value; }
        }
        public string _Nombre
        {
            // Both text getters trim without a null check, so _Nombre and _Descripcion must not be
            // set to null or reading them throws NullReferenceException.
            get { return _cNombre.Trim(); }
            set { _cNombre = value; }
        }

        public string _Descripcion {
            get { return _cDescripcion.Trim(); }
            set { _cDescripcion = value; }
        }

        public string _Icono
        {
            get { return _cIcono; }
            set { _cIcono = value; }
        }
        public bool _Obligatorio
        {
            get { return _lObligatorio; }
            set { _lObligatorio = value; }
        }
        public bool _Visible
        {
            get { return _lVisible; }
            set { _lVisible = value; }
        }
        public string _Mensaje_Error
        {
            get { return _cMensajeError; }
            set { _cMensajeError = value; }
        }
        public DateTime? _FechaUpdate
        {
            // Convert.ToDateTime maps null to DateTime.MinValue, so this getter never returns
            // null.
            get { return Convert.ToDateTime(_dFechaUpdate); }
            set { _dFechaUpdate = value; }
        }

        public bool _Presentar
        {
            get { return _lPresentar; }
            set { _lPresentar = value; }
        }

        public bool _VisiblePorUsuario
        {
            get { return _lVisibilidadUsuario; }
            set { _lVisibilidadUsuario = value; }
        }
        #endregion

        public NoticiaCategoria() { }
        public void Dispose() { }

        #region JsonConverter

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(INoticiaCategoria);
        }

        /// <summary>
        /// If deserialization throws, the default category is returned and the message lands in
        /// _Mensaje_Error of this converter instance.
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
