using System;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    partial class frmTransitoDUA
    {
        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ewcheckboxExenta_CheckedChanged(object sender, EventArgs e)
        {
            if (ewcheckboxExenta.Checked)
            {
                Documento._Exento = ewcheckboxExenta.Checked;
                ewcheckboxExenta.Checked = Documento._Exento;
            }
            else
            {
                Documento._Exento = false;
            }
        }

        private void ewchProrrataAplicar_Click(object sender, EventArgs e)
        {
            if (!(sender as brinoria.objetos.ewcheckbox).Checked)
            {
                Documento._ProrrataRegEspAplicar = false;
            }
            else
            {
                Documento._ProrrataRegEspAplicar = true;
                Documento._ProrrataRegEspOperNoDeducible = false;
                ewchProrrataOperNoDeduc.Checked = false;
            }
        }

        private void ewchProrrataOperNoDeduc_Click(object sender, EventArgs e)
        {           
            if (!(sender as brinoria.objetos.ewcheckbox).Checked)
            {
                Documento._ProrrataRegEspOperNoDeducible = false;
            }
            else
            {
                Documento._ProrrataRegEspOperNoDeducible = true;
                Documento._ProrrataRegEspAplicar = false;
                ewchProrrataAplicar.Checked = false;
            }
        }

        private void MantegridTransitario__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        { if (tdgvRowDelete == null) return;
            System.Windows.Forms.DialogResult liRetVal = _MessageBox("¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No);
            tlOk = (liRetVal == System.Windows.Forms.DialogResult.Yes);
        }

        private void MantegridTransitario__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            FocusGridLineas(mantegridTransitario, 0);
        }

        private void MantegridDUA__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete == null) return;
            System.Windows.Forms.DialogResult liRetVal = _MessageBox("¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No);
            tlOk = (liRetVal == System.Windows.Forms.DialogResult.Yes);
        }

        private void MantegridDUA__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            FocusGridLineas(mantegridDUA, 0);
        }

        private void FocusGridLineas(brinoria.objetos.UserControls.Mantegrid toManteGrid, int tnIndiceRow = 0)
        {
            if (_EstadoDocumento != brinoria.formul.EstadosDocumento.NoHayDocumento)
            {
                if (toManteGrid._Grid.Rows.Count > 0)
                {
                    int lnIndiceRow = 0;
                    if (tnIndiceRow > 0) lnIndiceRow = tnIndiceRow;
                    toManteGrid._Grid.Rows[lnIndiceRow].Cells["_Tipo_Iva"].Selected = true;
                } 
                toManteGrid._Grid.Focus();
            }
        }
    }
}
