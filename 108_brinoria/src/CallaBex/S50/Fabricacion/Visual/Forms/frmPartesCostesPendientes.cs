/*
 * Shows the pending cost-part detail lines that fall within ranges of part number, cost type, date
 * and operation, and lets the user tick lines to hand back to the caller. OnLoad fills in the
 * default dates and wires the range checks on the code boxes. OnShown runs the first query, and
 * each Refrescar click runs it again through _Recargar_Partes_Costes. That method replaces dtPrev
 * with a fresh table from PartesCostesPendientes and binds it to a grid whose columns are built
 * once. The accept click turns the ticked rows of dtPrev into lstSeleccionadas, and the view
 * button opens the part under the grid's current row.
 */
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Negocio.Listados;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.global.Diccionarios;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmPartesCostesPendientes : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// These field initializers read global variables once, when the form is constructed, so
        /// later changes to the company, year or flags do not reach an open form.
        /// </summary>
        private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Company code stamped into every line that ObtenerPartesCostesSeleccionados returns.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private string _lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
        /// <summary>
        /// When false, btVerParteCoste_Click refuses to open a part and shows the
        /// consolidated-company message instead.
        /// </summary>
        private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Table behind the grid. It is only assigned after a reload passes the date check, and
        /// every reload replaces it, so ticks made on an earlier table are lost.
        /// </summary>
        private DataTable dtPrev;
        /// <summary>
        /// The three masks set the decimals, display format and range of the Coste, Total and
        /// Unidades columns in _ConfigurarGrid.
        /// </summary>
        ewMascara loMascaraPrecio = new ewMascara(KeyDiccionarioMascara.wc_precioven);
        ewMascara loMascaraImport = new ewMascara(KeyDiccionarioMascara.wc_grantotal);
        ewMascara loMascaraUnidades = new ewMascara(KeyDiccionarioMascara.wc_unidades);
        private bool _bEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
        /// <summary>
        /// When true, a reload calls _ToggleSeleccionChecks(0) on the grid before rebinding it.
        /// </summary>
        private bool _lSelTodas;

        /// <summary>
        /// Copied into the query object on every reload. A caller must set it before the form is
        /// shown for it to affect the first query, which runs in OnShown.
        /// </summary>
        public PartesCostes.TipoAlb _TipoPartes = PartesCostes.TipoAlb.Produccion;
        /// <summary>
        /// Result for the caller. Only the accept click fills it, so it stays null if the user
        /// cancels without having accepted.
        /// </summary>
        public List<PartesCostes.PartesCostesDetalle.Linia> lstSeleccionadas;

        public frmPartesCostesPendientes()
        {
            this.InitializeComponent();
            this._Pantalla = "PartesCostesPendientes";
        }

        /// <summary>
        /// Runs base.OnLoad first and then overrides images, texts and the window boxes, so these
        /// values win over anything the base form set.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Matches the detail panel to the form's own back colour.
            this.ewPanelPartesCostes.BackColor = this.BackColor;

            this.btVerParteCoste.Image = brinoria.images.Properties.Resources.doc_navigate;

            this.btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            this.btRefrescar.ImageAlign = ContentAlignment.MiddleCenter;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = ContentAlignment.MiddleRight;

            this.MaximizeBox = true;
            this.MinimizeBox = true;

            // The six handlers below keep each start/end pair of code boxes consistent. They are
            // attached here, after InitializeComponent, so they do not fire for designer-time
            // values.
            txtParteCosteFabIni._Codigo_Cambiado += TxtParteCosteFabIni__Codigo_Cambiado;
            txtParteCosteFabFin._Codigo_Cambiado += TxtParteCosteFabFin__Codigo_Cambiado;

            txtTipoCostFabIni._Codigo_Cambiado += TxtTipoCostFabIni__Codigo_Cambiado;
            txtTipoCostFabFin._Codigo_Cambiado += TxtTipoCostFabFin__Codigo_Cambiado;

            txtOperacionFabIni._Codigo_Cambiado += TxtOperacionFabIni__Codigo_Cambiado;
            txtOperacionFabFin._Codigo_Cambiado += TxtOperacionFabFin__Codigo_Cambiado;

            // Stays disabled until a reload returns at least one row.
            this.btVerParteCoste.Enabled = false;

            // The default date range is the period stored in the global variables wd_periodoini
            // and wd_periodofin.
            DateTime dtPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime dtPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            // Each date is formatted with the global custom date format and then parsed back.
            // Anything the format leaves out, such as the time of day if it holds only the date,
            // is dropped, and the parse relies on the current culture accepting that format.
            string lcPeriodoIni = dtPeriodoIni.ToString(EW_GLOBAL._CustomFormatDate);
            string lcPeriodoFin = dtPeriodoFin.ToString(EW_GLOBAL._CustomFormatDate);

            txtFechaIni.Value = Convert.ToDateTime(lcPeriodoIni);
            txtFechaFin.Value = Convert.ToDateTime(lcPeriodoFin);

            // Accept and cancel take the view button's size so the bottom row of buttons matches.
            btDocAceptar1.Size = btVerParteCoste.Size;
            btDocCancelar1.Size = btVerParteCoste.Size;

        }

        /// <summary>
        /// Start part number changed. A non-blank start is copied into the end box, so the range
        /// collapses to that single part. Because the copy makes end equal to start, the warning
        /// below then only fires when start is blank while end still holds a code.
        /// </summary>
        private void TxtParteCosteFabIni__Codigo_Cambiado()
        {
            if(!string.IsNullOrWhiteSpace(txtParteCosteFabIni._Codigo)) 
            {
                txtParteCosteFabFin._Codigo = txtParteCosteFabIni._Codigo;
            }

            // String.Compare here is culture-sensitive and works on trimmed codes. For example,
            // with end "P005" and start "P010" the result is negative and the warning appears. The
            // entered values are left as they are; only a message is shown.
            if (!String.IsNullOrWhiteSpace(txtParteCosteFabFin._Codigo.Trim()))
            {
                if (String.IsNullOrWhiteSpace(txtParteCosteFabIni._Codigo.Trim()) ||
                    String.Compare(txtParteCosteFabFin._Codigo.Trim(), txtParteCosteFabIni._Codigo.Trim()) < 0)
                {
                    System.String lcTexto = "El número de parte de coste inicial no puede ser mayor al número de parte de coste final";
                    _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }

            // Fills the end box from the start box again if the end is still blank after the steps
            // above.
            if (!string.IsNullOrWhiteSpace(txtParteCosteFabIni._Codigo) && string.IsNullOrWhiteSpace(txtParteCosteFabFin._Codigo))
            {
                txtParteCosteFabFin._Codigo = txtParteCosteFabIni._Codigo;
            }
        }

        /// <summary>
        /// End part number changed. The check only runs when a start is set, and it warns if the
        /// end was cleared or now sorts before the start. With start "B" and end "A",
        /// Compare("A","B") is negative, so the warning shows. Nothing is reverted.
        /// </summary>
        private void TxtParteCosteFabFin__Codigo_Cambiado()
        {
            if (!String.IsNullOrWhiteSpace(txtParteCosteFabIni._Codigo.Trim()))
            {
                if (String.IsNullOrWhiteSpace(txtParteCosteFabFin._Codigo.Trim()) ||
                    String.Compare(txtParteCosteFabFin._Codigo.Trim(), txtParteCosteFabIni._Codigo.Trim()) < 0)
                {
                    System.String lcTexto = "El número de parte de coste inicial no puede ser mayor al número de parte de coste final";
                    _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// Start cost type changed. It works the same way as the part-number start handler: a
        /// non-blank start is copied to the end, then the pair is checked.
        /// </summary>
        private void TxtTipoCostFabIni__Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtTipoCostFabIni._Codigo))
            {
                txtTipoCostFabFin._Codigo = txtTipoCostFabIni._Codigo;
            }

            if (!String.IsNullOrWhiteSpace(txtTipoCostFabFin._Codigo.Trim()))
            {
                if (String.IsNullOrWhiteSpace(txtTipoCostFabIni._Codigo.Trim()) ||
                    String.Compare(txtTipoCostFabFin._Codigo.Trim(), txtTipoCostFabIni._Codigo.Trim()) < 0)
                {
                    System.String lcTexto = "El tipo de coste inicial no puede ser mayor al tipo de coste final";
                    _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }

            if (!string.IsNullOrWhiteSpace(txtTipoCostFabIni._Codigo) && string.IsNullOrWhiteSpace(txtTipoCostFabFin._Codigo))
            {
                txtTipoCostFabFin._Codigo = txtTipoCostFabIni._Codigo;
            }
        }
        /// <summary>
        /// End cost type changed. Unlike the part-number and operation end handlers, this one also
        /// refills a blank end from the start after warning. Clearing the end while a start is set
        /// therefore shows the warning and then puts the start code back.
        /// </summary>
        private void TxtTipoCostFabFin__Codigo_Cambiado()
        {
            if (!String.IsNullOrWhiteSpace(txtTipoCostFabIni._Codigo.Trim()))
            {
                if (String.IsNullOrWhiteSpace(txtTipoCostFabFin._Codigo.Trim()) ||
                    String.Compare(txtTipoCostFabFin._Codigo.Trim(), txtTipoCostFabIni._Codigo.Trim()) < 0)
                {
                    System.String lcTexto = "El tipo de coste inicial no puede ser mayor al tipo de coste final";
                    _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }

            if (!string.IsNullOrWhiteSpace(txtTipoCostFabIni._Codigo) && string.IsNullOrWhiteSpace(txtTipoCostFabFin._Codigo))
            {
                txtTipoCostFabFin._Codigo = txtTipoCostFabIni._Codigo;
            }

        }

        /// <summary>
        /// Start operation changed. A non-blank start is copied to the end, so a warning is only
        /// possible when the start is blank and the end is not.
        /// </summary>
        private void TxtOperacionFabIni__Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtOperacionFabIni._Codigo))
            {
                txtOperacionFabFin._Codigo = txtOperacionFabIni._Codigo;
            }

            if (!String.IsNullOrWhiteSpace(txtOperacionFabFin._Codigo.Trim()))
            {
                if (String.IsNullOrWhiteSpace(txtOperacionFabIni._Codigo.Trim()) ||
                    String.Compare(txtOperacionFabFin._Codigo.Trim(), txtOperacionFabIni._Codigo.Trim()) < 0)
                {
                    System.String lcTexto = "La operación inicial no puede ser mayor a la operación final";
                    _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }

            if (!string.IsNullOrWhiteSpace(txtOperacionFabIni._Codigo) && string.IsNullOrWhiteSpace(txtOperacionFabFin._Codigo))
            {
                txtOperacionFabFin._Codigo = txtOperacionFabIni._Codigo;
            }
        }

        /// <summary>
        /// End operation changed. It warns when a start exists and the end is blank or sorts before
        /// it, and it leaves both values unchanged.
        /// </summary>
        private void TxtOperacionFabFin__Codigo_Cambiado()
        {
            if (!String.IsNullOrWhiteSpace(txtOperacionFabIni._Codigo.Trim()))
            {
                if (String.IsNullOrWhiteSpace(txtOperacionFabFin._Codigo.Trim()) ||
                    String.Compare(txtOperacionFabFin._Codigo.Trim(), txtOperacionFabIni._Codigo.Trim()) < 0)
                {
                    System.String lcTexto = "La operación inicial no puede ser mayor a la operación final";
                    _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }

        }

        /// <summary>
        /// The first query runs here, after OnLoad has set the default period dates, so the grid
        /// opens already filled for that period.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            _Recargar_Partes_Costes();
        }

        /// <summary>
        /// Builds the caller's result from the ticked rows. It returns an empty list, never null,
        /// when nothing is ticked. Its local list shadows the field of the same name; the accept
        /// handler does the assignment.
        /// </summary>
        private List<PartesCostes.PartesCostesDetalle.Linia> ObtenerPartesCostesSeleccionados()
        {
            List<PartesCostes.PartesCostesDetalle.Linia> lstSeleccionadas = new List<PartesCostes.PartesCostesDetalle.Linia>();

            // Enumerates dtPrev.Rows rather than the grid, so sorting the grid does not change
            // what is returned. Every row's sel value must convert to bool.
            IEnumerable<DataRow> lcSeleccionados = from p in dtPrev.AsEnumerable()
                                                   where (Convert.ToBoolean(p["sel"]) == true)
                                                   select p;


            if (lcSeleccionados != null && lcSeleccionados.Count() > 0)
            {
                foreach (DataRow row in lcSeleccionados)
                {
                    // DataRow column lookup ignores case, so "numero" and "linea" match the
                    // columns the grid binds as "Numero" and "linea".
                    string numero = Convert.ToString(row["numero"]);
                    int linea = Convert.ToInt32(row["linea"]);


                    // Each returned line carries only the company, part number and line number.
                    // Cost type, dates and amounts are not copied.
                    PartesCostes.PartesCostesDetalle.Linia lineaParte = new PartesCostes.PartesCostesDetalle.Linia();
                    lineaParte._Empresa = _lcEmpresa;
                    lineaParte._Numero = numero;
                    lineaParte._Linea = linea;

                    lstSeleccionadas.Add(lineaParte);
                }
            }

            return lstSeleccionadas;
        }

        #region Columns Grid Configuration
        /// <summary>
        /// Reapplies the grid's behaviour settings on every reload but adds columns only while the
        /// grid has none, so repeated refreshes do not duplicate them. AutoGenerateColumns is
        /// false, so only these columns appear, and each DataPropertyName must match a column of
        /// the table from _DataTable().
        /// </summary>
        private void _ConfigurarGrid(string lcClienteIni, string lcClienteFin)
        {
            this.ewgridDetalle.Refresh();
            ewgridDetalle.AutoGenerateColumns = false;

            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.AllowUserToAddRows = false;
            this.ewgridDetalle.AllowUserToDeleteRows = false;
            ewgridDetalle._FiltrarPorColumna = true;

            this.ewgridDetalle.BorderStyle = BorderStyle.Fixed3D;
            this.ewgridDetalle.AllowUserToResizeRows = false;
            this.ewgridDetalle.AllowUserToResizeColumns = true;
            this.ewgridDetalle.AllowUserToOrderColumns = false;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            this.ewgridDetalle.ScrollBars = ScrollBars.Both;
            this.ewgridDetalle.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Cell selection with MultiSelect lets the user select several cells, but only the sel
            // checkbox column can be edited.
            this.ewgridDetalle.MultiSelect = true;

            this.ewgridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Columns are added in display order: the checkbox, text columns, three numeric
            // columns and the hidden line number last.
            if (this.ewgridDetalle.Columns.Count == 0)
            {
                // The only editable column. It is bound to the table's "sel" field, so ticking a
                // box writes straight into dtPrev, where ObtenerPartesCostesSeleccionados reads it
                // back.
                ewDataGridViewCheckBoxColumn chkSeleccion = new ewDataGridViewCheckBoxColumn();
                chkSeleccion.Name = "sel";
                chkSeleccion.HeaderText = " ";
                chkSeleccion._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                // Marked as the grid's selection column and excluded from sorting and auto-sizing,
                // so it stays a fixed 30 pixels wide.
                chkSeleccion._SelectionColumn = true;
                chkSeleccion.ValueType = typeof(Boolean);
                chkSeleccion.Visible = true;
                chkSeleccion.ReadOnly = false;
                chkSeleccion.Width = 30;
                chkSeleccion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                chkSeleccion.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                chkSeleccion.SortMode = DataGridViewColumnSortMode.NotSortable;
                chkSeleccion.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                chkSeleccion.DataPropertyName = "sel";
                this.ewgridDetalle.Columns.Add(chkSeleccion);

                ewDataGridViewTextBoxColumn ColNumeroPartCoste = new ewDataGridViewTextBoxColumn();
                ColNumeroPartCoste.Name = "Numero";
                ColNumeroPartCoste.HeaderText = "Número parte";
                ColNumeroPartCoste.ValueType = typeof(System.String);
                ColNumeroPartCoste.Width = 120;
                ColNumeroPartCoste.ReadOnly = true;
                ColNumeroPartCoste.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColNumeroPartCoste.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColNumeroPartCoste.SortMode = DataGridViewColumnSortMode.Automatic;
                ColNumeroPartCoste.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ColNumeroPartCoste.DataPropertyName = "Numero";
                this.ewgridDetalle.Columns.Add(ColNumeroPartCoste);

                ewDataGridViewTextBoxColumn ColTipoCoste = new ewDataGridViewTextBoxColumn();
                ColTipoCoste.Name = "Tipo_coste";
                ColTipoCoste.HeaderText = "Tipo coste";
                ColTipoCoste.ValueType = typeof(System.String);
                ColTipoCoste.Width = 100;
                ColTipoCoste.ReadOnly = true;
                ColTipoCoste.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColTipoCoste.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColTipoCoste.SortMode = DataGridViewColumnSortMode.Automatic;
                // AllCells sizing fits the short code columns to their content, while the Fill
                // columns for the names take up whatever width remains.
                ColTipoCoste.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                ColTipoCoste.DataPropertyName = "Tipo_coste";
                this.ewgridDetalle.Columns.Add(ColTipoCoste);

                ewDataGridViewTextBoxColumn ColTipoCosteNombre = new ewDataGridViewTextBoxColumn();
                ColTipoCosteNombre.Name = "nombre_tipo_coste";
                ColTipoCosteNombre.HeaderText = "Nombre tipo coste";
                ColTipoCosteNombre.ValueType = typeof(System.String);
                ColTipoCosteNombre.Width = 100;
                ColTipoCosteNombre.MinimumWidth = 100;
                ColTipoCosteNombre.Visible = true;
                ColTipoCosteNombre.ReadOnly = true;
                ColTipoCosteNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColTipoCosteNombre.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColTipoCosteNombre.SortMode = DataGridViewColumnSortMode.Automatic;
                ColTipoCosteNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ColTipoCosteNombre.DataPropertyName = "nombre_tipo_coste";
                this.ewgridDetalle.Columns.Add(ColTipoCosteNombre);

                ewDataGridViewTextBoxColumn ColFecha = new ewDataGridViewTextBoxColumn();
                ColFecha.Name = "Fecha";
                ColFecha.HeaderText = "Fecha";
                ColFecha.ValueType = typeof(System.DateTime);
                // Displayed as day/month/year regardless of culture, which matches the format of
                // the date pickers.
                ColFecha.DefaultCellStyle.Format = "dd/MM/yyyy";
                ColFecha.Width = 100;
                ColFecha.Visible = true;
                ColFecha.ReadOnly = true;
                ColFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ColFecha.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ColFecha.SortMode = DataGridViewColumnSortMode.Automatic;
                ColFecha.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ColFecha.DataPropertyName = "Fecha";
                this.ewgridDetalle.Columns.Add(ColFecha);

                ewDataGridViewTextBoxColumn ColOperacion = new ewDataGridViewTextBoxColumn();
                ColOperacion.Name = "operacion";
                ColOperacion.HeaderText = "Operación";
                ColOperacion.ValueType = typeof(System.String);
                ColOperacion.Width = 80;
                ColOperacion.MinimumWidth = 80;
                ColOperacion.Visible = true;
                ColOperacion.ReadOnly = true;
                ColOperacion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColOperacion.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColOperacion.SortMode = DataGridViewColumnSortMode.Automatic;
                ColOperacion.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                ColOperacion.DataPropertyName = "operacion";
                this.ewgridDetalle.Columns.Add(ColOperacion);

                ewDataGridViewTextBoxColumn ColOperacionNombre = new ewDataGridViewTextBoxColumn();
                ColOperacionNombre.Name = "nombre_operacion";
                ColOperacionNombre.HeaderText = "Nombre operación";
                ColOperacionNombre.ValueType = typeof(System.String);
                ColOperacionNombre.Width = 100;
                ColOperacionNombre.MinimumWidth = 100;
                ColOperacionNombre.Visible = true;
                ColOperacionNombre.ReadOnly = true;
                ColOperacionNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColOperacionNombre.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColOperacionNombre.SortMode = DataGridViewColumnSortMode.Automatic;
                ColOperacionNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ColOperacionNombre.DataPropertyName = "nombre_operacion";
                this.ewgridDetalle.Columns.Add(ColOperacionNombre);

                ewDataGridViewTextBoxColumn ColHoraIni = new ewDataGridViewTextBoxColumn();
                ColHoraIni.Name = "hora_ini";
                ColHoraIni.HeaderText = "Hora inicial";
                ColHoraIni.ValueType = typeof(string);
                ColHoraIni.Width = 100;
                ColHoraIni.Visible = true;
                ColHoraIni.ReadOnly = true;
                ColHoraIni.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColHoraIni.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColHoraIni.SortMode = DataGridViewColumnSortMode.Automatic;
                ColHoraIni.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ColHoraIni.DataPropertyName = "hora_ini";
                this.ewgridDetalle.Columns.Add(ColHoraIni);

                ewDataGridViewTextBoxColumn ColHoraFin = new ewDataGridViewTextBoxColumn();
                ColHoraFin.Name = "hora_fin";
                ColHoraFin.HeaderText = "Hora fin";
                ColHoraFin.ValueType = typeof(string);
                ColHoraFin.Width = 100;
                ColHoraFin.Visible = true;
                ColHoraFin.ReadOnly = true;
                ColHoraFin.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColHoraFin.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColHoraFin.SortMode = DataGridViewColumnSortMode.Automatic;
                ColHoraFin.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ColHoraFin.DataPropertyName = "hora_fin";
                this.ewgridDetalle.Columns.Add(ColHoraFin);

                // A read-only numeric column. The decimals, display format and Minimum/Maximum
                // come from the units mask, so changing that mask changes how units are shown
                // here.
                DataGridViewNumericUpDownColumn ColUnidades = new DataGridViewNumericUpDownColumn();
                ColUnidades.Name = "Unidades";
                ColUnidades.HeaderText = "Unidades";
                ColUnidades.ValueType = typeof(decimal);
                ColUnidades.Width = 100;
                ColUnidades.Visible = true;
                ColUnidades.ReadOnly = true;
                ColUnidades.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ColUnidades.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                ColUnidades.DataPropertyName = "Unidades"; ;
                ColUnidades.SortMode = DataGridViewColumnSortMode.Automatic;
                ColUnidades.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ColUnidades.DecimalPlaces = loMascaraUnidades._Num_Decimales;
                ColUnidades.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
                ColUnidades.Maximum = loMascaraUnidades._Rango_Max;
                ColUnidades.Minimum = loMascaraUnidades._Rango_Min;
                ColUnidades.Increment = 1M; ;
                ColUnidades.ThousandsSeparator = false;//No se muestra el separador de miles
                this.ewgridDetalle.Columns.Add(ColUnidades);


                DataGridViewNumericUpDownColumn ColCoste = new DataGridViewNumericUpDownColumn();
                ColCoste.Name = "Coste";
                ColCoste.HeaderText = "Coste";
                ColCoste.ValueType = typeof(decimal);
                ColCoste.Width = 100;
                ColCoste.Visible = true;
                ColCoste.ReadOnly = true;
                ColCoste.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ColCoste.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                ColCoste.DataPropertyName = "Coste"; ;
                ColCoste.SortMode = DataGridViewColumnSortMode.Automatic;
                ColCoste.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                // The cost column uses the price mask and the total column below uses the
                // grand-total mask, so the two can show different numbers of decimals.
                ColCoste.DecimalPlaces = loMascaraPrecio._Num_Decimales;
                ColCoste.DefaultCellStyle.Format = loMascaraPrecio._Mascara_Net;
                ColCoste.Maximum = loMascaraPrecio._Rango_Max;
                ColCoste.Minimum = loMascaraPrecio._Rango_Min;
                ColCoste.Increment = 1M; ;
                ColCoste.ThousandsSeparator = false;//No se muestra el separador de miles
                this.ewgridDetalle.Columns.Add(ColCoste);

                DataGridViewNumericUpDownColumn ColTotal = new DataGridViewNumericUpDownColumn();
                ColTotal.Name = "Total";
                ColTotal.HeaderText = "Total";
                ColTotal.ValueType = typeof(decimal);
                ColTotal.Width = 120;
                ColTotal.Visible = true;
                ColTotal.ReadOnly = true;
                ColTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ColTotal.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                ColTotal.DataPropertyName = "Total"; ;
                ColTotal.SortMode = DataGridViewColumnSortMode.Automatic;
                ColTotal.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ColTotal.DecimalPlaces = loMascaraImport._Num_Decimales;
                ColTotal.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                ColTotal.Maximum = loMascaraImport._Rango_Max;
                ColTotal.Minimum = loMascaraImport._Rango_Min;
                ColTotal.Increment = 1M; ;
                ColTotal.ThousandsSeparator = false;//No se muestra el separador de miles
                this.ewgridDetalle.Columns.Add(ColTotal);

                // Kept hidden. The line number is still present in dtPrev, which is where the
                // selection code reads it from.
                ewDataGridViewTextBoxColumn ColLinea = new ewDataGridViewTextBoxColumn();
                ColLinea.Name = "linea";
                ColLinea.HeaderText = "Linea";
                ColLinea.ValueType = typeof(System.Int32);
                ColLinea.Width = 100;
                ColLinea.Visible = false;
                ColLinea.ReadOnly = true;
                ColLinea.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColLinea.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ColLinea.SortMode = DataGridViewColumnSortMode.Automatic;
                ColLinea.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ColLinea.DataPropertyName = "linea";
                this.ewgridDetalle.Columns.Add(ColLinea);

            }

        }

        #endregion Columns Grid Configuration

        /// <summary>
        /// Only stores the ticked lines. This handler does not close the form itself.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            lstSeleccionadas = ObtenerPartesCostesSeleccionados();
        }

        /// <summary>
        /// Closes without touching lstSeleccionadas, which keeps whatever an earlier accept stored,
        /// or null if there was none.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btVerParteCoste_Click(object sender, EventArgs e)
        {
            // Consolidated companies are rejected before any grid access.
            if (!_lEmpresaNormal)
            {
                _MessageBox(
                    "En una empresa consolidada no se pueden consultar los partes de costes." + Environment.NewLine +
                    Environment.NewLine + "Opción no disponible.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // With an empty table nothing happens and no message is shown. The button is disabled
            // in that case anyway.
            if (dtPrev.Rows.Count > 0)
            {
                if (this.ewgridDetalle.CurrentRow != null)
                {
                    DataGridViewRow fila = this.ewgridDetalle.CurrentRow;
                    // Column lookup by name on a grid row ignores case, so "numero" and
                    // "tipo_coste" reach the columns named "Numero" and "Tipo_coste".
                    System.String lcNumeroPartCoste = Convert.ToString(fila.Cells["numero"].Value);
                    System.String lcTipoCoste = Convert.ToString(fila.Cells["tipo_coste"].Value);
                    // A blank part number opens nothing, and no message is given.
                    if (!string.IsNullOrWhiteSpace(lcNumeroPartCoste))
                    {
                        // The part is opened through a new PartesCostes object keyed by number and
                        // cost type, and shown with its _ShowDialog.
                        PartesCostes loPartesCostes = new PartesCostes();
                        loPartesCostes._Numero = lcNumeroPartCoste;
                        loPartesCostes._Tipo_Coste = lcTipoCoste;
                        loPartesCostes._ShowDialog();
                    }
                }
                else
                {
                    _MessageBox("No está situado sobre ningún registro de partes de coste.", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }


        }

        /// <summary>
        /// Reads every filter from the screen, queries the pending lines, rebinds the grid and
        /// clears its column filters. Blank codes are passed through unchanged to
        /// PartesCostesPendientes.
        /// </summary>
        private void _Recargar_Partes_Costes()
        {
            System.DateTime dtFechaDesde;
            System.DateTime dtFechaHasta;
            // Only the date parts are compared, so the same day at both ends is accepted. On
            // failure the method returns before touching dtPrev, which leaves the grid showing the
            // previous results.
            if (DateTime.Compare(Convert.ToDateTime(txtFechaFin.Value.Date), Convert.ToDateTime(txtFechaIni.Value.Date)) < 0)
            {
                FUNCTIONS._MessageBox("La fecha final no puede ser inferior a la fecha inicial.", "últimos albaranes de transformación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            System.String lcCodigoParteCosteIni = txtParteCosteFabIni._Codigo;
            System.String lcCodigoParteCosteFin = txtParteCosteFabFin._Codigo;
            System.String lcCodigoTipoCosteIni = txtTipoCostFabIni._Codigo;
            System.String lcCodigoTipoCosteFin = txtTipoCostFabFin._Codigo;
            // The full picker values, time included, are passed to the query, unlike the
            // comparison above, which uses only the dates.
            dtFechaDesde = txtFechaIni.Value;
            dtFechaHasta = txtFechaFin.Value;
            System.String lcCodigoOperacionIni = txtOperacionFabIni._Codigo;
            System.String lcCodigoOperacionFin = txtOperacionFabFin._Codigo;

            PartesCostesPendientes loParteCostesPendientes =
                new PartesCostesPendientes(lcCodigoParteCosteIni, lcCodigoParteCosteFin,
                lcCodigoTipoCosteIni, lcCodigoTipoCosteFin, dtFechaDesde, dtFechaHasta,
                lcCodigoOperacionIni, lcCodigoOperacionFin);

            // The part type has to be set before _DataTable() is called for it to apply to this
            // query.
            loParteCostesPendientes._TipoPartes = _TipoPartes;

            // A new table replaces the old one, so any ticks made before the refresh are dropped.
            dtPrev = loParteCostesPendientes._DataTable();

            if (_lSelTodas)
            {
                this.ewgridDetalle._ToggleSeleccionChecks(0);
            }

            ewgridDetalle.AutoGenerateColumns = false;
            _ConfigurarGrid(lcCodigoParteCosteIni, lcCodigoParteCosteFin);
            ewgridDetalle.DataSource = dtPrev;
            // Enables viewing only when the new query returned rows.
            this.btVerParteCoste.Enabled = (dtPrev.Rows.Count > 0);

            // Clears the grid's column filters after rebinding so the new rows are not hidden by
            // filters set on the previous results.
            ewgridDetalle._PanelFiltrosColumnas._QuitarTodosFiltros();
        }

        /// <summary>
        /// Re-runs the full reload with whatever filters are on screen now.
        /// </summary>
        private void btRefrescar_Click(object sender, EventArgs e)
        {
            _Recargar_Partes_Costes();
        }
    }
}
