/*
 * A dialog that edits the settings of an ICash object handed to the constructor and writes every
 * change straight into that object. The constructor stores the object and, when running as an
 * executable, listens for changes to the print-order combo. The Load event calls
 * _PrepararFormulario, which binds the payment-method code, copies visibility and permission flags
 * onto seven checkboxes, attaches one shared change handler to all of them, and selects the
 * print-order code. The accept button calls _Save on the object. The test and back-office buttons
 * call the object and show its _Error_Message when the call returns false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.@global;

namespace brinoria.tpv.Forms
{
    public class frmCash : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// The cash object that all handlers read and write; only the ICash constructor assigns it.
        /// </summary>
        protected brinoria.interficies.ICash _oCash;

        #region constructor

        public frmCash(brinoria.interficies.ICash toCash)
        {
            InitializeComponent();

            _oCash = toCash;           
            _Pantalla = "CASHCONFIG";

            // Events are wired only when _EsEjecutable is true; otherwise the form is built
            // without any handler that touches _oCash.
            if (EW_GLOBAL._EsEjecutable)
            {
                _Suscripcion_Eventos();
            }

            return;
        }

        /// <summary>
        /// Builds the same form but leaves _oCash unassigned.
        /// </summary>
        public frmCash()
        {
            InitializeComponent();

            _Pantalla = "CASHCONFIG";

            if (EW_GLOBAL._EsEjecutable)
            {
                _Suscripcion_Eventos();
            }

            return;
        }

        private void _Suscripcion_Eventos()
        {
            txtOrdenImpresion._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtOrdenImpresion__Codigo_Cambiado);
        }

        /// <summary>
        /// Cuando ha cambiado el codigo de orden de impresion
        /// </summary>
        private void txtOrdenImpresion__Codigo_Cambiado()
        {
            // Maps the combo code to the enum: "0" prints before, "1" after, "2" not at all. Any
            // other code leaves _ImprimirDocumento unchanged. This table must stay in step with
            // the reverse mapping in _PrepararFormulario.
            switch (txtOrdenImpresion._Codigo)
            {
                case "0":
                    _oCash._ImprimirDocumento =  eCash_OrdenImpresion.AntesCash;
                    break;
                case "1":
                    _oCash._ImprimirDocumento =  eCash_OrdenImpresion.DespuesCash;
                    break;
                case "2":
                    _oCash._ImprimirDocumento =  eCash_OrdenImpresion.NoImprimir;
                    break;
            }

            return;
        }

        #region _PrepararFormulario

        /// <summary>
        /// Prepara el formulario.
        /// </summary>
        private void _PrepararFormulario()
        {
            // When not running as an executable, the controls keep their designed state and
            // nothing is read from _oCash.
            if (!EW_GLOBAL._EsEjecutable)
            {
                return;
            }

            #region "Opciones del formulario"

            // Hides the base dialog's shortcut, scheduled-task, access-management and favourites
            // options for this screen.
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;



            // Solo si se ejecuta EW se ejecutan los siguientes comandos.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            #endregion

            // Clearing first avoids adding a second binding for _Codigo; WinForms throws when the
            // same property is bound twice.
            txtFormaCobro.DataBindings.Clear();
            txtFormaCobro.DataBindings.Add("_Codigo", _oCash, "_CodigoFormaCobro", true);
            // Limits the payment-method lookup to rows whose efectivo column is true, using
            // DB.SQLTrue for the database's true literal.
            txtFormaCobro._Browser_Condicion = "efectivo = " + DB.SQLTrue();

            // Each checkbox is shown only if the cash object exposes that kind of movement.
            ewchkCobrosCaja.Visible = _oCash._Visible_CobrosCaja;
            ewchkCobrosFactura.Visible = _oCash._Visible_CobrosFacturas;
            ewchkCobrosVarios.Visible = _oCash._Visible_CobrosVarios;
            ewchkPagosVarios.Visible = _oCash._Visible_PagosVarios;
            ewchkReposiciones.Visible = _oCash._Visible_Reposiciones;
            ewchkRetiros.Visible = _oCash._Visible_Retiros;
            ewchkArqueo.Visible = _oCash._Visible_Arqueos;

            // The initial values are copied before the handlers are attached, so loading them does
            // not run Evento_CheckedChanged or write back into _oCash.
            ewchkCobrosCaja.Checked = _oCash._Permitir_CobrosCaja;
            ewchkCobrosFactura.Checked = _oCash._Permitir_CobrosFacturas;
            ewchkCobrosVarios.Checked = _oCash._Permitir_CobrosVarios;
            ewchkPagosVarios.Checked = _oCash._Permitir_PagosVarios;
            ewchkReposiciones.Checked = _oCash._Permitir_Reposiciones;
            ewchkRetiros.Checked = _oCash._Permitir_Retiros;
            ewchkArqueo.Checked = _oCash._Permitir_Arqueos;

            // All seven checkboxes share one handler, which tells them apart by control Name.
            ewchkCobrosCaja.CheckedChanged += new EventHandler(Evento_CheckedChanged);
            ewchkCobrosFactura.CheckedChanged += new EventHandler(Evento_CheckedChanged);
            ewchkCobrosVarios.CheckedChanged += new EventHandler(Evento_CheckedChanged);
            ewchkPagosVarios.CheckedChanged += new EventHandler(Evento_CheckedChanged);
            ewchkReposiciones.CheckedChanged += new EventHandler(Evento_CheckedChanged);
            ewchkRetiros.CheckedChanged += new EventHandler(Evento_CheckedChanged);
            ewchkArqueo.CheckedChanged += new EventHandler(Evento_CheckedChanged);

            // The enum is turned back into its combo code. An enum value outside these three cases
            // leaves the combo at its designed code.
            switch (_oCash._ImprimirDocumento)
            {
                case eCash_OrdenImpresion.AntesCash:
                    txtOrdenImpresion._Codigo = "0";
                    break;
                case eCash_OrdenImpresion.DespuesCash:
                    txtOrdenImpresion._Codigo = "1";
                    break;
                case eCash_OrdenImpresion.NoImprimir:
                    txtOrdenImpresion._Codigo = "2";
                    break;
            }
            txtOrdenImpresion._Refresh();

            return;
        }
        #endregion


        #region Evento_CheckedChanged
        /// <summary>
        /// Cambia el permiso correspondiente en función del checkbox cambiado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_CheckedChanged(object sender, EventArgs e)
        {
            // The sender must be an ewcheckbox. Dispatch goes by Name, so renaming a checkbox in
            // the designer silently stops its permission from updating. Any name not listed falls
            // through without changing anything.
            brinoria.objetos.ewcheckbox oCheck = (brinoria.objetos.ewcheckbox)sender;
            switch (oCheck.Name)
            {
                case "ewchkCobrosCaja":
                    _oCash._Permitir_CobrosCaja = oCheck.Checked;
                    return;
                case "ewchkCobrosFactura":
                    _oCash._Permitir_CobrosFacturas = oCheck.Checked;
                    return;
                case "ewchkCobrosVarios":
                    _oCash._Permitir_CobrosVarios = oCheck.Checked;
                    return;
                case "ewchkPagosVarios":
                    _oCash._Permitir_PagosVarios = oCheck.Checked;
                    return;
                case "ewchkReposiciones":
                    _oCash._Permitir_Reposiciones = oCheck.Checked;
                    return;
                case "ewchkRetiros":
                    _oCash._Permitir_Retiros = oCheck.Checked;
                    return;
                case "ewchkArqueo":
                    _oCash._Permitir_Arqueos = oCheck.Checked;
                    return;

            }
        }

        #endregion


        /// <summary>
        /// Realiza la prueba de configuración del cajón
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdProbar_Click(object sender, EventArgs e)
        {
            // _Probar reports success as a boolean. On failure, the reason is read from
            // _Error_Message on the same object.
            if (_oCash._Probar())
            {
                _MessageBox("Configuración correcta.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                _MessageBox(_oCash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        /// <summary>
        /// Permissions and print order are already in _oCash as they were edited, so accepting only
        /// has to persist them. The result of _Save is not checked here.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            //siempre hago el SAVE
            _oCash._Save();
        }

        /// <summary>
        /// Preparation runs at Load rather than in the constructor, so the bindings and flags are
        /// read from the object as it stands when the dialog opens.
        /// </summary>
        private void frmCash_Load(object sender, EventArgs e)
        {
            _PrepararFormulario();
        }

        private void cmdBackOffice_Click(object sender, EventArgs e)
        {
            // A false result means the back-office call failed, and the object's error message is
            // shown.
            if (!_oCash._BackOffice())
            {
                _MessageBox(_oCash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return;
        }

        #endregion

        #region  "Windows Form Designer generated code "


        // UserControl overrides dispose to clean up the component list.
        
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class then
            // disposes the rest of the form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.
        // Do not modify it using the code editor.
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel lblImpresion;

        private brinoria.objetos.ewcheckbox ewchkCobrosCaja;
        private brinoria.objetos.ewcheckbox ewchkPagosVarios;
        private brinoria.objetos.ewcheckbox ewchkCobrosVarios;
        private brinoria.objetos.ewcheckbox ewchkCobrosFactura;
        private brinoria.objetos.ewcheckbox ewchkReposiciones;
        private brinoria.objetos.ewcheckbox ewchkRetiros;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.txtbox.UserControls.txtFormaCobro txtFormaCobro;
        private brinoria.objetos.ewlabel lblFormcobro;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.txtbox.UserControls.txtOrdenImpresion txtOrdenImpresion;
        public brinoria.objetos.ewbutton cmdProbar;
        public brinoria.objetos.ewFlowLayoutPanel FlowControles;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        public brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        /// <summary>
        /// Holds the seven permission checkboxes. Its maximum width of 637 makes them wrap, so
        /// Arqueos drops to a second row at y 34.
        /// </summary>
        private brinoria.objetos.ewFlowLayoutPanel _oFlowChecks;
        private brinoria.objetos.ewcheckbox ewchkArqueo;
        public brinoria.objetos.ewbutton cmdBackOffice;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCash));
            this.txtOrdenImpresion = new brinoria.txtbox.UserControls.txtOrdenImpresion();
            this.FlowControles = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.txtFormaCobro = new brinoria.txtbox.UserControls.txtFormaCobro();
            this.lblFormcobro = new brinoria.objetos.ewlabel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.lblImpresion = new brinoria.objetos.ewlabel();
            this._oFlowChecks = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewchkCobrosCaja = new brinoria.objetos.ewcheckbox();
            this.ewchkCobrosVarios = new brinoria.objetos.ewcheckbox();
            this.ewchkPagosVarios = new brinoria.objetos.ewcheckbox();
            this.ewchkCobrosFactura = new brinoria.objetos.ewcheckbox();
            this.ewchkRetiros = new brinoria.objetos.ewcheckbox();
            this.ewchkReposiciones = new brinoria.objetos.ewcheckbox();
            this.ewchkArqueo = new brinoria.objetos.ewcheckbox();
            this.cmdProbar = new brinoria.objetos.ewbutton();
            this.cmdBackOffice = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.FlowControles.SuspendLayout();
            this.ewPanelTitulo._Panel.SuspendLayout();
            this.ewPanelTitulo.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this._oFlowChecks.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(542, 208);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(248, 61);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(417, 208);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtOrdenImpresion
            // 
            this.txtOrdenImpresion._Alto_Despleg_Combo = 106;
            this.txtOrdenImpresion._Ancho_Despleg_Combo = 330;
            this.txtOrdenImpresion._AnchoCombo = 0;
            this.txtOrdenImpresion._Autoload_Mante_FirstValue = false;
            this.txtOrdenImpresion._CaracterAncho = ' ';
            this.txtOrdenImpresion._Clave = "codigo";
            this.txtOrdenImpresion._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtOrdenImpresion._ColumnasMultiLine")));
            this.txtOrdenImpresion._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOrdenImpresion._CrearManteSiCodigoNoExiste = true;
            this.txtOrdenImpresion._DescripcionError = "";
            this.txtOrdenImpresion._DescripcionOpcional = null;
            this.txtOrdenImpresion._EditMode = false;
            this.txtOrdenImpresion._EsOpcionalConfigUser = false;
            this.txtOrdenImpresion._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtOrdenImpresion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOrdenImpresion._ListaTodosCodigos")));
            this.txtOrdenImpresion._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOrdenImpresion._Mostrar_Mante = false;
            this.txtOrdenImpresion._Mostrar_Mensaje = true;
            this.txtOrdenImpresion._Nombre = "nombre";
            this.txtOrdenImpresion._PermitirConfigUser = true;
            this.txtOrdenImpresion._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOrdenImpresion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtOrdenImpresion._UsuarioPermiteConfigUser = false;
            this.txtOrdenImpresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOrdenImpresion.Location = new System.Drawing.Point(120, 8);
            this.txtOrdenImpresion.Margin = new System.Windows.Forms.Padding(2);
            this.txtOrdenImpresion.Name = "txtOrdenImpresion";
            this.txtOrdenImpresion.Size = new System.Drawing.Size(517, 25);
            this.txtOrdenImpresion.TabIndex = 6;
            // 
            // FlowControles
            // 
            this.FlowControles.AutoSize = true;
            this.FlowControles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FlowControles.Controls.Add(this.ewPanelTitulo);
            this.FlowControles.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FlowControles.Location = new System.Drawing.Point(12, 12);
            this.FlowControles.Name = "FlowControles";
            this.FlowControles.Size = new System.Drawing.Size(651, 185);
            this.FlowControles.TabIndex = 5;
            // 
            // ewPanelTitulo
            // 
            // 
            // ewPanelTitulo._Panel
            // 
            this.ewPanelTitulo._Panel.AllowDrop = true;
            this.ewPanelTitulo._Panel.AutoSize = true;
            this.ewPanelTitulo._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTitulo._Panel.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewPanelTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new System.Drawing.Size(651, 185);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Opciones generales";
            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.AutoSize = true;
            this.ewPanelTitulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(651, 185);
            this.ewPanelTitulo.TabIndex = 6;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel1);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel2);
            this.ewFlowLayoutPanel1.Controls.Add(this._oFlowChecks);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(651, 185);
            this.ewFlowLayoutPanel1.TabIndex = 6;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.txtFormaCobro);
            this.ewpanel1.Controls.Add(this.lblFormcobro);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 30);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(3, 30, 3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(5);
            this.ewpanel1.Size = new System.Drawing.Size(644, 38);
            this.ewpanel1.TabIndex = 11;
            // 
            // txtFormaCobro
            // 
            this.txtFormaCobro._Alto_Despleg_Combo = 106;
            this.txtFormaCobro._Ancho_Despleg_Combo = 197;
            this.txtFormaCobro._AnchoCombo = 0;
            this.txtFormaCobro._Autoload_Mante_FirstValue = false;
            this.txtFormaCobro._CaracterAncho = ' ';
            this.txtFormaCobro._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFormaCobro._ColumnasMultiLine")));
            this.txtFormaCobro._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaCobro._CrearManteSiCodigoNoExiste = true;
            this.txtFormaCobro._DescripcionError = "";
            this.txtFormaCobro._DescripcionOpcional = null;
            this.txtFormaCobro._EditMode = false;
            this.txtFormaCobro._EsOpcionalConfigUser = false;
            this.txtFormaCobro._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFormaCobro._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaCobro._ListaTodosCodigos")));
            this.txtFormaCobro._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFormaCobro._Mostrar_Mensaje = true;
            this.txtFormaCobro._PermitirConfigUser = true;
            this.txtFormaCobro._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFormaCobro._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaCobro._UsuarioPermiteConfigUser = false;
            this.txtFormaCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaCobro.Location = new System.Drawing.Point(120, 8);
            this.txtFormaCobro.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaCobro.Name = "txtFormaCobro";
            this.txtFormaCobro.Size = new System.Drawing.Size(428, 23);
            this.txtFormaCobro.TabIndex = 5;
            // 
            // lblFormcobro
            // 
            this.lblFormcobro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFormcobro.AutoSize = true;
            this.lblFormcobro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFormcobro.Location = new System.Drawing.Point(15, 11);
            this.lblFormcobro.Name = "lblFormcobro";
            this.lblFormcobro.Size = new System.Drawing.Size(85, 16);
            this.lblFormcobro.TabIndex = 4;
            this.lblFormcobro.Text = "Forma cobro:";
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.txtOrdenImpresion);
            this.ewpanel2.Controls.Add(this.lblImpresion);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 74);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(5);
            this.ewpanel2.Size = new System.Drawing.Size(644, 40);
            this.ewpanel2.TabIndex = 12;
            // 
            // lblImpresion
            // 
            this.lblImpresion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImpresion.AutoSize = true;
            this.lblImpresion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblImpresion.Location = new System.Drawing.Point(15, 12);
            this.lblImpresion.Name = "lblImpresion";
            this.lblImpresion.Size = new System.Drawing.Size(68, 16);
            this.lblImpresion.TabIndex = 4;
            this.lblImpresion.Text = "Impresión:";
            // 
            // _oFlowChecks
            // 
            this._oFlowChecks.AutoSize = true;
            this._oFlowChecks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowChecks.Controls.Add(this.ewchkCobrosCaja);
            this._oFlowChecks.Controls.Add(this.ewchkCobrosVarios);
            this._oFlowChecks.Controls.Add(this.ewchkPagosVarios);
            this._oFlowChecks.Controls.Add(this.ewchkCobrosFactura);
            this._oFlowChecks.Controls.Add(this.ewchkRetiros);
            this._oFlowChecks.Controls.Add(this.ewchkReposiciones);
            this._oFlowChecks.Controls.Add(this.ewchkArqueo);
            this._oFlowChecks.Location = new System.Drawing.Point(3, 120);
            this._oFlowChecks.MaximumSize = new System.Drawing.Size(637, 0);
            this._oFlowChecks.Name = "_oFlowChecks";
            this._oFlowChecks.Padding = new System.Windows.Forms.Padding(5);
            this._oFlowChecks.Size = new System.Drawing.Size(637, 62);
            this._oFlowChecks.TabIndex = 13;
            // 
            // ewchkCobrosCaja
            // 
            this.ewchkCobrosCaja._DescripcionError = "";
            this.ewchkCobrosCaja._DescripcionOpcional = null;
            this.ewchkCobrosCaja._EditMode = false;
            this.ewchkCobrosCaja._EsOpcionalConfigUser = false;
            this.ewchkCobrosCaja._GuardarEnSettings = false;
            this.ewchkCobrosCaja._OpcionConfiguracion = "";
            this.ewchkCobrosCaja._PermitirConfigUser = true;
            this.ewchkCobrosCaja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkCobrosCaja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkCobrosCaja._UsuarioPermiteConfigUser = false;
            this.ewchkCobrosCaja.AutoSize = true;
            this.ewchkCobrosCaja.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkCobrosCaja.Location = new System.Drawing.Point(8, 8);
            this.ewchkCobrosCaja.Name = "ewchkCobrosCaja";
            this.ewchkCobrosCaja.Size = new System.Drawing.Size(96, 20);
            this.ewchkCobrosCaja.TabIndex = 4;
            this.ewchkCobrosCaja.Text = "Cobros caja";
            this.ewchkCobrosCaja.UseVisualStyleBackColor = true;
            // 
            // ewchkCobrosVarios
            // 
            this.ewchkCobrosVarios._DescripcionError = "";
            this.ewchkCobrosVarios._DescripcionOpcional = null;
            this.ewchkCobrosVarios._EditMode = false;
            this.ewchkCobrosVarios._EsOpcionalConfigUser = false;
            this.ewchkCobrosVarios._GuardarEnSettings = false;
            this.ewchkCobrosVarios._OpcionConfiguracion = "";
            this.ewchkCobrosVarios._PermitirConfigUser = true;
            this.ewchkCobrosVarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkCobrosVarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkCobrosVarios._UsuarioPermiteConfigUser = false;
            this.ewchkCobrosVarios.AutoSize = true;
            this.ewchkCobrosVarios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkCobrosVarios.Location = new System.Drawing.Point(110, 8);
            this.ewchkCobrosVarios.Name = "ewchkCobrosVarios";
            this.ewchkCobrosVarios.Size = new System.Drawing.Size(105, 20);
            this.ewchkCobrosVarios.TabIndex = 6;
            this.ewchkCobrosVarios.Text = "Cobros varios";
            this.ewchkCobrosVarios.UseVisualStyleBackColor = true;
            // 
            // ewchkPagosVarios
            // 
            this.ewchkPagosVarios._DescripcionError = "";
            this.ewchkPagosVarios._DescripcionOpcional = null;
            this.ewchkPagosVarios._EditMode = false;
            this.ewchkPagosVarios._EsOpcionalConfigUser = false;
            this.ewchkPagosVarios._GuardarEnSettings = false;
            this.ewchkPagosVarios._OpcionConfiguracion = "";
            this.ewchkPagosVarios._PermitirConfigUser = true;
            this.ewchkPagosVarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkPagosVarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkPagosVarios._UsuarioPermiteConfigUser = false;
            this.ewchkPagosVarios.AutoSize = true;
            this.ewchkPagosVarios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkPagosVarios.Location = new System.Drawing.Point(221, 8);
            this.ewchkPagosVarios.Name = "ewchkPagosVarios";
            this.ewchkPagosVarios.Size = new System.Drawing.Size(101, 20);
            this.ewchkPagosVarios.TabIndex = 7;
            this.ewchkPagosVarios.Text = "Pagos varios";
            this.ewchkPagosVarios.UseVisualStyleBackColor = true;
            // 
            // ewchkCobrosFactura
            // 
            this.ewchkCobrosFactura._DescripcionError = "";
            this.ewchkCobrosFactura._DescripcionOpcional = null;
            this.ewchkCobrosFactura._EditMode = false;
            this.ewchkCobrosFactura._EsOpcionalConfigUser = false;
            this.ewchkCobrosFactura._GuardarEnSettings = false;
            this.ewchkCobrosFactura._OpcionConfiguracion = "";
            this.ewchkCobrosFactura._PermitirConfigUser = true;
            this.ewchkCobrosFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkCobrosFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkCobrosFactura._UsuarioPermiteConfigUser = false;
            this.ewchkCobrosFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkCobrosFactura.Location = new System.Drawing.Point(328, 8);
            this.ewchkCobrosFactura.Name = "ewchkCobrosFactura";
            this.ewchkCobrosFactura.Size = new System.Drawing.Size(116, 20);
            this.ewchkCobrosFactura.TabIndex = 10;
            this.ewchkCobrosFactura.Text = "Cobros factura";
            this.ewchkCobrosFactura.UseVisualStyleBackColor = true;
            // 
            // ewchkRetiros
            // 
            this.ewchkRetiros._DescripcionError = "";
            this.ewchkRetiros._DescripcionOpcional = null;
            this.ewchkRetiros._EditMode = false;
            this.ewchkRetiros._EsOpcionalConfigUser = false;
            this.ewchkRetiros._GuardarEnSettings = false;
            this.ewchkRetiros._OpcionConfiguracion = "";
            this.ewchkRetiros._PermitirConfigUser = true;
            this.ewchkRetiros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkRetiros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkRetiros._UsuarioPermiteConfigUser = false;
            this.ewchkRetiros.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkRetiros.Location = new System.Drawing.Point(450, 8);
            this.ewchkRetiros.Name = "ewchkRetiros";
            this.ewchkRetiros.Size = new System.Drawing.Size(68, 20);
            this.ewchkRetiros.TabIndex = 8;
            this.ewchkRetiros.Text = "Retiros";
            this.ewchkRetiros.UseVisualStyleBackColor = true;
            // 
            // ewchkReposiciones
            // 
            this.ewchkReposiciones._DescripcionError = "";
            this.ewchkReposiciones._DescripcionOpcional = null;
            this.ewchkReposiciones._EditMode = false;
            this.ewchkReposiciones._EsOpcionalConfigUser = false;
            this.ewchkReposiciones._GuardarEnSettings = false;
            this.ewchkReposiciones._OpcionConfiguracion = "";
            this.ewchkReposiciones._PermitirConfigUser = true;
            this.ewchkReposiciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkReposiciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkReposiciones._UsuarioPermiteConfigUser = false;
            this.ewchkReposiciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkReposiciones.Location = new System.Drawing.Point(524, 8);
            this.ewchkReposiciones.Name = "ewchkReposiciones";
            this.ewchkReposiciones.Size = new System.Drawing.Size(105, 20);
            this.ewchkReposiciones.TabIndex = 9;
            this.ewchkReposiciones.Text = "Reposiciones";
            this.ewchkReposiciones.UseVisualStyleBackColor = true;
            // 
            // ewchkArqueo
            // 
            this.ewchkArqueo._DescripcionError = "";
            this.ewchkArqueo._DescripcionOpcional = null;
            this.ewchkArqueo._EditMode = false;
            this.ewchkArqueo._EsOpcionalConfigUser = false;
            this.ewchkArqueo._GuardarEnSettings = false;
            this.ewchkArqueo._OpcionConfiguracion = "";
            this.ewchkArqueo._PermitirConfigUser = true;
            this.ewchkArqueo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkArqueo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkArqueo._UsuarioPermiteConfigUser = false;
            this.ewchkArqueo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkArqueo.Location = new System.Drawing.Point(8, 34);
            this.ewchkArqueo.Name = "ewchkArqueo";
            this.ewchkArqueo.Size = new System.Drawing.Size(92, 20);
            this.ewchkArqueo.TabIndex = 11;
            this.ewchkArqueo.Text = "Arqueos";
            this.ewchkArqueo.UseVisualStyleBackColor = true;
            // 
            // cmdProbar
            // 
            this.cmdProbar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmdProbar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.cmdProbar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.cmdProbar._Tooltip = "";
            this.cmdProbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdProbar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdProbar.Location = new System.Drawing.Point(12, 208);
            this.cmdProbar.Name = "cmdProbar";
            this.cmdProbar.Size = new System.Drawing.Size(120, 44);
            this.cmdProbar.TabIndex = 4;
            this.cmdProbar.Text = "&Probar";
            this.cmdProbar.Click += new System.EventHandler(this.cmdProbar_Click);
            // 
            // cmdBackOffice
            // 
            this.cmdBackOffice._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmdBackOffice._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.cmdBackOffice._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.cmdBackOffice._Tooltip = "";
            this.cmdBackOffice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBackOffice.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdBackOffice.Location = new System.Drawing.Point(138, 208);
            this.cmdBackOffice.Name = "cmdBackOffice";
            this.cmdBackOffice.Size = new System.Drawing.Size(120, 44);
            this.cmdBackOffice.TabIndex = 6;
            this.cmdBackOffice.Text = "&BackOffice";
            this.cmdBackOffice.Click += new System.EventHandler(this.cmdBackOffice_Click);
            // 
            // frmCash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 264);
            this.Controls.Add(this.cmdBackOffice);
            this.Controls.Add(this.FlowControles);
            this.Controls.Add(this.cmdProbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCash";
            this.Text = "Configuración del cajón inteligente";
            this.Load += new System.EventHandler(this.frmCash_Load);
            this.Controls.SetChildIndex(this.cmdProbar, 0);
            this.Controls.SetChildIndex(this.FlowControles, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.cmdBackOffice, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.FlowControles.ResumeLayout(false);
            this.FlowControles.PerformLayout();
            this.ewPanelTitulo._Panel.ResumeLayout(false);
            this.ewPanelTitulo._Panel.PerformLayout();
            this.ewPanelTitulo.ResumeLayout(false);
            this.ewPanelTitulo.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this._oFlowChecks.ResumeLayout(false);
            this._oFlowChecks.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
