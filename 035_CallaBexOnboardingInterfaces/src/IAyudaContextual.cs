/*
 * Holds the contextual-help state for one screen: screen names, placement, help categories, news
 * items and two news category configurations, one per screen and one per user. Callers fill it
 * through one of the _Load overloads and write it back with _Save.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.Onboarding.Interfaces
{
    public interface IAyudaContextual : IDisposable
    {
        string _Pantalla { get; set; }
        string _PantallaNoticias { get; set; }
        Presentacion _PresentacionAyuda { get; set; }
        int _Top { get; set; }
        int _Left { get; set; }
        int _Height { get; set; }
        DateTime? _FechaNoVolverMostrar { get; set; }
        /// <summary>
        /// These lists are get-only, so callers can add or remove items but cannot replace the list
        /// through this interface.
        /// </summary>
        List<ICategoria> _Categorias { get;  }

        List<INoticia> _Noticias { get; }
        INoticiaCategoriasConfiguracion _NoticiaCategoriasPorPantalla { get; set; }
        INoticiaCategoriasConfiguracion _NoticiaCategoriasUsuario { get; set; }

        int _NoticiasPendientesLeer { get; }
        int _NoticiasNuevasPendientesLeer { get; }
        int _NumeroTotalNoticias { get; }

        MostrarFormaciones _MostrarFormaciones { get;set; }
        eConfiguracionAyuda _ConfiguracionAyuda { get; set; }

        void _Load(string tcPantalla);
        void _Load(string tcPantalla, string tcPantallaNoticias);

        void _Save();

    }
}
