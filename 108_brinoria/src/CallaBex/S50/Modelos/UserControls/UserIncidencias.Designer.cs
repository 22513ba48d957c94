using CallaBex.S50.Modelos.Interficies;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos.UserControls
{
    public class UserIncidencias : UserControl
    {

        private ewMascara _oMascaraImporte;
        private IModeloFiscal _oModelo;
        private string _cIva = string.Empty;
        private IContainer components;
        private ewpanel panelTitulo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloIncidencias;
        private ewgrid gridDetalleIncidencias;
        private ewtablelayoutpanel ewtlpIncidencias;
        private ewpanel panelPie;
        private ewtextbox txtIncidencia;
        private ewgrid gridIncidencias;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDetalle;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloIncidencia;

        #region Propiedades
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModeloFiscal _Modelo
        {
            get
            {
                return this._oModelo;
            }
            set
            {
                if (this._oModelo != value)
                {
                    this._oModelo = value;
                    this.ConfigurarGridPrincipal();
                }
            }
        }
        #endregion

        public UserIncidencias()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
                this._oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));
                SubscripcionEventos();
            }
        }

        #region Funciones privadas
        private void UserIncidencias_VisibleChanged(object sender, EventArgs e)
        {
            this.txtIncidencia.ReadOnly = true;
        }

        private void SubscripcionEventos()
        {
            this.VisibleChanged += UserIncidencias_VisibleChanged;
        }

        private void ConfigurarGridPrincipal()
        {
            this.gridIncidencias.AutoGenerateColumns = false;
            this.gridIncidencias.DataSource = ((ModeloFiscal)this._oModelo)._ErroresAgrupados();

            if (this.gridIncidencias.Columns.Contains("_TipoValidacion")) { return; }

            this.gridIncidencias._FiltrarPorColumna = true;
            this.gridIncidencias.CurrentCellChanged += GridIncidencias_CurrentCellChanged;

            this.CrearColumnaIncidencia(this.gridIncidencias, "_TipoValidacion", "Resultado", "_TipoValidacion", 90);
            this.CrearColumnaText(this.gridIncidencias, "_Asiento", "Asiento", "_Asiento", 100, false, true, true, "");
            this.CrearColumnaText(this.gridIncidencias, "_FechaAsiento", "Fecha", "_FechaAsiento", 90, false, true, true, "dd/MM/yyyy");

        }

        private void ConfigurarGridDetalle(List<IValidacionRegistroModelo> toDetalle)
        {
            this.gridDetalleIncidencias.AutoGenerateColumns = false;
            this.gridDetalleIncidencias.DataSource = toDetalle;

            if (this.gridDetalleIncidencias.Columns.Contains("_TipoValidacion")) { return; }

            this.gridDetalleIncidencias._FiltrarPorColumna = true;
            this.gridDetalleIncidencias.CurrentCellChanged += GridIncidenciasDetalle_CurrentCellChanged;

            this.CrearColumnaIncidencia(this.gridDetalleIncidencias, "_TipoValidacion", "Resultado", "_TipoValidacion", 90);
            this.CrearColumnaText(this.gridDetalleIncidencias, "_Descripcion", "Descripción", "_Descripcion", 250, false, true, true, "");
            this.CrearColumnaText(this.gridDetalleIncidencias, "_ParametrosAdicionales", "Información adicional", "_ParametrosAdicionales", 400, true, true, true, "");
        }

        private void GridIncidencias_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.gridIncidencias.CurrentRow == null)
            {
                return;
            }

            IValidacionRegistroModelo oValidacion = (IValidacionRegistroModelo)this.gridIncidencias.CurrentRow.DataBoundItem;
            List<IValidacionRegistroModelo> toDetalle = new List<IValidacionRegistroModelo>();
            toDetalle = ((ModeloFiscal)this._oModelo)._DetalleError(oValidacion);

            this.ConfigurarGridDetalle(toDetalle);

        }

        private void GridIncidenciasDetalle_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.gridDetalleIncidencias.CurrentRow == null)
                return;

            IValidacionRegistroModelo incidencia = (IValidacionRegistroModelo)this.gridDetalleIncidencias.CurrentRow.DataBoundItem;
            this.txtIncidencia.Text = incidencia._ParametrosAdicionales;
        }

        private void CrearColumnaText(ewgrid toGrid, string tcName, string tcHeader, string tcDataProperty, int tnWidth, bool tlFill = false, bool tlVisible = true, bool tlReadOnly = false, string tcDefaultFormat = "")
        {
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn odgcCell = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                odgcCell.Name = tcName;
                odgcCell.HeaderText = tcHeader;
                odgcCell.ValueType = typeof(string);
                odgcCell.Width = tnWidth;
                odgcCell.Visible = tlVisible;
                odgcCell.ReadOnly = tlReadOnly;
                odgcCell.DataPropertyName = tcDataProperty;

                if (!string.IsNullOrWhiteSpace(tcDefaultFormat))
                {
                    odgcCell.DefaultCellStyle.Format = tcDefaultFormat;
                }
                if (tlFill)
                {
                    odgcCell.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    odgcCell.MinimumWidth = 100;
                }

                toGrid.Columns.Add(odgcCell);
            }
        }

        private void CrearColumnaNumeric(ewgrid toGrid, string tcName, string tcHeader, string tcDataProperty, int tnWidth, bool tlVisible = true, bool tlReadOnly = false)
        {
            using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn odgcCell = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                odgcCell.Name = tcName;
                odgcCell.HeaderText = tcHeader;
                odgcCell.ValueType = typeof(decimal);
                odgcCell.Width = tnWidth;
                odgcCell.Visible = tlVisible;
                odgcCell.ReadOnly = tlReadOnly;
                odgcCell.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                odgcCell.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                odgcCell.DataPropertyName = tcDataProperty;
                odgcCell.SortMode = DataGridViewColumnSortMode.Automatic;
                odgcCell.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                odgcCell.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
                odgcCell.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
                odgcCell.Maximum = this._oMascaraImporte._Rango_Max;
                odgcCell.Minimum = this._oMascaraImporte._Rango_Min;
                odgcCell.Increment = 1;
                odgcCell.ThousandsSeparator = false;
                toGrid.Columns.Add(odgcCell);
            }
        }

        private void CrearColumnaIncidencia(ewgrid toGrid, string tcName, string tcHeader, string tcDataProperty, int tnWidth, bool tlFill = false, bool tlVisible = true)
        {
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextAndImageColumn odgcCell = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextAndImageColumn())
            {
                odgcCell.Name = tcName;
                odgcCell.HeaderText = tcHeader;
                odgcCell._ListImages = new Dictionary<string, Image>();
                odgcCell._ListImages.Add("Error", brinoria.images.Properties.Resources.error_warning_red_16);
                odgcCell._ListImages.Add("Aviso", brinoria.images.Properties.Resources.warning_16);
                odgcCell.Width = tnWidth;
                odgcCell.Visible = true;
                odgcCell.ReadOnly = true;
                odgcCell.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                odgcCell.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                odgcCell.SortMode = DataGridViewColumnSortMode.Automatic;
                odgcCell.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                odgcCell.DataPropertyName = tcDataProperty;

                toGrid.Columns.Add(odgcCell);
            }
        }
        #endregion

        #region Funciones públicas
        public void _NavegarAsiento()
        {
            if (this.gridIncidencias.CurrentRow == null)
            {
                return;
            }

            brinoria.contabilidad.Asientos asiento = new brinoria.contabilidad.Asientos();
            IValidacionRegistroModelo incidencia = (IValidacionRegistroModelo)this.gridIncidencias.CurrentRow.DataBoundItem;
            asiento._Load(incidencia._Empresa, incidencia._Asiento, incidencia._Ejercicio);
            if (asiento._Numero > 0)
            {
                asiento._Show();
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido navegar al asiento contable.", "Navegación al asiento contable",
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, null);
            }
        }
        #endregion

        #region Generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtlpIncidencias = new brinoria.objetos.ewtablelayoutpanel();
            this.panelTitulo = new brinoria.objetos.ewpanel();
            this.ewPanelTituloIncidencias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.gridDetalleIncidencias = new brinoria.objetos.ewgrid();
            this.panelPie = new brinoria.objetos.ewpanel();
            this.ewPanelTituloIncidencia = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtIncidencia = new brinoria.objetos.ewtextbox();
            this.gridIncidencias = new brinoria.objetos.ewgrid();
            this.ewPanelTituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtlpIncidencias.SuspendLayout();
            this.panelTitulo.SuspendLayout();
            this.ewPanelTituloIncidencias.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetalleIncidencias)).BeginInit();
            this.panelPie.SuspendLayout();
            this.ewPanelTituloIncidencia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridIncidencias)).BeginInit();
            this.ewPanelTituloDetalle.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtlpIncidencias
            // 
            this.ewtlpIncidencias.ColumnCount = 1;
            this.ewtlpIncidencias.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpIncidencias.Controls.Add(this.panelTitulo, 0, 0);
            this.ewtlpIncidencias.Controls.Add(this.gridDetalleIncidencias, 0, 3);
            this.ewtlpIncidencias.Controls.Add(this.panelPie, 0, 4);
            this.ewtlpIncidencias.Controls.Add(this.gridIncidencias, 0, 1);
            this.ewtlpIncidencias.Controls.Add(this.ewPanelTituloDetalle, 0, 2);
            this.ewtlpIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtlpIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtlpIncidencias.Location = new System.Drawing.Point(0, 0);
            this.ewtlpIncidencias.Name = "ewtlpIncidencias";
            this.ewtlpIncidencias.RowCount = 5;
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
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
            this.ewPanelTituloIncidencias.AllowDrop = true;
            this.ewPanelTituloIncidencias.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIncidencias.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIncidencias.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIncidencias.Name = "ewPanelTituloIncidencias";
            this.ewPanelTituloIncidencias._Panel.AllowDrop = true;
            this.ewPanelTituloIncidencias._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIncidencias._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIncidencias._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIncidencias._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloIncidencias._Panel.Name = "_Panel";
            this.ewPanelTituloIncidencias._Panel.Size = new System.Drawing.Size(510, 20);
            this.ewPanelTituloIncidencias._Panel.TabIndex = 1;
            this.ewPanelTituloIncidencias._Titulo = "Incidencias o errores detectados en los asientos";
            this.ewPanelTituloIncidencias.Size = new System.Drawing.Size(510, 20);
            this.ewPanelTituloIncidencias.TabIndex = 0;
            // 
            // gridDetalleIncidencias
            // 
            this.gridDetalleIncidencias._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDetalleIncidencias.AllowUserToAddRows = false;
            this.gridDetalleIncidencias.AllowUserToDeleteRows = false;
            this.gridDetalleIncidencias.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDetalleIncidencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDetalleIncidencias.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridDetalleIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetalleIncidencias.EnableHeadersVisualStyles = false;
            this.gridDetalleIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridDetalleIncidencias.Location = new System.Drawing.Point(6, 247);
            this.gridDetalleIncidencias.Margin = new System.Windows.Forms.Padding(6, 0, 6, 3);
            this.gridDetalleIncidencias.Name = "gridDetalleIncidencias";
            this.gridDetalleIncidencias.ReadOnly = true;
            this.gridDetalleIncidencias.RowHeadersVisible = false;
            this.gridDetalleIncidencias.Size = new System.Drawing.Size(502, 147);
            this.gridDetalleIncidencias.TabIndex = 1;
            // 
            // panelPie
            // 
            this.panelPie.Controls.Add(this.txtIncidencia);
            this.panelPie.Controls.Add(this.ewPanelTituloIncidencia);
            this.panelPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPie.Location = new System.Drawing.Point(3, 397);
            this.panelPie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelPie.Name = "panelPie";
            this.panelPie.Size = new System.Drawing.Size(508, 97);
            this.panelPie.TabIndex = 2;
            // 
            // ewPanelTituloIncidencia
            // 
            this.ewPanelTituloIncidencia.AllowDrop = true;
            this.ewPanelTituloIncidencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloIncidencia.AutoSize = true;
            this.ewPanelTituloIncidencia.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIncidencia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIncidencia.Location = new System.Drawing.Point(0, 4);
            this.ewPanelTituloIncidencia.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.ewPanelTituloIncidencia.Name = "ewPanelTituloIncidencia";
            this.ewPanelTituloIncidencia.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.ewPanelTituloIncidencia._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIncidencia._Panel.Name = "_Panel";
            this.ewPanelTituloIncidencia._Panel.Size = new System.Drawing.Size(505, 28);
            this.ewPanelTituloIncidencia._Panel.TabIndex = 1;
            this.ewPanelTituloIncidencia._Titulo = "Incidencia";
            this.ewPanelTituloIncidencia.Size = new System.Drawing.Size(511, 31);
            this.ewPanelTituloIncidencia.TabIndex = 1;
            // 
            // txtIncidencia
            // 
            this.txtIncidencia._CanChangeStyle = false;
            this.txtIncidencia._ErrorValidation = false;
            this.txtIncidencia._NoMostrarTecladoTactil = false;
            this.txtIncidencia._PasswordChar = '\0';
            this.txtIncidencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtIncidencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtIncidencia._SoloNumeros = false;
            this.txtIncidencia._Tactil_Teclat_Numeric = false;
            this.txtIncidencia._Tooltip = "";
            this.txtIncidencia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIncidencia.BackColor = System.Drawing.Color.White;
            this.txtIncidencia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIncidencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIncidencia.Location = new System.Drawing.Point(3, 32);
            this.txtIncidencia.Margin = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.txtIncidencia.Multiline = true;
            this.txtIncidencia.Name = "txtIncidencia";
            this.txtIncidencia.ReadOnly = true;
            this.txtIncidencia.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtIncidencia.Size = new System.Drawing.Size(501, 62);
            this.txtIncidencia.TabIndex = 0;
            // 
            // gridIncidencias
            // 
            this.gridIncidencias._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridIncidencias.AllowUserToAddRows = false;
            this.gridIncidencias.AllowUserToDeleteRows = false;
            this.gridIncidencias.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridIncidencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridIncidencias.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridIncidencias.EnableHeadersVisualStyles = false;
            this.gridIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridIncidencias.Location = new System.Drawing.Point(6, 24);
            this.gridIncidencias.Margin = new System.Windows.Forms.Padding(6, 0, 6, 3);
            this.gridIncidencias.Name = "gridIncidencias";
            this.gridIncidencias.ReadOnly = true;
            this.gridIncidencias.RowHeadersVisible = false;
            this.gridIncidencias.Size = new System.Drawing.Size(502, 196);
            this.gridIncidencias.TabIndex = 3;
            // 
            // ewPanelTituloDetalle
            // 
            this.ewPanelTituloDetalle.AllowDrop = true;
            this.ewPanelTituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDetalle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle.Location = new System.Drawing.Point(1, 223);
            this.ewPanelTituloDetalle.Margin = new System.Windows.Forms.Padding(1, 0, 6, 0);
            this.ewPanelTituloDetalle.Name = "ewPanelTituloDetalle";
            this.ewPanelTituloDetalle._Panel.AllowDrop = true;
            this.ewPanelTituloDetalle._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDetalle._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDetalle._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDetalle._Panel.Name = "_Panel";
            this.ewPanelTituloDetalle._Panel.Size = new System.Drawing.Size(507, 24);
            this.ewPanelTituloDetalle._Panel.TabIndex = 1;
            this.ewPanelTituloDetalle._Titulo = "Detalle de incidencias o errores del modelo";
            this.ewPanelTituloDetalle.Size = new System.Drawing.Size(507, 24);
            this.ewPanelTituloDetalle.TabIndex = 4;
            // 
            // UserIncidencias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtlpIncidencias);
            this.Name = "UserIncidencias";
            this.Size = new System.Drawing.Size(514, 497);
            this.ewtlpIncidencias.ResumeLayout(false);
            this.panelTitulo.ResumeLayout(false);
            this.ewPanelTituloIncidencias.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetalleIncidencias)).EndInit();
            this.panelPie.ResumeLayout(false);
            this.panelPie.PerformLayout();
            this.ewPanelTituloIncidencia.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridIncidencias)).EndInit();
            this.ewPanelTituloDetalle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
