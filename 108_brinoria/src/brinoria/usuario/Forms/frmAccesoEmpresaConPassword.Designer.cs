using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    partial class frmAccesoEmpresaConPassword
    {
        private IContainer components;
        private Timer timerLogin;
        private brinoria.objetos.ewtextbox ewtxtNombreGrupo;
        private brinoria.objetos.ewbutton btnCambioGrupo;
        private brinoria.objetos.ewlabel ewlblGrupoEmp;
        private brinoria.objetos.ewlabel ewlabelPassword;
        private brinoria.objetos.ewtextbox ewtextboxPassword;
        private brinoria.objetos.ewlabel ewlabel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccesoEmpresaConPassword));
            timerLogin = new Timer(components);
            ewtxtNombreGrupo = new brinoria.objetos.ewtextbox();
            btnCambioGrupo = new brinoria.objetos.ewbutton();
            ewlblGrupoEmp = new brinoria.objetos.ewlabel();
            ewlabelPassword = new brinoria.objetos.ewlabel();
            ewtextboxPassword = new brinoria.objetos.ewtextbox();
            ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
            SuspendLayout();
            // 
            // btDocCancelar1
            // 
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btDocCancelar1.Image = null;
            btDocCancelar1.Location = new System.Drawing.Point(356, 215);
            btDocCancelar1.Size = new System.Drawing.Size(106, 34);
            btDocCancelar1.TabIndex = 8;
            btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btSalir1.Image = (System.Drawing.Image)resources.GetObject("btSalir1.Image");
            btSalir1.Location = new System.Drawing.Point(373, 207);
            btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btDocAceptar1.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
            btDocAceptar1.Enabled = false;
            btDocAceptar1.ForeColor = System.Drawing.Color.White;
            btDocAceptar1.Image = null;
            btDocAceptar1.Location = new System.Drawing.Point(240, 215);
            btDocAceptar1.Size = new System.Drawing.Size(106, 34);
            btDocAceptar1.TabIndex = 7;
            btDocAceptar1.UseVisualStyleBackColor = false;
            // 
            // timerLogin
            // 
            timerLogin.Enabled = true;
            timerLogin.Interval = 1000;
            // 
            // ewtxtNombreGrupo
            // 
            ewtxtNombreGrupo._CanChangeStyle = false;
            ewtxtNombreGrupo._DescripcionError = "";
            ewtxtNombreGrupo._DescripcionOpcional = null;
            ewtxtNombreGrupo._EditMode = false;
            ewtxtNombreGrupo._ErrorValidation = false;
            ewtxtNombreGrupo._EsOpcionalConfigUser = false;
            ewtxtNombreGrupo._NoMostrarTecladoTactil = false;
            ewtxtNombreGrupo._PasswordChar = '\0';
            ewtxtNombreGrupo._PermitirConfigUser = true;
            ewtxtNombreGrupo._PropiedadesDeEstilos._AplicaEstiloBordes = true;
            ewtxtNombreGrupo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtxtNombreGrupo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtxtNombreGrupo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtxtNombreGrupo._SoloNumeros = false;
            ewtxtNombreGrupo._Tactil_Teclat_Numeric = false;
            ewtxtNombreGrupo._Tooltip = "";
            ewtxtNombreGrupo._UsuarioPermiteConfigUser = false;
            ewtxtNombreGrupo.BackColor = System.Drawing.Color.White;
            ewtxtNombreGrupo.Font = new System.Drawing.Font("Sage UI", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtNombreGrupo.Location = new System.Drawing.Point(15, 102);
            ewtxtNombreGrupo.Margin = new Padding(0);
            ewtxtNombreGrupo.Name = "ewtxtNombreGrupo";
            ewtxtNombreGrupo.ReadOnly = true;
            ewtxtNombreGrupo.Size = new System.Drawing.Size(415, 23);
            ewtxtNombreGrupo.TabIndex = 45;
            ewtxtNombreGrupo.TabStop = false;
            // 
            // btnCambioGrupo
            // 
            btnCambioGrupo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btnCambioGrupo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btnCambioGrupo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btnCambioGrupo._Tooltip = "";
            btnCambioGrupo.FlatAppearance.BorderSize = 0;
            btnCambioGrupo.FlatStyle = FlatStyle.Flat;
            btnCambioGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btnCambioGrupo.Location = new System.Drawing.Point(435, 100);
            btnCambioGrupo.Name = "btnCambioGrupo";
            btnCambioGrupo.Size = new System.Drawing.Size(27, 27);
            btnCambioGrupo.TabIndex = 46;
            // 
            // ewlblGrupoEmp
            // 
            ewlblGrupoEmp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblGrupoEmp.AutoSize = true;
            ewlblGrupoEmp.Font = new System.Drawing.Font("Sage UI", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewlblGrupoEmp.Location = new System.Drawing.Point(12, 76);
            ewlblGrupoEmp.Name = "ewlblGrupoEmp";
            ewlblGrupoEmp.Size = new System.Drawing.Size(121, 16);
            ewlblGrupoEmp.TabIndex = 47;
            ewlblGrupoEmp.Text = "Grupo de empresas";
            // 
            // ewlabelPassword
            // 
            ewlabelPassword._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelPassword.AutoSize = true;
            ewlabelPassword.Font = new System.Drawing.Font("Sage UI", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewlabelPassword.Location = new System.Drawing.Point(12, 142);
            ewlabelPassword.Name = "ewlabelPassword";
            ewlabelPassword.Size = new System.Drawing.Size(61, 16);
            ewlabelPassword.TabIndex = 48;
            ewlabelPassword.Text = "Password";
            // 
            // ewtextboxPassword
            // 
            ewtextboxPassword._CanChangeStyle = false;
            ewtextboxPassword._DescripcionError = "";
            ewtextboxPassword._DescripcionOpcional = null;
            ewtextboxPassword._EditMode = false;
            ewtextboxPassword._ErrorValidation = false;
            ewtextboxPassword._EsOpcionalConfigUser = false;
            ewtextboxPassword._NoMostrarTecladoTactil = false;
            ewtextboxPassword._PasswordChar = '●';
            ewtextboxPassword._PermitirConfigUser = true;
            ewtextboxPassword._PropiedadesDeEstilos._AplicaEstiloBordes = true;
            ewtextboxPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtextboxPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtextboxPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtextboxPassword._SoloNumeros = false;
            ewtextboxPassword._Tactil_Teclat_Numeric = false;
            ewtextboxPassword._Tooltip = "";
            ewtextboxPassword._UsuarioPermiteConfigUser = false;
            ewtextboxPassword.Font = new System.Drawing.Font("Sage UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            ewtextboxPassword.Location = new System.Drawing.Point(15, 166);
            ewtextboxPassword.Margin = new Padding(0);
            ewtextboxPassword.Name = "ewtextboxPassword";
            ewtextboxPassword.Size = new System.Drawing.Size(447, 24);
            ewtextboxPassword.TabIndex = 49;
            ewtextboxPassword.UseSystemPasswordChar = true;
            // 
            // ewlabel1
            // 
            ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel1.Font = new System.Drawing.Font("Sage UI", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewlabel1.Location = new System.Drawing.Point(12, 16);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new System.Drawing.Size(457, 44);
            ewlabel1.TabIndex = 50;
            ewlabel1.Text = "Selecciona el grupo e introduce el password de la empresa a la cual quiere acceder";
            // 
            // frmAccesoEmpresaConPassword
            // 
            _MenuOpcionesBoton = false;
            AcceptButton = null;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(486, 265);
            Controls.Add(ewlabel1);
            Controls.Add(ewtextboxPassword);
            Controls.Add(ewlabelPassword);
            Controls.Add(ewlblGrupoEmp);
            Controls.Add(btnCambioGrupo);
            Controls.Add(ewtxtNombreGrupo);
            ForeColor = System.Drawing.SystemColors.ControlText;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "frmAccesoEmpresaConPassword";
            Padding = new Padding(5);
            Text = "Acceso a empresa con password";
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(btDocCancelar1, 0);
            Controls.SetChildIndex(btDocAceptar1, 0);
            Controls.SetChildIndex(ewtxtNombreGrupo, 0);
            Controls.SetChildIndex(btnCambioGrupo, 0);
            Controls.SetChildIndex(ewlblGrupoEmp, 0);
            Controls.SetChildIndex(ewlabelPassword, 0);
            Controls.SetChildIndex(ewtextboxPassword, 0);
            Controls.SetChildIndex(ewlabel1, 0);
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
