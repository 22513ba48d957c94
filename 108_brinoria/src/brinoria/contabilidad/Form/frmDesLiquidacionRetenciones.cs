/*
 * Shows a confirmation dialog for the withholdings de-liquidation process (desliquidación de
 * retenciones), driven by a process object kept in procesoDesLiquidacionRetenciones. On load the
 * fields are made read-only and bound to that object's _PeriodoRetencionesADesLiquidar, so the
 * form only displays the period the process holds. Once the form is shown, it closes with Cancel
 * if the company is not a normal one, or if the process has no periods, or none of its periods is
 * liquidated. Accept runs _ComprobacionesPrevias, asks the user to confirm, then runs _Process,
 * and reports each outcome in a message box.
 */
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.objetos.UserControls;
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public class frmDesLiquidacionRetenciones : brinoria.formul.Forms.FormDialog
    {
        #region Variables

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Declared as IProcesos so that _Process and the messages go through the interface, but
        /// every handler casts it to the concrete class to reach the period data.
        /// </summary>
        private IProcesos procesoDesLiquidacionRetenciones = new brinoria.contabilidad.Clases.DesLiquidacionRetenciones();

        private string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Read once when the form is constructed; if it is false, OnShown closes the form before
        /// the user can act.
        /// </summary>
        private bool _lEmpresaNormal = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Controls whether the exercise box is shown and bound, both in visibilidadControles and
        /// in bindearControles.
        /// </summary>
        private bool _lEjerPartido = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_parti"));

        #endregion

        public frmDesLiquidacionRetenciones()
        {
            InitializeComponent();
            if(!(DesignMode))
            {
                // Skipped in the designer, where the global variables and access settings are not
                // needed.
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            _Pantalla = "DESLIQUIDARRET";
            // Runs after InitializeComponent, so these true values override the false values the
            // designer code assigns.
            _MostrarAccesoFavoritos = true;
            _MostrarCrearAccesoDirecto = true;
            _MostrarGestionAccesos = true;
        }

        private void visibilidadControles()
        {
            ewtxtEjercicio.ReadOnly = true;
            ewtxtPeriodo.ReadOnly = true;

            ewFechaFinPeriodoReper.Enabled = false;
            ewFechaFinPeriodoSopor.Enabled = false;

            ewtxtEjercicio.Visible = _lEjerPartido;
            if(!(_lEjerPartido))
            {
                // With the exercise box hidden, the period box moves from x=340 to the exercise
                // box's x=255 so that no gap is left.
                ewtxtPeriodo.Location = ewtxtEjercicio.Location;
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            Clases.DesLiquidacionRetenciones pDesLiquidacionRetenciones = (Clases.DesLiquidacionRetenciones)procesoDesLiquidacionRetenciones;

            // If the checks fail, the process's own message is used when it has one, and a generic
            // text is shown otherwise.
            if(!(pDesLiquidacionRetenciones._ComprobacionesPrevias()))
            {
                FUNCTIONS._MessageBox(string.IsNullOrWhiteSpace(pDesLiquidacionRetenciones._Error_Message) ? "No se cumple alguna condición para poder realizar la desliquidación de retenciones." : pDesLiquidacionRetenciones._Error_Message,
                    "Desliquidación de retenciones",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1);
                // Resetting DialogResult to None keeps the dialog open after a failed check
                // instead of closing it.
                DialogResult = DialogResult.None;
                return;
            }

            // The default button is Button2 (No), so pressing Enter cancels rather than
            // de-liquidates.
            if(FUNCTIONS._MessageBox("¿Está seguro de desliquidar el periodo de retenciones " + pDesLiquidacionRetenciones._PeriodoRetencionesADesLiquidar._Periodo.ToString() + "?",
                    "Desliquidación de retenciones",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                DialogResult = DialogResult.None;
                return;
            }

            // _Process goes through the interface, but it is the same object whose period was just
            // confirmed.
            if(!(procesoDesLiquidacionRetenciones._Process()))
            {
                FUNCTIONS._MessageBox("El proceso de desliquidación de retenciones del periodo " + pDesLiquidacionRetenciones._PeriodoRetencionesADesLiquidar._Periodo.ToString() + " no se pudo ejecutar correctamente." + Environment.NewLine + Environment.NewLine +
                    (string.IsNullOrWhiteSpace(procesoDesLiquidacionRetenciones._Error_Message) ? "" : procesoDesLiquidacionRetenciones._Error_Message),
                    "Desliquidación de retenciones",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1);
                // On failure the form closes without setting OK, so the caller does not receive a
                // success result.
                Close();
                return;
            }

            FUNCTIONS._MessageBox(string.IsNullOrWhiteSpace(procesoDesLiquidacionRetenciones._ProcessSuccessful_Message) ? "Proceso finalizado con éxito." : procesoDesLiquidacionRetenciones._ProcessSuccessful_Message,
                "Desliquidación de retenciones",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);

            // OK is set only on this path, after _Process has succeeded.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bindearControles()
        {
            Clases.DesLiquidacionRetenciones pDesLiquidacionRetenciones = (Clases.DesLiquidacionRetenciones)procesoDesLiquidacionRetenciones;

            // Existing bindings are cleared first because adding a second binding to the same
            // property throws, which matters if this method runs again.
            ewtxtEjercicio.DataBindings.Clear();
            ewtxtPeriodo.DataBindings.Clear();
            ewFechaFinPeriodoReper.DataBindings.Clear();
            ewFechaFinPeriodoSopor.DataBindings.Clear();

            if(_lEjerPartido)
            {
                // Bound only when the exercise box is visible, which matches the visibility rule
                // in visibilidadControles.
                ewtxtEjercicio.DataBindings.Add("Text", pDesLiquidacionRetenciones._PeriodoRetencionesADesLiquidar, "_EjerPeriodo", true);
            }

            ewtxtPeriodo.DataBindings.Add("Text", pDesLiquidacionRetenciones._PeriodoRetencionesADesLiquidar, "_Periodo", true);
            ewFechaFinPeriodoReper.DataBindings.Add("Value", pDesLiquidacionRetenciones._PeriodoRetencionesADesLiquidar, "_FinPeriodoReper", true);
            ewFechaFinPeriodoSopor.DataBindings.Add("Value", pDesLiquidacionRetenciones._PeriodoRetencionesADesLiquidar, "_FinPeriodoSopor", true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            visibilidadControles();
            // Visibility and layout are set before binding, and the controls must exist, so this
            // runs in OnLoad rather than in the constructor.
            bindearControles();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // These checks run in OnShown rather than OnLoad, so the form is already visible when
            // each message appears and then closes.
            if(!_lEmpresaNormal)
            {
                FUNCTIONS._MessageBox("No se puede ejecutar el proceso de desliquidación de retenciones en una empresa consolidada.",
                    "Desliquidación de retenciones",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            Clases.DesLiquidacionRetenciones pDesLiquidacionRetenciones = (Clases.DesLiquidacionRetenciones)procesoDesLiquidacionRetenciones;

            if(pDesLiquidacionRetenciones._PeriodosRetenciones == null || pDesLiquidacionRetenciones._PeriodosRetenciones.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox("No se han detectado periodos de retenciones.",
                    "Desliquidación de retenciones",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // DataTable.Select returns the rows whose liqui_ret column is true; if there are none,
            // there is nothing to de-liquidate.
            if(pDesLiquidacionRetenciones._PeriodosRetenciones.Select("liqui_ret=true").Count() == 0)
            {
                FUNCTIONS._MessageBox("No existe ningún periodo de retenciones liquidado, para desliquidar." + Environment.NewLine + Environment.NewLine +
                    "Todos los periodos de retenciones están pendientes de liquidación.",
                    "Desliquidación de retenciones",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesLiquidacionRetenciones));
            this.ewPanelTituloPeriodo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFinPeriodoReper = new brinoria.objetos.ewlabel();
            this.ewlbPeriodo = new brinoria.objetos.ewlabel();
            this.ewtxtPeriodo = new brinoria.objetos.ewtextbox();
            this.ewlblFinPeriodoSopor = new brinoria.objetos.ewlabel();
            this.ewPanelTituloRepercutido = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloSoportado = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelPeriodo = new brinoria.objetos.ewpanel();
            this.ewtxtEjercicio = new brinoria.objetos.ewtextbox();
            this.ewpanelRepercutido = new brinoria.objetos.ewpanel();
            this.ewFechaFinPeriodoReper = new brinoria.objetos.ewdate();
            this.ewpanelSoportado = new brinoria.objetos.ewpanel();
            this.ewFechaFinPeriodoSopor = new brinoria.objetos.ewdate();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloPeriodo.SuspendLayout();
            this.ewPanelTituloRepercutido.SuspendLayout();
            this.ewPanelTituloSoportado.SuspendLayout();
            this.ewpanelPeriodo.SuspendLayout();
            this.ewpanelRepercutido.SuspendLayout();
            this.ewpanelSoportado.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(398, 214);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(234, 328);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabStop = false;
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(273, 214);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // ewPanelTituloPeriodo
            // 
            this.ewPanelTituloPeriodo.AllowDrop = true;
            this.ewPanelTituloPeriodo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPeriodo.Location = new System.Drawing.Point(10, 4);
            this.ewPanelTituloPeriodo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPeriodo.Name = "ewPanelTituloPeriodo";
            // 
            // ewPanelTituloPeriodo._Panel
            // 
            this.ewPanelTituloPeriodo._Panel.AllowDrop = true;
            this.ewPanelTituloPeriodo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPeriodo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPeriodo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPeriodo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloPeriodo._Panel.Name = "_Panel";
            this.ewPanelTituloPeriodo._Panel.Size = new System.Drawing.Size(508, 24);
            this.ewPanelTituloPeriodo._Panel.TabIndex = 1;
            this.ewPanelTituloPeriodo._Titulo = "Periodo a desliquidar";
            this.ewPanelTituloPeriodo.Size = new System.Drawing.Size(508, 24);
            this.ewPanelTituloPeriodo.TabIndex = 0;
            this.ewPanelTituloPeriodo.TabStop = false;
            // 
            // ewlblFinPeriodoReper
            // 
            this.ewlblFinPeriodoReper.AutoSize = true;
            this.ewlblFinPeriodoReper.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFinPeriodoReper.Location = new System.Drawing.Point(15, 8);
            this.ewlblFinPeriodoReper.Name = "ewlblFinPeriodoReper";
            this.ewlblFinPeriodoReper.Size = new System.Drawing.Size(172, 17);
            this.ewlblFinPeriodoReper.TabIndex = 12;
            this.ewlblFinPeriodoReper.Text = "Fin del periodo repercutido:";
            // 
            // ewlbPeriodo
            // 
            this.ewlbPeriodo.AutoSize = true;
            this.ewlbPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlbPeriodo.ForeColor = System.Drawing.Color.Black;
            this.ewlbPeriodo.Location = new System.Drawing.Point(15, 7);
            this.ewlbPeriodo.Name = "ewlbPeriodo";
            this.ewlbPeriodo.Size = new System.Drawing.Size(57, 17);
            this.ewlbPeriodo.TabIndex = 11;
            this.ewlbPeriodo.Text = "Periodo:";
            // 
            // ewtxtPeriodo
            // 
            this.ewtxtPeriodo._CanChangeStyle = false;
            this.ewtxtPeriodo._ErrorValidation = false;
            this.ewtxtPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtPeriodo.Location = new System.Drawing.Point(340, 4);
            this.ewtxtPeriodo.MaxLength = 10;
            this.ewtxtPeriodo.Name = "ewtxtPeriodo";
            this.ewtxtPeriodo.Size = new System.Drawing.Size(81, 25);
            this.ewtxtPeriodo._NoMostrarTecladoTactil = false;
            this.ewtxtPeriodo._PasswordChar = '\0';
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtPeriodo._SoloNumeros = false;
            this.ewtxtPeriodo.TabIndex = 0;
            this.ewtxtPeriodo.TabStop = false;
            this.ewtxtPeriodo._Tactil_Teclat_Numeric = false;
            this.ewtxtPeriodo._Tooltip = "";
            this.ewtxtPeriodo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblFinPeriodoSopor
            // 
            this.ewlblFinPeriodoSopor.AutoSize = true;
            this.ewlblFinPeriodoSopor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFinPeriodoSopor.Location = new System.Drawing.Point(15, 11);
            this.ewlblFinPeriodoSopor.Name = "ewlblFinPeriodoSopor";
            this.ewlblFinPeriodoSopor.Size = new System.Drawing.Size(166, 17);
            this.ewlblFinPeriodoSopor.TabIndex = 16;
            this.ewlblFinPeriodoSopor.Text = "Fin del periodo soportado:";
            // 
            // ewPanelTituloRepercutido
            // 
            this.ewPanelTituloRepercutido.AllowDrop = true;
            this.ewPanelTituloRepercutido.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRepercutido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRepercutido.Location = new System.Drawing.Point(10, 66);
            this.ewPanelTituloRepercutido.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRepercutido.Name = "ewPanelTituloRepercutido";
            // 
            // ewPanelTituloRepercutido._Panel
            // 
            this.ewPanelTituloRepercutido._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRepercutido._Panel.Name = "_Panel";
            this.ewPanelTituloRepercutido._Panel.Size = new System.Drawing.Size(538, 78);
            this.ewPanelTituloRepercutido._Panel.TabIndex = 1;
            this.ewPanelTituloRepercutido._Titulo = "Periodo repercutido";
            this.ewPanelTituloRepercutido.Size = new System.Drawing.Size(508, 24);
            this.ewPanelTituloRepercutido.TabIndex = 0;
            this.ewPanelTituloRepercutido.TabStop = false;
            // 
            // ewPanelTituloSoportado
            // 
            this.ewPanelTituloSoportado.AllowDrop = true;
            this.ewPanelTituloSoportado.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSoportado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSoportado.Location = new System.Drawing.Point(10, 135);
            this.ewPanelTituloSoportado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSoportado.Name = "ewPanelTituloSoportado";
            // 
            // ewPanelTituloSoportado._Panel
            // 
            this.ewPanelTituloSoportado._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSoportado._Panel.Name = "_Panel";
            this.ewPanelTituloSoportado._Panel.Size = new System.Drawing.Size(538, 78);
            this.ewPanelTituloSoportado._Panel.TabIndex = 1;
            this.ewPanelTituloSoportado._Titulo = "Periodo soportado";
            this.ewPanelTituloSoportado.Size = new System.Drawing.Size(508, 24);
            this.ewPanelTituloSoportado.TabIndex = 0;
            this.ewPanelTituloSoportado.TabStop = false;
            // 
            // ewpanelPeriodo
            // 
            this.ewpanelPeriodo.Controls.Add(this.ewlbPeriodo);
            this.ewpanelPeriodo.Controls.Add(this.ewtxtEjercicio);
            this.ewpanelPeriodo.Controls.Add(this.ewtxtPeriodo);
            this.ewpanelPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPeriodo.Location = new System.Drawing.Point(10, 30);
            this.ewpanelPeriodo.Name = "ewpanelPeriodo";
            this.ewpanelPeriodo.Size = new System.Drawing.Size(508, 33);
            this.ewpanelPeriodo.TabIndex = 0;
            // 
            // ewtxtEjercicio
            // 
            this.ewtxtEjercicio._CanChangeStyle = false;
            this.ewtxtEjercicio._ErrorValidation = false;
            this.ewtxtEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtEjercicio.Location = new System.Drawing.Point(255, 4);
            this.ewtxtEjercicio.MaxLength = 10;
            this.ewtxtEjercicio.Name = "ewtxtEjercicio";
            this.ewtxtEjercicio.Size = new System.Drawing.Size(81, 25);
            this.ewtxtEjercicio._NoMostrarTecladoTactil = false;
            this.ewtxtEjercicio._PasswordChar = '\0';
            this.ewtxtEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtEjercicio._SoloNumeros = false;
            this.ewtxtEjercicio.TabIndex = 0;
            this.ewtxtEjercicio.TabStop = false;
            this.ewtxtEjercicio._Tactil_Teclat_Numeric = false;
            this.ewtxtEjercicio._Tooltip = "";
            this.ewtxtEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewpanelRepercutido
            // 
            this.ewpanelRepercutido.Controls.Add(this.ewlblFinPeriodoReper);
            this.ewpanelRepercutido.Controls.Add(this.ewFechaFinPeriodoReper);
            this.ewpanelRepercutido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRepercutido.Location = new System.Drawing.Point(10, 92);
            this.ewpanelRepercutido.Name = "ewpanelRepercutido";
            this.ewpanelRepercutido.Size = new System.Drawing.Size(508, 38);
            this.ewpanelRepercutido.TabIndex = 0;
            this.ewpanelRepercutido.TabStop = true;
            // 
            // ewFechaFinPeriodoReper
            // 
            this.ewFechaFinPeriodoReper._ErrorValidation = false;
            this.ewFechaFinPeriodoReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFinPeriodoReper.Location = new System.Drawing.Point(255, 7);
            this.ewFechaFinPeriodoReper.Name = "ewFechaFinPeriodoReper";
            this.ewFechaFinPeriodoReper._FechaFinIntervalo = new DateTime(0L);
            this.ewFechaFinPeriodoReper._FechaIniIntervalo = new DateTime(0L);
            this.ewFechaFinPeriodoReper._Intervalo_Ejercicio = false;
            this.ewFechaFinPeriodoReper.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFinPeriodoReper.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFinPeriodoReper.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFinPeriodoReper.TabIndex = 0;
            // 
            // ewpanelSoportado
            // 
            this.ewpanelSoportado.Controls.Add(this.ewlblFinPeriodoSopor);
            this.ewpanelSoportado.Controls.Add(this.ewFechaFinPeriodoSopor);
            this.ewpanelSoportado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSoportado.Location = new System.Drawing.Point(10, 162);
            this.ewpanelSoportado.Name = "ewpanelSoportado";
            this.ewpanelSoportado.Size = new System.Drawing.Size(508, 42);
            this.ewpanelSoportado.TabIndex = 2;
            this.ewpanelSoportado.TabStop = true;
            // 
            // ewFechaFinPeriodoSopor
            // 
            this.ewFechaFinPeriodoSopor._ErrorValidation = false;
            this.ewFechaFinPeriodoSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFinPeriodoSopor.Location = new System.Drawing.Point(255, 8);
            this.ewFechaFinPeriodoSopor.Name = "ewFechaFinPeriodoSopor";
            this.ewFechaFinPeriodoSopor._FechaFinIntervalo = new DateTime(0L);
            this.ewFechaFinPeriodoSopor._FechaIniIntervalo = new DateTime(0L);
            this.ewFechaFinPeriodoSopor._Intervalo_Ejercicio = false;
            this.ewFechaFinPeriodoSopor.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFinPeriodoSopor.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFinPeriodoSopor.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFinPeriodoSopor.TabIndex = 0;
            // 
            // frmDesLiquidacionRetenciones
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 266);
            this.Controls.Add(this.ewPanelTituloPeriodo);
            this.Controls.Add(this.ewpanelPeriodo);
            this.Controls.Add(this.ewPanelTituloRepercutido);
            this.Controls.Add(this.ewpanelRepercutido);
            this.Controls.Add(this.ewPanelTituloSoportado);
            this.Controls.Add(this.ewpanelSoportado);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmDesLiquidacionRetenciones";
            this.Text = "Desliquidación de retenciones";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanelSoportado, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloSoportado, 0);
            this.Controls.SetChildIndex(this.ewpanelRepercutido, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloRepercutido, 0);
            this.Controls.SetChildIndex(this.ewpanelPeriodo, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloPeriodo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloPeriodo.ResumeLayout(false);
            this.ewPanelTituloRepercutido.ResumeLayout(false);
            this.ewPanelTituloSoportado.ResumeLayout(false);
            this.ewpanelPeriodo.ResumeLayout(false);
            this.ewpanelPeriodo.PerformLayout();
            this.ewpanelRepercutido.ResumeLayout(false);
            this.ewpanelRepercutido.PerformLayout();
            this.ewpanelSoportado.ResumeLayout(false);
            this.ewpanelSoportado.PerformLayout();
            this.ResumeLayout(false);
        }

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPeriodo;
        private brinoria.objetos.ewlabel ewlblFinPeriodoReper;
        private brinoria.objetos.ewlabel ewlbPeriodo;
        private brinoria.objetos.ewtextbox ewtxtPeriodo;
        private brinoria.objetos.ewlabel ewlblFinPeriodoSopor;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRepercutido;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSoportado;
        private brinoria.objetos.ewpanel ewpanelPeriodo;
        private brinoria.objetos.ewpanel ewpanelRepercutido;
        private brinoria.objetos.ewpanel ewpanelSoportado;
        private brinoria.objetos.ewtextbox ewtxtEjercicio;
        private brinoria.objetos.ewdate ewFechaFinPeriodoReper;
        private brinoria.objetos.ewdate ewFechaFinPeriodoSopor;

        #endregion
    }
}
