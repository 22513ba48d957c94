#region Usings

using brinoria.ewbase.Clases;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion


namespace brinoria.formul
{
    /// <summary>
    /// Contiene los parámetros de inicialización del MessageBox
    /// </summary>
    public class MessageBoxParam
    {
        #region Variables privadas

        /// <summary>
        /// Mensaje a mostra en el MessageBox
        /// </summary>
        private string _cMensaje = "";

        /// <summary>
        /// Mensaje del título del MessageBox
        /// </summary>
        private string _cCaption = "";

        /// <summary>
        /// Botones del MessageBox
        /// </summary>
        private MessageBoxButtons _oBotones;

        /// <summary>
        /// Icono del MessageBox
        /// </summary>
        private MessageBoxIcon _oIcono;

        /// <summary>
        /// Botón por defecto del MessageBox
        /// </summary>
        private MessageBoxDefaultButton _oBotonDefault;

        /// <summary>
        /// Resultado por defecto del MessageBox
        /// </summary>
        private DialogResult _oDialogResultDefecto;

        /// <summary>
        /// Resultado tras pulsar sobre el MessageBox
        /// </summary>
        private DialogResult _oDialogResult;

        /// <summary>
        /// Diccionario con los literales personalizados para los botones del MessageBox
        /// </summary>
        private Dictionary<eBotonesMessagebox, string> _dLiteralesBotones;

        /// <summary>
        /// Diccionario con imágenes personalizadas para los botones del MessageBox
        /// </summary>
        private Dictionary<eBotonesMessagebox, Image> _dicImagenesBotones;

        /// <summary>
        /// Diccionario con textos personalizados para los botones del MessageBox
        /// </summary>
        private Dictionary<MessageBoxButtons, List<string>> _dicTextoBotones;

        /// <summary>
        /// Individual para el MessageBox
        /// </summary>
        private Link _oLink;

        /// <summary>
        /// Flag para saber si se ha cancelado el MessageBox
        /// </summary>
        private bool _lCancel;

        #endregion

        #region Propiedades publicas

        /// <summary>
        /// Mensaje del MessageBox
        /// </summary>
        public string _Mensaje { get { return _cMensaje; } set { _cMensaje = value; } }

        /// <summary>
        /// Mensaje del título del MessageBox
        /// </summary>
        public string _Caption { get { return _cCaption; } set { _cCaption = value; } }

        /// <summary>
        /// Botones del MessageBox
        /// </summary>
        public MessageBoxButtons _Botones { get { return _oBotones; } set { _oBotones = value; } }

        /// <summary>
        /// Icono del MessageBox
        /// </summary>
        public MessageBoxIcon _Icono { get { return _oIcono; } set { _oIcono = value; } }

        /// <summary>
        /// Botón por defecto del MessageBox
        /// </summary>
        public MessageBoxDefaultButton _BotonDefecto { get { return _oBotonDefault; } set { _oBotonDefault = value; } }

        /// <summary>
        /// Resultado por defecto del MessageBox
        /// </summary>
        public DialogResult _DialogResultDefecto { get { return _oDialogResultDefecto; } set { _oDialogResultDefecto = value; } }

        /// <summary>
        /// Resultado tras pulsar sobre el MessageBox
        /// </summary>
        public DialogResult _DialogResult { get { return _oDialogResult; } set { _oDialogResult = value; } }

        /// <summary>
        /// Diccionario con los literales personalizados para los botones del MessageBox
        /// </summary>
        public Dictionary<eBotonesMessagebox, string> _DicLiteralesBotones { get { return _dLiteralesBotones; } set { _dLiteralesBotones = value; } }

        /// <summary>
        /// Diccionario con imágenes personalizadas para los botones del MessageBox
        /// </summary>
        public Dictionary<eBotonesMessagebox, Image> _DicImagenesBotones { get { return _dicImagenesBotones; } set { _dicImagenesBotones = value; } }

        /// <summary>
        /// Diccionario con textos personalizados para los botones del MessageBox
        /// </summary>
        public Dictionary<MessageBoxButtons, List<string>> _DicTextoBotones { get { return _dicTextoBotones; } set { _dicTextoBotones = value; } }

        /// <summary>
        /// Individual para el MessageBox
        /// </summary>
        public Link _Link { get { return _oLink; } set { _oLink = value; } }

