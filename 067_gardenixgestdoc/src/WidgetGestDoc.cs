/*
 * A home-screen widget that shows a GestDoc document control and keeps its configuration as a
 * string dictionary. _Loading stores that dictionary and copies the saved filters into the
 * displayed control. _ShowConfig builds a fresh filter editor from the same dictionary, and
 * _Saving reads the editor back into a new dictionary and then refreshes. _OnShow, _OnRefresh and
 * _Saving all refresh through DoRefresh, which picks the tab and then fetches data either on a
 * BackgroundWorker or inline; a failed background fetch falls back to the inline path.
 * _dictLoading and _nPestanaSeleccionada are shared between these steps, and ConfigurarWidget must
 * create the dictionary before CopyProperties runs.
 */
using gardenix.gestdoc.Visual.UserControls;
using brinoria.interficies;
using brinoria.objetos.Widgets;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Web.Script.Serialization;
using brinoria.objetos.UserControls;
using brinoria.objetos;
using brinoria.functions;

namespace gardenix.gestdoc
{
  /// <summary>
  /// Widget para mostrar documentos y filtros en la ventana de inicio
  /// </summary>
  [TypeConverter(typeof(PropertyTypeConverterDesktop))]
  public class WidgetGestDoc : UserControlIWidgetTituloBackColor, IElemento, IElementoContorno, IElementoPersonalizable
  {
    #region "Variables miembro"
    /// <summary>
    /// _GetData_Async checks this before starting a worker, and ConfigurarWidget and the completion
    /// handler clear it.
    /// </summary>
    bool _lActivo;
    private bool _lDatosAsincronos = true;
    private BackgroundWorker _oBackgroundWorker;
    private Color _oBackColorWidget = Color.Transparent;
    private FiltrosGesDocWidget _oFiltrosgestDocWidget;
    /// <summary>
    /// Tab index captured by DoRefresh. 0 is the document tree and any other value is the
    /// filter/search page. Both fetch paths read it to choose which query to run and which display
    /// to fill.
    /// </summary>
    int _nPestanaSeleccionada;
    /// <summary>
    /// Only the exact value "Filtros" selects tab 1. Any other value, including the empty default,
    /// selects tab 0.
    /// </summary>
    string _cPaginaDefecto = string.Empty;
    /// <summary>
    /// Only the exact value "No" collapses the filter panel in DoRefresh; every other value leaves
    /// it shown.
    /// </summary>
    string _cPresentarFiltros = "Si";
    /// <summary>
    /// Variable con toda la información de la configuración del widget
    /// </summary>
    Dictionary<string, string> _dictLoading;
    private IContainer components;
    private usercontrolGestDoc usercontrolGestDoc;
    #endregion

    #region "Struct" 
    /// <summary>
    /// Estructura usada para guardar en la obtenció de datos asíncrona
    /// el número de página y el resultado
    /// </summary>
    private struct oResultado
    {
      /// <summary>
      /// The tab index travels with the fetched table from the worker thread to the completion
      /// handler. This way the result is shown on the tab it was queried for, even if
      /// _nPestanaSeleccionada changes meanwhile.
      /// </summary>
      DataTable _dtResultado;
      int _nPagina;

      public DataTable _Resultado
      {
        get
        {
          return _dtResultado;
        }
        set
        {
          _dtResultado = value;
        }
      }
      public int _Pagina
      {
        get
        {
          return _nPagina;
        }
        set
        {
          _nPagina = value;
        }
      }
    }
    #endregion

    #region "Constructor" 
    public WidgetGestDoc()
    {
      InitializeComponent();
      if (!DesignMode)
        ConfigurarWidget();
    }
    #endregion

    #region "Propiedades"

    /// <summary>
    /// Datos asíncronos
    /// </summary>
    [Browsable(false)]
    [Category("Personalizado")]
    [DisplayName("Segundo plano")]
    [DefaultValue(true)]
    [Description("Indica si hay que obtener los datos de forma trabajando en segundo plano o en linea. El trabajo en segundo plano evita que el programa se congele esperando los resultados.")]
    public bool _Datos_Asincronos
    {
      get
      {
        return (_lDatosAsincronos);
      }
      set
      {
        _lDatosAsincronos = value;
      }
    }

