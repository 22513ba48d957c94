using brinoria.articulo.Forms;
namespace brinoria.articulo.UserControls
{
    partial class ArticulosPaginaModulosTraza
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewFlowPanelModulosTrazabilidad = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelTrazabilidadPartidas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelModulosTrazabilidad = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelPartidas = new brinoria.objetos.ewpanel();
            this.txtDiasCaducidad = new brinoria.objetos.ewnumericupdown();
            this.ewlblDiasCaducidad = new brinoria.objetos.ewlabel();
            this.ewchkLoteSoloPeso = new brinoria.objetos.ewcheckbox();
            this.txtLoteFechaAlta = new brinoria.objetos.ewdate();
            this.ewlblLoteFechaAlta = new brinoria.objetos.ewlabel();
            this.ewFlowPanelTrazabilidadFitoges = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTrazabilidadFitoges = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelLoteRegistro = new brinoria.objetos.ewpanel();
            this.ewlblLoteFitoges = new brinoria.objetos.ewlabel();
            this.ewtxtLoteFitoges = new brinoria.objetos.ewtextbox();
            this.ewlblLoteRegistro = new brinoria.objetos.ewlabel();
            this.ewtxtLoteRegistro = new brinoria.objetos.ewtextbox();
            this.ewFlowPanelTrazabilidadCategorias = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTrazabilidadCategorias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelLoteCategorias = new brinoria.objetos.ewpanel();
            this.mtgCategorias = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowPanelModulosTrazabilidad.SuspendLayout();
            this.ewFlowPanelTrazabilidadPartidas.SuspendLayout();
            this.ewPanelModulosTrazabilidad.SuspendLayout();
            this.ewpanelPartidas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiasCaducidad)).BeginInit();
            this.ewFlowPanelTrazabilidadFitoges.SuspendLayout();
            this.ewPanelTrazabilidadFitoges.SuspendLayout();
            this.ewpanelLoteRegistro.SuspendLayout();
            this.ewFlowPanelTrazabilidadCategorias.SuspendLayout();
            this.ewPanelTrazabilidadCategorias.SuspendLayout();
            this.ewpanelLoteCategorias.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelModulosTrazabilidad
            // 
            this.ewFlowPanelModulosTrazabilidad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelModulosTrazabilidad.Controls.Add(this.ewFlowPanelTrazabilidadPartidas);
            this.ewFlowPanelModulosTrazabilidad.Controls.Add(this.ewFlowPanelTrazabilidadFitoges);
            this.ewFlowPanelModulosTrazabilidad.Controls.Add(this.ewFlowPanelTrazabilidadCategorias);
            this.ewFlowPanelModulosTrazabilidad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelModulosTrazabilidad.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelModulosTrazabilidad.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelModulosTrazabilidad.Name = "ewFlowPanelModulosTrazabilidad";
            this.ewFlowPanelModulosTrazabilidad.Size = new System.Drawing.Size(902, 452);
            this.ewFlowPanelModulosTrazabilidad.TabIndex = 18;
            // 
            // ewFlowPanelTrazabilidadPartidas
            // 
            this.ewFlowPanelTrazabilidadPartidas.AutoSize = true;
            this.ewFlowPanelTrazabilidadPartidas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTrazabilidadPartidas.Controls.Add(this.ewPanelModulosTrazabilidad);
            this.ewFlowPanelTrazabilidadPartidas.Controls.Add(this.ewpanelPartidas);
            this.ewFlowPanelTrazabilidadPartidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelTrazabilidadPartidas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTrazabilidadPartidas.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelTrazabilidadPartidas.Name = "ewFlowPanelTrazabilidadPartidas";
            this.ewFlowPanelTrazabilidadPartidas.Size = new System.Drawing.Size(896, 60);
            this.ewFlowPanelTrazabilidadPartidas.TabIndex = 1;
            // 
            // ewPanelModulosTrazabilidad
            // 
            this.ewPanelModulosTrazabilidad._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelModulosTrazabilidad._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosTrazabilidad._Panel.Name = "_Panel";
            this.ewPanelModulosTrazabilidad._Panel.Size = new System.Drawing.Size(895, 25);
            this.ewPanelModulosTrazabilidad._Panel.TabIndex = 1;
            this.ewPanelModulosTrazabilidad._Titulo = "Partidas";
            this.ewPanelModulosTrazabilidad.AllowDrop = true;
            this.ewPanelModulosTrazabilidad.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelModulosTrazabilidad.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelModulosTrazabilidad.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosTrazabilidad.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelModulosTrazabilidad.Name = "ewPanelModulosTrazabilidad";
            this.ewPanelModulosTrazabilidad.Size = new System.Drawing.Size(895, 25);
            this.ewPanelModulosTrazabilidad.TabIndex = 2;
            this.ewPanelModulosTrazabilidad.TabStop = false;
            // 
            // ewpanelPartidas
            // 
            this.ewpanelPartidas.AutoSize = true;
            this.ewpanelPartidas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPartidas.Controls.Add(this.txtDiasCaducidad);
            this.ewpanelPartidas.Controls.Add(this.ewlblDiasCaducidad);
            this.ewpanelPartidas.Controls.Add(this.ewchkLoteSoloPeso);
            this.ewpanelPartidas.Controls.Add(this.txtLoteFechaAlta);
            this.ewpanelPartidas.Controls.Add(this.ewlblLoteFechaAlta);
            this.ewpanelPartidas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPartidas.Location = new System.Drawing.Point(3, 28);
            this.ewpanelPartidas.Name = "ewpanelPartidas";
            this.ewpanelPartidas.Size = new System.Drawing.Size(880, 29);
            this.ewpanelPartidas.TabIndex = 15;
            // 
            // txtDiasCaducidad
            // 
            this.txtDiasCaducidad._ErrorValidation = false;
            this.txtDiasCaducidad._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDiasCaducidad._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDiasCaducidad._ReadOnly = false;
            this.txtDiasCaducidad._SelectOnEntry = false;
            this.txtDiasCaducidad._Tooltip = "";
            this.txtDiasCaducidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDiasCaducidad.Location = new System.Drawing.Point(797, 2);
            this.txtDiasCaducidad.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.txtDiasCaducidad.Name = "txtDiasCaducidad";
            this.txtDiasCaducidad.Size = new System.Drawing.Size(80, 24);
            this.txtDiasCaducidad.TabIndex = 27;
            this.txtDiasCaducidad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiasCaducidad.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblDiasCaducidad
            // 
            this.ewlblDiasCaducidad.AutoSize = true;
            this.ewlblDiasCaducidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDiasCaducidad.Location = new System.Drawing.Point(631, 6);
            this.ewlblDiasCaducidad.Name = "ewlblDiasCaducidad";
            this.ewlblDiasCaducidad.Size = new System.Drawing.Size(119, 17);
            this.ewlblDiasCaducidad.TabIndex = 26;
            this.ewlblDiasCaducidad.Text = "Días de caducidad:";
            // 
            // ewchkLoteSoloPeso
            // 
            this.ewchkLoteSoloPeso._GuardarEnSettings = false;
            this.ewchkLoteSoloPeso._OpcionConfiguracion = "";
            this.ewchkLoteSoloPeso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkLoteSoloPeso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkLoteSoloPeso.AutoSize = true;
            this.ewchkLoteSoloPeso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkLoteSoloPeso.Location = new System.Drawing.Point(396, 3);
            this.ewchkLoteSoloPeso.Name = "ewchkLoteSoloPeso";
            this.ewchkLoteSoloPeso.Size = new System.Drawing.Size(104, 21);
            this.ewchkLoteSoloPeso.TabIndex = 20;
            this.ewchkLoteSoloPeso.Text = "Venta a peso";
            this.ewchkLoteSoloPeso.UseVisualStyleBackColor = true;
            // 
            // txtLoteFechaAlta
            // 
            this.txtLoteFechaAlta._ErrorValidation = false;
            this.txtLoteFechaAlta._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtLoteFechaAlta._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtLoteFechaAlta._Intervalo_Ejercicio = false;
            this.txtLoteFechaAlta.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtLoteFechaAlta.Checked = false;
            this.txtLoteFechaAlta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtLoteFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.2F);
            this.txtLoteFechaAlta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtLoteFechaAlta.Location = new System.Drawing.Point(128, 1);
            this.txtLoteFechaAlta.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLoteFechaAlta.Name = "txtLoteFechaAlta";
            this.txtLoteFechaAlta.Size = new System.Drawing.Size(138, 24);
            this.txtLoteFechaAlta.TabIndex = 19;
            // 
            // ewlblLoteFechaAlta
            // 
            this.ewlblLoteFechaAlta.AutoSize = true;
            this.ewlblLoteFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblLoteFechaAlta.Location = new System.Drawing.Point(10, 6);
            this.ewlblLoteFechaAlta.Name = "ewlblLoteFechaAlta";
            this.ewlblLoteFechaAlta.Size = new System.Drawing.Size(69, 17);
            this.ewlblLoteFechaAlta.TabIndex = 18;
            this.ewlblLoteFechaAlta.Text = "Fecha alta:";
            // 
            // ewFlowPanelTrazabilidadFitoges
            // 
            this.ewFlowPanelTrazabilidadFitoges.AutoSize = true;
            this.ewFlowPanelTrazabilidadFitoges.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTrazabilidadFitoges.Controls.Add(this.ewPanelTrazabilidadFitoges);
            this.ewFlowPanelTrazabilidadFitoges.Controls.Add(this.ewpanelLoteRegistro);
            this.ewFlowPanelTrazabilidadFitoges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelTrazabilidadFitoges.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTrazabilidadFitoges.Location = new System.Drawing.Point(3, 69);
            this.ewFlowPanelTrazabilidadFitoges.Name = "ewFlowPanelTrazabilidadFitoges";
            this.ewFlowPanelTrazabilidadFitoges.Size = new System.Drawing.Size(896, 60);
            this.ewFlowPanelTrazabilidadFitoges.TabIndex = 2;
            // 
            // ewPanelTrazabilidadFitoges
            // 
            this.ewPanelTrazabilidadFitoges._Panel.AllowDrop = true;
            this.ewPanelTrazabilidadFitoges._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTrazabilidadFitoges._Panel.Name = "_Panel";
            this.ewPanelTrazabilidadFitoges._Panel.Size = new System.Drawing.Size(893, 65535);
            this.ewPanelTrazabilidadFitoges._Panel.TabIndex = 1;
            this.ewPanelTrazabilidadFitoges._Titulo = "Fitosanitario";
            this.ewPanelTrazabilidadFitoges.AllowDrop = true;
            this.ewPanelTrazabilidadFitoges.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTrazabilidadFitoges.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTrazabilidadFitoges.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTrazabilidadFitoges.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTrazabilidadFitoges.Name = "ewPanelTrazabilidadFitoges";
            this.ewPanelTrazabilidadFitoges.Size = new System.Drawing.Size(895, 25);
            this.ewPanelTrazabilidadFitoges.TabIndex = 17;
            this.ewPanelTrazabilidadFitoges.TabStop = false;
            // 
            // ewpanelLoteRegistro
            // 
            this.ewpanelLoteRegistro.AutoSize = true;
            this.ewpanelLoteRegistro.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelLoteRegistro.Controls.Add(this.ewlblLoteFitoges);
            this.ewpanelLoteRegistro.Controls.Add(this.ewtxtLoteFitoges);
            this.ewpanelLoteRegistro.Controls.Add(this.ewlblLoteRegistro);
            this.ewpanelLoteRegistro.Controls.Add(this.ewtxtLoteRegistro);
            this.ewpanelLoteRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLoteRegistro.Location = new System.Drawing.Point(3, 28);
            this.ewpanelLoteRegistro.Name = "ewpanelLoteRegistro";
            this.ewpanelLoteRegistro.Size = new System.Drawing.Size(880, 29);
            this.ewpanelLoteRegistro.TabIndex = 16;
            // 
            // ewlblLoteFitoges
            // 
            this.ewlblLoteFitoges.AutoSize = true;
            this.ewlblLoteFitoges.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblLoteFitoges.Location = new System.Drawing.Point(603, 4);
            this.ewlblLoteFitoges.Name = "ewlblLoteFitoges";
            this.ewlblLoteFitoges.Size = new System.Drawing.Size(53, 17);
            this.ewlblLoteFitoges.TabIndex = 21;
            this.ewlblLoteFitoges.Text = "Fitoges:";
            // 
            // ewtxtLoteFitoges
            // 
            this.ewtxtLoteFitoges._CanChangeStyle = false;
            this.ewtxtLoteFitoges._ErrorValidation = false;
            this.ewtxtLoteFitoges._NoMostrarTecladoTactil = false;
            this.ewtxtLoteFitoges._PasswordChar = '\0';
            this.ewtxtLoteFitoges._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtLoteFitoges._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtLoteFitoges._SoloNumeros = false;
            this.ewtxtLoteFitoges._Tactil_Teclat_Numeric = false;
            this.ewtxtLoteFitoges._Tooltip = "";
            this.ewtxtLoteFitoges.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtLoteFitoges.Location = new System.Drawing.Point(672, 1);
            this.ewtxtLoteFitoges.Name = "ewtxtLoteFitoges";
            this.ewtxtLoteFitoges.Size = new System.Drawing.Size(205, 24);
            this.ewtxtLoteFitoges.TabIndex = 23;
            // 
            // ewlblLoteRegistro
            // 
            this.ewlblLoteRegistro.AutoSize = true;
            this.ewlblLoteRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblLoteRegistro.Location = new System.Drawing.Point(10, 6);
            this.ewlblLoteRegistro.Name = "ewlblLoteRegistro";
            this.ewlblLoteRegistro.Size = new System.Drawing.Size(60, 17);
            this.ewlblLoteRegistro.TabIndex = 21;
            this.ewlblLoteRegistro.Text = "Registro:";
            // 
            // ewtxtLoteRegistro
            // 
            this.ewtxtLoteRegistro._CanChangeStyle = false;
            this.ewtxtLoteRegistro._ErrorValidation = false;
            this.ewtxtLoteRegistro._NoMostrarTecladoTactil = false;
            this.ewtxtLoteRegistro._PasswordChar = '\0';
            this.ewtxtLoteRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtLoteRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtLoteRegistro._SoloNumeros = false;
            this.ewtxtLoteRegistro._Tactil_Teclat_Numeric = false;
            this.ewtxtLoteRegistro._Tooltip = "";
            this.ewtxtLoteRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtLoteRegistro.Location = new System.Drawing.Point(128, 2);
            this.ewtxtLoteRegistro.Name = "ewtxtLoteRegistro";
            this.ewtxtLoteRegistro.Size = new System.Drawing.Size(205, 24);
            this.ewtxtLoteRegistro.TabIndex = 21;
            // 
            // ewFlowPanelTrazabilidadCategorias
            // 
            this.ewFlowPanelTrazabilidadCategorias.AutoSize = true;
            this.ewFlowPanelTrazabilidadCategorias.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTrazabilidadCategorias.Controls.Add(this.ewPanelTrazabilidadCategorias);
            this.ewFlowPanelTrazabilidadCategorias.Controls.Add(this.ewpanelLoteCategorias);
            this.ewFlowPanelTrazabilidadCategorias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelTrazabilidadCategorias.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTrazabilidadCategorias.Location = new System.Drawing.Point(3, 135);
            this.ewFlowPanelTrazabilidadCategorias.Name = "ewFlowPanelTrazabilidadCategorias";
            this.ewFlowPanelTrazabilidadCategorias.Size = new System.Drawing.Size(896, 284);
            this.ewFlowPanelTrazabilidadCategorias.TabIndex = 3;
            // 
            // ewPanelTrazabilidadCategorias
            // 
            this.ewPanelTrazabilidadCategorias._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTrazabilidadCategorias._Panel.Name = "_Panel";
            this.ewPanelTrazabilidadCategorias._Panel.Size = new System.Drawing.Size(200, 120);
            this.ewPanelTrazabilidadCategorias._Panel.TabIndex = 1;
            this.ewPanelTrazabilidadCategorias._Titulo = "Categorías";
            this.ewPanelTrazabilidadCategorias.AllowDrop = true;
            this.ewPanelTrazabilidadCategorias.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTrazabilidadCategorias.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTrazabilidadCategorias.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTrazabilidadCategorias.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTrazabilidadCategorias.Name = "ewPanelTrazabilidadCategorias";
            this.ewPanelTrazabilidadCategorias.Size = new System.Drawing.Size(895, 25);
            this.ewPanelTrazabilidadCategorias.TabIndex = 17;
            this.ewPanelTrazabilidadCategorias.TabStop = false;
            // 
            // ewpanelLoteCategorias
            // 
            this.ewpanelLoteCategorias.Controls.Add(this.mtgCategorias);
            this.ewpanelLoteCategorias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelLoteCategorias.Location = new System.Drawing.Point(3, 28);
            this.ewpanelLoteCategorias.Name = "ewpanelLoteCategorias";
            this.ewpanelLoteCategorias.Size = new System.Drawing.Size(890, 253);
            this.ewpanelLoteCategorias.TabIndex = 3;
            // 
            // mtgCategorias
            // 
            this.mtgCategorias._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgCategorias._Anadir_Text = "&Añadir";
            this.mtgCategorias._Anadir_Tooltip = "";
            this.mtgCategorias._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgCategorias._Borrar_Text = "&Borrar";
            this.mtgCategorias._Borrar_Tooltip = "";
            this.mtgCategorias._CurrentCel = null;
            this.mtgCategorias._Insertar_Text = "Insertar";
            this.mtgCategorias._Insertar_Tooltip = "";
            this.mtgCategorias._InsertarConIntro = true;
            this.mtgCategorias._ManteTRel = null;
            this.mtgCategorias._MostrarBrowMante = false;
            this.mtgCategorias._ReadOnly = false;
            this.mtgCategorias._RecuadroVisible = true;
            this.mtgCategorias._Tactil = false;
            this.mtgCategorias._Texto_Borrar_Registro = "";
            this.mtgCategorias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgCategorias.Location = new System.Drawing.Point(0, 0);
            this.mtgCategorias.Name = "mtgCategorias";
            this.mtgCategorias.Size = new System.Drawing.Size(890, 253);
            this.mtgCategorias.TabIndex = 3;
            // 
            // ArticulosPaginaModulosTraza
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelModulosTrazabilidad);
            this.Name = "ArticulosPaginaModulosTraza";
            this.Size = new System.Drawing.Size(902, 452);
            this.ewFlowPanelModulosTrazabilidad.ResumeLayout(false);
            this.ewFlowPanelModulosTrazabilidad.PerformLayout();
            this.ewFlowPanelTrazabilidadPartidas.ResumeLayout(false);
            this.ewFlowPanelTrazabilidadPartidas.PerformLayout();
            this.ewPanelModulosTrazabilidad.ResumeLayout(false);
            this.ewpanelPartidas.ResumeLayout(false);
            this.ewpanelPartidas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiasCaducidad)).EndInit();
            this.ewFlowPanelTrazabilidadFitoges.ResumeLayout(false);
            this.ewFlowPanelTrazabilidadFitoges.PerformLayout();
            this.ewPanelTrazabilidadFitoges.ResumeLayout(false);
            this.ewpanelLoteRegistro.ResumeLayout(false);
            this.ewpanelLoteRegistro.PerformLayout();
            this.ewFlowPanelTrazabilidadCategorias.ResumeLayout(false);
            this.ewPanelTrazabilidadCategorias.ResumeLayout(false);
            this.ewpanelLoteCategorias.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion
        private objetos.ewFlowLayoutPanel ewFlowPanelModulosTrazabilidad;

        private objetos.ewFlowLayoutPanel ewFlowPanelTrazabilidadPartidas;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelModulosTrazabilidad;
        private brinoria.objetos.ewpanel ewpanelPartidas;
        private objetos.ewnumericupdown txtDiasCaducidad;
        private objetos.ewlabel ewlblDiasCaducidad;
        private objetos.ewcheckbox ewchkLoteSoloPeso;
        private objetos.ewdate txtLoteFechaAlta;
        private objetos.ewlabel ewlblLoteFechaAlta;
        private objetos.ewFlowLayoutPanel ewFlowPanelTrazabilidadFitoges;
        private objetos.UserControls.ewPanelTitulo ewPanelTrazabilidadFitoges;
        private objetos.ewpanel ewpanelLoteRegistro;
        private objetos.ewlabel ewlblLoteFitoges;
        private objetos.ewtextbox ewtxtLoteFitoges;
        private objetos.ewlabel ewlblLoteRegistro;
        private objetos.ewtextbox ewtxtLoteRegistro;
        private objetos.ewFlowLayoutPanel ewFlowPanelTrazabilidadCategorias;
        private objetos.UserControls.ewPanelTitulo ewPanelTrazabilidadCategorias;
        private objetos.ewpanel ewpanelLoteCategorias;
        private brinoria.objetos.UserControls.Mantegrid mtgCategorias;
    }
}
