/*
 * Extends IBrowserUI with automatic filtering, custom queries, a filter panel, the document type
 * and a dictionary of extensions. Unlike in IBrowserAddons, _Extensiones here also has a setter.
 */
using brinoria.docsven;
using brinoria.enumerations;
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IBrowserUIExtended : IBrowserUI
    {

        bool _FiltroAutomatico { get; set; }
        bool MostrarConsultasPersonalizadas { get; set; }
        bool _Extensiones_Visible { get; set; }

        eUsarExtensionesBrowser _UsarExtensiones { get; set; }

        Dictionary<string, IBrowserPropiedadesExtendidas> _Extensiones { get; set; }

        bool _ShowPanelFilters { get; set; }

        eTipoDocumento _TipoDocumento { get; set; }

        string _CondicionAutomatica { get; set; }
        string _CampoCondicionAutomatica { get; set; }

        void _Shown();

        void _Dispose(bool disposing);

    }

}
