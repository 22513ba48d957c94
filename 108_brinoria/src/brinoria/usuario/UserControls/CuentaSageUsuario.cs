/*
 * A settings page for linking the user's account by email. _Binding ties the email box and the
 * student checkbox to _negocioUnificacion._ConfiguracionUsuario, and the link button asks
 * _negocioUnificacion to link the account. A successful link locks the page through
 * _BloquearControles. A failure shows the business object's error message, and an error beginning
 * "Error indeterminado" closes a hosting unification wizard marked as linked. Ticking the student
 * box writes its value back to the configuration and disables email entry and linking.
 * _negocioUnificacion must be assigned before _Binding runs or the button is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.usuario.Clases;
using brinoria.usuario.Forms;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.usuario.UserControls
{
    public class CuentaSageUsuario : PaginaManteBase, ITabMante
    {
        #region Private & Protected Members


        /// <summary>
        /// Business object shared with the page: its _ConfiguracionUsuario is the binding source,
        /// and it performs the link and holds _Error_Message.
        /// </summary>
        internal UnificacionUsuarios _negocioUnificacion;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewbutton btnVincular;
        private System.Windows.Forms.LinkLabel linkLabelAyuda;
        private brinoria.objetos.ewcheckbox chkEstudiante;
        private brinoria.objetos.ewtextbox txtEmail;


        #endregion

        #region Constructores
        public CuentaSageUsuario()
        {
            InitializeComponent();
            // The button's Click is wired here, while the link label and checkbox handlers are
            // wired in InitializeComponent.
            btnVincular.Click += new System.EventHandler(BtnVincular_Click);
            btnVincular._PropiedadesDeEstilos._AplicarEstilos = false;
            

            // The designer check stops the licence query from running inside the forms designer.
            // The checkbox is hidden only at run time, when _BajaSuscripcion("STUDENT") returns
            // true.
            if (!this.IsDesignerHosted && LICENCIAS._BajaSuscripcion("STUDENT"))
            {
                chkEstudiante.Visible = false;
            }
        }

        #endregion
        #region Internal Methods & Functions
        /// <summary>
        /// Can be called repeatedly. The first call creates each binding, and later calls only
        /// ReadValue, so the controls refresh from the current configuration without adding a
        /// second binding.
        /// </summary>
        public override void _Binding()
        {

            
            if(txtEmail.DataBindings["Text"] == null)
            {
                // formattingEnabled is true, so values moving between the control and _Email go
                // through the binding's formatting and conversion.
                Binding bind = new Binding("Text", _negocioUnificacion._ConfiguracionUsuario, "_Email", true);
                txtEmail.DataBindings.Add(bind);


            }
            else
            {
                txtEmail.DataBindings["Text"].ReadValue();
            }
            if(chkEstudiante.DataBindings["Checked"] == null)
            {
                Binding bind = new Binding("Checked", _negocioUnificacion._ConfiguracionUsuario, "_SinCuenta", true);
                chkEstudiante.DataBindings.Add(bind);
            }
            else
            {
                chkEstudiante.DataBindings["Checked"].ReadValue();
            }
        }

        /// <summary>
        /// Sets both ReadOnly and Enabled on the email box. Passing true locks the email box, the
        /// link button and the checkbox; the help link stays active.
        /// </summary>
        public override void _BloquearControles(Boolean llReadOnlyPaginas)
        {
            txtEmail.ReadOnly = llReadOnlyPaginas;
            txtEmail.Enabled = !llReadOnlyPaginas;
            btnVincular.Enabled = !llReadOnlyPaginas;
            
            chkEstudiante.Enabled = !llReadOnlyPaginas;
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Control state changes only after VincularCuenta completes: a true result locks the page,
        /// and a false result falls through to the error handling.
        /// </summary>
        private async void BtnVincular_Click(object sender, EventArgs e)
        {
            if (await _negocioUnificacion.VincularCuenta())
            {
                _BloquearControles(true);
            }
            else
            {
                if (!String.IsNullOrEmpty(_negocioUnificacion._Error_Message))
                {
                    FUNCTIONS._MessageBox(_negocioUnificacion._Error_Message, "Unificación de usuarios de " + EW_GLOBAL._GetVariable("wc_nameproducto"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                }
                // An indeterminate error is treated as finishing the wizard. The warning above has
                // already been shown, and the host is then flagged _Vinculada and closed.
                if (!String.IsNullOrEmpty(_negocioUnificacion._Error_Message) && _negocioUnificacion._Error_Message.StartsWith("Error indeterminado"))
                {
                    // When the page is hosted in any other form, the indeterminate error only
                    // shows the message.
                    if (this.FindForm() is frmAsistenteUnificacionUsuarios)
                    {
                        frmAsistenteUnificacionUsuarios formAsistenteUnificacion = (frmAsistenteUnificacionUsuarios)this.FindForm();
                        formAsistenteUnificacion._Vinculada = true;
                        formAsistenteUnificacion.Close();
                    }

                }
            }
        }

        private void linkLabelAyuda_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {

            frmAyudaUnificacion frm = new frmAyudaUnificacion();

            frm.Titulo = "Configura tu Cuenta Sage";
            frm.URL = "https://ayuda.example/comunicados/producto/cuenta-usuario.html";
            frm._ShowDialog();
        }


        private void chkEstudiante_CheckedChanged(object sender, EventArgs e)
        {
            //hay que enviar y recibir el valor, porque existe los datos ya no son del control sino de otro objeto
            //olvidar esta linea provocaba que no guardara
            if (chkEstudiante.DataBindings["Checked"] != null)
            {
                chkEstudiante.DataBindings["Checked"].WriteValue();
            }
            

           // Checking disables email entry and linking, and unchecking re-enables them. This
           // applies even after an earlier _BloquearControles(true).
           if(chkEstudiante.Checked)
            {
                txtEmail.ReadOnly = true;
                txtEmail.Enabled = false;
                btnVincular.Enabled = false;
            }
            else
            {
                txtEmail.ReadOnly = false;
                txtEmail.Enabled = true;
                btnVincular.Enabled = true;
            }

        }

        #endregion

        #region WinForms Designer Generated Code

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPaneCuentaSage;

        /// <summary>
        /// Disposes the designer components container, if one exists, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

    private void InitializeComponent()
    {
      this.ewPaneCuentaSage = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtEmail = new brinoria.objetos.ewtextbox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
      this.btnVincular = new brinoria.objetos.ewbutton();
            this.linkLabelAyuda = new System.Windows.Forms.LinkLabel();
            this.chkEstudiante = new brinoria.objetos.ewcheckbox();
      this.ewPaneCuentaSage.SuspendLayout();
      this.SuspendLayout();
      // 
      // ewPaneCuentaSage
      // 
      this.ewPaneCuentaSage._Panel.Location = new System.Drawing.Point(-9, 0);
      this.ewPaneCuentaSage._Panel.Name = "_Panel";
      this.ewPaneCuentaSage._Panel.Size = new System.Drawing.Size(209, 43);
      this.ewPaneCuentaSage._Panel.TabIndex = 1;
      this.ewPaneCuentaSage._Titulo = "Cuenta Sage del usuario";
      this.ewPaneCuentaSage.AllowDrop = true;
      this.ewPaneCuentaSage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ewPaneCuentaSage.BackColor = System.Drawing.SystemColors.Control;
      this.ewPaneCuentaSage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPaneCuentaSage.Location = new System.Drawing.Point(22, 12);
      this.ewPaneCuentaSage.Margin = new System.Windows.Forms.Padding(0);
      this.ewPaneCuentaSage.Name = "ewPaneCuentaSage";
      this.ewPaneCuentaSage.Size = new System.Drawing.Size(696, 27);
      this.ewPaneCuentaSage.TabIndex = 13;
      //
            // txtEmail
            //
            this.txtEmail._CanChangeStyle = false;
            this.txtEmail._DescripcionError = "";
            this.txtEmail._DescripcionOpcional = null;
            this.txtEmail._EditMode = false;
            this.txtEmail._ErrorValidation = false;
            this.txtEmail._EsOpcionalConfigUser = false;
            this.txtEmail._NoMostrarTecladoTactil = false;
            this.txtEmail._PasswordChar = '\0';
            this.txtEmail._PermitirConfigUser = true;
            this.txtEmail._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtEmail._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtEmail._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtEmail._SoloNumeros = false;
            this.txtEmail._Tactil_Teclat_Numeric = false;
            this.txtEmail._Tooltip = "";
            this.txtEmail._UsuarioPermiteConfigUser = false;
            this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmail.Location = new System.Drawing.Point(191, 47);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(338, 24);
            this.txtEmail.TabIndex = 15;
      // 
      // ewlabel6
      // 
      this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel6.AutoSize = true;
      this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel6.Location = new System.Drawing.Point(27, 50);
      this.ewlabel6.Name = "ewlabel6";
      this.ewlabel6.Size = new System.Drawing.Size(111, 17);
      this.ewlabel6.TabIndex = 14;
      this.ewlabel6.Text = "Email del usuario:";
      // 
      // btnVincular
      // 
            this.btnVincular._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnVincular._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.btnVincular._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnVincular._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnVincular._Tooltip = "";
            this.btnVincular.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btnVincular.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnVincular.ForeColor = System.Drawing.Color.White;
            this.btnVincular.Location = new System.Drawing.Point(539, 42);
            this.btnVincular.Name = "btnVincular";
            this.btnVincular.Size = new System.Drawing.Size(179, 32);
            this.btnVincular.TabIndex = 16;
            this.btnVincular.Text = "&Vincular Cuenta Sage";
            this.btnVincular.UseVisualStyleBackColor = false;
      // 
      // linkLabelAyuda
      // 
      this.linkLabelAyuda.AutoSize = true;
      this.linkLabelAyuda.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      this.linkLabelAyuda.Location = new System.Drawing.Point(190, 99);
      this.linkLabelAyuda.Name = "linkLabelAyuda";
      this.linkLabelAyuda.Size = new System.Drawing.Size(166, 13);
      this.linkLabelAyuda.TabIndex = 34;
      this.linkLabelAyuda.TabStop = true;
      this.linkLabelAyuda.Text = "¿Tienes dudas? Mira este video";
      this.linkLabelAyuda.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAyuda_LinkClicked);
      //
            // chkEstudiante
            //
            this.chkEstudiante._DescripcionError = "";
            this.chkEstudiante._DescripcionOpcional = null;
            this.chkEstudiante._EditMode = false;
            this.chkEstudiante._EsOpcionalConfigUser = false;
            this.chkEstudiante._GuardarEnSettings = false;
            this.chkEstudiante._OpcionConfiguracion = "";
            this.chkEstudiante._PermitirConfigUser = true;
            this.chkEstudiante._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkEstudiante._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkEstudiante._UsuarioPermiteConfigUser = false;
            this.chkEstudiante.AutoSize = true;
            this.chkEstudiante.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkEstudiante.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkEstudiante.Location = new System.Drawing.Point(191, 77);
            this.chkEstudiante.Name = "chkEstudiante";
            this.chkEstudiante.Size = new System.Drawing.Size(314, 20);
            this.chkEstudiante.TabIndex = 35;
            this.chkEstudiante.Text = "Soy un estudiante y no utilizaré una Cuenta Sage";
            this.chkEstudiante.UseVisualStyleBackColor = true;
            this.chkEstudiante.CheckedChanged += new System.EventHandler(this.chkEstudiante_CheckedChanged);
      // 
      // CuentaSageUsuario
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.chkEstudiante);
      this.Controls.Add(this.linkLabelAyuda);
            this.Controls.Add(this.btnVincular);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.ewlabel6);
      this.Controls.Add(this.ewPaneCuentaSage);
      this.Name = "CuentaSageUsuario";
      this.Size = new System.Drawing.Size(735, 133);
      this.ewPaneCuentaSage.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }


        #endregion
    }

}
