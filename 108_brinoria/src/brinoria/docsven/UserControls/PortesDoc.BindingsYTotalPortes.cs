/*
 * Keeps the freight-charge section of a sales document in step with its `_oPortes` object. It sums
 * the amounts in the delivery-note grid into that object and its amount fields, and binds the
 * editable controls to its properties. It also hides the international distance fields for orders,
 * quotes and deposits. `Bindings` unsubscribes the recalculation events and raises `_bIsBinding`
 * while it rebinds, then clears the flag and resubscribes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docsven.UserControls
{
    public partial class PortesDoc : UserControl, IObjetoDocumento
    {
        #region Variables privadas
        #endregion

        /// <summary>
        /// Writes the totals to both the object and the controls, so they match even before any
        /// binding pushes values.
        /// </summary>
        private void RefrescarTotalPortes()
        {
            DataTable oTableInt = (DataTable)ewgridAlbaranes.DataSource;
            decimal dcImporte = 0;
            decimal dcImporteDivisa = 0;

            // The check skips Compute when there is no table or no rows, leaving both totals at
            // zero. For example, rows with importe 10.50 and 4.25 give 14.75.
            if (oTableInt != null && oTableInt.Rows.Count > 0)
            {
                dcImporte = Convert.ToDecimal(oTableInt.Compute("Sum(importe)", ""));
                dcImporteDivisa = Convert.ToDecimal(oTableInt.Compute("Sum(importediv)", ""));
            }

            _oPortes._Importe = dcImporte;
            _oPortes._ImporteDivisa = dcImporteDivisa;

            ewTxtImporte.Value = dcImporte;
            ewTxtDivisa.Value = dcImporteDivisa;
        }

        /// <summary>
        /// The order matters: events are removed first and restored last, so that controls changing
        /// during rebinding do not trigger a freight recalculation halfway through.
        /// </summary>
        private void Bindings()
        {
            CancelarSubscripcionEventosRecalcularPortes();
            _bIsBinding = true;
            
            // `_oDocVentaRef` is read through dynamic, so `_TipoDocumento` is resolved at run
            // time.
            if (((dynamic)_oDocVentaRef)._TipoDocumento != eTipoDocumento.FacturaVenta)
            {
                // Each control's bindings are cleared before adding, because binding the same
                // property twice throws an `ArgumentException` when `Bindings` runs again.
                ewtxtLetra.DataBindings.Clear();
                ewtxtLetra.DataBindings.Add("Text", _oPortes, "_Letra");
                ewTxtAlbaran.DataBindings.Clear();
                ewTxtAlbaran.DataBindings.Add("Text", _oPortes, "_Numero");
            }
            else
            {
                // For invoices the number is shown as letter and number joined, with no binding,
                // so edits to this box do not reach `_oPortes`.
                ewTxtFactura.Text = _oPortes._Letra + _oPortes._Numero;
            }

            ewChkInc_Fra.DataBindings.Clear();
            ewChkInc_Fra.DataBindings.Add("Checked", _oPortes, "_Incluir_EnFactura");

            ewChkManual.DataBindings.Clear();
            ewChkManual.DataBindings.Add("Checked", _oPortes, "_Manual");

            txtAgencia.DataBindings.Clear();
            // `txtAgencia` and `txtIva` bind their `_Codigo` property rather than `Text`.
            txtAgencia.DataBindings.Add("_Codigo", _oPortes, "_Agencia");

            txtIva.DataBindings.Clear();
            txtIva.DataBindings.Add("_Codigo", _oPortes, "_Tipo_Iva");

            ewChkIvaInc.DataBindings.Clear();
            ewChkIvaInc.DataBindings.Add("Checked", _oPortes, "_Iva_Incluido");

            ewTxtCondEntrega.DataBindings.Clear();
            ewTxtCondEntrega.DataBindings.Add("Text", _oPortes, "_Condiciones_Entrega");

            ewTxtGastosNF.DataBindings.Clear();
            ewTxtGastosNF.DataBindings.Add("Text", _oPortes, "_GastosNF");

            ewTxtKmDestino.DataBindings.Clear();
            ewTxtKmDestino.DataBindings.Add("Text", _oPortes, "_KmDestino");

            ewTxtKmFrontera.DataBindings.Clear();
            ewTxtKmFrontera.DataBindings.Add("Text", _oPortes, "_KmFrontera");

            ewchTriangular.DataBindings.Clear();
            ewchTriangular.DataBindings.Add("Checked", _oPortes, "_Triangular");

            BindingsImporte();
            
            _bIsBinding = false;
            SubscripcionEventosRecalcularPortes();
        }

        /// <summary>
        /// Kept apart so the two amount fields can be rebound without touching the other controls.
        /// </summary>
        private void BindingsImporte()
        {
            ewTxtImporte.DataBindings.Clear();
            ewTxtImporte.DataBindings.Add("Text", _oPortes, "_Importe");

            ewTxtDivisa.DataBindings.Clear();
            ewTxtDivisa.DataBindings.Add("Text", _oPortes, "_ImporteDivisa");
        }

        /// <summary>
        /// Ocultar los campos referentes a kms especiales documentos internacionales y portes
        /// </summary>
        private void PortesIntrastat()
        {
            //Se ocultan si es Pedido/Presupuesto/Depósito (no son necesarios hasta la factura)
            if (((dynamic)_oDocVentaRef)._TipoDocumento == eTipoDocumento.PedidoVenta
                || ((dynamic)_oDocVentaRef)._TipoDocumento == eTipoDocumento.PresupuestoVenta
                || ((dynamic)_oDocVentaRef)._TipoDocumento == eTipoDocumento.DepositoVenta)
            {
                // Other document types leave visibility unchanged here; nothing in this method
                // makes the fields visible again.
                ewLblGastosNF.Visible = false;
                ewLblKmDestino.Visible = false;
                ewLblKmFrontera.Visible = false;
                ewTxtGastosNF.Visible = false;
                ewTxtKmDestino.Visible = false;
                ewTxtKmFrontera.Visible = false;

                ewchTriangular.Visible = false;                

                // Esta queda en la posición que ocupaba Triangular->Posición
                ewLblCondiEntrega.Top = ewchTriangular.Top + 3;
                // The delivery-conditions box takes the hidden triangular checkbox's slot, with
                // its label 3 pixels lower.
                ewTxtCondEntrega.Top = ewchTriangular.Top;
            }
        }
    }
}
