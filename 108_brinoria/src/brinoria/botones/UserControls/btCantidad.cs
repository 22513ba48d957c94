/*
 * A 50 by 50 button labelled "Cant." that, on each click, writes the current number of an assigned
 * btNumerosTactiles into an assigned TextBox as text. Both references are set from outside through
 * the two public properties.
 */
using brinoria.objetos;
using System;
using System.Windows.Forms;
namespace brinoria.botones.UserControls
{
    public partial class btCantidad : ewbutton
    {

        private TextBox _potxtCantidad;
        private btNumerosTactiles _poNumerosTactiles;

        public btCantidad()
        {
            InitializeComponent();
        }

        public TextBox _otxtCantidad
        {
            get { return _potxtCantidad; }
            set { _potxtCantidad = value; }
        }

        public btNumerosTactiles _oNumerosTactiles
        {
            get { return _poNumerosTactiles; }
            set { _poNumerosTactiles = value; }
        }

        private void btCantidad_Click(object sender, EventArgs e)
        {
            // Both _otxtCantidad and _oNumerosTactiles must be assigned before the first click;
            // nothing here checks for null.
            _potxtCantidad.Text = _poNumerosTactiles._Numero.ToString();
        }
    }
}
