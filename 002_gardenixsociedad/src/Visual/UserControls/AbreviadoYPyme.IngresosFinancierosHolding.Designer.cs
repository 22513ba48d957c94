using System.Windows.Forms;

namespace gardenix.sociedad.Visual.UserControls
{
    public partial class AbreviadoYPyme : System.Windows.Forms.UserControl
    {
        private void InitializeComponentPart7()
        {
            //
            // txtImp00298
            //
            this.txtImp00298.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00298.Location = new System.Drawing.Point(430, 320);
            this.txtImp00298.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00298.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00298.Name = "txtImp00298";
            this.txtImp00298.Size = new System.Drawing.Size(118, 24);
            this.txtImp00298.TabIndex = 279;
            this.txtImp00298.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00298.ThousandsSeparator = true;
            this.txtImp00298.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00298
            //
            this.txt00298._CanChangeStyle = false;
            this.txt00298._DescripcionError = "";
            this.txt00298._DescripcionOpcional = null;
            this.txt00298._EditMode = false;
            this.txt00298._ErrorValidation = false;
            this.txt00298._EsOpcionalConfigUser = false;
            this.txt00298._NoMostrarTecladoTactil = false;
            this.txt00298._PasswordChar = '\0';
            this.txt00298._PermitirConfigUser = true;
            this.txt00298._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00298._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00298._SoloNumeros = false;
            this.txt00298._Tactil_Teclat_Numeric = false;
            this.txt00298._Tooltip = "";
            this.txt00298._UsuarioPermiteConfigUser = false;
            this.txt00298.Enabled = false;
            this.txt00298.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00298.Location = new System.Drawing.Point(364, 320);
            this.txt00298.Name = "txt00298";
            this.txt00298.ReadOnly = true;
            this.txt00298.Size = new System.Drawing.Size(57, 24);
            this.txt00298.TabIndex = 361;
            this.txt00298.Text = "00298";
            //
            // ewParent22
            //
            this.ewParent22._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewParent22.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewParent22.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewParent22.Location = new System.Drawing.Point(23, 322);
            this.ewParent22.Name = "ewParent22";
            this.ewParent22.Size = new System.Drawing.Size(279, 17);
            this.ewParent22.TabIndex = 369;
            this.ewParent22.Text = "De particiones e instrumentos de patrimonio";
            //
            // txtImp00297
            //
            this.txtImp00297._DescripcionError = "";
            this.txtImp00297._DescripcionOpcional = null;
            this.txtImp00297._EditMode = false;
            this.txtImp00297._ErrorValidation = false;
            this.txtImp00297._EsOpcionalConfigUser = false;
            this.txtImp00297._PermitirConfigUser = true;
            this.txtImp00297._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00297._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00297._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00297._ReadOnly = false;
            this.txtImp00297._SelectOnEntry = false;
            this.txtImp00297._Tooltip = "";
            this.txtImp00297._UsuarioPermiteConfigUser = false;
            // 
            // txtImp00297
            // 
            this.txtImp00297.DecimalPlaces = 2;
            this.txtImp00297.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00297.Location = new System.Drawing.Point(430, 290);
            this.txtImp00297.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00297.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00297.Name = "txtImp00297";
            this.txtImp00297.Size = new System.Drawing.Size(118, 24);
            this.txtImp00297.TabIndex = 278;
            this.txtImp00297.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00297.ThousandsSeparator = true;
            this.txtImp00297.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00297
            //
            this.txt00297._CanChangeStyle = false;
            this.txt00297._DescripcionError = "";
            this.txt00297._DescripcionOpcional = null;
            this.txt00297._EditMode = false;
            this.txt00297._ErrorValidation = false;
            this.txt00297._EsOpcionalConfigUser = false;
            this.txt00297._NoMostrarTecladoTactil = false;
            this.txt00297._PasswordChar = '\0';
            this.txt00297._PermitirConfigUser = true;
            this.txt00297._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00297._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00297._SoloNumeros = false;
            this.txt00297._Tactil_Teclat_Numeric = false;
            this.txt00297._Tooltip = "";
            this.txt00297._UsuarioPermiteConfigUser = false;
            this.txt00297.Enabled = false;
            this.txt00297.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00297.Location = new System.Drawing.Point(364, 290);
            this.txt00297.Name = "txt00297";
            this.txt00297.ReadOnly = true;
            this.txt00297.Size = new System.Drawing.Size(57, 24);
            this.txt00297.TabIndex = 360;
            this.txt00297.Text = "00297";
            //
            // ewParent21
            // 
            this.ewParent21._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewParent21.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewParent21.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewParent21.Location = new System.Drawing.Point(8, 292);
            this.ewParent21.Name = "ewParent21";
            this.ewParent21.Size = new System.Drawing.Size(322, 17);
            this.ewParent21.TabIndex = 368;
            this.ewParent21.Text = "Ingresos financieros";
            //
            // ewParent20
            //
            this.ewParent20._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewParent20.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewParent20.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewParent20.Location = new System.Drawing.Point(22, 245);
            this.ewParent20.Name = "ewParent20";
            this.ewParent20.Size = new System.Drawing.Size(330, 41);
            this.ewParent20.TabIndex = 293;
            this.ewParent20.Text = "Deterioro y resultados por enajenación del inmovilizado de las sociedades holding";
            //
            // txtImp00710
            //
            this.txtImp00710._DescripcionError = "";
            this.txtImp00710._DescripcionOpcional = null;
            this.txtImp00710._EditMode = false;
            this.txtImp00710._ErrorValidation = false;
            this.txtImp00710._EsOpcionalConfigUser = false;
            this.txtImp00710._PermitirConfigUser = true;
            this.txtImp00710._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00710._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00710._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00710._ReadOnly = false;
            this.txtImp00710._SelectOnEntry = false;
            this.txtImp00710._Tooltip = "";
            this.txtImp00710._UsuarioPermiteConfigUser = false;
            // 
            // txtImp00710
            // 
            this.txtImp00710.DecimalPlaces = 2;
            this.txtImp00710.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00710.Location = new System.Drawing.Point(428, 249);
            this.txtImp00710.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00710.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00710.Name = "txtImp00710";
            this.txtImp00710.Size = new System.Drawing.Size(118, 24);
            this.txtImp00710.TabIndex = 277;
            this.txtImp00710.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00710.ThousandsSeparator = true;
            this.txtImp00710.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00710
            //
            this.txt00710._CanChangeStyle = false;
            this.txt00710._DescripcionError = "";
            this.txt00710._DescripcionOpcional = null;
            this.txt00710._EditMode = false;
            this.txt00710._ErrorValidation = false;
            this.txt00710._EsOpcionalConfigUser = false;
            this.txt00710._NoMostrarTecladoTactil = false;
            this.txt00710._PasswordChar = '\0';
            this.txt00710._PermitirConfigUser = true;
            this.txt00710._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00710._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00710._SoloNumeros = false;
            this.txt00710._Tactil_Teclat_Numeric = false;
            this.txt00710._Tooltip = "";
            this.txt00710._UsuarioPermiteConfigUser = false;
            this.txt00710.Enabled = false;
            this.txt00710.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00710.Location = new System.Drawing.Point(363, 249);
            this.txt00710.Name = "txt00710";
            this.txt00710.ReadOnly = true;
            this.txt00710.Size = new System.Drawing.Size(57, 24);
            this.txt00710.TabIndex = 285;
            this.txt00710.Text = "00710";
            //
            // ewlabel35
            //
            this.ewlabel35._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel35.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel35.Location = new System.Drawing.Point(48, 221);
            this.ewlabel35.Name = "ewlabel35";
            this.ewlabel35.Size = new System.Drawing.Size(173, 17);
            this.ewlabel35.TabIndex = 292;
            this.ewlabel35.Text = "Pérdidas:";
            //
            // txtImp00293
            //
            this.txtImp00293._DescripcionError = "";
            this.txtImp00293._DescripcionOpcional = null;
            this.txtImp00293._EditMode = false;
            this.txtImp00293._ErrorValidation = false;
            this.txtImp00293._EsOpcionalConfigUser = false;
            this.txtImp00293._PermitirConfigUser = true;
            this.txtImp00293._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00293._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00293._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00293._ReadOnly = false;
            this.txtImp00293._SelectOnEntry = false;
            this.txtImp00293._Tooltip = "";
            this.txtImp00293._UsuarioPermiteConfigUser = false;
            // 
            // txtImp00293
            // 
            this.txtImp00293.DecimalPlaces = 2;
            this.txtImp00293.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00293.Location = new System.Drawing.Point(428, 219);
            this.txtImp00293.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00293.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00293.Name = "txtImp00293";
            this.txtImp00293.Size = new System.Drawing.Size(118, 24);
            this.txtImp00293.TabIndex = 276;
            this.txtImp00293.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00293.ThousandsSeparator = true;
            this.txtImp00293.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00293
            //
            this.txt00293._CanChangeStyle = false;
            this.txt00293._DescripcionError = "";
            this.txt00293._DescripcionOpcional = null;
            this.txt00293._EditMode = false;
            this.txt00293._ErrorValidation = false;
            this.txt00293._EsOpcionalConfigUser = false;
            this.txt00293._NoMostrarTecladoTactil = false;
            this.txt00293._PasswordChar = '\0';
            this.txt00293._PermitirConfigUser = true;
            this.txt00293._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00293._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00293._SoloNumeros = false;
            this.txt00293._Tactil_Teclat_Numeric = false;
            this.txt00293._Tooltip = "";
            this.txt00293._UsuarioPermiteConfigUser = false;
            this.txt00293.Enabled = false;
            this.txt00293.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00293.Location = new System.Drawing.Point(363, 219);
            this.txt00293.Name = "txt00293";
            this.txt00293.ReadOnly = true;
            this.txt00293.Size = new System.Drawing.Size(57, 24);
            this.txt00293.TabIndex = 284;
            this.txt00293.Text = "00293";
            //
            // ewlabel36
            //
            this.ewlabel36._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel36.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel36.Location = new System.Drawing.Point(48, 189);
            this.ewlabel36.Name = "ewlabel36";
            this.ewlabel36.Size = new System.Drawing.Size(173, 17);
            this.ewlabel36.TabIndex = 291;
            this.ewlabel36.Text = "Beneficios:";
            //
            // txtImp00292
            //
            this.txtImp00292._DescripcionError = "";
            this.txtImp00292._DescripcionOpcional = null;
            this.txtImp00292._EditMode = false;
            this.txtImp00292._ErrorValidation = false;
            this.txtImp00292._EsOpcionalConfigUser = false;
            this.txtImp00292._PermitirConfigUser = true;
            this.txtImp00292._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00292._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00292._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00292._ReadOnly = false;
            this.txtImp00292._SelectOnEntry = false;
            this.txtImp00292._Tooltip = "";
            this.txtImp00292._UsuarioPermiteConfigUser = false;
            // 
            // txtImp00292
            // 
            this.txtImp00292.DecimalPlaces = 2;
            this.txtImp00292.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00292.Location = new System.Drawing.Point(428, 187);
            this.txtImp00292.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00292.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00292.Name = "txtImp00292";
            this.txtImp00292.Size = new System.Drawing.Size(118, 24);
            this.txtImp00292.TabIndex = 275;
            this.txtImp00292.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00292.ThousandsSeparator = true;
            this.txtImp00292.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00292
            //
            this.txt00292._CanChangeStyle = false;
            this.txt00292._DescripcionError = "";
            this.txt00292._DescripcionOpcional = null;
            this.txt00292._EditMode = false;
            this.txt00292._ErrorValidation = false;
            this.txt00292._EsOpcionalConfigUser = false;
            this.txt00292._NoMostrarTecladoTactil = false;
            this.txt00292._PasswordChar = '\0';
            this.txt00292._PermitirConfigUser = true;
            this.txt00292._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00292._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00292._SoloNumeros = false;
            this.txt00292._Tactil_Teclat_Numeric = false;
            this.txt00292._Tooltip = "";
            this.txt00292._UsuarioPermiteConfigUser = false;
            this.txt00292.Enabled = false;
            this.txt00292.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00292.Location = new System.Drawing.Point(363, 187);
            this.txt00292.Name = "txt00292";
            this.txt00292.ReadOnly = true;
            this.txt00292.Size = new System.Drawing.Size(57, 24);
            this.txt00292.TabIndex = 283;
            this.txt00292.Text = "00292";
            //
            // ewParent19
            // 
            this.ewParent19._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewParent19.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewParent19.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewParent19.Location = new System.Drawing.Point(22, 160);
            this.ewParent19.Name = "ewParent19";
            this.ewParent19.Size = new System.Drawing.Size(238, 17);
            this.ewParent19.TabIndex = 290;
            this.ewParent19.Text = "Resultado por enajenaciones y otras";
            //
            // txtImp00291
            //
            this.txtImp00291._DescripcionError = "";
            this.txtImp00291._DescripcionOpcional = null;
            this.txtImp00291._EditMode = false;
            this.txtImp00291._ErrorValidation = false;
            this.txtImp00291._EsOpcionalConfigUser = false;
            this.txtImp00291._PermitirConfigUser = true;
            this.txtImp00291._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00291._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00291._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00291._ReadOnly = false;
            this.txtImp00291._SelectOnEntry = false;
            this.txtImp00291._Tooltip = "";
            this.txtImp00291._UsuarioPermiteConfigUser = false;
            // 
            // txtImp00291
            // 
            this.txtImp00291.DecimalPlaces = 2;
            this.txtImp00291.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00291.Location = new System.Drawing.Point(428, 157);
            this.txtImp00291.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00291.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00291.Name = "txtImp00291";
            this.txtImp00291.Size = new System.Drawing.Size(118, 24);
            this.txtImp00291.TabIndex = 274;
            this.txtImp00291.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00291.ThousandsSeparator = true;
            this.txtImp00291.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00291
            //
            this.txt00291._CanChangeStyle = false;
            this.txt00291._DescripcionError = "";
            this.txt00291._DescripcionOpcional = null;
            this.txt00291._EditMode = false;
            this.txt00291._ErrorValidation = false;
            this.txt00291._EsOpcionalConfigUser = false;
            this.txt00291._NoMostrarTecladoTactil = false;
            this.txt00291._PasswordChar = '\0';
            this.txt00291._PermitirConfigUser = true;
            this.txt00291._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00291._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00291._SoloNumeros = false;
            this.txt00291._Tactil_Teclat_Numeric = false;
            this.txt00291._Tooltip = "";
            this.txt00291._UsuarioPermiteConfigUser = false;
            this.txt00291.Enabled = false;
            this.txt00291.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00291.Location = new System.Drawing.Point(363, 157);
            this.txt00291.Name = "txt00291";
            this.txt00291.ReadOnly = true;
            this.txt00291.Size = new System.Drawing.Size(57, 24);
            this.txt00291.TabIndex = 282;
            this.txt00291.Text = "00291";
            //
            // ewlabel40
            //
            this.ewlabel40._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel40.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel40.Location = new System.Drawing.Point(48, 129);
            this.ewlabel40.Name = "ewlabel40";
            this.ewlabel40.Size = new System.Drawing.Size(221, 17);
            this.ewlabel40.TabIndex = 289;
            this.ewlabel40.Text = "Revisión de deterioros:";
            //
            // txtImp00290
            //
            this.txtImp00290._DescripcionError = "";
            this.txtImp00290._DescripcionOpcional = null;
            this.txtImp00290._EditMode = false;
            this.txtImp00290._ErrorValidation = false;
            this.txtImp00290._EsOpcionalConfigUser = false;
            this.txtImp00290._PermitirConfigUser = true;
            this.txtImp00290._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00290._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00290._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00290._ReadOnly = false;
            this.txtImp00290._SelectOnEntry = false;
            this.txtImp00290._Tooltip = "";
            this.txtImp00290._UsuarioPermiteConfigUser = false;
            // 
            // txtImp00290
            // 
            this.txtImp00290.DecimalPlaces = 2;
            this.txtImp00290.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00290.Location = new System.Drawing.Point(428, 127);
            this.txtImp00290.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00290.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00290.Name = "txtImp00290";
            this.txtImp00290.Size = new System.Drawing.Size(118, 24);
            this.txtImp00290.TabIndex = 273;
            this.txtImp00290.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00290.ThousandsSeparator = true;
            this.txtImp00290.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00290
            //
            this.txt00290._CanChangeStyle = false;
            this.txt00290._DescripcionError = "";
            this.txt00290._DescripcionOpcional = null;
            this.txt00290._EditMode = false;
            this.txt00290._ErrorValidation = false;
            this.txt00290._EsOpcionalConfigUser = false;
            this.txt00290._NoMostrarTecladoTactil = false;
            this.txt00290._PasswordChar = '\0';
            this.txt00290._PermitirConfigUser = true;
            this.txt00290._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00290._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00290._SoloNumeros = false;
            this.txt00290._Tactil_Teclat_Numeric = false;
            this.txt00290._Tooltip = "";
            this.txt00290._UsuarioPermiteConfigUser = false;
            this.txt00290.Enabled = false;
            this.txt00290.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00290.Location = new System.Drawing.Point(363, 127);
            this.txt00290.Name = "txt00290";
            this.txt00290.ReadOnly = true;
            this.txt00290.Size = new System.Drawing.Size(57, 24);
            this.txt00290.TabIndex = 281;
            this.txt00290.Text = "00290";
            //
            // ewlabel42
            //
            this.ewlabel42._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel42.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel42.Location = new System.Drawing.Point(48, 99);
            this.ewlabel42.Name = "ewlabel42";
            this.ewlabel42.Size = new System.Drawing.Size(103, 17);
            this.ewlabel42.TabIndex = 288;
            this.ewlabel42.Text = "Deterioros:";
            //
            // txtImp00289
            //
            this.txtImp00289._DescripcionError = "";
            this.txtImp00289._DescripcionOpcional = null;
            this.txtImp00289._EditMode = false;
            this.txtImp00289._ErrorValidation = false;
            this.txtImp00289._EsOpcionalConfigUser = false;
            this.txtImp00289._PermitirConfigUser = true;
            this.txtImp00289._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00289._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00289._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00289._ReadOnly = false;
            this.txtImp00289._SelectOnEntry = false;
            this.txtImp00289._Tooltip = "";
            this.txtImp00289._UsuarioPermiteConfigUser = false;
            // 
            // txtImp00289
            // 
            this.txtImp00289.DecimalPlaces = 2;
            this.txtImp00289.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00289.Location = new System.Drawing.Point(428, 97);
            this.txtImp00289.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00289.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00289.Name = "txtImp00289";
            this.txtImp00289.Size = new System.Drawing.Size(118, 24);
            this.txtImp00289.TabIndex = 272;
            this.txtImp00289.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00289.ThousandsSeparator = true;
            this.txtImp00289.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00289
            //
            this.txt00289._CanChangeStyle = false;
            this.txt00289._DescripcionError = "";
            this.txt00289._DescripcionOpcional = null;
            this.txt00289._EditMode = false;
            this.txt00289._ErrorValidation = false;
            this.txt00289._EsOpcionalConfigUser = false;
            this.txt00289._NoMostrarTecladoTactil = false;
            this.txt00289._PasswordChar = '\0';
            this.txt00289._PermitirConfigUser = true;
            this.txt00289._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00289._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00289._SoloNumeros = false;
            this.txt00289._Tactil_Teclat_Numeric = false;
            this.txt00289._Tooltip = "";
            this.txt00289._UsuarioPermiteConfigUser = false;
            this.txt00289.Enabled = false;
            this.txt00289.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00289.Location = new System.Drawing.Point(363, 97);
            this.txt00289.Name = "txt00289";
            this.txt00289.ReadOnly = true;
            this.txt00289.Size = new System.Drawing.Size(57, 24);
            this.txt00289.TabIndex = 280;
            this.txt00289.Text = "00289";
            //
            // ewParent18
            //
            this.ewParent18._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewParent18.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewParent18.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewParent18.Location = new System.Drawing.Point(22, 70);
            this.ewParent18.Name = "ewParent18";
            this.ewParent18.Size = new System.Drawing.Size(173, 17);
            this.ewParent18.TabIndex = 287;
            this.ewParent18.Text = "Deterioros y pérdidas:";
            //
            // txtImp00288
            //
            this.txtImp00288._DescripcionError = "";
            this.txtImp00288._DescripcionOpcional = null;
            this.txtImp00288._EditMode = false;
            this.txtImp00288._ErrorValidation = false;
            this.txtImp00288._EsOpcionalConfigUser = false;
            this.txtImp00288._PermitirConfigUser = true;
            this.txtImp00288._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00288._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00288._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00288._ReadOnly = false;
            this.txtImp00288._SelectOnEntry = false;
            this.txtImp00288._Tooltip = "";
            this.txtImp00288._UsuarioPermiteConfigUser = false;
            // 
            // txtImp00288
            // 
            this.txtImp00288.DecimalPlaces = 2;
            this.txtImp00288.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00288.Location = new System.Drawing.Point(428, 67);
            this.txtImp00288.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00288.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00288.Name = "txtImp00288";
            this.txtImp00288.Size = new System.Drawing.Size(118, 24);
            this.txtImp00288.TabIndex = 271;
            this.txtImp00288.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00288.ThousandsSeparator = true;
            this.txtImp00288.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00288
            //
            this.txt00288._CanChangeStyle = false;
            this.txt00288._DescripcionError = "";
            this.txt00288._DescripcionOpcional = null;
            this.txt00288._EditMode = false;
            this.txt00288._ErrorValidation = false;
            this.txt00288._EsOpcionalConfigUser = false;
            this.txt00288._NoMostrarTecladoTactil = false;
            this.txt00288._PasswordChar = '\0';
            this.txt00288._PermitirConfigUser = true;
            this.txt00288._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00288._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00288._SoloNumeros = false;
            this.txt00288._Tactil_Teclat_Numeric = false;
            this.txt00288._Tooltip = "";
            this.txt00288._UsuarioPermiteConfigUser = false;
            this.txt00288.Enabled = false;
            this.txt00288.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00288.Location = new System.Drawing.Point(363, 67);
            this.txt00288.Name = "txt00288";
            this.txt00288.ReadOnly = true;
            this.txt00288.Size = new System.Drawing.Size(57, 24);
            this.txt00288.TabIndex = 279;
            this.txt00288.Text = "00288";
            //
            // ewParent17
            //
            this.ewParent17._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewParent17.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewParent17.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ewParent17.Location = new System.Drawing.Point(8, 40);
            this.ewParent17.Name = "ewParent17";
            this.ewParent17.Size = new System.Drawing.Size(349, 17);
            this.ewParent17.TabIndex = 286;
            this.ewParent17.Text = "Deterioros y resultado por enajenaciones de inmovilizado";
            //
            // txtImp00287
            //
            this.txtImp00287._DescripcionError = "";
            this.txtImp00287._DescripcionOpcional = null;
            this.txtImp00287._EditMode = false;
            this.txtImp00287._ErrorValidation = false;
            this.txtImp00287._EsOpcionalConfigUser = false;
            this.txtImp00287._PermitirConfigUser = true;
            this.txtImp00287._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtImp00287._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImp00287._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtImp00287._ReadOnly = false;
            this.txtImp00287._SelectOnEntry = false;
            this.txtImp00287._Tooltip = "";
            this.txtImp00287._UsuarioPermiteConfigUser = false;
            // 
            // txtImp00287
            // 
            this.txtImp00287.DecimalPlaces = 2;
            this.txtImp00287.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImp00287.Location = new System.Drawing.Point(428, 37);
            this.txtImp00287.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtImp00287.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtImp00287.Name = "txtImp00287";
            this.txtImp00287.Size = new System.Drawing.Size(118, 24);
            this.txtImp00287.TabIndex = 270;
            this.txtImp00287.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp00287.ThousandsSeparator = true;
            this.txtImp00287.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // txt00287
            //
            this.txt00287._CanChangeStyle = false;
            this.txt00287._DescripcionError = "";
            this.txt00287._DescripcionOpcional = null;
            this.txt00287._EditMode = false;
            this.txt00287._ErrorValidation = false;
            this.txt00287._EsOpcionalConfigUser = false;
            this.txt00287._NoMostrarTecladoTactil = false;
            this.txt00287._PasswordChar = '\0';
            this.txt00287._PermitirConfigUser = true;
            this.txt00287._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txt00287._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txt00287._SoloNumeros = false;
            this.txt00287._Tactil_Teclat_Numeric = false;
            this.txt00287._Tooltip = "";
            this.txt00287._UsuarioPermiteConfigUser = false;
            this.txt00287.Enabled = false;
            this.txt00287.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt00287.Location = new System.Drawing.Point(363, 37);
            this.txt00287.Name = "txt00287";
            this.txt00287.ReadOnly = true;
            this.txt00287.Size = new System.Drawing.Size(57, 24);
            this.txt00287.TabIndex = 278;
            this.txt00287.Text = "00287";
            //
            // ewlabel90
            // 
            this.ewlabel90._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel90.AutoSize = true;
            this.ewlabel90.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel90.Location = new System.Drawing.Point(1034, 12);
            this.ewlabel90.Name = "ewlabel90";
            this.ewlabel90.Size = new System.Drawing.Size(54, 17);
            this.ewlabel90.TabIndex = 269;
            this.ewlabel90.Text = "Importe";
            //
            // ewlabel91
            // 
            this.ewlabel91._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel91.AutoSize = true;
            this.ewlabel91.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel91.Location = new System.Drawing.Point(950, 12);
            this.ewlabel91.Name = "ewlabel91";
            this.ewlabel91.Size = new System.Drawing.Size(59, 17);
            this.ewlabel91.TabIndex = 268;
            this.ewlabel91.Text = "Casilla IS";
            //
            // ewlabel92
            // 
            this.ewlabel92._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel92.AutoSize = true;
            this.ewlabel92.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel92.Location = new System.Drawing.Point(444, 12);
            this.ewlabel92.Name = "ewlabel92";
            this.ewlabel92.Size = new System.Drawing.Size(54, 17);
            this.ewlabel92.TabIndex = 267;
            this.ewlabel92.Text = "Importe";
            //
            // ewlabel93
            // 
            this.ewlabel93._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel93.AutoSize = true;
            this.ewlabel93.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel93.Location = new System.Drawing.Point(360, 12);
            this.ewlabel93.Name = "ewlabel93";
            this.ewlabel93.Size = new System.Drawing.Size(59, 17);
            this.ewlabel93.TabIndex = 266;
            this.ewlabel93.Text = "Casilla IS";
            // 
            // AbreviadoYPyme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtabcontrol1);
            this.Name = "AbreviadoYPyme";
            this.Size = new System.Drawing.Size(1153, 598);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tpBalanceSituacion.ResumeLayout(false);
            this.tpBalanceSituacion.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00175)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp01002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00152)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00242)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp01001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00169)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00151)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00241)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00193)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00168)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00150)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00167)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00240)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00133)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00191)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00161)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00127)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00160)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00126)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00110)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00125)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00106)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00119)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00102)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00118)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.tpPerdidasYGanancias1.ResumeLayout(false);
            this.tpPerdidasYGanancias1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00709)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00283)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00282)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00281)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00279)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00254)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00253)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00280)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00269)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00268)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00267)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00266)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00265)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00264)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00278)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00263)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00277)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00763)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00276)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00762)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00275)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00262)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00274)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00761)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00273)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00760)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00271)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00261)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00270)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00260)).EndInit();
            this.tpPerdidasYGananciasII.ResumeLayout(false);
            this.tpPerdidasYGananciasII.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00323)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00322)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00321)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00320)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00319)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00318)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00317)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00316)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00315)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00314)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00313)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00308)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00307)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00306)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00305)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00304)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00303)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00302)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00301)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00300)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00299)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00298)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00297)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00710)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00293)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00292)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00291)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00290)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00289)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00288)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImp00287)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