        /// <summary>
        /// Flag para saber si se ha cancelado el MessageBox
        /// </summary>
        public bool _Cancel { get { return _lCancel; } set { _lCancel = value; } }

        #endregion

        #region Constructores públicos

        /// <summary>
        /// Constructor vacío
        /// </summary>
        public MessageBoxParam() { }

        /// <summary>
        /// Constructor básico de la clase
        /// </summary>
        /// <param name="tcMensaje">Mensaje</param>
        /// <param name="tcCaption">Caption</param>
        /// <param name="toBotones">Botones disponibles</param>
        /// <param name="toIcono">Icono</param>
        /// <param name="toBotonDefecto">Botón por defecto</param>
        /// <param name="toResultadoDefecto">Resultado por defecto</param>
        public MessageBoxParam(string tcMensaje, string tcCaption, MessageBoxButtons toBotones,
            MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecto)
        {
            // Leaves the custom captions, images, per-button texts and link null, so any code
            // reading this object has to handle a missing dictionary or link rather than an empty
            // one.
            ConstructorPrivado(tcMensaje, tcCaption, toBotones, toIcono, toBotonDefecto, toResultadoDefecto,
                               null, null, null, null);
        }

        /// <summary>
        /// Constructor básico de la clase con un link
        /// </summary>
        /// <param name="tcMensaje">Mensaje</param>
        /// <param name="tcCaption">Caption</param>
        /// <param name="toBotones">Botones disponibles</param>
        /// <param name="toIcono">Icono</param>
        /// <param name="toBotonDefecto">Botón por defecto</param>
        /// <param name="toResultadoDefecto">Resultado por defecto</param>
        /// <param name="toLink">Conexión</param>
        public MessageBoxParam(string tcMensaje, string tcCaption, MessageBoxButtons toBotones,
            MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto,
            DialogResult toResultadoDefecto, Link toLink)
        {
            // Only the link is set here, so the three button-customisation dictionaries stay null.
            ConstructorPrivado(tcMensaje, tcCaption, toBotones, toIcono, toBotonDefecto, toResultadoDefecto,
                               null, null, null, toLink);
        }

        /// <summary>
        /// Constructor básico de la clase con lista de textos personalizados para el botón
        /// </summary>
        /// <param name="tcMensaje">Mensaje</param>
        /// <param name="tcCaption">Caption</param>
        /// <param name="toBotones">Botones disponibles</param>
        /// <param name="toIcono">Icono</param>
        /// <param name="toBotonDefecto">Botón por defecto</param>
        /// <param name="toResultadoDefecto">Resultado por defecto</param>
        /// <param name="tdicTextoBotones">Diccionario key MessageBoxButtons y value List<string> con textos para los botones</param>
        public MessageBoxParam(string tcMensaje, string tcCaption, MessageBoxButtons toBotones,
            MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto,
            DialogResult toResultadoDefecto, Dictionary<MessageBoxButtons, List<string>> tdicTextoBotones)
        {
            // Only the per-button text dictionary is set; its key is the MessageBoxButtons layout,
            // so the texts apply only when that layout matches the one chosen in toBotones.
            ConstructorPrivado(tcMensaje, tcCaption, toBotones, toIcono, toBotonDefecto, toResultadoDefecto,
                               null, null, tdicTextoBotones, null);
        }

        /// <summary>
        /// Constructor básico de la clase con literales personalizados
        /// </summary>
        /// <param name="tcMensaje">Mensaje</param>
        /// <param name="tcCaption">Caption</param>
        /// <param name="toBotones">Botones disponibles</param>
        /// <param name="toIcono">Icono</param>
        /// <param name="toBotonDefecto">Botón por defecto</param>
        /// <param name="toResultadoDefecto">Resultado por defecto</param>
        /// <param name="tdicLiteralesBoton">Diccionario con los literales personalizados</param>
        public MessageBoxParam(string tcMensaje, string tcCaption, MessageBoxButtons toBotones,
            MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto,
            DialogResult toResultadoDefecto, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton)
        {
            // Captions are keyed by eBotonesMessagebox, one entry per button, unlike the text
            // dictionary, which is keyed by the whole button layout.
            ConstructorPrivado(tcMensaje, tcCaption, toBotones, toIcono, toBotonDefecto, toResultadoDefecto,
                               tdicLiteralesBoton, null, null, null);
        }

