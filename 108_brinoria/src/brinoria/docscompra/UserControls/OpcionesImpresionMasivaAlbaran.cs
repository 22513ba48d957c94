/*
 * Keeps the chosen mass-print filter as an integer and binds it to the radio group's selected
 * index once the control loads, so callers read the choice from _Tipo.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    public partial class OpcionesImpresionMasivaAlbaran : UserControl
    {
        private int _nTipo = 0;
        public int _Tipo
        {
            get { return _nTipo; }
            set { _nTipo = value; }
        }

        public OpcionesImpresionMasivaAlbaran()
        {
            InitializeComponent();
        }
        
        private void OpcionesImpresionMasivaPresupuesto_Load(object sender, EventArgs e)
        {
            // Adding the binding pushes the current _Tipo into the group, so its default 0
            // replaces the index 1 set in InitializeComponent; later selections are written back
            // through the setter.
            ewRadioTipo.DataBindings.Add("_SelectedItemIndex", this, "_Tipo");
        }
    }
}
