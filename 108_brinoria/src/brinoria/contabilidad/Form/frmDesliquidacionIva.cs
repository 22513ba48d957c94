/*
 * Shows a dialog that undoes the IVA (or IGIC) settlement of one period, around a single
 * DesLiquidacionIva process object that every step reads. Loading makes all fields read-only and
 * binds them to the process's period to undo. Once the form is visible it closes with Cancel if
 * the company is consolidated, if there are no periods, or if none of them is settled. Accept runs
 * the process's prior checks, asks for confirmation, and then calls _Process. It reports either
 * the process's own message or a generic text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.Form
{
    public class frmDesLiquidacionIva : FormDialog
    {
        #region Atributos

        //Datos configuración
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// When true, constructorVarios switches every visible "IVA" text to "IGIC".
        /// </summary>
        private bool _lIgic = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic"));
        /// <summary>
        /// Loaded in constructorVarios from the sii_2terr column of this company's modconfi row.
        /// </summary>
        private bool _lLiqIGIC;
        private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        private string _cTextoIva = "IVA";
        private bool _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        private bool _lEjer_liq = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        private bool _lEjerliq_op = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        /// <summary>
        /// Multi-currency is the inverse of the single-entry flag wl_asiunic.
        /// </summary>
        private bool _lMultiDivisa = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_asiunic"));

        /// <summary>
        /// Held through IProcesos for _Process and the messages, and cast to DesLiquidacionIva
        /// wherever the period data or prior checks are needed. The same instance feeds the
        /// binding, the OnShown checks and the Accept handler.
        /// </summary>
        private IProcesos procesoDesLiquidacionIVA = new DesLiquidacionIva();

        #endregion

        #region Controles

        private System.ComponentModel.IContainer components;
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

        #region Constructor/Destructor

        public frmDesLiquidacionIva()
        {
            InitializeComponent();

            // constructorVarios queries the database and rewrites titles, so it is skipped inside
            // the designer.
            if (!this.DesignMode)
            {
                constructorVarios();
                eventosControles();
            }
        }

        private void constructorVarios()
        {
            // These run after InitializeComponent, so the true values here override the false ones
            // the designer code sets.
            _Pantalla = "DESLIQUIDARIVA";
            _MostrarAccesoFavoritos = true;
            _MostrarCrearAccesoDirecto = true;
            _MostrarGestionAccesos = true;
            _lLiqIGIC = Convert.ToBoolean(DB.SQLValor("modconfi", "empresa", _cEmpresa, "sii_2terr", "GESTION"));
            if (_lIgic)
            {
                // Must follow InitializeComponent, because it rewrites the form text and panel
                // titles that the designer code assigns.
                cambiosLabelsIgics();
            }
        }

        private void eventosControles()
        {

        }

        /// <summary>
        /// Método utilizado para gestionar la visibilidad de los controles.
        /// </summary>
        private void visibilidadControles()
        {
            ewtxtEjercicio.ReadOnly = true;
            ewtxtPeriodo.ReadOnly = true;
            ewFechaFinPeriodoReper.Enabled = false;
            ewFechaFinPeriodoSopor.Enabled = false;

            //si la empresa es multiejercicio, se mostrará el ejercicio del periodo de iva, en el campo de la izquierda
            //si la empresa no lo es, el periodo ocupa la posición del campo del ejercicio
            ewtxtEjercicio.Visible = _lEjerPartido;
            // Without split years the year box is hidden, and the period box moves from (340,4) to
            // the year box's spot at (255,4).
            if (!_lEjerPartido)
            {
                ewtxtPeriodo.Location = ewtxtEjercicio.Location;
            }
        }

        /// <summary>
        /// Si es IGIC, cambiar los títulos IVA redifinir a IGIC
        /// </summary>
        private void cambiosLabelsIgics()
        {
            // Every message title and body interpolates _cTextoIva, so this must be set before
            // OnShown or any click shows a message.
            _cTextoIva = "IGIC";
            this.Text = this.Text.Replace("IVA", "IGIC");
            ewPanelTituloRepercutido._Titulo = ewPanelTituloRepercutido._Titulo.Replace("IVA", "IGIC");
            ewPanelTituloSoportado._Titulo = ewPanelTituloSoportado._Titulo.Replace("IVA", "IGIC");
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Order matters: prior checks, then confirmation, then the process. Each early exit either
        /// keeps the dialog open with DialogResult.None or closes it.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DesLiquidacionIva _oDesLiquidacionIva = (DesLiquidacionIva)procesoDesLiquidacionIVA;
            
            if (!_oDesLiquidacionIva._ComprobacionesPrevias())
            {
                FUNCTIONS._MessageBox(!string.IsNullOrWhiteSpace(_oDesLiquidacionIva._Error_Message) ? _oDesLiquidacionIva._Error_Message : $"No se cumple alguna condición para poder realizar la desliquidación de {_cTextoIva}", $"Desliquidación de {_cTextoIva}", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Resetting to None keeps a modal dialog open after a failed check, so the user
                // can still cancel.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The default button is No (Button2), and any answer other than Yes aborts without
            // running the process.
            if (FUNCTIONS._MessageBox($"¿Está seguro de desliquidar el periodo de {_cTextoIva} {_oDesLiquidacionIva._PeriodoIvaADesLiquidar._Periodo.ToString()}?", $"Desliquidación de {_cTextoIva}", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // On failure the form closes without OK. Any process error text is appended after a
            // blank line.
            if (!procesoDesLiquidacionIVA._Process())
            {
                FUNCTIONS._MessageBox($"El proceso de desliquidación del periodo {_cTextoIva} {_oDesLiquidacionIva._PeriodoIvaADesLiquidar._Periodo.ToString()} no se pudo ejecutar correctamente." +
                                      $"{Environment.NewLine + Environment.NewLine}{(!string.IsNullOrWhiteSpace(procesoDesLiquidacionIVA._Error_Message) ? procesoDesLiquidacionIVA._Error_Message : "")}", $"Desliquidación de {_cTextoIva}", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            // Falls back to a generic success text when the process gives no message of its own.
            FUNCTIONS._MessageBox(!string.IsNullOrWhiteSpace(procesoDesLiquidacionIVA._ProcessSuccessful_Message) ? procesoDesLiquidacionIVA._ProcessSuccessful_Message : "Proceso finalizado con éxito.", $"Desliquidación de {_cTextoIva}", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Método utilizado para bindear los controles.
        /// </summary>
        private void bindearControles()
        {
            DesLiquidacionIva _oDesLiquidacionIva = (DesLiquidacionIva)procesoDesLiquidacionIVA;

            // Bindings are cleared first, because binding the same control property twice would
            // throw if this ran again.
            ewtxtEjercicio.DataBindings.Clear();
            ewtxtPeriodo.DataBindings.Clear();
            ewFechaFinPeriodoReper.DataBindings.Clear();
            ewFechaFinPeriodoSopor.DataBindings.Clear();

            //EJERCICIO
            //mostrar únicamente si la empresa es multiejercicio
            if (_lEjerPartido)
            {
                // The year is bound only for split-year companies. Otherwise its box stays hidden
                // and empty.
                ewtxtEjercicio.DataBindings.Add("Text", _oDesLiquidacionIva._PeriodoIvaADesLiquidar, "_EjerPeriodo", true);
            }

            //PERIODO
            ewtxtPeriodo.DataBindings.Add("Text", _oDesLiquidacionIva._PeriodoIvaADesLiquidar, "_Periodo", true);

            //FECHA REPERCUTIDO
            ewFechaFinPeriodoReper.DataBindings.Add("Value", _oDesLiquidacionIva._PeriodoIvaADesLiquidar, "_FinPeriodoReper", true);

            //FECHA SOPORTADO
            ewFechaFinPeriodoSopor.DataBindings.Add("Value", _oDesLiquidacionIva._PeriodoIvaADesLiquidar, "_FinPeriodoSopor", true);
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Visibility is set before binding, and both run after base.OnLoad so the designer layout
        /// is already in place.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            visibilidadControles();
            bindearControles();
        }

        /// <summary>
        /// These checks run after the form is shown, so each error box appears over it. Each failed
        /// check sets Cancel and closes.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            //no siendo una empresa normal, mostrar mensaje y salir
            if (!_lEmpresaNormal)
            {
                FUNCTIONS._MessageBox($"No se puede ejecutar el proceso de desliquidación de {_cTextoIva} en una empresa consolidada.", $"Desliquidación de {_cTextoIva}", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            DesLiquidacionIva _oDesLiquidacionIva = (DesLiquidacionIva)procesoDesLiquidacionIVA;

            //si no se han detectado periodos de iva, mostrar mensaje y salir
            if (_oDesLiquidacionIva._PeriodosIva == null || _oDesLiquidacionIva._PeriodosIva.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox($"No se han detectado periodos de {_cTextoIva}.", $"Desliquidación de {_cTextoIva}", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            //si no hay ningún periodo de iva liquidado, no se puede desliquidar, nada. Mostrar mensaje y salir
            if (_oDesLiquidacionIva._PeriodosIva.Select("liquidado=true").Count() == 0)
            {
                FUNCTIONS._MessageBox($"No existe ningún periodo de {_cTextoIva} liquidado, para desliquidar."
                                    + $"{Environment.NewLine + Environment.NewLine}Todos los periodos de {_cTextoIva} están pendientes de liquidación.", $"Desliquidación de {_cTextoIva}", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
        }


        #endregion
        #region Dispose

        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Inicializar componentes

        /// <summary>
        /// Builds the three titled sections (period, output tax, input tax) and wires the inherited
        /// Accept and Cancel buttons to the handlers above. It also sets the shortcut flags to
        /// false, which constructorVarios later overrides.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDesLiquidacionIva));
            ewPanelTituloPeriodo = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewlblFinPeriodoReper = new brinoria.objetos.ewlabel();
            ewlbPeriodo = new brinoria.objetos.ewlabel();
            ewtxtPeriodo = new brinoria.objetos.ewtextbox();
            ewlblFinPeriodoSopor = new brinoria.objetos.ewlabel();
            ewPanelTituloRepercutido = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewPanelTituloSoportado = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelPeriodo = new brinoria.objetos.ewpanel();
            ewtxtEjercicio = new brinoria.objetos.ewtextbox();
            ewpanelRepercutido = new brinoria.objetos.ewpanel();
            ewFechaFinPeriodoReper = new brinoria.objetos.ewdate();
            ewpanelSoportado = new brinoria.objetos.ewpanel();
            ewFechaFinPeriodoSopor = new brinoria.objetos.ewdate();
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
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(429, 214);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(265, 328);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabStop = false;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(304, 214);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(btDocAceptar1_Click);
            // 
            // ewPanelTituloPeriodo._Panel
            // 
            this.ewPanelTituloPeriodo._Panel.AllowDrop = true;
            this.ewPanelTituloPeriodo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPeriodo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPeriodo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPeriodo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloPeriodo._Panel.Name = "_Panel";
            this.ewPanelTituloPeriodo._Panel.Size = new System.Drawing.Size(538, 24);
            this.ewPanelTituloPeriodo._Panel.TabIndex = 1;
            this.ewPanelTituloPeriodo._Titulo = "Periodo a desliquidar";
            // 
            // ewPanelTituloPeriodo
            // 
            this.ewPanelTituloPeriodo.AllowDrop = true;
            this.ewPanelTituloPeriodo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPeriodo.Location = new System.Drawing.Point(10, 4);
            this.ewPanelTituloPeriodo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPeriodo.Name = "ewPanelTituloPeriodo";
            this.ewPanelTituloPeriodo.Size = new System.Drawing.Size(538, 24);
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
            this.ewtxtPeriodo._NoMostrarTecladoTactil = false;
            this.ewtxtPeriodo._PasswordChar = '\0';
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtPeriodo._SoloNumeros = false;
            this.ewtxtPeriodo._Tactil_Teclat_Numeric = false;
            this.ewtxtPeriodo._Tooltip = "";
            this.ewtxtPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtPeriodo.Location = new System.Drawing.Point(340, 4);
            this.ewtxtPeriodo.MaxLength = 10;
            this.ewtxtPeriodo.Name = "ewtxtPeriodo";
            this.ewtxtPeriodo.Size = new System.Drawing.Size(81, 25);
            this.ewtxtPeriodo.TabIndex = 0;
            this.ewtxtPeriodo.TabStop = false;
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
            // ewPanelTituloRepercutido._Panel
            // 
            this.ewPanelTituloRepercutido._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRepercutido._Panel.Name = "_Panel";
            this.ewPanelTituloRepercutido._Panel.Size = new System.Drawing.Size(538, 73);
            this.ewPanelTituloRepercutido._Panel.TabIndex = 1;
            this.ewPanelTituloRepercutido._Titulo = "IVA repercutido";
            // 
            // ewPanelTituloRepercutido
            // 
            this.ewPanelTituloRepercutido.AllowDrop = true;
            this.ewPanelTituloRepercutido.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRepercutido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRepercutido.Location = new System.Drawing.Point(10, 66);
            this.ewPanelTituloRepercutido.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRepercutido.Name = "ewPanelTituloRepercutido";
            this.ewPanelTituloRepercutido.Size = new System.Drawing.Size(538, 24);
            this.ewPanelTituloRepercutido.TabIndex = 0;
            this.ewPanelTituloRepercutido.TabStop = false;
            // 
            // ewPanelTituloSoportado._Panel
            // 
            this.ewPanelTituloSoportado._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSoportado._Panel.Name = "_Panel";
            this.ewPanelTituloSoportado._Panel.Size = new System.Drawing.Size(538, 73);
            this.ewPanelTituloSoportado._Panel.TabIndex = 1;
            this.ewPanelTituloSoportado._Titulo = "IVA soportado";
            // 
            // ewPanelTituloSoportado
            // 
            this.ewPanelTituloSoportado.AllowDrop = true;
            this.ewPanelTituloSoportado.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSoportado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSoportado.Location = new System.Drawing.Point(10, 135);
            this.ewPanelTituloSoportado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSoportado.Name = "ewPanelTituloSoportado";
            this.ewPanelTituloSoportado.Size = new System.Drawing.Size(538, 24);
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
            this.ewpanelPeriodo.Size = new System.Drawing.Size(538, 33);
            this.ewpanelPeriodo.TabIndex = 0;
            // 
            // ewtxtEjercicio
            // 
            this.ewtxtEjercicio._CanChangeStyle = false;
            this.ewtxtEjercicio._ErrorValidation = false;
            this.ewtxtEjercicio._NoMostrarTecladoTactil = false;
            this.ewtxtEjercicio._PasswordChar = '\0';
            this.ewtxtEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtEjercicio._SoloNumeros = false;
            this.ewtxtEjercicio._Tactil_Teclat_Numeric = false;
            this.ewtxtEjercicio._Tooltip = "";
            this.ewtxtEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtEjercicio.Location = new System.Drawing.Point(255, 4);
            this.ewtxtEjercicio.MaxLength = 10;
            this.ewtxtEjercicio.Name = "ewtxtEjercicio";
            this.ewtxtEjercicio.Size = new System.Drawing.Size(81, 25);
            this.ewtxtEjercicio.TabIndex = 0;
            this.ewtxtEjercicio.TabStop = false;
            this.ewtxtEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewpanelRepercutido
            // 
            this.ewpanelRepercutido.Controls.Add(this.ewlblFinPeriodoReper);
            this.ewpanelRepercutido.Controls.Add(this.ewFechaFinPeriodoReper);
            this.ewpanelRepercutido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRepercutido.Location = new System.Drawing.Point(10, 92);
            this.ewpanelRepercutido.Name = "ewpanelRepercutido";
            this.ewpanelRepercutido.Size = new System.Drawing.Size(538, 38);
            this.ewpanelRepercutido.TabIndex = 0;
            this.ewpanelRepercutido.TabStop = true;
            // 
            // ewFechaFinPeriodoReper
            // 
            this.ewFechaFinPeriodoReper._ErrorValidation = false;
            this.ewFechaFinPeriodoReper._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFinPeriodoReper._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFinPeriodoReper._Intervalo_Ejercicio = false;
            this.ewFechaFinPeriodoReper.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFinPeriodoReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFinPeriodoReper.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFinPeriodoReper.Location = new System.Drawing.Point(255, 7);
            this.ewFechaFinPeriodoReper.Name = "ewFechaFinPeriodoReper";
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
            this.ewpanelSoportado.Size = new System.Drawing.Size(538, 42);
            this.ewpanelSoportado.TabIndex = 2;
            this.ewpanelSoportado.TabStop = true;
            // 
            // ewFechaFinPeriodoSopor
            // 
            this.ewFechaFinPeriodoSopor._ErrorValidation = false;
            this.ewFechaFinPeriodoSopor._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFinPeriodoSopor._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFinPeriodoSopor._Intervalo_Ejercicio = false;
            this.ewFechaFinPeriodoSopor.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFinPeriodoSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFinPeriodoSopor.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFinPeriodoSopor.Location = new System.Drawing.Point(255, 8);
            this.ewFechaFinPeriodoSopor.Name = "ewFechaFinPeriodoSopor";
            this.ewFechaFinPeriodoSopor.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFinPeriodoSopor.TabIndex = 0;
            // 
            // _MostrarAccesoFavoritos
            // 
            _MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            _MostrarCrearAccesoDirecto = false;
            // 
            // _MostrarGestionAccesos
            // 
            _MostrarGestionAccesos = false;
            // 
            // AcceptButton
            // 
            this.AcceptButton = null;
            // 
            // frmDesLiquidacionIva
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 266);
            this.Controls.Add(this.ewPanelTituloPeriodo);
            this.Controls.Add(this.ewpanelPeriodo);
            this.Controls.Add(this.ewPanelTituloRepercutido);
            this.Controls.Add(this.ewpanelRepercutido);
            this.Controls.Add(this.ewPanelTituloSoportado);
            this.Controls.Add(this.ewpanelSoportado);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmDesLiquidacionIva";
            this.Text = "Desliquidación de IVA";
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

        #endregion
    }
}
