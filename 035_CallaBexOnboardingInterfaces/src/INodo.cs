/*
 * Describes one help node: display text, icon, colour, visibility and dates, the action it runs,
 * its tags and version, and a list of child nodes, so nodes nest into a tree under each category.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.Onboarding.Interfaces
{
    public interface INodo : IDisposable
    {
        int _Id { get; set; }
        string _Version { get; set; }
        int _Orden { get; set; }
        string _Descripcion { get; set; }
        string _ToolTipText { get; set; }
        string _Icono { get; set; }
        bool _Visible { get; set; }
        int _Caducidad { get; set; }
        IAccion _Accion { get; set; }
        int _Categoria { get; set; }
        string _IdKey { get; set; }
        DateTime? _FechaUpdate { get; set; }
        int _MaxNodos { get; set; }
        DateTime? _FechaVisto { get; set; }
        DateTime? _FechaEtiqueta { get; set; }
        string _Color { get; set; }
        int _IdNodo { get; set; }
        string _Compilacion { get; set; }
        /// <summary>
        /// _Etiquetas holds the tags as one string, while _ListaEtiquetas holds them as objects.
        /// </summary>
        string _Etiquetas { get; set; }
        string _Mensaje_Error { get; set; }
        IVersion _oVersion { get; set; }
        List<IEtiqueta> _ListaEtiquetas { get; set; }
        List<INodo> _Nodos { get; set; }
    }
}
