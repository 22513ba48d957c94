/*
 * Bundles a news item with the screen and action enums and error flags for remember-later results.
 */
using System;

namespace CallaBex.Onboarding.Interfaces
{
    public interface INoticiaParam:IDisposable
    {
        INoticia _Noticia { get; set; }
        string _Mensaje_Error { get; set; }
        bool _Error { get; set; }
        eRememberPantalla _Pantalla { get; set; }
        eRememberAccion _Accion { get; set; }
    }
}
