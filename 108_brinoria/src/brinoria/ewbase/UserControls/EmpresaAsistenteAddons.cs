// Written from its caller (frmEmpresaAsistente, page "pgAddons"): the company wizard's add-ons
// page is the add-ons selector (sage._50.UserControls.oSetupAddons) in selection mode, and the
// wizard reads the chosen add-ons from the selector's SetupAddons.
using System.Windows.Forms;

namespace brinoria.ewbase.UserControls
{
    public class EmpresaAsistenteAddons : MultiPagesWizard
    {
        private sage._50.UserControls.oSetupAddons oSetupAddons;

        public EmpresaAsistenteAddons()
        {
            oSetupAddons = new sage._50.UserControls.oSetupAddons();
            oSetupAddons._ModoSeleccion = true;
            oSetupAddons._DockAddons = DockStyle.Fill;
            oSetupAddons.Dock = DockStyle.Fill;
            Controls.Add(oSetupAddons);
            if (!DesignMode)
                oSetupAddons._Load();
        }

        /// <summary>
        /// Selección de add-ons hecha en la página.
        /// </summary>
        public sage._50.SetupAddons _ObtenerSetupAddons()
        {
            return oSetupAddons._oControlAddons;
        }
    }
}
