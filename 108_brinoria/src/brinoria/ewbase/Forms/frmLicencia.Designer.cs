using System;
using System.Windows.Forms;
using System.ComponentModel;

using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.ewbase.Forms
{
    public class frmLicencia : FormDialog
    {
        public bool _CambioLicencia;
        public string _Licencia = "";

        private bool _lPruebas;

        private IContainer components = null;
        private ewPanelTitulo ewPanelTituloLicencia;
        private ewtextbox txtLicenciaActual;
        private ewpanel ewpanel1;
        private ewlabel lblLicenciaActual;
        private ewlabel lblLicencia;
        private ewtextbox txtLicencia;
        private ewlabel lblAutoriza;
        private ewtextbox txtAutoriza;
        private ewlabel lblInstala;
        private ewtextbox txtInstala;


        public frmLicencia()
        {
            InitializeComponent();
        }

        private void frmLicencia_Shown(object sender, EventArgs e)
        {
            const int iAux = 40;

            _lPruebas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || LICENCIAS._EsLicenciaParaPruebas;

            this.BringToFront();
            this._MenuOpcionesBoton = false;

            this.txtLicenciaActual.Text = LICENCIAS._Licencia;
            this.txtLicenciaActual.ReadOnly = true;
            this.txtInstala.ReadOnly = true;

            this.txtLicencia.Focus();

            if (!this._CambioLicencia)
            {
                //Modo reinstalación
                this.Text = "Registro de número de licencia";

                this.lblLicenciaActual.Visible = false;
                this.txtLicenciaActual.Visible = false;

                this.lblLicencia.Text = "Número de licencia";

                this.lblLicencia.Top -= iAux;
                this.txtLicencia.Top -= iAux;

                this.Height -= iAux;
            }

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            btDocAceptar1.Enabled = false;

            string sInstala = "", sAutoriza = "";

            var sLicencia = this.txtLicencia.Text;

            if (!sLicencia.StartsWith("SZ") && !sLicencia.StartsWith("SW") && !sLicencia.StartsWith("SV") && !sLicencia.StartsWith("SY"))
            {
                FUNCTIONS._MessageBox("Debe introducir un número de licencia que empiece por SZ, SW, SV o SY.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, this.DialogResult, true, "");
                this.DialogResult = DialogResult.None;
                btDocAceptar1.Enabled = true;
                return;
            }

            if (this._lPruebas) // elegir del txtInstala
            {
                sInstala = this.txtInstala.Text;
                sAutoriza = this.txtAutoriza.Text;

                // si pone código de autorización, validar su longitud
                if (sAutoriza.Length > 0 && sAutoriza.Length < 23)
                {
                    FUNCTIONS._MessageBox("Debe introducir un código de autorización de 23 dígitos." + Environment.NewLine + Environment.NewLine + LICENCIAS._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, this.DialogResult, true, "");
                    this.DialogResult = DialogResult.None;
                    btDocAceptar1.Enabled = true;
                    return;
                }
            }

            // si sInstala esta vacio llamar a la funcion
            if (string.IsNullOrWhiteSpace(sInstala))
            {
                sInstala = LICENCIAS._ObtenerCodigoInstalacion(this.txtLicencia.Text);
                if (string.IsNullOrWhiteSpace(sInstala))
                {
                    FUNCTIONS._MessageBox("No ha sido posible obtener el código de instalación." + Environment.NewLine + Environment.NewLine + LICENCIAS._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, this.DialogResult, true, "");
                    this.DialogResult = DialogResult.None;
                    btDocAceptar1.Enabled = true;
                    return;
                }
            }

            this._Licencia = LICENCIAS._InstalarLicencia(sLicencia, sInstala, sAutoriza, true);
            if (string.IsNullOrWhiteSpace(this._Licencia))
            {
                FUNCTIONS._MessageBox("No ha sido posible instalar la licencia introducida." + Environment.NewLine + Environment.NewLine + LICENCIAS._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, this.DialogResult, true, "");
                this.DialogResult = DialogResult.None;
                btDocAceptar1.Enabled = true;
                return;
            }

            btDocAceptar1.Enabled = true;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this._Licencia = "";
        }

        private void txtLicencia_TextChanged(object sender, EventArgs e)
        {
            this.txtLicencia.Text = txtLicencia.Text.Trim();

            if (this.txtLicencia.Text.Length > 0)
            {
                if (this.txtLicencia.SelectionStart <= 0 || txtLicencia.SelectionStart >= txtLicencia.Text.Length)
                {
                    this.txtLicencia.SelectionStart = txtLicencia.Text.Length;
                }
            }

            // en modo de pruebas, obtener el código de instalación
            if (_lPruebas)
            {
                this.txtInstala.Text = LICENCIAS._ObtenerCodigoInstalacion(txtLicencia.Text);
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLicencia));
            this.ewPanelTituloLicencia = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.txtLicenciaActual = new brinoria.objetos.ewtextbox();
            this.lblLicenciaActual = new brinoria.objetos.ewlabel();
            this.lblLicencia = new brinoria.objetos.ewlabel();
            this.txtLicencia = new brinoria.objetos.ewtextbox();
            this.lblAutoriza = new brinoria.objetos.ewlabel();
            this.txtAutoriza = new brinoria.objetos.ewtextbox();
            this.lblInstala = new brinoria.objetos.ewlabel();
            this.txtInstala = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloLicencia.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(360, 147);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(122, 29);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(235, 147);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTituloLicencia._Panel
            // 
            this.ewPanelTituloLicencia._Panel.AllowDrop = true;
            this.ewPanelTituloLicencia._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLicencia._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloLicencia._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLicencia._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloLicencia._Panel.Name = "_Panel";
            this.ewPanelTituloLicencia._Panel.Size = new System.Drawing.Size(464, 0);
            this.ewPanelTituloLicencia._Panel.TabIndex = 1;
            this.ewPanelTituloLicencia._Titulo = "Introducción de licencia";
            // 
            // ewPanelTituloLicencia
            // 
            this.ewPanelTituloLicencia.AllowDrop = true;
            this.ewPanelTituloLicencia.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloLicencia.Controls.Add(this.ewpanel1);
            this.ewPanelTituloLicencia.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloLicencia.Location = new System.Drawing.Point(9, 20);
            this.ewPanelTituloLicencia.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloLicencia.Name = "ewPanelTituloLicencia";
            this.ewPanelTituloLicencia.Size = new System.Drawing.Size(464, 26);
            this.ewPanelTituloLicencia.TabIndex = 3;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, -158);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(464, 184);
            this.ewpanel1.TabIndex = 2;
            // 
            // txtLicenciaActual
            // 
            this.txtLicenciaActual._CanChangeStyle = false;
            this.txtLicenciaActual._DescripcionError = "";
            this.txtLicenciaActual._DescripcionOpcional = null;
            this.txtLicenciaActual._EditMode = false;
            this.txtLicenciaActual._ErrorValidation = false;
            this.txtLicenciaActual._EsOpcionalConfigUser = false;
            this.txtLicenciaActual._NoMostrarTecladoTactil = false;
            this.txtLicenciaActual._PasswordChar = '\0';
            this.txtLicenciaActual._PermitirConfigUser = true;
            this.txtLicenciaActual._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtLicenciaActual._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtLicenciaActual._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtLicenciaActual._SoloNumeros = false;
            this.txtLicenciaActual._Tactil_Teclat_Numeric = false;
            this.txtLicenciaActual._Tooltip = "";
            this.txtLicenciaActual._UsuarioPermiteConfigUser = false;
            this.txtLicenciaActual.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtLicenciaActual.Location = new System.Drawing.Point(196, 65);
            this.txtLicenciaActual.Name = "txtLicenciaActual";
            this.txtLicenciaActual.Size = new System.Drawing.Size(266, 25);
            this.txtLicenciaActual.TabIndex = 0;
            // 
            // lblLicenciaActual
            // 
            this.lblLicenciaActual._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblLicenciaActual.AutoSize = true;
            this.lblLicenciaActual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblLicenciaActual.Location = new System.Drawing.Point(16, 69);
            this.lblLicenciaActual.Name = "lblLicenciaActual";
            this.lblLicenciaActual.Size = new System.Drawing.Size(159, 17);
            this.lblLicenciaActual.TabIndex = 4;
            this.lblLicenciaActual.Text = "Número de licencia actual";
            // 
            // lblLicencia
            // 
            this.lblLicencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblLicencia.AutoSize = true;
            this.lblLicencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblLicencia.Location = new System.Drawing.Point(16, 107);
            this.lblLicencia.Name = "lblLicencia";
            this.lblLicencia.Size = new System.Drawing.Size(160, 17);
            this.lblLicencia.TabIndex = 6;
            this.lblLicencia.Text = "Nuevo número de licencia";
            // 
            // txtLicencia
            // 
            this.txtLicencia._CanChangeStyle = false;
            this.txtLicencia._DescripcionError = "";
            this.txtLicencia._DescripcionOpcional = null;
            this.txtLicencia._EditMode = false;
            this.txtLicencia._ErrorValidation = false;
            this.txtLicencia._EsOpcionalConfigUser = false;
            this.txtLicencia._NoMostrarTecladoTactil = false;
            this.txtLicencia._PasswordChar = '\0';
            this.txtLicencia._PermitirConfigUser = true;
            this.txtLicencia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtLicencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtLicencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtLicencia._SoloNumeros = false;
            this.txtLicencia._Tactil_Teclat_Numeric = false;
            this.txtLicencia._Tooltip = "";
            this.txtLicencia._UsuarioPermiteConfigUser = false;
            this.txtLicencia.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtLicencia.Location = new System.Drawing.Point(196, 103);
            this.txtLicencia.Name = "txtLicencia";
            this.txtLicencia.Size = new System.Drawing.Size(266, 25);
            this.txtLicencia.TabIndex = 1;
            this.txtLicencia.TextChanged += new System.EventHandler(this.txtLicencia_TextChanged);
            // 
            // lblAutoriza
            // 
            this.lblAutoriza._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblAutoriza.AutoSize = true;
            this.lblAutoriza.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAutoriza.Location = new System.Drawing.Point(16, 183);
            this.lblAutoriza.Name = "lblAutoriza";
            this.lblAutoriza.Size = new System.Drawing.Size(145, 17);
            this.lblAutoriza.TabIndex = 8;
            this.lblAutoriza.Text = "Código de autorización";
            this.lblAutoriza.Visible = false;
            // 
            // txtAutoriza
            // 
            this.txtAutoriza._CanChangeStyle = false;
            this.txtAutoriza._DescripcionError = "";
            this.txtAutoriza._DescripcionOpcional = null;
            this.txtAutoriza._EditMode = false;
            this.txtAutoriza._ErrorValidation = false;
            this.txtAutoriza._EsOpcionalConfigUser = false;
            this.txtAutoriza._NoMostrarTecladoTactil = false;
            this.txtAutoriza._PasswordChar = '\0';
            this.txtAutoriza._PermitirConfigUser = true;
            this.txtAutoriza._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtAutoriza._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAutoriza._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtAutoriza._SoloNumeros = false;
            this.txtAutoriza._Tactil_Teclat_Numeric = false;
            this.txtAutoriza._Tooltip = "";
            this.txtAutoriza._UsuarioPermiteConfigUser = false;
            this.txtAutoriza.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtAutoriza.Location = new System.Drawing.Point(196, 179);
            this.txtAutoriza.Name = "txtAutoriza";
            this.txtAutoriza.Size = new System.Drawing.Size(266, 25);
            this.txtAutoriza.TabIndex = 3;
            this.txtAutoriza.Visible = false;
            // 
            // lblInstala
            // 
            this.lblInstala._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblInstala.AutoSize = true;
            this.lblInstala.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInstala.Location = new System.Drawing.Point(16, 144);
            this.lblInstala.Name = "lblInstala";
            this.lblInstala.Size = new System.Drawing.Size(135, 17);
            this.lblInstala.TabIndex = 6;
            this.lblInstala.Text = "Código de instalación";
            this.lblInstala.Visible = false;
            // 
            // txtInstala
            // 
            this.txtInstala._CanChangeStyle = false;
            this.txtInstala._DescripcionError = "";
            this.txtInstala._DescripcionOpcional = null;
            this.txtInstala._EditMode = false;
            this.txtInstala._ErrorValidation = false;
            this.txtInstala._EsOpcionalConfigUser = false;
            this.txtInstala._NoMostrarTecladoTactil = false;
            this.txtInstala._PasswordChar = '\0';
            this.txtInstala._PermitirConfigUser = true;
            this.txtInstala._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtInstala._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtInstala._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtInstala._SoloNumeros = false;
            this.txtInstala._Tactil_Teclat_Numeric = false;
            this.txtInstala._Tooltip = "";
            this.txtInstala._UsuarioPermiteConfigUser = false;
            this.txtInstala.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtInstala.Location = new System.Drawing.Point(196, 141);
            this.txtInstala.Name = "txtInstala";
            this.txtInstala.ReadOnly = true;
            this.txtInstala.Size = new System.Drawing.Size(266, 25);
            this.txtInstala.TabIndex = 2;
            this.txtInstala.Visible = false;
            // 
            // frmLicencia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 204);
            this.Controls.Add(this.lblInstala);
            this.Controls.Add(this.txtInstala);
            this.Controls.Add(this.lblAutoriza);
            this.Controls.Add(this.txtAutoriza);
            this.Controls.Add(this.lblLicencia);
            this.Controls.Add(this.txtLicencia);
            this.Controls.Add(this.lblLicenciaActual);
            this.Controls.Add(this.txtLicenciaActual);
            this.Controls.Add(this.ewPanelTituloLicencia);
            this.Name = "frmLicencia";
            this.Text = "Cambio de número de licencia";
            this.Shown += new System.EventHandler(this.frmLicencia_Shown);
            this.Controls.SetChildIndex(this.ewPanelTituloLicencia, 0);
            this.Controls.SetChildIndex(this.txtLicenciaActual, 0);
            this.Controls.SetChildIndex(this.lblLicenciaActual, 0);
            this.Controls.SetChildIndex(this.txtLicencia, 0);
            this.Controls.SetChildIndex(this.lblLicencia, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.txtAutoriza, 0);
            this.Controls.SetChildIndex(this.lblAutoriza, 0);
            this.Controls.SetChildIndex(this.txtInstala, 0);
            this.Controls.SetChildIndex(this.lblInstala, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloLicencia.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
