// Written from its caller (frmPrincipal's start-up checks, in the form of its sibling
// VerifactuPeriodoObligatorio): the notice that asks to keep the program updated for Verifactu;
// a click opens the add-on setup, where the updates are installed.
using System;

namespace sage._50.UserControls
{
    public class VerifactuMantenteActualizado : PanelAviso
    {
        public VerifactuMantenteActualizado()
        {
            base._TipoAviso = TipoAviso.Warning;
            base._Text = "Mantente actualizado";
            base._ToolTipText = "Mantén el programa actualizado para cumplir con Verifactu.";
        }

        protected override void _Click(object sender, EventArgs e)
        {
            var frmSetupAddons = new Forms.frmSetupAddons();
            frmSetupAddons.ShowDialog();
        }
    }
}
