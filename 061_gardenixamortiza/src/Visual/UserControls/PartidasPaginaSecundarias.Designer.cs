namespace gardenix.amortiza.Visual.UserControls
{
	public class PartidasPaginaSecundarias : global::brinoria.formul.UserControls.PaginaManteBase, global::brinoria.interficies.ITabMante
	{
		private bool lldistsec;

		private global::System.ComponentModel.IContainer components;

		private global::gardenix.amortiza.Visual.UserControls.gridPartidasPlanesAnaliticos gridPlanesAnaliticos3;

		public PartidasPaginaSecundarias()
		{
			InitializeComponent();
		}

		public PartidasPaginaSecundarias(global::brinoria.ewbase.ewMante toPartida, global::brinoria.formul.FormBase loForm = null)
		{
			InitializeComponent();
			if (!base.DesignMode)
			{
				eventosControles();
				base._ewMante = toPartida;
				_oForm = loForm;
				constructorVarios();
			}
		}

		private void constructorVarios()
		{
			lldistsec = global::System.Convert.ToBoolean((object)global::brinoria.@global.EW_GLOBAL._GetVariable("wl_distsec"));
			gridPlanesAnaliticos3.InicializarControl(base._ewMante);
		}

		public override void _BloquearControles(bool llReadOnlyPaginas)
		{
			gridPlanesAnaliticos3._BloquearControles(!llReadOnlyPaginas);
		}

		public override void _Binding()
		{
			if (lldistsec)
			{
				gridPlanesAnaliticos3.TotalizarPorcentajesLinea();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			gridPlanesAnaliticos3 = new global::gardenix.amortiza.Visual.UserControls.gridPartidasPlanesAnaliticos();
			base.SuspendLayout();
			gridPlanesAnaliticos3._Almacen = null;
			gridPlanesAnaliticos3._ContabilidadPresupuestaria = null;
			gridPlanesAnaliticos3._Cuenta = null;
			gridPlanesAnaliticos3._ewMante = null;
			gridPlanesAnaliticos3._PartidasInventario = null;
			gridPlanesAnaliticos3._ReadOnly = false;
			gridPlanesAnaliticos3.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
			gridPlanesAnaliticos3.Location = new global::System.Drawing.Point(5, 2);
			gridPlanesAnaliticos3.Name = "gridPlanesAnaliticos3";
			gridPlanesAnaliticos3.Size = new global::System.Drawing.Size(693, 379);
			gridPlanesAnaliticos3.TabIndex = 2;
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			base.Controls.Add(gridPlanesAnaliticos3);
			base.Name = "PartidasPaginaSecundarias";
			base.Size = new global::System.Drawing.Size(693, 384);
			base.ResumeLayout(false);
		}
	}
}
