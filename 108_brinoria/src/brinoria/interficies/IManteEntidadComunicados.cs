/*
 * Communication settings of an entity: its TipoDestinatarios, history DataTable, recipient group
 * and label. It has separate no-email and no-letter flags, each with its own nullable block date,
 * plus a notes string.
 */
using System;
using System.Data;
using CallaBex.S50.Comunicados.Negocio.Clases;

namespace brinoria.interficies
{
    public interface IManteEntidadComunicados
    {
        TipoDestinatarios _TipoEntidad { get; }
        DataTable _HistorialComunicados { get; set; }
        GrupoDestEntidadComunicados _GrupoDestinatariosComunicados { get; }
		string _EtiquetaComunicados { get; set; }
		bool _NoComunicadoEmail { get; set; }
		bool _NoComunicadoCarta { get; set; }
		DateTime? _FechaBloqComunicadoEmail { get; set; }
		DateTime? _FechaBloqComunicadoCarta { get; set; }
		string _NoComunicadoObserv { get; set; }
    }
}
