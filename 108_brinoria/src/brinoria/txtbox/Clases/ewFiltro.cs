/*
 * A base user control for report filters that keeps a "from" value (_Desde), a "to" value
 * (_Hasta), a list of selected values and an "all" checkbox, and that colours its child controls
 * to show whether the filter is active. Subclasses supply the behaviour through empty virtual
 * hooks: visual style, open/close state, validation and data bindings. _Parametrizacion_Demorada
 * picks visibility or an edit-mode info icon by matching the subclass's runtime type name against
 * global configuration. _CopyFilterToFilter moves values between two filters of the same type.
 * When _Intervalo is false, setting _Hasta also overwrites _Desde, so _Intervalo must be set
 * before _Hasta.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.enumerations;
using brinoria.listados.Clases;
using System.Resources;
using brinoria.db;
using brinoria.objetos.UserControls;
using brinoria.@global;

namespace brinoria.txtbox.Clases
{
    /// <summary>
    /// Controles para filtrar informes
    /// </summary>
    public class ewFiltro : UserControl, IEwFiltro
    {
        /// <summary>
        /// Starts at None and changes only through the _ModoVisual setter, which also runs the
        /// _Modificar_Estilo_Visual hook.
        /// </summary>
        protected ModoVisual _eModoVisual = ModoVisual.None;

        #region Members

        /// <summary>
        /// Background for an inactive filter. UpdateColorControls compares the colour it is given
        /// with _ColorActivo, so any colour other than the active one, this one included, gets the
        /// base font colour.
        /// </summary>
        private Color _oColorBase = Color.FromArgb(240, 240, 240);
		/// <summary>
		/// Background for an active filter. Font colours switch to _ColorFuenteActivo only when a
		/// call passes exactly this colour.
		/// </summary>
		private Color _oColorActivo = Color.FromArgb(220, 255, 220);
		private Color _oColorFuenteBase = SystemColors.ControlText;
        private Color _oColorFuenteActivo = SystemColors.ControlText;
        private AgrupacionFiltro _oAgrupacionFiltro;
        protected HandleFiltrosControl _oHandleFiltrosControl;
        private List<IEwFiltro> _oControlesAgrupacionFiltros;
        private string _cVariableFiltro;
        private string _cDescripcionFiltro;
        // Desde
        private string _cDesde = string.Empty;
        /// <summary>
        /// Set to true by the _Desde and _Hasta setters whenever a non-empty value arrives. Those
        /// setters never reset it, so assigning an empty value later leaves it true.
        /// </summary>
        protected bool _lDesde;

        // Hasta
        private string _cHasta = string.Empty;
        /// <summary>
        /// Set to true by the _Hasta setter for non-empty values and never cleared there.
        /// </summary>
        protected bool _lHasta;

        // Antes de cargar pantalla
        protected bool _lAntes_del_Load = true;

        // Objeto filtro genérico tipo "Desde" y "Hasta"
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object _oFiltroDesde { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object _oFiltroHasta { get; set; }

        // Lista de valores que puede tener un filtro
        private List<string> _cLista;

        /// <summary>
        /// Backs _TodosDesmarcado. Setting it to true also unchecks the "all" checkbox.
        /// </summary>
        private bool _bTodosDesmarcado;
        /// <summary>
        /// When false, UpdateColorControls does nothing unless the call is forced, which only
        /// _MarcarFiltroActivo does with tlActivo true.
        /// </summary>
        private bool _lUsarColorEnFiltrosActivos = true;

        // Flags Hasta y Desde
        protected string lcCondicionOriginal = string.Empty;

        // Controles
        protected ewRecuadro ewRecuadro1 = new ewRecuadro();
        /// <summary>
        /// The child controls are created with the instance, so the null checks in
        /// UpdateColorControls only matter if a subclass replaces them with null.
        /// </summary>
        protected ewPanelColapsable oPanelColapsible = new ewPanelColapsable();
        protected ewpanel oPanelTitulos = new ewpanel();
        protected ewpanel oPanelControles = new ewpanel();
        protected ewcheckbox ewchkboxTodos = new ewcheckbox();
        protected ewlabel ewlabelTitulo = new ewlabel();
        protected ewlabel ewlabelDesde = new ewlabel();
        protected ewlabel ewlabelHasta = new ewlabel();
        protected ewLine ewLineTop = new ewLine();
        protected ewLine ewLineBottom = new ewLine();

        // Flag nuevos filtros
        public bool _Editando;
        /// <summary>
        /// Defaults to true, but ewLineBottom's visibility only follows it once the
        /// _OcultarLineaInferior setter runs.
        /// </summary>
        private bool _lOcultarLineaInferior = true;
        private bool lAnchoFijoFiltros;
        /// <summary>
        /// Backs _CargandoConfiguracion. The code here only stores it.
        /// </summary>
        private bool _lCargandoConfiguracion = false;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
        #region Constructor

        /// <summary>
        /// Leaves _Editando false, so _Parametrizacion_Demorada applies visibility instead of
        /// adding info icons.
        /// </summary>
        public ewFiltro()
		{
			InitializeComponent();
		}
        /// <summary>
        /// tlEditando is kept in _Editando. When it is true, _Parametrizacion_Demorada adds a
        /// tooltip icon instead of hiding the control for most filter types.
        /// </summary>
        public ewFiltro(bool tlEditando)
        {
            InitializeComponent();
            this._Editando = tlEditando;
        }

        /// <summary>
        /// With colouring on, the control tree is painted with the active colour. With colouring
        /// off, the virtual _MarcarFiltroActivo decides, and its base version forces a repaint with
        /// the base colour.
        /// </summary>
        protected void _ActivateFilterColor(Control toControl)
        {
            if (this._lUsarColorEnFiltrosActivos)
                this.UpdateColorControls(toControl, this._oColorActivo);
            else
                this._MarcarFiltroActivo(toControl, true);
        }

        /// <summary>
        /// tlActivo is passed as the force flag. With colouring off and tlActivo false,
        /// UpdateColorControls returns at once, so deactivation changes nothing unless a subclass
        /// overrides this.
        /// </summary>
        public virtual void _MarcarFiltroActivo(Control toControl, bool tlActivo)
        {
            this.UpdateColorControls(toControl, this._oColorBase, tlActivo);
        }

        /// <summary>
        /// Mirror of _ActivateFilterColor: paints the base colour when colouring is on, otherwise
        /// calls _MarcarFiltroActivo with false.
        /// </summary>
        protected void _DesactivateFilterColor(Control toControl)
        {
            if (this._lUsarColorEnFiltrosActivos)
                this.UpdateColorControls(toControl, this._oColorBase);
            else
                this._MarcarFiltroActivo(toControl, false);
        }

        /// <summary>
        /// Runs the virtual state hook first and then raises _AfterOpenCloseFilters. Passing tbIni
        /// true suppresses the event, so listeners are not notified while the initial state is
        /// being applied.
        /// </summary>
        protected void EstableceEstadoFiltros(AgrupacionFiltro toEstado, bool tbIni = false)
        {            
            this._EstableceEstadoFiltros(toEstado);
            if (!tbIni)
            {
                this._AfterOpenCloseFilters?.Invoke(this, new EventArgs());
            }
        }
        /// <summary>
        /// Empty in the base class; subclasses apply the open or closed layout for toEstado here.
        /// </summary>
        protected virtual void _EstableceEstadoFiltros(AgrupacionFiltro toEstado)
        {
        }


        /// <summary>
        /// Walks the control tree recursively. An ewLine or ewPanelColapsable stops the walk for
        /// that branch, children included. A TextBox or DataGridView keeps its own background, but
        /// its children are still visited. The title, from and to labels and the "all" checkbox get
        /// their font colour set again at every visited node. Example: a panel holding two text
        /// boxes, called with the active colour, paints only the panel and sets the active font
        /// colour three times.
        /// </summary>
        protected void UpdateColorControls(Control toControl, Color toColor, bool tlForzado = false)
        {
            // Returns at once when colouring is disabled and the call is not forced, so neither
            // backgrounds nor font colours change.
            if (!this._lUsarColorEnFiltrosActivos && !tlForzado) return;

            if (toControl is ewLine) return;

            if (!(toControl is ewPanelColapsable))
            {
                if (!(toControl is TextBox) && !(toControl is DataGridView))
                    toControl.BackColor = toColor;

                foreach (Control loControl in toControl.Controls)
                {
                    this.UpdateColorControls(loControl, toColor, tlForzado);
                }
                // Exact colour equality picks the font. Passing a colour that only looks like
                // _ColorActivo but has a different value falls to the base font.
                if (toColor == this._ColorActivo)
                {                    
                    if (this.ewchkboxTodos != null)
                        this.ewchkboxTodos._PropiedadesDeEstilos._ColorFuente = _ColorFuenteActivo;
                    if (this.ewlabelTitulo != null)
                        this.ewlabelTitulo._PropiedadesDeEstilos._ColorFuente = this._ColorFuenteActivo;
                    if (this.ewlabelDesde != null)
                        this.ewlabelDesde._PropiedadesDeEstilos._ColorFuente = this._ColorFuenteActivo;
                    if (this.ewlabelHasta != null)
                        this.ewlabelHasta._PropiedadesDeEstilos._ColorFuente = this._ColorFuenteActivo;
                }
                else
                {                    
                    if (this.ewchkboxTodos != null)
                        this.ewchkboxTodos._PropiedadesDeEstilos._ColorFuente = this._ColorFuenteBase;
                    if (this.ewlabelTitulo != null)
                        this.ewlabelTitulo._PropiedadesDeEstilos._ColorFuente = this._ColorFuenteBase;
                    if (this.ewlabelDesde != null)
                        this.ewlabelDesde._PropiedadesDeEstilos._ColorFuente = this._ColorFuenteBase;
                    if (this.ewlabelHasta != null)
                        this.ewlabelHasta._PropiedadesDeEstilos._ColorFuente = this._ColorFuenteBase;
                }
            }
        }

        public Color _ColorBase
        {
            get { return this._oColorBase; }
            set { this._oColorBase = value; }
        }
        public AgrupacionFiltro _AgrupacionFiltro
        {
            get { return this._oAgrupacionFiltro; }
            set { this._oAgrupacionFiltro = value; }
        }
        /// <summary>
        /// Created on first read. Assigning null makes the next read return a new empty list, so
        /// callers never receive null.
        /// </summary>
        public List<IEwFiltro> _ControlesAgrupacionFiltros
        {
            get
            {
                if (this._oControlesAgrupacionFiltros == null)
                {
                    this._oControlesAgrupacionFiltros = new List<IEwFiltro>();
                }
                return this._oControlesAgrupacionFiltros;
            }
            set { this._oControlesAgrupacionFiltros = value; }
        }
        public Color _ColorActivo
        {
            get { return this._oColorActivo; }
            set { this._oColorActivo = value; }
        }

        public Color _ColorFuenteBase
        {
            get { return this._oColorFuenteBase; }
            set { this._oColorFuenteBase = value; }
        }

        public Color _ColorFuenteActivo
        {
            get { return this._oColorFuenteActivo; }
            set { this._oColorFuenteActivo = value; }
        }
        [Description("Filtro")]
        [DefaultValue("")]
        public virtual string _VariableFiltro
        {
            get { return this._cVariableFiltro; }
            set { this._cVariableFiltro = value; }
        }
        [Description("Filtro")]
        [DefaultValue("")]
        public virtual string _DescripcionFiltroReport
        {
            // Falls back to the title shown in ewRecuadro1 when no description has been set or it
            // is empty.
            get { return string.IsNullOrEmpty(this._cDescripcionFiltro) ? this._TituloFiltro : this._cDescripcionFiltro; }
            set { this._cDescripcionFiltro = value; }
        }

        [Description("Valor DESDE para filtros")]
        [DefaultValue("")]
        public virtual string _Desde
        {
            get { return this._cDesde; }
            // Only non-empty values raise _lDesde; empty values are stored but leave the flag as
            // it was.
            set { this._cDesde = value; if (!string.IsNullOrEmpty(this._cDesde)) _lDesde = true; }
		}

        /// <summary>
        /// When false, the filter holds a single value and the _Hasta setter copies its value into
        /// _Desde.
        /// </summary>
        public virtual bool _Intervalo { get; set; }

        [Description("Valor HASTA para filtros")]
        [DefaultValue("")]
        public virtual string _Hasta
        {
            get { return this._cHasta; }
            // Example: with _Intervalo false, assigning "A05" sets both _cHasta and _cDesde to
            // "A05" and raises both flags, so _EsFiltroUnico returns true unless _Todos is
            // checked. _cDesde is written directly, so an overridden _Desde setter is not run.
            set
            {
                this._cHasta = value;
                if (!String.IsNullOrEmpty(this._cHasta)) _lHasta = true;
                if (!this._Intervalo)
                {
                    this._cDesde = value;
                    if (!string.IsNullOrEmpty(this._cDesde)) _lDesde = true;
                }
            }
		}

        [Description("Modo visualizacion del control")]
        [Browsable(true)]
        public virtual ModoVisual _ModoVisual
        {
            get { return _eModoVisual; }
            // The hook runs on every assignment, even when the value does not change.
            set
            {
                _eModoVisual = value;
                this._Modificar_Estilo_Visual(this._eModoVisual);
            }
        }

        [Description("Lista de valores seleccionados")]
        [DefaultValue(null)]
        public virtual List<string> _Lista
        {
            get { return _cLista; }
            set { _cLista = value; }
        }

		[Description("Título que muestra el recuadro")]
        [DefaultValue("")]
        public virtual string _TituloFiltro
        {
            // The title has no field of its own; it lives in ewRecuadro1.Text.
            get { return this.ewRecuadro1.Text; }
            set { this.ewRecuadro1.Text = value; }
        }

        public virtual bool _Todos
        {
            // Reads and writes the "all" checkbox directly, so its value matches the checkbox's
            // checked state.
            get { return this.ewchkboxTodos.Checked; }
            set { this.ewchkboxTodos.Checked = value; }
        }

        public virtual bool _TodosDesmarcado
        {
            get { return _bTodosDesmarcado; }
            // Only true has a side effect (it unchecks "all"). Setting false does not re-check the
            // checkbox.
            set { _bTodosDesmarcado = value; if (_bTodosDesmarcado) this._Todos = false; }
        }

        public virtual bool _UsarColorEnFiltrosActivos
        {
            get { return _lUsarColorEnFiltrosActivos; }
            set { _lUsarColorEnFiltrosActivos = value; }
        }

        public virtual string _Descripcion
        {
            // Forwarded to the "all" checkbox's own description.
            get { return ewchkboxTodos._Descripcion; }
            set { ewchkboxTodos._Descripcion = value; }
        }

        [Description("Establece los filtros Desde y Hasta en posiciones fijas independientes del tamaño")]
        [DefaultValue(false)]
        public virtual bool _AnchoFijoFiltros
        {
            get { return lAnchoFijoFiltros; }
            set { lAnchoFijoFiltros = value; }
        }

        public virtual int _MinDrawSize
        {
            // Computed again on every read by walking the child controls, so reading it in a loop
            // costs a full scan each time.
            get { return _ObtenerMaxLongFiltros(); }
        }

        [Description("Establece la visibilidad de la linea inferior")]
        [DefaultValue(true)]
        public virtual bool _OcultarLineaInferior
        {
            get { return this._lOcultarLineaInferior; }
            // The bottom line is shown when this is false and hidden when it is true.
            set { this._lOcultarLineaInferior = value; ewLineBottom.Visible = !value; }
        }

        [Description("Marca que se puede activar para bloquear la validación durante el proceso de carga de configuración.")]
        [DefaultValue(false)]
        protected virtual bool _CargandoConfiguracion { get => _lCargandoConfiguracion; set => _lCargandoConfiguracion = value; }

        #region Enumerados
        /// <summary>
        /// Values are explicit, so their numbers can be stored and read back. None (9) is the
        /// starting value of _eModoVisual.
        /// </summary>
        public enum ModoVisual
        {
            Listados = 0,
            Graficos = 1,
            GraficosSinLineas = 2,
            Compacto = 3,
            CompactoPanel = 4,
            Compacto2Lineas = 5,
            Compacto3Lineas = 6,
            ShortLine = 7,
            Colapsible = 8,
            None = 9,
        }
        #endregion
        #endregion
        #region Estilos y metodos 'abstract'
        /// <summary>
        /// Empty in the base class; called by the _ModoVisual setter. The parameter hides the field
        /// of the same name inside the method.
        /// </summary>
        public virtual void _Modificar_Estilo_Visual(ModoVisual _eModoVisual)
        {
        }
        
        /// <summary>
        /// Reads global flags, then selects a case by the lowercased runtime type name of the
        /// subclass, so renaming a subclass stops it from matching. In edit mode most cases add an
        /// info icon and leave visibility alone. Type names not listed keep their current
        /// visibility.
        /// </summary>
        protected virtual void _Parametrizacion_Demorada()
        {
            bool tlEditando = this._Editando;
            // Convert.ToBoolean returns false for a null object, so a missing variable counts as
            // off.
            bool tlworkingCenter = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            bool tlSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
            bool tlFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
            bool tlAnaliticas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
            bool tlImputarAnaliticasPor = false;
            // The company setting is read only outside the designer, when running as the
            // executable and when a company is loaded; otherwise it stays false.
            if (!this.DesignMode && EW_GLOBAL._EsEjecutable && EW_GLOBAL._Empresa != null)
                tlImputarAnaliticasPor = EW_GLOBAL._Empresa._ImputarPor == 0;

            bool tlSinUnNivel = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));
            bool tlObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            bool tlColoresTallas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            bool tlOperarios = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            bool tlOperariosComponentes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_opercomp"));
            bool tlTpv = EW_GLOBAL._ModuloActivo("TPV");
            bool tlLote = false;
            bool tlCaducidad = false;
            string tcLote = string.Empty;


            // The && order means the lot configuration is cast and read only outside the designer
            // and in executable mode.
            if (!this.DesignMode && EW_GLOBAL._EsEjecutable && ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                tlLote = true;
                LotesConfig tloLote = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
                tlCaducidad = !tloLote._Sin_Caducidad;
                // _Definicion must be non-empty, because First() throws on an empty sequence.
                // Example: "LOTE " becomes "L" + "ote", giving "Lote"; Trim applies only to the
                // lowercased tail.
                char tcFirst = tloLote._Definicion.First();
                tcLote = tcFirst.ToString().ToUpper() + tloLote._Definicion.Substring(1).ToLower().Trim();
            }

            // Matching is case-insensitive on the class name only, without namespace.
            switch (this.GetType().Name.ToLower())
            {
                // Hidden at run time when the wl_torbetro variable is true.
                case "txtmarcadesdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control invisible cuando el listado está ejecutandose con Sage TPV + Sage 200c.");
                        break;
                    }
                    // Visibility is the inverse of that flag: the control shows only when the flag
                    // is false.
                    this.Visible = !tlworkingCenter;
                    break;
                case "txttalladesdehasta":
                case "txtcolordesdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control visible con la opción de configuración \"Tallas y colores\" activa.");
                        break;
                    }
                    this.Visible = tlColoresTallas;
                    break;
                case "txtserieartdesdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control visible con el módulo de \"Series\" activo.");
                        break;
                    }
                    this.Visible = tlSeries;
                    break;
                case "txtseriedesdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control visible con el módulo de \"Series\" activo.");
                        break;
                    }
                    this.Visible = tlFactSer;
                    break;

                // Unlike the other cases, edit mode does not break early here, so the title is
                // always set. It is "Partidas" when wl_torbetro is true, otherwise the formatted
                // lot definition, which stays empty when the lot module is off.
                case "txtfiltroloteminmax":
                case "txtlotedesdehasta":

                    if (tlEditando)
                        this._AddTooltipImageEdit("Control visible con el módulo de \"Trazabilidad\" activo.");
                    else
                        this.Visible = tlLote;
                    if (tlworkingCenter)
                        this._TituloFiltro = "Partidas";
                    else
                        this._TituloFiltro = tcLote;
                    break;
                case "txtcaducidaddesdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control visible con el módulo de \"Trazabilidad\" activo.");
                        break;
                    }
                    this.Visible = tlCaducidad;
                    break;

                case "txtobradesdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control visible con la opción de configuración \"Obra\" activa.");
                        break;
                    }
                    this.Visible = tlObra;
                    break;

                case "txtplananaliticodesdehasta":
                case "txtanaliticanivel1desdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control visible con la opción de configuración \"Utilizar niveles analíticos\" activa.");
                        break;
                    }
                    this.Visible = tlAnaliticas;
                    break;

                // Needs analytics on and the single-level flag off.
                case "txtanaliticanivel2desdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control no visible con la opción de configuración \"Trabajar con un único nivel analítico\" activa.");
                        break;
                    }
                    this.Visible = tlAnaliticas && !tlSinUnNivel;
                    break;
                case "txtcodanaliticodesdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control visible con la opción de configuración \"Imputar por código analítico completo\" activa.");
                        break;
                    }
                    // Both flags must be true. The non-short-circuit & evaluates both, which gives
                    // the same result as && for two booleans.
                    this.Visible = tlAnaliticas & tlImputarAnaliticasPor;
                    break;
                case "txtoperariosdesdehasta":

                    if (tlEditando)
                    {
                        this._AddTooltipImageEdit("Control visible con la opción de configuración \"Trabajar con operarios\" activa.");
                        break;
                    }
                    // Either operator flag is enough to show it.
                    this.Visible = tlOperarios || tlOperariosComponentes;
                    break;
                // No edit-mode branch, so visibility follows the module check even while editing.
                case "txtcajadesdehasta":
                    this.Visible = tlTpv;
                    break;
            }
        }

        /// <summary>
        /// Añade un tooltip al lado del control
        /// </summary>
        /// <param name="tcTooltipText"></param>
        protected virtual void _AddTooltipImageEdit(string tcTooltipText = "")
        {
            // Each call adds another 16×16 icon. Its name is built from this control's name, so
            // repeated calls produce duplicate names.
            System.Windows.Forms.PictureBox loPictureBox = new PictureBox();
            Image image = brinoria.images.Properties.Resources.info_16;
            loPictureBox.Name = this.Name + "ewImagen_Opcaviso";
            loPictureBox.Image = image;
            loPictureBox.Size = new Size(16, 16); ;
            // X sits 10 px in from the right edge; Y is half the height minus the full icon
            // height. Example: height 57 and icon 16 give Y = 28 - 16 = 12. The right/top anchor
            // keeps it at the right edge on resize.
            loPictureBox.Location = new Point(this.Width - (loPictureBox.Width + 10), (this.Height / 2) - (loPictureBox.Height));
            loPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            loPictureBox.Dock = DockStyle.None;
            loPictureBox.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            // A tooltip is attached only for non-blank text; otherwise the icon shows with no
            // hover text.
            if (!string.IsNullOrWhiteSpace(tcTooltipText))
            {
                // Adding a tooltip to the new PictureBox
                ToolTip toolTip = new ToolTip();
                toolTip.SetToolTip(loPictureBox, tcTooltipText);
            }

            this.Controls.Add(loPictureBox);
        }

        /// <summary>
        /// Empty in the base class; subclasses apply changes between the two coded text boxes here,
        /// with tnAccion passed through as given.
        /// </summary>
        protected virtual void _EstableceValores(ewtxtcodlabel toValorCambiado, ewtxtcodlabel toValorValidar, int tnAccion)
        { }
        /// <summary>
        /// Valida que el filtro desde sea mayor o igual que el hasta
        /// </summary>
        protected virtual void _ValidarFiltro()
        {
        }
        /// <summary>
        /// Gets the max lenght of the m filtros
        /// </summary>
        /// <returns>Width of the object</returns>
        protected virtual int _ObtenerMaxLongFiltros()
        {
            // Returns the rightmost edge of any visible child, in this control's coordinates, by
            // adding the container offset to each child's X plus its width. Example: ewRecuadro1
            // at X=10 holding a child at X=5 with width 100 gives 115.
            int x = 0;
            if (this.ewRecuadro1.Visible)
            {
                foreach (Control loControl in this.ewRecuadro1.Controls)
                {
                    if (x < ewRecuadro1.Location.X + loControl.Location.X + loControl.Width) 
                        x = ewRecuadro1.Location.X + loControl.Location.X + loControl.Width; 
                }
            }
            if( this.oPanelTitulos.Visible)
            {
                foreach(Control loControl in this.oPanelTitulos.Controls)
                {
                    if (x < oPanelTitulos.Location.X+loControl.Location.X + loControl.Width)
                        x = oPanelTitulos.Location.X + loControl.Location.X + loControl.Width;
                }
            }
            if(this.oPanelControles.Visible)
            {
                foreach (Control loControl in this.oPanelControles.Controls)
                {
                    if (x < oPanelControles.Location.X+ loControl.Location.X + loControl.Width)
                        x = oPanelControles.Location.X + loControl.Location.X + loControl.Width;
                }
            }
            // Direct children other than the three containers, the one named shapeContainer1 and
            // any ewLine are also measured, using oPanelControles.Location.X as their offset.
            foreach(Control loControl in this.Controls)
            {
                if (loControl.Name == "ewRecuadro1" || loControl.Name == "oPanelTitulos" || loControl.Name == "oPanelControles" || loControl.Name == "shapeContainer1" || loControl is ewLine) continue;

                if (x < oPanelControles.Location.X+ loControl.Location.X + loControl.Width)
                    x = oPanelControles.Location.X + loControl.Location.X + loControl.Width;
            }
            return x;
        }
        #endregion
        #region ewFiltro Methods
        /// <summary>
        /// Inicializa los estilos a que por defecto, se anularán con cada hijo
        /// </summary>
        protected virtual void Inicializar_Estilos()
        {
            // Sets the shared defaults that subclasses then override. It turns active-filter
            // colouring back on and undocks the labels and checkbox so they can be placed by
            // coordinates.
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ewLineTop.Visible = false;
            ewLineBottom.Visible = false;
            this._UsarColorEnFiltrosActivos = true;
            oPanelColapsible.Visible = false;
            oPanelColapsible.Dock = DockStyle.None;
            ewlabelHasta.Dock = DockStyle.None;
            ewlabelDesde.Dock = DockStyle.None;
            ewlabelTitulo.Dock = DockStyle.None;
            ewchkboxTodos.Dock = DockStyle.None;
        }
        
        /// <summary>
        /// Virtual que se utilizará para copiar los valores de un filtro a otro
        /// </summary>
        /// <param name="toFiltroDestino"></param>
        /// <returns></returns>
        public virtual void _CopyFilterToFilter(ref IEwFiltro toFiltroDestino)
        {
            // Copies nothing unless both filters have exactly the same runtime type. A checked
            // "all" wins, then a non-empty list, then the from/to values. Empty source values
            // never overwrite the target's values.
            if (this.GetType() != toFiltroDestino.GetType()) return;
            if (ewchkboxTodos.Checked)
            {
                // Only a true value is copied. The target's list and from/to values are left
                // untouched.
                toFiltroDestino._Todos = ewchkboxTodos.Checked;
            }
            else if (this._cLista != null && this._cLista.Count > 0)
            {
                // The target receives a copy of the list, so each filter keeps its own.
                toFiltroDestino._Lista = new List<string>(this._cLista);
            }
            else
            {
                // _Desde is copied before _Hasta. If the target's _Intervalo is false, its _Hasta
                // setter then overwrites _Desde with the to value.
                if (!string.IsNullOrEmpty(_Desde))
                    toFiltroDestino._Desde = _Desde; 
                if (!string.IsNullOrEmpty(_Hasta))
                    toFiltroDestino._Hasta = _Hasta; 
            }
        }

        public virtual void _SetValuesFrom_ConfiguradorFiltroVisual(ConfiguradorFiltroVisual toConfiguracionVisual)
        {
        }
        
        protected int _Comprobacion_longitud_titulo(ewlabel tnLabel, int tnMaxValue)
        {
            // The title text is measured with its font inside the label's size and 5 px of margin
            // is added. Results over tnMaxValue are logged as an error and clamped. Example: a
            // measured width of 120 with a maximum of 100 gives 125, which is logged, and 100 is
            // returned.
            Size textSize = TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font, ewlabelTitulo.Size);
            int nlong = textSize.Width + 5;
            if (nlong > tnMaxValue) DB.Registrar_Error(new Exception("El título de filtro es demasiado largo o la configuración utiliza escalado de fuente"));
            return nlong <= tnMaxValue ? nlong : tnMaxValue;

        }
        public virtual void _ReadDataBindings()
        {
        }

        
        #endregion
        #region Logical
        /// <summary>
        /// Métod que devuelve si es un filtro único.
        /// </summary>
        /// <returns></returns>
        public bool _EsFiltroUnico()
        {
            // A checked "all" never counts as a single filter. Otherwise the from value must be
            // non-empty and equal to the to value, for example both "A05".
            if (this._Todos) return false;

            return !String.IsNullOrEmpty(this._Desde) && this._Desde == this._Hasta;
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the child controls created in field
			// initialisers go through the base class.
			if (disposing && ( components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(700, 57);
		}
        #endregion
        #region IEwFiltro Members

        /// <summary>
        /// Explicit interface members that forward to the Control's own Name and Visible, so code
        /// holding only an IEwFiltro can rename or hide the control.
        /// </summary>
        string IEwFiltro.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        bool IEwFiltro.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        /// <summary>
        /// Raised by EstableceEstadoFiltros after the state hook runs, except during initialisation
        /// calls that pass tbIni true.
        /// </summary>
        public event EventHandler _AfterOpenCloseFilters;
        #endregion
    }
}
