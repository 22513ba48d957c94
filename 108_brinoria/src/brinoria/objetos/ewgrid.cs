/*
 * Extends a DataGridView base with optional large external scroll bars, column format masks, a
 * select-all checkbox header, quick printing and a scroll observable. The constructor loads the
 * mask strings and wires the grid events. Row, column and resize events all lead to
 * configurarPosicionarBarras, which recounts visible columns, sets the ranges of the external
 * VScrollBar and HScrollBar, and places them and a background Panel next to the grid in its
 * parent. OnVisibleChanged creates those three controls on first need, and _ewGridScrollBars
 * decides whether the grid's own bars or the external ones are shown. Grid Scroll events go to
 * IObserver subscribers, and Dispose detaches handlers, completes observers and disposes the bars.
 */
#region Imports Directives


using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;

using brinoria.formul;
using brinoria.@global;
using brinoria.reports;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.botones.Clases;
using brinoria.interficies;
using static brinoria.objetos.UserControls.Mantegrid;
using System.Diagnostics.CodeAnalysis;
using Diccionarios = brinoria.@global.Diccionarios;

#endregion

namespace brinoria.objetos
{
  /// <summary>
  /// Descripción breve de ewgrid.
  /// </summary>
  [ToolboxBitmap(typeof(DataGridView))]
  [ExcludeFromCodeCoverage]
  public class ewgrid : ewgridBase, IObservable<ScrollMove>, IConfigUserOption
  {

    #region Campos privados para propiedades

    /// <summary>
    /// Maps a mask name to a .NET format string. It stays empty in the designer and is filled by
    /// the constructor otherwise. _TipoColumna and Evento_Grid_CellLeave look keys up by name, so
    /// every key they use must be present here.
    /// </summary>
    public Dictionary<string, string> _Mascaras = new Dictionary<string, string>();

    /// <summary>
    /// Current bar style. Normal uses the grid's built-in scroll bars, while Mediana and Grande use
    /// the external bars.
    /// </summary>
    private ewGridScrollBars _eewGridScrollBars = ewGridScrollBars.Normal;
    /// <summary>
    /// Set to true while the _ewGridScrollBars setter gives space back to the grid, so
    /// Evento_Resize skips repositioning caused by those Width and Height changes.
    /// </summary>
    private bool _bCanviantTipo = false;
    /// <summary>
    /// Count of visible columns. ConfigurarBarras refreshes it and PosicionarBarras reads it to
    /// decide whether the horizontal bar is needed.
    /// </summary>
    private int _nVisbleColums = 0;
    /// <summary>
    /// External bars stored behind _ewVScrollBar and _ewHScrollBar. Both stay null until
    /// OnVisibleChanged or a caller assigns them.
    /// </summary>
    private VScrollBar ewVScrollBar = null;
    private HScrollBar ewHScrollBar = null;
    private bool filtrarporcolumna = false;
    /// <summary>
    /// Created on first need when _FiltrarPorColumna is set to true. Dispose releases it through
    /// _LiberarMemoria.
    /// </summary>
    public PanelFiltrosColumnas _PanelFiltrosColumnas;
    /// <summary>
    /// Exists only while AllowUserToOrderColumns is true on a non-background thread.
    /// Ewgrid_AllowUserToOrderColumnsChanged creates and drops it.
    /// </summary>
    private ColumnasOrdenables _ColumnasOrdenables;

    public bool _Dropping;


    #endregion

    #region Campos privados
    /// <summary>
    /// Panel placed behind the grid and the external bars. PosicionarBarras sizes it to cover both,
    /// and only the Mediana and Grande styles make it visible.
    /// </summary>
    private Panel _oRectangle = null;

    #endregion

    #region Constructor

    public ewgrid()
    {
      // The mask values come from EW_GLOBAL, which is skipped in the designer, so there _Mascaras
      // keeps no entries.
      if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
      {
        _Mascaras = new Dictionary<string, string>()
        {
            {"SinMascara", ""},
            {"Fecha", "dd/MM/yy"},
            {"Hora", "HH:mm"},
            {"Precio", new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven)))._Mascara_Net},

