/*
 * Wraps two radio buttons as one integer option. _Value reads 0 when Agrupado is checked and 1
 * otherwise, and writing it checks the matching button.
 */
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class opgAgrupadoDesglosado : UserControl
    {
        public int _Value
        {
            get 
            {
                if (ewradAgrupado.Checked)
                {
                    return 0;
                }
                else if (ewradDesglosado.Checked)
                {
                    return 1;
                }
                else
                {
                    // With neither button checked, the result is 1, the same as for Desglosado.
                    return 1;
                    
                }
            }

            set
            {
                switch (value)
                {
                    case 0: // agrupado
                    // Any value but 1, negatives included, checks Agrupado, so writing 7 and
                    // reading back gives 0.
                    default:
                        ewradAgrupado.Checked = true;
                        break;
                    case 1: // desglosado
                        ewradDesglosado.Checked = true;
                        break;
                   
                }
            }
        }
        public opgAgrupadoDesglosado()
        {
            InitializeComponent();
        }
    }
}
