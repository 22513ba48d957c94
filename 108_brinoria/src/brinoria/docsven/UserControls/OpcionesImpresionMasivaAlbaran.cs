/*
 * Exposes one integer print option, _Tipo, and on Load binds the radio group's _SelectedItemIndex
 * to it, so the index of the chosen radio button is read back through _Tipo.
 */
using System;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.db;

namespace brinoria.docsven.UserControls
{
	public partial class OpcionesImpresionMasivaAlbaran : brinoria.formul.UserControls.OpcionesAdicionalesImpresion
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
			ewRadioTipo.DataBindings.Add("_SelectedItemIndex", this, "_Tipo");
		}
	}
}
