using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
namespace brinoria.usuario.Forms
{
    partial class frmLogin
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.ewtextboxPassword = new brinoria.objetos.ewtextbox();
            this.ewlabelPassword = new brinoria.objetos.ewlabel();
            this.ewlabelUsuario = new brinoria.objetos.ewlabel();
            this.lklLostPwd = new System.Windows.Forms.LinkLabel();
            this.timerLogin = new System.Windows.Forms.Timer(this.components);
            this.btAceptar = new brinoria.objetos.ewbutton();
            this.btCancelar = new brinoria.objetos.ewbutton();
            this.ewtxtNombreGrupo = new brinoria.objetos.ewtextbox();
            this.ewlblGrupoEmp = new brinoria.objetos.ewlabel();
            this.btnCambioGrupo = new brinoria.objetos.ewbutton();
            this.txtUsuario1 = new brinoria.txtbox.UserControls.txtUsuario();
            this.ewSage50 = new System.Windows.Forms.PictureBox();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewpanel2 = new ewpanel();
            this.ewpanel3 = new ewpanel();
            this.ewpanel4 = new ewpanel();
            this.ewpanel7 = new ewpanel();
            this.ewpanel8 = new ewpanel();
            this.label1 = new System.Windows.Forms.Label();
            this.ewpanel9 = new ewpanel();
            this.ewpanel10 = new ewpanel();
            this.ewpanel11 = new ewpanel();
            this.ewpanel12 = new ewpanel();
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewSage50)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.ewpanel10.SuspendLayout();
            this.ewpanel11.SuspendLayout();
            this.ewpanel12.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(435, 878);
            this.btDocCancelar1.Size = new System.Drawing.Size(70, 22);
            this.btDocCancelar1.TabIndex = 8;
            this.btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(397, 525);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDocAceptar1.Enabled = false;
            this.btDocAceptar1.ForeColor = System.Drawing.Color.White;
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(432, 878);
            this.btDocAceptar1.Size = new System.Drawing.Size(82, 23);
            this.btDocAceptar1.TabIndex = 7;
            this.btDocAceptar1.UseVisualStyleBackColor = false;
            this.btDocAceptar1.Visible = false;
            // 
            // ewtextboxPassword
            // 
            this.ewtextboxPassword._CanChangeStyle = false;
            this.ewtextboxPassword._DescripcionError = "";
            this.ewtextboxPassword._DescripcionOpcional = null;
            this.ewtextboxPassword._EditMode = false;
            this.ewtextboxPassword._ErrorValidation = false;
            this.ewtextboxPassword._EsOpcionalConfigUser = false;
            this.ewtextboxPassword._NoMostrarTecladoTactil = false;
            this.ewtextboxPassword._PasswordChar = '●';
            this.ewtextboxPassword._PermitirConfigUser = true;
            this.ewtextboxPassword._PropiedadesDeEstilos._AplicaEstiloBordes = true;
            this.ewtextboxPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxPassword._SoloNumeros = false;
            this.ewtextboxPassword._Tactil_Teclat_Numeric = false;
            this.ewtextboxPassword._Tooltip = "";
            this.ewtextboxPassword._UsuarioPermiteConfigUser = false;
            this.ewtextboxPassword.Font = new System.Drawing.Font("Sage UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ewtextboxPassword.Location = new System.Drawing.Point(40, 0);
            this.ewtextboxPassword.Margin = new System.Windows.Forms.Padding(0);
            this.ewtextboxPassword.Name = "ewtextboxPassword";
            this.ewtextboxPassword.Size = new System.Drawing.Size(410, 24);
            this.ewtextboxPassword.TabIndex = 3;
            this.ewtextboxPassword.UseSystemPasswordChar = true;
            this.ewtextboxPassword.TextChanged += new System.EventHandler(this.ewtextboxPassword_TextChanged);
            // 
            // ewlabelPassword
            // 
            this.ewlabelPassword._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPassword.AutoSize = true;
            this.ewlabelPassword.BackColor = System.Drawing.Color.White;
            this.ewlabelPassword.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.ewlabelPassword.ForeColor = System.Drawing.Color.Black;
            this.ewlabelPassword.Location = new System.Drawing.Point(36, 7);
            this.ewlabelPassword.Name = "ewlabelPassword";
            this.ewlabelPassword.Size = new System.Drawing.Size(99, 19);
            this.ewlabelPassword.TabIndex = 2;
            this.ewlabelPassword.Text = "Contraseña";
            // 
            // ewlabelUsuario
            // 
            this.ewlabelUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUsuario.AutoSize = true;
            this.ewlabelUsuario.BackColor = System.Drawing.Color.White;
            this.ewlabelUsuario.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ewlabelUsuario.ForeColor = System.Drawing.Color.Black;
            this.ewlabelUsuario.Location = new System.Drawing.Point(36, 7);
            this.ewlabelUsuario.Name = "ewlabelUsuario";
            this.ewlabelUsuario.Size = new System.Drawing.Size(69, 19);
            this.ewlabelUsuario.TabIndex = 0;
            this.ewlabelUsuario.Text = "Usuario";
            // 
            // lklLostPwd
            // 
            this.lklLostPwd.AutoSize = true;
            this.lklLostPwd.BackColor = System.Drawing.Color.Transparent;
            this.lklLostPwd.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lklLostPwd.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(126)))), ((int)(((byte)(69)))));
            this.lklLostPwd.Location = new System.Drawing.Point(36, 16);
            this.lklLostPwd.Name = "lklLostPwd";
            this.lklLostPwd.Size = new System.Drawing.Size(212, 19);
            this.lklLostPwd.TabIndex = 4;
            this.lklLostPwd.TabStop = true;
            this.lklLostPwd.Text = "¿Has olvidado tu contraseña?";
            this.lklLostPwd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklLostPwd_LinkClicked);
            // 
            // timerLogin
            // 
            this.timerLogin.Enabled = true;
            this.timerLogin.Interval = 1000;
            this.timerLogin.Tick += new System.EventHandler(this.timerLogin_Tick);
            // 
            // btAceptar
            // 
            this.btAceptar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAceptar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btAceptar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btAceptar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAceptar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAceptar._Tooltip = "";
            this.btAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(126)))), ((int)(((byte)(69)))));
            this.btAceptar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btAceptar.FlatAppearance.BorderSize = 0;
            this.btAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAceptar.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btAceptar.ForeColor = System.Drawing.Color.White;
            this.btAceptar.Location = new System.Drawing.Point(40, 13);
            this.btAceptar.Name = "btAceptar";
            this.btAceptar.Size = new System.Drawing.Size(200, 40);
            this.btAceptar.TabIndex = 10;
            this.btAceptar.Text = "Aceptar";
            this.btAceptar.UseVisualStyleBackColor = false;
            this.btAceptar.Click += new System.EventHandler(this.btAceptar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCancelar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btCancelar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCancelar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCancelar._Tooltip = "";
            this.btCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.FlatAppearance.BorderSize = 0;
            this.btCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancelar.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btCancelar.Location = new System.Drawing.Point(0, 13);
            this.btCancelar.Margin = new System.Windows.Forms.Padding(0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(200, 40);
            this.btCancelar.TabIndex = 11;
            this.btCancelar.Tag = "";
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = false;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // ewtxtNombreGrupo
            // 
            this.ewtxtNombreGrupo._CanChangeStyle = false;
            this.ewtxtNombreGrupo._DescripcionError = "";
            this.ewtxtNombreGrupo._DescripcionOpcional = null;
            this.ewtxtNombreGrupo._EditMode = false;
            this.ewtxtNombreGrupo._ErrorValidation = false;
            this.ewtxtNombreGrupo._EsOpcionalConfigUser = false;
            this.ewtxtNombreGrupo._NoMostrarTecladoTactil = false;
            this.ewtxtNombreGrupo._PasswordChar = '\0';
            this.ewtxtNombreGrupo._PermitirConfigUser = true;
            this.ewtxtNombreGrupo._PropiedadesDeEstilos._AplicaEstiloBordes = true;
            this.ewtxtNombreGrupo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNombreGrupo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNombreGrupo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNombreGrupo._SoloNumeros = false;
            this.ewtxtNombreGrupo._Tactil_Teclat_Numeric = false;
            this.ewtxtNombreGrupo._Tooltip = "";
            this.ewtxtNombreGrupo._UsuarioPermiteConfigUser = false;
            this.ewtxtNombreGrupo.BackColor = System.Drawing.Color.White;
            this.ewtxtNombreGrupo.Font = new System.Drawing.Font("Sage UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ewtxtNombreGrupo.Location = new System.Drawing.Point(40, 0);
            this.ewtxtNombreGrupo.Margin = new System.Windows.Forms.Padding(0);
            this.ewtxtNombreGrupo.Name = "ewtxtNombreGrupo";
            this.ewtxtNombreGrupo.ReadOnly = true;
            this.ewtxtNombreGrupo.Size = new System.Drawing.Size(378, 24);
            this.ewtxtNombreGrupo.TabIndex = 29;
            this.ewtxtNombreGrupo.TabStop = false;
            // 
            // ewlblGrupoEmp
            // 
            this.ewlblGrupoEmp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblGrupoEmp.AutoSize = true;
            this.ewlblGrupoEmp.BackColor = System.Drawing.Color.White;
            this.ewlblGrupoEmp.Font = new System.Drawing.Font("Sage UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ewlblGrupoEmp.ForeColor = System.Drawing.Color.Black;
            this.ewlblGrupoEmp.Location = new System.Drawing.Point(36, 7);
            this.ewlblGrupoEmp.Name = "ewlblGrupoEmp";
            this.ewlblGrupoEmp.Size = new System.Drawing.Size(156, 19);
            this.ewlblGrupoEmp.TabIndex = 28;
            this.ewlblGrupoEmp.Text = "Grupo de empresas";
            // 
            // btnCambioGrupo
            // 
            this.btnCambioGrupo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnCambioGrupo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnCambioGrupo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnCambioGrupo._Tooltip = "";
            this.btnCambioGrupo.FlatAppearance.BorderSize = 0;
            this.btnCambioGrupo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCambioGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnCambioGrupo.Location = new System.Drawing.Point(423, 0);
            this.btnCambioGrupo.Name = "btnCambioGrupo";
            this.btnCambioGrupo.Size = new System.Drawing.Size(27, 27);
            this.btnCambioGrupo.TabIndex = 30;
            this.btnCambioGrupo.UseVisualStyleBackColor = true;
            this.btnCambioGrupo.Click += new System.EventHandler(this.btnCambioGrupo_Click);
            // 
            // txtUsuario1
            // 
            this.txtUsuario1._Alto_Despleg_Combo = 106;
            this.txtUsuario1._Ancho_Despleg_Combo = 303;
            this.txtUsuario1._AnchoCombo = 0;
            this.txtUsuario1._Autoload_Mante_FirstValue = false;
            this.txtUsuario1._CaracterAncho = ' ';
            this.txtUsuario1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtUsuario1._CrearManteSiCodigoNoExiste = true;
            this.txtUsuario1._DescripcionError = "";
            this.txtUsuario1._DescripcionOpcional = null;
            this.txtUsuario1._EditMode = false;
            this.txtUsuario1._EsOpcionalConfigUser = false;
            this.txtUsuario1._Font = new System.Drawing.Font("Sage UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtUsuario1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtUsuario1._ListaTodosCodigos")));
            this.txtUsuario1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtUsuario1._Mostrar_Mante = false;
            this.txtUsuario1._Mostrar_Mensaje = true;
            this.txtUsuario1._NewBrand = false;
            this.txtUsuario1._PermitirConfigUser = true;
            this.txtUsuario1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtUsuario1._SoloSupervisor = false;
            this.txtUsuario1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtUsuario1._UsuarioPermiteConfigUser = false;
            this.txtUsuario1.Font = new System.Drawing.Font("Sage UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtUsuario1.Location = new System.Drawing.Point(40, 0);
            this.txtUsuario1.Margin = new System.Windows.Forms.Padding(0);
            this.txtUsuario1.Name = "txtUsuario1";
            this.txtUsuario1.Size = new System.Drawing.Size(410, 25);
            this.txtUsuario1.TabIndex = 1;
            // 
            // ewSage50
            // 
            this.ewSage50.BackColor = System.Drawing.Color.Transparent;
            this.ewSage50.Location = new System.Drawing.Point(191, 40);
            this.ewSage50.Margin = new System.Windows.Forms.Padding(0);
            this.ewSage50.Name = "ewSage50";
            this.ewSage50.Size = new System.Drawing.Size(119, 68);
            this.ewSage50.TabIndex = 34;
            this.ewSage50.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1._BorderColor = System.Drawing.Color.White;
            this.ewpanel1.BackColor = System.Drawing.Color.White;
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(5, 5);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(500, 573);
            this.ewpanel1.TabIndex = 36;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel6, 0, 9);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel5, 0, 7);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel7, 0, 8);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel8, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel9, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel10, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel11, 1, 8);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel12, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 10;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(500, 573);
            this.ewtablelayoutpanel1.TabIndex = 37;
            // 
            // ewpanel6
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel6, 2);
            this.ewpanel6.Controls.Add(this.lklLostPwd);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 452);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(500, 121);
            this.ewpanel6.TabIndex = 2;
            // 
            // ewpanel5
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel5, 2);
            this.ewpanel5.Controls.Add(this.ewtextboxPassword);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 356);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(500, 43);
            this.ewpanel5.TabIndex = 2;
            // 
            // ewpanel2
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel2, 2);
            this.ewpanel2.Controls.Add(this.ewlabelUsuario);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 253);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(500, 30);
            this.ewpanel2.TabIndex = 0;
            // 
            // ewpanel3
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel3, 2);
            this.ewpanel3.Controls.Add(this.txtUsuario1);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 283);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(500, 43);
            this.ewpanel3.TabIndex = 1;
            // 
            // ewpanel4
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel4, 2);
            this.ewpanel4.Controls.Add(this.ewlabelPassword);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 326);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(500, 30);
            this.ewpanel4.TabIndex = 2;
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.btAceptar);
            this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 399);
            this.ewpanel7.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(250, 53);
            this.ewpanel7.TabIndex = 3;
            // 
            // ewpanel8
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel8, 2);
            this.ewpanel8.Controls.Add(this.label1);
            this.ewpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(0, 108);
            this.ewpanel8.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(500, 72);
            this.ewpanel8.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Sage UI", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(33, 24);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(226, 40);
            this.label1.TabIndex = 33;
            this.label1.Text = "Iniciar sesión";
            // 
            // ewpanel9
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel9, 2);
            this.ewpanel9.Controls.Add(this.ewlblGrupoEmp);
            this.ewpanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(0, 180);
            this.ewpanel9.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Size = new System.Drawing.Size(500, 30);
            this.ewpanel9.TabIndex = 5;
            // 
            // ewpanel10
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel10, 2);
            this.ewpanel10.Controls.Add(this.ewtxtNombreGrupo);
            this.ewpanel10.Controls.Add(this.btnCambioGrupo);
            this.ewpanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel10.Location = new System.Drawing.Point(0, 210);
            this.ewpanel10.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel10.Name = "ewpanel10";
            this.ewpanel10.Size = new System.Drawing.Size(500, 43);
            this.ewpanel10.TabIndex = 6;
            // 
            // ewpanel11
            // 
            this.ewpanel11.Controls.Add(this.btCancelar);
            this.ewpanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel11.Location = new System.Drawing.Point(250, 399);
            this.ewpanel11.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel11.Name = "ewpanel11";
            this.ewpanel11.Size = new System.Drawing.Size(250, 53);
            this.ewpanel11.TabIndex = 7;
            // 
            // ewpanel12
            // 
            this.ewpanel12.AutoSize = true;
            this.ewpanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel12, 2);
            this.ewpanel12.Controls.Add(this.ewSage50);
            this.ewpanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel12.Location = new System.Drawing.Point(0, 0);
            this.ewpanel12.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel12.Name = "ewpanel12";
            this.ewpanel12.Size = new System.Drawing.Size(500, 108);
            this.ewpanel12.TabIndex = 8;
            // 
            // frmLogin
            // 
            this._MenuOpcionesBoton = false;
            this.AcceptButton = this.btAceptar;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(510, 583);
            this.Controls.Add(this.ewpanel1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmLogin";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "Identificación de usuario";
            this.Shown += new System.EventHandler(this.frmLogin_Shown);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewSage50)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewpanel7.ResumeLayout(false);
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel8.PerformLayout();
            this.ewpanel9.ResumeLayout(false);
            this.ewpanel9.PerformLayout();
            this.ewpanel10.ResumeLayout(false);
            this.ewpanel10.PerformLayout();
            this.ewpanel11.ResumeLayout(false);
            this.ewpanel12.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LinkLabel lklLostPwd;
        private brinoria.objetos.ewtextbox ewtextboxPassword;
        private brinoria.objetos.ewlabel ewlabelPassword;
        private System.Windows.Forms.Timer timerLogin;
        private brinoria.objetos.ewlabel ewlabelUsuario;
        private brinoria.objetos.ewbutton btAceptar;
        private brinoria.objetos.ewbutton btCancelar;
        private brinoria.objetos.ewtextbox ewtxtNombreGrupo;
        private brinoria.objetos.ewlabel ewlblGrupoEmp;
        private brinoria.objetos.ewbutton btnCambioGrupo;
        private brinoria.txtbox.UserControls.txtUsuario txtUsuario1;
        private System.Windows.Forms.PictureBox ewSage50;
        private ewpanel ewpanel1;
        private System.Windows.Forms.Label label1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel ewpanel6;
        private ewpanel ewpanel5;
        private ewpanel ewpanel2;
        private ewpanel ewpanel3;
        private ewpanel ewpanel4;
        private ewpanel ewpanel7;
        private ewpanel ewpanel8;
        private ewpanel ewpanel9;
        private ewpanel ewpanel10;
        private ewpanel ewpanel11;
        private ewpanel ewpanel12;
    }
}
