/*
 * Checks and reacts to the invoice transfer dialog's inputs. Valid gates the transfer on the
 * invoice date and options, the cancel button resets the result fields, and changing the invoice
 * date copies it to the operation date and, for multi-currency documents, to the virtual document
 * that feeds the currency control.
 */
using System;
using System.Windows.Forms;
//||  ADICION
using brinoria.formul.Forms;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.docsven.UserControls;
using brinoria.objetos;
using brinoria.@global;
using brinoria.formul;
//||
namespace brinoria.docsven.Forms { 
    public partial class frmTraspasoFactura:FormDialog {
        #region Validaciones de los campos
        /// <summary>
        /// Validaciones generales
        /// </summary>
        private bool Valid() {            
            bool lresultado = true;
            string cMensaje;

            // A date outside the fiscal year stops validation at once, and the returned message is
            // not used here.
            if (FUNCTIONS._Fecha_FueraEjercicio(this.ewFecha.Value, true, true, 0, out cMensaje)) {
                return false;
            }

            // An electronic invoice needs the invoice to be posted to the accounts, so this blocks
            // without asking.
            if (!ewchkContabilizarFactura.Checked && ewchkCrearFacturaElectronica._Activado == true) {
                FUNCTIONS._MessageBox($"Imposible crear factura electrónica.{Environment.NewLine}Para crear factura electrónica se debe contabilizar la factura.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                lresultado = false;
                return lresultado;
            }
            // An issue date earlier than the operation date only warns, and the user may still
            // continue.
            if (this.ewFecha.Value.Date < this.ewFechaOperacion.Value.Date && this._Documento._MessageBox($"La fecha de emisión de la factura es anterior a la fecha de operación.{Environment.NewLine}{Environment.NewLine}¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No) {
                lresultado = false;
            }

            return lresultado;
        }
        #endregion 

        #region Eventos
        /// <summary>
        /// Cancelling puts every result field back to a default: both dates to today, an empty
        /// warehouse, no preview and no exchange rate.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e) {
            _dFechaFactura = DateTime.Today;
            _dFechaOperacion = DateTime.Today;
            _cAlmacenFactura = "";
            _lVisualizarFactura = false;
            _nCambioFactura = null;
        }

        bool EsAsesorContable() {
            int lidAsesor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // With solution 1 this is true whatever the adviser value; with solution 2 and adviser
            // 0 it is false.
            return (EW_GLOBAL._Solucion <= 1 || lidAsesor > 0);
        }

        /// <summary>
        /// Evento para controlar el cambio de valor de la fecha
        /// </summary>
        private void EventoFecha_ValueChanged(object sender, EventArgs e) {
            // The operation date follows each issue date change, overwriting any earlier manual
            // edit.
            ewFechaOperacion.Value = ewFecha.Value;
            if (_EsDivisaEmpresa) return;
                        
            // Only a changed date updates the virtual header (date part only) and refreshes the
            // currency control.
            if (_Documento != null && _Documento._Multidivisa && _DocumentoVirtual._Cabecera._Fecha != ewFecha.Value) {
                _DocumentoVirtual._Cabecera._Fecha = ewFecha.Value.Date;
                _oDivisaDocumentos._Refresh();
            }
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
