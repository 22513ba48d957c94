/*
 * Shows a two-item drop-down that says whether prices include the tax named by the global "wc_iva"
 * value, or "IVA" when that value is blank. The control keeps that choice in _IvaIncluido. It
 * raises _CodigoCambiadoConfirmado only when a selection change really flips the flag. Outside
 * design mode, the constructor fills the items, hooks the change handler, and then applies the
 * default through _Actualizar(1).
 */
using System.Windows.Forms;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
	public class txtSelIva : brinoria.objetos.ewcombobox
	{
		public delegate void Delegar_CodigoCambiadoConfirmado(object sender, EventArgs e);
		public event Delegar_CodigoCambiadoConfirmado _CodigoCambiadoConfirmado;

		private void LanzarEvento_CodigoCambiadoConfirmado()
		{
			_CodigoCambiadoConfirmado?.Invoke(this, null);
		}

		private bool _IvaIncluido;

		public bool _lIvaIncluido
		{
			get { return _IvaIncluido; }
			// Item 1 is "included" and item 0 is "not included". The flag is stored before
			// SelectedItem changes, so the change handler finds them equal and raises no event.
			set { _IvaIncluido = value; this.SelectedItem = (_IvaIncluido) ? this.Items[1] : this.Items[0]; }
		}

		bool lIvaInc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ListIVAInc") ?? false);

		public txtSelIva()
		{
			InitializeComponent();
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true) ?? false))
			{
				string lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

				if (string.IsNullOrWhiteSpace(lcIva))
					lcIva = "IVA";

				Items.Clear();
				Items.AddRange(new object[] { lcIva + " no incluido", lcIva + " incluido" });
				SelectedIndexChanged += new EventHandler(ewSelIva_SelectedIndexChanged);
				this._Actualizar(1);
			}
		}

		/// <summary>
		/// Enabled is set before the switch, so any value other than 1 leaves the list disabled.
		/// Value 1 applies the global default. Value 2 forces "included" and 3 forces "not
		/// included". Any other value only disables the list. This needs the two items added by the
		/// constructor.
		/// </summary>
		public void _Actualizar(int lnDefecto = 1)
		{
			this.Enabled = lnDefecto == 1 ? true : false;
			switch (lnDefecto)
			{
				default:
					return;
				case 1:
					this.SelectedItem = lIvaInc ? this.Items[1] : this.Items[0];
					break;
				case 2:
					this.SelectedItem = this.Items[1];
					break;
				case 3:
					this.SelectedItem = this.Items[0];
					break;
			}
		}

		private void ewSelIva_SelectedIndexChanged(object sender, EventArgs e)
		{
			// lCheck is true only when the new index disagrees with the stored flag, for example
			// index 1 while _IvaIncluido is false.
			var lCheck = !(this._lIvaIncluido == (this.SelectedIndex == 0 ? false : true));
			this._IvaIncluido = this.SelectedIndex == 0 ? false : true;
			if (lCheck)
				this.LanzarEvento_CodigoCambiadoConfirmado();
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
