/*
 * Exposes three radio buttons as the integer _Value: 0 for Pendientes, 1 for Pagadas and 2 for
 * Todas. The getter tests the buttons in that order, and _TextCambio relabels the Pagadas button.
 */
using System;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class opgPendientesPagadasTodas : UserControl
    {
        public int _Value
        {
            get 
            {
                if (ewradPendientes.Checked)
                {
                    return 0;
                }
                else if (ewradPagadas.Checked)
                {
                    return 1;
                }
                else // todas
                {
                    // Also reached when no button is checked, so an empty selection reads as 2.
                    return 2;
                    
                }
            }

            set
            {
                switch (value)
                {
                    case 0: // pendientes
                    // Values outside 0 to 2 fall here and select Pendientes, so writing 9 and
                    // reading back gives 0.
                    default:
                        ewradPendientes.Checked = true;
                        break;
                    case 1: // pagadas
                        ewradPagadas.Checked = true;
                        break;
                    case 2: // todas
                        ewradTodas.Checked = true;
                        break;
                }
            }
        }

        public void _TextCambio(string valor = "")
        {
            // Only the caption changes, and _Value still returns 1 for this button. Calling with
            // no argument leaves the caption blank.
            ewradPagadas.Text = valor;
        }
        public opgPendientesPagadasTodas()
        {
            InitializeComponent();
        }

        private void ewradPagadas_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
