// Written from its caller (frmAcumulacionPuntosTarjetaFidelizacion.cmdFactorPtos_Click): no file
// of the tree holds this window. It lists the point factors applied to each line of the document,
// the table that fideliza._Calcular_Puntos returns (one row per line: article, amount, factor,
// bonus and the points worked out).
using System.Data;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace gardenix.fideliza.Visual.Forms
{
    public class frmFactorPuntosAplicado : FormDialog
    {
        private DataGridView dgvFactores;

        public frmFactorPuntosAplicado()
        {
            this.dgvFactores = new DataGridView();
            this.dgvFactores.Dock = DockStyle.Fill;
            this.dgvFactores.ReadOnly = true;
            this.dgvFactores.AllowUserToAddRows = false;
            this.dgvFactores.AllowUserToDeleteRows = false;
            this.dgvFactores.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.Controls.Add(this.dgvFactores);
            this.ClientSize = new System.Drawing.Size(640, 320);
            this.Text = "Factores de puntos aplicados";
        }

        /// <summary>Shows the factors of the table as a dialog.</summary>
        public void _Show(DataTable tdtPuntos)
        {
            this.dgvFactores.DataSource = tdtPuntos;
            this.ShowDialog();
        }
    }
}
