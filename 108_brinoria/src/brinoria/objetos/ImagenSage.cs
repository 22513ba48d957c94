/*
 * Shows one of three built-in logo bitmaps as a desktop widget and opens that entry's link when
 * clicked outside edit mode. The picture is chosen by display name: the property grid fills its
 * dropdown through cmb_ListImages, which reads the instance's _ImageItems, and assigning _Imagen
 * looks the name up and swaps the shown Image. _Saving and _Loading carry the chosen name and
 * background colour as a string dictionary. Both use the keys "Imagen" and "backcolor", so the two
 * methods must change together. The _Editando flag is shared by the click and cursor handlers,
 * which do nothing special while the desktop is being edited.
 */
using brinoria.objetos.Widgets;
using brinoria.images;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.functions;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics;

namespace brinoria.objetos
{
	[TypeConverter(typeof(PropertyTypeConverterDesktop))]
	public class ImagenSage : ewImagen, IElemento, IElementoContorno, IElementoEditorImagenSage, IElementoResizable
	{
		/// <summary>
		/// Entry in the image catalogue; its fields are readonly and set only by the constructor,
		/// so an entry cannot change once it is built.
		/// </summary>
		public struct ImageItem
		{
			private readonly int id;
			private readonly string name;
			private readonly Bitmap image;
			private readonly string url;

			public int _Id{ get { return this.id; } }
			public Bitmap _Image{ get { return this.image; } }
			public string _Name { get { return this.name; } }
			public string _Url { get { return this.url; } }

			public ImageItem(int lnId, string lcName, Bitmap loImage, string lcUrl)
			{
				this.id = lnId;
				this.name = lcName;
				this.image = loImage;
				this.url = lcUrl;
			}
		}

		public class cmb_ListImages : cmb_List
		{
			/// <summary>
			/// Feeds the dropdown of _Imagen with the entry names in catalogue order, so for this
			/// class it yields "Logo Verde", "Logo Negro" and "Logo Blanco". The edited instance
			/// must implement IElementoEditorImagenSage or the cast throws.
			/// </summary>
			public override List<string> _CargarDatos(ITypeDescriptorContext context)
			{
				if(context != null && context.Instance != null && context.PropertyDescriptor != null)
				{
					int cont = 0;
					string[] nombres = new string[((IElementoEditorImagenSage)context.Instance)._ImageItems.Count];
					foreach(ImageItem item in((IElementoEditorImagenSage)context.Instance)._ImageItems)
					{
						nombres[cont] = item._Name;
						cont++;
					}
					return new List<string>(nombres);
				}
				// Without an instance or property descriptor there is no catalogue to read, so the
				// base list is used.
				return base._CargarDatos(context);
			}
		}

		private System.ComponentModel.IContainer components;

		[Category("General")]
		[DisplayName("X")]
		[Description("Indica la posición horizontal del widget")]
		public int _X { get; set; }

		[Category("General")]
		[DisplayName("Y")]
		[Description("Indica la posición vertical del widget")]
		public int _Y { get; set; }

		[Category("General")]
		[DisplayName("Aplicar estilos")]
		[Description("Indica si debe aplicar estilos al widget")]
		[Browsable(false)]
		public bool _AplicarEstilos { get; set; }

		private int _nAlto = 200;
		[Category("General")]
		[DisplayName("Alto")]
		[DefaultValue(200)]
		[Description("Alto del objeto expresado en píxeles.")]
		[Browsable(true)]
		public int _Alto
		{
			get { return _nAlto; }
			set { _nAlto = value; }
		}

		private int _nAncho = 400;
		[Category("General")]
		[DisplayName("Ancho")]
		[DefaultValue(400)]
		[Description("Ancho del objeto expresado en píxeles.")]
		[Browsable(true)]
		public int _Ancho
		{
			get { return _nAncho; }
			set { _nAncho = value; }
		}

		[Browsable(false)]
		public bool _Editando { get; set; }

		private bool _lRefrescar;
		[Category("General")]
		[DisplayName("Refresco automático")]
		[Description("Indica si debe de refrescar el widgeto automáticamente segun el intérvalo especificado")]
		[Browsable(false)]
		[DefaultValue(true)]
		public bool _Refrescar
		{
			get { return _lRefrescar; }
			set { this._lRefrescar = value; }
		}

		[Category("General")]
		[DisplayName("Intérvalo")]
		[Description("Indica el tiempo de ciclo en milisegundos de refresco del widget")]
		[Browsable(false)]
		public int _Intervalo { get; set; }

		[Browsable(false)]
		public ControladorDesktop _ControladorDesktop { get; set; }

		private bool _lEscalable = true;
		[Category("General")]
		[DisplayName("Escalable")]
		[Description("Indica si el widget es escalable")]
		[Browsable(false)]
		[DefaultValue(true)]
		public bool _Escalable
		{
			get { return _lEscalable; }
			set { _lEscalable = value; }
		}

