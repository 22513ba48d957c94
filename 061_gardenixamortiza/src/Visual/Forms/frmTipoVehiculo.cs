using brinoria.formul.Forms;

namespace gardenix.amortiza.Visual.Forms
{
    /// <summary>
    /// Written from its caller (TipoVehiculo, whose _FormManteBaseType it is): the maintenance screen of
    /// code and name table, whose fields the base form holds, like the other code-and-name screens.
    /// </summary>
    public partial class frmTipoVehiculo : FormMante
    {
        public frmTipoVehiculo()
        {
            this.Text = "Mantenimiento de tipos de vehículo";
        }
    }
}
