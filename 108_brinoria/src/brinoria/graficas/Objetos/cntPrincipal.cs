/*
 * Hosts filter, chart and results controls in nested split panels; loading starts from the filter
 * control.
 */
using System.Windows.Forms;

namespace brinoria.graficas.Objetos
{
    public partial class cntPrincipal : UserControl
    {
        public cntPrincipal()
        {
            InitializeComponent();
        }

        public virtual void cargar_cntPrincipal()
        {
            cntFiltros1.Cargar_Filtro();
        }


    }
}
