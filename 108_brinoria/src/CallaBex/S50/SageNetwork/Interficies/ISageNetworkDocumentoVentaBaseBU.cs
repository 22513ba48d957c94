/*
 * Declares the business-side contract for one sales document. _Empresa, _Numero and _Letra are
 * settable, while _CompErpKey, _CurrenRate, _NetworkId and the nullable sync state are read-only
 * to callers. It loads a document from an object or from identifying strings, returns a
 * SageNetworkDocumentoVentaDTO, and builds BulkSync objects for normal and cancellation sends.
 */
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio;
using System;
using System.Collections.Generic;
using Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses;

namespace CallaBex.S50.SageNetwork.Interficies
{
    public interface ISageNetworkDocumentoVentaBaseBU
    {
        string _Empresa { get; set; }

        string _Numero { get; set; }

        string _Letra { get; set; }

        string _CompErpKey { get; }

        decimal _CurrenRate { get;  }

        string _NetworkId { get;  }        

        TipoEstadoSincronizacion? _EstadoSinc { get; }

        DateTime? _FechaSinc { get; }

        Boolean? _Deleted { get; }

        Boolean _LinkForm { get; set; }

        string _MensajeError { get; set; }

        void _DescargarDatos();

        void _Load(object toDocumento);

        void _Load(string tcEmpresa, string tcNumero, string tcLetra, string tcErpKeyDoc);

        void _Refresh();

        SageNetworkDocumentoVentaDTO _GetObjDatosSincSageNetwork();

        void _VerPaginaDocumentoSageNetwork();

        /// <summary>
        /// bulkSync and tlstFicherosAdjuntar both default to null. The method accepts an existing
        /// BulkSync and also returns a BulkSync.
        /// </summary>
        BulkSync _CreateBulkSyncObjectNormalSend(object toDocumento, List<SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null, BulkSync bulkSync = null);

        BulkSync _CreateBulkSyncObjectCancellationSend();

        /// <summary>
        /// toListaIdsVariosDocumentos defaults to null and tlEsAnulacion to false.
        /// </summary>
        List<SageNetworkSincroMethodManager.TablaIds> _ObtenerListaIdsParaSincLog(object toDocumento, List<SageNetworkSincroMethodManager.TablaIds> toListaIdsVariosDocumentos = null, Boolean tlEsAnulacion = false);
    }
}
