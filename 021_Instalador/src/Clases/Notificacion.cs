/*
 * Holds one notification as a plain data object: when it was made, its category, name and
 * description, display hints such as icon and image, a library and class name pair, flags for
 * action, permanence, seen state, presentation and onboarding, a user and a restart value. Every
 * property is a get/set pass-through to a private field whose initializer supplies the default, so
 * a new instance already carries usable values. _Clonar copies one instance's values into another.
 */
using System;

namespace Instalador.Clases
{
    public class Notificacion
    {
        public int _Id { get; set; }
        public DateTime _Fecha { get { return this._cFecha; } set { this._cFecha = value; } }
        /// <summary>
        /// Set when the instance is constructed, so a notification built now and filled in later
        /// keeps its construction time unless _Fecha is assigned.
        /// </summary>
        private DateTime _cFecha = DateTime.Now;
        public string _Categoria { get { return this._cCategoria; } set { this._cCategoria = value; } }
        private string _cCategoria = "";
        public string _Nombre { get { return this._cNombre; } set { this._cNombre = value; } }
        private string _cNombre = "";
        public string _Descrip { get { return this._cDescrip; } set { this._cDescrip = value; } }
        private string _cDescrip = "";
        public string _Libreria { get { return this._cLibreria; } set { this._cLibreria = value; } }
        /// <summary>
        /// The library and class names start as a fixed pair, which callers get unless they assign
        /// their own.
        /// </summary>
        private string _cLibreria = "brinoria.objetos";
        public string _Clase { get { return this._cClase; } set { this._cClase = value; } }
        private string _cClase = "Notificador";
        public string _Icono { get { return this._cIcono; } set { this._cIcono = value; } }
        private string _cIcono = "info";
        public string _Datos { get { return this._cDatos; } set { this._cDatos = value; } }
        private string _cDatos = "";
        public bool _Accion { get { return this._cAccion; } set { this._cAccion = value; } }
        private bool _cAccion = false;
        public string _Imagen { get { return this._cImagen; } set { this._cImagen = value; } }
        private string _cImagen = "";
        public bool _Permanente { get { return this._cPermanente; } set { this._cPermanente = value; } }
        private bool _cPermanente = false;
        public bool _Visto { get { return this._cVisto; } set { this._cVisto = value; } }
        private bool _cVisto = false;
        public string _Usuario { get { return this._cUsuario; } set { this._cUsuario = value; } }
        private string _cUsuario = "";
        public bool _Presentar { get { return this._lPresentar; } set { this._lPresentar = value; } }
        private bool _lPresentar = false;
        public string _Reiniciar { get { return this._lReiniciar; } set { this._lReiniciar = value; } }
        private string _lReiniciar = "";
        public bool _OnBoarding { get { return this._lOnBoarding; } set { this._lOnBoarding = value; } }
        /// <summary>
        /// Unlike the other flags, this one starts true.
        /// </summary>
        private bool _lOnBoarding = true;
        /// <summary>
        /// Copies every field from toNotifica into this instance, one by one, except _Id, so the
        /// target keeps its own identifier. toNotifica must not be null, or the first read throws
        /// NullReferenceException.
        /// </summary>
        public void _Clonar(Notificacion toNotifica)
        {
            this._cFecha = toNotifica._Fecha;
            this._cCategoria = toNotifica._Categoria;
            this._cNombre = toNotifica._Nombre;
            this._cDescrip = toNotifica._Descrip;
            this._cLibreria = toNotifica._Libreria;
            this._cClase = toNotifica._Clase;
            this._cIcono = toNotifica._Icono;
            this._cDatos = toNotifica._Datos;
            this._cAccion = toNotifica._Accion;
            this._cImagen = toNotifica._Imagen;
            this._cPermanente = toNotifica._Permanente;
            this._cVisto = toNotifica._Visto;
            this._cUsuario = toNotifica._Usuario;
            this._lPresentar = toNotifica._Presentar;
            this._lReiniciar = toNotifica._Reiniciar;
            this._lOnBoarding = toNotifica._OnBoarding;
        }
        public Notificacion()
        {

        }
    }
}
