namespace gardenix.sociedad.Visual.UserControls
{
    public partial class Normal : System.Windows.Forms.UserControl
    {
        private void InitializeComponentPart4()
        {
            ((System.Windows.Forms.UpDownBase)this.txtImp00266N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00266N.ThousandsSeparator = true;
            this.txtImp00266N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00266N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox14
            // 
            this.ewtextbox14._CanChangeStyle = false;
            this.ewtextbox14._DescripcionError = "";
            this.ewtextbox14._DescripcionOpcional = null;
            this.ewtextbox14._EditMode = false;
            this.ewtextbox14._ErrorValidation = false;
            this.ewtextbox14._EsOpcionalConfigUser = false;
            this.ewtextbox14._NoMostrarTecladoTactil = false;
            this.ewtextbox14._PasswordChar = '\0';
            this.ewtextbox14._PermitirConfigUser = true;
            this.ewtextbox14._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox14._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox14._SoloNumeros = false;
            this.ewtextbox14._Tactil_Teclat_Numeric = false;
            this.ewtextbox14._Tooltip = "";
            this.ewtextbox14._UsuarioPermiteConfigUser = false;
            this.ewtextbox14.Enabled = false;
            this.ewtextbox14.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox14.Location = new System.Drawing.Point(363, 405);
            this.ewtextbox14.Name = "ewtextbox14";
            this.ewtextbox14.ReadOnly = true;
            this.ewtextbox14.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox14.TabIndex = 172;
            this.ewtextbox14.Text = "00266";
            // 
            // txtImp00265N
            // 
            this.txtImp00265N._DescripcionError = "";
            this.txtImp00265N._DescripcionOpcional = null;
            this.txtImp00265N._EditMode = false;
            this.txtImp00265N._ErrorValidation = false;
            this.txtImp00265N._EsOpcionalConfigUser = false;
            this.txtImp00265N._PermitirConfigUser = true;
            this.txtImp00265N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00265N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00265N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00265N._ReadOnly = true;
            this.txtImp00265N._SelectOnEntry = false;
            this.txtImp00265N._Tooltip = "";
            this.txtImp00265N._UsuarioPermiteConfigUser = false;
            this.txtImp00265N.DecimalPlaces = 2;
            this.txtImp00265N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00265N.Increment = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00265N.Location = new System.Drawing.Point(431, 375);
            this.txtImp00265N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00265N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00265N.Name = "txtImp00265N";
            this.txtImp00265N.ReadOnly = true;
            this.txtImp00265N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00265N.TabIndex = 145;
            ((System.Windows.Forms.UpDownBase)this.txtImp00265N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00265N.ThousandsSeparator = true;
            this.txtImp00265N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00265N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox15
            // 
            this.ewtextbox15._CanChangeStyle = false;
            this.ewtextbox15._DescripcionError = "";
            this.ewtextbox15._DescripcionOpcional = null;
            this.ewtextbox15._EditMode = false;
            this.ewtextbox15._ErrorValidation = false;
            this.ewtextbox15._EsOpcionalConfigUser = false;
            this.ewtextbox15._NoMostrarTecladoTactil = false;
            this.ewtextbox15._PasswordChar = '\0';
            this.ewtextbox15._PermitirConfigUser = true;
            this.ewtextbox15._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox15._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox15._SoloNumeros = false;
            this.ewtextbox15._Tactil_Teclat_Numeric = false;
            this.ewtextbox15._Tooltip = "";
            this.ewtextbox15._UsuarioPermiteConfigUser = false;
            this.ewtextbox15.Enabled = false;
            this.ewtextbox15.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox15.Location = new System.Drawing.Point(363, 375);
            this.ewtextbox15.Name = "ewtextbox15";
            this.ewtextbox15.ReadOnly = true;
            this.ewtextbox15.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox15.TabIndex = 170;
            this.ewtextbox15.Text = "00265";
            // 
            // txtImp00264N
            // 
            this.txtImp00264N._DescripcionError = "";
            this.txtImp00264N._DescripcionOpcional = null;
            this.txtImp00264N._EditMode = false;
            this.txtImp00264N._ErrorValidation = false;
            this.txtImp00264N._EsOpcionalConfigUser = false;
            this.txtImp00264N._PermitirConfigUser = true;
            this.txtImp00264N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00264N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00264N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00264N._ReadOnly = false;
            this.txtImp00264N._SelectOnEntry = false;
            this.txtImp00264N._Tooltip = "";
            this.txtImp00264N._UsuarioPermiteConfigUser = false;
            this.txtImp00264N.DecimalPlaces = 2;
            this.txtImp00264N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00264N.Location = new System.Drawing.Point(431, 322);
            this.txtImp00264N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00264N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00264N.Name = "txtImp00264N";
            this.txtImp00264N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00264N.TabIndex = 140;
            ((System.Windows.Forms.UpDownBase)this.txtImp00264N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00264N.ThousandsSeparator = true;
            this.txtImp00264N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00264N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox16
            // 
            this.ewtextbox16._CanChangeStyle = false;
            this.ewtextbox16._DescripcionError = "";
            this.ewtextbox16._DescripcionOpcional = null;
            this.ewtextbox16._EditMode = false;
            this.ewtextbox16._ErrorValidation = false;
            this.ewtextbox16._EsOpcionalConfigUser = false;
            this.ewtextbox16._NoMostrarTecladoTactil = false;
            this.ewtextbox16._PasswordChar = '\0';
            this.ewtextbox16._PermitirConfigUser = true;
            this.ewtextbox16._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox16._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox16._SoloNumeros = false;
            this.ewtextbox16._Tactil_Teclat_Numeric = false;
            this.ewtextbox16._Tooltip = "";
            this.ewtextbox16._UsuarioPermiteConfigUser = false;
            this.ewtextbox16.Enabled = false;
            this.ewtextbox16.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox16.Location = new System.Drawing.Point(363, 322);
            this.ewtextbox16.Name = "ewtextbox16";
            this.ewtextbox16.ReadOnly = true;
            this.ewtextbox16.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox16.TabIndex = 168;
            this.ewtextbox16.Text = "00264";
            // 
            // txtImp00263N
            // 
            this.txtImp00263N._DescripcionError = "";
            this.txtImp00263N._DescripcionOpcional = null;
            this.txtImp00263N._EditMode = false;
            this.txtImp00263N._ErrorValidation = false;
            this.txtImp00263N._EsOpcionalConfigUser = false;
            this.txtImp00263N._PermitirConfigUser = true;
            this.txtImp00263N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00263N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00263N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00263N._ReadOnly = false;
            this.txtImp00263N._SelectOnEntry = false;
            this.txtImp00263N._Tooltip = "";
            this.txtImp00263N._UsuarioPermiteConfigUser = false;
            this.txtImp00263N.DecimalPlaces = 2;
            this.txtImp00263N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00263N.Location = new System.Drawing.Point(431, 283);
            this.txtImp00263N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00263N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00263N.Name = "txtImp00263N";
            this.txtImp00263N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00263N.TabIndex = 135;
            ((System.Windows.Forms.UpDownBase)this.txtImp00263N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00263N.ThousandsSeparator = true;
            this.txtImp00263N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00263N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox18
            // 
            this.ewtextbox18._CanChangeStyle = false;
            this.ewtextbox18._DescripcionError = "";
            this.ewtextbox18._DescripcionOpcional = null;
            this.ewtextbox18._EditMode = false;
            this.ewtextbox18._ErrorValidation = false;
            this.ewtextbox18._EsOpcionalConfigUser = false;
            this.ewtextbox18._NoMostrarTecladoTactil = false;
            this.ewtextbox18._PasswordChar = '\0';
            this.ewtextbox18._PermitirConfigUser = true;
            this.ewtextbox18._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox18._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox18._SoloNumeros = false;
            this.ewtextbox18._Tactil_Teclat_Numeric = false;
            this.ewtextbox18._Tooltip = "";
            this.ewtextbox18._UsuarioPermiteConfigUser = false;
            this.ewtextbox18.Enabled = false;
            this.ewtextbox18.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox18.Location = new System.Drawing.Point(363, 283);
            this.ewtextbox18.Name = "ewtextbox18";
            this.ewtextbox18.ReadOnly = true;
            this.ewtextbox18.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox18.TabIndex = 166;
            this.ewtextbox18.Text = "00263";
            // 
            // txtImp00763N
            // 
            this.txtImp00763N._DescripcionError = "";
            this.txtImp00763N._DescripcionOpcional = null;
            this.txtImp00763N._EditMode = false;
            this.txtImp00763N._ErrorValidation = false;
            this.txtImp00763N._EsOpcionalConfigUser = false;
            this.txtImp00763N._PermitirConfigUser = true;
            this.txtImp00763N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00763N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00763N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00763N._ReadOnly = false;
            this.txtImp00763N._SelectOnEntry = false;
            this.txtImp00763N._Tooltip = "";
            this.txtImp00763N._UsuarioPermiteConfigUser = false;
            this.txtImp00763N.DecimalPlaces = 2;
            this.txtImp00763N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00763N.Location = new System.Drawing.Point(431, 241);
            this.txtImp00763N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00763N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00763N.Name = "txtImp00763N";
            this.txtImp00763N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00763N.TabIndex = 130;
            ((System.Windows.Forms.UpDownBase)this.txtImp00763N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00763N.ThousandsSeparator = true;
            this.txtImp00763N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00763N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox20
            // 
            this.ewtextbox20._CanChangeStyle = false;
            this.ewtextbox20._DescripcionError = "";
            this.ewtextbox20._DescripcionOpcional = null;
            this.ewtextbox20._EditMode = false;
            this.ewtextbox20._ErrorValidation = false;
            this.ewtextbox20._EsOpcionalConfigUser = false;
            this.ewtextbox20._NoMostrarTecladoTactil = false;
            this.ewtextbox20._PasswordChar = '\0';
            this.ewtextbox20._PermitirConfigUser = true;
            this.ewtextbox20._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox20._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox20._SoloNumeros = false;
            this.ewtextbox20._Tactil_Teclat_Numeric = false;
            this.ewtextbox20._Tooltip = "";
            this.ewtextbox20._UsuarioPermiteConfigUser = false;
            this.ewtextbox20.Enabled = false;
            this.ewtextbox20.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox20.Location = new System.Drawing.Point(363, 241);
            this.ewtextbox20.Name = "ewtextbox20";
            this.ewtextbox20.ReadOnly = true;
            this.ewtextbox20.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox20.TabIndex = 164;
            this.ewtextbox20.Text = "00763";
            // 
            // txtImp00762N
            // 
            this.txtImp00762N._DescripcionError = "";
            this.txtImp00762N._DescripcionOpcional = null;
            this.txtImp00762N._EditMode = false;
            this.txtImp00762N._ErrorValidation = false;
            this.txtImp00762N._EsOpcionalConfigUser = false;
            this.txtImp00762N._PermitirConfigUser = true;
            this.txtImp00762N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00762N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00762N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00762N._ReadOnly = false;
            this.txtImp00762N._SelectOnEntry = false;
            this.txtImp00762N._Tooltip = "";
            this.txtImp00762N._UsuarioPermiteConfigUser = false;
            this.txtImp00762N.DecimalPlaces = 2;
            this.txtImp00762N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00762N.Location = new System.Drawing.Point(431, 199);
            this.txtImp00762N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00762N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00762N.Name = "txtImp00762N";
            this.txtImp00762N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00762N.TabIndex = 125;
            ((System.Windows.Forms.UpDownBase)this.txtImp00762N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00762N.ThousandsSeparator = true;
            this.txtImp00762N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00762N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox22
            // 
            this.ewtextbox22._CanChangeStyle = false;
            this.ewtextbox22._DescripcionError = "";
            this.ewtextbox22._DescripcionOpcional = null;
            this.ewtextbox22._EditMode = false;
            this.ewtextbox22._ErrorValidation = false;
            this.ewtextbox22._EsOpcionalConfigUser = false;
            this.ewtextbox22._NoMostrarTecladoTactil = false;
            this.ewtextbox22._PasswordChar = '\0';
            this.ewtextbox22._PermitirConfigUser = true;
            this.ewtextbox22._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox22._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox22._SoloNumeros = false;
            this.ewtextbox22._Tactil_Teclat_Numeric = false;
            this.ewtextbox22._Tooltip = "";
            this.ewtextbox22._UsuarioPermiteConfigUser = false;
            this.ewtextbox22.Enabled = false;
            this.ewtextbox22.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox22.Location = new System.Drawing.Point(363, 199);
            this.ewtextbox22.Name = "ewtextbox22";
            this.ewtextbox22.ReadOnly = true;
            this.ewtextbox22.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox22.TabIndex = 162;
            this.ewtextbox22.Text = "00762";
            // 
            // txtImp00262N
            // 
            this.txtImp00262N._DescripcionError = "";
            this.txtImp00262N._DescripcionOpcional = null;
            this.txtImp00262N._EditMode = false;
            this.txtImp00262N._ErrorValidation = false;
            this.txtImp00262N._EsOpcionalConfigUser = false;
            this.txtImp00262N._PermitirConfigUser = true;
            this.txtImp00262N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00262N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00262N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00262N._ReadOnly = false;
            this.txtImp00262N._SelectOnEntry = false;
            this.txtImp00262N._Tooltip = "";
            this.txtImp00262N._UsuarioPermiteConfigUser = false;
            this.txtImp00262N.DecimalPlaces = 2;
            this.txtImp00262N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00262N.Location = new System.Drawing.Point(431, 157);
            this.txtImp00262N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00262N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00262N.Name = "txtImp00262N";
            this.txtImp00262N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00262N.TabIndex = 120;
            ((System.Windows.Forms.UpDownBase)this.txtImp00262N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00262N.ThousandsSeparator = true;
            this.txtImp00262N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00262N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox24
            // 
            this.ewtextbox24._CanChangeStyle = false;
            this.ewtextbox24._DescripcionError = "";
            this.ewtextbox24._DescripcionOpcional = null;
            this.ewtextbox24._EditMode = false;
            this.ewtextbox24._ErrorValidation = false;
            this.ewtextbox24._EsOpcionalConfigUser = false;
            this.ewtextbox24._NoMostrarTecladoTactil = false;
            this.ewtextbox24._PasswordChar = '\0';
            this.ewtextbox24._PermitirConfigUser = true;
            this.ewtextbox24._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox24._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox24._SoloNumeros = false;
            this.ewtextbox24._Tactil_Teclat_Numeric = false;
            this.ewtextbox24._Tooltip = "";
            this.ewtextbox24._UsuarioPermiteConfigUser = false;
            this.ewtextbox24.Enabled = false;
            this.ewtextbox24.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox24.Location = new System.Drawing.Point(363, 157);
            this.ewtextbox24.Name = "ewtextbox24";
            this.ewtextbox24.ReadOnly = true;
            this.ewtextbox24.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox24.TabIndex = 160;
            this.ewtextbox24.Text = "00262";
            // 
            // txtImp00761N
            // 
            this.txtImp00761N._DescripcionError = "";
            this.txtImp00761N._DescripcionOpcional = null;
            this.txtImp00761N._EditMode = false;
            this.txtImp00761N._ErrorValidation = false;
            this.txtImp00761N._EsOpcionalConfigUser = false;
            this.txtImp00761N._PermitirConfigUser = true;
            this.txtImp00761N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00761N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00761N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00761N._ReadOnly = false;
            this.txtImp00761N._SelectOnEntry = false;
            this.txtImp00761N._Tooltip = "";
            this.txtImp00761N._UsuarioPermiteConfigUser = false;
            this.txtImp00761N.DecimalPlaces = 2;
            this.txtImp00761N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00761N.Location = new System.Drawing.Point(431, 127);
            this.txtImp00761N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00761N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00761N.Name = "txtImp00761N";
            this.txtImp00761N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00761N.TabIndex = 115;
            ((System.Windows.Forms.UpDownBase)this.txtImp00761N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00761N.ThousandsSeparator = true;
            this.txtImp00761N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00761N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox26
            // 
            this.ewtextbox26._CanChangeStyle = false;
            this.ewtextbox26._DescripcionError = "";
            this.ewtextbox26._DescripcionOpcional = null;
            this.ewtextbox26._EditMode = false;
            this.ewtextbox26._ErrorValidation = false;
            this.ewtextbox26._EsOpcionalConfigUser = false;
            this.ewtextbox26._NoMostrarTecladoTactil = false;
            this.ewtextbox26._PasswordChar = '\0';
            this.ewtextbox26._PermitirConfigUser = true;
            this.ewtextbox26._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox26._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox26._SoloNumeros = false;
            this.ewtextbox26._Tactil_Teclat_Numeric = false;
            this.ewtextbox26._Tooltip = "";
            this.ewtextbox26._UsuarioPermiteConfigUser = false;
            this.ewtextbox26.Enabled = false;
            this.ewtextbox26.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox26.Location = new System.Drawing.Point(363, 127);
            this.ewtextbox26.Name = "ewtextbox26";
            this.ewtextbox26.ReadOnly = true;
            this.ewtextbox26.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox26.TabIndex = 158;
            this.ewtextbox26.Text = "00761";
            // 
            // txtImp00760N
            // 
            this.txtImp00760N._DescripcionError = "";
            this.txtImp00760N._DescripcionOpcional = null;
            this.txtImp00760N._EditMode = false;
            this.txtImp00760N._ErrorValidation = false;
            this.txtImp00760N._EsOpcionalConfigUser = false;
            this.txtImp00760N._PermitirConfigUser = true;
            this.txtImp00760N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00760N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00760N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00760N._ReadOnly = false;
            this.txtImp00760N._SelectOnEntry = false;
            this.txtImp00760N._Tooltip = "";
            this.txtImp00760N._UsuarioPermiteConfigUser = false;
            this.txtImp00760N.DecimalPlaces = 2;
            this.txtImp00760N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00760N.Location = new System.Drawing.Point(431, 97);
            this.txtImp00760N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00760N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00760N.Name = "txtImp00760N";
            this.txtImp00760N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00760N.TabIndex = 110;
            ((System.Windows.Forms.UpDownBase)this.txtImp00760N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00760N.ThousandsSeparator = true;
            this.txtImp00760N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00760N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox28
            // 
            this.ewtextbox28._CanChangeStyle = false;
            this.ewtextbox28._DescripcionError = "";
            this.ewtextbox28._DescripcionOpcional = null;
            this.ewtextbox28._EditMode = false;
            this.ewtextbox28._ErrorValidation = false;
            this.ewtextbox28._EsOpcionalConfigUser = false;
            this.ewtextbox28._NoMostrarTecladoTactil = false;
            this.ewtextbox28._PasswordChar = '\0';
            this.ewtextbox28._PermitirConfigUser = true;
            this.ewtextbox28._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox28._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox28._SoloNumeros = false;
            this.ewtextbox28._Tactil_Teclat_Numeric = false;
            this.ewtextbox28._Tooltip = "";
            this.ewtextbox28._UsuarioPermiteConfigUser = false;
            this.ewtextbox28.Enabled = false;
            this.ewtextbox28.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox28.Location = new System.Drawing.Point(363, 97);
            this.ewtextbox28.Name = "ewtextbox28";
            this.ewtextbox28.ReadOnly = true;
            this.ewtextbox28.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox28.TabIndex = 156;
            this.ewtextbox28.Text = "00760";
            // 
            // txtImp00261N
            // 
            this.txtImp00261N._DescripcionError = "";
            this.txtImp00261N._DescripcionOpcional = null;
            this.txtImp00261N._EditMode = false;
            this.txtImp00261N._ErrorValidation = false;
            this.txtImp00261N._EsOpcionalConfigUser = false;
            this.txtImp00261N._PermitirConfigUser = true;
            this.txtImp00261N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00261N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00261N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00261N._ReadOnly = false;
            this.txtImp00261N._SelectOnEntry = false;
            this.txtImp00261N._Tooltip = "";
            this.txtImp00261N._UsuarioPermiteConfigUser = false;
            this.txtImp00261N.DecimalPlaces = 2;
            this.txtImp00261N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00261N.Location = new System.Drawing.Point(431, 67);
            this.txtImp00261N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00261N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00261N.Name = "txtImp00261N";
            this.txtImp00261N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00261N.TabIndex = 105;
            ((System.Windows.Forms.UpDownBase)this.txtImp00261N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00261N.ThousandsSeparator = true;
            this.txtImp00261N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00261N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox30
            // 
            this.ewtextbox30._CanChangeStyle = false;
            this.ewtextbox30._DescripcionError = "";
            this.ewtextbox30._DescripcionOpcional = null;
            this.ewtextbox30._EditMode = false;
            this.ewtextbox30._ErrorValidation = false;
            this.ewtextbox30._EsOpcionalConfigUser = false;
            this.ewtextbox30._NoMostrarTecladoTactil = false;
            this.ewtextbox30._PasswordChar = '\0';
            this.ewtextbox30._PermitirConfigUser = true;
            this.ewtextbox30._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox30._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox30._SoloNumeros = false;
            this.ewtextbox30._Tactil_Teclat_Numeric = false;
            this.ewtextbox30._Tooltip = "";
            this.ewtextbox30._UsuarioPermiteConfigUser = false;
            this.ewtextbox30.Enabled = false;
            this.ewtextbox30.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox30.Location = new System.Drawing.Point(363, 67);
            this.ewtextbox30.Name = "ewtextbox30";
            this.ewtextbox30.ReadOnly = true;
            this.ewtextbox30.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox30.TabIndex = 154;
            this.ewtextbox30.Text = "00261";
            // 
            // txtImp00260N
            // 
            this.txtImp00260N._DescripcionError = "";
            this.txtImp00260N._DescripcionOpcional = null;
            this.txtImp00260N._EditMode = false;
            this.txtImp00260N._ErrorValidation = false;
            this.txtImp00260N._EsOpcionalConfigUser = false;
            this.txtImp00260N._PermitirConfigUser = true;
            this.txtImp00260N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00260N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00260N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00260N._ReadOnly = false;
            this.txtImp00260N._SelectOnEntry = false;
            this.txtImp00260N._Tooltip = "";
            this.txtImp00260N._UsuarioPermiteConfigUser = false;
            this.txtImp00260N.DecimalPlaces = 2;
            this.txtImp00260N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00260N.Location = new System.Drawing.Point(431, 37);
            this.txtImp00260N.Maximum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                0
            });
            this.txtImp00260N.Minimum = new decimal(new int[]
            {
                999999999,
                0,
                0,
                -2147483648
            });
            this.txtImp00260N.Name = "txtImp00260N";
            this.txtImp00260N.Size = new System.Drawing.Size(118, 24);
            this.txtImp00260N.TabIndex = 100;
            ((System.Windows.Forms.UpDownBase)this.txtImp00260N).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00260N.ThousandsSeparator = true;
            this.txtImp00260N.Value = new decimal(new int[]
            {
                0,
                0,
                0,
                0
            });
            this.txtImp00260N.Enter += new System.EventHandler(this.numericupdown_Enter);
            // 
            // ewtextbox32
            // 
            this.ewtextbox32._CanChangeStyle = false;
            this.ewtextbox32._DescripcionError = "";
            this.ewtextbox32._DescripcionOpcional = null;
            this.ewtextbox32._EditMode = false;
            this.ewtextbox32._ErrorValidation = false;
            this.ewtextbox32._EsOpcionalConfigUser = false;
            this.ewtextbox32._NoMostrarTecladoTactil = false;
            this.ewtextbox32._PasswordChar = '\0';
            this.ewtextbox32._PermitirConfigUser = true;
            this.ewtextbox32._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox32._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox32._SoloNumeros = false;
            this.ewtextbox32._Tactil_Teclat_Numeric = false;
            this.ewtextbox32._Tooltip = "";
            this.ewtextbox32._UsuarioPermiteConfigUser = false;
            this.ewtextbox32.Enabled = false;
            this.ewtextbox32.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox32.Location = new System.Drawing.Point(363, 37);
            this.ewtextbox32.Name = "ewtextbox32";
            this.ewtextbox32.ReadOnly = true;
            this.ewtextbox32.Size = new System.Drawing.Size(57, 24);
            this.ewtextbox32.TabIndex = 152;
            this.ewtextbox32.Text = "00260";
            // 
            // ewlabel104
            // 
            this.ewlabel104._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel104.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel104.Location = new System.Drawing.Point(606, 231);
            this.ewlabel104.Name = "ewlabel104";
            this.ewlabel104.Size = new System.Drawing.Size(221, 17);
            this.ewlabel104.TabIndex = 283;
            this.ewlabel104.Text = "Otros gastos sociales";
            // 
            // ewlabel106
            // 
            this.ewlabel106._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel106.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel106.Location = new System.Drawing.Point(606, 202);
            this.ewlabel106.Name = "ewlabel106";
            this.ewlabel106.Size = new System.Drawing.Size(330, 21);
            this.ewlabel106.TabIndex = 282;
            this.ewlabel106.Text = "Retribuciones mediante instrumentos de patrimonio:";
            // 
            // ewlabel108
            // 
            this.ewlabel108._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel108.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel108.Location = new System.Drawing.Point(606, 159);
            this.ewlabel108.Name = "ewlabel108";
            this.ewlabel108.Size = new System.Drawing.Size(311, 38);
            this.ewlabel108.TabIndex = 281;
            this.ewlabel108.Text = "Retribuciones a largo plazo mediante sistemas de aportación o prestación recibida" +
    "";
            // 
            // ewlabel110
            // 
            this.ewlabel110._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel110.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel110.Location = new System.Drawing.Point(606, 131);
            this.ewlabel110.Name = "ewlabel110";
            this.ewlabel110.Size = new System.Drawing.Size(311, 19);
            this.ewlabel110.TabIndex = 280;
            this.ewlabel110.Text = "Seguridad social a cargo de la empresa:";
            // 
            // ewlabel112
            // 
            this.ewlabel112._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel112.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel112.Location = new System.Drawing.Point(606, 99);
            this.ewlabel112.Name = "ewlabel112";
            this.ewlabel112.Size = new System.Drawing.Size(115, 17);
            this.ewlabel112.TabIndex = 279;
            this.ewlabel112.Text = "Indemnizaciones:";
            // 
            // ewlabel114
            // 
            this.ewlabel114._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel114.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel114.Location = new System.Drawing.Point(606, 69);
            this.ewlabel114.Name = "ewlabel114";
            this.ewlabel114.Size = new System.Drawing.Size(211, 17);
            this.ewlabel114.TabIndex = 278;
            this.ewlabel114.Text = "Sueldos, salarios y acumulados:";
            // 
            // ewlabel15N
            // 
            this.ewlabel15N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel15N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel15N.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel15N.Location = new System.Drawing.Point(579, 39);
            this.ewlabel15N.Name = "ewlabel15N";
            this.ewlabel15N.Size = new System.Drawing.Size(142, 17);
            this.ewlabel15N.TabIndex = 277;
            this.ewlabel15N.Text = "Gastos de personal";
            this.ewlabel15N.UseWaitCursor = true;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(609, 362);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(115, 17);
            this.ewlabel1.TabIndex = 260;
            this.ewlabel1.Text = "Resto";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(609, 332);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(257, 17);
            this.ewlabel2.TabIndex = 259;
            this.ewlabel2.Text = "Servicios profesionales independientes";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel3.Location = new System.Drawing.Point(582, 302);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(142, 17);
            this.ewlabel3.TabIndex = 258;
            this.ewlabel3.Text = "Servicios exteriores";
            this.ewlabel3.UseWaitCursor = true;
            // 
            // ewlabel14N
            // 
            this.ewlabel14N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel14N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel14N.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel14N.Location = new System.Drawing.Point(48, 499);
            this.ewlabel14N.Name = "ewlabel14N";
            this.ewlabel14N.Size = new System.Drawing.Size(244, 49);
            this.ewlabel14N.TabIndex = 242;
            this.ewlabel14N.Text = "Subvenciones de explotación incorporadas al resultado del ejercicio:";
            // 
            // ewlabel97
            // 
            this.ewlabel97._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel97.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel97.Location = new System.Drawing.Point(77, 477);
            this.ewlabel97.Name = "ewlabel97";
            this.ewlabel97.Size = new System.Drawing.Size(52, 17);
            this.ewlabel97.TabIndex = 240;
            this.ewlabel97.Text = "Resto:";
            // 
            // ewlabel98
            // 
            this.ewlabel98._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel98.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel98.Location = new System.Drawing.Point(77, 447);
            this.ewlabel98.Name = "ewlabel98";
            this.ewlabel98.Size = new System.Drawing.Size(203, 17);
            this.ewlabel98.TabIndex = 238;
            this.ewlabel98.Text = "Ingresos por arrendamientos:";
            // 
            // ewlabel13N
            // 
            this.ewlabel13N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel13N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel13N.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel13N.Location = new System.Drawing.Point(48, 405);
            this.ewlabel13N.Name = "ewlabel13N";
            this.ewlabel13N.Size = new System.Drawing.Size(244, 42);
            this.ewlabel13N.TabIndex = 236;
            this.ewlabel13N.Text = "Ingresos accesorios y otros de gestión corriente:";
            // 
            // ewlabel12N
            // 
            this.ewlabel12N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel12N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel12N.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel12N.Location = new System.Drawing.Point(23, 378);
            this.ewlabel12N.Name = "ewlabel12N";
            this.ewlabel12N.Size = new System.Drawing.Size(229, 17);
            this.ewlabel12N.TabIndex = 234;
            this.ewlabel12N.Text = "Otros ingresos de explotación:";
            // 
            // ewlabel11N
            // 
            this.ewlabel11N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel11N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel11N.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel11N.Location = new System.Drawing.Point(48, 324);
            this.ewlabel11N.Name = "ewlabel11N";
            this.ewlabel11N.Size = new System.Drawing.Size(232, 42);
            this.ewlabel11N.TabIndex = 232;
            this.ewlabel11N.Text = "Deterioro de mercaderías, materias primas y otros aprovisionamientos:";
            // 
            // ewlabel10N
            // 
            this.ewlabel10N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10N.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel10N.Location = new System.Drawing.Point(47, 285);
            this.ewlabel10N.Name = "ewlabel10N";
            this.ewlabel10N.Size = new System.Drawing.Size(216, 39);
            this.ewlabel10N.TabIndex = 230;
            this.ewlabel10N.Text = "Trabajos realizados por otras empresas:";
            // 
            // ewlabel105
            // 
            this.ewlabel105._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel105.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel105.Location = new System.Drawing.Point(71, 243);
            this.ewlabel105.Name = "ewlabel105";
            this.ewlabel105.Size = new System.Drawing.Size(265, 42);
            this.ewlabel105.TabIndex = 228;
            this.ewlabel105.Text = "Variación de materias primas y otras materias consumibles";
            // 
            // ewlabel107
            // 
            this.ewlabel107._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel107.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel107.Location = new System.Drawing.Point(71, 198);
            this.ewlabel107.Name = "ewlabel107";
            this.ewlabel107.Size = new System.Drawing.Size(265, 42);
            this.ewlabel107.TabIndex = 226;
            this.ewlabel107.Text = "Compras de materias primas y otras materias consumibles";
            // 
            // ewlabel9N
            // 
            this.ewlabel9N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9N.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel9N.Location = new System.Drawing.Point(48, 159);
            this.ewlabel9N.Name = "ewlabel9N";
            this.ewlabel9N.Size = new System.Drawing.Size(255, 42);
            this.ewlabel9N.TabIndex = 224;
            this.ewlabel9N.Text = "Consumo de materias primas y otras materias consumibles";
            // 
            // ewlabel111
            // 
            this.ewlabel111._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel111.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel111.Location = new System.Drawing.Point(71, 132);
            this.ewlabel111.Name = "ewlabel111";
            this.ewlabel111.Size = new System.Drawing.Size(221, 17);
            this.ewlabel111.TabIndex = 222;
            this.ewlabel111.Text = "Variación de existencias:";
            // 
            // ewlabel113
            // 
            this.ewlabel113._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel113.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel113.Location = new System.Drawing.Point(71, 99);
            this.ewlabel113.Name = "ewlabel113";
            this.ewlabel113.Size = new System.Drawing.Size(157, 17);
            this.ewlabel113.TabIndex = 220;
            this.ewlabel113.Text = "Compra de mercaderías:";
            // 
            // ewlabel8N
            // 
            this.ewlabel8N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8N.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel8N.Location = new System.Drawing.Point(48, 69);
            this.ewlabel8N.Name = "ewlabel8N";
            this.ewlabel8N.Size = new System.Drawing.Size(173, 17);
            this.ewlabel8N.TabIndex = 218;
            this.ewlabel8N.Text = "Consumo de mercancias";
            // 
            // ewlabel117
            // 
            this.ewlabel117._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel117.AutoSize = true;
            this.ewlabel117.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel117.Location = new System.Drawing.Point(1003, 16);
            this.ewlabel117.Name = "ewlabel117";
            this.ewlabel117.Size = new System.Drawing.Size(54, 17);
            this.ewlabel117.TabIndex = 216;
            this.ewlabel117.Text = "Importe";
            // 
            // ewlabel118
            // 
            this.ewlabel118._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel118.AutoSize = true;
            this.ewlabel118.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel118.Location = new System.Drawing.Point(919, 16);
            this.ewlabel118.Name = "ewlabel118";
            this.ewlabel118.Size = new System.Drawing.Size(59, 17);
            this.ewlabel118.TabIndex = 215;
            this.ewlabel118.Text = "Casilla IS";
            // 
            // ewlabel119
            // 
            this.ewlabel119._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel119.AutoSize = true;
            this.ewlabel119.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel119.Location = new System.Drawing.Point(444, 12);
            this.ewlabel119.Name = "ewlabel119";
            this.ewlabel119.Size = new System.Drawing.Size(54, 17);
            this.ewlabel119.TabIndex = 214;
            this.ewlabel119.Text = "Importe";
            // 
            // ewlabel120
            // 
            this.ewlabel120._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel120.AutoSize = true;
            this.ewlabel120.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel120.Location = new System.Drawing.Point(360, 12);
            this.ewlabel120.Name = "ewlabel120";
            this.ewlabel120.Size = new System.Drawing.Size(59, 17);
            this.ewlabel120.TabIndex = 213;
            this.ewlabel120.Text = "Casilla IS";
            // 
            // ewlabel7N
            // 
            this.ewlabel7N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7N.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewlabel7N.Location = new System.Drawing.Point(23, 39);
            this.ewlabel7N.Name = "ewlabel7N";
            this.ewlabel7N.Size = new System.Drawing.Size(313, 17);
            this.ewlabel7N.TabIndex = 209;
            this.ewlabel7N.Text = "Aprovisionamientos";
            // 
            // tpPerdidasYGananciasNIbis
            // 
            this.tpPerdidasYGananciasNIbis.BackColor = System.Drawing.SystemColors.Control;
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel19N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00710N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewtextbox33);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00293N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewtextbox34);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00292N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewtextbox35);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00291N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewtextbox36);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00290N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewtextbox37);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00289N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewtextbox38);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00288N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewtextbox39);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00287N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewtextbox40);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00708N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txt00708);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00707N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txt00707);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00706N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txt00706);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txtImp00705N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.txt00705);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel123);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel124);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel18N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel126);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel127);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel17N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel16N);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel130);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel131);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel132);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel133);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel134);
            this.tpPerdidasYGananciasNIbis.Controls.Add(this.ewlabel20N);
            this.tpPerdidasYGananciasNIbis.Location = new System.Drawing.Point(4, 25);
            this.tpPerdidasYGananciasNIbis.Name = "tpPerdidasYGananciasNIbis";
            this.tpPerdidasYGananciasNIbis.Size = new System.Drawing.Size(1162, 564);
            this.tpPerdidasYGananciasNIbis.TabIndex = 2;
            this.tpPerdidasYGananciasNIbis.Text = "Pérdidas y ganancias (I) bis";
            // 
            // ewlabel19N
            // 
            this.ewlabel19N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel19N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel19N.ForeColor = System.Drawing.SystemColors.ControlDark;
        }
    }
}
