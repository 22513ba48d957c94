/*
 * Recalculates the document's shipping charge from the customer's shipping fields. It stores a
 * type and amount in the shared fields and can optionally save, with a flag raised around that
 * save.
 */
namespace brinoria.docsven
{
    using System;
    using System.Windows.Forms;
    using brinoria.db;
    using brinoria.interficies;

    public partial class ewPortesVenta : IPortes
    {
        public void _Recalcular_Portes(bool tlSave)
        {
            if (!ValidRecalcularPortes())
                return;

            string tsTipoPortes = Convert.ToString(_oDocVentaRef._Cabecera._oCliente._Campo("portes"));
            decimal tnPortesComp = Convert.ToDecimal(_oDocVentaRef._Cabecera._oCliente._Campo("portcomp"));
            decimal tnImporting = Convert.ToDecimal(_oDocVentaRef._Cabecera._oCliente._Campo("valportes"));
            // Only the first letter counts, in any case, and an empty code takes the else branch.
            if (tsTipoPortes.Length > 0 && tsTipoPortes.ToUpper().Substring(0, 1) == "P")
            {
                _nTipo_Portes = 2;
                _nImporte = 0;
                _nImporteDivisa = 0;
            }
            else
            {
                decimal ldImporte = 0;
                if (DocumentoNoFactura())
                {
                    foreach (Docsven.obveVanLin lin in _oDocVentaRef._Lineas)
                        ldImporte += lin._Importe;
                }
                else
                {
                    // The cast assumes every non-"no invoice" document is an obveVanFRA.
                    obveVanFRA factura = (obveVanFRA)_oDocVentaRef;
                    // For invoices, the customer amount is replaced by the sum of the charges on
                    // its delivery notes, and ldImporte stays 0.
                    tnImporting = 0;
                    foreach (string albaranKey in factura._dicAlbaranes.Keys)
                        tnImporting += factura._dicAlbaranes[albaranKey]._Pie._Portes._Importe;
                }
                // With a threshold of 500, a line total of 300 gives type 1 and the customer
                // amount, while 600 gives type 2 and zero.
                if (ldImporte <= tnPortesComp || tnPortesComp == 0)
                {
                    _nTipo_Portes = 1;
                    _Importe = tnImporting;
                }
                else
                {
                    _nTipo_Portes = 2;
                    _nImporte = 0;
                    _nImporteDivisa = 0;
                }
            }
            // The flag is true only while _Save may run and is cleared afterwards.
            _lSaveRecalcularPortes = true;
            if (tlSave) _Save();
            _lSaveRecalcularPortes = false;
        }
    }
}
