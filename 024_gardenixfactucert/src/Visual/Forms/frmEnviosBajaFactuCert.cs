/*
 * Shows, in a fixed-size read-only window, the deregistration sends assigned to _datos, one grid
 * row each with terminal, send date, deregistration date and result. The constructor builds the
 * designer controls. Outside design mode it also hides the base form's extra options and
 * subscribes Load and KeyPress, which OnClosing unsubscribes. Columns and data binding are created
 * only in the Load handler, so _datos must be set before the form is shown for any rows to appear.
 * Pressing Escape closes the window.
 */
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using gardenix.factucert.DataAccess.Dto;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.factucert.Visual.Forms
{
    public class frmEnviosBajaFactuCert : FormSalir
    {

        private List<EnviosBajaDTO> datos;        
        private System.ComponentModel.IContainer components;
        protected ewgrid ewgridDatos;
        private ewPanelTitulo TituloGeneral;
        private ewpanel _Panel;
        private ewlabel ewLabel1;
        private ewlabel ewlabel2;
        private ewlabel ewlabel3;

        /// <summary>
        /// The list is read only when the form loads; assigning a new list afterwards does not
        /// rebind the grid.
        /// </summary>
        public List<EnviosBajaDTO> _datos 
        {
            get { return datos; }
            set { datos = value; }
        }

        public frmEnviosBajaFactuCert()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                constructorVarios();
                programarEventos();
            }
            _Pantalla = "ENVIOSBAJA";
        }

        private void constructorVarios()
        {
            _MostrarAccesoFavoritos = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarCrearAccesoDirecto = false;
            _Pantalla = "ENVIOSBAJA";
        }

        private void programarEventos()
        {
            Load += new EventHandler(frmFicherosEnviados_Load);
            KeyPress += new KeyPressEventHandler(FrmFicherosEnviados_KeyPress);
        }

        private void cancelarEventos()
        {
            Load -= new EventHandler(frmFicherosEnviados_Load);
            KeyPress -= new KeyPressEventHandler(FrmFicherosEnviados_KeyPress);
        }

        /// <summary>
        /// Removes the handlers added by programarEventos before the base closing logic runs.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            cancelarEventos();
            base.OnClosing(e);
        }

        //FRMFICHEROSENVIADOS Events
        private void frmFicherosEnviados_Load(Object sender, EventArgs e)
        {
            configurarGrid();
        }

        private void FrmFicherosEnviados_KeyPress(System.Object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27) //ESC
                Close();
        }

        private void configurarGrid()
        {
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDatos.ReadOnly = true;
            // With auto-generation off, only the four columns added below appear. Each one binds
            // through its DataPropertyName to the property of that name on the list items.
            ewgridDatos.AutoGenerateColumns = false;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;
            ewgridDatos.AllowUserToResizeColumns = false;
            ewgridDatos.AllowUserToResizeRows = false;
            ewgridDatos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // Clearing first removes any existing columns, so running this again does not
            // duplicate them.
            ewgridDatos.Columns.Clear();
            ewDataGridViewTextBoxColumn col1 = new ewDataGridViewTextBoxColumn();
            col1.Name = "terminal";
            col1.DataPropertyName = "terminal";
            col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col1.HeaderText = "Terminal";
            col1.ValueType = typeof(string);
            col1.Visible = true;
            col1._NoParar = false;
            col1.ReadOnly = true;
            col1.Width = 150;
            ewgridDatos.Columns.Add(col1);

            ewDataGridViewTextBoxColumn col2 = new ewDataGridViewTextBoxColumn();
            col2.Name = "fechaenvio";
            col2.DataPropertyName = "fechaenvio";
            col2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col2.HeaderText = "Fecha envío";
            col2.ValueType = typeof(DateTime);
            col2.Visible = true;
            col2._NoParar = false;
            col2.ReadOnly = true;
            col2.Width = 110;
            ewgridDatos.Columns.Add(col2);

            ewDataGridViewTextBoxColumn col3 = new ewDataGridViewTextBoxColumn();
            col3.Name = "fechabaja";
            col3.DataPropertyName = "fechabaja";
            col3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col3.HeaderText = "Fecha baja";
            col3.ValueType = typeof(DateTime);
            col3.Visible = true;
            col3._NoParar = false;
            col3.ReadOnly = true;
            col3.Width = 110;
            ewgridDatos.Columns.Add(col3);

            ewDataGridViewTextBoxColumn col4 = new ewDataGridViewTextBoxColumn();
            col4.Name = "resultado";
            col4.DataPropertyName = "resultado";
            col4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col4.HeaderText = "Resultado envío baja";
            col4.ValueType = typeof(string);
            col4.Visible = true;
            col4._NoParar = false;
            col4.ReadOnly = true;
            col4.Width = 200;
            // Fill mode makes this last column take the width left over after the three
            // fixed-width columns, so the result text widens with the grid.
            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridDatos.Columns.Add(col4);

            // Binds the list as it is at this moment; a null list leaves the grid empty.
            ewgridDatos.DataSource = _datos;
            ewgridDatos._FiltrarPorColumna = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// The AutoSize header height mode set here is replaced by DisableResizing in
        /// configurarGrid at load. The equal minimum and maximum sizes, together with the fixed
        /// single border, keep the window from being resized.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnviosBajaFactuCert));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.ewgridDatos = new ewgrid();
            this._Panel = new ewpanel();
            this.TituloGeneral = new ewPanelTitulo();
            this.ewLabel1 = new ewlabel();
            this.ewlabel2 = new ewlabel();
            this.ewlabel3 = new ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.TituloGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1._Tooltip = "Abandonar la pantalla";
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(520, 346);
            this.btSalir1.Size = new System.Drawing.Size(90, 40);
            this.btSalir1.TabIndex = 10;
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDatos._DescripcionOpcional = null;
            this.ewgridDatos._EditMode = false;
            this.ewgridDatos._EsOpcionalConfigUser = false;
            this.ewgridDatos._PermitirConfigUser = false;
            this.ewgridDatos._UsuarioPermiteConfigUser = false;
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(11, 120);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDatos.Size = new System.Drawing.Size(598, 219);
            this.ewgridDatos.TabIndex = 1;
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(248, 82);
            this._Panel.TabIndex = 1;
            // 
            // TituloGeneral._Panel
            // 
            this.TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral._Panel.Name = "_Panel";
            this.TituloGeneral._Panel.Size = new System.Drawing.Size(882, 25);
            this.TituloGeneral._Panel.TabIndex = 1;
            this.TituloGeneral._Titulo = "Envío de fichero de baja a la AEAT para los siguientes terminales";
            // 
            // TituloGeneral
            // 
            this.TituloGeneral.AllowDrop = true;
            this.TituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGeneral.Location = new System.Drawing.Point(8, 2);
            this.TituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGeneral.Name = "TituloGeneral";
            this.TituloGeneral.Size = new System.Drawing.Size(602, 28);
            this.TituloGeneral.TabIndex = 48;
            // 
            // ewLabel1
            // 
            this.ewLabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel1.AutoSize = true;
            this.ewLabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel1.Location = new System.Drawing.Point(13, 40);
            this.ewLabel1.Name = "ewLabel1";
            this.ewLabel1.Size = new System.Drawing.Size(325, 17);
            this.ewLabel1.TabIndex = 52;
            this.ewLabel1.Text = "Se ha realizado el envío de baja automático a la AEAT.";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(13, 63);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(598, 17);
            this.ewlabel2.TabIndex = 53;
            this.ewlabel2.Text = "Si no se ha podido enviar la baja en algún terminal, ha de enviar algún registro " +
    "de facturación desde";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(13, 86);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(290, 17);
            this.ewlabel3.TabIndex = 54;
            this.ewlabel3.Text = "dicho terminal para comunicar la baja a la AEAT.";
            // 
            // frmEnviosBajaFactuCert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(619, 395);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewLabel1);
            this.Controls.Add(this.TituloGeneral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(635, 434);
            this.MinimumSize = new System.Drawing.Size(635, 434);
            this.Name = "frmEnviosBajaFactuCert";
            this.Text = "Envío Baja VERI*FACTU a la AEAT";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.TituloGeneral, 0);
            this.Controls.SetChildIndex(this.ewLabel1, 0);
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.ewlabel3, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.TituloGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
