/*
 * Describes a news category, plus a configuration that groups a list of categories with a
 * read-state filter and a topic. IAyudaContextual keeps one such configuration per screen and one
 * per user.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.Onboarding.Interfaces
{
    public interface INoticiaCategoria : IDisposable
    {
        int _Id { get; set; }
        string _Nombre { get; set; }
        string _Descripcion { get; set; }
        string _Icono { get; set; }
        bool _Obligatorio { get; set; }
        bool _Visible { get; set; }
        string _Mensaje_Error { get; set; }
        DateTime? _FechaUpdate { get; set; }
        bool _Presentar { get; set; }


        bool _VisiblePorUsuario { get; set; }
    }

    public interface INoticiaCategoriasConfiguracion: IDisposable
    {
        List<INoticiaCategoria>_Categorias{ get; set; }
        EstadoNoticia _EstadoNoticia { get; set; }

        string _Mensaje_Error { get; set;  }


        TematicaNoticias _TematicaNoticia { get; set; }
    }

}