    #endregion

    #region "Funciones de interface IElementoPersonalizable"

    #region "_Saving()"
    /// <summary>
    /// Guarda la información de configuración del Widget en un diccionario.
    /// </summary>
    /// <returns>Diccionario de elementos</returns>
    public Dictionary<string, string> _Saving()
    {
      // Selections are read from the configuration editor (_oFiltrosgestDocWidget), not from the
      // displayed control. Each value filter with at least one selection is stored under its own
      // _Clave as a JSON array, e.g. selections A and B become ["A","B"]. Empty filters are left
      // out, so CopyProperties clears them on reload.
      string lcLista;
      string lcClave;
      Dictionary<string, string> ldictPersonalizado = new Dictionary<string, string>();
      // Entries are added with Add, which throws ArgumentException if a later filter _Clave
      // repeats a key that is already present, such as these two fixed keys.
      ldictPersonalizado.Add("PaginaDefecto", _PaginaDefecto);
      ldictPersonalizado.Add("PresentarFiltros", _PresentarFiltros);
      FiltrosGestdoc loFiltros = _oFiltrosgestDocWidget._FiltrosGestDoc;

      // The name and title texts are saved only inside this check, so they are stored only when
      // the editor has at least one value filter.
      if (loFiltros._FiltrosValores.Count > 0)
      {
        foreach (FiltroDocumentos loFiltro in loFiltros._FiltrosValores)
        {
          lcClave = loFiltro._Clave;

          if (loFiltro._Seleccionados.Count > 0)
          {
            lcLista = new JavaScriptSerializer().Serialize(loFiltro._Seleccionados);
            ldictPersonalizado.Add(lcClave, lcLista);
          }
        }

        // Property selections are stored under "Propiedades" as a JSON object mapping each key to
        // a list of strings. This requires both property filters and at least one selection.
        if (loFiltros._FiltrosPropiedades.Count > 0 && loFiltros._PropiedadesSeleccionadas.Count > 0)
        {
          string lcPropiedades = new JavaScriptSerializer().Serialize(loFiltros._PropiedadesSeleccionadas);
          ldictPersonalizado.Add("Propiedades", lcPropiedades);
        }

        if (!string.IsNullOrWhiteSpace(loFiltros._FiltroNombreDoc))
          ldictPersonalizado.Add("NombreDocumento", loFiltros._FiltroNombreDoc);

        if (!string.IsNullOrWhiteSpace(loFiltros._FiltroTituloDoc))
          ldictPersonalizado.Add("TituloDocumento", loFiltros._FiltroTituloDoc);

      }

      // Refreshes the displayed control through the non-F5 path, so the configured default page
      // and filter visibility take effect at once.
      DoRefresh(false);

      return ldictPersonalizado;
    } //_Saving()
    #endregion

    #region "_Loading()"
    /// <summary>
    /// Interfaz de carga del Widget. Los datos de configuración se cargan desde un diccionario.
    /// </summary>
    /// <param name="tdictPersonalizado"></param>
    /// <returns>true si se parametrizó correctamente, false en caso contrario.</returns>
    public bool _Loading(Dictionary<string, string> tdictPersonalizado)
    {
      // This keeps a reference to the caller's dictionary rather than a copy, so the Add below
      // also changes the caller's dictionary.
      _dictLoading = tdictPersonalizado;

      // When keys are missing, the values fall back to "Documentos" and "Si", which gives tab 0
      // with the filters shown.
      if (tdictPersonalizado.ContainsKey("PaginaDefecto"))
        _PaginaDefecto = tdictPersonalizado["PaginaDefecto"];
      else
        _PaginaDefecto = "Documentos";

      if (tdictPersonalizado.ContainsKey("PresentarFiltros"))
        _PresentarFiltros = tdictPersonalizado["PresentarFiltros"];
      else
        _PresentarFiltros = "Si";

      // An empty dictionary marks a widget that is being created: it only gets the default
      // PresentarFiltros entry. Otherwise the saved filters are copied into the displayed control.
      if (tdictPersonalizado.Count == 0) //Si no hay propiedades es que está en creación
      {
        tdictPersonalizado.Add("PresentarFiltros", _PresentarFiltros);
      }
      else
      {
        CopyProperties(usercontrolGestDoc._FiltrosGestDoc);
      }

      return true;
    }//_Loading()
    #endregion

