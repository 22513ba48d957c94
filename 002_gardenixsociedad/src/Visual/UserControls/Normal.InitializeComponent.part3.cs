/*
 * Sets position, size, font and default state for read-only code boxes and their paired
 * two-decimal amount fields.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.sociedad.Visual.UserControls
{
    public partial class Normal : UserControl
    {
        /// <summary>
        /// The int.MinValue flags word sets the decimal sign bit, so amount fields accept
        /// -999999999 to 999999999.
        /// </summary>
        private void InitializeComponentPart3()
        {
            txt00141._Tactil_Teclat_Numeric = false;
            txt00141._Tooltip = "";
            txt00141._UsuarioPermiteConfigUser = false;
            txt00141.Enabled = false;
            txt00141.Font = new Font("Segoe UI", 9.5f);
            txt00141.Location = new Point(265, 82);
            txt00141.Name = "txt00141";
            txt00141.ReadOnly = true;
            txt00141.Size = new Size(57, 24);
            txt00141.TabIndex = 2;
            txt00141.Text = "00141";

            // 
            // ewlabel1N
            // 
            ewlabel1N._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel1N.AutoSize = true;
            ewlabel1N.Font = new Font("Segoe UI", 9.5f);
            ewlabel1N.ForeColor = SystemColors.ControlDark;
            ewlabel1N.Location = new Point(24, 85);
            ewlabel1N.Name = "ewlabel1N";
            ewlabel1N.Size = new Size(121, 17);
            ewlabel1N.TabIndex = 600;
            ewlabel1N.Text = "Productos en curso";
            // 
            // ewPanelTitulo4._Panel
            // 
            ewPanelTitulo4._Panel.Location = new Point(0, 0);
            ewPanelTitulo4._Panel.Name = "_Panel";
            ewPanelTitulo4._Panel.Size = new Size(200, 100);
            ewPanelTitulo4._Panel.TabIndex = 1;
            // 
            // ewPanelTitulo4._Titulo
            // 
            ewPanelTitulo4._Titulo = "Activo";
            // 
            // ewPanelTitulo4
            // 
            ewPanelTitulo4.AllowDrop = true;
            ewPanelTitulo4.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTitulo4.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewPanelTitulo4.Location = new Point(16, 15);
            ewPanelTitulo4.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTitulo4.Name = "ewPanelTitulo4";
            ewPanelTitulo4.Size = new Size(1062, 25);
            ewPanelTitulo4.TabIndex = 617;
            // 
            // tpPerdidasYGananciasNI
            // 
            tpPerdidasYGananciasNI.BackColor = SystemColors.Control;
            tpPerdidasYGananciasNI.Controls.Add(ewlabel102);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00278N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox17);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00277N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox19);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00276N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox21);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00275N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox23);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00274N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox25);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00273N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox27);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00271N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox29);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00270N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox31);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00254N);
            tpPerdidasYGananciasNI.Controls.Add(txt00254);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00253N);
            tpPerdidasYGananciasNI.Controls.Add(txt00253);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00280N);
            tpPerdidasYGananciasNI.Controls.Add(txt00280);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00269N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox11);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00268N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox12);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00267N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox13);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00266N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox14);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00265N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox15);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00264N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox16);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00263N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox18);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00763N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox20);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00762N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox22);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00262N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox24);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00761N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox26);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00760N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox28);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00261N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox30);
            tpPerdidasYGananciasNI.Controls.Add(txtImp00260N);
            tpPerdidasYGananciasNI.Controls.Add(ewtextbox32);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel104);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel106);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel108);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel110);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel112);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel114);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel15N);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel1);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel2);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel3);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel14N);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel97);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel98);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel13N);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel12N);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel11N);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel10N);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel105);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel107);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel9N);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel111);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel113);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel8N);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel117);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel118);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel119);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel120);
            tpPerdidasYGananciasNI.Controls.Add(ewlabel7N);
            tpPerdidasYGananciasNI.Location = new Point(4, 25);
            tpPerdidasYGananciasNI.Name = "tpPerdidasYGananciasNI";
            tpPerdidasYGananciasNI.Padding = new System.Windows.Forms.Padding(3);
            tpPerdidasYGananciasNI.Size = new Size(1162, 564);
            tpPerdidasYGananciasNI.TabIndex = 1;
            tpPerdidasYGananciasNI.Text = "Pérdidas y ganancias (I)";
            // 
            // ewlabel102
            // 
            ewlabel102._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel102.Font = new Font("Segoe UI", 9.5f);
            ewlabel102.Location = new Point(606, 259);
            ewlabel102.Name = "ewlabel102";
            ewlabel102.Size = new Size(173, 17);
            ewlabel102.TabIndex = 284;
            ewlabel102.Text = "Provisiones:";
            // 
            // txtImp00278N
            // 
            txtImp00278N._DescripcionError = "";
            txtImp00278N._DescripcionOpcional = null;
            txtImp00278N._EditMode = false;
            txtImp00278N._ErrorValidation = false;
            txtImp00278N._EsOpcionalConfigUser = false;
            txtImp00278N._PermitirConfigUser = true;
            txtImp00278N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00278N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00278N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00278N._ReadOnly = false;
            txtImp00278N._SelectOnEntry = false;
            txtImp00278N._Tooltip = "";
            txtImp00278N._UsuarioPermiteConfigUser = false;
            txtImp00278N.DecimalPlaces = 2;
            txtImp00278N.Font = new Font("Segoe UI", 9.5f);
            txtImp00278N.Location = new Point(1002, 259);
            txtImp00278N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00278N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00278N.Name = "txtImp00278N";
            txtImp00278N.Size = new Size(118, 24);
            txtImp00278N.TabIndex = 276;
            txtImp00278N.TextAlign = HorizontalAlignment.Right;
            txtImp00278N.ThousandsSeparator = true;
            txtImp00278N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewtextbox17
            // 
            ewtextbox17._CanChangeStyle = false;
            ewtextbox17._DescripcionError = "";
            ewtextbox17._DescripcionOpcional = null;
            ewtextbox17._EditMode = false;
            ewtextbox17._ErrorValidation = false;
            ewtextbox17._EsOpcionalConfigUser = false;
            ewtextbox17._NoMostrarTecladoTactil = false;
            ewtextbox17._PasswordChar = '\0';
            ewtextbox17._PermitirConfigUser = true;
            ewtextbox17._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox17._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox17._SoloNumeros = false;
            ewtextbox17._Tactil_Teclat_Numeric = false;
            ewtextbox17._Tooltip = "";
            ewtextbox17._UsuarioPermiteConfigUser = false;
            ewtextbox17.Enabled = false;
            ewtextbox17.Font = new Font("Segoe UI", 9.5f);
            ewtextbox17.Location = new Point(934, 259);
            ewtextbox17.Name = "ewtextbox17";
            ewtextbox17.ReadOnly = true;
            ewtextbox17.Size = new Size(57, 24);
            ewtextbox17.TabIndex = 273;
            ewtextbox17.Text = "00278";
            // 
            // txtImp00277N
            // 
            txtImp00277N._DescripcionError = "";
            txtImp00277N._DescripcionOpcional = null;
            txtImp00277N._EditMode = false;
            txtImp00277N._ErrorValidation = false;
            txtImp00277N._EsOpcionalConfigUser = false;
            txtImp00277N._PermitirConfigUser = true;
            txtImp00277N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00277N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00277N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00277N._ReadOnly = false;
            txtImp00277N._SelectOnEntry = false;
            txtImp00277N._Tooltip = "";
            txtImp00277N._UsuarioPermiteConfigUser = false;
            txtImp00277N.DecimalPlaces = 2;
            txtImp00277N.Font = new Font("Segoe UI", 9.5f);
            txtImp00277N.Location = new Point(1002, 228);
            txtImp00277N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00277N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00277N.Name = "txtImp00277N";
            txtImp00277N.Size = new Size(118, 24);
            txtImp00277N.TabIndex = 275;
            txtImp00277N.TextAlign = HorizontalAlignment.Right;
            txtImp00277N.ThousandsSeparator = true;
            txtImp00277N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewtextbox19
            // 
            ewtextbox19._CanChangeStyle = false;
            ewtextbox19._DescripcionError = "";
            ewtextbox19._DescripcionOpcional = null;
            ewtextbox19._EditMode = false;
            ewtextbox19._ErrorValidation = false;
            ewtextbox19._EsOpcionalConfigUser = false;
            ewtextbox19._NoMostrarTecladoTactil = false;
            ewtextbox19._PasswordChar = '\0';
            ewtextbox19._PermitirConfigUser = true;
            ewtextbox19._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox19._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox19._SoloNumeros = false;
            ewtextbox19._Tactil_Teclat_Numeric = false;
            ewtextbox19._Tooltip = "";
            ewtextbox19._UsuarioPermiteConfigUser = false;
            ewtextbox19.Enabled = false;
            ewtextbox19.Font = new Font("Segoe UI", 9.5f);
            ewtextbox19.Location = new Point(934, 228);
            ewtextbox19.Name = "ewtextbox19";
            ewtextbox19.ReadOnly = true;
            ewtextbox19.Size = new Size(57, 24);
            ewtextbox19.TabIndex = 272;
            ewtextbox19.Text = "00277";
            // 
            // txtImp00276N
            // 
            txtImp00276N._DescripcionError = "";
            txtImp00276N._DescripcionOpcional = null;
            txtImp00276N._EditMode = false;
            txtImp00276N._ErrorValidation = false;
            txtImp00276N._EsOpcionalConfigUser = false;
            txtImp00276N._PermitirConfigUser = true;
            txtImp00276N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00276N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00276N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00276N._ReadOnly = false;
            txtImp00276N._SelectOnEntry = false;
            txtImp00276N._Tooltip = "";
            txtImp00276N._UsuarioPermiteConfigUser = false;
            txtImp00276N.DecimalPlaces = 2;
            txtImp00276N.Font = new Font("Segoe UI", 9.5f);
            txtImp00276N.Location = new Point(1002, 199);
            txtImp00276N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00276N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00276N.Name = "txtImp00276N";
            txtImp00276N.Size = new Size(118, 24);
            txtImp00276N.TabIndex = 274;
            txtImp00276N.TextAlign = HorizontalAlignment.Right;
            txtImp00276N.ThousandsSeparator = true;
            txtImp00276N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewtextbox21
            // 
            ewtextbox21._CanChangeStyle = false;
            ewtextbox21._DescripcionError = "";
            ewtextbox21._DescripcionOpcional = null;
            ewtextbox21._EditMode = false;
            ewtextbox21._ErrorValidation = false;
            ewtextbox21._EsOpcionalConfigUser = false;
            ewtextbox21._NoMostrarTecladoTactil = false;
            ewtextbox21._PasswordChar = '\0';
            ewtextbox21._PermitirConfigUser = true;
            ewtextbox21._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox21._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox21._SoloNumeros = false;
            ewtextbox21._Tactil_Teclat_Numeric = false;
            ewtextbox21._Tooltip = "";
            ewtextbox21._UsuarioPermiteConfigUser = false;
            ewtextbox21.Enabled = false;
            ewtextbox21.Font = new Font("Segoe UI", 9.5f);
            ewtextbox21.Location = new Point(934, 199);
            ewtextbox21.Name = "ewtextbox21";
            ewtextbox21.ReadOnly = true;
            ewtextbox21.Size = new Size(57, 24);
            ewtextbox21.TabIndex = 271;
            ewtextbox21.Text = "00276";
            // 
            // txtImp00275N
            // 
            txtImp00275N._DescripcionError = "";
            txtImp00275N._DescripcionOpcional = null;
            txtImp00275N._EditMode = false;
            txtImp00275N._ErrorValidation = false;
            txtImp00275N._EsOpcionalConfigUser = false;
            txtImp00275N._PermitirConfigUser = true;
            txtImp00275N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00275N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00275N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00275N._ReadOnly = false;
            txtImp00275N._SelectOnEntry = false;
            txtImp00275N._Tooltip = "";
            txtImp00275N._UsuarioPermiteConfigUser = false;
            txtImp00275N.DecimalPlaces = 2;
            txtImp00275N.Font = new Font("Segoe UI", 9.5f);
            txtImp00275N.Location = new Point(1002, 156);
            txtImp00275N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00275N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00275N.Name = "txtImp00275N";
            txtImp00275N.Size = new Size(118, 24);
            txtImp00275N.TabIndex = 270;
            txtImp00275N.TextAlign = HorizontalAlignment.Right;
            txtImp00275N.ThousandsSeparator = true;
            txtImp00275N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewtextbox23
            // 
            ewtextbox23._CanChangeStyle = false;
            ewtextbox23._DescripcionError = "";
            ewtextbox23._DescripcionOpcional = null;
            ewtextbox23._EditMode = false;
            ewtextbox23._ErrorValidation = false;
            ewtextbox23._EsOpcionalConfigUser = false;
            ewtextbox23._NoMostrarTecladoTactil = false;
            ewtextbox23._PasswordChar = '\0';
            ewtextbox23._PermitirConfigUser = true;
            ewtextbox23._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox23._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox23._SoloNumeros = false;
            ewtextbox23._Tactil_Teclat_Numeric = false;
            ewtextbox23._Tooltip = "";
            ewtextbox23._UsuarioPermiteConfigUser = false;
            ewtextbox23.Enabled = false;
            ewtextbox23.Font = new Font("Segoe UI", 9.5f);
            ewtextbox23.Location = new Point(934, 156);
            ewtextbox23.Name = "ewtextbox23";
            ewtextbox23.ReadOnly = true;
            ewtextbox23.Size = new Size(57, 24);
            ewtextbox23.TabIndex = 269;
            ewtextbox23.Text = "00275";
            // 
            // txtImp00274N
            // 
            txtImp00274N._DescripcionError = "";
            txtImp00274N._DescripcionOpcional = null;
            txtImp00274N._EditMode = false;
            txtImp00274N._ErrorValidation = false;
            txtImp00274N._EsOpcionalConfigUser = false;
            txtImp00274N._PermitirConfigUser = true;
            txtImp00274N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00274N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00274N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00274N._ReadOnly = false;
            txtImp00274N._SelectOnEntry = false;
            txtImp00274N._Tooltip = "";
            txtImp00274N._UsuarioPermiteConfigUser = false;
            txtImp00274N.DecimalPlaces = 2;
            txtImp00274N.Font = new Font("Segoe UI", 9.5f);
            txtImp00274N.Location = new Point(1002, 126);
            txtImp00274N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00274N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00274N.Name = "txtImp00274N";
            txtImp00274N.Size = new Size(118, 24);
            txtImp00274N.TabIndex = 267;
            txtImp00274N.TextAlign = HorizontalAlignment.Right;
            txtImp00274N.ThousandsSeparator = true;
            txtImp00274N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewtextbox25
            // 
            ewtextbox25._CanChangeStyle = false;
            ewtextbox25._DescripcionError = "";
            ewtextbox25._DescripcionOpcional = null;
            ewtextbox25._EditMode = false;
            ewtextbox25._ErrorValidation = false;
            ewtextbox25._EsOpcionalConfigUser = false;
            ewtextbox25._NoMostrarTecladoTactil = false;
            ewtextbox25._PasswordChar = '\0';
            ewtextbox25._PermitirConfigUser = true;
            ewtextbox25._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox25._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox25._SoloNumeros = false;
            ewtextbox25._Tactil_Teclat_Numeric = false;
            ewtextbox25._Tooltip = "";
            ewtextbox25._UsuarioPermiteConfigUser = false;
            ewtextbox25.Enabled = false;
            ewtextbox25.Font = new Font("Segoe UI", 9.5f);
            ewtextbox25.Location = new Point(934, 126);
            ewtextbox25.Name = "ewtextbox25";
            ewtextbox25.ReadOnly = true;
            ewtextbox25.Size = new Size(57, 24);
            ewtextbox25.TabIndex = 268;
            ewtextbox25.Text = "00274";
            // 
            // txtImp00273N
            // 
            txtImp00273N._DescripcionError = "";
            txtImp00273N._DescripcionOpcional = null;
            txtImp00273N._EditMode = false;
            txtImp00273N._ErrorValidation = false;
            txtImp00273N._EsOpcionalConfigUser = false;
            txtImp00273N._PermitirConfigUser = true;
            txtImp00273N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00273N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00273N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00273N._ReadOnly = false;
            txtImp00273N._SelectOnEntry = false;
            txtImp00273N._Tooltip = "";
            txtImp00273N._UsuarioPermiteConfigUser = false;
            txtImp00273N.DecimalPlaces = 2;
            txtImp00273N.Font = new Font("Segoe UI", 9.5f);
            txtImp00273N.Location = new Point(1002, 96);
            txtImp00273N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00273N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00273N.Name = "txtImp00273N";
            txtImp00273N.Size = new Size(118, 24);
            txtImp00273N.TabIndex = 264;
            txtImp00273N.TextAlign = HorizontalAlignment.Right;
            txtImp00273N.ThousandsSeparator = true;
            txtImp00273N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewtextbox27
            // 
            ewtextbox27._CanChangeStyle = false;
            ewtextbox27._DescripcionError = "";
            ewtextbox27._DescripcionOpcional = null;
            ewtextbox27._EditMode = false;
            ewtextbox27._ErrorValidation = false;
            ewtextbox27._EsOpcionalConfigUser = false;
            ewtextbox27._NoMostrarTecladoTactil = false;
            ewtextbox27._PasswordChar = '\0';
            ewtextbox27._PermitirConfigUser = true;
            ewtextbox27._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox27._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox27._SoloNumeros = false;
            ewtextbox27._Tactil_Teclat_Numeric = false;
            ewtextbox27._Tooltip = "";
            ewtextbox27._UsuarioPermiteConfigUser = false;
            ewtextbox27.Enabled = false;
            ewtextbox27.Font = new Font("Segoe UI", 9.5f);
            ewtextbox27.Location = new Point(934, 96);
            ewtextbox27.Name = "ewtextbox27";
            ewtextbox27.ReadOnly = true;
            ewtextbox27.Size = new Size(57, 24);
            ewtextbox27.TabIndex = 266;
            ewtextbox27.Text = "00273";
            // 
            // txtImp00271N
            // 
            txtImp00271N._DescripcionError = "";
            txtImp00271N._DescripcionOpcional = null;
            txtImp00271N._EditMode = false;
            txtImp00271N._ErrorValidation = false;
            txtImp00271N._EsOpcionalConfigUser = false;
            txtImp00271N._PermitirConfigUser = true;
            txtImp00271N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00271N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00271N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00271N._ReadOnly = false;
            txtImp00271N._SelectOnEntry = false;
            txtImp00271N._Tooltip = "";
            txtImp00271N._UsuarioPermiteConfigUser = false;
            txtImp00271N.DecimalPlaces = 2;
            txtImp00271N.Font = new Font("Segoe UI", 9.5f);
            txtImp00271N.Location = new Point(1002, 66);
            txtImp00271N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00271N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00271N.Name = "txtImp00271N";
            txtImp00271N.Size = new Size(118, 24);
            txtImp00271N.TabIndex = 262;
            txtImp00271N.TextAlign = HorizontalAlignment.Right;
            txtImp00271N.ThousandsSeparator = true;
            txtImp00271N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewtextbox29
            // 
            ewtextbox29._CanChangeStyle = false;
            ewtextbox29._DescripcionError = "";
            ewtextbox29._DescripcionOpcional = null;
            ewtextbox29._EditMode = false;
            ewtextbox29._ErrorValidation = false;
            ewtextbox29._EsOpcionalConfigUser = false;
            ewtextbox29._NoMostrarTecladoTactil = false;
            ewtextbox29._PasswordChar = '\0';
            ewtextbox29._PermitirConfigUser = true;
            ewtextbox29._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox29._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox29._SoloNumeros = false;
            ewtextbox29._Tactil_Teclat_Numeric = false;
            ewtextbox29._Tooltip = "";
            ewtextbox29._UsuarioPermiteConfigUser = false;
            ewtextbox29.Enabled = false;
            ewtextbox29.Font = new Font("Segoe UI", 9.5f);
            ewtextbox29.Location = new Point(934, 66);
            ewtextbox29.Name = "ewtextbox29";
            ewtextbox29.ReadOnly = true;
            ewtextbox29.Size = new Size(57, 24);
            ewtextbox29.TabIndex = 265;
            ewtextbox29.Text = "00271";
            // 
            // txtImp00270N
            // 
            txtImp00270N._DescripcionError = "";
            txtImp00270N._DescripcionOpcional = null;
            txtImp00270N._EditMode = false;
            txtImp00270N._ErrorValidation = false;
            txtImp00270N._EsOpcionalConfigUser = false;
            txtImp00270N._PermitirConfigUser = true;
            txtImp00270N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00270N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00270N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00270N._ReadOnly = false;
            txtImp00270N._SelectOnEntry = false;
            txtImp00270N._Tooltip = "";
            txtImp00270N._UsuarioPermiteConfigUser = false;
            txtImp00270N.DecimalPlaces = 2;
            txtImp00270N.Font = new Font("Segoe UI", 9.5f);
            txtImp00270N.Location = new Point(1002, 36);
            txtImp00270N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00270N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00270N.Name = "txtImp00270N";
            txtImp00270N.Size = new Size(118, 24);
            txtImp00270N.TabIndex = 261;
            txtImp00270N.TextAlign = HorizontalAlignment.Right;
            txtImp00270N.ThousandsSeparator = true;
            txtImp00270N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewtextbox31
            // 
            ewtextbox31._CanChangeStyle = false;
            ewtextbox31._DescripcionError = "";
            ewtextbox31._DescripcionOpcional = null;
            ewtextbox31._EditMode = false;
            ewtextbox31._ErrorValidation = false;
            ewtextbox31._EsOpcionalConfigUser = false;
            ewtextbox31._NoMostrarTecladoTactil = false;
            ewtextbox31._PasswordChar = '\0';
            ewtextbox31._PermitirConfigUser = true;
            ewtextbox31._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox31._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox31._SoloNumeros = false;
            ewtextbox31._Tactil_Teclat_Numeric = false;
            ewtextbox31._Tooltip = "";
            ewtextbox31._UsuarioPermiteConfigUser = false;
            ewtextbox31.Enabled = false;
            ewtextbox31.Font = new Font("Segoe UI", 9.5f);
            ewtextbox31.Location = new Point(934, 36);
            ewtextbox31.Name = "ewtextbox31";
            ewtextbox31.ReadOnly = true;
            ewtextbox31.Size = new Size(57, 24);
            ewtextbox31.TabIndex = 263;
            ewtextbox31.Text = "00270";
            // 
            // txtImp00254N
            // 
            txtImp00254N._DescripcionError = "";
            txtImp00254N._DescripcionOpcional = null;
            txtImp00254N._EditMode = false;
            txtImp00254N._ErrorValidation = false;
            txtImp00254N._EsOpcionalConfigUser = false;
            txtImp00254N._PermitirConfigUser = true;
            txtImp00254N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00254N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00254N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00254N._ReadOnly = false;
            txtImp00254N._SelectOnEntry = false;
            txtImp00254N._Tooltip = "";
            txtImp00254N._UsuarioPermiteConfigUser = false;
            txtImp00254N.DecimalPlaces = 2;
            txtImp00254N.Font = new Font("Segoe UI", 9.5f);
            txtImp00254N.Location = new Point(1002, 359);
            txtImp00254N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00254N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00254N.Name = "txtImp00254N";
            txtImp00254N.Size = new Size(118, 24);
            txtImp00254N.TabIndex = 279;
            txtImp00254N.TextAlign = HorizontalAlignment.Right;
            txtImp00254N.ThousandsSeparator = true;
            txtImp00254N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txt00254
            // 
            txt00254._CanChangeStyle = false;
            txt00254._DescripcionError = "";
            txt00254._DescripcionOpcional = null;
            txt00254._EditMode = false;
            txt00254._ErrorValidation = false;
            txt00254._EsOpcionalConfigUser = false;
            txt00254._NoMostrarTecladoTactil = false;
            txt00254._PasswordChar = '\0';
            txt00254._PermitirConfigUser = true;
            txt00254._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00254._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00254._SoloNumeros = false;
            txt00254._Tactil_Teclat_Numeric = false;
            txt00254._Tooltip = "";
            txt00254._UsuarioPermiteConfigUser = false;
            txt00254.Enabled = false;
            txt00254.Font = new Font("Segoe UI", 9.5f);
            txt00254.Location = new Point(935, 359);
            txt00254.Name = "txt00254";
            txt00254.ReadOnly = true;
            txt00254.Size = new Size(57, 24);
            txt00254.TabIndex = 257;
            txt00254.Text = "00254";
            // 
            // txtImp00253N
            // 
            txtImp00253N._DescripcionError = "";
            txtImp00253N._DescripcionOpcional = null;
            txtImp00253N._EditMode = false;
            txtImp00253N._ErrorValidation = false;
            txtImp00253N._EsOpcionalConfigUser = false;
            txtImp00253N._PermitirConfigUser = true;
            txtImp00253N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00253N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00253N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00253N._ReadOnly = false;
            txtImp00253N._SelectOnEntry = false;
            txtImp00253N._Tooltip = "";
            txtImp00253N._UsuarioPermiteConfigUser = false;
            txtImp00253N.DecimalPlaces = 2;
            txtImp00253N.Font = new Font("Segoe UI", 9.5f);
            txtImp00253N.Location = new Point(1002, 329);
            txtImp00253N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00253N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00253N.Name = "txtImp00253N";
            txtImp00253N.Size = new Size(118, 24);
            txtImp00253N.TabIndex = 278;
            txtImp00253N.TextAlign = HorizontalAlignment.Right;
            txtImp00253N.ThousandsSeparator = true;
            txtImp00253N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txt00253
            // 
            txt00253._CanChangeStyle = false;
            txt00253._DescripcionError = "";
            txt00253._DescripcionOpcional = null;
            txt00253._EditMode = false;
            txt00253._ErrorValidation = false;
            txt00253._EsOpcionalConfigUser = false;
            txt00253._NoMostrarTecladoTactil = false;
            txt00253._PasswordChar = '\0';
            txt00253._PermitirConfigUser = true;
            txt00253._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00253._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00253._SoloNumeros = false;
            txt00253._Tactil_Teclat_Numeric = false;
            txt00253._Tooltip = "";
            txt00253._UsuarioPermiteConfigUser = false;
            txt00253.Enabled = false;
            txt00253.Font = new Font("Segoe UI", 9.5f);
            txt00253.Location = new Point(935, 329);
            txt00253.Name = "txt00253";
            txt00253.ReadOnly = true;
            txt00253.Size = new Size(57, 24);
            txt00253.TabIndex = 256;
            txt00253.Text = "00253";
            // 
            // txtImp00280N
            // 
            txtImp00280N._DescripcionError = "";
            txtImp00280N._DescripcionOpcional = null;
            txtImp00280N._EditMode = false;
            txtImp00280N._ErrorValidation = false;
            txtImp00280N._EsOpcionalConfigUser = false;
            txtImp00280N._PermitirConfigUser = true;
            txtImp00280N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00280N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00280N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00280N._ReadOnly = false;
            txtImp00280N._SelectOnEntry = false;
            txtImp00280N._Tooltip = "";
            txtImp00280N._UsuarioPermiteConfigUser = false;
            txtImp00280N.DecimalPlaces = 2;
            txtImp00280N.Font = new Font("Segoe UI", 9.5f);
            txtImp00280N.Location = new Point(1002, 299);
            txtImp00280N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00280N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00280N.Name = "txtImp00280N";
            txtImp00280N.Size = new Size(118, 24);
            txtImp00280N.TabIndex = 277;
            txtImp00280N.TextAlign = HorizontalAlignment.Right;
            txtImp00280N.ThousandsSeparator = true;
            txtImp00280N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txt00280
            // 
            txt00280._CanChangeStyle = false;
            txt00280._DescripcionError = "";
            txt00280._DescripcionOpcional = null;
            txt00280._EditMode = false;
            txt00280._ErrorValidation = false;
            txt00280._EsOpcionalConfigUser = false;
            txt00280._NoMostrarTecladoTactil = false;
            txt00280._PasswordChar = '\0';
            txt00280._PermitirConfigUser = true;
            txt00280._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txt00280._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txt00280._SoloNumeros = false;
            txt00280._Tactil_Teclat_Numeric = false;
            txt00280._Tooltip = "";
            txt00280._UsuarioPermiteConfigUser = false;
            txt00280.Enabled = false;
            txt00280.Font = new Font("Segoe UI", 9.5f);
            txt00280.Location = new Point(935, 299);
            txt00280.Name = "txt00280";
            txt00280.ReadOnly = true;
            txt00280.Size = new Size(57, 24);
            txt00280.TabIndex = 255;
            txt00280.Text = "00280";
            // 
            // txtImp00269N
            // 
            txtImp00269N._DescripcionError = "";
            txtImp00269N._DescripcionOpcional = null;
            txtImp00269N._EditMode = false;
            txtImp00269N._ErrorValidation = false;
            txtImp00269N._EsOpcionalConfigUser = false;
            txtImp00269N._PermitirConfigUser = true;
            txtImp00269N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00269N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00269N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00269N._ReadOnly = false;
            txtImp00269N._SelectOnEntry = false;
            txtImp00269N._Tooltip = "";
            txtImp00269N._UsuarioPermiteConfigUser = false;
            txtImp00269N.DecimalPlaces = 2;
            txtImp00269N.Font = new Font("Segoe UI", 9.5f);
            txtImp00269N.Location = new Point(431, 510);
            txtImp00269N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00269N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00269N.Name = "txtImp00269N";
            txtImp00269N.Size = new Size(118, 24);
            txtImp00269N.TabIndex = 165;
            txtImp00269N.TextAlign = HorizontalAlignment.Right;
            txtImp00269N.ThousandsSeparator = true;
            txtImp00269N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            txtImp00269N.Enter += numericupdown_Enter;
            // 
            // ewtextbox11
            // 
            ewtextbox11._CanChangeStyle = false;
            ewtextbox11._DescripcionError = "";
            ewtextbox11._DescripcionOpcional = null;
            ewtextbox11._EditMode = false;
            ewtextbox11._ErrorValidation = false;
            ewtextbox11._EsOpcionalConfigUser = false;
            ewtextbox11._NoMostrarTecladoTactil = false;
            ewtextbox11._PasswordChar = '\0';
            ewtextbox11._PermitirConfigUser = true;
            ewtextbox11._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox11._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox11._SoloNumeros = false;
            ewtextbox11._Tactil_Teclat_Numeric = false;
            ewtextbox11._Tooltip = "";
            ewtextbox11._UsuarioPermiteConfigUser = false;
            ewtextbox11.Enabled = false;
            ewtextbox11.Font = new Font("Segoe UI", 9.5f);
            ewtextbox11.Location = new Point(363, 510);
            ewtextbox11.Name = "ewtextbox11";
            ewtextbox11.ReadOnly = true;
            ewtextbox11.Size = new Size(57, 24);
            ewtextbox11.TabIndex = 178;
            ewtextbox11.Text = "00269";
            // 
            // txtImp00268N
            // 
            txtImp00268N._DescripcionError = "";
            txtImp00268N._DescripcionOpcional = null;
            txtImp00268N._EditMode = false;
            txtImp00268N._ErrorValidation = false;
            txtImp00268N._EsOpcionalConfigUser = false;
            txtImp00268N._PermitirConfigUser = true;
            txtImp00268N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00268N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00268N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00268N._ReadOnly = false;
            txtImp00268N._SelectOnEntry = false;
            txtImp00268N._Tooltip = "";
            txtImp00268N._UsuarioPermiteConfigUser = false;
            txtImp00268N.DecimalPlaces = 2;
            txtImp00268N.Font = new Font("Segoe UI", 9.5f);
            txtImp00268N.Location = new Point(431, 477);
            txtImp00268N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00268N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00268N.Name = "txtImp00268N";
            txtImp00268N.Size = new Size(118, 24);
            txtImp00268N.TabIndex = 160;
            txtImp00268N.TextAlign = HorizontalAlignment.Right;
            txtImp00268N.ThousandsSeparator = true;
            txtImp00268N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            txtImp00268N.Enter += numericupdown_Enter;
            // 
            // ewtextbox12
            // 
            ewtextbox12._CanChangeStyle = false;
            ewtextbox12._DescripcionError = "";
            ewtextbox12._DescripcionOpcional = null;
            ewtextbox12._EditMode = false;
            ewtextbox12._ErrorValidation = false;
            ewtextbox12._EsOpcionalConfigUser = false;
            ewtextbox12._NoMostrarTecladoTactil = false;
            ewtextbox12._PasswordChar = '\0';
            ewtextbox12._PermitirConfigUser = true;
            ewtextbox12._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox12._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox12._SoloNumeros = false;
            ewtextbox12._Tactil_Teclat_Numeric = false;
            ewtextbox12._Tooltip = "";
            ewtextbox12._UsuarioPermiteConfigUser = false;
            ewtextbox12.Enabled = false;
            ewtextbox12.Font = new Font("Segoe UI", 9.5f);
            ewtextbox12.Location = new Point(363, 477);
            ewtextbox12.Name = "ewtextbox12";
            ewtextbox12.ReadOnly = true;
            ewtextbox12.Size = new Size(57, 24);
            ewtextbox12.TabIndex = 176;
            ewtextbox12.Text = "00268";
            // 
            // txtImp00267N
            // 
            txtImp00267N._DescripcionError = "";
            txtImp00267N._DescripcionOpcional = null;
            txtImp00267N._EditMode = false;
            txtImp00267N._ErrorValidation = false;
            txtImp00267N._EsOpcionalConfigUser = false;
            txtImp00267N._PermitirConfigUser = true;
            txtImp00267N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00267N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00267N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00267N._ReadOnly = false;
            txtImp00267N._SelectOnEntry = false;
            txtImp00267N._Tooltip = "";
            txtImp00267N._UsuarioPermiteConfigUser = false;
            txtImp00267N.DecimalPlaces = 2;
            txtImp00267N.Font = new Font("Segoe UI", 9.5f);
            txtImp00267N.Location = new Point(431, 447);
            txtImp00267N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00267N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00267N.Name = "txtImp00267N";
            txtImp00267N.Size = new Size(118, 24);
            txtImp00267N.TabIndex = 155;
            txtImp00267N.TextAlign = HorizontalAlignment.Right;
            txtImp00267N.ThousandsSeparator = true;
            txtImp00267N.Value = new Decimal(new int[] { 0, 0, 0, 0 });
            txtImp00267N.Enter += numericupdown_Enter;
            // 
            // ewtextbox13
            // 
            ewtextbox13._CanChangeStyle = false;
            ewtextbox13._DescripcionError = "";
            ewtextbox13._DescripcionOpcional = null;
            ewtextbox13._EditMode = false;
            ewtextbox13._ErrorValidation = false;
            ewtextbox13._EsOpcionalConfigUser = false;
            ewtextbox13._NoMostrarTecladoTactil = false;
            ewtextbox13._PasswordChar = '\0';
            ewtextbox13._PermitirConfigUser = true;
            ewtextbox13._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextbox13._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextbox13._SoloNumeros = false;
            ewtextbox13._Tactil_Teclat_Numeric = false;
            ewtextbox13._Tooltip = "";
            ewtextbox13._UsuarioPermiteConfigUser = false;
            ewtextbox13.Enabled = false;
            ewtextbox13.Font = new Font("Segoe UI", 9.5f);
            ewtextbox13.Location = new Point(363, 447);
            ewtextbox13.Name = "ewtextbox13";
            ewtextbox13.ReadOnly = true;
            ewtextbox13.Size = new Size(57, 24);
            ewtextbox13.TabIndex = 174;
            ewtextbox13.Text = "00267";
            // 
            // txtImp00266N
            // 
            txtImp00266N._DescripcionError = "";
            txtImp00266N._DescripcionOpcional = null;
            txtImp00266N._EditMode = false;
            txtImp00266N._ErrorValidation = false;
            txtImp00266N._EsOpcionalConfigUser = false;
            txtImp00266N._PermitirConfigUser = true;
            txtImp00266N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            txtImp00266N._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtImp00266N._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            txtImp00266N._ReadOnly = false;
            txtImp00266N._SelectOnEntry = false;
            txtImp00266N._Tooltip = "";
            txtImp00266N._UsuarioPermiteConfigUser = false;
            txtImp00266N.DecimalPlaces = 2;
            txtImp00266N.Font = new Font("Segoe UI", 9.5f);
            txtImp00266N.Location = new Point(431, 405);
            txtImp00266N.Maximum = new Decimal(new int[] { 999999999, 0, 0, 0 });
            txtImp00266N.Minimum = new Decimal(new int[] { 999999999, 0, 0, int.MinValue });
            txtImp00266N.Name = "txtImp00266N";
            txtImp00266N.Size = new Size(118, 24);
            txtImp00266N.TabIndex = 150;
        }
    }
}
