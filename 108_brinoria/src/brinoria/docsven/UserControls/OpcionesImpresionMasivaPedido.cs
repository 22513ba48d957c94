/*
 * Exposes two boolean print options, _SoloNoCancelados and _SoloNoTraspasados, and on Load binds
 * each one to the Checked state of its own check box.
 */
using System;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.db;

namespace brinoria.docsven.UserControls
{
	public partial class OpcionesImpresionMasivaPedido : brinoria.formul.UserControls.OpcionesAdicionalesImpresion
	{
		private bool _bSoloNoCancelados = false;
		private bool _bSoloNoTraspasados = false;
		
		public bool _SoloNoCancelados
		{
			get { return _bSoloNoCancelados; }
			set { _bSoloNoCancelados = value; }
		}
		
		public bool _SoloNoTraspasados
		{
			get { return _bSoloNoTraspasados; }
			set { _bSoloNoTraspasados = value; }
		}

		public OpcionesImpresionMasivaPedido()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both fields start false, so each box shows unchecked once it is bound, and the user's
		/// clicks flow back into the matching property.
		/// </summary>
		private void OpcionesImpresionMasivaPresupuesto_Load(object sender, EventArgs e)
		{
			chNoCancelados.DataBindings.Add("Checked",this,"_SoloNoCancelados");
			chNoTraspasados.DataBindings.Add("Checked",this,"_SoloNoTraspasados");
		}
	}
}