    #region "_Deleting()"
    ///<summary>
    ///Nos indica el exito o fracaso del borrado del widget.
    ///</summary>
    public bool _Deleting()
    {
      return true;
    } //_Deleting()
    #endregion

    #region "_OnShow()"
    /// <summary>
    /// Interfaz para el refrescado o actualización del Widget.
    /// </summary>
    /// <returns>True si todo correcto, false en otro caso</returns>
    public bool _OnShow()
    {
      DoRefresh(false);
      return true;
    }//_OnShow()
    #endregion

    #region "_OnRefresh()"
    /// <summary>
    /// Interfaz para el refrescado de tipo f5 
    /// </summary>
    /// <returns>True si todo coorrecto, false en otro caso</returns>
    public bool _OnRefresh()
    {
      DoRefresh(true);
      return true;
    } //_OnRefresh()
    #endregion

    #region "_ShowConfig()"
    /// <summary>
    /// Muestra los parámetros del widget para su configuración
    /// </summary>
    /// <returns></returns>
    public Control _ShowConfig()
    {
      // Any previous editor is disposed on every call, so the editor always starts from
      // _dictLoading and never from edits that were not saved.
      if (_oFiltrosgestDocWidget !=null)
      {
        _oFiltrosgestDocWidget.Dispose();
        _oFiltrosgestDocWidget = null;
      }

      // The block above always leaves the field null, so a new editor is created on each call.
      if (_oFiltrosgestDocWidget == null)
      {
        _oFiltrosgestDocWidget = new FiltrosGesDocWidget();
        // The requested height is 768 pixels, reduced by HeighWidget on small screens.
        _oFiltrosgestDocWidget.Height = HeighWidget(768);
      }

      CopyProperties(_oFiltrosgestDocWidget._FiltrosGestDoc);

      return _oFiltrosgestDocWidget;
    } //_ShowConfig()
    #endregion
    #endregion

    #region "Funciones de interface IElemento"

    #region "_Filtrar()"
    /// <summary>
    /// Interfaz de filtrado en el Widget
    /// </summary>
    /// <param name="tlBefore">Realizar filtrado antes de la realización de las selecciones.</param>
    /// <returns>True si todo correcto, False en otro caso</returns>
    public bool _Filtrar(bool tlBefore = false)
    {
      return true;
    } //_Filtrar()
    #endregion

    #region "_Validate()"
    /// <summary>
    /// Interfaz de validación del Widget. Comprueba que está todo correcto y si no es así, los errores.
    /// </summary>
    /// <param name="tcError">Referencia al String que contiene los errores</param>
    /// <returns>True si todo correcto, False en otro caso</returns>
    public bool _Validate(ref string tcError)
    {
      tcError = "";
      return true;
    } //_Validate()
    #endregion
    #endregion
    #region "Descriptivos widget parametrizable"
    [Category("General")]
    [DisplayName("Imagen sin configuración")]
    [Description("Obtiene o establece la imagen a mostra cuando el control carece de configuración")]
    [Browsable(false)]
    public Image _ImagenPersonalizable { get; set; }

    [Category("Widget")]
    [DisplayName("Color de fondo")]
    [Description("Indica el color de fondo del widget")]
    [DefaultValue(typeof(Color), "Color.Transparent")]
    public Color _BackColorWidget
    {
      get
      {
        return _oBackColorWidget;
      }
      set
      {
        _oBackColorWidget = value;
        this.BackColor = value;
      }
    } //_BackColorWidget
    #endregion //Descriptivos widget parametrizable

    #region "Descriptivos widget"
    /// <summary>
    /// Nombre de la página por defecto
    /// </summary>
    [Category("Personalizado")]
    [DisplayName("Página predeterminada")]
    [TypeConverter(typeof(cmb_TiposDocumentosFiltros))]
    [Browsable(true)]
    [DefaultValue("")]
    [RefreshProperties(RefreshProperties.All)]
    [Description("Indica la página a presentar por defecto")]
    public string _PaginaDefecto
    {
      get
      {
        return _cPaginaDefecto;
      }
      set
      {
        _cPaginaDefecto = value;
      }
    }  //_PaginaDefecto

