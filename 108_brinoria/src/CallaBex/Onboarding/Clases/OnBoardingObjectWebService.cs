/*
 * Builds a small id / action text / enabled payload that describes a user action on an onboarding
 * node, a news item or a help-panel button. Each constructor maps its input to a fixed action
 * string. The node and news constructors leave _Id at 0 and _Accion empty when the source id is
 * not positive. _Enabled stays true except for the "no_mostrar" and "acceso_especial" keys.
 */
using CallaBex.Onboarding.Interfaces;
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CallaBex.Onboarding.Clases
{
    public class OnBoardingObjectWebService
    {
        public int _Id;
        public string _Accion = string.Empty;
        public bool _Enabled = true; //Se envía para deshabilitar la ayuda contextual en una pantalla.

        public OnBoardingObjectWebService()
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// Node action types other than video, web and screen keep the id but leave _Accion empty.
        /// </summary>
        public OnBoardingObjectWebService(INodo toNodo)
        {
            ConstructorPrivado();
            if (toNodo._Id <= 0)
                return;

            _Id = toNodo._Id;
            switch (toNodo._Accion._Tipo)
            {
                case (int)eAccion.Video:
                    _Accion = "video";
                    break;
                case (int)eAccion.Web:
                    _Accion = "url";
                    break;
                case (int)eAccion.Pantalla:
                    _Accion = "pantalla";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Notificacion news reports "Noticia", and every other format reports "Walkthrough".
        /// tlPantalla0 appends the marker with spaces on both sides, for example "Noticia
        /// (PANTALLA0) ".
        /// </summary>
        public OnBoardingObjectWebService(INoticia toNoticia, bool tlPantalla0)
        {
            ConstructorPrivado();
            if (toNoticia._Id <= 0)
                return;

            _Id = toNoticia._Id;
            if (toNoticia._TipoNoticia == FormatoNoticia.Notificacion)
                _Accion = "Noticia";
            else
                _Accion = "Walkthrough";

            if (tlPantalla0)
                _Accion += " (PANTALLA0) ";
        }

        public OnBoardingObjectWebService(INoticia toNoticia, AccionNoticia toAccionNoticia)
        {
            ConstructorPrivado();
            if (toNoticia._Id <= 0)
                return;

            _Id = toNoticia._Id;
            // The tests run in order and the first match wins. Like and Dislike are reported from
            // the news flags, not just the requested action: Like with _Like false reports
            // "Dislike", and Dislike with _Dislike false reports "Like". Actions not listed below
            // leave _Accion empty.
            if ((toAccionNoticia == AccionNoticia.Like && toNoticia._Like == true) || (toAccionNoticia == AccionNoticia.Dislike && toNoticia._Dislike == false))
            {
                _Accion = "Like";
                return;
            }
            if ((toAccionNoticia == AccionNoticia.Dislike && toNoticia._Dislike == true) || (toAccionNoticia == AccionNoticia.Like && toNoticia._Like == false))
            {
                _Accion = "Dislike";
                return;
            }
            if (toAccionNoticia == AccionNoticia.RememberLater)
            {
                _Accion = "Remember";
                return;
            }
            if (toAccionNoticia == AccionNoticia.Read || toAccionNoticia == AccionNoticia.Dismiss)
            {
                _Accion = "Read";
                return;
            }
            // NoticiaVista and NoticiaNoVista are both reported as NotRead.
            if (toAccionNoticia == AccionNoticia.NoticiaVista || toAccionNoticia == AccionNoticia.NoticiaNoVista)
            {
                _Accion = "NotRead";
                return;
            }
            if (toAccionNoticia == AccionNoticia.Completa)
            {
                _Accion = "Complete";
                return;
            }
            if (toAccionNoticia == AccionNoticia.ReadMassive)
            {
                _Accion = "ReadMassive";
                return;
            }
        }

        /// <summary>
        /// Builds the payload from a help-panel key and leaves _Id at 0. For example,
        /// "buscar_titulo" with "factura" gives "T:factura", and "no_mostrar" on screen X gives
        /// "mostrar_X" with _Enabled false. An unknown key leaves _Accion empty.
        /// </summary>
        public OnBoardingObjectWebService(String tcKey, string tcPantalla, String tcInformacion)
        {
            switch (tcKey)
            {
                case "colabora":
                case "mas_ayuda":
                    _Accion = tcKey;
                    break;
                case "buscar_titulo":
                    _Accion = "T:" + tcInformacion;
                    break;
                case "buscar_palabras":
                    _Accion = "W:" + tcInformacion;
                    break;
                case "no_mostrar":
                    _Accion = "mostrar_" + tcPantalla;
                    _Enabled = false;
                    break;
                case "mostrar":
                    _Accion = tcKey + "_" + tcPantalla;
                    break;
                case "activar_acceso_especial":
                    _Accion = "acceso_especial";
                    break;
                case "acceso_especial":
                    _Accion = tcKey;
                    _Enabled = false;
                    break;
                default:
                    break;
            }
        }

        private void ConstructorPrivado()
        {
            _Enabled = true; //Se envía para deshabilitar la ayuda contextual en una pantalla.
        }
    }
}
