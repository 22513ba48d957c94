/*
 * A 50 by 50 button labelled "Dto. 2" that, on each click, copies the current number of an
 * assigned btNumerosTactiles into an assigned TextBox as text. Both references are set from
 * outside through the public properties.
 */
using brinoria.objetos;
using System;
using System.Windows.Forms;
namespace brinoria.botones.UserControls
{
    public partial class btDto2 : ewbutton
    {

        private TextBox _potxtDto2;
        private btNumerosTactiles _poNumerosTactiles;

        public btDto2()
        {
            InitializeComponent();
        }

        public TextBox _otxtDto2
        {
            get { return _potxtDto2; }
            set { _potxtDto2 = value; }
        }

        public btNumerosTactiles _oNumerosTactiles
        {
            get { return _poNumerosTactiles; }
            set { _poNumerosTactiles = value; }
        }

        private void btDto2_Click(object sender, EventArgs e)
        {
            // Both _otxtDto2 and _oNumerosTactiles must be set before a click; neither is checked
            // for null.
            _potxtDto2.Text = _poNumerosTactiles._Numero.ToString();
        }
    }
}
