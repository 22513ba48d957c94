using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Colour set for custom professional-style menu and toolbar rendering. Gradient colours come
    /// in Begin/End pairs, plus Middle for the image margin.
    /// </summary>
    internal interface ICustomProfessionalColors
    {
        Color _ColorMenuItemSelected { get; set; }
        Color _ColorMenuItemPressedGradientBegin { get; set; }
        Color _ColorMenuItemPressedGradientEnd { get; set; }
        Color _ColorMenuItemBorder { get; set; }
        Color _ColorMenuItemSelectedGradientBegin { get; set; }
        Color _ColorMenuItemSelectedGradientEnd { get; set; }
        Color _ColorMenuBorder { get; set; }
        Color _ColorToolStripDropDownBackground { get; set; }
        Color _ColorImageMarginGradientBegin { get; set; }
        Color _ColorImageMarginGradientEnd { get; set; }
        Color _ColorImageMarginGradientMiddle { get; set; }
        Color _ColorButtonSelectedBorder { get; set; }
        Color _ColorButtonSelectedGradientBegin { get; set; }
        Color _ColorButtonSelectedGradientEnd { get; set; }
        Color _ColorButtonPressedGradientBegin { get; set; }
        Color _ColorButtonPressedGradientEnd { get; set; }
        Color _ColorSeparatorDark { get; set; }
        Color _ColorSeparatorLight { get; set; }
    }

    public enum eTipoCalculo
    { Anual, Mensual }

    /// <summary>
    /// Description text is what gets shown to the user, so renaming a member keeps the displayed
    /// label.
    /// </summary>
    public enum eTipoCalculoEjercicio
    { [Description("Fecha de sistema")] FechaSistema, [Description("Todo el ejercicio")] FechaEjercicio }

    public enum eTipoCalculoAmpliado
    {
        [Description("Últimos 365 dias")]
        Ultimos365Dias,
        [Description("Último mes")]
        UltimoMes,
        [Description("Personalizado")]
        Personalizado
    }

    public enum ePosicion
    {
        Arriba,
        Abajo
    }

    /// <summary>
    /// Kind of cell evaluation: search, analysis, editable column or custom.
    /// </summary>
    public enum eTipoEvaluacion
    {
        Ninguna,
        Busqueda,
        Analisis,
        ColumnaEditable,
        Personalizado
    }


    /// <summary>
    /// Desktop controller actions that the controller notifies back to its parent. Values are
    /// implicit ordinals, so new members belong at the end.
    /// </summary>
    public enum AccionesControlador
    {
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        Delete,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        Propiedades,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        Save,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        SaveDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        EditDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        CancelDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        NewDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        LoadDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        CopyDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        DeleteDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        GetWidgets,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        ChangeUser,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        GetIdDesktop,//Retorna el identificado del escritorio
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        ExportDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        ImportDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        AddWidget,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        RefreshDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        StateEditionDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        ShowGridDesignDesktop,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        RefreshWidgets,
        /// <summary>
        /// Acción que ejecutará el controlador y nos notificara para que lo tratemos en nuestra clase madre.
        /// </summary>
        ChangeMultiempresa,
        ReloadDesktop,
        GetIdDesktopAddon,// Retorna el identificfado del escritorio añadido
        LoadDesktopAddon,// Carga un escritorio añadido
        SaveUsrDesktopAddon,//Guarda la configuración del escritorio seleccionado
        DeleteUsrDesktopAddon,//Elimina la configuración del escritorio seleccionado
        ProgressDesktop
    }


    /// <summary>
    /// Target kind of a navigation item. DirecciónWeb is a web address.
    /// </summary>
    public enum TiposNavegacion
    { Menú, Mantenimientos, Listados, Gráficas, Procesos, Archivo, DirecciónWeb }

    /// <summary>
    /// Analysis expressions colour either the text or the background of a cell.
    /// </summary>
    public enum _GridViewList_Tipo_Expresion_Analizar
    {
        ForeColor,
        BackColor
    }

    /********************
    * ExtendedControls *
    ********************/
    #region ExtendedControls
    public enum eContentAlignment
    {
        /// <summary>
        /// Each row uses its own bits (1,2,4 / 0x10,0x20,0x40 / 0x100,0x200,0x400), the same
        /// numbers as System.Drawing.ContentAlignment. A cast between the two keeps the position,
        /// e.g. MiddleCenter 0x20 = 32.
        /// </summary>
        [Description("Superior izquierda")]
        TopLeft = 1, 
        [Description("Superior centro")]
        TopCenter = 2,
        [Description("Superior derecha")]
        TopRight = 4,

        [Description("Medio izquierda")]
        MiddleLeft = 0x10,
        [Description("Medio centro")]
        MiddleCenter = 0x20,
        [Description("Medio derecha")]
        MiddleRight = 0x40,

        [Description("Inferior izquierda")]
        BottomLeft = 0x100,
        [Description("Inferior centro")]
        BottomCenter = 0x200,
        [Description("Inferior derecha")]
        BottomRight = 0x400
    }

    /// <summary>
    /// Estilo de dibujo del borde del botón.
    /// </summary>
    public enum _EstilosDeBorde
    {
        /// <summary>
        /// Values match System.Windows.Forms.Border3DStyle, e.g. Flat 16394, so a cast gives the
        /// same style. Redondeado (3) has no counterpart there and must be drawn separately.
        /// </summary>
        Adjust = 8192,

        Bump = 9,
        Etched = 6,
        Flat = 16394,
        Raised = 5,
        RaisedInner = 4,
        RaisedOuter = 1,
        Sunken = 10,
        SunkenInner = 8,
        SunkenOuter = 2,
        Redondeado = 3
    }

    /// <summary>
    /// Estilo de dibujo del relleno del botón.
    /// </summary>
    public enum _EstilosDeBotones
    {
        /// <summary>
        /// Estilo normal o clásico.
        /// </summary>
        Normal,
        /// <summary>
        /// Degradado lineal de dos colores.
        /// </summary>
        DegradadoLineal
    }

    /// <summary>
    /// Styling properties for the extended controls. DefaultValue only tells the designer when to
    /// serialize a value. Implementations must initialize to the same defaults, or designer-saved
    /// values will be lost or duplicated.
    /// </summary>
    public interface IStyleProperties
    {
        /// <summary>
        /// Aplicar el formato de estilos al control.
        /// </summary>
        bool _AplicarEstilos { get; set; }
        /// <summary>
        /// Radius of the rounded corners, default 3. It applies to the Redondeado border.
        /// </summary>
        [Category("Varios_Apariencia"), DisplayName("Radio")]
        [Description("Radio de los bordes redondeados.")]
        [DefaultValue(3)]
        int _RadioRedondeo { get; set; }
        /// <summary>
        /// Gradient angle in degrees. The default of 90 gives a vertical gradient.
        /// </summary>
        [Category("Varios_Apariencia"), DisplayName("Ángulo del degradado")]
        [Description("Ángulo con el que se pintará el degradado.")]
        [DefaultValue(90f)]
        float _AnguloDegradado { get; set; }
        /// <summary>
        /// Distance from the top edge to the centre of the radial gradient.
        /// </summary>
        [Category("Varios_Apariencia_Ocult"), DisplayName("Inicio del degradado")]
        [Description("Distancia del borde superior donde se situará el centro del degradado radial.")]
        [DefaultValue(0f)]
        float _DistanciaDegradado { get; set; }
        [Category("Varios_Apariencia"), DisplayName("Estilo del borde")]
        [Description("Estilo con el que se dibujará el borde del botón.")]
        [DefaultValue(_EstilosDeBorde.Flat)] 
        _EstilosDeBorde _EstiloDeBorde { get; set; } 
        [Category("Varios_Apariencia_Ocult"), DisplayName("Estilo")]
        [Description("Estilo con el que se dibujará el botón.")]
        [DefaultValue(_EstilosDeBotones.DegradadoLineal)] 
        _EstilosDeBotones _EstiloDeBoton { get; set; } 
        [Category("Varios_Apariencia"), DisplayName("Color claro")]
        [Description("Color claro de fondo para estilos degradados.")]
        [DefaultValue(typeof(Color), "ButtonFace")] 
        Color _ColorFondoClaro { get; set; } 
        [Category("Varios_Apariencia"), DisplayName("Color oscuro")]
        [Description("Color oscuro de fondo para estilos degradados.")]
        [DefaultValue(typeof(Color), "ButtonShadow")] 
        Color _ColorFondoOscuro { get; set; } 
        [Category("Varios_Apariencia"), DisplayName("Color del borde")]
        [Description("Color del borde.")] 
        [DefaultValue(typeof(Color), "ActiveBorder")] 
        Color _ColorBorde { get; set; } 
        [Category("Varios_Apariencia"), DisplayName("Color de resalte")]
        [Description("Color de resalte del botón.")]
        [DefaultValue(typeof(Color), "White")] 
        Color _ColorResalte { get; set; } 
        [Category("Varios_Apariencia"), DisplayName("Color claro señalado")]
        [Description("Color claro de fondo para estilos degradados cuando el ratón pasa por encima.")]
        [DefaultValue(typeof(Color), "Control")] 
        Color _ColorFondoClaroMouseMove{get; set;} 
        [Category("Varios_Apariencia"), DisplayName("Color oscuro señalado")]
        [Description("Color oscuro de fondo para estilos degradados cuando el ratón pasa por encima.")]
        [DefaultValue(typeof(Color), "ControlDarkDark")]
        Color _ColorFondoOscuroMouseMove { get; set; } 
        [Category("Varios_Apariencia"), DisplayName("Color claro pulsado")]
        [Description("Color claro de fondo para estilos degradados cuando se pulsa el ratón en él.")] 
        [DefaultValue(typeof(Color), "Control")] 
        Color _ColorFondoClaroMouseDown { get; set; } 
        [Category("Varios_Apariencia"), DisplayName("Color oscuro pulsado")]
        [Description("Color oscuro de fondo para estilos degradados cuando se pulsa el ratón en él.")] 
        [DefaultValue(typeof(Color), "ControlDark")] 
        Color _ColorFondoOscuroMouseDown { get; set; } 
        /// <summary>
        /// Pixels of this colour in the control image are drawn transparent. Purple by default, so
        /// images should avoid that colour where it must show.
        /// </summary>
        [Category("Varios_Apariencia"), DisplayName("Color transparente")]
        [Description("Color que se transformará en transparente para dibujar la imagen del control.")] 
        [DefaultValue(typeof(Color), "Purple")] 
        Color _ColorTransparenteImagen { get; set; } 

        /// <summary>
        /// Gets or sets the foreground color for the control.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia"), DisplayName("Color de la fuente")]
        [DefaultValue(typeof(Color), "ControlText")] 
        [Description("Obtiene o establece el color de primer plano del control.")]
        [Localizable(false)]
        Color _ColorFuente { get; set; } 

        /// <summary>
        /// Colours for graphic lines and arrows. All three are browsable in the designer.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia_Graficos"), DisplayName("Color de líneas gráficas")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("Obtiene o establece el color de las líneas gráficas.")]
        [Localizable(false)]
        [Browsable(true)]
        Color _ColorLiniaGrafica { get; set; }

        [Bindable(false)]
        [Category("Varios_Apariencia_Graficos"), DisplayName("Color oscuro de flechas")]
        [DefaultValue(typeof(Color), "Green")]
        [Description("Obtiene o establece el color oscuro de las flechas.")]
        [Localizable(false)]
        [Browsable(true)]
        Color _ColorOscuroGrafica { get; set; }

        [Bindable(false)]
        [Category("Varios_Apariencia_Graficos"), DisplayName("Color claro de flechas")]
        [DefaultValue(typeof(Color), "White")]
        [Description("Obtiene o establece el color claro de las flechas.")]
        [Localizable(false)]
        [Browsable(true)]
        Color _ColorClaroGrafica { get; set; }


        /// <summary>
        /// Background and font colours used when the control is disabled. Both default to
        /// ControlLight.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia"), DisplayName("Color fondo deshabilitado")]
        [DefaultValue(typeof(Color), "ControlLight")]
        [Description("Obtiene o establece el color de fondo deshabilitado.")]
        [Localizable(false)]
        [Browsable(true)]
        Color _ColorDisabled { get; set; }
        
        [Bindable(false)]
        [Category("Varios_Apariencia"), DisplayName("Color fuente deshabilitado")]
        [DefaultValue(typeof(Color), "ControlLight")]
        [Description("Obtiene o establece el color de la fuente del control deshabilitado.")]
        [Localizable(false)]
        [Browsable(true)]
        Color _ColorFuenteDisabled { get; set;  }
    }
    #endregion

    internal interface IDataPageRetriever
    {
        /// <summary>
        /// Returns one page of rows: tnNumeroDeFilas rows starting at record
        /// tnRecuperarDesdeElRegistro. For example, 100 and 50 give records 100 to 149.
        /// </summary>
        DataTable SupplyPageOfData(int tnRecuperarDesdeElRegistro, int tnNumeroDeFilas);
    }
}
