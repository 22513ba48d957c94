/*
 * Exposes three boolean print options and on Load binds each to the Checked state of its matching
 * check box, so the user's choices are read back through _SoloNoCancelados, _SoloAceptados and
 * _SoloNoTraspasados.
 */
using System;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.db;

namespace brinoria.docsven.UserControls
{
	public partial class OpcionesImpresionMasivaPresupuesto : brinoria.formul.UserControls.OpcionesAdicionalesImpresion
	{
		private bool _bSoloNoCancelados = false;
		private bool _bSoloNoTraspasados = false;
		private bool _bSoloAceptados = false;
		
		public bool _SoloNoCancelados
		{
			get { return _bSoloNoCancelados; }
			set { _bSoloNoCancelados = value; }
		}
		
		public bool _SoloAceptados
		{
			get { return _bSoloAceptados; }
			set { _bSoloAceptados = value; }
		}
		
		public bool _SoloNoTraspasados
		{
			get { return _bSoloNoTraspasados; }
			set { _bSoloNoTraspasados = value; }
		}

		public OpcionesImpresionMasivaPresupuesto()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each binding names its property by a string, so renaming a property without changing the
		/// string here breaks that binding at run time.
		/// </summary>
		private void OpcionesImpresionMasivaPresupuesto_Load(object sender, EventArgs e)
		{
			chAceptados.DataBindings.Add("Checked",this,"_SoloAceptados");
			chNoCancelados.DataBindings.Add("Checked",this,"_SoloNoCancelados");
			chNoTraspasados.DataBindings.Add("Checked",this,"_SoloNoTraspasados");
		}
	}
}