        /// <summary>
        /// Constructor básico de la clase con literales personalizados y un Link
        /// </summary>
        /// <param name="tcMensaje">Mensaje</param>
        /// <param name="tcCaption">Caption</param>
        /// <param name="toBotones">Botones disponibles</param>
        /// <param name="toIcono">Icono</param>
        /// <param name="toBotonDefecto">Botón por defecto</param>
        /// <param name="toResultadoDefecto">Resultado por defecto</param>
        /// <param name="tdicLiteralesBoton">Diccionario con los literales personalizados</param>
        /// <param name="toLink">Individual para el MessageBox</param>
        public MessageBoxParam(string tcMensaje, string tcCaption, MessageBoxButtons toBotones,
            MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto,
            DialogResult toResultadoDefecto, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton,
            Link toLink)
        {
            // Custom captions plus link; images and per-button texts stay null.
            ConstructorPrivado(tcMensaje, tcCaption, toBotones, toIcono, toBotonDefecto, toResultadoDefecto,
                               tdicLiteralesBoton, null, null, toLink);
        }

        /// <summary>
        /// Constructor básico de la clase con literales personalizados e imagenes personalizadas
        /// </summary>
        /// <param name="tcMensaje">Mensaje</param>
        /// <param name="tcCaption">Caption</param>
        /// <param name="toBotones">Botones disponibles</param>
        /// <param name="toIcono">Icono</param>
        /// <param name="toBotonDefecto">Botón por defecto</param>
        /// <param name="toResultadoDefecto">Resultado por defecto</param>
        /// <param name="tdicLiteralesBoton">Diccionario con los literales personalizados</param>
        /// <param name="tdicImagenesBoton">Diccionario con las imágenes personalizadas</param>
        public MessageBoxParam(string tcMensaje, string tcCaption, MessageBoxButtons toBotones,
            MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto,
            DialogResult toResultadoDefecto, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton,
            Dictionary<eBotonesMessagebox, Image> tdicImagenesBoton)
        {
            // Captions and images share the eBotonesMessagebox key, so a button can have an image
            // without a caption or the reverse when the two dictionaries hold different keys.
            ConstructorPrivado(tcMensaje, tcCaption, toBotones, toIcono, toBotonDefecto, toResultadoDefecto,
                               tdicLiteralesBoton, tdicImagenesBoton, null, null);
        }

        #endregion

        #region Metodos privados

        /// <summary>
        /// Constructor básico de la clase con literales personalizados, imagenes personalizadas, textos personalizados y Individual
        /// </summary>
        /// <param name="tcMensaje">Mensaje</param>
        /// <param name="tcCaption">Caption</param>
        /// <param name="toBotones">Botones disponibles</param>
        /// <param name="toIcono">Icono</param>
        /// <param name="toBotonDefecto">Botón por defecto</param>
        /// <param name="toResultadoDefecto">Resultado por defecto</param>
        /// <param name="tdicLiteralesBoton">Diccionario con los literales personalizados</param>
        /// <param name="tdicImagenesBoton">Diccionario con las imágenes personalizadas</param>
        /// <param name="tdicTextoBotones">Diccionario key MessageBoxButtons y value List<string> con textos para los botones</param>
        /// <param name="toLink">Individual para el MessageBox</param>
        private void ConstructorPrivado(string tcMensaje, string tcCaption, MessageBoxButtons toBotones,
            MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto,
            DialogResult toResultadoDefecto,
            Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton,
            Dictionary<eBotonesMessagebox, Image> tdicImagenesBoton,
            Dictionary<MessageBoxButtons, List<string>> tdicTextoBotones, Link toLink)
        {

            // Every overload passes through here, so this is the one place where all fields are
            // set together. The dictionaries and the link are stored as references and not copied,
            // so later changes the caller makes to them show in this object.
            _Mensaje = tcMensaje;
            _Caption = tcCaption;
            _Botones = toBotones;
            _Icono = toIcono;
            _BotonDefecto = toBotonDefecto;
            // Only the default result is set; _DialogResult and _Cancel keep their type defaults
            // (DialogResult.None and false) until the dialog fills them in.
            _DialogResultDefecto = toResultadoDefecto;
            _DicLiteralesBotones = tdicLiteralesBoton;
            _DicImagenesBotones = tdicImagenesBoton;
            // These two assign the backing fields directly while the lines above use the
            // properties; both routes store the same value, since the properties have no extra
            // logic.
            _dicTextoBotones = tdicTextoBotones;
            _oLink = toLink;
        }

        #endregion
    }
}
