/*
 * A 50 by 50 button labelled "Dto. 1" that, on each click, copies the current number of an
 * assigned btNumerosTactiles into an assigned TextBox as text. Both references come from outside
 * through the public properties.
 */
using brinoria.objetos;
using System;
using System.Windows.Forms;
namespace brinoria.botones.UserControls
{
    public partial class btDto1 : ewbutton
    {

        private TextBox _potxtDto1;
        private btNumerosTactiles _poNumerosTactiles;

        public btDto1()
        {
            InitializeComponent();
        }

        public TextBox _otxtDto1
        {
            get { return _potxtDto1; }
            set { _potxtDto1 = value; }
        }

        public btNumerosTactiles _oNumerosTactiles
        {
            get { return _poNumerosTactiles; }
            set { _poNumerosTactiles = value; }
        }

        private void btDto_Click(object sender, EventArgs e)
        {
            // Both _otxtDto1 and _oNumerosTactiles must be set before a click; neither is checked
            // for null.
            _potxtDto1.Text = _poNumerosTactiles._Numero.ToString();
        }
    }
}
