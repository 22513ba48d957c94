// Written from its callers (ewgrid, ewDataGridViewTextAndImageCell): the grid column whose cells
// show a text with an image, as the program's own column of that name (108's Mantegrid).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class ewDataGridViewTextAndImageColumn : DataGridViewTextBoxColumn
    {
        public ewDataGridViewTextAndImageColumn()
        {
            CellTemplate = new ewDataGridViewTextAndImageCell();
        }

        public Image Image { get; set; }

        public Dictionary<string, Image> _ListImages { get; set; }
    }
}
