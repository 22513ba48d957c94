/*
 * Helpers for the detail grid of the transfer dialog. Grid rows are read by column-index fields,
 * and row positions double as indexes into _oTraspaso. Barcode reads add units and weight to a row
 * and then re-run the transfer review. A flag keeps the CellValueChanged handler attached at most
 * once. The form also acts as a progress observer driving the status bar, and controls the
 * shipping-cost checkbox, whose warning is muted while MarcarPortes sets it in code.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.IO.Compression;
using brinoria.@global;
using brinoria.functions;
using brinoria.docsven;
using Ionic.Zip;
using brinoria.objetos;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using brinoria.botones;
using brinoria.botones.Clases;
using Microsoft.VisualBasic.PowerPacks;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.articulo;
using static brinoria.functions.FUNCTIONS;
using static System.Windows.Forms.ListBox;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : brinoria.formul.Forms.FormDialog, brinoria.interficies.IProgresoObserver<ProgresoProceso>
    {
        #region methods
        /// <summary>
        /// Compares the row's maximum with its transfer quantity, in units when the work-unit cell
        /// holds the "unidades" text and in boxes otherwise. The test is strict: a maximum of 10
        /// with 10 to transfer gives false. A null row also gives false.
        /// </summary>
        private bool NoExcede(DataGridViewRow toGridViewRow)
        {
            if (toGridViewRow != null)
            {
                if (toGridViewRow.Cells[_nIndexColUnidadTrabajo].Value.Equals(UnidadesTrabajo.unidades.ToString()))
                {
                    return Convert.ToDecimal(toGridViewRow.Cells[_nIndexColMaximoUnidades].Value) > Convert.ToDecimal(toGridViewRow.Cells[_nIndexColUnidadesTraspaso].Value);
                }
                else
                {
                    return Convert.ToDecimal(toGridViewRow.Cells[_nIndexColMaximoCajas].Value) > Convert.ToDecimal(toGridViewRow.Cells[_nIndexColCajasTraspaso].Value);
                }
            }

            return false;
        }

        private void AsignarPorBarras(int indiceFila, dynamic loLin, BuscarPorBarras buscarPorBarras)
        {
            // A negative index means the barcode matched no row, so nothing is changed.
            if (indiceFila < 0)
                return;

            ewgridDetalle.CurrentCell = ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColUnidadesTraspaso];

            // Rows that work in boxes are left untouched unless single-box mode is on. Any row
            // that passes is switched to work in units before the barcode quantities are added.
            if (_lModUnicaja || Convert.ToString(ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColUnidadTrabajo].Value) != UnidadesTrabajo.cajas.ToString())
            {
                ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColUnidadTrabajo].Value = UnidadesTrabajo.unidades.ToString();
                ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColUnidadesTraspaso].Value = Convert.ToDecimal(ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColUnidadesTraspaso].Value) + buscarPorBarras._Unidades;
                ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColPesoTraspaso].Value = Convert.ToDecimal(ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColPesoTraspaso].Value) + buscarPorBarras._PesoPrecio;

                // If the EAN-128 extensions are not accepted, the same units and weight are
                // subtracted again. The row then returns to its earlier totals, but the review
                // below still runs.
                if (!this._ExtensionesEAN128(loLin, buscarPorBarras))
                {
                    ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColUnidadesTraspaso].Value = Convert.ToDecimal(ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColUnidadesTraspaso].Value) - buscarPorBarras._Unidades;
                    ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColPesoTraspaso].Value = Convert.ToDecimal(ewgridDetalle.Rows[indiceFila].Cells[this._nIndexColPesoTraspaso].Value) - buscarPorBarras._PesoPrecio;
                }

                _Revisar_Traspaso(true);

            }
        }

        void btConsultarAsignacion_Click(object sender, EventArgs e)
        {
            // CurrentRow.Index is used directly as the index into _oTraspaso, so grid rows and
            // transfer lines must stay in the same order.
            if (!_Es_Linea_Extendida(ewgridDetalle.CurrentRow.Index))
            {
                FUNCTIONS._MessageBox("No existe información para consultar."
                                , "Consultar asignación"
                                , System.Windows.Forms.MessageBoxButtons.OK
                                , System.Windows.Forms.MessageBoxIcon.Asterisk);

                return;
            }
            _Revisar_Traspaso(false);
        }

        // AL PULSAR KEYUP SOBRE EL GRID
        private void ewgridDetalle_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // F5 only acts when the current cell is in the article column. It opens the
                // article maintenance, pre-filled with the cell's code when the cell is not blank.
                if (this.ewgridDetalle.Columns[NomColsLinea._Articulo.ToString()].Index == this.ewgridDetalle.CurrentCell.ColumnIndex)
                {
                    btMantes objBtn = new btMantes { _NombreMante = "ARTICULO" };
                    if (!String.IsNullOrWhiteSpace(Convert.ToString(this.ewgridDetalle.CurrentCell.Value)))
                        objBtn._Codigo = this.ewgridDetalle.CurrentCell.Value.ToString();
                    objBtn.PerformClick();
                }
            }
        }

        private bool _Es_Linea_Extendida(int lnRow)
        {
            return _oTraspaso[lnRow]._EsUnaLineaExtendida;
        }

        private void _ReasignarEventoCellClick()
        {
            // Without the flag, a second call would subscribe the handler twice and every cell
            // change would be processed twice. Removing works the same way, so the pair can be
            // called in any order.
            if (!_EventoCellClickAsignado)
                ewgridDetalle.CellValueChanged += ewgridDetalle_CellValueChanged;
            _EventoCellClickAsignado = true;
        }

        private void _DesasignarEventoCellClick()
        {
            if (_EventoCellClickAsignado)
                ewgridDetalle.CellValueChanged -= ewgridDetalle_CellValueChanged;
            _EventoCellClickAsignado = false;
        }

        bool _EsUnaSerie(IDocumentLinea toLinea)
        {
            // Venta
            if (toLinea is Docsven.IDocVentaLin)
            {
                return ((Docsven.IDocVentaLin)toLinea)._oArticulo._UsaSeries;
            }

            if (toLinea is IDocCompraLin)
            {
                return ((IDocCompraLin)toLinea)._oArticulo._UsaSeries;
            }
            return false;
        }

        private bool _EsUnEscandallo(IDocumentLinea toLinea)
        {
            string lcTipo = "";

            // Venta
            if (toLinea is Docsven.IDocVentaLin)
            {
                lcTipo = ((Docsven.IDocVentaLin)toLinea)._Escandal.TrimEnd();
            }
            else if (toLinea is IDocCompraLin)
            {
                lcTipo = ((IDocCompraLin)toLinea)._Escandal.TrimEnd();
            }

            // Trailing spaces are trimmed first, and the suffix test ignores case. So "ABC" gives
            // true, while "xlin" or a blank value gives false.
            return (!String.IsNullOrWhiteSpace(lcTipo) && !lcTipo.ToUpper().EndsWith("LIN"));
        }

        #endregion

        #region Progreso

        public void OnCompleted()
        {
            _oStatusBar.Visible = false;
        }

        public void OnError(Exception error)
        {
            DB.Registrar_Error(error);
        }

        public void OnNext(ProgresoProceso toProgreso)
        {
            // A null progress report is ignored. Otherwise the percentage goes straight into the
            // bar, so it must lie within the bar's Minimum–Maximum range.
            if (toProgreso == null)
                return;

            _oProgressBar.Value = toProgreso._Porcentage;
        }

        public void OnStart()
        {
            _oStatusLabel.Text = "";
            _oProgressBar.Value = 0;
            _oOperationLabel.Text = "";

            _oStatusBar.Visible = true;
            // AutoSize is turned off before the width is set, so that the fixed width of 356 is
            // not overridden by automatic sizing.
            _oProgressBar.AutoSize = false;
            _oProgressBar.Width = 356;
        }

        #endregion

        #region Portes
        private void chTraspasarPortes_CheckedChanged(object sender, EventArgs e)
        {
            // The warning check runs before the portes text box is enabled or disabled to match
            // the checkbox.
            ControlPortesDocumento();
            ewTxtPortes1.Enabled = chTraspasarPortes.Checked;
        }

        private void ControlPortesDocumento()
        {
            // Setting Checked in code raises CheckedChanged. MarcarPortes clears this flag while
            // it does so, so no warning pops up during setup.
            if (lMostrarMsgPortes == false)
                return;

            // The warning applies to sales documents carrying a non-zero shipping amount when the
            // transfer configuration gives the destination no shipping-cost control (the sales
            // configurators set it for the destinations that manage shipping costs).
            if (_TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas && !_ConfTraspaso._Control_Traspaso_Portes && _oPortes != null && _oPortes._Importe != 0)
            {
                // The warning appears when the checkbox is hidden, when it is ticked, or when
                // automatic portes control is on. A user who unticks a visible checkbox is not
                // warned.
                if (chTraspasarPortes.Visible == false || chTraspasarPortes.Checked == true || _ConfTraspaso._Control_Traspaso_Portes_Auto == true)
                {
                    // El documento destino no tiene la funcionalidad de gestión de portes.\r\nNo se traspasarán los portes.
                    string msg = "El documento destino no tiene la funcionalidad de gestión de portes." + Environment.NewLine + "No se traspasarán los portes.";
                    _MessageBox(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                }
            }
        }

        private void MarcarPortes()
        {
            // Muted here and restored at the end, so the CheckedChanged raised by the assignment
            // below skips the warning.
            lMostrarMsgPortes = false;

            // The checkbox and its panel are shown only when portes control is on, automatic
            // control is off and lClientePotencialPortesAuto is false.
            bool visible = (_ConfTraspaso._Control_Traspaso_Portes && !_ConfTraspaso._Control_Traspaso_Portes_Auto && !lClientePotencialPortesAuto);

            chTraspasarPortes.Visible = visible;
            // The initial tick comes from the global variable "wl_traspasoportes" only when portes
            // control is configured; otherwise it starts unticked.
            chTraspasarPortes.Checked = (_ConfTraspaso._Control_Traspaso_Portes ? Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_traspasoportes")) : false);
            ewPanelPortes.Visible = visible;
            ewTxtPortes1.Enabled = chTraspasarPortes.Checked;

            lMostrarMsgPortes = true;
        }

        #endregion

        #region Revisar Traspaso

        private bool PermitirTraspasarMasUnidadesQueDocumentoOrigen()
        {
            bool lret = true;
            // Extra units are refused for deposit-purchase or deposit-sale origins, when the GAPED
            // module is active, or when converting into a sale. Every other case allows them.
            if (_TipoDocOrigen.Equals(eTipoDocumento.DepositoCompra) || _TipoDocOrigen.Equals(eTipoDocumento.DepositoVenta)
                || EW_GLOBAL._ModuloActivo("GAPED") || _lConvertirEnVenta)
            {
                lret = false;
            }

            return lret;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The shape container is released on its own helper path, before the designer
            // components and the base form.
            if (disposing)
                _DisposeShapeContainer(shapeContainer1);

            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
