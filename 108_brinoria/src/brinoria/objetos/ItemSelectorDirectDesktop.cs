/*
 * Builds a left or right arrow control for stepping to the previous or next desktop, chosen by
 * _TipoSelector when constructed. Click and mouse-enter are forwarded to the control's own events,
 * passing the control itself. Mouse-enter first bounces the top margin before notifying listeners.
 * Dispose detaches the handlers, hides the thumbnail on _Form, which must be the thumbnail form
 * type for the cast to succeed, and then disposes the form and the image.
 */
using System;
using System.Windows.Forms;
using brinoria.images;
using System.ComponentModel;
using brinoria.formul;

namespace brinoria.objetos
{
	public class ItemSelectorDirectDesktop : ewImagen
	{
		public FormBase _Form = null;
		private System.ComponentModel.IContainer components;
		public enum _TipoSelectorDirect
		{
			Before = 1,
			After = 2
		};

		/// <summary>
		/// The parameterless constructor keeps Before but sets no image, margin or handlers.
		/// </summary>
		private _TipoSelectorDirect _tTipoSelector = _TipoSelectorDirect.Before;
		public _TipoSelectorDirect _TipoSelector
		{
			get
			{
				return _tTipoSelector;
			}
			set
			{
				this._tTipoSelector = value;
			}
		}

		#region EVENTOS (DELEGATES E IMPLEMENTACIONES COMPONENTE)
		public delegate void _Click_Desktop_Handler(ItemSelectorDirectDesktop toItemDesktop);
		public event _Click_Desktop_Handler _Click_Desktop;

		public delegate void _MouseEnter_Desktop_Handler(ItemSelectorDirectDesktop toItemDesktop);
		public event _MouseEnter_Desktop_Handler _MouseEnter_Desktop;
		#endregion

		#region CONSTRUCTORES
		public ItemSelectorDirectDesktop()
		{
		}
		public ItemSelectorDirectDesktop(_TipoSelectorDirect tnTipoSelector)
		{
			this._TipoSelector = tnTipoSelector;
			// Before gets the left arrow with an 8-pixel left margin, and After gets the right
			// arrow flush left. Both have a top margin of 4, which the mouse-enter handler relies
			// on.
			if(_TipoSelector == _TipoSelectorDirect.Before)
			{
				Image = brinoria.images.Properties.Resources.cambio_escritorio_izquierda;
				Margin = new Padding(8, 4, 0, 0);
			}
			else
			{
				Image = brinoria.images.Properties.Resources.cambio_escritorio_derecha;
				Margin = new Padding(0, 4, 0, 0);
			}
			this.SizeMode = PictureBoxSizeMode.Zoom;
			this.Size = new System.Drawing.Size(24, 24);
			this.Location = new System.Drawing.Point(0, 0);

			SubscripcionEventos();
		}
		#endregion

		#region SUBSCRIPCION / CANCELAR SUBSCRIPCION EVENTOS DEL COMPONENTE (Clic, MouseEnter, MouseLeave)
		private void SubscripcionEventos()
		{
			Click += new EventHandler(this.ItemDesktop_Click);
			MouseEnter += new EventHandler(this.ItemDesktop_MouseEnter);
		}
		private void CancelarSubscripcionEventos()
		{
			Click -= new EventHandler(this.ItemDesktop_Click);
			MouseEnter -= new EventHandler(this.ItemDesktop_MouseEnter);
		}
		#endregion

		#region METODOS EVENTOS DEL COMPONENTE (Clic, MouseEnter, MouseLeave)
		private void ItemDesktop_MouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
			if(_MouseEnter_Desktop != null)
			{
				// The bounce runs only from one of the two resting paddings, so a margin set
				// elsewhere skips it.
				if(this.Margin == new Padding(0, 4, 0, 0) || this.Margin == new Padding(8, 4, 0, 0))
				{
					int i = 4;
					int j = this.Margin == new Padding(0, 4, 0, 0) ? 0 : 8;
					// Trace for After (j = 0): the top margin goes 3, 2, 1, 0 and then 1, 2, 3, 4,
					// with a 25 ms sleep before each step. That is 8 steps and about 200 ms on the
					// UI thread.
					while(i > 0)
					{
						i--;
						System.Threading.Thread.Sleep(25);
						this.Margin = new Padding(j, i, 0, 0);
					}
					while(i < 4)
					{
						i++;
						System.Threading.Thread.Sleep(25);
						this.Margin = new Padding(j, i, 0, 0);
					}
					// The resting padding is set once more, so the control always ends where it
					// started.
					this.Margin = new Padding(j, 4, 0, 0);
				}
				_MouseEnter_Desktop(this);
			}
		}

		private void ItemDesktop_Click(object sender, EventArgs e)
		{
			if(_Click_Desktop != null)
			{
				_Click_Desktop(this);
			}
		}
		#endregion

		#region METODOS IDISPOSABLE
		private bool disposed = false;
		protected override void Dispose(bool disposing)
		{
			// The disposed flag makes repeated calls no-ops. The thumbnail is hidden before the
			// form itself is disposed.
			if(disposed)
				return;
			if(disposing)
			{				
				CancelarSubscripcionEventos();

				if(this._Form != null)
				{
					((sage._50.Forms.frmThumbnailDesktop)this._Form)._HideThumbnail();
				}
				if(this._Form != null) { this._Form.Dispose(); }
				if(this.Image != null) { this.Image.Dispose(); }
				if(components != null)
				{
					components.Dispose();
				}
			}
			disposed = true;
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
