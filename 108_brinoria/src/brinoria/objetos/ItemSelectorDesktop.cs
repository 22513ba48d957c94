/*
 * Builds one small indicator icon per desktop from a DataRow, showing the selected variant when
 * the row's id equals the current desktop id. The row's name, date and base64 image text are kept
 * on the control. _Imagen decodes the image text on demand. Click and mouse-enter are forwarded to
 * the control's own events, passing the control itself. Mouse-enter first nudges the top margin
 * and puts it back. Mouse-leave and Dispose hide the thumbnail on the attached _Form, which must
 * be the thumbnail form type for the cast to succeed.
 */
using System;
using System.Windows.Forms;
using brinoria.images;
using System.ComponentModel;
using brinoria.formul;
using brinoria.functions;
using brinoria.db;
using System.Drawing;

namespace brinoria.objetos
{
	public class ItemSelectorDesktop : ewImagen
	{
		public int _Id = 0;
		public string _NombreDesktop = String.Empty;
		private DateTime? _dFecha = null;
		public FormBase _Form = null;
		private System.ComponentModel.IContainer components;
		private String _cImageBase64 = String.Empty;
		/// <summary>
		/// Setting the image text stamps _dFecha with today's date. The constructor writes the
		/// backing field directly, so a date loaded from the row is kept.
		/// </summary>
		public string _ImageBase64
		{
			get
			{
				return _cImageBase64;
			}
			set
			{
				this._dFecha = DateTime.Now.Date;
				this._cImageBase64 = value;
			}
		}

		/// <summary>
		/// These paddings mark the state. The selected one is 1 pixel smaller on every side, and
		/// the mouse-enter handler compares Margin against them to tell which state it is in.
		/// </summary>
		private Padding _oMargin = new Padding(2, 7, 2, 2);
		private Padding _oMarginSel = new Padding(1, 6, 1, 1);

		public Image _Imagen
		{
			// Decodes a new Image from the base64 text on every read. Blank text or any decoding
			// error gives null instead of an exception.
			get
			{
				Image imagen = null;
				if(!String.IsNullOrWhiteSpace(_cImageBase64))
				{
					try
					{
						imagen = Image.FromStream(new System.IO.MemoryStream(Convert.FromBase64String(_cImageBase64)));
					}
					catch(Exception)
					{
						// No se hace nada
					}
				}
				return imagen;
			}
		}

		#region EVENTOS (DELEGATES E IMPLEMENTACIONES COMPONENTE)
		public delegate void _Click_Desktop_Handler(ItemSelectorDesktop toItemDesktop);
		public event _Click_Desktop_Handler _Click_Desktop;

		public delegate void _MouseEnter_Desktop_Handler(ItemSelectorDesktop toItemDesktop);
		public event _MouseEnter_Desktop_Handler _MouseEnter_Desktop;
		#endregion

		#region CONSTRUCTORES
		public ItemSelectorDesktop()
		{
		}
		public ItemSelectorDesktop(System.Data.DataRow tdDataRowDesktop, int tnIdDesktop)
		{
			String lcImagenRuta = String.Empty;

			// Without an "id" column _Id stays 0. The control then shows as selected only when
			// tnIdDesktop is also 0.
			if(tdDataRowDesktop.Table.Columns.Contains("id"))
			{
				this._Id = Convert.ToInt32(tdDataRowDesktop["id"]);
			}
			if(this._Id != tnIdDesktop)
			{
				Margin = this._oMargin;
				Image = brinoria.images.Properties.Resources.selector_desktop;
			}
			else
			{
				Margin = this._oMarginSel;
				Image = brinoria.images.Properties.Resources.selector_desktop_selected;
			}
			this.SizeMode = PictureBoxSizeMode.Zoom;
			this.Size = new System.Drawing.Size(14, 14);
			this.Location = new Point(0, 0);
			// "nombre" is read outside the try, so a missing column or a conversion error there
			// reaches the caller.
			this._NombreDesktop = Convert.ToString(tdDataRowDesktop["nombre"]).TrimEnd();
			try
			{
				if(tdDataRowDesktop["fecha"] != DBNull.Value)
				{
					this._dFecha = Convert.ToDateTime(tdDataRowDesktop["fecha"]);
				}
				// The "imagen" column takes precedence, and "imagenbase" is used only when it is
				// blank.
				lcImagenRuta = Convert.ToString(tdDataRowDesktop["imagen"]);
				if(string.IsNullOrWhiteSpace(lcImagenRuta))
				{ 
					lcImagenRuta = Convert.ToString(tdDataRowDesktop["imagenbase"]);
				}
				this._cImageBase64 = lcImagenRuta;
			}
			catch(Exception e)
			{
				// A bad date or a missing image column is logged and construction continues, so
				// event wiring still happens.
				DB.Registrar_Error(e);
			}

			SubscripcionEventos();
		}
		#endregion

		#region SUBSCRIPCION / CANCELAR SUBSCRIPCION EVENTOS DEL COMPONENTE (Clic, MouseEnter, MouseLeave)
		private void SubscripcionEventos()
		{
			Click += new EventHandler(this.ItemDesktop_Click);
			MouseEnter += new EventHandler(this.ItemDesktop_MouseEnter);
			MouseLeave += new EventHandler(this.ItemDesktop_MouseLeave);
		}
		private void CancelarSubscripcionEventos()
		{
			Click -= new EventHandler(this.ItemDesktop_Click);
			MouseEnter -= new EventHandler(this.ItemDesktop_MouseEnter);
			MouseLeave -= new EventHandler(this.ItemDesktop_MouseLeave);
		}
		#endregion

		#region METODOS EVENTOS DEL COMPONENTE (Clic, MouseEnter, MouseLeave)
		private void ItemDesktop_MouseLeave(object sender, EventArgs e)
		{
			// The thumbnail is hidden whenever the pointer leaves, even if no mouse-enter
			// subscriber showed one.
			Cursor = Cursors.Default;
			if(this._Form != null)
			{
				((sage._50.Forms.frmThumbnailDesktop)this._Form)._HideThumbnail();
			}
		}

		private void ItemDesktop_MouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
			// The margin nudge runs only when someone listens to _MouseEnter_Desktop.
			if(_MouseEnter_Desktop != null)
			{
				if(this.Margin == this._oMargin)
				{
					// The top margin is lifted by 2 pixels (7 to 5, or 6 to 4) for 25 ms and then
					// restored, with the UI thread blocked during the sleep. Any other margin
					// skips the nudge.
					this.Margin = new Padding(2, 5, 2, 2);
					System.Threading.Thread.Sleep(25);
					this.Margin = this._oMargin;
				}
				else if(this.Margin == this._oMarginSel)
				{
					this.Margin = new Padding(1, 4, 1, 1);
					System.Threading.Thread.Sleep(25);
					this.Margin = this._oMarginSel;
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
			// The disposed flag makes repeated calls no-ops. Handlers are removed and the
			// thumbnail hidden before the form and image are disposed.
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
