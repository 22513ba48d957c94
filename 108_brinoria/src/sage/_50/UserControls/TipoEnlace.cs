// Written from its callers (frmPrincipal's Verifactu notices): where the link of a
// VerifactuPeriodoObligatorio notice leads, as its _TipoEnlace values: 1 the company's add-on
// settings, 2 the add-ons and connected services setup.
namespace sage._50.UserControls
{
    public static class TipoEnlace
    {
        public const int GestorConexionVerifactu_EmpresaAddons = 1;
        public const int SupervisorAddOnsConectados = 2;
    }
}
