/*
 * Handles control events of the works certification form. Pressing Enter in the number box loads
 * that document, refreshes the screen and focuses the first grid line that has a tax type. Lines
 * without a tax type are painted as read-only blue italic rows. The comments checkbox is copied
 * onto the loaded document.
 */
using System;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.formul;
using brinoria.objetos;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docsven.Forms
{
	public partial class frmCertifObra : FormBaseDocumento
	{
		private void ewtextboxNumero_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' && !ewtextboxNumero.ReadOnly)
			{

                // A blank number with less than full access is refused before loading, since only
                // full access may create new certifications.
                if (String.IsNullOrWhiteSpace(ewtextboxNumero.Text) && _NivelAcceso != _TiposAccesosPantalla.Completo)
                {
                    _MessageBox("No dispone de permisos para generar nuevas certificaciones.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    return;
                }

                Documento._Numero = ewtextboxNumero.Text;
				Documento._Load();
				RefreshPantalla();
				// Marking the key handled and clearing it keeps Enter from reaching the text box.
				e.Handled = true;
				e.KeyChar = '\0';
				// If loading leaves the number blank, the box is cleared and the grid is not
				// touched.
				if (String.IsNullOrWhiteSpace(Documento._Numero))
				{
					ewtextboxNumero.Text = "";
					return;
				}
				if (mantegridLinies._Grid.Rows.Count > 0)
				{
					// Scans from row 0 and stops at the first row whose tax type text is not
					// blank. With rows [blank, "21"], row 1 is chosen. If every row is blank, only
					// focus moves.
					int n = -1;
					DataGridViewRow dataGridViewRow = null;
					do
					{
						n++;
						if (! String.IsNullOrWhiteSpace(((CertifObra.CertifObraDetalle.Linia)mantegridLinies._Grid.Rows[n].DataBoundItem)._Tipo_IVA.ToString()))
						{
							dataGridViewRow = mantegridLinies._Grid.Rows[n];
							break;
                        }
					}
					while (n < mantegridLinies._Grid.Rows.Count - 1);
					if (dataGridViewRow != null)
					{
						mantegridLinies._Grid.CurrentCell = dataGridViewRow.Cells["_Facturada"];
					}
					mantegridLinies._Grid.Focus();

                }

            }
        }

        private void MantegridLinies__RowPrePaint(object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e)
        {

            // Each row with a blank tax type is restyled and locked on every repaint, and each
            // repaint creates a new italic font.
            if (String.IsNullOrWhiteSpace(((CertifObra.CertifObraDetalle.Linia)mantegridLinies._Grid.Rows[e.RowIndex].DataBoundItem)._Tipo_IVA.ToString()))
            {
                mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                Font font = new Font(mantegridLinies._Grid.Font, FontStyle.Italic);
                mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.Font = font;
                mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.Format = "###,###.##";
                mantegridLinies._Grid.Rows[e.RowIndex].ReadOnly = true;
            }

        }

        private void frmServeis_Shown(object sender, EventArgs e)
        {
            BackColor = SystemColors.Control;
            txtObra.Focus();
        }

        private void btOpciones_Click(object sender, EventArgs e)
        {
        }

        private void ewtextboxPresuven_TextChanged(object sender, EventArgs e)
        {
        }

        private void ewPanelContenido_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Mirrors the checkbox onto the document, which is cast to CertifObra.
        /// </summary>
        private void ewcheckboxIncluirComentarios_CheckedChanged(object sender, EventArgs e)
        {
			((CertifObra)Documento)._IncluirComentarios = ewcheckboxIncluirComentarios.Checked;

       }
    }
}
