/*
 * Bundles a news item with an error message, an error flag, and the screen and action enum values
 * it relates to, passed around as INoticiaParam.
 */
using CallaBex.Onboarding.Interfaces;
using System;

namespace CallaBex.Onboarding.Clases
{
    public class NoticiaParam : INoticiaParam, IDisposable
    {
        public INoticia _Noticia { get; set; }
        public string _Mensaje_Error { get; set; } = string.Empty;
        public bool _Error { get; set; }
        public eRememberPantalla _Pantalla { get; set; }
        public eRememberAccion _Accion { get; set; }

        public NoticiaParam() { }
        /// <summary>
        /// Omitted arguments give an empty message, no error and the default (zero) enum members.
        /// </summary>
        public NoticiaParam(INoticia toNoticia, string tcMensaje = "", bool tlError = false, eRememberPantalla toPantalla = default, eRememberAccion toAccion = default) 
        {
            ConstructorPrivado(toNoticia, tcMensaje, tlError, toPantalla, toAccion);
        }

        /// <summary>
        /// Lets a caller name the screen without giving a message or error flag; a call with only
        /// the news item still binds to the constructor above.
        /// </summary>
        public NoticiaParam(INoticia toNoticia, eRememberPantalla toPantalla, eRememberAccion toAccion = default) 
        {
            ConstructorPrivado(toNoticia, "", false, toPantalla,toAccion);
        }
        
        private void ConstructorPrivado(INoticia toNoticia, string tcMensaje, bool tlError, eRememberPantalla  toPantalla, eRememberAccion  toAccion)
        {
            _Noticia = toNoticia;
            _Mensaje_Error = tcMensaje;
            _Error = tlError;
            _Pantalla = toPantalla;
            _Accion = toAccion;
        }
        public void Dispose()
        {
        }
    }
}
