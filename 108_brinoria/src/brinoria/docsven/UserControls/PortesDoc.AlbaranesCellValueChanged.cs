/*
 * Keeps the two amounts of a delivery-note grid row in step after the user edits one of them.
 * Editing "Importe" rewrites "importediv", and editing "ImporteDiv" rewrites "importe". The value
 * is copied as it is when the document has no currency or uses the global currency, and converted
 * otherwise. After either edit, the shipping cost may be flagged as manual, and the totals are
 * recomputed.
 */
using brinoria.docsven.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class PortesDoc : UserControl, IObjetoDocumento
    {
        private void EwgridAlbaranes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string text3 = string.Empty;
            bool flag = false;
            DataGridViewCell currentCell = ewgridAlbaranes.CurrentCell;
            // With no current cell there is no edited row to read, so nothing is synced or
            // recomputed.
            if (currentCell == null)
            {
                return;
            }

            DataRowView dataRowView = (DataRowView)currentCell.OwningRow.DataBoundItem;
            text3 = currentCell.OwningColumn.Name;
            _ = (DataTable)ewgridAlbaranes.DataSource;
            switch (text3)
            {
                case "Importe":
                    {
                        decimal d = Convert.ToDecimal(dataRowView["importe"]);
                        // An empty currency code counts as the global currency, so both columns
                        // hold the same figure.
                        if (string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Divisa) || _oDocVentaRef._Cabecera._Divisa == Convert.ToString(EW_GLOBAL._Moneda._Codigo))
                        {
                            dataRowView["importediv"] = d;
                        }
                        else
                        {
                            // Converts from the global currency into the document currency, using
                            // the header's exchange rate and the currency's sale-price mask.
                            dataRowView["importediv"] = Divisa._Convertir_Importe_Moneda(d, EW_GLOBAL._Moneda._Codigo, _oDocVentaRef._Cabecera._Divisa, _oDocVentaRef._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP, _oDocVentaRef._Cabecera._Cambio);
                        }

                        flag = true;
                        break;
                    }
                case "ImporteDiv":
                    {
                        decimal num = Convert.ToDecimal(dataRowView["importediv"]);
                        if (string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Divisa) || _oDocVentaRef._Cabecera._Divisa == Convert.ToString(EW_GLOBAL._Moneda._Codigo))
                        {
                            dataRowView["importe"] = num;
                        }
                        else
                        {
                            // The reverse conversion goes from the document currency into
                            // _lcMoneda and passes no mask.
                            dataRowView["importe"] = Divisa._Convertir_Importe_Moneda(num, _oDocVentaRef._Cabecera._Divisa, _lcMoneda, _oDocVentaRef._Cabecera._Cambio);
                        }

                        flag = true;
                        break;
                    }
            }

            // Edits to any other column leave the amounts and totals untouched.
            if (flag)
            {
                if (_llCliPort)
                {
                    // Marks the shipping cost as manual, then re-reads the checkbox's first
                    // binding so the screen shows the new state.
                    _oPortes._Manual = true;
                    ewChkManual.DataBindings[0].ReadValue();
                }

                RefrescarTotalPortes();
            }
        }
    }
}
