/*
 * Manages the grid of purchase delivery notes and their freight charges. It titles the freight
 * columns by whether VAT is included and by currency, and wires the grid events. On cell entry it
 * copies the current row's freight conditions into the edit fields. On any cell value change it
 * re-sums freight across all rows into the shared _oPortes object and the total boxes. The
 * handlers only run after SubscripcionEventosGridAlbaranes has attached them.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    public partial class frmPortesCompra : FormDialog
    {
        private void ConfigurarColumnaPortes()
        {
            string lcPortes = ewChkIvaInc.Checked ? "Importe IVA portes" : "Importe portes";
            // Two headers are set only when currency purchasing is on and the reference document
            // has a non-blank currency other than _lcMoneda. Column 1 then shows the company
            // currency symbol and column 2 the document currency symbol.
            if (_llDivisaCompras && (_oDocCompraRef != null) && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Divisa) && (_oDocCompraRef._Cabecera._Divisa != _lcMoneda))
            {
                ewgridAlbaranes.Columns[1].HeaderText = lcPortes + " (" + Divisa._ObtenerSimboloDivisa(_loDivMonedaEmpresa._Codigo) + ") ";
                ewgridAlbaranes.Columns[2].HeaderText = lcPortes + " (" + Divisa._ObtenerSimboloDivisa(_oDocCompraRef._Cabecera._oDivisa._Codigo) + ") ";
            }
            else
            {
                // In the single-currency case only column 1 is retitled, and column 2 keeps
                // whatever header it already had.
                this.ewgridAlbaranes.Columns[1].HeaderText = lcPortes;
            }
        }
        private void SubscripcionEventosGridAlbaranes()
        {
            // Removing the handler before adding it stops CellValueChanged from firing twice per
            // edit if this method runs more than once.
            ewgridAlbaranes.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridAlbaranes_CellValueChanged);
            ewgridAlbaranes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridAlbaranes_CellValueChanged);
            ewgridAlbaranes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridAlbaranes_CellClick);
            ewgridAlbaranes.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridAlbaranes_CellEnter);
        }

        private void EwgridAlbaranes_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell loCelda = ewgridAlbaranes.CurrentCell;
            if (loCelda == null) return;
            string _lcSerieAlbaran = (string)this.ewgridAlbaranes[0, loCelda.RowIndex].Value;
            // With a single row and _lChangeCond false, the condition fields are left untouched
            // and keep their current values.
            if (_lChangeCond || ewgridAlbaranes.Rows.Count > 1)
            {
                // Each row must be bound to an AlbaranCompraFactura, or the cast throws. Convert
                // turns a null property into an empty string, zero or false.
                this.ewTxtCondEntrega.Text = Convert.ToString(((AlbaranCompraFactura)(this.ewgridAlbaranes.Rows[loCelda.RowIndex].DataBoundItem))._Portesc_Condiciones_Entrega);
                this.ewTxtGastosNF.Value = Convert.ToDecimal(((AlbaranCompraFactura)(this.ewgridAlbaranes.Rows[loCelda.RowIndex].DataBoundItem))._Portesc_GastosNF);
                this.ewTxtKmDestino.Value = Convert.ToDecimal(((AlbaranCompraFactura)(this.ewgridAlbaranes.Rows[loCelda.RowIndex].DataBoundItem))._Portesc_KmDestino);
                this.ewTxtKmFrontera.Value = Convert.ToDecimal(((AlbaranCompraFactura)(this.ewgridAlbaranes.Rows[loCelda.RowIndex].DataBoundItem))._Portesc_KmFrontera);
                this.txtPaises1._Codigo = Convert.ToString(((AlbaranCompraFactura)(this.ewgridAlbaranes.Rows[loCelda.RowIndex].DataBoundItem))._Portesc_Pais);
                this.ewchTriangular.Checked = Convert.ToBoolean(((AlbaranCompraFactura)(this.ewgridAlbaranes.Rows[loCelda.RowIndex].DataBoundItem))._Portesc_Triangular);
            }
            ewgridAlbaranes.CurrentCell.Selected = true;
        }

        private void EwgridAlbaranes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string _lcOperacio = string.Empty;
            string _lcVentana = string.Empty;
            string _lcTabla = string.Empty;
            if (ewgridAlbaranes.CurrentCell == null) return;
            // Totals are rebuilt from every row on each edit, not adjusted by the changed cell
            // alone.
            RefrescarTotalPortes();
        }

        private void EwgridAlbaranes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            object lCurrentCell = ewgridAlbaranes.CurrentCell;
        }

        
        private void RefrescarTotalPortes()
        {
            // The cast requires the grid's DataSource to be a BindingList<AlbaranCompraFactura>,
            // and throws otherwise.
            BindingList<AlbaranCompraFactura> lGridDataBindingList = (BindingList<AlbaranCompraFactura>)ewgridAlbaranes.DataSource;

            // Company-currency and document-currency amounts are summed separately. For example,
            // rows of 10 and 5.5 give _Importe 15.5, which is also shown in ewTxtImporte.
            _oPortes._Importe = lGridDataBindingList.Sum(p => p._Portesc_Importe);
            _oPortes._ImporteDivisa = lGridDataBindingList.Sum(p => p._Portesc_ImporteDiv);
            this.ewTxtImporte.Value = lGridDataBindingList.Sum(p => p._Portesc_Importe);
            this.ewTxtImporteDiv.Value = lGridDataBindingList.Sum(p => p._Portesc_ImporteDiv);
        }
    }
}
