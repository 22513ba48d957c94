using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
    public class frmMantenimientoNotas : brinoria.formul.Forms.FormMante
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Descripción de método: devuelve el objeto de negocio según tipo cast
        /// </summary>
        public NotasAsiMem _Nota
        {
            get
            {
                return (NotasAsiMem)_ewMante; //devuelve objeto tipado.
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public frmMantenimientoNotas()
        {
            InitializeComponent();
        }

        private void ewTextBoxNumero_Leave(object sender, EventArgs e)
        {
            if (this._Nota._LoadNumero(ewTxtNumero.Text))
                this._Binding();
            else
                base._MessageBox("Asiento inexistente", Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);


        }

        protected override void _Binding()
        {
            base._Binding();

            this.ewGridAsientos.DataSource = this._Nota._Asientos;

            ewTxtFecha.DataBindings.Clear();
            ewTxtFecha.DataBindings.Add("Text", this._Nota, "_Fecha");

            txtNotasMen.DataBindings.Clear();
            txtNotasMen.DataBindings.Add("_Codigo", this._Nota, "_Tipo");

            ewTxtObservaciones.DataBindings.Clear();
            ewTxtObservaciones.DataBindings.Add("Text", this._Nota, "_Observaciones");

            this.ewTxtNumero.Text = this._Nota._Numero;
        }

        protected override bool _Guardar()
        {
            bool lResultado = false;

            if (string.IsNullOrWhiteSpace(this._Nota._Tipo))
            {
                if (System.Windows.Forms.DialogResult.Yes == base._MessageBox("No ha seleccionado un tipo de nota. Se borrarán las observaciones. ¿Desea continuar?", this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2))
                {
                    this.ewTxtObservaciones.Text = this._Nota._Observaciones = string.Empty;
                    lResultado = base._Guardar();
                }
            }
            else
            {
                lResultado = base._Guardar();
            }

            return lResultado;
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            ewTxtFecha.ReadOnly = true;
            ewGridAsientos.ReadOnly = true;
            ewTxtNumero.ReadOnly = this.ewtextboxCodigo.ReadOnly;

            var lReadOnly = base.ewtextboxNombre.ReadOnly;
            int lNum = 0;

            if (this._Nota != null && this._Nota._Asientos != null)
                lNum = this._Nota._Asientos.AsEnumerable().
                    Where(loRow => !string.IsNullOrEmpty(Convert.ToString(loRow["FACTURA"]).Trim())).
                    Select(loRow => Convert.ToString(loRow["FACTURA"]).Trim()).Distinct().Count();

            this.txtNotasMen._ReadOnly = lReadOnly || lNum > 1;
            this.ewTxtObservaciones.ReadOnly = lReadOnly || lNum > 1;
        }

        protected override void _BloquearOpcionesMenu()
        {
            ToolStripItem loToolStripMenuItemEditar = this.btToolStripMantenimientos.Items["tsbEditar"];
            ToolStripItem loToolStripMenuItemEliminar = this.btToolStripMantenimientos.Items["tsbEliminar"];

            loToolStripMenuItemEditar.Enabled = true; 
            loToolStripMenuItemEliminar.Enabled = true;

            if (this._Nota != null && this._Nota._Asientos != null)
            {
                var lNum = this._Nota._Asientos.AsEnumerable().
                    Where(loRow => !string.IsNullOrEmpty(Convert.ToString(loRow["FACTURA"]).Trim())).
                    Select(loRow => Convert.ToString(loRow["FACTURA"]).Trim()).Distinct().Count();

                this._Permitir_edicion_Menu = this._Permitir_borrado_Menu = lNum <= 1;

                loToolStripMenuItemEditar.Enabled = this._Permitir_edicion_Menu;
                loToolStripMenuItemEliminar.Enabled = this._Permitir_borrado_Menu;
                
            }

            base._BloquearOpcionesMenu();
        }
                        
        private void frmMantenimientoNotas_Load(object sender, EventArgs e)
        {
            this.ewGridAsientos.AutoGenerateColumns = false;
            this.ewGridAsientos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;

            using (var loColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loColumn.Name = "CUENTA";
                loColumn.DataPropertyName = "CUENTA";
                loColumn.HeaderText = "Cuenta ";
                loColumn.ValueType = typeof(string);
                loColumn.ReadOnly = true;

                this.ewGridAsientos.Columns.Add(loColumn);
            }

            using (var loColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loColumn.Name = "DEFINICION";
                loColumn.DataPropertyName = "DEFINICION";
                loColumn.HeaderText = "Definición ";
                loColumn.ValueType = typeof(string);
                loColumn.ReadOnly = true;

                this.ewGridAsientos.Columns.Add(loColumn);
            }

            using (var loColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loColumn.Name = "DEBE";
                loColumn.DataPropertyName = "DEBE_TEXT";
                loColumn.HeaderText = "Debe ";
                loColumn.ValueType = typeof(string);
                loColumn.ReadOnly = true;
                loColumn.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

                this.ewGridAsientos.Columns.Add(loColumn);
            }

            using (var loColumn = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loColumn.Name = "HABER";
                loColumn.DataPropertyName = "HABER_TEXT";
                loColumn.HeaderText = "Haber ";
                loColumn.ValueType = typeof(string);
                loColumn.ReadOnly = true;
                loColumn.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

                this.ewGridAsientos.Columns.Add(loColumn);
            }


            if (string.IsNullOrWhiteSpace(Convert.ToString(this._Nota._Numero)) && !string.IsNullOrWhiteSpace(Convert.ToString(this._Nota._Codigo)))
            {
                ((NotasAsiMem)this._ewMante)._Load();
            }

            this.ewTxtNumero.Focus();
            this.ewtextboxCodigo.Visible = false;
        }

        protected override void _Nuevo()
        {

            ewTxtNumero.Text = string.Empty;
            this._Nota._LoadNumero("");
            this._Binding();

            base._Nuevo();
            ewTxtNumero.Focus();
        }
                

        protected override bool _Eliminar()
        {
            if (base._Eliminar())
            {
                this._Nuevo();
                return true;
            }
            return false;
        }
        private void ewTxtNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMantenimientoNotas));
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewGridAsientos = new brinoria.objetos.ewgrid();
            this.txtNotasMen = new brinoria.txtbox.UserControls.txtNotasMen();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewTxtObservaciones = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTxtNumero = new brinoria.objetos.ewtextbox();
            this.ewTxtFecha = new brinoria.objetos.ewtextbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridAsientos)).BeginInit();
            this.ewpanel2.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre.Location = new System.Drawing.Point(491, 36);
            this.ewtextboxNombre.Size = new System.Drawing.Size(119, 24);
            this.ewtextboxNombre.TabStop = false;
            this.ewtextboxNombre.Visible = false;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo.Location = new System.Drawing.Point(563, 12);
            this.ewtextboxCodigo.TabStop = false;
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(227, 21);
            this.ewlabelNombre.Size = new System.Drawing.Size(44, 17);
            this.ewlabelNombre.TabIndex = 4;
            this.ewlabelNombre.Text = "Fecha:";
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(35, 21);
            this.ewlabelCodigo.Size = new System.Drawing.Size(74, 17);
            this.ewlabelCodigo.TabIndex = 1;
            this.ewlabelCodigo.Text = "Nº Asiento:";
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewTxtFecha);
            this.tabPageCodigoNombre.Controls.Add(this.ewTxtNumero);
            this.tabPageCodigoNombre.Controls.Add(this.ewlabel1);
            this.tabPageCodigoNombre.Controls.Add(this.txtNotasMen);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.txtNotasMen, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabel1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewTxtNumero, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewTxtFecha, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Size = new System.Drawing.Size(637, 433);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtablelayoutpanel1);
            this.tpGeneral.Size = new System.Drawing.Size(629, 404);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(637, 605);
            this._oToolStripContainer.Size = new System.Drawing.Size(637, 605);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(623, 17);
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 71);
            this.ewPanelTituloLineaDetalles.Visible = false;
            _btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            _btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(200, 100);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewGridAsientos);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10, 35, 10, 10);
            this.ewpanel1.Size = new System.Drawing.Size(623, 199);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewGridAsientos
            // 
            this.ewGridAsientos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridAsientos.AllowUserToAddRows = false;
            this.ewGridAsientos.AllowUserToDeleteRows = false;
            this.ewGridAsientos.AllowUserToOrderColumns = true;
            this.ewGridAsientos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridAsientos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridAsientos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridAsientos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridAsientos.EnableHeadersVisualStyles = false;
            this.ewGridAsientos.Location = new System.Drawing.Point(10, 35);
            this.ewGridAsientos.Name = "ewGridAsientos";
            this.ewGridAsientos.RowHeadersVisible = false;
            this.ewGridAsientos.Size = new System.Drawing.Size(603, 154);
            this.ewGridAsientos.TabIndex = 0;
            // 
            // txtNotasMen
            // 
            this.txtNotasMen._Alto_Despleg_Combo = 106;
            this.txtNotasMen._Ancho_Despleg_Combo = 197;
            this.txtNotasMen._Autoload_Mante_FirstValue = false;
            this.txtNotasMen._CaracterAncho = ' ';
            this.txtNotasMen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtNotasMen._Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtNotasMen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNotasMen._ListaTodosCodigos")));
            this.txtNotasMen._Mostrar_Mensaje = true;
            this.txtNotasMen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtNotasMen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNotasMen.Location = new System.Drawing.Point(118, 49);
            this.txtNotasMen.Margin = new System.Windows.Forms.Padding(2);
            this.txtNotasMen.Name = "txtNotasMen";
            this.txtNotasMen.Size = new System.Drawing.Size(262, 26);
            this.txtNotasMen.TabIndex = 6;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewTxtObservaciones);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(10, 35, 10, 10);
            this.ewpanel2.Size = new System.Drawing.Size(623, 199);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewTxtObservaciones
            // 
            this.ewTxtObservaciones._CanChangeStyle = false;
            this.ewTxtObservaciones._NoMostrarTecladoTactil = false;
            this.ewTxtObservaciones._PasswordChar = '\0';
            this.ewTxtObservaciones._SoloNumeros = false;
            this.ewTxtObservaciones._Tactil_Teclat_Numeric = false;
            this.ewTxtObservaciones._Tooltip = "";
            this.ewTxtObservaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTxtObservaciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtObservaciones.Location = new System.Drawing.Point(10, 35);
            this.ewTxtObservaciones.Multiline = true;
            this.ewTxtObservaciones.Name = "ewTxtObservaciones";
            this.ewTxtObservaciones.Size = new System.Drawing.Size(603, 154);
            this.ewTxtObservaciones.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(35, 54);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(40, 17);
            this.ewlabel1.TabIndex = 5;
            this.ewlabel1.Text = "Nota:";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(623, 398);
            this.ewtablelayoutpanel1.TabIndex = 2;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(623, 199);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Asiento";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(623, 199);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewpanel2);
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(623, 199);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Observaciones";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 199);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(623, 199);
            this.ewPanelTitulo2.TabIndex = 1;
            // 
            // ewTxtNumero
            // 
            this.ewTxtNumero._CanChangeStyle = false;
            this.ewTxtNumero._NoMostrarTecladoTactil = false;
            this.ewTxtNumero._PasswordChar = '\0';
            this.ewTxtNumero._SoloNumeros = false;
            this.ewTxtNumero._Tactil_Teclat_Numeric = false;
            this.ewTxtNumero._Tooltip = "";
            this.ewTxtNumero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtNumero.Location = new System.Drawing.Point(118, 18);
            this.ewTxtNumero.MaxLength = 9;
            this.ewTxtNumero.Name = "ewTxtNumero";
            this.ewTxtNumero.Size = new System.Drawing.Size(100, 22);
            this.ewTxtNumero.TabIndex = 2;
            this.ewTxtNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewTxtNumero_KeyPress);
            this.ewTxtNumero.Leave += new System.EventHandler(this.ewTextBoxNumero_Leave);
            // 
            // ewTxtFecha
            // 
            this.ewTxtFecha._CanChangeStyle = false;
            this.ewTxtFecha._NoMostrarTecladoTactil = false;
            this.ewTxtFecha._PasswordChar = '\0';
            this.ewTxtFecha._SoloNumeros = false;
            this.ewTxtFecha._Tactil_Teclat_Numeric = false;
            this.ewTxtFecha._Tooltip = "";
            this.ewTxtFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtFecha.Location = new System.Drawing.Point(280, 18);
            this.ewTxtFecha.Name = "ewTxtFecha";
            this.ewTxtFecha.Size = new System.Drawing.Size(100, 22);
            this.ewTxtFecha.TabIndex = 4;
            // 
            // frmMantenimientoNotas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 638);
            this.Name = "frmMantenimientoNotas";
            this.Text = "frmMantenimientoNotas";
            this.Load += new System.EventHandler(this.frmMantenimientoNotas_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridAsientos)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabPage tabPage1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewgrid ewGridAsientos;
        private brinoria.txtbox.UserControls.txtNotasMen txtNotasMen;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewtextbox ewTxtObservaciones;
        private brinoria.objetos.ewtextbox ewTxtNumero;
        private brinoria.objetos.ewtextbox ewTxtFecha;

    }
}
