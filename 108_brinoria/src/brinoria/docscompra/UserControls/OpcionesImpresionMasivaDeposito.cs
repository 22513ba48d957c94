/*
 * Holds one mass-print filter as a flag bound to the "Solo no traspasados" checkbox once the
 * control loads, so callers read the tick from _SoloNoTraspasados.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    public partial class OpcionesImpresionMasivaDeposito : UserControl
    {
        private bool _bSoloNoTraspasados = false;
        public bool _SoloNoTraspasados
        {
            get { return _bSoloNoTraspasados; }
            set { _bSoloNoTraspasados = value; }
        }
        
        public OpcionesImpresionMasivaDeposito()
        {
            InitializeComponent();
        }
        
        private void OpcionesImpresionMasivaPresupuesto_Load(object sender, EventArgs e)
        {
            // The binding starts the box from the flag, unticked unless a caller set it before
            // Load, and writes later ticks back through the setter.
            chNoTraspasados.DataBindings.Add("Checked", this, "_SoloNoTraspasados");
        }
    }
}
