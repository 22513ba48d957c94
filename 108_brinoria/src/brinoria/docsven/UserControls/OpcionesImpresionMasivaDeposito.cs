/*
 * Exposes one boolean print option, _SoloNoTraspasados, which is bound on Load to the check box's
 * Checked state so that callers can read the user's choice through the property.
 */
using System;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.db;

namespace brinoria.docsven.UserControls
{
	public partial class OpcionesImpresionMasivaDeposito : brinoria.formul.UserControls.OpcionesAdicionalesImpresion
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
			chNoTraspasados.DataBindings.Add("Checked",this,"_SoloNoTraspasados");
		}
	}
}
