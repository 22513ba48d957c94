// Written from its caller (factucert._BannerWarning and _VisibilidadBanner, while VERI*FACTU is the
// certification system): the add-on's banner in the main window. It is one of 108's warning panels
// (sage._50.UserControls.PanelAviso) titled with the system's name, placed in the main window's
// menu panel the way the main window places its own warnings (frmPrincipal._CreateWarning).
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert
{
    public class PanelAviso : sage._50.UserControls.PanelAviso
    {
        public PanelAviso(TipoAviso toTipo) : base(toTipo)
        {
        }

        public void PintaBanner()
        {
            _Text = FACTUCERT._TituloVeriFactu;
            Form loPrincipal = Application.OpenForms.OfType<sage._50.Forms.frmPrincipal>().FirstOrDefault();
            Control loPanelMenu = loPrincipal?.Controls.Find("ewpanelMenu", true).FirstOrDefault();
            if (loPanelMenu != null && !loPanelMenu.Controls.Contains(this))
            {
                // One banner at a time: the one the add-on forgot on clearing its warning goes.
                foreach (PanelAviso loAnterior in loPanelMenu.Controls.OfType<PanelAviso>().ToList())
                {
                    loPanelMenu.Controls.Remove(loAnterior);
                    loAnterior.Dispose();
                }
                loPanelMenu.Controls.Add(this);
                // As the main window places its own warnings: 40 high, clear of the visible title-menu items.
                MenuStrip loMenuTitulo = loPanelMenu.Controls.Find("ewmenuTitulo", true).OfType<MenuStrip>().FirstOrDefault();
                int lnMenuTitulo = loMenuTitulo == null ? 0 : loMenuTitulo.Items.Cast<ToolStripItem>().Where(f => f.Visible).Sum(f => f.Size.Width);
                Height = 40;
                Anchor = AnchorStyles.Top | AnchorStyles.Right;
                Left = loPanelMenu.Width - lnMenuTitulo - Width - 20;
                Top = 4;
                BringToFront();
            }
        }

        /// <summary>
        /// Shown while it sits in the main window and the terminal has an error or incidence
        /// (factucert.eBanner, set by FunctionsFactuCert.EvaluarBanner).
        /// </summary>
        public void VisibilidadBanner()
        {
            Visible = Parent != null && factucert.eBanner != Negocio.Enums.BannerInformativo.Vacio;
        }
    }
}
