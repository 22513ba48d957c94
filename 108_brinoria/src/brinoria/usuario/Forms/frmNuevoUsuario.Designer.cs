using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.usuario.UserControls;
using System.ComponentModel;

namespace brinoria.usuario.Forms
{
    partial class frmNuevoUsuario
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Declaración de Objetos
        private ewtextbox ewtbPreguntaControl;
        private ewlabel ewlabel5;
        private ewlabel ewlabel6;
        private ewtextbox ewtbRespuestaControl;
        private ewPanelTitulo ewPanelPregunta;
        private ewPanelTitulo ewPanelUsuarioOrigen;
        private ewlabel ewlblUsuario;
        private ewPasswordFlowPanel _oFlowPwd;
        private ewFlowLayoutPanel _oFlowPpal;
        private ewPanelTitulo ewPanelPassword;
        private ewpanel _Panel;
        private ewlabel lblCuenta;
        private ewtextbox txtUsuarioCuenta;
        private ewpanel panelUsuario;
        private ewlabel lblDefinePregunta;
        #endregion DECLARACION DE OBJETOS
        #region Declaración de Métodos
        /// <summary>
        /// protected override void Dispose(bool disposing)
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNuevoUsuario));
            this.ewPanelPregunta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblDefinePregunta = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewtbPreguntaControl = new brinoria.objetos.ewtextbox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewtbRespuestaControl = new brinoria.objetos.ewtextbox();
            this.ewPanelUsuarioOrigen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblUsuario = new brinoria.objetos.ewlabel();
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this.panelUsuario = new brinoria.objetos.ewpanel();
            this.lblCuenta = new brinoria.objetos.ewlabel();
            this.txtUsuarioCuenta = new brinoria.objetos.ewtextbox();
            this.ewPanelPassword = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oFlowPwd = new brinoria.usuario.UserControls.ewPasswordFlowPanel();
            this._Panel = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelPregunta._Panel.SuspendLayout();
            this.ewPanelPregunta.SuspendLayout();
            this.ewPanelUsuarioOrigen._Panel.SuspendLayout();
            this.ewPanelUsuarioOrigen.SuspendLayout();
            this._oFlowPpal.SuspendLayout();
            this.panelUsuario.SuspendLayout();
            this.ewPanelPassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(485, 397);
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(506, 397);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(360, 397);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // ewPanelPregunta
            // 
            this.ewPanelPregunta._Panel.AllowDrop = true;
            this.ewPanelPregunta._Panel.Controls.Add(this.lblDefinePregunta);
            this.ewPanelPregunta._Panel.Controls.Add(this.ewlabel5);
            this.ewPanelPregunta._Panel.Controls.Add(this.ewtbPreguntaControl);
            this.ewPanelPregunta._Panel.Controls.Add(this.ewlabel6);
            this.ewPanelPregunta._Panel.Controls.Add(this.ewtbRespuestaControl);
            this.ewPanelPregunta._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPregunta._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPregunta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPregunta._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelPregunta._Panel.Name = "_Panel";
            this.ewPanelPregunta._Panel.Size = new System.Drawing.Size(596, 129);
            this.ewPanelPregunta._Panel.TabIndex = 1;
            this.ewPanelPregunta._Titulo = "Pregunta de control";
            this.ewPanelPregunta.AllowDrop = true;
            this.ewPanelPregunta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPregunta.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelPregunta.Location = new System.Drawing.Point(0, 248);
            this.ewPanelPregunta.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewPanelPregunta.Name = "ewPanelPregunta";
            this.ewPanelPregunta.Size = new System.Drawing.Size(596, 129);
            this.ewPanelPregunta.TabIndex = 3;
            // 
            // lblDefinePregunta
            // 
            this.lblDefinePregunta._Localizacion = LocalizacionOpcion.Bottom;
            this.lblDefinePregunta.AutoSize = true;
            this.lblDefinePregunta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblDefinePregunta.Location = new System.Drawing.Point(8, 31);
            this.lblDefinePregunta.Name = "lblDefinePregunta";
            this.lblDefinePregunta.Size = new System.Drawing.Size(546, 16);
            this.lblDefinePregunta.TabIndex = 4;
            this.lblDefinePregunta.Text = "Define pregunta y respuesta de control para recuperar la contraseña en caso de no" +
    " recordarla";
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(5, 57);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(59, 16);
            this.ewlabel5.TabIndex = 0;
            this.ewlabel5.Text = "Pregunta";
            // 
            // ewtbPreguntaControl
            // 
            this.ewtbPreguntaControl._CanChangeStyle = false;
            this.ewtbPreguntaControl._DescripcionError = "";
            this.ewtbPreguntaControl._DescripcionOpcional = null;
            this.ewtbPreguntaControl._EditMode = false;
            this.ewtbPreguntaControl._ErrorValidation = false;
            this.ewtbPreguntaControl._EsOpcionalConfigUser = false;
            this.ewtbPreguntaControl._NoMostrarTecladoTactil = false;
            this.ewtbPreguntaControl._PasswordChar = '\0';
            this.ewtbPreguntaControl._PermitirConfigUser = true;
            this.ewtbPreguntaControl._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtbPreguntaControl._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtbPreguntaControl._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtbPreguntaControl._SoloNumeros = false;
            this.ewtbPreguntaControl._Tactil_Teclat_Numeric = false;
            this.ewtbPreguntaControl._Tooltip = "";
            this.ewtbPreguntaControl._UsuarioPermiteConfigUser = false;
            this.ewtbPreguntaControl.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbPreguntaControl.Location = new System.Drawing.Point(155, 54);
            this.ewtbPreguntaControl.Name = "ewtbPreguntaControl";
            this.ewtbPreguntaControl.Size = new System.Drawing.Size(396, 22);
            this.ewtbPreguntaControl.TabIndex = 1;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(5, 94);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(69, 16);
            this.ewlabel6.TabIndex = 2;
            this.ewlabel6.Text = "Respuesta";
            // 
            // ewtbRespuestaControl
            // 
            this.ewtbRespuestaControl._CanChangeStyle = false;
            this.ewtbRespuestaControl._DescripcionError = "";
            this.ewtbRespuestaControl._DescripcionOpcional = null;
            this.ewtbRespuestaControl._EditMode = false;
            this.ewtbRespuestaControl._ErrorValidation = false;
            this.ewtbRespuestaControl._EsOpcionalConfigUser = false;
            this.ewtbRespuestaControl._NoMostrarTecladoTactil = false;
            this.ewtbRespuestaControl._PasswordChar = '\0';
            this.ewtbRespuestaControl._PermitirConfigUser = true;
            this.ewtbRespuestaControl._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtbRespuestaControl._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtbRespuestaControl._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtbRespuestaControl._SoloNumeros = false;
            this.ewtbRespuestaControl._Tactil_Teclat_Numeric = false;
            this.ewtbRespuestaControl._Tooltip = "";
            this.ewtbRespuestaControl._UsuarioPermiteConfigUser = false;
            this.ewtbRespuestaControl.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbRespuestaControl.Location = new System.Drawing.Point(155, 91);
            this.ewtbRespuestaControl.Name = "ewtbRespuestaControl";
            this.ewtbRespuestaControl.Size = new System.Drawing.Size(394, 22);
            this.ewtbRespuestaControl.TabIndex = 3;
            // 
            // ewPanelUsuarioOrigen
            // 
            this.ewPanelUsuarioOrigen._Panel.AllowDrop = true;
            this.ewPanelUsuarioOrigen._Panel.Controls.Add(this.ewlblUsuario);
            this.ewPanelUsuarioOrigen._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelUsuarioOrigen._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelUsuarioOrigen._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelUsuarioOrigen._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelUsuarioOrigen._Panel.Name = "_Panel";
            this.ewPanelUsuarioOrigen._Panel.Size = new System.Drawing.Size(596, 63);
            this.ewPanelUsuarioOrigen._Panel.TabIndex = 1;
            this.ewPanelUsuarioOrigen._Titulo = "Usuario origen";
            this.ewPanelUsuarioOrigen.AllowDrop = true;
            this.ewPanelUsuarioOrigen.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelUsuarioOrigen.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelUsuarioOrigen.Location = new System.Drawing.Point(0, 0);
            this.ewPanelUsuarioOrigen.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelUsuarioOrigen.Name = "ewPanelUsuarioOrigen";
            this.ewPanelUsuarioOrigen.Size = new System.Drawing.Size(596, 63);
            this.ewPanelUsuarioOrigen.TabIndex = 0;
            // 
            // ewlblUsuario
            // 
            this.ewlblUsuario._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblUsuario.AutoSize = true;
            this.ewlblUsuario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblUsuario.Location = new System.Drawing.Point(4, 37);
            this.ewlblUsuario.Name = "ewlblUsuario";
            this.ewlblUsuario.Size = new System.Drawing.Size(101, 16);
            this.ewlblUsuario.TabIndex = 0;
            this.ewlblUsuario.Text = "Nombre_usuario";
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this.ewPanelUsuarioOrigen);
            this._oFlowPpal.Controls.Add(this.panelUsuario);
            this._oFlowPpal.Controls.Add(this.ewPanelPassword);
            this._oFlowPpal.Controls.Add(this._oFlowPwd);
            this._oFlowPpal.Controls.Add(this.ewPanelPregunta);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(9, 11);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new System.Drawing.Size(596, 377);
            this._oFlowPpal.TabIndex = 5;
            // 
            // panelUsuario
            // 
            this.panelUsuario.Controls.Add(this.lblCuenta);
            this.panelUsuario.Controls.Add(this.txtUsuarioCuenta);
            this.panelUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelUsuario.Location = new System.Drawing.Point(3, 66);
            this.panelUsuario.Name = "panelUsuario";
            this.panelUsuario.Size = new System.Drawing.Size(590, 41);
            this.panelUsuario.TabIndex = 6;
            // 
            // lblCuenta
            // 
            this.lblCuenta._Localizacion = LocalizacionOpcion.Bottom;
            this.lblCuenta.AutoSize = true;
            this.lblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuenta.Location = new System.Drawing.Point(5, 9);
            this.lblCuenta.Name = "lblCuenta";
            this.lblCuenta.Size = new System.Drawing.Size(56, 17);
            this.lblCuenta.TabIndex = 4;
            this.lblCuenta.Text = "Usuario:";
            // 
            // txtUsuarioCuenta
            // 
            this.txtUsuarioCuenta._CanChangeStyle = false;
            this.txtUsuarioCuenta._DescripcionError = "";
            this.txtUsuarioCuenta._DescripcionOpcional = null;
            this.txtUsuarioCuenta._EditMode = false;
            this.txtUsuarioCuenta._ErrorValidation = false;
            this.txtUsuarioCuenta._EsOpcionalConfigUser = false;
            this.txtUsuarioCuenta._NoMostrarTecladoTactil = false;
            this.txtUsuarioCuenta._PasswordChar = '\0';
            this.txtUsuarioCuenta._PermitirConfigUser = true;
            this.txtUsuarioCuenta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtUsuarioCuenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtUsuarioCuenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtUsuarioCuenta._SoloNumeros = false;
            this.txtUsuarioCuenta._Tactil_Teclat_Numeric = false;
            this.txtUsuarioCuenta._Tooltip = "";
            this.txtUsuarioCuenta._UsuarioPermiteConfigUser = false;
            this.txtUsuarioCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtUsuarioCuenta.Location = new System.Drawing.Point(85, 9);
            this.txtUsuarioCuenta.Name = "txtUsuarioCuenta";
            this.txtUsuarioCuenta.Size = new System.Drawing.Size(425, 22);
            this.txtUsuarioCuenta.TabIndex = 5;
            // 
            // ewPanelPassword
            // 
            this.ewPanelPassword._Panel.AllowDrop = true;
            this.ewPanelPassword._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPassword._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPassword._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPassword._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelPassword._Panel.Name = "_Panel";
            this.ewPanelPassword._Panel.Size = new System.Drawing.Size(593, 26);
            this.ewPanelPassword._Panel.TabIndex = 1;
            this.ewPanelPassword._Titulo = "Contraseña de acceso";
            this.ewPanelPassword.AllowDrop = true;
            this.ewPanelPassword.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPassword.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelPassword.Location = new System.Drawing.Point(0, 115);
            this.ewPanelPassword.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewPanelPassword.Name = "ewPanelPassword";
            this.ewPanelPassword.Size = new System.Drawing.Size(593, 26);
            this.ewPanelPassword.TabIndex = 1;
            // 
            // _oFlowPwd
            // 
            this._oFlowPwd._ComprobarExistenciaUsuario = true;
            this._oFlowPwd._ConfirmaPassword = "";
            this._oFlowPwd._CurrentPassword = "";
            this._oFlowPwd._ModoOperacion = brinoria.usuario.ePasswordOperationsMode.NuevoUsuario;
            this._oFlowPwd._MostrarFortaleza = false;
            this._oFlowPwd._MostrarNombre = true;
            this._oFlowPwd._NewPassword = "";
            this._oFlowPwd._Nombre = "";
            this._oFlowPwd._ReadOnly = false;
            this._oFlowPwd._Usuario = null;
            this._oFlowPwd._UtilizarFortaleza = true;
            this._oFlowPwd._Validez = 30;
            this._oFlowPwd.AutoSize = true;
            this._oFlowPwd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPwd.Location = new System.Drawing.Point(3, 147);
            this._oFlowPwd.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this._oFlowPwd.Name = "_oFlowPwd";
            this._oFlowPwd.Size = new System.Drawing.Size(406, 90);
            this._oFlowPwd.TabIndex = 2;
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(569, 26);
            this._Panel.TabIndex = 1;
            // 
            // frmNuevoUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 450);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmNuevoUsuario";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Nuevo usuario";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelPregunta._Panel.ResumeLayout(false);
            this.ewPanelPregunta._Panel.PerformLayout();
            this.ewPanelPregunta.ResumeLayout(false);
            this.ewPanelUsuarioOrigen._Panel.ResumeLayout(false);
            this.ewPanelUsuarioOrigen._Panel.PerformLayout();
            this.ewPanelUsuarioOrigen.ResumeLayout(false);
            this._oFlowPpal.ResumeLayout(false);
            this._oFlowPpal.PerformLayout();
            this.panelUsuario.ResumeLayout(false);
            this.panelUsuario.PerformLayout();
            this.ewPanelPassword.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion DECLARACION DE METODOS
    }
}
