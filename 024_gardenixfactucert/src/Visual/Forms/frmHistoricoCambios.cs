/*
 * Shows one company's change history for the certified invoicing system in a read-only grid. The
 * constructor that takes a company code stores it and builds the controls. Outside design mode it
 * also sets the screen flags and hooks the Load, Shown and KeyPress handlers. Load defines the
 * grid columns, and Shown then runs the query, so the columns exist before the returned table is
 * bound. The query filters by the stored company and turns the numeric change code into text
 * inside SQL. Closing unhooks the handlers and empties the bound table.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.factucert.Visual.Forms
{
    public class frmHistoricoCambios : FormSalir
    {

        private string lcEmpresa = string.Empty;

        #region Constructor
        /// <summary>
        /// Calls neither InitializeComponent nor programarEventos, so no controls are created and
        /// no handlers are hooked.
        /// </summary>
        public frmHistoricoCambios()
        {
        }

        public frmHistoricoCambios(
            string cEmpresa)
        {
            this.lcEmpresa = cEmpresa;

            // Must run before any handler fires, because it creates ewgridDatos, which
            // configurarGrid and obtenerDatos use.
            InitializeComponent();
            if (!this.DesignMode)
            {
                this.constructorVarios();
                this.programarEventos();
            }
            // This runs after constructorVarios, so this value replaces the one set there.
            this._Pantalla = "HISCAMBIOS";
        }

        /// <summary>
        /// Sets the base form's screen flags; of the four shortcut options, only access management
        /// is left enabled.
        /// </summary>
        private void constructorVarios()
        {
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearTareaProgramada = false;
            this._MostrarGestionAccesos = true;
            this._MostrarCrearAccesoDirecto = false;
            this._Pantalla = "HISTORICOCAMBIOS";
        }
        #endregion

        #region Eventos
        
        private void programarEventos()
        {
            this.Shown += new EventHandler(this.frmHistoricoCambios_Shown);
            this.Load += new EventHandler(this.frmHistoricoCambios_Load);
            this.KeyPress += new KeyPressEventHandler(this.FrmHistoricoCambios_KeyPress);
        }
        /// <summary>
        /// Removing with a new delegate instance still works, because delegates compare equal when
        /// target and method match.
        /// </summary>
        private void cancelarEventos()
        {
            this.Load -= new EventHandler(this.frmHistoricoCambios_Load);
            this.Shown -= new EventHandler(this.frmHistoricoCambios_Shown);
            this.KeyPress -= new KeyPressEventHandler(this.FrmHistoricoCambios_KeyPress);
        }
        /// <summary>
        /// Unhooks the handlers before the base close logic runs, and empties the data table bound
        /// to the grid.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            this.cancelarEventos();

            // The type test also excludes null; DataTable.Clear drops the rows but keeps the
            // columns.
            if (ewgridDatos != null && ewgridDatos.DataSource != null && ewgridDatos.DataSource is DataTable)
            {
                (ewgridDatos.DataSource as DataTable).Clear();
            }

            base.OnClosing(e);
        }

        private void frmHistoricoCambios_Load(object sender, EventArgs e)
        {
            this.configurarGrid();
        }

        /// <summary>
        /// The query runs on Shown rather than Load, so the form and its columns are already on
        /// screen while data is fetched.
        /// </summary>
        private void frmHistoricoCambios_Shown(object sender, EventArgs e)
        {
            this.obtenerDatos();
        }

        private void FrmHistoricoCambios_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape arrives as character 27, which is what the Keys.Escape cast yields.
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// With AutoGenerateColumns off, the grid shows only the columns added here. Each column
        /// binds to a query alias through DataPropertyName, so renaming an alias in obtenerDatos
        /// leaves its column empty. Clearing first prevents duplicate columns if this method runs
        /// again.
        /// </summary>
        private void configurarGrid()
        {
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDatos.ReadOnly = true;
            ewgridDatos.AutoGenerateColumns = false;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;
            ewgridDatos.Columns.Clear();
            
            
            ewDataGridViewTextBoxColumn lcCampoHeader = new ewDataGridViewTextBoxColumn();
            lcCampoHeader.Name = "fecha_camb";
            lcCampoHeader.DataPropertyName = "fecha_camb";
            lcCampoHeader.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcCampoHeader.HeaderText = "Fecha cambio";
            lcCampoHeader.ValueType = typeof(string);
            lcCampoHeader.Visible = true;
            lcCampoHeader._NoParar = false;
            lcCampoHeader.ReadOnly = true;
            lcCampoHeader.Width = 140;
            lcCampoHeader.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridDatos.Columns.Add(lcCampoHeader);

            // Fill makes this column take whatever width the other fixed-width columns leave.
            ewDataGridViewTextBoxColumn lcCampoHeaderCambio = new ewDataGridViewTextBoxColumn();
            lcCampoHeaderCambio.Name = "cambio";
            lcCampoHeaderCambio.DataPropertyName = "cambio";
            lcCampoHeaderCambio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcCampoHeaderCambio.HeaderText = "Tipo cambio sistema";
            lcCampoHeaderCambio.ValueType = typeof(string);
            lcCampoHeaderCambio.Visible = true;
            lcCampoHeaderCambio._NoParar = false;
            lcCampoHeaderCambio.ReadOnly = true;
            lcCampoHeaderCambio.Width = 200;
            lcCampoHeaderCambio.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridDatos.Columns.Add(lcCampoHeaderCambio);

            ewDataGridViewTextBoxColumn lcCampoHeaderFecha = new ewDataGridViewTextBoxColumn();
            lcCampoHeaderFecha.Name = "fecha";
            lcCampoHeaderFecha.DataPropertyName = "fecha";
            lcCampoHeaderFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcCampoHeaderFecha.HeaderText = "Fecha efectiva";
            lcCampoHeaderFecha.ValueType = typeof(string);
            lcCampoHeaderFecha.Visible = true;
            lcCampoHeaderFecha._NoParar = false;
            lcCampoHeaderFecha.ReadOnly = true;
            lcCampoHeaderFecha.Width = 120;
            lcCampoHeaderFecha.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridDatos.Columns.Add(lcCampoHeaderFecha);

            ewDataGridViewTextBoxColumn lcCampoHeaderUsuario = new ewDataGridViewTextBoxColumn();
            lcCampoHeaderUsuario.Name = "usuario";
            lcCampoHeaderUsuario.DataPropertyName = "usuario";
            lcCampoHeaderUsuario.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcCampoHeaderUsuario.HeaderText = "Usuario";
            lcCampoHeaderUsuario.ValueType = typeof(string);
            lcCampoHeaderUsuario.Visible = true;
            lcCampoHeaderUsuario._NoParar = false;
            lcCampoHeaderUsuario.ReadOnly = true;
            lcCampoHeaderUsuario.Width = 150;
            lcCampoHeaderUsuario.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridDatos.Columns.Add(lcCampoHeaderUsuario);

            // Hidden column that holds the raw numeric change code, aliased idcambio; the visible
            // "cambio" column holds its text.
            ewDataGridViewTextBoxColumn lcCampoHeaderIdcambio = new ewDataGridViewTextBoxColumn();
            lcCampoHeaderIdcambio.Name = "idcambio";
            lcCampoHeaderIdcambio.DataPropertyName = "idcambio";
            lcCampoHeaderIdcambio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcCampoHeaderIdcambio.HeaderText = "Cambio sistema";
            lcCampoHeaderIdcambio.ValueType = typeof(string);
            lcCampoHeaderIdcambio.Visible = false;
            lcCampoHeaderIdcambio._NoParar = false;
            lcCampoHeaderIdcambio.ReadOnly = true;
            lcCampoHeaderIdcambio.Width = 230;
            lcCampoHeaderIdcambio.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridDatos.Columns.Add(lcCampoHeaderIdcambio);



            ewgridDatos._FiltrarPorColumna = true;
        }

        /// <summary>
        /// Builds a parameterized SELECT on the HISCAMBIO table and binds the result to the grid,
        /// replacing any earlier source. Rows are sorted by fecha_camb, oldest first, and CAST AS
        /// DATE drops the time from fecha.
        /// </summary>
        private void obtenerDatos()
        {
            DataTable lcTable = new DataTable();
            string lcFiltroSql = string.Empty;

            List<DB.QueryParams> lcParams = new List<DB.QueryParams>();
            lcParams.Add(new DB.QueryParams("@empresa", this.lcEmpresa, System.Data.SqlDbType.Char));
            // The filter names the parameter, not its value, so the company code never enters the
            // SQL text.
            lcFiltroSql = "empresa = @empresa";


            // The original numeric column is returned as idcambio, so the alias "cambio" can carry
            // the translated text.
            DB.SQLExecParams("SELECT empresa, fecha_camb, cambio as idcambio, " + this.cadenaCambio("cambio") + @" as cambio, CAST(fecha AS DATE) fecha, usuario
                       FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISCAMBIO") + @" 
                       WHERE " + lcFiltroSql + @"
                       ORDER BY fecha_camb", ref lcTable, lcParams, 0, false);

            ewgridDatos.DataSource = lcTable;
        }

        /// <summary>
        /// Builds the conditional expression from the inside out. The first call tests code 7 and
        /// falls back to 'No contemplado', and each later call wraps the previous result as its
        /// else value, so code 1 ends up tested first. Example: with cambio=3, the tests for 1 and
        /// 2 fail, 3 matches, and the result is 'Baja desactivada ' followed by the VeriFactu
        /// title. Any code outside 1 to 7 yields 'No contemplado'. Both titles are spliced into SQL
        /// string literals as plain text.
        /// </summary>
        private string cadenaCambio(string tcCampo)
        {
            string lcResultado = string.Empty;
            string lcTituloTBaI = FACTUCERT._TituloTBaIVeriFactu;
            string lcTituloVeri = FACTUCERT._TituloVeriFactu;

            lcResultado = DB.SQLIif(tcCampo + "=7", "'Baja " + lcTituloTBaI + "'", "'No contemplado'");
            lcResultado = DB.SQLIif(tcCampo + "=6", "'Alta " + lcTituloTBaI + "'", lcResultado);
            lcResultado = DB.SQLIif(tcCampo + "=5", "'Baja efectiva " + lcTituloVeri + "'", lcResultado);
            lcResultado = DB.SQLIif(tcCampo + "=4", "'Baja comunicada " + lcTituloVeri + "'", lcResultado);
            lcResultado = DB.SQLIif(tcCampo + "=3", "'Baja desactivada " + lcTituloVeri + "'", lcResultado);
            lcResultado = DB.SQLIif(tcCampo + "=2", "'Baja activada " + lcTituloVeri + "'", lcResultado);
            lcResultado = DB.SQLIif(tcCampo + "=1", "'Alta " + lcTituloVeri + "'", lcResultado);
            return lcResultado;
        }


        #endregion

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose and only if it exists.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. Each SetChildIndex(…, 0) brings a control to the front, and the
        /// last call wins, so ewgridDatos ends up in front, ahead of the title and the exit button.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHistoricoCambios));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ewgridDatos = new ewgrid();
            _Panel = new ewpanel();
            TituloGeneral = new ewPanelTitulo();
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            ((ISupportInitialize)ewgridDatos).BeginInit();
            TituloGeneral.SuspendLayout();
            SuspendLayout();
            // 
            // btSalir1
            // 
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btSalir1._Tooltip = "Abandonar la pantalla";
            btSalir1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            btSalir1.Location = new System.Drawing.Point(615, 312);
            btSalir1.Size = new System.Drawing.Size(90, 40);
            btSalir1.TabIndex = 10;
            // 
            // ewgridDatos
            // 
            ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            ewgridDatos._DescripcionOpcional = null;
            ewgridDatos._EditMode = false;
            ewgridDatos._EsOpcionalConfigUser = false;
            ewgridDatos._PermitirConfigUser = false;
            ewgridDatos._UsuarioPermiteConfigUser = false;
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            ewgridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            ewgridDatos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            ewgridDatos.DefaultCellStyle = dataGridViewCellStyle2;
            ewgridDatos.EnableHeadersVisualStyles = false;
            ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            ewgridDatos.Location = new System.Drawing.Point(11, 35);
            ewgridDatos.Name = "ewgridDatos";
            ewgridDatos.RowHeadersVisible = false;
            ewgridDatos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ewgridDatos.Size = new System.Drawing.Size(693, 270);
            ewgridDatos.TabIndex = 1;
            // 
            // _Panel
            // 
            _Panel.AllowDrop = true;
            _Panel.Dock = DockStyle.Fill;
            _Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            _Panel.Location = new System.Drawing.Point(0, 0);
            _Panel.Margin = new Padding(4);
            _Panel.Name = "_Panel";
            _Panel.Size = new System.Drawing.Size(248, 82);
            _Panel.TabIndex = 1;
            // 
            // TituloGeneral
            // 
            TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            TituloGeneral._Panel.Name = "_Panel";
            TituloGeneral._Panel.Size = new System.Drawing.Size(882, 25);
            TituloGeneral._Panel.TabIndex = 1;
            TituloGeneral._Titulo = "Cambios del sistema de facturación certificada";
            TituloGeneral.AllowDrop = true;
            TituloGeneral.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            TituloGeneral.Location = new System.Drawing.Point(8, 2);
            TituloGeneral.Margin = new Padding(0);
            TituloGeneral.Name = "TituloGeneral";
            TituloGeneral.Size = new System.Drawing.Size(697, 28);
            TituloGeneral.TabIndex = 48;
            // 
            // frmHistoricoCambios
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(714, 361);
            Controls.Add(ewgridDatos);
            Controls.Add(TituloGeneral);
            MinimumSize = new System.Drawing.Size(730, 400);
            Name = "frmHistoricoCambios";
            Text = "Históricos de cambios del sistema de facturación certificada";
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(TituloGeneral, 0);
            Controls.SetChildIndex(ewgridDatos, 0);
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ((ISupportInitialize)ewgridDatos).EndInit();
            TituloGeneral.ResumeLayout(false);
            ResumeLayout(false);

        }

        /// <summary>
        /// Created in InitializeComponent; obtenerDatos sets its data source, and OnClosing clears
        /// that source.
        /// </summary>
        protected ewgrid ewgridDatos;
        private IContainer components;
        private ewPanelTitulo TituloGeneral;
        private ewpanel _Panel;
        #endregion
    }
}
