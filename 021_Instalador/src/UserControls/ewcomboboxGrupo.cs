using System.Windows.Forms;

namespace Instalador.UserControls
{
    public partial class ewcomboboxGrupo : ewcombobox
    {
        /// <summary>
        /// Items are filled by FiltroIncidencias.PopulateDB.
        /// </summary>
        public ewcomboboxGrupo()
        {
            InitializeComponent();
        }
    }
}
