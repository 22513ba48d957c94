/*
 * Shows customers with pending documents in an upper grid and those customers' documents in a
 * lower grid, so the user can tick what to invoice (or, in the second mode, which invoices to
 * repeat) while a running total and count stay in sync. The constructor copies two tables from an
 * origin process and decides the mode with a type test on that object. Moving the customer
 * selection filters the detail view to that customer. In delivery-note mode it also asks the
 * origin process to group the documents and re-derives exchange rates and amounts. The two tables,
 * the last-selected customer/CIF pair and the mode flag are the shared state every handler reads.
 * Grid handlers are attached in OnShown, after the Shown handler has picked the first row, so that
 * initial selection does not run them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.docsven.Forms
{
    /// <summary>
    /// Dialog with two modes chosen by whether the origin object is a
    /// listados.Procesos.Facturacion: delivery notes pending invoicing (_lAlbaran true) or invoices
    /// (false), which changes buttons, row colouring and whether exchange data is recalculated.
    /// </summary>
    public class frmFactAlbaranesPendientes : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Mask built from the wc_total dictionary entry; its _Mascara_Net string is the .NET
        /// format applied to home-currency amounts in both grids and to the total text box.
        /// </summary>
        private ewbase.ewMascara _oMascaraImport = new ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total);
        /// <summary>
        /// Declared dynamic, so _InformacionAgrupacion, _ActualizarDatosAlbaranes,
        /// _FacturaPorAlbaran and _Agrupar_Albaranes are bound at run time; a member the object
        /// lacks only fails when that code path runs. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private dynamic loProcesoOrigen;
        public Dictionary<string, List<string>> _dicClientes
        {
            get
            {
                return _dic_Clientes;
            }
            set
            {
                _dic_Clientes = value;
            }
        }
        /// <summary>
        /// Returns whatever table _dtAgrupado points to now; btRefrescar_Click replaces that table,
        /// so read this after the dialog closes rather than keeping an earlier reference.
        /// </summary>
        public DataTable _Clientes
        {
            get
            {
                return _dtAgrupado;
            }
        }
        /// <summary>
        /// Holds every document row with its current sel flag and recalculated cambio/importe
        /// values; the DefaultView filter left on the last customer only limits the view, not the
        /// rows the table holds.
        /// </summary>
        public DataTable _Documentos
        {
            get
            {
                return _dtDetalle;
            }
        }
        /// <summary>
        /// One row per customer/CIF pair with sel and importe columns; importe is rewritten by
        /// ActualizarImporteAgrupado as the sum of that customer's document amounts.
        /// </summary>
        private DataTable _dtAgrupado = new DataTable();
        /// <summary>
        /// One row per document; columns prefixed c_ (c_cambio, c_importe, c_importediv) keep the
        /// stored values that cambio, importe and importediv are reset to before each
        /// recalculation.
        /// </summary>
        private DataTable _dtDetalle = new DataTable();
        /// <summary>
        /// Set by the main constructor's type test; with the parameterless constructor it keeps
        /// true.
        /// </summary>
        private bool _lAlbaran = true;
        /// <summary>
        /// Together with the CIF below, this records which customer the detail grid was last
        /// prepared for, so grouping and refiltering only run when the selection moves to a
        /// different customer or a different CIF of the same customer.
        /// </summary>
        private string _cUltimoClienteSeleccionado = string.Empty;
        private string _cUltimoCifSeleccionado = string.Empty;
        /// <summary>
        /// Index of the customer row currently painted with the selection colours; -1 means no row
        /// is painted, and the refresh and group-checkbox handlers reset it to -1.
        /// </summary>
        private int _nFilaSelClientes = -1;
        /// <summary>
        /// While false, ewgridclientes_SelectionChanged skips its recolouring; btRefrescar_Click
        /// clears it during the reload and sets it back afterwards.
        /// </summary>
        private bool _lSeleccion = true;
        private Dictionary<string, List<string>> _dic_Clientes = new Dictionary<string, List<string>>();
        /// <summary>
        /// Group details keyed by the grupo number of the detail rows; only filled in delivery-note
        /// mode, so in invoice mode a click on the grupo column finds no key and does nothing.
        /// </summary>
        private Dictionary<int, listados.Procesos.Facturacion.AgrupacionFacturas> _dicInformacionGrupo = new Dictionary<int, listados.Procesos.Facturacion.AgrupacionFacturas>();
        private Image oImagen = brinoria.images.Properties.Resources.info_16;

        /// <summary>
        /// Leaves both tables empty and does not bind the grids or hook the splitter Paint handler;
        /// only Configurar_Botones runs.
        /// </summary>
        public frmFactAlbaranesPendientes()
        {
            this.InitializeComponent();

            _Pantalla = "FACTUVE2";

            // Configurar Botones y Grids
            Configurar_Botones();
        }

        /// <summary>
        /// Copies both tables so ticking and rate recalculation change only this form's copies;
        /// callers read the results back through _Clientes and _Documentos.
        /// </summary>
        public frmFactAlbaranesPendientes(DataTable tdtAgrupado, DataTable tdtDetallado, object toProcesoOrigen)
        {
            this.InitializeComponent();

            _Pantalla = "FACTUVE2";

            // Guardar la información del proceso de facturación
            _dtAgrupado = tdtAgrupado.Copy();
            _dtDetalle = tdtDetallado.Copy();

            loProcesoOrigen = toProcesoOrigen;
            // The mode depends only on the runtime type of the origin object; any other type gives
            // invoice mode.
            _lAlbaran = toProcesoOrigen is brinoria.listados.Procesos.Facturacion;

            // Carga la información de los grupos de facturación
            if (_lAlbaran) _dicInformacionGrupo = loProcesoOrigen._InformacionAgrupacion;

            // Configurar Botones y Grids
            Configurar_Grid();
            // Grids are bound here, before Shown, so the Shown handler can select the first
            // customer row and the detail columns already exist.
            Configurar_Botones();

            // Agregar evento Paint al splitContainer1
            ewsplitfactura.Paint += ewsplitfactura_Paint;
        }

        /// <summary>
        /// Draws a 30-pixel dim-grey vertical line at the middle of the split container; lnxIni is
        /// used as the starting y. For a 1017 x 582 container the line runs at x = 508 from y = 5
        /// to y = 572.
        /// </summary>
        private void ewsplitfactura_Paint(object sender, PaintEventArgs e)
        {
            var oSplitContainer = sender as SplitContainer;
            if (oSplitContainer != null)
            {
                var lbPen = new Pen(Color.DimGray, 30); // Color gris y grosor de 30
                int lnxIni = 5;
                int lnyIni = oSplitContainer.Height - 10;
                int lnMiddle = oSplitContainer.Width / 2;

                // Dibujar línea en el centro horizontal
                e.Graphics.DrawLine(lbPen, lnMiddle, lnxIni, lnMiddle, lnyIni);
            }
        }

        /// <summary>
        /// base.OnShown raises Shown first, so frmFactAlbaranesPendientes_Shown selects the first
        /// row and sets the totals before the grid handlers below exist; that initial selection
        /// therefore does not reach ewgridclientes_SelectionChanged.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            ewgridclientes.SelectionChanged += ewgridclientes_SelectionChanged;
            ewgridclientes.CellContentClick += ewgridclientes_CellContentClick;
            ewgridclientes.CellDoubleClick += ewgridclientes_CellDoubleClick;
            ewgridclientes.CurrentCellDirtyStateChanged += ewgridclientes_CurrentCellDirtyStateChanged;

            ewgriddetalle.RowPrePaint += ewgriddetalle_RowPrePaint;
            ewgriddetalle.CellFormatting += ewgriddetalle_CellFormatting;
            ewgriddetalle.CellContentClick += ewgriddetalle_CellContentClick;
            ewgriddetalle.CellContentDoubleClick += ewgriddetalle_CellContentDoubleClick;
            ewgriddetalle.CurrentCellDirtyStateChanged += ewgriddetalle_CurrentCellDirtyStateChanged;
            ewgriddetalle.RowEnter += ewgriddetalle_RowEnter;
            ewgriddetalle.CellClick += ewgriddetalle_CellClick;

            // Eventos. Aceptar
            btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
        }

        /// <summary>
        /// Runs once when the form is first displayed. It sizes the grids and locks the totals
        /// boxes. It places Refrescar where the invoice button was designed (292, 671), and in
        /// invoice mode it moves the invoice button into the delivery-note button's slot and hides
        /// the grouping checkbox. It then prepares the first customer and the totals.
        /// </summary>
        private void frmFactAlbaranesPendientes_Shown(object sender, EventArgs e)
        {
            ewgridclientes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            ewgridclientes.RowHeadersWidth = 24;
            ewgridclientes.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            ewgriddetalle.RowHeadersWidth = 24;
            ewgriddetalle.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            ewtxtImporte.ReadOnly = true;
            ewtxtalbaranes.ReadOnly = true;
            btRefrescar.Location = btNavegarFactura.Location;
            if (!_lAlbaran)
            {
                btNavegarAlbaran.Visible = false;
                btNavegarFactura.Left = btNavegarAlbaran.Left;
                btNavegarFactura.Visible = true;
                ewchkPresentarGrupos.Visible = false;
            }

            btManteClientes.Image = null;
            // No exchange update here; Importe_Total(true) below calls ActualizarDatosDivisa with
            // an empty customer in delivery-note mode, which resets and recalculates the rates of
            // every document at once.
            SeleccionarCliente();
            Importe_Total(true);
        }

        /// <summary>
        /// Either grid can be rebound on its own; ActualizarDatosDetalle rebinds only the detail
        /// grid except after a refresh.
        /// </summary>
        private void Configurar_Grid(bool tlAgrupado = true, bool tlDetalle = true)
        {
            if (tlAgrupado) Configurar_Grid_Agrupado();
            if (tlDetalle) Configurar_Grid_Detalle();
        }

        /// <summary>
        /// Sets the customer-maintenance button to open accounts instead of customers under the
        /// AsesorContable flavour. It hooks the three navigation buttons' _Click_Before so each one
        /// turns off the DB cache before opening its form.
        /// </summary>
        private void Configurar_Botones()
        {
            #region Boton: btManteClientes
            btManteClientes._PropiedadesDeEstilos._AplicarEstilos = true;
            btManteClientes.FlatStyle = FlatStyle.Standard;
            btManteClientes.FlatAppearance.BorderSize = 1;
            btManteClientes.UseVisualStyleBackColor = true;

            if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
            {
                btManteClientes._Form = "Cuentas";
                btManteClientes._NombreManteNet = "CUENTAS";
                btManteClientes.Text = "Ver cuenta";
            }
            else
            {
                btManteClientes._Form = "Clientes";
                btManteClientes._NombreManteNet = "CLIENTES";
                btManteClientes.Text = "Ver cliente";
            }
            #endregion Boton: btManteClientes

            // The info icon starts hidden; ConfiguracionDivisa shows it, with its tooltip, once
            // any foreign-currency document is present.
            _oImagen.Image = oImagen;
            _oImagen.Visible = false;

            #region ewlabelImporteDivisa
            ewlabelImporteDivisa.Text = "(" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
            #endregion ewlabelImporteDivisa

            #region btNavegarAlbaran
            btNavegarAlbaran._Click_Before += BtNavegarAlbaran__Click_Before;
            #endregion btNavegarAlbaran

            #region btNavegarFactura
            btNavegarFactura._Click_Before += BtNavegarFactura__Click_Before;
            #endregion btNavegarFactura

            #region  btManteClientes
            btManteClientes._Click_Before += BtManteClientes__Click_Before;
            #endregion btManteClientes
        }

        /// <summary>
        /// Binds the customer table and shows only sel, cliente, nomcli and importe, at display
        /// positions 0 to 3. Columns such as cifcontado stay hidden but still exist, and the click
        /// handlers read them.
        /// </summary>
        private void Configurar_Grid_Agrupado()
        {
            ewgridclientes.DataSource = _dtAgrupado;

            // Ocultar todas las columnas inicialmente
            foreach (DataGridViewColumn column in ewgridclientes.Columns)
            {
                // Title-cases the generated header, e.g. "nomcli" becomes "Nomcli"; the visible
                // columns get explicit headers below.
                column.HeaderText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(column.HeaderText).Trim();
                column.Visible = false;
            }

            int lnDisplayIndex = 0;

            // Configurar columnas específicas
            if (ewgridclientes.Columns.Contains("sel"))
            {
                ewgridclientes.Columns["sel"].Width = 50;
                ewgridclientes.Columns["sel"].HeaderText = "Sel.";
                ewgridclientes.Columns["sel"].ReadOnly = false;
                ewgridclientes.Columns["sel"].DisplayIndex = lnDisplayIndex;
                ewgridclientes.Columns["sel"].Visible = true;
            }

            if (ewgridclientes.Columns.Contains("cliente"))
            {
                ewgridclientes.Columns["cliente"].Width = 180;
                ewgridclientes.Columns["cliente"].HeaderText = "Cliente";
                ewgridclientes.Columns["cliente"].ReadOnly = true;
                ewgridclientes.Columns["cliente"].DisplayIndex = lnDisplayIndex + 1;
                ewgridclientes.Columns["cliente"].Visible = true;
            }

            if (ewgridclientes.Columns.Contains("nomcli"))
            {
                ewgridclientes.Columns["nomcli"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridclientes.Columns["nomcli"].HeaderText = "Nombre cliente";
                ewgridclientes.Columns["nomcli"].ReadOnly = true;
                ewgridclientes.Columns["nomcli"].DisplayIndex = lnDisplayIndex + 2;
                ewgridclientes.Columns["nomcli"].Visible = true;
            }

            if (ewgridclientes.Columns.Contains("importe"))
            {
                // Setting ValueType to decimal lets the numeric mask format the cell.
                ewgridclientes.Columns["importe"].ValueType = typeof(decimal);
                ewgridclientes.Columns["importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridclientes.Columns["importe"].DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                ewgridclientes.Columns["importe"].Width = 100;
                ewgridclientes.Columns["importe"].ReadOnly = true;
                ewgridclientes.Columns["importe"].DisplayIndex = lnDisplayIndex + 3;
                ewgridclientes.Columns["importe"].Visible = true;
            }
        }

        /// <summary>
        /// Binds the detail table, hides every generated column and reveals the known ones in a
        /// fixed order. The shared counter skips absent columns without leaving gaps: with all
        /// present, sel is 0 and grupo is 11; if mandato is missing, divisaabrev takes 6. The
        /// generated grupo column is swapped for an image column bound to the same field.
        /// </summary>
        private void Configurar_Grid_Detalle()
        {
            ewgriddetalle.DataSource = _dtDetalle;

            // Ocultar todas las columnas inicialmente
            foreach (DataGridViewColumn column in ewgriddetalle.Columns)
            {
                column.HeaderText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(column.HeaderText).Trim();
                column.Visible = false;
            }

            // Eliminar columnas específicas
            if (ewgriddetalle.Columns.Contains("grupo"))
                ewgriddetalle.Columns.Remove("grupo");

            int lnDisplayIndex = 0;

            // Configurar columnas específicas
            if (ewgriddetalle.Columns.Contains("sel"))
            {
                ewgriddetalle.Columns["sel"].Width = 50;
                ewgriddetalle.Columns["sel"].HeaderText = "Sel.";
                ewgriddetalle.Columns["sel"].ReadOnly = false;
                ewgriddetalle.Columns["sel"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["sel"].Visible = true;
            }

            if (ewgriddetalle.Columns.Contains("letra"))
            {
                ewgriddetalle.Columns["letra"].HeaderText = "Serie";
                ewgriddetalle.Columns["letra"].ReadOnly = true;
                ewgriddetalle.Columns["letra"].Width = 50;
                ewgriddetalle.Columns["letra"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["letra"].Visible = true;
            }

            if (ewgriddetalle.Columns.Contains("numero"))
            {
                ewgriddetalle.Columns["numero"].HeaderText = "Documento";
                ewgriddetalle.Columns["numero"].ReadOnly = true;
                ewgriddetalle.Columns["numero"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["numero"].Width = 100;
                ewgriddetalle.Columns["numero"].Visible = true;
            }

            if (ewgriddetalle.Columns.Contains("fecha"))
            {
                ewgriddetalle.Columns["fecha"].HeaderText = "Fecha";
                ewgriddetalle.Columns["fecha"].ReadOnly = true;
                ewgriddetalle.Columns["fecha"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["fecha"].Width = 90;
                ewgriddetalle.Columns["fecha"].Visible = true;
            }

            if (ewgriddetalle.Columns.Contains("fpag"))
            {
                ewgriddetalle.Columns["fpag"].HeaderText = "F. Pago";
                ewgriddetalle.Columns["fpag"].ReadOnly = true;
                ewgriddetalle.Columns["fpag"].Width = 80;
                ewgriddetalle.Columns["fpag"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["fpag"].Visible = true;
            }

            if (ewgriddetalle.Columns.Contains("nombre_fpag"))
            {
                ewgriddetalle.Columns["nombre_fpag"].HeaderText = "Nombre";
                ewgriddetalle.Columns["nombre_fpag"].ReadOnly = true;
                ewgriddetalle.Columns["nombre_fpag"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgriddetalle.Columns["nombre_fpag"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["nombre_fpag"].Visible = true;
            }

            if (ewgriddetalle.Columns.Contains("mandato"))
            {
                ewgriddetalle.Columns["mandato"].HeaderText = "Mandato";
                ewgriddetalle.Columns["mandato"].ReadOnly = true;
                ewgriddetalle.Columns["mandato"].Width = 220;
                ewgriddetalle.Columns["mandato"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["mandato"].Visible = true;
            }

            if (ewgriddetalle.Columns.Contains("divisaabrev"))
            {
                ewgriddetalle.Columns["divisaabrev"].HeaderText = "Divisa";
                ewgriddetalle.Columns["divisaabrev"].ReadOnly = true;
                ewgriddetalle.Columns["divisaabrev"].Width = 45;
                ewgriddetalle.Columns["divisaabrev"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["divisaabrev"].Visible = true;
            }

            if (ewgriddetalle.Columns.Contains("cambio"))
            {
                ewgriddetalle.Columns["cambio"].ValueType = typeof(decimal);
                ewgriddetalle.Columns["cambio"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Exchange rates show six decimals, e.g. 1.0834 is displayed as 1.083400 under a
                // culture with a point as decimal separator.
                ewgriddetalle.Columns["cambio"].DefaultCellStyle.Format = "#,#0.000000";
                ewgriddetalle.Columns["cambio"].Width = 60;
                ewgriddetalle.Columns["cambio"].ReadOnly = true;
                ewgriddetalle.Columns["cambio"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["cambio"].Visible = true;
            }

            if (ewgriddetalle.Columns.Contains("importe"))
            {
                ewgriddetalle.Columns["importe"].ValueType = typeof(decimal);
                ewgriddetalle.Columns["importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgriddetalle.Columns["importe"].DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                ewgriddetalle.Columns["importe"].ReadOnly = true;
                ewgriddetalle.Columns["importe"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgriddetalle.Columns["importe"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["importe"].Visible = true;
            }

            // No format is set here because ewgriddetalle_CellFormatting chooses a per-currency
            // mask for each row.
            if (ewgriddetalle.Columns.Contains("importediv"))
            {
                ewgriddetalle.Columns["importediv"].HeaderText = "Importe (Divisa)";
                ewgriddetalle.Columns["importediv"].ValueType = typeof(decimal);
                ewgriddetalle.Columns["importediv"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgriddetalle.Columns["importediv"].ReadOnly = true;
                ewgriddetalle.Columns["importediv"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgriddetalle.Columns["importediv"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["importediv"].Visible = true;
            }

            // Añadir columna con botón para ver lineas del albaran
            using (var resultado = new objetos.UserControls.Mantegrid.ewDataGridViewTextAndImageColumn())
            {
                resultado.Name = "grupo";
                resultado.Image = brinoria.images.Properties.Resources.info_16;
                ewgriddetalle.Columns.Add(resultado);

                ewgriddetalle.Columns["grupo"].HeaderText = "Grupo";
                ewgriddetalle.Columns["grupo"].ReadOnly = true;
                ewgriddetalle.Columns["grupo"].Width = 60;
                ewgriddetalle.Columns["grupo"].DisplayIndex = lnDisplayIndex; lnDisplayIndex++;
                ewgriddetalle.Columns["grupo"].Visible = false;

                // Binding to the table's grupo field lets ewgriddetalle_CellClick read the group
                // number and look it up in _dicInformacionGrupo.
                ewgriddetalle.Columns["grupo"].DataPropertyName = "grupo";
                ewgriddetalle.Columns["grupo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// Colours a detail row before it is drawn; each branch returns, so the first matching rule
        /// wins. Home-currency rows take the pink back colour of the legend panel when
        /// FechaFinMandato has passed or EstProMandato is true, otherwise moccasin when Mandato is
        /// blank. In invoice mode, red text marks a blank asi. Foreign-currency rows turn only the
        /// cambio cell red when cambio differs from c_cambio. Example: a home-currency row whose
        /// mandate end has passed is pink even if asi is blank.
        /// </summary>
        private void ewgriddetalle_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            var row = ewgriddetalle.Rows[e.RowIndex];

            if (Convert.ToString(row.Cells["divisa"].Value) == EW_GLOBAL._Moneda._Codigo)
            {
                if ((!DBNull.Value.Equals(row.Cells["FechaFinMandato"].Value) && Convert.ToDateTime(row.Cells["FechaFinMandato"].Value) < DateTime.Now) ||
                Convert.ToBoolean(row.Cells["EstProMandato"].Value))
                {
                    // Taking the colour from the legend panel keeps the row colour equal to the
                    // swatch shown under the grid.
                    ewgriddetalle.Rows[e.RowIndex].DefaultCellStyle.BackColor = ewPanelNoVigente._Panel.BackColor;
                    return;
                }
                else if (string.IsNullOrWhiteSpace(Convert.ToString((row.Cells["Mandato"].Value))))
                {
                    ewgriddetalle.Rows[e.RowIndex].DefaultCellStyle.BackColor = ewPanelSinMandato._Panel.BackColor;
                    return;
                }
                else if (!_lAlbaran && string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["asi"].Value)))
                {
                    ewgriddetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
                    return;
                }
            }
            else
            {
                if (Convert.ToDecimal(row.Cells["cambio"].Value) != Convert.ToDecimal(row.Cells["c_cambio"].Value))
                {
                    ewgriddetalle.Rows[e.RowIndex].Cells["cambio"].Style.ForeColor = Color.Red;
                    return;
                }
                else if (!_lAlbaran && string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["asi"].Value)))
                {
                    ewgriddetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
                    return;
                }
                else ewgriddetalle.Rows[e.RowIndex].Cells["cambio"].Style.ForeColor = ewgriddetalle.DefaultCellStyle.ForeColor;
            }
        }

        /// <summary>
        /// Chooses the display mask for importediv cells. Foreign-currency rows use the mask stored
        /// in their mascara column. The first time a row of a currency is formatted with that
        /// column blank, a mask is built from mtotal and written into every row of _dtDetalle with
        /// the same divisa, so later rows reuse it. Home-currency rows use _oMascaraImport.
        /// </summary>
        private void ewgriddetalle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (ewgriddetalle.Columns[e.ColumnIndex].Name.ToLower() == "importediv")
            {
                DataGridViewRow loRow = ewgriddetalle.Rows[e.RowIndex];

                if (loRow.Cells["divisa"].Value.ToString() != EW_GLOBAL._Moneda._Codigo)
                {
                    if (string.IsNullOrWhiteSpace(loRow.Cells["mascara"].Value.ToString()))
                    {
                        // Asignar la máscara de la divisa a todos sus documentos
                        ewbase.ewMascara loMascara = new ewbase.ewMascara(loRow.Cells["mtotal"].Value.ToString().Trim());

                        _dtDetalle.AsEnumerable().Where(y => y.Field<string>("divisa") == loRow.Cells["divisa"].Value.ToString()).ToList()
                            .ForEach(lin => { lin["mascara"] = loMascara._Mascara_Net; });
                    }
                    e.CellStyle.Format = loRow.Cells["mascara"].Value.ToString().Trim();
                }
                else e.CellStyle.Format = _oMascaraImport._Mascara_Net;
            }
        }

        /// <summary>
        /// Ticking a customer copies the checkbox value to every document of the same cliente and
        /// trimmed cifcontado, then recomputes the totals for that customer only. Example: ticking
        /// a customer with four documents sets sel true on all four, and the count box grows by
        /// however many were unticked.
        /// </summary>
        private void ewgridclientes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (ewgridclientes.Columns[e.ColumnIndex].Name.ToLower() == "sel")
            {
                DataGridViewRow ldrCliente = ewgridclientes.Rows[e.RowIndex];
                DataGridViewCheckBoxCell lchkSel = ldrCliente.Cells["sel"] as DataGridViewCheckBoxCell;

                string lcCliente = ldrCliente.Cells["cliente"].Value.ToString();
                string lcCifContado = ldrCliente.Cells["cifcontado"].Value.ToString().Trim();

                // Seleccionar filas
                _dtDetalle.AsEnumerable().Where(y => y.Field<string>("cliente") == lcCliente && y.Field<string>("cifcontado").Trim() == lcCifContado).ToList()
                    .ForEach(lin => { lin["sel"] = Convert.ToBoolean(lchkSel.Value); });

                Importe_Total(false, lcCliente, lcCifContado);

                if (ewgridclientes.CurrentCell != null && ewgridclientes.CurrentCell.IsInEditMode)
                    ewgridclientes.EndEdit();
            }
        }

        /// <summary>
        /// A double-click on any cell is passed to the content-click handler, which acts only when
        /// the cell is in the sel column.
        /// </summary>
        private void ewgridclientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            ewgridclientes_CellContentClick(sender, e);
        }

        /// <summary>
        /// Commits a checkbox edit as soon as the cell turns dirty, so the bound sel value changes
        /// without waiting for the user to leave the cell.
        /// </summary>
        private void ewgridclientes_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (ewgridclientes.IsCurrentCellDirty)
                ewgridclientes.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Keeps the customer tick consistent with its documents. Ticking any document ticks its
        /// customer. Unticking one clears the customer only when no selected documents of that
        /// cliente and CIF remain in _dtDetalle. Example: with two of three documents ticked,
        /// unticking one leaves the customer ticked; unticking the last one clears it.
        /// </summary>
        private void ewgriddetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (ewgriddetalle.Columns[e.ColumnIndex].Name.ToLower() == "sel")
            {
                DataGridViewRow loRow = ewgriddetalle.Rows[e.RowIndex];
                DataGridViewCheckBoxCell lchkSel = loRow.Cells["sel"] as DataGridViewCheckBoxCell;

                string lcCliente = loRow.Cells["cliente"].Value.ToString();
                string lcCifContado = loRow.Cells["cifcontado"].Value.ToString().Trim();

                if (Convert.ToBoolean(lchkSel.Value))
                    // Marcar cliente
                    _dtAgrupado.AsEnumerable().Where(y => y.Field<string>("cliente") == lcCliente && y.Field<string>("cifcontado").Trim() == lcCifContado).ToList()
                        .ForEach(cli => { cli["sel"] = true; });
                else if (_dtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel") == true && y.Field<string>("cliente") == lcCliente && y.Field<string>("cifcontado").Trim() == lcCifContado).Count() == 0)
                    // Quitar selección cliente como todos sus documentos están deseleccionados
                    _dtAgrupado.AsEnumerable().Where(y => y.Field<string>("cliente") == lcCliente && y.Field<string>("cifcontado").Trim() == lcCifContado).ToList()
                        .ForEach(cli => { cli["sel"] = false; });

                Importe_Total(false, lcCliente, lcCifContado);

                if (ewgriddetalle.CurrentCell != null && ewgriddetalle.CurrentCell.IsInEditMode)
                    ewgriddetalle.EndEdit();
            }
        }

        private void ewgriddetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            ewgriddetalle_CellContentClick(sender, e);
        }

        /// <summary>
        /// A click on the grupo column opens a read-only, non-resizable selection form that lists
        /// the group's _Informacion() table. The title combines the group number with the row's
        /// letra and numero. Rows whose group number has no entry in _dicInformacionGrupo do
        /// nothing, which covers every row in invoice mode.
        /// </summary>
        private void ewgriddetalle_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (ewgriddetalle.Columns[e.ColumnIndex].Name.ToLower() == "grupo")
            {
                var ldrRow = ewgriddetalle.Rows[e.RowIndex];

                if (_dicInformacionGrupo.ContainsKey(Convert.ToInt32(ldrRow.Cells["grupo"].Value)))
                {
                    listados.Procesos.Facturacion.AgrupacionFacturas loInformacionAgrupacion = _dicInformacionGrupo[Convert.ToInt32(ldrRow.Cells["grupo"].Value)];

                    var oForm = new formul.Forms.Seleccionar();
                    oForm._Titulo = "Detalle grupo " + ldrRow.Cells["grupo"].Value.ToString().Trim() + " (Albarán " + ldrRow.Cells["letra"].Value.ToString().Trim() + " - " + ldrRow.Cells["numero"].Value.ToString().Trim() + ")";
                    oForm._Boto_Aceptar = false;
                    oForm._Width = 445;
                    oForm._Height = 445;
                    oForm._Texto_Cancelar = "Cerrar";
                    oForm._ReadOnly = true;
                    oForm._Solo_lectura = true;
                    oForm._Redimensionable = false;
                    oForm._MultipleSeleccion = true;

                    oForm._DataTable = loInformacionAgrupacion._Informacion();
                    oForm._ShowDialog();
                }
            }
        }

        private void ewgriddetalle_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (ewgriddetalle.IsCurrentCellDirty)
                ewgriddetalle.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Recalculates exchange data for one customer, or for every row when tcCliente is blank.
        /// First cambio, importe and importediv are restored from their c_ copies, so repeated
        /// calls start from stored values instead of compounding. Then each group takes its latest
        /// document's rate, amounts are reconverted where the rate changed, and the customer totals
        /// are summed again. This order matters: summing before reconversion would show stale
        /// amounts.
        /// </summary>
        private void ActualizarDatosDivisa(string tcCliente, string tcCifContado)
        {
            tcCifContado = tcCifContado.Trim();

            if (!string.IsNullOrWhiteSpace(tcCliente))
            {
                _dtDetalle.AsEnumerable().Where(y => y.Field<string>("cliente") == tcCliente &&
                     y.Field<string>("cifcontado").Trim() == tcCifContado && y.Field<decimal>("cambio") != y.Field<decimal>("c_cambio"))
                    .ToList().ForEach(lin => { lin["cambio"] = lin["c_cambio"]; });

                _dtDetalle.AsEnumerable().Where(y => y.Field<string>("cliente") == tcCliente &&
                     y.Field<string>("cifcontado").Trim() == tcCifContado && y.Field<decimal>("importe") != y.Field<decimal>("c_importe"))
                    .ToList().ForEach(lin => { lin["importe"] = lin["c_importe"]; });

                _dtDetalle.AsEnumerable().Where(y => y.Field<string>("cliente") == tcCliente &&
                  y.Field<string>("cifcontado").Trim() == tcCifContado && y.Field<decimal>("importediv") != y.Field<decimal>("c_importediv"))
                 .ToList().ForEach(lin => { lin["importediv"] = lin["c_importediv"]; });
            }
            else
            {
                _dtDetalle.AsEnumerable().Where(y => y.Field<decimal>("cambio") != y.Field<decimal>("c_cambio"))
                    .ToList().ForEach(lin => { lin["cambio"] = lin["c_cambio"]; });

                _dtDetalle.AsEnumerable().Where(y => y.Field<decimal>("importe") != y.Field<decimal>("c_importe"))
                    .ToList().ForEach(lin => { lin["importe"] = lin["c_importe"]; });

                _dtDetalle.AsEnumerable().Where(y => y.Field<decimal>("importediv") != y.Field<decimal>("c_importediv"))
                 .ToList().ForEach(lin => { lin["importediv"] = lin["c_importediv"]; });
            }

            // Actualizar el cambio en todos los documentos de la/s facturas asociadas
            if (string.IsNullOrWhiteSpace(tcCliente))
                foreach (DataRow ldr in _dtAgrupado.Rows)
                { ActualizarCambioDocumentos(Convert.ToString(ldr["cliente"]).Trim(), Convert.ToString(ldr["cifcontado"]).Trim()); }
            else
                ActualizarCambioDocumentos(tcCliente, tcCifContado);

            ActualizarImportesNuevoCambio(tcCliente, tcCifContado);

            // Actualizar el importe del agrupado
            ActualizarImporteAgrupado(tcCliente, tcCifContado);
        }

        /// <summary>
        /// Writes into the customer row the sum of importe over all of that customer's documents,
        /// ticked or not; with a blank customer every customer row is recomputed. Example:
        /// documents of 100.00 and 50.25 give importe 150.25 on the customer row.
        /// </summary>
        private void ActualizarImporteAgrupado(string tcCliente, string tcCifContado)
        {
            decimal lnImporteTotal = 0.0m;

            tcCifContado = tcCifContado.Trim();
            if (string.IsNullOrWhiteSpace(tcCliente))
            {
                foreach (DataRow drCliente in _dtAgrupado.Rows)
                {
                    // Actualizar el importe y cambio del agrupado
                    lnImporteTotal = _dtDetalle.AsEnumerable().Where(y => y.Field<string>("cliente") == Convert.ToString(drCliente["cliente"]) && y.Field<string>("cifcontado").Trim() == Convert.ToString(drCliente["cifcontado"]).Trim()).Sum(y => y.Field<decimal>("importe"));

                    _dtAgrupado.AsEnumerable().Where(y => y.Field<string>("cliente") == Convert.ToString(drCliente["cliente"]) && y.Field<string>("cifcontado").Trim() == Convert.ToString(drCliente["cifcontado"]).Trim()).ToList()
                        .ForEach(lin => { lin["importe"] = lnImporteTotal; });
                }
            }
            else
            {
                // Actualizar el importe y cambio del agrupado
                lnImporteTotal = _dtDetalle.AsEnumerable().Where(y => y.Field<string>("cliente") == tcCliente && y.Field<string>("cifcontado").Trim() == tcCifContado).Sum(y => y.Field<decimal>("importe"));

                _dtAgrupado.AsEnumerable().Where(y => y.Field<string>("cliente") == tcCliente && y.Field<string>("cifcontado").Trim() == tcCifContado).ToList()
                    .ForEach(lin => { lin["importe"] = lnImporteTotal; });
            }
        }

        /// <summary>
        /// Unifies the rate inside each invoice group. It takes the selected foreign-currency rows
        /// of this customer, excludes grupo 999 and groups them by grupo. For each group it sorts
        /// that group's selected rows by fecha, letra and numero and copies the last row's cambio
        /// to all of them. Example: an earlier note at 1.10 and a later one at 1.12 both end with
        /// 1.12.
        /// </summary>
        private void ActualizarCambioDocumentos(string tcCliente, string tcCifContado)
        {
            tcCifContado = tcCifContado.Trim();
            string lcFiltro = "sel and cliente ='" + tcCliente + "' and trim(cifcontado) ='" + tcCifContado + "' and divisa <> '" + EW_GLOBAL._Moneda._Codigo + "' and grupo <> 999 ";
            List<IGrouping<int, DataRow>> lqGrupos = _dtDetalle.Select(lcFiltro).GroupBy(y => y.Field<int>("grupo")).ToList();
            decimal lnCambio = 0.0m;

            //Recorrer albaranes de cada grupo para actualizar el cambio de todos
            foreach (IGrouping<int, DataRow> ldrCliFac in lqGrupos)
            {
                var ldr = ldrCliFac.First();

                // Buscar en el último albarán del grupo el cambio
                var lqLineasD = _dtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel") == true && y.Field<string>("cliente") == tcCliente && y.Field<string>("cifcontado").Trim() == tcCifContado && y.Field<int>("grupo") == Convert.ToInt32(ldr["grupo"]))
                        .OrderBy(y => y.Field<DateTime>("fecha")).ThenBy(y => y.Field<string>("letra")).ThenBy(y => y.Field<string>("numero")).ToList();

                if (lqLineasD != null && lqLineasD.Count() > 0)
                {
                    // The last row after sorting is the latest document, so its rate is the one
                    // the group keeps.
                    lnCambio = lqLineasD.Last().Field<decimal>("cambio");

                    // Cambiar el cambio de todos los documentos de la factura
                    _dtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel") == true && y.Field<string>("cliente") == tcCliente && y.Field<string>("cifcontado").Trim() == tcCifContado && y.Field<int>("grupo") == Convert.ToInt32(ldr["grupo"]))
                       .ToList().ForEach(lin => { lin["cambio"] = lnCambio; });
                }
            }
        }

        /// <summary>
        /// Reconverts amounts for selected rows whose cambio now differs from c_cambio. Rows with
        /// calculo 2 recompute importediv from the stored home amount c_importe; the rest recompute
        /// importe from the stored foreign amount c_importediv, rounded with the sales-price mask.
        /// With a blank tcCliente the filter becomes cliente != "", so any row with a customer code
        /// qualifies.
        /// </summary>
        private void ActualizarImportesNuevoCambio(string tcCliente = "", string tcCifContado = "")
        {
            tcCifContado = tcCifContado.Trim();

            // Calcular nuevo importe por albarán en divisa
            _dtDetalle.AsEnumerable()
                .Where(y => y.Field<bool>("sel") &&
                    (!string.IsNullOrWhiteSpace(tcCliente) ? y.Field<string>("cliente") == tcCliente && y.Field<string>("cifcontado").Trim() == tcCifContado : y.Field<string>("cliente") != tcCliente) &&
                    y.Field<decimal>("cambio") != y.Field<decimal>("c_cambio") && y.Field<int>("calculo") == 2)
                .ToList().ForEach(lin =>
                    {
                        lin["importediv"] = ewbase.Divisa._Convertir_Importe_Moneda(Convert.ToDecimal(lin["c_importe"]), EW_GLOBAL._Moneda._Codigo, Convert.ToString(lin["divisa"]), Convert.ToDecimal(lin["cambio"]));
                    });

            // Calcular nuevo importe por albarán
            _dtDetalle.AsEnumerable()
                .Where(y => y.Field<bool>("sel") &&
                    (!string.IsNullOrWhiteSpace(tcCliente) ? y.Field<string>("cliente") == tcCliente && y.Field<string>("cifcontado").Trim() == tcCifContado : y.Field<string>("cliente") != tcCliente) &&
                    y.Field<decimal>("cambio") != y.Field<decimal>("c_cambio") && y.Field<int>("calculo") != 2)
                .ToList().ForEach(lin =>
                {
                    lin["importe"] = ewbase.Divisa._Convertir_Importe_Moneda(Convert.ToDecimal(lin["c_importediv"]), Convert.ToString(lin["divisa"]), EW_GLOBAL._Moneda._Codigo, EW_GLOBAL._Moneda._MascaraPrecioVenta._Mascara_VFP, Convert.ToDecimal(lin["cambio"]));
                });
        }

        /// <summary>
        /// In delivery-note mode it first refreshes exchange data (all customers when tcCliente is
        /// blank). Then it shows the sum of importe and the count over the ticked rows of the whole
        /// table, not only the filtered view. Example: ticked documents of 100, 200 and 50 show 350
        /// in the mask's format and a count of 3. With tlPrimeraFila it focuses the first customer
        /// row.
        /// </summary>
        private void Importe_Total(bool tlPrimeraFila = false, string tcCliente = "", string tcCifContado = "")
        {
            tcCifContado = tcCifContado.Trim();

            if (_lAlbaran)
                ActualizarDatosDivisa(tcCliente, tcCifContado);

            ewtxtImporte.Text = _dtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel")).Sum(x => x.Field<decimal>("importe")).ToString(_oMascaraImport._Mascara_Net);
            ewtxtalbaranes.Text = _dtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel") == true).Count().ToString();

            if (tlPrimeraFila && _dtAgrupado.Rows.Count > 0)
            {
                //Seleccionar primera fila
                ewgridclientes.Focus();
                // Once OnShown has attached the grid handlers, moving CurrentCell here can raise
                // ewgridclientes_SelectionChanged and prepare that customer's detail.
                ewgridclientes.CurrentCell = ewgridclientes.Rows[0].Cells[0];
                ewgridclientes.Rows[0].Selected = true;

                // Posicionar en el segundo grid
                if (_dtDetalle.Rows.Count > 0)
                {
                    var oEvent = new DataGridViewCellEventArgs(0, 0);
                    // RowEnter is called directly with row 0 so the navigation button points at
                    // the first visible document even when the detail grid raised no RowEnter.
                    ewgriddetalle_RowEnter(ewgriddetalle, oEvent);
                }
            }
        }

        /// <summary>
        /// After ticking or unticking everything, the selection handler runs so the current
        /// customer's detail and colours are refreshed.
        /// </summary>
        private void ewchkSel_CheckedChanged(object sender, EventArgs e)
        {
            MarcarDesmarcarDocumentos();
            ewgridclientes_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Sets sel to the checkbox state on every customer and document row. Importe_Total(true)
        /// then recalculates totals and, in delivery-note mode, exchange data for every customer.
        /// </summary>
        private void MarcarDesmarcarDocumentos()
        {
            // Marcar todos los clientes
            _dtAgrupado.AsEnumerable().ToList()
                .ForEach(lin => { lin["sel"] = Convert.ToBoolean(ewchkSel.Checked); });

            // Marcar todos los documentos
            _dtDetalle.AsEnumerable().ToList()
                .ForEach(lin => { lin["sel"] = Convert.ToBoolean(ewchkSel.Checked); });

            Importe_Total(true);
        }

        /// <summary>
        /// Points the navigation button at the document in the entered row. In invoice mode, when
        /// both wl_Factser and wl_Serfact are true, the first two characters of numero are the
        /// series: "AB000123" gives letra "AB" and numero "000123". A numero shorter than two
        /// characters makes Substring throw.
        /// </summary>
        private void ewgriddetalle_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            DataGridViewRow ldr = ewgriddetalle.Rows[e.RowIndex];

            if (_lAlbaran)
            {
                btNavegarAlbaran._Empresa = ldr.Cells["empresa"].Value.ToString();
                btNavegarAlbaran._Numero = ldr.Cells["numero"].Value.ToString();
                btNavegarAlbaran._Letra = ldr.Cells["letra"].Value.ToString();
            }
            else
            {
                btNavegarFactura._Empresa = ldr.Cells["empresa"].Value.ToString();
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
                {
                    btNavegarFactura._Letra = ldr.Cells["numero"].Value.ToString().Substring(0, 2);
                    btNavegarFactura._Numero = ldr.Cells["numero"].Value.ToString().Substring(2);
                }
                else
                {
                    btNavegarFactura._Numero = ldr.Cells["numero"].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Paints the current customer row with the grid's selection colours and restores the
        /// previous row's normal colours. The row-count check matters because _nFilaSelClientes may
        /// point past the end after a reload. The selected customer is then prepared with exchange
        /// data included.
        /// </summary>
        private void ewgridclientes_SelectionChanged(object sender, EventArgs e)
        {
            if (ewgridclientes.CurrentCell == null) return;

            // Cambiar ForeColor y BackColor de la fila seleccionada
            if (_lSeleccion)
            {
                // Deseleccionar fila anterior (si hay una válida y es diferente a la actual)
                if (_nFilaSelClientes > -1 && _nFilaSelClientes != ewgridclientes.CurrentCell.RowIndex && ewgridclientes.Rows.Count > _nFilaSelClientes)
                {
                    // Restaurar colores de la fila anterior
                    DataGridViewRow rowAnterior = ewgridclientes.Rows[_nFilaSelClientes];
                    rowAnterior.DefaultCellStyle.ForeColor = ewgridclientes._ColorFuenteCelda;
                    rowAnterior.DefaultCellStyle.BackColor = ewgridclientes._ColorFondoCelda;
                }

                // Seleccionar fila actual
                DataGridViewRow row = ewgridclientes.Rows[ewgridclientes.CurrentCell.RowIndex];
                row.DefaultCellStyle.ForeColor = ewgridclientes._ColorFuenteSelCelda;
                row.DefaultCellStyle.BackColor = ewgridclientes._ColorFondoSelCelda;

                // Actualizar índice de la fila seleccionada
                _nFilaSelClientes = ewgridclientes.CurrentCell.RowIndex;
            }

            // Seleccionar cliente del documento
            SeleccionarCliente(true);
        }

        /// <summary>
        /// Reads cliente and cifcontado from the row the current cell is bound to. It rebuilds the
        /// detail only when that pair differs from the last one recorded. In invoice mode
        /// ActualizarDatosDetalle never records the pair, so the detail is rebuilt on every call.
        /// With tlActDatosDivisa in delivery-note mode, the customer's exchange data are
        /// recalculated too.
        /// </summary>
        private void SeleccionarCliente(bool tlActDatosDivisa = false)
        {
            DataGridViewCell oReg = ewgridclientes.CurrentCell;

            if (oReg != null)
            {
                DataRowView ldrCurrent = (DataRowView)oReg.OwningRow.DataBoundItem;

                string lcCliente = ldrCurrent["cliente"].ToString();
                string lcCifContado = ldrCurrent["cifcontado"].ToString().Trim();

                // Cuando el registro actual cambia actualizar datos detalle
                if (_cUltimoClienteSeleccionado != lcCliente ||
                    (_cUltimoClienteSeleccionado == lcCliente && _cUltimoCifSeleccionado.Trim() != lcCifContado))
                {
                    ActualizarDatosDetalle(lcCliente, lcCifContado);
                }

                // Cargar todos los datos de divisas por cliente (si es necesario)
                if (_lAlbaran & tlActDatosDivisa)
                    ActualizarDatosDivisa(lcCliente, lcCifContado);
            }
        }

        /// <summary>
        /// Sets the DB helper cache time to zero. The navigation and maintenance hooks and the
        /// refresh button call it before they read data again.
        /// </summary>
        private void DesactivarCache()
        {
            // Desactivar cache dbhelper
            DB._SetTimeCacheTo(0);
        }

        /// <summary>
        /// tlOk is left as received, so the button's own action still runs after the cache is
        /// turned off.
        /// </summary>
        private void BtManteClientes__Click_Before(ref bool tlOk)
        {
            DesactivarCache();
        }

        private void BtNavegarFactura__Click_Before(object sender, ref bool tlOk)
        {
            DesactivarCache();
        }

        private void BtNavegarAlbaran__Click_Before(object sender, ref bool tlOk)
        {
            DesactivarCache();
        }

        /// <summary>
        /// Reloads both tables from the origin process and rebuilds the screen. Clearing the last
        /// customer and row index makes the next preparation regroup and repaint from scratch, and
        /// _lSeleccion stays false while the grids are rebound. With a current customer, its detail
        /// is rebuilt and both grids are rebound. Then the select-all step runs:
        /// MarcarDesmarcarDocumentos is called directly when the checkbox is already ticked,
        /// because assigning true again would not raise CheckedChanged.
        /// </summary>
        private void btRefrescar_Click(object sender, EventArgs e)
        {
            DesactivarCache();

            _cUltimoClienteSeleccionado = "";
            _cUltimoCifSeleccionado = "";
            _nFilaSelClientes = -1;
            _lSeleccion = false;

            DataTable ldtAgrupado = new DataTable();
            DataTable ldtDetalle = new DataTable();

            // Actualizar datos de documentos
            loProcesoOrigen._ActualizarDatosAlbaranes(ref ldtAgrupado, ref ldtDetalle);
            // Copies are kept so the origin process's tables are not changed by later ticking or
            // recalculation.
            _dtAgrupado = ldtAgrupado.Copy();
            _dtDetalle = ldtDetalle.Copy();

            //Marcar primera fila
            DataGridViewCell oReg = ewgridclientes.CurrentCell;
            // With no current customer the grids are rebound to the reloaded tables and the totals
            // and first row are set again; the select-all step below is skipped.
            if (oReg == null)
            {
                Configurar_Grid();
                _lSeleccion = true;
                Importe_Total(true);
                return;
            }

            // The current row still belongs to the grid's previous binding; only its cliente and
            // CIF values are used, to prepare the same customer in the reloaded data.
            DataRowView ldrCurrentAgr = (DataRowView)oReg.OwningRow.DataBoundItem;
            string lcCliente = ldrCurrentAgr["cliente"].ToString();
            string lcCifContado = ldrCurrentAgr["cifcontado"].ToString().Trim();
            // Passing true rebinds the customer grid as well, so it shows the reloaded table.
            ActualizarDatosDetalle(lcCliente, lcCifContado, true);

            _lSeleccion = true;
            if (ewchkSel.Checked)
                MarcarDesmarcarDocumentos();
            else
                ewchkSel.Checked = true;
        }

        /// <summary>
        /// When the box is ticked while the origin process invoices per delivery note, it unticks
        /// itself and explains why. Unticking raises this handler again, and the unticked path
        /// resets the last customer and row index and re-runs the selection handler. Otherwise the
        /// same reset forces ActualizarDatosDetalle to reapply grouping and the grupo column's
        /// visibility.
        /// </summary>
        private void ewchkPresentarGrupos_CheckedChanged(object sender, EventArgs e)
        {
            if (((objetos.ewcheckbox)sender).Checked)
            {
                string lcMsgText = string.Empty;
                if (Convert.ToBoolean(loProcesoOrigen._FacturaPorAlbaran()))
                {
                    lcMsgText = "Se activó la opción de generar una factura por albarán." + Environment.NewLine + "No se mostrarán los grupos de albaranes.";
                }
                if (!(string.IsNullOrWhiteSpace(lcMsgText)))
                {
                    ((objetos.ewcheckbox)sender).Checked = false;
                    FUNCTIONS._MessageBox(lcMsgText, "Factura por Albarán", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            _cUltimoClienteSeleccionado = "";
            _cUltimoCifSeleccionado = "";
            _nFilaSelClientes = -1;
            ewgridclientes_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Prepares the detail grid for one customer. In delivery-note mode, on a change of
        /// customer or CIF, it first checks that customer's first document for albafra or fraped
        /// when groups are to be shown. If either flag is set, the grupo column is hidden and a
        /// message replaces grouping. Otherwise, unless the origin invoices per delivery note,
        /// _Agrupar_Albaranes regroups the table passed by ref. The view is then filtered to the
        /// customer and the columns set up.
        /// </summary>
        private void ActualizarDatosDetalle(string tcCliente, string tcCifContado, bool tlActualizarClientes = false)
        {
            bool lPresentarGrupos = Convert.ToBoolean(ewchkPresentarGrupos.Checked);
            bool lMostrarMensaje = true;

            tcCifContado = tcCifContado.Trim();

            // Cuando el registro actual cambia filtrar documentos completos
            if (_lAlbaran)
            {
                if (_cUltimoClienteSeleccionado != tcCliente ||
                    (_cUltimoClienteSeleccionado == tcCliente && _cUltimoCifSeleccionado.Trim() != tcCifContado))
                {
                    if (Convert.ToBoolean(ewchkPresentarGrupos.Checked))
                    {
                        string lcMsgText = string.Empty;
                        var lquLineasD = _dtDetalle.Select("cliente = '" + tcCliente + "' and trim(cifcontado) ='" + tcCifContado + "' ");
                        if (lquLineasD != null && lquLineasD.Count() > 0)
                        {

                            // Only the first matching document is checked, so the flags are read
                            // as customer settings; albafra is tested before fraped.
                            if (Convert.ToBoolean(lquLineasD[0]["albafra"]))
                                lcMsgText = "El cliente tiene activada la opción de generar una factura por albarán." + Environment.NewLine + "No se mostrarán los grupos de albaranes.";
                            else if (Convert.ToBoolean(lquLineasD[0]["fraped"]))
                                lcMsgText = "El cliente tiene activada la opción de generar una factura por pedido." + Environment.NewLine + "No se mostrarán los grupos de albaranes.";

                            //Liberacion memoria
                            lquLineasD = null;
                            if (!(string.IsNullOrWhiteSpace(lcMsgText)))
                            {
                                if (ewgriddetalle.Columns.Contains("grupo"))
                                    ewgriddetalle.Columns["grupo"].Visible = false;

                                // Recorded before the message box so that this customer counts as
                                // prepared.
                                _cUltimoClienteSeleccionado = tcCliente;
                                _cUltimoCifSeleccionado = tcCifContado;

                                FUNCTIONS._MessageBox(lcMsgText, "Factura por Albarán", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                lMostrarMensaje = false;
                            }
                        }
                    }

                    // Agrupar los albaranes del cliente (cuando no se genera una factura por albarán)
                    if (lMostrarMensaje && !Convert.ToBoolean(loProcesoOrigen._FacturaPorAlbaran()))
                        loProcesoOrigen._Agrupar_Albaranes(ref _dtDetalle, tcCliente, tcCifContado);
                }

                // Actualizar el lastCliente
                _cUltimoClienteSeleccionado = tcCliente;
                _cUltimoCifSeleccionado = tcCifContado;
            }

            // Seleccionar los albaranes del cliente en la tabla de lineas
            DataView dvDet = _dtDetalle.DefaultView;
            // The filter compares trim(cifcontado) with the already-trimmed parameter, so a stored
            // "B123 " still matches "B123".
            dvDet.RowFilter = "";
            dvDet.RowFilter = "cliente = '" + tcCliente + "' and trim(cifcontado) ='" + tcCifContado + "'  ";
            // dvDet is this table's DefaultView, so its Table is the same object and _dtDetalle
            // keeps pointing at the table just filtered.
            _dtDetalle = dvDet.Table;

            // Configurar grid detalle
            Configurar_Grid(tlActualizarClientes, true);

            // When the message was shown, the column was already hidden, and this step is skipped
            // so the checkbox does not show it again.
            if (lMostrarMensaje && ewgriddetalle.Columns.Contains("grupo"))
                ewgriddetalle.Columns["grupo"].Visible = lPresentarGrupos;

            // Actualizar valor cliente asociado al ManteClientes
            btManteClientes._Codigo = tcCliente;

            // Configuración mostrar/ocultar zona divisa y columnas divisa
            ConfiguracionDivisa(tcCliente, tcCifContado);
        }

        /// <summary>
        /// The divisaabrev, cambio and importediv columns are shown only when the given customer
        /// has documents in a currency other than the home one. The rate legend, the info icon and
        /// the currency label are driven by the whole table. In delivery-note mode a tooltip
        /// explaining the rate rule is attached when the icon goes from hidden to shown. In invoice
        /// mode the legend always shows, relabelled to mark unposted invoices.
        /// </summary>
        private void ConfiguracionDivisa(string tcCliente, string tcCifContado)
        {
            // Counting distinct foreign currencies and testing for non-zero is true as soon as one
            // foreign-currency document exists; e.g. one document in a foreign currency among ten
            // home-currency ones makes the three columns visible.
            bool lPresentarZonaDivisa = _dtDetalle.AsEnumerable().Where(y => y.Field<string>("cliente") == tcCliente && y.Field<string>("cifcontado").Trim() == tcCifContado && y.Field<string>("divisa") != EW_GLOBAL._Moneda._Codigo).GroupBy(y => y.Field<string>("divisa")).Count() != 0;

            if (ewgriddetalle.Columns.Contains("divisaabrev"))
                ewgriddetalle.Columns["divisaabrev"].Visible = lPresentarZonaDivisa;
            if (ewgriddetalle.Columns.Contains("cambio"))
                ewgriddetalle.Columns["cambio"].Visible = lPresentarZonaDivisa;
            if (ewgriddetalle.Columns.Contains("importediv"))
                ewgriddetalle.Columns["importediv"].Visible = lPresentarZonaDivisa;

            // Cotizaciones contabilizadas
            bool lPresentarZonaCotizaContabil = _dtDetalle.AsEnumerable().Where(y => y.Field<string>("divisa") != EW_GLOBAL._Moneda._Codigo).GroupBy(y => y.Field<string>("divisa")).Count() != 0;
            
            if (_lAlbaran)
            {
                ewPanelCotizaContabil.Visible = lPresentarZonaCotizaContabil;

                // True only while the icon is hidden and about to be shown, so the tooltip is set
                // on that transition rather than on every customer change.
                if (!_oImagen.Visible && _oImagen.Visible != lPresentarZonaCotizaContabil)
                {
                    var toolTip1 = new ToolTip();
                    toolTip1.AutoPopDelay = 5000;
                    toolTip1.InitialDelay = 1000;
                    toolTip1.ReshowDelay = 500;
                    toolTip1.ShowAlways = true;

                    string lcTitol = "El importe total a facturar se ha calculado en función de la cotización " + Environment.NewLine + "que se aplicará a los albaranes en el momento de la facturación." + Environment.NewLine + Environment.NewLine + "Al facturar, se modificará el cambio de los albaranes aplicándose el " + Environment.NewLine + "cambio según cotización del último albarán incluido en la factura. ";

                    toolTip1.SetToolTip(_oImagen, lcTitol);
                }

                _oImagen.Visible = lPresentarZonaCotizaContabil;
            }
            else
            {
                ewPanelCotizaContabil.Visible = true;
                // In invoice mode the red legend matches the red text RowPrePaint gives rows with
                // a blank asi.
                ewlabel3.Text = "Facturas no contabilizadas";
            }

            ewlabelImporteDivisa.Visible = lPresentarZonaCotizaContabil;
        }

        /// <summary>
        /// When no document in the whole table is ticked, asks whether to continue. Answering No
        /// sets the form's DialogResult to None, which keeps the dialog open; Yes lets the button
        /// close it with nothing selected.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_dtDetalle.AsEnumerable().Where(l => l.Field<bool>("sel")).Count() == 0)
            {
                // Obtener descripción documentos a facturar
                string lcDocumentos = "No se ha seleccionado ningún albarán para facturar.";

                if (!_lAlbaran)
                    lcDocumentos = "No se ha seleccionado ninguna factura para repetir.";

                if (_MessageBox(lcDocumentos + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewsplitcontainer ewsplitfactura;
        private brinoria.objetos.ewgrid ewgriddetalle;
        private brinoria.objetos.ewgrid ewgridclientes;
        private brinoria.objetos.ewcheckbox ewchkSel;
        private brinoria.objetos.ewtextbox ewtxtImporte;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox ewtxtalbaranes;
        private brinoria.botones.Clases.btNavegarAlbaran btNavegarAlbaran;
        private brinoria.botones.Clases.btNavegarFactura btNavegarFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloClientes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDetalle;
        private brinoria.botones.btManteClientes btManteClientes;
        /// <summary>
        /// Legend row under the grid whose swatch, ewPanelNoVigente, supplies the pink that
        /// RowPrePaint gives rows with an expired or ended mandate.
        /// </summary>
        private System.Windows.Forms.Panel ewPanelMandatoNoVigente;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelNoVigente;
        private brinoria.objetos.ewlabel ewlabel2;
        /// <summary>
        /// Its inner panel's moccasin back colour is read by RowPrePaint for home-currency rows
        /// with a blank Mandato.
        /// </summary>
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelSinMandato;
        private brinoria.objetos.ewlabel lblleyenda;
        private System.Windows.Forms.Panel ewpanelSinMandatoAsociado;
        private brinoria.objetos.ewcheckbox ewchkPresentarGrupos;
        private brinoria.objetos.ewbutton btRefrescar;
        private brinoria.objetos.ewlabel ewlabelImporteDivisa;
        /// <summary>
        /// Legend for the red rate colour; starts hidden, ConfiguracionDivisa shows it when needed,
        /// and in invoice mode it always shows with different text.
        /// </summary>
        private System.Windows.Forms.Panel ewPanelCotizaContabil;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelBorder1;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewlabel ewlblTotalImporte;
        /// <summary>
        /// Info icon beside the total; it carries the rate-rule tooltip and is shown only while
        /// foreign-currency documents exist.
        /// </summary>
        private brinoria.objetos.ewpicturebox _oImagen;

        /// <summary>
        /// Disposes the designer components container when the form is disposed, then lets the base
        /// dialog release its own resources.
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
        /// Builds the layout and wires the Shown, select-all, grouping-checkbox and refresh
        /// handlers. ewchkSel is set to Checked before its CheckedChanged handler is attached, so
        /// construction does not tick every document. The totals flow panel lays out right to left,
        /// so it reads: "Total a facturar:", the info icon, the amount, then the currency label.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFactAlbaranesPendientes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewsplitfactura = new brinoria.objetos.ewsplitcontainer();
            this.ewgridclientes = new brinoria.objetos.ewgrid();
            this.ewPanelTituloClientes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgriddetalle = new brinoria.objetos.ewgrid();
            this.ewPanelTituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewchkSel = new brinoria.objetos.ewcheckbox();
            this.ewtxtImporte = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtxtalbaranes = new brinoria.objetos.ewtextbox();
            this.btNavegarAlbaran = new brinoria.botones.Clases.btNavegarAlbaran();
            this.btNavegarFactura = new brinoria.botones.Clases.btNavegarFactura();
            this.btManteClientes = new brinoria.botones.btManteClientes();
            this.ewPanelMandatoNoVigente = new System.Windows.Forms.Panel();
            this.ewPanelNoVigente = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewPanelSinMandato = new brinoria.objetos.UserControls.ewPanelBorder();
            this.lblleyenda = new brinoria.objetos.ewlabel();
            this.ewpanelSinMandatoAsociado = new System.Windows.Forms.Panel();
            this.ewchkPresentarGrupos = new brinoria.objetos.ewcheckbox();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.ewlabelImporteDivisa = new brinoria.objetos.ewlabel();
            this.ewPanelCotizaContabil = new System.Windows.Forms.Panel();
            this.ewPanelBorder1 = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this._oImagen = new brinoria.objetos.ewpicturebox();
            this.ewlblTotalImporte = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitfactura)).BeginInit();
            this.ewsplitfactura.Panel1.SuspendLayout();
            this.ewsplitfactura.Panel2.SuspendLayout();
            this.ewsplitfactura.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridclientes)).BeginInit();
            this.ewPanelTituloClientes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgriddetalle)).BeginInit();
            this.ewPanelTituloDetalle.SuspendLayout();
            this.ewPanelMandatoNoVigente.SuspendLayout();
            this.ewpanelSinMandatoAsociado.SuspendLayout();
            this.ewPanelCotizaContabil.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImagen)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(893, 671);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(475, 311);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(768, 671);
            this.btDocAceptar1.TabIndex = 3;
            // 
            // ewsplitfactura
            // 
            this.ewsplitfactura.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewsplitfactura.Location = new System.Drawing.Point(4, 6);
            this.ewsplitfactura.Name = "ewsplitfactura";
            this.ewsplitfactura.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ewsplitfactura.Panel1
            // 
            this.ewsplitfactura.Panel1.Controls.Add(this.ewgridclientes);
            this.ewsplitfactura.Panel1.Controls.Add(this.ewPanelTituloClientes);
            // 
            // ewsplitfactura.Panel2
            // 
            this.ewsplitfactura.Panel2.Controls.Add(this.ewgriddetalle);
            this.ewsplitfactura.Panel2.Controls.Add(this.ewPanelTituloDetalle);
            this.ewsplitfactura.Size = new System.Drawing.Size(1017, 582);
            this.ewsplitfactura.SplitterDistance = 220;
            this.ewsplitfactura.TabIndex = 1;
            // 
            // ewgridclientes
            // 
            this.ewgridclientes._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridclientes._FiltrarPorColumna = false;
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
            this.ewgridclientes.Size = new System.Drawing.Size(999, 172);
            this.ewgridclientes.TabIndex = 1;
            // 
            // ewPanelTituloClientes
            // 
            this.ewPanelTituloClientes._Panel.AllowDrop = true;
            this.ewPanelTituloClientes._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloClientes._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloClientes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloClientes._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloClientes._Panel.Name = "_Panel";
            this.ewPanelTituloClientes._Panel.Size = new System.Drawing.Size(1016, 21);
            this.ewPanelTituloClientes._Panel.TabIndex = 1;
            this.ewPanelTituloClientes._Titulo = "Clientes a facturar";
            this.ewPanelTituloClientes.AllowDrop = true;
            this.ewPanelTituloClientes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloClientes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloClientes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloClientes.Location = new System.Drawing.Point(1, 3);
            this.ewPanelTituloClientes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloClientes.Name = "ewPanelTituloClientes";
            this.ewPanelTituloClientes.Size = new System.Drawing.Size(1016, 21);
            this.ewPanelTituloClientes.TabIndex = 10;
            // 
            // ewgriddetalle
            // 
            this.ewgriddetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgriddetalle._FiltrarPorColumna = false;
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
            this.ewgriddetalle.Size = new System.Drawing.Size(999, 317);
            this.ewgriddetalle.TabIndex = 2;
            // 
            // ewPanelTituloDetalle
            // 
            this.ewPanelTituloDetalle._Panel.AllowDrop = true;
            this.ewPanelTituloDetalle._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDetalle._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDetalle._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDetalle._Panel.Name = "_Panel";
            this.ewPanelTituloDetalle._Panel.Size = new System.Drawing.Size(1016, 21);
            this.ewPanelTituloDetalle._Panel.TabIndex = 1;
            this.ewPanelTituloDetalle._Titulo = "Documentos pendientes";
            this.ewPanelTituloDetalle.AllowDrop = true;
            this.ewPanelTituloDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDetalle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle.Location = new System.Drawing.Point(1, 2);
            this.ewPanelTituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDetalle.Name = "ewPanelTituloDetalle";
            this.ewPanelTituloDetalle.Size = new System.Drawing.Size(1016, 21);
            this.ewPanelTituloDetalle.TabIndex = 7;
            // 
            // ewchkSel
            // 
            this.ewchkSel._GuardarEnSettings = false;
            this.ewchkSel._OpcionConfiguracion = "";
            this.ewchkSel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkSel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkSel.AutoSize = true;
            this.ewchkSel.Checked = true;
            this.ewchkSel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkSel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkSel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkSel.Location = new System.Drawing.Point(12, 632);
            this.ewchkSel.Name = "ewchkSel";
            this.ewchkSel.Size = new System.Drawing.Size(111, 20);
            this.ewchkSel.TabIndex = 56;
            this.ewchkSel.Text = "Facturar todos";
            this.ewchkSel.UseVisualStyleBackColor = true;
            this.ewchkSel.CheckedChanged += new System.EventHandler(this.ewchkSel_CheckedChanged);
            // 
            // ewtxtImporte
            // 
            this.ewtxtImporte._CanChangeStyle = false;
            this.ewtxtImporte._ErrorValidation = false;
            this.ewtxtImporte._NoMostrarTecladoTactil = false;
            this.ewtxtImporte._PasswordChar = '\0';
            this.ewtxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtImporte._SoloNumeros = true;
            this.ewtxtImporte._Tactil_Teclat_Numeric = false;
            this.ewtxtImporte._Tooltip = "";
            this.ewtxtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtImporte.Location = new System.Drawing.Point(139, 5);
            this.ewtxtImporte.Name = "ewtxtImporte";
            this.ewtxtImporte.ReadOnly = true;
            this.ewtxtImporte.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewtxtImporte.Size = new System.Drawing.Size(109, 22);
            this.ewtxtImporte.TabIndex = 57;
            this.ewtxtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(444, 633);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(114, 16);
            this.ewlabel1.TabIndex = 59;
            this.ewlabel1.Text = "Total documentos:";
            // 
            // ewtxtalbaranes
            // 
            this.ewtxtalbaranes._CanChangeStyle = false;
            this.ewtxtalbaranes._ErrorValidation = false;
            this.ewtxtalbaranes._NoMostrarTecladoTactil = false;
            this.ewtxtalbaranes._PasswordChar = '\0';
            this.ewtxtalbaranes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtalbaranes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtalbaranes._SoloNumeros = true;
            this.ewtxtalbaranes._Tactil_Teclat_Numeric = false;
            this.ewtxtalbaranes._Tooltip = "";
            this.ewtxtalbaranes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtalbaranes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtalbaranes.Location = new System.Drawing.Point(570, 630);
            this.ewtxtalbaranes.Name = "ewtxtalbaranes";
            this.ewtxtalbaranes.ReadOnly = true;
            this.ewtxtalbaranes.Size = new System.Drawing.Size(129, 22);
            this.ewtxtalbaranes.TabIndex = 60;
            this.ewtxtalbaranes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btNavegarAlbaran
            // 
            this.btNavegarAlbaran._Letra = "  ";
            this.btNavegarAlbaran._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btNavegarAlbaran._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btNavegarAlbaran._TipoDocumentoGeneral = brinoria.@global.eTipoDocumentoGeneral.Ventas;
            this.btNavegarAlbaran._Tooltip = "";
            this.btNavegarAlbaran.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btNavegarAlbaran.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btNavegarAlbaran.Location = new System.Drawing.Point(149, 671);
            this.btNavegarAlbaran.Name = "btNavegarAlbaran";
            this.btNavegarAlbaran.Size = new System.Drawing.Size(140, 44);
            this.btNavegarAlbaran.TabIndex = 71;
            this.btNavegarAlbaran.Text = "Ver albarán de venta";
            this.btNavegarAlbaran.UseVisualStyleBackColor = true;
            // 
            // btNavegarFactura
            // 
            this.btNavegarFactura._Letra = "  ";
            this.btNavegarFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btNavegarFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btNavegarFactura._TipoDocumentoGeneral = brinoria.@global.eTipoDocumentoGeneral.Ventas;
            this.btNavegarFactura._Tooltip = "";
            this.btNavegarFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btNavegarFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btNavegarFactura.Location = new System.Drawing.Point(292, 671);
            this.btNavegarFactura.Name = "btNavegarFactura";
            this.btNavegarFactura.Size = new System.Drawing.Size(140, 44);
            this.btNavegarFactura.TabIndex = 72;
            this.btNavegarFactura.Text = "Ver factura de venta";
            this.btNavegarFactura.UseVisualStyleBackColor = true;
            this.btNavegarFactura.Visible = false;
            // 
            // btManteClientes
            // 
            this.btManteClientes._Codigo = "";
            this.btManteClientes._CrearNuevoCodigo = false;
            this.btManteClientes._Form = "Clientes";
            this.btManteClientes._NombreManteNet = "CLIENTES";
            this.btManteClientes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btManteClientes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btManteClientes._ShowDialog = false;
            this.btManteClientes._Tooltip = "";
            this.btManteClientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btManteClientes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteClientes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btManteClientes.Image = ((System.Drawing.Image)(resources.GetObject("btManteClientes.Image")));
            this.btManteClientes.Location = new System.Drawing.Point(12, 671);
            this.btManteClientes.Name = "btManteClientes";
            this.btManteClientes.Size = new System.Drawing.Size(133, 44);
            this.btManteClientes.TabIndex = 73;
            this.btManteClientes.Text = "Ver cliente";
            this.btManteClientes.UseVisualStyleBackColor = true;
            // 
            // ewPanelMandatoNoVigente
            // 
            this.ewPanelMandatoNoVigente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelMandatoNoVigente.Controls.Add(this.ewPanelNoVigente);
            this.ewPanelMandatoNoVigente.Controls.Add(this.ewlabel2);
            this.ewPanelMandatoNoVigente.Location = new System.Drawing.Point(201, 594);
            this.ewPanelMandatoNoVigente.Name = "ewPanelMandatoNoVigente";
            this.ewPanelMandatoNoVigente.Size = new System.Drawing.Size(186, 22);
            this.ewPanelMandatoNoVigente.TabIndex = 45;
            // 
            // ewPanelNoVigente
            // 
            this.ewPanelNoVigente._BorderColor = System.Drawing.Color.FromArgb(203, 203, 201);
            this.ewPanelNoVigente._Panel.AllowDrop = true;
            this.ewPanelNoVigente._Panel.BackColor = System.Drawing.Color.Pink;
            this.ewPanelNoVigente._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelNoVigente._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelNoVigente._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelNoVigente._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelNoVigente._Panel.Name = "_Panel";
            this.ewPanelNoVigente._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelNoVigente._Panel.TabIndex = 0;
            this.ewPanelNoVigente.AllowDrop = true;
            this.ewPanelNoVigente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNoVigente.Location = new System.Drawing.Point(3, 3);
            this.ewPanelNoVigente.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelNoVigente.Name = "ewPanelNoVigente";
            this.ewPanelNoVigente.Size = new System.Drawing.Size(17, 17);
            this.ewPanelNoVigente.TabIndex = 43;
            // 
            // ewlabel2
            // 
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new System.Drawing.Point(22, 3);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(120, 16);
            this.ewlabel2.TabIndex = 44;
            this.ewlabel2.Text = "Mandato no vigente";
            // 
            // ewPanelSinMandato
            // 
            this.ewPanelSinMandato._BorderColor = System.Drawing.Color.FromArgb(203, 203, 201);
            this.ewPanelSinMandato._Panel.AllowDrop = true;
            this.ewPanelSinMandato._Panel.BackColor = System.Drawing.Color.Moccasin;
            this.ewPanelSinMandato._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelSinMandato._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelSinMandato._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelSinMandato._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelSinMandato._Panel.Name = "_Panel";
            this.ewPanelSinMandato._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelSinMandato._Panel.TabIndex = 0;
            this.ewPanelSinMandato.AllowDrop = true;
            this.ewPanelSinMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelSinMandato.Location = new System.Drawing.Point(3, 3);
            this.ewPanelSinMandato.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelSinMandato.Name = "ewPanelSinMandato";
            this.ewPanelSinMandato.Size = new System.Drawing.Size(17, 17);
            this.ewPanelSinMandato.TabIndex = 43;
            // 
            // lblleyenda
            // 
            this.lblleyenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblleyenda.AutoSize = true;
            this.lblleyenda.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblleyenda.Location = new System.Drawing.Point(22, 3);
            this.lblleyenda.Name = "lblleyenda";
            this.lblleyenda.Size = new System.Drawing.Size(137, 16);
            this.lblleyenda.TabIndex = 44;
            this.lblleyenda.Text = "Sin mandato asociado";
            // 
            // ewpanelSinMandatoAsociado
            // 
            this.ewpanelSinMandatoAsociado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelSinMandatoAsociado.Controls.Add(this.lblleyenda);
            this.ewpanelSinMandatoAsociado.Controls.Add(this.ewPanelSinMandato);
            this.ewpanelSinMandatoAsociado.Location = new System.Drawing.Point(9, 594);
            this.ewpanelSinMandatoAsociado.Name = "ewpanelSinMandatoAsociado";
            this.ewpanelSinMandatoAsociado.Size = new System.Drawing.Size(186, 22);
            this.ewpanelSinMandatoAsociado.TabIndex = 29;
            // 
            // ewchkPresentarGrupos
            // 
            this.ewchkPresentarGrupos._GuardarEnSettings = false;
            this.ewchkPresentarGrupos._OpcionConfiguracion = "";
            this.ewchkPresentarGrupos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkPresentarGrupos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkPresentarGrupos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkPresentarGrupos.AutoSize = true;
            this.ewchkPresentarGrupos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkPresentarGrupos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkPresentarGrupos.Location = new System.Drawing.Point(151, 633);
            this.ewchkPresentarGrupos.Name = "ewchkPresentarGrupos";
            this.ewchkPresentarGrupos.Size = new System.Drawing.Size(211, 20);
            this.ewchkPresentarGrupos.TabIndex = 74;
            this.ewchkPresentarGrupos.Text = "Presentar grupos de facturación";
            this.ewchkPresentarGrupos.UseVisualStyleBackColor = true;
            this.ewchkPresentarGrupos.CheckedChanged += new System.EventHandler(this.ewchkPresentarGrupos_CheckedChanged);
            // 
            // btRefrescar
            // 
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRefrescar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btRefrescar.Location = new System.Drawing.Point(435, 671);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(133, 44);
            this.btRefrescar.TabIndex = 75;
            this.btRefrescar.Text = "Refrescar";
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Click += new System.EventHandler(this.btRefrescar_Click);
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
            // ewPanelCotizaContabil
            // 
            this.ewPanelCotizaContabil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelCotizaContabil.Controls.Add(this.ewPanelBorder1);
            this.ewPanelCotizaContabil.Controls.Add(this.ewlabel3);
            this.ewPanelCotizaContabil.Location = new System.Drawing.Point(393, 594);
            this.ewPanelCotizaContabil.Name = "ewPanelCotizaContabil";
            this.ewPanelCotizaContabil.Size = new System.Drawing.Size(298, 22);
            this.ewPanelCotizaContabil.TabIndex = 46;
            this.ewPanelCotizaContabil.Visible = false;
            // 
            // ewPanelBorder1
            // 
            this.ewPanelBorder1._BorderColor = System.Drawing.Color.FromArgb(203, 203, 201);
            this.ewPanelBorder1._Panel.AllowDrop = true;
            this.ewPanelBorder1._Panel.BackColor = System.Drawing.Color.Red;
            this.ewPanelBorder1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorder1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelBorder1._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorder1._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorder1._Panel.Name = "_Panel";
            this.ewPanelBorder1._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelBorder1._Panel.TabIndex = 0;
            this.ewPanelBorder1.AllowDrop = true;
            this.ewPanelBorder1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorder1.Location = new System.Drawing.Point(3, 3);
            this.ewPanelBorder1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorder1.Name = "ewPanelBorder1";
            this.ewPanelBorder1.Size = new System.Drawing.Size(17, 17);
            this.ewPanelBorder1.TabIndex = 43;
            // 
            // ewlabel3
            // 
            this.ewlabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel3.Location = new System.Drawing.Point(22, 3);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(257, 16);
            this.ewlabel3.TabIndex = 44;
            this.ewlabel3.Text = "Cambio que se modificará en la facturación";
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelImporteDivisa);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtImporte);
            this.ewFlowLayoutPanel1.Controls.Add(this._oImagen);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlblTotalImporte);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(740, 627);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(274, 34);
            this.ewFlowLayoutPanel1.TabIndex = 79;
            // 
            // _oImagen
            // 
            this._oImagen.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._oImagen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._oImagen.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oImagen.ImageLocation = "";
            this._oImagen.Location = new System.Drawing.Point(116, 7);
            this._oImagen.Margin = new System.Windows.Forms.Padding(0, 7, 0, 3);
            this._oImagen.MinimumSize = new System.Drawing.Size(20, 20);
            this._oImagen.Name = "_oImagen";
            this._oImagen.Size = new System.Drawing.Size(20, 20);
            this._oImagen.TabIndex = 79;
            this._oImagen.TabStop = false;
            // 
            // ewlblTotalImporte
            // 
            this.ewlblTotalImporte.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewlblTotalImporte.AutoSize = true;
            this.ewlblTotalImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblTotalImporte.Location = new System.Drawing.Point(16, 7);
            this.ewlblTotalImporte.Name = "ewlblTotalImporte";
            this.ewlblTotalImporte.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewlblTotalImporte.Size = new System.Drawing.Size(97, 16);
            this.ewlblTotalImporte.TabIndex = 78;
            this.ewlblTotalImporte.Text = "Total a facturar:";
            // 
            // frmFactAlbaranesPendientes
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1027, 723);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewPanelCotizaContabil);
            this.Controls.Add(this.btRefrescar);
            this.Controls.Add(this.ewchkPresentarGrupos);
            this.Controls.Add(this.ewPanelMandatoNoVigente);
            this.Controls.Add(this.btManteClientes);
            this.Controls.Add(this.btNavegarFactura);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewtxtalbaranes);
            this.Controls.Add(this.ewpanelSinMandatoAsociado);
            this.Controls.Add(this.btNavegarAlbaran);
            this.Controls.Add(this.ewsplitfactura);
            this.Controls.Add(this.ewchkSel);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(783, 508);
            this.Name = "frmFactAlbaranesPendientes";
            this.Text = "Documentos a facturar";
            this.Shown += new System.EventHandler(this.frmFactAlbaranesPendientes_Shown);
            this.Controls.SetChildIndex(this.ewchkSel, 0);
            this.Controls.SetChildIndex(this.ewsplitfactura, 0);
            this.Controls.SetChildIndex(this.btNavegarAlbaran, 0);
            this.Controls.SetChildIndex(this.ewpanelSinMandatoAsociado, 0);
            this.Controls.SetChildIndex(this.ewtxtalbaranes, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.btNavegarFactura, 0);
            this.Controls.SetChildIndex(this.btManteClientes, 0);
            this.Controls.SetChildIndex(this.ewPanelMandatoNoVigente, 0);
            this.Controls.SetChildIndex(this.ewchkPresentarGrupos, 0);
            this.Controls.SetChildIndex(this.btRefrescar, 0);
            this.Controls.SetChildIndex(this.ewPanelCotizaContabil, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewsplitfactura.Panel1.ResumeLayout(false);
            this.ewsplitfactura.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitfactura)).EndInit();
            this.ewsplitfactura.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridclientes)).EndInit();
            this.ewPanelTituloClientes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgriddetalle)).EndInit();
            this.ewPanelTituloDetalle.ResumeLayout(false);
            this.ewPanelMandatoNoVigente.ResumeLayout(false);
            this.ewPanelMandatoNoVigente.PerformLayout();
            this.ewpanelSinMandatoAsociado.ResumeLayout(false);
            this.ewpanelSinMandatoAsociado.PerformLayout();
            this.ewPanelCotizaContabil.ResumeLayout(false);
            this.ewPanelCotizaContabil.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImagen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
