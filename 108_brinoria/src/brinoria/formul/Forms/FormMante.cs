#pragma warning disable CS0252
#pragma warning disable CS0618 // Type or member is obsolete
#pragma warning disable CS0649
#pragma warning disable 1591
#pragma warning disable CS0108
namespace brinoria.formul.Forms
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Diagnostics;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using System.Xml;
  using brinoria.botones;
  using brinoria.botones.UserControls;
  using brinoria.db;
  using brinoria.ewbase;
  using brinoria.functions;
  using brinoria.@global;
  using brinoria.images.Properties;
  using brinoria.interficies;
  using brinoria.objetos;

  /// <summary>
  /// Declaración clase <c>FormMante</c>
  /// </summary>
  public class FormMante : FormBase
  {
    #region Declaración de variables
    /// <summary>
    /// Declaración de las variables interiores locales de la clase <c>brinoria.formul.Forms.FormMante</c>
    /// </summary>
    #region Variables privadas de la clase

    #region _Locales_e_Internas

    #region Nuevas
    /// <summary>
    /// Declaración de las variables interiores locales de la clase <c>brinoria.formul.Forms.FormBase</c>
    /// </summary>
    #region Locales
    btNavegacion btNavegacion;
    private bool _bIsBinding;
    private brinoria.ewbase.Clases.EnUso _loEnUso;

    #endregion Locales
    #endregion Nuevas

    #region ANTIGUAS

    /// <summary>
    /// Declaración variable <c>NativeTabControl1</c> de tipo <see cref="T:brinoria.formul.Forms.NativeTabControl"/>
    /// </summary>
    private NativeTabControl NativeTabControl1;

    /// <summary>
    /// Declaración variable <c>NativeTabControl2</c> de tipo <see cref="T:brinoria.formul.Forms.NativeTabControl"/>
    /// </summary>
    private NativeTabControl NativeTabControl2;

    /// <summary>
    /// Declaras las protegidas
    /// </summary>
    #region Protegidas
    /// <summary>
    /// Declaración de la booleana <c>_ReiniciarAceptar</c> protegida
    /// </summary>
    protected bool _ReiniciarAceptar;

    /// <summary>
    /// Declaración en protegido de la booliana <c>_AnularF4</c>
    /// </summary>
    protected bool _AnularF4;
    #endregion Protegidas

    /// <summary>
    /// Declaras las Privadas
    /// </summary>
    #region Privadas
    /// <summary>
    /// Declaración pública de la variable <c>_BrowserTabMante</c>
    /// </summary>
    public BrowserTabMante _BrowserTabMante;

    /// <summary>
    /// Declaración en privado local de la clase de la variable <c>_TituloMenu</c>
    /// </summary>
    private string _cTituloMenu;

    private bool _bOcultarlineaDetalles;

    /// <summary>
    /// Declaración de la variable privada local de la calse <c>_oewMante</c>
    /// </summary>
    private ewMante _oewMante;

    /// <summary>
    /// Declaración variable privada <c>_nIncrementoAltoPanelClaves</c>
    /// </summary>
    private int _nIncrementoAltoPanelClaves;

    /// <summary>
    /// Declaración variable privada <c>_lExpandir</c>
    /// </summary>
    private bool _lExpandir;

    /// <summary>
    /// Declaraión de la variable privada
    /// </summary>
    private bool _lSkipReadOnly;
    #endregion Privadas

    /// <summary>
    /// Declaración variable protegida constructora <c>NuevoDesdeEditando</c>
    /// </summary>
    protected bool NuevoDesdeEditando;

    #endregion ANTIGUAS
    #endregion _Locales_e_Internas

    #region ewObjectsComunLib
    // NOTA: el Diseñador de componentes requiere esta declaración
    /// <summary>
    /// Declaración del contenedor del componente
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Declaración de la variable <c>ewtextboxNombre</c> protegida
    /// </summary>
    protected brinoria.objetos.ewtextbox ewtextboxNombre;

    /// <summary>
    /// Declaración de la variable <c>ewtextboxCodigo</c>
    /// </summary>
    public brinoria.objetos.ewtextbox ewtextboxCodigo;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbIrA</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbIrA;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripSeparator"/> <c>toolStripSeparator1</c>
    /// </summary>
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbNuevo</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbNuevo;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbEliminar</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbEliminar;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripSeparator"/> <c>toolStripSeparator2</c>
    /// </summary>
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbLista</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbLista;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripSeparator"/> <c>toolStripSeparator3</c>
    /// </summary>
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbImprimir</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbImprimir;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripSeparator"/> <c>toolStripSeparator4</c>
    /// </summary>
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbSalir</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbSalir;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbEdicion</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbEdicion;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbGuardar</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbGuardar;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbGrafica</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbGrafica;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbCancelar</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbCancelar;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripSeparator"/> <c>toolStripSeparatorAccesos</c>
    /// </summary>
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorAccesos;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbAccesos</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbAccesos;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripSeparator"/> <c>toolStripSeparator6</c>
    /// </summary>
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbFavoritos</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbFavoritos;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripSeparator"/> <c>toolStripSeparator7</c>
    /// </summary>
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbTactil</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbTactil;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbPrimero</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbPrimero;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbAnterior</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbAnterior;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbSiguiente</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbSiguiente;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbUltimo</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbUltimo;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbEditar</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbEditar;

    /// <summary>
    /// Declara la variable de tipo <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbBuscar</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem tsbBuscar;

    /// <summary>
    /// Declara la variable de tipo <see cref="T:System.Windows.Forms.ToolStripSeparator"/> <c>toolStripSeparator8</c>
    /// </summary>
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;

    /// <summary>
    /// Declaración de la variable protegida de clase <see cref="T:brinoria.objetos.ewlabel"/> <c>ewlabelNombre</c>
    /// </summary>
    protected brinoria.objetos.ewlabel ewlabelNombre;

    /// <summary>
    /// Declaración de la variable protegida de clase <see cref="T:brinoria.objetos.ewlabel"/> <c>ewlabelCodigo</c>
    /// </summary>
    protected brinoria.objetos.ewlabel ewlabelCodigo;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>mantenimientoMenuItem</c>
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem mantenimientoMenuItem;

    #region ewObjetosCodigoNombre
    /// <summary>
    /// Declaración de la variable protegida <c>ewpanelCodigoNombre</c>
    /// </summary>
    protected brinoria.objetos.ewpanel ewpanelCodigoNombre;

    /// <summary>
    /// Declaración de la variable pública <c>ewtcCodigoNombre</c>
    /// </summary>
    public brinoria.objetos.ewtabcontrol ewtcCodigoNombre;

    /// <summary>
    /// Declaración de la variable pública <c>tabPageCodigoNombre</c>
    /// </summary>
    public System.Windows.Forms.TabPage tabPageCodigoNombre;

    /// <summary>
    /// Declaarción de la variable pública <c>tabPageAdicional</c>
    /// </summary>
    public System.Windows.Forms.TabPage tabPageAdicional;
    #endregion ewObjetosCodigoNombre

    #region ewObjetosBotonesPaginas
    /// <summary>
    /// Declaración de la variable pública <c>ewtcPaginas</c>
    /// </summary>
    public brinoria.objetos.ewtabcontrol ewtcPaginas;

    /// <summary>
    /// Declaración de la variable pública <c>tpGeneral</c>
    /// </summary>
    public System.Windows.Forms.TabPage tpGeneral;

    /// <summary>
    /// Declaración de la variable pública <c>btToolStripMantenimientos</c>
    /// </summary>
    public btToolStripMantenimientos btToolStripMantenimientos;

    /// <summary>
    /// Declaración de la variable <c>miniToolStrip</c> tipo <see cref="T:brinoria.botones.UserControls.btToolStripMantenimientos"/>
    /// </summary>
    private btToolStripMantenimientos miniToolStrip;
    #endregion ewObjetosBotonesPaginas

    /// <summary>
    /// Declaración de la variable protegida <see cref="T:brinoria.objetos.ewToolStripContainer"/> <c>_oToolStripContainer</c>
    /// </summary>
    protected brinoria.objetos.ewToolStripContainer _oToolStripContainer;

    /// <summary>
    /// Declaración de la variable <see cref="T:brinoria.objetos.ewstatusstrip"/> <c>_oStatusStrip</c>
    /// </summary>
    protected brinoria.objetos.ewstatusstrip _oStatusStrip;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripProgressBar"/> <c>_oProgressBar</c>
    /// </summary>
    private System.Windows.Forms.ToolStripProgressBar _oProgressBar;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripStatusLabel"/> <c>_oStatusLabel</c>
    /// </summary>
    private System.Windows.Forms.ToolStripStatusLabel _oStatusLabel;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripStatusLabel"/> <c>_oOperationLabel</c>
    /// </summary>
    private System.Windows.Forms.ToolStripStatusLabel _oOperationLabel;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.ToolStripMenuItem"/> <c>tsbProcesos</c>
    /// </summary>
    protected System.Windows.Forms.ToolStripMenuItem tsbProcesos;

    /// <summary>
    /// Declaración de la variable pública <see cref="T:brinoria.objetos.ewmenustrip"/> <c>menuStrip</c>
    /// </summary>
    public brinoria.objetos.ewmenustrip menuStrip;

    /// <summary>
    /// Declaración de la variable protegida <see cref="T:brinoria.objetos.ewpanel"/> <c>ewPanelPaginas</c>
    /// </summary>
    protected brinoria.objetos.ewpanel ewPanelPaginas;

    /// <summary>
    /// Declaración de la variable protegida <see cref="T:brinoria.objetos.ewpanel"/> <c>ewpanelBotonesPaginas</c>
    /// </summary>
    protected brinoria.objetos.ewpanel ewpanelBotonesPaginas;

    /// <summary>
    /// Declaración de la variable protegida <see cref="T:brinoria.objetos.ewtablelayoutpanel"/> <c>ewtablelayoutpanelMante</c>
    /// </summary>
    protected brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelMante;

    /// <summary>
    /// Declaración de la variable protegida <see cref="T:brinoria.objetos.ewtablelayoutpanelPages"/> <c>ewtablelayoutpanelPaginas</c>
    /// </summary>
    protected brinoria.objetos.ewtablelayoutpanelPages ewtablelayoutpanelPaginas;

    /// <summary>
    /// Declaración de la variable protegida <see cref="T:brinoria.objetos.ewtablelayoutpanel"/> <c>ewtablelayoutpanelBotonera</c>
    /// </summary>
    protected brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelBotonera;

    /// <summary>
    /// Declaración de la variable <see cref="T:System.Windows.Forms.Panel"/> <c>panelCabecera</c>
    /// </summary>
    private System.Windows.Forms.Panel panelCabecera;

    /// <summary>
    /// Declaración de la variable <see cref="T:brinoria.objetos.ewcontextmenustrip"/> <c>_MenuContext_OpcProc</c>
    /// </summary>
    public brinoria.objetos.ewcontextmenustrip _MenuContext_OpcProc;

    /// <summary>
    /// Declaración de la variable protegida gestor de la línea y detolles
    /// </summary>
    protected brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloLineaDetalles;

    /// <summary>
    /// Declaración de la variable protegida del panel separador de la botonera
    /// </summary>
    protected brinoria.objetos.ewpanel ewpanelSepBotonera;

    /// <summary>
    /// Declaración de la variable pública de la línea 1
    /// </summary>
    public brinoria.objetos.ewLine ewLinea1;

    /// <summary>
    /// Declaración del sello en uso del formulario
    /// </summary>
    private objetos.UserControls.ewSelloEnUso ewSelloEnUso1;
    #endregion ewObjectsComunLib
    #endregion Variables privadas de la clase
    #endregion Declaración de variables

    #region Eventos
    /// <summary>
    /// Declaración del evento <c>_ManteChangeAfterHandler</c> en Nueva sintaxis
    /// </summary>
    public event ManteChangeAfterHandler _ManteChangeAfter;

    #region _ManteChangeAfter
    /// <summary>
    /// Declaración del delegado para el evento <c>_ManteChangeAfterHandler</c> en Vieja sintaxis
    /// </summary>
    /// <param name="toFormMante">Objeto tipo <see cref="T:brinoria.objetos.FormMante"/></param>
    /// <param name="toMante">Objeto tipo <see cref="T:brinoria.ewbase.ewMante"/></param>
    public delegate void ManteChangeAfterHandler(FormMante toFormMante, ewMante toMante);
    #endregion _ManteChangeAfter

    #region PageCreated_Handler
    /// <summary>
    /// Declaración del delegado <c>PageCreated_Handler</c> en Vieja sintaxis
    /// </summary>
    /// <param name="tabpage"></param>
    /// <param name="control"></param>
    public delegate void PageCreated_Handler(TabPage tabpage, Control control);

    #region _PageCreated
    /// <summary>
    /// Declaración del evento <c>_PageCreated_Handler</c>
    /// </summary>
    public event PageCreated_Handler _PageCreated;
    #endregion _PageCreated

    #region FormMante_Shown_After
    /// <summary>
    /// Declaración del delegado <c>FormMante_Shown_After_Handler</c> en Vieja sintaxis
    /// </summary>
    /// <param name="sender"></param>
    public delegate void FormMante_Shown_After_Handler(object sender);

    /// <summary>
    /// Declaración del evento <c>FormMante_Shown_After_Handler</c>
    /// </summary>
    public event FormMante_Shown_After_Handler Evento_FormMante_Shown_After;


    private void Disparar_Evento_FormMante_Shown_After()
    {
      if (this.Evento_FormMante_Shown_After != null)
      {
        this.Evento_FormMante_Shown_After(this);
      }
    }
    #endregion FormMante_Shown_After
    #endregion PageCreated_Handler

    #endregion Eventos

    #region Funciones antiguas
    /// <summary>
    /// Función Get booliano indica a la aplicación que los Validation Data Annotation están activos
    /// </summary>
    [DefaultValue(false)]
    public bool _ActivateValidationDataAnnotation { get; protected set; }

    /// <summary>
    /// Función Get/Set booliano que indica que el mantenimiento esta en uso
    /// </summary>
    public bool _EnUso
    {
      /// <summary>
      ///  Función Get booliano que indica que el mantenimiento esta en uso y que NO estamos editando
      /// </summary>
      get
      {
        // Without a lock object, for example in design mode, the record is never in use and
        // setting the value does nothing.
        if (_loEnUso != null)
        {
          // The record counts as in use only when it is locked and this form is not the editor, so
          // our own lock never blocks us.
          return _loEnUso._EnUso && _loEnUso._Editando == false;
        }
        return false;
      }
      /// <summary>
      /// Función set boliano que indica que el mantenimiento esta en uso
      /// </summary>
      set
      {
        if (_loEnUso != null)
        {
          _loEnUso._CambiarBloqueo(value, true);
        }
      }
    }

    /// <summary>
    /// Función para desbloquear mantenimiento en uso
    /// </summary>
    /// <returns></returns>
    public bool _Desbloquear_Mantenimiento()
    {
      bool lbOk = false;
      // The confirmation defaults to No, so only an explicit Yes unlocks.
      if (_MessageBox(_loEnUso._MensajeEnUso("mantenimiento"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
      {
        lbOk = true;
      }
      if (lbOk)
      {
        // The state is forced to editing before _Cancelar, so cancel reloads the record, releases
        // our lock and returns to showing it.
        _ewMante._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
        _Cancelar();
        // The other lock is released only after the local state has been restored.
        _loEnUso._Desbloquear();
        return true;
      }
      return false;
    }

    /// <summary>
    ///  Función Get/Set tipo Color <c>_ColorFuenteTitulo</c> que almacena el color del título del mantenimiento
    /// </summary>
    [Bindable(false)]
    [Category("Varios_Apariencia_Mantenimiento")]
    [DefaultValue(typeof(Color), "ControlText")]
    [Description("Obtiene o establece el color de primer plano del título del mantenimiento.")]
    [Localizable(false)]
    [DisplayName("Color título mantenimiento")]
    public Color _ColorFuenteTitulo
    {
      get { return _eColorFuenteTitulo; }
      set
      {
        _eColorFuenteTitulo = value;
        _AplicarEstilo();
      }
    }

    /// <summary>
    ///  Función Get/Set tipo Color <c>_ColorFondoCabecera</c> que almacena el color de fondo de la cabecera
    /// </summary>
    [Bindable(false)]
    [Category("Varios_Apariencia_Mantenimiento")]
    [DefaultValue(typeof(Color), "White")]
    [Description("Obtiene o establece el color de fondo de la cabecera.")]
    [Localizable(false)]
    [DisplayName("Color fondo cabecera")]
    public Color _ColorFondoCabecera
    {
      get { return _eColorFondoCabecera; }
      set
      {
        _eColorFondoCabecera = value;
        _AplicarEstilo();
      }
    }

    /// <summary>
    ///  Función Get/Set tipo Color <c>_ColorFondoPanelIzquierdo</c> que almacena el color de fondo del panel izquierdo
    /// </summary>
    [Bindable(false)]
    [Category("Varios_Apariencia_Mantenimiento")]
    [DefaultValue(typeof(Color), "DarkGray")]
    [Description("Obtiene o establece el color de fondo del panel izquierdo.")]
    [Localizable(false)]
    [DisplayName("Color fondo panel izquierdo")]
    public Color _ColorFondoPanelIzquierdo
    {
      get { return _eColorFondoPanelIzquierdo; }
      set
      {
        _eColorFondoPanelIzquierdo = value;
        _AplicarEstilo();
      }
    }

    /// <summary>
    ///  Función Get/Set tipo Color <c>_ColorFondoPanelesCentrales</c> que almacena el color de fondo del panel junto a los botones de las páginas
    /// </summary>
    [Bindable(false)]
    [Category("Varios_Apariencia_Mantenimiento_Oculta")]
    [DefaultValue(typeof(Color), "Control")]
    [Description("Obtiene o establece el color de fondo del panel central.")]
    [Localizable(false)]
    [Browsable(false)]
    [DisplayName("Color fondo panel central")]
    public new Color _ColorFondoPanelesCentrales
    {
      get { return _eColorFondoPanelesCentrales; }
      set
      {
        _eColorFondoPanelesCentrales = value;
        _AplicarEstilo();
      }
    }

    /// <summary>
    /// Indica si se aplica el estilo visual al mantenimiento
    /// </summary>
    [Category("Varios_Apariencia_Mantenimiento")]
    [DefaultValue(true)]
    [Description("Aplicar estilo visual a los mantenimientos.")]
    [DisplayName("Aplicar estilo")]
    public bool _AplicarEstilosMantenimiento
    {
      get { return _bAplicarEstilosMantenimiento; }
      set { _bAplicarEstilosMantenimiento = value; }
    }

    public string _TituloCabecera { get => _cTituloCabecera; set => _cTituloCabecera = value; }

    #endregion Funciones antiguas


    /// <summary>
    /// Indica si se oculta la línea de detalles
    /// </summary>
    public bool _OcultarLineaDetalles
    {
      get { return this._bOcultarlineaDetalles; }
      set { this._bOcultarlineaDetalles = value; }
    }


    /// <summary>
    /// Función <c>_TituloMenu</c> que almacena y proporciona el el título del men
    /// </summary>
    public string _TituloMenu
    {
      get { return _cTituloMenu; }
      set { _cTituloMenu = value; mantenimientoMenuItem.Text = _cTituloMenu;}
    }

    private List<ValidationResult> Validations { get; set; }

    public virtual ewMante _ewMante
    {
      get
      {
        return _oewMante;
      }
      set
      {
        _oewMante = value;
        if (_oewMante != null)
        {
          _oewMante._FormMante = this;
          // The validation handler is added every time the entity is assigned while validation is
          // active.
          if (_ActivateValidationDataAnnotation)
          {
            _oewMante.OnErrorValidation += _oewMante_OnErrorValidation;
          }
          _CreateNavigationMante();
        }
      }
    }

    private void _oewMante_OnErrorValidation(object sender, EventValidation e)
    {
      // The list from the event is cast to List, so the event must supply one.
      Validations = e.Validations;
      bool focus = true;
      foreach (var validation in e.Validations)
      {
        if(validation.MemberNames.FirstOrDefault() != null)
        {
          _SetError_OnControl(validation.MemberNames.FirstOrDefault(), validation.ErrorMessage);
          // Only the first member with a name receives focus. Every named member gets its error
          // mark.
          if (focus)
          {
            _SetFocusOnProperty(validation.MemberNames.FirstOrDefault());
          }
          focus = false;
        }
      }
      Refresh();
    }

    /// <summary>
    /// Si hay errores en la validación establece el focus en el control
    /// </summary>
    /// <param name="tcProperty"></param>
    /// <returns></returns>
    public bool _SetFocusOnProperty(string tcProperty)
    {
      if (_ewMante != null)
      {
        var lcControl = this.__Control_Binding(_ewMante, tcProperty);
        if (lcControl != null)
        {
          // A control on a hidden page brings its tab pages forward first, or Focus would fail.
          if (lcControl.Parent != null && lcControl.Parent.Visible == false)
          {
            FindTab(lcControl.Parent);
          }
          lcControl.Focus();
          // Returns whether focus actually landed, which is false if the control cannot be
          // focused.
          return lcControl.Focused;
        }
      }
      return false;
    }

    private void FindTab(Control toControl)
    {
      // The search walks up the parents. Each TabPage found inside an ewtabcontrol is selected, so
      // nested tabs open from the inside out.
      if (toControl is TabPage)
      {
        var llcTabPage = toControl as TabPage;
        if (llcTabPage.Parent is ewtabcontrol)
        {
          var ltabcontrol = llcTabPage.Parent as ewtabcontrol;
          if (ltabcontrol.TabPages.Contains(llcTabPage))
          {
            ltabcontrol.SelectTab(llcTabPage);
            FindTab(ltabcontrol.Parent);
          }
        }
        return;
      }
      if (toControl.Parent != null)
      {
        FindTab(toControl.Parent);
      }
    }

    /// <summary>
    /// Función que crea el objeto navegador del mantenimiento
    /// </summary>
    private void _CreateNavigationMante()
    {
      if (_ewMante != null)
      {
        // Navigation events are wired only once the handle exists. OnCreateControl calls this
        // method again, so an entity assigned before creation is wired then.
        if (this.Created)
        {
          btNavegacion._Navegacion = _ewMante.Navegacion;
          _ewMante.Navegacion._ValorActual_Change_After += Navegacion__ValorActual_Change_After;
          _ewMante._Mantenimiento_Estado_Change += _ewMante__Mantenimiento_Estado_Change;
        }
        _Pantalla = _oewMante._Pantalla;
        btBrowser loButtonClick = null;
        if (_oewMante._BrowserButtonType != null)
        {
          // A custom browser button type replaces the default. It must have a parameterless
          // constructor and derive from btBrowser, otherwise the default is configured below.
          loButtonClick = Activator.CreateInstance(_oewMante._BrowserButtonType) as btBrowser;
          if (loButtonClick != null)
          {
            _btBrowser = loButtonClick;
          }
        }
        if (loButtonClick == null)
        {
          _btBrowser._DataBase = _oewMante._DataBase;
          // The browser table falls back to the entity's table when none is given.
          if (!string.IsNullOrWhiteSpace(_oewMante._Browser_Tabla))
          {
            _btBrowser._Tabla = _oewMante._Browser_Tabla;
          }
          else
          {
            _btBrowser._Tabla = _oewMante._Tabla;
          }
          _btBrowser._Campo_Predet = _oewMante._Browser_Campo_Predet;
          _btBrowser._Campos = _oewMante._Browser_Campos;
          _btBrowser._Campos_No_Visibles = _oewMante._Browser_Campos_No_Visibles;
          _btBrowser._Clave = _oewMante._Browser_Clave;
          _btBrowser._Titulos_Campos = _oewMante._Browser_Titulos_Campos;
          _btBrowser._Condicion = _oewMante._Browser_Condicion;
          if (_oewMante._Browser_Datatable_Personalizado != null)
          {
            _btBrowser._DatatablePersonalizado = _oewMante._Browser_Datatable_Personalizado;
          }
          if (_oewMante._Browser_Consulta_Personalizada != null)
          {
            _btBrowser._ConsultaPersonalizada = _oewMante._Browser_Consulta_Personalizada;
          }
          if (!string.IsNullOrWhiteSpace(_oewMante._Browser_GroupBy))
          {
            _btBrowser._GroupBy = _oewMante._Browser_GroupBy;
          }
        }
        // A custom browser with no condition inherits the entity's condition.
        if (string.IsNullOrWhiteSpace(_btBrowser._Condicion))
        {
          _btBrowser._Condicion = _oewMante._Browser_Condicion;
        }
        if (string.IsNullOrWhiteSpace(_oewMante._Browser_Titulo))
        {
          if (string.IsNullOrWhiteSpace(_oewMante._TituloMenu) || string.IsNullOrWhiteSpace(_oewMante._TituloCabecera))
          {
            _btBrowser._Titulo = _oewMante._TituloMantenimiento;
          }
          else
          {
            var lcTitulo = _oewMante._TituloCabecera;
            // The header title (plural, "Vendedores" where the menu title is "Vendedor") is
            // lowercased only in its first character and prefixed, so "Clientes" becomes
            // "Listado de clientes". A blank header title takes the maintenance title above.
            lcTitulo = "Listado de " + lcTitulo.Substring(0, 1).ToLower() + lcTitulo.Substring(1);
            _btBrowser._Titulo = lcTitulo;
          }
        }
        else
        {
          _btBrowser._Titulo = _oewMante._Browser_Titulo;
        }
        _btBrowser.NombreMantenimiento = _Pantalla;
        if (_oewMante._Clave != null)
        {
          // _Clave is a comma-separated field list, so "EMPRESA,CODIGO" splits into 2. Only
          // multi-field keys subscribe, so a browser selection navigates through the key
          // dictionary instead of a single code.
          if (_oewMante._Clave.Split(',').Length > 1)
          {
            _btBrowser._Click_After += Evento_btBrowser_Click_After;
          }
        }
      }
    }

    /// <summary>
    /// Evento disparado cuando cambia un registro, dispara los métodos que deben ejecutarse al cambiar el registro
    /// </summary>
    /// <param name="teClave"></param>
    private void Navegacion__ValorActual_Change_After(Dictionary<string, object> teClave)
    {
      _ManteChangeAfter?.Invoke(this, _ewMante);
      _EstadoReadOnlyMante();
    }

    /// <summary>
    /// Función Get/Set tipo string <c>_Error_Save</c> que almacena el mensaje que se muestra al no guardarse el registro y está en visible
    /// </summary>
    [Bindable(false)]
    [Category("Varios")]
    [DefaultValue("No se han podido guardar los cambios.")]
    [Description("Mensaje de error que se muestra cuando no se han podido guardar los cambios.")]
    [Localizable(false)]
    [DisplayName("Error Save")]
    [Browsable(true)]
    public string _Error_Save
    {
      get { return _cError_Save; }
      set
      {
        _cError_Save = value;
        if (_ewMante != null)
        {
          _ewMante._Error_Save = value;
        }
      }
    }

    /// <summary>
    /// Función Get/Set tipo string <c>_Error_Delete</c> que almacena el mensaje que se muestra al no eliminarse el registro y está en visible
    /// </summary>
    [Bindable(false)]
    [Category("Varios")]
    [DefaultValue("No se ha podido eliminar el registro.")]
    [Description("Mensaje de error que se muestra cuando no se ha podido eliminar el registro.")]
    [Localizable(false)]
    [DisplayName("Error Delete")]
    [Browsable(true)]
    public string _Error_Delete
    {
      get { return _cError_Delete; }
      set
      {
        _cError_Delete = value;
        if (_ewMante != null)
        {
          _ewMante._Error_Delete = value;
        }
      }
    }

    /// <summary>
    /// Función Get/Set tipo string <c>_Pregunta_Borrar</c> que almacena el mensaje de pregunta que se muestra al eliminar el registro y está en visible
    /// </summary>
    [Bindable(false)]
    [Category("Varios")]
    [DefaultValue("¿Seguro que desea eliminar el registro?.")]
    [Description("Pregunta que se muestra al eliminar un registro.")]
    [Localizable(false)]
    [DisplayName("Pregunta Borrar")]
    [Browsable(true)]
    public string _Pregunta_Borrar
    {
      get { return _cPregunta_Borrar; }
      set
      {
        _cPregunta_Borrar = value;
        if (_ewMante != null)
        {
          _ewMante._Pregunta_Borrar = value;
        }
      }
    }

    /// <summary>
    /// Función Get/Set tipo int que permite incrementar en altura el panel de las claves
    /// </summary>
    [Bindable(false)]
    [Category("Diseño")]
    [DefaultValue(0)]
    [Description("Introducir el número de píxeles de alto en que queremos incrementar el apartado de las claves.")]
    [Localizable(false)]
    [Browsable(true)]
    public int _IncrementoAltoPanelClaves
    {
      get { return _nIncrementoAltoPanelClaves; }
      set
      {
        _nIncrementoAltoPanelClaves = value;
        if (this.Created)
        {
          IncrementarAltoPanelClaves(value);
        }
      }
    }

    /// <summary>
    /// Función Get/Set tipo char <c>_Relleno</c> que almacena el carácter de relleno
    /// </summary>
    [Category("Varios")]
    [Description("Carácter de relleno")]
    [DefaultValue(' ')]
    public char _Relleno
    {
      get { return _cRelleno; }
      set { _cRelleno = value; }
    }

    /// <summary>
    /// Función Get/Set tipo bol <c>_Expandir</c> que indica si usamos expandir punto o no
    /// </summary>
    [Category("Varios")]
    [Description("Expandir caracter punto")]
    [DefaultValue(false)]
    public bool _Expandir
    {
      get { return _lExpandir; }
      set { _lExpandir = value; }
    }

    /// <summary>
    /// Establecemos el valor del campo _Estado de la clase al campo tipo string _oStatusLabel
    /// </summary>
    protected string _Estado
    {
      // The getter casts without a check. The setter ignores a missing label.
      get { return ((ToolStripStatusLabel)_oStatusStrip.Items["_oStatusLabel"]).Text; }
      set
      {
        if (_oStatusStrip.Items.ContainsKey("_oStatusLabel"))
        {
          ((ToolStripStatusLabel)_oStatusStrip.Items["_oStatusLabel"]).Text = value;
        }
      }
    }

    /// <summary>
    /// Establecemos la operación a realizar
    /// </summary>
    protected string _Operacion
    {
      get { return ((ToolStripStatusLabel)_oStatusStrip.Items["_oOperationLabel"]).Text; }
      set { ((ToolStripStatusLabel)_oStatusStrip.Items["_oOperationLabel"]).Text = value; }
    }

    /// <summary>
    /// Función para saber si vemos la operación
    /// </summary>
    protected bool _Operacion_visible
    {
      get { return ((ToolStripStatusLabel)_oStatusStrip.Items["_oOperationLabel"]).Visible; }
      set { ((ToolStripStatusLabel)_oStatusStrip.Items["_oOperationLabel"]).Visible = value; }
    }

    /// <summary>
    /// Función que muestra el progreso de las operaciones
    /// </summary>
    protected int _Progreso
    {
      get { return ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).ProgressBar.Value; }
      set { ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).ProgressBar.Value = value; }
    }

    /// <summary>
    /// Función para saber si el progreso de operaciones es visible
    /// </summary>
    protected bool _Progreso_visible
    {
      get { return ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).Visible; }
      set { ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).Visible = value; }
    }

    /// <summary>
    /// Restablece el valor de los campos del progreso al estado por defecto
    /// </summary>
    protected void _Restablecer_Progreso()
    {
      _Estado = _cTexto_Estado;
      _Progreso_visible = false;
      _Operacion_visible = false;
    }

    /// <summary>
    /// Establece distintos campos de progreso del formulario
    /// </summary>
    /// <param name="tcEstado"></param>
    /// <param name="tnProgreso"></param>
    /// <param name="tcOperacion"></param>
    protected void _Establecer_Progeso(string tcEstado, int tnProgreso, string tcOperacion = "")
    {
      _Estado = tcEstado;
      _Progreso = tnProgreso;
      _Operacion = tcOperacion;
    }

    /// <summary>
    /// Restablece y muestra distintos campos de progreso del formulario
    /// </summary>
    /// <param name="tcEstado"></param>
    /// <param name="tlProgreso"></param>
    /// <param name="tlOperacion"></param>
    protected void _Iniciar_Progreso(string tcEstado, bool tlProgreso = true, bool tlOperacion = false)
    {
      // Resetting first brings the status text back to _Texto_Estado before the new values are
      // applied.
      _Restablecer_Progreso();
      _Estado = tcEstado;
      _Progreso_visible = tlProgreso;
      _Operacion_visible = tlOperacion;
    }

    /// <summary>
    /// Establece el estado que tendrá el campo Estado del progreso
    /// </summary>
    protected string _Texto_Estado
    {
      get { return _cTexto_Estado; }
      set { _cTexto_Estado = value; }
    }

    #region Declaración de variables
    /// <summary>
    /// Declaración de las variables interiores locales de la clase <c>brinoria.formul.Forms.FormMante</c>
    /// </summary>
    #region Variables privadas de la clase

    #region _Locales_e_Internas

    #region Nuevas
    /// <summary>
    /// Declaración archivo de tipo <see cref="Dictionary{TKey, TValue}"/> <c>_dicBotonesPaneles</c> internas de la clase, <c>brinoria.formul.Forms.FormMante</c>
    /// </summary>
    internal Dictionary<int, ewradiobuttonTabMante> _dicBotonesPaneles = new Dictionary<int, ewradiobuttonTabMante>();

    /// <summary>
    /// Declaración variable color gris <c>_eColorFuenteTitulo</c> para el título de la cabecera
    /// </summary>
    private Color _eColorFuenteTitulo = SystemColors.ControlText;

    /// <summary>
    /// Declaración variable color gris por defecto <c>_eDefaultColorFuenteTitulo</c> de la cabecera
    /// </summary>
    private Color _eDefaultColorFuenteTitulo = SystemColors.ControlText;

    /// <summary>
    /// Declaración variable color blanco <c>_eColorFondoCabecera</c> de la cabecera
    /// </summary>
    private Color _eColorFondoCabecera = Color.White;

    /// <summary>
    /// Declaración variable color blanco por defecto <c>_eDefaultColorFondoCabecera</c> de la cabecera
    /// </summary>
    private Color _eDefaultColorFondoCabecera = Color.White;

    /// <summary>
    /// Declaración variable color gris claro <c>_eColorFondoPanelIzquierdo</c> para el panel izquierdo
    /// </summary>
    private Color _eColorFondoPanelIzquierdo = Color.DarkGray;

    /// <summary>
    /// Declaración variable color gris claro por defecto <c>_eDefaultColorFondoPanelIzquierdo</c> para el panel izquierdo
    /// </summary>
    private Color _eDefaultColorFondoPanelIzquierdo = Color.DarkGray;

    /// <summary>
    /// Declaración variable color beis <c>_eColorFondoPanelesCentrales</c> para el panel
    /// </summary>
    private Color _eColorFondoPanelesCentrales = SystemColors.Control;

    /// <summary>
    /// Declaración del tipo instancia colo gris <c>_DefaulteColorFondoPanelesCentrales</c> por defecto para el panel
    /// </summary>
    private Color _DefaulteColorFondoPanelesCentrales = SystemColors.Control;

    /// <summary>
    /// Declaración estado predefinido <c>_bAplicarEstilosMantenimiento</c> a verdadero
    /// </summary>
    private bool _bAplicarEstilosMantenimiento = true;

    /// <summary>
    /// Declaración estado predefinido <c>_bDefaultAplicarEstilosMantenimiento</c> a verdadero
    /// </summary>
    private bool _bDefaultAplicarEstilosMantenimiento = true;

    /// <summary>
    /// Declaración de los datos de tipo <see cref="Dictionary{TKey, TValue}"/> <c>_dicPaginasCargaDinamica</c> de las páginas protegidas de la clase, <c>brinoria.formul.Forms.FormMante</c>
    /// </summary>
    protected Dictionary<string, ITabMante> _dicPaginasCargaDinamica = new Dictionary<string, ITabMante>();

    #endregion Nuevas

    #region ANTIGUAS
    /// <summary>
    /// Declaración varaible booliana protegida <c>_Torbetro</c> si estamos en torbetro
    /// </summary>
    protected bool _Torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

    /// <summary>
    /// Declaración variable booliana protegida <c>_Sage50</c> si estamos en sage50
    /// </summary>
    protected bool _Sage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Sage50"));

    public Dictionary<string, Bitmap> _ImagenesOpciones = new Dictionary<string, Bitmap>();

    private Dictionary<string, Control> _dictControlesOpciones = new Dictionary<string, Control>();

    /// <summary>
    /// Declaración de la variable pública tipo String <c>_cTituloCabecera</c>
    /// </summary>
    private string _cTituloCabecera = "";

    /// <summary>
    /// Declaración de la variable privada tipo String <c>_cError_Save</c>
    /// </summary>
    private string _cError_Save = "No se han podido guardar los cambios.";

    /// <summary>
    /// Declaración
    /// </summary>
    private string _cError_Delete = "No se ha podido eliminar el registro.";

    /// <summary>
    /// Declaración variable privada <c>_cPregunta_Borrar</c>
    /// </summary>
    private string _cPregunta_Borrar = "¿Seguro que desea eliminar el registro?";

    /// <summary>
    /// Declaración del char privado <c>_cRelleno</c>
    /// </summary>
    private char _cRelleno = ' ';

    /// <summary>
    /// Declaración de string <c>_cTexto_Estado</c>
    /// </summary>
    private string _cTexto_Estado = "";

    #endregion ANTIGUAS

    #endregion _Locales_e_Internas

    #region ewObjectsComunLib
    /// <summary>
    /// Declaración de la variable <c>_oPanelColapsableFiltros</c> en la clase <see cref="T:UserControls.ewPanelColapsable"/>
    /// </summary>
    private objetos.UserControls.ewPanelColapsable _oPanelColapsableFiltros = new objetos.UserControls.ewPanelColapsable();

    /// <summary>
    /// Declaración de la variable protegida <c>_btBrowser</c> en la clase <see cref="T:botones.btBrowser"/>
    /// </summary>
    protected btBrowser _btBrowser = new btBrowser();

    /// <summary>
    /// Declaración variable bol privada <c>_lPermitirBorrado</c> determina si está permitido el borrado
    /// </summary>
    private bool _lPermitir_borrado = true;

    /// <summary>
    /// Declaración variable booliana privada <c>_lPermitirEdicion</c> determina si está permitido editar el registro
    /// </summary>
    private bool _lPermitir_edicion = true;

    /// <summary>
    /// Declaración variable  string protegida <c>NuevoDesdeEditando_CodigoAnterior</c> almacena el código anterior para nuevo editando
    /// </summary>
    protected string NuevoDesdeEditando_CodigoAnterior = string.Empty;
    #endregion ewObjectsComunLib
    #endregion Variables privadas de la clase
    #endregion Declaración de variables

    #region Definición de clases e instancias

    /// <summary>
    /// Declaración e inicialización de la instancia <c>FormMante</c> que hereda de <see cref="T:brinoria.formul.Forms.FormBase"/>
    /// </summary>
    public FormMante()
    {
      //
      // Necesario para admitir the Windows Form Designer
      //
      InitializeComponent();

      _AfterConstructor();
    }
    #endregion Definición de clases e instancias

    #region Funciones
    /// <summary>
    /// Función protegida <c>OnCreateControl</c>
    /// </summary>
    protected override void OnCreateControl()
    {
      // The form stays hidden while it is built and is shown again in finally, even after an
      // error.
      _SuspendLayout();
      try
      {
        AsignarImagenes();

        ewtcPaginas.SelectedIndexChanged += ewtcPaginas_SelectedIndexChanged;

        _CreateNavigationMante();

        btToolStripMantenimientos.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

        OcultarHeadersTabControls();

        if (_IncrementoAltoPanelClaves > 0)
        {
          IncrementarAltoPanelClaves(_IncrementoAltoPanelClaves);
        }
        // The base creation runs after the navigation is wired and before the validation hooks
        // walk the controls.
        base.OnCreateControl();

        AddValidatingControls();
      }
      catch (Exception ex)
      {
        // Setup errors are shown only in test mode (wl_prueva) or under a debugger. Otherwise they
        // are swallowed.
        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || System.Diagnostics.Debugger.IsAttached)
        {
          _MessageBox("Se ha producido la siguiente incidencia en la creación del formulario: " + Environment.NewLine + Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      finally
      {
        _ResumeLayout();
      }
    }

    #region ANTIGUOS
    /// <summary>
    /// Oculta el formulario mientras se prepara
    /// </summary>
    private void _SuspendLayout()
    {
      if (!DesignMode)
      {
        Visible = false;
      }
    }

    private void _ResumeLayout()
    {
      if (!DesignMode)
      {
        Visible = true;
      }
    }


    /// <summary>
    /// Función privada <c>_AfterConstructor</c>
    /// </summary>
    private void _AfterConstructor()
    {
      // The '0' fill applies only to the exact FormMante type. Derived forms keep the ' ' default
      // unless they set one.
      if (this.GetType() == typeof(FormMante))
      {
        _Relleno = '0';
      }
      _CargarEstilo();
      btNavegacion = btToolStripMantenimientos._Obtener_BtNavegacion();
      btNavegacion._AplicarEstilos = false;
      btNavegacion._Botones_Planos = true;
      btNavegacion._BackColor = Color.FromArgb(240, 240, 240);
      FormTactil();
      _PrepararImagenesOpciones();
      _PrepararMenu(_MenuContext_OpcProc);
      _AgregarBotonesOpciones();
      toolStripSeparator7.Visible = false;
      tsbTactil.Visible = false;
      _oStatusStrip.Renderer = new MyToolStripSystemRenderer();
      tsbImprimir.Visible = false;
      toolStripSeparator4.Visible = false;
      FormBorderStyle = FormBorderStyle.FixedSingle;
      menuStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      btToolStripMantenimientos.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      // The lock object exists only at run time. Methods that use _loEnUso assume it is not null.
      if (!this.DesignMode)
      {
        ewSelloEnUso1._FormMante = this;
        _loEnUso = new ewbase.Clases.EnUso();
        _loEnUso._Sello = ewSelloEnUso1;

        _loEnUso._Tipo = ewbase.Clases.EnUso.TiposEnUso.MANTES.ToString();
      }
      _AplicarEstilo();
      ewtcPaginas.Selected += EwtcPaginas_Selected;
    }

    /// <summary>
    /// Función protegida para cuando la ventana se muestra
    /// </summary>
    /// <param name="e"></param>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // Screens whose primary height is 900 pixels or less get the reduced-resolution adjustments
      // from derived forms.
      if (Screen.PrimaryScreen.Bounds.Height <= 900)
      {
        _CambiosResolucionMinima();
      }

      // _EstadoReadOnlyMante runs first and also updates the title and the toolbar. Edit mode is
      // only requested when the screen is not add-on read-only.
      if (!_EstadoReadOnlyMante() && _ewMante != null && Convert.ToBoolean(EW_GLOBAL._GetVariable("SetEstadoEditando", false)))
      {
        EW_GLOBAL.ValorEnClave_VarGlob("SetEstadoEditando", false);
        // A pending request to open in edit mode is consumed once, by resetting the global flag,
        // and is refused for system records.
        if (esRegistroSistema())
        {
          _MessageBox("Esta operación no está permitida ya que este registro está marcado como registro de sistema.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
          _ewMante._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
        }
      }
    }

    /// <summary>
    /// Función pública sobrescrita para establecer las propiedades a las objetos
    /// </summary>
    public override void _AplicarEstilo()
    {
      if (!EW_GLOBAL._EsEjecutable)
      {
        return;
      }
      if (!_AplicarEstilosMantenimiento)
      {
        return;
      }
      // Si estamos cargando, no hay que cargar el estilo
      if (_CargandoEstilo)
      {
        return;
      }
      base._AplicarEstilo();
      if (panelCabecera != null)
      {
        panelCabecera.BackColor = _ColorFondoCabecera;
      }
      if (ewpanelBotonesPaginas != null)
      {
        ewpanelBotonesPaginas.BackColor = _ColorFondoPanelIzquierdo;
      }
      if (ewtablelayoutpanelPaginas != null)
      {
        ewtablelayoutpanelPaginas.BackColor = _ColorFondoPanelIzquierdo;
      }
      if (ewPanelPaginas != null)
      {
        ewPanelPaginas.BackColor = BackColor;
      }
      if (ewpanelCodigoNombre != null)
      {
        ewpanelCodigoNombre.BackColor = BackColor;
      }
      if (ewtcCodigoNombre != null)
      {
        foreach (TabPage loTab in ewtcCodigoNombre.TabPages)
        {
          loTab.BackColor = this._BackColor;
        }
        foreach (TabPage loTab in ewtcPaginas.TabPages)
        {
          loTab.BackColor = this._BackColor;
        }
      }
      _AplicarEstilo_ControlesRecursivo(this);
    }

    /// <summary>
    /// Función pública que restablecer las propiedades
    /// </summary>
    /// <param name="tbRestablecer"></param>
    public override void _ResetAllProperties(bool tbRestablecer = false)
    {
      _AplicarEstilosMantenimiento = _bDefaultAplicarEstilosMantenimiento;
      _ColorFondoPanelesCentrales = _DefaulteColorFondoPanelesCentrales;
      _ColorFondoPanelIzquierdo = _eDefaultColorFondoPanelIzquierdo;
      _ColorFondoCabecera = _eDefaultColorFondoCabecera;
      _ColorFuenteTitulo = _eDefaultColorFuenteTitulo;
      base._ResetAllProperties(tbRestablecer);
    }


    /// <summary>
    /// Función protegida que modifica estado de las páginas
    /// </summary>
    /// <param name="toPagina"></param>
    /// <param name="tlEnabled"></param>
    protected void _ModificarEstadoTabpagePrincipal(TabPage toPagina, bool tlEnabled)
    {
      // While a record is being edited, the page enable state is left untouched.
      if (_oewMante == null || _oewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
      {
        return;
      }
      // Button keys are page indexes in ewtcPaginas, so a page without a button, or with index -1,
      // is ignored.
      if (_dicBotonesPaneles.Count > 0 && _dicBotonesPaneles.ContainsKey(ewtcPaginas.TabPages.IndexOf(toPagina)))
      {
        int lnIndex = ewtcPaginas.TabPages.IndexOf(toPagina);
        _dicBotonesPaneles[lnIndex].Enabled = tlEnabled;
        if (!tlEnabled && ewtcPaginas.SelectedTab == toPagina)
        {
          // If the disabled page is the selected one, selection moves to the first other page that
          // has a button. If there is none, FirstOrDefault yields 0.
          ewtcPaginas.SelectedIndex = _dicBotonesPaneles.Keys.FirstOrDefault(loEle => loEle != lnIndex);
        }
      }
    }

    /// <summary>
    /// Función protegida que obtiene el estado de las páginas
    /// </summary>
    /// <param name="toPagina"></param>
    protected bool? _ObtenerEstadoTabpagePrincipal(TabPage toPagina)
    {
      if (_dicBotonesPaneles.Count > 0 && _dicBotonesPaneles.ContainsKey(ewtcPaginas.TabPages.IndexOf(toPagina)))
      {
        int lnIndex = ewtcPaginas.TabPages.IndexOf(toPagina);
        return _dicBotonesPaneles[lnIndex].Enabled;
      }
      // Returns null when the page has no button.
      return default;
    }

    /// <summary>
    /// Función protegida sobrescrita
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      _AplicarEstilo();
      // Multi-key entities always navigate directly to the first and last records.
      if (_ewMante != null && _ewMante._Multiclave && _ewMante.Navegacion._DirectFirstLast != _ewMante._Multiclave)
      {
        _ewMante.Navegacion._DirectFirstLast = _ewMante._Multiclave;
      }
      if (!DesignMode)
      {
        // _bIsBinding is set when the load already moved to the first record. The one-time rebind
        // is skipped in that case, and the flag is reset.
        if (!_bIsBinding)
        {
          _Binding();
        }

        _bIsBinding = false;

        if (_ewMante != null)
        {
          _Revisar_MaxLength_txtboxes();
          tsbLista.Visible = _ewMante._FormatoLista;
          toolStripSeparator3.Visible = _ewMante._FormatoLista;
        }
        VisibilidadMenuContext_Opciones();

        // Ancho mantenimiento
        if (_ewMante != null && !_ewMante._Multiclave)
        {
          // El textbox de código tiene de ancho el tamaño máximo establecido por diccionario
          SizeF tamañoTextboxCodigo = TextRenderer.MeasureText(new string('M', _ewMante._GetMaxLength(_ewMante._Clave)), Font);
          ewtextboxCodigo.Width = (int)tamañoTextboxCodigo.Width;
          // y por lo tanto hay que cambiar el ancho del mantenimiento
          CambiarAnchoMantenimientoBase();
        }
        // Para que no aparezca el panel de boton de pagina con la pagina general vacía y que tampoco se aprecie que hay un hueco en blanco,
        // lo que hacemos es comprobar al cargar el formulario que el primer tabpage no tenga un control hijo, y si lo tuviera,
        // ajustariamos el tamaño del formulario, de esta forma el botón de pagina aparecería. (El siguiente codigo es un problema resuelto para todos los form hijos).
        if (this.GetType().Name != "FormMante")
        {
          bool gap = false;

          if (ewtcPaginas.TabPages[0].Controls.Count > 0)
          {
            gap = true;
          }
          // The form shrinks by 52 pixels only when the first page already holds controls. An
          // empty first page leaves the height as designed.
          int heightTabPageAdicional = (gap ? 1 : 0) * 52;
          this.Height -= heightTabPageAdicional;
        }
      }
    }

    /// <summary>
    /// Función pública para agregar un nuevo tab addons al formulario virtualmente
    /// </summary>
    /// <param name="tcTabPageName"></param>
    /// <param name="tcTabPageText"></param>
    /// <param name="toTabPageUserControlType"></param>
    /// <param name="tlDockFill"></param>
    public void _AgregarTabAddonVirtual(string tcTabPageName, string tcTabPageText, Type toTabPageUserControlType, bool tlDockFill = false)
    {
      var toTabControlAddons = BuscarTabControlAddons();
      // An existing page name leaves everything unchanged.
      if (toTabControlAddons!=null && toTabControlAddons.TabPages.ContainsKey(tcTabPageName))
      {
        return;
      }
      ewTabPage lcTabPage = new ewTabPage();
      lcTabPage.Name = tcTabPageName;
      lcTabPage.Text = tcTabPageText;
      lcTabPage.Font = new Font("Arial", 8);
      crearPagina(lcTabPage, toTabPageUserControlType, tlDockFill);
      // The form's minimum size is adjusted to fit the new page before it is added.
      PrepararTabControlAddons(ref toTabControlAddons, lcTabPage.Height, lcTabPage.Width);
      if (toTabControlAddons != null && !toTabControlAddons.TabPages.ContainsKey(lcTabPage.Name))
      {
        toTabControlAddons.TabPages.Add(lcTabPage);
      }
      bindingPagina(lcTabPage);
    }

    /// <summary>
    /// Función públlca para añadir un nuevo tab addon al formulario
    /// </summary>
    /// <param name="toUserControl"></param>
    /// <param name="pagename"></param>
    /// <param name="pagetext"></param>
    public void _AgregarTabAddon(Control toUserControl, string pagename, string pagetext)
    {
      ewtabcontrol toTabControlAddons = BuscarTabControlAddons();
      PrepararTabControlAddons(ref toTabControlAddons, toUserControl.Height, toUserControl.Width);
      ewTabPage tabPage = new ewTabPage();
      tabPage.Name = pagename;
      tabPage.Text = pagetext;
      tabPage.Font = new Font("Arial", 8);
      // A duplicate name means the control is not added at all.
      if (toTabControlAddons != null && !toTabControlAddons.TabPages.ContainsKey(tabPage.Name))
      {
        tabPage.Controls.Add(toUserControl);
        toTabControlAddons.TabPages.Add(tabPage);
      }
    }

    /// <summary>
    /// Función públlca para añadir la opción de un SubMenú
    /// </summary>
    /// <param name="toItem"></param>
    public virtual void _AddOpcionSubMenuAddon(ToolStripMenuItem toItem)
    {
      bool hijoencontrado = false;
      ToolStripMenuItem loAddons = null;
      foreach (ToolStripItem item in _MenuContext_OpcProc.Items)
      {
        if ("Addons" == item.Name)
        {
          loAddons = (ToolStripMenuItem)item;
          hijoencontrado = true;
          break;
        }
      }
      if (hijoencontrado == false)
      {
        loAddons = new ToolStripMenuItem();
        loAddons.Text = "Add-ons";
        loAddons.Name = "Addons";
        _MenuContext_OpcProc.Items.Add(loAddons);
      }

      if (loAddons != null)
      {
        // An add-on item with the same name replaces the earlier one.
        if (loAddons.DropDownItems.Find(toItem.Name, true).Count() > 0)
        {
          loAddons.DropDownItems.RemoveByKey(toItem.Name);
        }
        loAddons.DropDownItems.Add(toItem);
      }
    }

    /// <summary>
    /// Función pública sobrescrita <c>_CargarEstilo</c>
    /// </summary>
    public override void _CargarEstilo()
    {
      if (!EW_GLOBAL._EsEjecutable)
      {
        return;
      }
      base._CargarEstilo();
      _CargandoEstilo = true;

      XmlNode style = FUNCIONESESTILOS._Get_Aparence_Config(this, typeof(FormMante).FullName);

      // Style application is disabled while the stored values are read, so each colour setter's
      // call to _AplicarEstilo returns early. The stored or original flag is restored at the end.
      bool apliclarestilosMante = _AplicarEstilosMantenimiento;
      _AplicarEstilosMantenimiento = false;
      if (style != null)
      {
        foreach (XmlElement item in style)
        {
          // Only XML elements whose name matches a public property of this form's type are
          // considered. Unknown names are skipped.
          if (this.GetType().GetProperty(item.Name) != null)
          {
            switch (item.Name)
            {
              case nameof(_AplicarEstilosMantenimiento):
                apliclarestilosMante = Convert.ToBoolean(item.InnerText);
                break;

              case nameof(_ColorFondoPanelesCentrales):
                var color = FUNCTIONS.Name_To_Color(item.InnerText);
                _ColorFondoPanelesCentrales = color;
                break;

              case nameof(_ColorFondoCabecera):
                color = FUNCTIONS.Name_To_Color(item.InnerText);
                _ColorFondoCabecera = color;
                break;

              case nameof(_ColorFondoPanelIzquierdo):
                color = FUNCTIONS.Name_To_Color(item.InnerText);
                _ColorFondoPanelIzquierdo = color;
                break;

              case nameof(_ColorFuenteTitulo):
                color = FUNCTIONS.Name_To_Color(item.InnerText);
                _ColorFuenteTitulo = color;
                break;

              default:
                break;
            }
          }
        }
      }
      else
      {
        // With no stored style, navigation buttons blend into the toolbar background and only
        // change on hover and press.
        if (btNavegacion != null)
        {
          var loHelperrenderer = new ProfessionalColorTable();
          foreach (Control loCurrentControl in btNavegacion.__GetSubControls())
          {

            // Every subcontrol of btNavegacion is cast directly, so all of them must be
            // btNavegacionewbutton.
            var liseEstilo = (btNavegacionEstilosBase)((btNavegacionewbutton)loCurrentControl)._PropiedadesDeEstilos;
            liseEstilo._AplicarEstilos = true;
            liseEstilo._MostrarImagen = false;
            liseEstilo._ColorFondoClaro = btToolStripMantenimientos.BackColor;
            liseEstilo._ColorFondoOscuro = btToolStripMantenimientos.BackColor;
            liseEstilo._ColorBorde = btToolStripMantenimientos.BackColor;
            liseEstilo._ColorResalte = btToolStripMantenimientos.BackColor;
            liseEstilo._ColorFondoClaroMouseMove = loHelperrenderer.ButtonSelectedGradientBegin;
            liseEstilo._ColorFondoOscuroMouseMove = loHelperrenderer.ButtonSelectedGradientBegin;
            liseEstilo._ColorFondoClaroMouseDown = loHelperrenderer.ButtonPressedGradientBegin;
            liseEstilo._ColorFondoOscuroMouseDown = loHelperrenderer.ButtonPressedGradientEnd;
            liseEstilo._ColorLiniaGrafica = Color.FromArgb(77, 79, 83);
            liseEstilo._ColorClaroGrafica = Color.FromArgb(77, 79, 83);
            liseEstilo._ColorOscuroGrafica = Color.FromArgb(77, 79, 83);
          }
        }

      }
      // _CargandoEstilo goes back to false before the flag is restored. A later _AplicarEstilo
      // then runs normally.
      _CargandoEstilo = false;
      _AplicarEstilosMantenimiento = apliclarestilosMante;
    }

    /// <summary>
    /// Función pública <c>_InsertarObjetoAddon</c> que inserta un objeto tipo addon
    /// </summary>
    /// <param name="toolStripButtonAddonMante"></param>
    /// <returns></returns>
    public override bool _InsertarObjetoAddon(ToolStripItem toolStripButtonAddonMante)
    {
      bool lbOk = true;
      int heightToolStripmm = 24;
      // A non-null item must expose Position at run time, read through dynamic. A missing member
      // throws before the try block.
      int indice = toolStripButtonAddonMante == null ? -1 : (int)((dynamic)toolStripButtonAddonMante).Position;
      try
      {
        if (toolStripButtonAddonMante == null)
        {
          return lbOk;
        }
        // With no given position, the item goes before the "&Primero" button. If that button is
        // missing, false is returned.
        if (indice == -1)
        {
          foreach (ToolStripItem item in btToolStripMantenimientos.Items)
          {
            if (item.Text == "&Primero")
            {
              indice = btToolStripMantenimientos.Items.IndexOf(item);
              break;
            }
          }
        }
        // A position past the end is clamped to Count, so the item is appended.
        if (indice >= btToolStripMantenimientos.Items.Count)
        {
          indice = btToolStripMantenimientos.Items.Count;
        }
        if (indice == -1)
        {
          return false;
        }
        var existe = false;
        foreach (ToolStripItem item in btToolStripMantenimientos.Items)
        {
          if (item.Name == toolStripButtonAddonMante.Name)
          {
            existe = true;
            break;
          }
        }
        // An item whose Name already exists is not inserted again, but its height is still set to
        // 24.
        if (existe == false)
        {
          btToolStripMantenimientos.Items.Insert(indice, toolStripButtonAddonMante);
        }
        toolStripButtonAddonMante.Height = heightToolStripmm;
      }
      catch (Exception)
      {
        lbOk = false;
      }
      return lbOk;
    }

    /// <summary>
    /// Indica si el registro actual está marcado como registro de sistema
    /// </summary>
    /// <returns></returns>
    private bool esRegistroSistema()
    {
      bool llRegistroSistema = false;
      // Only tables that have a REGBASE50 column can hold system records. Otherwise the answer is
      // always false.
      if (DB.SQLExisteCampo(_ewMante._DataBase, _ewMante._Tabla, "REGBASE50"))
      {
        // Key fields are separated by commas, but the current code values are separated by '|'.
        // "EMP,COD" with "01|A1" pairs field and value one to one.
        string[] laClaves = _ewMante._Clave.Split(',');
        string[] laValores = _ewMante._Codigo.Split('|');
        if (laClaves.Length == laValores.Length)
        {
          llRegistroSistema = Convert.ToBoolean(DB.SQLValor(_ewMante._Tabla, laClaves, laValores, "REGBASE50", _ewMante._DataBase));
        }
        else
        {
          try
          {
            string[] laCampos = new string[laValores.Length];
            string[] laFiltros = new string[laValores.Length];
            for (int lnIndice = 0; lnIndice < laValores.Length; lnIndice++)
            {
              // When the counts differ, the browser condition is prepended with AND to the first
              // field name and passed as part of the filter field. Any failure in that lookup
              // counts as not a system record.
              laCampos[lnIndice] = (lnIndice == 0 ? _ewMante._Browser_Condicion + " AND " : "") + laClaves[lnIndice];
              laFiltros[lnIndice] = laValores[lnIndice];
            }
            llRegistroSistema = Convert.ToBoolean(DB.SQLValor(_ewMante._Tabla, laCampos, laFiltros, "REGBASE50", _ewMante._DataBase));
          }
          catch
          {
            llRegistroSistema = false;
          }
        }
      }
      return llRegistroSistema;
    }

    #endregion ANTIGUOS
    #endregion Funciones

    #region Funciones_Eventos
    /// <summary>
    /// Función que se ejecuta al hacer CLIC en uno de los registros del mantenimiento
    /// </summary>
    /// <param name="tlAceptar"></param>
    private void Evento_btBrowser_Click_After(bool tlAceptar)
    {
      if (tlAceptar)
      {
        if (_btBrowser._CodigosDiccionario == null)
        {
          _MessageBox("No se ha definido la correctamente la clave de navegación entre registros.", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // A multi-field key moves the navigator with the whole key dictionary filled in by the
        // browser. A null dictionary is reported and ignored.
        btNavegacion._Navegacion._GoTo(_btBrowser._CodigosDiccionario);
      }
    }
    #endregion Funciones_Eventos

    #region Nuevo
    /// <summary>
    /// Función pública que establece el privilegio del menú en modo solo lectura
    /// </summary>
    [DefaultValue(false)]
    [Browsable(false)]
    protected bool _Evitar_ReadOnly_Menu
    {
      get
      {
        return _lSkipReadOnly;
      }
      set
      {
        _lSkipReadOnly = value;
      }
    }

    /// <summary>
    /// Función Get/Set booliana <c>_Permitir_borrado_Menu</c> que establece el privilegio de borrado del Menú
    /// </summary>
    [DefaultValue(true)]
    [Browsable(false)]
    protected bool _Permitir_borrado_Menu
    {
      get
      {
        return _lPermitir_borrado;
      }
      set
      {
        _lPermitir_borrado = value;
        btToolStripMantenimientos._Permitir_borrado = value;
      }
    }

    /// <summary>
    /// Función Get/Set booliana <c>_Permitir_edicion_Menu</c> que establece el privilegio de borrado del Menú
    /// </summary>
    [DefaultValue(true)]
    [Browsable(false)]
    public bool _Permitir_edicion_Menu
    {
      get
      {
        return _lPermitir_edicion;
      }
      set
      {
        _lPermitir_edicion = value;
        btToolStripMantenimientos._Permitir_edicion = value;
      }
    }
    #endregion Nuevo

    #region Eventos
    /// <summary>
    /// Función privada de Eventos que se acciona cuando seleccionamos una página del mantenimiento
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void EwtcPaginas_Selected(object sender, TabControlEventArgs e)
    {
      if (DesignMode)
      {
        return;
      }
      // The Selected event reads _ewMante, so an entity must be assigned outside design mode.
      if (_ewMante._Estado == ewMante._EstadosMantenimiento.SinRegistro) return;
      // Communications pages are created lazily, the first time the add-on page is selected.
      if (ewtcPaginas.SelectedTab.Name == "tpModulos")
      {
        CrearTabComunicados();
      }
    }

    /// <summary>
    /// Función privada de eventos que ocurre cuando se ha cambiado de página
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ewtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
    {
      SeleccionarPaginaActiva();
    }

    /// <summary>
    /// Marca el botón de la página activa
    /// </summary>
    private void SeleccionarPaginaActiva()
    {
      // The button in the column of the selected index is checked, keeping the buttons in step
      // with the tabs.
      if (ewtcPaginas.SelectedIndex >= 0 && ewtablelayoutpanelPaginas.GetControlFromPosition(ewtcPaginas.SelectedIndex, 0) != null && ewtablelayoutpanelPaginas.GetControlFromPosition(ewtcPaginas.SelectedIndex, 0) is ewradiobuttonTabMante)
      {
        ((ewradiobuttonTabMante)ewtablelayoutpanelPaginas.GetControlFromPosition(ewtcPaginas.SelectedIndex, 0)).Checked = true; ;
      }


    }

    #region SonVacios
    /// <summary>
    /// Función privada de eventos que ocurre cuando hay una tecla pulsada en el control del código
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ewtextboxCodigo_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    /// <summary>
    /// Función <c>_CambiarPaginaBefore</c> protegida << virtual >>
    /// </summary>
    /// <param name="toTabPage"></param>
    /// <returns></returns>
    protected virtual bool _CambiarPaginaBefore(TabPage toTabPage)
    {
      return true;
    }

    /// <summary>
    /// Función protegida virtual <c>_CambiarPaginaAfter</c> de tipo void
    /// </summary>
    /// <param name="toTabPage"></param>
    protected virtual void _CambiarPaginaAfter(TabPage toTabPage)
    {
    }

    /// <summary>
    /// Función protegida virtual <c>_PrepararImagenesOpciones</c> de tipo void
    /// </summary>
    protected virtual void _PrepararImagenesOpciones()
    {
    }

    /// <summary>
    /// Función protegida virtual <c>_AgregarBotonesOpciones</c> de tipo void
    /// </summary>
    protected virtual void _AgregarBotonesOpciones()
    {
    }

    /// <summary>
    /// Función protegida virtual <c>_PrepararMenu</c> de tipo void
    /// </summary>
    /// <param name="toMenuStrip"></param>
    protected virtual void _PrepararMenu(ewcontextmenustrip toMenuStrip)
    {
    }

    /// <summary>
    /// Función protegida virtual <c>_CambiosResolucionMinima</c> de tipo void
    /// </summary>
    protected virtual void _CambiosResolucionMinima()
    {
    }

    /// <summary>
    /// Función protegida virtual que prepara el estado de las opciones del menú
    /// </summary>
    /// <param name="toMenuStrip"></param>
    protected virtual void _PrepararEstadoOpcionesMenu(MenuStrip toMenuStrip)
    {
      // Si estamos en modo solo lectura, no permitimos editar, ni borrar
      bool lbSoloLectura = _ewMante._ReadOnly || _ReadOnly;
      // Permissions are only ever lowered here. A false value set by the caller is never turned
      // back to true.
      if (_Permitir_edicion_Menu)
      {
        _Permitir_edicion_Menu = !lbSoloLectura;
      }
      if (_Permitir_borrado_Menu)
      {
        _Permitir_borrado_Menu = !lbSoloLectura;
      }
      _BloquearControles();
      _BloquearOpcionesMenu();
    }

    /// <summary>
    /// Función privada booliana para establecer el estado read-only del mantenimiento
    /// </summary>
    /// <returns></returns>
    private bool _EstadoReadOnlyMante()
    {
      var lbAddonSoloLeectura = false;
      // Add-on read-only mode is evaluated only with full access and outside wl_torbetro mode.
      if (!DesignMode && !_Torbetro)
      {
        if (_NivelAcceso == _TiposAccesosPantalla.Completo)
        {
          lbAddonSoloLeectura = _ewMante._Validar_Solo_Lectura();
          // Title, toolbar and controls change only when the value flips, so the " (Sólo lectura)
          // " suffix is not stacked on repeated calls.
          if (lbAddonSoloLeectura != _AddonSoloLectura)
          {
            _AddonSoloLectura = lbAddonSoloLeectura;
            btToolStripMantenimientos._ReadOnly = _AddonSoloLectura;
            Text = _GetReadOnlyText(lbAddonSoloLeectura);
            if (_AddonSoloLectura)
            {
              // Controls are set read-only when entering that mode, but nothing here makes them
              // writable again on leaving it.
              _SetReadOnlyComponents();
            }
          }
        }
      }
      return lbAddonSoloLeectura;
    }

    /// <summary>
    /// Devuelve el título del formulario con o sin la indicación de sólo lectura
    /// </summary>
    /// <param name="tbAddonSoloLectura"></param>
    /// <returns></returns>
    private string _GetReadOnlyText(bool tbAddonSoloLectura)
    {
      if (tbAddonSoloLectura == false)
      {
        // Removing the mark strips "(Sólo lectura)" and trims. "Clientes (Sólo lectura) " becomes
        // "Clientes".
        return Text.Replace("(" + "Sólo lectura" + ")", "").Trim();
      }
      else
      {
        return Text + " (" + "Sólo lectura" + ") ";
      }
    }

    /// <summary>
    /// Función privada para establecer los componentes en read-only
    /// </summary>
    private void _SetReadOnlyComponents()
    {
      foreach (TabPage loPagina in ewtcCodigoNombre.TabPages)
      {
        setReadOnly(loPagina, true);
      }
      foreach (TabPage loPagina in ewtcPaginas.TabPages)
      {
        setReadOnly(loPagina, true);
      }
    }

    /// <summary>
    /// Booleano de tipo Get/Set para solo lectura de addons
    /// </summary>
    private bool _AddonSoloLectura { get; set; }

    /// <summary>
    /// Función de tipo privado que establece el estado de las opciones del ToolStripMenuItem
    /// </summary>
    /// <param name="toToolStripMenuItem"></param>
    /// <param name="tcMenuItem"></param>
    /// <param name="tlEnabled"></param>
    private void _EstadoToolStripMenuItem(ToolStripMenuItem toToolStripMenuItem, string tcMenuItem, bool tlEnabled)
    {
      ToolStripMenuItem tsbOpciones = (ToolStripMenuItem)toToolStripMenuItem.DropDownItems[tcMenuItem];
      if (tsbOpciones != null)
      {
        tsbOpciones.Enabled = tlEnabled;
      }
    }


    /// <summary>
    /// Función de tipo virtual protegida sin parámetros para bloquear las opciones del menú
    /// </summary>
    protected virtual void _BloquearOpcionesMenu()
    {
      // In read-only mode the hidden menu strip is kept enabled, so its shortcuts stay reachable;
      // individual items are gated below.
      if (_ewMante._ReadOnly || _ReadOnly)
      {
        menuStrip.Enabled = true;
      }
      switch (_ewMante._Estado)
      {
        case ewMante._EstadosMantenimiento.EditandoRegistro:
          tsbBuscar.Enabled = false;
          tsbPrimero.Enabled = false;
          tsbAnterior.Enabled = false;
          tsbSiguiente.Enabled = false;
          tsbUltimo.Enabled = false;
          tsbNuevo.Enabled = true;
          tsbEditar.Enabled = false;
          tsbGuardar.Enabled = true;
          tsbCancelar.Enabled = true;
          tsbEliminar.Enabled = false;
          tsbSalir.Enabled = false;

          break;
        case ewMante._EstadosMantenimiento.EntrandoNuevo:
          tsbBuscar.Enabled = false;
          tsbPrimero.Enabled = false;
          tsbAnterior.Enabled = false;
          tsbSiguiente.Enabled = false;
          tsbUltimo.Enabled = false;
          // Within new entry, New is available only once a code has been typed.
          tsbNuevo.Enabled = !string.IsNullOrWhiteSpace(_ewMante._Codigo);
          tsbEditar.Enabled = false;
          tsbGuardar.Enabled = true;
          tsbCancelar.Enabled = true;
          tsbEliminar.Enabled = false;
          tsbSalir.Enabled = false;

          break;
        case ewMante._EstadosMantenimiento.EsperandoCodigo:
          tsbBuscar.Enabled = true;
          tsbPrimero.Enabled = true;
          tsbAnterior.Enabled = true;
          tsbSiguiente.Enabled = true;
          tsbUltimo.Enabled = true;
          tsbNuevo.Enabled = false;
          tsbEditar.Enabled = false;
          tsbGuardar.Enabled = false;
          tsbCancelar.Enabled = false;
          tsbEliminar.Enabled = false;
          tsbSalir.Enabled = true;

          break;
        case ewMante._EstadosMantenimiento.MostrandoRegistro:
          tsbBuscar.Enabled = true;
          tsbPrimero.Enabled = true;
          tsbAnterior.Enabled = true;
          tsbSiguiente.Enabled = true;
          tsbUltimo.Enabled = true;
          tsbNuevo.Enabled = true;
          // Edit and delete follow the permissions, which read-only mode may have lowered.
          tsbEditar.Enabled = _lPermitir_edicion;
          tsbGuardar.Enabled = false;
          tsbCancelar.Enabled = false;
          tsbEliminar.Enabled = _lPermitir_borrado;
          tsbSalir.Enabled = true;

          break;
      }

      // Modificamos el estado de las opciones del menú proceso
      if (_dictControlesOpciones != null && _dictControlesOpciones.Count > 0)
      {
        var tlVisibles = false;
        ToolStripMenuItem tsbProcesos = (ToolStripMenuItem)MainMenuStrip.Items["tsbProcesos"];
        if (tsbProcesos != null)
        {
          foreach (var item in _dictControlesOpciones)
          {
            tlVisibles = item.Value.Enabled;
            _EstadoToolStripMenuItem(tsbProcesos, item.Key, tlVisibles);
          }
        }
      }
    }

    /// <summary>
    /// Función privada que ocurre cuando se muestra el formulario
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FormMante_Shown(object sender, EventArgs e)
    {
      if (EW_GLOBAL._EsEjecutable)
      {
        // Without a screen name, the options menu is not prepared, but the shown event and the
        // initial focus still happen.
        if (string.IsNullOrWhiteSpace(_ewMante._Pantalla))
        {
          _MessageBox("Es necesario especificar la pantalla del mantenimiento.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
          _MenuContext_Opciones = _MenuContext_OpcProc;
          _AddonPrepararMenu(_MenuContext_Opciones);
          VisibilidadMenuContext_Opciones();
        }
        Disparar_Evento_FormMante_Shown_After();
        // A proposed new code is typed into the code box while it has focus, so its handlers run,
        // and focus then moves to the name.
        if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo && !string.IsNullOrWhiteSpace(_ewMante._CrearNuevoCodigo))
        {
          Form_Set_Focus_al_Codigo();
          ewtextboxCodigo.Text = _ewMante._CrearNuevoCodigo;
          Form_Set_Focus_al_Nombre();
        }
        else
        {
          if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
          {
            Form_Set_Focus_al_Nombre();
          }
          else
          {
            Form_Set_Focus_al_Codigo();
          }
        }
      }
    }

    /// <summary>
    /// Función privada que permite saber si entramos en cierto menu Contextual Ya creado
    /// </summary>
    private void VisibilidadMenuContext_Opciones()
    {
      // muestro el botón si la apliación lo contiene en el momento en que acaba de cargar el formulario.
      btToolStripMantenimientos._MostrarOpciones = _MenuContext_OpcProc.Items.Count > 0;
    }


    /// <summary>
    /// Función de tipo privado que cambio el estado de estado de los controles recursivamente
    /// </summary>
    /// <param name="toControlOrigen"></param>
    /// <param name="tbAplicar"></param>
    private void _AplicarEstilo_ControlesRecursivo(Control toControlOrigen, bool tbAplicar = false)
    {
      // Radio button groups count as leaves, so their buttons are styled as a group below.
      if (toControlOrigen.Controls.Count > 0 && ! (toControlOrigen is ewradiobuttonGroup))
      {
        foreach (Control item2 in toControlOrigen.Controls)
        {
          // Styling is limited to descendants of a collapsible panel. The flag is switched off
          // again once that panel is done.
          if (item2 is objetos.UserControls.ewPanelColapsable)
          {
            tbAplicar = true;
          }
          _AplicarEstilo_ControlesRecursivo(item2, tbAplicar);
          if (item2 is objetos.UserControls.ewPanelColapsable)
          {
            tbAplicar = false;
          }
          if (item2 is objetos.UserControls.ewPanelTitulo)
          {
            ((objetos.UserControls.ewPanelTitulo)item2)._AplicarColorControles(item2);
          }
        }
      }
      else
      {
        if (tbAplicar)
        {
          // Title labels and checkboxes inside the panel keep their own colours.
          if (toControlOrigen is ewlabel && toControlOrigen.Name != "lblTitulo")
          {
            ((ewlabel)toControlOrigen)._PropiedadesDeEstilos._ColorFuente = this._oPanelColapsableFiltros._ColorTextoControl;
            toControlOrigen.ForeColor = this._oPanelColapsableFiltros._ColorTextoControl;
            toControlOrigen.BackColor = this._oPanelColapsableFiltros._ColorFondo;
          }
          if (toControlOrigen is ewcheckbox && toControlOrigen.Name != "ewCheckTitulo")
          {
            ((ewcheckbox)toControlOrigen)._PropiedadesDeEstilos._ColorFuente = this._oPanelColapsableFiltros._ColorTextoControl;
            toControlOrigen.ForeColor = this._oPanelColapsableFiltros._ColorTextoControl;
            toControlOrigen.BackColor = this._oPanelColapsableFiltros._ColorFondo;
          }
          if (toControlOrigen is ewradiobutton)
          {
            ((ewradiobutton)toControlOrigen)._PropiedadesDeEstilos._ColorFuente = this._oPanelColapsableFiltros._ColorTextoControl;
            toControlOrigen.ForeColor = this._oPanelColapsableFiltros._ColorTextoControl;
            toControlOrigen.BackColor = this._oPanelColapsableFiltros._ColorFondo;
          }
          if (toControlOrigen is ewradiobuttonGroup)
          {
            // Every child of a group is cast to ewradiobutton, so groups must hold only those.
            foreach (ewradiobutton radioButtonControlHijo in toControlOrigen.Controls)
            {
              radioButtonControlHijo._PropiedadesDeEstilos._ColorFuente = this._oPanelColapsableFiltros._ColorTextoControl;
              radioButtonControlHijo.ForeColor = this._oPanelColapsableFiltros._ColorTextoControl;
              radioButtonControlHijo.BackColor = this._oPanelColapsableFiltros._ColorFondo;
            }
          }
        }
      }
    }

    #endregion SonVacios
    #endregion Eventos

    #region FunctionesSonVacias
    /// <summary>
    /// Crea un nuevo registro desde el menú
    /// </summary>
    private void nuevoMenuItem_Click(object sender, EventArgs e)
    {
      _Nuevo();
    }

    /// <summary>
    /// Edita el registro desde el menú
    /// </summary>
    private void tsbEditar_Click(object sender, EventArgs e)
    {
      _Editar();
    }

    /// <summary>
    /// Guarda el registro desde el menú
    /// </summary>
    private void tsbGuardar_Click(object sender, EventArgs e)
    {
      _Guardar();
    }

    /// <summary>
    /// Cancela la edición desde el menú
    /// </summary>
    private void tsbCancelar_Click(object sender, EventArgs e)
    {
      _Cancelar();
    }

    /// <summary>
    /// Elimina el registro desde el menú
    /// </summary>
    private void tsbBorrar_Click(object sender, EventArgs e)
    {
      _Eliminar();
    }

    /// <summary>
    /// Imprime desde el menú
    /// </summary>
    private void tsbImprimir_Click(object sender, EventArgs e)
    {
      _Imprimir();
    }

    /// <summary>
    /// Función Vacia
    /// </summary>
    private void tsbLista_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Muestra la gestión de accesos de la pantalla
    /// </summary>
    private void tsbAccesos_Click(object sender, EventArgs e)
    {
      _Show_Accesos();
    }

    /// <summary>
    /// Añade la pantalla a favoritos
    /// </summary>
    private void tsbFavoritos_Click(object sender, EventArgs e)
    {
      _Show_Favoritos();
    }

    /// <summary>
    /// Función Vacia
    /// </summary>
    private void tsbTactil_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Navega al primer registro
    /// </summary>
    private void tsbPrimero_Click(object sender, EventArgs e)
    {
      btNavegacion._Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Primero);
    }

    /// <summary>
    /// Navega al registro anterior
    /// </summary>
    private void tsbAnterior_Click(object sender, EventArgs e)
    {
      btNavegacion._Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Anterior);
    }

    /// <summary>
    /// Navega al registro siguiente
    /// </summary>
    private void tsbSiguiente_Click(object sender, EventArgs e)
    {
      btNavegacion._Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Siguiente);
    }

    /// <summary>
    /// Navega al último registro
    /// </summary>
    private void tsbUltimo_Click(object sender, EventArgs e)
    {
      btNavegacion._Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Ultimo);
    }

    /// <summary>
    /// Localiza un registro
    /// </summary>
    private void tsbBuscar_Click(object sender, EventArgs e)
    {
      BtToolStripMantenimientos1__btToolStripMantenimientos_Buscar(sender, e);
    }

    /// <summary>
    /// Función Vacia
    /// </summary>
    private void tsbGrafica_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Cierra el mantenimiento
    /// </summary>
    private void tsbSalir_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Función Vacia
    /// </summary>
    private void tpGeneral_Click(object sender, EventArgs e)
    {
    }
    #endregion FuncionesSonVacias

    #region Operaciones
    /// <summary>
    /// Evento que se dispara al cambiar el estado del mantenimiento
    /// </summary>
    /// <param name="teEstado"></param>
    private void _ewMante__Mantenimiento_Estado_Change(ewMante._EstadosMantenimiento teEstado)
    {
      _BloquearControles();
      _BloquearOpcionesMenu();
    }

    private void BtToolStripMantenimientos1__btToolStripMantenimientos_Nuevo(object sender, EventArgs e)
    {
      // New pressed while editing or entering remembers the previous code for derived forms during
      // _Nuevo. Both values are cleared right after.
      NuevoDesdeEditando = _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo;
      NuevoDesdeEditando_CodigoAnterior = NuevoDesdeEditando ? _ewMante._Codigo : string.Empty;
      _Nuevo();
      NuevoDesdeEditando_CodigoAnterior = string.Empty;
      NuevoDesdeEditando = false;
    }

    private void BtToolStripMantenimientos1__btToolStripMantenimientos_Editar(object sender, EventArgs e)
    {
      _Editar();
    }

    private void BtToolStripMantenimientos1__btToolStripMantenimientos_Guardar(object sender, EventArgs e)
    {
      _Guardar();
    }

    private void BtToolStripMantenimientos1__btToolStripMantenimientos_Cancelar(object sender, EventArgs e)
    {
      _Cancelar();
    }

    private void BtToolStripMantenimientos1__btToolStripMantenimientos_Eliminar(object sender, EventArgs e)
    {
      _Eliminar();
    }

    private void BtToolStripMantenimientos1__btToolStripMantenimientos_Imprimir(object sender, EventArgs e)
    {
      _Imprimir();
    }

    private void BtToolStripMantenimientos1__btToolStripMantenimientos_Grafica(object sender, EventArgs e)
    {
      _Grafica();
    }

    private void BtToolStripMantenimientos1__btToolStripMantenimientos_OpcProc(object sender, EventArgs e)
    {
      _MenuOpcProc();
    }

    private void BtToolStripMantenimientos1__btToolStripMantenimientos_Buscar(object sender, EventArgs e)
    {
      _Buscar();
    }

    /// <summary>
    /// Al salir del código se expande el punto o se rellena con el carácter de relleno
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ewtextboxCodigo_Leave(object sender, EventArgs e)
    {
      string lcCodigo = ewtextboxCodigo.Text;
      if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
      {
        // Dot expansion takes precedence and returns early, so an expanded code is never padded as
        // well.
        if (!string.IsNullOrWhiteSpace(lcCodigo) && _Expandir)
        {
          lcCodigo = lcCodigo.Trim();
          lcCodigo = FUNCTIONS._Punto_Por_Ceros(lcCodigo, 0);
          ewtextboxCodigo.Text = lcCodigo;
          return;
        }
        if (!string.IsNullOrWhiteSpace(lcCodigo))
        {
          if (!string.IsNullOrWhiteSpace(_Relleno.ToString()))
          {
            // The code is right-aligned to MaxLength with the fill character. With MaxLength 5 and
            // '0', "12" becomes "00012". The default fill ' ' is whitespace, so the check above
            // skips padding unless a visible character is set, as the exact FormMante type does
            // with '0'.
            lcCodigo = lcCodigo.Trim().PadLeft(ewtextboxCodigo.MaxLength, _Relleno);
            if (lcCodigo != ewtextboxCodigo.Text)
            {
              ewtextboxCodigo.Text = lcCodigo;
            }
          }
        }
      }
    }

    /// <summary>
    /// Tratamiento de las teclas Escape y F4
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FormMante_KeyDown(object sender, KeyEventArgs e)
    {
      // Escape cancels while editing, starts a new lookup from a shown record, and otherwise
      // closes the form.
      if (e.KeyCode == Keys.Escape)
      {
        if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
        {
          _Cancelar();
        }
        else if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
        {
          _Nuevo();
        }
        else
        {
          Close();
        }
      }
      if (e.KeyCode == Keys.F4)
      {
        if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo || _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
        {
          // _AnularF4 suppresses a single F4 and then resets itself.
          if (!_AnularF4)
          {
            _Buscar();
            return;
          }
          _AnularF4 = false;
        }
      }
    }

    /// <summary>
    /// Tratamiento de la tecla Intro
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FormMante_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == '\r')
      {
        if (_ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
        {
          // Enter on an empty code asks the entity for the next number. Handled is set back to
          // false only if that fails.
          if (string.IsNullOrWhiteSpace(this.__Valor_Binding(_ewMante.GetType(), "_Codigo")))
          {
            if (!_ewMante._Suma_Numero())
            {
              e.Handled = false;
            }
          }
          else
          {
            e.Handled = false;
          }
        }
        else
        {
          e.Handled = false;
        }
      }
    }

    /// <summary>
    /// Añade la validación a los controles enlazados al mantenimiento
    /// </summary>
    private void AddValidatingControls()
    {
      if (_ActivateValidationDataAnnotation)
      {
        foreach (Control loControl in this.Controls)
        {
          ValidatingControl(loControl);
        }
      }
    }

    private void ValidatingControl(Control control)
    {
      if (control.HasChildren)
      {
        foreach (Control loHijo in control.Controls)
        {
          ValidatingControl(loHijo);
        }
      }
      // Only controls whose first binding points to an object of the entity's exact type get field
      // validation.
      if (control.DataBindings.Count > 0 && control.DataBindings[0].DataSource.GetType() == _ewMante.GetType())
      {
        control.Validated += Control_Validated;
      }
    }

    private void Control_Validated(object sender, EventArgs e)
    {
      // && binds tighter than ||, so CausesValidation only affects the waiting-for-code state.
      // Editing and entering new always validate.
      if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo && this.CausesValidation)
      {
        Control loControl = (Control)sender;
        // Disabled, read-only or unbound controls are not validated.
        if (!loControl.Enabled || (loControl is IReadOnly && ((IReadOnly)loControl).ReadOnly) || loControl.DataBindings.Count == 0)
        {
          return;
        }
        string lcCampo = loControl.DataBindings[0].BindingMemberInfo.BindingField;
        List<ValidationResult> loResultados = new List<ValidationResult>();
        object loValor = null;
        try
        {
          // The value is read from the data source through the binding member, not from the
          // control, so it reflects what was pushed.
          loValor = loControl.DataBindings[0].DataSource.GetType().GetProperty(loControl.DataBindings[0].BindingMemberInfo.BindingMember).GetValue(loControl.DataBindings[0].DataSource, null);
          if (!_ewMante.ValidateProperty(lcCampo, loValor, loResultados))
          {
            // Only the first validation message is shown on the control.
            _ControlError(loControl, loResultados[0].ErrorMessage, ErrorIconAlignment.MiddleLeft);
          }
          else
          {
            _ControlError(loControl, "", ErrorIconAlignment.MiddleLeft);
            // Properties that depend on the validated field are re-read from the entity, so
            // derived values appear right away.
            foreach (string lcPropiedad in _ewMante._oRefreshBindingOnValidating.GetPropertiesToRefresh(lcCampo) ?? new List<string>())
            {
              foreach (Binding loBinding in this.__GetBinding(_ewMante, lcPropiedad))
              {
                loBinding.ReadValue();
              }
            }
            foreach (Binding loBinding in loControl.DataBindings)
            {
              loBinding.ReadValue();
            }
          }
        }
        catch (Exception)
        {
          // Any exception, such as a missing property, is reported with the field name instead of
          // propagating.
          FUNCTIONS._MessageBox("Se produjo un error al intentar validar " + lcCampo, null);
        }
      }
    }

    /// <summary>
    /// Muestra un error en el control principal (código)
    /// </summary>
    /// <param name="tcMensaje"></param>
    public virtual void _SetError_OnPrincipalControl(string tcMensaje)
    {
      Control loControl = this.__Control_Binding(_ewMante, "_Codigo");
      if (loControl != null)
      {
        _ControlError(loControl, tcMensaje, ErrorIconAlignment.MiddleLeft);
      }
      // Errors on the main code box appear as a dialog and clear the error marks. Otherwise the
      // message also goes to the status bar.
      if (loControl == ewtextboxCodigo && !string.IsNullOrWhiteSpace(tcMensaje))
      {
        _oErrorProvider.Clear();
        _MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      _Estado = tcMensaje;
    }

    /// <summary>
    /// Establece el tooltip del botón nuevo
    /// </summary>
    /// <param name="tooltip"></param>
    protected void _SetTooltipToBtNuevo(string tooltip)
    {
      tsbNuevo.ToolTipText = tooltip;
      btToolStripMantenimientos.SetTooltipToBtNuevo(tooltip);
    }

    /// <summary>
    /// Muestra un error en el control enlazado a la propiedad indicada
    /// </summary>
    /// <param name="tcBinding"></param>
    /// <param name="tcMensaje"></param>
    public virtual void _SetError_OnControl(string tcBinding, string tcMensaje)
    {
      Control loControl = this.__Control_Binding(_ewMante, tcBinding);
      if (loControl != null)
      {
        _ControlError(loControl, tcMensaje, ErrorIconAlignment.MiddleLeft);
        return;
      }
      // A property with no bound control shows its error in the status bar.
      _Estado = tcMensaje;
    }

    /// <summary>
    /// Refresca los enlaces, el estado en uso y el modo sólo lectura
    /// </summary>
    public virtual void _Refresh()
    {
      _Binding();
      RefrescarEnUso();
      _EstadoReadOnlyMante();
    }

    /// <summary>
    /// Enlaza el código y el nombre con el mantenimiento
    /// </summary>
    protected virtual void _Binding()
    {
      // The code binding is cleared even when there is no entity. The name binding is only
      // replaced once there is one.
      ewtextboxCodigo.DataBindings.Clear();
      if (_ewMante == null)
      {
        return;
      }
      ewtextboxCodigo.DataBindings.Add("Text", _ewMante, "_Codigo");
      ewtextboxNombre.DataBindings.Clear();
      ewtextboxNombre.DataBindings.Add("Text", _ewMante, "_Nombre");
    }

    /// <summary>
    /// Ajusta la longitud máxima de los textbox enlazados según el diccionario
    /// </summary>
    protected virtual void _Revisar_MaxLength_txtboxes()
    {
      string lcCampo = "";
      int lnLongitud = 0;
      foreach (TextBox loTextBox in this.__GetControls<TextBox>())
      {
        if (loTextBox.DataBindings.Count > 0)
        {
          lcCampo = loTextBox.DataBindings[0].BindingMemberInfo.BindingField;
          lnLongitud = _ewMante._GetMaxLength(lcCampo);
          // A length of 0 or less from the dictionary leaves the designer MaxLength as is.
          if (lnLongitud > 0)
          {
            loTextBox.MaxLength = lnLongitud;
          }
        }
      }
    }

    /// <summary>
    /// Enlaza una propiedad del control con una propiedad del mantenimiento
    /// </summary>
    /// <param name="toControl"></param>
    /// <param name="tcPropiedadControl"></param>
    /// <param name="tcPropiedadNegocio"></param>
    protected void BindearControlPropiedadMante(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
    {
      // An existing binding is only re-read. Calling again does not add a duplicate, and a
      // different business property is not applied.
      Binding loBinding = toControl.DataBindings[tcPropiedadControl];
      if (loBinding != null)
      {
        loBinding.ReadValue();
        return;
      }
      toControl.DataBindings.Add(tcPropiedadControl, _ewMante, tcPropiedadNegocio, true);
    }

    /// <summary>
    /// Vuelve a enlazar una propiedad del control con una propiedad del mantenimiento indicado
    /// </summary>
    /// <param name="toControl"></param>
    /// <param name="toewMante"></param>
    /// <param name="tcPropiedadControl"></param>
    /// <param name="tcPropiedadNegocio"></param>
    protected void ReBindearControlPropiedadMante(Control toControl, ewMante toewMante, string tcPropiedadControl, string tcPropiedadNegocio)
    {
      Binding loBindingAnterior = toControl.DataBindings[tcPropiedadControl];
      if (loBindingAnterior != null)
      {
        toControl.DataBindings.Remove(loBindingAnterior);
      }
      Binding loBinding = new Binding(tcPropiedadControl, toewMante, tcPropiedadNegocio, true);
      toControl.DataBindings.Add(loBinding);
      // UpdateBinding makes the new binding use this form's BindingContext right away.
      System.Windows.Forms.BindingContext.UpdateBinding(this.BindingContext, loBinding);
    }

    /// <summary>
    /// Bloquea o desbloquea los controles según el estado del mantenimiento
    /// </summary>
    protected virtual void _BloquearControles()
    {
      // The toolbar follows the state first. The lock key is then recomputed from the current
      // code.
      btToolStripMantenimientos._Estado = _ewMante._Estado;
      RefrescarEnUso();
      switch (_ewMante._Estado)
      {
        case ewMante._EstadosMantenimiento.EditandoRegistro:
          btNavegacion._ReadOnly = true;
          ewtextboxCodigo.ReadOnly = true;
          ewtextboxNombre.ReadOnly = false;
          Form_Set_Focus_al_Nombre();
          _BloquearControles_Addons(false);
          // Entering edit mode takes our lock on the record.
          _loEnUso._Bloquear(true, "");
          break;
        case ewMante._EstadosMantenimiento.EntrandoNuevo:
          btNavegacion._ReadOnly = true;
          ewtextboxCodigo.ReadOnly = true;
          ewtextboxNombre.ReadOnly = false;
          _BloquearControles_Addons(false);
          break;
        case ewMante._EstadosMantenimiento.EsperandoCodigo:
          btNavegacion._ReadOnly = false;
          ewtextboxCodigo.ReadOnly = false;
          ewtextboxNombre.ReadOnly = true;
          Form_Set_Focus_al_Codigo();
          _BloquearControles_Addons(true);
          break;
        case ewMante._EstadosMantenimiento.MostrandoRegistro:
          btNavegacion._ReadOnly = false;
          ewtextboxCodigo.ReadOnly = true;
          ewtextboxNombre.ReadOnly = true;
          _BloquearControles_Addons(true);
          break;
      }
    }

    /// <summary>
    /// Bloquea o desbloquea los controles de los addons
    /// </summary>
    /// <param name="tlReadOnly"></param>
    protected virtual void _BloquearControles_Addons(bool tlReadOnly)
    {
      foreach (KeyValuePair<string, object> loAddon in _ewMante._Addons)
      {
        try
        {
          ((_ExtensionMante)loAddon.Value)._Bloquear_Controles(tlReadOnly);
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Enlaza el control de usuario de la página
    /// </summary>
    /// <param name="toTabPage"></param>
    protected void bindingPagina(TabPage toTabPage)
    {
      if (toTabPage.Controls.Count > 0)
      {
        // A page's control is found by the name "usercontrol" + the page name. Otherwise the first
        // child is used when it implements ITabMante.
        Control[] laControles = toTabPage.Controls.Find("usercontrol" + toTabPage.Name, true);
        if (laControles != null && laControles.Length != 0)
        {
          Control loControl = laControles[0];
          if (loControl is ITabMante)
          {
            ((ITabMante)loControl)._Binding();
          }
        }
        else if (toTabPage.Controls.Count > 0 && toTabPage.Controls[0] is ITabMante)
        {
          ((ITabMante)toTabPage.Controls[0])._Binding();
        }
      }
    }

    /// <summary>
    /// Enlaza la página seleccionada de los addons
    /// </summary>
    protected void bindingSelectedTabAddons()
    {
      // SelectedTab is read directly and must not be null.
      if (ewtcPaginas != null && ewtcPaginas.SelectedTab.Name == "tpModulos")
      {
        ewtabcontrol loTabControlAddons = BuscarTabControlAddons();
        if (loTabControlAddons == null)
        {
          return;
        }
        bindingPagina(loTabControlAddons.SelectedTab);
      }
    }

    /// <summary>
    /// Bloquea los controles de las páginas de addons
    /// </summary>
    /// <param name="tlReadOnlyPaginas"></param>
    protected void bloquearControlesTabControlAddons(bool tlReadOnlyPaginas)
    {
      ewtabcontrol loTabControlAddons = BuscarTabControlAddons();
      if (loTabControlAddons == null)
      {
        if (!TieneComunicados())
        {
          TabPage loTabModulos = (TabPage)_FindControl("tpModulos");
          // Without an add-on tab control, an empty "tpModulos" page is removed, unless
          // communications may still add to it.
          if (loTabModulos != null && loTabModulos.Controls.Count < 1)
          {
            ewtcPaginas.TabPages.Remove(loTabModulos);
          }
        }
        return;
      }
      bloquearControlesTabControl(loTabControlAddons, tlReadOnlyPaginas);
    }

    /// <summary>
    /// Bloquea los controles de todas las páginas del tabcontrol
    /// </summary>
    /// <param name="toTabControl"></param>
    /// <param name="llReadOnlyPaginas"></param>
    protected void bloquearControlesTabControl(ewtabcontrol toTabControl, bool llReadOnlyPaginas)
    {
      if (toTabControl == null)
      {
        return;
      }
      foreach (TabPage loPagina in toTabControl.TabPages)
      {
        bloquearControlesPagina(loPagina, llReadOnlyPaginas);
      }
    }

    /// <summary>
    /// Bloquea los controles de la página
    /// </summary>
    /// <param name="toTabPage"></param>
    /// <param name="llReadOnlyPaginas"></param>
    protected void bloquearControlesPagina(TabPage toTabPage, bool llReadOnlyPaginas)
    {
      if (toTabPage.Controls.Count > 0)
      {
        Control[] laControles = toTabPage.Controls.Find("usercontrol" + toTabPage.Name, true);
        if (laControles != null && laControles.Length != 0)
        {
          Control loControl = laControles[0];
          if (loControl is ITabMante)
          {
            ((ITabMante)loControl)._BloquearControles(llReadOnlyPaginas);
          }
        }
        else if (toTabPage.Controls.Count > 0 && toTabPage.Controls[0] is ITabMante)
        {
          ((ITabMante)toTabPage.Controls[0])._BloquearControles(llReadOnlyPaginas);
        }
      }
    }

    /// <summary>
    /// Crea el control de usuario de la página con el mantenimiento actual
    /// </summary>
    /// <param name="toTabPage"></param>
    /// <param name="toTypeUserControlPagina"></param>
    /// <param name="tlDockFill"></param>
    /// <returns></returns>
    protected ITabMante crearPagina(TabPage toTabPage, Type toTypeUserControlPagina, bool tlDockFill = false)
    {
      return crearPagina(toTabPage, toTypeUserControlPagina, _ewMante, tlDockFill);
    }

    /// <summary>
    /// Crea el control de usuario de la página con el mantenimiento indicado
    /// </summary>
    /// <param name="toTabPage"></param>
    /// <param name="toTypeUserControlPagina"></param>
    /// <param name="toMante"></param>
    /// <param name="tlDockFill"></param>
    /// <returns></returns>
    protected ITabMante crearPagina(TabPage toTabPage, Type toTypeUserControlPagina, ewMante toMante, bool tlDockFill = false)
    {
      ITabMante loPagina = null;
      // A page that already has controls is not built again, and null is returned.
      if (toTabPage.Controls.Count > 0)
      {
        return null;
      }
      // The page type needs a constructor taking (ewMante, FormMante).
      Control loControl = (Control)Activator.CreateInstance(toTypeUserControlPagina, new object[] { toMante, this });
      loControl.Name = "usercontrol" + toTabPage.Name;
      toTabPage.Controls.Add(loControl);
      if (tlDockFill)
      {
        loControl.Dock = DockStyle.Fill;
      }
      loPagina = (ITabMante)loControl;
      ITabMante loExistente;
      // The first control registered for a page name is kept in the dictionary.
      if (!_dicPaginasCargaDinamica.TryGetValue(toTabPage.Name, out loExistente))
      {
        _dicPaginasCargaDinamica.Add(toTabPage.Name, loPagina);
      }
      ((ITabMante)loControl)._BloquearControles(_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo);
      if (_PageCreated != null)
      {
        _PageCreated(toTabPage, loControl);
      }
      return loPagina;
    }

    /// <summary>
    /// Selecciona una página y, si tiene, una subpágina
    /// </summary>
    /// <param name="tcTabSeleccionado"></param>
    /// <param name="tcPage"></param>
    protected void seleccionarPagina(string tcTabSeleccionado, string tcPage)
    {
      if (!string.IsNullOrWhiteSpace(tcTabSeleccionado))
      {
        // The search covers the whole form, so the name must belong to a page of ewtcPaginas for
        // the selection to take effect.
        TabPage loTabPage = this.Controls.Find(tcTabSeleccionado, true).FirstOrDefault() as TabPage;
        if (loTabPage != null)
        {
          ewtcPaginas.SelectedTab = loTabPage;
        }
        else
        {
          return;
        }
        ewtabcontrol loTabControl = loTabPage.Controls.OfType<ewtabcontrol>().FirstOrDefault();
        if (loTabControl != null)
        {
          TabPage loSubPagina = loTabControl.Controls.Find(tcPage, true).FirstOrDefault() as TabPage;
          if (loSubPagina != null)
          {
            loTabControl.SelectedTab = loSubPagina;
          }
        }
      }
    }

    /// <summary>
    /// Pone el foco en el código
    /// </summary>
    protected virtual void Form_Set_Focus_al_Codigo()
    {
      ewtextboxCodigo.Focus();
      ewtextboxCodigo.Select(0, 0);
    }

    /// <summary>
    /// Pone el foco en el nombre
    /// </summary>
    protected virtual void Form_Set_Focus_al_Nombre()
    {
      ewtextboxNombre.Focus();
    }

    /// <summary>
    /// Muestra el listado para localizar un registro
    /// </summary>
    protected virtual void _Buscar()
    {
      EventArgs loArgs = new EventArgs();
      // A new record left without a name is deleted silently before browsing, so it does not
      // persist.
      if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && string.IsNullOrWhiteSpace(_ewMante._Nombre))
      {
        Eliminar(false);
      }
      _btBrowser.Show();
      _btBrowser._Tactil = _TipoFormulario == _TiposFormulario.Tactil;
      _btBrowser._Codigo = "";
      _btBrowser.btBrowser_Click(this, loArgs);
      string lcCodigo = _btBrowser._Codigo;
      // Only a different, non-blank selection reloads. Going through waiting for a code makes
      // setting _Codigo load that record, and the read-only flag is re-evaluated from scratch.
      if (!string.IsNullOrWhiteSpace(lcCodigo) && _ewMante._Codigo != lcCodigo)
      {
        _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
        _ewMante._Codigo = lcCodigo;
        _AddonSoloLectura = false;
        _EstadoReadOnlyMante();
      }
    }

    public virtual void Nuevo()
    {
      _Nuevo();
    }

    /// <summary>
    /// Prepara el mantenimiento para un nuevo código
    /// </summary>
    protected virtual void _Nuevo()
    {
      bool llOk = true;
      // && binds tighter than ||. So editing always saves first, while entering new saves only
      // when a code has been typed.
      if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && !string.IsNullOrWhiteSpace(_ewMante._Codigo))
      {
        // If that save fails, the form stays in its current state and the code is not cleared.
        llOk = _Guardar();
      }
      if (llOk)
      {
        _ewMante._Codigo = "";
        _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
        _oErrorProvider.Clear();
        Validations = null;
        _Estado = string.Empty;
        // After clearing, the read-only state is recomputed for the empty record.
        _EstadoReadOnlyMante();
      }
    }

    public virtual void Editar()
    {
      _Editar();
    }

    /// <summary>
    /// Pasa el registro a edición si no está en uso
    /// </summary>
    protected virtual void _Editar()
    {
      // Only our lock state is checked here. A record locked elsewhere shows the stamp and a
      // message instead.
      if (!_loEnUso._EnUso)
      {
        // Setting the state first triggers the state-change handler, which locks the record before
        // the load.
        _ewMante._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
        LoadAndBinding();
        RefreshSelloEnUso(false);
        // Multi-key screens ask the data layer whether the record exists. Single-key screens treat
        // a non-empty bound code as existing. That decides between editing and entering new.
        bool llExiste = _ewMante._Multiclave ? _ewMante._Existe_Registro() : !valorCodigoManteVacio();
        _ewMante._Estado = llExiste ? ewMante._EstadosMantenimiento.EditandoRegistro : ewMante._EstadosMantenimiento.EntrandoNuevo;
        return;
      }
      RefreshSelloEnUso(true);
      _MessageBox("El mantenimiento está en uso y no se puede editar.", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private bool valorCodigoManteVacio()
    {
      return string.IsNullOrWhiteSpace(this.__Valor_Binding(_ewMante.GetType(), "_Codigo"));
    }

    private void LoadAndBinding()
    {
      _ewMante._Load();
      _Binding();
    }

    private void RefrescarEnUso()
    {
      _loEnUso._Clave = "";
      if (!string.IsNullOrWhiteSpace(_Pantalla) && !string.IsNullOrWhiteSpace(_ewMante._Codigo))
      {
        // The lock key is "pantalla|codigo". With no screen or no code it is empty.
        _loEnUso._Clave = _Pantalla + "|" + _ewMante._Codigo;
      }
      _loEnUso._RefreshSello();
    }

    private void RefreshSelloEnUso(bool tlVisible)
    {
      // The stamp is refreshed only when its visibility differs from the requested one.
      if (ewSelloEnUso1.Visible != tlVisible)
      {
        ewSelloEnUso1._Refresh();
      }
    }

    /// <summary>
    /// Guarda el registro
    /// </summary>
    /// <returns></returns>
    protected virtual bool _Guardar()
    {
      bool llOk = true;
      // Our own edit lock is released before saving, so the in-use check below only reflects other
      // users.
      if (_loEnUso._Editando)
      {
        _loEnUso._Desbloquear(true, "");
      }
      // When the record is locked elsewhere, nothing is written and the form is refreshed. llOk
      // becomes false, so the form stays in its current state.
      if (!_EnUso)
      {
        llOk = _ewMante._Save();
      }
      else
      {
        _Refresh();
        llOk = false;
      }
      if (llOk)
      {
        _ewMante._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;
        _oErrorProvider.Clear();
        Validations = null;
        _Estado = string.Empty;
        // The restart notice appears after every successful save while _ReiniciarAceptar is set.
        if (_ReiniciarAceptar)
        {
          _MessageBox("Los cambios realizados en el mantenimiento no se tendrán en cuenta hasta que no se reinicie la aplicación", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      if (llOk)
      {
        // Moving focus to the label commits pending edits, such as the name box's Validated
        // handler, away from the editable fields.
        ewlabelCodigo.Select();
      }
      return llOk;
    }

    public virtual void Cancelar()
    {
      _Cancelar();
    }

    /// <summary>
    /// Descarta los cambios del registro
    /// </summary>
    protected virtual void _Cancelar()
    {
      // _Cancel runs before the state is checked, so the branches below see the state from before
      // the cancel.
      _ewMante._Cancel();
      if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      {
        // A cancelled new record gives back its consumed number and is deleted. Only a successful
        // delete resets to waiting for a code. Otherwise the state is left as is.
        _ewMante._Resta_Numero();
        if (_ewMante._Delete())
        {
          _ewMante._Codigo = "";
          _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
          _oErrorProvider.Clear();
          Validations = null;
          _Estado = string.Empty;
          ewtextboxCodigo.Focus();
        }
        return;
      }
      if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
      {
        LoadAndBinding();
        if (_loEnUso._Editando)
        {
          // The lock is released only after the record has been reloaded from storage.
          _loEnUso._Desbloquear(true, "");
        }
        _ewMante._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;
      }
      ewlabelCodigo.Select();
      _oErrorProvider.Clear();
      Validations = null;
      _Estado = string.Empty;
    }

    /// <summary>
    /// Comprueba si se puede borrar y pide confirmación
    /// </summary>
    /// <returns></returns>
    protected virtual bool _Eliminar_Before()
    {
      string lcMensaje = "";
      bool llOk = false;
      // The default (unset) access level is treated the same as read-only.
      if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura || _NivelAcceso == default(_TiposAccesosPantalla) || _ewMante._Validar_Solo_Lectura())
      {
        lcMensaje = "El mantenimiento está en modo solo lectura y no se puede borrar.";
      }
      else if (_loEnUso._EnUso)
      {
        lcMensaje = "El mantenimiento está en uso y no se puede borrar.";
      }
      if (!string.IsNullOrEmpty(lcMensaje))
      {
        _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else
      {
        // The delete question defaults to No.
        llOk = _MessageBox(_Pregunta_Borrar, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes;
      }
      return llOk;
    }

    /// <summary>
    /// Elimina el registro
    /// </summary>
    /// <param name="tlAskBeforeDelete"></param>
    /// <returns></returns>
    public virtual bool Eliminar(bool tlAskBeforeDelete = true)
    {
      bool llOk = true;
      // Callers may skip the checks and the question, as _Buscar does for a blank new record.
      if (tlAskBeforeDelete && !_Eliminar_Before())
      {
        return false;
      }
      // _InicializarFormMante runs before _Delete.
      _ewMante._InicializarFormMante();
      llOk = _ewMante._Delete();
      if (llOk)
      {
        _ewMante._Codigo = "";
        _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
      }
      // The errors and the status are cleared whether or not the delete succeeded. The error
      // message comes from _Eliminar_After.
      _Eliminar_After(llOk);
      _oErrorProvider.Clear();
      Validations = null;
      _Estado = string.Empty;
      return llOk;
    }

    protected virtual bool _Eliminar()
    {
      return Eliminar(true);
    }

    /// <summary>
    /// Muestra el error si no se ha podido borrar el registro
    /// </summary>
    /// <param name="tlBorradoRegistro"></param>
    protected virtual void _Eliminar_After(bool tlBorradoRegistro)
    {
      if (!tlBorradoRegistro)
      {
        string lcMensaje = _Error_Delete + Environment.NewLine + Environment.NewLine + _ewMante._Error_Message;
        _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    protected virtual void _Imprimir()
    {
    }

    /// <summary>
    /// Muestra el menú de opciones de procesos
    /// </summary>
    protected virtual void _MenuOpcProc()
    {
      if (_MenuContext_OpcProc.Items.Count > 0)
      {
        // The menu opens at the cursor and only when it has items.
        _MenuContext_OpcProc.Show(Cursor.Position.X, Cursor.Position.Y);
      }
    }

    public virtual void Grafica()
    {
      _Grafica();
    }

    /// <summary>
    /// Muestra la gráfica del mantenimiento o el menú para escoger ventas o compras
    /// </summary>
    protected virtual void _Grafica()
    {
      // When a purchase graph exists outside the wl_torbetro mode, a menu chooses sales or purchases.
      // Otherwise the sales graph is shown directly.
      if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && !string.IsNullOrWhiteSpace(_ewMante._Graf_Com))
      {
        ewcontextmenustrip loMenuGrafica = new ewcontextmenustrip();
        if (_Sage50)
        {
          loMenuGrafica.Font = new Font("Segoe UI", 9.5F);
        }
        loMenuGrafica.Items.Clear();
        loMenuGrafica.Items.Add("Ventas");
        loMenuGrafica.Items[0].Name = "Ventas";
        loMenuGrafica.Items["Ventas"].Click += _Grafica_Ventas;
        loMenuGrafica.Items.Add("Compras");
        loMenuGrafica.Items[1].Name = "Compras";
        loMenuGrafica.Items["Compras"].Click += _Grafica_Compras;
        loMenuGrafica.Show(Cursor.Position.X, Cursor.Position.Y);
        return;
      }
      _ewMante._Show_Grafica("");
    }

    protected virtual void _Grafica_Ventas(object sender, EventArgs e)
    {
      _ewMante._Show_Grafica("");
    }

    protected virtual void _Grafica_Compras(object sender, EventArgs e)
    {
      _ewMante._Show_Grafica(_ewMante._Graf_Com);
    }

    private void CrearTabComunicados()
    {
      if (TieneComunicados())
      {
        _AgregarTabAddonVirtual("tabComunicados", "Comunicados", typeof(CallaBex.S50.Comunicados.Visual.UserControls.PaginaEntidadComunicados), true);
      }
    }

    /// <summary>
    /// Indica si el mantenimiento tiene comunicados
    /// </summary>
    /// <returns></returns>
    protected bool TieneComunicados()
    {
      if (!(_ewMante is IManteEntidadComunicados))
      {
        return false;
      }
      if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_COMUNICADOS")))
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Busca el tabcontrol de addons del formulario
    /// </summary>
    /// <returns></returns>
    protected ewtabcontrol BuscarTabControlAddons()
    {
      // Two names are accepted for the add-on tab control.
      ewtabcontrol loTabControlAddons = (ewtabcontrol)_FindControl("ewtcModulos");
      if (loTabControlAddons == null)
      {
        loTabControlAddons = (ewtabcontrol)_FindControl("ewTabModulos");
      }
      return loTabControlAddons;
    }

    /// <summary>
    /// Crea si hace falta el tabcontrol de addons y ajusta el tamaño mínimo del formulario
    /// </summary>
    /// <param name="toTabControlAddons"></param>
    /// <param name="tnHeightUserControl"></param>
    /// <param name="tnWidthUserControl"></param>
    private void PrepararTabControlAddons(ref ewtabcontrol toTabControlAddons, int tnHeightUserControl, int tnWidthUserControl)
    {
      if (toTabControlAddons == null)
      {
        toTabControlAddons = BuscarTabControlAddons();
      }
      if (toTabControlAddons == null)
      {
        // The add-on tab control is created on demand, inside "tpModulos", and that page is
        // created first when missing.
        toTabControlAddons = new ewtabcontrol();
        toTabControlAddons._NavegacionTeclasEspeciales = false;
        toTabControlAddons.Dock = DockStyle.Fill;
        toTabControlAddons.Font = new Font("Segoe UI", 9.5F);
        toTabControlAddons.Location = new Point(0, 0);
        toTabControlAddons.Name = "ewtcModulos";
        toTabControlAddons.SelectedIndex = 0;
        toTabControlAddons.Size = new Size(629, 178);
        toTabControlAddons.TabIndex = 0;
        TabPage loTabModulos = (TabPage)_FindControl("tpModulos");
        if (loTabModulos == null)
        {
          loTabModulos = new TabPage();
          loTabModulos.BackColor = SystemColors.Control;
          loTabModulos.Location = new Point(4, 25);
          loTabModulos.Name = "tpModulos";
          loTabModulos.Size = new Size(629, 178);
          loTabModulos.TabIndex = 6;
          loTabModulos.Text = "Add-ons";
          ewtcPaginas.Controls.Add(loTabModulos);
          ewtcPaginas.Size = new Size(922, 564);
          // Child index 0 places the new page first in the Controls order.
          ewtcPaginas.Controls.SetChildIndex(loTabModulos, 0);
        }
        loTabModulos.Controls.Add(toTabControlAddons);
        // A blank first page gets the text "General" so it receives a page button.
        if (string.IsNullOrWhiteSpace(ewtcPaginas.TabPages[0].Text))
        {
          ewtcPaginas.TabPages[0].Text = "General";
        }
      }
      int lnAlto = 0;
      int lnAncho = 0;
      Panel loPanelCabecera = (Panel)_FindControl("panelCabecera");
      if (loPanelCabecera != null)
      {
        lnAlto += loPanelCabecera.Height;
      }
      ewpanel loPanelCodigoNombre = (ewpanel)_FindControl("ewpanelCodigoNombre");
      if (loPanelCodigoNombre != null)
      {
        lnAlto += loPanelCodigoNombre.Height;
      }
      ewpanel loPanelBotonesPaginas = (ewpanel)_FindControl("ewpanelBotonesPaginas");
      if (loPanelBotonesPaginas != null)
      {
        lnAlto += loPanelBotonesPaginas.Height;
      }
      ewstatusstrip loStatusStrip = (ewstatusstrip)_FindControl("_oStatusStrip");
      if (loStatusStrip != null)
      {
        lnAlto += loStatusStrip.Height;
      }
      lnAlto += tnHeightUserControl;
      lnAncho = tnWidthUserControl;
      // The minimum height adds up the fixed panels, the page control and a 40 pixel margin. For
      // example 33 + 120 + 50 + 22 + 178 + 40 = 443.
      lnAlto += 40;
      this.MinimumSize = new Size(this.Width, lnAlto);
      lnAncho += 10;
      if (lnAncho > this.Width)
      {
        // MinimumSize.Width was just set to the form width, so a control 10 pixels wider than the
        // form raises the minimum width.
        if (this.MinimumSize.Width != 0)
        {
          this.MinimumSize = new Size(lnAncho, this.Height);
        }
      }
      // Default page icons are added only for keys not already present, so images set by derived
      // forms win.
      if (!_ImagenesOpciones.ContainsKey("tpGeneral"))
      {
        _ImagenesOpciones.Add("tpGeneral", Resources.general);
      }
      if (!_ImagenesOpciones.ContainsKey("tpModulos"))
      {
        _ImagenesOpciones.Add("tpModulos", Resources.add_ons);
      }
      if (!_ImagenesOpciones.ContainsKey("tpCondiPago"))
      {
        _ImagenesOpciones.Add("tpCondiPago", Resources.payment_conditions);
      }
      if (!_ImagenesOpciones.ContainsKey("tpDescuentos"))
      {
        _ImagenesOpciones.Add("tpDescuentos", Resources.discount);
      }
      if (!_ImagenesOpciones.ContainsKey("tpEntregasACuenta"))
      {
        _ImagenesOpciones.Add("tpEntregasACuenta", Resources.delivery);
      }
      if (!_ImagenesOpciones.ContainsKey("tpCamposAdicionales"))
      {
        _ImagenesOpciones.Add("tpCamposAdicionales", Resources.insert_line);
      }
    }
    #endregion Operaciones

    #region Funciones
    /// <summary>
    /// Función pública sobrecargada del cerrado de ventana
    /// </summary>
    /// <param name="e"></param>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // Validate pushes the focused control's value into the binding before the state is
      // inspected.
      Validate();
      Trace.WriteLine("OnFormClosing");

      // Closing while editing or entering new forces a choice. Without full access the changes are
      // discarded without asking.
      if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
      {
        FormBase lcFormBase = this;
        if (lcFormBase._NivelAcceso != _TiposAccesosPantalla.Completo)
        {
          lcFormBase._MessageBox("Acceso de sólo lectura, imposible guardar cambios.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
          _Cancelar();
          base.OnFormClosing(e);
          return;
        }
        string mensaje = "Para salir del mantenimiento es necesario guardar o descartar los cambios.";
        mensaje = mensaje + Environment.NewLine + Environment.NewLine + "¿Que desea hacer con los cambios pendientes?";
        DialogResult loResultado = _MessageBox(mensaje, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK,
          crearDiccionarioLiteralesBotonesYesNoCancel(), crearDiccionarioImagenesBotonesYesNoCancel());
        if (loResultado == DialogResult.Yes)
        {
          // A failed save cancels the close so the changes are not lost.
          if (_Guardar())
          {
            base.OnFormClosing(e);
          }
          else
          {
            e.Cancel = true;
          }
        }
        else
        {
          if (loResultado == DialogResult.No)
          {
            _Cancelar();
            base.OnFormClosing(e);
          }
          else
          {
            // Cancel, or closing the dialog, keeps the form open.
            e.Cancel = true;
          }
        }
      }
      else
      {
        base.OnFormClosing(e);
      }
    }

    private static Dictionary<eBotonesMessagebox, string> crearDiccionarioLiteralesBotonesYesNoCancel()
    {
      return new Dictionary<eBotonesMessagebox, string>
      {
        { eBotonesMessagebox.Yes, "Guardar" },
        { eBotonesMessagebox.No, "Descartar" },
        { eBotonesMessagebox.Cancel, "Cancelar" }
      };
    }

    private static Dictionary<eBotonesMessagebox, Image> crearDiccionarioImagenesBotonesYesNoCancel()
    {
      return new Dictionary<eBotonesMessagebox, Image>
      {
        { eBotonesMessagebox.Yes, Resources.mant_accept_16 },
        { eBotonesMessagebox.No, Resources.mant_undo_16 }
      };
    }

    /// <summary>
    /// Función protegida modificada - disposing
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Outside the executable, for example in the designer, nothing is detached.
      if (EW_GLOBAL._EsEjecutable)
      {
        if (disposing && components != null)
        {
          components.Dispose();
          // The handlers attached in _CreateNavigationMante are removed, so the entity does not
          // keep the form alive.
          if (_ewMante != null)
          {
            _ewMante._Mantenimiento_Estado_Change -= _ewMante__Mantenimiento_Estado_Change;
            _ewMante.Navegacion._ValorActual_Change_After -= Navegacion__ValorActual_Change_After;
          }
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Valida el formulario al pulsar una opción del menú
    /// </summary>
    private void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      Validate();
    }

    /// <summary>
    /// Elimina del código los caracteres no permitidos
    /// </summary>
    private void ewtextboxCodigo_TextChanged(object sender, EventArgs e)
    {
      var lcCodigo = ewtextboxCodigo.Text;
      var lnCursor = ewtextboxCodigo.SelectionStart;
      // These characters are stripped as the user types, so they never reach the bound code.
      lcCodigo = lcCodigo.Replace("'", "");
      lcCodigo = lcCodigo.Replace("\"", "");
      lcCodigo = lcCodigo.Replace("[", "");
      lcCodigo = lcCodigo.Replace("]", "");
      lcCodigo = lcCodigo.Replace("%", "");
      lcCodigo = lcCodigo.Replace("_", "");
      if (ewtextboxCodigo.Text != lcCodigo)
      {
        ewtextboxCodigo.Text = lcCodigo;
        // Exactly one character is assumed removed, so the caret steps back by one. "AB'C" with
        // the caret at 3 becomes "ABC" with the caret at 2. A caret outside the new text goes to
        // the end.
        if (lnCursor > 0 && lnCursor <= ewtextboxCodigo.Text.Length)
        {
          ewtextboxCodigo.SelectionStart = lnCursor - 1;
        }
        else
        {
          ewtextboxCodigo.SelectionStart = ewtextboxCodigo.Text.Length;
        }
        // A new ToolTip is created on every rejected keystroke and shown for 2000 ms.
        var toolTip = new ToolTip();
        toolTip.Show("El campo código no pueden contener ninguno de los siguientes caracteres:" + Environment.NewLine + "' \" [ ] % _", ewtextboxCodigo, 2000);
      }
    }
    #endregion Funciones

    #region ewComponentes
    /// <summary>
    /// Función interna de iniciado de los componentes
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panelCabecera = new Panel();
      this.ewSelloEnUso1 = new objetos.UserControls.ewSelloEnUso();
      this.ewtablelayoutpanelBotonera = new brinoria.objetos.ewtablelayoutpanel();
      this.btToolStripMantenimientos = new brinoria.botones.UserControls.btToolStripMantenimientos();
      this.menuStrip = new brinoria.objetos.ewmenustrip();
      this.mantenimientoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbIrA = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbPrimero = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbAnterior = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbSiguiente = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbUltimo = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbBuscar = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbNuevo = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbEliminar = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbLista = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbImprimir = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbSalir = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbEdicion = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbEditar = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbGuardar = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbCancelar = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorAccesos = new System.Windows.Forms.ToolStripSeparator();
      this.tsbAccesos = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbFavoritos = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbTactil = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbProcesos = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbGrafica = new System.Windows.Forms.ToolStripMenuItem();

      this._oToolStripContainer = new ewToolStripContainer();
      this._oStatusStrip = new ewstatusstrip();
      this._oStatusLabel = new ToolStripStatusLabel();
      this._oProgressBar = new ToolStripProgressBar();
      this._oOperationLabel = new ToolStripStatusLabel();

      this.ewtablelayoutpanelMante = new brinoria.objetos.ewtablelayoutpanel();
      this.ewpanelSepBotonera = new brinoria.objetos.ewpanel();
      this.ewpanelCodigoNombre = new brinoria.objetos.ewpanel();
      this.ewtcCodigoNombre = new brinoria.objetos.ewtabcontrol();
      this.tabPageCodigoNombre = new System.Windows.Forms.TabPage();
      this.ewLinea1 = new brinoria.objetos.ewLine();
      this.ewPanelTituloLineaDetalles = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewtextboxCodigo = new brinoria.objetos.ewtextbox();
      this.ewtextboxNombre = new brinoria.objetos.ewtextbox();
      this.ewlabelCodigo = new brinoria.objetos.ewlabel();
      this.ewlabelNombre = new brinoria.objetos.ewlabel();
      this.tabPageAdicional = new System.Windows.Forms.TabPage();
      this.ewpanelBotonesPaginas = new brinoria.objetos.ewpanel();
      this.ewtablelayoutpanelPaginas = new brinoria.objetos.ewtablelayoutpanelPages();
      this.ewPanelPaginas = new brinoria.objetos.ewpanel();
      this.ewtcPaginas = new brinoria.objetos.ewtabcontrol();
      this.tpGeneral = new System.Windows.Forms.TabPage();



      this._MenuContext_OpcProc = new brinoria.objetos.ewcontextmenustrip(components);
      this.miniToolStrip = new brinoria.botones.UserControls.btToolStripMantenimientos();
      ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
      this.panelCabecera.SuspendLayout();
      this.ewtablelayoutpanelBotonera.SuspendLayout();
      this.menuStrip.SuspendLayout();
      this._oToolStripContainer.BottomToolStripPanel.SuspendLayout();
      this._oToolStripContainer.ContentPanel.SuspendLayout();
      this._oToolStripContainer.SuspendLayout();
      this._oStatusStrip.SuspendLayout();
      this.ewtablelayoutpanelMante.SuspendLayout();
      this.ewpanelCodigoNombre.SuspendLayout();
      this.ewtcCodigoNombre.SuspendLayout();
      this.tabPageCodigoNombre.SuspendLayout();
      this.ewPanelTituloLineaDetalles.SuspendLayout();
      this.ewpanelBotonesPaginas.SuspendLayout();
      this.ewPanelPaginas.SuspendLayout();
      this.ewtcPaginas.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelCabecera
      // 
      this.panelCabecera.Controls.Add(this.ewSelloEnUso1);
      this.panelCabecera.Controls.Add(this.ewtablelayoutpanelBotonera);
      this.panelCabecera.Controls.Add(this.menuStrip);
      this.panelCabecera.Dock = DockStyle.Top;
      this.panelCabecera.Location = new Point(0, 0);
      this.panelCabecera.Margin = new Padding(0);
      this.panelCabecera.Name = "panelCabecera";
      this.panelCabecera.Size = new Size(637, 33);
      this.panelCabecera.TabIndex = 0;
      // 
      // ewSelloEnUso1
      // 
      this.ewSelloEnUso1._Documento = null;
      this.ewSelloEnUso1._Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.ewSelloEnUso1._Imagen = null;
      this.ewSelloEnUso1._MarcoSelloTextoMostrar = false;
      this.ewSelloEnUso1._Modo_Diseño = false;
      this.ewSelloEnUso1._SelloColorFondo = Color.Red;
            this.ewSelloEnUso1._TextoColor = Color.White;
            this.ewSelloEnUso1._TextoSello = "En uso";
      this.ewSelloEnUso1._TipoSello = objetos.UserControls.ewSello.enumTipoSellos.Texto;
      this.ewSelloEnUso1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ewSelloEnUso1.BackColor = Color.Transparent;
      this.ewSelloEnUso1.Font = new Font("Arial", 9.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ewSelloEnUso1.GlassColor = Color.Transparent;
      this.ewSelloEnUso1.Location = new Point(568, 6);
      this.ewSelloEnUso1.Name = "ewSelloEnUso1";
      this.ewSelloEnUso1.Opacity = 100;
      this.ewSelloEnUso1.Size = new Size(64, 23);
      this.ewSelloEnUso1.TabIndex = 7;
      this.ewSelloEnUso1.TranspKey = Color.White;
      this.ewSelloEnUso1.Visible = false;
      // 
      // ewtablelayoutpanelBotonera
      // 
      this.ewtablelayoutpanelBotonera.BackColor = Color.WhiteSmoke;
      this.ewtablelayoutpanelBotonera.ColumnCount = 1;
      this.ewtablelayoutpanelBotonera.ColumnStyles.Add(new ColumnStyle());
      this.ewtablelayoutpanelBotonera.Controls.Add(this.btToolStripMantenimientos, 0, 0);
      this.ewtablelayoutpanelBotonera.Dock = DockStyle.Top;
      this.ewtablelayoutpanelBotonera.Font = new Font("Segoe UI", 9.5F);
      this.ewtablelayoutpanelBotonera.Location = new Point(0, 0);
      this.ewtablelayoutpanelBotonera.Margin = new Padding(0);
      this.ewtablelayoutpanelBotonera.Name = "ewtablelayoutpanelBotonera";
      this.ewtablelayoutpanelBotonera.RowCount = 1;
      this.ewtablelayoutpanelBotonera.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.ewtablelayoutpanelBotonera.Size = new Size(637, 34);
      this.ewtablelayoutpanelBotonera.TabIndex = 4;
      // 
      // btToolStripMantenimientos
      // 
      this.btToolStripMantenimientos._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
      this.btToolStripMantenimientos._MostrarGrafica = false;
      this.btToolStripMantenimientos._MostrarOpciones = false;
      this.btToolStripMantenimientos.Font = new Font("Segoe UI", 9.5F);
      this.btToolStripMantenimientos.GripStyle = ToolStripGripStyle.Hidden;
      this.btToolStripMantenimientos.LayoutStyle = ToolStripLayoutStyle.Flow;
      this.btToolStripMantenimientos.Location = new Point(0, 0);
      this.btToolStripMantenimientos.MinimumSize = new Size(0, 34);
      this.btToolStripMantenimientos.Name = "btToolStripMantenimientos";
      this.btToolStripMantenimientos.Size = new Size(637, 34);
      this.btToolStripMantenimientos.TabIndex = 0;
      this.btToolStripMantenimientos._btToolStripMantenimientos_Buscar += new btToolStripMantenimientos._btToolStripMantenimientos_Buscar_Handler(this.BtToolStripMantenimientos1__btToolStripMantenimientos_Buscar);
      this.btToolStripMantenimientos._btToolStripMantenimientos_Nuevo += new btToolStripMantenimientos._btToolStripMantenimientos_Nuevo_Handler(this.BtToolStripMantenimientos1__btToolStripMantenimientos_Nuevo);
      this.btToolStripMantenimientos._btToolStripMantenimientos_Editar += new btToolStripMantenimientos._btToolStripMantenimientos_Editar_Handler(this.BtToolStripMantenimientos1__btToolStripMantenimientos_Editar);
      this.btToolStripMantenimientos._btToolStripMantenimientos_Guardar += new btToolStripMantenimientos._btToolStripMantenimientos_Guardar_Handler(this.BtToolStripMantenimientos1__btToolStripMantenimientos_Guardar);
      this.btToolStripMantenimientos._btToolStripMantenimientos_Cancelar += new btToolStripMantenimientos._btToolStripMantenimientos_Cancelar_Handler(this.BtToolStripMantenimientos1__btToolStripMantenimientos_Cancelar);
      this.btToolStripMantenimientos._btToolStripMantenimientos_Eliminar += new btToolStripMantenimientos._btToolStripMantenimientos_Eliminar_Handler(this.BtToolStripMantenimientos1__btToolStripMantenimientos_Eliminar);
      this.btToolStripMantenimientos._btToolStripMantenimientos_Imprimir += new btToolStripMantenimientos._btToolStripMantenimientos_Imprimir_Handler(this.BtToolStripMantenimientos1__btToolStripMantenimientos_Imprimir);
      this.btToolStripMantenimientos._btToolStripMantenimientos_Grafica += new btToolStripMantenimientos._btToolStripMantenimientos_Grafica_Handler(this.BtToolStripMantenimientos1__btToolStripMantenimientos_Grafica);
      this.btToolStripMantenimientos._btToolStripMantenimientos_OpcProc += new btToolStripMantenimientos._btToolStripMantenimientos_OpcProc_Handler(this.BtToolStripMantenimientos1__btToolStripMantenimientos_OpcProc);
      // 
      // menuStrip
      // 
      this.menuStrip.AutoSize = false;
      this.menuStrip.BackColor = Color.FromArgb(250, 250, 250);
      this.menuStrip.Dock = DockStyle.None;
      this.menuStrip.Font = new Font("Segoe UI", 9.5F);
      this.menuStrip.GripMargin = new Padding(2);
      this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.mantenimientoMenuItem,
            this.tsbEdicion,
            this.tsbProcesos});
      this.menuStrip.Location = new Point(0, -1000);
      this.menuStrip.Name = "menuStrip";
      this.menuStrip.Size = new Size(637, 24);
      this.menuStrip.TabIndex = 0;
      this.menuStrip.Text = "menuStrip1";
      this.menuStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.menuStrip_ItemClicked);
      // 
      // mantenimientoMenuItem
      // 
      this.mantenimientoMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsbIrA,
            this.toolStripSeparator1,
            this.tsbBuscar,
            this.toolStripSeparator8,
            this.tsbNuevo,
            this.tsbEliminar,
            this.toolStripSeparator2,
            this.tsbLista,
      this.toolStripSeparator3,
            this.tsbImprimir,
            this.toolStripSeparator4,
            this.tsbSalir});
      this.mantenimientoMenuItem.Name = "mantenimientoMenuItem";
      this.mantenimientoMenuItem.Size = new Size(107, 20);
      this.mantenimientoMenuItem.Text = "&Mantenimiento";
      // 
      // tsbIrA
      // 
      this.tsbIrA.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsbPrimero,
            this.tsbAnterior,
            this.tsbSiguiente,
            this.tsbUltimo});
      this.tsbIrA.Name = "tsbIrA";
      this.tsbIrA.Size = new Size(173, 22);
      this.tsbIrA.Text = "Ir a";
      // 
      // tsbPrimero
      // 
      this.tsbPrimero.Name = "tsbPrimero";
      this.tsbPrimero.ShortcutKeys = ((Keys)((Keys.F7 | Keys.Shift)));
      this.tsbPrimero.Size = new Size(272, 22);
      this.tsbPrimero.Text = "Primero    Mayús.+F7";
      this.tsbPrimero.Click += new System.EventHandler(this.tsbPrimero_Click);
      // 
      // tsbAnterior
      // 
      this.tsbAnterior.Name = "tsbAnterior";
      this.tsbAnterior.ShortcutKeys = Keys.F7;
      this.tsbAnterior.Size = new Size(272, 22);
      this.tsbAnterior.Text = "Anterior                F7";
      this.tsbAnterior.Click += new System.EventHandler(this.tsbAnterior_Click);
      // 
      // tsbSiguiente
      // 
      this.tsbSiguiente.Name = "tsbSiguiente";
      this.tsbSiguiente.ShortcutKeys = Keys.F8;
      this.tsbSiguiente.Size = new Size(272, 22);
      this.tsbSiguiente.Text = "Siguiente              F8";
      this.tsbSiguiente.Click += new System.EventHandler(this.tsbSiguiente_Click);
      // 
      // tsbUltimo
      // 
      this.tsbUltimo.Name = "tsbUltimo";
      this.tsbUltimo.ShortcutKeys = ((Keys)((Keys.F8 | Keys.Shift)));
      this.tsbUltimo.Size = new Size(272, 22);
      this.tsbUltimo.Text = "Último     Mayús.+F8";
      this.tsbUltimo.Click += new System.EventHandler(this.tsbUltimo_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new Size(170, 6);
      // 
      // tsbBuscar
      // 
      this.tsbBuscar.Name = "tsbBuscar";
      this.tsbBuscar.ShortcutKeys = ((Keys)((Keys.U | Keys.Control)));

      this.tsbBuscar.Size = new Size(173, 22);
      this.tsbBuscar.Text = "Localizar";
      this.tsbBuscar.Click += new System.EventHandler(this.tsbBuscar_Click);
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name = "toolStripSeparator8";
      this.toolStripSeparator8.Size = new Size(170, 6);
      // 
      // tsbNuevo
      // 
      this.tsbNuevo.Name = "tsbNuevo";
      this.tsbNuevo.ShortcutKeys = ((Keys)((Keys.N | Keys.Control)));

      this.tsbNuevo.Size = new Size(173, 22);
      this.tsbNuevo.Text = "Nuevo";
      this.tsbNuevo.Click += new EventHandler(this.nuevoMenuItem_Click);
      // 
      // tsbEliminar
      // 
      this.tsbEliminar.Name = "tsbEliminar";
      this.tsbEliminar.ShortcutKeys = ((Keys)((Keys.S | Keys.Control)));

      this.tsbEliminar.Size = new Size(173, 22);
      this.tsbEliminar.Text = "Eliminar";
      this.tsbEliminar.Click += new EventHandler(this.tsbBorrar_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new Size(170, 6);
      // 
      // tsbLista
      // 
      this.tsbLista.Name = "tsbLista";
      this.tsbLista.ShortcutKeys = ((Keys)((Keys.L | Keys.Control)));
      this.tsbLista.Size = new Size(173, 22);
      this.tsbLista.Text = "Lista";
      this.tsbLista.Click += new System.EventHandler(this.tsbLista_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new Size(170, 6);
      // 
      // tsbImprimir
      // 
      this.tsbImprimir.Name = "tsbImprimir";
      this.tsbImprimir.ShortcutKeys = ((Keys)((Keys.P | Keys.Control)));

      this.tsbImprimir.Size = new Size(173, 22);
      this.tsbImprimir.Text = "Informes";
      this.tsbImprimir.Click += new EventHandler(this.tsbImprimir_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new Size(170, 6);
      // 
      // tsbSalir
      // 
      this.tsbSalir.Name = "tsbSalir";
      this.tsbSalir.Size = new Size(173, 22);
      this.tsbSalir.Text = "Salir";
      this.tsbSalir.Click += new System.EventHandler(this.tsbSalir_Click);
      // 
      // tsbEdicion
      // 
      this.tsbEdicion.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsbEditar,
            this.tsbGuardar,
            this.tsbCancelar,
            this.toolStripSeparatorAccesos,
            this.tsbAccesos,
            this.toolStripSeparator6,
            this.tsbFavoritos,
            this.toolStripSeparator7,
            this.tsbTactil});
      this.tsbEdicion.Name = "tsbEdicion";
      this.tsbEdicion.Size = new Size(66, 20);
      this.tsbEdicion.Text = " Edición";
      // 
      // tsbEditar
      // 
      this.tsbEditar.Name = "tsbEditar";
      this.tsbEditar.Size = new Size(272, 22);
      this.tsbEditar.Text = "&Editar";
      this.tsbEditar.Click += new System.EventHandler(this.tsbEditar_Click);
      // 
      // tsbGuardar
      // 
      this.tsbGuardar.Name = "tsbGuardar";
      this.tsbGuardar.Size = new Size(272, 22);
      this.tsbGuardar.Text = "Aceptar cambios";
      this.tsbGuardar.Click += new System.EventHandler(this.tsbGuardar_Click);
      // 
      // tsbCancelar
      // 
      this.tsbCancelar.Name = "tsbCancelar";
      this.tsbCancelar.Size = new Size(272, 22);
      this.tsbCancelar.Text = "Deshacer";
      this.tsbCancelar.Click += new System.EventHandler(this.tsbCancelar_Click);
      // 
      // toolStripSeparatorAccesos
      // 
      this.toolStripSeparatorAccesos.Name = "toolStripSeparatorAccesos";
      this.toolStripSeparatorAccesos.Size = new Size(269, 6);
      // 
      // tsbAccesos
      // 
      this.tsbAccesos.Name = "tsbAccesos";
      this.tsbAccesos.Size = new Size(272, 22);
      this.tsbAccesos.Text = "Gestión de accesos de la pantalla";
      this.tsbAccesos.Click += new System.EventHandler(this.tsbAccesos_Click);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new Size(269, 6);
      // 
      // tsbFavoritos
      // 
      this.tsbFavoritos.Name = "tsbFavoritos";
      this.tsbFavoritos.Size = new Size(272, 22);
      this.tsbFavoritos.Text = "Añadir a menú favoritos";
      this.tsbFavoritos.Click += new System.EventHandler(this.tsbFavoritos_Click);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      this.toolStripSeparator7.Size = new Size(269, 6);
      // 
      // tsbTactil
      // 
      this.tsbTactil.Name = "tsbTactil";
      this.tsbTactil.Size = new Size(272, 22);
      this.tsbTactil.Text = "Visualizar en modo táctil";
      this.tsbTactil.Click += new System.EventHandler(this.tsbTactil_Click);
      // 
      // tsbProcesos
      // 
      this.tsbProcesos.Name = "tsbProcesos";
      this.tsbProcesos.Size = new Size(73, 20);
      this.tsbProcesos.Text = "&Procesos";
      // 
      // tsbGrafica
      // 
      this.tsbGrafica.Name = "tsbGrafica";
      this.tsbGrafica.Size = new Size(170, 22);
      this.tsbGrafica.Text = "Grafica";
      this.tsbGrafica.Click += new System.EventHandler(this.tsbGrafica_Click);


      // 
      // _oToolStripContainer
      // 
      // 
      // _oToolStripContainer.BottomToolStripPanel
      // 
      this._oToolStripContainer.BottomToolStripPanel.Controls.Add(this._oStatusStrip);
      // 
      // _oToolStripContainer.ContentPanel
      // 
      this._oToolStripContainer.ContentPanel.Controls.Add(this.ewtablelayoutpanelMante);
      this._oToolStripContainer.ContentPanel.Margin = new Padding(0);
      this._oToolStripContainer.ContentPanel.Size = new Size(637, 379);
      this._oToolStripContainer.Dock = DockStyle.Fill;
      this._oToolStripContainer.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._oToolStripContainer.LeftToolStripPanelVisible = false;
      this._oToolStripContainer.Location = new Point(0, 33);
      this._oToolStripContainer.Margin = new Padding(0);
      this._oToolStripContainer.Name = "_oToolStripContainer";
      this._oToolStripContainer.RightToolStripPanelVisible = false;
      this._oToolStripContainer.Size = new Size(637, 401);
      this._oToolStripContainer.TabIndex = 0;
      this._oToolStripContainer.Text = "_oToolStripContainer";
      this._oToolStripContainer.TopToolStripPanelVisible = false;
      // 
      // _oStatusStrip
      // 
      this._oStatusStrip.BackColor = Color.FromArgb(240, 240, 240);
      this._oStatusStrip.Dock = DockStyle.None;
      this._oStatusStrip.Font = new Font("Segoe UI", 9.5F);
      this._oStatusStrip.ForeColor = SystemColors.ControlText;
      this._oStatusStrip.Items.AddRange(new ToolStripItem[] {
            this._oStatusLabel,
            this._oProgressBar,
            this._oOperationLabel});
      this._oStatusStrip.Location = new Point(0, 0);
      this._oStatusStrip.Name = "_oStatusStrip";
      this._oStatusStrip.Size = new Size(637, 22);
      this._oStatusStrip.SizingGrip = false;
      this._oStatusStrip.TabIndex = 0;
      // 
      // _oStatusLabel
      // 
      this._oStatusLabel.Name = "_oStatusLabel";
      this._oStatusLabel.Size = new Size(32, 17);
      this._oStatusLabel.Text = "      ";
      this._oStatusLabel.ToolTipText = "Estado del mantenimiento";
      // 
      // _oProgressBar
      // 
      this._oProgressBar.Name = "_oProgressBar";
      this._oProgressBar.Size = new Size(100, 16);
      this._oProgressBar.ToolTipText = "Progreso de la operación";
      this._oProgressBar.Visible = false;
      // 
      // _oOperationLabel
      // 
      this._oOperationLabel.Name = "_oOperationLabel";
      this._oOperationLabel.Size = new Size(24, 17);
      this._oOperationLabel.Text = "    ";
      this._oOperationLabel.Visible = false;
      // 
      // ewtablelayoutpanelMante
      // 
      this.ewtablelayoutpanelMante.ColumnCount = 1;
      this.ewtablelayoutpanelMante.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.ewtablelayoutpanelMante.Controls.Add(this.ewpanelSepBotonera, 0, 0);
      this.ewtablelayoutpanelMante.Controls.Add(this.ewpanelCodigoNombre, 0, 1);
      this.ewtablelayoutpanelMante.Controls.Add(this.ewpanelBotonesPaginas, 0, 2);
      this.ewtablelayoutpanelMante.Controls.Add(this.ewPanelPaginas, 0, 3);
      this.ewtablelayoutpanelMante.Dock = DockStyle.Fill;
      this.ewtablelayoutpanelMante.Font = new Font("Segoe UI", 9.5F);
      this.ewtablelayoutpanelMante.Location = new Point(0, 0);
      this.ewtablelayoutpanelMante.Margin = new Padding(0);
      this.ewtablelayoutpanelMante.Name = "ewtablelayoutpanelMante";
      this.ewtablelayoutpanelMante.RowCount = 3;
      this.ewtablelayoutpanelMante.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
      // 1 Solo Códogo y NOmbre
      this.ewtablelayoutpanelMante.RowStyles.Add(new RowStyle(SizeType.Absolute, 120F));
      // Paquete de botones de opciones
      this.ewtablelayoutpanelMante.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
      // Cuerpo del mantenimiento
      this.ewtablelayoutpanelMante.RowStyles.Add(new RowStyle());
      this.ewtablelayoutpanelMante.Size = new Size(637, 379);
      this.ewtablelayoutpanelMante.TabIndex = 0;
      // 
      // ewpanelSepBotonera
      // 
      this.ewpanelSepBotonera.Dock = DockStyle.Fill;
      this.ewpanelSepBotonera.Font = new Font("Segoe UI", 9.5F);
      this.ewpanelSepBotonera.Location = new Point(0, 0);
      this.ewpanelSepBotonera.Margin = new Padding(0);
      this.ewpanelSepBotonera.Name = "ewpanelSepBotonera";
      this.ewpanelSepBotonera.Size = new Size(637, 2);
      this.ewpanelSepBotonera.TabIndex = 0;
      // 
      // ewpanelCodigoNombre
      // 
      this.ewtablelayoutpanelMante.SetColumnSpan(this.ewpanelCodigoNombre, 2);
      this.ewpanelCodigoNombre.Controls.Add(this.ewtcCodigoNombre);
      this.ewpanelCodigoNombre.Dock = DockStyle.Fill;
      this.ewpanelCodigoNombre.Font = new Font("Segoe UI", 9.5F);
      this.ewpanelCodigoNombre.Location = new Point(0, 2);
      this.ewpanelCodigoNombre.Margin = new Padding(0);
      this.ewpanelCodigoNombre.Name = "ewpanelCodigoNombre";
      this.ewpanelCodigoNombre.Size = new Size(637, 120);
      this.ewpanelCodigoNombre.TabIndex = 0;
      // 
      // ewtcCodigoNombre
      // 
      this.ewtcCodigoNombre._NavegacionTeclasEspeciales = false;
      // 
      // ewtcCodigoNombre._PropiedadesDeEstilos
      // 
      this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
      this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
      this.ewtcCodigoNombre.Appearance = TabAppearance.FlatButtons;
      this.ewtcCodigoNombre.Controls.Add(this.tabPageCodigoNombre);
      this.ewtcCodigoNombre.Controls.Add(this.tabPageAdicional);
      this.ewtcCodigoNombre.Dock = DockStyle.Fill;
      this.ewtcCodigoNombre.Font = new Font("Segoe UI", 9.5F);
      this.ewtcCodigoNombre.Location = new Point(0, 0);
      this.ewtcCodigoNombre.Margin = new Padding(0);
      this.ewtcCodigoNombre.Name = "ewtcCodigoNombre";
      this.ewtcCodigoNombre.SelectedIndex = 0;
      this.ewtcCodigoNombre.Size = new Size(637, 120);
      this.ewtcCodigoNombre.TabIndex = 3;
      // 
      // tabPageCodigoNombre
      // 
      this.tabPageCodigoNombre.BackColor = SystemColors.Control;
      this.tabPageCodigoNombre.Controls.Add(this.ewLinea1);
      this.tabPageCodigoNombre.Controls.Add(this.ewPanelTituloLineaDetalles);
      this.tabPageCodigoNombre.Controls.Add(this.ewtextboxCodigo);
      this.tabPageCodigoNombre.Controls.Add(this.ewtextboxNombre);
      this.tabPageCodigoNombre.Controls.Add(this.ewlabelCodigo);
      this.tabPageCodigoNombre.Controls.Add(this.ewlabelNombre);
      this.tabPageCodigoNombre.Location = new Point(4, 28);
      this.tabPageCodigoNombre.Name = "tabPageCodigoNombre";
      this.tabPageCodigoNombre.Padding = new Padding(3);
      this.tabPageCodigoNombre.Size = new Size(629, 88);
      this.tabPageCodigoNombre.TabIndex = 0;
      this.tabPageCodigoNombre.Text = "General";
      // 
      // ewLinea1
      // 
      this.ewLinea1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.ewLinea1.BackColor = Color.FromArgb(212, 212, 212);
      this.ewLinea1.Location = new Point(0, 68);
      this.ewLinea1.Margin = new Padding(0);
      this.ewLinea1.Name = "ewLinea1";
      this.ewLinea1.Size = new Size(637, 1);
      this.ewLinea1.TabIndex = 6;
      this.ewLinea1.Visible = false;
      // 
      // ewPanelTituloLineaDetalles
      // 
      // 
      // ewPanelTituloLineaDetalles._Panel
      // 
      this.ewPanelTituloLineaDetalles._Panel.AllowDrop = true;
      this.ewPanelTituloLineaDetalles._Panel.Dock = DockStyle.Fill;
      this.ewPanelTituloLineaDetalles._Panel.Font = new Font("Segoe UI", 9.5F);
      this.ewPanelTituloLineaDetalles._Panel.Location = new Point(0, 0);
      this.ewPanelTituloLineaDetalles._Panel.Margin = new Padding(4);
      this.ewPanelTituloLineaDetalles._Panel.Name = "_Panel";
      this.ewPanelTituloLineaDetalles._Panel.Size = new Size(623, 17);
      this.ewPanelTituloLineaDetalles._Panel.TabIndex = 1;
      this.ewPanelTituloLineaDetalles._Titulo = "Detalles";
      this.ewPanelTituloLineaDetalles.AllowDrop = true;
      this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.ewPanelTituloLineaDetalles.BackColor = SystemColors.Control;
      this.ewPanelTituloLineaDetalles.Font = new Font("Segoe UI", 9.75F);
      this.ewPanelTituloLineaDetalles.Location = new Point(3, 66);
      this.ewPanelTituloLineaDetalles.Margin = new Padding(0);
      this.ewPanelTituloLineaDetalles.Name = "ewPanelTituloLineaDetalles";
      this.ewPanelTituloLineaDetalles.Size = new Size(623, 17);
      this.ewPanelTituloLineaDetalles.TabIndex = 5;
      this.ewPanelTituloLineaDetalles.TabStop = false;
      // 
      // ewtextboxCodigo
      // 
      this.ewtextboxCodigo._CanChangeStyle = false;
      this.ewtextboxCodigo._DescripcionError = "";
      this.ewtextboxCodigo._DescripcionOpcional = null;
      this.ewtextboxCodigo._EditMode = false;
      this.ewtextboxCodigo._ErrorValidation = false;
      this.ewtextboxCodigo._EsOpcionalConfigUser = false;
      this.ewtextboxCodigo._NoMostrarTecladoTactil = false;
      this.ewtextboxCodigo._PasswordChar = '\0';
      this.ewtextboxCodigo._PermitirConfigUser = true;
      // 
      // ewtextboxCodigo._PropiedadesDeEstilos
      // 
      this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
      this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
      this.ewtextboxCodigo._SoloNumeros = false;
      this.ewtextboxCodigo._Tactil_Teclat_Numeric = false;
      this.ewtextboxCodigo._Tooltip = "";
      this.ewtextboxCodigo._UsuarioPermiteConfigUser = false;
      this.ewtextboxCodigo.Font = new Font("Segoe UI", 9.5F);
      this.ewtextboxCodigo.Location = new Point(99, 10);
      this.ewtextboxCodigo.Name = "ewtextboxCodigo";
      this.ewtextboxCodigo.Size = new Size(47, 24);
      this.ewtextboxCodigo.TabIndex = 1;
      this.ewtextboxCodigo.TextChanged += new EventHandler(this.ewtextboxCodigo_TextChanged);
      this.ewtextboxCodigo.KeyPress += new KeyPressEventHandler(this.ewtextboxCodigo_KeyPress);
      this.ewtextboxCodigo.Leave += new EventHandler(this.ewtextboxCodigo_Leave);
      // 
      // ewtextboxNombre
      // 
      this.ewtextboxNombre._CanChangeStyle = false;
      this.ewtextboxNombre._DescripcionError = "";
      this.ewtextboxNombre._DescripcionOpcional = null;
      this.ewtextboxNombre._EditMode = false;
      this.ewtextboxNombre._ErrorValidation = false;
      this.ewtextboxNombre._EsOpcionalConfigUser = false;
      this.ewtextboxNombre._NoMostrarTecladoTactil = false;
      this.ewtextboxNombre._PasswordChar = '\0';
      this.ewtextboxNombre._PermitirConfigUser = true;
      // 
      // ewtextboxNombre._PropiedadesDeEstilos
      // 
      this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
      this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
      this.ewtextboxNombre._SoloNumeros = false;
      this.ewtextboxNombre._Tactil_Teclat_Numeric = false;
      this.ewtextboxNombre._Tooltip = "";
      this.ewtextboxNombre._UsuarioPermiteConfigUser = false;
      this.ewtextboxNombre.Font = new Font("Segoe UI", 9.5F);
      this.ewtextboxNombre.Location = new Point(99, 39);
      this.ewtextboxNombre.Name = "ewtextboxNombre";
      this.ewtextboxNombre.ReadOnly = true;
      this.ewtextboxNombre.Size = new Size(338, 24);
      this.ewtextboxNombre.TabIndex = 2;
      this.ewtextboxNombre.Validated += new EventHandler(this.ewtextboxNombre_Validated);
      // 
      // ewlabelCodigo
      // 
      if (!this.DesignMode)
      {
        this.ewlabelCodigo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      }
      this.ewlabelCodigo.AutoSize = true;
      this.ewlabelCodigo.Font = new Font("Segoe UI", 9.5F);
      this.ewlabelCodigo.Location = new Point(37, 13);
      this.ewlabelCodigo.Name = "ewlabelCodigo";
      this.ewlabelCodigo.Size = new Size(54, 17);
      this.ewlabelCodigo.TabIndex = 0;
      this.ewlabelCodigo.Text = "Código:";
      // 
      // ewlabelNombre
      // 
      if (!this.DesignMode)
      {
        this.ewlabelNombre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      }
      this.ewlabelNombre.AutoSize = true;
      this.ewlabelNombre.Font = new Font("Segoe UI", 9.5F);
      this.ewlabelNombre.Location = new Point(37, 42);
      this.ewlabelNombre.Name = "ewlabelNombre";
      this.ewlabelNombre.Size = new Size(60, 17);
      this.ewlabelNombre.TabIndex = 0;
      this.ewlabelNombre.Text = "Nombre:";
      // 
      // tabPageAdicional
      // 
      this.tabPageAdicional.BackColor = SystemColors.Control;
      this.tabPageAdicional.Location = new Point(4, 28);
      this.tabPageAdicional.Name = "tabPageAdicional";
      this.tabPageAdicional.Padding = new Padding(3);
      this.tabPageAdicional.Size = new Size(629, 88);
      this.tabPageAdicional.TabIndex = 1;
      this.tabPageAdicional.Text = " Adicional";
      // 
      // ewpanelBotonesPaginas
      // 
      this.ewpanelBotonesPaginas.Controls.Add(this.ewtablelayoutpanelPaginas);
      this.ewpanelBotonesPaginas.Dock = DockStyle.Fill;
      this.ewpanelBotonesPaginas.Font = new Font("Segoe UI", 9.5F);
      this.ewpanelBotonesPaginas.Location = new Point(0, 122);
      this.ewpanelBotonesPaginas.Margin = new Padding(0);
      this.ewpanelBotonesPaginas.Name = "ewpanelBotonesPaginas";
      this.ewpanelBotonesPaginas.Size = new Size(637, 50);
      this.ewpanelBotonesPaginas.TabIndex = 0;
      // 
      // ewtablelayoutpanelPaginas
      // 
      this.ewtablelayoutpanelPaginas.ColumnCount = 1;
      this.ewtablelayoutpanelPaginas.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 737F));
      this.ewtablelayoutpanelPaginas.Dock = DockStyle.Fill;
      this.ewtablelayoutpanelPaginas.Font = new Font("Segoe UI", 9.5F);
      this.ewtablelayoutpanelPaginas.Location = new Point(0, 0);
      this.ewtablelayoutpanelPaginas.Margin = new Padding(0);
      this.ewtablelayoutpanelPaginas.Name = "ewtablelayoutpanelPaginas";
      this.ewtablelayoutpanelPaginas.RowCount = 1;
      this.ewtablelayoutpanelPaginas.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.ewtablelayoutpanelPaginas.Size = new Size(637, 50);
      this.ewtablelayoutpanelPaginas.TabIndex = 0;
      // 
      // ewPanelPaginas
      // 
      this.ewtablelayoutpanelMante.SetColumnSpan(this.ewPanelPaginas, 2);
      this.ewPanelPaginas.Controls.Add(this.ewtcPaginas);
      this.ewPanelPaginas.Dock = DockStyle.Fill;
      this.ewPanelPaginas.Font = new Font("Segoe UI", 9.5F);
      this.ewPanelPaginas.Location = new Point(0, 172);
      this.ewPanelPaginas.Margin = new Padding(0);
      this.ewPanelPaginas.Name = "ewPanelPaginas";
      this.ewPanelPaginas.Size = new System.Drawing.Size(637, 207);
      this.ewPanelPaginas.TabIndex = 1;
      // 
      // ewtcPaginas
      // 
      this.ewtcPaginas._NavegacionTeclasEspeciales = false;
      // 
      // ewtcPaginas._PropiedadesDeEstilos
      // 
      this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
      this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
      this.ewtcPaginas.Appearance = TabAppearance.FlatButtons;
      this.ewtcPaginas.Controls.Add(this.tpGeneral);
      this.ewtcPaginas.Dock = DockStyle.Fill;
      this.ewtcPaginas.Font = new Font("Segoe UI", 9.5F);
      this.ewtcPaginas.Location = new Point(0, 0);
      this.ewtcPaginas.Margin = new Padding(0);
      this.ewtcPaginas.Name = "ewtcPaginas";
      this.ewtcPaginas.SelectedIndex = 0;
      this.ewtcPaginas.Size = new Size(637, 207);
      this.ewtcPaginas.TabIndex = 0;
      this.ewtcPaginas.TabStop = false;
      // 
      // tpGeneral
      // 
      this.tpGeneral.BackColor = System.Drawing.SystemColors.Control;
      this.tpGeneral.Location = new System.Drawing.Point(4, 28);
      this.tpGeneral.Name = "tpGeneral";
      this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
      this.tpGeneral.Size = new System.Drawing.Size(629, 175);
      this.tpGeneral.TabIndex = 0;
      this.tpGeneral.Click += new System.EventHandler(this.tpGeneral_Click);
      // 
      // _MenuContext_OpcProc
      // 
      this._MenuContext_OpcProc.Font = new Font("Segoe UI", 9.5F);
      this._MenuContext_OpcProc.Name = "ewcontextmenustripOpcProc";
      this._MenuContext_OpcProc.Size = new System.Drawing.Size(61, 4);
      // 
      // miniToolStrip
      // 
      this.miniToolStrip._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
      this.miniToolStrip._MostrarGrafica = false;
      this.miniToolStrip._MostrarOpciones = false;
      this.miniToolStrip.AutoSize = false;
      this.miniToolStrip.CanOverflow = false;
      this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
      this.miniToolStrip.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.miniToolStrip.Location = new System.Drawing.Point(165, 3);
      this.miniToolStrip.Name = "miniToolStrip";
      this.miniToolStrip.Size = new System.Drawing.Size(168, 25);
      this.miniToolStrip.TabIndex = 0;
      // 
      // FormMante
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(637, 434);
      this.Controls.Add(this._oToolStripContainer);
      this.Controls.Add(this.panelCabecera);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MainMenuStrip = this.menuStrip;
      this.MaximizeBox = false;
      this.Name = "FormMante";
      this.ShowIcon = false;
      this.Text = "Mantenimiento";
      this.Load += new System.EventHandler(this.FormMante_Load);
      this.Shown += new System.EventHandler(this.FormMante_Shown);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMante_KeyDown);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMante_KeyPress);
      ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
      this.panelCabecera.ResumeLayout(false);
      this.ewtablelayoutpanelBotonera.ResumeLayout(false);
      this.ewtablelayoutpanelBotonera.PerformLayout();
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this._oToolStripContainer.BottomToolStripPanel.ResumeLayout(false);
      this._oToolStripContainer.BottomToolStripPanel.PerformLayout();
      this._oToolStripContainer.ContentPanel.ResumeLayout(false);
      this._oToolStripContainer.ResumeLayout(false);
      this._oToolStripContainer.PerformLayout();
      this._oStatusStrip.ResumeLayout(false);
      this._oStatusStrip.PerformLayout();
      this.ewtablelayoutpanelMante.ResumeLayout(false);
      this.ewpanelCodigoNombre.ResumeLayout(false);
      this.ewtcCodigoNombre.ResumeLayout(false);
      this.tabPageCodigoNombre.ResumeLayout(false);
      this.tabPageCodigoNombre.PerformLayout();
      this.ewPanelTituloLineaDetalles.ResumeLayout(false);
      this.ewpanelBotonesPaginas.ResumeLayout(false);
      this.ewPanelPaginas.ResumeLayout(false);
      this.ewtcPaginas.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Función modificada del Form_Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FormMante_Load(object sender, EventArgs e)
    {
      if (EW_GLOBAL._EsEjecutable)
      {
        _TrianguloPantallaActivo = false;

        VisibilidadMenuContext_Opciones();

        // Buscamos el primer registro si el código está vacío
        if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
        {
          _ewMante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
          if (_ewMante._AutoLoadFirst)
          {
            // _bIsBinding records whether the move to the first record returned something, so
            // OnLoad can skip a duplicate _Binding.
            _bIsBinding = btNavegacion._Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Primero) != null;
          }
        }
        // Locks and menus are applied once for the starting state, because no change event fires
        // if the state did not change.
        _ewMante__Mantenimiento_Estado_Change(_ewMante._Estado);

        if (EW_GLOBAL._EsEjecutable)
        {
          _oewMante._Obtener_Propiedades_Grafica();

          btToolStripMantenimientos._MostrarGrafica = _oewMante._PosicionIconoGrafica == ewMante._PosicionesIconoGrafica.ToolbarSuperior || _oewMante._PosicionIconoGrafica == ewMante._PosicionesIconoGrafica.PanelLateralIzquierdo;
        }
        else
        {
          btToolStripMantenimientos._MostrarGrafica = false;
        }
        // Page buttons and layout trimming run only when wl_designmode is false. A missing
        // variable defaults to design mode.
        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
        {
          PrepararBarraSuperiorBotonesOpciones();
          prepararMantenimiento();
          if (!_PresentarGestionAccesos())
          {
            tsbAccesos.Visible = false;
            toolStripSeparatorAccesos.Visible = false;
          }
        }
        // This runs after the layout, so the edit and delete permissions reflect read-only mode.
        _PrepararEstadoOpcionesMenu(menuStrip);
      }
    }

    /// <summary>
    /// Función privada de eventos que se acciona cuando abandonamos el textbox
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ewtextboxNombre_Validated(object sender, EventArgs e)
    {
      // A non-empty name clears only that box's error mark.
      if (!string.IsNullOrEmpty(ewtextboxNombre.Text))
      {
        _oErrorProvider.SetError(ewtextboxNombre, "");
      }
    }

    /// <summary>
    /// function calcula ancho de Página de Botones
    /// </summary>
    /// <param name="toewButton"></param>
    /// <returns></returns>
    private int AnchoBotonPagina(ewradiobutton toewButton)
    {
      // The button width is 32 for an image, plus the text width and 15 when there is text. A 60
      // pixel label with an icon gives 107.
      var anchoBoton = 0;
      if (toewButton.Image != null)
      {
        anchoBoton += 32;
      }
      if (!string.IsNullOrWhiteSpace(toewButton.Text))
      {
        anchoBoton += TextRenderer.MeasureText(toewButton.Text.Trim(), toewButton.Font).Width;
        anchoBoton += 15;
      }
      return anchoBoton;
    }


    /// <summary>
    /// function cambia la altura de fila del panel de botones
    /// </summary>
    /// <param name="tnIncremento"></param>
    private void IncrementarAltoPanelClaves(int tnIncremento)
    {
      var incremento = tnIncremento;
      // The key row gets 100 pixels plus the increment, so 20 gives 120. The name box grows by the
      // same increment.
      ewtablelayoutpanelMante.RowStyles[1].Height = tnIncremento + 100;
      ewtextboxNombre.Size = new Size(ewtextboxNombre.Size.Width, ewtextboxNombre.Size.Height + incremento);
    }

    /// <summary>
    /// function quita la cabecera de los tabs
    /// </summary>
    private void OcultarHeadersTabControls()
    {
      if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
      {
        ocultarHeadersTabControl(ewtcCodigoNombre, NativeTabControl1);
        // The header row is fixed at 90 pixels once the tab headers are hidden.
        ewtablelayoutpanelMante.RowStyles[1].Height = 90; ;
        ocultarHeadersTabControl(ewtcPaginas, NativeTabControl2);
      }
    }

    /// <summary>
    /// Función que ocultar la cabecera del Tab si estamos en Windows
    /// </summary>
    /// <param name="toewTabControl"></param>
    /// <param name="toNativeTabControl"></param>
    private void ocultarHeadersTabControl(ewtabcontrol toewTabControl, NativeTabControl toNativeTabControl)
    {
      // A (0,1) item size collapses the tab headers. The native subclass is attached to the
      // control's handle.
      toewTabControl.ItemSize = new Size(0, 1);
      toNativeTabControl = new NativeTabControl();
      toNativeTabControl.AssignHandle(toewTabControl.Handle);
    }

    /// <summary>
    /// function recalcula el ancho del maintenimiento base, si es que el panel de ccodigo y nombre ocupan más
    /// ancho que el propuesto.
    /// </summary>
    private void CambiarAnchoMantenimientoBase()
    {
      var anchoRequerido = Width;
      var anchoSello = TextRenderer.MeasureText(ewSelloEnUso1._TextoSello, Font).Width;
      // The toolbar needs its preferred width plus 40 plus the "En uso" stamp width.
      var anchoBotonera = btToolStripMantenimientos.PreferredSize.Width + 40 + anchoSello;
      anchoRequerido = Math.Max(ewtextboxNombre.Left + ewtextboxNombre.Size.Width + 40, anchoBotonera);
      anchoRequerido = Math.Max(ewtextboxCodigo.Left + ewtextboxCodigo.Size.Width + 40, anchoRequerido);
      // The exact FormMante type takes the computed width. Derived forms are only widened, never
      // narrowed.
      if (this.GetType().Name == "FormMante")
      {
        if (anchoRequerido != this.Width)
        {
          Width = anchoRequerido;
        }
      }
      else
      {
        if (anchoRequerido > Width)
        {
          Width = anchoRequerido;
        }
      }
    }

    private void prepararMantenimiento()
    {
      if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
      {

        ewpanelSepBotonera.BackColor = Color.FromArgb(212, 212, 212);
        ewtablelayoutpanelMante.RowStyles[0].Height = 1;
        // The Procesos menu is hidden when it has no items.
        if(tsbProcesos.DropDown.Items.Count == 0)
        {
          tsbProcesos.Visible = false;
        }

        // si la página adicional tiene controles, la seleccionamos
        var tabpage = ewtcCodigoNombre.TabPages[1];
        if (tabpage.Controls.Count > 0)
        {
          ewtcCodigoNombre.SelectTab(tabpage);
        }

        if (_ewMante._Nombre_Multiline)
        {
          this.ewtextboxNombre.Multiline = true;
          ewtextboxNombre.ScrollBars = ScrollBars.Both;
          // A multiline name box adds 200 pixels, so the key row becomes 300.
          IncrementarAltoPanelClaves(200);
        }
      }
    }

    /// <summary>
    /// Prepara la barra de botones de las páginas
    /// </summary>
    private void PrepararBarraSuperiorBotonesOpciones()
    {
      bool tieneNombrePagina = false;
      bool existenCotrolesSobreTabpage = false;
      // Page button positions continue after any buttons already placed.
      int indiceLayout = ewtablelayoutpanelPaginas.Controls.Count;
      string tcTextTabPage = string.Empty;
      string tcNameTabPage = string.Empty;
      TabPage toTabpage = ewtcPaginas.TabPages[0];

      tieneNombrePagina = !string.IsNullOrWhiteSpace(toTabpage.Text.Trim());
      existenCotrolesSobreTabpage = toTabpage.Controls.Count > 0;

      // With no page title and no controls, the pages area, the button row and the details title
      // are removed. The form shrinks by their heights.
      if (!tieneNombrePagina && !existenCotrolesSobreTabpage)
      {
        if (!DesignMode)
        {
          int heightWithoutTName = 0;
          ewtablelayoutpanelMante.RowStyles[3].SizeType = SizeType.Absolute;
          ewtablelayoutpanelMante.RowStyles[3].Height = 0;

          // vamos a restarle el ultimo (Nombre) si este no es multilinea
          if (!_ewMante._Nombre_Multiline)
          {
            // This is the body row height: the table height minus rows 0 to 2. With 379, 1, 90 and
            // 50 it is 238.
            heightWithoutTName += (int)(ewtablelayoutpanelMante.Height - ewtablelayoutpanelMante.RowStyles[0].Height - ewtablelayoutpanelMante.RowStyles[1].Height - ewtablelayoutpanelMante.RowStyles[2].Height);
          }
          ewPanelTituloLineaDetalles.Visible = false;
          ewtablelayoutpanelMante.RowStyles[1].Height = ewtablelayoutpanelMante.RowStyles[1].Height - 20;
          heightWithoutTName += 20;
          heightWithoutTName += (int)ewtablelayoutpanelMante.RowStyles[2].Height;
          this.Height -= heightWithoutTName;
          ewtablelayoutpanelMante.RowStyles[2].Height = 0;

          if (ewpanelBotonesPaginas != null)
          {
            ewpanelBotonesPaginas.BackColor = Color.Transparent;
          }
          if (ewtablelayoutpanelPaginas != null)
          {
            ewtablelayoutpanelPaginas.BackColor = Color.Transparent;
          }
        }

        ewtcPaginas.Visible = false;
        return;
      }

      // With a single page, only the button row is removed.
      if (ewtcPaginas.TabPages.Count == 1 && !DesignMode)
      {
        this.Height -= (int)ewtablelayoutpanelMante.RowStyles[2].Height;
        ewtablelayoutpanelMante.RowStyles[2].Height = 0;

        if (ewpanelBotonesPaginas != null)
        {
          ewpanelBotonesPaginas.BackColor = Color.Transparent;
        }
        if (ewtablelayoutpanelPaginas != null)
        {
          ewtablelayoutpanelPaginas.BackColor = Color.Transparent;
        }
        if (this._OcultarLineaDetalles == true)
        {
          ewPanelTituloLineaDetalles.Visible = false;
          ewtablelayoutpanelMante.RowStyles[1].Height = ewtablelayoutpanelMante.RowStyles[1].Height - 20;
          this.Height -= 20;
        }

        return;
      }

      if (!DesignMode && ewtcPaginas.Visible && ewtcPaginas.TabCount > 1)
      {
        ewPanelPaginas.BackColor = Color.FromArgb(240, 240, 240);
        foreach (TabPage toTabpageBtnPAgina in ewtcPaginas.TabPages)
        {
          if (toTabpageBtnPAgina.Controls.Count == 1)
          {
            if (toTabpageBtnPAgina.Controls[0].GetType().Name == "ewtabcontrol")
            {
              toTabpageBtnPAgina.BackColor = Color.FromArgb(240, 240, 240);
            }
          }
        }
        ewLinea1.Visible = true;
        ewLinea1.Width = ewtcCodigoNombre.Width;
      }

      // reseteo las propiedades del tablelayout de botones
      ewtablelayoutpanelPaginas.RowCount = 1;
      ewtablelayoutpanelPaginas.RowStyles.Clear();
      ewtablelayoutpanelPaginas.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
      ewtablelayoutpanelPaginas.Font = new Font("Segoe UI", 9.5F);
      ewtablelayoutpanelPaginas.ColumnCount = 1;
      ewtablelayoutpanelPaginas.ColumnStyles.Clear();
      ewtablelayoutpanelPaginas.TabIndex = 0;

      // cuando llegamos hasta aqui siempre habrá Botonera visible maxima o minima
      if (tieneNombrePagina)
      {

        // Once page buttons exist, the details title is hidden and the key row and the form lose
        // 20 pixels.
        ewPanelTituloLineaDetalles.Visible = false;
        ewtablelayoutpanelMante.RowStyles[1].Height = ewtablelayoutpanelMante.RowStyles[1].Height - 20;
        this.Height -= 20;

        foreach (TabPage toTabpageBtnPAgina in ewtcPaginas.TabPages)
        {
          tcTextTabPage = toTabpageBtnPAgina.Text.Trim();
          tcNameTabPage = toTabpageBtnPAgina.Name.Trim();
          // Pages with blank text get no button but keep their position, so each button matches
          // its page index.
          if (!string.IsNullOrEmpty(tcTextTabPage))
          {
            // agrego para cada nombre de página que no sea vacía un botón a la botonera
            ewradiobutton botonPaginas = _AgregarBoton(tcTextTabPage, tcNameTabPage, indiceLayout);


            // The first button starts checked and outside the tab order.
            if (indiceLayout == 0)
            {
              botonPaginas.Checked = true;
              botonPaginas.TabStop = false;
            }
          }
          else
          {
            ewtablelayoutpanelPaginas.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 0F));
            ewtablelayoutpanelPaginas.ColumnCount++;
          }
          indiceLayout++;
        }
      }
    }

    private void loBotoGraficas_Click(object sender, EventArgs e)
    {
        _Grafica();
    }

    /// <summary>
    /// Añade una opción al menú de procesos asociada al botón
    /// </summary>
    /// <param name="toButton"></param>
    /// <param name="tcTituloOpcionMenu"></param>
    /// <param name="tcNameOpcionMenu"></param>
    /// <param name="toEventHandler"></param>
    private void agregarOpcionMenuProceso(ewradiobutton toButton, string tcTituloOpcionMenu = "", string tcNameOpcionMenu = "", EventHandler toEventHandler = null)
    {
      ToolStripMenuItem tsbProcesos = (ToolStripMenuItem)MainMenuStrip.Items["tsbProcesos"];
      if (tsbProcesos != null)
      {
        var lcMenuItem = tsbProcesos.DropDown.Items.Add(tcTituloOpcionMenu);
        lcMenuItem.Name = tcNameOpcionMenu;
        if (toEventHandler != null)
        {
          lcMenuItem.Click += toEventHandler;
        }
        lcMenuItem.Enabled = toButton.Enabled;
        // A duplicate option name throws.
        _dictControlesOpciones.Add(tcNameOpcionMenu, toButton);
      }
    }



    /// <summary>
    /// Ejecuta el clic del botón asociado
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <param name="extraparam"></param>
    private void Click_Boton_Especial(object sender, EventArgs e, object extraparam)
    {
      ewbutton ljbtn = (ewbutton)extraparam;
      if (ljbtn != null)
      {
        ljbtn.PerformClick();
      }
    }

    /// <summary>
    /// function crea el botón con los nuemos de páginas
    /// </summary>
    /// <param name="tcTextTabPage"></param>
    /// <param name="tcNameTabPage"></param>
    /// <param name="tnPagina"></param>
    /// <param name="toBoton"></param>
    /// <param name="tcTituloOpcionMenu"></param>
    /// <param name="tcNameOpcionMenu"></param>
    /// <param name="toEventHandlerOpcionMenu"></param>
    /// <returns></returns>
    protected virtual ewradiobutton _AgregarBoton(string tcTextTabPage, string tcNameTabPage, int tnPagina = 0, ewbutton toBoton = null, string tcTituloOpcionMenu = "", string tcNameOpcionMenu = "", EventHandler toEventHandlerOpcionMenu = null)
    {
      Bitmap toImage = null;
      var lbHayBoton = true;
      if (toBoton == null || toBoton.Image == null)
      {
        _ImagenesOpciones.TryGetValue(tcNameTabPage, out toImage);
      }
      else
      {
        toImage = (Bitmap)toBoton.Image;
      }
      if (toBoton != null)
      {
        lbHayBoton = false;
        // Menu item names come from the item count, so "item0", "item1" and so on. They are unique
        // only while items are not removed.
        var lnItems = _MenuContext_OpcProc.Items.Count;
        var lcItemName = lnItems.ToString().Trim();
        var lcText = "";
        if (!string.IsNullOrWhiteSpace(tcTextTabPage))
        {
          lcText = tcTextTabPage;
        }
        else if (!string.IsNullOrWhiteSpace(toBoton.Text))
        {
          lcText = toBoton.Text;
        }
        _MenuContext_OpcProc.Items.Add(FUNCTIONS._Proper(lcText));
        _MenuContext_OpcProc.Items[_MenuContext_OpcProc.Items.Count - 1].Name = "item" + lcItemName;
        _MenuContext_OpcProc.Items[_MenuContext_OpcProc.Items.Count - 1].Click += (object sender, EventArgs e) => { Click_Boton_Especial(sender, e, toBoton); };
        if (toImage != null)
        {
          // Images are copied at 32x32 for the menu and at 24x24 for page buttons, so the source
          // bitmap is left unchanged.
          toImage = new Bitmap(toImage, new Size(32, 32));
          _MenuContext_OpcProc.Items[_MenuContext_OpcProc.Items.Count - 1].Image = toImage;
        }
        // A passed-in button becomes a context menu entry only, and null is returned.
        return null;
      }
      // colocamos columna con ancho especificado
      ewtablelayoutpanelPaginas.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
      //(boton tipo bloque)
      ewradiobuttonTabMante ewButtonPaginas = new ewradiobuttonTabMante
      {
        Appearance = Appearance.Button,
        FlatStyle = FlatStyle.Flat
      };
      ewButtonPaginas.FlatAppearance.BorderSize = 0;
      ewButtonPaginas.Font = new Font("Segoe UI", 9.5F);
      ewButtonPaginas.Location = new Point(0, 0);
      if (lbHayBoton)
      {
        ewButtonPaginas.Name = "ewButtonPaginas" + tnPagina.ToString();
        ewButtonPaginas.Text = tcTextTabPage;
      }
      else
      {
        if (!string.IsNullOrWhiteSpace(tcTextTabPage))
        {
          ewButtonPaginas.Text = tcTextTabPage;
        }
        else if (!string.IsNullOrWhiteSpace(toBoton.Text))
        {
          ewButtonPaginas.Text = toBoton.Text;
        }
      }
      ewButtonPaginas.Margin = new Padding(2, 4, 2, 4);
      ewButtonPaginas.Dock = DockStyle.Fill;
      ewButtonPaginas.UseVisualStyleBackColor = true;
      if (toBoton == null)
      {
        ewButtonPaginas.Click += ewbuttonTabControlOpciones_Click;
      }
      else
      {
        ewButtonPaginas.Click += (object sender, EventArgs e) => { Click_Boton_Especial(sender, e, toBoton); };
      }

      // electo imagen
      if (toImage != null)
      {
        toImage = new Bitmap(toImage, new Size(24, 24));
        ewButtonPaginas.ImageAlign = ContentAlignment.MiddleLeft;
        ewButtonPaginas.Image = toImage;
      }

      if (ewButtonPaginas.Image != null)
      {
        ewButtonPaginas.TextAlign = ContentAlignment.MiddleRight;
        ewButtonPaginas.Padding = new Padding(8, 0, 0, 0);
      }

      // The column and the button are keyed by tnPagina, which must equal the page index in
      // ewtcPaginas for selection to match.
      ewtablelayoutpanelPaginas.ColumnCount++;
      ewtablelayoutpanelPaginas.Controls.Add(ewButtonPaginas, tnPagina, 0);
      // A duplicate page index throws here.
      _dicBotonesPaneles.Add(tnPagina, ewButtonPaginas);

      ewButtonPaginas.Tag = tnPagina;
      if (!string.IsNullOrWhiteSpace(tcTituloOpcionMenu))
      {
        if (toEventHandlerOpcionMenu != null)
        {
          ewButtonPaginas.Click += toEventHandlerOpcionMenu;
        }
        agregarOpcionMenuProceso(ewButtonPaginas, tcTituloOpcionMenu, tcNameOpcionMenu, toEventHandlerOpcionMenu);
      }
      // The 120 pixel default is then replaced by the measured width.
      ewtablelayoutpanelPaginas.ColumnStyles[tnPagina].Width = AnchoBotonPagina(ewButtonPaginas);
      return ewButtonPaginas;
    }

    /// <summary>
    /// Función que genera los iconos para la botonera
    /// </summary>
    private void AsignarImagenes()
    {
      tsbEliminar.Image = Resources.mant_delete_16;
      tsbBuscar.Image = Resources.search_16;
      tsbEditar.Image = Resources.mant_edit_16;
      tsbGuardar.Image = Resources.mant_accept_16;
      tsbCancelar.Image = Resources.mant_undo_16;
      tsbImprimir.Image = global::brinoria.images.Properties.Resources.doc_print_16;
      tsbLista.Image = Resources.mant_list_16;
      tsbGrafica.Image = Resources.mant_graph_16;

      if (!btNavegacion._AplicarEstilos)
      {

        tsbPrimero.Image = global::brinoria.images.Properties.Resources.Go_First;
        tsbAnterior.Image = global::brinoria.images.Properties.Resources.Go_Back;
        tsbSiguiente.Image = global::brinoria.images.Properties.Resources.Go_Next;
        tsbUltimo.Image = global::brinoria.images.Properties.Resources.Go_Last;
      }


      tsbSalir.Image = global::brinoria.images.Properties.Resources.salir_16x16;
      tsbFavoritos.Image = global::brinoria.images.Properties.Resources.favorite_16;
      tsbAccesos.Image = global::brinoria.images.Properties.Resources.access_16;
    }
    #region Procedimiento_tactil_de_arranque
    private void FormTactil()
    {
    }
    #endregion

    private void ewbuttonTabControlOpciones_Click(object sender, EventArgs e)
    {
      var loButton = (Control)sender;
      // Tag holds the page index set when the button was created.
      var selectedIndexPage = Convert.ToInt32(loButton.Tag);
      // A derived form can veto the change. The button of the current page is then checked again.
      if (_CambiarPaginaBefore(ewtcPaginas.TabPages[selectedIndexPage]))
      {
        ewtcPaginas.SelectTab(selectedIndexPage);
        // quito el foco de selectiviudad al botón de actividad / acceso directo
        loButton.TabStop = false;
        _CambiarPaginaAfter(ewtcPaginas.SelectedTab);
      }
      else
      {
        SeleccionarPaginaActiva();
      }

    }
    #endregion ewComponentes
  }
}
