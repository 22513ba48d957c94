/*
 * Manages the additional expenses of a purchase document held in the `_Gastos` table. It opens an
 * editing dialog, loading the expenses first if none are in memory. It checks whether expenses may
 * be edited here or call for a recalculation. It also fills the keys and amounts of a newly
 * appended expense row.
 */
using System;
using System.Data;
using brinoria.db;
namespace brinoria.docscompra {
   public partial class GastosAdicionales {

      #region public

      public bool _ShowGastosAdicionales() {
         bool llError = true;
         brinoria.docscompra.Forms.frmGastosAdicionales oFrmGastosAdic = new brinoria.docscompra.Forms.frmGastosAdicionales();
         oFrmGastosAdic._GastosAdicionales = this;
         // The read-only rule is only applied when a document is attached, so without one the
         // dialog keeps its default mode.
         if (_Documento != null) {
            oFrmGastosAdic._ReadOnly = _Documento._EnUso || EsFacturaCompraAutoFactura();
         }
         // Loads only when the table is empty, so rows already edited in memory are not reloaded
         // over.
         if (_Gastos == null || _Gastos.Rows.Count == 0) {
            Load(true);
         }
         oFrmGastosAdic._ShowDialog();
         return llError;
      }

      public bool _ControlGastosAdicionales() {
         bool llRecalcular = false;
         // Returns false with `_lcMensaje_Error` set when the invoice's delivery notes carry
         // expenses. It returns true only when a non-invoice document's header invoice already has
         // expenses.
         if (_Tipo == "1" || (_oDocumento != null && _oDocumento is ewDocCompraFACTURA)) {
            this.RefreshPropertiesDocumento();
         }
         if (_lFactura) {
            string lcWhereFact = string.Empty;
            foreach (AlbaranCompraFactura oAlbFact in _oDocumento._AlbaranesCompraFactura) {
               if (!string.IsNullOrWhiteSpace(lcWhereFact)) lcWhereFact += " OR ";
               // Builds an OR chain over every linked delivery note, padding each number with
               // `_lnLongFactCompra - 10` spaces. For example, a length of 20 appends 10 spaces.
               lcWhereFact += " factura = " + DB.SQLString(oAlbFact._Numero + new string(' ', _lnLongFactCompra - 10));
            }
            if (!string.IsNullOrWhiteSpace(lcWhereFact) && this.ExistGastosAlbaranes(lcWhereFact)) {
               _lcMensaje_Error = "Esta factura tiene gastos adicionales a nivel de albarán de compra." + Environment.NewLine + "Para modificar los gastos adicionales debe hacerlo desde la entrada de albaranes de compra.";
               return false;
            }
         } else {
            if (!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura) && this.ExistGastoFactura(_oDocumento._Cabecera._Factura)) llRecalcular = true;
         }
         return llRecalcular;
      }

      public void _GastoNewRow(string tcGasto = "", string tcDefinicion = "", decimal tnImporte = 0, decimal tnImporteDiv = 0) {
         // Acts only on the last row and only when its `empresa` is blank, so repeat calls leave a
         // filled row untouched.
         if (_Gastos.Rows.Count == 0) return;
         DataRow oRow = _Gastos.Rows[_Gastos.Rows.Count - 1];
         if (string.IsNullOrWhiteSpace(Convert.ToString(oRow["empresa"]))) {
            oRow["empresa"] = _cEmpresa;
            oRow["numero"] = GetNumeroFactura();
            oRow["proveedor"] = _cProveedor;
            oRow["tipo"] = _cTipo;
            if (!string.IsNullOrWhiteSpace(tcGasto)) {
               oRow["gasto"] = tcGasto;
               if (string.IsNullOrWhiteSpace(oRow["gastocs"].ToString())) {
                  oRow["gastocs"] = tcGasto;
               }
            }
            if (!string.IsNullOrWhiteSpace(tcDefinicion)) {
               oRow["definicion"] = tcDefinicion;
            }
            oRow["importecs"] = 0;
            oRow["importedivcs"] = 0;
            oRow["importe"] = tnImporte;
            oRow["importediv"] = tnImporteDiv;
            oRow["incrementar"] = false;
         }
      }

      #endregion
   }

}
