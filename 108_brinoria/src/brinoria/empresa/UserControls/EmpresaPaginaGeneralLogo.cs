/*
 * Shows a company's logo on a tab page and records the chosen image's file name on the company.
 * When the user picks a file in the picker, the handler loads the image into the picture box,
 * sizes the box to fit the image, has the picker save the file into its destination folder, and
 * stores only the resulting file name in the company's _Foto. _Binding goes the other way: it
 * reads _Foto, points the picker at the default destination folder, and displays that image. The
 * company is the base class's _ewMante, which only the second constructor assigns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.txtbox.UserControls;

namespace brinoria.empresa.UserControls
{
  public class EmpresaPaginaGeneralLogo : PaginaManteBase, ITabMante, INotifyPropertyChanged
  {
    #region Propiedades

    private string _cRuta = "";
    private string _cPathDestino = "";
    public Empresa _oEmpresa { get { return (Empresa)_ewMante; } }
    public string _Empresa { get { return _ewMante._Codigo; } }
    private bool _lReadOnly;

    private IContainer components;
    private ewpanel ewpanelLogo;
    private txtSelFichero _oSelFichero;
    private ewpicturebox _oPicturebox;

    /// <summary> Ruta de la imagen.
    /// </summary>
    [Category("Varios EW")]
    [DisplayName("Ruta imagen")]
    [Description("Obtiene o establece la ruta de la imagen.")]
    [Browsable(true)]
    [Bindable(true)]
    [Localizable(false)]
    [DefaultValue("")]
    public string _Ruta {
      get { return _cRuta; }
      set {
        // Returning early on an unchanged value means PropertyChanged fires only on real changes.
        if( _cRuta == value ) {
          return;
        }

        _cRuta = value;
        NotifyPropertyChanged("_Ruta");
      }
    }

    /// <summary> Path destino de la imagen. Cuando se modifica se actualiza _FichDestino con el path y el fichero seleccionado de "_oSelFichero".  
    /// </summary>
    [Category("Varios EW")]
    [DisplayName("PathDestino")]
    [Description("Ruta donde Save() copiará el fichero.")]
    [Browsable(true)]
    [Bindable(false)]
    [Localizable(false)]
    [DefaultValue("")]
    public string _PathDestino {
      get { return _cPathDestino; }
      set {
        if( _cPathDestino == value ) {
          return;
        }

        _cPathDestino = value;
        NotifyPropertyChanged("_PathDestino");
      }
    }

    #endregion Propiedades


    #region Constructores

    public EmpresaPaginaGeneralLogo()
    {
      InitializeComponent();
      if( !this.DesignMode ) {
        eventosControles();
        constructorVarios();
      }
    }


    public EmpresaPaginaGeneralLogo( ewMante toEmpresa, FormBase loForm = null )
    {
      InitializeComponent();
      if( !this.DesignMode ) {
        eventosControles();
        _ewMante = toEmpresa;
        _oForm = loForm;
        constructorVarios();
      }
    }

    private void constructorVarios()
    {
      this._oPicturebox.SizeMode = PictureBoxSizeMode.StretchImage;
    }

    protected override void eventosControles()
    {
      _oSelFichero._Evento_Seleccion_Realizada += new txtbox.UserControls.txtSelFichero.Delegar_Seleccion_Realizada( oSelFichero__Evento_Seleccion_Realizada );
    }

    /// <summary>
    /// Fires after a file selection. A null sender is ignored.
    /// </summary>
    private void oSelFichero__Evento_Seleccion_Realizada( object sender, string tcRuta )
    {
      if( sender == null ) {
        return;
      }

      // The image is shown before the save, so the preview reflects the picked file even if the
      // save leaves _SafeFileName empty.
      establecerImagen( tcRuta );

      string lFilename = System.IO.Path.GetFileName( _oSelFichero._FileName );
      // The bare file name is assigned while _FromDialog is true, and the flag is cleared again
      // before _Save runs.
      _oSelFichero._FromDialog= true;
      _oSelFichero._SafeFileName = lFilename;
      _oSelFichero._FromDialog=false;
      _oSelFichero._Save();
      // Combining and then taking GetFileName keeps only the name part. For example, "C:\logos"
      // plus "a.png" gives "C:\logos\a.png", and "a.png" is stored. An empty name clears the
      // company's photo.
      if( !string.IsNullOrWhiteSpace(_oSelFichero._SafeFileName) ) {
        string lPathFileName = System.IO.Path.Combine( _oSelFichero._PathDestino, _oSelFichero._SafeFileName );
        _oEmpresa._Foto = System.IO.Path.GetFileName( lPathFileName );
      } else {
        _oEmpresa._Foto = "";
      }
    }

    private void establecerImagen( string tcFilename )
    {
      if( !string.IsNullOrWhiteSpace( tcFilename ) ) {
        // The previous Image is disposed before the new load so its resources are released rather
        // than left to the finalizer.
        if( _oPicturebox.Image != null ) {
          _oPicturebox.Image.Dispose();
        }
        _oPicturebox._LoadFromFile( tcFilename );
        // If the image is out of range on either axis, the box is clamped to the range and the
        // image is stretched. With Max 395x395 and Min 245x245, a 600x100 image gives a box of 395
        // wide by 245 high. An image inside the range on both axes uses AutoSize instead, which
        // sizes the box to the image.
        if( _oPicturebox.MaximumSize.Width < Convert.ToInt64( _oPicturebox.Image.PhysicalDimension.Width ) || _oPicturebox.MaximumSize.Height < Convert.ToInt64( _oPicturebox.Image.PhysicalDimension.Height ) || _oPicturebox.MinimumSize.Width > Convert.ToInt64( _oPicturebox.Image.PhysicalDimension.Width ) || _oPicturebox.MinimumSize.Height > Convert.ToInt64( _oPicturebox.Image.PhysicalDimension.Height ) ) {
          //si se sale por arriba o por abajo de los maximos que tenemos
          if( _oPicturebox.MaximumSize.Width < Convert.ToInt64( _oPicturebox.Image.PhysicalDimension.Width ) ) {
            _oPicturebox.Width = _oPicturebox.MaximumSize.Width;
          } else if( _oPicturebox.MinimumSize.Width > Convert.ToInt64( _oPicturebox.Image.PhysicalDimension.Width ) ) {
            _oPicturebox.Width = _oPicturebox.MinimumSize.Width;
          } else {
            _oPicturebox.Width = Convert.ToInt32( _oPicturebox.Image.PhysicalDimension.Width );
          }
          // Keeps the picker the same width as the picture box.
          _oSelFichero.Width = _oPicturebox.Width;
          if( _oPicturebox.MaximumSize.Height < Convert.ToInt64( _oPicturebox.Image.PhysicalDimension.Height ) ) {
            _oPicturebox.Height = _oPicturebox.MaximumSize.Height;
          } else if( _oPicturebox.MinimumSize.Height > Convert.ToInt64( _oPicturebox.Image.PhysicalDimension.Height ) ) {
            _oPicturebox.Height = _oPicturebox.MinimumSize.Height;
          } else {
            _oPicturebox.Height = Convert.ToInt32( _oPicturebox.Image.PhysicalDimension.Height );
          }
          _oPicturebox.SizeMode = PictureBoxSizeMode.StretchImage;
        } else {
          //si no se sale lo escalamos a su tamaño          
          _oPicturebox.SizeMode = PictureBoxSizeMode.AutoSize;
        }
      } else {
        // With no file name, the box goes back to its maximum size (395x395) and the image is
        // removed.
        _oPicturebox.Size = _oPicturebox.MaximumSize;
        _oSelFichero.Width = _oPicturebox.Width;
        _oPicturebox.Image = null;
      }
    }

    /// <summary>
    /// Se indica si los controles de la pagina son editables o read only
    /// </summary>
    public override void _BloquearControles( bool llReadOnlyPaginas )
    {
      _lReadOnly = llReadOnlyPaginas;

      // Only the file picker is disabled. The picture box stays as it is.
      _oSelFichero.Enabled = !llReadOnlyPaginas;
    }

    /// <summary> Realiza el binding de las propiedades del objeto. 
    /// </summary>
    public override void _Binding()
    {
      string lcFoto = _oEmpresa._Foto;
      // Assigns the backing field directly, so no PropertyChanged is raised for _PathDestino here.
      _cPathDestino = FUNCTIONS._GetDefaultDestinationPath();
      _oSelFichero._PathDestino = _cPathDestino;
      // Seeds the picker with the stored name, so it reflects the company's current logo before
      // any new selection.
      _oSelFichero._SafeFileName = System.IO.Path.GetFileName( lcFoto );

      establecerImagen( lcFoto );
    }

    /// <summary> Obtiene un valor mediante el nombre proporcionado.
    /// </summary>
    public override object _ObtenerDato( string tcNombreDato )
    {
      switch( tcNombreDato ) {
        case "NmbreDatoConsultar":
          break;
      }

      return null;
    }




    #endregion Constructores


    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged( string tcNombrePropiedad )
    {
      // The event is null when nothing has subscribed.
      if( PropertyChanged != null ) {
        PropertyChanged( this, new PropertyChangedEventArgs( tcNombrePropiedad ) );
      }
    }
    #endregion INotifyPropertyChanged


    #region Diseño

    protected override void Dispose( bool disposing )
    {
      // The container is disposed only on an explicit Dispose call, not during finalization.
      if( disposing && components != null ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.ewpanelLogo = new ewpanel();
      this._oSelFichero = new txtSelFichero();
      this._oPicturebox = new ewpicturebox();
      this.ewpanelLogo.SuspendLayout();
      ((ISupportInitialize)this._oPicturebox).BeginInit();
      this.SuspendLayout();
      // 
      // ewpanelLogo
      // 
      this.ewpanelLogo.Controls.Add( this._oSelFichero );
      this.ewpanelLogo.Controls.Add( this._oPicturebox );
      this.ewpanelLogo.Dock = DockStyle.Fill;
      this.ewpanelLogo.Font = new Font( "Segoe UI", 9.5F );
      this.ewpanelLogo.Location = new Point( 3, 3 );
      this.ewpanelLogo.Name = "ewpanelLogo";
      this.ewpanelLogo.Size = new Size( 444, 441 );
      this.ewpanelLogo.TabIndex = 0;
      // 
      // _oSelFichero
      // 
      this._oSelFichero._PathDestino = null;
      this._oSelFichero._Tipo_Archivos = txtSelFichero.eTipo_Archivos.imagen;
      this._oSelFichero.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this._oSelFichero.Font = new Font( "Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0 );
      this._oSelFichero.Location = new Point( 19, 3 );
      this._oSelFichero.MaximumSize = new Size( 440, 24 );
      this._oSelFichero.Name = "_oSelFichero";
      this._oSelFichero.Size = new Size( 397, 24 );
      this._oSelFichero.TabIndex = 5;
      // 
      // _oPicturebox
      // 
      this._oPicturebox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this._oPicturebox.BorderStyle = BorderStyle.FixedSingle;
      this._oPicturebox.Font = new Font( "Arial", 9.5F );
      this._oPicturebox.Location = new Point( 19, 34 );
      this._oPicturebox.Margin = new Padding( 3, 7, 3, 3 );
      this._oPicturebox.MaximumSize = new Size( 395, 395 );
      this._oPicturebox.MinimumSize = new Size( 245, 245 );
      this._oPicturebox.Name = "_oPicturebox";
      this._oPicturebox.Size = new Size( 395, 395 );
      this._oPicturebox.TabIndex = 6;
      this._oPicturebox.TabStop = false;
      // 
      // EmpresaPaginaGeneralLogo
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add( this.ewpanelLogo );
      this.Name = "EmpresaPaginaGeneralLogo";
      this.Padding = new Padding( 3 );
      this.Size = new Size( 450, 447 );
      this.ewpanelLogo.ResumeLayout( false );
      ((ISupportInitialize)this._oPicturebox).EndInit();
      this.ResumeLayout( false );
    }

    #endregion Diseño

  }
}
