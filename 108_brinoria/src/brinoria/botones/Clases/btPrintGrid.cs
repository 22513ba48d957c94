/*
 * A flat, borderless toolbar button that prints the grid assigned to it. The constructor sets its
 * look, icon and tooltip from the given title and attaches its own click handler. The grid is set
 * through _Grid, and the same title is passed to the grid's print call.
 */
using brinoria.botones.Clases;
using brinoria.images;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    public class btPrintGrid : brinoria.objetos.ewbutton
    {
        private string _cTitulo;
        private brinoria.objetos.ewgrid _oGrid;

        public brinoria.objetos.ewgrid _Grid
        {
            get
            {
                return _oGrid;
            }
            set
            {
                _oGrid = value;
            }
        }

        public btPrintGrid(string tcTitulo)
        {
            Text = "";
            _cTitulo = tcTitulo;
            this._PropiedadesDeEstilos._AplicarEstilos = false;
            this.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.Font = new global::System.Drawing.Font("Segoe UI", 9.5f);
            this.Image = (global::System.Drawing.Image)global::brinoria.images.Properties.Resources.doc_print_16;
            this.Size = new global::System.Drawing.Size(30, 23);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Margin = new global::System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Name = "btPrintGrid";
            // The title must not be null: ToLower is called on it, so a null title throws while
            // the button is being built.
            this._Tooltip = "Imprimir " + tcTitulo.ToLower();
            this.Click += new global::System.EventHandler(this.Evento_Mantenimientos_Click);
        }

        public void Evento_Mantenimientos_Click(object sender, global::System.EventArgs e)
        {
            // With no grid assigned the click does nothing, because of the null-conditional call.
            _Grid?._ShowPrint(this._cTitulo);
        }
    }
}