            {"Total", new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)))._Mascara_Net},

            {"Tpc", new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc)))._Mascara_Net},

            {"Unidades", new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades)))._Mascara_Net},

            {"Cajas", new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascaracajas)))._Mascara_Net},

            {"Pesos", new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso)))._Mascara_Net},

        };
      }
      RowHeadersVisible = false;

      suscripcionEventos();
    }

    /// <summary>
    /// Dispose detaches these handlers again through CancelarSuscripcionEventos.
    /// </summary>
    private void suscripcionEventos()
    {
      this.ColumnAdded += new DataGridViewColumnEventHandler(this.Evento_ColumnAdded);
      this.ColumnRemoved += new DataGridViewColumnEventHandler(this.Evento_ColumnRemoved);
      this.RowsAdded += new DataGridViewRowsAddedEventHandler(this.Evento_RowsAdded);
      this.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.Evento_RowsRemoved);
      this.Resize += new EventHandler(this.Evento_Resize);
      this.CurrentCellChanged += new EventHandler(this.Evento_CurrentCellChanged);
      this.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.Evento_CellBeginEdit);
      this.CellLeave += new DataGridViewCellEventHandler(this.Evento_Grid_CellLeave);
      this.Scroll += this.Evento_ScrollMove;
      CellPainting += Ewgrid_CellPainting;
      ColumnHeaderMouseClick += Ewgrid_ColumnHeaderMouseClick;
      Click += Ewgrid_Click;
      AllowUserToOrderColumnsChanged += Ewgrid_AllowUserToOrderColumnsChanged;
    }

    private void CancelarSuscripcionEventos()
    {
      this.ColumnAdded -= new DataGridViewColumnEventHandler(this.Evento_ColumnAdded);
      this.ColumnRemoved -= new DataGridViewColumnEventHandler(this.Evento_ColumnRemoved);
      this.RowsAdded -= new DataGridViewRowsAddedEventHandler(this.Evento_RowsAdded);
      this.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(this.Evento_RowsRemoved);
      this.Resize -= new EventHandler(this.Evento_Resize);
      this.CurrentCellChanged -= new EventHandler(this.Evento_CurrentCellChanged);
      this.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.Evento_CellBeginEdit);
      this.CellLeave -= new DataGridViewCellEventHandler(this.Evento_Grid_CellLeave);
      this.Scroll -= this.Evento_ScrollMove;
      CellPainting -= Ewgrid_CellPainting;
      ColumnHeaderMouseClick -= Ewgrid_ColumnHeaderMouseClick;
      AllowUserToOrderColumnsChanged -= Ewgrid_AllowUserToOrderColumnsChanged;
    }

    #endregion

    #region DISPOSE

    private bool disposed = false;

    /// <summary>
    /// A second call returns immediately without reaching base.Dispose. Managed cleanup runs only
    /// when disposing is true.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposed)
        return;

      if (disposing)
      {
        //Cancelación para eliminar la liberación de memoria por la referencia de los eventos
        CancelarSuscripcionEventos();

        //Erl SCroll Move no se haya eliminado queda vivo
        NotifyEndScrollMove();

        // Liberar barras
        if (ewHScrollBar != null)
        {
          // Removes the scroll handler before disposing each bar, so the bar no longer calls into
          // this grid.
          ewHScrollBar.Scroll -= this.Evento_HScrollBarScroll;
          ewHScrollBar.Dispose();
        }
        if (ewVScrollBar != null)
        {
          ewVScrollBar.Scroll -= this.Evento_VScrollBar_Scroll;
          ewVScrollBar.Dispose();
        }

        _Mascaras?.Clear();

        _ColumnasOrdenables?.Dispose();
        _ColumnasOrdenables = null;

        // The panel frees its own resources through _LiberarMemoria, and the field keeps its
        // reference.
        if (_PanelFiltrosColumnas != null) _PanelFiltrosColumnas._LiberarMemoria();
      }

      disposed = true;

      base.Dispose(disposing);
    }

    private void Ewgrid_AllowUserToOrderColumnsChanged(object sender, EventArgs e)
    {

      // The column-reordering helper is created only on a non-background thread while reordering
      // is allowed. In any other case an existing helper is disposed and the field is cleared.
      bool lbCrear = ((System.Threading.Thread.CurrentThread.ThreadState != System.Threading.ThreadState.Background) && AllowUserToOrderColumns);

      if (lbCrear)
      {
        if (_ColumnasOrdenables == null)
          _ColumnasOrdenables = new ColumnasOrdenables(this);
      }
      else
      {
        if (_ColumnasOrdenables != null) _ColumnasOrdenables.Dispose();
        _ColumnasOrdenables = null;
      }
    }

    #endregion

    #region Delegados

    /// <summary>
    /// Raised through _Evento_fecha_a_null when a CalendarCell asks to clear its date. Handlers
    /// receive the current cell as sender and may change the date through ref.
    /// </summary>
    public delegate void _CalendarCell_a_Null_Handler(object sender, ref DateTime tdData);

    public event _CalendarCell_a_Null_Handler _Event_CalendarCell_a_Null;

    protected void _Evento_fecha_a_null(ref DateTime tdData)
    {
      if (_Event_CalendarCell_a_Null != null)
      {
        _Event_CalendarCell_a_Null(this.CurrentCell, ref tdData);
      }
    }

    /// <summary>
    /// Lets a host take over sorting requested from the column filter panel.
    /// _Evento_SortByColumnInPanelFilter_Programado reports whether any handler is attached.
    /// </summary>
    public delegate void _SortByColumnInPanelFilter_Handler(string sortColumnName, ListSortDirection sortDirection);

    public event _SortByColumnInPanelFilter_Handler _SortByColumnInPanelFilter;

    public bool _Evento_SortByColumnInPanelFilter_Programado()
    {
      return (_SortByColumnInPanelFilter != null) ? true : false;
    }

    public void _Ejecutar_Evento_SortByColumnInPanelFilter_Programado(string sortColumnName, ListSortDirection sortDirection)
    {

      if (_SortByColumnInPanelFilter != null)
      {
        _SortByColumnInPanelFilter(sortColumnName, sortDirection);
      }

    }

    /// <summary>
    /// Both events receive the new checked state. _Before fires after the header state flips but
    /// before any row value changes, and the other event fires after all rows are written.
    /// </summary>
    public delegate void _ToggleSeleccionCheck(bool tlEstado);
    public event ewgrid._ToggleSeleccionCheck _Event_ToggleSeleccionCheck;
    public event ewgrid._ToggleSeleccionCheck _Event_ToggleSeleccionCheck_Before;

    #endregion

    #region Eventos

    #region Exclusivo de la clase ewgrid

    /// <summary>
    /// Wraps each grid Scroll event in a ScrollMove and passes it to every observer through
    /// NotifyScrollMove.
    /// </summary>
    private void Evento_ScrollMove(object sender, ScrollEventArgs e)
    {
      NotifyScrollMove(new ScrollMove(sender, e));
    }

    /// <summary>
    /// Clicking the header of a selection checkbox column toggles every row. Header clicks carry
    /// RowIndex -1, so the CurrentCell move below only runs for clicks with a real row index.
    /// </summary>
    private void Ewgrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      DataGridViewColumn loColumna = Columns[e.ColumnIndex];
      ewDataGridViewCheckBoxColumn checkboxHeader = loColumna as ewDataGridViewCheckBoxColumn;

      if (checkboxHeader != null && checkboxHeader._SelectionColumn)
      {
        ToggleSeleccionChecks(e.ColumnIndex);
      }


      if (e.RowIndex >= 0)
        CurrentCell = Rows[e.RowIndex].Cells[e.ColumnIndex];

    }

    private void Ewgrid_Click(object sender, EventArgs e)
    {
      // The message appears only in edit mode, when per-user configuration is not allowed and the
      // error text is not blank.
      if (_EditMode && !_PermitirConfigUser && !String.IsNullOrWhiteSpace(_DescripcionError))
      {
        FUNCTIONS._MessageBox(_DescripcionError, "Configuraciones de usuario");
      }
    }

    /// <summary>
    /// For the header cell of a selection column, picks the checked or unchecked image from the
    /// column Tag, treating null as unchecked. For text-and-image columns, the trimmed cell text is
    /// the key into _ListImages, and a found non-null image is set on the cell before it paints.
    /// </summary>
    private void Ewgrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      if (e.ColumnIndex > -1)
      {
        DataGridViewColumn column = this.Columns[e.ColumnIndex];
        ewDataGridViewCheckBoxColumn checkboxHeader = column as ewDataGridViewCheckBoxColumn;

        if (checkboxHeader != null && checkboxHeader._SelectionColumn && e.RowIndex == -1)
        {
          Image image;
          if (checkboxHeader.Tag == null || Convert.ToString(checkboxHeader.Tag) == "unchecked")
          {
            image = brinoria.images.Properties.Resources._unchecked;
          }
          else
          {
            image = brinoria.images.Properties.Resources._checked;
          }

          checkboxHeader._ColumnHeaderImage = image;

          // Tells the grid not to run its default painting for this header cell.
          e.Handled = true;
        }

        if (this.Columns[e.ColumnIndex] is ewDataGridViewTextAndImageColumn)
        {
          Dictionary<string, Image> liItem = ((ewDataGridViewTextAndImageColumn)this.Columns[e.ColumnIndex])._ListImages;

          if (liItem != null && liItem.Count > 0 && e.RowIndex > -1 && this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
          {
            // For example, a cell value of " A " looks up the key "A".
            string lcKey = this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();

            if (liItem.ContainsKey(lcKey))
            {
              Image loImage = liItem[lcKey];

              if (loImage != null)
              {
                ((ewDataGridViewTextAndImageCell)this.Rows[e.RowIndex].Cells[e.ColumnIndex]).Image = loImage;
              }




            }
          }
        }


      }
    }

    public void _ToggleSeleccionChecks(int tnColIndex)
    {
      ToggleSeleccionChecks(tnColIndex);
    }

    /// <summary>
    /// The column Tag holds "checked" or "unchecked" as the header state. Each call flips that
    /// state and writes the new bool into this column for every row, hidden rows included.
    /// </summary>
    private void ToggleSeleccionChecks(int tnColIndex)
    {
      DataGridViewColumn column = this.Columns[tnColIndex];
      bool lCheckValue = false;
      if (column.Tag == null || Convert.ToString(column.Tag) == "unchecked")
      {
        column.Tag = "checked";
      }
      else
      {
        column.Tag = "unchecked";
      }
      lCheckValue = (Convert.ToString(column.Tag) == "checked");
      if (_Event_ToggleSeleccionCheck_Before!=null)
      {
        _Event_ToggleSeleccionCheck_Before(lCheckValue);
      }

      DataGridViewCell currCell = this.CurrentCell;

      // Clearing CurrentCell ends any edit in progress, so the loop can also write the row that
      // was being edited. The previous cell is restored afterwards.
      CurrentCell = null;

      for (int i = 0; i < Rows.Count; i++)
      {
        this.Rows[i].Cells[tnColIndex].Value = lCheckValue;
      }

      CurrentCell = currCell;

      if (_Event_ToggleSeleccionCheck != null)
      {
        _Event_ToggleSeleccionCheck(lCheckValue);
      }
    }


    /// <summary>
    /// Evento que se añade a los boucles para los campos Fecha
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Evento_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {

      // Before editing starts, trims trailing whitespace from string values in text box cells, so
      // "ABC   " becomes "ABC". The comparison writes only when trimming actually changes the
      // value.
      ewgrid loWgrid = ((ewgrid)sender);
      DataGridViewCell loDGV = loWgrid.CurrentCell;

      if (loDGV != null)
      {
        if (loDGV.Value != null && loDGV.Value.GetType() == typeof(String) && loDGV is DataGridViewTextBoxCell && !(loDGV.Value is DBNull) && (string)loDGV.Value != loDGV.Value.ToString().TrimEnd(Array.Empty<Char>()))
        {
          loDGV.Value = loDGV.Value.ToString().TrimEnd(Array.Empty<Char>());
        }

        // Connects the calendar cell's clear-to-null request to _Evento_fecha_a_null, which raises
        // _Event_CalendarCell_a_Null.
        if (((ewgrid)sender).CurrentCell is CalendarCell)
        {
          //Delegado para limpiar un campo fecha a null
          ((CalendarCell)((ewgrid)sender).CurrentCell).Event_Data_a_Null += new CalendarCell._Data_a_Null_Handler(this._Evento_fecha_a_null);
        }
      }


    }

    /// <summary>
    /// Treats the bar value as a column index. Moving right searches upward from the new value for
    /// a visible column, and moving left searches downward. For example, with columns 0 to 4 and
    /// column 2 hidden, moving from 1 to 2 scrolls to column 3.
    /// </summary>
    private void Evento_HScrollBarScroll(object sender, ScrollEventArgs e)
    {
      if (e.NewValue > e.OldValue)
      {
        for (int i = e.NewValue; i < this.Columns.Count - 1; i++)
        {
          if (Columns[i].Visible)
          {
            this.FirstDisplayedScrollingColumnIndex = i;
            break;
          }
        }
      }

      if (e.NewValue < e.OldValue)
      {
        for (int i = e.NewValue; i > -1; i--)
        {
          if (Columns[i].Visible)
          {
            this.FirstDisplayedScrollingColumnIndex = i;
            return;
          }
        }
      }

    }

    /// <summary>
    /// Skipped while the bar style is changing, because that setter resizes the grid itself.
    /// </summary>
    private void Evento_Resize(object sender, EventArgs e)
    {
      if (!_bCanviantTipo)
      {
        configurarPosicionarBarras();
      }
    }

    /// <summary>
    /// The bar value can be used directly as a row index because ConfigurarBarras sets Maximum to
    /// Rows.Count - 1.
    /// </summary>
    private void Evento_VScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
      this.FirstDisplayedScrollingRowIndex = ewVScrollBar.Value;
    }

    /// <summary>
    /// Row and column count changes alter both the bar ranges and whether a bar is needed at all.
    /// </summary>
    private void Evento_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      configurarPosicionarBarras();
    }

    private void Evento_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
      configurarPosicionarBarras();
    }

    private void Evento_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
    {
      configurarPosicionarBarras();
    }

    private void Evento_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
    {
      configurarPosicionarBarras();
    }

    /// <summary>
    /// Keeps the external bars in step with keyboard or mouse navigation. The horizontal value is
    /// clamped to Maximum, since setting a ScrollBar Value above Maximum throws.
    /// </summary>
    private void Evento_CurrentCellChanged(object sender, EventArgs e)
    {
      if ((this.ewVScrollBar != null) && (this.CurrentRow != null))
        this.ewVScrollBar.Value = this.CurrentRow.Index;

      if ((this.ewHScrollBar != null) && (this.CurrentCell != null))
        this.ewHScrollBar.Value = Math.Min(this.CurrentCell.OwningColumn.Index, this.ewHScrollBar.Maximum);
    }

    /// <summary>
    /// Asegurar la mascara de fecha en la columna
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Evento_Grid_CellLeave(object sender, DataGridViewCellEventArgs e)
    {
      // When a changed cell of an editable grid is left, checks the typed text against the column
      // format. Date and time masks need DateTime.TryParse to succeed, and the price, total, unit
      // and percent masks need decimal.TryParse unless the text is blank. On failure CancelEdit
      // discards the edit. For example, "31/02/24" in a "dd/MM/yy" column fails to parse and is
      // dropped.
      ewgrid loThis = (ewgrid)sender;

      // Value is the committed value and EditedFormattedValue is what the user typed. Both are
      // compared as trimmed strings.
      if (!loThis.ReadOnly && loThis[e.ColumnIndex, e.RowIndex].Value != null)
      {
        String lcOldValue = loThis[e.ColumnIndex, e.RowIndex].Value.ToString().Trim();
        String lcNewValue = loThis.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString().Trim();
        String lcFormat = loThis.Columns[e.ColumnIndex].DefaultCellStyle.Format;

        if (lcOldValue != lcNewValue)
        {
          if (lcFormat.Equals(_Mascaras["Hora"]) || lcFormat.Equals(_Mascaras["Fecha"]))
          {
            DateTime ttTiempo = new DateTime();

            if (!DateTime.TryParse(lcNewValue, out ttTiempo))
            {
              loThis.CancelEdit();
              return;
            }
          }
          else if (lcFormat.Equals(_Mascaras["Total"]) ||
                   lcFormat.Equals(_Mascaras["Precio"]) ||
                   lcFormat.Equals(_Mascaras["Unidades"]) ||
                   lcFormat.Equals(_Mascaras["Tpc"]))
          {
            decimal ldDecimal = 0;


            if (!String.IsNullOrWhiteSpace(lcNewValue))
            {
              if (!decimal.TryParse(lcNewValue, out ldDecimal))
              {
                loThis.CancelEdit();
              }
            }
          }
        }
      }

    }

    #endregion

    #region Reemplazados

    /// <summary>
    /// Cuando sea visible por primera vez, comprobar que todo el RectangleGrid no esta creado, si no esta creado crear todo el rectanglo y
    /// añadirlo al parent del grid
    /// </summary>
    /// <param name="e"></param>
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);

      // Visibility can change during teardown, and nothing is created on a grid that is disposing
      // or disposed.
      if (this.Disposing || this.IsDisposed)
        return;

      // Each control is created only once. It is added to the parent only if the grid already sits
      // on a form, otherwise it stays without a parent.
      if (this._oRectangle == null)
      {
        this._oRectangle = new Panel();
        this._oRectangle.BorderStyle = this.BorderStyle;
        this._oRectangle.Visible = false;
        if (this.FindForm() != null)
        {
          this.Parent.Controls.Add(this._oRectangle);
          // Bringing the panel forward and then the grid leaves the grid drawn above the panel.
          this._oRectangle.BringToFront();
          this.BringToFront();
        }
      }

      if (this._ewVScrollBar == null)
      {
        // Assigning through the property instead of the field attaches the Scroll handler and sets
        // the ranges at once.
        this._ewVScrollBar = new VScrollBar();
        this._ewVScrollBar.Visible = false;
        if (this.FindForm() != null)
        {
          this.Parent.Controls.Add(this._ewVScrollBar);
          this._ewVScrollBar.BringToFront();
        }
      }

      if (this._ewHScrollBar == null)
      {
        this._ewHScrollBar = new HScrollBar();
        this._ewHScrollBar.Visible = false;
        if (this.FindForm() != null)
        {
          this.Parent.Controls.Add(this._ewHScrollBar);
          this._ewHScrollBar.BringToFront();
        }
      }

      // Computes ranges and positions before MuestraBarras applies the current style.
      configurarPosicionarBarras();

      MuestraBarras();
    }

    protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
    {
      // Clears the selection left after binding, so a freshly bound grid starts with no cells
      // selected.
      ClearSelection();
      base.OnDataBindingComplete(e);
    }


    #endregion

    #endregion

    #region Propiedades


    [Bindable(false), Category("Varios"), DefaultValue(typeof(ewGridScrollBars), "normal"), DisplayName("ScrollBarsType"), Description("Tipo de barras de desplazamiento."), Localizable(false), Browsable(true)]
    public ewGridScrollBars _ewGridScrollBars
    {
      get
      {
        return this._eewGridScrollBars;
      }
      set
      {
        // Assigning the current value does nothing. Otherwise each visible external bar first
        // gives its space back to the grid (Width or Height grows by the bar size) and is hidden,
        // then MuestraBarras recomputes the layout. _bCanviantTipo keeps the Resize events raised
        // in between from repositioning.
        if (this._eewGridScrollBars != value)
        {
          _bCanviantTipo = true;
          if (ewVScrollBar != null)
          {
            if (ewVScrollBar.Visible)
            {
              this.Width += ewVScrollBar.Width;
              ewVScrollBar.Visible = false;
            }
          }
          if (ewHScrollBar != null)
          {
            if (ewHScrollBar.Visible)
            {
              this.Height += ewHScrollBar.Height;
              ewHScrollBar.Visible = false;
            }
          }

          this._eewGridScrollBars = value;

          _bCanviantTipo = false;

          MuestraBarras();
        }
      }
    }

    [Bindable(false), Category("Varios"), DefaultValue(null), DisplayName("VerticalScrollBar"), Description("Barra de desplazamiento vertical para entornos táctiles."), Localizable(false), Browsable(true)]
    public VScrollBar _ewVScrollBar
    {
      get
      {
        return ewVScrollBar;
      }
      // A non-null bar gets the scroll handler and its range setup at once. Assigning null only
      // clears the field.
      set
      {
        ewVScrollBar = value;
        if (value != null)
        {
          ewVScrollBar.Scroll += this.Evento_VScrollBar_Scroll;
          ConfigurarBarras();
        }
      }
    }

    [Bindable(false), Category("Varios"), DefaultValue(null), DisplayName("HorizontalScrollBar"), Description("Barra de desplazamiento horizontal para entornos táctiles."), Localizable(false), Browsable(true)]
    public HScrollBar _ewHScrollBar
    {
      get
      {
        return ewHScrollBar;
      }
      set
      {
        ewHScrollBar = value;
        if (value != null)
        {
          ewHScrollBar.Scroll += this.Evento_HScrollBarScroll;
          ConfigurarBarras();
        }
      }
    }


    [Bindable(false), Category("Varios"), DefaultValue(false), DisplayName("FiltrarPorColumna"), Description("Activa la funcionalidad para filtrar por el contenido de las columnas."), Localizable(false), Browsable(true)]
    public Boolean _FiltrarPorColumna
    {
      get
      {
        return filtrarporcolumna;
      }
      // Turning filtering on creates the filter panel once. Turning it off keeps the existing
      // panel.
      set
      {
        filtrarporcolumna = value;

        if (value && _PanelFiltrosColumnas == null) _PanelFiltrosColumnas = new PanelFiltrosColumnas(this);
      }
    }

    /// <summary>
    /// Enumeración que defin  en forma de constantes las posibles opciones de Grids Barras.
    /// </summary>
    public enum ewGridScrollBars
    {

      /// <summary>
      /// Muestra el control Grids sin barras.
      /// </summary>
      Ninguna = 0,

      /// <summary>
      /// Muestra el control Grids con la opción barras normales.
      /// </summary>
      Normal = 1,

      /// <summary>
      /// Muestra el control Grids con la opción barras medianas.
      /// </summary>
      Mediana = 2,

      /// <summary>
      /// Muestra el control Grids con la opción barras grandes.
      /// </summary>
      Grande = 3

    }


    /// <summary>
    /// Enumeración que define en forma de constantes las posibles opciones de Grids Mascara de Columna.
    /// </summary>
    public enum ewGridTipoColumna
    {

      /// <summary>
      /// Muestra el control Grids con la opción de Grids de fecha.
      /// </summary>
      Fecha = 0,

      /// <summary>
      /// Muestra el control Grids con la opción de Grids de Hora.
      /// </summary>
      Hora = 1,

      /// <summary>
      /// Muestra el control Grids con la opción de Grids de cajas.
      /// </summary>
      Cajas = 2,

      /// <summary>
      /// Muestra el control Grids con la opción de Grids de unidades.
      /// </summary>
      Unidades = 3,

      /// <summary>
      /// Muestra el control Grids con la opción de Grids de pesos.
      /// </summary>
      Peso = 4,

      /// <summary>
      /// Muestra el control Grids con la opción de Grids de precios.
      /// </summary>
      Precio = 5,

      /// <summary>
      /// Muestra el control Grids con la opción de Grids de total.
      /// </summary>
      Importe = 6,

      /// <summary>
      /// Muestra el control Grids con la opción de Grids de tpc.
      /// </summary>
      Dto = 7

    }


    #endregion

    #region Métodos publicos

    /// <summary>
    /// Método que muestra el DataTable actual para realizar una rápida impresión del DataGridView
    /// </summary>
    /// <param name="lcReportTitle">El título que se mostrará en el report de brinoria.reports</param>
    public virtual void _ShowPrint(string lcReportTitle)
    {
      // Builds a temporary btImprimir and applies _ConfigurePrint, where _BeforeWindowPrint may
      // change or replace it. It then gives the button a snapshot table of the grid, opens the
      // print window through PerformClick, and finally disposes the button and its table.
      brinoria.botones.Clases.btImprimir loPrinterButton = new brinoria.botones.Clases.btImprimir();

      //Configuración básica
      loPrinterButton._Title = loPrinterButton._TitlePreview = lcReportTitle;
      loPrinterButton._Report = lcReportTitle;

      //Configuración del método actual
      loPrinterButton = _ConfigurePrint(loPrinterButton);

      // Assigned after _ConfigurePrint, so any table set by a _BeforeWindowPrint handler is
      // replaced here.
      loPrinterButton._DataTable = this._GetDataTableReport();

      loPrinterButton._FiltrosNormales.Clear();

      // Mostrar la ventana de impresión
      loPrinterButton.PerformClick();

      _Destroy(loPrinterButton);
    }

    /// <summary>
    /// Disposes the report table and unhooks PrinterButton__OnPrintBefore before disposing the
    /// button, so the button keeps no link to this grid.
    /// </summary>
    private void _Destroy(brinoria.botones.Clases.btImprimir loPrinterButton)
    {
      FUNCTIONS._DisposeDatatable(loPrinterButton._DataTable);
      loPrinterButton._DataTable = null;
      loPrinterButton._onPrintBefore -= PrinterButton__OnPrintBefore;
      loPrinterButton.Dispose();
      loPrinterButton = null;
    }

    /// <summary>
    /// Retorna el DataTable que se utilizará para imprimir este control
    /// </summary>
    /// <returns>El DataTable</returns>
    protected virtual DataTable _GetDataTableReport()
    {
      DataTable ldtReport;
      // A bound DataTable is copied through its DefaultView, so the current sort and row filter
      // carry into the report. Any other source is rebuilt from the grid cells.
      if (this.DataSource is DataTable)
      {
        ldtReport = ((DataTable)this.DataSource).DefaultView.ToTable();
      }
      else
      {
        ldtReport = this._ToDataTable();
      }

      return ldtReport;
    }

    /// <summary>
    /// Genera un DataTable basándose en las columnas y filas de este grid
    /// </summary>
    /// <returns>El DataTable generado</returns>
    protected virtual DataTable _ToDataTable()
    {
      // Works in two passes. The first adds one empty row per visible grid row. The second adds
      // one column per visible column of type string, decimal, int or bool and fills it row by
      // row, with lnFila tracking the target row. Columns of other types, or with a null
      // ValueType, are left out.
      DataTable ldtReport = new DataTable();
      if (this.Columns.Count > 0)
      {

        foreach (DataGridViewRow loRow in this.Rows)
        {
          if (loRow.Visible)
          {
            ldtReport.Rows.Add(ldtReport.NewRow());
          }
        }

        foreach (DataGridViewColumn loCol in this.Columns)
        {
          Type ltType = loCol.ValueType;
          if (loCol.Visible)
          {
            if (ltType == typeof(string) ||
                ltType == typeof(decimal) ||
                ltType == typeof(int) ||
                ltType == typeof(bool))
            {
              DataColumn ldCol = new DataColumn();

              ldCol.DataType = loCol.ValueType;
              // An unnamed column becomes "c" plus its index, and a leading underscore is replaced
              // by "c". For example, column 3 without a name becomes "c3" and "_Importe" becomes
              // "cImporte".
              string lcColname = String.IsNullOrEmpty(loCol.Name) ? String.Format("c{0}", loCol.Index) : loCol.Name;

              if (lcColname.StartsWith("_"))
                lcColname = "c" + lcColname.Substring(1);


              ldCol.ColumnName = lcColname;
              ldCol.Caption = loCol.HeaderText;

              // The column format travels to the report as the extended property "Mascara".
              if (!String.IsNullOrEmpty(loCol.DefaultCellStyle.Format))
                ldCol.ExtendedProperties.Add("Mascara", loCol.DefaultCellStyle.Format);

              ldtReport.Columns.Add(ldCol);

              int lnFila = 0;
              for (int i = 0; i < this.Rows.Count; i++)
              {
                DataGridViewRow loRow = this.Rows[i];
                if (loRow.Visible)
                {
                  // Null cell values are stored as DBNull.Value.
                  ldtReport.Rows[lnFila][lcColname] = loRow.Cells[loCol.Index].Value ?? DBNull.Value;
                  lnFila++;
                }
              }

            }
          }
        }
      }

      return ldtReport;
    }

    /// <summary>
    /// Método auxiliar que retorna un btImprimir configurado siempre de la misma manera
    /// </summary>
    /// <param name="toPrinterButton">El btImprimir a configurar</param>
    /// <returns>El btImprimir configurado</returns>
    protected virtual brinoria.botones.Clases.btImprimir _ConfigurePrint(brinoria.botones.Clases.btImprimir toPrinterButton)
    {
      // Fixed defaults for a quick list report. Data validation on open is skipped when the grid
      // is not bound to a DataTable.
      toPrinterButton._FieldNameOnAutosizeForze = "";
      toPrinterButton._Modulo = "";
      toPrinterButton._MostrarExportacionCSV = true;
      toPrinterButton._MostrarExportacionHTML = true;
      toPrinterButton._MostrarExportacionTexto = false;
      toPrinterButton._MostrarExportacionXML = true;
      toPrinterButton._NoValidarDatosAlAbrir = !(this.DataSource is DataTable);
      toPrinterButton._Pantalla = "";
      toPrinterButton._PathFolder = "";
      toPrinterButton._Printer = "";
      toPrinterButton._ReportName = "";
      toPrinterButton._SetFieldRandomBackColor = false;
      toPrinterButton._TipoAccion = null;
      toPrinterButton._TipoEtiqueta = null;
      toPrinterButton._WorksWithDivisa = false;
      toPrinterButton._TipoReport = Report.TipoReport.Lista;
      toPrinterButton._UtilizarSageReportsExportacionExcel = true;

      //Configuración que por defecto hace botón
      toPrinterButton._Localizacion = LocalizacionOpcion.Bottom;

      // Routes the button's pre-print hook to this grid's _onPrintBefore. _Destroy removes it
      // again.
      toPrinterButton._onPrintBefore += PrinterButton__OnPrintBefore;

      // Handlers may replace the button through ref, and the returned button is the one _ShowPrint
      // uses.
      _BeforeWindowPrint?.Invoke(ref toPrinterButton);

      return toPrinterButton;
    }

    public delegate bool _PrintBeforeHandler(ref DataTable toDt, Report.ReportAction toAction);

    public event _PrintBeforeHandler _onPrintBefore;

    private bool PrinterButton__OnPrintBefore(ref DataTable toDt, Report.ReportAction toAction)
    {
      // Returns false with no handler attached. Otherwise it returns the result of the last
      // handler in the multicast chain, and the table may be replaced through ref.
      if (_onPrintBefore == null)
        return false;

      return _onPrintBefore(ref toDt, toAction);
    }

    public delegate bool _BeforeWindowPrintHandler(ref brinoria.botones.Clases.btImprimir toPrintButton);

    public event ewgrid._BeforeWindowPrintHandler _BeforeWindowPrint;

    #endregion

    #region Métodos ajuste tamaño tabla

    private void configurarPosicionarBarras()
    {
      ConfigurarBarras();
      PosicionarBarras();
    }

    /// <summary>
    /// Recounts visible columns, then sets the bar ranges. The vertical bar runs from 0 to
    /// Rows.Count - 1, with LargeChange equal to the rows shown, partly visible ones included. For
    /// example, 50 rows with 12 shown give Maximum 49 and LargeChange 12. Ranges stay unchanged
    /// when there are no rows or no visible columns, and exceptions while setting them are
    /// swallowed.
    /// </summary>
    private void ConfigurarBarras()
    {
      _nVisbleColums = 0;
      foreach (DataGridViewColumn ldgcvc in Columns)
      {
        if (ldgcvc.Visible) _nVisbleColums++;
      }

      if (ewVScrollBar != null)
      {
        try
        {
          if ((Rows.Count > 0) && (DisplayedRowCount(false) >= 0))
          {
            ewVScrollBar.Maximum = Rows.Count - 1;
            ewVScrollBar.Minimum = 0;
            ewVScrollBar.LargeChange = DisplayedRowCount(true);
            ewVScrollBar.SmallChange = 1;
          }
        }
        catch (System.Exception)
        {
        }
      }

      if (ewHScrollBar != null)
      {
        try
        {
          if ((_nVisbleColums > 0) && (DisplayedColumnCount(false) >= 0))
          {
            // The maximum is the last column index, since the bar value is used as a column
            // index in Evento_HScrollBarScroll.
            ewHScrollBar.Maximum = Columns.Count - 1;
            ewHScrollBar.Minimum = 0;
            ewHScrollBar.LargeChange = DisplayedColumnCount(true);
            ewHScrollBar.SmallChange = 1;
          }
        }
        catch (System.Exception)
        {
        }

      }

    }

    private void MuestraBarras()
    {
      // Applies the style and then repositions. Normal and Ninguna hide the external bars and the
      // panel. Mediana and Grande turn off the grid's own bars and size the external ones, leaving
      // their visibility to PosicionarBarras.
      switch (this._eewGridScrollBars)
      {
        case ewGridScrollBars.Ninguna:

          MuestraBarras_SinBarras();

          break;

        case ewGridScrollBars.Normal:

          MuestraBarras_Normales();

          break;

        case ewGridScrollBars.Mediana:

          MuestraBarras_Medianas();

          break;

        case ewGridScrollBars.Grande:

          MuestraBarras_Grandes();

          break;
      }

      this.PosicionarBarras();
    }

    private void MuestraBarras_Grandes()
    {
      this.ScrollBars = ScrollBars.None;

      if (this.ewVScrollBar != null)
      {
        // Grande bars are 50 pixels thick, Mediana bars 30.
        this.ewVScrollBar.Width = 50;
      }

      if (this.ewHScrollBar != null)
      {
        this.ewHScrollBar.Height = 50;
      }

      if (this._oRectangle != null)
      {
        this._oRectangle.Visible = true;
      }
    }

    private void MuestraBarras_Medianas()
    {
      this.ScrollBars = ScrollBars.None;

      if (this.ewVScrollBar != null)
      {
        this.ewVScrollBar.Width = 30;
      }

      if (this.ewHScrollBar != null)
      {
        this.ewHScrollBar.Height = 30;
      }

      if (this._oRectangle != null)
      {
        this._oRectangle.Visible = true;
      }
    }

    private void MuestraBarras_Normales()
    {
      // Normal is the only style that keeps the grid's built-in bars.
      this.ScrollBars = ScrollBars.Both;

      if (this.ewVScrollBar != null)
      {
        this.ewVScrollBar.Visible = false;
      }

      if (this.ewHScrollBar != null)
      {
        this.ewHScrollBar.Visible = false;
      }

      if (this._oRectangle != null)
      {
        this._oRectangle.Visible = false;
      }
    }

    private void MuestraBarras_SinBarras()
    {
      this.ScrollBars = ScrollBars.None;

      if (this.ewVScrollBar != null)
      {
        this.ewVScrollBar.Visible = false;
      }

      if (this.ewHScrollBar != null)
      {
        this.ewHScrollBar.Visible = false;
      }

      if (this._oRectangle != null)
      {
        this._oRectangle.Visible = false;
      }
    }

    /// <summary>
    /// Método que posiciona las barras en el control de barras.
    /// </summary>
    private void PosicionarBarras()
    {
      // Places the vertical bar on the grid's right edge and the horizontal bar on its bottom
      // edge, each overlapping the border by one pixel. When an external bar becomes visible the
      // grid shrinks by the bar size, and when it hides the grid grows back. lVisible makes this
      // happen only on those transitions. The panel then takes the original top-left position and
      // the combined size. For example, width 400 with a 30-pixel bar appearing gives a 370-wide
      // grid and a 400-wide panel.
      int ltop = this.Top;
      int lleft = this.Left;
      int lheight = this.Height;
      int lwidth = this.Width;

      if (this.ewVScrollBar != null)
      {
        this.ewVScrollBar.Top = this.Top + 1;
        this.ewVScrollBar.Left = this.Left + this.Width - 1;
        if (this.ewHScrollBar != null)
        {
          this.ewVScrollBar.Height = this.Height - 2;
        }
        bool lVisible = this.ewVScrollBar.Visible;
        // Only in Mediana or Grande is the bar shown, and only when fewer rows are fully displayed
        // than the grid holds.
        if (this._ewGridScrollBars == ewGridScrollBars.Grande || this._ewGridScrollBars == ewGridScrollBars.Mediana)
        {

          if ((DisplayedRowCount(false) >= 0) && (Rows.Count > 0))
          {
            this.ewVScrollBar.Visible = DisplayedRowCount(false) < Rows.Count;
            this.ewVScrollBar.BringToFront();
          }
          else
          {
            this.ewVScrollBar.Visible = false;
          }
        }
        else
        {
          this.ewVScrollBar.Visible = false;
        }

        if (this.ewVScrollBar.Visible)
        {
          if (!lVisible)
          {
            //si no eran visibles ya hemos reducido el ancho antes
            this.Width -= this.ewVScrollBar.Width;
          }

          lwidth = this.Width + this.ewVScrollBar.Width;

        }
        else
        {
          if (lVisible)
          {
            this.Width += this.ewVScrollBar.Width;
          }

          lwidth = this.Width;
        }
      }

      if (this.ewHScrollBar != null)
      {
        this.ewHScrollBar.Top = this.Top + this.Height - 1;
        this.ewHScrollBar.Left = this.Left + 1;
        if (this.ewVScrollBar != null)
        {
          this.ewHScrollBar.Width = this.Width - 2;
        }
        bool lVisible = this.ewHScrollBar.Visible;
        if (this._ewGridScrollBars == ewGridScrollBars.Grande || this._ewGridScrollBars == ewGridScrollBars.Mediana)
        {
          // Needed when fewer columns are fully displayed than the visible-column count. That
          // count comes from ConfigurarBarras, which must run first to keep it current.
          if ((this.ColumnCount > 0 ? this.DisplayedColumnCount(false) : 0) >= 0 && (_nVisbleColums) > 0)
          {
            this.ewHScrollBar.Visible = DisplayedColumnCount(false) < (_nVisbleColums);
            this.ewHScrollBar.BringToFront();
          }
          else
          {
            this.ewHScrollBar.Visible = false;
          }
        }
        else
        {
          this.ewHScrollBar.Visible = false;
        }

        if (this.ewHScrollBar.Visible)
        {
          // The height reduction also requires EW_GLOBAL._EsEjecutable.
          if (!lVisible && EW_GLOBAL._EsEjecutable)
          {
            //si no eran visibles ya hemos reducido el alto antes
            this.Height -= this.ewHScrollBar.Height;
          }

          lheight = this.Height + this.ewHScrollBar.Height;

        }
        else
        {
          if (lVisible)
          {
            this.Height += this.ewHScrollBar.Height;
          }

          lheight = this.Height;
        }
      }

      if (this._oRectangle != null)
      {
        this._oRectangle.Left = lleft;
        this._oRectangle.Top = ltop;
        this._oRectangle.Width = lwidth;
        this._oRectangle.Height = lheight;
      }
    }

    #endregion

    #region Métodos publicos Grid


    public void _TipoColumna(string tcNombreColumna, ewGridTipoColumna teTipoColumna)
    {
      // Maps the column type to a mask and an alignment: dates and times are centred, numbers
      // right-aligned. For example, Precio sets Format to the price mask with MiddleRight. Nothing
      // changes if the column name is unknown or the mask is blank, as with the default case.
      string lcMask = string.Empty;
      DataGridViewContentAlignment leAlignment = DataGridViewContentAlignment.NotSet;
      switch (teTipoColumna)
      {

        case ewGridTipoColumna.Fecha:
          lcMask = _Mascaras["Fecha"];
          leAlignment = DataGridViewContentAlignment.MiddleCenter;
          break;

        case ewGridTipoColumna.Hora:
          lcMask = _Mascaras["Hora"];
          leAlignment = DataGridViewContentAlignment.MiddleCenter;
          break;

        case ewGridTipoColumna.Cajas:
          lcMask = _Mascaras["Cajas"];
          leAlignment = DataGridViewContentAlignment.MiddleRight;
          break;

        case ewGridTipoColumna.Unidades:
          lcMask = _Mascaras["Unidades"];
          leAlignment = DataGridViewContentAlignment.MiddleRight;
          break;

        case ewGridTipoColumna.Peso:
          lcMask = _Mascaras["Pesos"];
          leAlignment = DataGridViewContentAlignment.MiddleRight;
          break;

        case ewGridTipoColumna.Precio:
          lcMask = _Mascaras["Precio"];
          leAlignment = DataGridViewContentAlignment.MiddleRight;
          break;

        case ewGridTipoColumna.Importe:
          lcMask = _Mascaras["Total"];
          leAlignment = DataGridViewContentAlignment.MiddleRight;
          break;

        case ewGridTipoColumna.Dto:
          lcMask = _Mascaras["Tpc"];
          leAlignment = DataGridViewContentAlignment.MiddleRight;
          break;
        default:
          lcMask = _Mascaras["SinMascara"];
          leAlignment = DataGridViewContentAlignment.NotSet;
          break;
      }

      if (!string.IsNullOrWhiteSpace(lcMask) && this.Columns.Contains(tcNombreColumna))
      {
        Columns[tcNombreColumna].DefaultCellStyle.Format = lcMask;
        if (leAlignment != DataGridViewContentAlignment.NotSet)
          Columns[tcNombreColumna].DefaultCellStyle.Alignment = leAlignment;
      }
    }

    #endregion

    #region Métodos Subscripción a Observable de la Propiedad Value

    /// <summary>
    /// Lista con los observadores suscritos a esta clase observable
    /// </summary>
    private List<IObserver<ScrollMove>> suscriptoresScrollMove = new List<IObserver<ScrollMove>>();

    /// <summary>
    /// Clase que se utilizara para la desuscripcion de este elemt
    /// </summary>
    private class Unsubscriber : IDisposable
    {
      /// <summary>
      /// Holds the grid's live subscriber list, so Dispose removes the observer from it directly. A
      /// second Dispose does nothing because of the Contains check.
      /// </summary>
      private List<IObserver<ScrollMove>> lisObservadores;
      private IObserver<ScrollMove> observador;

      public Unsubscriber(List<IObserver<ScrollMove>> tlisObservadores, IObserver<ScrollMove> toObserver)
      {
        this.lisObservadores = tlisObservadores;
        this.observador = toObserver;
      }

      public void Dispose()
      {
        if (this.observador != null && lisObservadores.Contains(this.observador))
        {
          this.lisObservadores.Remove(this.observador);
        }

      }
    }

    /// <summary>
    /// Método que suscribe observadores 
    /// </summary>
    /// <param name="toObservador">Observador que queremos que se suscriba</param>
    /// <returns></returns>
    public IDisposable Subscribe(IObserver<ScrollMove> toObservador)
    {
      // Duplicate subscriptions are ignored, but each call still returns an Unsubscriber, and
      // disposing any of them removes the observer.
      if (!suscriptoresScrollMove.Contains(toObservador))
      {
        suscriptoresScrollMove.Add(toObservador);
      }

      return new Unsubscriber(suscriptoresScrollMove, toObservador);
    }

    /// <summary>
    /// Método que notifica a todos los suscritos
    /// </summary>
    /// <param name="toScrollMove">Objeto de tipo ScrollMove que envía los valores de los cambios en el Valor del grip</param>
    public void NotifyScrollMove(ScrollMove? toScrollMove)
    {

      // A null argument sends a ScrollMoveUnknownException to each observer's OnError instead of
      // calling OnNext.
      foreach (IObserver<ScrollMove> observador in this.suscriptoresScrollMove)
      {
        if (toScrollMove == null)
          observador.OnError(new ScrollMoveUnknownException());
        else
          observador.OnNext((ScrollMove)toScrollMove);
      }
    }

    /// <summary>
    /// Método que notifica que va a haber un desuscripcion a todos los suscritos y los elimina de la cadena de suscripciones
    /// </summary>
    public void NotifyEndScrollMove()
    {
      // Iterates a copy, so observers may unsubscribe during OnCompleted. The Contains check skips
      // any observer an earlier callback already removed, and the list is cleared at the end.
      // Dispose calls this method.
      foreach (IObserver<ScrollMove> observador in this.suscriptoresScrollMove.ToArray())
      {
        if (this.suscriptoresScrollMove.Contains(observador))
        {
          observador.OnCompleted();
        }
      }
      this.suscriptoresScrollMove.Clear();
    }

    #endregion



    #region IConfigUserOption
    public event EventHandler OnConfigUserValueChanged;

    /// <summary>
    /// Plain storage for IConfigUserOption. _PermitirConfigUser, _EditMode and _DescripcionError
    /// decide the message shown in Ewgrid_Click.
    /// </summary>
    private bool _bEsOpcionalConfigUser = false;
    public bool _EsOpcionalConfigUser { get => _bEsOpcionalConfigUser; set => _bEsOpcionalConfigUser = value; }

    private bool _bUsuarioPermiteConfigUser = false;
    public bool _UsuarioPermiteConfigUser { get => _bUsuarioPermiteConfigUser; set => _bUsuarioPermiteConfigUser = value; }

    private string _cDescripcionOpcional;
    public string _DescripcionOpcional { get => _cDescripcionOpcional; set => _cDescripcionOpcional = value; }


    private bool _lPermitirConfigUser = false;
    public bool _PermitirConfigUser { get => _lPermitirConfigUser; set => _lPermitirConfigUser = value; }

    private string _cDescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
    public string _DescripcionError { get => _cDescripcionError; set => _cDescripcionError = value;}

    private bool _lEditMode = false;
    public bool _EditMode { get => _lEditMode; set => _lEditMode = value; }

    /// <summary>
    /// The grid keeps no user option value: the getter returns null and the setter ignores its
    /// argument.
    /// </summary>
    public object _GetValueUserOption()
    {
      return null;
    }

    public void _SetValueUserOption(object toValor)
    {   
    }

  #endregion

  }

}
