/*
 * Declares an attachment record tied to another record through an Int32 _Relacion and a
 * _RelaErpKey. It has its own _ErpKey, _Fichero and nullable sync state, and _Clonar returns the
 * concrete DTO type.
 */
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio;
using System;

namespace CallaBex.S50.SageNetwork.Interficies
{
    public interface ISageNetworkDocumentoVentaFicheroAdjuntoDTO
    {
        string _Empresa { get; set; }

        string _NetworkId { get; set; }

        Int32 _Relacion { get; set; }

        string _RelaErpKey { get; set; }

        string _ErpKey { get; set; }

        string _Fichero { get; set; }

        TipoEstadoSincronizacion? _EstadoSinc { get; set; }

        DateTime? _FechaSinc { get; set; }

        SageNetworkDocumentoVentaFicheroAdjuntoDTO _Clonar();
    }
}
