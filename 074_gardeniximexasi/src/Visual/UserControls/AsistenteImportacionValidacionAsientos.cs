/*
 * Shows the result of validating an import of asientos: a grid lists one incidence per asiento
 * from the validation, and selecting a row fills a detail control with that asiento's line
 * incidences and a footer with their combined descriptions. Assigning _ImportaXDiario drives the
 * control. It binds the grid, builds the columns and the selection handler the first time, and
 * recounts how many asientos will be imported. The selection handler keeps the detail control and
 * the footer in step with the current row.
 */
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;
using brinoria.ewbase;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.imexasi.Visual.UserControls
{
    public class AsistenteImportacionValidacionAsientos : UserControl
    {
        #region VARIABLES PRIVADAS

        /// <summary>
        /// Wraps the validation's _IncidenciasAsientos list and is the grid's data source; it is
        /// rebuilt each time ConfigurarGridPrincipal runs.
        /// </summary>
        private BindingList<IncidenciaAsiento> _oAsientos;
        private ImportacionXDiario _oImportaXDiario;
        /// <summary>
        /// Supplies the decimal places, display format and allowed range for the Debe and Haber
        /// numeric columns.
        /// </summary>
        private ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        /// <summary>
        /// Written only by ConfigurarLabelRegistros and read through _TodosRegistrosErroneos.
        /// </summary>
        private bool _lTodosRegistrosErroneos = false;
        private string _cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
        private string _cTitulo = "";

        private System.ComponentModel.IContainer components = null;
        private ewpanel panelTitulo;
        private ewPanelTitulo ewPanelTituloIncidencias;
        private ewtablelayoutpanel ewtlpIncidencias;
        private ewpanel panelPie;
        private ewlabel lblRegistros;
        private ewlabel lblIncidencia;
        private ewtextbox txtPie;
        private ewgrid gridAsientos;
        private ewPanelTitulo ewPanelTituloDetalle;
        private UserControlDatosAsiento userControlDatosAsiento1;
        #endregion

        #region PROPIEDADES

        /// <summary>
        /// The setter pushes a changed value to the title panel; assigning the same string does
        /// nothing.
        /// </summary>
        public string _Titulo
        {
            get { return _cTitulo; }
            set
            {
                if (_cTitulo != value)
                {
                    _cTitulo = value;
                    this.ewPanelTituloIncidencias._Titulo = _cTitulo;
                }
            }
        }

        public ImportacionXDiario _ImportaXDiario
        {
            get { return _oImportaXDiario; }
            set
            {
                if (_oImportaXDiario != value)
                {
                    _oImportaXDiario = value;
                    // A non-null value binds the grid and a null value unbinds it. The label is
                    // recomputed in both cases, so the count text follows the current value.
                    if (_oImportaXDiario != null) ConfigurarGridPrincipal();
                    else this.gridAsientos.DataSource = null;
                    ConfigurarLabelRegistros();
                }
            }
        }

        /// <summary>
        /// Holds the result of the last count made by ConfigurarLabelRegistros, so it is meaningful
        /// only after a non-null _ImportaXDiario has been assigned.
        /// </summary>
        public bool _TodosRegistrosErroneos { get { return _lTodosRegistrosErroneos; } }

        #endregion

        public AsistenteImportacionValidacionAsientos()
        {
            InitializeComponent();
        }

        #region METODOS PRIVADOS

        private void ConfigurarLabelRegistros()
        {
            int lnNumRegAsiento = 0;
            int lnNumRegAsientoConIncidencia = 0;

            if (_oImportaXDiario == null)
            {
                this.lblRegistros.Text = "";
                return;
            }

            // Counts distinct _Asiento values, not rows. For example, rows for asientos 1, 1, 2
            // and 3 give 3.
            lnNumRegAsiento = _oImportaXDiario._Asientos.GroupBy(asi => asi._Asiento).Select(agr => agr.ToList()).Count();
            // Only incidences of type Error reduce the import count; Aviso incidences still
            // import. With 3 asientos and 1 error the label reads "Se importarán 2 asientos de un
            // total de 3".
            lnNumRegAsientoConIncidencia = _oImportaXDiario._Validacion._IncidenciasAsientos.Where(lin => lin._TipoIncidencia == TipoValidacion.Error).Count();
            // Uses <= so that zero asientos with zero errors also counts as all erroneous and
            // turns the label red.
            _lTodosRegistrosErroneos = lnNumRegAsiento <= lnNumRegAsientoConIncidencia;
            
            // Turns off the styling system for this label so the red or black ForeColor set next
            // is kept.
            this.lblRegistros._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblRegistros.ForeColor = _lTodosRegistrosErroneos ? System.Drawing.Color.Red : System.Drawing.Color.Black;
            this.lblRegistros.Text = $"Se importarán {lnNumRegAsiento - lnNumRegAsientoConIncidencia} asientos de un total de {lnNumRegAsiento}";
        }

        /// <summary>
        /// Sets the footer header to the incidence type and asiento number. The text starts with
        /// the asiento's own description and appends each non-blank line description on a new line,
        /// skipping immediate repeats. For example, line descriptions "A", "A", "B", "A" append
        /// "A", "B" and "A". Blank lines are skipped without resetting the repeat check, so "A",
        /// "", "A" appends "A" only once.
        /// </summary>
        private void ConfigurarPie(IncidenciaAsiento loIncidAsi)
        {
            string lcIncidenciaPosterior = "";
            string lcDescLinea = loIncidAsi._Descripcion;

            this.lblIncidencia.Text = loIncidAsi._TipoIncidencia.ToString().Trim() + " - Asiento: " + loIncidAsi._Asiento.ToString();

            foreach (IncidenciaLineaAsiento item in loIncidAsi._IncidenciasLineasAsiento)
            {
                if (string.IsNullOrWhiteSpace(item._Descripcion)) continue;
                if (lcIncidenciaPosterior != item._Descripcion) lcDescLinea += (!string.IsNullOrWhiteSpace(lcDescLinea) ? Environment.NewLine : "") + item._Descripcion;
                lcIncidenciaPosterior = item._Descripcion;
            }

            this.txtPie.Text = lcDescLinea;
        }

        /// <summary>
        /// Requires _oImportaXDiario and its _Validacion to be non-null; the setter calls this
        /// only when _oImportaXDiario is non-null.
        /// </summary>
        private void ConfigurarGridPrincipal()
        {
            // Rebinds on every assignment, so a new import replaces the rows while the existing
            // columns stay.
            _oAsientos = new BindingList<IncidenciaAsiento>(_oImportaXDiario._Validacion._IncidenciasAsientos);
            this.gridAsientos.AutoGenerateColumns = false;
            this.gridAsientos.DataSource = _oAsientos;

            // The column set and the CurrentCellChanged subscription are created only on the first
            // configuration. Later calls return here, which avoids duplicate columns and repeated
            // handler calls.
            if (this.gridAsientos.Columns.Contains("_TipoIncidencia")) return;

            this.gridAsientos._FiltrarPorColumna = true;
            this.gridAsientos.CurrentCellChanged += GridAsientos_CurrentCellChanged;
            ewDataGridViewTextAndImageColumn lcCellImage = new ewDataGridViewTextAndImageColumn();
            lcCellImage.Name = "_TipoIncidencia";
            lcCellImage.HeaderText = "Resultado";
            
            // Maps the cell texts "Error" and "Aviso" to their icons.
            lcCellImage._ListImages = new Dictionary<string, Image>() {{ "Error", Resources.error_warning_red_16 }, { "Aviso", Resources.warning_16 }};
            lcCellImage.Width = 90;
            lcCellImage.Visible = true;
            lcCellImage.ReadOnly = true;
            lcCellImage.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcCellImage.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcCellImage.SortMode = DataGridViewColumnSortMode.Automatic;
            lcCellImage.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            lcCellImage.DataPropertyName = nameof(IncidenciaAsiento._TipoIncidencia);
            this.gridAsientos.Columns.Add(lcCellImage);

            // The order of the Add calls sets the column order: Resultado, Asiento, Fecha, Debe,
            // Haber.
            CrearColumnaText(true, nameof(IncidenciaAsiento._Asiento), "Asiento", nameof(IncidenciaAsiento._Asiento), 100, false, true, true);
            CrearColumnaText(true, nameof(IncidenciaAsiento._Fecha), "Fecha", nameof(IncidenciaAsiento._Fecha), 90, false, true, true, "dd/MM/yyyy");
            CrearColumnaNumeric(true, nameof(IncidenciaAsiento._Debe), "Debe", nameof(IncidenciaAsiento._Debe), 110, true, true);
            CrearColumnaNumeric(true, nameof(IncidenciaAsiento._Haber), "Haber", nameof(IncidenciaAsiento._Haber), 110, true, true);
        }

        private void ConfigurarGridDetalle(List<IncidenciaLineaAsiento> toLinIncidAsi)
        {
            this.userControlDatosAsiento1._IncidenciasAsiento = toLinIncidAsi;
        }

        /// <summary>
        /// Runs whenever the current cell moves and refreshes both the detail control and the
        /// footer from the bound item of the current row.
        /// </summary>
        private void GridAsientos_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example after a validation with no
            // incidences.
            if (this.gridAsientos.CurrentRow == null) return;
            // The cast holds because the grid's only data source is the
            // BindingList<IncidenciaAsiento> set in ConfigurarGridPrincipal.
            IncidenciaAsiento loIncidAsi = (IncidenciaAsiento)this.gridAsientos.CurrentRow.DataBoundItem;
            ConfigurarGridDetalle(loIncidAsi._IncidenciasLineasAsiento);
            ConfigurarPie(loIncidAsi);
        }

        /// <summary>
        /// Builds a string-typed column bound to tcDataProperty. It is added to gridAsientos only
        /// when tlGridPrincipal is true. A format is applied only when one is given, as with
        /// "dd/MM/yyyy" for Fecha.
        /// </summary>
        private void CrearColumnaText(bool tlGridPrincipal, string tcName, string tcHeader, string tcDataProperty, int tnWidth, bool tlFill = false, bool tlVisible = true, bool tlReadOnly = false, string tcDefaultFormat = "")
        {
            using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn())
            {
                loColumn.Name = tcName;
                loColumn.HeaderText = tcHeader;
                loColumn.ValueType = typeof(string);
                loColumn.Width = tnWidth;
                loColumn.Visible = tlVisible;
                loColumn.ReadOnly = tlReadOnly;
                loColumn.DataPropertyName = tcDataProperty;
                if (!string.IsNullOrWhiteSpace(tcDefaultFormat)) loColumn.DefaultCellStyle.Format = tcDefaultFormat;

                // Fill columns take the remaining width but never shrink below 100 pixels.
                if (tlFill)
                {
                    loColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    loColumn.MinimumWidth = 100;
                }

                if (tlGridPrincipal) this.gridAsientos.Columns.Add(loColumn);
            }
        }

        /// <summary>
        /// Builds a decimal column whose decimals, format and range come from _oMascaraImporte. The
        /// thousands separator is off and the increment is 1. It is added only when tlGridPrincipal
        /// is true.
        /// </summary>
        private void CrearColumnaNumeric(bool tlGridPrincipal, string tcName, string tcHeader, string tcDataProperty, int tnWidth, bool tlVisible = true, bool tlReadOnly = false)
        {
            using (DataGridViewNumericUpDownColumn loColumn = new DataGridViewNumericUpDownColumn())
            {
                loColumn.Name = tcName;
                loColumn.HeaderText = tcHeader;
                loColumn.ValueType = typeof(decimal);
                loColumn.Width = tnWidth;
                loColumn.Visible = tlVisible;
                loColumn.ReadOnly = tlReadOnly;
                loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumn.DataPropertyName = tcDataProperty;
                loColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                loColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                loColumn.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                loColumn.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                loColumn.Maximum = _oMascaraImporte._Rango_Max;
                loColumn.Minimum = _oMascaraImporte._Rango_Min;
                loColumn.Increment = 1;
                loColumn.ThousandsSeparator = false;

                if (tlGridPrincipal) this.gridAsientos.Columns.Add(loColumn);
            }
        }
        #endregion

        #region DISEÑADOR

        /// <summary>
        /// Disposes the designer container before the base control is disposed.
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
        /// Lays out five stacked rows: a 20-pixel title, the grid taking the remaining height, a
        /// 20-pixel detail title, a 150-pixel detail control and a 100-pixel footer holding the
        /// count label, the incidence label and the read-only description box.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtlpIncidencias = new ewtablelayoutpanel();
            this.panelTitulo = new ewpanel();
            this.ewPanelTituloIncidencias = new ewPanelTitulo();
            this.panelPie = new ewpanel();
            this.lblRegistros = new ewlabel();
            this.lblIncidencia = new ewlabel();
            this.txtPie = new ewtextbox();
            this.gridAsientos = new ewgrid();
            this.ewPanelTituloDetalle = new ewPanelTitulo();
            this.userControlDatosAsiento1 = new UserControlDatosAsiento();
            this.ewtlpIncidencias.SuspendLayout();
            this.panelTitulo.SuspendLayout();
            this.ewPanelTituloIncidencias.SuspendLayout();
            this.panelPie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAsientos)).BeginInit();
            this.ewPanelTituloDetalle.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtlpIncidencias
            // 
            this.ewtlpIncidencias.ColumnCount = 1;
            this.ewtlpIncidencias.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpIncidencias.Controls.Add(this.panelTitulo, 0, 0);
            this.ewtlpIncidencias.Controls.Add(this.panelPie, 0, 4);
            this.ewtlpIncidencias.Controls.Add(this.gridAsientos, 0, 1);
            this.ewtlpIncidencias.Controls.Add(this.ewPanelTituloDetalle, 0, 2);
            this.ewtlpIncidencias.Controls.Add(this.userControlDatosAsiento1, 0, 3);
            this.ewtlpIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtlpIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtlpIncidencias.Location = new System.Drawing.Point(0, 0);
            this.ewtlpIncidencias.Name = "ewtlpIncidencias";
            this.ewtlpIncidencias.RowCount = 5;
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ewtlpIncidencias.Size = new System.Drawing.Size(514, 497);
            this.ewtlpIncidencias.TabIndex = 2;
            // 
            // panelTitulo
            // 
            this.panelTitulo.Controls.Add(this.ewPanelTituloIncidencias);
            this.panelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTitulo.Location = new System.Drawing.Point(1, 0);
            this.panelTitulo.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.panelTitulo.Name = "panelTitulo";
            this.panelTitulo.Size = new System.Drawing.Size(510, 20);
            this.panelTitulo.TabIndex = 0;
            // 
            // ewPanelTituloIncidencias
            // 
            this.ewPanelTituloIncidencias._Panel.AllowDrop = true;
            this.ewPanelTituloIncidencias._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIncidencias._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIncidencias._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIncidencias._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloIncidencias._Panel.Name = "_Panel";
            this.ewPanelTituloIncidencias._Panel.Size = new System.Drawing.Size(510, 20);
            this.ewPanelTituloIncidencias._Panel.TabIndex = 1;
            this.ewPanelTituloIncidencias._Titulo = "Incidencias o errores detectados ";
            this.ewPanelTituloIncidencias.AllowDrop = true;
            this.ewPanelTituloIncidencias.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIncidencias.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIncidencias.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIncidencias.Name = "ewPanelTituloIncidencias";
            this.ewPanelTituloIncidencias.Size = new System.Drawing.Size(510, 20);
            this.ewPanelTituloIncidencias.TabIndex = 0;
            // 
            // panelPie
            // 
            this.panelPie.Controls.Add(this.lblRegistros);
            this.panelPie.Controls.Add(this.lblIncidencia);
            this.panelPie.Controls.Add(this.txtPie);
            this.panelPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPie.Location = new System.Drawing.Point(3, 397);
            this.panelPie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelPie.Name = "panelPie";
            this.panelPie.Size = new System.Drawing.Size(508, 97);
            this.panelPie.TabIndex = 2;
            // 
            // lblRegistros
            // 
            this.lblRegistros._Localizacion = LocalizacionOpcion.left;
            this.lblRegistros.AutoSize = true;
            this.lblRegistros.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblRegistros.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegistros.Location = new System.Drawing.Point(453, 0);
            this.lblRegistros.Name = "lblRegistros";
            this.lblRegistros.Size = new System.Drawing.Size(55, 15);
            this.lblRegistros.TabIndex = 2;
            this.lblRegistros.Text = "Registros";
            // 
            // lblIncidencia
            // 
            this.lblIncidencia._Localizacion = LocalizacionOpcion.left;
            this.lblIncidencia.AutoSize = true;
            this.lblIncidencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblIncidencia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncidencia.Location = new System.Drawing.Point(0, 0);
            this.lblIncidencia.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblIncidencia.Name = "lblIncidencia";
            this.lblIncidencia.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblIncidencia.Size = new System.Drawing.Size(61, 23);
            this.lblIncidencia.TabIndex = 1;
            this.lblIncidencia.Text = "Incidencia";
            // 
            // txtPie
            // 
            this.txtPie._CanChangeStyle = false;
            this.txtPie._DescripcionError = "";
            this.txtPie._DescripcionOpcional = null;
            this.txtPie._EditMode = false;
            this.txtPie._ErrorValidation = false;
            this.txtPie._EsOpcionalConfigUser = false;
            this.txtPie._NoMostrarTecladoTactil = false;
            this.txtPie._PasswordChar = '\0';
            this.txtPie._PermitirConfigUser = true;
            this.txtPie._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPie._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPie._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPie._SoloNumeros = false;
            this.txtPie._Tactil_Teclat_Numeric = false;
            this.txtPie._Tooltip = "";
            this.txtPie._UsuarioPermiteConfigUser = false;
            this.txtPie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPie.BackColor = System.Drawing.Color.White;
            this.txtPie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPie.Location = new System.Drawing.Point(3, 22);
            this.txtPie.Margin = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.txtPie.Multiline = true;
            this.txtPie.Name = "txtPie";
            this.txtPie.ReadOnly = true;
            this.txtPie.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPie.Size = new System.Drawing.Size(502, 72);
            this.txtPie.TabIndex = 0;
            // 
            // gridAsientos
            // 
            this.gridAsientos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridAsientos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridAsientos._DescripcionOpcional = null;
            this.gridAsientos._EditMode = false;
            this.gridAsientos._EsOpcionalConfigUser = false;
            this.gridAsientos._PermitirConfigUser = false;
            this.gridAsientos._UsuarioPermiteConfigUser = false;
            this.gridAsientos.AllowUserToAddRows = false;
            this.gridAsientos.AllowUserToDeleteRows = false;
            this.gridAsientos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridAsientos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridAsientos.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridAsientos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAsientos.EnableHeadersVisualStyles = false;
            this.gridAsientos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridAsientos.Location = new System.Drawing.Point(6, 20);
            this.gridAsientos.Margin = new System.Windows.Forms.Padding(6, 0, 6, 3);
            this.gridAsientos.Name = "gridAsientos";
            this.gridAsientos.ReadOnly = true;
            this.gridAsientos.RowHeadersVisible = false;
            this.gridAsientos.Size = new System.Drawing.Size(502, 204);
            this.gridAsientos.TabIndex = 3;
            // 
            // ewPanelTituloDetalle
            // 
            this.ewPanelTituloDetalle._Panel.AllowDrop = true;
            this.ewPanelTituloDetalle._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDetalle._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDetalle._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDetalle._Panel.Name = "_Panel";
            this.ewPanelTituloDetalle._Panel.Size = new System.Drawing.Size(507, 20);
            this.ewPanelTituloDetalle._Panel.TabIndex = 1;
            this.ewPanelTituloDetalle._Titulo = "Registros con incidencias o errores del asiento";
            this.ewPanelTituloDetalle.AllowDrop = true;
            this.ewPanelTituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDetalle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle.Location = new System.Drawing.Point(1, 227);
            this.ewPanelTituloDetalle.Margin = new System.Windows.Forms.Padding(1, 0, 6, 0);
            this.ewPanelTituloDetalle.Name = "ewPanelTituloDetalle";
            this.ewPanelTituloDetalle.Size = new System.Drawing.Size(507, 20);
            this.ewPanelTituloDetalle.TabIndex = 4;
            // 
            // userControlDatosAsiento1
            // 
            this.userControlDatosAsiento1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlDatosAsiento1.Location = new System.Drawing.Point(3, 251);
            this.userControlDatosAsiento1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.userControlDatosAsiento1.Name = "userControlDatosAsiento1";
            this.userControlDatosAsiento1.Size = new System.Drawing.Size(508, 142);
            this.userControlDatosAsiento1.TabIndex = 5;
            // 
            // AsistenteImportacionValidacionAsientos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtlpIncidencias);
            this.Name = "AsistenteImportacionValidacionAsientos";
            this.Size = new System.Drawing.Size(514, 497);
            this.ewtlpIncidencias.ResumeLayout(false);
            this.panelTitulo.ResumeLayout(false);
            this.ewPanelTituloIncidencias.ResumeLayout(false);
            this.panelPie.ResumeLayout(false);
            this.panelPie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAsientos)).EndInit();
            this.ewPanelTituloDetalle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
