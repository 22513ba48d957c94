using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace gardenix.sociedad.Visual.UserControls
{
    public partial class AbreviadoYPyme : UserControl
    {
        private void InitializeComponentPart6()
        {
            txtImp00318.TextAlign = HorizontalAlignment.Right;
            txtImp00318.ThousandsSeparator = true;
            txtImp00318.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00318._CanChangeStyle = false;
            txt00318._DescripcionError = "";
            txt00318._DescripcionOpcional = (string)null;
            txt00318._EditMode = false;
            txt00318._ErrorValidation = false;
            txt00318._EsOpcionalConfigUser = false;
            txt00318._NoMostrarTecladoTactil = false;
            txt00318._PasswordChar = char.MinValue;
            txt00318._PermitirConfigUser = true;
            txt00318._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00318._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00318._SoloNumeros = false;
            txt00318._Tactil_Teclat_Numeric = false;
            txt00318._Tooltip = "";
            txt00318._UsuarioPermiteConfigUser = false;
            txt00318.Enabled = false;
            txt00318.Font = new Font("Segoe UI", 9.5f);
            txt00318.Location = new Point(952, 337);
            txt00318.Name = "txt00318";
            txt00318.ReadOnly = true;
            txt00318.Size = new Size(57, 24);
            txt00318.TabIndex = 404;
            txt00318.Text = "00318";
            txtImp00317._DescripcionError = "";
            txtImp00317._DescripcionOpcional = (string)null;
            txtImp00317._EditMode = false;
            txtImp00317._ErrorValidation = false;
            txtImp00317._EsOpcionalConfigUser = false;
            txtImp00317._PermitirConfigUser = true;
            txtImp00317._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00317._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00317._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00317._ReadOnly = false;
            txtImp00317._SelectOnEntry = false;
            txtImp00317._Tooltip = "";
            txtImp00317._UsuarioPermiteConfigUser = false;
            txtImp00317.DecimalPlaces = 2;
            txtImp00317.Font = new Font("Segoe UI", 9.5f);
            txtImp00317.Location = new Point(1018, 295);
            txtImp00317.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00317.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00317.Name = "txtImp00317";
            txtImp00317.Size = new Size(118, 24);
            txtImp00317.TabIndex = 294;
            txtImp00317.TextAlign = HorizontalAlignment.Right;
            txtImp00317.ThousandsSeparator = true;
            txtImp00317.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00317._CanChangeStyle = false;
            txt00317._DescripcionError = "";
            txt00317._DescripcionOpcional = (string)null;
            txt00317._EditMode = false;
            txt00317._ErrorValidation = false;
            txt00317._EsOpcionalConfigUser = false;
            txt00317._NoMostrarTecladoTactil = false;
            txt00317._PasswordChar = char.MinValue;
            txt00317._PermitirConfigUser = true;
            txt00317._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00317._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00317._SoloNumeros = false;
            txt00317._Tactil_Teclat_Numeric = false;
            txt00317._Tooltip = "";
            txt00317._UsuarioPermiteConfigUser = false;
            txt00317.Enabled = false;
            txt00317.Font = new Font("Segoe UI", 9.5f);
            txt00317.Location = new Point(952, 295);
            txt00317.Name = "txt00317";
            txt00317.ReadOnly = true;
            txt00317.Size = new Size(57, 24);
            txt00317.TabIndex = 403;
            txt00317.Text = "00317";
            ewlabel83._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel83.Font = new Font("Segoe UI", 9.5f);
            ewlabel83.Location = new Point(651, 266);
            ewlabel83.Name = "ewlabel83";
            ewlabel83.Size = new Size(229, 23);
            ewlabel83.TabIndex = 413;
            ewlabel83.Text = "Deterioros de otras empresas:";
            txtImp00316._DescripcionError = "";
            txtImp00316._DescripcionOpcional = (string)null;
            txtImp00316._EditMode = false;
            txtImp00316._ErrorValidation = false;
            txtImp00316._EsOpcionalConfigUser = false;
            txtImp00316._PermitirConfigUser = true;
            txtImp00316._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00316._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00316._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00316._ReadOnly = false;
            txtImp00316._SelectOnEntry = false;
            txtImp00316._Tooltip = "";
            txtImp00316._UsuarioPermiteConfigUser = false;
            txtImp00316.DecimalPlaces = 2;
            txtImp00316.Font = new Font("Segoe UI", 9.5f);
            txtImp00316.Location = new Point(1018, 265);
            txtImp00316.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00316.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00316.Name = "txtImp00316";
            txtImp00316.Size = new Size(118, 24);
            txtImp00316.TabIndex = 293;
            txtImp00316.TextAlign = HorizontalAlignment.Right;
            txtImp00316.ThousandsSeparator = true;
            txtImp00316.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00316._CanChangeStyle = false;
            txt00316._DescripcionError = "";
            txt00316._DescripcionOpcional = (string)null;
            txt00316._EditMode = false;
            txt00316._ErrorValidation = false;
            txt00316._EsOpcionalConfigUser = false;
            txt00316._NoMostrarTecladoTactil = false;
            txt00316._PasswordChar = char.MinValue;
            txt00316._PermitirConfigUser = true;
            txt00316._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00316._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00316._SoloNumeros = false;
            txt00316._Tactil_Teclat_Numeric = false;
            txt00316._Tooltip = "";
            txt00316._UsuarioPermiteConfigUser = false;
            txt00316.Enabled = false;
            txt00316.Font = new Font("Segoe UI", 9.5f);
            txt00316.Location = new Point(952, 265);
            txt00316.Name = "txt00316";
            txt00316.ReadOnly = true;
            txt00316.Size = new Size(57, 24);
            txt00316.TabIndex = 402;
            txt00316.Text = "00316";
            ewlabel85._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel85.Font = new Font("Segoe UI", 9.5f);
            ewlabel85.Location = new Point(651, 225);
            ewlabel85.Name = "ewlabel85";
            ewlabel85.Size = new Size(225, 41);
            ewlabel85.TabIndex = 412;
            ewlabel85.Text = "Deterioros de empresas del grupo y asociadas a largo plazo:";
            txtImp00315._DescripcionError = "";
            txtImp00315._DescripcionOpcional = (string)null;
            txtImp00315._EditMode = false;
            txtImp00315._ErrorValidation = false;
            txtImp00315._EsOpcionalConfigUser = false;
            txtImp00315._PermitirConfigUser = true;
            txtImp00315._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00315._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00315._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00315._ReadOnly = false;
            txtImp00315._SelectOnEntry = false;
            txtImp00315._Tooltip = "";
            txtImp00315._UsuarioPermiteConfigUser = false;
            txtImp00315.DecimalPlaces = 2;
            txtImp00315.Font = new Font("Segoe UI", 9.5f);
            txtImp00315.Location = new Point(1018, 230);
            txtImp00315.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00315.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00315.Name = "txtImp00315";
            txtImp00315.Size = new Size(118, 24);
            txtImp00315.TabIndex = 292;
            txtImp00315.TextAlign = HorizontalAlignment.Right;
            txtImp00315.ThousandsSeparator = true;
            txtImp00315.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00315._CanChangeStyle = false;
            txt00315._DescripcionError = "";
            txt00315._DescripcionOpcional = (string)null;
            txt00315._EditMode = false;
            txt00315._ErrorValidation = false;
            txt00315._EsOpcionalConfigUser = false;
            txt00315._NoMostrarTecladoTactil = false;
            txt00315._PasswordChar = char.MinValue;
            txt00315._PermitirConfigUser = true;
            txt00315._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00315._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00315._SoloNumeros = false;
            txt00315._Tactil_Teclat_Numeric = false;
            txt00315._Tooltip = "";
            txt00315._UsuarioPermiteConfigUser = false;
            txt00315.Enabled = false;
            txt00315.Font = new Font("Segoe UI", 9.5f);
            txt00315.Location = new Point(952, 230);
            txt00315.Name = "txt00315";
            txt00315.ReadOnly = true;
            txt00315.Size = new Size(57, 24);
            txt00315.TabIndex = 401;
            txt00315.Text = "00315";
            ewParent27._Localizacion = LocalizacionOpcion.Bottom;
            ewParent27.Font = new Font("Segoe UI", 9.5f);
            ewParent27.ForeColor = SystemColors.ControlDark;
            ewParent27.Location = new Point(621, 202);
            ewParent27.Name = "ewParent27";
            ewParent27.Size = new Size(211, 17);
            ewParent27.TabIndex = 411;
            ewParent27.Text = "Deterioros y perdidas";
            txtImp00314._DescripcionError = "";
            txtImp00314._DescripcionOpcional = (string)null;
            txtImp00314._EditMode = false;
            txtImp00314._ErrorValidation = false;
            txtImp00314._EsOpcionalConfigUser = false;
            txtImp00314._PermitirConfigUser = true;
            txtImp00314._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00314._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00314._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00314._ReadOnly = false;
            txtImp00314._SelectOnEntry = false;
            txtImp00314._Tooltip = "";
            txtImp00314._UsuarioPermiteConfigUser = false;
            txtImp00314.DecimalPlaces = 2;
            txtImp00314.Font = new Font("Segoe UI", 9.5f);
            txtImp00314.Location = new Point(1018, 200);
            txtImp00314.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00314.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00314.Name = "txtImp00314";
            txtImp00314.Size = new Size(118, 24);
            txtImp00314.TabIndex = 291;
            txtImp00314.TextAlign = HorizontalAlignment.Right;
            txtImp00314.ThousandsSeparator = true;
            txtImp00314.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00314._CanChangeStyle = false;
            txt00314._DescripcionError = "";
            txt00314._DescripcionOpcional = (string)null;
            txt00314._EditMode = false;
            txt00314._ErrorValidation = false;
            txt00314._EsOpcionalConfigUser = false;
            txt00314._NoMostrarTecladoTactil = false;
            txt00314._PasswordChar = char.MinValue;
            txt00314._PermitirConfigUser = true;
            txt00314._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00314._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00314._SoloNumeros = false;
            txt00314._Tactil_Teclat_Numeric = false;
            txt00314._Tooltip = "";
            txt00314._UsuarioPermiteConfigUser = false;
            txt00314.Enabled = false;
            txt00314.Font = new Font("Segoe UI", 9.5f);
            txt00314.Location = new Point(952, 200);
            txt00314.Name = "txt00314";
            txt00314.ReadOnly = true;
            txt00314.Size = new Size(57, 24);
            txt00314.TabIndex = 400;
            txt00314.Text = "00314";
            ewParent26._Localizacion = LocalizacionOpcion.Bottom;
            ewParent26.Font = new Font("Segoe UI", 9.5f);
            ewParent26.ForeColor = SystemColors.ControlDark;
            ewParent26.Location = new Point(573, 165);
            ewParent26.Name = "ewParent26";
            ewParent26.Size = new Size(285, 36);
            ewParent26.TabIndex = 410;
            ewParent26.Text = "Deterioros y resultados por enajenaciones de instrumentos financieros";
            ewParent26.UseWaitCursor = true;
            txtImp00313._DescripcionError = "";
            txtImp00313._DescripcionOpcional = (string)null;
            txtImp00313._EditMode = false;
            txtImp00313._ErrorValidation = false;
            txtImp00313._EsOpcionalConfigUser = false;
            txtImp00313._PermitirConfigUser = true;
            txtImp00313._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00313._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00313._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00313._ReadOnly = false;
            txtImp00313._SelectOnEntry = false;
            txtImp00313._Tooltip = "";
            txtImp00313._UsuarioPermiteConfigUser = false;
            txtImp00313.DecimalPlaces = 2;
            txtImp00313.Font = new Font("Segoe UI", 9.5f);
            txtImp00313.Location = new Point(1018, 167);
            txtImp00313.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00313.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00313.Name = "txtImp00313";
            txtImp00313.Size = new Size(118, 24);
            txtImp00313.TabIndex = 290;
            txtImp00313.TextAlign = HorizontalAlignment.Right;
            txtImp00313.ThousandsSeparator = true;
            txtImp00313.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00313._CanChangeStyle = false;
            txt00313._DescripcionError = "";
            txt00313._DescripcionOpcional = (string)null;
            txt00313._EditMode = false;
            txt00313._ErrorValidation = false;
            txt00313._EsOpcionalConfigUser = false;
            txt00313._NoMostrarTecladoTactil = false;
            txt00313._PasswordChar = char.MinValue;
            txt00313._PermitirConfigUser = true;
            txt00313._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00313._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00313._SoloNumeros = false;
            txt00313._Tactil_Teclat_Numeric = false;
            txt00313._Tooltip = "";
            txt00313._UsuarioPermiteConfigUser = false;
            txt00313.Enabled = false;
            txt00313.Font = new Font("Segoe UI", 9.5f);
            txt00313.Location = new Point(952, 167);
            txt00313.Name = "txt00313";
            txt00313.ReadOnly = true;
            txt00313.Size = new Size(57, 24);
            txt00313.TabIndex = 399;
            txt00313.Text = "00313";
            txtImp00308._DescripcionError = "";
            txtImp00308._DescripcionOpcional = (string)null;
            txtImp00308._EditMode = false;
            txtImp00308._ErrorValidation = false;
            txtImp00308._EsOpcionalConfigUser = false;
            txtImp00308._PermitirConfigUser = true;
            txtImp00308._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00308._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00308._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00308._ReadOnly = false;
            txtImp00308._SelectOnEntry = false;
            txtImp00308._Tooltip = "";
            txtImp00308._UsuarioPermiteConfigUser = false;
            txtImp00308.DecimalPlaces = 2;
            txtImp00308.Font = new Font("Segoe UI", 9.5f);
            txtImp00308.Location = new Point(1018, 135);
            txtImp00308.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00308.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00308.Name = "txtImp00308";
            txtImp00308.Size = new Size(118, 24);
            txtImp00308.TabIndex = 289;
            txtImp00308.TextAlign = HorizontalAlignment.Right;
            txtImp00308.ThousandsSeparator = true;
            txtImp00308.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00308._CanChangeStyle = false;
            txt00308._DescripcionError = "";
            txt00308._DescripcionOpcional = (string)null;
            txt00308._EditMode = false;
            txt00308._ErrorValidation = false;
            txt00308._EsOpcionalConfigUser = false;
            txt00308._NoMostrarTecladoTactil = false;
            txt00308._PasswordChar = char.MinValue;
            txt00308._PermitirConfigUser = true;
            txt00308._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00308._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00308._SoloNumeros = false;
            txt00308._Tactil_Teclat_Numeric = false;
            txt00308._Tooltip = "";
            txt00308._UsuarioPermiteConfigUser = false;
            txt00308.Enabled = false;
            txt00308.Font = new Font("Segoe UI", 9.5f);
            txt00308.Location = new Point(952, 135);
            txt00308.Name = "txt00308";
            txt00308.ReadOnly = true;
            txt00308.Size = new Size(57, 24);
            txt00308.TabIndex = 383;
            txt00308.Text = "00308";
            ewlabel69._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel69.Font = new Font("Segoe UI", 9.5f);
            ewlabel69.ForeColor = SystemColors.ControlText;
            ewlabel69.Location = new Point(621, 137);
            ewlabel69.Name = "ewlabel69";
            ewlabel69.Size = new Size(280, 17);
            ewlabel69.TabIndex = 387;
            ewlabel69.Text = "Por actuación de provisiones:";
            txtImp00307._DescripcionError = "";
            txtImp00307._DescripcionOpcional = (string)null;
            txtImp00307._EditMode = false;
            txtImp00307._ErrorValidation = false;
            txtImp00307._EsOpcionalConfigUser = false;
            txtImp00307._PermitirConfigUser = true;
            txtImp00307._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00307._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00307._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00307._ReadOnly = false;
            txtImp00307._SelectOnEntry = false;
            txtImp00307._Tooltip = "";
            txtImp00307._UsuarioPermiteConfigUser = false;
            txtImp00307.DecimalPlaces = 2;
            txtImp00307.Font = new Font("Segoe UI", 9.5f);
            txtImp00307.Location = new Point(1018, 105);
            txtImp00307.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00307.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00307.Name = "txtImp00307";
            txtImp00307.Size = new Size(118, 24);
            txtImp00307.TabIndex = 288;
            txtImp00307.TextAlign = HorizontalAlignment.Right;
            txtImp00307.ThousandsSeparator = true;
            txtImp00307.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00307._CanChangeStyle = false;
            txt00307._DescripcionError = "";
            txt00307._DescripcionOpcional = (string)null;
            txt00307._EditMode = false;
            txt00307._ErrorValidation = false;
            txt00307._EsOpcionalConfigUser = false;
            txt00307._NoMostrarTecladoTactil = false;
            txt00307._PasswordChar = char.MinValue;
            txt00307._PermitirConfigUser = true;
            txt00307._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00307._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00307._SoloNumeros = false;
            txt00307._Tactil_Teclat_Numeric = false;
            txt00307._Tooltip = "";
            txt00307._UsuarioPermiteConfigUser = false;
            txt00307.Enabled = false;
            txt00307.Font = new Font("Segoe UI", 9.5f);
            txt00307.Location = new Point(952, 105);
            txt00307.Name = "txt00307";
            txt00307.ReadOnly = true;
            txt00307.Size = new Size(57, 24);
            txt00307.TabIndex = 382;
            txt00307.Text = "00307";
            ewlabel71._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel71.Font = new Font("Segoe UI", 9.5f);
            ewlabel71.ForeColor = SystemColors.ControlText;
            ewlabel71.Location = new Point(622, 107);
            ewlabel71.Name = "ewlabel71";
            ewlabel71.Size = new Size(244, 20);
            ewlabel71.TabIndex = 386;
            ewlabel71.Text = "Por deudas con terceros:";
            txtImp00306._DescripcionError = "";
            txtImp00306._DescripcionOpcional = (string)null;
            txtImp00306._EditMode = false;
            txtImp00306._ErrorValidation = false;
            txtImp00306._EsOpcionalConfigUser = false;
            txtImp00306._PermitirConfigUser = true;
            txtImp00306._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00306._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00306._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00306._ReadOnly = false;
            txtImp00306._SelectOnEntry = false;
            txtImp00306._Tooltip = "";
            txtImp00306._UsuarioPermiteConfigUser = false;
            txtImp00306.DecimalPlaces = 2;
            txtImp00306.Font = new Font("Segoe UI", 9.5f);
            txtImp00306.Location = new Point(1018, 75);
            txtImp00306.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00306.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00306.Name = "txtImp00306";
            txtImp00306.Size = new Size(118, 24);
            txtImp00306.TabIndex = 287;
            txtImp00306.TextAlign = HorizontalAlignment.Right;
            txtImp00306.ThousandsSeparator = true;
            txtImp00306.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00306._CanChangeStyle = false;
            txt00306._DescripcionError = "";
            txt00306._DescripcionOpcional = (string)null;
            txt00306._EditMode = false;
            txt00306._ErrorValidation = false;
            txt00306._EsOpcionalConfigUser = false;
            txt00306._NoMostrarTecladoTactil = false;
            txt00306._PasswordChar = char.MinValue;
            txt00306._PermitirConfigUser = true;
            txt00306._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00306._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00306._SoloNumeros = false;
            txt00306._Tactil_Teclat_Numeric = false;
            txt00306._Tooltip = "";
            txt00306._UsuarioPermiteConfigUser = false;
            txt00306.Enabled = false;
            txt00306.Font = new Font("Segoe UI", 9.5f);
            txt00306.Location = new Point(952, 75);
            txt00306.Name = "txt00306";
            txt00306.ReadOnly = true;
            txt00306.Size = new Size(57, 24);
            txt00306.TabIndex = 381;
            txt00306.Text = "00306";
            ewParent25._Localizacion = LocalizacionOpcion.Bottom;
            ewParent25.Font = new Font("Segoe UI", 9.5f);
            ewParent25.ForeColor = SystemColors.ControlDark;
            ewParent25.Location = new Point(573, 38);
            ewParent25.Name = "ewParent25";
            ewParent25.Size = new Size(229, 17);
            ewParent25.TabIndex = 385;
            ewParent25.Text = "Gastos financieros";
            txtImp00305._DescripcionError = "";
            txtImp00305._DescripcionOpcional = (string)null;
            txtImp00305._EditMode = false;
            txtImp00305._ErrorValidation = false;
            txtImp00305._EsOpcionalConfigUser = false;
            txtImp00305._PermitirConfigUser = true;
            txtImp00305._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00305._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00305._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00305._ReadOnly = false;
            txtImp00305._SelectOnEntry = false;
            txtImp00305._Tooltip = "";
            txtImp00305._UsuarioPermiteConfigUser = false;
            txtImp00305.DecimalPlaces = 2;
            txtImp00305.Font = new Font("Segoe UI", 9.5f);
            txtImp00305.Location = new Point(1018, 33);
            txtImp00305.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00305.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00305.Name = "txtImp00305";
            txtImp00305.Size = new Size(118, 24);
            txtImp00305.TabIndex = 286;
            txtImp00305.TextAlign = HorizontalAlignment.Right;
            txtImp00305.ThousandsSeparator = true;
            txtImp00305.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00305._CanChangeStyle = false;
            txt00305._DescripcionError = "";
            txt00305._DescripcionOpcional = (string)null;
            txt00305._EditMode = false;
            txt00305._ErrorValidation = false;
            txt00305._EsOpcionalConfigUser = false;
            txt00305._NoMostrarTecladoTactil = false;
            txt00305._PasswordChar = char.MinValue;
            txt00305._PermitirConfigUser = true;
            txt00305._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00305._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00305._SoloNumeros = false;
            txt00305._Tactil_Teclat_Numeric = false;
            txt00305._Tooltip = "";
            txt00305._UsuarioPermiteConfigUser = false;
            txt00305.Enabled = false;
            txt00305.Font = new Font("Segoe UI", 9.5f);
            txt00305.Location = new Point(952, 33);
            txt00305.Name = "txt00305";
            txt00305.ReadOnly = true;
            txt00305.Size = new Size(57, 24);
            txt00305.TabIndex = 380;
            txt00305.Text = "00305";
            ewlabel75._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel75.Font = new Font("Segoe UI", 9.5f);
            ewlabel75.ForeColor = SystemColors.ControlText;
            ewlabel75.Location = new Point(622, 77);
            ewlabel75.Name = "ewlabel75";
            ewlabel75.Size = new Size(307, 24);
            ewlabel75.TabIndex = 384;
            ewlabel75.Text = "Por deudas con empresas del grupo y asociadas:";
            txtImp00304._DescripcionError = "";
            txtImp00304._DescripcionOpcional = (string)null;
            txtImp00304._EditMode = false;
            txtImp00304._ErrorValidation = false;
            txtImp00304._EsOpcionalConfigUser = false;
            txtImp00304._PermitirConfigUser = true;
            txtImp00304._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00304._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00304._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00304._ReadOnly = false;
            txtImp00304._SelectOnEntry = false;
            txtImp00304._Tooltip = "";
            txtImp00304._UsuarioPermiteConfigUser = false;
            txtImp00304.DecimalPlaces = 2;
            txtImp00304.Font = new Font("Segoe UI", 9.5f);
            txtImp00304.Location = new Point(430, 530);
            txtImp00304.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00304.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00304.Name = "txtImp00304";
            txtImp00304.Size = new Size(118, 24);
            txtImp00304.TabIndex = 285;
            txtImp00304.TextAlign = HorizontalAlignment.Right;
            txtImp00304.ThousandsSeparator = true;
            txtImp00304.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00304._CanChangeStyle = false;
            txt00304._DescripcionError = "";
            txt00304._DescripcionOpcional = (string)null;
            txt00304._EditMode = false;
            txt00304._ErrorValidation = false;
            txt00304._EsOpcionalConfigUser = false;
            txt00304._NoMostrarTecladoTactil = false;
            txt00304._PasswordChar = char.MinValue;
            txt00304._PermitirConfigUser = true;
            txt00304._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00304._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00304._SoloNumeros = false;
            txt00304._Tactil_Teclat_Numeric = false;
            txt00304._Tooltip = "";
            txt00304._UsuarioPermiteConfigUser = false;
            txt00304.Enabled = false;
            txt00304.Font = new Font("Segoe UI", 9.5f);
            txt00304.Location = new Point(364, 530);
            txt00304.Name = "txt00304";
            txt00304.ReadOnly = true;
            txt00304.Size = new Size(57, 24);
            txt00304.TabIndex = 367;
            txt00304.Text = "00304";
            ewParent24._Localizacion = LocalizacionOpcion.Bottom;
            ewParent24.Font = new Font("Segoe UI", 9.5f);
            ewParent24.ForeColor = SystemColors.ControlDark;
            ewParent24.Location = new Point(22, 524);
            ewParent24.Name = "ewParent24";
            ewParent24.Size = new Size(340, 37);
            ewParent24.TabIndex = 375;
            ewParent24.Text = "Imputación de subvenciones, donaciones y legados de carácter financiero";
            txtImp00303._DescripcionError = "";
            txtImp00303._DescripcionOpcional = (string)null;
            txtImp00303._EditMode = false;
            txtImp00303._ErrorValidation = false;
            txtImp00303._EsOpcionalConfigUser = false;
            txtImp00303._PermitirConfigUser = true;
            txtImp00303._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00303._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00303._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00303._ReadOnly = false;
            txtImp00303._SelectOnEntry = false;
            txtImp00303._Tooltip = "";
            txtImp00303._UsuarioPermiteConfigUser = false;
            txtImp00303.DecimalPlaces = 2;
            txtImp00303.Font = new Font("Segoe UI", 9.5f);
            txtImp00303.Location = new Point(430, 494);
            txtImp00303.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00303.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00303.Name = "txtImp00303";
            txtImp00303.Size = new Size(118, 24);
            txtImp00303.TabIndex = 284;
            txtImp00303.TextAlign = HorizontalAlignment.Right;
            txtImp00303.ThousandsSeparator = true;
            txtImp00303.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00303._CanChangeStyle = false;
            txt00303._DescripcionError = "";
            txt00303._DescripcionOpcional = (string)null;
            txt00303._EditMode = false;
            txt00303._ErrorValidation = false;
            txt00303._EsOpcionalConfigUser = false;
            txt00303._NoMostrarTecladoTactil = false;
            txt00303._PasswordChar = char.MinValue;
            txt00303._PermitirConfigUser = true;
            txt00303._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00303._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00303._SoloNumeros = false;
            txt00303._Tactil_Teclat_Numeric = false;
            txt00303._Tooltip = "";
            txt00303._UsuarioPermiteConfigUser = false;
            txt00303.Enabled = false;
            txt00303.Font = new Font("Segoe UI", 9.5f);
            txt00303.Location = new Point(364, 494);
            txt00303.Name = "txt00303";
            txt00303.ReadOnly = true;
            txt00303.Size = new Size(57, 24);
            txt00303.TabIndex = 366;
            txt00303.Text = "00303";
            ewlabel79._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel79.Font = new Font("Segoe UI", 9.5f);
            ewlabel79.Location = new Point(46, 496);
            ewlabel79.Name = "ewlabel79";
            ewlabel79.Size = new Size(91, 20);
            ewlabel79.TabIndex = 374;
            ewlabel79.Text = "De terceros:";
            txtImp00302._DescripcionError = "";
            txtImp00302._DescripcionOpcional = (string)null;
            txtImp00302._EditMode = false;
            txtImp00302._ErrorValidation = false;
            txtImp00302._EsOpcionalConfigUser = false;
            txtImp00302._PermitirConfigUser = true;
            txtImp00302._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00302._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00302._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00302._ReadOnly = false;
            txtImp00302._SelectOnEntry = false;
            txtImp00302._Tooltip = "";
            txtImp00302._UsuarioPermiteConfigUser = false;
            txtImp00302.DecimalPlaces = 2;
            txtImp00302.Font = new Font("Segoe UI", 9.5f);
            txtImp00302.Location = new Point(430, 452);
            txtImp00302.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00302.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00302.Name = "txtImp00302";
            txtImp00302.Size = new Size(118, 24);
            txtImp00302.TabIndex = 283;
            txtImp00302.TextAlign = HorizontalAlignment.Right;
            txtImp00302.ThousandsSeparator = true;
            txtImp00302.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00302._CanChangeStyle = false;
            txt00302._DescripcionError = "";
            txt00302._DescripcionOpcional = (string)null;
            txt00302._EditMode = false;
            txt00302._ErrorValidation = false;
            txt00302._EsOpcionalConfigUser = false;
            txt00302._NoMostrarTecladoTactil = false;
            txt00302._PasswordChar = char.MinValue;
            txt00302._PermitirConfigUser = true;
            txt00302._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00302._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00302._SoloNumeros = false;
            txt00302._Tactil_Teclat_Numeric = false;
            txt00302._Tooltip = "";
            txt00302._UsuarioPermiteConfigUser = false;
            txt00302.Enabled = false;
            txt00302.Font = new Font("Segoe UI", 9.5f);
            txt00302.Location = new Point(364, 452);
            txt00302.Name = "txt00302";
            txt00302.ReadOnly = true;
            txt00302.Size = new Size(57, 24);
            txt00302.TabIndex = 365;
            txt00302.Text = "00302";
            ewlabel81._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel81.Font = new Font("Segoe UI", 9.5f);
            ewlabel81.ForeColor = SystemColors.ControlText;
            ewlabel81.Location = new Point(46, 454);
            ewlabel81.Name = "ewlabel81";
            ewlabel81.Size = new Size(265, 24);
            ewlabel81.TabIndex = 373;
            ewlabel81.Text = "De empresas del grupo y asociadas:";
            txtImp00301._DescripcionError = "";
            txtImp00301._DescripcionOpcional = (string)null;
            txtImp00301._EditMode = false;
            txtImp00301._ErrorValidation = false;
            txtImp00301._EsOpcionalConfigUser = false;
            txtImp00301._PermitirConfigUser = true;
            txtImp00301._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00301._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00301._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00301._ReadOnly = false;
            txtImp00301._SelectOnEntry = false;
            txtImp00301._Tooltip = "";
            txtImp00301._UsuarioPermiteConfigUser = false;
            txtImp00301.DecimalPlaces = 2;
            txtImp00301.Font = new Font("Segoe UI", 9.5f);
            txtImp00301.Location = new Point(430, 410);
            txtImp00301.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00301.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00301.Name = "txtImp00301";
            txtImp00301.Size = new Size(118, 24);
            txtImp00301.TabIndex = 282;
            txtImp00301.TextAlign = HorizontalAlignment.Right;
            txtImp00301.ThousandsSeparator = true;
            txtImp00301.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00301._CanChangeStyle = false;
            txt00301._DescripcionError = "";
            txt00301._DescripcionOpcional = (string)null;
            txt00301._EditMode = false;
            txt00301._ErrorValidation = false;
            txt00301._EsOpcionalConfigUser = false;
            txt00301._NoMostrarTecladoTactil = false;
            txt00301._PasswordChar = char.MinValue;
            txt00301._PermitirConfigUser = true;
            txt00301._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00301._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00301._SoloNumeros = false;
            txt00301._Tactil_Teclat_Numeric = false;
            txt00301._Tooltip = "";
            txt00301._UsuarioPermiteConfigUser = false;
            txt00301.Enabled = false;
            txt00301.Font = new Font("Segoe UI", 9.5f);
            txt00301.Location = new Point(364, 410);
            txt00301.Name = "txt00301";
            txt00301.ReadOnly = true;
            txt00301.Size = new Size(57, 24);
            txt00301.TabIndex = 364;
            txt00301.Text = "00301";
            ewParent23._Localizacion = LocalizacionOpcion.Bottom;
            ewParent23.Font = new Font("Segoe UI", 9.5f);
            ewParent23.ForeColor = SystemColors.ControlDark;
            ewParent23.Location = new Point(23, 412);
            ewParent23.Name = "ewParent23";
            ewParent23.Size = new Size(340, 24);
            ewParent23.TabIndex = 372;
            ewParent23.Text = "De valores negociables y otros instrumentos financieros";
            txtImp00300._DescripcionError = "";
            txtImp00300._DescripcionOpcional = (string)null;
            txtImp00300._EditMode = false;
            txtImp00300._ErrorValidation = false;
            txtImp00300._EsOpcionalConfigUser = false;
            txtImp00300._PermitirConfigUser = true;
            txtImp00300._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00300._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00300._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00300._ReadOnly = false;
            txtImp00300._SelectOnEntry = false;
            txtImp00300._Tooltip = "";
            txtImp00300._UsuarioPermiteConfigUser = false;
            txtImp00300.DecimalPlaces = 2;
            txtImp00300.Font = new Font("Segoe UI", 9.5f);
            txtImp00300.Location = new Point(430, 380);
            txtImp00300.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00300.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00300.Name = "txtImp00300";
            txtImp00300.Size = new Size(118, 24);
            txtImp00300.TabIndex = 281;
            txtImp00300.TextAlign = HorizontalAlignment.Right;
            txtImp00300.ThousandsSeparator = true;
            txtImp00300.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00300._CanChangeStyle = false;
            txt00300._DescripcionError = "";
            txt00300._DescripcionOpcional = (string)null;
            txt00300._EditMode = false;
            txt00300._ErrorValidation = false;
            txt00300._EsOpcionalConfigUser = false;
            txt00300._NoMostrarTecladoTactil = false;
            txt00300._PasswordChar = char.MinValue;
            txt00300._PermitirConfigUser = true;
            txt00300._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00300._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00300._SoloNumeros = false;
            txt00300._Tactil_Teclat_Numeric = false;
            txt00300._Tooltip = "";
            txt00300._UsuarioPermiteConfigUser = false;
            txt00300.Enabled = false;
            txt00300.Font = new Font("Segoe UI", 9.5f);
            txt00300.Location = new Point(364, 380);
            txt00300.Name = "txt00300";
            txt00300.ReadOnly = true;
            txt00300.Size = new Size(57, 24);
            txt00300.TabIndex = 363;
            txt00300.Text = "00300";
            ewlabel84._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel84.Font = new Font("Segoe UI", 9.5f);
            ewlabel84.Location = new Point(46, 385);
            ewlabel84.Name = "ewlabel84";
            ewlabel84.Size = new Size(221, 17);
            ewlabel84.TabIndex = 371;
            ewlabel84.Text = "En terceros:";
            txtImp00299._DescripcionError = "";
            txtImp00299._DescripcionOpcional = (string)null;
            txtImp00299._EditMode = false;
            txtImp00299._ErrorValidation = false;
            txtImp00299._EsOpcionalConfigUser = false;
            txtImp00299._PermitirConfigUser = true;
            txtImp00299._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00299._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00299._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00299._ReadOnly = false;
            txtImp00299._SelectOnEntry = false;
            txtImp00299._Tooltip = "";
            txtImp00299._UsuarioPermiteConfigUser = false;
            txtImp00299.DecimalPlaces = 2;
            txtImp00299.Font = new Font("Segoe UI", 9.5f);
            txtImp00299.Location = new Point(430, 350);
            txtImp00299.Maximum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              0
            });
            txtImp00299.Minimum = new Decimal(new int[4]
            {
              999999999,
              0,
              0,
              int.MinValue
            });
            txtImp00299.Name = "txtImp00299";
            txtImp00299.Size = new Size(118, 24);
            txtImp00299.TabIndex = 280;
            txtImp00299.TextAlign = HorizontalAlignment.Right;
            txtImp00299.ThousandsSeparator = true;
            txtImp00299.Value = new Decimal(new int[4]
            {
              0,
              0,
              0,
              0
            });
            txt00299._CanChangeStyle = false;
            txt00299._DescripcionError = "";
            txt00299._DescripcionOpcional = (string)null;
            txt00299._EditMode = false;
            txt00299._ErrorValidation = false;
            txt00299._EsOpcionalConfigUser = false;
            txt00299._NoMostrarTecladoTactil = false;
            txt00299._PasswordChar = char.MinValue;
            txt00299._PermitirConfigUser = true;
            txt00299._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00299._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00299._SoloNumeros = false;
            txt00299._Tactil_Teclat_Numeric = false;
            txt00299._Tooltip = "";
            txt00299._UsuarioPermiteConfigUser = false;
            txt00299.Enabled = false;
            txt00299.Font = new Font("Segoe UI", 9.5f);
            txt00299.Location = new Point(364, 350);
            txt00299.Name = "txt00299";
            txt00299.ReadOnly = true;
            txt00299.Size = new Size(57, 24);
            txt00299.TabIndex = 362;
            txt00299.Text = "00299";
            ewlabel86._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel86.Font = new Font("Segoe UI", 9.5f);
            ewlabel86.Location = new Point(46, 352);
            ewlabel86.Name = "ewlabel86";
            ewlabel86.Size = new Size(221, 17);
            ewlabel86.TabIndex = 370;
            ewlabel86.Text = "Empresas del grupo y asociadas:";
            txtImp00298._DescripcionError = "";
            txtImp00298._DescripcionOpcional = (string)null;
            txtImp00298._EditMode = false;
            txtImp00298._ErrorValidation = false;
            txtImp00298._EsOpcionalConfigUser = false;
            txtImp00298._PermitirConfigUser = true;
            txtImp00298._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00298._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00298._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00298._ReadOnly = false;
            txtImp00298._SelectOnEntry = false;
            txtImp00298._Tooltip = "";
            txtImp00298._UsuarioPermiteConfigUser = false;
            txtImp00298.DecimalPlaces = 2;
        }
    }
}
