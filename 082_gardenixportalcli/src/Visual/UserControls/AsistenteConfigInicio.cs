/*
 * Welcome wizard page: _AceptoCondiciones reports the terms checkbox state, and the link passes
 * the terms address to Process.Start.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace gardenix.portalcli.Visual.UserControls
{
    public partial class AsistenteConfigInicio : UserControl
    {
        public bool _AceptoCondiciones => chkAceptoConcidiones.Checked;

        public AsistenteConfigInicio()
        {
            InitializeComponent();
        }

        private void linkLabelCondiciones_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
           Process.Start("https://portal-terms.example/condiciones-generales/");
        }
    }
}
