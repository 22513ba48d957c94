/*
 * Shows a two-level receipt selection dialog: an upper grid of client groups and a lower grid of
 * their receipts, both bound to private copies of the caller's tables. Ticking a client ticks all
 * its receipts, and ticking or unticking receipts keeps the client tick consistent. Moving through
 * the client grid filters the receipt grid to that client and cifcontado pair. A footer shows the
 * sum and count of selected receipts, which is recomputed from the whole detail table after every
 * change. On Accept the print options dialog is shown, and the options the user picks are stored
 * in public properties for the caller to read once the dialog closes.
 */
using brinoria.botones;
using brinoria.cliente;
using brinoria.cliente.UserControls;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven.Forms
{
  /// <summary>
  /// Dialog form that holds the selection state in two DataTables whose "sel" columns are kept in
  /// step by the grid handlers below.
  /// </summary>
  public class frmEmisionRecibos : FormDialog
  {
    private IContainer components = null;
    private ewsplitcontainer ewsplitrecibos;
    private ewgrid ewgridclientes;
    private ewPanelTitulo ewPanelTituloClientes;
    private ewgrid ewgriddetalle;
    private ewPanelTitulo ewPanelTituloDetalle;
    private ewFlowLayoutPanel ewFlowLayoutPanel1;
    private ewlabel ewlabelImporteDivisa;
    private ewtextbox ewtxtImporte;
    private ewlabel ewlblTotalImporte;
    private btManteClientes btManteClientes;
    private ewlabel ewlabel1;
    private ewtextbox ewtxtrecibos;
    private brinoria.objetos.ewcheckbox ewchkSel;
    private ewbutton btPrevision;
    private System.Windows.Forms.Panel ewpanelRecibosImpresos;
    private ewlabel lblleyenda;
    private ewPanelBorder ewPanelImpresos;
    /// <summary>
    /// Number format used for local-currency amounts in both grids and in the footer total.
    /// </summary>
    private ewMascara _oMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
    /// <summary>
    /// Client-level rows bound to ewgridclientes; each row is keyed by cliente plus trimmed
    /// cifcontado.
    /// </summary>
    private DataTable _dtAgrupado = new DataTable();
    /// <summary>
    /// Receipt rows bound to ewgriddetalle; its DefaultView carries the client filter, while LINQ
    /// queries over it still see every row.
    /// </summary>
    private DataTable _dtDetalle = new DataTable();

    /// <summary>
    /// Last client and cifcontado compared against by SeleccionarCliente; both start empty, so the
    /// first real selection always differs.
    /// </summary>
    private string _cUltimoClienteSeleccionado = string.Empty;
    private string _cUltimoCifSeleccionado = string.Empty;

    /// <summary>
    /// Index of the client row currently painted with the selection colours, or -1 when none has
    /// been painted yet.
    /// </summary>
    private int _nFilaSelClientes = -1;
    private bool _lSeleccion = true;

    #region PropiedadesRecibos

    /// <summary>
    /// Exposes the working copies so the caller can read the final "sel" marks after the dialog
    /// closes.
    /// </summary>
    public DataTable _Clientes { get { return _dtAgrupado; } }
    public DataTable _Recibos { get { return _dtDetalle; } }
    /// <summary>
    /// The properties from here down are seeded by the caller and overwritten with the user's
    /// choices when the print dialog is confirmed.
    /// </summary>
    public DocPrintRecibo.TipoRecibo _TipoRecibo { get; set; }
    public bool _UnReciboPagina { get; set; }
    public int _NumeroCopias { get; set; }
    public string _Printer { get; set; }
    public bool _Exportar { get; set; }
    public string _PathExp { get; set; }
    public DocPrint.eFormato_exportacion _FormatoExportacion { get; set; }


    #endregion

    /// <summary>
    /// Builds the layout only; no tables are bound and no separator paint handler is attached.
    /// </summary>
    public frmEmisionRecibos()
    {
      InitializeComponent();
      _Pantalla = "RECIBOS1";
      Configurar_Botones();
    }

    public frmEmisionRecibos(DataTable tdtAgrupado, DataTable tdtDetallado)
    {
      InitializeComponent();
      _Pantalla = "RECIBOS1";

      // Copy() duplicates schema and data, so ticking rows here never changes the caller's tables
      // until it reads _Clientes or _Recibos.
      _dtAgrupado = tdtAgrupado.Copy();
      _dtDetalle = tdtDetallado.Copy();

      Configurar_Grid();
      Configurar_Botones();

      //Hay que pintar una línea separadora en el split entre los grids
      ewsplitrecibos.Paint += new PaintEventHandler(ewsplitrecibos_Paint);
    }

    /// <summary>
    /// Form.OnShown raises Shown, so frmEmisionRecibos_Shown runs inside base.OnShown, before any
    /// grid handler below is attached. Its initial selection and total therefore run without
    /// SelectionChanged firing, and the DataSource binding done in the constructor never reached
    /// these handlers either.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      ewgridclientes.SelectionChanged += new EventHandler(ewgridclientes_SelectionChanged);
      ewgridclientes.CellContentClick += new DataGridViewCellEventHandler(ewgridclientes_CellContentClick);
      ewgridclientes.CellDoubleClick += new DataGridViewCellEventHandler(ewgridclientes_CellDoubleClick);
      ewgridclientes.CurrentCellDirtyStateChanged += ewgridclientes_CurrentCellDirtyStateChanged;
      ewgriddetalle.RowPrePaint += new DataGridViewRowPrePaintEventHandler(ewgriddetalle_RowPrePaint);
      ewgriddetalle.CellFormatting += ewgriddetalle_CellFormatting;
      ewgriddetalle.CellContentClick += new DataGridViewCellEventHandler(ewgriddetalle_CellContentClick);
      ewgriddetalle.CellContentDoubleClick += new DataGridViewCellEventHandler(ewgriddetalle_CellContentDoubleClick);
      ewgriddetalle.CurrentCellDirtyStateChanged += ewgriddetalle_CurrentCellDirtyStateChanged;
      btDocAceptar1.Click += btDocAceptar1_Click;
    }

    /// <summary>
    /// Copies the client's tick to every receipt with the same cliente and trimmed cifcontado, then
    /// refreshes the footer. The value read is already the new one because
    /// CurrentCellDirtyStateChanged commits the checkbox edit first.
    /// </summary>
    private void ewgridclientes_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex == -1)
      {
        return;
      }

      if (ewgridclientes.Columns[e.ColumnIndex].Name.ToLower() == "sel")
      {
        DataGridViewRow loRowCli = ewgridclientes.Rows[e.RowIndex];
        DataGridViewCheckBoxCell lchkSel = loRowCli.Cells["sel"] as DataGridViewCheckBoxCell;
        string lcCliente = loRowCli.Cells["cliente"].Value.ToString();
        string lcCifContado = loRowCli.Cells["cifcontado"].Value.ToString().Trim();

        // Matches on the whole detail table, not the filtered view, so receipts of the client are
        // updated even if another client is being shown.
        _dtDetalle.AsEnumerable()
                  .Where(y => y.Field<string>("cliente") == lcCliente && y.Field<string>("cifcontado").Trim() == lcCifContado).ToList()
                  .ForEach(lin => lin["sel"] = Convert.ToBoolean(lchkSel.Value));

        Importe_Total(false, lcCliente, lcCifContado);

        if (ewgridclientes.CurrentCell != null && ewgridclientes.CurrentCell.IsInEditMode)
        {
          ewgridclientes.EndEdit();
        }
      }
    }

    /// <summary>
    /// A double click on a client row is routed through the single-click logic, so it only acts on
    /// the "sel" column.
    /// </summary>
    private void ewgridclientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex == -1)
      {
        return;
      }

      ewgridclientes_CellContentClick(sender, e);
    }

    /// <summary>
    /// Committing on every dirty change makes CellContentClick see the new checkbox value instead
    /// of the value from before the click.
    /// </summary>
    private void ewgridclientes_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      //Es necesario para que la checkbox al clicar sobre ella haga su cambio de forma normal
      if (ewgridclientes.IsCurrentCellDirty)
      {
        ewgridclientes.CommitEdit(DataGridViewDataErrorContexts.Commit);
      }
    }

    /// <summary>
    /// Keeps the client tick consistent with its receipts: ticking any receipt ticks the client,
    /// while unticking one clears the client only when no receipt of that client stays ticked. For
    /// example, with three receipts of which two are ticked, unticking one leaves the client
    /// ticked, and unticking the last also unticks it.
    /// </summary>
    private void ewgriddetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex == -1)
      {
        return;
      }

      if (ewgriddetalle.Columns[e.ColumnIndex].Name.ToLower() == "sel")
      {
        DataGridViewRow loRow = ewgriddetalle.Rows[e.RowIndex];
        DataGridViewCheckBoxCell lchkSel = loRow.Cells["sel"] as DataGridViewCheckBoxCell;
        string lcCliente = loRow.Cells["cliente"].Value.ToString();
        string lcCifContado = loRow.Cells["cifcontado"].Value.ToString().Trim();

        if (Convert.ToBoolean(lchkSel.Value))
        {
          _dtAgrupado.AsEnumerable()
                         .Where(y => y.Field<string>("cliente") == lcCliente && y.Field<string>("cifcontado").Trim() == lcCifContado).ToList()
                         .ForEach(cli => cli["sel"] = true);
        }
        else if (_dtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel") && y.Field<string>("cliente") == lcCliente && y.Field<string>("cifcontado").Trim() == lcCifContado).Count() == 0)
        {
          _dtAgrupado.AsEnumerable()
                         .Where(y => y.Field<string>("cliente") == lcCliente && y.Field<string>("cifcontado").Trim() == lcCifContado).ToList()
                         .ForEach(cli => cli["sel"] = false);
        }

        Importe_Total(false, lcCliente, lcCifContado);

        if (ewgriddetalle.CurrentCell != null && ewgriddetalle.CurrentCell.IsInEditMode)
        {
          ewgriddetalle.EndEdit();
        }
      }
    }

    private void ewgriddetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex == -1)
      {
        return;
      }

      ewgriddetalle_CellContentClick(sender, e);
    }

    /// <summary>
    /// Chooses the display format for the foreign-amount column per row. Foreign-currency rows use
    /// a mask built once from the row's "mtotal" value and cached in the "mascara" column, while
    /// local-currency rows use the total mask.
    /// </summary>
    private void ewgriddetalle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      if (e.RowIndex == -1)
      {
        return;
      }

      if (ewgriddetalle.Columns[e.ColumnIndex].Name.ToLower() == "importediv")
      {
        DataGridViewRow loRow = ewgriddetalle.Rows[e.RowIndex];

        if (loRow.Cells["divisa"].Value.ToString() != EW_GLOBAL._Moneda._Codigo)
        {
          // The first row of each foreign currency to be formatted fills "mascara" for every row
          // of that currency, so later rows skip building a mask.
          if (string.IsNullOrWhiteSpace(loRow.Cells["mascara"].Value.ToString()))
          {
            ewMascara loMascara = new ewMascara(loRow.Cells["mtotal"].Value.ToString().Trim());
            _dtDetalle.AsEnumerable()
                  .Where(y => y.Field<string>("divisa") == loRow.Cells["divisa"].Value.ToString()).ToList()
                  .ForEach(lin => lin["mascara"] = loMascara._Mascara_Net);
          }
          e.CellStyle.Format = loRow.Cells["mascara"].Value.ToString().Trim();
        }
        else
        {
          e.CellStyle.Format = _oMascaraImport._Mascara_Net;
        }
      }
    }

    /// <summary>
    /// Moves the custom highlight from the previously painted client row to the current one, then
    /// refreshes the receipt grid for it.
    /// </summary>
    private void ewgridclientes_SelectionChanged(object sender, EventArgs e)
    {
      if (ewgridclientes.CurrentCell == null)
      {
        return; //Evitamos excepciones se lanza al borrar el contenido del grid
      }

      if (_lSeleccion)
      {
        // The row count check skips restoring colours when the stored index no longer exists, for
        // example after the rows have been rebound.
        if (_nFilaSelClientes > -1 && _nFilaSelClientes != ewgridclientes.CurrentCell.RowIndex && ewgridclientes.Rows.Count > _nFilaSelClientes)
        {
          DataGridViewRow loRow = ewgridclientes.Rows[_nFilaSelClientes];
          loRow.DefaultCellStyle.ForeColor = ewgridclientes._ColorFuenteCelda;
          loRow.DefaultCellStyle.BackColor = ewgridclientes._ColorFondoCelda;
        }

        DataGridViewRow loRowSeleccionada = ewgridclientes.Rows[ewgridclientes.CurrentCell.RowIndex];
        loRowSeleccionada.DefaultCellStyle.ForeColor = ewgridclientes._ColorFuenteSelCelda;
        loRowSeleccionada.DefaultCellStyle.BackColor = ewgridclientes._ColorFondoSelCelda;

        _nFilaSelClientes = ewgridclientes.CurrentCell.RowIndex;
      }

      SeleccionarCliente(true);
    }

    private void ewgriddetalle_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      //Es necesario para que la checkbox al clicar sobre ella haga su cambio de forma normal
      if (ewgriddetalle.IsCurrentCellDirty)
      {
        ewgriddetalle.CommitEdit(DataGridViewDataErrorContexts.Commit);
      }
    }

    /// <summary>
    /// Rows whose "impreso" text is exactly "Sí" take the legend swatch colour, so the grid matches
    /// the "Recibos impresos" legend. Other rows are left with their existing style.
    /// </summary>
    private void ewgriddetalle_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
    {
      if (Convert.ToString(ewgriddetalle.Rows[e.RowIndex].Cells["impreso"].Value) == "Sí")
      {
        ewgriddetalle.Rows[e.RowIndex].DefaultCellStyle.BackColor = ewPanelImpresos._Panel.BackColor;
      }
    }

    #region Seleccionar cliente

    /// <summary>
    /// Reads the client key from the bound DataRowView of the current client row and rebuilds the
    /// receipt view when the client or cifcontado differs from the stored last selection.
    /// </summary>
    private void SeleccionarCliente(bool tlActDatosDivisa = false)
    {
      DataGridViewCell loCell = ewgridclientes.CurrentCell;

      if (loCell != null)
      {
        DataRowView loRow = (DataRowView)loCell.OwningRow.DataBoundItem;
        string lcCliente = loRow["cliente"].ToString();
        string lcCifContado = loRow["cifcontado"].ToString().Trim();

        if (_cUltimoClienteSeleccionado != lcCliente || (_cUltimoClienteSeleccionado == lcCliente && _cUltimoCifSeleccionado.Trim() != lcCifContado))
        {
          ActualizarDatosDetalle(lcCliente, lcCifContado);
        }
      }
    }

    /// <summary>
    /// Filters the receipt grid to one client and cifcontado pair and updates the
    /// client-maintenance button and the currency columns to match.
    /// </summary>
    private void ActualizarDatosDetalle(string tcCliente, string tcCifContado, bool tlActualizarClientes = false)
    {
      tcCifContado = tcCifContado.Trim();

      DataView liDataView = _dtDetalle.DefaultView;

      liDataView.RowFilter = ""; //Limpiar cualquier filtro antes de asignar uno nuevo
      // Single quotes are doubled as the DataView filter syntax requires; for example, the client
      // O'Neil becomes 'O''Neil'. The filter uses trim() on cifcontado, so padded stored values
      // still match the trimmed key.
      liDataView.RowFilter = "cliente = '" + tcCliente.Replace("'", "''") + "' and trim(cifcontado) ='" + tcCifContado.Replace("'", "''") + "'  "; //Filtramos el detalle al cliente seleccionado

      // DefaultView.Table is the same table, so this keeps the reference unchanged; the client
      // grid is only rebound when tlActualizarClientes is true.
      _dtDetalle = liDataView.Table;
      Configurar_Grid(tlActualizarClientes, true);

      btManteClientes._Codigo = tcCliente;

      ConfiguracionDivisa(tcCliente, tcCifContado);
    }

    /// <summary>
    /// The foreign-amount columns show only when the current client has a receipt in a currency
    /// other than EW_GLOBAL._Moneda._Codigo. The currency label shows when any receipt in the whole
    /// table is in such a currency.
    /// </summary>
    private void ConfiguracionDivisa(string tcCliente, string tcCifContado)
    {
      bool existeDivisasCliente = _dtDetalle.AsEnumerable().Where(y => y.Field<string>("cliente") == tcCliente && y.Field<string>("cifcontado").Trim() == tcCifContado && y.Field<string>("divisa") != EW_GLOBAL._Moneda._Codigo).GroupBy(y => y.Field<string>("divisa")).Count() > 0;

      if (ewgriddetalle.Columns.Contains("divisaabrev"))
      {
        ewgriddetalle.Columns["divisaabrev"].Visible = existeDivisasCliente;
      }

      if (ewgriddetalle.Columns.Contains("importediv"))
      {
        ewgriddetalle.Columns["importediv"].Visible = existeDivisasCliente;
      }

      bool existeDivisasDocumentos = _dtDetalle.AsEnumerable().Where(y => y.Field<string>("divisa") != EW_GLOBAL._Moneda._Codigo).GroupBy(y => y.Field<string>("divisa")).Count() > 0;
      ewlabelImporteDivisa.Visible = existeDivisasDocumentos;
    }
    #endregion

    /// <summary>
    /// Dibuja una línea sobre el control en medio del SplitContainer, 
    /// utilizada para separar el grid de arriba con el de abajo.
    /// </summary>
    /// <param name="sender">Objeto SplitContainer en este caso</param>
    /// <param name="e">Parámetros del evento</param>
    private void ewsplitrecibos_Paint(object sender, PaintEventArgs e)
    {
      // Draws the separator as a 30-pixel-wide vertical line at half the container width, running
      // from y = 5 to 10 pixels above the bottom. For example, a 1015×540 container gets a line at
      // x = 507 from y = 5 to y = 530.
      SplitContainer splitContainer = sender as SplitContainer;
      if (splitContainer != null)
      {
        // Definimos el grosor y color de la línea
        Pen linea = new Pen(Color.DimGray, 30);

        // Definimos los puntos de inicio y fin de la línea
        int margen = 5;

        int y1 = margen; int x = (splitContainer.Height - 10);
        int y2 = (splitContainer.Width / 2);

        // Dibujamos la línea vertical
        e.Graphics.DrawLine(linea, y2, y1, y2, x);
      }
    }

    /// <summary>
    /// Styles the client button and puts the local currency symbol in parentheses on the footer
    /// label.
    /// </summary>
    private void Configurar_Botones()
    {
      btManteClientes._PropiedadesDeEstilos._AplicarEstilos = true;
      btManteClientes.FlatAppearance.BorderSize = 1;
      btManteClientes.UseVisualStyleBackColor = true;

      ewlabelImporteDivisa.Text = "(" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
    }

    /// <summary>
    /// Configura el grid en función de si tlAgrupado y tlDetalle es true.
    /// </summary>
    /// <param name="tlAgrupado">Indica si debe configurar el grid agrupado</param>
    /// <param name="tlDetalle">Indica si debe configurar el grid detallado</param>
    private void Configurar_Grid(bool tlAgrupado = true, bool tlDetalle = true)
    {
      // Either grid can be rebuilt on its own; ActualizarDatosDetalle passes false for the client
      // grid to avoid rebinding it while its selection is changing.
      if (tlAgrupado)
      {
        Configurar_Grid_Agrupado();
      }

      if (tlDetalle)
      {
        Configurar_Grid_Detalle();
      }
    }

    /// <summary>
    /// Configura el grid de agrupado de clientes.
    /// </summary>
    private void Configurar_Grid_Agrupado()
    {
      // Rebinding regenerates the columns, so every column is first hidden and title-cased, and
      // then only "sel", "cliente", "nomcli" and "importe" are shown at fixed positions 0 to 3.
      // Any of these missing from the table is skipped.
      ewgridclientes.DataSource = _dtAgrupado;

      foreach (DataGridViewColumn loColumn in ewgridclientes.Columns)
      {
        loColumn.HeaderText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(loColumn.HeaderText).Trim();
        loColumn.Visible = false;
      }

      // Configurar columnas específicas del agrupado de clientes
      if (ewgridclientes.Columns.Contains("sel"))
      {
        ewgridclientes.Columns["sel"].Width = 50;
        ewgridclientes.Columns["sel"].HeaderText = "Sel.";
        ewgridclientes.Columns["sel"].ReadOnly = false;
        ewgridclientes.Columns["sel"].DisplayIndex = 0;
        ewgridclientes.Columns["sel"].Visible = true;
      }
      if (ewgridclientes.Columns.Contains("cliente"))
      {
        ewgridclientes.Columns["cliente"].Width = 180;
        ewgridclientes.Columns["cliente"].HeaderText = "Cliente";
        ewgridclientes.Columns["cliente"].ReadOnly = true;
        ewgridclientes.Columns["cliente"].DisplayIndex = 1;
        ewgridclientes.Columns["cliente"].Visible = true;
      }
      if (ewgridclientes.Columns.Contains("nomcli"))
      {
        ewgridclientes.Columns["nomcli"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        ewgridclientes.Columns["nomcli"].HeaderText = "Nombre cliente";
        ewgridclientes.Columns["nomcli"].ReadOnly = true;
        ewgridclientes.Columns["nomcli"].DisplayIndex = 2;
        ewgridclientes.Columns["nomcli"].Visible = true;
      }
      if (ewgridclientes.Columns.Contains("importe"))
      {
        ewgridclientes.Columns["importe"].ValueType = typeof(decimal);
        ewgridclientes.Columns["importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        ewgridclientes.Columns["importe"].DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
        ewgridclientes.Columns["importe"].Width = 100;
        ewgridclientes.Columns["importe"].ReadOnly = true;
        ewgridclientes.Columns["importe"].DisplayIndex = 3;
        ewgridclientes.Columns["importe"].Visible = true;
      }
    }

    /// <summary>
    /// Configura el grid de detalle de clientes.
    /// </summary>
    private void Configurar_Grid_Detalle()
    {
      // Hides all generated columns, then shows the known ones in a fixed order with a running
      // DisplayIndex, so absent columns leave no gap. For example, if "orden" is missing,
      // "emision" gets index 2 instead of 3. "sel" is the only editable column.
      ewgriddetalle.DataSource = _dtDetalle;

      foreach (DataGridViewColumn loColumn in ewgriddetalle.Columns)
      {
        loColumn.HeaderText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(loColumn.HeaderText).Trim();
        loColumn.Visible = false;
      }

      // Configurar columnas específicas del detalle de clientes en el siguiente orden
      int lnDisplayIndex = 0;

      if (ewgriddetalle.Columns.Contains("sel"))
      {
        ewgriddetalle.Columns["sel"].Width = 50;
        ewgriddetalle.Columns["sel"].HeaderText = "Sel.";
        ewgriddetalle.Columns["sel"].ReadOnly = false;
        ewgriddetalle.Columns["sel"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["sel"].Visible = true;
        lnDisplayIndex++;
      }
      if (ewgriddetalle.Columns.Contains("factura"))
      {
        ewgriddetalle.Columns["factura"].HeaderText = "Factura";
        ewgriddetalle.Columns["factura"].ReadOnly = true;
        ewgriddetalle.Columns["factura"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["factura"].Width = 100;
        ewgriddetalle.Columns["factura"].Visible = true;
        lnDisplayIndex++;
      }
      if (ewgriddetalle.Columns.Contains("orden"))
      {
        ewgriddetalle.Columns["orden"].HeaderText = "Orden";
        ewgriddetalle.Columns["orden"].ReadOnly = true;
        ewgriddetalle.Columns["orden"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["orden"].Width = 50;
        ewgriddetalle.Columns["orden"].Visible = true;
        ewgriddetalle.Columns["orden"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        lnDisplayIndex++;
      }
      if (ewgriddetalle.Columns.Contains("emision"))
      {
        ewgriddetalle.Columns["emision"].HeaderText = "Emisión";
        ewgriddetalle.Columns["emision"].ReadOnly = true;
        ewgriddetalle.Columns["emision"].Width = 90;
        ewgriddetalle.Columns["emision"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["emision"].Visible = true;
        lnDisplayIndex++;
      }
      if (ewgriddetalle.Columns.Contains("vencim"))
      {
        ewgriddetalle.Columns["vencim"].HeaderText = "Vencimiento";
        ewgriddetalle.Columns["vencim"].ReadOnly = true;
        ewgriddetalle.Columns["vencim"].Width = 90;
        ewgriddetalle.Columns["vencim"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["vencim"].Visible = true;
        lnDisplayIndex++;
      }
      if (ewgriddetalle.Columns.Contains("fpag"))
      {
        ewgriddetalle.Columns["fpag"].HeaderText = "F. Pago";
        ewgriddetalle.Columns["fpag"].ReadOnly = true;
        ewgriddetalle.Columns["fpag"].Width = 80;
        ewgriddetalle.Columns["fpag"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["fpag"].Visible = true;
        lnDisplayIndex++;
      }
      if (ewgriddetalle.Columns.Contains("nombre_fpag"))
      {
        ewgriddetalle.Columns["nombre_fpag"].HeaderText = "Nombre";
        ewgriddetalle.Columns["nombre_fpag"].ReadOnly = true;
        ewgriddetalle.Columns["nombre_fpag"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["nombre_fpag"].Visible = true;
        ewgriddetalle.Columns["nombre_fpag"].MinimumWidth = 40;
        ewgriddetalle.Columns["nombre_fpag"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        ewgriddetalle.Columns["nombre_fpag"].Resizable = DataGridViewTriState.True;
        lnDisplayIndex++;
      }

      if (ewgriddetalle.Columns.Contains("impreso"))
      {
        ewgriddetalle.Columns["impreso"].HeaderText = "Impreso";
        ewgriddetalle.Columns["impreso"].ReadOnly = true;
        ewgriddetalle.Columns["impreso"].Width = 60;
        ewgriddetalle.Columns["impreso"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["impreso"].Visible = true;
        ewgriddetalle.Columns["impreso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        lnDisplayIndex++;
      }
      if (ewgriddetalle.Columns.Contains("divisaabrev"))
      {
        ewgriddetalle.Columns["divisaabrev"].HeaderText = "Divisa";
        ewgriddetalle.Columns["divisaabrev"].ReadOnly = true;
        ewgriddetalle.Columns["divisaabrev"].Width = 45;
        ewgriddetalle.Columns["divisaabrev"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["divisaabrev"].Visible = true;
        ewgriddetalle.Columns["divisaabrev"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        lnDisplayIndex++;
      }
      if (ewgriddetalle.Columns.Contains("importe"))
      {
        ewgriddetalle.Columns["importe"].ValueType = typeof(decimal);
        ewgriddetalle.Columns["importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        ewgriddetalle.Columns["importe"].DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
        ewgriddetalle.Columns["importe"].ReadOnly = true;
        ewgriddetalle.Columns["importe"].MinimumWidth = 80;
        ewgriddetalle.Columns["importe"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        ewgriddetalle.Columns["importe"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["importe"].Visible = true;
        lnDisplayIndex++;
      }
      if (ewgriddetalle.Columns.Contains("importediv"))
      {
        ewgriddetalle.Columns["importediv"].HeaderText = "Importe (Divisa)";
        ewgriddetalle.Columns["importediv"].ValueType = typeof(decimal);
        ewgriddetalle.Columns["importediv"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        ewgriddetalle.Columns["importediv"].ReadOnly = true;
        ewgriddetalle.Columns["importediv"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        ewgriddetalle.Columns["importediv"].MinimumWidth = 80;
        ewgriddetalle.Columns["importediv"].DisplayIndex = lnDisplayIndex;
        ewgriddetalle.Columns["importediv"].Visible = true;
        lnDisplayIndex++;
      }
    }

    /// <summary>
    /// Actualiza el importe total y el número de recibos seleccionados.
    /// </summary>
    private void Importe_Total(bool tlPrimeraFila = false, string tcCliente = "", string tcCifContado = "")
    {
      // Sums "importe" and counts rows over every ticked receipt in the table, whatever client is
      // shown; for example, ticked amounts 100.50 and 20 show 120.50 and a count of 2. The sum
      // reads "sel" as bool and "importe" as decimal, so both columns must hold those types.
      tcCifContado = tcCifContado.Trim();

      ewtxtImporte.Text = _dtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel")).Sum(x => x.Field<Decimal>("importe")).ToString(_oMascaraImport._Mascara_Net);
      ewtxtrecibos.Text = _dtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel")).Count().ToString();

      // With tlPrimeraFila set and at least one client, focus moves to the first cell of the first
      // client row.
      if (tlPrimeraFila && _dtAgrupado.Rows.Count > 0)
      {
        ewgridclientes.Focus();
        ewgridclientes.CurrentCell = ewgridclientes.Rows[0].Cells[0];
        ewgridclientes.Rows[0].Selected = true;
      }
    }

    /// <summary>
    /// Evento del formulario para configurar datos.
    /// </summary>
    private void frmEmisionRecibos_Shown(object sender, EventArgs e)
    {
      // Sets the runtime sizing of the grids, which differs from the designer's AllCells setting
      // for the client grid, and then makes the first selection and totals.
      this.ewgridclientes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
      this.ewgridclientes.RowHeadersWidth = 24;
      this.ewgridclientes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;

      this.ewgriddetalle.RowHeadersWidth = 24;
      this.ewgriddetalle.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;

      ewtxtImporte.ReadOnly = true;
      ewtxtrecibos.ReadOnly = true;

      btManteClientes.Image = null;

      SeleccionarCliente(false);
      Importe_Total(true);

    }

    #region Handlers

    /// <summary>
    /// Evento del botón Aceptar de la ventana
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btDocAceptar1_Click(object sender, EventArgs e)
    {
      // AcceptChanges commits the row states of the "sel" edits before the selection is read and
      // the dialog result is set.
      DialogResult loDialogResult = DialogResult.OK;
      _dtDetalle.AcceptChanges();

      if (_dtDetalle.AsEnumerable().Any(l => l.Field<bool>("sel")))
      {
        //Primer elemento
        PrevisionCobro oPrevision = _GetPrevision(_dtDetalle.AsEnumerable().First());
        // The print document is configured from the caller's options: no preview, no edit mode,
        // and printing several receipts in one run. The receipt type and one-per-page choice are
        // passed through the extra options control.
        DocPrintPrevisionCobro loDocPrint = oPrevision._DocPrint as DocPrintPrevisionCobro;
        loDocPrint._AllowEditMode = false;
        loDocPrint._Vista_Preliminar = false;
        loDocPrint._Numero_Copias = _NumeroCopias;
        loDocPrint._ImpresionNormalMultiple = ImpresionNormalMultiple.Multiple;
        ((OpcionesImpresionRecibos)loDocPrint._UserControlAdicional)._TipoRecibo = _TipoRecibo;
        ((OpcionesImpresionRecibos)loDocPrint._UserControlAdicional)._UnReciboPorHoja = _UnReciboPagina;

        // When the print dialog is confirmed, the options the user chose there are copied back
        // into the public properties. Otherwise DialogResult.None keeps the form open.
        if (oPrevision._Show_Print(1))
        {
          //Opciones seleccionadas en la ventana de impresión de recibos
          _NumeroCopias = loDocPrint._Numero_Copias;
          _UnReciboPagina = ((OpcionesImpresionRecibos)loDocPrint._UserControlAdicional)._UnReciboPorHoja;
          _TipoRecibo = ((OpcionesImpresionRecibos)loDocPrint._UserControlAdicional)._TipoRecibo;

          _Printer = loDocPrint._Printer;
          _Exportar = loDocPrint._Exportar;
          _PathExp = loDocPrint._Ruta_Fichero;
          _FormatoExportacion = loDocPrint._Formato_exportacion;
        }
        else
        {
          loDialogResult = DialogResult.None;
        }
      }
      else if (_MessageBox("No se ha seleccionado ningún recibo." + Environment.NewLine +
                "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
      {
        // Answering No to the empty-selection question also keeps the form open, so Accept with
        // nothing ticked closes only on Yes.
        loDialogResult = DialogResult.None;
      }

      DialogResult = loDialogResult;
    }

    /// <summary>
    /// Opens the forecast for the receipt row under the current cell of the detail grid and does
    /// nothing when no cell is current.
    /// </summary>
    private void btPrevision_Click(object sender, EventArgs e)
    {
      if (ewgriddetalle.CurrentCell != null)
      {
        DataGridViewCell loCell = ewgriddetalle.CurrentCell;
        DataRowView loRow = (DataRowView)loCell.OwningRow.DataBoundItem;

        _GetPrevision(loRow.Row)._Show();
      }
    }

    /// <summary>
    /// Builds a PrevisionCobro from a receipt row's key fields and returns an empty one for a null
    /// row. Convert.ToInt32 throws on DBNull, so "periodo", "orden", "impagado" and "pendiente"
    /// must hold values.
    /// </summary>
    private PrevisionCobro _GetPrevision(DataRow loRow)
    {
      PrevisionCobro oPrevision = new PrevisionCobro();
      if (loRow != null)
      {
        oPrevision._Empresa = Convert.ToString(loRow["empresa"]);
        oPrevision._Ejercicio = Convert.ToInt32(loRow["periodo"]);
        oPrevision._Factura = Convert.ToString(loRow["factura"]);
        oPrevision._Orden = Convert.ToInt32(loRow["orden"]);
        oPrevision._Impagado = Convert.ToInt32(loRow["impagado"]);
        oPrevision._Pendiente = Convert.ToInt32(loRow["pendiente"]);
      }

      return oPrevision;
    }

    /// <summary>
    /// After ticking or unticking everything, replaying SelectionChanged repaints the current
    /// client row and refreshes its receipts.
    /// </summary>
    private void ewchkSel_CheckedChanged(object sender, EventArgs e)
    {
      MarcarDesmarcarDocumentos();
      ewgridclientes_SelectionChanged(sender, e);
    }

    /// <summary>
    /// Sets "sel" on every client and receipt row to the checkbox state, then recomputes the footer
    /// and returns focus to the first client row.
    /// </summary>
    private void MarcarDesmarcarDocumentos()
    {
      _dtAgrupado.AsEnumerable().ToList()
         .ForEach(lin => lin["sel"] = Convert.ToBoolean(ewchkSel.Checked));

      _dtDetalle.AsEnumerable().ToList()
         .ForEach(lin => lin["sel"] = Convert.ToBoolean(ewchkSel.Checked));

      Importe_Total(true);
    }

    #endregion

    #region Codigo generado por el diseñador

    /// <summary>
    /// Standard designer disposal of the components container, followed by the base form's
    /// disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a horizontal split with the client grid above and the receipt grid below, plus the
    /// footer totals, legend and buttons. The select-all checkbox starts checked and is wired to
    /// ewchkSel_CheckedChanged, and Shown is wired to frmEmisionRecibos_Shown. The legend swatch's
    /// back colour is the colour RowPrePaint gives printed receipts.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmisionRecibos));
      this.ewsplitrecibos = new brinoria.objetos.ewsplitcontainer();
      this.ewgridclientes = new brinoria.objetos.ewgrid();
      this.ewPanelTituloClientes = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewgriddetalle = new brinoria.objetos.ewgrid();
      this.ewPanelTituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
      this.ewlabelImporteDivisa = new brinoria.objetos.ewlabel();
      this.ewtxtImporte = new brinoria.objetos.ewtextbox();
      this.ewlblTotalImporte = new brinoria.objetos.ewlabel();
      this.btManteClientes = new brinoria.botones.btManteClientes();
      this.ewlabel1 = new brinoria.objetos.ewlabel();
      this.ewtxtrecibos = new brinoria.objetos.ewtextbox();
      this.ewchkSel = new brinoria.objetos.ewcheckbox();
      this.btPrevision = new brinoria.objetos.ewbutton();
      this.ewpanelRecibosImpresos = new System.Windows.Forms.Panel();
      this.lblleyenda = new brinoria.objetos.ewlabel();
      this.ewPanelImpresos = new brinoria.objetos.UserControls.ewPanelBorder();
      ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewsplitrecibos)).BeginInit();
      this.ewsplitrecibos.Panel1.SuspendLayout();
      this.ewsplitrecibos.Panel2.SuspendLayout();
      this.ewsplitrecibos.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewgridclientes)).BeginInit();
      this.ewPanelTituloClientes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewgriddetalle)).BeginInit();
      this.ewPanelTituloDetalle.SuspendLayout();
      this.ewFlowLayoutPanel1.SuspendLayout();
      this.ewpanelRecibosImpresos.SuspendLayout();
      this.SuspendLayout();
      // 
      // btDocCancelar1
      // 
      this.btDocCancelar1.Location = new System.Drawing.Point(891, 626);
      // 
      // btSalir1
      // 
      this.btSalir1.Location = new System.Drawing.Point(407, 451);
      this.btSalir1.Size = new System.Drawing.Size(99, 44);
      // 
      // btDocAceptar1
      // 
      this.btDocAceptar1.Location = new System.Drawing.Point(766, 626);
      // 
      // ewsplitrecibos
      // 
      this.ewsplitrecibos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ewsplitrecibos.Location = new System.Drawing.Point(4, 6);
      this.ewsplitrecibos.Name = "ewsplitrecibos";
      this.ewsplitrecibos.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // ewsplitrecibos.Panel1
      // 
      this.ewsplitrecibos.Panel1.Controls.Add(this.ewgridclientes);
      this.ewsplitrecibos.Panel1.Controls.Add(this.ewPanelTituloClientes);
      // 
      // ewsplitrecibos.Panel2
      // 
      this.ewsplitrecibos.Panel2.Controls.Add(this.ewgriddetalle);
      this.ewsplitrecibos.Panel2.Controls.Add(this.ewPanelTituloDetalle);
      this.ewsplitrecibos.Size = new System.Drawing.Size(1015, 540);
      this.ewsplitrecibos.SplitterDistance = 202;
      this.ewsplitrecibos.TabIndex = 4;
      // 
      // ewgridclientes
      // 
      this.ewgridclientes._BackgroundColor = System.Drawing.SystemColors.Window;
      this.ewgridclientes.AllowUserToAddRows = false;
      this.ewgridclientes.AllowUserToDeleteRows = false;
      this.ewgridclientes.AllowUserToResizeColumns = false;
      this.ewgridclientes.AllowUserToResizeRows = false;
      this.ewgridclientes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ewgridclientes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.ewgridclientes.BackgroundColor = System.Drawing.SystemColors.Window;
      this.ewgridclientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.ewgridclientes.DefaultCellStyle = dataGridViewCellStyle1;
      this.ewgridclientes.EnableHeadersVisualStyles = false;
      this.ewgridclientes.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewgridclientes.Location = new System.Drawing.Point(8, 36);
      this.ewgridclientes.MultiSelect = false;
      this.ewgridclientes.Name = "ewgridclientes";
      this.ewgridclientes.RowHeadersVisible = false;
      this.ewgridclientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.ewgridclientes.Size = new System.Drawing.Size(997, 154);
      this.ewgridclientes.TabIndex = 1;
      // 
      // ewPanelTituloClientes
      // 
      // 
      // _Panel
      // 
      this.ewPanelTituloClientes._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloClientes._Panel.Name = "_Panel";
      this.ewPanelTituloClientes._Panel.Size = new System.Drawing.Size(200, 100);
      this.ewPanelTituloClientes._Panel.TabIndex = 1;
      this.ewPanelTituloClientes._Titulo = "Clientes ";
      this.ewPanelTituloClientes.AllowDrop = true;
      this.ewPanelTituloClientes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ewPanelTituloClientes.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTituloClientes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTituloClientes.Location = new System.Drawing.Point(1, 3);
      this.ewPanelTituloClientes.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelTituloClientes.Name = "ewPanelTituloClientes";
      this.ewPanelTituloClientes.Size = new System.Drawing.Size(1014, 21);
      this.ewPanelTituloClientes.TabIndex = 10;
      // 
      // ewgriddetalle
      // 
      this.ewgriddetalle._BackgroundColor = System.Drawing.SystemColors.Window;
      this.ewgriddetalle.AllowUserToAddRows = false;
      this.ewgriddetalle.AllowUserToDeleteRows = false;
      this.ewgriddetalle.AllowUserToResizeColumns = false;
      this.ewgriddetalle.AllowUserToResizeRows = false;
      this.ewgriddetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ewgriddetalle.BackgroundColor = System.Drawing.SystemColors.Window;
      this.ewgriddetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.ewgriddetalle.DefaultCellStyle = dataGridViewCellStyle2;
      this.ewgriddetalle.EnableHeadersVisualStyles = false;
      this.ewgriddetalle.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewgriddetalle.Location = new System.Drawing.Point(8, 34);
      this.ewgriddetalle.Name = "ewgriddetalle";
      this.ewgriddetalle.RowHeadersVisible = false;
      this.ewgriddetalle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.ewgriddetalle.Size = new System.Drawing.Size(997, 283);
      this.ewgriddetalle.TabIndex = 2;
      // 
      // ewPanelTituloDetalle
      // 
      // 
      // _Panel
      // 
      this.ewPanelTituloDetalle._Panel.AllowDrop = true;
      this.ewPanelTituloDetalle._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewPanelTituloDetalle._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewPanelTituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloDetalle._Panel.Margin = new System.Windows.Forms.Padding(4);
      this.ewPanelTituloDetalle._Panel.Name = "_Panel";
      this.ewPanelTituloDetalle._Panel.Size = new System.Drawing.Size(1014, 21);
      this.ewPanelTituloDetalle._Panel.TabIndex = 1;
      this.ewPanelTituloDetalle._Titulo = "Recibos";
      this.ewPanelTituloDetalle.AllowDrop = true;
      this.ewPanelTituloDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ewPanelTituloDetalle.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTituloDetalle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTituloDetalle.Location = new System.Drawing.Point(1, 2);
      this.ewPanelTituloDetalle.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelTituloDetalle.Name = "ewPanelTituloDetalle";
      this.ewPanelTituloDetalle.Size = new System.Drawing.Size(1014, 21);
      this.ewPanelTituloDetalle.TabIndex = 7;
      // 
      // ewFlowLayoutPanel1
      // 
      this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ewFlowLayoutPanel1.AutoSize = true;
      this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelImporteDivisa);
      this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtImporte);
      this.ewFlowLayoutPanel1.Controls.Add(this.ewlblTotalImporte);
      this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(739, 582);
      this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
      this.ewFlowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(274, 34);
      this.ewFlowLayoutPanel1.TabIndex = 85;
      // 
      // ewlabelImporteDivisa
      // 
      this.ewlabelImporteDivisa.AutoSize = true;
      this.ewlabelImporteDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabelImporteDivisa.Location = new System.Drawing.Point(251, 8);
      this.ewlabelImporteDivisa.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.ewlabelImporteDivisa.Name = "ewlabelImporteDivisa";
      this.ewlabelImporteDivisa.Size = new System.Drawing.Size(23, 17);
      this.ewlabelImporteDivisa.TabIndex = 36;
      this.ewlabelImporteDivisa.Text = "(€)";
      this.ewlabelImporteDivisa.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.ewlabelImporteDivisa.Visible = false;
      // 
      // ewtxtImporte
      // 
      this.ewtxtImporte._CanChangeStyle = false;
      this.ewtxtImporte._NoMostrarTecladoTactil = false;
      this.ewtxtImporte._PasswordChar = '\0';
      this.ewtxtImporte._SoloNumeros = true;
      this.ewtxtImporte._Tactil_Teclat_Numeric = false;
      this.ewtxtImporte._Tooltip = "";
      this.ewtxtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ewtxtImporte.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewtxtImporte.Location = new System.Drawing.Point(139, 3);
      this.ewtxtImporte.Name = "ewtxtImporte";
      this.ewtxtImporte.ReadOnly = true;
      this.ewtxtImporte.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.ewtxtImporte.Size = new System.Drawing.Size(109, 22);
      this.ewtxtImporte.TabIndex = 57;
      this.ewtxtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ewlblTotalImporte
      // 
      this.ewlblTotalImporte.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.ewlblTotalImporte.AutoSize = true;
      this.ewlblTotalImporte.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlblTotalImporte.Location = new System.Drawing.Point(47, 6);
      this.ewlblTotalImporte.Name = "ewlblTotalImporte";
      this.ewlblTotalImporte.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.ewlblTotalImporte.Size = new System.Drawing.Size(86, 16);
      this.ewlblTotalImporte.TabIndex = 78;
      this.ewlblTotalImporte.Text = "Total importe:";
      // 
      // btManteClientes
      // 
      this.btManteClientes._Codigo = "";
      this.btManteClientes._Form = "Clientes";
      this.btManteClientes._NombreManteNet = "CLIENTES";
      this.btManteClientes._Tooltip = "";
      this.btManteClientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btManteClientes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btManteClientes.Font = new System.Drawing.Font("Arial", 9.5F);
      this.btManteClientes.Image = ((System.Drawing.Image)(resources.GetObject("btManteClientes.Image")));
      this.btManteClientes.Location = new System.Drawing.Point(11, 626);
      this.btManteClientes.Name = "btManteClientes";
      this.btManteClientes.Size = new System.Drawing.Size(133, 44);
      this.btManteClientes.TabIndex = 83;
      this.btManteClientes.Text = "Ver cliente";
      this.btManteClientes.UseVisualStyleBackColor = true;
      // 
      // ewlabel1
      // 
      this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ewlabel1.AutoSize = true;
      this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewlabel1.Location = new System.Drawing.Point(481, 588);
      this.ewlabel1.Name = "ewlabel1";
      this.ewlabel1.Size = new System.Drawing.Size(85, 16);
      this.ewlabel1.TabIndex = 81;
      this.ewlabel1.Text = "Total recibos:";
      // 
      // ewtxtrecibos
      // 
      this.ewtxtrecibos._CanChangeStyle = false;
      this.ewtxtrecibos._NoMostrarTecladoTactil = false;
      this.ewtxtrecibos._PasswordChar = '\0';
      this.ewtxtrecibos._SoloNumeros = true;
      this.ewtxtrecibos._Tactil_Teclat_Numeric = false;
      this.ewtxtrecibos._Tooltip = "";
      this.ewtxtrecibos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ewtxtrecibos.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewtxtrecibos.Location = new System.Drawing.Point(569, 585);
      this.ewtxtrecibos.Name = "ewtxtrecibos";
      this.ewtxtrecibos.ReadOnly = true;
      this.ewtxtrecibos.Size = new System.Drawing.Size(129, 22);
      this.ewtxtrecibos.TabIndex = 82;
      this.ewtxtrecibos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ewchkSel
      // 
      this.ewchkSel._GuardarEnSettings = false;
      this.ewchkSel._OpcionConfiguracion = "";
      this.ewchkSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.ewchkSel.AutoSize = true;
      this.ewchkSel.Checked = true;
      this.ewchkSel.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ewchkSel.Font = new System.Drawing.Font("Arial", 9.5F);
      this.ewchkSel.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ewchkSel.Location = new System.Drawing.Point(12, 587);
      this.ewchkSel.Name = "ewchkSel";
      this.ewchkSel.Size = new System.Drawing.Size(131, 20);
      this.ewchkSel.TabIndex = 80;
      this.ewchkSel.Text = "Seleccionar todos";
      this.ewchkSel.UseVisualStyleBackColor = true;
      this.ewchkSel.CheckedChanged += new System.EventHandler(this.ewchkSel_CheckedChanged);
      // 
      // btPrevision
      // 
      this.btPrevision._Tooltip = "";
      this.btPrevision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btPrevision.Font = new System.Drawing.Font("Arial", 9.5F);
      this.btPrevision.Location = new System.Drawing.Point(150, 626);
      this.btPrevision.Name = "btPrevision";
      this.btPrevision.Size = new System.Drawing.Size(133, 44);
      this.btPrevision.TabIndex = 86;
      this.btPrevision.Text = "&Ver previsión";
      this.btPrevision.UseVisualStyleBackColor = true;
      this.btPrevision.Click += new System.EventHandler(this.btPrevision_Click);
      // 
      // ewpanelRecibosImpresos
      // 
      this.ewpanelRecibosImpresos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.ewpanelRecibosImpresos.Controls.Add(this.lblleyenda);
      this.ewpanelRecibosImpresos.Controls.Add(this.ewPanelImpresos);
      this.ewpanelRecibosImpresos.Location = new System.Drawing.Point(9, 551);
      this.ewpanelRecibosImpresos.Name = "ewpanelRecibosImpresos";
      this.ewpanelRecibosImpresos.Size = new System.Drawing.Size(186, 22);
      this.ewpanelRecibosImpresos.TabIndex = 87;
      // 
      // lblleyenda
      // 
      this.lblleyenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblleyenda.AutoSize = true;
      this.lblleyenda.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblleyenda.Location = new System.Drawing.Point(22, 3);
      this.lblleyenda.Name = "lblleyenda";
      this.lblleyenda.Size = new System.Drawing.Size(112, 16);
      this.lblleyenda.TabIndex = 44;
      this.lblleyenda.Text = "Recibos impresos";
      // 
      // ewPanelImpresos
      // 
      this.ewPanelImpresos._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
      // 
      // _Panel
      // 
      this.ewPanelImpresos._Panel.AllowDrop = true;
      this.ewPanelImpresos._Panel.BackColor = System.Drawing.Color.Moccasin;
      this.ewPanelImpresos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewPanelImpresos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelImpresos._Panel.Location = new System.Drawing.Point(1, 1);
      this.ewPanelImpresos._Panel.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelImpresos._Panel.Name = "_Panel";
      this.ewPanelImpresos._Panel.Size = new System.Drawing.Size(15, 15);
      this.ewPanelImpresos._Panel.TabIndex = 0;
      this.ewPanelImpresos.AllowDrop = true;
      this.ewPanelImpresos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewPanelImpresos.Location = new System.Drawing.Point(3, 3);
      this.ewPanelImpresos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.ewPanelImpresos.Name = "ewPanelImpresos";
      this.ewPanelImpresos.Size = new System.Drawing.Size(17, 17);
      this.ewPanelImpresos.TabIndex = 43;
      // 
      // frmEmisionRecibos
      // 
      this._MostrarAccesoFavoritos = false;
      this._MostrarCrearAccesoDirecto = false;
      this._MostrarGestionAccesos = false;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1025, 681);
      this.Controls.Add(this.ewpanelRecibosImpresos);
      this.Controls.Add(this.btPrevision);
      this.Controls.Add(this.ewFlowLayoutPanel1);
      this.Controls.Add(this.btManteClientes);
      this.Controls.Add(this.ewlabel1);
      this.Controls.Add(this.ewtxtrecibos);
      this.Controls.Add(this.ewchkSel);
      this.Controls.Add(this.ewsplitrecibos);
      this.MaximizeBox = true;
      this.MinimumSize = new System.Drawing.Size(783, 508);
      this.Name = "frmEmisionRecibos";
      this.Text = "Emisión de recibos";
      this.Shown += new System.EventHandler(this.frmEmisionRecibos_Shown);
      this.Controls.SetChildIndex(this.ewsplitrecibos, 0);
      this.Controls.SetChildIndex(this.ewchkSel, 0);
      this.Controls.SetChildIndex(this.ewtxtrecibos, 0);
      this.Controls.SetChildIndex(this.ewlabel1, 0);
      this.Controls.SetChildIndex(this.btManteClientes, 0);
      this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
      this.Controls.SetChildIndex(this.btPrevision, 0);
      this.Controls.SetChildIndex(this.ewpanelRecibosImpresos, 0);
      this.Controls.SetChildIndex(this.btSalir1, 0);
      this.Controls.SetChildIndex(this.btDocCancelar1, 0);
      this.Controls.SetChildIndex(this.btDocAceptar1, 0);
      ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
      this.ewsplitrecibos.Panel1.ResumeLayout(false);
      this.ewsplitrecibos.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ewsplitrecibos)).EndInit();
      this.ewsplitrecibos.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ewgridclientes)).EndInit();
      this.ewPanelTituloClientes.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ewgriddetalle)).EndInit();
      this.ewPanelTituloDetalle.ResumeLayout(false);
      this.ewFlowLayoutPanel1.ResumeLayout(false);
      this.ewFlowLayoutPanel1.PerformLayout();
      this.ewpanelRecibosImpresos.ResumeLayout(false);
      this.ewpanelRecibosImpresos.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