    /// <summary>
    /// Indica si se presentan los filtros en la página de filtros
    /// </summary>
    [Category("Personalizado")]
    [DisplayName("Presentar filtros")]
    [TypeConverter(typeof(cmb_TiposSiNo))]
    [Browsable(true)]
    [DefaultValue("")]
    [RefreshProperties(RefreshProperties.All)]
    [Description("Indica si debe de presentar los filtros en la página de filtros")]
    public string _PresentarFiltros
    {
      get
      {
        return _cPresentarFiltros;
      }
      set
      {
        _cPresentarFiltros = value;
      }
    }  //_PresentarFiltros
    #endregion

    #region " CopyProperties(FiltrosGestdoc toFiltrosGestDoc)"
    private void CopyProperties(FiltrosGestdoc toFiltrosGestDoc)
    {
      // Applies _dictLoading to a filter control: the name and title texts, each value filter's
      // selection list and the property selections. Keys absent from the dictionary reset the
      // matching selection to empty or "", so stale selections do not survive a reload.
      if (_dictLoading.ContainsKey("NombreDocumento"))
        toFiltrosGestDoc._FiltroNombreDoc = Convert.ToString(_dictLoading["NombreDocumento"]);
      else
        toFiltrosGestDoc._FiltroNombreDoc = "";

      if (_dictLoading.ContainsKey("TituloDocumento"))
        toFiltrosGestDoc._FiltroTituloDoc = Convert.ToString(_dictLoading["TituloDocumento"]);
      else
        toFiltrosGestDoc._FiltroTituloDoc = "";

      foreach (FiltroDocumentos loFiltros in toFiltrosGestDoc._FiltrosValores)
      {
        string lcValor = loFiltros._Clave;
        if (_dictLoading.ContainsKey(lcValor))
        {
          string lcValores = Convert.ToString(_dictLoading[lcValor]);

          // The stored string is the JSON array written by _Saving, e.g. ["A","B"] becomes a
          // two-item list. A malformed string makes Deserialize throw.
          List<string> llisSeleccionados = new JavaScriptSerializer().Deserialize<List<string>>(lcValores);
          loFiltros._Seleccionados = llisSeleccionados;
        }
        else
        {
          // The list is replaced only when it has items, leaving lists that are already empty
          // untouched.
          if (loFiltros._Seleccionados.Count > 0)
            loFiltros._Seleccionados = new List<string>();
        }
      }

      if (_dictLoading.ContainsKey("Propiedades"))
      {
        FiltroDocumentos loPropiedades = toFiltrosGestDoc._FiltrosPropiedades[0];
        string lcPropiedades = Convert.ToString(_dictLoading["Propiedades"]);

        Dictionary<string, List<string>> ldictPropiedadesSeleccionadas = new JavaScriptSerializer().Deserialize<Dictionary<string, List<string>>>(lcPropiedades);

        // A stored JSON "null" deserializes to null, and in that case the current property
        // selections are kept.
        if (ldictPropiedadesSeleccionadas != null)
          toFiltrosGestDoc._PropiedadesSeleccionadas = ldictPropiedadesSeleccionadas;
      }
      else
      {
        if (toFiltrosGestDoc._PropiedadesSeleccionadas.Count > 0)
          toFiltrosGestDoc._PropiedadesSeleccionadas = new Dictionary<string, List<string>>();
      }
    }
    #endregion

    #region "HeighWidget()"
    private int HeighWidget(int tnAlto)
    {
      int lnAlto = tnAlto;
      Screen loScreen = Screen.PrimaryScreen;

      // Caps the requested height to the primary screen. With a 720-pixel-high screen and 768
      // requested, the result is 520; on a 1080-pixel screen, 768 is returned unchanged.
      if (loScreen.Bounds.Height < lnAlto)
        lnAlto = loScreen.Bounds.Height - 200;

      return lnAlto;
    } //HeighWidget()
    #endregion

