/*
 * Describes a guide made of ordered steps. Each step has its own HTML and URL and points back to
 * its guide by id.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.Onboarding.Interfaces
{
    public interface INoticiaGuia:IDisposable
    {
        int _Id { get; set; }
        string _Nombre { get; set; }
        int _Ancho { get; set; }
        int _Alto { get; set; }
        List<INoticiaGuiaPasos> _Pasos { get; set; }
        DateTime? _FechaUpdate { get; set; }
        string _Mensaje_Error { get; set; }
        /// <summary>
        /// Visibility is an int here and in the steps, not a bool as in the other interfaces.
        /// </summary>
        int _Visible { get; set; }
    }


    public interface INoticiaGuiaPasos:IDisposable
    {
        int _IdGuia { get; set; }
        int _Id { get; set; }
        string _Descripcion { get; set; }
        int _Orden { get; set; }
        string _Html { get; set; }
        string _Url { get; set; }
        string _Mensaje_Error { get; set; }
        DateTime? _FechaUpdate { get; set; }
        int _Visible { get; set; }

    }
}
