// Written from its caller: the constructor of frmImpAlb (frmImpAlb.ConstructorPorDefecto.cs) attaches this handler to
// FormClosed next to frmImpAlb_Load. Like the other dialogs that cancel their subscriptions when
// they close (frmCentrosAdministrativosCliente), it detaches the handlers the constructor attached.
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        private void frmImpAlb_FormClosed(object sender, FormClosedEventArgs e)
        {
            Load -= frmImpAlb_Load;
            FormClosed -= frmImpAlb_FormClosed;
        }
    }
}
