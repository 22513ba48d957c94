/*
 * Shows a list of notifications from a DataTable that the caller supplies through _DataTable. The
 * user can mark notifications read or permanent, open their detail or action, and print or export
 * the rows on screen. On load, Prepararar_Datos adds a sel column, FormatearGrid builds fixed
 * bound and unbound columns, and a visto = 0 row filter keeps only unread rows. _RevisarDatos then
 * fills the unbound image cells, and runs again after sorts, column filters and bulk changes
 * because the table does not hold those cells. Checkbox edits commit on click, so
 * Evento_CellValueChanged saves them at once through Notifica._This, and read changes are copied
 * into a per-user JSON list found through the matching ONBORDNOT row. The form stays fully
 * transparent from handle creation until OnShown has sized it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.usuario;

namespace brinoria.formul
{
  /// <summary>
  /// Notification detail screen built on FormFiltro. The caller fills _DataTable, and optionally
  /// _VistoAutomaticamente, before the form loads, because OnLoad reads them once to bind the grid.
  /// </summary>
  public class frmDetalleNotificaciones : FormFiltro
  {
    /// <summary>
    /// Notification rows to show. FormatearGrid makes this table the grid's DataSource, so grid
    /// edits and direct writes change the same rows. It needs visto and id columns for the row
    /// filter and the mark-all loop, and it must not already contain sel, because Prepararar_Datos
    /// adds that column.
    /// </summary>
    public DataTable _DataTable;
    public Notificador _Notificador;
    /// <summary>
    /// When true, each pass of _RevisarDatos ticks the Leída cell of every grid row it visits.
    /// </summary>
    public bool _VistoAutomaticamente
    {
      get { return _lVistoAutomaticamente; }
      set { _lVistoAutomaticamente = value; }
    }
    private bool _lVistoAutomaticamente = false;
    public string _Titulo = "";

    /// <summary>
    /// Last direction used when sorting by the Estado header. Null means the next click sorts
    /// ascending.
    /// </summary>
    private Nullable<ListSortDirection> _directionSortColEstado = null;

    /// <summary>
    /// Colour of the bar that Evento_Barra_Separacion paints on splitBase. It is switched to the
    /// form's BackColor when the filter pane is collapsed.
    /// </summary>
    Color _oColorBarraSeparacion = Color.DimGray;
    /// <summary>
    /// Splitter distance applied to splitBase when the user opens the filter pane.
    /// </summary>
    int _nAnchoSplitFiltros = 315;
    /// <summary>
    /// Date range filter created in code. Crear_Filtro_Fechas docks it into _oPanelFecha.
    /// </summary>
    txtFechaDesdeHasta _oFechaDesdeHasta = new txtFechaDesdeHasta();
    /// <summary>
    /// Only its _ColorTextoTitulo is read, in Configurar_Filtros, to colour the filter title label.
    /// </summary>
    brinoria.objetos.UserControls.ewPanelColapsable _oPanelColapsableFiltros = new brinoria.objetos.UserControls.ewPanelColapsable();

    /// <summary>
    /// True while the three cell handlers are attached. It stops Subscribirse_al_Click(true) from
    /// attaching them a second time, which would run every save twice per edit.
    /// </summary>
    bool _lClickSuscription;

    private System.ComponentModel.IContainer components = null;
    private brinoria.objetos.ewsplitcontainer splitBase;
    private brinoria.objetos.ewtablelayoutpanel _tableLayoutPanelPie;
    private brinoria.objetos.ewpanel _oPanelPieIzquierda;
    private brinoria.objetos.ewpanel _oPanelPieDerecha;
    private brinoria.objetos.ewbutton btEliminar;
    private brinoria.objetos.ewbutton btRefrescar1;
    private brinoria.botones.btSalir btSalir1;
    private brinoria.objetos.ewtablelayoutpanel _oLayoutPanelLateral;
    private brinoria.objetos.ewsplitcontainer ewsplitFiltros;
    private brinoria.objetos.ewbutton btFiltros;
    private brinoria.objetos.ewpanel ewpanelTituloFiltros;
    private brinoria.objetos.ewlabel ewlabelFiltrosTitulo;
    private brinoria.objetos.ewbutton btCloseFiltros;
    private brinoria.objetos.ewsplitcontainer ewsplitGrfImp;
    private brinoria.formul.UserControls.ImprimirExportar _oImprimirExportar;
    private brinoria.objetos.ewgrid dataGridViewDades;
    private brinoria.objetos.ewFlowLayoutPanel _oFlowFiltros;
    private brinoria.objetos.UserControls.ewPanelTitulo _oPanelEstado;
    private brinoria.objetos.UserControls.ewPanelTitulo _oPanelCategoria;
    private brinoria.objetos.UserControls.ewPanelTitulo _oPanelDescripcion;
    private brinoria.objetos.ewcombobox cmbEstado;
    private brinoria.objetos.ewtextbox ewtxtCategoria;
    private brinoria.objetos.ewtextbox ewtxtDescripcion;
    private brinoria.objetos.UserControls.ewPanelTitulo _oPanelFecha;
    private brinoria.objetos.UserControls.ewPanelTitulo _oPanelPermanentes;
    private brinoria.objetos.ewcheckbox chkPermanentes;
    private brinoria.objetos.UserControls.ewPanelTitulo _oPanelVisto;
    private brinoria.objetos.ewcheckbox chkVisto;
    private brinoria.objetos.ewcheckbox ewchkSelTodas;
    private brinoria.objetos.ewbutton btMarcarTodas;
    private brinoria.objetos.ewbutton btGenerar;

    public frmDetalleNotificaciones()
    {
      InitializeComponent();
      _MostrarAccesoFavoritos = false;
      _MostrarCrearAccesoDirecto = false;
      _Pantalla = "DETNOTIF";
      Width = 1024;
      Height = 768;
      // Stops the user from shrinking the window below the 1024 x 768 size set just above.
      MinimumSize = Size;
      // Turns on per-column filtering. SubscripcioEventos hooks the column filter panel only if it
      // exists when that method runs, so this line must stay before that call.
      dataGridViewDades._FiltrarPorColumna = true;

      // Images and visibility are set before the handlers are attached, and the date filter is
      // added last into the designer-built Fecha panel.
      AssignImages();
      SubscripcioEventos();
      Crear_Filtro_Fechas();
    }

    #region "EVENTOS"

    /// <summary>
    /// Sets button images and flat borders. It hides the delete, refresh and select-all controls,
    /// so the only visible footer actions are the mark-all button and exit.
    /// </summary>
    void AssignImages()
    {
      btSalir1.Image = brinoria.images.Properties.Resources.salir;
      btSalir1.TextAlign = ContentAlignment.MiddleRight;
      btSalir1.TextImageRelation = TextImageRelation.ImageBeforeText;

      btFiltros.FlatAppearance.BorderSize = 0;
      btFiltros.Image = images.Properties.Resources.filter;
      btCloseFiltros.FlatAppearance.BorderSize = 0;
      btCloseFiltros.Image = images.Properties.Resources.close;

      btEliminar.Visible = false;
      btRefrescar1.Visible = false;

      ewchkSelTodas.Visible = false;

      btMarcarTodas.TextAlign = ContentAlignment.MiddleCenter;
      btMarcarTodas._PropiedadesDeEstilos._AplicarEstilos = true;
      btMarcarTodas.Visible = true;
    }

    /// <summary>
    /// Attaches every runtime handler once; only the constructor calls it. The header-click, Sorted
    /// and column-filter handlers all end in _RevisarDatos, so the image cells are repainted after
    /// the grid regenerates its rows.
    /// </summary>
    void SubscripcioEventos()
    {
      if (DesignMode == false)
      {
        Subscribirse_al_Click(true);
        // The separator stroke is drawn again on every repaint of splitBase, using whatever colour
        // _oColorBarraSeparacion holds at that moment.
        splitBase.Paint += new PaintEventHandler(Evento_Barra_Separacion);
        btFiltros.Click += new EventHandler(Evento_btFiltros_Click);
        btCloseFiltros.Click += new EventHandler(Evento_btCloseFiltros_Click);

        btMarcarTodas.Click += new EventHandler(Evento_btMarcarTodas_Click);
        ewchkSelTodas.CheckedChanged += new EventHandler(Evento_ewchkSelTodas_CheckedChanged);

        dataGridViewDades.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(DataGridViewDades_ColumnHeaderMouseClick);

        dataGridViewDades.Sorted += new System.EventHandler(DataGridViewDades_Sorted);

        if (dataGridViewDades._PanelFiltrosColumnas != null)
        {
          dataGridViewDades._PanelFiltrosColumnas._AplicarFiltrosRealizado += new PanelFiltrosColumnas._AplicarFiltrosRealizado_Handler(_PanelFiltrosColumnas__AplicarFiltrosRealizado);
        }
        // Print and export share one pre-step, which swaps the report data for a trimmed copy of
        // the rows on screen.
        _oImprimirExportar._Click_Exportar_Before += Evento_ImprimirExportar__Click_Before;
        _oImprimirExportar._Click_Imprimir_Before += Evento_ImprimirExportar__Click_Before;
      }
    }

    /// <summary>
    /// Runs before print or export. It names the grid table and the report after the form caption,
    /// clears report filters, picks the dynamic report type and hands over a reduced copy of the
    /// visible rows. tlOk is left unchanged, so the operation always continues.
    /// </summary>
    private void Evento_ImprimirExportar__Click_Before(ref bool tlOk)
    {
      (dataGridViewDades.DataSource as DataTable).TableName = this.Text;
      _oImprimirExportar._ReportTitle = this.Text;
      _oImprimirExportar._ReportFilters = new Dictionary<string, object>();
      _oImprimirExportar._TipoReport = brinoria.reports.Report.TipoReport.Dinamico;
      // DefaultView.ToTable copies only the rows that the current RowFilter and sort leave
      // visible, in that order. The report therefore matches the grid, and changes to the copy
      // never reach _DataTable.
      DataTable tmpData = (dataGridViewDades.DataSource as DataTable).DefaultView.ToTable();

      // DataColumnCollection lookups ignore case, so DESCRIP also matches a column named Descrip.
      // Renaming gives the report readable headers and sets the names the filter loop below keeps.
      if (tmpData.Columns.Contains("DESCRIP"))
      {
        tmpData.Columns["DESCRIP"].ColumnName = "Observaciones";
      }
      if (tmpData.Columns.Contains("Nombre"))
      {
        tmpData.Columns["Nombre"].ColumnName = "Descripción";
      }
      // Walks backwards so RemoveAt does not shift the columns still to be checked. Names are
      // trimmed and lowered, so 'Fecha ' becomes 'fecha' and is kept, while 'id' or 'icono' is
      // dropped. Only fecha, categoria, descripción and observaciones survive.
      for (int nIndex = tmpData.Columns.Count - 1; nIndex >= 0; nIndex--)
      {
        string columnName = tmpData.Columns[nIndex].ColumnName.TrimEnd().ToLower(); ;

        if (columnName != "fecha" && columnName != "categoria" && columnName != "descripción" && columnName != "observaciones")
        {
          tmpData.Columns.RemoveAt(nIndex);
        }
      }

      string tmp;
      foreach (DataRow row in tmpData.AsEnumerable()
       .Where(loRow => Convert.ToString(loRow["observaciones"]).Contains("<file>")).ToList())
      {
        tmp = Convert.ToString(row["observaciones"]);

        tmp = tmp.Replace("<file>", "Más información en: ");
        tmp = tmp.Replace("</file>", "");
        tmp = tmp.Replace("<\\file>", "");

        row["observaciones"]= tmp;
      }

      // The report receives the trimmed copy, not the grid's own table.
      _oImprimirExportar._ReportResults = tmpData;
      // A modal form closes when DialogResult is set to anything other than None. Resetting it
      // here keeps this screen open after printing or exporting.
      DialogResult = DialogResult.None;
    }

    void Crear_Filtro_Fechas()
    {
      // The chained assignment sets the browse button's background, the active colour and the base
      // colour to white in one statement.
      _oFechaDesdeHasta._oFiltroDesde._btBrowser.BackColor = _oFechaDesdeHasta._ColorActivo = _oFechaDesdeHasta._ColorBase = Color.White;

      // Collapsible mode with no highlight colour keeps the date filter in the same white look as
      // the other filter panels.
      _oFechaDesdeHasta._ModoVisual = brinoria.txtbox.Clases.ewFiltro.ModoVisual.Colapsible;
      _oFechaDesdeHasta._UsarColorEnFiltrosActivos = false;

      _oPanelFecha._Panel.Padding = new Padding(7, 0, 5, 0);
      // Padding is applied to the Fecha panel first, then the date control is added and docked to
      // fill it.
      _oPanelFecha._Panel.Controls.Add(_oFechaDesdeHasta);
      _oFechaDesdeHasta.Dock = DockStyle.Fill;
    }

    /// <summary>
    /// With false it detaches the three cell handlers, and removing a delegate that is not attached
    /// does nothing. With true it attaches them only when _lClickSuscription is false. The flag
    /// then takes the argument's value, so a later true call adds nothing.
    /// </summary>
    void Subscribirse_al_Click(bool tlSuscribir)
    {
      if (!tlSuscribir)
      {
        dataGridViewDades.CellDoubleClick -= new DataGridViewCellEventHandler(Evento_CellDoubleClick);
        dataGridViewDades.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(Evento_CellClick);
        dataGridViewDades.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(Evento_CellValueChanged);
      }
      else if (!_lClickSuscription)
      {
        dataGridViewDades.CellDoubleClick += new DataGridViewCellEventHandler(Evento_CellDoubleClick);
        dataGridViewDades.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(Evento_CellClick);
        dataGridViewDades.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(Evento_CellValueChanged);
      }
      _lClickSuscription = tlSuscribir;
    }

    /// <summary>
    /// A checkbox cell passes its value to the data source only when the edit is committed,
    /// normally when the cell loses focus. Committing on the content click makes CellValueChanged
    /// fire at once for permanente and visto. Header clicks have RowIndex -1 and are ignored.
    /// </summary>
    private void Evento_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex >= 0)
      {

        if (dataGridViewDades.Columns[e.ColumnIndex].Name.Equals("permanente") || dataGridViewDades.Columns[e.ColumnIndex].Name.Equals("visto"))
        {
          dataGridViewDades.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
      }
    }

    /// <summary>
    /// Saves a toggled flag. It loads the notification by the row's hidden id through
    /// Notifica._This._Get, copies the new bool into _Permanente or _Visto and calls _Update.
    /// Nothing is saved when _Get returns false.
    /// </summary>
    private void Evento_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex >= 0)
      {
        if (dataGridViewDades.Columns[e.ColumnIndex].Name.Equals("permanente") || dataGridViewDades.Columns[e.ColumnIndex].Name.Equals("visto"))
        {
          Notificacion notifica = new Notificacion();
          if (Notifica._This._Get(Convert.ToInt32(dataGridViewDades.Rows[e.RowIndex].Cells["id"].Value), out notifica))
          {
            if (dataGridViewDades.Columns[e.ColumnIndex].Name.Equals("permanente"))
            {
              // Convert.ToBoolean reads the committed cell value, so the stored flag always equals
              // what the checkbox now shows.
              notifica._Permanente = Convert.ToBoolean(dataGridViewDades.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
              Notifica._This._Update(notifica);
            }
            else if (dataGridViewDades.Columns[e.ColumnIndex].Name.Equals("visto"))
            {
              notifica._Visto = Convert.ToBoolean(dataGridViewDades.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
              Notifica._This._Update(notifica);

              // Read changes are also copied into the user's news list. A result of 0 means no
              // ONBORDNOT row matches this notification, so that step is skipped.
              int nOnBordNot = ObtenerCodigoOnBordNotPorIdNotificacion(notifica._Id);
              if (nOnBordNot != 0)
              {
                MarcarNoticiaVista(nOnBordNot, notifica._Visto);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// With true it hides the filter list pane and sets the separator colour to the form's
    /// BackColor, so the bar painted on splitBase blends into the background. With false it shows
    /// the pane again. splitBase keeps a fixed splitter in both cases.
    /// </summary>
    void _Form_ColapsarPanel2Filtros(bool tlActivo)
    {
      ewsplitFiltros.Panel2Collapsed = tlActivo;
      if (tlActivo)
      {
        _oColorBarraSeparacion = BackColor;
        splitBase.IsSplitterFixed = true;
      }
      else
      {
        splitBase.IsSplitterFixed = true;
      }
    }

    /// <summary>
    /// Adds every NotificaEstados value on each call and selects the first one. It relies on OnLoad
    /// calling it only once, and on the enum having at least one value, since SelectedIndex 0
    /// throws on an empty list.
    /// </summary>
    void Configurar_Filtro_ComboEstados()
    {
      foreach (var item in Enum.GetValues(typeof(NotificaEstados)))
      {
        cmbEstado.Items.Add(item);
      }
      cmbEstado.SelectedIndex = 0;
    }

    /// <summary>
    /// Rebuilds the grid columns from scratch. With AutoGenerateColumns off, only the columns added
    /// here appear, and other DataTable columns stay out of view. Columns with a DataPropertyName
    /// bind to that table column. estado, observaciones and accion_bt have none and hold images set
    /// by _RevisarDatos. Other methods look cells up by these Name values, so renaming one breaks
    /// those lookups.
    /// </summary>
    void FormatearGrid(DataTable tdtDatos)
    {
      // The data source is detached before the columns are cleared, so no binding refers to a
      // column that is being removed.
      dataGridViewDades.DataSource = null;
      dataGridViewDades.Columns.Clear();
      dataGridViewDades.AutoGenerateColumns = false;
      dataGridViewDades.ScrollBars = ScrollBars.Both;

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn checkboxFichero = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn())
      {
        checkboxFichero.Name = "sel";
        checkboxFichero.HeaderText = "Sel.";
        checkboxFichero.DataPropertyName = "sel";
        checkboxFichero.ValueType = typeof(bool);
        checkboxFichero.Visible = true;
        checkboxFichero.Width = 50;
        checkboxFichero.ToolTipText = "Seleccionar para borrar";
        checkboxFichero.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        checkboxFichero.SortMode = DataGridViewColumnSortMode.Automatic;
        // Visible is assigned twice, and this later false wins, so the sel column stays hidden.
        checkboxFichero.Visible = false;
        dataGridViewDades.Columns.Add(checkboxFichero);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtId = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        // Hidden row key. Evento_CellValueChanged and the action double-click read it with
        // Convert.ToInt32, so it must hold a whole number.
        txtId.Name = "id";
        txtId.HeaderText = "Id";
        txtId.DataPropertyName = "id";
        txtId.ValueType = typeof(string);
        txtId.Width = 100;
        txtId.Visible = false;
        txtId._NoParar = true;
        txtId.ReadOnly = true;
        txtId.ToolTipText = "Icono a mostrar";
        txtId.SortMode = DataGridViewColumnSortMode.Automatic;
        txtId.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        dataGridViewDades.Columns.Add(txtId);
      }

      using (DataGridViewImageColumn imgColumn = new DataGridViewImageColumn())
      {
        // Unbound image column. Its header click is handled in
        // DataGridViewDades_ColumnHeaderMouseClick, which sorts on icono instead, because this
        // column is NotSortable.
        imgColumn.Name = "estado";
        imgColumn.HeaderText = "Estado" + "   ";
        imgColumn.ValueType = typeof(ewbutton);
        imgColumn.Visible = true;
        imgColumn.Width = 150;
        imgColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        imgColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        dataGridViewDades.Columns.Add(imgColumn);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn checkboxFichero = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn())
      {
        // Editable read flag. Clicks on it go through Evento_CellClick and
        // Evento_CellValueChanged, and once a true value is committed, the visto = 0 filter
        // removes the row from view.
        checkboxFichero.Name = "visto";
        checkboxFichero.HeaderText = "Leída";
        checkboxFichero.DataPropertyName = "visto";
        checkboxFichero.ValueType = typeof(bool);
        checkboxFichero.Visible = true;
        checkboxFichero.Width = 50;
        checkboxFichero.ToolTipText = "Registros leidos";
        checkboxFichero.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        checkboxFichero.SortMode = DataGridViewColumnSortMode.Automatic;
        dataGridViewDades.Columns.Add(checkboxFichero);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtIMG = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        // Hidden status word. _RevisarDatos maps it to the Estado image, and the Estado header
        // sorts on it.
        txtIMG.Name = "icono";
        txtIMG.HeaderText = "icono";
        txtIMG.DataPropertyName = "icono";
        txtIMG.ValueType = typeof(string);
        txtIMG.Width = 100;
        txtIMG.Visible = false;
        txtIMG._NoParar = true;
        txtIMG.ReadOnly = true;
        txtIMG.ToolTipText = "Icono a mostrar";
        txtIMG.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        txtIMG.SortMode = DataGridViewColumnSortMode.Automatic;
        dataGridViewDades.Columns.Add(txtIMG);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtFecha = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        txtFecha.Name = "fecha";
        txtFecha.HeaderText = "Fecha";
        txtFecha.DataPropertyName = "fecha";
        txtFecha.ValueType = typeof(DateTime);
        txtFecha.Width = 100;
        txtFecha.Visible = true;
        txtFecha._NoParar = true;
        txtFecha.ReadOnly = true;
        txtFecha.ToolTipText = "Fecha de la notificación";
        // Shows date and time to the second in day/month/year order.
        txtFecha.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
        txtFecha.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        txtFecha.SortMode = DataGridViewColumnSortMode.Automatic;
        dataGridViewDades.Columns.Add(txtFecha);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtCategoria = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        txtCategoria.Name = "categoria";
        txtCategoria.HeaderText = "Categoria";
        txtCategoria.DataPropertyName = "categoria";
        txtCategoria.ValueType = typeof(string);
        txtCategoria.Width = 100;
        txtCategoria.Visible = true;
        txtCategoria._NoParar = true;
        txtCategoria.ReadOnly = true;
        txtCategoria.ToolTipText = "Fecha de la notificación";
        txtCategoria.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        txtCategoria.SortMode = DataGridViewColumnSortMode.Automatic;
        dataGridViewDades.Columns.Add(txtCategoria);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtNombre = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        // Named descripcion but bound to the table's nombre column. Fill gives it the width the
        // other columns leave over, never less than 100 pixels.
        txtNombre.Name = "descripcion";
        txtNombre.HeaderText = "Descripción";
        txtNombre.DataPropertyName = "nombre";
        txtNombre.ValueType = typeof(string);
        txtNombre.Width = 100;
        txtNombre.Visible = true;
        txtNombre._NoParar = true;
        txtNombre.ReadOnly = true;
        txtNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        txtNombre.SortMode = DataGridViewColumnSortMode.Automatic;
        txtNombre.MinimumWidth = 100;
        dataGridViewDades.Columns.Add(txtNombre);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn checkboxFichero = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn())
      {
        checkboxFichero.Name = "permanente";
        checkboxFichero.HeaderText = "Permanente";
        checkboxFichero.DataPropertyName = "permanente";
        checkboxFichero.ValueType = typeof(bool);
        checkboxFichero.Visible = true;
        checkboxFichero._NoParar = true;
        checkboxFichero.Width = 50;
        checkboxFichero.ToolTipText = "Registros visibles más allá de la fecha";
        checkboxFichero.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        checkboxFichero.SortMode = DataGridViewColumnSortMode.Automatic;
        // Visible is overridden to false here as well, so the permanent flag can only be changed
        // from outside this grid.
        checkboxFichero.Visible = false;
        dataGridViewDades.Columns.Add(checkboxFichero);
      }

      using (DataGridViewImageColumn imgColumn = new DataGridViewImageColumn())
      {
        // Unbound column holding the comments icon. Double-clicking it shows the full ampliacion
        // text.
        imgColumn.Name = "observaciones";
        imgColumn.HeaderText = "Observ.";
        imgColumn.ValueType = typeof(ewbutton);
        imgColumn.Visible = true;
        imgColumn.Width = 75;
        imgColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        dataGridViewDades.Columns.Add(imgColumn);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtAmpliacion = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        txtAmpliacion.Name = "ampliacion";
        txtAmpliacion.HeaderText = "Ampliación";
        // Hidden long text bound to Descrip. It feeds the Observ. tooltip and the double-click
        // message.
        txtAmpliacion.DataPropertyName = "Descrip";
        txtAmpliacion.ValueType = typeof(string);
        txtAmpliacion.Width = 100;
        txtAmpliacion.Visible = false;
        txtAmpliacion._NoParar = true;
        txtAmpliacion.ReadOnly = true;
        txtAmpliacion.ToolTipText = "Icono a mostrar";
        txtAmpliacion.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        txtAmpliacion.SortMode = DataGridViewColumnSortMode.Automatic;
        dataGridViewDades.Columns.Add(txtAmpliacion);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn checkboxAcciono = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn())
      {
        // Hidden flag. Double-clicking the Acción image runs the action only when this value is
        // true.
        checkboxAcciono.Name = "accion";
        checkboxAcciono.HeaderText = "accion";
        checkboxAcciono.DataPropertyName = "accion";
        checkboxAcciono.ValueType = typeof(bool);
        checkboxAcciono.Visible = false;
        checkboxAcciono._NoParar = true;

        checkboxAcciono.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        checkboxAcciono.SortMode = DataGridViewColumnSortMode.Automatic;
        dataGridViewDades.Columns.Add(checkboxAcciono);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn imgAccionButton = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn())
      {
        // Unbound action image. Its picture comes from the imagen resource name, and its
        // double-click starts the action type built from libreria and clase.
        imgAccionButton.Name = "accion_bt";
        imgAccionButton.HeaderText = "Acción";
        imgAccionButton.ValueType = typeof(ewbutton);
        imgAccionButton.Visible = true;
        imgAccionButton.Width = 75;
        imgAccionButton._Filtrar = false;
        imgAccionButton.SortMode = DataGridViewColumnSortMode.NotSortable;
        dataGridViewDades.Columns.Add(imgAccionButton);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtImagen = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        // Hidden resource name that _RevisarDatos looks up to pick the Acción image.
        txtImagen.Name = "imagen";
        txtImagen.HeaderText = "Imagen";
        txtImagen.DataPropertyName = "imagen";
        txtImagen.ValueType = typeof(string);
        txtImagen.Width = 100;
        txtImagen.Visible = false;
        txtImagen._NoParar = true;
        txtImagen.ReadOnly = true;
        txtImagen.ToolTipText = "Imágen de la acción";
        txtImagen.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        txtImagen.SortMode = DataGridViewColumnSortMode.Automatic;
        dataGridViewDades.Columns.Add(txtImagen);
      }
      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtLibreria = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        // libreria and clase, both hidden, are joined into the type name that
        // Evento_CellDoubleClick instantiates.
        txtLibreria.Name = "libreria";
        txtLibreria.HeaderText = "Librería";
        txtLibreria.DataPropertyName = "libreria";
        txtLibreria.ValueType = typeof(string);
        txtLibreria.Width = 100;
        txtLibreria.Visible = false;
        txtLibreria._NoParar = true;
        txtLibreria.ReadOnly = true;
        txtLibreria.ToolTipText = "Librería de la acción";
        txtLibreria.SortMode = DataGridViewColumnSortMode.Automatic;
        txtLibreria.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        dataGridViewDades.Columns.Add(txtLibreria);
      }
      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtClase = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        txtClase.Name = "clase";
        txtClase.HeaderText = "Clase";
        txtClase.DataPropertyName = "clase";
        txtClase.ValueType = typeof(string);
        txtClase.Width = 100;
        txtClase.Visible = false;
        txtClase._NoParar = true;
        txtClase.ReadOnly = true;
        txtClase.ToolTipText = "Librería de la acción";
        txtClase.SortMode = DataGridViewColumnSortMode.Automatic;
        txtClase.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        dataGridViewDades.Columns.Add(txtClase);
      }

      using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn txtDatos = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
      {
        txtDatos.Name = "datos";
        txtDatos.HeaderText = "Datos";
        txtDatos.DataPropertyName = "datos";
        txtDatos.ValueType = typeof(string);
        txtDatos.Width = 100;
        txtDatos.Visible = false;
        txtDatos._NoParar = true;
        txtDatos.ReadOnly = true;
        txtDatos.ToolTipText = "Librería de la acción";
        txtDatos.SortMode = DataGridViewColumnSortMode.Automatic;
        txtDatos.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        dataGridViewDades.Columns.Add(txtDatos);
      }

      // Binding after all columns exist lets each bound column find its data. _RevisarDatos then
      // fills the unbound cells of the rows just created.
      dataGridViewDades.DataSource = tdtDatos;
      _RevisarDatos();
    }

    /// <summary>
    /// On a primary screen of at least 1280 x 768, the window is 100 pixels narrower than the
    /// screen and 800 high, or 768 when the screen is not taller than 800, and is centred. For
    /// example, 1920 x 1080 gives 1820 x 800 and 1366 x 768 gives 1266 x 768. Smaller screens, such
    /// as 1024 x 768, maximise the form instead.
    /// </summary>
    void AjustarDimensiones()
    {
      if (Screen.PrimaryScreen.Bounds.Width >= 1280 && Screen.PrimaryScreen.Bounds.Height >= 768)
      {
        int nAncho = Screen.PrimaryScreen.Bounds.Width - 100;

        if (Screen.PrimaryScreen.Bounds.Height > 800)
        {
          Size = new Size(nAncho, 800);
        }
        else
        {
          Size = new Size(nAncho, 768);
        }

        CenterToScreen();
      }
      else
      {

        WindowState = FormWindowState.Maximized;
      }
    }

    /// <summary>
    /// Fills the cells the DataTable does not hold: the status icon, the comments icon, the action
    /// image and the tooltip. The grid rebuilds its rows on sort, filter and rebinding, and those
    /// unbound values go with them, so every such path calls this again. Only rows in
    /// dataGridViewDades.Rows are visited, so rows hidden by the filter are skipped.
    /// </summary>
    void _RevisarDatos()
    {
      foreach (DataGridViewRow row in dataGridViewDades.Rows)
      {
        if (!string.IsNullOrWhiteSpace(row.Cells["icono"].ToString()))
        {
          // ok gives the accept icon, warning and alert the warning icon, error the delete icon,
          // and info or any other word the info icon. Surrounding spaces are trimmed first.
          switch (row.Cells["icono"].Value.ToString().Trim())
          {
            case "ok":
              row.Cells["estado"].Value = images.Properties.Resources.mant_accept_16;
              break;
            case "warning":
              row.Cells["estado"].Value = images.Properties.Resources.warning_16;
              break;
            case "error":
              row.Cells["estado"].Value = images.Properties.Resources.mant_delete_16;
              break;
            case "alert":
              row.Cells["estado"].Value = images.Properties.Resources.warning_16;
              break;
            case "info":
            default:
              row.Cells["estado"].Value = images.Properties.Resources.info_16;
              break;
          }
        }
        else
        {
          row.Cells["estado"].Value = images.Properties.Resources.info_16;
        }

        // Every row gets the same comments icon in Observ., whether or not it has ampliacion text.
        row.Cells["observaciones"].Value = images.Properties.Resources.doc_comments_blue;
        string nameResource = row.Cells["imagen"].Value.ToString();

        // With no image name, the default options icon is pushed 200 pixels to the right by the
        // cell padding.
        if (string.IsNullOrWhiteSpace(nameResource))
        {
          DataGridViewCellStyle st = new DataGridViewCellStyle();
          st.Padding = new Padding(200, 0, 0, 0);
          row.Cells["accion_bt"].Style = st;
          row.Cells["accion_bt"].Value = images.Properties.Resources.options_16;
        }
        else
        {
          // Looks the name up in the image resources after trimming trailing spaces. An unknown
          // name returns null and falls back to the options icon.
          var obj = images.Properties.Resources.ResourceManager.GetObject(nameResource.TrimEnd());
          if (obj != null)
          {
            row.Cells["accion_bt"].Value = (Image)obj;
          }
          else
          {
            row.Cells["accion_bt"].Value = images.Properties.Resources.options_16;
          }
        }
        if (!string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["ampliacion"].Value)))
        {
          string tmpToolTip = Convert.ToString(row.Cells["ampliacion"].Value);

          // Tooltips keep at most 150 characters, so 400 characters of text show only the first
          // 150. The double-click message still shows the whole text.
          if (tmpToolTip.Length > 150)
          {
            row.Cells["observaciones"].ToolTipText = tmpToolTip.Substring(0, 150);
          }
          else
          {
            row.Cells["observaciones"].ToolTipText = tmpToolTip;
          }
        }

        // Marks every row visited in this pass as read, not only new ones.
        if (_VistoAutomaticamente)
        {
          row.Cells["visto"].Value = true;
        }
      }
    }

    /// <summary>
    /// Starts with the filter side pane and its list collapsed. When the EW_GLOBAL variable read
    /// here converts to true, it applies a lighter palette to the pane and turns off the styled
    /// look of both filter buttons.
    /// </summary>
    void Configurar_Filtros()
    {
      splitBase.Panel1Collapsed = true;
      _Form_ColapsarPanel2Filtros(true);

      // Convert.ToBoolean throws on text that is not a boolean, so the global variable must be
      // empty, true or false.
      if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
      {
        splitBase.Panel1.BackColor = Color.FromArgb(255, 245, 245, 245);
        btCloseFiltros._PropiedadesDeEstilos._AplicarEstilos = false;
        btFiltros._PropiedadesDeEstilos._AplicarEstilos = false;
        btFiltros.FlatAppearance.BorderSize = 0;
        _oLayoutPanelLateral.BackColor = BackColor;
        _oFlowFiltros.Margin = new Padding(0);

        ewpanelTituloFiltros.BackColor = Color.FromArgb(255, 240, 240, 240);
        ewlabelFiltrosTitulo.ForeColor = _oPanelColapsableFiltros._ColorTextoTitulo;
      }
    }

    void Prepararar_Datos()
    {

      // Touch-mode screens get 60-pixel rows and other screens get 22-pixel rows. RowTemplate
      // applies only to rows created afterwards, which is why it is set before binding.
      if (_TipoFormulario == _TiposFormulario.Tactil)
      {
        dataGridViewDades.RowTemplate.Height = 60;
      }
      else
      {
        dataGridViewDades.RowTemplate.Height = 22;
      }

      // With no table supplied, the grid is left with no columns or rows.
      if (_DataTable != null)
      {
        // Adds the sel column with default false, so existing rows and new rows get false, which
        // the select-all handler reads with Field<bool>. A second call would throw, because the
        // column already exists.
        DataColumn oColSel = new DataColumn("sel", System.Type.GetType("System.Boolean"));
        oColSel.DefaultValue = false;
        _DataTable.Columns.Add(oColSel);

        FormatearGrid(_DataTable);
        // Focus starts on the exit button rather than inside the grid.
        ActiveControl = btSalir1;
        dataGridViewDades.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

        (dataGridViewDades.DataSource as DataTable).DefaultView.RowFilter = " visto = 0";
        // Applying the filter regenerated the grid rows, so the images are filled again.
        _RevisarDatos();
        // The first remaining row is selected only when the filter left at least one row.
        if (dataGridViewDades.Rows.Count > 0)
        {
          dataGridViewDades.Select();
          dataGridViewDades.Rows[0].Selected = true;
        }

      }
    }

    /// <summary>
    /// Double-click actions. On Observ. it shows the ampliacion text in a message box. On Acción,
    /// when the accion flag is true, it builds a type from libreria and clase and passes the row id
    /// to it. Header and row-header cells, whose index is -1, are ignored.
    /// </summary>
    void Evento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex < 0 || e.ColumnIndex < 0)
      {
        // Se hizo clic fuera de la fila o columna válida
        return;
      }
      //Si hay ampliación y el doble click fue sobre la columna Observaciones --> Mostrar la ampliación
      if (dataGridViewDades.Columns.Contains("ampliacion") && e.ColumnIndex == dataGridViewDades.Columns.IndexOf(dataGridViewDades.Columns["observaciones"]))
      {
        // The hidden ampliacion cell is read for the clicked row. Its column always exists,
        // because FormatearGrid adds it.
        FUNCTIONS._MessageBox(dataGridViewDades["ampliacion", e.RowIndex].Value.ToString(), "Notificador", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);

      }
      else if (dataGridViewDades.Columns.Contains("accion_bt") && e.ColumnIndex == dataGridViewDades.Columns.IndexOf(dataGridViewDades.Columns["accion_bt"]) && Convert.ToBoolean(dataGridViewDades["accion", e.RowIndex].Value))
      {
        // For example, libreria 'brinoria.functions' and clase 'FileOpenNotifica' give
        // 'brinoria.functions.FileOpenNotifica'. If either part is blank after trimming, the name
        // is cleared and nothing runs.
        int id = Convert.ToInt32(dataGridViewDades["id", e.RowIndex].Value);
        string libreria = dataGridViewDades["libreria", e.RowIndex].Value.ToString().Trim();
        string clase = dataGridViewDades["clase", e.RowIndex].Value.ToString().Trim();
        string objeto = "";

        objeto = libreria + "." + clase;

        if (string.IsNullOrWhiteSpace(libreria) || string.IsNullOrWhiteSpace(clase))
        {
          objeto = "";
        }

        if (!string.IsNullOrWhiteSpace(objeto))
        {
          // FUNCTIONS._GetType resolves the name, and a null result skips the action.
          // Activator.CreateInstance needs a public parameterless constructor. Only instances that
          // implement INotificacion receive _NotifyClick with the notification id.
          Type tip = FUNCTIONS._GetType(objeto);
          if (tip != null)
          {
            object notificacion = Activator.CreateInstance(tip);
            if (notificacion is INotificacion)
            {
              ((INotificacion)notificacion)._NotifyClick(id);
            }
          }
        }
      }
    }

    /// <summary>
    /// Draws a 50-pixel-thick horizontal stroke across the middle of the sender, 5 pixels in from
    /// each side, in _oColorBarraSeparacion. For example, a 1199 x 672 container gets a line from
    /// (5, 336) to (1194, 336). Senders that are not a SplitContainer are ignored.
    /// </summary>
    void Evento_Barra_Separacion(object sender, PaintEventArgs e)
    {
      var l_splitContainer = sender as SplitContainer;
      if (l_splitContainer != null)
      {
        Pen p = new Pen(_oColorBarraSeparacion, 50);
        int y = l_splitContainer.Height / 2; // Posición Y de la línea

        // Ajusta los puntos para que la línea tenga una porción específica
        Point startPoint = new Point(5, y); // Punto inicial
        Point endPoint = new Point(l_splitContainer.Width - 5, y); // Punto final

        e.Graphics.DrawLine(p, startPoint, endPoint);
      }
    }

    /// <summary>
    /// Opens the filters. It hides the narrow pane that holds the Filtros button, shows the filter
    /// list, and widens splitBase's left side to _nAnchoSplitFiltros (315).
    /// </summary>
    void Evento_btFiltros_Click(object sender, EventArgs e)
    {
      ewsplitFiltros.Panel1Collapsed = true;
      _Form_ColapsarPanel2Filtros(false);
      splitBase.SplitterDistance = _nAnchoSplitFiltros;
    }

    /// <summary>
    /// Reverses the open step. It shows the Filtros button pane, hides the list and shrinks the
    /// left side to the button pane's preferred width.
    /// </summary>
    void Evento_btCloseFiltros_Click(object sender, EventArgs e)
    {
      ewsplitFiltros.Panel1Collapsed = false;
      _Form_ColapsarPanel2Filtros(true);
      splitBase.SplitterDistance = ewsplitFiltros.Panel1.PreferredSize.Width;
    }

    /// <summary>
    /// Sets sel on every table row to the checkbox state, touching only rows that differ.
    /// Rows.Count counts the whole table, including rows hidden by the visto filter, and an empty
    /// table shows a message and stops. AcceptChanges marks the edits as unchanged. The grid is
    /// then refreshed and its images refilled, with the screen locked throughout.
    /// </summary>
    void Evento_ewchkSelTodas_CheckedChanged(object sender, EventArgs e)
    {
      DataTable dtDatos = dataGridViewDades.DataSource as DataTable;
      var chk = (ewcheckbox)sender;

      if (dtDatos.Rows.Count == 0)
      {
        // A checked box gives 'No hay notificaciones para seleccionar.' and an unchecked box gives
        // '...para deseleccionar.'
        _MessageBox("No hay notificaciones para " + (chk.Checked ? "" : "de") + "seleccionar.", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
        return;
      }

      _LockScreen(true);

      dtDatos.AsEnumerable().Where(myRow => myRow.Field<bool>("sel") != chk.Checked).ToList().ForEach(myrow =>
      {
        myrow["sel"] = chk.Checked;
      });


      dtDatos.AcceptChanges();
      dataGridViewDades.Refresh();
      _RevisarDatos();

      _LockScreen(false);
    }

    void Evento_btMarcarTodas_Click(object sender, EventArgs e)
    {
      // Button2 is the default, so pressing Enter answers No and nothing changes.
      if (_MessageBox("¿Quieres marcar todas las notificaciones como leídas?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
      {
        return;
      }

      // Marks every notification read in the store first. The loop below only brings the in-memory
      // table and the per-user news list into line.
      Notifica._This._UpdateAllVisto();

      if (_DataTable != null && _DataTable.Rows.Count > 0)
      {
        // Select returns a separate array, so changing visto inside the loop does not disturb it,
        // and each changed row then leaves the grid through the visto = 0 filter. Each row costs
        // one ONBORDNOT query and, when that finds a match, a read and a write of the user's news
        // JSON.
        foreach (DataRow row in _DataTable.Select("visto = false"))
        {
          row["visto"] = true;

          int nOnBordNot = ObtenerCodigoOnBordNotPorIdNotificacion(Convert.ToInt32(row["id"]));
          if (nOnBordNot != 0)
          {
            MarcarNoticiaVista(nOnBordNot, true);
          }
        }

        _RevisarDatos();
      }
    }

    /// <summary>
    /// Finds the ONBORDNOT row whose URL equals the DB.DbComunes value followed by ';IDNOTIFICA='
    /// and the id, so id 42 ends in ';IDNOTIFICA=42'. It returns the ID of the first row returned.
    /// It returns 0 when no row matches, the query fails or anything throws, and callers treat 0 as
    /// no match.
    /// </summary>
    int ObtenerCodigoOnBordNotPorIdNotificacion(int idNotificacion)
    {
      int nResult = 0;

      try
      {
        DataTable dtDatos = new DataTable();
        string tmpWhere = $"{DB.DbComunes};IDNOTIFICA={idNotificacion}";

        if (DB.SQLExec($@"SELECT ID FROM {DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT")}
                                 WHERE URL = {DB.SQLString(tmpWhere)}", ref dtDatos) && dtDatos.Rows.Count > 0)
        {
          nResult = Convert.ToInt32(dtDatos.Rows[0]["ID"]);
        }
      }
      catch
      {
        nResult = 0;
      }

      return nResult;
    }

    /// <summary>
    /// Records in the current user's news list whether item idNotifica, which callers pass as an
    /// ONBORDNOT ID, has been read. Any exception is swallowed, so a failure here never reaches the
    /// grid edit that caused it.
    /// </summary>
    void MarcarNoticiaVista(int idNotifica, bool visto)
    {
      try
      {
        string usuario = Usuario._This._Codigo;
        string idKey = "WIDGET_GEST";
        JavaScriptSerializer js = new JavaScriptSerializer();
        DataTable dtDatos = new DataTable();


        // Reads the NOTICIAS JSON stored under key WIDGET_GEST for the current user code. When no
        // such row exists, nothing is created, so the change is not stored anywhere.
        if (DB.SQLExec(@"SELECT NOTICIAS FROM " + DB.SQLDatabase("COMUNES", "USRHELP") + @"
                                 WHERE IDKEY = " + DB.SQLString(idKey) + @"
                                 AND USUARIO = " + DB.SQLString(usuario), ref dtDatos) && dtDatos.Rows.Count > 0)
        {
          string json = Convert.ToString(dtDatos.Rows[0]["NOTICIAS"]);
          List<object> tlNoticias = new List<object>();
          // Empty or unparsable JSON becomes an empty list. The entry added below then replaces
          // whatever text was stored before.
          if (!string.IsNullOrWhiteSpace(json))
          {
            try
            {
              tlNoticias = js.Deserialize<List<object>>(json);
            }
            catch
            {
              tlNoticias = new List<object>();
            }
          }
          bool encontrado = false;
          // JavaScriptSerializer turns each JSON object into a Dictionary<string, object>, which
          // is why ContainsKey and the indexer work through dynamic. Only the first entry whose
          // _IdNodo matches is changed.
          foreach (dynamic item in tlNoticias)
          {
            if (item.ContainsKey("_IdNodo") && Convert.ToInt32(item["_IdNodo"]) == idNotifica)
            {
              // true stamps the current local time and false clears the date to null.
              item["_FechaVisto"] = visto ? DateTime.Now : (DateTime?)null;
              encontrado = true;
              break;
            }
          }

          // When no entry exists yet, a new one is appended with _Oculto and _Destacado both
          // false.
          if (!encontrado)
          {
            var l_Noticia = new { _IdNodo = idNotifica, _FechaVisto = visto ? DateTime.Now : (DateTime?)null, _Oculto = false, _Destacado = false };
            tlNoticias.Add(l_Noticia);
          }

          // The whole list is serialised again and written back under the same key and user,
          // replacing the previous JSON.
          json = js.Serialize(tlNoticias);
          DB.SQLExec(@"UPDATE " + DB.SQLDatabase("COMUNES", "USRHELP") + @"
                              SET NOTICIAS = " + DB.SQLString(json) + @"
                              WHERE IDKEY = " + DB.SQLString(idKey) + @"
                              AND USUARIO = " + DB.SQLString(usuario));
        }
      }
      catch
      {
      }
    }
    #endregion

    /// <summary>
    /// Clicks on the Estado header sort on the hidden icono text. The first click sorts ascending
    /// and each later click flips the direction. Rows group by the raw word, so ascending order
    /// runs alert, error, info, ok, warning. Sorting raises Sorted, which repaints the images.
    /// </summary>
    void DataGridViewDades_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (dataGridViewDades.Columns[e.ColumnIndex].Name == "estado")
      {
        ListSortDirection direction = new ListSortDirection();

        if (!_directionSortColEstado.HasValue)
        {
          direction = ListSortDirection.Ascending;
        }
        else
        {
          direction = _directionSortColEstado.Value == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
        }
        _directionSortColEstado = direction;

        dataGridViewDades.Sort(dataGridViewDades.Columns["icono"], direction);
      }
    }
    /// <summary>
    /// Sorting rebuilt the rows and dropped their unbound images, so they are filled again.
    /// </summary>
    void DataGridViewDades_Sorted(object sender, System.EventArgs e)
    {
      _RevisarDatos();
    }

    /// <summary>
    /// The column filter panel reports the rows it kept, but the list is not used. Only the images
    /// of the rows now shown are refreshed.
    /// </summary>
    void _PanelFiltrosColumnas__AplicarFiltrosRealizado(List<DataGridViewRow> lstDataGridViewRows)
    {
      _RevisarDatos();
    }

    /// <summary>
    /// Runs after the caller has set _DataTable. The state combo, the all-dates option and the
    /// hidden refresh button are prepared before Prepararar_Datos binds the grid, and
    /// Configurar_Filtros then collapses the filter pane.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      Configurar_Filtro_ComboEstados();
      _oFechaDesdeHasta._Todos = true;
      _oImprimirExportar._RefreshButtonVisible = false;

      // Ticks 'show not seen', which matches the visto = 0 filter that Prepararar_Datos applies
      // next.
      chkVisto.Checked = true;

      Prepararar_Datos();
      Configurar_Filtros();
    }

    /// <summary>
    /// AjustarDimensiones resizes and centres, or maximises, the form while it is still fully
    /// transparent. Only then does Opacity 1 make it visible, so the move is never seen on screen.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      AjustarDimensiones();
      Opacity = 1;
    }

    /// <summary>
    /// The form becomes transparent as soon as its window exists, and stays so until OnShown. The
    /// designer view is excluded so it stays visible there.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      if (DesignMode == false)
      {
        Opacity = 0;
      }
    }

    /// <summary>
    /// Handler of btGenerar, which InitializeComponent wires and creates hidden. It adds a fixed
    /// set of sample notifications: three are built as Notificacion objects and stored with
    /// Notifica._This._Add, and the rest go through FUNCTIONS._NotificacionOnBoarding. The grid and
    /// _DataTable are not refreshed here.
    /// </summary>
    private void btGenerar_Click(object sender, EventArgs e)
    {
      string tmpDescripcion = string.Empty;
      var tmpEjercicio = "2026";
      var tmpGrupo = "XXXX";
      var tmpEmpresa = "XX";

      Notificacion n1 = new Notificacion() { _Categoria = "Nuevo Ejercicio", _Nombre = "Nuevo ejercicio 2027", _Descrip = $"<file>c:\\dev\\Instalacions\\Sage50\\Sage50Serv\\LOGS\\Sage50NuevoEjercicio\\Sage50NuevoEjercicio_20260609_172920.txt</file>", _Icono = "info", _Datos = "", _Permanente = true, _Visto = false, _Usuario = "", _Libreria = "brinoria.functions", _Clase = "FileOpenNotifica", _Accion = true, _Imagen = "zoom_16", _OnBoarding = true };
      Notifica._This._Add(n1);

      // These two have accion false and no image, so their Acción cell shows the default options
      // icon and double-clicking it does nothing.
      Notificacion n2 = new Notificacion() { _Categoria = "SQL Server", _Nombre = "Versión del motor de SQL Server", _Descrip = $"La versión de SQL Server que tienes instalada no cumple los requisitos mínimos necesarios.{Environment.NewLine}{Environment.NewLine}Contacta con tu comercial habitual o distribuidor autorizado para actualizar SQL Server a una versión compatible.", _Icono = "error", _Accion = false, _Datos = "", _Imagen = "", _Permanente = false, _Visto = false, _Usuario = "", _OnBoarding = true };
      Notifica._This._Add(n2);

      Notificacion n3 = new Notificacion() { _Categoria = "Add-ons", _Nombre = "Existen add-ons que no se han cargado", _Descrip = $"El add-on XXXX no está disponible con tu licencia actual.{Environment.NewLine}{Environment.NewLine}Para utilizarlo, es necesario incluir la suscripción correspondiente a los add-ons personalizados.{Environment.NewLine}{Environment.NewLine}Contacta con tu comercial habitual o distribuidor autorizado.", _Icono = "error", _Accion = false, _Datos = "", _Imagen = "", _Permanente = false, _Visto = false, _Usuario = "", _OnBoarding = true };
      Notifica._This._Add(n3);

      // Unlike the later calls, this one passes empty library and class arguments and true as the
      // final argument.
      FUNCTIONS._NotificacionOnBoarding("Cfg. Copias programadas", "Copias de seguridad no activadas",
          $"No tienes configurado el sistema de copias de seguridad para tus datos de los grupos de empresa {tmpGrupo}." +
          Environment.NewLine + Environment.NewLine + "Para proteger tus datos, activa las copias automáticas desde:" + Environment.NewLine + Environment.NewLine +
          "Archivos -> Grupos de empresas -> Copias de seguridad " + Environment.NewLine + Environment.NewLine +
          "Una vez configurado el nuevo sistema, puedes desactivar el anterior.", "", "", "", "warning", true);

      // Paragraphs are separated by pairs of Environment.NewLine, so the message box opened by
      // double-clicking Observ. shows blank lines between them.
      tmpDescripcion = $"No se han traspasado de ejercicio facturas en la empresa {tmpEmpresa} debido a que tienen 9 dígitos." +
          Environment.NewLine + Environment.NewLine + "El listado de facturas es el siguiente:" + Environment.NewLine + "XXXXXXXXX";

      // Most later calls pass 'brinoria.objetos' and 'Notificador' as library and class, with
      // 'warning' or 'info' as the icon word that _RevisarDatos maps to an image.
      FUNCTIONS._NotificacionOnBoarding("Nuevo Ejercicio", "Facturas no traspasadas con número a 9 dígitos", tmpDescripcion.ToString(),"", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "Se ha producido un error al restaurar los documentos exportados que se guardan en la carpeta definida desde:" +
          Environment.NewLine + Environment.NewLine +
          "Empresas -> Documentos -> General" + Environment.NewLine + Environment.NewLine +
          "No se han podido recuperar correctamente los archivos del ejercicio " + tmpEjercicio + " de la empresa " + tmpEmpresa;
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Restauración de documentos exportados", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "Se ha producido un error al restaurar las facturas electrónicas que se guardan en la carpeta definida desde:" +
          Environment.NewLine + Environment.NewLine +
          "Empresas -> Facturación -> Factura electrónica" + Environment.NewLine + Environment.NewLine +
          "No se han podido recuperar correctamente los archivos del ejercicio " + tmpEjercicio + " de la empresa " + tmpEmpresa;
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Restauración de facturas electrónicas", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Incidencia en envío de email de la copia", "Se ha producido un error al subir la copia de seguridad al Cloud para el grupo de empresas " + tmpGrupo, "", "brinoria.objetos", "Notificador", "warning", false);
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Incidencia en envío de copia al Cloud", "Se ha producido un error al subir la copia de seguridad al Cloud para el grupo de empresas " + tmpGrupo, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "Se ha producido un error al restaurar la carpeta REPORTS y la carpeta LIBRERIAS.";
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Restauración de reports", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "Se ha producido un error al restaurar la carpeta de imágenes que normalmente se encuentra en el directorio COMUNES\\FOTOS del servidor de Sage 50.";
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Restauración de imágenes", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "Se ha producido un error al restaurar la carpeta de los ficheros del Depósito de cuentas.";
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Restauración de depósito de cuentas", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "Se ha producido un error al restaurar los datos de usuarios unificados.";
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Restauración de unificación de usuarios", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "Se ha producido un error al restaurar los datos del add-on de 'Automatizar cobros'.";
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Restauración de Automatizar cobros", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "La ruta definida en el fichero TERMINAL.XML del servidor de Sage 50 no es válida." +
          Environment.NewLine + Environment.NewLine + "No se podrá realizar la copia de seguridad de la instalación con el formato Local+Cloud." +
          Environment.NewLine + Environment.NewLine + "Revisa el fichero TERMINAL.XML.";
      FUNCTIONS._NotificacionOnBoarding("Cfg. Copias programadas", "Ruta del fichero terminal.xml", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "La copia de seguridad no se ha completado correctamente." +
          Environment.NewLine + Environment.NewLine +
          "Hay un problema de permisos en la carpeta donde se guardan las copias." +
          Environment.NewLine + Environment.NewLine + "Revisa que tienes permisos de escritura en esa carpeta y vuelve a intentarlo.";
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Copia de seguridad", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "Se ha restaurado correctamente la copia de seguridad del grupo de empresas " +
          $"{tmpGrupo} para el ejercicio {tmpEjercicio} incluyendo además: " +
          Environment.NewLine + Environment.NewLine + "Reports: Sí" + Environment.NewLine + "Imágenes: No" +
          Environment.NewLine + "Documentos exportados: No" + Environment.NewLine + "Facturas electrónicas: No" + Environment.NewLine;
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Copia de seguridad restaurada", tmpDescripcion, "", "brinoria.objetos", "Notificador", "info", false);

      tmpDescripcion = "La restauración de la copia de seguridad no se ha completado correctamente." +
          Environment.NewLine + Environment.NewLine + $"Se han producido los siguientes errores: {Environment.NewLine} asdfasdfasfdasdfa asdfasdfasdfa";
      FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Copia de seguridad", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = "No se han podido enviar los correos electrónicos de forma automática." +
          Environment.NewLine + Environment.NewLine + "Comprueba que para el usuario correspondiente la configuración sea correcta desde:" + Environment.NewLine + Environment.NewLine +
          "Usuarios -> Envío Email -> Configuración";
      FUNCTIONS._NotificacionOnBoarding("Envío de emails", "Error en el envío de email", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = $"No se han traspasado de ejercicio los siguientes datos en la empresa {tmpEmpresa}: {Environment.NewLine}XXXXXXXXXX";
      FUNCTIONS._NotificacionOnBoarding("Nuevo Ejercicio", "Facturas no traspasadas su fecha corresponde a un periodo de certificación.", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      var l_Versio = "2026.3.10.0";
      var l_Aplicacio = "Sage 50";
      tmpDescripcion = $"Se han actualizado las librerías de Sage 50 de la versión 2026.3.0.0 a la versión {l_Versio}.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", "Actualización de versión", tmpDescripcion, "", "brinoria.objetos", "Notificador", "info", false);


      var tmpUsuario = "SUPERVISOR";
      var tmpTerminal = "TERMINAL01";
      var tmpAddOn = "Servicios";

      tmpDescripcion = $"El usuario {tmpUsuario} desde el terminal {tmpTerminal} ha instalado el add-on de {tmpAddOn}.";
      FUNCTIONS._NotificacionOnBoarding("Add-ons", "Instalación de add-ons", tmpDescripcion, "", "brinoria.objetos", "Notificador", "info", false);

      tmpDescripcion = $"El usuario {tmpUsuario} desde el terminal {tmpTerminal} ha activado el add-on de {tmpAddOn}.";
      FUNCTIONS._NotificacionOnBoarding("Add-ons", "Activación de add-ons", tmpDescripcion, "", "brinoria.objetos", "Notificador", "info", false);

      l_Versio = "2026.3.10.0";
      l_Aplicacio = "Sage 50";
      tmpDescripcion = $"El servicio de Live Update ha detectado que existe la nueva versión {l_Versio.Trim()} de {l_Aplicacio.Trim()}.";
      FUNCTIONS._NotificacionOnBoarding("Live Update", "Actualización de versión", tmpDescripcion, "", "brinoria.objetos", "Notificador", "info", false);

      var tmpVersionPosterior = "2026.3.0.0";
      var tmpVersionAnterir = "2026.2.20.0";
      var tmpAplicacion = "Sage 50";

      tmpDescripcion = $"Se está actualizando su actual versión de {l_Aplicacio} a una nueva versión.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", $"Actualización de versión {tmpVersionPosterior}", tmpDescripcion, "", "brinoria.objetos", "Notificador", "info", false);

      tmpDescripcion = $"Se ha actualizado su producto desde la versión {tmpVersionAnterir} a la versión {tmpVersionPosterior}.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", $"Actualización de versión {tmpVersionPosterior} completada.", tmpDescripcion, "", "brinoria.objetos", "Notificador", "info", false);

      var tmpHora = "22:15";

      tmpDescripcion = $"No se ha podido completar la actualización de versión automática a las {tmpHora} horas. Se ha detectado que alguna pantalla o proceso se estaba ejecutando." + Environment.NewLine + Environment.NewLine +
      $"Para garantizar que las actualizaciones automáticas finalicen correctamente todos los usuarios deben cerrar {tmpAplicacion} al finalizar su jornada.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", $"Se ha producido un error al actualizar la versión de {tmpAplicacion}", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);


      tmpDescripcion = $"No se ha podido completar la actualización de versión. Se ha detectado que alguna pantalla o proceso se estaba ejecutando." + Environment.NewLine + Environment.NewLine +
      $"Para garantizar que la actualización finalice correctamente todos los usuarios deben cerrar la aplicación {tmpAplicacion} de todos los ordenadores donde se esté utilizando." + Environment.NewLine + Environment.NewLine +
      $"Puedes volver a repetir el proceso ejecutando el fichero 'ActualizarSage50.exe' que existe en la carpeta de cualquier terminal.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", $"Se ha producido un error al actualizar la versión de {tmpAplicacion}", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);


      tmpDescripcion = $"No se ha podido completar la actualización de versión. Se ha detectado que alguna pantalla o proceso se estaba ejecutando." + Environment.NewLine + Environment.NewLine +
      $"Para garantizar que la actualización finalice correctamente todos los usuarios deben cerrar la aplicación {tmpAplicacion} de todos los ordenadores donde se esté utilizando." + Environment.NewLine + Environment.NewLine +
      $"Puedes volver a repetir el proceso ejecutando el fichero 'ActualizarSage50.exe' que existe en la carpeta de cualquier terminal.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", $"Se ha producido un error al actualizar la versión de {tmpAplicacion}", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      var tmpAddOnsGrupos = "Grupo1 y Grupo2";
      tmpDescripcion = $"No se ha podido completar la actualización de versión. El add-on de 'Servicios' instalado en los siguientes grupos no es compatible con la Facturación Certificada obligatoria: {tmpAddOnsGrupos}. " + Environment.NewLine+Environment.NewLine +
        $"Accede al menú del usuario y pulsa en la opción de 'Add-ons y servicios conectados'. Busca el nuevo add-on de 'Servicios' actívalo y reinicia {tmpAplicacion}." + Environment.NewLine + Environment.NewLine +
        $"Una vez instalada la nueva versión debes realizar el proceso de migración desde Herramientas -> Asistente de migración del módulo Servicios." + Environment.NewLine + Environment.NewLine +
        $"Puedes consultar la guía de migración del add-on de 'Servicios' disponible en la ayuda de la aplicación para realizar el proceso y una vez realizado será posible actualizar a la nueva versión de {tmpAplicacion}.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", $"No es posible actualizar la versión de {tmpAplicacion}", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = $"No se ha podido completar la actualización de versión. Es necesario realizar el proceso de migración del add-on de 'Servicios' a la versión compatible con la Facturación Certificada obligatoria: {tmpAddOnsGrupos}. " + Environment.NewLine + Environment.NewLine +
        $"Accede al menú del usuario y pulsa en la opción de 'Add-ons y servicios conectados'. Busca el nuevo add-on de 'Servicios' actívalo y reinicia {tmpAplicacion}. " + Environment.NewLine + Environment.NewLine +
        $"Una vez instalada la nueva versión debes realizar el proceso de migración desde Herramientas -> Asistente de migración del módulo Servicios." + Environment.NewLine + Environment.NewLine +
        $"Puedes consultar la guía de migración del add-on de 'Servicios' disponible en la ayuda de la aplicación para realizar el proceso y una vez realizado será posible actualizar a la nueva versión de {tmpAplicacion}.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", $"No es posible actualizar la versión de {tmpAplicacion}", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = $"No se ha podido completar la actualización de versión. Existen 2 versiones distintas del add-on de 'Servicios' en los siguientes grupos de empresa: {tmpAddOnsGrupos}. " + Environment.NewLine + Environment.NewLine +
        $"Sólo puede estar activada la versión del add-on de 'Servicios' que es compatible con la Facturación Certificada obligatoria." + Environment.NewLine +
      $"Para desactivar la versión obsoleta del add-on debes realizar el proceso de migración desde Herramientas -> Asistente de migración del módulo Servicios." + Environment.NewLine + Environment.NewLine +
      $"Puedes consultar la guía de migración del add-on de 'Servicios' disponible en la ayuda de la aplicación para realizar." + Environment.NewLine +Environment.NewLine+
      $"Si finalmente no es necesario realizar este proceso de migración accede al menú del usuario y pulsa en la opción de 'Add-ons y servicios conectados'. Busca el nuevo add-on de 'Servicios' desactívalo y reinicia {tmpAplicacion}.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", $"No es posible actualizar la versión de {tmpAplicacion}", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

      tmpDescripcion = $"No se ha podido completar la actualización de versión. El add-on de 'Comunicaciones Offline' instalado en los siguientes grupos no es compatible con la Facturación Certificada obligatoria: {tmpAddOnsGrupos}. " + Environment.NewLine + Environment.NewLine +
        $"Accede al menú Herramientas del propio add-on y pulsa en la opción de 'Migración del add-on'." + Environment.NewLine +
      $"Puedes consultar la guía de migración del add-on de 'Comunicaciones Offline' disponible en la ayuda de la aplicación para realizar el proceso. Contacta con tu comercial habitual o distribuidor autorizado para planificar la migración." + Environment.NewLine + Environment.NewLine +
      $"Una vez realizado el proceso será posible actualizar a la nueva versión de {tmpAplicacion}.";
      FUNCTIONS._NotificacionOnBoarding($"Actualización {l_Aplicacio}", $"No es posible actualizar la versión de {tmpAplicacion}", tmpDescripcion, "", "brinoria.objetos", "Notificador", "warning", false);

    }

    /// <summary>
    /// Disposes the designer component container only when called from Dispose() and the container
    /// exists, then lets the base form release the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Builds the layout. splitBase holds the filter pane (ewsplitFiltros, collapsed) on the left.
    /// On the right, ewsplitGrfImp holds the grid and the select-all box next to a fixed
    /// print/export strip. The footer table has the mark-all and sample buttons on the left and
    /// refresh, exit and delete on the right. Only btGenerar's Click is wired here, and it starts
    /// hidden. The other handlers are attached in SubscripcioEventos.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDetalleNotificaciones));
      this.splitBase = new brinoria.objetos.ewsplitcontainer();
      this.ewsplitFiltros = new brinoria.objetos.ewsplitcontainer();
      this.btFiltros = new brinoria.objetos.ewbutton();
      this._oLayoutPanelLateral = new brinoria.objetos.ewtablelayoutpanel();
      this.ewpanelTituloFiltros = new brinoria.objetos.ewpanel();
      this.btCloseFiltros = new brinoria.objetos.ewbutton();
      this.ewlabelFiltrosTitulo = new brinoria.objetos.ewlabel();
      this._oFlowFiltros = new brinoria.objetos.ewFlowLayoutPanel();
      this._oPanelEstado = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.cmbEstado = new brinoria.objetos.ewcombobox();
      this._oPanelVisto = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.chkVisto = new brinoria.objetos.ewcheckbox();
      this._oPanelFecha = new brinoria.objetos.UserControls.ewPanelTitulo();
      this._oPanelCategoria = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewtxtCategoria = new brinoria.objetos.ewtextbox();
      this._oPanelDescripcion = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewtxtDescripcion = new brinoria.objetos.ewtextbox();
      this._oPanelPermanentes = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.chkPermanentes = new brinoria.objetos.ewcheckbox();
      this.ewsplitGrfImp = new brinoria.objetos.ewsplitcontainer();
      this.dataGridViewDades = new brinoria.objetos.ewgrid();
      this.ewchkSelTodas = new brinoria.objetos.ewcheckbox();
      this._oImprimirExportar = new brinoria.formul.UserControls.ImprimirExportar();
      this._tableLayoutPanelPie = new brinoria.objetos.ewtablelayoutpanel();
      this._oPanelPieIzquierda = new brinoria.objetos.ewpanel();
      this.btMarcarTodas = new brinoria.objetos.ewbutton();
      this._oPanelPieDerecha = new brinoria.objetos.ewpanel();
      this.btRefrescar1 = new brinoria.objetos.ewbutton();
      this.btSalir1 = new brinoria.botones.btSalir();
      this.btEliminar = new brinoria.objetos.ewbutton();
      this.btGenerar = new brinoria.objetos.ewbutton();
      ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitBase)).BeginInit();
      this.splitBase.Panel1.SuspendLayout();
      this.splitBase.Panel2.SuspendLayout();
      this.splitBase.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewsplitFiltros)).BeginInit();
      this.ewsplitFiltros.Panel1.SuspendLayout();
      this.ewsplitFiltros.Panel2.SuspendLayout();
      this.ewsplitFiltros.SuspendLayout();
      this._oLayoutPanelLateral.SuspendLayout();
      this.ewpanelTituloFiltros.SuspendLayout();
      this._oFlowFiltros.SuspendLayout();
      this._oPanelEstado._Panel.SuspendLayout();
      this._oPanelEstado.SuspendLayout();
      this._oPanelVisto._Panel.SuspendLayout();
      this._oPanelVisto.SuspendLayout();
      this._oPanelFecha.SuspendLayout();
      this._oPanelCategoria._Panel.SuspendLayout();
      this._oPanelCategoria.SuspendLayout();
      this._oPanelDescripcion._Panel.SuspendLayout();
      this._oPanelDescripcion.SuspendLayout();
      this._oPanelPermanentes._Panel.SuspendLayout();
      this._oPanelPermanentes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewsplitGrfImp)).BeginInit();
      this.ewsplitGrfImp.Panel1.SuspendLayout();
      this.ewsplitGrfImp.Panel2.SuspendLayout();
      this.ewsplitGrfImp.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDades)).BeginInit();
      this._tableLayoutPanelPie.SuspendLayout();
      this._oPanelPieIzquierda.SuspendLayout();
      this._oPanelPieDerecha.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitBase
      // 
      this.splitBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.splitBase.BackColor = System.Drawing.Color.Transparent;
      this.splitBase.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitBase.IsSplitterFixed = true;
      this.splitBase.Location = new System.Drawing.Point(0, 0);
      this.splitBase.Margin = new System.Windows.Forms.Padding(0);
      this.splitBase.Name = "splitBase";
      // 
      // splitBase.Panel1
      // 
      this.splitBase.Panel1.Controls.Add(this.ewsplitFiltros);
      this.splitBase.Panel1Collapsed = true;
      // 
      // splitBase.Panel2
      // 
      this.splitBase.Panel2.Controls.Add(this.ewsplitGrfImp);
      this.splitBase.Size = new System.Drawing.Size(1199, 672);
      this.splitBase.SplitterDistance = 320;
      this.splitBase.TabIndex = 1;
      // 
      // ewsplitFiltros
      // 
      this.ewsplitFiltros.BackColor = System.Drawing.Color.Transparent;
      this.ewsplitFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewsplitFiltros.IsSplitterFixed = true;
      this.ewsplitFiltros.Location = new System.Drawing.Point(0, 0);
      this.ewsplitFiltros.Margin = new System.Windows.Forms.Padding(0);
      this.ewsplitFiltros.Name = "ewsplitFiltros";
      // 
      // ewsplitFiltros.Panel1
      // 
      this.ewsplitFiltros.Panel1.Controls.Add(this.btFiltros);
      this.ewsplitFiltros.Panel1Collapsed = true;
      // 
      // ewsplitFiltros.Panel2
      // 
      this.ewsplitFiltros.Panel2.Controls.Add(this._oLayoutPanelLateral);
      this.ewsplitFiltros.Size = new System.Drawing.Size(320, 100);
      this.ewsplitFiltros.SplitterDistance = 192;
      this.ewsplitFiltros.TabIndex = 17;
      // 
      // btFiltros
      // 
      this.btFiltros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.btFiltros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.btFiltros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.btFiltros._Tooltip = "";
      this.btFiltros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btFiltros.Font = new System.Drawing.Font("Arial", 9.5F);
      this.btFiltros.Location = new System.Drawing.Point(3, 4);
      this.btFiltros.Name = "btFiltros";
      this.btFiltros.Size = new System.Drawing.Size(75, 75);
      this.btFiltros.TabIndex = 0;
      this.btFiltros.Text = "Filtros";
      this.btFiltros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.btFiltros.UseVisualStyleBackColor = true;
      // 
      // _oLayoutPanelLateral
      // 
      this._oLayoutPanelLateral.ColumnCount = 1;
      this._oLayoutPanelLateral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this._oLayoutPanelLateral.Controls.Add(this.ewpanelTituloFiltros, 0, 0);
      this._oLayoutPanelLateral.Controls.Add(this._oFlowFiltros, 0, 2);
      this._oLayoutPanelLateral.Dock = System.Windows.Forms.DockStyle.Fill;
      this._oLayoutPanelLateral.Font = new System.Drawing.Font("Arial", 9.5F);
      this._oLayoutPanelLateral.Location = new System.Drawing.Point(0, 0);
      this._oLayoutPanelLateral.Margin = new System.Windows.Forms.Padding(0);
      this._oLayoutPanelLateral.Name = "_oLayoutPanelLateral";
      this._oLayoutPanelLateral.RowCount = 4;
      this._oLayoutPanelLateral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this._oLayoutPanelLateral.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._oLayoutPanelLateral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._oLayoutPanelLateral.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this._oLayoutPanelLateral.Size = new System.Drawing.Size(320, 100);
      this._oLayoutPanelLateral.TabIndex = 16;
      // 
      // ewpanelTituloFiltros
      // 
      this.ewpanelTituloFiltros.Controls.Add(this.btCloseFiltros);
      this.ewpanelTituloFiltros.Controls.Add(this.ewlabelFiltrosTitulo);
      this.ewpanelTituloFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewpanelTituloFiltros.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewpanelTituloFiltros.Location = new System.Drawing.Point(0, 0);
      this.ewpanelTituloFiltros.Margin = new System.Windows.Forms.Padding(0);
      this.ewpanelTituloFiltros.Name = "ewpanelTituloFiltros";
      this.ewpanelTituloFiltros.Size = new System.Drawing.Size(320, 50);
      this.ewpanelTituloFiltros.TabIndex = 3;
      // 
      // btCloseFiltros
      // 
      this.btCloseFiltros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.btCloseFiltros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.btCloseFiltros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.btCloseFiltros._Tooltip = "";
      this.btCloseFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btCloseFiltros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btCloseFiltros.Font = new System.Drawing.Font("Arial", 9.5F);
      this.btCloseFiltros.Location = new System.Drawing.Point(269, 0);
      this.btCloseFiltros.Margin = new System.Windows.Forms.Padding(0);
      this.btCloseFiltros.Name = "btCloseFiltros";
      this.btCloseFiltros.Size = new System.Drawing.Size(48, 50);
      this.btCloseFiltros.TabIndex = 1;
      this.btCloseFiltros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // ewlabelFiltrosTitulo
      // 
      this.ewlabelFiltrosTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabelFiltrosTitulo._PropiedadesDeEstilos._AplicarEstilos = false;
      this.ewlabelFiltrosTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
      this.ewlabelFiltrosTitulo.AutoSize = true;
      this.ewlabelFiltrosTitulo.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewlabelFiltrosTitulo.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ewlabelFiltrosTitulo.Location = new System.Drawing.Point(1, 15);
      this.ewlabelFiltrosTitulo.Name = "ewlabelFiltrosTitulo";
      this.ewlabelFiltrosTitulo.Size = new System.Drawing.Size(64, 19);
      this.ewlabelFiltrosTitulo.TabIndex = 0;
      this.ewlabelFiltrosTitulo.Text = "Filtros ";
      this.ewlabelFiltrosTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // _oFlowFiltros
      // 
      this._oFlowFiltros.AutoScroll = true;
      this._oFlowFiltros.Controls.Add(this._oPanelEstado);
      this._oFlowFiltros.Controls.Add(this._oPanelVisto);
      this._oFlowFiltros.Controls.Add(this._oPanelFecha);
      this._oFlowFiltros.Controls.Add(this._oPanelCategoria);
      this._oFlowFiltros.Controls.Add(this._oPanelDescripcion);
      this._oFlowFiltros.Controls.Add(this._oPanelPermanentes);
      this._oFlowFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
      this._oFlowFiltros.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this._oFlowFiltros.Location = new System.Drawing.Point(3, 53);
      this._oFlowFiltros.Name = "_oFlowFiltros";
      this._oFlowFiltros.Size = new System.Drawing.Size(314, 44);
      this._oFlowFiltros.TabIndex = 4;
      this._oFlowFiltros.WrapContents = false;
      // 
      // _oPanelEstado
      // 
      this._oPanelEstado._Panel.AllowDrop = true;
      this._oPanelEstado._Panel.Controls.Add(this.cmbEstado);
      this._oPanelEstado._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._oPanelEstado._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this._oPanelEstado._Panel.Location = new System.Drawing.Point(0, 0);
      this._oPanelEstado._Panel.Margin = new System.Windows.Forms.Padding(4);
      this._oPanelEstado._Panel.Name = "_Panel";
      this._oPanelEstado._Panel.Size = new System.Drawing.Size(314, 70);
      this._oPanelEstado._Panel.TabIndex = 1;
      this._oPanelEstado._Titulo = "Estado";
      this._oPanelEstado.AllowDrop = true;
      this._oPanelEstado.BackColor = System.Drawing.SystemColors.Control;
      this._oPanelEstado.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._oPanelEstado.Location = new System.Drawing.Point(0, 0);
      this._oPanelEstado.Margin = new System.Windows.Forms.Padding(0);
      this._oPanelEstado.Name = "_oPanelEstado";
      this._oPanelEstado.Size = new System.Drawing.Size(314, 70);
      this._oPanelEstado.TabIndex = 0;
      // 
      // cmbEstado
      // 
      this.cmbEstado._DescripcionError = "";
      this.cmbEstado._DescripcionOpcional = null;
      this.cmbEstado._EditMode = false;
      this.cmbEstado._ErrorValidation = false;
      this.cmbEstado._EsOpcionalConfigUser = false;
      this.cmbEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.cmbEstado._PermitirConfigUser = true;
      this.cmbEstado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
      this.cmbEstado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
      this.cmbEstado._UsuarioPermiteConfigUser = false;
      this.cmbEstado.BackColor = System.Drawing.SystemColors.Window;
      this.cmbEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbEstado.Font = new System.Drawing.Font("Arial", 9.5F);
      this.cmbEstado.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmbEstado.FormattingEnabled = true;
      this.cmbEstado.Location = new System.Drawing.Point(10, 31);
      this.cmbEstado.Name = "cmbEstado";
      this.cmbEstado.Size = new System.Drawing.Size(289, 24);
      this.cmbEstado.TabIndex = 0;
      // 
      // _oPanelVisto
      // 
      this._oPanelVisto._Panel.AllowDrop = true;
      this._oPanelVisto._Panel.Controls.Add(this.chkVisto);
      this._oPanelVisto._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._oPanelVisto._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this._oPanelVisto._Panel.Location = new System.Drawing.Point(0, 0);
      this._oPanelVisto._Panel.Margin = new System.Windows.Forms.Padding(4);
      this._oPanelVisto._Panel.Name = "_Panel";
      this._oPanelVisto._Panel.Size = new System.Drawing.Size(314, 67);
      this._oPanelVisto._Panel.TabIndex = 1;
      this._oPanelVisto._Titulo = "Vistos";
      this._oPanelVisto.AllowDrop = true;
      this._oPanelVisto.BackColor = System.Drawing.SystemColors.Control;
      this._oPanelVisto.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._oPanelVisto.Location = new System.Drawing.Point(0, 70);
      this._oPanelVisto.Margin = new System.Windows.Forms.Padding(0);
      this._oPanelVisto.Name = "_oPanelVisto";
      this._oPanelVisto.Size = new System.Drawing.Size(314, 67);
      this._oPanelVisto.TabIndex = 6;
      // 
      // chkVisto
      // 
      this.chkVisto._DescripcionError = "";
      this.chkVisto._DescripcionOpcional = null;
      this.chkVisto._EditMode = false;
      this.chkVisto._EsOpcionalConfigUser = false;
      this.chkVisto._GuardarEnSettings = false;
      this.chkVisto._OpcionConfiguracion = "";
      this.chkVisto._PermitirConfigUser = true;
      this.chkVisto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.chkVisto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.chkVisto._UsuarioPermiteConfigUser = false;
      this.chkVisto.AutoSize = true;
      this.chkVisto.Font = new System.Drawing.Font("Arial", 9.5F);
      this.chkVisto.Location = new System.Drawing.Point(10, 34);
      this.chkVisto.Name = "chkVisto";
      this.chkVisto.Size = new System.Drawing.Size(179, 20);
      this.chkVisto.TabIndex = 0;
      this.chkVisto.Text = "Mostrar registros no vistos";
      this.chkVisto.UseVisualStyleBackColor = true;
      // 
      // _oPanelFecha
      // 
      this._oPanelFecha._Panel.AllowDrop = true;
      this._oPanelFecha._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._oPanelFecha._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this._oPanelFecha._Panel.Location = new System.Drawing.Point(0, 0);
      this._oPanelFecha._Panel.Margin = new System.Windows.Forms.Padding(4);
      this._oPanelFecha._Panel.Name = "_Panel";
      this._oPanelFecha._Panel.Size = new System.Drawing.Size(314, 140);
      this._oPanelFecha._Panel.TabIndex = 1;
      this._oPanelFecha._Titulo = "Fecha";
      this._oPanelFecha.AllowDrop = true;
      this._oPanelFecha.BackColor = System.Drawing.SystemColors.Control;
      this._oPanelFecha.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._oPanelFecha.Location = new System.Drawing.Point(0, 137);
      this._oPanelFecha.Margin = new System.Windows.Forms.Padding(0);
      this._oPanelFecha.Name = "_oPanelFecha";
      this._oPanelFecha.Size = new System.Drawing.Size(314, 140);
      this._oPanelFecha.TabIndex = 5;
      // 
      // _oPanelCategoria
      // 
      this._oPanelCategoria._Panel.AllowDrop = true;
      this._oPanelCategoria._Panel.Controls.Add(this.ewtxtCategoria);
      this._oPanelCategoria._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._oPanelCategoria._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this._oPanelCategoria._Panel.Location = new System.Drawing.Point(0, 0);
      this._oPanelCategoria._Panel.Margin = new System.Windows.Forms.Padding(4);
      this._oPanelCategoria._Panel.Name = "_Panel";
      this._oPanelCategoria._Panel.Size = new System.Drawing.Size(314, 62);
      this._oPanelCategoria._Panel.TabIndex = 1;
      this._oPanelCategoria._Titulo = "Categoría";
      this._oPanelCategoria.AllowDrop = true;
      this._oPanelCategoria.BackColor = System.Drawing.SystemColors.Control;
      this._oPanelCategoria.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._oPanelCategoria.Location = new System.Drawing.Point(0, 277);
      this._oPanelCategoria.Margin = new System.Windows.Forms.Padding(0);
      this._oPanelCategoria.Name = "_oPanelCategoria";
      this._oPanelCategoria.Size = new System.Drawing.Size(314, 62);
      this._oPanelCategoria.TabIndex = 3;
      // 
      // ewtxtCategoria
      // 
      this.ewtxtCategoria._CanChangeStyle = false;
      this.ewtxtCategoria._DescripcionError = "";
      this.ewtxtCategoria._DescripcionOpcional = null;
      this.ewtxtCategoria._EditMode = false;
      this.ewtxtCategoria._ErrorValidation = false;
      this.ewtxtCategoria._EsOpcionalConfigUser = false;
      this.ewtxtCategoria._NoMostrarTecladoTactil = false;
      this.ewtxtCategoria._PasswordChar = '\0';
      this.ewtxtCategoria._PermitirConfigUser = true;
      this.ewtxtCategoria._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewtxtCategoria._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewtxtCategoria._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtxtCategoria._SoloNumeros = false;
      this.ewtxtCategoria._Tactil_Teclat_Numeric = false;
      this.ewtxtCategoria._Tooltip = "";
      this.ewtxtCategoria._UsuarioPermiteConfigUser = false;
      this.ewtxtCategoria.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewtxtCategoria.Location = new System.Drawing.Point(10, 31);
      this.ewtxtCategoria.Name = "ewtxtCategoria";
      this.ewtxtCategoria.Size = new System.Drawing.Size(289, 22);
      this.ewtxtCategoria.TabIndex = 0;
      // 
      // _oPanelDescripcion
      // 
      this._oPanelDescripcion._Panel.AllowDrop = true;
      this._oPanelDescripcion._Panel.Controls.Add(this.ewtxtDescripcion);
      this._oPanelDescripcion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._oPanelDescripcion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this._oPanelDescripcion._Panel.Location = new System.Drawing.Point(0, 0);
      this._oPanelDescripcion._Panel.Margin = new System.Windows.Forms.Padding(4);
      this._oPanelDescripcion._Panel.Name = "_Panel";
      this._oPanelDescripcion._Panel.Size = new System.Drawing.Size(314, 67);
      this._oPanelDescripcion._Panel.TabIndex = 1;
      this._oPanelDescripcion._Titulo = "Descripción";
      this._oPanelDescripcion.AllowDrop = true;
      this._oPanelDescripcion.BackColor = System.Drawing.SystemColors.Control;
      this._oPanelDescripcion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._oPanelDescripcion.Location = new System.Drawing.Point(0, 339);
      this._oPanelDescripcion.Margin = new System.Windows.Forms.Padding(0);
      this._oPanelDescripcion.Name = "_oPanelDescripcion";
      this._oPanelDescripcion.Size = new System.Drawing.Size(314, 67);
      this._oPanelDescripcion.TabIndex = 4;
      // 
      // ewtxtDescripcion
      // 
      this.ewtxtDescripcion._CanChangeStyle = false;
      this.ewtxtDescripcion._DescripcionError = "";
      this.ewtxtDescripcion._DescripcionOpcional = null;
      this.ewtxtDescripcion._EditMode = false;
      this.ewtxtDescripcion._ErrorValidation = false;
      this.ewtxtDescripcion._EsOpcionalConfigUser = false;
      this.ewtxtDescripcion._NoMostrarTecladoTactil = false;
      this.ewtxtDescripcion._PasswordChar = '\0';
      this.ewtxtDescripcion._PermitirConfigUser = true;
      this.ewtxtDescripcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewtxtDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewtxtDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtxtDescripcion._SoloNumeros = false;
      this.ewtxtDescripcion._Tactil_Teclat_Numeric = false;
      this.ewtxtDescripcion._Tooltip = "";
      this.ewtxtDescripcion._UsuarioPermiteConfigUser = false;
      this.ewtxtDescripcion.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewtxtDescripcion.Location = new System.Drawing.Point(10, 31);
      this.ewtxtDescripcion.Name = "ewtxtDescripcion";
      this.ewtxtDescripcion.Size = new System.Drawing.Size(289, 22);
      this.ewtxtDescripcion.TabIndex = 1;
      // 
      // _oPanelPermanentes
      // 
      this._oPanelPermanentes._Panel.AllowDrop = true;
      this._oPanelPermanentes._Panel.Controls.Add(this.chkPermanentes);
      this._oPanelPermanentes._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._oPanelPermanentes._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this._oPanelPermanentes._Panel.Location = new System.Drawing.Point(0, 0);
      this._oPanelPermanentes._Panel.Margin = new System.Windows.Forms.Padding(4);
      this._oPanelPermanentes._Panel.Name = "_Panel";
      this._oPanelPermanentes._Panel.Size = new System.Drawing.Size(314, 67);
      this._oPanelPermanentes._Panel.TabIndex = 1;
      this._oPanelPermanentes._Titulo = "Permanentes";
      this._oPanelPermanentes.AllowDrop = true;
      this._oPanelPermanentes.BackColor = System.Drawing.SystemColors.Control;
      this._oPanelPermanentes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._oPanelPermanentes.Location = new System.Drawing.Point(0, 406);
      this._oPanelPermanentes.Margin = new System.Windows.Forms.Padding(0);
      this._oPanelPermanentes.Name = "_oPanelPermanentes";
      this._oPanelPermanentes.Size = new System.Drawing.Size(314, 67);
      this._oPanelPermanentes.TabIndex = 5;
      // 
      // chkPermanentes
      // 
      this.chkPermanentes._DescripcionError = "";
      this.chkPermanentes._DescripcionOpcional = null;
      this.chkPermanentes._EditMode = false;
      this.chkPermanentes._EsOpcionalConfigUser = false;
      this.chkPermanentes._GuardarEnSettings = false;
      this.chkPermanentes._OpcionConfiguracion = "";
      this.chkPermanentes._PermitirConfigUser = true;
      this.chkPermanentes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.chkPermanentes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.chkPermanentes._UsuarioPermiteConfigUser = false;
      this.chkPermanentes.AutoSize = true;
      this.chkPermanentes.Font = new System.Drawing.Font("Arial", 9.5F);
      this.chkPermanentes.Location = new System.Drawing.Point(10, 34);
      this.chkPermanentes.Name = "chkPermanentes";
      this.chkPermanentes.Size = new System.Drawing.Size(203, 20);
      this.chkPermanentes.TabIndex = 0;
      this.chkPermanentes.Text = "Mostrar registros permanentes";
      this.chkPermanentes.UseVisualStyleBackColor = true;
      // 
      // ewsplitGrfImp
      // 
      this.ewsplitGrfImp.BackColor = System.Drawing.Color.Transparent;
      this.ewsplitGrfImp.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewsplitGrfImp.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.ewsplitGrfImp.IsSplitterFixed = true;
      this.ewsplitGrfImp.Location = new System.Drawing.Point(0, 0);
      this.ewsplitGrfImp.Margin = new System.Windows.Forms.Padding(0);
      this.ewsplitGrfImp.Name = "ewsplitGrfImp";
      // 
      // ewsplitGrfImp.Panel1
      // 
      this.ewsplitGrfImp.Panel1.Controls.Add(this.dataGridViewDades);
      this.ewsplitGrfImp.Panel1.Controls.Add(this.ewchkSelTodas);
      // 
      // ewsplitGrfImp.Panel2
      // 
      this.ewsplitGrfImp.Panel2.Controls.Add(this._oImprimirExportar);
      this.ewsplitGrfImp.Size = new System.Drawing.Size(1199, 672);
      this.ewsplitGrfImp.SplitterDistance = 1094;
      this.ewsplitGrfImp.SplitterWidth = 1;
      this.ewsplitGrfImp.TabIndex = 7;
      // 
      // dataGridViewDades
      // 
      this.dataGridViewDades._BackgroundColor = System.Drawing.SystemColors.Window;
      this.dataGridViewDades._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
      this.dataGridViewDades._DescripcionOpcional = null;
      this.dataGridViewDades._EditMode = false;
      this.dataGridViewDades._EsOpcionalConfigUser = false;
      this.dataGridViewDades._PermitirConfigUser = false;
      this.dataGridViewDades._UsuarioPermiteConfigUser = false;
      this.dataGridViewDades.AllowUserToAddRows = false;
      this.dataGridViewDades.AllowUserToDeleteRows = false;
      this.dataGridViewDades.AllowUserToResizeRows = false;
      this.dataGridViewDades.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dataGridViewDades.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dataGridViewDades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewDades.DefaultCellStyle = dataGridViewCellStyle1;
      this.dataGridViewDades.EnableHeadersVisualStyles = false;
      this.dataGridViewDades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.dataGridViewDades.Location = new System.Drawing.Point(13, 12);
      this.dataGridViewDades.MultiSelect = false;
      this.dataGridViewDades.Name = "dataGridViewDades";
      this.dataGridViewDades.RowHeadersVisible = false;
      this.dataGridViewDades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewDades.Size = new System.Drawing.Size(1078, 656);
      this.dataGridViewDades.TabIndex = 9;
      // 
      // ewchkSelTodas
      // 
      this.ewchkSelTodas._DescripcionError = "";
      this.ewchkSelTodas._DescripcionOpcional = null;
      this.ewchkSelTodas._EditMode = false;
      this.ewchkSelTodas._EsOpcionalConfigUser = false;
      this.ewchkSelTodas._GuardarEnSettings = false;
      this.ewchkSelTodas._OpcionConfiguracion = "";
      this.ewchkSelTodas._PermitirConfigUser = true;
      this.ewchkSelTodas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewchkSelTodas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewchkSelTodas._UsuarioPermiteConfigUser = false;
      this.ewchkSelTodas.AutoSize = true;
      this.ewchkSelTodas.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewchkSelTodas.Location = new System.Drawing.Point(13, 10);
      this.ewchkSelTodas.Name = "ewchkSelTodas";
      this.ewchkSelTodas.Size = new System.Drawing.Size(130, 20);
      this.ewchkSelTodas.TabIndex = 10;
      this.ewchkSelTodas.Text = "Seleccionar todas";
      this.ewchkSelTodas.UseVisualStyleBackColor = true;
      // 
      // _oImprimirExportar
      // 
      this._oImprimirExportar._FilterDatosVisible = false;
      this._oImprimirExportar._FilterOptionVisible = false;
      this._oImprimirExportar._HeadersFilters = false;
      this._oImprimirExportar._Imprimir_CambiarFecha = false;
      this._oImprimirExportar._Imprimir_CambiarNumPagina = false;
      this._oImprimirExportar._Listado = null;
      this._oImprimirExportar._ManagerColumns = null;
      this._oImprimirExportar._Modulo = "";
      this._oImprimirExportar._RefreshButtonVisible = true;
      this._oImprimirExportar._ReportFileUserConfig = "";
      this._oImprimirExportar._ReportFilters = null;
      this._oImprimirExportar._ReportLink = "";
      this._oImprimirExportar._Tipo = 15;
      this._oImprimirExportar._TipoReport = default(brinoria.reports.Report.TipoReport);
      this._oImprimirExportar._WorksWithDivisa = false;
      this._oImprimirExportar.Dock = System.Windows.Forms.DockStyle.Fill;
      this._oImprimirExportar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this._oImprimirExportar.Location = new System.Drawing.Point(0, 0);
      this._oImprimirExportar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this._oImprimirExportar.Name = "_oImprimirExportar";
      this._oImprimirExportar.Size = new System.Drawing.Size(104, 672);
      this._oImprimirExportar.TabIndex = 0;
      this._oImprimirExportar.VerImportes0 = false;
      // 
      // _tableLayoutPanelPie
      // 
      this._tableLayoutPanelPie.ColumnCount = 3;
      this._tableLayoutPanelPie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
      this._tableLayoutPanelPie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this._tableLayoutPanelPie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
      this._tableLayoutPanelPie.Controls.Add(this._oPanelPieIzquierda, 0, 0);
      this._tableLayoutPanelPie.Controls.Add(this._oPanelPieDerecha, 2, 0);
      this._tableLayoutPanelPie.Dock = System.Windows.Forms.DockStyle.Bottom;
      this._tableLayoutPanelPie.Font = new System.Drawing.Font("Arial", 9.5F);
      this._tableLayoutPanelPie.Location = new System.Drawing.Point(0, 670);
      this._tableLayoutPanelPie.Name = "_tableLayoutPanelPie";
      this._tableLayoutPanelPie.RowCount = 1;
      this._tableLayoutPanelPie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._tableLayoutPanelPie.Size = new System.Drawing.Size(1199, 60);
      this._tableLayoutPanelPie.TabIndex = 15;
      // 
      // _oPanelPieIzquierda
      // 
      this._oPanelPieIzquierda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this._oPanelPieIzquierda.Controls.Add(this.btGenerar);
      this._oPanelPieIzquierda.Controls.Add(this.btMarcarTodas);
      this._oPanelPieIzquierda.Font = new System.Drawing.Font("Arial", 9.5F);
      this._oPanelPieIzquierda.Location = new System.Drawing.Point(3, 3);
      this._oPanelPieIzquierda.Name = "_oPanelPieIzquierda";
      this._oPanelPieIzquierda.Size = new System.Drawing.Size(539, 54);
      this._oPanelPieIzquierda.TabIndex = 0;
      // 
      // btMarcarTodas
      // 
      this.btMarcarTodas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.btMarcarTodas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.btMarcarTodas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.btMarcarTodas._Tooltip = "";
      this.btMarcarTodas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
      this.btMarcarTodas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.btMarcarTodas.Location = new System.Drawing.Point(10, 7);
      this.btMarcarTodas.Name = "btMarcarTodas";
      this.btMarcarTodas.Size = new System.Drawing.Size(206, 40);
      this.btMarcarTodas.TabIndex = 3;
      this.btMarcarTodas.Text = "&Marcar todas las notificaciones";
      this.btMarcarTodas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btMarcarTodas.UseVisualStyleBackColor = true;
      // 
      // _oPanelPieDerecha
      // 
      this._oPanelPieDerecha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this._oPanelPieDerecha.Controls.Add(this.btRefrescar1);
      this._oPanelPieDerecha.Controls.Add(this.btSalir1);
      this._oPanelPieDerecha.Controls.Add(this.btEliminar);
      this._oPanelPieDerecha.Font = new System.Drawing.Font("Arial", 9.5F);
      this._oPanelPieDerecha.Location = new System.Drawing.Point(657, 3);
      this._oPanelPieDerecha.Name = "_oPanelPieDerecha";
      this._oPanelPieDerecha.Size = new System.Drawing.Size(539, 54);
      this._oPanelPieDerecha.TabIndex = 1;
      // 
      // btRefrescar1
      // 
      this.btRefrescar1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.btRefrescar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.btRefrescar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.btRefrescar1._Tooltip = "";
      this.btRefrescar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btRefrescar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.btRefrescar1.Location = new System.Drawing.Point(200, 7);
      this.btRefrescar1.Name = "btRefrescar1";
      this.btRefrescar1.Size = new System.Drawing.Size(119, 40);
      this.btRefrescar1.TabIndex = 2;
      this.btRefrescar1.Text = "&Refrescar";
      this.btRefrescar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btRefrescar1.UseVisualStyleBackColor = true;
      // 
      // btSalir1
      // 
      this.btSalir1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.btSalir1._Tooltip = "";
      this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
      this.btSalir1.Location = new System.Drawing.Point(325, 7);
      this.btSalir1.Name = "btSalir1";
      this.btSalir1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.btSalir1.Size = new System.Drawing.Size(110, 40);
      this.btSalir1.TabIndex = 2;
      this.btSalir1.Text = "&Salir";
      this.btSalir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btSalir1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btSalir1.UseVisualStyleBackColor = true;
      // 
      // btEliminar
      // 
      this.btEliminar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.btEliminar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.btEliminar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.btEliminar._Tooltip = "";
      this.btEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btEliminar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.btEliminar.Location = new System.Drawing.Point(75, 7);
      this.btEliminar.Name = "btEliminar";
      this.btEliminar.Size = new System.Drawing.Size(119, 40);
      this.btEliminar.TabIndex = 2;
      this.btEliminar.Text = "&Eliminar";
      this.btEliminar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btEliminar.UseVisualStyleBackColor = true;
      // 
      // btGenerar
      // 
      this.btGenerar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.btGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.btGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.btGenerar._Tooltip = "";
      this.btGenerar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
      this.btGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.btGenerar.Location = new System.Drawing.Point(222, 7);
      this.btGenerar.Name = "btGenerar";
      this.btGenerar.Size = new System.Drawing.Size(226, 40);
      this.btGenerar.TabIndex = 4;
      this.btGenerar.Text = "&Generar notificaciones de prueba";
      this.btGenerar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btGenerar.UseVisualStyleBackColor = true;
      this.btGenerar.Visible = false;
      this.btGenerar.Click += new System.EventHandler(this.btGenerar_Click);
      // 
      // frmDetalleNotificaciones
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1199, 730);
      this.Controls.Add(this.splitBase);
      this.Controls.Add(this._tableLayoutPanelPie);
      this.Name = "frmDetalleNotificaciones";
      this.ShowIcon = false;
      this.Text = "Detalle notificaciones";
      ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
      this.splitBase.Panel1.ResumeLayout(false);
      this.splitBase.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitBase)).EndInit();
      this.splitBase.ResumeLayout(false);
      this.ewsplitFiltros.Panel1.ResumeLayout(false);
      this.ewsplitFiltros.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ewsplitFiltros)).EndInit();
      this.ewsplitFiltros.ResumeLayout(false);
      this._oLayoutPanelLateral.ResumeLayout(false);
      this.ewpanelTituloFiltros.ResumeLayout(false);
      this.ewpanelTituloFiltros.PerformLayout();
      this._oFlowFiltros.ResumeLayout(false);
      this._oPanelEstado._Panel.ResumeLayout(false);
      this._oPanelEstado.ResumeLayout(false);
      this._oPanelVisto._Panel.ResumeLayout(false);
      this._oPanelVisto._Panel.PerformLayout();
      this._oPanelVisto.ResumeLayout(false);
      this._oPanelFecha.ResumeLayout(false);
      this._oPanelCategoria._Panel.ResumeLayout(false);
      this._oPanelCategoria._Panel.PerformLayout();
      this._oPanelCategoria.ResumeLayout(false);
      this._oPanelDescripcion._Panel.ResumeLayout(false);
      this._oPanelDescripcion._Panel.PerformLayout();
      this._oPanelDescripcion.ResumeLayout(false);
      this._oPanelPermanentes._Panel.ResumeLayout(false);
      this._oPanelPermanentes._Panel.PerformLayout();
      this._oPanelPermanentes.ResumeLayout(false);
      this.ewsplitGrfImp.Panel1.ResumeLayout(false);
      this.ewsplitGrfImp.Panel1.PerformLayout();
      this.ewsplitGrfImp.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ewsplitGrfImp)).EndInit();
      this.ewsplitGrfImp.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDades)).EndInit();
      this._tableLayoutPanelPie.ResumeLayout(false);
      this._oPanelPieIzquierda.ResumeLayout(false);
      this._oPanelPieDerecha.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
