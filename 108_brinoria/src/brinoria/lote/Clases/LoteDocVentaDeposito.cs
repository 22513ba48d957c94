/*
 * Sales-document lot flagged as outgoing, which locks itself when its sales document is read-only
 * or its line has served units with none left to transfer.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.interficies;
using brinoria.images;
using brinoria.reports;
using System.Data.SqlTypes;
using System.Security.Policy;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable
    {
        public LoteDocVentaDeposito() { _lDocEntrada = false; }

        public LoteDocVentaDeposito(string tcLote, IDocumentLinea toDocumentoLin = null) : base(tcLote, toDocumentoLin)
        {
            _lDocEntrada = false;
        }

        protected override void _ComprobarBloqueos()
        {
            bool lReadOnly = false;

            lReadOnly = _oDocLin.DocVenta._Solo_Lectura;

            // Example: 3 served and 0 to transfer locks the lot; any nonzero transfer count leaves
            // it editable.
            if (_oDocLin._Servidas != 0 && _oDocLin._Traspasar_Unidades == 0)
            { lReadOnly = true; }
                                   
            // OR-ing only adds a lock and never clears one already set.
            _ReadOnly |= lReadOnly;
        }


    }
}
