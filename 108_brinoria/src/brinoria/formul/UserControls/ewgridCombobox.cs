namespace brinoria.formul.UserControls
{
    using brinoria.objetos;
    using System.Windows.Forms;

    //Extender ewCombobox
    public class ewgridCombobox : ewcombobox
    {
    }
}
