/*
 * Shows a picture chosen through a file selector and, on accept, has the selector save the file
 * into a destination folder and publishes the resulting path through the bindable _Ruta property.
 * Both constructors build the designer controls and then a button strip. The constructor that
 * takes an initial path also fixes the destination folder, seeds the selector's file name and
 * loads the picture. Later selections reach _Establecer_Imagen only after the form is shown,
 * because the selection event is subscribed in OnShown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace brinoria.formul.Forms
{
    public class frmImagen : FormSatelite, System.ComponentModel.INotifyPropertyChanged
    {
		/// <summary>
		/// Starting route: set from the constructor's initial path, or else captured by the _Ruta
		/// setter on its first change while still null.
		/// </summary>
		private string _cFirstVal;
		private System.ComponentModel.IContainer components;
		private brinoria.objetos.ewFlowLayoutPanel _oFlowPpal;
		private brinoria.txtbox.UserControls.txtSelFichero _oSelFichero;
		private brinoria.objetos.ewpicturebox _oPicturebox;

		#region Propiedades
		[System.ComponentModel.Bindable(true)]
		[System.ComponentModel.Category("Varios EW")]
		[System.ComponentModel.DisplayName("Ruta imagen")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("Obtiene o establece la ruta de la imagen.")]
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Browsable(true)]
		public string _Ruta
		{
			get { return _cRuta; }
			set
			{
				if (_cRuta != value)
				{
					// Only while _cFirstVal is null is the old value recorded, so later changes
					// never overwrite it; e.g. from "" setting "a.png" then "b.png" leaves
					// _cFirstVal at "".
					if (_cFirstVal == null)
					{ _cFirstVal = _cRuta; }	//se almacena la 1ª vez a null
					_cRuta = value;
					NotifyPropertyChanged("_Ruta");
				}
			}
		}
		private string _cRuta = "";

		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios EW")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("Ruta donde Save() copiará el fichero.")]
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.DisplayName("PathDestino")]
		[System.ComponentModel.Browsable(true)]
		public string _PathDestino
		{
			get { return _cPathDestino; }
			set
			{
				if (_cPathDestino != value)
				{
					_cPathDestino = value;
					NotifyPropertyChanged("_PathDestino");
				}
			}
		}
		private string _cPathDestino = "";
		#endregion Propiedades

		#region Constructor
		public frmImagen()
		{
			InitializeComponent();
			Preparar_Formulario();
			_MenuOpcionesBoton = false;
		}

		/// <summary>
		/// A blank destination falls back to the default from _GetDefaultDestinationPath, and the
		/// selector gets the same folder so a later save targets it.
		/// </summary>
		public frmImagen(string tcRutaInicial, string tcRutaDestino = "")
		{
			InitializeComponent();
			Preparar_Formulario();
			_MenuOpcionesBoton = false;
			_cFirstVal = tcRutaInicial;

			if (!String.IsNullOrWhiteSpace(tcRutaDestino))
			{ _cPathDestino = tcRutaDestino; }
			else
			{ _cPathDestino = brinoria.functions.FUNCTIONS._GetDefaultDestinationPath(); }
			_oSelFichero._PathDestino = _cPathDestino;

			// Only the file name goes to the selector, e.g. a path ending in fotos\a.png gives
			// "a.png"; accept later joins it to the destination folder.
			_oSelFichero._SafeFileName = Path.GetFileName(tcRutaInicial);
			_Establecer_Imagen(tcRutaInicial);
		}

		/// <summary>
		/// With RightToLeft flow the first button added, exit, sits rightmost and accept leftmost;
		/// the strip is appended after the selector and picture box, so the top-down main panel
		/// places it below them.
		/// </summary>
		private void Preparar_Formulario()
		{
			brinoria.objetos.ewFlowLayoutPanel _oFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
			_oFlowBotones.AutoSizeMode =  AutoSizeMode.GrowAndShrink;
			_oFlowBotones.AutoSize = true;
			_oFlowBotones.FlowDirection = FlowDirection.RightToLeft;
			_oFlowBotones.Dock = DockStyle.Right;
			_oFlowBotones.Padding = new Padding(0,10,0,0);
			_oFlowBotones.Margin = new Padding(0);
			_oFlowBotones.Controls.Add(btSalir1);
			_oFlowBotones.Controls.Add(btDocCancelar1);
			_oFlowBotones.Controls.Add(btDocAceptar1);
			_oFlowPpal.Controls.Add(_oFlowBotones);

			this.AutoSizeMode =  AutoSizeMode.GrowAndShrink;
			this.AutoSize = true;
			_oSelFichero._TextoReadOnly = true;
			if (!DesignMode)
			{
				if (!brinoria.@global.EW_GLOBAL._EsEjecutable) { }
			}
		}

		//Se asigna imagen si se cumplen los criterios, si no se muestra vacío
		private void _Establecer_Imagen(string tcFilename)
		{
			if (!String.IsNullOrWhiteSpace(tcFilename))
			{
				// The previous image is disposed before loading so its resources are released
				// before the next one replaces it.
				if (_oPicturebox.Image != null) { _oPicturebox.Image.Dispose(); }
				//Cargar imagen en picture box
				_oPicturebox._LoadFromFile(tcFilename);

				//se adapta el tamaño del cuadro de visualización al de la imagen con margenes establecidos
				if ((_oPicturebox.MaximumSize.Width < Convert.ToInt64(_oPicturebox.Image.PhysicalDimension.Width)) || (_oPicturebox.MaximumSize.Height < Convert.ToInt64(_oPicturebox.Image.PhysicalDimension.Height)) || (_oPicturebox.MinimumSize.Width > Convert.ToInt64(_oPicturebox.Image.PhysicalDimension.Width)) || (_oPicturebox.MinimumSize.Height > Convert.ToInt64(_oPicturebox.Image.PhysicalDimension.Height)))
				{
					// Each axis is clamped on its own to the box limits, 245 to 440 from
					// InitializeComponent; e.g. a 600 by 300 image gives a 440 by 300 box, which
					// StretchImage fills, while an image within limits on both axes uses AutoSize.
					if (_oPicturebox.MaximumSize.Width < Convert.ToInt64(_oPicturebox.Image.PhysicalDimension.Width)) { _oPicturebox.Width = _oPicturebox.MaximumSize.Width; }
					else
					{
						if (_oPicturebox.MinimumSize.Width > Convert.ToInt64(_oPicturebox.Image.PhysicalDimension.Width)) { _oPicturebox.Width = _oPicturebox.MinimumSize.Width; }
						else { _oPicturebox.Width = Convert.ToInt32(_oPicturebox.Image.PhysicalDimension.Width); }
					}

					if (_oPicturebox.MaximumSize.Height < Convert.ToInt64(_oPicturebox.Image.PhysicalDimension.Height)) { _oPicturebox.Height = _oPicturebox.MaximumSize.Height; }
					else
					{
						if (_oPicturebox.MinimumSize.Height > Convert.ToInt64(_oPicturebox.Image.PhysicalDimension.Height)) { _oPicturebox.Height = _oPicturebox.MinimumSize.Height; }
						else { _oPicturebox.Height = Convert.ToInt32(_oPicturebox.Image.PhysicalDimension.Height); }
					}

					_oPicturebox.SizeMode = PictureBoxSizeMode.StretchImage;		//se ajusta tamaño a margenes definidos
				}
				else { _oPicturebox.SizeMode = PictureBoxSizeMode.AutoSize; }		//se pone tamaño de acuerdo a tamaño de la imagen
			}
			else	//No hay ruta imagen-->no va a mostrar nada el picturebox
			{
				_oPicturebox.Size= _oPicturebox.MinimumSize;		//Tamaño mínimo
				_oPicturebox.Image= null;											//Imagen nula
			}
		}
		#endregion Constructor

		#region Eventos FrmImagen
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (!DesignMode)
			{
				// Subscribed here rather than in the constructors, so selections are handled only
				// once the form is on screen.
				_oSelFichero._Evento_Seleccion_Realizada += _oSelFichero__Evento_Seleccion_Realizada;
			}
		}

		private void _oSelFichero__Evento_Seleccion_Realizada(object sender, string tcRuta)
		{
			if (sender != null)
			{
				_Establecer_Imagen(tcRuta);
			}
		}
		#endregion Eventos FrmImagen

		/// <summary>
		/// With no file chosen, _Ruta is cleared and nothing is saved; otherwise a blank folder
		/// falls back to the default, the selector saves there, and _Ruta becomes folder plus file
		/// name, e.g. fotos and a.png give fotos\a.png.
		/// </summary>
		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
			if (String.IsNullOrWhiteSpace(_oSelFichero._FileName))
			{
				_Ruta = "";
				return;
			}

			if (String.IsNullOrWhiteSpace(_cPathDestino))
			{ _cPathDestino = brinoria.functions.FUNCTIONS._GetDefaultDestinationPath(); }
			_oPicturebox.Dispose();
			_oPicturebox = new brinoria.objetos.ewpicturebox();
			_oSelFichero._PathDestino = _cPathDestino;
			_oSelFichero._Save();
			_Ruta = _Ruta = Path.Combine(_oSelFichero._PathDestino, _oSelFichero._SafeFileName);
		}

		#region Eventos PropertyChanged
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged(string tcNombrePropiedad)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(tcNombrePropiedad));
		}
		#endregion Eventos PropertyChanged

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Código generado por el Diseñador de Windows Forms

		private void InitializeComponent()
		{
			this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
			this._oSelFichero = new brinoria.txtbox.UserControls.txtSelFichero();
			this._oPicturebox = new brinoria.objetos.ewpicturebox();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this._oFlowPpal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._oPicturebox)).BeginInit();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1.Location = new System.Drawing.Point(133, 321);
			this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
			// 
			// btSalir1
			// 
			this.btSalir1.Location = new System.Drawing.Point(154, 321);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1.Location = new System.Drawing.Point(7, 321);
			this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
			this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
			// 
			// _oFlowPpal
			// 
			this._oFlowPpal.AutoSize = true;
			this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._oFlowPpal.Controls.Add(this._oSelFichero);
			this._oFlowPpal.Controls.Add(this._oPicturebox);
			this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this._oFlowPpal.Location = new System.Drawing.Point(3, 2);
			this._oFlowPpal.Name = "_oFlowPpal";
			this._oFlowPpal.Padding = new System.Windows.Forms.Padding(10);
			this._oFlowPpal.Size = new System.Drawing.Size(271, 305);
			this._oFlowPpal.TabIndex = 3;
			// 
			// _oSelFichero
			// 
			this._oSelFichero._PathDestino = null;	//Evita error en diseñador
			this._oSelFichero._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
			this._oSelFichero.Dock = System.Windows.Forms.DockStyle.Fill;
			this._oSelFichero.Location = new System.Drawing.Point(13, 13);
			this._oSelFichero.Name = "_oSelFichero";
			this._oSelFichero.Size = new System.Drawing.Size(245, 24);
			this._oSelFichero.TabIndex = 0;
			// 
			// _oPicturebox
			// 
			this._oPicturebox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._oPicturebox.Font = new System.Drawing.Font("Arial", 9.5F);
			this._oPicturebox.Location = new System.Drawing.Point(13, 47);
			this._oPicturebox.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
			this._oPicturebox.MaximumSize = new System.Drawing.Size(440, 440);
			this._oPicturebox.MinimumSize = new System.Drawing.Size(245, 245);
			this._oPicturebox.Name = "_oPicturebox";
			this._oPicturebox.Size = new System.Drawing.Size(245, 245);
			this._oPicturebox.TabIndex = 1;
			this._oPicturebox.TabStop = false;
			// 
			// frmImagen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(277, 384);
			this.Controls.Add(this._oFlowPpal);
			this.Name = "frmImagen";
			this.Text = "frmImagen";
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this._oFlowPpal, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this._oFlowPpal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._oPicturebox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
