using System;
using System.Windows.Forms;
using brinoria.functions;
using gardenix.amortiza.Negocio.Mantes;
using gardenix.amortiza.Visual.UserControls;

namespace gardenix.amortiza.Visual.Forms
{
    /// <summary>
    /// Written from its caller (frmPartidas, editing an item that has a write-off date but no
    /// reason): asks for the write-off reason and stores it through Partidas._SaveMotivoBaja.
    /// Aceptar closes with OK only once a reason is given.
    /// </summary>
    public partial class frmPartidasMotivoBaja : brinoria.formul.Forms.FormDialog
    {
        private readonly Partidas _oPartida;
        private txtMotivoBaja txtMotivoBaja;

        public frmPartidasMotivoBaja(Partidas toPartida)
        {
            _oPartida = toPartida;

            this.txtMotivoBaja = new txtMotivoBaja();
            this.txtMotivoBaja.Location = new System.Drawing.Point(12, 20);
            this.txtMotivoBaja.Name = "txtMotivoBaja";
            this.txtMotivoBaja.Size = new System.Drawing.Size(420, 25);
            this.Controls.Add(this.txtMotivoBaja);
            this.Text = "Motivo de baja";

            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtMotivoBaja._Codigo))
            {
                FUNCTIONS._MessageBox("Debe indicar el motivo de la baja.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.None;
                return;
            }

            _oPartida._SaveMotivoBaja(this.txtMotivoBaja._Codigo);
        }
    }
}
