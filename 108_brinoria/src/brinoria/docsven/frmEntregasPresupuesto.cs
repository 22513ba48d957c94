/*
 * Adapts the inherited deliveries form to sales quotes by supplying a screen code, an
 * EntregaPresupuesto object for each new delivery and a "PRESUPUESTO" print label to the base
 * form.
 */
using brinoria.formul.Forms;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docsven
{
	public class frmEntregasPresupuesto : frmEntregasDoc
	{
		private IContainer components = null;

		public frmEntregasPresupuesto()
		{
			this.InitializeComponent();
			// The screen code is set only at run time, not while the designer hosts the form.
			if (!base.DesignMode)
			{
				this._Pantalla = "ENTRE_PR";
			}
		}

		public override void _AddEntrega()
		{
			EntregaPresupuesto o = new EntregaPresupuesto();
			base.AddEntrega(o);
		}

		public override void _ImprimirEntrega(object[] toParametres)
		{
			base._ImprimirEntrega(toParametres, "PRESUPUESTO");
		}

		public override bool _ControlCajaActiva()
		{
			return false;
		}

		/// <summary>
		/// The override is left empty, so this form adds no event subscriptions of its own.
		/// </summary>
		public override void _SubscripcionEventos()
		{
		}

		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                if (this.components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			((ISupportInitialize)this._oErrorProvider).BeginInit();
			this.SuspendLayout();
			btSalir1.Location = new System.Drawing.Point(516, 356);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(620, 409);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Name = "frmEntregasPresupuesto";
			this.Text = "Entregas a cuenta de presupuestos de venta";
			((ISupportInitialize)this._oErrorProvider).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
