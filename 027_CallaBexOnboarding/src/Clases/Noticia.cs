/*
 * Models one news item, either a plain notification or a walkthrough linked to a guide. It doubles
 * as the Newtonsoft converter that reads JSON typed as INoticia into a Noticia. Several string
 * getters trim their stored value, and _Fecha, _FechaUpdate and _FechaCreated turn an unset date
 * into DateTime.MinValue. _TipoNoticia and _Nueva are computed on every read from _IdGuia, _Fecha
 * and _DiasNueva. _EsUrlHttp checks the stored link before it is used as a web address.
 */
using System;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.Clases
{
    using Newtonsoft.Json;
    /// <summary>
    /// Clase Base
    /// </summary>
    [Serializable()]
    public class Noticia : JsonConverter, INoticia, IDisposable
    {

        /// <summary>
        /// Fields start empty, zero, false or null, apart from the guide and category objects, so a
        /// new Noticia is a hidden notification with no date until its values are filled.
        /// </summary>
        private int _nId = 0;
        private string _cTitulo = string.Empty;
        private string _cCategoria = string.Empty;
        private string _cIcono = string.Empty;
        private string _cDescripcion = string.Empty;
        private string _cImagen = string.Empty;
        private string _cUrl = string.Empty;
        private string _cAmpliacionDefinicion = string.Empty;
        private string _cIdKey = string.Empty;
        private int _nIdCategoria = 0;
        private int _nIdGuia = 0;
        /// <summary>
        /// _oGuia and _oCat start as empty objects, so _Guia and _Categoria return a non-null
        /// object until a caller assigns null.
        /// </summary>
        private INoticiaGuia _oGuia = new NoticiaGuia();
        private string _cColorNoticia = string.Empty;
        private bool _lVisible = false;
        private DateTime? _dFechaMin = null;
        private DateTime? _dFechaMax = null;
        private string _cMensajeError = string.Empty;
        private int _nNoticiaIdParent = 0;
        private INoticiaCategoria _oCat = new NoticiaCategoria();
        private int _nNoticiaDiasValidez = 0;
        private int _nNoticiaDiasAnterior = 0;
        private int _nDiasNueva = 0;
        private DateTime? _dFechaLeida = null;
        private DateTime? _dFecha = null;
        private DateTime? _dFechaUpdate = null;
        private DateTime? _dFechaCreated = null;
        private bool _lArchivada = false;
        private bool _lLike = false;
        private bool _lDislike = false;
        private int _nAncho = 0;
        private int _nAlto = 0;
        private string _cVersion = string.Empty;
        private bool _lFormacion = false;
        private string _cTematica = string.Empty;
        private bool _lRemember = false;
        private bool _lPopup = false;

        //Interface
        public int _Id
        {
            get { return _nId; }
            set { _nId = value; }
        }
        public string _Titulo
        {
            // A null title reads as an empty string, and surrounding spaces are dropped.
            get { return (_cTitulo ?? string.Empty).Trim(); }
            set { _cTitulo = value; }
        }
        public string _Icono
        {
            get { return _cIcono; }
            set { _cIcono = value; }
        }
        public string _Imagen
        {
            get { return _cImagen; }
            set { _cImagen = value; }
        }
        public int _IdCategoria
        {
            get { return _nIdCategoria; }
            set { _nIdCategoria = value; }
        }
        public INoticiaCategoria _Categoria
        {
            set { _oCat = value; }
            get { return _oCat; }
        }
        public string _Descripcion
        {
            // Unlike _Titulo, this getter trims without a null check, so the value must not be set
            // to null or reading it throws NullReferenceException; the same holds for _Url and
            // _IdKey.
            get { return _cDescripcion.Trim(); }
            set { _cDescripcion = value; }
        }
        public DateTime? _Fecha
        {
            get
            {
                // Convert.ToDateTime turns a null date into DateTime.MinValue, so this getter
                // always returns a value and never null, and .Date drops the time, so a stored
                // 18:30 on some day reads as midnight of that day.
                return Convert.ToDateTime(this._dFecha).Date;
            }
            set { _dFecha = value; }
        }
        public string _Url
        {
            get { return _cUrl.Trim(); }
            set { _cUrl = value; }
        }

        public int _IdGuia
        {
            get { return _nIdGuia; }
            set { _nIdGuia = value; }
        }
        public INoticiaGuia _Guia
        {
            set { _oGuia = value; }
            get { return _oGuia; }
        }

        public bool _Visible
        {
            get { return _lVisible; }
            set { _lVisible = value; }
        }
        public DateTime? _FechaMin
        {
            get { return _dFechaMin; }
            set { _dFechaMin = value; }
        }
        public DateTime? _FechaMax
        {
            get { return _dFechaMax; }
            set { _dFechaMax = value; }
        }

        public int _NoticiaIdParent
        {
            get { return _nNoticiaIdParent; }
            set { _nNoticiaIdParent = value; }
        }

        public int _NoticiaDiasValidez
        {
            get { return _nNoticiaDiasValidez; }
            set { _nNoticiaDiasValidez = value; }
        }

        public int _NoticiaDiasAnterior
        {
            get { return _nNoticiaDiasAnterior; }
            set { _nNoticiaDiasAnterior = value; }
        }

        public string _IdKey
        {
            set { _cIdKey = value; }
            get { return _cIdKey.Trim(); }
        }
        public FormatoNoticia _TipoNoticia
        {
            // The kind depends only on _IdGuia: any non-zero id gives Walkthrough, even if _Guia is still
            // the empty default. 0 gives Notificacion.
            get
            {
                if (_IdGuia != 0)
                {
                    return FormatoNoticia.Walkthrough;
                }
                else
                {
                    return FormatoNoticia.Notificacion;
                }
            }
        }

        public string _ColorNoticia
        {
            set { _cColorNoticia = value; }
            get {  return _cColorNoticia; }
        }
        public int _DiasNueva
        {
            set { _nDiasNueva = value; }
            get { return _nDiasNueva; }
        }
        public int _Ancho
        {
            set { _nAncho = value; }
            get { return _nAncho; }
        }
        public int _Alto
        {
            set { _nAlto = value; }
            get { return _nAlto; }
        }

        /// <summary>
        /// True while today lies between _Fecha and _Fecha plus _DiasNueva days, both ends
        /// included. With _DiasNueva 3, an item dated day 10 is new on days 10 through 13 and not
        /// before or after. With _DiasNueva 0 it is new only on its own date, and an unset date
        /// reads as DateTime.MinValue, so in practice it is not new.
        /// </summary>
        public bool _Nueva
        {
            get
            {
                if(_Fecha != null)
                {
                    DateTime dFecha = Convert.ToDateTime(_Fecha).Date;
                    if (DateTime.Now.Date >= dFecha)
                    {
                        // With an unset date, a negative _DiasNueva makes AddDays go below
                        // DateTime.MinValue and throw ArgumentOutOfRangeException.
                        if (DateTime.Now.Date <= dFecha.AddDays(_DiasNueva))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }
        public DateTime? _FechaLeida
        {
            get { return _dFechaLeida; }
            set { _dFechaLeida = value; }
        }
        public string _Mensaje_Error
        {
            get { return _cMensajeError; }
            set { _cMensajeError = value; }
        }
        public DateTime? _FechaUpdate
        {
            // A null update date reads as DateTime.MinValue; unlike _Fecha the time of day is
            // kept. _FechaCreated works the same way.
            get { return Convert.ToDateTime(_dFechaUpdate); }
            set { _dFechaUpdate = value; }
        }
        public DateTime? _FechaCreated
        {
            get { return Convert.ToDateTime(_dFechaCreated); }
            set { _dFechaCreated = value; }
        }
        public bool _Archivada
        {
            get { return _lArchivada; }
            set { _lArchivada = value; }
        }
        public bool _Like
        {
            get { return _lLike; }
            set { _lLike = value; }
        }
        public bool _Dislike
        {
            get { return _lDislike; }
            set { _lDislike = value; }
        }
        public string _Version
        {
            get { return (_cVersion ?? string.Empty).Trim(); }
            // A version of "0" is stored as an empty string, so it reads back as no version; any
            // other value, null included, is kept as given, and the getter trims it behind a null
            // guard.
            set { _cVersion = (value == "0") ? "" : value; }
        }
        public bool _Formacion
        {
            get { return _lFormacion; }
            set { _lFormacion = value; }
        }
        public string _Tematica
        {
            get { return _cTematica; }
            set { _cTematica = value; }
        }

        public bool _Popup {
            get { return _lPopup; }
            set { _lPopup = value; }
        }

        public bool _Remember
        {
            set { _lRemember = value; }
            get { return _lRemember; }
        }



        public Noticia() { }
        /// <summary>
        /// Dispose releases nothing; the class holds only managed field values.
        /// </summary>
        public void Dispose() { }

        #region JsonConverter
        /// <summary>
        /// Matches only INoticia exactly, so the Deserialize call in ReadJson, which asks for the
        /// concrete Noticia, does not route back into this converter.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(INoticia);
        }

        /// <summary>
        /// Starts from an empty Noticia. If deserialization throws, that empty object is returned
        /// and the exception message is written to _Mensaje_Error of the converter instance that
        /// ran ReadJson; the returned object keeps its defaults.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            object oRetorno = new Noticia();
            try
            {
                oRetorno = (Noticia)serializer.Deserialize(reader, typeof(Noticia));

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
        /// Método para determinar si se trata de una URL
        /// valida con protocolo http o https.
        /// </summary>
        public bool _EsUrlHttp()
        {
            // Reads the raw field, so a null or blank link returns false here instead of failing
            // in the trimming _Url getter.
            if (string.IsNullOrWhiteSpace(_cUrl))
                return false;

            // Prefijo http/https en minúsculas
            var url = _cUrl.Trim().ToLower();

            // Comprobar que empieza por http:// o https://
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
                return false;

            // Verificar que sea una URL absoluta bien formada
            if (!Uri.TryCreate(_cUrl.Trim(), UriKind.Absolute, out Uri uriResult))
                return false;

            // Asegurar que el esquema sea http o https
            return (uriResult.Scheme == Uri.UriSchemeHttp ||
                    uriResult.Scheme == Uri.UriSchemeHttps);
        }

    }
}
