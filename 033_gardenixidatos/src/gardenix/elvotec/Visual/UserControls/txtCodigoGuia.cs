// Written from its caller: frmDuplicarGuia's designer creates it as the origin guide's code box
// and sets every property of its lookup (table PLINTER_C, key CODIGO, browse fields and title) on
// it, so it is the plain code-and-name box of the program.
using brinoria.txtbox.UserControls;

namespace gardenix.elvotec.Visual.UserControls
{
    public class txtCodigoGuia : ewtxtcodlabel
    {
    }
}