    #region "ConfigurarWidget()"
    /// <summary>
    /// Configura el Widget a su estado inicial.
    /// </summary>
    private void ConfigurarWidget()
    {
      // Called only outside design mode. It creates the empty dictionary that CopyProperties
      // reads, plus an initial editor so _Saving has one to read even before _ShowConfig runs.
      _lActivo = false;
      _dictLoading = new Dictionary<string, string>();
      _oFiltrosgestDocWidget = new FiltrosGesDocWidget();
    }  //ConfigurarWidget()
    #endregion

    #region "DoRefresh()"
    /// <summary>
    /// Actualiza GestDoc.
    /// </summary>
    private void DoRefresh(bool tlOnRefresh)
    {
      usercontrolGestDoc._Panel1FiltrosCollapsed = _cPresentarFiltros == "No";

      // Only a non-F5 refresh forces the tab back to the configured default page. F5 keeps
      // whichever tab is currently shown.
      if (!tlOnRefresh)
      {
        int lnPagina = PaginaSeleccionada();
        if (usercontrolGestDoc._PestanaSeleccionada != lnPagina)
          usercontrolGestDoc._PestanaSeleccionada = lnPagina;
      } //No F5

      // The current tab is captured for the fetchers. On F5 with the filter tab showing, the
      // filters are reloaded before the data is fetched.
      _nPestanaSeleccionada = usercontrolGestDoc._PestanaSeleccionada;

      if (tlOnRefresh && _nPestanaSeleccionada == 1) //F5
        usercontrolGestDoc._RefreshFiltros();

      if (_lDatosAsincronos)
        _GetData_Async();
      else
        _GetData_Sync();
    }  //DoRefresh()
    #endregion

    #region "PaginaSeleccionada()"
    private int PaginaSeleccionada()
    {
      // Maps the configured page name to a tab index: "Filtros" gives 1, while "Documentos", "" or
      // any other text gives 0.
      return (_cPaginaDefecto == "Filtros") ? 1 : 0;
    } //PaginaSeleccionada()
    #endregion

    #region "Funciones de obtención de datos"
    #region "_GetData_Sync()"
    /// <summary>
    /// Obtiene los datos de la lista de forma síncrona
    /// </summary>
    private void _GetData_Sync()
    {
      DataTable loResultado;

      // Runs on the calling thread: tab 0 loads and shows the initial tree, and any other tab runs
      // and shows the search.
      if (_nPestanaSeleccionada == 0)
      {
        loResultado = usercontrolGestDoc._ArbolInicialObtenerDatos();
        usercontrolGestDoc._ArbolInicialMostrarDatos(loResultado);
      }
      else
      {
        loResultado = usercontrolGestDoc._BusquedaObtenerDatos();
        usercontrolGestDoc._BusquedaMostrarDatos(loResultado);
      }
    } //_GetData_Sync()
    #endregion

    #region "_GetData_Async()"
    /// <summary>
    /// Obtiene los datos de la consulta de forma asíncrona
    /// </summary>
    private void _GetData_Async()
    {
      // Each call creates a new worker with both handlers attached and replaces the previous
      // reference.
      if (!_lActivo)
      {
        _oBackgroundWorker = new BackgroundWorker();
        _oBackgroundWorker.WorkerSupportsCancellation = false;
        _oBackgroundWorker.WorkerReportsProgress = false;
        _oBackgroundWorker.DoWork += new DoWorkEventHandler(_ExecuteRunWorker);
        _oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_RunWorkerCompleted);
        _oBackgroundWorker.RunWorkerAsync();
      }
    }//_GetData_Async()
    #endregion

    #region "_ExecuteRunWorker(object sender, DoWorkEventArgs e)"
    /// <summary>
    /// Eventos realizados en segundo plano
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void _ExecuteRunWorker(object sender, DoWorkEventArgs e)
    {
      // Runs on a worker thread using the tab captured in DoRefresh. An exception from the fetch
      // is caught and turned into a null table, so e.Error stays null and the completion handler
      // still receives a result.
      oResultado loResultado = new oResultado(); ;
      loResultado._Pagina = _nPestanaSeleccionada;

      try
      {
        if (loResultado._Pagina == 0)
          loResultado._Resultado = usercontrolGestDoc._ArbolInicialObtenerDatos();
        else
          loResultado._Resultado = usercontrolGestDoc._BusquedaObtenerDatos();
      }
      catch (System.Exception)
      {
        loResultado._Resultado = null;
      }

      // The struct is boxed into e.Result and unboxed by the completion handler.
      e.Result = loResultado;
    }//_ExecuteRunWorker(object sender, DoWorkEventArgs e)
    #endregion

