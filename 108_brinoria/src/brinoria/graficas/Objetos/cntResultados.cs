/*
 * User control holding a results data grid built by the designer.
 */
using System.Windows.Forms;

namespace brinoria.graficas.Objetos
{
    public partial class cntResultados : UserControl
    {
        public cntResultados()
        {
            InitializeComponent();
        }

    }
}
