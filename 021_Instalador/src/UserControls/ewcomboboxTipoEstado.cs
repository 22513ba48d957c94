using System.Windows.Forms;

namespace Instalador.UserControls
{
    public partial class ewcomboboxTipoEstado : ewcombobox
    {
        public ewcomboboxTipoEstado()
        {
            InitializeComponent();
        }

        public void _Refresh()
        {
            // Once filled it is left alone, so the user's current selection survives repeated
            // refreshes.
            if (this.Items.Count > 1)
            {
                return;
            }

            this.Items.Clear();
            _ = this.Items.Add("Aviso");
            _ = this.Items.Add("Error");
            this.Items.Add("Todos");
            this.SelectedItem = "Todos";
        }
    }
}
