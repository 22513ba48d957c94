/*
 * Describes one news item: its text, images, size, colour, validity window, read, like and archive
 * state, and an optional guide. It links to its category and its guide both by id and by object.
 */
using System;

namespace CallaBex.Onboarding.Interfaces
{
    public interface INoticia : IDisposable
    {
        int _Id { get; set; }
        string _Titulo { get; set; }
        string _Icono { get; set; }
        string _Imagen { get; set; }
        int _IdCategoria { get; set; }
        INoticiaCategoria _Categoria { get; set; }

        string _Descripcion { get; set; }
        DateTime? _Fecha { get; set; }
        string _Url { get; set; }
        int _IdGuia { get; set; }
        /// <summary>
        /// _Guia, _TipoNoticia and _Nueva are get-only here, so callers cannot set them through
        /// this interface, while _IdGuia and _DiasNueva stay settable.
        /// </summary>
        INoticiaGuia _Guia { get; }
        bool _Visible { get; set; }
        /// <summary>
        /// _FechaMin and _FechaMax are nullable, so either end of the window can be absent.
        /// </summary>
        DateTime? _FechaMin { get; set; }
        DateTime? _FechaMax { get; set; }
        int _NoticiaIdParent { get; set; }
        int _NoticiaDiasValidez { get; set; }
        int _NoticiaDiasAnterior { get; set; }
        string _IdKey { get; set; }
        FormatoNoticia _TipoNoticia { get; }
        string _ColorNoticia { get; set; }
        int _DiasNueva { get; set; }
        int _Ancho { get; set; }
        int _Alto { get; set; }
        bool _Nueva { get; }
        DateTime? _FechaLeida { get; set; }
        string _Mensaje_Error { get; set; }
        DateTime? _FechaUpdate { get; set; }
        DateTime? _FechaCreated { get; set; } //Cuando se ha creado la noticia
        bool _Archivada { get; set; }
        bool _Like { get; set; }
        bool _Dislike { get; set; }
        string _Version { get; set; }
        bool _Formacion { get; set; }
        string _Tematica { get; set; }

        bool _Remember { get; set; }
        bool _Popup { get; set; }

        //Métodos
        bool _EsUrlHttp();
    }
}
