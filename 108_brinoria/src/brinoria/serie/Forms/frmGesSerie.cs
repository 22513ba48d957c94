/*
 * Dialog that shows and edits the serial numbers attached to a document line, with a grid of
 * serials, range and prefix fields, warranty date and a label-printing control. The constructor
 * builds the controls, fixes the label control's geometry and reads the grid's normal cell colour.
 * OnLoad then prepares the form, hooks label printing and the closing handler, and sets field
 * lengths. OnShown locks the article, size, colour and price fields and decides the read-only
 * state. That state can be changed by the self-billing purchase-invoice case and by a purchase
 * line with no warehouse, and the grid edit handlers are attached last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.formul.Forms; 
using brinoria.objetos;
using brinoria.docventatpv;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.serie.Forms
{
  public partial class frmGesSerie : FormDialog
  {
    /// <summary>
    /// Read in the constructor from the grid's default cell background, after InitializeComponent
    /// has created the grid.
    /// </summary>
    private Color _ColorNormal;
    private LinVenDet<LinVenDetSeries> _oLinVenDetSeries;
    private LinVenDetSeries _oLinVenDetSerieEnEdicion;
    private DateTime? _dGarantia;
    private DateTime? _dControlGarantia;
    private int _nUnidadesDeseadas;
    /// <summary>
    /// Light red tint, components 255, 234, 234.
    /// </summary>
    private Color _ColorDuplicada = Color.FromArgb(255, 234, 234);
    /// <summary>
    /// Starts at -1, which is outside any valid grid row index.
    /// </summary>
    private int _nFilaEnEdicion = -1;
    private readonly bool _lrowScopeCommit = true;

    private Dictionary<string, bool?> _dicDisponibilidad = new Dictionary<string, bool?>();

    /// <summary>
    /// Read once when the form instance is created, so later changes to the global setting are not
    /// seen by an open form.
    /// </summary>
    private readonly bool _lNoCalculaDigitoControl = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nodigicon", false));

    private System.ComponentModel.IContainer components;
    private ewFlowLayoutPanel _oFlowPpal;
    private ewpanel _oPanelArticulo;
    private ewpanel _oPanelOpciones;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
    private ewpanel _oPanelSeriesPorFases;
    private ewcheckbox _oChkSeriesPorFases;
    private ewpanel _oPanelSeriesReducidas;
    private ewcheckbox _oChkSeriesReducidas;
    private ewpanel _oPanelCalcularCheck;
    private ewcheckbox _oChkCheck;
    private ewtextbox _otxtRedPrefijo;
    private ewlabel _olblSerieFin;
    private ewlabel _olblSerieIni;
    private ewtextbox _otxtSerieFin;
    private ewtextbox _otxtSerieIni;
    private ewlabel _olblArticulo;
    private brinoria.txtbox.UserControls.txtArticulo _otxtArticulo;
    private brinoria.objetos.UserControls.Mantegrid _oManteGrid;
    private ewpicturebox _oPictureboxArticulo;
    private ewpanel _oPanelOpGrid;
    private ewbutton _obtCambiarSerie;
    private ewbutton _obtBrowSeries;
    private ewpanel _oPanelBotones;
    private ewFlowLayoutPanel _oFlowBotones;
    private ewbutton _obtManteSerie;
    private ewpanel _oPanelTyC;
    private ewlabel _olblTalla;
    private ewlabel _olblColor;
    private ewpanel _oPanelGarantia;
    private ewdate _oDateGarantia;
    private ewlabel _olblGarantia;
    private brinoria.articulo.UserControls.Etiquetas ucEtiquetas;
    private brinoria.txtbox.UserControls.txtTalla _otxtTalla;
    private brinoria.txtbox.UserControls.txtColor _otxtColor;
    private ewbutton btIniciar;
    private ewtextbox _otxtRedSerieIni;
    private ewtextbox _otxtSerieCheck;
    private brinoria.txtbox.UserControls.txtTarifa _otxtTarifa;
    private ewcheckbox chkCodigoBarras;
    private ewbutton btborrar;
    private ewpanel _oPanelPrecio;
    private ewtextbox _otxtPvp;
    private ewlabel lblPvp;
    private ewpanel _oPanelGrid;
    private ewpanel _oPanelFoto;
    private ewtabcontrol _oTabControl;
    private TabPage tabPageSeries;
    private TabPage tabPageEtiquetas;
    private ewpanel _PanelDesdeHasta;
    private ewnumericupdown _oewnudFinal;
    private ewnumericupdown _oewnudInicial;
    private ewlabel lblFinal;
    private ewlabel lblInicial;
    private ewlabel lblImprimitRango;
    private ewcheckbox chkEtiquetaValorada;
    private ewFlowLayoutPanel _oFlowChecks;
    private ewlabel lblFueraEjercicio;
    private ewcheckbox chkContador;

    /// <summary>
    /// Must be assigned before the form is shown, because OnShown and EsFacturaCompraAutoFactura
    /// read it; a null value or null _Lineas skips those checks.
    /// </summary>
    public LinVenDet<LinVenDetSeries> _LinVenDetSeries
    {
      get { return _oLinVenDetSeries; }
      set { _oLinVenDetSeries = value; }
    }

    private DateTime? _Garantia
    {
      get { return _dGarantia; }
      set { _dGarantia = value; }
    }

    /// <summary>
    /// The label control is switched to AutoScaleMode.None before its size and location are set, so
    /// the fixed 420 by 80 size is not rescaled afterwards.
    /// </summary>
    public frmGesSerie()
    {
      InitializeComponent();
      FUNCTIONS._Cambiar_AutoScaleMode(ucEtiquetas, AutoScaleMode.None, true);
      ucEtiquetas.Size = new System.Drawing.Size(420, 80);
      ucEtiquetas.Location = new System.Drawing.Point(5, 8);
      ucEtiquetas.Margin = new System.Windows.Forms.Padding(3);
      this._Pantalla = "GESSERIE";
      Determinar_Opciones_Disponibles();
      // Runs after Determinar_Opciones_Disponibles, so the colour is read from the grid as the
      // form is finally set up.
      _ColorNormal = _oManteGrid._Grid.DefaultCellStyle.BackColor;
    }

    protected override void OnLoad(System.EventArgs e)
    {
      base.OnLoad(e);

      Preparar_Formulario();

      #region Etiquetas
      // _Print_Before is hooked before _Load, so the handler is already attached when the first
      // entry loads.
      ucEtiquetas._ShowPrintButton = true;
      ucEtiquetas._Print_Before += Etiquetas__Print_Before;
      #endregion Etiquetas

      // The size and colour panel starts hidden, and the checked, phased and reduced options start
      // read-only until the start button state is evaluated.
      this._oPanelTyC.Visible = false;
      SetReadOnlyChecked(true);
      SetReadOnlyFases(true);
      SetReadOnlyReducidas(true);
      EvaluarBotonIniciarEnabled();

      // Same geometry as in the constructor, applied again just before the control loads its first
      // entry.
      ucEtiquetas.Size = new System.Drawing.Size(420, 80);
      ucEtiquetas.Location = new System.Drawing.Point(5, 8);
      ucEtiquetas.Margin = new System.Windows.Forms.Padding(3);
      ucEtiquetas._AutoLoadFirst = true;
      ucEtiquetas._Load();

      #region MaxLength
      this._otxtRedPrefijo.MaxLength = 4;
      // A chained assignment gives all four serial boxes the field length configured for wn_serie,
      // while the prefix is capped at 4 characters.
      this._otxtRedSerieIni.MaxLength
        = this._otxtSerieIni.MaxLength
        = this._otxtSerieFin.MaxLength
        = this._otxtSerieCheck.MaxLength
        = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);
      #endregion MaxLength

      FormClosing += new FormClosingEventHandler(Evento_FormClosing);

      Preparar_Rango_Etiquetas();
    }

    private void ReadOnly_Articulo_TyC()
    {        
      // One chained statement makes the four fields read-only. Hiding their browsers also removes
      // the lookup route for changing them.
      _otxtArticulo._ReadOnly = _otxtTalla._ReadOnly = _otxtColor._ReadOnly = _otxtPvp.ReadOnly = true;
      _otxtArticulo._Mostrar_Browser = _otxtTalla._Mostrar_Browser = _otxtColor._Mostrar_Browser = false;
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      
      #region Preparar campos del grid

      ReadOnly_Articulo_TyC();
      
      // Zero is formatted with the sale-price mask, so a mask such as "0.00" shows 0.00 in the
      // current culture's notation.
      _otxtPvp.Text = Decimal.Zero.ToString(Convert.ToString(EW_GLOBAL._GetMascaraNet(Diccionarios.KeyDiccionarioMascara.wc_precioven)));
      _otxtTarifa._Valor_Vacio = false;
      // The tariff must not be empty, and changes to it are routed to TxtTarifa__Codigo_Cambiado.
      _otxtTarifa._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtTarifa__Codigo_Cambiado);
      _oPanelFoto.Size = _oPictureboxArticulo.Size
        = new Size(200, 186);
      #endregion Preparar campos del grid
      // This is the baseline read-only state, which the self-billing and warehouse checks below
      // can still change.
      _ReadOnly = EvaluarReadOnly();

      chkContador.Enabled = false;

      #region Autofactura
      //Si tenemos una operacion de factura de compra que se ajusta a la autofactura no queremos que se meta manualmente.
      if (EsFacturaCompraAutoFactura() && _ReadOnly)
      {
        // The form leaves read-only mode, but the checks, buttons, option boxes, start and delete
        // are disabled, so serials cannot be entered by hand.
        _ReadOnly = false;
        _oFlowChecks.Enabled = false;
        _oFlowBotones.Enabled = false;
        _oChkSeriesPorFases.Enabled = false;
        _oChkSeriesReducidas.Enabled = false;
        btIniciar.Enabled = false;
        btborrar.Enabled = false;
      }
      #endregion Autofactura

      EvaluarVisibilidadBotones(true);

      if (_LinVenDetSeries != null && _LinVenDetSeries._Lineas != null)
      {
        // Only purchase lines are checked. An empty or whitespace warehouse forces read-only mode
        // and shows an error, after the button visibility has already been evaluated.
        if (_LinVenDetSeries._Lineas is brinoria.interficies.IDocCompraLin &&
          String.IsNullOrWhiteSpace((_LinVenDetSeries._Lineas as brinoria.interficies.IDocCompraLin)._Almacen))
        {
          _ReadOnly = true;
          _MessageBox("No se ha informado el almacén para la operación", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
        }
      }
      // Grid edit handlers are attached only once the form is shown and its read-only state is
      // settled.
      _oManteGrid._Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(Grid_CellBeginEdit);
      _oManteGrid._Grid.CellEndEdit += new DataGridViewCellEventHandler(Grid_CellEndEdit);

    }

    /// <summary>
    /// Returns false unless the lines are a purchase line, in which case it delegates to the
    /// overload with that line's DocCompra.
    /// </summary>
    private bool EsFacturaCompraAutoFactura()
    {
      bool ok = false;
      if (_LinVenDetSeries != null && _LinVenDetSeries._Lineas != null && _LinVenDetSeries._Lineas is brinoria.interficies.IDocCompraLin)
      {
        ok = EsFacturaCompraAutoFactura(_LinVenDetSeries._Lineas.DocCompra);
      }
      return ok;
    }
  }
}
