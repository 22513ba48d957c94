using Microsoft.CSharp.RuntimeBinder;
using Sage.SageNetwork.Connector.OnPremise;
using Sage.SageNetwork.Connector.OnPremise.Common;
using Sage.SageNetwork.Connector.OnPremise.Common.Models;
using brinoria.comp;
using brinoria.datos;
using brinoria.formatter;
using brinoria.interficies;
using brinoria.images;
using brinoria.lib;
using brinoria.lote.Clases.TPV;
using brinoria.reports;
using sage.salesplatform.Jobs.HistorySalesBatch;
using System.Data.SqlTypes;
using System.Security.Policy;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable
    {
        public LoteDocVentaDeposito() { _lDocEntrada = false; }

        public LoteDocVentaDeposito(string tcLote, IDocumentLinea toDocumentoLin = null)
        {
            _lDocEntrada = false;
        }

        protected override void _ComprobarBloqueos()
        {
            bool lReadOnly = false;

            lReadOnly = _oDocLin.DocVenta._Solo_Lectura;

            // Once units have been served and none remain to transfer, the batch data stays fixed.
            if (_oDocLin._Servidas != 0 && _oDocLin._Traspasar_Unidades == 0)
            { lReadOnly = true; }
                                   
            // OR-ing keeps any read-only state already set, so this check can lock the line but
            // never unlock it.
            _ReadOnly |= lReadOnly;
        }


    }
}
