/*
 * Range filter for suppliers that pairs two txtProveed boxes as the start and end of the range. It
 * keeps their _MostrarCuentasNivel3Proveedor flag in step with its own. The flag is copied when
 * the boxes are created and again whenever the property is set.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.txtbox.UserControls
{
	public class txtProveedDesdeHasta : txtFiltroBase
	{

		private bool MostrarCuentasNivel3Proveedor;

		[Bindable(false), Category("Varios"), DefaultValue(false), DisplayName("MostrarCuentasNivel3Proveedor"), Description("Muestra las cuentas de proveedores, acreedores y cuentas cuyo nivel3 está marcado ficha de proveedor."), Localizable(false), Browsable(true)]
		public bool _MostrarCuentasNivel3Proveedor
		{
			get { return MostrarCuentasNivel3Proveedor; }
			set
			{
				this.MostrarCuentasNivel3Proveedor = value;
				// The property can be set before _InitFiltrosDesdeHasta has created the boxes, so
				// each one is checked for null. The cast holds because that method creates
				// txtProveed instances.
				if (this._oFiltroDesde != null)
				{
					((txtProveed)this._oFiltroDesde)._MostrarCuentasNivel3Proveedor = this.MostrarCuentasNivel3Proveedor;
				}
				if (this._oFiltroHasta != null)
				{
					((txtProveed)this._oFiltroHasta)._MostrarCuentasNivel3Proveedor =  this.MostrarCuentasNivel3Proveedor;
				}
			}
		}

		private System.ComponentModel.IContainer components;

		public txtProveedDesdeHasta()
		{
			this._Init();
		}

		/// <summary>
		/// A call with no arguments picks the parameterless constructor, which runs _Init; this
		/// overload passes tlEditando to the base and does no setup of its own.
		/// </summary>
		public txtProveedDesdeHasta(bool tlEditando = false) : base(tlEditando)
		{
							
		}

		public override void _Init()
		{
			base._Init();
			InitializeComponent();
			_Parametrizacion_Demorada();
		}

		public override void _InitFiltrosDesdeHasta() {

			this._oFiltroDesde = new txtProveed();
			this._oFiltroHasta = new txtProveed();
			((txtProveed)this._oFiltroDesde)._MostrarCuentasNivel3Proveedor = this.MostrarCuentasNivel3Proveedor;
			((txtProveed)this._oFiltroHasta)._MostrarCuentasNivel3Proveedor = this.MostrarCuentasNivel3Proveedor;

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes

		private void InitializeComponent()
		{
			this.ewRecuadro1.SuspendLayout();
			this.SuspendLayout();

			_TituloFiltro = "Proveedor";
			_VariableFiltro = "Proveedor";

			this.Name = "txtProveedDesdeHasta";

			this.ewRecuadro1.ResumeLayout(false);
			this.ewRecuadro1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
