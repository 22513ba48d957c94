/*
 * Declares a document line with identifying strings, a _DocuErpKey separate from its own _ErpKey,
 * and nullable _Deleted, _EstadoSinc and _FechaSinc. _LineNumber is a string, and _Clonar returns
 * the concrete line DTO.
 */
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio;
using System;

namespace CallaBex.S50.SageNetwork.Interficies
{
    public interface ISageNetworkDocumentoVentaLineaDTO
    {
        string _Empresa { get; set; }

        string _Numero { get; set; }

        string _Letra { get; set; }

        string _ErpKey { get; set; }

        string _NetworkId { get; set; }

        Boolean? _Deleted { get; set; }

        TipoEstadoSincronizacion? _EstadoSinc { get; set; }

        DateTime? _FechaSinc { get; set; }
        string _DocuErpKey { get; set; }

        SageNetworkDocumentoVentaLineaDTO _Clonar();
        string _LineNumber { get; set; }

    }
}
