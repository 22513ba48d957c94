using brinoria.formul.Forms;

namespace gardenix.amortiza.Visual.Forms
{
    /// <summary>
    /// Written from its caller (TipoBien, whose _FormManteBaseType it is): the maintenance screen of a
    /// code and name table, whose fields the base form holds, like the other code-and-name screens.
    /// </summary>
    public partial class frmTipoBien : FormMante
    {
        public frmTipoBien()
        {
            this.Text = "Mantenimiento de tipos de bienes";
        }
    }
}
