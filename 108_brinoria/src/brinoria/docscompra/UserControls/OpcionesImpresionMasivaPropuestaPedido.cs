/*
 * Holds two mass-print filter flags, each bound to its own checkbox once the control loads. A
 * caller can preset them before the control is shown and read them back afterwards.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    public partial class OpcionesImpresionMasivaPropuestaPedido : UserControl
    {
        private bool _bSoloNoCancelados = false;
        public bool _SoloNoCancelados
        {
            get { return _bSoloNoCancelados; }
            set { _bSoloNoCancelados = value; }
        }
        private bool _bSoloNoTraspasados = false;
        public bool _SoloNoTraspasados
        {
            get { return _bSoloNoTraspasados; }
            set { _bSoloNoTraspasados = value; }
        }
        
        public OpcionesImpresionMasivaPropuestaPedido()
        {
            InitializeComponent();
        }
        
        private void OpcionesImpresionMasivaPresupuesto_Load(object sender, EventArgs e)
        {
            // Each binding first fills its box from the flag, then writes the user's ticks back. A
            // flag changed after Load is not pushed to its box, because nothing in this class
            // raises a change notification.
            chNoCancelados.DataBindings.Add("Checked", this, "_SoloNoCancelados");
            chNoTraspasados.DataBindings.Add("Checked", this, "_SoloNoTraspasados");
        }
    }
}
