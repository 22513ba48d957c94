using brinoria.formul.Forms;

namespace brinoria.serie.Forms
{
    public partial class frmGesSerie : FormDialog
    {
    }
}
