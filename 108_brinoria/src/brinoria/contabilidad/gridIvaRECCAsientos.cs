/*
 * Shows the RECC VAT data of one accounting entry line, reusing gridIvaAsientos.
 * _DataSourceDesgloseIVA wraps the line's _DatosIvaRECC in a one-item BindingList and binds it to
 * the inherited _Grid. The row pre-paint override is empty, so rows get no custom styling. The
 * designer section builds a docked ewgrid with the window colour and hidden row headers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public class gridIvaRECCAsientos : gridIvaAsientos
    {
        private System.ComponentModel.IContainer components;
        private ewgrid ewgridIvaRECCAsientos;

        public gridIvaRECCAsientos()
        {
        }
        protected override void _DataSourceDesgloseIVA(IAsientosLinea toAsientosLinea)
        {
            this._Grid.DataSource = BindingListLinea_IVA(toAsientosLinea);
        }

        protected override void _GridIvaAsientos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        #region Métodos Privados

        /// <summary>
        /// Returns an empty list for a null line, so the grid clears. Otherwise the list holds the
        /// line's RECC data as its only item.
        /// </summary>
        BindingList<IAsientosDatosIvaRECC> BindingListLinea_IVA(IAsientosLinea toAsientoLinea)
        {
            BindingList<IAsientosDatosIvaRECC> loLineasBindingList = new BindingList<IAsientosDatosIvaRECC>();

            if (toAsientoLinea != null)
            {
                loLineasBindingList.Add(toAsientoLinea._DatosIvaRECC);
            }

            return loLineasBindingList;

        }

        #endregion

        #region Código generado por el diseñador

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ewgridIvaRECCAsientos = new ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridIvaRECCAsientos)).BeginInit();
            this.SuspendLayout();
            // 
            // ewgridIvaRECCAsientos
            // 
            this.ewgridIvaRECCAsientos._BackgroundColor = SystemColors.Window;
            this.ewgridIvaRECCAsientos.BackgroundColor = SystemColors.Window;
            this.ewgridIvaRECCAsientos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewgridIvaRECCAsientos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridIvaRECCAsientos.Dock = DockStyle.Fill;
            this.ewgridIvaRECCAsientos.EnableHeadersVisualStyles = false;
            this.ewgridIvaRECCAsientos.Location = new Point(0, 0);
            this.ewgridIvaRECCAsientos.Name = "ewgridIvaRECCAsientos";
            this.ewgridIvaRECCAsientos.RowHeadersVisible = false;
            this.ewgridIvaRECCAsientos.Size = new Size(968, 100);
            this.ewgridIvaRECCAsientos.TabIndex = 1;
            // 
            // gridIvaRECCAsientos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewgridIvaRECCAsientos);
            this.Name = "gridIvaRECCAsientos";
            this.Size = new Size(968, 100);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridIvaRECCAsientos)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
