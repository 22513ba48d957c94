/*
 * Shows a modal dialog that collects the settings for posting a bank collection remittance: the
 * posting date, the bank ledger account and one of three posting modes. The constructor receives
 * the document type, a prefilled bank account and the remittance lines. For Previsiones it hides
 * the bank panel and shrinks the form by that panel's height. On accept, btDocAceptar1_Click
 * checks the bank account (Pagares only) and then the date against the fiscal-year bounds and
 * closed months. If every check passes it copies the choices into the public properties and sets
 * DialogResult to OK. GetOpcionesGenerales and SetOpcionesGenerales store and restore the chosen
 * mode as ".T."/".F." values keyed by radio button name.
 */
#region

using brinoria.ewbase.Clases;
using brinoria.ewbase.interficies;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace brinoria.contabilidad.Form
{
    public class frmRemesaBancariaCobroCnfAsentar : formul.Forms.FormDialog
    {
        #region Campos

        /// <summary>
        /// Remittance lines passed by the caller, stored by reference; read only by
        /// validarFechasVencimDentroEjercicio.
        /// </summary>
        private List<IRemesaBancariaLinea> _lstLineas;

        /// <summary>
        /// Fiscal-year bounds, read from global variables once when the form is constructed;
        /// Convert.ToDateTime returns DateTime.MinValue for null and throws if the value cannot be
        /// parsed as a date.
        /// </summary>
        private DateTime _dFechaIniEjer
            = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

        private DateTime _dFechaFinEjer
            = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        #endregion

        #region Propiedades

        /// <summary>
        /// Set only by the accept handler after all checks pass, so it is meaningful only when the
        /// dialog returns OK.
        /// </summary>
        public DateTime _FechaAsiento
        {
            get;
            set;
        }

        /// <summary>
        /// Can be empty for every document type except Pagares, because only Pagares require a bank
        /// account.
        /// </summary>
        public string _CtaBanco
        {
            get;
            set;
        }

        /// <summary>
        /// Chosen from the radio buttons on accept; the third mode is used whenever neither of the
        /// first two is checked.
        /// </summary>
        public FormaContabilRemesaCobro _eFormaContabilRemesaCobro
        {
            get;
            set;
        }

        public TipoDocumentoRemesa _eTipoDocumentoRemesa
        {
            get;
            set;
        }


        #endregion

        #region Constructor de la clase

        public frmRemesaBancariaCobroCnfAsentar(
            TipoDocumentoRemesa teTipoDocumentoRemesa,
            string tcCuentaContableBanco,
            List<IRemesaBancariaLinea> tlstLineas)
        {
            InitializeComponent();

            this._eTipoDocumentoRemesa = teTipoDocumentoRemesa;
            this._lstLineas = tlstLineas;

            // The panel's height is subtracted from both the flow panel and the form, so hiding it
            // leaves no blank gap.
            if (teTipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
            {
                this.ewpanelBanco.Visible = false;
                this.ewFlowLayoutPanel.Height -= this.ewpanelBanco.Height;
                Height -= this.ewpanelBanco.Height;
            }

            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;

            // Screen code that GetOpcionesGenerales stamps on a newly created user options entry.
            this._Pantalla = "REMBCCNFAS";

            this._messageBoxAutomatic = true;

            // The prefill is skipped in the designer.
            if (!this.DesignMode)
                this.txtBanco._Codigo = tcCuentaContableBanco;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Returns false at the first failed check and puts the message in tcMensajeError. The end
        /// check compares dates only, while the start check compares the full value: with a start
        /// of 01/01 00:00, a posting at 01/01 10:00 passes.
        /// </summary>
        private bool validarFechaAsientoRemesa(DateTime tdFechaAsiento, ref string tcMensajeError)
        {
            bool vlResultado = true;

            if (tdFechaAsiento.Date > this._dFechaFinEjer.Date)
            {
                tcMensajeError = "La fecha del asiento ("
                    + tdFechaAsiento.Date.ToString("dd/MM/yyyy") + ") es superior a la fecha final del presente ejercicio fiscal ("
                    + this._dFechaFinEjer.Date.ToString("dd/MM/yyyy") + ")";
                return false;
            }

            if (tdFechaAsiento < this._dFechaIniEjer)
            {
                tcMensajeError = "La fecha del asiento ("
                    + tdFechaAsiento.Date.ToString("dd/MM/yyyy") + ") es inferior a la fecha de inicio del presente ejercicio fiscal ("
                    + this._dFechaIniEjer.Date.ToString("dd/MM/yyyy") + ")";
                return false;
            }

            // The closed-month test runs only after the date is known to be inside the fiscal
            // year.
            if (FUNCTIONS._Comprovar_Mes_Cerrado(tdFechaAsiento))
            {
                tcMensajeError = "La fecha del asiento ("
                    + tdFechaAsiento.Date.ToString("dd/MM/yyyy") + ") pertenece a un mes cerrado.";
                return false;
            }

            return vlResultado;
        }

        /// <summary>
        /// Returns false if any filled line (Fila_Plena) has a due date outside the fiscal year,
        /// time of day included; an empty list returns true.
        /// </summary>
        private bool validarFechasVencimDentroEjercicio()
        {
            if (this._lstLineas
                .Where(x => x.Fila_Plena()
                            && ((x._Vencim < this._dFechaIniEjer)
                                || (x._Vencim > this._dFechaFinEjer)))
                .Count() > 0)
            {
                return false;
            }

            return true;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // A bank account is mandatory only for Pagares; other types may leave it blank.
            if (this._eTipoDocumentoRemesa == TipoDocumentoRemesa.Pagares
                && System.String.IsNullOrWhiteSpace(txtBanco._Codigo))
            {
                FUNCTIONS._MessageBox("Debe introducir obligatoriamente una cuenta contable de banco.", "Remesa bancaria",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                // Resetting DialogResult to None keeps the modal dialog open so the user can
                // correct the entry.
                DialogResult = System.Windows.Forms.DialogResult.None;
                txtBanco.Focus();
                return;
            }

            var vlMensajeError = "";

            if (!validarFechaAsientoRemesa(ewdateAsiento.Value, ref vlMensajeError))
            {
                FUNCTIONS._MessageBox(vlMensajeError, "Remesa bancaria cobro", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                DialogResult = System.Windows.Forms.DialogResult.None;
                ewdateAsiento.Focus();
                return;
            }

            if (this.ewrdbAsientoUnico.Checked)
                this._eFormaContabilRemesaCobro = FormaContabilRemesaCobro.AsientoUnico;
            else if (this.ewrdbAsientoPorVencimNoEfecDto.Checked)
                this._eFormaContabilRemesaCobro = FormaContabilRemesaCobro.AsientoPorVencimNoEfecDto;
            else
                this._eFormaContabilRemesaCobro = FormaContabilRemesaCobro.AsientoPorVencimEfecDto;

            // Assigned only after every check has passed, so callers never see values that failed
            // validation.
            this._FechaAsiento = this.ewdateAsiento.Value;
            this._CtaBanco = this.txtBanco._Codigo;

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Checking the single-entry option after base.OnLoad overrides any radio state set during
        /// the base load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.ewrdbAsientoUnico.Checked = true;
        }

        #region Configuracion general

        /// <summary>
        /// Reads only the first options entry, so at least one must exist. Each known control name
        /// sets its radio from ".T." (checked) or any other value (unchecked), and unknown names
        /// are ignored.
        /// </summary>
        public override void SetOpcionesGenerales()
        {
            foreach (UserGeneralesOpcion tagUgOpcion in this._OpcionesGenerales[0]._Opciones)
            {
                switch (tagUgOpcion._Texto)
                {
                    case "ewrdbAsientoUnico":
                        this.ewrdbAsientoUnico.Checked = tagUgOpcion._Valor == ".T.";
                        break;
                    case "ewrdbAsientoPorVencimNoEfecDto":
                        this.ewrdbAsientoPorVencimNoEfecDto.Checked = tagUgOpcion._Valor == ".T.";
                        break;
                    case "ewrdbAsientoPorVencimEfecDto":
                        this.ewrdbAsientoPorVencimEfecDto.Checked = tagUgOpcion._Valor == ".T.";
                        break;
                }
            }
        }

        /// <summary>
        /// Builds one ".T."/".F." option per posting-mode radio, writes them into the user's
        /// options entry and reports whether such an entry exists.
        /// </summary>
        public override bool GetOpcionesGenerales()
        {
            IUserGeneralesOpcion vloUGO;

            var vlbl = new BindingList<IUserGeneralesOpcion>();

            vloUGO = new UserGeneralesOpcion
            {
                _Texto = "ewrdbAsientoUnico",
                _Valor = this.ewrdbAsientoUnico.Checked ? ".T." : ".F."
            };
            vlbl.Add(vloUGO);

            vloUGO = new UserGeneralesOpcion
            {
                _Texto = "ewrdbAsientoPorVencimNoEfecDto",
				_Valor = this.ewrdbAsientoPorVencimNoEfecDto.Checked ? ".T." : ".F."
            };
            vlbl.Add(vloUGO);

            vloUGO = new UserGeneralesOpcion
            {
                _Texto = "ewrdbAsientoPorVencimEfecDto",
                _Valor = this.ewrdbAsientoPorVencimEfecDto.Checked ? ".T." : ".F."
            };
            vlbl.Add(vloUGO);

            // With no entry yet, one is created only for a unified user; otherwise the method ends
            // up returning false and nothing is stored.
            if (this._OpcionesGenerales.Count == 0)
                if (new Usuario(Usuario._This._Codigo).EsUnUsuarioUnificado())
                    this._OpcionesGenerales.Add(new UserGenerales { _Usuario = Usuario._This._Codigo, _Pantalla = this._Pantalla });
            ;
            // The options are written only when exactly one entry exists; with several entries
            // nothing is written, yet the method still returns true.
            if (this._OpcionesGenerales.Count == 1)
            {
                this._OpcionesGenerales[0]._Opciones
                    = new BindingList<UserGeneralesOpcion>(vlbl
                        .Cast<UserGeneralesOpcion>()
                        .ToList());
            }

            return this._OpcionesGenerales.Count > 0;
        }


        #endregion

        #endregion

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components before the base form disposes itself.
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmRemesaBancariaCobroCnfAsentar));
            this.ewFlowLayoutPanel = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelFecha = new brinoria.objetos.ewpanel();
            this.ewPanelTituloFecha = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFecha = new brinoria.objetos.ewlabel();
            this.ewdateAsiento = new brinoria.objetos.ewdateAsiento();
            this.ewpanelBanco = new brinoria.objetos.ewpanel();
            this.ewPanelTituloBanco = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblBanco = new brinoria.objetos.ewlabel();
            this.txtBanco = new brinoria.txtbox.UserControls.txtBanco();
            this.ewpanelFormaContabil = new brinoria.objetos.ewpanel();
            this.ewPanelTituloFomaContab = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewrdbAsientoUnico = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorVencimNoEfecDto = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorVencimEfecDto = new brinoria.objetos.ewradiobutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewFlowLayoutPanel.SuspendLayout();
            this.ewpanelFecha.SuspendLayout();
            this.ewPanelTituloFecha.SuspendLayout();
            this.ewpanelBanco.SuspendLayout();
            this.ewPanelTituloBanco.SuspendLayout();
            this.ewpanelFormaContabil.SuspendLayout();
            this.ewPanelTituloFomaContab.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1._Tooltip = "Cancelar la contabilización de la remesa";
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(541, 321);
            this.btDocCancelar1.TabIndex = 5;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(377, 435);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1._Tooltip = "Aceptar configuración de contabilización y asentar remesa";
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(416, 321);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewFlowLayoutPanel
            // 
            this.ewFlowLayoutPanel.Controls.Add(this.ewpanelFecha);
            this.ewFlowLayoutPanel.Controls.Add(this.ewpanelBanco);
            this.ewFlowLayoutPanel.Controls.Add(this.ewpanelFormaContabil);
            this.ewFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel.Name = "ewFlowLayoutPanel";
            this.ewFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(10);
            this.ewFlowLayoutPanel.Size = new System.Drawing.Size(670, 319);
            this.ewFlowLayoutPanel.TabIndex = 13;
            // 
            // ewpanelFecha
            // 
            this.ewpanelFecha.Controls.Add(this.ewPanelTituloFecha);
            this.ewpanelFecha.Controls.Add(this.ewlblFecha);
            this.ewpanelFecha.Controls.Add(this.ewdateAsiento);
            this.ewpanelFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFecha.Location = new System.Drawing.Point(10, 10);
            this.ewpanelFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFecha.Name = "ewpanelFecha";
            this.ewpanelFecha.Size = new System.Drawing.Size(652, 73);
            this.ewpanelFecha.TabIndex = 0;
            // 
            // ewPanelTituloFecha
            // 
            this.ewPanelTituloFecha._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFecha._Panel.Name = "_Panel";
            this.ewPanelTituloFecha._Panel.Size = new System.Drawing.Size(638, 36);
            this.ewPanelTituloFecha._Panel.TabIndex = 1;
            this.ewPanelTituloFecha._Titulo = "Fecha de contabilización";
            this.ewPanelTituloFecha.AllowDrop = true;
            this.ewPanelTituloFecha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloFecha.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFecha.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloFecha.Location = new System.Drawing.Point(5, 6);
            this.ewPanelTituloFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFecha.Name = "ewPanelTituloFecha";
            this.ewPanelTituloFecha.Size = new System.Drawing.Size(638, 30);
            this.ewPanelTituloFecha.TabIndex = 14;
            // 
            // ewlblFecha
            // 
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFecha.Location = new System.Drawing.Point(38, 44);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Size = new System.Drawing.Size(109, 17);
            this.ewlblFecha.TabIndex = 15;
            this.ewlblFecha.Text = "Fecha de asiento:";
            // 
            // ewdateAsiento
            // 
            this.ewdateAsiento._ErrorValidation = false;
            this.ewdateAsiento._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateAsiento._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateAsiento._Intervalo_Ejercicio = false;
            this.ewdateAsiento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateAsiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateAsiento.Location = new System.Drawing.Point(153, 41);
            this.ewdateAsiento.Name = "ewdateAsiento";
            this.ewdateAsiento.Size = new System.Drawing.Size(107, 24);
            this.ewdateAsiento.TabIndex = 13;
            // 
            // ewpanelBanco
            // 
            this.ewpanelBanco.Controls.Add(this.ewPanelTituloBanco);
            this.ewpanelBanco.Controls.Add(this.ewlblBanco);
            this.ewpanelBanco.Controls.Add(this.txtBanco);
            this.ewpanelBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBanco.Location = new System.Drawing.Point(10, 83);
            this.ewpanelBanco.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBanco.Name = "ewpanelBanco";
            this.ewpanelBanco.Size = new System.Drawing.Size(652, 73);
            this.ewpanelBanco.TabIndex = 1;
            // 
            // ewPanelTituloBanco
            // 
            this.ewPanelTituloBanco._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloBanco._Panel.Name = "_Panel";
            this.ewPanelTituloBanco._Panel.Size = new System.Drawing.Size(638, 36);
            this.ewPanelTituloBanco._Panel.TabIndex = 1;
            this.ewPanelTituloBanco._Titulo = "Cuenta banco de contabilización";
            this.ewPanelTituloBanco.AllowDrop = true;
            this.ewPanelTituloBanco.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloBanco.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloBanco.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloBanco.Location = new System.Drawing.Point(5, 6);
            this.ewPanelTituloBanco.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloBanco.Name = "ewPanelTituloBanco";
            this.ewPanelTituloBanco.Size = new System.Drawing.Size(638, 30);
            this.ewPanelTituloBanco.TabIndex = 14;
            // 
            // ewlblBanco
            // 
            this.ewlblBanco.AutoSize = true;
            this.ewlblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBanco.Location = new System.Drawing.Point(38, 44);
            this.ewlblBanco.Name = "ewlblBanco";
            this.ewlblBanco.Size = new System.Drawing.Size(91, 17);
            this.ewlblBanco.TabIndex = 15;
            this.ewlblBanco.Text = "Cuenta banco:";
            // 
            // txtBanco
            // 
            this.txtBanco._Alto_Despleg_Combo = 106;
            this.txtBanco._Ancho_Despleg_Combo = 197;
            this.txtBanco._AnchoCombo = 0;
            this.txtBanco._Autoload_Mante_FirstValue = false;
            this.txtBanco._CaracterAncho = ' ';
            this.txtBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBanco._ListaTodosCodigos")));
            this.txtBanco._Mostrar_Mensaje = true;
            this.txtBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco.Location = new System.Drawing.Point(153, 40);
            this.txtBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtBanco.Name = "txtBanco";
            this.txtBanco.Size = new System.Drawing.Size(330, 25);
            this.txtBanco.TabIndex = 16;
            // 
            // ewpanelFormaContabil
            // 
            this.ewpanelFormaContabil.Controls.Add(this.ewPanelTituloFomaContab);
            this.ewpanelFormaContabil.Controls.Add(this.ewrdbAsientoUnico);
            this.ewpanelFormaContabil.Controls.Add(this.ewrdbAsientoPorVencimNoEfecDto);
            this.ewpanelFormaContabil.Controls.Add(this.ewrdbAsientoPorVencimEfecDto);
            this.ewpanelFormaContabil.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFormaContabil.Location = new System.Drawing.Point(10, 156);
            this.ewpanelFormaContabil.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFormaContabil.Name = "ewpanelFormaContabil";
            this.ewpanelFormaContabil.Size = new System.Drawing.Size(652, 149);
            this.ewpanelFormaContabil.TabIndex = 2;
            // 
            // ewPanelTituloFomaContab
            // 
            this.ewPanelTituloFomaContab._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFomaContab._Panel.Name = "_Panel";
            this.ewPanelTituloFomaContab._Panel.Size = new System.Drawing.Size(634, 36);
            this.ewPanelTituloFomaContab._Panel.TabIndex = 1;
            this.ewPanelTituloFomaContab._Titulo = "Forma de contabilización";
            this.ewPanelTituloFomaContab.AllowDrop = true;
            this.ewPanelTituloFomaContab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloFomaContab.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFomaContab.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloFomaContab.Location = new System.Drawing.Point(5, 6);
            this.ewPanelTituloFomaContab.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFomaContab.Name = "ewPanelTituloFomaContab";
            this.ewPanelTituloFomaContab.Size = new System.Drawing.Size(634, 30);
            this.ewPanelTituloFomaContab.TabIndex = 12;
            // 
            // ewrdbAsientoUnico
            // 
            this.ewrdbAsientoUnico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoUnico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoUnico.AutoSize = true;
            this.ewrdbAsientoUnico.Checked = true;
            this.ewrdbAsientoUnico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoUnico.Location = new System.Drawing.Point(33, 44);
            this.ewrdbAsientoUnico.Name = "ewrdbAsientoUnico";
            this.ewrdbAsientoUnico.Size = new System.Drawing.Size(172, 21);
            this.ewrdbAsientoUnico.TabIndex = 0;
            this.ewrdbAsientoUnico.TabStop = true;
            this.ewrdbAsientoUnico.Text = "Generar un único asiento";
            this.ewrdbAsientoUnico.UseVisualStyleBackColor = true;
            // 
            // ewrdbAsientoPorVencimNoEfecDto
            // 
            this.ewrdbAsientoPorVencimNoEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoPorVencimNoEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoPorVencimNoEfecDto.AutoSize = true;
            this.ewrdbAsientoPorVencimNoEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorVencimNoEfecDto.Location = new System.Drawing.Point(33, 78);
            this.ewrdbAsientoPorVencimNoEfecDto.Name = "ewrdbAsientoPorVencimNoEfecDto";
            this.ewrdbAsientoPorVencimNoEfecDto.Size = new System.Drawing.Size(327, 21);
            this.ewrdbAsientoPorVencimNoEfecDto.TabIndex = 1;
            this.ewrdbAsientoPorVencimNoEfecDto.Text = "Generar un asiento para cada fecha de vencimiento";
            this.ewrdbAsientoPorVencimNoEfecDto.UseVisualStyleBackColor = true;
            // 
            // ewrdbAsientoPorVencimEfecDto
            // 
            this.ewrdbAsientoPorVencimEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoPorVencimEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoPorVencimEfecDto.AutoSize = true;
            this.ewrdbAsientoPorVencimEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorVencimEfecDto.Location = new System.Drawing.Point(33, 112);
            this.ewrdbAsientoPorVencimEfecDto.Name = "ewrdbAsientoPorVencimEfecDto";
            this.ewrdbAsientoPorVencimEfecDto.Size = new System.Drawing.Size(554, 21);
            this.ewrdbAsientoPorVencimEfecDto.TabIndex = 2;
            this.ewrdbAsientoPorVencimEfecDto.Text = "Generar un asiento para cada fecha de vencimiento utilizando cuenta efectos descon" +
    "tados";
            this.ewrdbAsientoPorVencimEfecDto.UseVisualStyleBackColor = true;
            // 
            // frmRemesaBancariaCobroCnfAsentar
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 373);
            this.Controls.Add(this.ewFlowLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmRemesaBancariaCobroCnfAsentar";
            this.Text = "Contabilización remesa bancaria cobro";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewFlowLayoutPanel.ResumeLayout(false);
            this.ewpanelFecha.ResumeLayout(false);
            this.ewpanelFecha.PerformLayout();
            this.ewPanelTituloFecha.ResumeLayout(false);
            this.ewpanelBanco.ResumeLayout(false);
            this.ewpanelBanco.PerformLayout();
            this.ewPanelTituloBanco.ResumeLayout(false);
            this.ewpanelFormaContabil.ResumeLayout(false);
            this.ewpanelFormaContabil.PerformLayout();
            this.ewPanelTituloFomaContab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private ewFlowLayoutPanel ewFlowLayoutPanel;
        private ewpanel ewpanelFecha;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloFecha;
        private ewlabel ewlblFecha;
        /// <summary>
        /// Supplies the value that validarFechaAsientoRemesa checks and that becomes _FechaAsiento.
        /// </summary>
        private ewdateAsiento ewdateAsiento;
        /// <summary>
        /// Hidden by the constructor for Previsiones.
        /// </summary>
        private ewpanel ewpanelBanco;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloBanco;
        private ewlabel ewlblBanco;
        /// <summary>
        /// Its _Codigo holds the bank account: it is prefilled by the constructor, required for
        /// Pagares and copied to _CtaBanco on accept.
        /// </summary>
        private txtbox.UserControls.txtBanco txtBanco;
        private ewpanel ewpanelFormaContabil;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloFomaContab;
        private ewradiobutton ewrdbAsientoUnico;
        private ewradiobutton ewrdbAsientoPorVencimNoEfecDto;
        private ewradiobutton ewrdbAsientoPorVencimEfecDto;

        #endregion
    }
}