    #region "_RunWorkerCompleted()"
    void _RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // BackgroundWorker raises this on the synchronization context of the thread that started it,
      // which is the UI thread when started from a UI event, so the display methods can touch
      // controls here.
      bool llExecNormal = true;
      _lActivo = false;

      // e.Cancelled cannot be true, because the worker does not support cancellation.
      if (!e.Cancelled && e.Error == null)
      {
        oResultado loResultado = (oResultado)e.Result;

        try
        {
          DataTable loTablaResultado = loResultado._Resultado;
          if (loResultado._Pagina == 0)
            usercontrolGestDoc._ArbolInicialMostrarDatos(loTablaResultado);
          else
            usercontrolGestDoc._BusquedaMostrarDatos(loTablaResultado);
          
        }
        catch (System.Exception)
        {
          llExecNormal = false;
        }
      }
      else if (e.Error != null)
      {
        llExecNormal = false;
      }

      // If displaying the result throws, or the worker reports an error, the data is fetched and
      // shown again synchronously.
      if (!llExecNormal)
        _GetData_Sync();
    } // _RunWorkerCompleted()
    #endregion
    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.usercontrolGestDoc = new usercontrolGestDoc(true);
      this.SuspendLayout();
      // 
      // usercontrolGestDoc
      // 
      this.usercontrolGestDoc._Enlace = null;
      this.usercontrolGestDoc._EstiloBordeDocs = BorderStyle.None;
      this.usercontrolGestDoc._EstiloBordeFiltros = BorderStyle.None;
      this.usercontrolGestDoc._FixedPanelDocs = FixedPanel.Panel1;
      this.usercontrolGestDoc._FixedPanelFiltros = FixedPanel.Panel1;
      this.usercontrolGestDoc._MostrarBarraEstadoDocs = true;
      this.usercontrolGestDoc._MostrarBarraEstadoFiltros = true;
      this.usercontrolGestDoc._MostrarPaginaFiltros = true;
      this.usercontrolGestDoc._MostrarToolBarNavegacion = true;
      this.usercontrolGestDoc._MostrarToolBarVistaDocs = true;
      this.usercontrolGestDoc._MostrarToolBarVistaFiltros = true;
      this.usercontrolGestDoc._RutaRaizDocumentos = "";
      this.usercontrolGestDoc._SplitterAnchoDocs = 5;
      this.usercontrolGestDoc._SplitterAnchoFiltros = 5;
      this.usercontrolGestDoc._SplitterDistanciaDocs = 230;
      this.usercontrolGestDoc._SplitterDistanciaFiltros = 230;
      this.usercontrolGestDoc._SplitterFijoDocs = false;
      this.usercontrolGestDoc._SplitterFijoFiltros = false;
      this.usercontrolGestDoc._ToolbarDocsVistaFormato = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.FormatoToolbarVista.TextoImagen;
      this.usercontrolGestDoc._ToolbarFiltrosVistaFormato = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.FormatoToolbarVista.TextoImagen;
      this.usercontrolGestDoc._ToolBarNavegacionEstado = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.EstadoToolBarNavegacion.Nada;
      this.usercontrolGestDoc._VistaDocsEstilo = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.EstiloVista.Detalles;
      this.usercontrolGestDoc._VistaFiltrosEstilo = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.EstiloVista.Detalles;
      this.usercontrolGestDoc.Dock = DockStyle.Fill;
      this.usercontrolGestDoc.Location = new Point(0, 0);
      this.usercontrolGestDoc.Name = "usercontrolGestDoc";
      this.usercontrolGestDoc.Size = new Size(595, 417);
      this.usercontrolGestDoc.TabIndex = 0;
      // 
      // WidgetGestDoc
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.usercontrolGestDoc);
      this.Name = "WidGetGestDoc";
      this.Size = new Size(595, 417);
      this.ResumeLayout(false);
    }
  } //WidgetGestDoc
} //Namesapace
