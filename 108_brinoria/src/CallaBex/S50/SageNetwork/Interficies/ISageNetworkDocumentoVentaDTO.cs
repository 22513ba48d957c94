/*
 * Declares the data shape of a sales document for sync. It holds identifying strings, nullable
 * _Deleted, _EstadoSinc and _FechaSinc, three decimal amounts, and lists of line and attachment
 * contracts. _Clonar returns the concrete SageNetworkDocumentoVentaDTO. The three per-line getters
 * look up values by a line erpKey instead of exposing them on the document itself.
 */
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.SageNetwork.Interficies
{
    public interface ISageNetworkDocumentoVentaDTO
    {
        brinoria.docsven.eTipoDocumento _TipoDocumento { get; set; }

        string _Empresa { get; set; }

        string _Numero { get; set; }

        string _Letra { get; set; }

        string _ErpKey { get; set; }

        string _NetworkId { get; set; }

        Boolean? _Deleted { get; set; }

        TipoEstadoSincronizacion? _EstadoSinc { get; set; }

        DateTime? _FechaSinc { get; set; }

        string _CompErpKey { get; set; }

        decimal _CurrenRate { get; set; }

        decimal _Outstand { get; set; }

        decimal _OutstanDiv { get; set; }

        List<ISageNetworkDocumentoVentaLineaDTO> _Lineas { get; set; }

        List<ISageNetworkDocumentoVentaFicheroAdjuntoDTO> _FicherosAdjuntos { get; set; }


        SageNetworkDocumentoVentaDTO _Clonar();


        string _GetNetworkIdLin(string tcErpKeyLinea);

        TipoEstadoSincronizacion? _GetEstadoSincLin(string tcErpKeyLinea);

        DateTime? _GetFechaSincLin(string tcErpKeyLinea);
    }
}
