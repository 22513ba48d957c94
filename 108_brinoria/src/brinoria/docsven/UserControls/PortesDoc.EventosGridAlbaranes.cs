/*
 * Connects the delivery-note grid's events and, when a cell is entered, copies the delivery
 * condition, non-invoiced expenses and destination and border kilometres of that cell's bound row
 * into the edit boxes. The value-changed handler is the only one detached before it is attached.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;
using System.Drawing.Drawing2D;

namespace brinoria.docsven.UserControls
{
    public partial class PortesDoc : UserControl, IObjetoDocumento
    {
        #region CONFIGURACIÓN GRID ALBARANES
        private void SubscripcionEventosGridAlbaranes()
        {
          

            // Detaching first keeps a repeated call from attaching this handler twice.
            this.ewgridAlbaranes.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridAlbaranes_CellValueChanged);
            this.ewgridAlbaranes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridAlbaranes_CellValueChanged);
            this.ewgridAlbaranes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridAlbaranes_CellClick);
            this.ewgridAlbaranes.CellEnter += new DataGridViewCellEventHandler(this.EwgridAlbaranes_CellEnter);
        }

        void EwgridAlbaranes_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Obtenemos la referencia a la celda actual
            DataGridViewCell celda = this.ewgridAlbaranes.CurrentCell;

            // Si se ha establecido la referencia nos traemos el valor.
            if (celda != null)
            {
                // Assumes the grid is bound to a DataView; rows without a bound item, such as
                // the new row, are skipped.
                DataRowView drv = (DataRowView)celda.OwningRow.DataBoundItem;
                if (drv == null) return;
                // A DBNull value converts to an empty string here.
                ewTxtCondEntrega.Text = Convert.ToString(drv["c_ent"]);
                // These numeric conversions expect each column to hold a number.
                ewTxtGastosNF.Value = Convert.ToDecimal(drv["gastosnf"]);
                ewTxtKmDestino.Value = Convert.ToDecimal(drv["kmdestino"]);
                ewTxtKmFrontera.Value = Convert.ToDecimal(drv["kmfrontera"]);
                
                
                // Selecting the entered cell keeps the row that the edit boxes now show
                // highlighted.
                ewgridAlbaranes.CurrentCell.Selected = true;
            }

        }

        void EwgridAlbaranes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell celda = this.ewgridAlbaranes.CurrentCell;
        }

        #endregion
    }
}
