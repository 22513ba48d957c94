/*
 * Presents one column filter as a title checkbox that expands or collapses it, a condition combo,
 * a value panel chosen by the _Tipo string (text, number, date, yes/no or lookup code) and an
 * optional checked list of values. _SetTipo builds the chosen panel only once. The same type
 * string routes _Where either to SQL-fragment builders that splice _cCampo with the typed value,
 * or to in-memory predicates that test one cell. Almost every input handler calls FiltroAutomatico
 * to refilter the parent form or browser. When the filter is pinned as permanent, the handlers
 * also write its state into the browser's column properties through
 * _GrabarValoresValoresPorDefectoGuardados. GetValor and SetValor move values as a two-item
 * from/until list.
 */
namespace brinoria.formul.UserControls
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using brinoria.@global;
  using brinoria.db;
  using brinoria.ewbase;
  using brinoria.functions;
  using brinoria.images.Properties;
  using brinoria.objetos;
  using brinoria.txtbox.UserControls;

  [ExcludeFromCodeCoverage]
	public partial class FrameFilter : UserControl
	{
		#region Variables locales

    /// <summary>
    /// Read from the global variable store each time an instance is constructed.
    /// </summary>
    private string wcseparator = Convert.ToString(EW_GLOBAL._GetVariable("wc_separator"));
    /// <summary>
    /// Decimal separator character from global settings. ewtextboxNumero_KeyPress maps both '.' and
    /// ',' to it, and WhereNumeric turns it back into '.' before writing SQL.
    /// </summary>
    private char wcpoint = Convert.ToChar(EW_GLOBAL._GetVariable("wc_point"));
    /// <summary>
    /// Created by _SetTeclaRapida. Its _ExecuteAction event toggles this filter open or closed.
    /// </summary>
    private _oManager messageManager;

    // flag to detect the assignment in the event handler
    private bool settingcheckvalue;
    /// <summary>
    /// Set by the first _SetTipo call. After that, _SetTipo only repositions the title and combos
    /// instead of rebuilding the panel.
    /// </summary>
    private bool created;
    /// <summary>
    /// While true, FiltroAutomatico returns at once and the condition combo handler ignores
    /// selection changes. It is raised while the constructor and _SetTipo fill the combos.
    /// </summary>
    private bool IsLoading;
    /// <summary>
    /// True only while _CargarValoresValoresPorDefectoGuardados applies saved values. It stops the
    /// save-back in _GrabarValoresValoresPorDefectoGuardados and the inclusion dialog in
    /// RefrescarPermanenciaFiltro.
    /// </summary>
    private bool IsCargandoValores;
    /// <summary>
    /// Expanded height computed by _SetTipo. ewcheckboxTitulo_CheckedChanged switches between this
    /// height and the bare title height.
    /// </summary>
    private int framefilterheight;
    /// <summary>
    /// Set around programmatic text changes in Reset, _Refresh and ewdate1_ValueChanged. While it
    /// is set, the resulting TextChanged events do not refilter.
    /// </summary>
    private bool refreshing;
    /// <summary>
    /// First element of GetValor, saved by _CopiarFiltroSeleccionado and reapplied through
    /// SetValor.
    /// </summary>
    private object copiaValor;
    /// <summary>
    /// Per-item check states of the value list, in item order, used by the copy and restore pair.
    /// </summary>
    private List<CheckState> copiacheckStates = new List<CheckState>();
    /// <summary>
    /// Suppresses the from/until range checks in both date ValueChanged handlers. This lets the
    /// condition handler and _Clonar set the two dates one at a time without a message box when
    /// they pass through an inverted order.
    /// </summary>
    private bool novalidardates;
    /// <summary>
    /// These flags tell SetValor which date inputs to fill. They are tracked apart from the
    /// controls' Visible property, which reads false whenever a parent panel is hidden.
    /// </summary>
    private bool Es_ewtextboxDiaVisible = true;
    private bool Es_ewdate1Visible;
    private bool Es_ewdate2Visible;

    /// <summary>
    /// Position of this filter among its siblings. FiltroAutomatico passes it to the parent's
    /// filter call minus one.
    /// </summary>
    public int _ControlIndex;
    public BrowserUserControl.BrowserColumnsProperties _BrowserColumnsProperties;
    string _cAlias;
    /// <summary>
    /// Table that ConfiguraComboBox uses as the lookup source for the ComboBox type.
    /// </summary>
    string _cTabla = "";
    string _cCampo;
    /// <summary>
    /// Database of the lookup source. It defaults to "Gestion" when not set.
    /// </summary>
    string _cDataBase = "Gestion";
    string _cCamposCombo = "";
    private bool _bTactil;
    private bool _lButtonDelete = true;
    /// <summary>
    /// Type name that selects the panel, conditions and predicates. Any name not listed in a switch
    /// falls to the text branch through the default label.
    /// </summary>
    string _cTipo;
    private Color _oColorFondo = SystemColors.Control;
    private Color _oColorFondoSel = SystemColors.ControlLight;
    private Color _oColorFondoTitol = SystemColors.Control;
    private Color _oColorFuenteTitol = SystemColors.ControlText;
    /// <summary>
    /// Index into the browser's browserColumnsPropertiesList. It is -1 until
    /// _CargarValoresValoresPorDefectoGuardados sets it, or until
    /// _GrabarValoresValoresPorDefectoGuardados finds this filter by Name.
    /// </summary>
    private int _IndBrowser = -1;

    /// <summary>
    /// When both parents are set, _FormParent wins in FiltroAutomatico and in the SQL _Where
    /// overload.
    /// </summary>
    public brinoria.formul.Forms.Browser _FormParent;
    public brinoria.interficies.IBrowserUIExtended _BrowserUI;
    /// <summary>
    /// When false, value changes only ask the browser to reorder its filter panels instead of
    /// filtering.
    /// </summary>
    public bool _FiltroAutomatico = false;

    public event _EventEwcheckedlistboxValues_ItemCheck _EwcheckedlistboxValues_ItemCheck;
    public event _Event_PreviewKeyDown _PreviewKeyDown;

    /// <summary>
    /// _GrabarValoresValoresPorDefectoGuardados stores the selected member as an int, and loading
    /// restores it as SelectedIndex. Saved filters therefore depend on the members keeping their
    /// order and their default numbering.
    /// </summary>
    public enum FrameFilterTextComparations
    {
      [Description("=   Es igual a")]
      Igual,
      [Description("<>  No es igual a")]
      NoIgual,
      [Description("[*  Comienza por")]
      ComienzaPor,
      [Description("*]  Termina con")]
      TerminaPor,
      [Description("[ ] Contiene")]
      Contiene,
      [Description("] [ No contiene")]
      NoContiene,
      [Description("\" \" Elementos vacios")]
      Vacios,
    }

    /// <summary>
    /// Only Entre uses the second number box. The condition handler shows that box for Entre alone.
    /// </summary>
    public enum FrameFilterNumberComparations
    {
      [Description("=   Es igual a")]
      Igual,
      [Description("<>  No es igual a")]
      NoIgual,
      [Description(">   Mayor que")]
      MayorQue,
      [Description(">=  Mayor o igual que")]
      MayorOIgualQue,
      [Description("<   Menor que")]
      MenorQue,
      [Description("<=  Menor o igual que")]
      MenosOIgualQue,
      [Description("//  Entre")]
      Entre,
    }

    /// <summary>
    /// Semana, Mes, Trimestre and Año have ewdate1 preset to today minus 7, 30, 90 and 365 days,
    /// with ewdate2 set to today. Hoy, DesdeLaFecha and HastaLaFecha use ewdate1 only.
    /// </summary>
    public enum FrameFilterDateComparations
    {
      [Description("=   Es igual a")]
      Igual,
      [Description("d   Hoy")]
      Hoy,
      [Description("7   Últimos 7 días")]
      Semana,
      [Description("30  Últimos 30 días")]
      Mes,
      [Description("90  Últimos 90 días")]
      Trimestre,
      [Description("1a  Último año")]
      Año,
      [Description("-/  Desde la fecha")]
      DesdeLaFecha,
      [Description("/-  Hasta la fecha")]
      HastaLaFecha,
      [Description("//  Entre")]
      Entre,
    }


    /// <summary>
    /// _AndOr maps Filtrar to " and " and any other member to " or ". RefrescarPermanenciaFiltro
    /// asks the user to choose between the two when a filter is pinned.
    /// </summary>
    public enum CondiconesInclusion
    {
      [Description("-   Filtrar por")]
      Filtrar,
      [Description("+   Incluir al resultado")]
      Incluir
    }


    #endregion
    #region Propiedades

    public string _Alias
    {
      get { return _cAlias; }
      set { _cAlias = value; }
    }

    public string _Campo
    {
      get { return _cCampo; }
      set { _cCampo = value; }
    }


    public string _Tabla
    {
      get { return _cTabla; }
      set { _cTabla = value; }
    }

    public string _DataBase
    {
      get { return _cDataBase; }
      set { _cDataBase = value; }
    }

    public string _CamposCombo
    {
      get { return _cCamposCombo; }
      set { _cCamposCombo = value; }
    }



    /// <summary>
    /// Setting the title also places the pin button 20 px to the right of the measured text. For
    /// example, a title measuring 103 px puts the button at x = 123.
    /// </summary>
    public string _Titulo
    {
      get { return ewcheckboxTitulo.Text; }
      set
      {
        ewcheckboxTitulo.Text = value;
        ewlabelTitulo.Text = value;
        ewbuttonMantenerConfiguracion.Location = new Point(Convert.ToInt32(TextRenderer.MeasureText(value, ewcheckboxTitulo.Font).Width) + 20, ewbuttonMantenerConfiguracion.Location.Y);
      }
    }

    public Dictionary<string, Image> _CheckedLisBoxImages { get { return ewcheckedlistboxValues._ListImages; } set { ewcheckedlistboxValues._ListImages = value; } }

    /// <summary>
    /// The getter returns a fresh list of item strings. The setter treats null as an empty list and
    /// resizes the control around the list.
    /// </summary>
    public List<string> _CheckedLisBoxValues
    {
      get { return ewcheckedlistboxValues.Items.Cast<object>().Select(c => c.ToString()).ToList(); }
      set
      {
        ewcheckedlistboxValues.Items.Clear();

        foreach (string c in value ?? new List<string>())
        {
          _ = ewcheckedlistboxValues.Items.Add(c);
        }

        if (ewcheckedlistboxValues.Items.Count == 0)
        {
          ewcheckedlistboxValues.Visible = false;
          // An empty list is hidden, and the control gives back the list height plus its 6 px gap.
          Height -= ewcheckedlistboxValues.Height + 6;
        }
        else
        {
          // The list shows at most nine rows of 19 px. For example, 3 items give (3 + 1) × 19 = 76
          // px, while 20 items are capped at (8 + 1) × 19 = 171 px.
          var compensadorAltura = (Math.Min(8, ewcheckedlistboxValues.Items.Count) + 1) * 19;

          ewcheckedlistboxValues.Height = compensadorAltura;
          // The control height is set to the list's bottom plus a 6 px margin, and then _Resize
          // re-lays the panels.
          Height = ewcheckedlistboxValues.Top + ewcheckedlistboxValues.Height + 6;
          _Resize();

          // A Boolean filter keeps the list hidden even though the height has been reserved for
          // it.
          if (_Tipo != "Boolean")
          {
            ewcheckedlistboxValues.BringToFront();
            ewcheckedlistboxValues.Visible = true;
          }
        }
      }
    }

    /// <summary>
    /// Read by _SetTipo and _Resize to decide whether the And/Or combo is shown and where the
    /// condition combo starts.
    /// </summary>
    public bool _ConditionsVisible { get; set; }

    /// <summary>
    /// Requires a selection in ewcomboboxAndOr, because a null SelectedValue cannot be unboxed to
    /// the enum and throws.
    /// </summary>
    public string _AndOr => (CondiconesInclusion)ewcomboboxAndOr.SelectedValue == CondiconesInclusion.Filtrar ? " and " : " or ";

    /// <summary>
    /// The checkbox and the plain label are mutually exclusive: hiding the checkbox shows the label
    /// with the same text.
    /// </summary>
    public bool _TituloVisible { get { return ewcheckboxTitulo.Visible; } set { ewcheckboxTitulo.Visible = value; ewlabelTitulo.Visible = !value; } }

    /// <summary>
    /// Setting this to false hides the text clear button. Setting it to true does not show the
    /// button; _SetTactil does that.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool _ButtonDelete
    {
      get { return _lButtonDelete; }
      set
      {
        if (!value)
        {
          ewbuttonBorrarText.Visible = false;
        }

        _lButtonDelete = value;
      }
    }

    /// <summary>
    /// The setter reapplies the touch layout, but _SetTactil does nothing until the control has
    /// been created. OnCreateControl calls it again for that reason.
    /// </summary>
    public bool _Tactil
    {
      get { return _bTactil; }
      set { _bTactil = value; _SetTactil(); }
    }

    /// <summary>
    /// Setting the type calls _SetTipo, which builds the matching panel only on the first call.
    /// </summary>
    public string _Tipo
    {
      get { return _cTipo; }
      set { _cTipo = value; _SetTipo(); }
    }

    /// <summary>
    /// The getter reports whether the dotted focus rectangle is shown.
    /// </summary>
    public bool _FocoVisible
    {
      get
      {
        return panelFoco.Visible;
      }

      // The assigned value is ignored. The Enter and Leave handlers and _Clonar therefore leave
      // panelFoco as it is.
      set
      {
      }
    }

    #region public ePropiedades de estilos generales

    [Category("Varios_Apariencia")]
    [Description("Color del fondo del filtro.")]
    [Localizable(false)]
    [Bindable(false)]
    [Browsable(true)]
    [DisplayName("Color de fondo")]
    [DefaultValue(typeof(System.Drawing.Color), "Control")]
    public Color _ColorFondo
    {
      get
      {
        return _oColorFondo;
      }

      // This also sets the control's own BackColor, so the color takes effect at once.
      set
      {
        _oColorFondo = value;
        BackColor = value;
      }
    }

    [Category("Varios_Apariencia")]
    [Description("Color del fondo del filtro seleccionado.")]
    [Localizable(false)]
    [Bindable(false)]
    [Browsable(true)]
    [DisplayName("Color de fondo seleccionado")]
    [DefaultValue(typeof(System.Drawing.Color), "ControlLight")]
    public Color _ColorFondoSel
    {
      get
      {
        return _oColorFondoSel;
      }

      set
      {
        _oColorFondoSel = value;
      }
    }

    [Category("Varios_Apariencia")]
    [Description("Color del fondo del título del filtro.")]
    [Localizable(false)]
    [Bindable(false)]
    [Browsable(true)]
    [DisplayName("Color de fondo del título")]
    [DefaultValue(typeof(System.Drawing.Color), "Control")]
    public Color _ColorFondoTitol
    {
      get
      {
        return _oColorFondoTitol;
      }

      // Only the title checkbox is recoloured. The plain title label keeps its own background.
      set
      {
        _oColorFondoTitol = value;
        ewcheckboxTitulo.BackColor = value;
      }
    }


    #endregion  //public ePropiedades de estilos generales

    /// <summary>
    /// Pinning or unpinning first updates the pin icon. Pinning can also check the title and show
    /// the inclusion dialog.
    /// </summary>
    public Boolean _FiltroPermanente {
      get
      {
        return lFiltroPermanente;
      }

      set
      {
        lFiltroPermanente = value;
        RefrescarPermanenciaFiltro();
        // The state is saved, and the filters tab icon updated, only when a browser is attached
        // and this filter's row index is already known.
        if (_BrowserUI != null && this._IndBrowser >= 0)
        {
          this._GrabarValoresValoresPorDefectoGuardados();
          if (lFiltroPermanente) { ((BrowserUserControl)_BrowserUI)._tabPageFiltros_MostraIcono(true); }
          else { ((BrowserUserControl)_BrowserUI)._tabPageFiltros_ActualizarIcono(); }
        }
      }
    }

    [Category("Varios_Apariencia")]
    [Description("Color de la fuente del título del filtro.")]
    [Localizable(false)]
    [Bindable(false)]
    [Browsable(true)]
    [DisplayName("Color de la fuente del título")]
    [DefaultValue(typeof(System.Drawing.Color), "ControlText")]
    public Color _ColorFuenteTitol
    {
      get
      {
        return _oColorFuenteTitol;
      }

      // The color is written both to ForeColor and to the checkbox's style settings, so the style
      // system does not repaint it with another color.
      set
      {
        _oColorFuenteTitol = value;

        ewcheckboxTitulo.ForeColor = value;
        ewcheckboxTitulo._PropiedadesDeEstilos._ColorFuente = value;
      }
    }

    /// <summary>
    /// Backing field for _FiltroPermanente. Only the property setter runs the icon refresh and the
    /// save.
    /// </summary>
    private bool lFiltroPermanente;
    /// <summary>
    /// Set by _Dispose.
    /// </summary>
    private bool disposed;
    #endregion
    #region Constructores

    /// <summary>
    /// InitializeComponent must run first, because accionesConstructor uses the combos it creates.
    /// </summary>
    public FrameFilter()
		{
			InitializeComponent();
			accionesConstructor();
		}

    /// <summary>
    /// Hooks VisibleChanged and fills the And/Or combo. It then forces a Reset before any window
    /// handle exists. IsLoading is held true throughout so that the combos' change handlers do not
    /// refilter or save.
    /// </summary>
    private void accionesConstructor()
    {
      this.VisibleChanged += FrameFilter_VisibleChanged;
      IsLoading = true;
      ExtensionesFUNCTIONS.__SetEnumSource(ewcomboboxAndOr, typeof(CondiconesInclusion));
      // force = true makes Reset run even though Created is still false at this point.
      this._Reset(true);
      IsLoading = false;
    }
    #endregion //Constructores

    #region public Estructuraciones

    /// <summary>
    /// Routes the parameterless call to _Dispose(true).
    /// </summary>
    public void Dispose()
    {
      this._Dispose(true);
    }

    /// <summary>
    /// Empties the value list through its property setter, which also shrinks the control. It then
    /// drops the copied check states and disposes every child control before disposing the control
    /// itself and forcing a garbage collection.
    /// </summary>
    public virtual void _Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        this.disposed = true;
      }

      // Assigning null goes through the _CheckedLisBoxValues setter, which clears the items and
      // treats null as an empty list.
      this._CheckedLisBoxValues = null;
      this.copiacheckStates = null;

      foreach (Control ctr in this.Controls)
      {
        ctr.Dispose();
      }


      this.Dispose(true);
      GC.Collect();
    }

    /// <summary>
    /// By the time OnCreateControl runs, the control counts as created, so the Created guard in
    /// _SetTactil passes. The touch layout, the type panel and the horizontal layout are applied
    /// here in that order.
    /// </summary>
    protected override void OnCreateControl()
    {

      this._SetTactil();
      this._SetTipo();
      this._Resize();
      base.OnCreateControl();
    }
    #endregion //Estructuraciones

    #region Undefined EventArgs

    private void EwcheckedlistboxValues_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      // This stays false unless a branch below finds that the click leaves no value checked.
      var tnonechecked = false;
      // check to see if the event is happening as a result of your code
      // setting the value, and ignore it if that is true
      if (this.settingcheckvalue)
      {
        // Nested events raised by the code's own SetItemChecked calls end here, so the
        // synchronisation cannot recurse.
        return;
      }

      // set the flag - we're going to change the Checked value behind the scenes
      this.settingcheckvalue = true;

      // manually set all the other items in the CheckedListBox
      if (this.ewcheckedlistboxValues.Items[e.Index].ToString() == "(Seleccionar todo)")
      {
        // Clicking the select-all entry copies its new state to every other item.
        for (int i = 0; i < this.ewcheckedlistboxValues.Items.Count; i++)
        {
          if (this.ewcheckedlistboxValues.Items[i].ToString() != "(Seleccionar todo)")
          {
            this.ewcheckedlistboxValues.SetItemChecked(i, e.NewValue == CheckState.Checked);
          }
        }

        // Unchecking select-all leaves nothing checked, so subscribers are told the list is empty.
        tnonechecked = e.NewValue == CheckState.Unchecked;
      }
      else if (this.ewcheckedlistboxValues.Items.Contains("(Seleccionar todo)"))
      {
        // Any other item is being clicked. The select-all entry is then set to checked, unchecked
        // or indeterminate to match.
        var lnSeleccionarTodoItemIndex = this.ewcheckedlistboxValues.Items.IndexOf("(Seleccionar todo)");

        // Before the change, two checked entries means select-all plus the item being unchecked.
        // Unchecking it leaves none, so select-all is cleared too.
        if (this.ewcheckedlistboxValues.CheckedItems.Count - 2 == 0 && e.NewValue == CheckState.Unchecked)
        {
          this.ewcheckedlistboxValues.SetItemChecked(lnSeleccionarTodoItemIndex, false);
          tnonechecked = true;
        }
        else if (this.ewcheckedlistboxValues.CheckedItems.Count == this.ewcheckedlistboxValues.Items.Count - 1 && e.NewValue == CheckState.Checked)
        {

          // CheckedItems also counts an indeterminate select-all. For example, with select-all
          // plus 4 values and 3 of them checked, the count is 4 = 5 − 1, so checking the last
          // value makes select-all fully checked.
          this.ewcheckedlistboxValues.SetItemChecked(lnSeleccionarTodoItemIndex, true);
          tnonechecked = false;
        }
        else
        {
          // Any mixed state shows select-all as indeterminate.
          this.ewcheckedlistboxValues.SetItemCheckState(lnSeleccionarTodoItemIndex, CheckState.Indeterminate);
          tnonechecked = false;
        }
      }

      // fire the event if it's non-null
      if (this._EwcheckedlistboxValues_ItemCheck is _EventEwcheckedlistboxValues_ItemCheck _EwcheckedlistboxValues_ItemCheckLIST)
      {
        // Subscribers receive the original event arguments together with the computed empty flag.
        _EwcheckedlistboxValues_ItemCheckLIST(sender, e, tnonechecked);
      }

      // set the flag back
      this.settingcheckvalue = false;
    }
    #endregion //Undefined EventArgs

    #region Overriden Methods

    /// <summary>
    /// Same signature as ItemCheck, plus a flag that is true when the click leaves no value
    /// checked.
    /// </summary>
    public delegate void _EventEwcheckedlistboxValues_ItemCheck(object sender, ItemCheckEventArgs e, bool NoneItemsChecked);
    public delegate void _Event_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e);
    #endregion //Overriden Methods

    #region Metodos privados


    /// <summary>
    /// Reflows the active panel for touch use once the control exists. Inputs move down to Top 40,
    /// clear buttons appear, and the panel and control heights are recomputed from the new input
    /// positions.
    /// </summary>
    private void _SetTactil()
    {
      if (_bTactil && this.Created)
      {
        switch (_cTipo)
        {
          case "String":
          case "Char":
            ewtextboxString._Tactil = true;
            ewbuttonBorrarText.Visible = true;
            ewtextboxString.Top = 40;
            // If the panel height already fits the button, the panel grows by one pixel instead,
            // so its Resize handler still runs and lays out the button.
            if (ewbuttonBorrarText.Top + ewbuttonBorrarText.Height + 4 == ewPanelTexto.Height)
            {
              ewPanelTexto.Height += 1;
            }
            else
            {
              ewPanelTexto.Height = ewbuttonBorrarText.Top + ewbuttonBorrarText.Height + 4;
            }

            // The control grows by a fixed 26 px to make room for the taller text panel.
            Height += 26;
            break;

          case "Decimal":
          case "Int":
          case "Int16":
          case "Int32":
          case "Int64":
          case "Single":
          case "Double":
            ewtextboxNumero._Tactil = true;
            ewbuttonBorrarNumero.Visible = true;
            ewtextboxNumero.Top = 40;
            // For example, a 24 px box at Top 40 gives a panel 40 + 24 + 10 = 74 px high. The
            // control ends 6 px below the panel.
            ewPanelNumero.Height = ewtextboxNumero.Top + ewtextboxNumero.Height + 10;
            Height = ewPanelNumero.Top + ewPanelNumero.Height + 6;
            break;

          case "Date":
          case "DateTime":
            ewtextboxDia._Tactil = true;
            ewtextboxMes._Tactil = true;
            ewtextboxAny._Tactil = true;
            ewtextboxDia.Top = 40;
            ewtextboxMes.Top = 40;
            ewtextboxAny.Top = 40;
            ewbuttonBorrarFecha.Visible = true;
            // The small calendar picker is hidden in touch mode. Es_ewdate1Visible is cleared as
            // well so that SetValor fills the day, month and year boxes instead.
            ewdate1.Visible = false;
            Es_ewdate1Visible = false;
            ewPanelFecha.Height = ewtextboxDia.Top + ewtextboxDia.Height + 10;
            Height = ewPanelFecha.Top + ewPanelFecha.Height + 6;
            break;

          case "Boolean":
            ewradiobuttonSi.Appearance = Appearance.Button;
            ewradiobuttonSi.Height = 36;
            ewradiobuttonSi.Width = 66;
            ewradiobuttonNo.Appearance = Appearance.Button;
            ewradiobuttonNo.Height = 36;
            ewradiobuttonNo.Width = 66;
            ewradiobuttonNo.Top = ewradiobuttonSi.Top + ewradiobuttonSi.Height + 4;
            ewradiobuttonTodos.Appearance = Appearance.Button;
            ewradiobuttonTodos.Height = 36;
            ewradiobuttonTodos.Width = 66;
            ewradiobuttonTodos.Top = ewradiobuttonNo.Top + ewradiobuttonNo.Height + 4;
            ewPanelBool.Height = ewradiobuttonTodos.Top + ewradiobuttonTodos.Height + 10;
            Height = ewPanelBool.Top + ewPanelBool.Height + 6;
            break;
        }
      }
    }

    /// <summary>
    /// Places the title and condition combo, and on the first call builds the panel for _cTipo.
    /// That build picks the condition list and default condition, shows the panel and computes the
    /// expanded height. The control is then collapsed to the title row until the title is checked.
    /// IsLoading is forced on throughout so that setting default conditions does not trigger
    /// refiltering.
    /// </summary>
    private void _SetTipo()
    {
      // The previous IsLoading value is saved so that a call made during construction leaves the
      // flag as it found it.
      bool tlIsLoading = IsLoading;
      IsLoading = true;

      if (_ConditionsVisible)
      {
        ewcomboboxAndOr.Visible = true;
      }
      else
      {
        ewcomboboxAndOr.Visible = false;
      }

      ewcheckboxTitulo.Top = 3;
      ewcheckboxTitulo.Left = 3;
      ewlabelTitulo.Top = 3;
      ewlabelTitulo.Left = 3;
      // The condition row starts just below the title. For example, a 19 px title at Top 3 gives a
      // separator of 22, and the value panels sit 3 px above that at 19.
      int llnSeparador = ewcheckboxTitulo.Height + ewcheckboxTitulo.Top;
      int llnPadding = 0;
      // The starting height is kept to detect whether the type setup changed it. If it did, the
      // value list is moved below the new bottom.
      int llnAlturaTemp = this.Height;
      ewcomboboxAndOr.Top = llnSeparador;
      ewcomboboxCondicion.Top = llnSeparador;
      ewcomboboxCondicion.Left = 3;

      if (!created)
      {
        // Me lo traigo aquí para que cada vez no lo vuelva a ejecutar cuando se usa la figura copiar fantasma, y consumir mucha memoria en el momento de borrar los controles del fantasma
        created = true;
        switch (_cTipo)
        {
          case "String":
          case "Char":
          // Unknown type names get the text comparisons, matching the default branches of the
          // other switches.
          default:
            ExtensionesFUNCTIONS.__SetEnumSource(ewcomboboxCondicion, typeof(FrameFilterTextComparations));

            // The same rule as Reset and BusquedaIntermedia: intermediate search starts with
            // Contiene, otherwise with ComienzaPor.
            if (ewcheckBoxIntermedia.Checked)
            {
              ewcomboboxCondicion.SelectedValue = FrameFilterTextComparations.Contiene;
            }
            else
            {
              ewcomboboxCondicion.SelectedValue = FrameFilterTextComparations.ComienzaPor;
            }

            ewcomboboxCondicion.Visible = true;
            ewPanelTexto.Visible = true;

            ewPanelTexto.Left = ewcomboboxCondicion.Left + ewcomboboxCondicion.Width + 3;
            ewPanelTexto.Top = llnSeparador - 3;

            // The text panel's expanded height is its bottom minus 26 px. For example, Top 19 and
            // height 55 give 48.
            Height = (ewPanelTexto.Top + ewPanelTexto.Height) - 20 - 6;
            break;

          case "Decimal":
          case "Single":
          case "Double":

            ExtensionesFUNCTIONS.__SetEnumSource(ewcomboboxCondicion, typeof(FrameFilterNumberComparations));
            ewcomboboxCondicion.SelectedValue = FrameFilterNumberComparations.Igual;
            ewcomboboxCondicion.Visible = true;
            ewPanelNumero.Visible = true;

            ewPanelNumero.Left = ewcomboboxCondicion.Left + ewcomboboxCondicion.Width + 3;
            ewPanelNumero.Top = llnSeparador - 3;

            Height = ewPanelNumero.Top + ewPanelNumero.Height + llnPadding;
            break;

          case "Int":
          case "Int32":
            ExtensionesFUNCTIONS.__SetEnumSource(ewcomboboxCondicion, typeof(FrameFilterNumberComparations));
            ewcomboboxCondicion.SelectedValue = FrameFilterNumberComparations.Igual;
            ewcomboboxCondicion.Visible = true;
            ewPanelNumero.Visible = true;

            ewPanelNumero.Left = ewcomboboxCondicion.Left + ewcomboboxCondicion.Width + 3;
            ewPanelNumero.Top = llnSeparador - 3;

            Height = ewPanelNumero.Top + ewPanelNumero.Height + llnPadding;
            // MaxLength is one digit shorter than the type's maximum, so any typed value fits.
            // int.MaxValue has 10 digits, giving 9; short gives 4 and long gives 18.
            ewtextboxNumero.MaxLength = Convert.ToInt32(int.MaxValue.ToString().Length - 1);
            ewtextboxNumeroHasta.MaxLength = Convert.ToInt32(int.MaxValue.ToString().Length - 1);
            break;

          case "Int16":
            ExtensionesFUNCTIONS.__SetEnumSource(ewcomboboxCondicion, typeof(FrameFilterNumberComparations));
            ewcomboboxCondicion.SelectedValue = FrameFilterNumberComparations.Igual;
            ewcomboboxCondicion.Visible = true;
            ewPanelNumero.Visible = true;

            ewPanelNumero.Left = ewcomboboxCondicion.Left + ewcomboboxCondicion.Width + 3;
            ewPanelNumero.Top = llnSeparador - 3;

            Height = ewPanelNumero.Top + ewPanelNumero.Height + llnPadding;
            ewtextboxNumero.MaxLength = Convert.ToInt32(short.MaxValue.ToString().Length - 1);
            ewtextboxNumeroHasta.MaxLength = Convert.ToInt32(short.MaxValue.ToString().Length - 1);
            break;

          case "Int64":
            ExtensionesFUNCTIONS.__SetEnumSource(ewcomboboxCondicion, typeof(FrameFilterNumberComparations));
            ewcomboboxCondicion.SelectedValue = FrameFilterNumberComparations.Igual;
            ewcomboboxCondicion.Visible = true;
            ewPanelNumero.Visible = true;

            ewPanelNumero.Left = ewcomboboxCondicion.Left + ewcomboboxCondicion.Width + 3;
            ewPanelNumero.Top = llnSeparador - 3;

            Height = ewPanelNumero.Top + ewPanelNumero.Height + llnPadding;
            ewtextboxNumero.MaxLength = Convert.ToInt32(long.MaxValue.ToString().Length - 1);
            ewtextboxNumeroHasta.MaxLength = Convert.ToInt32(long.MaxValue.ToString().Length - 1);
            break;

          case "Date":
          case "DateTime":
            ExtensionesFUNCTIONS.__SetEnumSource(ewcomboboxCondicion, typeof(FrameFilterDateComparations));
            ewcomboboxCondicion.SelectedValue = FrameFilterDateComparations.Igual;
            ewcomboboxCondicion.Visible = true;
            ewPanelFecha.Visible = true;

            ewPanelFecha.Left = ewcomboboxCondicion.Left + ewcomboboxCondicion.Width + 3;
            ewPanelFecha.Top = llnSeparador - 3;

            Height = ewPanelFecha.Top + ewPanelFecha.Height + llnPadding;
            break;

          case "Boolean":
            // Yes/no filters have no condition choice, only the three radio buttons.
            ewcomboboxCondicion.Visible = false;
            ewPanelBool.Visible = true;

            ewPanelBool.Top = llnSeparador - 3;

            Height = ewPanelBool.Top + ewPanelBool.Height + llnPadding;
            break;
          case "ComboBox":
            ewcomboboxCondicion.Visible = false;
            ewPanelFiltro.Visible = true;

            ewPanelFiltro.Top = llnSeparador - 3;
            // ConfiguraComboBox can resize the panel in touch mode, so it must run before the
            // expanded height is taken from the panel.
            this.ConfiguraComboBox();

            Height = ewPanelFiltro.Top + ewPanelFiltro.Height + llnPadding;
            break;
        }

        // The value list is kept 6 px below the expanded area whenever the type setup changed the
        // height.
        if (llnAlturaTemp != this.Height)
        {
          this.ewcheckedlistboxValues.Top = this.Height + 6;
        }

        // The expanded height is recorded, then the control collapses to the title row. Checking
        // the title restores the recorded height.
        this.framefilterheight = this.Height;
        Height = ewcheckboxTitulo.Height;
      }

      // Restores the caller's IsLoading state instead of clearing it.
      IsLoading = tlIsLoading;
    }

    /// <summary>
    /// Shows the type's panel only while the title is checked, and can move focus into it. For the
    /// ComboBox type the focus target is the read-only code box, which is only made visible in
    /// touch mode.
    /// </summary>
    private void SetPanelsVisible(bool setfocusonfilter = false)
    {
      switch (_cTipo)
      {
        case "String":
        case "Char":
        default:
          ewPanelTexto.Visible = ewcheckboxTitulo.Checked;
          ewtextboxString.Visible = ewcheckboxTitulo.Checked;
          if (setfocusonfilter && ewcheckboxTitulo.Checked)
          {
            ewtextboxString.Focus();
          }

          break;

        case "Decimal":
        case "Int":
        case "Int16":
        case "Int32":
        case "Int64":
        case "Single":
        case "Double":
          ewPanelNumero.Visible = ewcheckboxTitulo.Checked;
          if (setfocusonfilter && ewcheckboxTitulo.Checked)
          {
            ewtextboxNumero.Focus();
          }

          break;

        case "Date":
        case "DateTime":
          ewPanelFecha.Visible = ewcheckboxTitulo.Checked;
          if (setfocusonfilter && ewcheckboxTitulo.Checked)
          {
            ewtextboxDia.Focus();
          }

          break;

        case "Boolean":
          ewPanelBool.Visible = ewcheckboxTitulo.Checked;

          if (setfocusonfilter && ewcheckboxTitulo.Checked)
          {
            ewradiobuttonTodos.Focus();
          }

          break;

        case "ComboBox":
          ewPanelFiltro.Visible = ewcheckboxTitulo.Checked;

          if (setfocusonfilter && ewcheckboxTitulo.Checked)
          {
            ewtextboxFiltro.Focus();
          }

          break;
      }
    }

    /// <summary>
    /// Keeps panel visibility in step with the title checkbox whenever the control is shown or
    /// hidden.
    /// </summary>
    private void FrameFilter_VisibleChanged(object sender, EventArgs e)
    {
      this.SetPanelsVisible();
    }

    /// <summary>
    /// Horizontal layout. The condition combo follows the And/Or combo when conditions are visible.
    /// Every value panel starts 2 px right of the condition combo and stretches to 4 px from the
    /// right edge. For example, Width 196 with the combo at Left 2 and Width 41 gives panels at
    /// Left 45 and Width 147.
    /// </summary>
    private void _Resize()
    {

      if (_ConditionsVisible)
      {
        ewcomboboxAndOr.Left = 2;
        ewcomboboxCondicion.Left = ewcomboboxAndOr.Left + ewcomboboxAndOr.Width + 2;
        ewPanelBool.Left = ewcomboboxAndOr.Left + ewcomboboxAndOr.Width + 2;
      }
      else
      {
        ewcomboboxCondicion.Left = 2;
        ewPanelBool.Left = 2;
      }

      ewPanelFecha.Left = ewcomboboxCondicion.Left + ewcomboboxCondicion.Width + 2;
      ewPanelNumero.Left = ewPanelFecha.Left;
      ewPanelTexto.Left = ewPanelFecha.Left;
      ewPanelFiltro.Left = ewPanelFecha.Left;
      // The yes/no panel has its own left edge because it has no condition combo in front of it.
      ewPanelBool.Width = Width - ewPanelBool.Left - 4;
      ewPanelFecha.Width = Width - ewPanelFecha.Left - 4;
      ewPanelNumero.Width = ewPanelFecha.Width;
      ewPanelTexto.Width = ewPanelFecha.Width;
      ewPanelFiltro.Width = ewPanelFecha.Width;

      // The focus rectangle is inset so that its 2 px dotted border stays inside the control.
      panelFoco.Left = 2;
      panelFoco.Top = 2;
      panelFoco.Width = Width - 6;
      panelFoco.Height = Height - 6;
    }

    /// <summary>
    /// While the lookup combo's dropdown is open, the parent form is told not to capture the Up and
    /// Down keys.
    /// </summary>
    private void ewcomboboxFiltro__Click_Combo_DropDown(bool tbCombo_Desplegado)
    {
      if (this._FormParent != null && this._FormParent != null)
      {
        _FormParent._NoCapturarUpDown = tbCombo_Desplegado;
      }
    }

    /// <summary>
    /// Resizes during construction are ignored. OnCreateControl runs _Resize once the control
    /// exists.
    /// </summary>
    private void FrameFilter_Resize(object sender, EventArgs e)
    {
      if (this.Created)
      {
        this._Resize();
      }
    }
    #endregion //Metodos privados 

    #region Delegated Methods
    #endregion //Delegated Methods 

    #region Metodos privados y funciones
    /// <summary>
    /// Clears all inputs and restores the default condition for the type. A pinned filter is left
    /// untouched unless incluirPermanente is true. The force argument is not read here.
    /// </summary>
    private void Reset(bool force, bool desmarcar = false, bool incluirPermanente = false)
    {
      if (!incluirPermanente && this._FiltroPermanente) { return; }
      // While refreshing is set, each cleared box's TextChanged handler returns from
      // FiltroAutomatico without filtering.
      refreshing = true;
      if (desmarcar) { ewcheckboxTitulo.Checked = false; }
      // Index 1 of the list filled from CondiconesInclusion.
      ewcomboboxAndOr.SelectedIndex = 1;
      ewtextboxString.Text = "";
      ewtextboxNumero.Text = "";
      ewtextboxNumeroHasta.Text = "";
      ewradiobuttonTodos.Checked = true;
      ewcomboboxFiltro._Codigo = "";

      switch (_cTipo)
      {
        case "String":
        default:
          if (ewcheckBoxIntermedia.Checked)
          {
            ewcomboboxCondicion.SelectedValue = FrameFilterTextComparations.Contiene;
          }
          else
          {
            ewcomboboxCondicion.SelectedValue = FrameFilterTextComparations.ComienzaPor;
          }

          break;

        case "Int":
        case "Int16":
        case "Int32":
        case "Int64":
        case "Decimal":
        case "Single":
        case "Double":
          ewcomboboxCondicion.SelectedValue = FrameFilterNumberComparations.Igual;
          break;

        case "Date":
        case "DateTime":
          ewcomboboxCondicion.SelectedValue = FrameFilterDateComparations.Igual;
          // Both pickers return to today's date, and the day, month and year boxes are emptied.
          ewdate1.Value = DateTime.Today.Date;
          ewdate2.Value = DateTime.Today.Date;
          ewtextboxDia.Text = "";
          ewtextboxMes.Text = "";
          ewtextboxAny.Text = "";
          break;
      }

      refreshing = false;
    }

    /// <summary>
    /// The keyboard shortcut toggles the filter open or closed and focuses its input when it opens.
    /// nKey is not used.
    /// </summary>
    private void MessageManager__TeclaFiltros(int nKey = 0)
    {
      ewcheckboxTitulo.Checked = !ewcheckboxTitulo.Checked;
      this.SetPanelsVisible(true);
    }
    #endregion //Metodos privados y funciones

    #region Métodos Privados

    #region WHERE
    /// <summary>
    /// Builds the SQL condition for a date column from the condition combo and the date inputs. In
    /// custom-table mode, Igual compares derived columns named ___DAY_, ___MONTH_ or ___YEAR_
    /// followed by the field, instead of calling SQL functions. The range branches embed
    /// ToShortDateString text, which follows the current culture's short date format.
    /// </summary>
    private string WhereDate(bool tbCaseSensitive, bool llPersonalitzada = false)
    {
      string lcSQL = "";
      string lcSeparador = "";
      FrameFilterDateComparations lnCondicion = (FrameFilterDateComparations)ewcomboboxCondicion.SelectedValue;
      string lcDia = ewtextboxDia.Text;
      string lcMes = ewtextboxMes.Text;
      string lcAny = ewtextboxAny.Text;
      DateTime ldDesde = ewdate1.Value.Date;
      DateTime ldHasta = ewdate2.Value.Date;

      switch (lnCondicion)
      {
        // Each non-blank part adds one equality, joined by " And ". For example, day 5 and month 3
        // with field F give "DAY(F) = 5 And MONTH(F) = 3". All-blank boxes yield an empty string,
        // meaning no condition.
        case FrameFilterDateComparations.Igual:
          if (!string.IsNullOrWhiteSpace(lcDia))
          {
            if (!llPersonalitzada)
            {
              lcSQL += lcSeparador + "DAY(" + _cCampo + ") = " + lcDia;
            }
            else
            {
              lcSQL += lcSeparador + "___DAY_" + _cCampo + " = " + lcDia;
            }

            lcSeparador = " And ";
          }

          if (!string.IsNullOrWhiteSpace(lcMes))
          {
            if (!llPersonalitzada)
            {
              lcSQL += lcSeparador + "MONTH(" + _cCampo + ") = " + lcMes;
            }
            else
            {
              lcSQL += lcSeparador + "___MONTH_" + _cCampo + " = " + lcMes;
            }

            lcSeparador = " And ";
          }

          if (!string.IsNullOrWhiteSpace(lcAny))
          {
            if (!llPersonalitzada)
            {
              lcSQL += lcSeparador + "YEAR(" + _cCampo + ") = " + lcAny;
            }
            else
            {
              lcSQL += lcSeparador + "___YEAR_" + _cCampo + " = " + lcAny;
            }

            lcSeparador = " And ";
          }
          break;
        // Compares the day, month and year segments of the field's Convert(char, ..., 103) text
        // with ewdate1's date, using zero-padded day and month in the LIKE patterns.
        case FrameFilterDateComparations.Hoy:
          lcSQL += lcSeparador + " Convert(char, " + _cCampo + ", 103) LIKE '" + ldDesde.Date.Day.ToString().Trim().PadLeft(2, '0') + "/%' and " +
            " Convert(char, " + _cCampo + ", 103) LIKE '%/" + ldDesde.Date.Month.ToString().PadLeft(2, '0') + "/%' and " +
            " Convert(char, " + _cCampo + ", 103) LIKE '%/" + ldDesde.Date.Year.ToString() + "%'";

          break;
        case FrameFilterDateComparations.Semana:
          lcSQL += lcSeparador + _cCampo + " >= '" + ldDesde.Date.ToShortDateString() + "'";
          // " 23:59:59" is appended to the upper bound so that rows timed during the last day are
          // still included.
          lcSQL += " And " + _cCampo + " <= '" + ldHasta.Date.ToShortDateString() + " 23:59:59'";
          break;
        case FrameFilterDateComparations.Mes:
          lcSQL += lcSeparador + _cCampo + " >= '" + ldDesde.Date.ToShortDateString() + "'";
          lcSQL += " And " + _cCampo + " <= '" + ldHasta.Date.ToShortDateString() + " 23:59:59'";
          break;
        case FrameFilterDateComparations.Trimestre:
          lcSQL += lcSeparador + _cCampo + " >= '" + ldDesde.Date.ToShortDateString() + "'";
          lcSQL += " And " + _cCampo + " <= '" + ldHasta.Date.ToShortDateString() + " 23:59:59'";
          break;
        case FrameFilterDateComparations.Año:
          lcSQL += lcSeparador + _cCampo + " >= '" + ldDesde.Date.ToShortDateString() + "'";
          lcSQL += " And " + _cCampo + " <= '" + ldHasta.Date.ToShortDateString() + " 23:59:59'";
          break;
        case FrameFilterDateComparations.DesdeLaFecha:
          lcSQL += lcSeparador + _cCampo + " >= '" + ldDesde.Date.ToShortDateString() + "'";
          break;
        case FrameFilterDateComparations.HastaLaFecha:
          // HastaLaFecha uses ewdate1, because only that picker is shown for this condition.
          lcSQL += lcSeparador + _cCampo + " <= '" + ldDesde.Date.ToShortDateString() + " 23:59:59'";
          break;
        case FrameFilterDateComparations.Entre:
          lcSQL += lcSeparador + _cCampo + " >= '" + ldDesde.Date.ToShortDateString() + "'";
          lcSQL += " And " + _cCampo + " <= '" + ldHasta.Date.ToShortDateString() + " 23:59:59'";
          break;
      }

      return lcSQL;
    }


    /// <summary>
    /// Builds the SQL comparison for a numeric column. An empty string means there is no condition.
    /// Entre needs both boxes filled. For example, 10 and 20 on field F give "(F &gt;= 10 And F
    /// &lt;= 20)".
    /// </summary>
    private string WhereNumeric(bool tbCaseSensitive, bool llPersonalitzada = false)
    {
      string lcSQL = "";
      FrameFilterNumberComparations lnCondicion = (FrameFilterNumberComparations)ewcomboboxCondicion.SelectedValue;

      string lcNumero = ewtextboxNumero.Text.Trim();
      int comprobaNumero = lcNumero.Length;
      // A trailing minus is dropped. "12-" becomes "12", and a lone "-" becomes "", which adds no
      // condition.
      lcNumero = (comprobaNumero > 0 && lcNumero.Substring(comprobaNumero - 1, 1) == "-") ? lcNumero.Substring(0, comprobaNumero - 1) : ewtextboxNumero.Text;
      string lcNumeroHasta = ewtextboxNumeroHasta.Text;

      switch (lnCondicion)
      {
        case FrameFilterNumberComparations.Igual:
          // The configured decimal separator becomes '.' in SQL. For example, with ',' as the
          // separator, "3,5" gives "F = 3.5".
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            lcSQL = _cCampo + " = " + lcNumero.Replace(wcpoint, '.');
          }
          break;
        case FrameFilterNumberComparations.NoIgual:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            lcSQL = _cCampo + " <> " + lcNumero.Replace(wcpoint, '.');
          }
          break;
        case FrameFilterNumberComparations.MayorQue:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            lcSQL = _cCampo + " > " + lcNumero.Replace(wcpoint, '.');
          }
          break;
        case FrameFilterNumberComparations.MayorOIgualQue:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            lcSQL = _cCampo + " >= " + lcNumero.Replace(wcpoint, '.');
          }
          break;
        case FrameFilterNumberComparations.MenorQue:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            lcSQL = _cCampo + " < " + lcNumero.Replace(wcpoint, '.');
          }
          break;
        case FrameFilterNumberComparations.MenosOIgualQue:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            lcSQL = _cCampo + " <= " + lcNumero.Replace(wcpoint, '.');
          }
          break;
        case FrameFilterNumberComparations.Entre:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-" && !string.IsNullOrWhiteSpace(lcNumeroHasta) && lcNumeroHasta != "-")
          {
            if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
            {
              lcSQL = "(" + _cCampo + " >= " + lcNumero.Replace(wcpoint, '.');
            }

            if (!string.IsNullOrWhiteSpace(lcNumeroHasta) && lcNumeroHasta != "-")
            {
              lcSQL += " And " + _cCampo + " <= " + lcNumeroHasta.Replace(wcpoint, '.') + ")";
            }
          }
          break;
      }

      return lcSQL;
    }

    /// <summary>
    /// Builds the SQL LIKE condition for a text column. The typed value is escaped first. Unless
    /// the search is case-sensitive, the normal mode compares upper-cased column and value.
    /// Custom-table mode skips the upper-casing and the space handling. Blank input gives no
    /// condition except for Vacios.
    /// </summary>
    private string WhereString(bool tbCaseSensitive, bool llPersonalitzada = false)
    {
      string lcSQL = "";
      string lcValor = "";
      lcValor = ewtextboxString.Text;
      FrameFilterTextComparations lnCondicion = (FrameFilterTextComparations)ewcomboboxCondicion.SelectedValue;

      if (!string.IsNullOrWhiteSpace(lcValor))
      {
        // Escaping must happen before the % wildcards are added below, or those wildcards would be
        // escaped too.
        lcValor = this._TrataCaracteresEspeciales(lcValor);
        switch (lnCondicion)
        {
          case FrameFilterTextComparations.Igual:
            if (!tbCaseSensitive && !llPersonalitzada)
            {
              lcSQL = "Upper([" + _cCampo + "])  Like '" + lcValor.ToUpper() + "'";
            }
            else
            {
              lcSQL = "[" + _cCampo + "] Like '" + lcValor + "'";
            }
            break;
          case FrameFilterTextComparations.NoIgual:
            if (!tbCaseSensitive && !llPersonalitzada)
            {
              lcSQL = "Upper([" + _cCampo + "]) Not Like '" + lcValor.ToUpper() + "'";
            }
            else
            {
              lcSQL = "[" + _cCampo + "] Not Like '" + lcValor + "'";
            }
            break;
          case FrameFilterTextComparations.ComienzaPor:
            if (llPersonalitzada)
            {
              lcSQL = "[" + _cCampo + "] Like '" + lcValor + "%'";
            }
            else
            {
              if (!tbCaseSensitive)
              {
                // Spaces are removed from both the column and the value. Typing "ab c" therefore
                // matches "abc…" as well as "a b c…".
                lcSQL = "Upper(REPLACE([" + _cCampo + "], ' ', ''))  Like '" + lcValor.ToUpper().Replace(" ", "") + "%'";
              }
              else
              {
                lcSQL = "REPLACE([" + _cCampo + "], ' ', '') Like '" + lcValor.Replace(" ", "") + "%'";
              }
            }

            break;
          case FrameFilterTextComparations.TerminaPor:
            if (!tbCaseSensitive && !llPersonalitzada)
            {
              lcSQL = "Upper([" + _cCampo + "])  Like '%" + lcValor.ToUpper() + "'";
            }
            else
            {
              lcSQL = "[" + _cCampo + "] Like '%" + lcValor + "'";
            }
            break;
          case FrameFilterTextComparations.Contiene:

            if (llPersonalitzada)
            {
              lcSQL = "[" + _cCampo + "] Like '%" + lcValor + "%'";
            }
            else
            {
              // Each space-separated word must appear somewhere. For example, "red car" gives
              // "(Upper([F]) Like '%RED%' and Upper([F]) Like '%CAR%')". Two consecutive spaces
              // produce an empty word, whose '%%' pattern matches any non-null value.
              string[] option = lcValor.Split(' ');
              string lcInSeparador = "";
              for (int i = 0; i < option.Length; i++)
              {
                string t = option[i];
                if (!tbCaseSensitive)
                {
                  lcSQL += lcInSeparador + "Upper([" + _cCampo + "]) Like '%" + t.ToUpper() + "%'";
                }
                else
                {
                  lcSQL += lcInSeparador + "[" + _cCampo + "] Like '%" + t + "%'";
                }

                lcInSeparador = " and ";
              }

              lcSQL = "(" + lcSQL + ")";
            }

            break;
          case FrameFilterTextComparations.NoContiene:
            if (!tbCaseSensitive && !llPersonalitzada)
            {
              lcSQL = "Upper([" + _cCampo + "]) Not Like '%" + lcValor.ToUpper() + "%'";
            }
            else
            {
              lcSQL = "[" + _cCampo + "] Not Like '%" + lcValor + "%'";
            }
            break;
          // Vacios ignores the typed text and selects both empty strings and NULLs.
          case FrameFilterTextComparations.Vacios:
            lcSQL = "[" + _cCampo + "] = '' OR [" + _cCampo + "] IS NULL";
            break;
        }
      }
      else
      {
        if (lnCondicion == FrameFilterTextComparations.Vacios)
        {
          lcSQL = "[" + _cCampo + "] = '' OR [" + _cCampo + "] IS NULL";
        }
      }

      return lcSQL;
    }

    #endregion //WHERE

    #region _Where
    /// <summary>
    /// In-memory date test for one cell. It returns whether the cell passes and sets
    /// tlHayCondicionFiltro only when a condition was actually applied. A null cell fails every
    /// range condition without setting the flag. With Igual and all boxes blank, the cell passes
    /// with the flag unchanged.
    /// </summary>
    private bool WhereDate(object toValorCelda, ref bool tlHayCondicionFiltro)
    {
      bool tlCumpleCondicionFiltro = true;
      DateTime? ldValorCampoActual;
      ldValorCampoActual = null;
      // A null cell stays null. Any other value goes through Convert.ToDateTime.
      if (toValorCelda != null)
      {
        ldValorCampoActual = Convert.ToDateTime(toValorCelda);
      }

      FrameFilterDateComparations lnCondicion = (FrameFilterDateComparations)ewcomboboxCondicion.SelectedValue;
      string lcDia = ewtextboxDia.Text;
      string lcMes = ewtextboxMes.Text;
      string lcAny = ewtextboxAny.Text;
      DateTime ldDesde = ewdate1.Value.Date;
      DateTime ldHasta = ewdate2.Value.Date;

      switch (lnCondicion)
      {
        case FrameFilterDateComparations.Igual:
          if (!string.IsNullOrWhiteSpace(lcDia))
          {
            tlCumpleCondicionFiltro = ldValorCampoActual != null && Convert.ToDateTime(ldValorCampoActual).Day == Convert.ToInt32(lcDia);
            tlHayCondicionFiltro = true;
          }

          if (!string.IsNullOrWhiteSpace(lcMes))
          {
            // Each part is tested only if the earlier parts passed, so any mismatch keeps the
            // result false.
            tlCumpleCondicionFiltro = tlCumpleCondicionFiltro ? ldValorCampoActual != null && Convert.ToDateTime(ldValorCampoActual).Month == Convert.ToInt32(lcMes) : false;
            tlHayCondicionFiltro = true;
          }

          if (!string.IsNullOrWhiteSpace(lcAny))
          {
            tlCumpleCondicionFiltro = tlCumpleCondicionFiltro ? ldValorCampoActual != null && Convert.ToDateTime(ldValorCampoActual).Year == Convert.ToInt32(lcAny) : false;
            tlHayCondicionFiltro = true;
          }
          break;
        // Hoy compares with ewdate1, which the condition handler sets to today, rather than
        // reading the clock here.
        case FrameFilterDateComparations.Hoy:
          if (ldValorCampoActual == null)
          {
            tlCumpleCondicionFiltro = false;
          }
          else
          {
            var ldFecha = Convert.ToDateTime(ldValorCampoActual);
            tlCumpleCondicionFiltro = ldFecha.Day == ldDesde.Day && ldFecha.Month == ldDesde.Month && ldFecha.Year == ldDesde.Year;
            tlHayCondicionFiltro = true;
          }

          break;
        case FrameFilterDateComparations.Semana:
        case FrameFilterDateComparations.Mes:
        case FrameFilterDateComparations.Trimestre:
        case FrameFilterDateComparations.Año:
        case FrameFilterDateComparations.Entre:
          if (ldValorCampoActual == null)
          {
            tlCumpleCondicionFiltro = false;
          }
          else
          {
            // The upper bound is stretched to 23:59:59, matching the SQL version, so values with a
            // time on the last day pass.
            ldHasta = ldHasta.AddHours(23).AddMinutes(59).AddSeconds(59);
            tlCumpleCondicionFiltro = Convert.ToDateTime(ldValorCampoActual) >= ldDesde && Convert.ToDateTime(ldValorCampoActual) <= ldHasta;
            tlHayCondicionFiltro = true;
          }

          break;
        case FrameFilterDateComparations.DesdeLaFecha:
          if (ldValorCampoActual == null)
          {
            tlCumpleCondicionFiltro = false;
          }
          else
          {
            tlCumpleCondicionFiltro = Convert.ToDateTime(ldValorCampoActual) >= ldDesde;
            tlHayCondicionFiltro = true;
          }
          break;
        case FrameFilterDateComparations.HastaLaFecha:
          if (ldValorCampoActual == null)
          {
            tlCumpleCondicionFiltro = false;
          }
          else
          {
            // HastaLaFecha takes its single bound from ewdate1, stretched to the end of that day.
            ldDesde = ldDesde.AddHours(23).AddMinutes(59).AddSeconds(59);
            tlCumpleCondicionFiltro = Convert.ToDateTime(ldValorCampoActual) <= ldDesde;
            tlHayCondicionFiltro = true;
          }

          break;
      }
      return tlCumpleCondicionFiltro;
    }

    /// <summary>
    /// In-memory version of the text filter. It compares the typed value as it is, without the
    /// LIKE escaping used for SQL.
    /// </summary>
    private bool WhereString(string tcValorCelda, bool tbCaseSensitive, ref bool tlHayCondicionFiltro)
    {
      // Convert.ToString turns a null cell into an empty string before it reaches here, so no
      // comparison below sees null.
      bool tlCumpleCondicionFiltro = true;
      string lcValor = "";
      lcValor = ewtextboxString.Text;
      FrameFilterTextComparations lnCondicion = (FrameFilterTextComparations)ewcomboboxCondicion.SelectedValue;
      // Any non-blank text counts as an active condition, and so does Vacios, even with nothing
      // typed.
      tlHayCondicionFiltro = !string.IsNullOrWhiteSpace(lcValor) || lnCondicion == FrameFilterTextComparations.Vacios;
      if (!string.IsNullOrWhiteSpace(lcValor) || lnCondicion == FrameFilterTextComparations.Vacios)
      {
        switch (lnCondicion)
        {
          case FrameFilterTextComparations.Igual:
            if (!tbCaseSensitive)
            {
              tlCumpleCondicionFiltro = tcValorCelda.ToUpper() == lcValor.ToUpper();
            }
            else
            {
              tlCumpleCondicionFiltro = tcValorCelda == lcValor;
            }
            break;
          case FrameFilterTextComparations.NoIgual:
            if (!tbCaseSensitive)
            {
              tlCumpleCondicionFiltro = tcValorCelda.ToUpper() != lcValor.ToUpper();
            }
            else
            {
              tlCumpleCondicionFiltro = tcValorCelda != lcValor;
            }
            break;
          case FrameFilterTextComparations.ComienzaPor:
            if (!tbCaseSensitive)
            {
              tlCumpleCondicionFiltro = tcValorCelda.ToUpper().StartsWith(lcValor.ToUpper());
            }
            else
            {
              tlCumpleCondicionFiltro = tcValorCelda.StartsWith(lcValor);
            }
            break;
          case FrameFilterTextComparations.TerminaPor:
            if (!tbCaseSensitive)
            {
              tlCumpleCondicionFiltro = tcValorCelda.ToUpper().EndsWith(lcValor.ToUpper());
            }
            else
            {
              tlCumpleCondicionFiltro = tcValorCelda.EndsWith(lcValor);
            }
            break;
          // Unlike the SQL builder, Contiene looks for the whole typed text as one substring
          // rather than for each word separately.
          case FrameFilterTextComparations.Contiene:
            if (!tbCaseSensitive)
            {
              tlCumpleCondicionFiltro = tcValorCelda.ToUpper().Contains(lcValor.ToUpper());
            }
            else
            {
              tlCumpleCondicionFiltro = tcValorCelda.Contains(lcValor);
            }
            break;
          case FrameFilterTextComparations.NoContiene:
            if (!tbCaseSensitive)
            {
              tlCumpleCondicionFiltro = !tcValorCelda.ToUpper().Contains(lcValor.ToUpper());
            }
            else
            {
              tlCumpleCondicionFiltro = !tcValorCelda.Contains(lcValor);
            }
            break;
          // A cell made only of whitespace also counts as empty here.
          case FrameFilterTextComparations.Vacios:
            tlCumpleCondicionFiltro = string.IsNullOrWhiteSpace(tcValorCelda);
            break;
        }
      }
      else
      {
        if (lnCondicion == FrameFilterTextComparations.Vacios)
        {
          tlCumpleCondicionFiltro = string.IsNullOrWhiteSpace(tcValorCelda);
        }
      }

      return tlCumpleCondicionFiltro;
    }

    /// <summary>
    /// In-memory numeric test. The cell and both boxes are converted to double, so the comparisons
    /// are floating-point. The typed text is parsed with the current culture. tlHayCondicionFiltro
    /// is set only when the chosen condition has the values it needs.
    /// </summary>
    private bool WhereNumeric(object toValorCelda, ref bool tlHayCondicionFiltro)
    {
      bool tlCumpleCondicionFiltro = true;
      string lcNumero = "";
      FrameFilterNumberComparations lnCondicion = (FrameFilterNumberComparations)ewcomboboxCondicion.SelectedValue;

      lcNumero = ewtextboxNumero.Text;
      string lcNumeroHasta = ewtextboxNumeroHasta.Text;

      double numericodble = Convert.ToDouble(toValorCelda);

      double numerico = 0;

      // A blank box stays 0, but the switch below ignores the box when it is blank.
      if (!string.IsNullOrWhiteSpace(lcNumero))
      {
        numerico = Convert.ToDouble(lcNumero);
      }

      double numericoHasta = 0;

      if (!string.IsNullOrWhiteSpace(lcNumeroHasta))
      {
        numericoHasta = Convert.ToDouble(lcNumeroHasta);
      }

      switch (lnCondicion)
      {
        case FrameFilterNumberComparations.Igual:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            tlCumpleCondicionFiltro = numericodble == numerico;
            tlHayCondicionFiltro = true;
          }
          break;
        case FrameFilterNumberComparations.NoIgual:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            tlCumpleCondicionFiltro = numericodble != numerico;
            tlHayCondicionFiltro = true;
          }
          break;
        case FrameFilterNumberComparations.MayorQue:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            tlCumpleCondicionFiltro = numericodble > numerico;
            tlHayCondicionFiltro = true;
          }
          break;
        case FrameFilterNumberComparations.MayorOIgualQue:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            tlCumpleCondicionFiltro = numericodble >= numerico;
            tlHayCondicionFiltro = true;
          }
          break;
        case FrameFilterNumberComparations.MenorQue:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            tlCumpleCondicionFiltro = numericodble < numerico;
            tlHayCondicionFiltro = true;
          }
          break;
        case FrameFilterNumberComparations.MenosOIgualQue:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-")
          {
            tlCumpleCondicionFiltro = numericodble <= numerico;
            tlHayCondicionFiltro = true;
          }
          break;
        case FrameFilterNumberComparations.Entre:
          if (!string.IsNullOrWhiteSpace(lcNumero) && lcNumero != "-" && !string.IsNullOrWhiteSpace(lcNumeroHasta) && lcNumeroHasta != "-")
          {
            tlCumpleCondicionFiltro = numericodble >= numerico && numericodble <= numericoHasta;
            tlHayCondicionFiltro = true;
          }
          break;
      }

      return tlCumpleCondicionFiltro;
    }

    #endregion //_Where

    /// <summary>
    /// Escapes text for a single-quoted SQL LIKE literal. %, * and [ are each wrapped in brackets
    /// so they match literally, and single quotes are doubled.
    /// </summary>
    private string _TrataCaracteresEspeciales(string lcValor)
    {
      // The named group is group 1, so $1 re-inserts the matched character. For example, "50%"
      // becomes "50[%]" and "a[b" becomes "a[[]b".
      lcValor = System.Text.RegularExpressions.Regex.Replace(lcValor, @"(?<car>[%*\[])", @"[$1]");
      // For example, "O'Neil" becomes "O''Neil".
      lcValor = lcValor.Replace("'", "''");
      return lcValor;
    }

    /// <summary>
    /// Sizes the text box to the panel. In touch mode the clear button sits 6 px from the right
    /// edge, but never left of x = 100, and the box fills the space before it.
    /// </summary>
    private void ewPanelTexto_Resize(object sender, EventArgs e)
    {
      if (_bTactil)
      {
        ewbuttonBorrarText.Left = Math.Max(100, ewPanelTexto.Width - ewbuttonBorrarText.Width - 6);
        ewtextboxString.Width = ewbuttonBorrarText.Left - (ewtextboxString.Left * 2);
      }
      else
      {
        // For example, a 147 px panel with the box at Left 3 gives a 141 px box; narrower panels
        // keep the box at 100 px.
        ewtextboxString.Width = Math.Max(100, ewPanelTexto.Width - (ewtextboxString.Left * 2));
      }
    }

    /// <summary>
    /// Lays out the number boxes. With the second box visible, each box takes at most half the
    /// panel. For example, a 147 px panel gives 147 / 2 − 6 = 67 px per box, with the second at x =
    /// 3 + 67 + 5 = 75.
    /// </summary>
    private void Resize_ewPanelNumero()
    {
      if (_Tactil)
      {
        ewbuttonBorrarNumero.Left = Math.Max(100, ewPanelNumero.Width - ewbuttonBorrarNumero.Width - 6);
        ewtextboxNumero.Width = ewbuttonBorrarNumero.Left - (ewtextboxNumero.Left * 2);
      }
      else
      {
        if (ewtextboxNumeroHasta.Visible)
        {
          ewtextboxNumero.Width = Math.Min(100, ewPanelNumero.Width / 2 - (ewtextboxNumero.Left * 2));
          ewtextboxNumeroHasta.Width = ewtextboxNumero.Width;
          ewtextboxNumeroHasta.Left = ewtextboxNumero.Left + ewtextboxNumero.Width + 5;
        }
        else
        {
          ewtextboxNumero.Width = Math.Max(100, ewPanelNumero.Width - (ewtextboxNumero.Left * 2));
        }
      }
    }

    /// <summary>
    /// In touch mode only the clear button moves. Otherwise, Igual keeps ewdate1 as a 15 px
    /// dropdown beside the year box. The other conditions place the pickers side by side at up to
    /// 110 px each.
    /// </summary>
    private void Resize_ewPanelDate()
    {
      if (_Tactil)
      {
        ewbuttonBorrarFecha.Left = Math.Max(118, ewPanelFecha.Width - ewbuttonBorrarFecha.Width - 6);
      }
      else
      {
        if (ewcomboboxCondicion.SelectedValue != null)
        {
          if ((FrameFilterDateComparations)ewcomboboxCondicion.SelectedValue == FrameFilterDateComparations.Igual)
          {
            ewdate1.Left = ewtextboxAny.Left + ewtextboxAny.Width + 2;
            ewdate1.Width = 15;
          }
          else
          {
            ewdate1.Left = 2;
            ewdate2.Left = ewdate1.Left + ewdate1.Width + 5;
            if (ewdate1.Visible && ewdate2.Visible)
            {
              // For example, a 147 px panel gives (147 − 2 − 2) / 2 = 71 px per picker, with the
              // second starting at 75.
              ewdate1.Width = Math.Min(110, (ewPanelFecha.Width - ewdate1.Left - 2) / 2);
              ewdate2.Width = ewdate1.Width;
              ewdate2.Left = ewdate1.Left + ewdate1.Width + 2;
            }
            else
            {
              if (ewdate1.Visible)
              {
                ewdate1.Width = 110;
              }

              if (ewdate2.Visible)
              {
                ewdate2.Width = 110;
              }
            }
          }
        }
      }
    }

    private void ewPanelNumero_Resize(object sender, EventArgs e)
    {
      this.Resize_ewPanelNumero();
    }

    private void ewPanelFecha_Resize(object sender, EventArgs e)
    {
      Resize_ewPanelDate();
    }

    /// <summary>
    /// Outside touch mode, each radio button stretches to the panel width minus twice its left
    /// offset, with a minimum of 30 px. Touch mode keeps the fixed button sizes set by _SetTactil.
    /// </summary>
    private void ewPanelBool_Resize(object sender, EventArgs e)
    {
      if (!_bTactil)
      {
        ewradiobuttonSi.Width = Math.Max(30, ewPanelBool.Width - (ewradiobuttonSi.Left * 2));
        ewradiobuttonNo.Width = Math.Max(30, ewPanelBool.Width - (ewradiobuttonNo.Left * 2));
        ewradiobuttonTodos.Width = Math.Max(30, ewPanelBool.Width - (ewradiobuttonTodos.Left * 2));
      }
    }

    private void ewPanelTexto_Enter(object sender, EventArgs e)
      {
      }

    /// <summary>
    /// Central reaction to a value change. It does nothing while refreshing or loading. With
    /// automatic filtering on, it asks the parent form, or else the browser, to filter at this
    /// filter's position. Otherwise it only asks the browser to reorder its filter panels.
    /// </summary>
    private void FiltroAutomatico()
    {
      if (refreshing)
      {
              return;
      }
      if (IsLoading)
      {
              return;
      }
      // The browser branch casts _BrowserUI to BrowserUserControl, so it needs that concrete type.
      if (_FiltroAutomatico)
      {
        if (_FormParent != null)
        {
          this._FormParent.Filtrar(this, _ControlIndex - 1);
        }
        else if (_BrowserUI != null)
        {
          this._BrowserUI._Filtrar(this, _ControlIndex - 1);
        }
      }
      else if (_BrowserUI != null)
      {
        ((BrowserUserControl)this._BrowserUI)._Reorder_PanelFiltros();
      }
    }

    #region Eventos Controles Hijos

    #region    EventoFiltros
    /// <summary>
    /// In Igual mode, picking a date fills the day, month and year boxes. In range modes, the from
    /// date is kept no later than the to date. After that the filter is applied and, if pinned,
    /// saved.
    /// </summary>
    private void ewdate1_ValueChanged(object sender, EventArgs e)
    {
      if (novalidardates)
      {
              return;
      }

      if ((FrameFilterDateComparations)ewcomboboxCondicion.SelectedValue == FrameFilterDateComparations.Igual)
      {
        var lastrefreshing = refreshing;
        // refreshing is held while the three boxes change, so their TextChanged handlers do not
        // each refilter. The single refilter happens below.
        refreshing = true;
        ewtextboxDia.Text = ewdate1.Value.Day.ToString();
        ewtextboxMes.Text = ewdate1.Value.Month.ToString();
        ewtextboxAny.Text = ewdate1.Value.Year.ToString();
        refreshing = lastrefreshing;
      }
      else
      {
        var lnCondicionFecha = (FrameFilterDateComparations)ewcomboboxCondicion.SelectedValue;
        if (lnCondicionFecha != FrameFilterDateComparations.DesdeLaFecha
          && lnCondicionFecha != FrameFilterDateComparations.HastaLaFecha
          && lnCondicionFecha != FrameFilterDateComparations.Hoy)
        {
          // Hoy, DesdeLaFecha and HastaLaFecha hide ewdate2, so only the two-date conditions are
          // checked.
          if (ewdate1.Value > ewdate2.Value)
          {
            _ = FUNCTIONS._MessageBox("La fecha desde no puede ser mayor que la fecha hasta.", "Fecha no válida", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Setting Value raises this handler again. The second pass finds the dates equal and
            // goes on to filter.
            ewdate1.Value = ewdate2.Value;
          }
        }
      }

      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    private void ewtextboxString_TextChanged(object sender, EventArgs e)
    {
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    private void FrameFilter_Load(object sender, EventArgs e)
    {
        }
    #endregion

    #region    Evento teclado numerico

    /// <summary>
    /// Shared by both number boxes. It keeps their text valid for the type after each edit, then
    /// refilters and saves. Assigning Text raises TextChanged again, and that second pass accepts
    /// the corrected text.
    /// </summary>
    private void ewtextboxNumero_TextChanged(object sender, EventArgs e)
    {
      decimal lnResultat = 0;
      ewtextbox loControl = (ewtextbox)sender;

      // A doubled minus from repeated key presses collapses to one.
      loControl.Text = loControl.Text.Replace("--", "-");

      if (_Tipo == "Decimal")
      {
        if (loControl.Text == "-")
        {
          loControl.Text = "";
        }

        // Decimal text is kept only if it parses as a decimal and has at most one '.'. The
        // accepted text is stored in Tag as the last good value.
        if (loControl.Text == "-" || ((decimal.TryParse(loControl.Text, out lnResultat) && System.Text.RegularExpressions.Regex.Matches(loControl.Text, @"\.").Count < 2) || string.IsNullOrEmpty(loControl.Text)))
        {
          loControl.Tag = loControl.Text;
        }
        else
        {
          // Invalid text reverts to the last good value, with the caret at the end. For example,
          // "12a" reverts to "12".
          loControl.Text = Convert.ToString(loControl.Tag);
          loControl.SelectionStart = loControl.Text.Length;
        }
      }
      else
      {
        if (!string.IsNullOrWhiteSpace(loControl.Text))
        {
          long llnumero = 0;
          // Integer types are parsed as long and clamped to the type's maximum. For example,
          // "99999" in an Int16 filter becomes "32767".
          if (long.TryParse(loControl.Text, out llnumero))
          {
            long llnumeroAux = llnumero;

            if (_Tipo == "Int16")
            {
              if (llnumero > Int16.MaxValue)
              {
                llnumeroAux = Int16.MaxValue;
              }
            }

            if (_Tipo == "Int" || _Tipo == "Int32")
            {
              if (llnumero > Int32.MaxValue)
              {
                llnumeroAux = Int32.MaxValue;
              }
            }

            if (_Tipo == "Int64")
            {
              if (llnumero > Int64.MaxValue)
              {
                llnumeroAux = Int64.MaxValue;
              }
            }

            if (llnumeroAux != llnumero)
            {
              loControl.Text = llnumeroAux.ToString();
            }
          }
          else
          {
            // Text that does not parse as a long is cleared, including a lone "-".
            loControl.Text = "";
          }
        }
      }

      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    /// <summary>
    /// CheckedChanged fires both on the button that loses its check and on the one that gains it,
    /// so a single click runs this logic twice.
    /// </summary>
    private void ewradiobuttonSi_CheckedChanged(object sender, EventArgs e)
    {
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    private void ewradiobuttonNo_CheckedChanged(object sender, EventArgs e)
    {
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    private void ewradiobuttonTodos_CheckedChanged(object sender, EventArgs e)
    {
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }
    #endregion

    #region    Evento teclado date
    /// <summary>
    /// ComprovarData clamps the day and month before the filter reads them.
    /// </summary>
    private void ewtextboxDia_TextChanged(object sender, EventArgs e)
    {
      ComprovarData();
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    private void ewtextboxMes_TextChanged(object sender, EventArgs e)
    {
      ComprovarData();
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    private void ewtextboxAny_TextChanged(object sender, EventArgs e)
    {
      ComprovarData();
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }


    #endregion

    #region    Evento isintermedia

    private void ewcheckBoxIntermedia_CheckedChanged(object sender, EventArgs e)
    {
    }
    #endregion

    #region    Evento lofilter
    #endregion
    #endregion

    #region Metodos compartidos

    /// <summary>
    /// Clamps the day and month boxes to plausible values. A blank box counts as 0. A day over 30
    /// in April, June, September or November becomes 30. In February it becomes 28, or 29 when a
    /// year divisible by 4 is entered. Months cap at 12 and days at 31. Only the day and month
    /// boxes are rewritten.
    /// </summary>
    private void ComprovarData()
    {
      int lnDia = 0;
      int lnMes = 0;
      int lnAny = 0;

      if (!string.IsNullOrWhiteSpace(ewtextboxDia.Text))
      {
        // Int16 parsing is enough, because MaxLength is 2 for day and month and 4 for the year.
        lnDia = Convert.ToInt16(ewtextboxDia.Text);
      }

      if (!string.IsNullOrWhiteSpace(ewtextboxMes.Text))
      {
        lnMes = Convert.ToInt16(ewtextboxMes.Text);
      }

      if (!string.IsNullOrWhiteSpace(ewtextboxAny.Text))
      {
        lnAny = Convert.ToInt16(ewtextboxAny.Text);
      }

      switch (lnMes)
      {
        case 4:
        case 6:
        case 9:
        case 11:
          if (lnDia > 30)
          {
            lnDia = 30;
          }

          break;
      }

      // With no year entered (0), February is capped at 28.
      if (lnMes == 2)
      {
        if (lnAny == 0 || (Convert.ToInt16(lnAny / 4) * 4) != lnAny)
        {
          if (lnDia > 28)
          {
            lnDia = 28;
          }
        }
        else
        {
          if (lnDia > 29)
          {
            lnDia = 29;
          }
        }
      }

      if (lnMes > 12)
      {
        lnMes = 12;
      }

      if (lnDia > 31)
      {
        lnDia = 31;
      }

      // Rewriting normalises the number. For example, typing "05" leaves "5". The caret position
      // is restored, because setting Text moves it.
      if (!string.IsNullOrWhiteSpace(ewtextboxDia.Text))
      {
        int lnSelectionStart = ewtextboxDia.SelectionStart;
        // This assignment raises TextChanged again. The second pass finds the already clamped
        // values and leaves them unchanged.
        ewtextboxDia.Text = lnDia.ToString();
        ewtextboxDia.SelectionStart = lnSelectionStart;
      }

      if (!string.IsNullOrWhiteSpace(ewtextboxMes.Text))
      {
        int lnSelectionStart = ewtextboxMes.SelectionStart;
        ewtextboxMes.Text = lnMes.ToString();
        ewtextboxMes.SelectionStart = lnSelectionStart;
      }
    }

    /// <summary>
    /// Returns true when the key must be rejected. Control characters below 32, such as backspace,
    /// digits, the configured decimal separator and '-' pass; every other printable character is
    /// rejected.
    /// </summary>
    private bool DecimalValid(KeyPressEventArgs e)
    {
      bool tlEliminaCaracter = false;

      if (e.KeyChar > 31)
      {
        if (e.KeyChar < '0' || e.KeyChar > '9')
        {
          if (e.KeyChar != wcpoint && e.KeyChar != '-')
          {
            tlEliminaCaracter = true;
          }
        }
      }

      return tlEliminaCaracter;
    }

    /// <summary>
    /// Same rule as DecimalValid, except that no decimal separator is allowed.
    /// </summary>
    private bool NumeroValid(KeyPressEventArgs e)
    {
      bool tlEliminaCaracter = false;

      if (e.KeyChar > 31)
      {
        if (e.KeyChar < '0' || e.KeyChar > '9')
        {
          if (e.KeyChar != '-')
          {
            tlEliminaCaracter = true;
          }
        }
      }

      return tlEliminaCaracter;
    }



    private void ewnumericupdownNumero_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = this.NumeroValid(e);
    }

    /// <summary>
    /// Shared by both number boxes. Both '.' and ',' are turned into the configured separator
    /// before validation. Integer types then reject that separator through NumeroValid.
    /// </summary>
    private void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == '.' || e.KeyChar == ',')
      {
        e.KeyChar = wcpoint;

      }

      e.Handled = _cTipo == "Decimal" ? this.DecimalValid(e) : this.NumeroValid(e);
    }

    /// <summary>
    /// NumeroValid lets '-' through, so the date boxes reject it explicitly.
    /// </summary>
    private void ewtextboxDia_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = this.NumeroValid(e);

      if (!e.Handled && e.KeyChar == '-')
      {
        e.Handled = true;
      }
    }

    private void ewtextboxMes_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = this.NumeroValid(e);
      if (!e.Handled && e.KeyChar == '-')
      {
        e.Handled = true;
      }
    }

    private void ewtextboxAny_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = this.NumeroValid(e);
      if (!e.Handled && e.KeyChar == '-')
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Selecting all the text on entry lets the next keystroke replace the old value.
    /// </summary>
    private void ewtextboxAny_Enter(object sender, EventArgs e)
    {
      ewtextboxAny.SelectionStart = 0;
      ewtextboxAny.SelectionLength = ewtextboxAny.TextLength;
    }

    private void ewtextboxMes_Enter(object sender, EventArgs e)
    {
      ewtextboxMes.SelectionStart = 0;
      ewtextboxMes.SelectionLength = ewtextboxMes.TextLength;
    }

    private void ewtextboxDia_Enter(object sender, EventArgs e)
    {
      ewtextboxDia.SelectionStart = 0;
      ewtextboxDia.SelectionLength = ewtextboxDia.TextLength;
    }

    private void ewtextboxNumero_Enter(object sender, EventArgs e)
    {
      ewtextboxNumero.SelectionStart = 0;
      ewtextboxNumero.SelectionLength = ewtextboxNumero.TextLength;
    }

    #endregion

    /// <summary>
    /// Clearing the text raises TextChanged, which refilters and saves like a typed edit.
    /// </summary>
    private void ewbuttonBorrarNumero_Click(object sender, EventArgs e)
    {
      ewtextboxNumero.Text = "";
    }

    private void ewPanelNumero_Enter(object sender, EventArgs e)
      {
      }

    private void ewbuttonBorrarFecha_Click(object sender, EventArgs e)
    {
      ewtextboxDia.Text = "";
      ewtextboxMes.Text = "";
      ewtextboxAny.Text = "";
    }

    private void ewbuttonBorrarText_Click(object sender, EventArgs e)
    {
      ewtextboxString.Text = "";
    }
    #region Eventos ComboBox

    private void ewPanelComboBox_Enter(object sender, EventArgs e)
      {
      }

    /// <summary>
    /// The lookup combo fills the panel width, with a minimum of 100 px. In touch mode the clear
    /// button sits at the right, and the read-only code box fills the space before it.
    /// </summary>
    private void ewPanelComboBox_Resize(object sender, EventArgs e)
    {
      if (this.Created)
      {
        ewcomboboxFiltro.Width = Math.Max(100, ewPanelFiltro.Width - (ewcomboboxFiltro.Left * 2));
        if (_bTactil)
        {
          ewbuttonFiltro.Left = Math.Max(100, ewPanelFiltro.Width - ewbuttonFiltro.Width - 6);
          ewtextboxFiltro.Width = ewbuttonFiltro.Left - ewtextboxFiltro.Left - 4;
        }
      }
    }

    /// <summary>
    /// Points the lookup control at the Codigo and Nombre columns of _cTabla in _cDataBase. Touch
    /// mode gets a one-column grid with a label, clear button and code box below it. The selected
    /// code is cleared and the lookup refreshed.
    /// </summary>
    private void ConfiguraComboBox()
    {
      string tcTitulo = "";
      int tnPosicio = 0;

      // The browse title is the filter title after its first space. For example, "F2 Cliente"
      // gives "Cliente"; with no space, IndexOf returns −1 and the whole title is used.
      tnPosicio = _Titulo.IndexOf(' ');
      tcTitulo = _Titulo.Substring(tnPosicio + 1);

      ewcomboboxFiltro._Browser_Campo_Predet = "Nombre";
      ewcomboboxFiltro._Browser_Campos = "Codigo,Nombre";
      ewcomboboxFiltro._Browser_Clave = "Codigo";
      ewcomboboxFiltro._Browser_Database = _cDataBase;
      ewcomboboxFiltro._Browser_Tabla = _cTabla;
      ewcomboboxFiltro._Browser_Titulo = tcTitulo;
      ewcomboboxFiltro._Browser_Titulos_Campos = "Código,Nombre";
      ewcomboboxFiltro._Clave = "Codigo";
      ewcomboboxFiltro._Database = _cDataBase;
      ewcomboboxFiltro._Mante = "";
      ewcomboboxFiltro._Nombre = "Nombre";
      ewcomboboxFiltro._Tabla = _cTabla;
      ewcomboboxFiltro._Tactil = _bTactil;

      ewcomboboxFiltro._PrimeraVez = true;

      // The handler is removed before it is added, so repeated configuration does not attach it
      // twice.
      ewcomboboxFiltro._Click_Combo_DropDown -= ewcomboboxFiltro__Click_Combo_DropDown;
      ewcomboboxFiltro._Click_Combo_DropDown += ewcomboboxFiltro__Click_Combo_DropDown;

      if (this._bTactil)
      {
        ewcomboboxFiltro._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Grid;
        ewcomboboxFiltro._Grid_Columnas = 1;
        ewcomboboxFiltro._Alto_Filas = 60;
        ewcomboboxFiltro.Height = 200;
        ewlabelFiltroSel.Top = ewcomboboxFiltro.Top + ewcomboboxFiltro.Height + 10;
        ewbuttonFiltro.Top = ewcomboboxFiltro.Top + ewcomboboxFiltro.Height + 12;
        ewtextboxFiltro.Top = ewlabelFiltroSel.Top + ewlabelFiltroSel.Height;
        ewlabelFiltroSel.Visible = true;
        ewbuttonFiltro.Visible = true;
        ewtextboxFiltro.Visible = true;
        ewPanelFiltro.Height = ewtextboxFiltro.Top + ewtextboxFiltro.Height + 10;
        Height = ewPanelFiltro.Top + ewPanelFiltro.Height + 6;
      }

      ewcomboboxFiltro._Codigo = "";
      ewcomboboxFiltro._Refresh();
    }

    private void ewcomboboxFiltro_SelectedIndexChanged(object sender, EventArgs e)
    {
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    /// <summary>
    /// Mirrors the chosen code into the read-only box shown in touch mode, then refilters and
    /// saves.
    /// </summary>
    private void ewcomboboxFiltro__Codigo_Cambiado()
    {
      ewtextboxFiltro.Text = ewcomboboxFiltro._Codigo;
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    private void ewcomboboxFiltro_Load(object sender, EventArgs e)
          {
          }

    /// <summary>
    /// Empties the selected lookup code.
    /// </summary>
    private void ewbuttonFiltro_Click(object sender, EventArgs e)
          {
            ewcomboboxFiltro._Codigo = "";
          }
    #endregion

    private void FrameFilter_Enter(object sender, EventArgs e)
    {
      _FocoVisible = true;
    }

    private void FrameFilter_Leave(object sender, EventArgs e)
    {
      _FocoVisible = false;
    }

    #region Métodos
    #endregion //Métodos

    #region Otros EventArgs

    /// <summary>
    /// Passes key previews from the text box on to any subscriber of _PreviewKeyDown.
    /// </summary>
    private void ewtextboxString_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      this._PreviewKeyDown?.Invoke(sender, e);
    }

    private void ewcomboboxAndOr_SelectedIndexChanged(object sender, EventArgs e)
    {
      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    /// <summary>
    /// Expands the filter to framefilterheight when checked and collapses it to the title row when
    /// unchecked. Unchecking also drops permanence, which saves that change. The pin button is
    /// shown only while the filter is expanded.
    /// </summary>
    private void ewcheckboxTitulo_CheckedChanged(object sender, EventArgs e)
    {
      // The selected condition is read through the date enum. Whenever its numeric value equals
      // Igual's, the small picker is placed beside the year box.
      var lnCondicionFecha = ewcomboboxCondicion.SelectedValue == null ? -1 : (int)(FrameFilterDateComparations)ewcomboboxCondicion.SelectedValue;
      if (lnCondicionFecha == (int)FrameFilterDateComparations.Igual)
      {
        ewdate1.Left = ewtextboxAny.Left + ewtextboxAny.Width + 2;
        ewdate1.Width = 15;
        ewdate1.Visible = true;
        Es_ewdate1Visible = true;
      }
      if (ewcheckboxTitulo.Checked)
      {
        this.Height = this.framefilterheight;
        this.ewbuttonMantenerConfiguracion.Visible = true;
      }
      else
      {
        this.Height = ewcheckboxTitulo.Height;
        // Setting the property, rather than the backing field, runs the icon refresh and the save
        // of the unpinned state.
        this._FiltroPermanente = false;
        this.ewbuttonMantenerConfiguracion.Visible = false;
      }

      this.SetPanelsVisible(false);

      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

        /// <summary>
        /// Reacts to a new condition by showing the inputs it needs and presetting the dates. It
        /// then refilters and saves. It is ignored while the combos are being filled.
        /// </summary>
        private void ewcomboboxCondicion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }

            // Range validation is off while the dates are preset, because intermediate steps can
            // briefly set the from date after the to date.
            novalidardates = true;
            switch (_Tipo)
            {
                case "Decimal":
                case "Int":
                case "Int16":
                case "Int32":
                case "Int64":
                case "Single":
                case "Double":

                    if ((FrameFilterNumberComparations)ewcomboboxCondicion.SelectedValue == FrameFilterNumberComparations.Entre)
                    {
                        ewtextboxNumeroHasta.Visible = true;
                    }
                    else
                    {
                        ewtextboxNumeroHasta.Visible = false;
                    }

                    this.Resize_ewPanelNumero();
                    break;
                case "Date":
                case "DateTime":
                    FrameFilterDateComparations lnCondicionFecha = (FrameFilterDateComparations)ewcomboboxCondicion.SelectedValue;
                    // Igual uses the day, month and year boxes plus a 15 px dropdown picker, while
                    // every other date condition uses the full pickers.
                    if (lnCondicionFecha == FrameFilterDateComparations.Igual)
                    {
                        ewlabel3.Visible = true;
                        ewlabel4.Visible = true;
                        ewtextboxDia.Visible = true;
                        Es_ewtextboxDiaVisible = true;
                        ewtextboxMes.Visible = true;
                        ewtextboxAny.Visible = true;
                        ewdate1.Left = ewtextboxAny.Left + ewtextboxAny.Width + 2;
                        ewdate1.Width = 15;
                        ewdate1.Visible = true;
                        Es_ewdate1Visible = true;
                        ewdate2.Visible = false;
                        Es_ewdate2Visible = true;
                    }
                    else
                    {
                        ewlabel3.Visible = false;
                        ewlabel4.Visible = false;
                        ewtextboxDia.Visible = false;
                        Es_ewtextboxDiaVisible = false;
                        ewtextboxMes.Visible = false;
                        ewtextboxAny.Visible = false;
                        ewdate1.Left = 2;
                        
                        ewdate1.Width = ewdate2.Width;
                        ewdate1.Visible = true;
                        Es_ewdate1Visible = true;
                        ewdate2.Visible = true;
                        Es_ewdate2Visible = true;

                        // These single-date conditions start from today and hide the second
                        // picker.
                        switch (lnCondicionFecha)
                        {
                            case FrameFilterDateComparations.Hoy:
                            case FrameFilterDateComparations.DesdeLaFecha:
                            case FrameFilterDateComparations.HastaLaFecha:
                                ewdate1.Value = DateTime.Now.Date;
                                ewdate2.Visible = false;
                                Es_ewdate2Visible = true;
                                break;
                        }
                    }

                    this.Resize_ewPanelDate();
                    // Presets for the relative ranges. For example, Mes sets ewdate1 to today
                    // minus 30 days and ewdate2 to today.
                    switch (lnCondicionFecha)
                    {
                        case FrameFilterDateComparations.Igual:
                            break;
                      case FrameFilterDateComparations.Hoy:
                        ewdate1.Value = DateTime.Today.Date;
                        break;
                        case FrameFilterDateComparations.Semana:
                            ewdate1.Value = DateTime.Today.Date.AddDays(-7);
                            ewdate2.Value = DateTime.Today.Date;
                            break;
                        case FrameFilterDateComparations.Mes:
                            ewdate1.Value = DateTime.Today.Date.AddDays(-30);
                            ewdate2.Value = DateTime.Today.Date;
                            break;
                        case FrameFilterDateComparations.Trimestre:
                            ewdate1.Value = DateTime.Today.Date.AddDays(-90);
                            ewdate2.Value = DateTime.Today.Date;
                            break;
                        case FrameFilterDateComparations.Año:
                            ewdate1.Value = DateTime.Today.Date.AddDays(-365);
                            ewdate2.Value = DateTime.Today.Date;
                            break;
                        case FrameFilterDateComparations.DesdeLaFecha:
                            ewdate1.Value = DateTime.Today.Date;
                            break;
                        case FrameFilterDateComparations.HastaLaFecha:
                            ewdate1.Value = DateTime.Today.Date;
                            break;
                        case FrameFilterDateComparations.Entre:
                            ewdate1.Value = DateTime.Today.Date;
                            ewdate2.Value = DateTime.Today.Date;
                            break;
                    }

                    break;
            }

            // Validation is turned back on before refiltering, so later picker edits are checked
            // again.
            novalidardates = false;
            FiltroAutomatico();
            if (_FiltroPermanente)
            {
                this._GrabarValoresValoresPorDefectoGuardados();
            }
        }

    private void ewtextboxNumeroHasta_Enter(object sender, EventArgs e)
    {
      ewtextboxNumeroHasta.SelectionStart = 0;
      ewtextboxNumeroHasta.SelectionLength = ewtextboxNumeroHasta.TextLength;
    }

    /// <summary>
    /// The to date is kept no earlier than the from date. Setting Value re-enters this handler with
    /// equal dates, which then filters normally.
    /// </summary>
    private void ewdate2_ValueChanged(object sender, EventArgs e)
    {
      if (this.novalidardates)
      {
              return;
      }

      if (this.ewdate2.Value < this.ewdate1.Value)
      {
           _ = FUNCTIONS._MessageBox("La fecha hasta no puede ser menor que la fecha desde.", "Fecha no válida", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        this.ewdate2.Value = this.ewdate1.Value;
      }

      FiltroAutomatico();
      if (this._FiltroPermanente)
      {
        this._GrabarValoresValoresPorDefectoGuardados();
      }
    }

    /// <summary>
    /// Toggles pinning from the pin icon. If the browser's general search is aimed at this column
    /// by Name, that search is cleared and switched back to all columns.
    /// </summary>
    private void ewbuttonMantenerConfiguracion_Click(object sender, EventArgs e)
    {
      this._FiltroPermanente = !this._FiltroPermanente;

      if (this._FiltroPermanente && _BrowserUI != null && ((BrowserUserControl)_BrowserUI)._ewcomboboxSelFiltro_filterfield().ToUpper() == this.Name.ToUpper())
      {
        ((BrowserUserControl)_BrowserUI).ewtextboxGenericSearch.Text = "";
        ((BrowserUserControl)_BrowserUI)._ewcomboboxSelFiltro_SelectedItem("(todas las columnas)");
      }

      // This saves again because the property setter saves only when the row index is already
      // known. This call also looks the index up by Name.
      this._GrabarValoresValoresPorDefectoGuardados();
    }

    /// <summary>
    /// Shows the green pin and its tooltip when pinned, and checks the title so the filter stays
    /// expanded. If the user pins a filter set to Incluir, a dialog explains both modes, and
    /// choosing option 2 switches the filter to Filtrar.
    /// </summary>
    private void RefrescarPermanenciaFiltro()
    {
      if (this._FiltroPermanente)
      {
        ewbuttonMantenerConfiguracion.Image = Resources.chincheta_verde;
        ewbuttonMantenerConfiguracion._Tooltip = "Pulsa este icono para dejar de mantener la configuración de este filtro";
        this.ewcheckboxTitulo.Checked = true;
        // While saved values are loading, no dialog is shown, so restoring a pinned filter never
        // prompts.
        if (!IsCargandoValores && (CondiconesInclusion)ewcomboboxAndOr.SelectedValue == CondiconesInclusion.Incluir)
        {
          using (brinoria.formul.Forms.frmOpcionesGenerico frm = new brinoria.formul.Forms.frmOpcionesGenerico())
          {
            using (RichTextBox rtbTexto = new RichTextBox())
            {
              rtbTexto.Font = new System.Drawing.Font("Segoe UI", 9f);
              rtbTexto.AppendText("Has seleccionado mantener la configuración de este filtro.\n\n");
              rtbTexto.AppendText("Elige cómo quieres que funcionen los filtros que realices posteriormente:\n\n");
              // Each option label is appended, selected by its start index and length, and made
              // bold. The selection is then collapsed to the end with a regular font so that the
              // following text stays plain.
              int startIndex = rtbTexto.TextLength;
              rtbTexto.AppendText("- Filtrar por");
              rtbTexto.Select(startIndex, "- Filtrar por".Length);
              rtbTexto.SelectionFont = new System.Drawing.Font(rtbTexto.Font, System.Drawing.FontStyle.Bold);
              rtbTexto.Select(rtbTexto.TextLength, 0);
              rtbTexto.SelectionFont = new System.Drawing.Font(rtbTexto.Font, System.Drawing.FontStyle.Regular);
              rtbTexto.AppendText(": se harán sobre los registros ya filtrados.\n");
              startIndex = rtbTexto.TextLength;
              rtbTexto.AppendText("+ Incluir al resultado");
              rtbTexto.Select(startIndex, "+ Incluir al resultado".Length);
              rtbTexto.SelectionFont = new System.Drawing.Font(rtbTexto.Font, System.Drawing.FontStyle.Bold);
              rtbTexto.Select(rtbTexto.TextLength, 0);
              rtbTexto.SelectionFont = new System.Drawing.Font(rtbTexto.Font, System.Drawing.FontStyle.Regular);
              rtbTexto.AppendText(": se harán sobre todos los registros.");
              frm._TextoRTF = rtbTexto.Rtf;
            }
            frm.Size = new Size(frm.Width, 260);
            // The option list's second entry is the Filtrar text, and it corresponds to the value
            // 2 tested below.
            frm._ListaTextosOpciones = new List<string>() { "&+ Incluir al resultado", "&- Filtrar por" };
            frm._Titulo = "Mantener configuración de filtro";
            frm.ShowDialog();
            if (frm._OpcionSeleccionada == 2)
            {
              ewcomboboxAndOr.SelectedValue = CondiconesInclusion.Filtrar;
            }
          }
        }
      }
      else
      {
        ewbuttonMantenerConfiguracion.Image = Resources.chincheta_transparente;
        ewbuttonMantenerConfiguracion._Tooltip = "Pulsa este icono si quieres mantener la configuración de este filtro y que se aplique automáticamente en próximas consultas";
      }
    }
    #endregion //Otros EventArgs


    #endregion //Eventos Controles Hijos

    #region Acceso a datos
    #endregion //Acceso a datos  

    #region public Clonacion

    /// <summary>
    /// Builds a new filter with the same type, title, values, checks and settings, but with white
    /// backgrounds. _Tipo is set first so that the new instance's panels and condition lists exist
    /// before values are copied in. _FiltroPermanente is not copied.
    /// </summary>
    public FrameFilter _Clonar()
    {
      var myFrameFilter = new FrameFilter();

      myFrameFilter._Tipo = this._Tipo;
      myFrameFilter._Titulo = this._Titulo;
      myFrameFilter._TituloVisible = this._TituloVisible;
      myFrameFilter._Campo = this._Campo;
      myFrameFilter.Name = this.Name;


      // The values below are copied while the clone's _FiltroAutomatico is still false, so these
      // copies do not make the clone filter its parent.
      myFrameFilter.AutoScaleMode = AutoScaleMode.None;
      myFrameFilter.ewcheckboxTitulo.Checked = ewcheckboxTitulo.Checked;
      myFrameFilter.ewcomboboxAndOr.SelectedValue = ewcomboboxAndOr.SelectedValue;
      myFrameFilter.ewcomboboxCondicion.SelectedValue = ewcomboboxCondicion.SelectedValue;
      myFrameFilter.ewtextboxNumero.Text = ewtextboxNumero.Text;
      myFrameFilter.ewtextboxNumeroHasta.Text = ewtextboxNumeroHasta.Text;
      myFrameFilter.ewradiobuttonNo.Checked = ewradiobuttonNo.Checked;
      myFrameFilter.ewradiobuttonSi.Checked = ewradiobuttonSi.Checked;
      myFrameFilter.ewradiobuttonTodos.Checked = ewradiobuttonTodos.Checked;

      //Evito que se maree al usar las fantasmas.
      myFrameFilter.novalidardates = true;
      myFrameFilter.ewdate1.Value = ewdate1.Value;
      myFrameFilter.ewdate2.Value = ewdate2.Value;

      myFrameFilter.ewtextboxAny.Text = ewtextboxAny.Text;
      myFrameFilter.ewtextboxMes.Text = ewtextboxMes.Text;
      myFrameFilter.ewtextboxDia.Text = ewtextboxDia.Text;
      myFrameFilter.ewtextboxString.Text = ewtextboxString.Text;
      myFrameFilter.ewcheckBoxIntermedia.Checked = ewcheckBoxIntermedia.Checked;

      myFrameFilter.ewcomboboxFiltro._Codigo = ewcomboboxFiltro._Codigo;
      myFrameFilter.ewtextboxFiltro.Text = ewtextboxFiltro.Text;

      myFrameFilter._ConditionsVisible = this._ConditionsVisible;
      myFrameFilter._Alias = this._Alias;
      myFrameFilter._Tabla = this._Tabla;
      myFrameFilter._DataBase = this._DataBase;
      myFrameFilter._CamposCombo = this._CamposCombo;
      myFrameFilter._ButtonDelete = this._ButtonDelete;
      myFrameFilter._Tactil = this._Tactil;
      myFrameFilter._FormParent = this._FormParent;
      myFrameFilter._BrowserUI = this._BrowserUI;
      myFrameFilter._FocoVisible = this._FocoVisible;
      myFrameFilter._FiltroAutomatico = this._FiltroAutomatico;
      myFrameFilter._ColorFondo = Color.White;
      myFrameFilter._ColorFondoTitol = Color.White;
      // The item list is copied first, and the check states are then copied by index.
      myFrameFilter._CheckedLisBoxValues = this._CheckedLisBoxValues;

      for (int i = 0; i < ewcheckedlistboxValues.Items.Count; i++)
      {
        myFrameFilter.ewcheckedlistboxValues.SetItemCheckState(i, this.ewcheckedlistboxValues.GetItemCheckState(i));
      }

      myFrameFilter.Tag = this.Tag;

      return myFrameFilter;
    }


    /// <summary>
    /// Resets only once the control exists, and never clears a pinned filter.
    /// </summary>
    public void _Reset()
    {
      if (this.Created)
      {
        this.Reset(false);
      }
    }

    /// <summary>
    /// force lets the constructor reset before the window handle exists. desmarcar also collapses
    /// the filter, and incluirPermanente resets a pinned filter too.
    /// </summary>
    public void _Reset(bool force, bool desmarcar = false, bool incluirPermanente = false)
    {
      if (this.Created || force)
      {
        this.Reset(this.Created || force, desmarcar, incluirPermanente);
      }
    }

    /// <summary>
    /// Establece la tecla rápida para abrir este filtro. Hasta el filtro 9 la combinación es Ctrl+[0-9]; a partir de ahí se usa Ctrl+Mayús.
    /// </summary>
    public void _SetTeclaRapida(int numfiltro)
    {
      // For example, filter 3 registers key code 51 with Control, while filter 12 registers 38 +
      // 12 = 50 with Control and Shift. Filter 10 and filter 0 share code 48 and differ only by
      // the Shift modifier.
      if (numfiltro > 9)
      {
        messageManager = new _oManager(0x100, 38 + numfiltro, (int)Keys.Control | (int)Keys.Shift, this, true);
      }
      else
      {
        messageManager = new _oManager(0x100, 48 + numfiltro, (int)Keys.Control, this, true);
      }

      // The shortcut toggles the filter through MessageManager__TeclaFiltros.
      messageManager._ExecuteAction += this.MessageManager__TeclaFiltros;
    }

    /// <summary>
    /// Reassigns each box's text through an empty string so that its TextChanged validation and
    /// clamping run again. refreshing is held, so none of these changes refilters.
    /// </summary>
    public void _Refresh()
    {
      if (this.Created)
      {
        refreshing = true;
        string currentld = "";
        currentld = this.ewtextboxString.Text;
        this.ewtextboxString.Text = "";
        this.ewtextboxString.Text = currentld;

        currentld = this.ewtextboxNumero.Text;
        this.ewtextboxNumero.Text = "";
        this.ewtextboxNumero.Text = currentld;

        currentld = this.ewtextboxNumeroHasta.Text;
        this.ewtextboxNumeroHasta.Text = "";
        this.ewtextboxNumeroHasta.Text = currentld;

        currentld = this.ewtextboxDia.Text;
        this.ewtextboxDia.Text = "";
        this.ewtextboxDia.Text = currentld;

        currentld = this.ewtextboxMes.Text;
        this.ewtextboxMes.Text = "";
        this.ewtextboxMes.Text = currentld;

        currentld = this.ewtextboxAny.Text;
        this.ewtextboxAny.Text = "";
        this.ewtextboxAny.Text = currentld;
        refreshing = false;
      }
    }

    /// <summary>
    /// Uses the custom-table SQL form when the parent form, or else the browser's data, has a
    /// custom DataTable.
    /// </summary>
    public string _Where(bool tbCaseSensitive = false)
    {
      var personalitzada = false;
      if (_FormParent != null)
      {
        personalitzada = _FormParent._DatatablePersonalizado != null;
      }
      else if (_BrowserUI != null && _BrowserUI._BrowserData != null)
      {
        personalitzada = _BrowserUI._BrowserData._DatatablePersonalizado != null;
      }
      return this._Where(tbCaseSensitive, personalitzada);
    }

    /// <summary>
    /// In-memory test of one cell against this filter. It returns true when the row passes and sets
    /// tlHayCondicionFiltro when some condition applied.
    /// </summary>
    public bool _Where(object toValor, bool tbCaseSensitive, ref bool tlHayCondicionFiltro)
    {
      var tlCumpleCondicionFiltro = true;
      // An unchecked filter lets every row through and leaves the flag untouched.
      if (!ewcheckboxTitulo.Checked)
      {
        return true;
      }

      switch (_cTipo)
      {
        case "String":
        default:
          tlCumpleCondicionFiltro = this.WhereString(Convert.ToString(toValor), tbCaseSensitive, ref tlHayCondicionFiltro);
          break;

        case "Int":
        case "Int16":
        case "Int32":
        case "Int64":
        case "Decimal":
        case "Single":
        case "Double":
          tlCumpleCondicionFiltro = this.WhereNumeric(toValor, ref tlHayCondicionFiltro);
          break;

        case "Date":
        case "DateTime":
          tlCumpleCondicionFiltro = this.WhereDate(toValor, ref tlHayCondicionFiltro);
          break;

        case "Boolean":
          bool? tlBuscarPorValor;
          tlBuscarPorValor = null;
          if (this.ewradiobuttonSi.Checked)
          {
            tlBuscarPorValor = true;
          }
          else if (this.ewradiobuttonNo.Checked)
          {
            tlBuscarPorValor = false;
          }

          if (tlBuscarPorValor != null)
          {
            tlCumpleCondicionFiltro = Convert.ToBoolean(toValor) == tlBuscarPorValor;
            tlHayCondicionFiltro = true;
            break;
          }

          if (this.ewradiobuttonTodos.Checked)
          {
            tlCumpleCondicionFiltro = true;
            tlHayCondicionFiltro = true;
          }
          break;

        // The cell's text must equal the selected code exactly. With no code selected, every row
        // passes.
        case "ComboBox":
          if (!string.IsNullOrWhiteSpace(ewcomboboxFiltro._Codigo))
          {
            tlCumpleCondicionFiltro = Convert.ToString(toValor) == ewcomboboxFiltro._Codigo;
            tlHayCondicionFiltro = true;
          }
          break;
      }

      return tlCumpleCondicionFiltro;
    }

    /// <summary>
    /// SQL fragment for this filter. The result is empty when the title is unchecked or no usable
    /// value is entered. Boolean and code values are written through DB.SQLString.
    /// </summary>
    public string _Where(bool tbCaseSensitive, bool llPersonalitzada = false)
    {
      string lcSQL = "";
      string lcValor = "";
      if (!ewcheckboxTitulo.Checked)
      {
        return lcSQL;
      }

      switch (_cTipo)
      {
        case "String":
        default:
          lcSQL = this.WhereString(tbCaseSensitive, llPersonalitzada);
          break;
        case "Decimal":
        case "Int":
        case "Int16":
        case "Int32":
        case "Int64":
        case "Single":
        case "Double":
          lcSQL = WhereNumeric(tbCaseSensitive, llPersonalitzada);
          break;
        case "Date":
        case "DateTime":
          lcSQL = WhereDate(tbCaseSensitive, llPersonalitzada);
          break;
        case "Boolean":
          if (this.ewradiobuttonSi.Checked)
          {
            lcValor = DB.SQLString(true);
          }
          else if (this.ewradiobuttonNo.Checked)
          {
            lcValor = DB.SQLString(false);
          }

          if (!string.IsNullOrWhiteSpace(lcValor))
          {
            lcSQL = _cCampo + " = " + lcValor;
          }

          break;
        case "ComboBox":
          if (!string.IsNullOrWhiteSpace(ewcomboboxFiltro._Codigo))
          {
            lcSQL = _cCampo + " = " + DB.SQLString(ewcomboboxFiltro._Codigo);
          }
          break;
      }

      return lcSQL;
    }

    /// <summary>
    /// Snapshots the current value and check states. States are appended, so
    /// _ResetFiltroSeleccioando must clear them before another copy; otherwise the counts no longer
    /// match and the restore skips the check states.
    /// </summary>
    public void _CopiarFiltroSeleccionado()
    {
      this.copiaValor = this.GetValor()[0];

      for (int i = 0; i < this.ewcheckedlistboxValues.Items.Count; i++)
      {
        this.copiacheckStates.Add(this.ewcheckedlistboxValues.GetItemCheckState(i));
      }
    }

    public void _RestaurarFiltroSeleccioando()
    {
      if (this.copiaValor != null)
      {
        this.SetValor(new List<object> { copiaValor });
      }

      // Check states are reapplied only when the item count matches the count at copy time.
      if (this.copiacheckStates.Count == this.ewcheckedlistboxValues.Items.Count)
      {
        for (int i = 0; i < this.ewcheckedlistboxValues.Items.Count; i++)
        {
          this.ewcheckedlistboxValues.SetItemCheckState(i, this.copiacheckStates[i]);
        }
      }
    }

    public void _ResetFiltroSeleccioando()
    {
      this.copiaValor = null;
      this.copiacheckStates.Clear();
    }

    /// <summary>
    /// CheckedItems also includes an indeterminate select-all. The select-all entry is therefore
    /// listed only when it is fully checked.
    /// </summary>
    public List<string> _GetCheckedValues()
    {
      var checkedvalues = new List<string>();
      foreach (object itemChecked in this.ewcheckedlistboxValues.CheckedItems)
      {
        CheckState tcheckstate = CheckState.Checked;
        if (itemChecked.ToString() == "(Seleccionar todo)")
        {
          int tnposition = this.ewcheckedlistboxValues.Items.IndexOf(itemChecked);
          tcheckstate = this.ewcheckedlistboxValues.GetItemCheckState(tnposition);
        }

        if (tcheckstate == CheckState.Checked)
        {
          checkedvalues.Add(itemChecked.ToString());
        }
      }

      return checkedvalues;
    }

    /// <summary>
    /// Returns every item missing from CheckedItems. An indeterminate select-all counts as checked
    /// and is left out.
    /// </summary>
    public List<string> _GetUnCheckedValues()
    {
      var checkedvalues = new List<string>();
      foreach (object item in this.ewcheckedlistboxValues.Items)
      {
        if (!this.ewcheckedlistboxValues.CheckedItems.Contains(item))
        {
          checkedvalues.Add(item.ToString());
        }
      }

      return checkedvalues;
    }

    public object _GetFilterComparation()
    {
      return this.ewcomboboxCondicion.SelectedValue;
    }

    public CheckState _GetCheckBoxFilterState()
    {
      return this.ewcheckboxTitulo.CheckState;
    }

    public void _SetCheckBoxFilterState(CheckState checkState)
    {
      this.ewcheckboxTitulo.CheckState = checkState;
    }

    /// <summary>
    /// Only checks matching items and never unchecks any. Each check raises ItemCheck, which
    /// updates the select-all entry.
    /// </summary>
    public void _SetCheckedValues(List<string> values)
    {
      for (int i = 0; i < this.ewcheckedlistboxValues.Items.Count; i++)
      {
        var cvalue = this.ewcheckedlistboxValues.Items[i];
        if (values.Contains(cvalue) && cvalue.ToString() != "(Seleccionar todo)")
        {
          this.ewcheckedlistboxValues.SetItemChecked(i, true);
        }
      }
    }

    /// <summary>
    /// Loads a from/until pair into the type's inputs. The filter is checked, and so expanded, when
    /// the first value is non-blank. A null or empty list changes nothing.
    /// </summary>
    public void SetValor(List<object> valor)
    {
      if (valor == null)
      {
        return;
      }

      if (valor.Count == 0)
      {
        return;
      }

      switch (_cTipo)
      {
        case "String":
        default:
          ewtextboxString.Text = valor[0].ToString();
          ewPanelTexto.Visible = true;
          break;
        case "Decimal":
        case "Int":
        case "Int16":
        case "Int32":
        case "Int64":
        case "Single":
        case "Double":

          if (valor.Count > 0)
          {
            if (valor[0] == null)
            {
              ewtextboxNumero.Text = "";
            }
            else
            {
              // Setting Text moves the caret, so its position is saved and restored around the
              // assignment.
              int lnSelectionStart = ewtextboxNumero.SelectionStart;
              ewtextboxNumero.Text = valor[0].ToString();
              ewtextboxNumero.SelectionStart = lnSelectionStart;
            }
          }

          // The until value is applied only when present and not null. A missing value leaves the
          // box as it was.
          if (valor.Count > 1)
          {
            if (valor[1] != null)
            {
              int lnSelectionStart = ewtextboxNumeroHasta.SelectionStart;
              ewtextboxNumeroHasta.Text = valor[1].ToString();
              ewtextboxNumeroHasta.SelectionStart = lnSelectionStart;
            }
          }

          ewPanelNumero.Visible = true;
          break;
        // A condition must be selected, because the mode of the date inputs depends on it.
        case "DateTime":
          if (ewcomboboxCondicion.SelectedItem == null)
          {
            break;
          }
          if (Es_ewtextboxDiaVisible)
          {
            // Expects day/month/year text. For example, "5/3/…" fills day 5 and month 3. Each part
            // is taken only if it is numeric and in range.
            string[] tcSplited = valor[0].ToString().Split('/');
            this.ewtextboxDia.Text = "";
            this.ewtextboxMes.Text = "";
            this.ewtextboxAny.Text = "";
            if (tcSplited.Count() > 0 && ExtensionesFUNCTIONS.__IsNumeric(tcSplited[0]) && tcSplited[0].Length < 3 && Convert.ToInt16(tcSplited[0]) <= 31)
            {
              this.ewtextboxDia.Text = tcSplited[0];
            }

            if (tcSplited.Count() > 1 && ExtensionesFUNCTIONS.__IsNumeric(tcSplited[1]) && tcSplited[1].Length < 3 && Convert.ToInt16(tcSplited[1]) <= 12)
            {
              this.ewtextboxMes.Text = tcSplited[1];
            }

            if (tcSplited.Count() > 2 && ExtensionesFUNCTIONS.__IsNumeric(tcSplited[2]) && tcSplited[2].Length < 5)
            {
              this.ewtextboxAny.Text = tcSplited[2];
            }

            // The day is assigned again after the month and year, so the ComprovarData run
            // triggered by this TextChanged sees all three parts.
            if (tcSplited.Count() > 0 && ExtensionesFUNCTIONS.__IsNumeric(tcSplited[0]) && tcSplited[0].Length < 3 && Convert.ToInt16(tcSplited[0]) <= 31)
            {
              this.ewtextboxDia.Text = tcSplited[0];
            }
          }
          else
          {
            // Picker mode takes dates that parse and fall within the picker's MinDate and MaxDate.
            // Anything else leaves the picker unchanged.
            if (Es_ewdate1Visible && valor[0] != null && DateTime.TryParse(valor[0].ToString(), out var tldFecha) && tldFecha >= ewdate1.MinDate && tldFecha <= ewdate1.MaxDate)
            {
              ewdate1.Value = tldFecha;
            }

            if (Es_ewdate2Visible && valor.Count > 1 && valor[1] != null && DateTime.TryParse(valor[1].ToString(), out var tldFecha2) && tldFecha2 >= ewdate2.MinDate && tldFecha2 <= ewdate2.MaxDate)
            {
              ewdate2.Value = tldFecha2;
            }
          }

          ewPanelFecha.Visible = true;
          break;

        case "Boolean":
          if (valor[0] == null)
          {
            this.ewradiobuttonTodos.Checked = true;
            break;
          }

          // A real bool sets Si or No directly.
          if (valor[0].GetType() == typeof(bool))
          {
            this.ewradiobuttonSi.Checked = Convert.ToBoolean(valor[0]);
            this.ewradiobuttonNo.Checked = !Convert.ToBoolean(valor[0]);
          }
          else
          {
            // Text values are matched case-insensitively: "1", "SI", "SÍ" and "TRUE" mean yes, and
            // "0", "NO" and "FALSE" mean no.
            var tvalor = valor[0].ToString();
            this.ewradiobuttonSi.Checked = tvalor == "1" || tvalor.ToUpper() == "SI" || tvalor.ToUpper() == "SÍ" || tvalor.ToUpper() == "True".ToUpper();
            this.ewradiobuttonNo.Checked = tvalor == "0" || tvalor.ToUpper() == "NO" || tvalor.ToUpper() == "False".ToUpper();
          }

          this.ewradiobuttonTodos.Checked = !this.ewradiobuttonSi.Checked && !this.ewradiobuttonNo.Checked;

          ewPanelBool.Visible = true;
          break;

        case "ComboBox":
          ewcomboboxFiltro._Codigo = valor[0].ToString();
          break;
      }

      if (valor.Count > 0 && valor[0] != null && !string.IsNullOrWhiteSpace(valor[0].ToString()))
      {
        ewcheckboxTitulo.Checked = true;
      }
    }

    /// <summary>
    /// Text form of the current value: trimmed text, raw number text, SQL literals for yes/no, or a
    /// description built from the date parts.
    /// </summary>
    public string _Valor()
    {
      string lcValor = "";
      switch (_cTipo)
      {
        case "String":
        default:
          lcValor = ewtextboxString.Text.Trim();
          break;
        case "Decimal":
        case "Int":
        case "Int16":
        case "Int32":
        case "Int64":
        case "Single":
        case "Double":
          lcValor = ewtextboxNumero.Text;
          break;
        case "DateTime":
          string lcDia = ewtextboxDia.Text;
          string lcMes = ewtextboxMes.Text;
          string lcAny = ewtextboxAny.Text;
          // For example, day 5 and month 3 with no year give " día: 5 y  mes 3". The first piece
          // adds the " y " joiner and the month piece adds its own leading space.
          lcValor += !string.IsNullOrWhiteSpace(lcDia) ? string.Format(" día: {0}", lcDia) : string.Empty;
          lcValor += !string.IsNullOrWhiteSpace(lcValor) && !string.IsNullOrWhiteSpace(lcMes) && !string.IsNullOrWhiteSpace(lcAny) ? "," : string.Empty;
          lcValor += !string.IsNullOrWhiteSpace(lcValor) && !string.IsNullOrWhiteSpace(lcMes) && string.IsNullOrWhiteSpace(lcAny) ? " y " : string.Empty;
          lcValor += !string.IsNullOrWhiteSpace(lcMes) ? string.Format(" mes {0}", lcMes) : string.Empty;
          lcValor += !string.IsNullOrWhiteSpace(lcValor) && !string.IsNullOrWhiteSpace(lcAny) ? " y " : string.Empty;
          lcValor += !string.IsNullOrWhiteSpace(lcAny) ? string.Format(" año {0}", lcAny) : string.Empty;
          break;
        case "Boolean":
          if (this.ewradiobuttonSi.Checked)
          {
            lcValor = DB.SQLString(true);
          }
          else if (this.ewradiobuttonNo.Checked)
          {
            lcValor = DB.SQLString(false);
          }

          break;
        case "ComboBox":
          lcValor = ewcomboboxFiltro._Codigo;
          break;
      }

      return lcValor;
    }

    /// <summary>
    /// Returns a two-item list: [value, until value], with null where there is none.
    /// </summary>
    public List<object> GetValor()
    {
      object loValue = null;
      object loValueHasta = null;

      switch (_cTipo)
      {
        case "String":
        default:
          loValue = ewtextboxString.Text;
          break;
        case "Decimal":
        case "Single":
        case "Double":
          // Convert.ToDecimal, and the Convert.ToInt32 used for "Int", throw on text they cannot
          // parse. Int16, Int32 and Int64 use TryParse and leave null instead.
          if (!string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
          {
            loValue = Convert.ToDecimal(ewtextboxNumero.Text);
          }

          if (!string.IsNullOrWhiteSpace(ewtextboxNumeroHasta.Text))
          {
            loValueHasta = Convert.ToDecimal(ewtextboxNumeroHasta.Text);
          }

          break;
        case "Int":
          if (!string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
          {
            loValue = Convert.ToInt32(ewtextboxNumero.Text);
          }

          if (!string.IsNullOrWhiteSpace(ewtextboxNumeroHasta.Text))
          {
            loValueHasta = Convert.ToInt32(ewtextboxNumeroHasta.Text);
          }

          break;
        case "Int16":
          if (!string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
          {
            if (short.TryParse(ewtextboxNumero.Text, out short lnSho))
            {
              loValue = lnSho;
            }
          }

          if (!string.IsNullOrWhiteSpace(ewtextboxNumeroHasta.Text))
          {
            if (short.TryParse(ewtextboxNumeroHasta.Text, out short lnSho2))
            {
              loValueHasta = lnSho2;
            }
          }

          break;
        case "Int32":
          if (!string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
          {
            if (int.TryParse(ewtextboxNumero.Text, out int lnInt))
            {
              loValue = lnInt;
            }
          }

          if (!string.IsNullOrWhiteSpace(ewtextboxNumeroHasta.Text))
          {
            if (int.TryParse(ewtextboxNumeroHasta.Text, out int lnInt2))
            {
              loValueHasta = lnInt2;
            }
          }

          break;
        case "Int64":
          if (!string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
          {
            if (long.TryParse(ewtextboxNumero.Text, out long lnLon))
            {
              loValue = lnLon;
            }
          }

          if (!string.IsNullOrWhiteSpace(ewtextboxNumeroHasta.Text))
          {
            if (long.TryParse(ewtextboxNumeroHasta.Text, out long lnLon2))
            {
              loValueHasta = lnLon2;
            }
          }

          break;
        case "DateTime":
          if (ewcomboboxCondicion.SelectedItem == null)
          {
            break;
          }
          // In day/month/year mode the value is "d/m/y" text, the same shape SetValor splits.
          // Otherwise the two pickers' display texts are returned.
          if (ewtextboxDia.Visible)
          {
            loValue = ewtextboxDia.Text + "/";
            loValue += ewtextboxMes.Text + "/";
            loValue += ewtextboxAny.Text;
          }
          else
          {
            _ = ewdate1.Value;
            loValue = ewdate1.Text;
            _ = ewdate2.Value;
            loValueHasta = ewdate2.Text;
          }

          break;
        case "Boolean":
          if (this.ewradiobuttonSi.Checked)
          {
            loValue = true;
          }
          else if (this.ewradiobuttonNo.Checked)
          {
            loValue = false;
          }
          break;
        case "ComboBox":
          loValue = ewcomboboxFiltro._Codigo;
          break;
      }

      // Always two entries, so callers can index [1] without checking the count.
      var lList = new List<object> { loValue, loValueHasta };
      return lList;
    }

    /// <summary>
    /// Inserts a character coming from an on-screen keyboard into the text or number box, then
    /// advances the caret. Date and yes/no filters ignore it.
    /// </summary>
    public void _AñadirCaracter(char teKeyChar)
    {
      int lnValorActualCursor = 0;
      switch (_cTipo)
      {
        case "String":
        default:
          lnValorActualCursor = ewtextboxString.SelectionStart;

          if (lnValorActualCursor > 0)
          {
            if (lnValorActualCursor == ewtextboxString.TextLength)
            {
              ewtextboxString.Text = ewtextboxString.Text + teKeyChar.ToString();
            }
            else
            {
              // A key in the middle is inserted before the character preceding the caret. For
              // example, "abc" with the caret at 2 and 'x' gives "axbc", and the caret moves to 3.
              ewtextboxString.Text = ewtextboxString.Text.Substring(0, lnValorActualCursor - 1) + teKeyChar + ewtextboxString.Text.Substring(lnValorActualCursor - 1);
            }
          }
          else
          {
            ewtextboxString.Text = teKeyChar + ewtextboxString.Text;
          }

          ewtextboxString.SelectionStart = lnValorActualCursor + 1;
          break;
        case "Decimal":
        case "Int":
        case "Int16":
        case "Int32":
        case "Int64":
        case "Single":
        case "Double":
          lnValorActualCursor = ewtextboxNumero.SelectionStart;

          // Only digits and '-' reach the number box, but the caret still advances when any other
          // key is dropped.
          if (char.IsDigit(teKeyChar) || teKeyChar == '-')
          {
            if (lnValorActualCursor > 0)
            {
              if (lnValorActualCursor == ewtextboxNumero.TextLength)
              {
                ewtextboxNumero.Text = ewtextboxNumero.Text + teKeyChar.ToString();
              }
              else
              {
                ewtextboxNumero.Text = ewtextboxNumero.Text.Substring(0, lnValorActualCursor - 1) + teKeyChar + ewtextboxNumero.Text.Substring(lnValorActualCursor - 1);
              }
            }
            else
            {
              ewtextboxNumero.Text = teKeyChar + ewtextboxNumero.Text;
            }
          }

          ewtextboxNumero.SelectionStart = lnValorActualCursor + 1;
          break;
        case "DateTime":
          break;
        case "Boolean":
          break;
      }
    }

    /// <summary>
    /// Sets intermediate search and switches the text condition to match: Contiene when on,
    /// ComienzaPor when off.
    /// </summary>
    public void BusquedaIntermedia(bool tbValue)
    {
      ewcheckBoxIntermedia.Checked = tbValue;

      if (ewcheckBoxIntermedia.Checked)
      {
        ewcomboboxCondicion.SelectedValue = FrameFilterTextComparations.Contiene;
      }
      else
      {
        ewcomboboxCondicion.SelectedValue = FrameFilterTextComparations.ComienzaPor;
      }
    }

    /// <summary>
    /// Focuses the text box and selects its content so that typed text replaces it.
    /// </summary>
    public void _EstableceFocoBusquedaCondicional()
    {
      this.ewtextboxString.Focus();
      this.ewtextboxString.SelectAll();
    }

    /// <summary>
    /// Restores a pinned filter's saved state for browser row IndBrowser. IsCargandoValores stays
    /// on throughout, so the pinning setter neither saves nor shows the inclusion dialog. The order
    /// is: pin the filter, which checks the title; then the inclusion mode; then the condition by
    /// index; then the values.
    /// </summary>
    public void _CargarValoresValoresPorDefectoGuardados(BrowserUserControl.BrowserColumnsProperties browserColumnsProperties, int IndBrowser)
    {
      this._IndBrowser = IndBrowser;
      IsCargandoValores = true;
      if (browserColumnsProperties.FiltroPermanente)
      {
        this._FiltroPermanente = true;
        this.ewcomboboxAndOr.SelectedValue = browserColumnsProperties.ValueTypeFilter;
        // The saved comparison is applied as a list index and only when the combo has items. A
        // negative saved value leaves the default.
        if (this.ewcomboboxCondicion.Items.Count > 0 && browserColumnsProperties.ValueComparation >= 0)
        {
          this.ewcomboboxCondicion.SelectedIndex = browserColumnsProperties.ValueComparation; 
        }
        // Values are restored only when a from value was saved.
        if (!string.IsNullOrWhiteSpace(browserColumnsProperties.ValueFrom))
        {
          this.SetValor(new List<object> { browserColumnsProperties.ValueFrom, browserColumnsProperties.ValueUntil });
        }
      }

      IsCargandoValores = false;
    }

    /// <summary>
    /// Writes the pinned state, and when pinned the inclusion mode, condition and values, into the
    /// browser's column properties, then refreshes the browser's table. Nothing is written while
    /// values are loading or when no browser is attached.
    /// </summary>
    public void _GrabarValoresValoresPorDefectoGuardados()
    {
      if (IsCargandoValores || _BrowserUI == null) { return; }
      // When the row index is not known yet, GuardarEstadoColumnas is called before looking the
      // index up. The lookup matches Name case-insensitively, and a missing row means nothing is
      // saved.
      if (_IndBrowser < 0)
      {
        ((BrowserUserControl)_BrowserUI).GuardarEstadoColumnas();

        _IndBrowser = ((BrowserUserControl)_BrowserUI).browserColumnsPropertiesList.FindIndex(x => string.Equals(x.Name, this.Name, StringComparison.OrdinalIgnoreCase));
        if (_IndBrowser < 0) { return; }
      }
      var browserColumnsProperties = ((BrowserUserControl)_BrowserUI).browserColumnsPropertiesList[_IndBrowser];
      browserColumnsProperties.FiltroPermanente = _FiltroPermanente;
      if (_FiltroPermanente)
      {
        browserColumnsProperties.ValueTypeFilter = (FrameFilter.CondiconesInclusion)this.ewcomboboxAndOr.SelectedValue;
        // The condition is stored as an int, which _CargarValoresValoresPorDefectoGuardados later
        // uses as SelectedIndex. With no selection, the previous stored value is kept.
        browserColumnsProperties.ValueComparation = this.ewcomboboxCondicion.SelectedValue != null ? (int)this.ewcomboboxCondicion.SelectedValue : browserColumnsProperties.ValueComparation;
        var tfiltervalue = this.GetValor();
        // Null values keep what was saved before, so clearing a box does not erase the stored from
        // or until value.
        browserColumnsProperties.ValueFrom = tfiltervalue[0] != null ? tfiltervalue[0].ToString() : browserColumnsProperties.ValueFrom;
        browserColumnsProperties.ValueUntil = tfiltervalue.Count > 0 && tfiltervalue[1] != null ? tfiltervalue[1].ToString() : browserColumnsProperties.ValueUntil;
      }
      ((BrowserUserControl)_BrowserUI).browserExtPos_TableUpdate();
    }

    #region Designer fields

    /// <summary>
    /// Its Checked state gates both _Where overloads and the panel visibility, and its
    /// CheckedChanged handler expands and collapses the filter.
    /// </summary>
    public ewcheckbox ewcheckboxTitulo;


    #endregion

    #endregion
  }
}