		private bool _lContorno;
		[Category("General")]
		[DisplayName("Contorno")]
		[Description("Indica si se debe de presentar el contorno del widget")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool _Contorno
		{
			get { return this._lContorno; }
			// The colour property is declared ReadOnly(true). The inverse of the new flag is
			// passed for it before the flag is stored, and RefreshProperties.All makes the grid
			// re-read the property attributes.
			set { this.__ChangeReadOnlyProperty("_ColorContorno", !value); this._lContorno = value; }
		}

		[Category("General")]
		[DisplayName("Color del contorno")]
		[Description("Indica el color de la línea del contorno del widget")]
		[ReadOnly(true)]
		public Color _ColorContorno { get; set; }

		[Category("Widget")]
		[DisplayName("ID")]
		[Description("Indica el identificador interno del widget")]
		[ReadOnly(true)]
		public string _NombreID { get; set; }

		private bool _lResizable = true;
		[Category("Widget")]
		[DisplayName("Resizable")]
		[Description("Indica si el widget se puede redimensionar en tiempo de edición del escritorio")]
		[Browsable(false)]
		[DefaultValue(true)]
		public bool _Resizable
		{
			get { return _lResizable; }
			set { _lResizable = value; }
		}

		[Category("Personalizado")]
		[DisplayName("Color de fondo")]
		[Browsable(true)]
		[Description("Indica el color de fondo para el botón")]
		[RefreshProperties(RefreshProperties.All)]
		public Color _BackColor { get { return this.BackColor; } set { this.BackColor = value; } }

		/// <summary>
		/// The catalogue is wrapped in a ReadOnlyCollection, so writes through the IList returned
		/// by _ImageItems throw NotSupportedException. Entry 0 is the fallback that _Loading uses
		/// when no name was saved.
		/// </summary>
		private IList<ImageItem> lstImageItems = new ReadOnlyCollection<ImageItem>(new[] { new ImageItem(0, "Logo Verde", brinoria.images.Properties.Resources.sage_logo_green, "http://vendor.example"),
																							new ImageItem(1, "Logo Negro", brinoria.images.Properties.Resources.sage_logo_black, "http://vendor.example"),
																							new ImageItem(2, "Logo Blanco", brinoria.images.Properties.Resources.sage_logo_white, "http://vendor.example")});

		[Browsable(false)]
		public IList<ImageItem> _ImageItems { get { return this.lstImageItems; } }

		private string _cNombreImagen;
		[RefreshProperties(RefreshProperties.All)]
		[Category("Personalizado")]
		[DisplayName("Imagen")]
		[Description("Indica la imagen que presentará el widget en el escritorio")]
		[TypeConverter(typeof(cmb_ListImages))]
		[Browsable(true)]
		public string _Imagen
		{
			get { return _cNombreImagen; }
			set
			{
				// The setter acts only on a real change. A name that matches no entry is still
				// stored, but Image keeps its previous picture. For example, assigning "xyz" after
				// "Logo Negro" leaves the second bitmap on screen while _Imagen reports "xyz".
				if(_cNombreImagen != value)
				{
					_cNombreImagen = value;
					ImageItem? imageItem = __GetImageItemByName(_cNombreImagen);
					if(imageItem.HasValue)
					{
						this.Image = imageItem.Value._Image;
					}
				}
			}
		}

		public ImagenSage()
		{
			InitializeComponent();
			// The widget fills its host container, and Zoom scales the bitmap to fit while keeping
			// its aspect ratio.
			base.Dock = DockStyle.Fill;
			SizeMode = PictureBoxSizeMode.Zoom;
			base.Click += new EventHandler(ImagenSage_Click);
			// Enter, leave and hover share one handler, which picks the cursor only from
			// _Editando.
			base.MouseEnter += new EventHandler(ImagenSage_MouseCursor);
			base.MouseLeave += new EventHandler(ImagenSage_MouseCursor);
			base.MouseHover += new EventHandler(ImagenSage_MouseCursor);
		}

		public Dictionary<string, string> _Saving()
		{
			// The colour is written as a name through Color_To_Name; _Loading turns it back with
			// Name_To_Color.
			return new Dictionary<string, string>
			{
				{"Imagen", _Imagen},
				{"backcolor", _BackColor.Color_To_Name()}
			};
		}

		public bool _Loading(Dictionary<string, string> tdictPersonalizado)
		{
			if(tdictPersonalizado.ContainsKey("Imagen"))
			{
				_Imagen = tdictPersonalizado["Imagen"];
			}
			else
			{
				// Without a saved name the first catalogue entry is shown, which also sets Image
				// through the _Imagen setter.
				_Imagen = this._ImageItems[0]._Name;
			}
			// A missing colour key keeps the current BackColor. The method returns true whatever
			// the dictionary holds.
			if(tdictPersonalizado.ContainsKey("backcolor"))
			{
				_BackColor = tdictPersonalizado["backcolor"].Name_To_Color();
			}
			return true;
		}

		/// <summary>
		/// The remaining interface hooks have no work to do for a static picture and just report
		/// success.
		/// </summary>
		public bool _Deleting()
		{
			return true;
		}
		public bool _Filtrar(bool tlBefore = false)
		{
			return true;
		}
		public bool _OnShow()
		{
			return true;
		}
		public bool _OnRefresh()
		{
			return true;
		}

		private void ImagenSage_Click(object sender, EventArgs e)
		{
			// While editing, clicks are for selecting and moving the widget, so the link is not
			// opened.
			if(this._Editando)
			{
				return;
			}
			// The lookup uses the stored name, so an unknown name or a blank URL does nothing.
			var imageItem = this.__GetImageItemByName(this._cNombreImagen);
			if(imageItem.HasValue)
			{
				if(!String.IsNullOrWhiteSpace(imageItem.Value._Url))
				{
					Process.Start(imageItem.Value._Url);
				}
			}
		}
		private void ImagenSage_MouseCursor(object sender, EventArgs e)
		{
			if(this._Editando)
			{
				this.Cursor = Cursors.Default;
				return;
			}
			this.Cursor = Cursors.Hand;
		}
		/// <summary>
		/// Linear search with case-sensitive == on the display name that returns the first match.
		/// The result is nullable because ImageItem is a struct and has no null of its own.
		/// </summary>
		private ImageItem? __GetImageItemByName(string lcNombre)
		{
			foreach(var imageItem in this._ImageItems)
			{
				if(imageItem._Name == lcNombre)
				{
					return imageItem;
				}
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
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
