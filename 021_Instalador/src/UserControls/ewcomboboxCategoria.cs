using System;
using System.Windows.Forms;
using Instalador.Clases;

namespace Instalador.UserControls
{
    public partial class ewcomboboxCategoria : ewcombobox
    {
        public ewcomboboxCategoria()
        {
            InitializeComponent();
        }

        public void _Refresh()
        {
            // More than one item means it was already filled, so the user's selection is kept.
            if (this.Items.Count > 1)
            {
                return;
            }

            this.Items.Clear();

            foreach (TiposCategoriaDTS tipoCategoriaDTS in Enum.GetValues(
                typeof(TiposCategoriaDTS)))
            {
                _ = this.Items.Add(Functions._GetEnumDescription(tipoCategoriaDTS));
            }

            this.SelectedItem = "Todos";
        }
    }
}
